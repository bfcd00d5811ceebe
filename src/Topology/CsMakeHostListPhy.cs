/*
 * Builds the physical topology from port records. Every host named at either end of a record is
 * taken from HostDL and gets the ports where it is the source. Hosts with a stackID above -1
 * receive a StackList of all hosts sharing that ID, themselves included. Placement uses stored
 * 1-based coordinates and falls back to a grid entry or to zero. PortInitialize links ports to
 * destination hosts and then builds channel groups, reaching across stack members.
 */
using System.Collections.Generic;
using System.Linq;

using CommonClass;

namespace NetworkDesignAutomation.Topology {
    public class CsMakeHostListPhy : BsMakeHostList {
        List<DataBase.ItemsPortDL> portDL;
        public CsMakeHostListPhy(List<DataBase.ItemsPortDL> portDL) {
            this.portDL = portDL;
            TopoType = "P";
        }
        protected override void MakeBaseHostList() {

            COM.SetStackID(false);
            var hosts = portDL.Select(c => c.SrcHostName).ToList();
            // Destination names are added too, so a host that appears only as a link target is
            // still included.
            hosts.AddRange(portDL.Select(c => c.DstHostName));
            foreach (var HostObj in UI.MDB.DB.HostDL.Where(c => hosts.Contains(c.HostName))) {
                var HostCS = MakeHostCS(HostObj);
                HostCS.PortDetail = MakePortDetail(HostObj);
                hostList.list.Add(HostCS);
            }
            // Each stacked host's StackList holds every host with the same stackID, including
            // itself.
            foreach (var host in hostList.list.Where(c => c.stackID > -1)) {
                host.StackList.AddRange(hostList.list.Where(c => c.stackID == host.stackID).ToList());
            }
        }

        List<CShostList.PortObjectCS> MakePortDetail(DataBase.ItemsHostDL obj) {
            var PortDetail = new List<CShostList.PortObjectCS>();
            // Only records where this host is the source become its ports, so a link appears under
            // its far end only if a record in that direction exists.
            foreach (var port in portDL.Where(c => c.SrcHostCS.ID == obj.ID)) {
                var portObj = new CShostList.PortObjectCS {
                    srcHost = port.SrcHostName,
                    srcPortText = port.SrcPortName,
                    dstHost = port.DstHostName,
                    dstPortText = port.DstPortName,
                    Speed = port.Speed,
                    Category1 = port.LineType1,
                    Category2 = port.LineType2,
                    UntagVlan = port.AVlan,
                    TaggedVlan = port.TVlan,
                    Channel = port.Channel,
                };
                PortDetail.Add(portObj);
            }

            return PortDetail;
        }

        protected override void DefineObjectPlaceFromOutline(CShostList hostList) {
            foreach (var host in hostList.list) {
                var obj = UI.MDB.DB.HostDL.First(c => c.HostName == host.hostName);
                host.isNew = false;

                // A stored X or Y below 1 would yield a negative place. Example: X = 0 gives -1.
                // The first grid entry with positive Y is used instead, or 0,0 if there is none.
                if (obj.Y - 1 < 0 || obj.X - 1 < 0) {
                    var pos = obj.GridDic.FirstOrDefault(c => c.Y > 0);
                    if (pos != null) {
                        host.vPlace = (int)pos.Y - 1;
                        host.sPlace = (int)pos.X - 1;
                    } else {
                        host.vPlace = 0;
                        host.sPlace = 0;
                    }
                } else {
                    host.vPlace = (int)obj.Y - 1;
                    host.sPlace = (int)obj.X - 1;
                }
            }
        }
        protected override void PortInitialize() {
            // A port with no channel is grouped only with itself. A channel port is grouped with
            // all ports on the same channel, on this host alone when unstacked or on every stack
            // member otherwise. Repeated entries are then removed.
            void SetPortGroups() {
                foreach (var host in hostList.list) {
                    foreach (var port in host.PortDetail) {
                        if (port.Channel.Null()) {
                            port.portGroup.Add(port);
                        } else {
                            if (host.stackID <= -1) {
                                port.portGroup.AddRange(host.PortDetail.Where(c => c.Channel == port.Channel));
                            } else {
                                foreach (var host2 in host.StackList) {
                                    port.portGroup.AddRange(host2.PortDetail.Where(c => c.Channel == port.Channel));
                                }
                            }
                        }
                        port.portGroup = port.portGroup.Distinct().ToList();
                    }
                }
            }


            foreach (var host in hostList.list) {
                host.upPortCnt = 0;
                host.downPortCnt = 0;
                host.leftPortCnt = 0;
                host.rightPortCnt = 0;
                foreach (var port in host.PortDetail) {
                    // Every dstHost must equal the HostID of a listed host, or First throws.
                    port.dstHostObj = hostList.list.First(c => c.HostID == port.dstHost);
                    DefinePortDirection(host, port.dstHostObj, port);
                }
                DefinePortPlace(hostList, host);
            }
            SetPortGroups();
        }
    }
}
