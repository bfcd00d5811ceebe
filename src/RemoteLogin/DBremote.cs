/*
 * Serializable settings for remote login: device types, exit sequences and four prompt/response
 * scripts for login, configuration, write and console login. Save removes rows with every field
 * empty from the four script lists, then hands the whole object to COM.DataSave and returns its
 * result. ItemsTypeDL holds per-type connection settings such as credentials, TCP port and serial
 * baud rate, and ItemsExitDL the strings sent or awaited at exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;

namespace NetworkDesignAutomation.RemoteLogin
{
    [Serializable]
    public class DBremote : IBaseDB
    {
        public List<ItemsTypeDL> TypeDL { get; set; } = new List<ItemsTypeDL>();
        public List<ItemsExitDL> ExitDL { get; set; } = new List<ItemsExitDL>();
        public SortableBindingList<ItemsLoginComDL> LoginDL { get; set; } = new SortableBindingList<ItemsLoginComDL>();
        public SortableBindingList<ItemsLoginComDL> ConfDL { get; set; } = new SortableBindingList<ItemsLoginComDL>();
        public SortableBindingList<ItemsLoginComDL> WriteDL { get; set; } = new SortableBindingList<ItemsLoginComDL>();
        public SortableBindingList<ItemsLoginComDL> ConsoleLoginDL { get; set; } = new SortableBindingList<ItemsLoginComDL>();

        public int Save(string saveFile)
        {
            // Removal runs only when a vacant row exists; TypeDL and ExitDL are saved without this
            // cleanup.
            if (LoginDL.Any(c => c.IsVacant))
            {
                LoginDL.RemoveAll(c => c.IsVacant);
            }
            if (ConfDL.Any(c => c.IsVacant))
            {
                ConfDL.RemoveAll(c => c.IsVacant);
            }
            if (WriteDL.Any(c => c.IsVacant))
            {
                WriteDL.RemoveAll(c => c.IsVacant);
            }
            if (ConsoleLoginDL.Any(c => c.IsVacant))
            {
                ConsoleLoginDL.RemoveAll(c => c.IsVacant);
            }
            return COM.DataSave(this, saveFile);
        }

        public void Clear()
        {
            LoginDL.Clear();
            TypeDL.Clear();
            ExitDL.Clear();
            ConfDL.Clear();
            WriteDL.Clear();
            ConsoleLoginDL.Clear();
        }
    }
    [Serializable]
    public class ItemsLoginComDL : BaseItems
    {
        
        /// <summary>
        /// Property names held as constants, matching WaitProm, SendProm and Type below.
        /// </summary>
        public static readonly string DpWaitProm = "WaitProm";
        public static readonly string DpSendProm = "SendProm";
        public static readonly string DpType = "Type";

        public string WaitProm { get; set; } = "";

        public string SendProm { get; set; } = "";

        public string Type { get; set; } = "";

        /// <summary>
        /// Computed from the fields, so it is left out of XML serialization and marked IgnoreDiff.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override bool IsVacant { get { return GetIsVacant(); } }

        /// <summary>
        /// Vacant only when Null() is true for all three strings; a row with just Type set is kept.
        /// </summary>
        private bool GetIsVacant()
        {
            if (WaitProm.Null()
                && SendProm.Null()
                && Type.Null())
            {
                return true;
            }
            return false;
        }
    }
	    [Serializable]
    public class ItemsTypeDL : BaseItems
    {
        
        public string ID { get; set; } = "";
        public string EnablePass { get; set; } = "";

        public string LoginPass { get; set; } = "";

        public string Command { get; set; } = "";

        /// <summary>
        /// Default port 22, paired with a default BaudRate of 9600 for serial.
        /// </summary>
        public int TCPPort { get;set; } = 22;

        public int ConnectType { get;set; } = 2;

        public string TerminalStop { get; set; } = "";

        public int BaudRate { get; set; } = 9600;

        public string JudgeLogout { get; set; } = "";

        public string BastionHost { get; set; } = "";
        
        public string BastionStringForLogin { get; set; } = "";
        
        public bool UseSerial { get; set; }

        /// <summary>
        /// Display form of BaudRate, e.g. 9600 shows as "9600bps"; only BaudRate itself is
        /// serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string BaudRateStr { get{ return BaudRate+"bps"; } 
            set{ SetBaudRate(value); }
        }

        public bool UseInfoInHost { get; set; }

        public bool UseBastion { get; set; }

        /// <summary>
        /// Accepts only strings found in GLN.BAUDRATE_LIST: the "bps" suffix is removed and the
        /// rest parsed, so if "19200bps" is listed it gives 19200. Any other string leaves BaudRate
        /// as it is, except that 0 is reset to 9600.
        /// </summary>
        private void SetBaudRate(string value)
        {
            if( GLN.BAUDRATE_LIST.Contains(value)){
                BaudRate = value.Replace("bps","").ParseEx(9600);
                return;
            }
            if(BaudRate == 0){
                BaudRate = 9600;
            }
        }
    }
    [Serializable]
    public class ItemsExitDL : BaseItems
    {
        
        public override int Flag { get; set; }

        public string ExitSend { get; set; } = "";

        public string ExceptWait { get; set; } = "";

        public string ExceptSend { get; set; } = "";
    }
}
