/*
 * Represents a summarized IP row that groups ItemsIPDL entries listed by HostSVI in IpdlIDs. IPDLs
 * fills its cache from MDB.DB.IPDL when Null() holds for it, and setting IPDLs replaces the cache
 * and rewrites IpdlIDs from the new list. Filter is fixed at 2 and IsSiEnabled is false. The hint
 * text shows this object's own fields, with labels padded by PadRightB.
 */
using CommonClass;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetworkDesignAutomation.DataBase
{
    [Serializable]
    public class ItemsSummarizedIPDL : ItemsIPDL
    {
        /// <summary>
        /// Has no initializer, so the first read of IPDLs builds it from IpdlIDs.
        /// </summary>
        private List<ItemsIPDL> _IPDLs;
        public List<string> IpdlIDs { get; set; } = new List<string>();

        [System.Xml.Serialization.XmlIgnore]
        [Common.IgnoreDiff]
        public List<ItemsIPDL> IPDLs
        {
            get
            {
                return GetIPDLs();
            }
            set
            {
                SetIPDLs(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [Common.IgnoreDiff]
        public override bool IsSiEnabled => false;


        [System.Xml.Serialization.XmlIgnore]
        [Common.IgnoreDiff]
        public override int Filter
        {
            get { return 2; }
        }

        private List<ItemsIPDL> GetIPDLs()
        {
            if (_IPDLs.Null())
                _IPDLs = MDB.DB.IPDL.Where(c => IpdlIDs.Contains(c.HostSVI)).ToList();

            return _IPDLs;
        }

        private void SetIPDLs(List<ItemsIPDL> value)
        {
            if (value.Null()) return;
            _IPDLs = value;
            // Keeps IpdlIDs, the serialized part of the group, in step with the assigned list.
            IpdlIDs = value.Select(c => c.HostSVI).ToList();
        }

        protected override string GetHintText()
        {

            var ss = new List<string>();

            // Every label is padded to 12 with PadRightB so the colons line up across the lines
            // joined with CRLF.
            ss.Add(Properties.Resources.Label_Network2.PadRightB(12, ' ') + " : " + SegmentCS.Text);
            ss.Add(Properties.Resources.Label_Host.PadRightB(12, ' ') + " : " + HostName);
            ss.Add(Properties.Resources.Label_Free.PadRightB(12, ' ') + " : " + FreeName);
            ss.Add("VRF".PadRightB(12, ' ') + " : " + VRFname);
            ss.Add(Properties.Resources.Label_VrfDescription2.PadRightB(12, ' ') + " : " + VrfFree);
            ss.Add("SVI".PadRightB(12, ' ') + " : " + SVI);

            return string.Join("\r\n", ss);
        }
    }
}
