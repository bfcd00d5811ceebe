/*
 * Models an equipment rack with its location details and a unit count used for mounting hosts. A
 * rack with no name counts as vacant, and a rack name must be unique among named racks. Setting a
 * building or an address fills the postcode, and for a building also the address, from another
 * rack in MDB.DB.RackDL that already has them. The next free mount position is worked out from the
 * hosts in MDB.DB.HostDL that name this rack.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Extensions;
using CommonClass;
using NetworkDesignAutomation.UI;
using System.Xml.Serialization;
using NetworkDesignAutomation.Common;

namespace NetworkDesignAutomation.DataBase
{
	[Serializable()]
	public class ItemsRack:Base.BaseItems
	{
		public static readonly int MAX_UNITS = 42;
        /// <summary>
        /// Scales a 20-unit base by SVM.DpiScale and truncates, so a scale of 1.5 gives 30.
        /// </summary>
        public static int UNIT_HEIGHT { get { return (int)(20f * SVM.DpiScale); } }
        public static int UNIT_NO_WIDTH { get { return (int)(20f * SVM.DpiScale); } }
        public int Check { get; set; }
		public int ID { get; set; } = CDF.GetUniqueRackID();
		public string ZipCode { get; set; } = "";
		private string _Address = "";
		public string Address { get { return _Address; } set { SetAddress(value); } }
		private string _Building = "";
		public string Building { get { return _Building; } set { SetBuilding(value); } }
		public string Floor { get; set; } = "";
		private string _RackName = "";
		public string RackName { get { return _RackName; } set { SetRackName(value); } }
        [XmlIgnore, IgnoreDiff]
		public string PlaceName { get { return GetPlaceName(); } }
        [XmlIgnore, IgnoreDiff]
		public string UnitCntForDGV { get { return _UnitCnt.ToString(); } set { this.UnitCnt = value.ParseEx(-1); }}
		private int _UnitCnt = MAX_UNITS;
		public int UnitCnt { get { return _UnitCnt; }set { SetUnitCnt(value); } }
        [XmlIgnore, IgnoreDiff]
        public override bool IsVacant { get { return GetIsVacant(); } }
        [XmlIgnore, IgnoreDiff]
        public int VacanRackPosition { get { return GetVacantRackPosition(); } }


        private void SetUnitCnt(int value)
		{
			// Only 1 to MAX_UNITS inclusive is accepted; anything else keeps the old count.
			if(0 < value && value <= MAX_UNITS)
			{
				_UnitCnt = value;
			}
		}

		private void SetRackName(string value)
		{
			if(value == this._RackName)
			{
				return;
			}
			// A name used by any named rack is refused without notice. An empty name is never
			// blocked, since racks with empty names are vacant.
			if(MDB.DB.RackDL.Any(c => !c.IsVacant && c.RackName == value))
			{
				return;
			}
			this._RackName = value;
		}
		private bool GetIsVacant()
		{
			if(this.RackName.Null())
			{
				return true;
			}
			return false;
		}
		private void SetBuilding(string value)
		{
			if (value == this._Building)
			{
				return;
			}
			if (value.Null())
			{
				this._Building = value;
				return;
			}
			// The first other rack in the same building that has a postcode or address supplies
			// both values. The address goes through SetAddress, which may replace the postcode
			// just copied with one from a rack that shares that address.
			if (MDB.DB.RackDL.Any(c => c.Building == value && (c.ZipCode.NotNull() || c.Address.NotNull())))
			{
				var tempRack = MDB.DB.RackDL.First(c => c.Building == value && (c.ZipCode.NotNull() || c.Address.NotNull()));
				this.ZipCode = tempRack.ZipCode;
				this.Address = tempRack.Address;
				this._Building = value;
				return;
			}
			this._Building = value;
		}
		private string GetPlaceName()
		{
			if (Building.NotNull() && Floor.NotNull())
			{
				return Building + " " + Floor;
			}
			if(Building.NotNull())
            {
                return Building;
            }
			return "";
		}
		private int GetVacantRackPosition()
		{
			if (MDB.DB.HostDL.Any(c => c.Rack == RackName))
			{
                // MountPosition values that ParseEx cannot read count as 0. With UnitCnt 42, a
                // highest position of 10 gives 11, while a highest of 42 or 0 gives 42. A rack
                // with no hosts gives 1.
                var maxHost = MDB.DB.HostDL.Where(c => c.Rack == RackName).Max(c => c.MountPosition.ParseEx(0));
				if(0 < maxHost && maxHost < this.UnitCnt)
				{
					return maxHost + 1;
				}
				else
				{
					return UnitCnt;
				}
			}
			return 1;
		}
		private void SetAddress(string value)
		{

			if (value == _Address)
			{
				return;
			}
			if (value.Null())
			{
				_Address = value;
				return;
			}
			// The first rack with the same address and a postcode supplies the postcode.
			if (MDB.DB.RackDL.Any(c => c.Address == value && c.ZipCode.NotNull()))
            {
                var tempRack = MDB.DB.RackDL.First(c => c.Address == value && c.ZipCode.NotNull());
                this.ZipCode = tempRack.ZipCode;
                _Address = value;
                return;
            }
            _Address = value;
		}
        public override int NormalCompare<T>(T item)
        {
            var rack = item as ItemsRack;
            // Vacant racks sort last, and all named racks compare equal to each other.
            if (this.IsVacant && rack.IsVacant)
            {
                return 0;
            }
            if (this.IsVacant)
            {
                return 1;
            }
            if (rack.IsVacant)
            {
                return -1;
            }
            return 0;
        }

    }
}
