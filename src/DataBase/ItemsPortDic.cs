/*
 * Holds one port entry of a device, linked to that device by DeviceID. Short names are kept unique
 * among the ports of that device.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.DataBase
{
    [Serializable]
    public class ItemsPortDic : BaseItems
    {
        string _ShortName = "";
        public string ShortName { get => _ShortName; set => SetShortName(value); }

        public string FullName { get; set; } = "";

        public int DeviceID { get; set; }

        [XmlIgnore][IgnoreDiff]
        public ItemsDevice MyDevice => GetMyDevice();

        [XmlIgnore][IgnoreDiff]
        public override bool IsVacant => ShortName.Null();
        
        /// <summary>
        /// Scans MDB.DB.DeviceDL on every read and returns null when no device has DeviceID.
        /// </summary>
        private ItemsDevice GetMyDevice()
        {
            if (MDB.DB.DeviceDL.Any(c => c.ID == DeviceID))
            {
                return MDB.DB.DeviceDL.First(c => c.ID == DeviceID);
            }
            return null;
        }

        /// <summary>
        /// Empty input clears the name to "". A name already used by another port of the same
        /// device is silently rejected. If the device cannot be found, the name is accepted without
        /// a uniqueness check.
        /// </summary>
        private void SetShortName(string value)
        {
            if (value == _ShortName)
                return;

            if(value.Null())
            {
                _ShortName = "";
                return;
            }

            if (MyDevice != null && MyDevice.PortDic.Any(c => c.ShortName == value))
                return;
            
            _ShortName = value;
        }
    }
}
