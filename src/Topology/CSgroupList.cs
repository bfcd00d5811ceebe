/*
 * Groups hosts by group ID and records, for each group, which other groups its hosts' ports reach.
 * The constructor builds the groups first and sizes them second, and the sizing step re-sorts the
 * list. GetListNum therefore returns positions in size order, not in the order the groups were
 * first found. The lookup methods only read the current list.
 */
using System.Collections.Generic;
using System.Linq;

using CommonClass;

using NetworkDesignAutomation.Common;

namespace NetworkDesignAutomation.Topology {
    [System.Serializable]
    public class CSgroupList {
        protected internal CShostList HostList;
        public List<GroupObjectCS> list { get; set; } = new List<GroupObjectCS>();
        public CSgroupList() { }
        public CSgroupList(CShostList HostList) {
            this.HostList = HostList;
            MakeGroupList();
            DefineGroupSize();
        }
        internal void DefineGroupSize() {
            if (HostList.list.Null()) return;
            foreach (var Grp in list) {
                // groupSize is the sum of its hosts' hostSize values, and MaxHostSize is the
                // largest of them; hosts of sizes 2 and 5 in one group give 7 and 5.
                Grp.groupSize = HostList.list.Where(c => c.groupID == Grp.groupID).Select(d => d.hostSize).Sum();
                Grp.MaxHostSize = HostList.list.Where(c => c.groupID == Grp.groupID).Select(d => d.hostSize).Max();
            }

            // Groups are sorted with the largest single host first, so every index held from
            // before this line becomes stale.
            list = list.Select(c => c).OrderByDescending(c => c.MaxHostSize).ToList();
        }
        /// <summary>
        /// Returns CEM.FailAction and leaves list empty when there are no hosts; otherwise returns
        /// 0 after adding one group per distinct groupID.
        /// </summary>
        protected int MakeGroupList() {
            if (HostList.list.Count == 0) {
                return CEM.FailAction;
            }
            foreach (var gid in HostList.list.Select(c => c.groupID).Distinct().ToList()) {
                var obj = new GroupObjectCS();
                obj.groupID = gid;
                foreach (var port in HostList.list.Where(c => c.groupID == gid).Select(c => c.PortList)) {
                    // Each port name is resolved to its host, and that host's group ID is
                    // collected.
                    obj.portList.AddRange(port.Select(c => HostList.GetHostFromHostName(c).groupID).ToList());
                }
                // Duplicates and the group's own ID are removed, so portList holds only the other
                // groups this group links to.
                obj.portList = obj.portList.Distinct().ToList();
                if (obj.portList.Contains(gid))
                    obj.portList.Remove(gid);
                list.Add(obj);
            }
            return 0;
        }
        public GroupObjectCS GetFromGroupID(int groupID) {
            for (int cnt = 0 ; cnt < list.Count ; cnt++)
                if (groupID == list[cnt].groupID) {
                    return list[cnt];
                }
            return null;
        }
        public int GetSize(int place) {
            return list.Where(c => c.place == place).Select(d => d.groupID).Count();
        }
        /// <summary>
        /// Returns the position in the current list order, or -1 when the ID is absent.
        /// </summary>
        public int GetListNum(int groupID) {
            for (int cnt = 0 ; cnt < list.Count ; cnt++)
                if (list[cnt].groupID == groupID) return cnt;
            return -1;
        }
    }
    [System.Serializable]
    public class GroupObjectCS {
        public int groupID { get; set; }
        public List<int> portList { get; set; }
        public int groupSize { get; set; }
        public int place { get; set; }
        public int MaxHostSize { get; set; }
        public GroupObjectCS() {
            this.portList = new List<int>();
        }
    }
}
