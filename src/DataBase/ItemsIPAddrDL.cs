/*
 * Models one IP address entry tied to a segment and to one or more hosts from MDB.DB.HostDL. Host
 * names, VRF and SVI sit in private fields and are checked against that host list when written, so
 * an unknown host or VRF leaves the old value in place. Length, VLAN, subnet and description are
 * read through SegmentCS, which must be set before they are read. MGMT and IsVIP exclude each
 * other: setting either to 1 clears the other.
 */
using System.Collections.Generic;
using System.Linq;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;
using CommonClass;
using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace NetworkDesignAutomation.DataBase
{
    [Serializable]
    public class ItemsIPAddrDL : BaseItems
    {
        /// <summary>
        /// Backing field for MGMT; SetIsVIP zeroes it directly when IsVIP becomes 1.
        /// </summary>
        private int _MGMT;

        /// <summary>
        /// Explicit SVI override; when empty, the SVI is derived from the segment VLAN.
        /// </summary>
        private string _SVI;

        public int MGMT
        {
            get { return _MGMT; }
            set { SetMGMT(value); }
        }

        [XmlIgnore, IgnoreDiff]
        public ItemsSegDL SegmentCS { get; set; }

        /// <summary>
        /// Chosen VRF name; when empty, GetVR reports the default VRF.
        /// </summary>
        private string _VR = "";

        #region "   Properties      "

        [XmlIgnore, IgnoreDiff]
        public List<ItemsVRF> ObjectCSs { get { return GetObjectCSs();} }

        [XmlIgnore, IgnoreDiff]
        public string Len
        {
            get { return SegmentCS.Len; }
        }
        [XmlIgnore, IgnoreDiff]
        public string HostName
        {
            // Several hosts are joined with slashes, so Hosts [h1, h2] gives "h1/h2"; the setter
            // parses the same form.
            get { return string.Join("/", Hosts); }
            set { SetHostName(value); }
        }
        [XmlIgnore, IgnoreDiff]
        public string VR
        {
            get { return GetVR(); }
            set { SetVR(value); }
        }

        [XmlIgnore, IgnoreDiff]
        public string VrForDGV
        {
            get { return GetVrForDGV(); }
            set { SetVR(value); }
        }

        [XmlIgnore, IgnoreDiff]
        public string Vlan
        {
            get { return SegmentCS.Vlan; }
        }
        [XmlIgnore, IgnoreDiff]
        public List<string> HostVRs
        {
            get { return GetHostVR(); }
        }
        [XmlIgnore, IgnoreDiff]
        public string SVI
        {
            get { return GetSVI(); }
            set { SetSVI(value); }
        }
        [XmlIgnore, IgnoreDiff]
        public int PortNum
        {
            get { return COM.GetPortNum(SVI); }
        }
        [XmlIgnore, IgnoreDiff]
        public string PortStr
        {
            get { return COM.GetPortStr(SVI); }
        }
        [XmlIgnore, IgnoreDiff]
        public string Subnet
        {
            get { return SegmentCS.Subnet; }
        }
        public string IP { get; set; } = "";

        [XmlIgnore, IgnoreDiff]
        public List<string> Hosts { get; private set; } = new List<string>();

        [XmlIgnore, IgnoreDiff]
        public string Description { get { return SegmentCS.Description; } }

        [XmlIgnore, IgnoreDiff]
        public string Free { get { return GetFreeName(); } }

        public int IsVIP
        {
            get { return _IsVIP; }
            set { SetIsVIP(value); }
        }

        private int _IsVIP;


        public int IsNotDisplayDiagram { get; set; }
        [XmlIgnore, IgnoreDiff]
        public List<string> HostSVIs
        {
            get
            {
                // Example: HostVRs [h1_red, h2_red] with SVI v10 gives [h1_red_v10, h2_red_v10].
                return HostVRs.Select(c => c + "_" + SVI).ToList();
            }
        }

        [XmlIgnore, IgnoreDiff]
        public string HostSVI
        {
            get{
                return HostName + "_" + VR + "_" + SVI;
            }
        }

        private void SetHostName(string value)
        {
            // An unchanged joined value returns early, so the current VRF choice is kept.
            if (string.Join("/", Hosts) == value) return;

            if (value.Null())
            {
                Hosts.Clear();
                _VR = "";
                return;
            }

            // A slash-separated value is taken only if every part names a known host; it then
            // marks the entry as a VIP, which also clears MGMT, and resets the VRF. If any part is
            // unknown, the call changes nothing.
            if (value.Contains("/"))
            {
                var vHostName = value.Split('/');
                if (vHostName.All(c => MDB.DB.HostDL.Any(d => d.HostName == c)))
                {
                    Hosts.Clear();
                    Hosts.AddRange(vHostName);
                    IsVIP = 1;
                    _VR = "";
                }
            }
            else if (MDB.DB.HostDL.Any(c => c.HostName == value))
            {
                // A single known host replaces the list and clears the VIP flag; an unknown name
                // leaves everything unchanged.
                Hosts.Clear();
                Hosts.Add(value);
                IsVIP = 0;
                _VR = "";
            }
        }

        private string GetFreeName()
        {
            if (Hosts.Null()) return "";
            // Free names follow HostDL order, not Hosts order, and are joined with slashes.
            return string.Join("/", MDB.DB.HostDL.Where(c => Hosts.Contains(c.HostName)).Select(c => c.FreeName));
        }

        private string GetSVI()
        {
            if (_SVI.NotNull()) return _SVI;
            // With no override, Vlan 10 gives "v10".
            if (Vlan.NotNull()) return "v" + Vlan;
            return "";
        }

        private void SetVR(string value)
        {
            if (value.Null()) _VR = "";
            if (Hosts.Null()) _VR = "";

            // The value is kept only if every listed host exists in HostDL and has a VRF of that
            // name; otherwise _VR stays as it was.
            var isRight = true;

            foreach (var host in Hosts)
            {
                var h = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == host);
                if (h == null) { isRight = false; continue; }
                if (h.VRFs.All(c => c.VrfName != value)) isRight = false;
            }
            if (isRight) _VR = value;
        }

        private List<string> GetHostVR()
        {
            // Example: host h1 with VR red becomes h1_red; for the default VRF the Hosts list
            // itself is returned, not a copy.
            if (VR.NotNull() && VR != GLN.DEFAULT_VRF)
            {
                return Hosts.Select(c => c + "_" + VR).ToList();
            }
            return Hosts;
        }

        private void SetSVI(string value)
        {
            if (value.Null())
            {
                _SVI = "";
                return;
            }
            // Once hosts are assigned, CFV.CheckIsValidSVIForIP must return 0, otherwise the new
            // value is dropped.
            if (HostName.NotNull())
                if (CFV.CheckIsValidSVIForIP(value, SVI, Vlan, null) != 0) return;

            // Values such as "10" or "v10" match the VLAN-derived form, so the override is cleared
            // and GetSVI falls back to "v" plus Vlan.
            if (Regex.IsMatch(value, @"^v{0,1}\d+$"))
            {
                _SVI = "";
                return;
            }

            _SVI = value;
        }

        private List<ItemsVRF> GetObjectCSs()
        {
            var vObjectCSs = new List<ItemsVRF>();
            foreach (var hostName in Hosts)
            {
                var vHostDL = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == hostName);
                if (vHostDL != null)
                {
                    // An empty VRF is replaced by the default VRF here, so reading ObjectCSs also
                    // writes _VR.
                    if (_VR.Null()) _VR = GLN.DEFAULT_VRF;
                    var vVRFDL = vHostDL.VRFs.FirstOrDefault(c => c.VrfName == _VR);
                    // Hosts lacking the VRF are skipped, so the result can be shorter than Hosts.
                    if (vVRFDL != null) vObjectCSs.Add(vVRFDL);
                }
            }
            return vObjectCSs;
        }


        private string GetVrForDGV()
        {
            // The grid shows an empty cell for the default VRF.
            if (VR == GLN.DEFAULT_VRF) return "";
            return _VR;
        }

        private string GetVR()
        {
            if (_VR.Null()) return GLN.DEFAULT_VRF;
            return _VR;
        }

        private void SetMGMT(int value)
        {
            _MGMT = value;
            // The backing field is written directly so that SetMGMT and SetIsVIP do not call each
            // other.
            if (value == 1) _IsVIP = 0;
        }
        private void SetIsVIP(int value)
        {
            _IsVIP = value;
            if (value == 1) _MGMT = 0;
        }

        #endregion

    }

}
