/*
 * Serializable routing entry holding a protocol name, an integer display flag, AD text backed by
 * an integer, and an ARGB color.
 */
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using System.Drawing;
using System.Xml.Serialization;

namespace NetworkDesignAutomation.DataBase
{
    [System.Serializable]
    public class ItemsRouting : NetworkDesignAutomation.Base.BaseItems
    {
        private int ADnumber;
        public int ID { set; get; } = CDF.GetUniqueRoutingID();
        public string Protocol { set; get; } = "";

        public int Display {  get; set; } 
        /// <summary>
        /// Excluded from XML and diffs; only a Display value of exactly 1 counts as shown.
        /// </summary>
        [XmlIgnore,IgnoreDiff]
        public bool IsDisplay {  get {  return Display == 1; } }
        public string AD
        {
            set {    SetAD(value); }
            get { return GetAD();  }
        }
        private void SetAD(string value) { ADnumber = value.ParseEx(0); }
        /// <summary>
        /// Values of zero or below read back as an empty string, so setting "0" later returns "".
        /// </summary>
        private string GetAD() { return ADnumber > 0 ? ADnumber.ToString() : "";}
        public int colorInt { get; set; } = System.Drawing.Color.LightGray.ToArgb();
    }
}
