/*
 * Builds the logical topology from IP records. Each VRF row whose HostVRF matches a record's
 * "HostName_VRF" key becomes a host with ports toward network addresses. Each distinct network
 * address becomes a segment object (ObjType 1) whose ports point back at the hosts. The placement
 * override reads stored 1-based X/Y coordinates. PortInitialize links every port to its
 * destination object, sets segment orientation from port places, and finally gathers ports that
 * share a VIP.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using CommonClass;

using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.Topology {
    public class CsMakeHostListLog : BsMakeHostList {
        /// <summary>
        /// These IP records are the source for both the host ports and the segment objects.
        /// </summary>
        List<DataBase.ItemsIPDL> ipDL;
        public CsMakeHostListLog(List<DataBase.ItemsIPDL> ipDL) {
            this.ipDL = ipDL;
            TopoType = "L";
        }
        protected override void MakeBaseHostList() {
            var hosts = ipDL.Select(c => c.HostName + "_" + c.VRF);
            foreach (var obj in UI.MDB.DB.VRFDL.Where(c => hosts.Contains(c.HostVRF))) {
                var HostCS = MakeHostCS(obj);
                HostCS.PortDetail = MakePortDetail(obj);
                hostList.list.Add(HostCS);
            }
            MakeSegmentCS(hostList);
        }
        void MakeSegmentCS(CShostList hostlist) {
            // One segment per NetAddress; the address and prefix come from the first record in
            // each group.
            foreach (var ip in ipDL.GroupBy(c => c.NetAddress)) {
                var hostObj = new CShostList.HostObjectCS();
                hostObj.NetAddress = ip.First().NetAddress;
                hostObj.Len = ip.First().Prefix;
                // ObjType 1 marks a segment, which changes how placement looks up coordinates and
                // whether SetDirection runs.
                hostObj.ObjType = 1;
                foreach (var port in ip) {
                    // Source and destination are the reverse of MakePortDetail, so each
                    // host-to-address link gets a mirrored segment-to-host port.
                    var portObj = new CShostList.PortObjectCS {
                        dstHost = port.HostVR,
                        dstPortText = port.SVI,
                        srcHost = port.NetAddress,
                        srcPortText = port.HostIpText,
                        HostIP = port.HostIpText,
                    };
                    hostObj.PortDetail.Add(portObj);
                }
                hostlist.list.Add(hostObj);
            }
        }
        List<CShostList.PortObjectCS> MakePortDetail(DataBase.ItemsVRF obj) {
            var PortDetail = new List<CShostList.PortObjectCS>();
            // A VRF row's ports are the IP records whose ObjectID equals that row's ID.
            foreach (var port in ipDL.Where(c => c.ObjectID == obj.ID)) {
                var portObj = new CShostList.PortObjectCS {
                    srcHost = port.HostVR,
                    srcPortText = port.SVI,
                    dstHost = port.NetAddress,
                    dstPortText = port.HostIpText,
                    HostIP = port.HostIpText,
                    VIP = port.VipText,
                    VIPIP = port.VipIpText
                };
                PortDetail.Add(portObj);
            }
            return PortDetail;
        }
        protected override void DefineObjectPlaceFromOutline(CShostList hostList) {
            if (hostList == null)
                throw new System.ArgumentNullException();
            foreach (var host in hostList.list) {
                DataBase.BsItemsObject obj;
                if (host.ObjType == 0) {
                    // The lookup key is rebuilt as hostName + "_" + VRF; First throws if no VRF or
                    // segment row matches.
                    obj = UI.MDB.DB.VRFDL.First(c => c.HostVRF == host.hostName + "_" + host.VRF);
                } else {
                    obj = UI.MDB.DB.SegDL.First(c => c.NetAddress == host.NetAddress);
                }
                host.isNew = false;
                // Stored coordinates are 1-based, so Y = 3 gives vPlace 2.
                host.vPlace = (int)obj.Y - 1;
                host.sPlace = (int)obj.X - 1;
            }
        }
        protected override void PortInitialize() {
            // Runs after every port is linked. For each port with a VIP, it collects the ports
            // that carry the same VIP on every host whose IP record matches it.
            void SetVipGroups() {
                foreach (var host in hostList.list) {
                    foreach (var port in host.PortDetail) {
                        if (!port.VIP.Null())
                            port.VipGroup.AddRange(
                                ipDL.Where(c => c.VIP.Comp(port.VIP)).Select(c => c.HostVR)
                                    .Select(h => hostList.list.First(c => c.HostID == h)).SelectMany(c => c.PortDetail
                                        .Where(p => p.VIP == port.VIP)).ToList());
                    }
                }
            }

            foreach (var host in hostList.list) {
                host.upPortCnt = 0;
                host.downPortCnt = 0;
                host.leftPortCnt = 0;
                host.rightPortCnt = 0;
                foreach (var port in host.PortDetail) {
                    // Every dstHost must equal the HostID of some listed object, or First throws.
                    port.dstHostObj = hostList.list.First(c => c.HostID == port.dstHost);
                    DefinePortDirection(host, port.dstHostObj, port);
                }
                DefinePortPlace(hostList, host);
                if (host.ObjType == 1) {
                    SetDirection(host);
                }
            }
            SetVipGroups();
        }
        void SetDirection(CShostList.HostObjectCS host) {
            // A segment counts as vertical as soon as any one of its ports has oldPlace 1 or 2.
            if (host.PortDetail.Any(c => c.oldPlace == 1 || c.oldPlace == 2)) {
                host.IsVirtical = true;
                return;
            }
            host.IsVirtical = false;
            return;
        }
    }
}
