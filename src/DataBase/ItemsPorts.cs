/*
 * Models one network port on a host and keeps its link data in step with the link records in
 * UI.MDB.DB.PortDL. A port counts as connected when a PortDL record has this port's ID as
 * SrcPortID. Line types, speed, VLANs and channel are read from and written to that record, and
 * only an unconnected port keeps its own values. Setting a destination host or name edits the link
 * list, the destination port or the destination host. The host lookup and the summary flag are
 * each cached after they are first worked out.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Policy;
using CommonClass;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.DataBase
{
	[Serializable()]
	public class ItemsPorts:Base.BaseItems
	{
        private string _PortName;
        private ItemsHostDL _MyHost;
        private string _LineType1;
        private string _LineType2;
        private string _Speed;
        /// <summary>
        /// Stays 0 until GetIsSummaryPort first works out 1 or 2; after that it changes only
        /// through the setter.
        /// </summary>
        private int _isSummaryPort;
        private int _L1portID;

        #region セッター ゲッター

        public string PortName
        {
            get { return _PortName; }
            // Validated by SetPortName, which may swap names with a sibling port.
            set { SetPortName(value); }
        }
        [XmlIgnore, IgnoreDiff]
		public ItemsHostDL MyHost
        {
            get { return GetMyHost(); }
        }
        [XmlIgnore, IgnoreDiff]
        public string MyHostName
        {
            get { return MyHost?.HostName ?? ""; }
            // Renames the host record itself, so every port of that host shows the new name.
            set { SetMyHostName(value); }
        }
        [XmlIgnore, IgnoreDiff]
        public string MyFreeName
        {
            get { return MyHost?.FreeName ?? ""; }
            set { SetMyFreeName(value); }
        }

        [XmlIgnore, IgnoreDiff]
        public bool IsConnected
        {
            // Only records where this port is the source count, so a port that is only a record's
            // DstPortID reads as not connected.
            get { return UI.MDB.DB.PortDL.Any(c => c.SrcPortID == ID); }
        }

        [XmlIgnore, IgnoreDiff]
        public ItemsPorts DstPort
        {
            get { return GetDstPort(); }
        }

        [XmlIgnore, IgnoreDiff]
        public string DstHost
        {
            get { return DstPort?.MyHostName ?? ""; }
            set { SetDstHost(value); }
        }
        [XmlIgnore, IgnoreDiff]
        public string DstFreeName
        {
            get { return DstPort?.MyFreeName ?? ""; }
            set { SetDstFreeName(value); }
        }
        [XmlIgnore, IgnoreDiff]
        public string DstPortName
        {
            get { return DstPort?.PortName ?? ""; }
            set { SetDstPortName(value); }
        }
        [XmlIgnore, IgnoreDiff]
        public int PortNum
        {
            // PortNum and PortStr are both derived from PortName by COM and give the two sort keys
            // for NormalCompare.
            get { return COM.GetPortNum(PortName); }
        }
        [XmlIgnore, IgnoreDiff]
        public string PortStr
        {
            get { return COM.GetPortStr(PortName); }
        }
        public string LineType
        {
            get { return ""; }
            // The getter always returns an empty string; the setter only splits a combined value
            // into LineType1 and LineType2.
            set { SetLineType(value); }
        }
        public string LineType1
        {
            get { return GetLineType1(); }
            set { SetLineType1(value); }
        }

        public string LineType2
        {
            get { return GetLineType2(); }
            set { SetLineType2(value); }
        }

        public string Speed
        { get { return GetSpeed(); } set { SetSpeed(value); } }

        [XmlIgnore, IgnoreDiff]
        public bool IsStack
        {
            // Uses the effective values, so for a connected port these come from its link record.
            get { return Property.cfg.GetIsStack(LineType1, LineType2, Speed); }
        }
        [IgnoreDiff]
        public int IsSummaryPort
        { 
            // The setter stores the value unchecked, and any nonzero value stops the lazy
            // computation.
            get { return GetIsSummaryPort(); }
            set { _isSummaryPort = value; }
        }
        [XmlIgnore, IgnoreDiff]
        public override bool IsVacant
        {
            get { return GetIsVacant(); }
        }

        [XmlIgnore, IgnoreDiff]
        public string AVlan
        {
            get { return GetAVlan(); }
            set { SetAVlan(value);}
        }
        [XmlIgnore, IgnoreDiff]
        public string PortVlanHint
        {
            get { return GetPortVlanHint(); }
        }
        [XmlIgnore, IgnoreDiff]
        public string TagVlanHint
        {
            get { return GetTagVlanHint(); }
        }
        [XmlIgnore, IgnoreDiff]
        public string TVlan
        {
            get { return GetTVlan(); }
            set { SetTVlan(value); }
        }
        [XmlIgnore, IgnoreDiff]
        public string Channel
        {
            get { return GetChannel(); }
            set { SetChannel(value); }
        }
        public string L1portID
        {
            get { return GetL1portID(); }
            set { SetL1portID(value); }
        }
        public string UshapeConnectID
        {
            get { return GetUshapeConnectID(); }
            set { SetUshapeConnectID(value); }
        }

        #endregion

        /// <summary>
        /// Each new instance draws a fresh ID at construction, and link records point to ports by
        /// this ID.
        /// </summary>
        public int ID { get; set; } = CDF.GetUniquePortID();
		/// <summary>
		/// Stays -1 until assigned; GetMyHost resolves the host from it.
		/// </summary>
		public int MyHostID { get; set; }= -1;

		/***************************************************/

		private string GetSpeed()
		{
			// A connected port reports the speed of its link record; otherwise it reports its own
			// stored value. GetLineType1 and GetLineType2 follow the same rule.
			if (IsConnected)
			{
				var newItemsPortDL = UI.MDB.DB.PortDL.FirstOrDefault(c=>c.SrcPortCS.ID == ID);
				if(newItemsPortDL == null)
				{
					return "";
				}
				return newItemsPortDL.Speed;
			}
			return this._Speed;
		}
		private string GetLineType1()
		{
			if (IsConnected)
			{
				var newItemsPortDL = UI.MDB.DB.PortDL.FirstOrDefault(c=>c.SrcPortCS.ID == ID);
				if(newItemsPortDL == null)
				{
					return "";
				}
				return newItemsPortDL.LineType1;
			}
			return this._LineType1;
		}
		private string GetLineType2()
		{
			if (IsConnected)
			{
				var newItemsPortDL = UI.MDB.DB.PortDL.FirstOrDefault(c=>c.SrcPortCS.ID == ID);
				if(newItemsPortDL == null)
				{
					return "";
				}
				return newItemsPortDL.LineType2;
			}
			return this._LineType2;
		}






		/***************************************************/

		private void SetPortName(string value)
		{
            // While SVM.IsInternalDoing is set, for example during NewConnect, the name is stored
            // with no validation or swap.
            if (SVM.IsInternalDoing)
            {
                _PortName = value;
                return;
            }
            if (value == this._PortName)
            {
                return;
            }

            // A result of 0 means CheckIsValidPortName accepted the name; any other result drops
            // the change without notice.
            int result = Common.CFV.CheckIsValidPortName(value, this.MyHostName, this._PortName);
            if (result == 0)
            {
                // If a sibling port on the same host already has the new name, it takes this
                // port's old name. Renaming Gi0/1 to an existing Gi0/2 leaves the sibling named
                // Gi0/1. No swap happens when this port had no name before.
                if (this._PortName.NotNull() && this.MyHost.Ports.Any(c => c.PortName == value))
                {
					this.MyHost.Ports.First(c => c.PortName == value)._PortName = this._PortName;
				}
				_PortName = value;
            }
        }
		private int GetIsSummaryPort()
		{
			// 2 when this port's host or its destination port's host is an ItemsSummarizedHost,
			// otherwise 1.
			if(_isSummaryPort == 0)
			{
				if (this.MyHost is ItemsSummarizedHost)
				{
					_isSummaryPort = 2;
				}
				else if (this.DstPort != null && this.DstPort.MyHost is ItemsSummarizedHost)
				{
					_isSummaryPort = 2;
				}
				else
				{
					_isSummaryPort = 1;
				}
			}
			return _isSummaryPort;
		}
        private void SetLineType(string value)
        {
            if (value.Null())
            {
                return;
            }
            // Item1 and Item2 go through the public setters, so a connected port writes them to
            // its link record.
            var dividedLineType = CCF.GetDividedLineType(value);
			LineType1 = dividedLineType.Item1;
			LineType2 = dividedLineType.Item2;
        }
        private void SetLineType1(string value)
        {
			// Writes to the link record whose SrcPortCS is this port object.
			if (IsConnected)
			{
				var newItemsPortDL = UI.MDB.DB.PortDL.FirstOrDefault(c=>c.SrcPortCS == this);
				if(newItemsPortDL == null)
				{
					return;
				}
				newItemsPortDL.LineType1 = value;
				return;
			}
            if (value.Null())
            {
                this._LineType1 = "";
                return;
            }
			// An unconnected port accepts only a category found as Category1 in the cable list;
			// anything else is ignored and the old value stays.
			if(cfg.data.DB.CableDL.Any(c=>c.Category1 == value))
			{
				_LineType1 = value;
			}
		}
		private void SetLineType2(string value)
		{
			// A connected port writes through to its link record; an unconnected one keeps the value.
			if(IsConnected)
			{
				var newItemsPortDL = UI.MDB.DB.PortDL.FirstOrDefault(c=>c.SrcPortCS == this);
				if(newItemsPortDL == null)
				{
					return;
				}
				newItemsPortDL.LineType2 = value;
				return;
			}
			_LineType2 = value;
		}
		private void SetSpeed(string value)
		{
			// As with LineType2.
			if(IsConnected)
			{
				var newItemsPortDL = UI.MDB.DB.PortDL.FirstOrDefault(c=>c.SrcPortCS == this);
				if(newItemsPortDL == null)
				{
					return;
				}
				newItemsPortDL.Speed = value;
				return;
			}
			_Speed = value;
		}
        private bool GetIsVacant()
        {
            if (PortName.Null())
            {
                return true;
            }
            return false;
        }
        public override int NormalCompare<T>(T item)
        {
            var port = item as ItemsPorts;
            // Unnamed ports sort after named ones. Named ports compare by PortStr first and then
            // by the integer PortNum.
            if (this.IsVacant && port.IsVacant)
            {
                return 0;
            }
            if (this.IsVacant)
            {
                return 1;
            }
            if (port.IsVacant)
            {
                return -1;
            }
            int b = this.PortStr.CompareTo(port.PortStr);
            if (b != 0) { return b; }
            b = this.PortNum.CompareTo(port.PortNum);
            return b;
        }



        private ItemsPorts GetDstPort()
        {
            if (!IsConnected)
                return null;
            // The record is known to exist because IsConnected uses the same SrcPortID match.
            return UI.MDB.DB.PortDL.FirstOrDefault(c => c.SrcPortID == ID).DstPortCS;
        }
        private void SetMyHostName(string value)
        {
            if (this.MyHost != null)
                this.MyHost.HostName = value;
        }
        private void SetMyFreeName(string value)
        {
            if (this.MyHost == null)
            {
                return;
            }
            this.MyHost.FreeName = value;
        }
        private void SetDstHost(string value)
        {
            // An empty value on a connected port deletes every record where this port is source or
            // destination, which disconnects it.
            if (value.Null() && IsConnected)
            {
                MDB.DB.PortDL.RemoveAll(c => c.SrcPortID == ID || c.DstPortID == ID);
                return;
            }

            // An unconnected port is linked to a free port on the named host.
            if (this.DstHost.Null())
            {
                NewConnect(value);
                return;
            }

			// When two or more ports of this host already lead to the named host, the user picks
			// one in FmPortsSelect, and this port swaps links with it. Closing with no selection
			// changes nothing.
			if (this.MyHost.NotNullPorts.Where(c => c.DstHost == value).Count() >= 2)
			{
				using (FmPortsSelect fm = new FmPortsSelect(MyHost.NotNullPorts.Where(c => c.DstHost == value).ToList()))
				{
					fm.ShowDialog();
					if (fm.SelectedPort != null)
					{
						ExchangeConnect(fm.SelectedPort);
					}
				}
			}
			else
			{
				// With exactly one such port, links are swapped with it and no dialog is shown.
				if (this.MyHost.NotNullPorts.Any(c => c.DstHost == value))
				{
					ItemsPorts anotherPort = this.MyHost.NotNullPorts.First(c => c.DstHost == value);
					ExchangeConnect(anotherPort);
				}
				else if (MDB.DB.HostDL.Any(c => c.HostName == value))
				{
					// The named host exists but no port of this host links to it yet, so the
					// current link is dropped before a new one is made.
					MDB.DB.PortDL.RemoveAll(c => c.SrcPortID == ID || c.DstPortID == ID);
					NewConnect(value);
				}
				else
				{
					// No host has that name, so the value renames the destination host.
					this.DstPort.MyHostName = value;
				}
			}
		}
		private void NewConnect(string dstHostName)
		{
			// Nothing happens when no host has the name or CFM finds no unconnected port matching
			// this port's line types and speed.
			var dstHost = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == dstHostName);
			if (dstHost == null) { return; }
			var dstPort = CFM.GetNotConnectedPort(dstHost, this.LineType1,this.LineType2,this.Speed);
			if(dstPort == null) { return; }
			// The flag is raised around AddDualPort so that setters checking SVM.IsInternalDoing,
			// such as SetPortName, skip their validation while the link is added.
			SVM.IsInternalDoing = true;
			ItemsPortDL newItemsPortDL = new ItemsPortDL()
			{
				SrcPortID = this.ID,
				DstPortID = dstPort.ID,
				LineType1 = this.LineType1,
				LineType2 = this.LineType2,
				Speed = this.Speed,
				LineState = 1,
			};
			MDB.DB.PortDL.AddDualPort(newItemsPortDL);
			SVM.IsInternalDoing = false;
		}
		private void ExchangeConnect(ItemsPorts nextPort)
		{
			int oldID = this.ID;
			int nextID = nextPort.ID;
			// All four records are found before any ID is rewritten. After oldReplaceDL1.SrcPortID
			// became nextID, a later search for SrcPortID == nextID would return that same record.
			var oldReplaceDL1 = MDB.DB.PortDL.FirstOrDefault(c => c.SrcPortID == oldID);
			var oldReplaceDL2 = MDB.DB.PortDL.FirstOrDefault(c => c.DstPortID == oldID);
			var nextReplaceDL1 = MDB.DB.PortDL.FirstOrDefault(c => c.SrcPortID == nextID);
			var nextReplaceDL2 = MDB.DB.PortDL.FirstOrDefault(c => c.DstPortID == nextID);
			if(oldReplaceDL1 != null)
			{
				oldReplaceDL1.SrcPortID = nextID;
			}
			if(oldReplaceDL2 != null)
			{
				oldReplaceDL2.DstPortID = nextID;
			}
			if(nextReplaceDL1 != null)
			{
				nextReplaceDL1.SrcPortID = oldID;
			}
			if(nextReplaceDL2 != null)
			{
				nextReplaceDL2.DstPortID = oldID;
			}
			// Both ports are passed to the host's port list Update after their links have been
			// swapped.
			MyHost.Ports.Update(nextPort);
			MyHost.Ports.Update(this);
			nextPort.MyHost.SetInitialize(true);
		}

        private void SetDstFreeName(string value)
        {
            if (this.DstPort == null)
            {
                return;
            }
            this.DstPort.MyFreeName = value;
        }

        private void SetDstPortName(string value)
        {
            if (this.DstPort == null)
            {
                return;
            }
            this.DstPort.PortName = value;
        }



        /***************************************************/

        private ItemsHostDL GetMyHost()
        {
            // The host is cached once found. A lookup that finds nothing leaves the cache null and
            // is tried again on the next access, while a found host is kept even if MyHostID
            // changes later.
            if (_MyHost == null)
            {
                _MyHost = MDB.DB.HostDL.FirstOrDefault(c => c.ID == MyHostID);
            }
            return _MyHost;
        }

		private string  GetAVlan()
		{
            // VLAN and channel values live only on the link record. An unconnected port reads them
            // as empty strings, and the setters below ignore writes for it.
            if (!IsConnected)
            {
                return "";
            }
            var portDL = UI.MDB.DB.PortDL.FirstOrDefault(c => c.SrcPortCS == this);
            if(portDL == null) { return ""; }
			return portDL.AVlan;
		}
		private string GetTVlan()
		{
			if(!IsConnected) 
			{ 
				return ""; 
			}
            var portDL = UI.MDB.DB.PortDL.FirstOrDefault(c => c.SrcPortCS == this);
            if (portDL == null) { return ""; }
            return portDL.TVlan;
		}
		private string GetChannel()
		{
			if(!IsConnected) { return ""; }
            var portDL = UI.MDB.DB.PortDL.FirstOrDefault(c => c.SrcPortCS == this);
            if (portDL == null) { return ""; }
            return portDL.Channel;
		}
		private void SetAVlan(string value)
		{
            if (!IsConnected) { return; }
            var portDL = UI.MDB.DB.PortDL.FirstOrDefault(c => c.SrcPortCS == this);
            if (portDL == null) { return; }
            portDL.AVlan = value;
		}
		private void SetTVlan(string value)
		{
            if (!IsConnected) { return; }
            var portDL = UI.MDB.DB.PortDL.FirstOrDefault(c => c.SrcPortCS == this);
            if (portDL == null) { return; }
            portDL.TVlan = value;
		}
		private void SetChannel(string value)
		{
			if(!IsConnected) { return; }
            var portDL = UI.MDB.DB.PortDL.FirstOrDefault(c => c.SrcPortCS == this);
            if (portDL == null) { return; }
            portDL.Channel = value;
		}

		/// <summary>ポート一覧を生成する際に、Vlan&Channelが挿入された後だと同じポートの時の判断が面倒。挿入前に生成すれば安全</summary>
		private string GetVlanAndChannelForSumKey()
		{
			var portDL = UI.MDB.DB.PortDL.FirstOrDefault(c => c.SrcPortID == ID);
			if(portDL == null) { return "__"; }
			int hasChannel = 1;//0 = no have, 1 = have
			if(portDL.Channel.Null())
			{
				hasChannel = 0;
			}
			// For AVlan "10", an empty TVlan and a set channel, the key is "10__1"; a port with no
			// source record gives "__".
			return portDL.AVlan + "_" + portDL.TVlan + "_" + hasChannel;

		}

		private string GetTagVlanHint()
		{
			if(!IsConnected)
			{
				return "";
			}
			var portDL = UI.MDB.DB.PortDL.FirstOrDefault(c=>c.SrcPortCS == this);
			if(portDL == null) { return ""; }
			return portDL.TagvlanHint;
		}

		private string GetPortVlanHint()
		{
			if(!IsConnected)
			{
				return "";
			}

			var portDL = UI.MDB.DB.PortDL.FirstOrDefault(c=>c.SrcPortCS == this);
			if(portDL == null) 
			{
				return "";
			}
			return portDL.PortvlanHint;
		}






        /***************************************************/

        private string GetL1portID()
        {
            // Values below 1 count as unset and are shown as an empty string.
            if (this._L1portID < 1)
                return "";
            return this._L1portID.ToString();
        }
        private void SetL1portID(string value)
        {
            // An empty value clears the ID to 0, which reads back as an empty string.
            if (value.Null())
            {
                _L1portID = 0;
                return;
            }
            // The value is stored only when CheckIsValidL1portID, given the host and the current
            // ID, returns 0.
            var result = Common.CFV.CheckIsValidL1portID(value, MyHost,this._L1portID);
            if (result == 0)
            {
                _L1portID = value.ParseEx(-1);
            }
        }
        private void SetUshapeConnectID(string value)
        {
            // The value is ignored when the host is known and is not U-shaped; it is accepted only
            // as 1 or 2.
            if (this.MyHost != null && this.MyHost.IsUshape == false)
            {
                return;
            }
            if (value.ParseEx(-1) == 1 || value.ParseEx(-1) == 2)
            {
                this._UshapeConnectID = value.ParseEx(-1);
            }
        }
        private string GetUshapeConnectID()
        {
            // The value is shown only for hosts whose Corner is GLN.Ushape or GLN.RevUshape, and
            // only when it is 1 or 2.
            if (MyHost.Corner == GLN.Ushape || MyHost.Corner == GLN.RevUshape)
            {
                if(_UshapeConnectID == 1 || _UshapeConnectID == 2)
                {
                    return _UshapeConnectID.ToString();
                }
                return "";
            }
            return "";
        }
        /// <summary>
        /// -1 means unset and reads back as an empty string.
        /// </summary>
        int _UshapeConnectID = -1;
    }
}
