using System;
using System.Collections.Generic;
using System.Linq;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Property;

namespace NetworkDesignAutomation.Topology
{
    /// <summary>
    /// The host list every topology drawing works on: one HostObjectCS per device, VRF or
    /// segment, each with its ports.
    /// </summary>
    [Serializable()]
    public class CShostList
    {
        public List<HostObjectCS> list = new List<HostObjectCS>();

        protected List<BsItemsObject> HostDB;

        /// <summary>
        /// Null when no host has this name.
        /// </summary>
        public HostObjectCS GetHostFromHostName(string hostName)
        {
            return list.FirstOrDefault(c => c.hostName == hostName);
        }

        public HostObjectCS GetHostFromGroupID(int groupID)
        {
            return list.FirstOrDefault(c => c.groupID == groupID);
        }

        /// <summary>
        /// Copies FreeName, Type, VRF, Device, ID and stackID from the HostDB row whose name is
        /// the host's name (HostVR for a VRF row). Hosts without a row, such as segments, keep
        /// their values.
        /// </summary>
        public void GetInformationsFromHostTable()
        {
            var rows = HostDB.Select(c => BsMakeHostList.MakeHostCS(c)).ToList();
            foreach (var host in list)
            {
                var row = rows.FirstOrDefault(c => c.HostID == host.hostName);
                if (row == null)
                {
                    continue;
                }
                host.FreeName = row.FreeName;
                host.Type = row.Type;
                host.VRF = row.VRF;
                host.Device = row.Device;
                host.ID = row.ID;
                host.stackID = row.stackID;
            }
        }

        /// <summary>
        /// Hosts (ObjType 0) whose names share the first charLength characters join the group of
        /// the first of them in the list.
        /// </summary>
        public void LikeHostGrouping(int charLength)
        {
            foreach (var host in list.Where(c => c.ObjType == 0 && c.hostName?.Length >= charLength))
            {
                var head = host.hostName.Substring(0, charLength);
                foreach (var like in list.Where(c => c.ObjType == 0 && c.hostName != null && c.hostName.StartsWith(head)))
                {
                    like.groupID = host.groupID;
                }
            }
        }

        /// <summary>
        /// Renumbers the group IDs 0, 1, 2, ... in order of first appearance, so IDs left unused
        /// by the regrouping steps leave no gaps.
        /// </summary>
        public void GroupIDUnique()
        {
            var ids = list.Select(c => c.groupID).Distinct().ToList();
            foreach (var host in list)
            {
                host.groupID = ids.IndexOf(host.groupID);
            }
        }

        public virtual void PortInitialize()
        {
        }

        protected void DefinePortDirection(HostObjectCS Host, HostObjectCS dstHost, PortObjectCS targetPort)
        {
            BsMakeHostList.DefinePortDirection(Host, dstHost, targetPort);
        }

        protected void DefinePortPlace(HostObjectCS Host)
        {
            BsMakeHostList.DefinePortPlace(this, Host);
        }

        /// <summary>
        /// One device, VRF (ObjType 0) or segment (ObjType 1). Grid values (vPlace, sPlace, top,
        /// left, width, height) come first; the f-values are drawing units. Under Visio the y axis
        /// points up once the canvas has turned the list over, so the bottom lies below ftop.
        /// </summary>
        [Serializable()]
        public class HostObjectCS
        {
            public string hostName { get; set; }
            public string FreeName { get; set; }
            public string VRF { get; set; }
            public string Device { get; set; }
            public string Type { get; set; }
            public string NetAddress { get; set; }
            public string Len { get; set; }
            public int ID { get; set; }
            public int ObjType { get; set; }
            public int count { get; set; }
            public int groupID { get; set; }
            public int hostSize { get; set; }
            public int stackID { get; set; } = -1;
            public int vPlace { get; set; } = -1;
            public int sPlace { get; set; } = -1;
            public int top { get; set; }
            public int left { get; set; }
            public int width { get; set; }
            public int height { get; set; }
            public int upPortCnt { get; set; }
            public int downPortCnt { get; set; }
            public int leftPortCnt { get; set; }
            public int rightPortCnt { get; set; }
            public int upPortLength { get; set; }
            public int downPortLength { get; set; }
            public int leftPortLength { get; set; }
            public int rightPortLength { get; set; }
            public int minHeightScale { get; set; } = 2;
            public int minWidthScale { get; set; } = 2;
            public int leftCnt { get; set; }
            public int rightCnt { get; set; }
            public float fleft { get; set; }
            public float ftop { get; set; }
            public float fwidth { get; set; }
            public float fheight { get; set; }
            public float fInLeft { get; set; }
            public float fInTop { get; set; }
            public float fInWidth { get; set; }
            public float fInHeight { get; set; }
            public float CrowdedGap { get; set; }
            public double SideScore { get; set; }
            public bool IsVirtical { get; set; }
            public bool isNew { get; set; } = true;
            public List<PortObjectCS> PortDetail { get; set; } = new List<PortObjectCS>();
            public List<string> PortList { get; set; } = new List<string>();
            public List<HostObjectCS> StackList { get; set; } = new List<HostObjectCS>();

            /// <summary>
            /// The name the ports use for this object: the segment's address, else the host name
            /// with "_" + VRF unless the VRF is the default one (as ItemsIPDL.HostVR).
            /// </summary>
            public string HostID
            {
                get
                {
                    if (ObjType == 1)
                    {
                        return NetAddress;
                    }
                    if (VRF.NotNull() && VRF != GLN.DEFAULT_VRF)
                    {
                        return hostName + "_" + VRF;
                    }
                    return hostName;
                }
            }

            /// <summary>
            /// hostName without its "_" + VRF ending.
            /// </summary>
            public string HostExVRF
            {
                get
                {
                    if (VRF.NotNull() && hostName != null && hostName.EndsWith("_" + VRF))
                    {
                        return hostName.Substring(0, hostName.Length - VRF.Length - 1);
                    }
                    return hostName;
                }
            }

            /// <summary>
            /// Text of the detailed drawing, as on the SI sheet: a segment shows address/prefix, a
            /// Small-corner device its type, others the name and, when set, the free name and (not
            /// for a VRF) the device, one per line.
            /// </summary>
            public string DisplayText
            {
                get
                {
                    if (ObjType == 1)
                    {
                        return NetAddress + "/" + Len;
                    }
                    if (IsSmall)
                    {
                        return Type;
                    }
                    var text = HostID;
                    if (FreeName.NotNull())
                    {
                        text += "\r\n" + FreeName;
                    }
                    if (VRF.Null() && Device.NotNull())
                    {
                        text += "\r\n" + Device;
                    }
                    return text;
                }
            }

            /// <summary>
            /// Text of the outline drawing: the canvas text, with "x" + count on its own line when
            /// the object stands for several (as the canvas draws it).
            /// </summary>
            public string OutlineDisplayName
            {
                get
                {
                    if (count > 1)
                    {
                        return hostName + "\r\nx" + count;
                    }
                    return hostName;
                }
            }

            public bool IsSmall
            {
                get { return cfg.GetCorner(Type) == GLN.Small; }
            }

            public float fright
            {
                get { return fleft + fwidth; }
            }

            public float fbottom
            {
                get { return cfg.data.TopologyType == cfg._VISIO ? ftop - fheight : ftop + fheight; }
            }

            public float fCenterX
            {
                get { return fleft + fwidth / 2; }
            }

            public float fCenterY
            {
                get { return cfg.data.TopologyType == cfg._VISIO ? ftop - fheight / 2 : ftop + fheight / 2; }
            }
        }

        /// <summary>
        /// One end of a link, seen from its host (srcHost). oldPlace is the side (1 up, 2 down, 3
        /// left, 4 right), Position the same side 0-3 (or a crowded/detour code), placeIndex the
        /// order on that side. The shape names start with GCN prefixes, and a link's DstPortName
        /// is the SrcPortName of the same link seen from the other host.
        /// </summary>
        [Serializable()]
        public class PortObjectCS
        {
            public string srcHost { get; set; }
            public string dstHost { get; set; }
            public string srcPortText { get; set; }
            public string dstPortText { get; set; }
            public string Speed { get; set; }
            public string Category1 { get; set; }
            public string Category2 { get; set; }
            public string UntagVlan { get; set; }
            public string TaggedVlan { get; set; }
            public string Channel { get; set; }
            public string HostIP { get; set; }
            public string VIP { get; set; }
            public string VIPIP { get; set; }
            public int Position { get; set; }
            public int oldPlace { get; set; }
            public float placeIndex { get; set; }
            public int Count { get; set; }
            public float bX { get; set; }
            public float bY { get; set; }
            public float eX { get; set; }
            public float eY { get; set; }
            public float Width { get; set; }
            public float Height { get; set; }
            public float DetourH { get; set; }
            public bool IsBeginCrowded { get; set; }
            public bool IsEndCrowded { get; set; }
            public bool IsDetour { get; set; }
            public bool CanStraight { get; set; }
            public bool TVwritten { get; set; }
            public bool Chwritten { get; set; }
            public bool WrittenVIP { get; set; }
            public List<int> RoutingIDs { get; set; }
            public List<PortObjectCS> portGroup { get; set; } = new List<PortObjectCS>();
            public List<PortObjectCS> VipGroup { get; set; } = new List<PortObjectCS>();
            public HostObjectCS dstHostObj { get; set; }

            /// <summary>
            /// The first line category, the one the line colour is looked up with.
            /// </summary>
            public string Category
            {
                get { return Category1; }
            }

            public string SrcPortName
            {
                get { return GCN.PORT + srcHost + "_" + srcPortText; }
            }

            public string DstPortName
            {
                get { return GCN.PORT + dstHost + "_" + dstPortText; }
            }

            public string IpName
            {
                get { return SrcPortName + "_IP"; }
            }

            public string CrowdedSrcPort
            {
                get { return GCN.CROWDED_PORT + SrcPortName; }
            }

            public string CrowdedDstPort
            {
                get { return GCN.CROWDED_PORT + DstPortName; }
            }
        }
    }
}
