/*
 * Builds the host list of a physical topology from port-connection rows. Hosts come from the
 * distinct endpoint names, and each host records its distinct neighbours. Stacked switches share a
 * stack ID and a member list, then hosts are put into groups and sized by how many rows they
 * appear in. The constructor fixes the order: stacking needs the host list, grouping needs the
 * stack IDs, and sizing comes last. PortInitialize runs separately; it rebuilds each host's ports
 * from a deduplicated row set, then links channel members, across the whole stack for stacked
 * hosts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetworkDesignAutomation.DataBase;
using CommonClass;

namespace NetworkDesignAutomation.Topology
{
    [Serializable()]
    internal class CShostListPhysical : CShostList
    {
        /// <summary>
        /// Connection rows that every step filters by SrcHostName or DstHostName; rows with IsStack
        /// mark links between stack members.
        /// </summary>
        private List<ItemsPortDL> PortDB;

        public CShostListPhysical(List<ItemsHostDL> HostDB, List<ItemsPortDL> PortDB)
        {
            // A stackID above -1 means the host is in a stack. For example, with A-B and then B-C
            // stack rows and all hosts at -1, A and B get 0, and then C copies B's 0.
            Action PhisicalPortStackJob = () =>
            {
                foreach (ItemsPortDL port in PortDB.Where(c => c.IsStack))
                {
                    HostObjectCS SrcHost = GetHostFromHostName(port.SrcHostName);
                    HostObjectCS DstHost = GetHostFromHostName(port.DstHostName);

                    if (SrcHost.stackID > -1)
                    {
                        int oldStackID = DstHost.stackID;
                        // Every host carrying Dst's old ID moves to Src's ID, so two existing
                        // stacks merge into one; when Dst's ID is -1 the filter matches no host.
                        foreach (HostObjectCS member in list.Where(c => oldStackID > -1 && c.stackID == oldStackID))
                        {
                            member.stackID = SrcHost.stackID;
                        }
                        DstHost.stackID = SrcHost.stackID;
                    }    
                    else if (DstHost.stackID > -1)
                    {
                        SrcHost.stackID = DstHost.stackID;
                    }
                    else
                    {
                        int maxStackID = 0;

                        if (!list.Null())
                        {
                            // The new ID is one above the highest ID in the list, so when every
                            // host is -1 the first stack gets 0.
                            maxStackID = list.Select(c => c.stackID).Max() + 1;
                        }

                        SrcHost.stackID = maxStackID;
                        DstHost.stackID = maxStackID;
                    }
                }

                // This runs after all stack rows, so merged IDs are final; each stacked host's
                // StackList receives every member with its ID, itself included.
                foreach (HostObjectCS host in list.Where(c => c.stackID > -1))
                {
                    host.StackList.AddRange(list.Where(c => c.stackID == host.stackID).ToList());
                }
            };

            this.HostDB = HostDB.OfType<BsItemsObject>().ToList();
            this.PortDB = PortDB;

            // MakeHostList writes list[i] from index 0, so it must run before anything else adds
            // to the list.
            MakeHostList();
            MakeConnectHostList();

            GetInformationsFromHostTable();
            // Select runs only for its side effect, and ToList forces it. A host whose hostName
            // and FreeName are both longer than 9 characters gets minHeightScale raised by 2.
            list.AsEnumerable().Where(c => !c.hostName.isNull() && c.hostName.Length > 9).Select(c => c.minHeightScale += 1).ToList();
            list.AsEnumerable().Where(c => !c.FreeName.isNull() && c.FreeName.Length > 9).Select(c => c.minHeightScale += 1).ToList();

            // Stack IDs must exist before GroupingHost, and StackList must be filled before
            // PortInitialize reads it.
            PhisicalPortStackJob();

            GroupingHost();
            DefineHostSize();
        }

        private void GroupingHost()
        {
            int GroupID = 0;
            // 연결된 포트와 Type 이 같은 다른 호스트들은 같은 그룹으로 묶는다.
            foreach (HostObjectCS Host in list)
            {
                if (Host.groupID == 0)
                {
                    // Every host whose neighbour list is identical, in the same order, and whose
                    // Type matches gets the current counter value as its groupID.
                    list.AsEnumerable().Where(c => c.PortList.SequenceEqual(Host.PortList) && c.Type == Host.Type).Select(d => d.groupID = GroupID).ToList();
                    GroupID++;
                }
            }
            // 스태킹 된 스위치는 같은 그룹으로 묶는다.
            foreach (ItemsPortDL port in PortDB.Where(c => c.IsStack))
            {
                // All hosts sharing the source host's groupID move to the destination host's
                // groupID, so stacked switches share one group even if their neighbours differ.
                list.Where(c => c.groupID == GetHostFromHostName(port.SrcHostName).groupID).Select(c => c.groupID = GetHostFromHostName(port.DstHostName).groupID).ToList();
            }

            if (Property.cfg.data.GroupCheck) 
            {
                LikeHostGrouping(Property.cfg.data.GroupCharLength);
            }

            GroupIDUnique();

        }

        public int GetPlaceSize(int Place)
        {
            // Counts the hosts whose vPlace equals Place; the result is 0 when none match.
            return list.AsEnumerable().Where(c => c.vPlace == Place).Count();
        }

        public override void PortInitialize()
        {
            // Fills each port's portGroup. A port with a null Channel groups only with itself.
            // Otherwise it groups with every port sharing its Channel, searched on its own host or
            // across the stack's members.
            Action GroupPortMatching = () =>
            {
                foreach (HostObjectCS host in list)
                {
                    foreach (PortObjectCS port in host.PortDetail)
                    {
                        if (port.Channel.Null())
                        {
                            port.portGroup.Add(port);
                        }
                        else
                        {
                            if (host.stackID == -1)
                            {
                                // 스택으로 연결된게 아닌 포트의 다른 쪽 포트를 찾음             
                                port.portGroup.AddRange(host.PortDetail.Where(c => c.Channel == port.Channel));
                            }
                            else
                            {
                                // 스택으로 연결된 포트들의 다른쪽 포트를 찾는다.
                                foreach (HostObjectCS childHost in host.StackList)
                                {
                                    // StackList includes the host itself, so its own channel ports
                                    // are collected here too.
                                    port.portGroup.AddRange(childHost.PortDetail.Where(c => c.Channel == port.Channel));
                                }
                            }
                        }

                        // Distinct drops repeats, such as a port added once per stack member that
                        // holds it.
                        port.portGroup = port.portGroup.Distinct().ToList();
                    }
                }
            };

            foreach (HostObjectCS Host in list)
            {
                Host.upPortCnt = 0;
                Host.downPortCnt = 0;
                Host.leftPortCnt = 0;
                Host.rightPortCnt = 0;

                // PortDetail is rebuilt from scratch, so repeated calls do not accumulate ports.
                List<ItemsPortDL> UniqueTable = GetUniqueTable(Host);
                Host.PortDetail = new List<PortObjectCS>();

                for (int i = 0; i < UniqueTable.Count(); i++)
                {
                    Host.PortDetail.Add(new PortObjectCS());
                    PortObjectCS Port = Host.PortDetail[i];
                    HostObjectCS CorresHost = new HostObjectCS();

                    // Ports are always written from Host's side: srcPortText is Host's own port
                    // name, whichever end of the row Host is on.
                    if (Host.hostName == UniqueTable[i].SrcHostName)
                    {
                        CorresHost = GetHostFromHostName(UniqueTable[i].DstHostName);

                        Port.srcHost = Host.hostName;
                        Port.dstHostObj = CorresHost;
                        Port.srcPortText = UniqueTable[i].SrcPortName;

                        Port.dstHost = CorresHost.hostName;
                        Port.dstPortText = UniqueTable[i].DstPortName;
                    }
                    else if (Host.hostName == UniqueTable[i].DstHostName)
                    {
                        CorresHost = GetHostFromHostName(UniqueTable[i].SrcHostName);

                        Port.srcHost = Host.hostName;
                        Port.dstHostObj = CorresHost;
                        Port.srcPortText = UniqueTable[i].DstPortName;

                        Port.dstHost = CorresHost.hostName;
                        Port.dstPortText = UniqueTable[i].SrcPortName;
                    }

                    Port.Category1 = UniqueTable[i].LineType1;
                    Port.Category2 = UniqueTable[i].LineType2;
                    Port.Speed = UniqueTable[i].Speed;
                    Port.UntagVlan = UniqueTable[i].AVlan;
                    Port.TaggedVlan = UniqueTable[i].TVlan;
                    Port.Channel = UniqueTable[i].Channel;

                    DefinePortDirection(Host, CorresHost, Port);
                }

                DefinePortPlace(Host);
            }
            // This runs after the loop because stacked hosts read other hosts' PortDetail, which
            // must already be rebuilt.
            GroupPortMatching();
        }

        private List<ItemsPortDL> GetUniqueTable(HostObjectCS Host)
        {
            // 호스트가 연결되어 있는 포트만 스캔
            List<ItemsPortDL> UniqueTable = PortDB.Where(c => c.SrcHostName == Host.hostName || c.DstHostName == Host.hostName).ToList();
            
            int i = 0;
            while (i < UniqueTable.Count())
            {
                // Rows with an endpoint name that has no host are dropped; i is not advanced,
                // because the next row shifts into slot i.
                if (GetHostFromHostName(UniqueTable[i].SrcHostName) == null || GetHostFromHostName(UniqueTable[i].DstHostName) == null)
                {
                    UniqueTable.RemoveAt(i);
                }
                else
                {
                    int j = i + 1;
                    while (j < UniqueTable.Count())
                    {
                        // A later row is removed when it shares any SrcHostPort or DstHostPort
                        // value with row i, so the first such row wins. For example, rows A:1-B:1
                        // then A:1-C:2 keep only the first.
                        if ((UniqueTable[i].SrcHostPort == UniqueTable[j].SrcHostPort) || (UniqueTable[i].SrcHostPort == UniqueTable[j].DstHostPort) ||
                            (UniqueTable[i].DstHostPort == UniqueTable[j].SrcHostPort) || (UniqueTable[i].DstHostPort == UniqueTable[j].DstHostPort))
                        {
                            UniqueTable.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                    i++;
                }
            }
            return UniqueTable;
        }

        private void MakeHostList()
        {
            List<String> HostName = new List<string>();

            HostName.AddRange(PortDB.AsEnumerable().Select(c => c.SrcHostName).ToList());
            HostName.AddRange(PortDB.AsEnumerable().Select(c => c.DstHostName).ToList());
            HostName = HostName.Distinct().ToList();

            for (int i = 0; i < HostName.Count; i++)
            {
                list.Add(new HostObjectCS());
                list[i].hostName = HostName[i];
            }
        }

        private void MakeConnectHostList()
        {
            foreach (HostObjectCS Host in list)
            {
                // GroupingHost compares these lists with SequenceEqual, so the order in which
                // neighbours are added affects grouping.
                Host.PortList.AddRange(PortDB.AsEnumerable().Where(c => c.SrcHostName == Host.hostName).Select(d => d.DstHostName).ToList());
                Host.PortList.AddRange(PortDB.AsEnumerable().Where(c => c.DstHostName == Host.hostName).Select(d => d.SrcHostName).ToList());
                Host.PortList = Host.PortList.Distinct().ToList();
            }
        }

        private void DefineHostSize()
        {
            foreach (HostObjectCS Host in list)
            {
                // Counts every row touching the host, including stack rows and rows that
                // GetUniqueTable would drop as duplicates.
                Host.hostSize = PortDB.AsEnumerable().Where(c => c.SrcHostName == Host.hostName || c.DstHostName == Host.hostName).Count();
            }
        }
    }
}
