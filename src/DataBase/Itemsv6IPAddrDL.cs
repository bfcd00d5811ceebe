/*
 * Holds one IPv6 address entry tied to a segment. Of its own properties, only IP, MGMT, IsVIP and
 * IsNotDisplayDiagram are serialized. The rest are read through SegmentCS or looked up in
 * DB.HostDL. Hosts are assigned through HostName as a "/"-joined list checked against DB.HostDL,
 * and each accepted change also resets VR and sets IsVIP. VR must then name a VRF that exists on
 * every listed host. SVI falls back to "v" plus the segment's VLAN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;
using static NetworkDesignAutomation.UI.MDB;
using System.Text.RegularExpressions;

namespace NetworkDesignAutomation.DataBase
{
	[Serializable]
	public class Itemsv6IPAddrDL : BaseItems
	{
		[XmlIgnore]
		[IgnoreDiff]
		public ItemsSegDL SegmentCS { get; set; }
		public string IP { get; set; } = "";
		[XmlIgnore]
		[IgnoreDiff]
		public List<ItemsVRF> ObjectCSs
		{
			get
			{
				return GetObjectCSs();
			}
		}
		[XmlIgnore]
		[IgnoreDiff]
		public string Len
		{
			get
			{
				return SegmentCS.v6Len;
			}
		}
		[XmlIgnore]
		[IgnoreDiff]
		public List<string> Hosts { get; private set; } = new List<string>();
		[XmlIgnore]
		[IgnoreDiff]
		public string HostName
		{
			get
			{
				return string.Join("/", Hosts);
			}
			set
			{
				SetHostName(value);
			}
		}
		[XmlIgnore]
		[IgnoreDiff]
		public string VR
		{
			get
			{
				return GetVR();
			}
			set
			{
				SetVR(value);
			}
		}
		[XmlIgnore]
		[IgnoreDiff]
		public string VrForDGV
		{
			get
			{
				return GetVrForDGV();
			}
			set
			{
				SetVR(value);
			}
		}
		/// <summary>
		/// An empty value stands for the default VRF, which VR reports by name and VrForDGV shows
		/// as blank.
		/// </summary>
		private string _VR = "";
		[XmlIgnore]
		[IgnoreDiff]
		public string Vlan
		{
			get
			{
				return SegmentCS.Vlan;
			}
		}
		[XmlIgnore]
		[IgnoreDiff]
		public List<string> HostVRs
		{
			get
			{
				return GetHostVR();
			}
		}
		[XmlIgnore]
		[IgnoreDiff]
		public string SVI
		{
			get
			{
				return GetSVI();
			}
			set
			{
				SetSVI(value);
			}
		}
		[XmlIgnore]
		[IgnoreDiff]
		public int PortNum
		{
			get
			{
				return COM.GetPortNum(SVI);
			}
		}
		[XmlIgnore]
		[IgnoreDiff]
		public string PortStr
		{
			get
			{
				return COM.GetPortStr(SVI);
			}
		}
		public int MGMT { get; set; }
		public int IsVIP
		{
			get
			{
				return _IsVIP;
			}
			set
			{
				SetIsVIP(value);
			}
		}
		[XmlIgnore]
		[IgnoreDiff]
		public string Description
		{
			get
			{
				return SegmentCS.Description;
			}
		}
		[XmlIgnore]
		[IgnoreDiff]
		public string Free
		{
			get
			{
				return GetFreeName();
			}
		}
		[XmlIgnore]
		[IgnoreDiff]
		public List<string> HostSVIs
		{
			get
			{
				return HostVRs
					.Select(c => c + "_" + SVI).ToList();
			}
		}
		[XmlIgnore]
		[IgnoreDiff]
		public string HostSVI
		{
			get
			{
				// For example, hosts "A/B" with VR "red" and SVI "v10" give "A/B_red_v10".
				return HostName + "_" + VR + "_" + SVI;
			}
		}
		public int IsNotDisplayDiagram { get; set; }
		
		/// <summary>
		/// 「/」区切りのホスト名をsetする。
		/// </summary>
		/// <param name="value"></param>
		private void SetHostName(string value)
		{
		//------------------------------------------------
		// 変更の必要はない
		//------------------------------------------------
			if (string.Join("/", Hosts) == value) return;
		//------------------------------------------------
		// クリアすべき場合
		//------------------------------------------------
			if (value.Null())
			{
				// Clearing the hosts also clears VR, since a VRF only has meaning relative to
				// hosts.
				Hosts.Clear();
				_VR = "";
				return;
			}
		//------------------------------------------------
		// 複数ホストにすべき場合
		//------------------------------------------------
			if (value.Contains("/"))
			{
				var vs = value.Split('/');
				// A multi-host value is accepted only if every part names a known host. Otherwise
				// nothing changes. Success marks the entry as a VIP.
				if (vs.All(c => DB.HostDL.Any(d => d.HostName == c)))
				{
					//ホスト名セット
					Hosts.Clear();
					Hosts.AddRange(vs);
					IsVIP = 1;
					_VR = "";
				}
				return;
			}
		//------------------------------------------------
		// 通常ホストにすべき場合
		//------------------------------------------------
			if (DB.HostDL.Any(c => c.HostName == value))
			{
				// An unknown single name is ignored. A known one replaces the list, sets IsVIP to
				// 0 and resets VR, because the old VRF may not exist on the new host.
				Hosts.Clear();
				Hosts.Add(value);
				IsVIP = 0;
				_VR = "";
			}
		}

		private string GetFreeName()
		{
			// Free names follow the order of DB.HostDL, not the order of Hosts.
			if (this.Hosts.Null()) return "";
			//フリー名を「/」区切りで返す
			return string.Join("/", DB.HostDL.Where(c => this.Hosts.Contains(c.HostName)).Select(c => c.FreeName));
		}

		private string GetSVI()
		{
			if (_SVI.NotNull()) return _SVI;
			if (Vlan.NotNull()) return "v" + Vlan;
			return "";
		}

		private string _SVI;

		private void SetVR(string value)
		{
			if (value.Null())
			{
				_VR = "";
			}

			if (Hosts.Null())
			{
				_VR = "";
			}

			bool wflg = true;

			// A value is stored only if every host exists and has a VRF of that name. With an
			// empty host list the flag stays true, so the value is stored.
			foreach (string host in Hosts)
			{
				var wItem = DB.HostDL.FirstOrDefault(c => c.HostName == host);
				if (wItem == null)
				{
					wflg = false;
					continue;
				}

				if (wItem.VRFs.All(c => c.VrfName != value))
				{
					wflg = false;
				}
			}

			if (wflg == true)
			{
				_VR = value;
			}
		}

		private List<string> GetHostVR()
		{
			//VrがありGlobalでない場合
			if (VR.NotNull() && VR != GLN.DEFAULT_VRF)
			{
				// For example, hosts A and B with VR "red" give "A_red" and "B_red". With the
				// default VRF, the Hosts list itself is returned.
				return Hosts.Select(c => c + "_" + VR).ToList();
			}
			return Hosts;
		}

		private void SetSVI(string value)
		{
			//〇 clear
			if (value.Null())
			{
				_SVI = "";
				return;
			}
			//〇 valid check
			if (HostName.NotNull() && CFV.CheckIsValidSVIForIP(value, SVI, Vlan, null) != 0) return;
			//〇 Vlan
			if (Regex.IsMatch(value, @"^v{0,1}[\d]+$"))
			{
				_SVI = "";
				return;
			}
			//〇 set
			_SVI = value;
		}

		private List<ItemsVRF> GetObjectCSs()
		{
			List<ItemsVRF> wList = new List<ItemsVRF>();
			foreach (string hostName in Hosts)
			{
				var wHostCS = DB.HostDL.FirstOrDefault(c => c.HostName == hostName); //ホストCSを返す
				if (wHostCS is null) continue;

				// Reading ObjectCSs writes the default VRF into an empty _VR once any listed host
				// is found.
				if (_VR.Null())
				{
					_VR = GLN.DEFAULT_VRF;
				}

				var wVrfCS = wHostCS.VRFs.FirstOrDefault(c => c.VrfName == _VR);
				// Hosts lacking the VRF are skipped, so this list can be shorter than Hosts.
				if (wVrfCS is null) continue;
				wList.Add(wVrfCS);
			}

			return wList;
		}

		private string GetVrForDGV()
		{
			// The grid setter goes through SetVR, so the same per-host VRF check applies.
			if (VR == GLN.DEFAULT_VRF) return "";
			return _VR;
		}

		private string GetVR()
		{
			if (_VR.Null()) return GLN.DEFAULT_VRF;
			return _VR;
		}

		private int _IsVIP;
		private void SetIsVIP(int value)
		{
			_IsVIP = value;
		}
	}
}
