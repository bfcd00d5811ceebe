/*
 * Keeps the state of a line between two host ports and of a single port's attributes. ItemsPortDL
 * holds cached layout values that start at -1. It works out lazily whether either Si-side end of
 * the line is crowded by a nearby visible host in MDB.DB.HostDL, and copies that result, with the
 * ends swapped, onto PairPortDL. It also finds the parallel lines between the same two hosts, and
 * reads or writes L1 and U-shape identifiers on the matching port of each host. ItemsPortInfo
 * describes one port: each setter accepts an empty value or one that passes validation against the
 * device or the cable list, and otherwise silently keeps the old value. Its NormalCompare puts
 * vacant ports last and sorts the rest by port string, then by port number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.DataBase
{
    public partial class ItemsPortDL : BsItemsLine
    {
        /// <summary>
        /// Each instance takes a new identifier from CDF.GetUniquePortDLID when it is initialised.
        /// </summary>
        public override int ID { get; set; } = CDF.GetUniquePortDLID();
        /// <summary>
        /// Copied from the configuration when the object is created. GetSameLines compares against
        /// the configuration's LiID at the time it is called, not against this stored value.
        /// </summary>
        public int LiID { get; set; } = Property.cfg.data.LiID;

        private string _SrcHostName = "";
        private string _DstHostName = "";
        private string _SrcPortName = "";
        private string _DstPortName = "";
        private List<int> TVlans = new List<int>();

        private int _Channel = -1;

        private int _BeginPosition = -1;
        private int _EndPosition = -1;
        private int _SiBeginPosition = -1;
        private int _SiEndPosition = -1;

        private int _BeginOrder = -1;
        private int _EndOrder = -1;
        private int _SiBeginOrder = -1;
        private int _SiEndOrder = -1;

        private float _bX = -1;
        private float _bY = -1;
        private float _eX = -1;
        private float _eY = -1;
        private float _SibX = -1;
        private float _SibY = -1;
        private float _SieX = -1;
        private float _SieY = -1;

        private float _CenterX = -1;
        private float _CenterY = -1;
        private float _SiCenterX = -1;
        private float _SiCenterY = -1;

        private float _SrcPortWidth = -1;
        private float _ActualSrcPortWidth = -1;
        private float _SrcPortHeight = -1;
        private float _ActualSrcPortHeight = -1;
        private float _DstPortWidth = -1;
        private float _ActualDstPortWidth = -1;
        private float _DstPortHeight = -1;
        private float _ActualDstPortHeight = -1;
        private float _SrcPortFontSize = -1;
        private float _DstPortFontSize = -1;

        private float _DetourH = -1;
        private float _DetourSiH = -1;
        private int _DetourOrder = -1;
        private int _SiDetourOrder = -1;
        
        /// <summary>
        /// A negative value means the count has not been computed yet. GetLineCount fills it on
        /// first use and keeps it after that.
        /// </summary>
        private int _LineCount = -1;

        /// <summary>
        /// _IsSiBeginCrowded is nullable, and null means not yet computed. One call computes both
        /// ends, then writes them swapped onto the pair (the pair's end takes this begin, and the
        /// pair's begin takes this end), so the pair's later getters hit the cache. Returns true
        /// only for a stored true.
        /// </summary>
        private bool GetIsSiBeginCrowded()
        {
            if (_IsSiBeginCrowded == null)
            {
                GetSiCommonCrowded();

                if (PairPortDL != null)
                {
                    PairPortDL._IsSiEndCrowded = _IsSiBeginCrowded;
                    PairPortDL._IsSiBeginCrowded = _IsSiEndCrowded;
                }
            }

            return (_IsSiBeginCrowded == true);
        }
        /// <summary>
        /// Mirror of GetIsSiBeginCrowded. Whichever getter runs first fills both ends of this line
        /// and of its pair.
        /// </summary>
        private bool GetIsSiEndCrowded()
        {
            if (_IsSiEndCrowded == null)
            {
                GetSiCommonCrowded();

                if (PairPortDL != null)
                {
                    PairPortDL._IsSiEndCrowded = _IsSiBeginCrowded;
                    PairPortDL._IsSiBeginCrowded = _IsSiEndCrowded;
                }
            }

            return (_IsSiEndCrowded == true);
        }
        /// <summary>
        /// At most one end is marked crowded. The end whose host has the larger count on the
        /// relevant side is tested first, and ties go to the source. If that end is crowded, the
        /// other end is forced to false; otherwise the other end is tested. Lines with IsSiDetour
        /// set are never crowded.
        /// </summary>
        private void GetSiCommonCrowded()
        {
            if (IsSiDetour)
            {
                _IsSiBeginCrowded = false;
                _IsSiEndCrowded = false;
            }
            else
            {
                if (Property.cfg.data.IsVirtical)
                {
                    // Hosts at most one unit apart on SiY are never crowded. For example, SiY 3
                    // and 4 give height 1, so both flags are false.
                    float height = (float)Math.Abs(SrcHostCS.SiY - DstHostCS.SiY);

                    if (height <= 1)
                    {
                        _IsSiBeginCrowded = false;
                        _IsSiEndCrowded = false;
                    }
                    else
                    {
                        // For position 0, the source checks the row at SiY - 1 and the destination
                        // checks the row at SiY + 1. A host counts as crowding only if it is
                        // Si-visible, has no Si-enabled line to that end's host, and sits exactly
                        // 0.5 left or right of it. For example, with the source at (2, 5), a host
                        // at (1.5, 4) or (2.5, 4) crowds the begin end.
                        if (SiBeginPosition == 0)
                        {
                            // Because the comparison uses >=, equal counts test the source end
                            // first.
                            if (SrcHostCS.SiTopCnt >= DstHostCS.SiUnderCnt)
                            {
                                _IsSiBeginCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, SrcHostCS, true) && c.SiY == SrcHostCS.SiY - 1 && (c.SiX == SrcHostCS.SiX - 0.5f || c.SiX == SrcHostCS.SiX + 0.5f));
                                if (_IsSiBeginCrowded == true)
                                {
                                    _IsSiEndCrowded = false;
                                }
                                else
                                {
                                    _IsSiEndCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, DstHostCS, true) && c.SiY == DstHostCS.SiY + 1 && (c.SiX == DstHostCS.SiX - 0.5f || c.SiX == DstHostCS.SiX + 0.5f));
                                }
                            }
                            else
                            {
                                _IsSiEndCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, DstHostCS, true) && c.SiY == DstHostCS.SiY + 1 && (c.SiX == DstHostCS.SiX - 0.5f || c.SiX == DstHostCS.SiX + 0.5f));
                                if (_IsSiEndCrowded == true)
                                {
                                    _IsSiBeginCrowded = false;
                                }
                                else
                                {
                                    _IsSiBeginCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, SrcHostCS, true) && c.SiY == SrcHostCS.SiY - 1 && (c.SiX == SrcHostCS.SiX - 0.5f || c.SiX == SrcHostCS.SiX + 0.5f));
                                }
                            }
                        }
                        else if (SiBeginPosition == 1)
                        {
                            // For position 1 the sides are swapped: the source checks SiY + 1 and
                            // the destination checks SiY - 1, and the comparison uses SiUnderCnt
                            // against SiTopCnt.
                            if (SrcHostCS.SiUnderCnt >= DstHostCS.SiTopCnt)
                            {
                                _IsSiBeginCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, SrcHostCS, true) && c.SiY == SrcHostCS.SiY + 1 && (c.SiX == SrcHostCS.SiX - 0.5f || c.SiX == SrcHostCS.SiX + 0.5f));
                                if (_IsSiBeginCrowded == true)
                                {
                                    _IsSiEndCrowded = false;
                                }
                                else
                                {
                                    _IsSiEndCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, DstHostCS, true) && c.SiY == DstHostCS.SiY - 1 && (c.SiX == DstHostCS.SiX - 0.5f || c.SiX == DstHostCS.SiX + 0.5f));
                                }
                            }
                            else
                            {
                                _IsSiEndCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, DstHostCS, true) && c.SiY == DstHostCS.SiY - 1 && (c.SiX == DstHostCS.SiX - 0.5f || c.SiX == DstHostCS.SiX + 0.5f));
                                if (_IsSiEndCrowded == true)
                                {
                                    _IsSiBeginCrowded = false;
                                }
                                else
                                {
                                    _IsSiBeginCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, SrcHostCS, true) && c.SiY == SrcHostCS.SiY + 1 && (c.SiX == SrcHostCS.SiX - 0.5f || c.SiX == SrcHostCS.SiX + 0.5f));
                                }
                            }
                        }
                        else
                        {
                            // Any other position value leaves both ends uncrowded in the vertical
                            // layout.
                            _IsSiBeginCrowded = false;
                            _IsSiEndCrowded = false;
                        }
                    }
                }
                else
                {
                    // In the horizontal layout the same rules apply along SiX. Hosts at most one
                    // unit apart are never crowded, and neighbours must sit exactly 0.5 above or
                    // below on SiY.
                    float width = (float)Math.Abs(SrcHostCS.SiX - DstHostCS.SiX);

                    if (width <= 1)
                    {
                        _IsSiBeginCrowded = false;
                        _IsSiEndCrowded = false;
                    }
                    else
                    {
                        // For position 2, the source checks column SiX - 1 and the destination
                        // checks column SiX + 1, comparing SiLeftCnt against SiRightCnt.
                        if (SiBeginPosition == 2)
                        {
                            if (SrcHostCS.SiLeftCnt >= DstHostCS.SiRightCnt)
                            {
                                _IsSiBeginCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, SrcHostCS, true) && c.SiX == SrcHostCS.SiX - 1 && (c.SiY == SrcHostCS.SiY - 0.5f || c.SiY == SrcHostCS.SiY + 0.5f));
                                if (_IsSiBeginCrowded == true)
                                {
                                    _IsSiEndCrowded = false;
                                }
                                else
                                {
                                    _IsSiEndCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, DstHostCS, true) && c.SiX == DstHostCS.SiX + 1 && (c.SiY == DstHostCS.SiY - 0.5f || c.SiY == DstHostCS.SiY + 0.5f));
                                }
                            }
                            else
                            {
                                _IsSiEndCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, DstHostCS, true) && c.SiX == DstHostCS.SiX + 1 && (c.SiY == DstHostCS.SiY - 0.5f || c.SiY == DstHostCS.SiY + 0.5f));
                                if (_IsSiEndCrowded == true)
                                {
                                    _IsSiBeginCrowded = false;
                                }
                                else
                                {
                                    _IsSiBeginCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, SrcHostCS, true) && c.SiX == SrcHostCS.SiX - 1 && (c.SiY == SrcHostCS.SiY - 0.5f || c.SiY == SrcHostCS.SiY + 0.5f));
                                }
                            }
                        }
                        else if (SiBeginPosition == 3)
                        {
                            if (SrcHostCS.SiRightCnt >= DstHostCS.SiLeftCnt)
                            {
                                _IsSiBeginCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, SrcHostCS, true) && c.SiX == SrcHostCS.SiX + 1 && (c.SiY == SrcHostCS.SiY - 0.5f || c.SiY == SrcHostCS.SiY + 0.5f));
                                if (_IsSiBeginCrowded == true)
                                {
                                    _IsSiEndCrowded = false;
                                }
                                else
                                {
                                    _IsSiEndCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, DstHostCS, true) && c.SiX == DstHostCS.SiX - 1 && (c.SiY == DstHostCS.SiY - 0.5f || c.SiY == DstHostCS.SiY + 0.5f));
                                }
                            }
                            else
                            {
                                _IsSiEndCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, DstHostCS, true) && c.SiX == DstHostCS.SiX - 1 && (c.SiY == DstHostCS.SiY - 0.5f || c.SiY == DstHostCS.SiY + 0.5f));
                                if (_IsSiEndCrowded == true)
                                {
                                    _IsSiBeginCrowded = false;
                                }
                                else
                                {
                                    _IsSiBeginCrowded = MDB.DB.HostDL.Any(c => c.IsSiVisible && !Connected(c, SrcHostCS, true) && c.SiX == SrcHostCS.SiX + 1 && (c.SiY == SrcHostCS.SiY - 0.5f || c.SiY == SrcHostCS.SiY + 0.5f));
                                }
                            }
                        }
                        else
                        {
                            // Any other position value leaves both ends uncrowded in the
                            // horizontal layout.
                            _IsSiBeginCrowded = false;
                            _IsSiEndCrowded = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if any line in MDB.DB.PortDL joins the two hosts in either direction,
        /// matching hosts by ID. With isSI set, only lines with IsSiEnabled count; otherwise only
        /// lines with IsEnabled count.
        /// </summary>
        private bool Connected(ItemsHostDL host1, ItemsHostDL host2, bool isSI = false)
        {
            if (isSI)
            {
                return MDB.DB.PortDL.Any(c => c.IsSiEnabled && ((c.SrcHostCS.ID == host1.ID && c.DstHostCS.ID == host2.ID) || (c.SrcHostCS.ID == host2.ID && c.DstHostCS.ID == host1.ID)));
            }
            else
            {
                return MDB.DB.PortDL.Any(c => c.IsEnabled && ((c.SrcHostCS.ID == host1.ID && c.DstHostCS.ID == host2.ID) || (c.SrcHostCS.ID == host2.ID && c.DstHostCS.ID == host1.ID)));
            }
        }
        /// <summary>
        /// Returns "" when there is no source host or no port with SrcPortID. Otherwise it returns
        /// that port's L1portID, which is itself "" when the stored number is not positive.
        /// </summary>
        private string GetSrcL1ID()
        {
            if (SrcHostCS == null) return "";
            var port = SrcHostCS.Ports.FirstOrDefault(c => c.ID == SrcPortID);
            if (port == null) return "";
            return port.L1portID;
        }
        /// <summary>
        /// Same lookup as GetSrcL1ID, using the destination host and DstPortID.
        /// </summary>
        private string GetDstL1ID()
        {
            if (DstHostCS == null) return "";
            var port = DstHostCS.Ports.FirstOrDefault(c => c.ID == DstPortID);
            if (port == null) return "";
            return port.L1portID;
        }

        /// <summary>
        /// Returns the smaller of bX and eX, and returns eX when they are equal.
        /// </summary>
        private float GetLeft()
        {
            return (bX < eX ? bX : eX);
        }
        /// <summary>
        /// Collects, once, every line in the current LiID whose two ends are this line's hosts in
        /// either order, compared by reference; that includes this line if it is in PortDL. The
        /// cached list is not refreshed here afterwards.
        /// </summary>
        private List<ItemsPortDL> GetSameLines()
        {
            if (_SameLines == null)
            {
                    _SameLines = MDB.DB.PortDL
                        .Where(c =>
                            c.LiID == Property.cfg.data.LiID &&
                            ((c.SrcHostCS == SrcHostCS && c.DstHostCS == DstHostCS) ||
                            (c.SrcHostCS == DstHostCS && c.DstHostCS == SrcHostCS))).ToList();
            }

            return _SameLines;
        }
        /// <summary>
        /// Integer division halves the count of same lines. For example, 5 lines give 2 and 1 line
        /// gives 0, and a 0 result is still cached because the check is &lt; 0.
        /// </summary>
        private int GetLineCount()
        {
            if (_LineCount < 0)
            {
                _LineCount = SameLines.Count() / 2;
            }

            return _LineCount;
        }

        /// <summary>
        /// The source host takes precedence: when it is U-shaped, the destination is never
        /// consulted. Returns "" when neither host is U-shaped or when the port is not found.
        /// </summary>
        private string GetUshapeConnectID() /// 한 포트는 정삭이고 청색포트는 U형포트인경우
                                            /// 한 포트는 U몸통포트인 경우
                                            /// 한 포트는 U머리포트인 경우
        {
            if (SrcHostCS.IsUshape)
            {
                var SrcPort = SrcHostCS.Ports.FirstOrDefault(c => c.ID == SrcPortID);
                if (SrcPort == null)
                    return "";

                return SrcPort.UshapeConnectID;
            }
            else if (DstHostCS.IsUshape)
            {
                var DstPort = DstHostCS.Ports.FirstOrDefault(c => c.ID == DstPortID);
                if (DstPort == null)
                    return "";

                return DstPort.UshapeConnectID;
            }
            else
                return "";
        }
        /// <summary>
        /// Unlike the getter, this writes to both ends when both hosts are U-shaped. If the source
        /// port is not found, the method returns before the destination is written.
        /// </summary>
        private void SetUshapeConnectID(string value) /// 한 포트는 정삭이고 청색포트는 U형포트인경우
                                                      /// 한 포트는 U몸통포트인 경우
                                                      /// 한 포트는 U머리포트인 경우
        {
            if (SrcHostCS != null && SrcHostCS.IsUshape)
            {
                var SrcPort = SrcHostCS.Ports.FirstOrDefault(c => c.ID == SrcPortID);
                if (SrcPort == null)
                    return;

                SrcPort.UshapeConnectID = value;
            }
            if (DstHostCS != null && DstHostCS.IsUshape)
            {
                var DstPort = DstHostCS.Ports.FirstOrDefault(c => c.ID == DstPortID);
                if (DstPort == null)
                    return;

                DstPort.UshapeConnectID = value;
            }
        }
    }

    /// <summary>
    /// One port's name, cable category, speed, device and L1 number, as used by the lookups in
    /// ItemsPortDL.
    /// </summary>
    [Serializable]
    public class ItemsPortInfo : Base.BaseItems
    {
        private string _PortName = "";
        private string _LineType1 = "";
        private string _Speed = "";
        /// <summary>
        /// A value of 0 means no L1 number. GetL1portID shows any value that is not positive as "".
        /// </summary>
        private int _L1portID = 0;

        public string PortName
        {
            get { return _PortName; }
            set { SetPortName(value); }
        }

        /// <summary>
        /// Parsed from PortName on every read. It is excluded from XML output and from diffing
        /// because it is derived.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        [Common.IgnoreDiff]
        public int PortNum
        {
            get
            {
                return COM.GetPortNum(PortName);
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute]
        [Common.IgnoreDiff]
        public string PortStr
        {
            get
            {
                return COM.GetPortStr(PortName);
            }
        }
        public int DeviceID { get; set; }

        /// <summary>
        /// The getter always returns "". The setter only splits the value and stores its category
        /// part in _LineType1, without the cable-list check that LineType1 applies.
        /// </summary>
        public string LineType
        {
            get { return ""; }
            set { SetLineType(value); }
        }
        public string LineType1
        {
            get { return _LineType1; }
            set { SetLineType1(value); }
        }
        public string Speed
        {
            get { return _Speed; }
            set { SetSpeed(value); }
        }

        /// <summary>
        /// Computed from the three text fields, so it is neither stored nor compared.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        [Common.IgnoreDiff]
        public override bool IsVacant { get { return GetIsVacant(); ; } }
        public string L1portID { get { return GetL1portID(); } set { SetL1portID(value); } }

        /// <summary>
        /// A port is vacant only when PortName, LineType1 and Speed are all empty by
        /// ExtensionsString.Null.
        /// </summary>
        private bool GetIsVacant()
        {
            if (CommonClass.ExtensionsString.Null(PortName) && CommonClass.ExtensionsString.Null(LineType1) && CommonClass.ExtensionsString.Null(Speed))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// An empty value is stored as given. Any other value is stored only when
        /// CFV.CheckIsValidPortName, given the current name and DeviceID, returns 0; on any other
        /// result the old name stays.
        /// </summary>
        private void SetPortName(string value)
        {
            if (CommonClass.ExtensionsString.Null(value))
            {
                _PortName = value;
            }
            else
            {
                if (Common.CFV.CheckIsValidPortName(value, _PortName, DeviceID) == 0)
                {
                    _PortName = value;
                }
            }
        }
        /// <summary>
        /// An empty value changes nothing here, whereas SetLineType1 would clear the field.
        /// </summary>
        private void SetLineType(string value)
        {
            if (CommonClass.ExtensionsString.Null(value))
            {
            }
            else
            {
                (string category, string pinNumber) res = CommonClass.CCF.GetDividedLineType(value);

                _LineType1 = res.category;
            }
        }
        /// <summary>
        /// An empty value clears the category. A value is kept only if some cable in the
        /// configuration has that Category1; otherwise the old value stays.
        /// </summary>
        private void SetLineType1(string value)
        {
            if (CommonClass.ExtensionsString.Null(value))
            {
                _LineType1 = "";
            }
            else
            {
                if (Property.cfg.data.DB.CableDL.Any(c => c.Category1 == value))
                {
                    _LineType1 = value;
                }
            }
        }
        /// <summary>
        /// Same rule as SetLineType1, checked against the cables' Speed values.
        /// </summary>
        private void SetSpeed(string value)
        {
            if (CommonClass.ExtensionsString.Null(value))
            {
                _Speed = "";
            }
            else
            {
                if (Property.cfg.data.DB.CableDL.Any(c => c.Speed == value))
                {
                    _Speed = value;
                }
            }
        }

        /// <summary>
        /// Vacant ports sort after occupied ones, and two vacant ports compare equal. Occupied
        /// ports compare by PortStr first, then numerically by PortNum. For example, equal strings
        /// with numbers 2 and 10 put 2 first, which a plain text comparison would not.
        /// </summary>
        public override int NormalCompare<T>(T item)
        {
            var compYour = item as ItemsPortInfo;

            if (IsVacant && compYour.IsVacant)
                return 0;
            else if (IsVacant)
                return 1;
            else if (compYour.IsVacant)
                return -1;
            else
            {
                int nComp = PortStr.CompareTo(compYour.PortStr);
                if (nComp != 0)
                    return nComp;

                nComp = PortNum.CompareTo(compYour.PortNum);
                return nComp;
            }
        }
        /// <summary>
        /// An empty value resets the number to 0. A non-empty value is parsed only when
        /// CFV.CheckIsValidL1portID returns 0, and text that fails to parse is stored as -1, which
        /// the getter shows as "".
        /// </summary>
        private void SetL1portID(string value)
        {
            if (CommonClass.ExtensionsString.Null(value))
            {
                _L1portID = 0;
            }
            else
            {
                if (Common.CFV.CheckIsValidL1portID(value, DeviceID, _L1portID) == 0)
                {
                    _L1portID = CommonClass.ExtensionsString.ParseEx(value, -1);
                }
            }
        }
        /// <summary>
        /// Only positive numbers are shown as text, so both 0 and -1 read back as "".
        /// </summary>
        private string GetL1portID()
        {
            if (_L1portID > 0)
                return _L1portID.ToString();
            else
                return "";
        }
    }
}
