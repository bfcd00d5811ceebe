/*
 * Builds the logical topology host list from IP address rows. Each distinct router/VRF pair
 * becomes a host of ObjType 0 and each distinct network/prefix pair becomes a host of ObjType 1.
 * The two kinds are linked through their port lists, grouped, and sized by row count.
 * PortInitialize later turns the same rows into port details. It needs the host list to be
 * complete before any lookup by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonClass;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.Topology
{
    [Serializable()]
    class CShostListLogical : CShostList
    {
        private List<ItemsIPDL> IPDB;
        /// <summary>
        /// Value pair used as a Distinct key. Without the Equals and GetHashCode overrides,
        /// Distinct would compare references and keep every duplicate row.
        /// </summary>
        private class S2
        {
            public string s1, s2;
            public S2(string s1, string s2)
            {
                this.s1 = s1;
                this.s2 = s2;
            }
            public override bool Equals(object obj)
            {
                S2 other = obj as S2;
                return other != null && s1 == other.s1 && s2 == other.s2;
            }
            public override int GetHashCode()
            {
                // Multiplying by 397 keeps swapped pairs apart: ("A","B") and ("B","A") usually
                // hash differently. A null half counts as 0.
                return ((s1?.GetHashCode() ?? 0) * 397) ^ (s2?.GetHashCode() ?? 0);
            }
        }
        /// <summary>
        /// The steps run in this order because grouping compares port lists, which only exist after
        /// MakeConnectHostList, and that needs the hosts made by MakeHostList.
        /// </summary>
        public CShostListLogical(List<ItemsVRF> HostDB, List<ItemsIPDL> IPDB)
        {
            this.HostDB = HostDB.OfType<BsItemsObject>().ToList();
            this.IPDB = IPDB;
            MakeHostList();
            MakeConnectHostList();
            GetInformationsFromHostTable();
            // ToList forces the lazy Select so the increment actually runs. A host whose hostName
            // and FreeName are both over 9 characters gets minHeightScale raised twice.
            list.Where(c => c.hostName?.Length > 9).AsEnumerable().Select(c => c.minHeightScale ++ ).ToList();
            list.Where(c => c.FreeName?.Length > 9).AsEnumerable().Select(c => c.minHeightScale++).ToList();
            GroupingHost();
            DefineHostSize();
        }
        private void MakeConnectHostList()
        {
            foreach (HostObjectCS Host in list)
            {
                // Links both ways. A router's ports are the networks it sits on, and a network's
                // ports are its routers. Distinct drops repeats from multiple rows.
                Host.PortList.AddRange(IPDB.Where(c => c.HostVR == Host.hostName).Select(c => c.NetAddress).ToList());
                Host.PortList.AddRange(IPDB.Where(c => c.NetAddress == Host.hostName).Select(c => c.HostVR).ToList());
                Host.PortList = Host.PortList.Distinct().ToList();
            }
        }
        private void DefineHostSize()
        {
            foreach (HostObjectCS Host in list)
            {
                // Counts raw rows, not distinct neighbours, so two rows for the same pair add 2.
                Host.hostSize = IPDB.Where(c => c.HostVR == Host.hostName || c.NetAddress == Host.hostName).Count();
            }
        }
        private void GroupingHost()
        {
            int GroupID = 0;
            foreach (HostObjectCS Host in list)
            {
                if (Host.groupID == 0)
                {
                    // Every host with an equal ordered port list and the same Type gets the
                    // current counter. ToList forces the assignment.
                    list.AsEnumerable().Where(c => c.PortList.SequenceEqual(Host.PortList) && c.Type == Host.Type).Select(d => d.groupID = GroupID).ToList();
                    GroupID++;
                }
            }
            if (Property.cfg.data.GroupCheck)
            {
                LikeHostGrouping(Property.cfg.data.GroupCharLength);
            }
            GroupingNetmask();
            GroupIDUnique();
        }
        private void GroupingNetmask()
        {
            List<string> groupIDNetmask = new List<string>();
            foreach(HostObjectCS Host in list)
            {
                // A network joins its two routers' group only when both routers already share one
                // group.
                if(Host.ObjType == 1 && Host.PortList.Count == 2)
                {
                    HostObjectCS GroupA = GetHostFromHostName(Host.PortList.First());
                    HostObjectCS GroupB = GetHostFromHostName(Host.PortList.Last());
                    if (GroupA.groupID == GroupB.groupID)
                    {
                        // Both name orders are checked, so only the first network seen between a
                        // given pair is pulled in. For example, "3_R1_R2" blocks a later network
                        // between R2 and R1.
                        if (!groupIDNetmask.Contains(GroupA.groupID.ToString() + "_" + GroupA.hostName + "_" + GroupB.hostName))
                        {
                            if (!groupIDNetmask.Contains(GroupA.groupID.ToString() + "_" + GroupB.hostName + "_" + GroupA.hostName))
                            {
                                Host.groupID = GroupA.groupID;
                                groupIDNetmask.Add(GroupA.groupID.ToString() + "_" + GroupA.hostName + "_" + GroupB.hostName);
                            }
                        }
                    }
                }
            }
        }
        private void MakeHostList()
        {
            // Router hosts come from distinct (HostVR, VRF) pairs. The same name in two VRFs
            // yields two hosts.
            foreach (S2 s2 in IPDB.Select(c => new S2(c.HostVR, c.VRF)).Distinct().ToList())
            {
                HostObjectCS Host = new HostObjectCS();
                Host.hostName = s2.s1;
                Host.VRF = s2.s2;
                Host.ObjType = 0;
                list.Add(Host);
            }
            // Network hosts come from distinct (NetAddress, Prefix) pairs, with the prefix kept in
            // Len.
            foreach (S2 s2 in IPDB.Select(c => new S2(c.NetAddress, c.Prefix)).Distinct().ToList())
            {
                HostObjectCS Host = new HostObjectCS();
                Host.hostName = s2.s1;
                Host.ObjType = 1;
                Host.Len = s2.s2;
                list.Add(Host);
            }
        }
        public override void PortInitialize()
        {
            // VIP grouping is deferred until every host's PortDetail is rebuilt, because it reads
            // other hosts' ports.
            Action eventpoint = () =>
            {
                foreach (HostObjectCS Host in list)
                {
                    foreach (PortObjectCS port in Host.PortDetail)
                    {
                        if (!port.VIP.Null())
                        {
                            foreach (string vipHostName in IPDB.Where(c => c.VIP.Comp(port.VIP)).Select(c => c.HostVR))
                            {
                                HostObjectCS VipHost = GetHostFromHostName(vipHostName);
                                port.VipGroup.AddRange(VipHost.PortDetail.Where(c => c.VIP == port.VIP).ToList());
                            }
                        }
                    }
                }
            };
            foreach (HostObjectCS Host in list)
            {
                Host.upPortCnt = 0;
                Host.downPortCnt = 0;
                Host.leftPortCnt = 0;
                Host.rightPortCnt = 0;
                // Only rows whose both ends exist in the host list become ports, keeping port
                // indexes aligned with IpDataTable.
                List<ItemsIPDL> IpDataTable = GetUniqueTable(Host);
                Host.PortDetail = new List<PortObjectCS>();
                for (int i = 0; i < IpDataTable.Count(); i++)
                {
                    Host.PortDetail.Add(new PortObjectCS());
                    PortObjectCS port = Host.PortDetail[i];
                    HostObjectCS DstHost = new HostObjectCS();
                    // On the router side, the port carries SVI, address and VIP data. On the
                    // network side, source and destination text swap and VIP fields stay empty.
                    if (Host.hostName == IpDataTable[i].HostVR)
                    {
                        DstHost = GetHostFromHostName(IpDataTable[i].NetAddress);
                        port.srcPortText = IpDataTable[i].SVI;
                        port.dstHost = DstHost.hostName;
                        port.dstPortText = IpDataTable[i].IPAddress;
                        port.HostIP = IpDataTable[i].HostIpText;
                        port.VIPIP = IpDataTable[i].VipIpText;
                        port.VIP = IpDataTable[i].VipText;
                        port.srcHost = Host.hostName;
                    }
                    else if (Host.hostName == IpDataTable[i].NetAddress)
                    {
                        DstHost = GetHostFromHostName(IpDataTable[i].HostVR);
                        port.srcPortText = IpDataTable[i].IPAddress;
                        port.dstHost = DstHost.hostName;
                        port.dstPortText = IpDataTable[i].SVI;
                    }
                    DefinePortDirection(Host, DstHost, port);
                }
                DefinePortPlace(Host);
            }
            // Runs once, after all hosts and their ports are placed.
            eventpoint();
        }
        private List<ItemsIPDL> GetUniqueTable(HostObjectCS Host)
        {
            List<ItemsIPDL> IpDataTable = IPDB.Where(c => c.HostVR == Host.hostName || c.NetAddress == Host.hostName).ToList();
            int i = 0;
            // The index advances only when no row is removed, because RemoveAt shifts the next row
            // into position i.
            while (i < IpDataTable.Count())
            {
                if (GetHostFromHostName(IpDataTable[i].HostVR) == null || GetHostFromHostName(IpDataTable[i].NetAddress) == null)
                {
                    IpDataTable.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            return IpDataTable;
        }
    }
}
