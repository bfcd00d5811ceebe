using System.Collections.Generic;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.Topology

{
    public class CStopologyPhysical : CStopology
    {
        private List<ItemsPortDL> PortDB;

        public CStopologyPhysical(List<ItemsPortDL> PortDB, List<ItemsHostDL> HostDB, ItemsSI si)
            : base("P", si)
        {
            this.PortDB = PortDB;
            this.HostDB = HostDB;

            // HostList must be built first, because the group list is made from it.
            this.HostList = new CShostListPhysical(this.HostDB, this.PortDB);
            this.GroupList = new CSgroupList(HostList);
        }
    }
}
