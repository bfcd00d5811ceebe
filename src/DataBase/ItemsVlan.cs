/*
 * Stores a serializable VLAN record: its ID, number, name and group persist, while its segments,
 * network text, port count and vacancy are recomputed from the shared DB lists on every read.
 * Segments link to the VLAN by ID, but ports are matched by VLAN number. Renaming can copy the
 * name into segments that have no description.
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

namespace NetworkDesignAutomation.DataBase
{
	[Serializable]
	public class ItemsVlan : BaseItems
	{
		/// <summary>
		/// Each instance takes an ID from CDF when constructed, and segments refer to the VLAN
		/// through this ID.
		/// </summary>
		public int ID { get; set; } = CDF.GetUniqueVlanID();
		private int _VlanNo;
		/// <summary>
		/// The number is held as an int, and 0 means unset, which reads back as an empty string and
		/// makes the entry vacant.
		/// </summary>
		public string VlanNo { get => GetVlanNo(); set => SetVlanNo(value); }
		private string _VlanName = "";
		public string Group { get; set; } = "";
		public string VlanName
		{
			get => _VlanName; set => SetVlanName(value);
		}
		[XmlIgnore]
		[IgnoreDiff]
		public List<ItemsSegDL> SegCSs
		{
			get => DB.SegDL.Where(c => c.VlanID == this.ID).ToList();
		}
		[XmlIgnore]
		[IgnoreDiff]
		public string Network
		{
			get => GetNetworks();
		}
		[XmlIgnore]
		[IgnoreDiff]
		public int HasVlanPortCnt
		{
			get => GetHasVlanPortCnt();
		}
		[XmlIgnore]
		[IgnoreDiff]
		public override bool IsVacant
		{
			get => GetIsVacant();
		}

		public override int NormalCompare<T>(T item)
		{
			var wTarget = item as ItemsVlan;
			// Vacant entries sort after numbered ones; for example "10" against "" returns -1, and
			// two vacant entries compare equal.
			if (this.IsVacant && wTarget.IsVacant) return 0;
			if (this.IsVacant) return 1;
			if (wTarget.IsVacant) return -1;
			int wResult = 0;
			wResult = this.VlanNo.ParseEx(0).CompareTo(wTarget.VlanNo.ParseEx(0));
			return wResult;
		}

		private void SetVlanNo(string value)
		{
			if (value.Null()) return;
			int vlanNo = value.ParseEx(-1);
			// Unparseable text becomes -1, which fails this check, so bad or out-of-range input
			// leaves the previous number in place. The upper bound is exclusive.
			if (0 < vlanNo && vlanNo < max.VlanNum)
			{
				_VlanNo = vlanNo;
			}
		}

		private string GetNetworks()
		{
			if (this.SegCSs.Null()) return "";
			return string.Join("\r\n", this.SegCSs.Select(c => c.Text));
		}

		private string GetVlanNo()
		{
			if (_VlanNo == 0)
			{
				return "";
			}
			else
			{
				return _VlanNo.ToString();
			}
		}

		private void SetVlanName(string value)
		{
			_VlanName = value;
			// The name is stored before this check, so internal operations still rename the VLAN
			// but skip copying the name into segment descriptions.
			if (SVM.IsInternalDoing) return;
			if (value.Null()) return;
			//セグメントの説明文が空の場合、VLANNameが入る
			foreach (var item in SegCSs)
			{
				if (item.Description.Null()) item.Description = value;
			}
		}

		private int GetHasVlanPortCnt()
		{
			// A port counts only if it carries this VLAN number, belongs to the current
			// configuration's LiID, has both end hosts visible and is not a summarized port.
			return DB.PortDL
				.Count(c => c.Vlans.Contains(this.VlanNo) &&
					   c.LiID == Property.cfg.data.LiID &&
					   c.SrcHostCS.IsVisibleWoOfSummary &&
					   c.DstHostCS.IsVisibleWoOfSummary &&
					   !(c is ItemsSummarizePortDL));
		}
		private bool GetIsVacant()
		{
			if (this.VlanNo.Null()) return true;
			return false;
		}
	}
}
