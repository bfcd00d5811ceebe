/*
 * Represents a serializable small-item record that belongs to a large item through LiID. At
 * construction it takes a unique ID from CDF and a LiID built from the configured value, with 100
 * added when the topology type is not physical. LargeItem removes that offset and looks up the
 * matching ItemsLI in MDB.DB.LIDL. The SmallItem setter refuses a name that another entry under
 * the same LiID in SiDic already uses, unless SVM.IsInternalDoing is set.
 */
using System;
using System.Linq;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Common;

using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.DataBase
{
    [Serializable]
    public class ItemsSI: BaseItems
    {
        public int No { get; set; }
        public int ID { get; set; } = CDF.GetUniqueSIID();
        public int LiID { get; set; } = SetLiID();

        private string _SmallItem;

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public string LargeItem { get { return  GetLargeItem(); } }

        


        public string SmallItem { 
            get 
            {
                return _SmallItem;
            }
            set 
            {
                SetSmallItem(value);
            }
        }


        private void SetSmallItem(string value)
        {
            // While SVM.IsInternalDoing is set, the value is stored as given, without the equality
            // and duplicate checks below.
            if (SVM.IsInternalDoing)
            {
                _SmallItem = value;
                return;
            }

            if (value == _SmallItem) return;
            // A name already used by a small item under the same LiID is ignored without an error,
            // and the field keeps its old value.
            if (MDB.DB.SiDic.ContainsKey(LiID) && MDB.DB.SiDic[LiID].Any(c => c._SmallItem == value)) return;
            _SmallItem = value;


        }

        private static int SetLiID()
        {
            if (NetworkDesignAutomation.UI.SVM.TopologyType == NetworkDesignAutomation.Common.GLN.TYPE_PHY)
            {
                return Property.cfg.data.LiID;
            }
            else
            {
                // Example: a configured LiID of 3 gives 3 for the physical topology and 103 for
                // any other topology.
                return 100 + Property.cfg.data.LiID;
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public int Check { get; set; } = 1;




        private string GetLargeItem()
        {
            int liid = LiID;
            // Undoes the offset added by SetLiID, so 103 maps back to 3. When no large item
            // matches, the result is an empty string.
            if (liid >= 100) liid -= 100;

            ItemsLI base1 = MDB.DB.LIDL.FirstOrDefault(c => c.ID == liid);
            if (base1 == null) return "";
            return base1.LargeItem;
        }



    }
}
