/*
 * Represents one wiring line between a source port and a destination port. The port IDs, line
 * types, speed, VLANs, channel, LineState and summarized flag are written by XmlSerializer, and
 * XmlInclude lets it also handle ItemsSummarizePortDL objects. Most other members are XmlIgnore
 * values worked out from those: host and port names, VLAN hints, style from cfg, and drawing
 * geometry for two views (plain and Si-prefixed). Those geometry members read through Get*
 * helpers. SetInitialize, SetInitializeCanvas and SetSiInitialize put their backing fields back to
 * -1 or null, and the first and last also re-arm CanInitialize or CanSiInitialize. DoInitialize
 * and DoSiInitialize then run the getters once each and clear their flag. Mouse hit tests and
 * rectangle selection use the resulting geometry.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Tool;
using NetworkDesignAutomation.UI;
using static NetworkDesignAutomation.UI.MDB;
using static NetworkDesignAutomation.UI.SVM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace NetworkDesignAutomation.DataBase
{
    /// <summary>
    /// 配線情報のデータクラスです
    /// READ
    /// </summary>
    [Serializable]
    [XmlIncludeAttribute(typeof(ItemsSummarizePortDL))]
    public partial class ItemsPortDL : BsItemsLine
    {
        /// <summary>
        /// Backing fields for the endpoint port IDs. Their setters route through SetSrcPortID and
        /// SetDstPortID instead of assigning directly.
        /// </summary>
        private int _SrcPortID;
        private int _DstPortID;
        private string _LineType1;
        private string _LineType2;
        private string _Speed;
        private ItemsPortDL _PairPortDL;
        private ItemsPorts _SrcPortCS;
        private ItemsPorts _DstPortCS;
        private ItemsHostDL _SrcHostCS;
        private ItemsHostDL _DstHostCS;
        /// <summary>
        /// The access VLAN kept as an int. The AVlan property turns it into text only when it is 1
        /// or more.
        /// </summary>
        private int _AVlan;
        private bool _IsShownChannel;
        private bool _IsSummarized;
        /// <summary>
        /// Nullable flags. SetInitialize and SetSiInitialize reset them to null, and
        /// SetInitializeCanvas leaves them unchanged.
        /// </summary>
        private bool? _IsDetour;
        private bool? _IsSiDetour;
        private bool? _IsBeginCrowded;
        private bool? _IsEndCrowded;
        private bool? _IsSiBeginCrowded;
        private bool? _IsSiEndCrowded;
        /// <summary>
        /// Cleared to null by both SetInitialize and SetSiInitialize, so either reset affects the
        /// shared SameLines result.
        /// </summary>
        private List<ItemsPortDL> _SameLines;

        #region member
        public int SrcPortID
        {
            get => _SrcPortID;
            set => SetSrcPortID(value);
        }
        public int DstPortID
        {
            get => _DstPortID;
            set => SetDstPortID(value);
        }

        /// <summary>
        /// 機器区分１
        /// MDS-9710など
        /// </summary>
        public override string LineType1
        {
            get => _LineType1;
            set => SetLineType1(value);
        }
        /// <summary>
        /// 機器区分２
        /// 参照用
        /// </summary>
        public override string LineType2
        {
            get => _LineType2;
            set => SetLineType2(value);
        }
        /// <summary>
        /// The getter always returns an empty string, whatever was assigned. The setter still
        /// forwards the value to SetLineType.
        /// </summary>
        public override string LineType { get => ""; set => SetLineType(value); }
        /// <summary>
        /// 速度
        /// 参照用
        /// </summary>
        public override string Speed
        {
            get => _Speed;
            set => SetSpeed(value);
        }
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsStack => cfg.GetIsStack(LineType1, LineType2, Speed);
        [IgnoreDiff]
        public int LineState { get; set; }
        #endregion

        #region calclated member
        [XmlIgnore] public override bool IsEnabled => GetIsEnabled();
        [XmlIgnore] public override bool IsSiEnabled => GetIsSiEnabled();
        /// <summary>
        /// True only when LiID equals cfg.data.LiID and the line is not summarized. LineState plays
        /// no part in this check.
        /// </summary>
        [XmlIgnore] public bool IsEnabledWithoutLineState => LiID == cfg.data.LiID && !IsSummarized;
        [XmlIgnore]
        [IgnoreDiff]
        public string PairID => GetPairID();
        [XmlIgnore]
        [IgnoreDiff]
        public ItemsPortDL PairPortDL => GetPairPortDL();
        [XmlIgnore]
        [IgnoreDiff]
        public List<ItemsPortDL> ChannelPortDLs => GetChannelPortDLs();
        [XmlIgnore]
        [IgnoreDiff]
        public ItemsPorts SrcPortCS => GetSrcPortCS();
        [XmlIgnore]
        [IgnoreDiff]
        public ItemsPorts DstPortCS => GetDstPortCS();
        [XmlIgnore]
        [IgnoreDiff]
        public ItemsHostDL SrcHostCS => GetSrcHostCS();
        [XmlIgnore]
        [IgnoreDiff]
        public ItemsHostDL DstHostCS => GetDstHostCS();
        [XmlIgnore]
        public string SrcHostName { get => GetSrcHostName(); set => SetSrcHostName(value); }
        [XmlIgnore]
        public string DstHostName { get => GetDstHostName(); set => SetDstHostName(value); }
        [XmlIgnore]
        public string SrcPortName { get => GetSrcPortName(); set => SetSrcPort(value); }
        [XmlIgnore]
        public string DstPortName { get => GetDstPortName(); set => SetDstPort(value); }
        [XmlIgnore]
        [IgnoreDiff]
        public string SrcFreeName { get => SrcHostCS?.FreeName ?? ""; set => SetSrcFreeName(value); }
        [XmlIgnore]
        [IgnoreDiff]
        public string DstFreeName { get => DstHostCS?.FreeName ?? ""; set => SetDstFreeName(value); }
        /// <summary>
        /// Values below 1 show as an empty string. For example, 10 gives "10", and 0 or -3 give "".
        /// The setter parses text back through SetAVlan.
        /// </summary>
        public virtual string AVlan { get => _AVlan >= 1 ? _AVlan.ToString() : ""; set => SetAVlan(value); }

        [XmlIgnore]
        [IgnoreDiff]
        public string PortvlanHint => string.Join("\r\n",
            DB.VlanDL.Where(c => !c.IsVacant && c.VlanNo == AVlan).Select(c => c.VlanNo + ":" + c.VlanName));
        /// <summary>
        /// Serialized as the text built by COM.MakeVlansStr from the TVlans collection. Assigning
        /// the property sends the text to SetTVlans.
        /// </summary>
        public virtual string TVlan { get => COM.MakeVlansStr(TVlans); set => SetTVlans(value); }

        [XmlIgnore]
        [IgnoreDiff]
        public string TagvlanHint => string.Join("\r\n",
            DB.VlanDL.Where(c => TVlans.Contains(c.VlanNo.ParseEx(-1))).Select(c => c.VlanNo + ":" + c.VlanName));
        [XmlIgnore]
        [IgnoreDiff]
        public virtual int ContainsVlan => GetContainsVlan();
        /// <summary>
        /// 含んでいるビーランを返します
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public List<string> Vlans => GetVlans();
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsDefaultVlan => GetIsDefaultVlan();

        public virtual string Channel { get => GetChannel(); set => SetChannel(value); }
        /// <summary>
        /// チャンネルを整数値で返します
        /// 通信線Onlyでは0
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public virtual int ChannelNumber => _Channel;

        [XmlIgnore]
        [IgnoreDiff]
        public bool IsShownChannel { get => _IsShownChannel; set => SetIsShownChannel(value); }
        [XmlIgnore]
        [IgnoreDiff]
        public string LI { get => COM.GetLargeItem(LiID); set => SetLI(value); }

        [XmlIgnore]
        [IgnoreDiff]
        public override int Weight => cfg.GetLineWeight(LineType1, LineType2, Speed);
        [XmlIgnore]
        [IgnoreDiff]
        public override System.Drawing.Color LineColor => cfg.GetLineColor(LineType1, LineType2, Speed);
        [XmlIgnore]
        [IgnoreDiff]
        public string SrcHostPort => $"{SrcHostName}_{SrcPortName}";
        [XmlIgnore]
        [IgnoreDiff]
        public string DstHostPort => $"{DstHostName}_{DstPortName}";
        [XmlIgnore]
        [IgnoreDiff]
        public int BeginPosition => GetPosition(1);
        [XmlIgnore]
        [IgnoreDiff]
        public int EndPosition => GetPosition(2);
        [XmlIgnore]
        [IgnoreDiff]
        public int SiBeginPosition => GetSiPosition(1);
        [XmlIgnore]
        [IgnoreDiff]
        public int SiEndPosition => GetSiPosition(2);
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsVirtical => GetIsVirtical();
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsSiVirtical => GetIsSiVirtical();
        [XmlIgnore]
        [IgnoreDiff]
        public int BeginOrder => GetBeginOrder();
        [XmlIgnore]
        [IgnoreDiff]
        public int EndOrder => GetEndOrder();
        [XmlIgnore]
        [IgnoreDiff]
        public int SiBeginOrder => GetSiBeginOrder();
        [XmlIgnore]
        [IgnoreDiff]
        public int SiEndOrder => GetSiEndOrder();
        [XmlIgnore]
        [IgnoreDiff]
        public override float bX => GetbX();
        [XmlIgnore]
        [IgnoreDiff]
        public override float bY => GetbY();
        [XmlIgnore]
        [IgnoreDiff]
        public override float eX => GeteX();
        [XmlIgnore]
        [IgnoreDiff]
        public override float eY => GeteY();
        [XmlIgnore]
        [IgnoreDiff]
        public override float Left => GetLeft();
        /// <summary>
        /// Right is the larger of bX and eX, and Under is the larger of bY and eY. For example, bX
        /// 40 and eX 10 give Right 40. Top takes the smaller Y.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override float Right => bX < eX ? eX : bX;
        [XmlIgnore]
        [IgnoreDiff]
        public override float Top => bY < eY ? bY : eY;
        [XmlIgnore]
        [IgnoreDiff]
        public override float Under => bY < eY ? eY : bY;
        [XmlIgnore]
        [IgnoreDiff]
        public override float SibX => GetSibX();
        [XmlIgnore]
        [IgnoreDiff]
        public override float SibY => GetSibY();
        [XmlIgnore]
        [IgnoreDiff]
        public override float SieX => GetSieX();
        [XmlIgnore]
        [IgnoreDiff]
        public override float SieY => GetSieY();
        /// <summary>
        /// The Si bounds repeat the same min/max rule on the Si coordinates. For example, SibY 5
        /// and SieY 20 give SiTop 5 and SiUnder 20.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override float SiLeft => SibX < SieX ? SibX : SieX;
        [XmlIgnore]
        [IgnoreDiff]
        public override float SiRight => SibX < SieX ? SieX : SibX;
        [XmlIgnore]
        [IgnoreDiff]
        public override float SiTop => SibY < SieY ? SibY : SieY;
        [XmlIgnore]
        [IgnoreDiff]
        public override float SiUnder => SibY < SieY ? SieY : SibY;
        [XmlIgnore]
        [IgnoreDiff]
        public float CenterX => GetCenterX();
        [XmlIgnore]
        [IgnoreDiff]
        public float CenterY => GetCenterY();
        [XmlIgnore]
        [IgnoreDiff]
        public float SiCenterX => GetSiCenterX();
        [XmlIgnore]
        [IgnoreDiff]
        public float SiCenterY => GetSiCenterY();
        [XmlIgnore]
        [IgnoreDiff]
        private float ChannelWidth => Weight * 3 * 2;

        [XmlIgnore]
        [IgnoreDiff]
        public int SrcPortNum => COM.GetPortNum(SrcPortName);
        [XmlIgnore]
        [IgnoreDiff]
        public int DstPortNum => COM.GetPortNum(DstPortName);
        [XmlIgnore]
        [IgnoreDiff]
        public string SrcPortStr => COM.GetPortStr(SrcPortName);
        [XmlIgnore]
        [IgnoreDiff]
        public string DstPortStr => COM.GetPortStr(DstPortName);
        public override bool IsSummarized
        {
            get => _IsSummarized;
            set => SetIsSummarized(value);
        }
        [XmlIgnore]
        [IgnoreDiff]
        public override string HintText => GetHintText();

        #region ポート描画用
        [XmlIgnore]
        [IgnoreDiff]
        public float SrcPortTop => GetSrcPortTop();
        [XmlIgnore]
        [IgnoreDiff]
        public float SrcPortLeft => GetSrcPortLeft();
        [XmlIgnore]
        [IgnoreDiff]
        public float SrcPortWidth => GetPortWidth(1);
        [XmlIgnore]
        [IgnoreDiff]
        public float ActualSrcPortWidth => GetActualSrcPortSize(1);
        [XmlIgnore]
        [IgnoreDiff]
        public float SrcPortHeight => GetPortHeight(1);
        [XmlIgnore]
        [IgnoreDiff]
        public float ActualSrcPortHeight => GetActualSrcPortSize(2);
        [XmlIgnore]
        [IgnoreDiff]
        public float DstPortTop => GetDstPortTop();
        [XmlIgnore]
        [IgnoreDiff]
        public float DstPortLeft => GetDstPortLeft();
        [XmlIgnore]
        [IgnoreDiff]
        public float DstPortWidth => GetPortWidth(2);
        [XmlIgnore]
        [IgnoreDiff]
        public float ActualDstPortWidth => GetActualDstPortSize(1);
        [XmlIgnore]
        [IgnoreDiff]
        public float DstPortHeight => GetPortHeight(2);
        [XmlIgnore]
        [IgnoreDiff]
        public float ActualDstPortHeight => GetActualDstPortSize(2);

        [XmlIgnore]
        [IgnoreDiff]
        public float SrcPortFontSize => GetSrcPortFontSize();
        [XmlIgnore]
        [IgnoreDiff]
        public float DstPortFontSize => GetDstPortFontSize();
        #endregion ポート描画用
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsDetour => GetIsDetour();

        [XmlIgnore]
        [IgnoreDiff]
        public bool IsSiDetour => GetIsSiDetour();
        [XmlIgnore]
        [IgnoreDiff]
        public float DetourH => GetDetourH();
        [XmlIgnore]
        [IgnoreDiff]
        public float DetourSiH => GetDetourSiH();
        [XmlIgnore]
        [IgnoreDiff]
        public int DetourOrder => GetDetourOrder();
        [XmlIgnore]
        [IgnoreDiff]
        public int SiDetourOrder => GetSiDetourOrder();

        [XmlIgnore]
        [IgnoreDiff]
        public bool IsFocusChannel { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public string SrcRack => SrcHostCS?.Rack ?? "";
        [XmlIgnore]
        [IgnoreDiff]
        public string DstRack => DstHostCS?.Rack ?? "";
        [XmlIgnore]
        [IgnoreDiff]
        public string SrcRackPosition => SrcHostCS?.MountPosition ?? "";
        [XmlIgnore]
        [IgnoreDiff]
        public string DstRackPosition => DstHostCS?.MountPosition ?? "";
        [XmlIgnore]
        [IgnoreDiff]
        public string SrcRackPlace => SrcHostCS?.Place ?? "";
        [XmlIgnore]
        [IgnoreDiff]
        public string DstRackPlace => DstHostCS?.Place ?? "";
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsBeginCrowded => GetIsBeginCrowded();
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsEndCrowded => GetIsEndCrowded();
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsSiBeginCrowded => GetIsSiBeginCrowded();
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsSiEndCrowded => GetIsSiEndCrowded();
        [XmlIgnore]
        [IgnoreDiff]
        public string SrcL1ID => GetSrcL1ID();
        [XmlIgnore]
        [IgnoreDiff]
        public string DstL1ID => GetDstL1ID();
        [XmlIgnore]
        [IgnoreDiff]
        public override string UshapeConnectID { get => GetUshapeConnectID(); set => SetUshapeConnectID(value); }
        /// <summary>
        /// Shares UshapeConnectID's getter and setter, so the plain and Si views always see the
        /// same connect ID.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override string SiUshapeConnectID { get => UshapeConnectID; set => SetUshapeConnectID(value); }
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsDrawed { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public int LineCount => GetLineCount();
        [XmlIgnore]
        [IgnoreDiff]
        public List<ItemsPortDL> SameLines => GetSameLines();
        #endregion

        #region Public method
        /// <summary>
        /// Sets IsFocusChannel and Focus for the point (x, y). If there is no destination port
        /// name, it returns without changing either flag.
        /// </summary>
        public void JudgeIsFocusIncludeChannel(int x, int y)
        {
            if (DstPortName == null) return;
            //BroadLine onlyはチャンネル表示判定無し
            if (ChannelNumber > 0 && CenterX - PhyCB.ObjW / 12f < x && x < CenterX + PhyCB.ObjW / 12f && CenterY - PhyCB.ObjH / 12f < y && y < CenterY + PhyCB.ObjH / 12f)
            {
                IsFocusChannel = true;
                // A channel hit takes priority, so the line itself is reported as not focused.
                Focus = false;
                return;
            }
            IsFocusChannel = false;
            // Thin lines are hit-tested as if at least 5 wide. For example, Weight 2 tests with 5
            // and Weight 8 tests with 8.
            int focusWeight = Weight < 5 ? 5 : Weight;
            Focus = CommonJudgeIsForcus(x, y, focusWeight);
        }
        /// <summary>
        /// Same weight floor and null guard as above, but it returns the result and does not touch
        /// Focus or IsFocusChannel.
        /// </summary>
        public bool JudgeIsFocus(int x, int y)
        {
            if (DstPortName == null) return false;
            int focusWeight = Weight < 5 ? 5 : Weight;
            return CommonJudgeIsForcus(x, y, focusWeight);
        }
        /// <summary>
        /// Same as JudgeIsFocus, but tests against the Si view through SiCommonJudgeIsForcus.
        /// </summary>
        public bool SiJudgeIsFocus(int x, int y)
        {
            if (DstPortName == null) return false;
            int focusWeight = Weight < 5 ? 5 : Weight;
            return SiCommonJudgeIsForcus(x, y, focusWeight);
        }

        /// <summary>
        /// Runs the plain-view geometry getters once after SetInitialize has armed CanInitialize.
        /// Their return values are not used here.
        /// </summary>
        public override void DoInitialize()
        {
            // The stopwatch is created before the guard. Each Start call labels the step that
            // follows.
            SW sw = new SW();
            if (!CanInitialize) return;
            sw.Start("get position");
            GetPosition(1);
            sw.Start("get endorder");
            GetEndOrder();
            sw.Start("get ex");
            GeteX();
            sw.Start("get ey");
            GeteY();
            sw.Start("get by");
            GetbY();
            sw.Start("get bx");
            GetbX();
            sw.Start("get centerx");
            GetCenterX();
            sw.Start("get centery");
            GetCenterY();
            sw.Start("get begin crowded");
            GetIsBeginCrowded();
            sw.Start("get end crowded");
            GetIsEndCrowded();
            // Clearing the flag only after every step means later calls return at once until
            // SetInitialize re-arms it.
            CanInitialize = false;
            sw.Stop();
        }
        /// <summary>
        /// The Si counterpart, which also runs the port width, height and font size getters. It
        /// does nothing unless SetSiInitialize set CanSiInitialize.
        /// </summary>
        public override void DoSiInitialize()
        {
            if (!CanSiInitialize) return;
            GetSiPosition(1);
            GetSiBeginOrder();
            GetSiEndOrder();
            GetSieX();
            GetSieY();
            GetSibY();
            GetSibX();
            GetSiCenterX();
            GetSiCenterY();
            GetPortWidth(1);
            GetPortHeight(1);
            GetSrcPortFontSize();
            GetDstPortFontSize();
            GetIsSiBeginCrowded();
            GetIsSiEndCrowded();
            CanSiInitialize = false;
        }
        /// <summary>
        /// Lines that are not enabled keep all their values and CanInitialize unchanged.
        /// </summary>
        public override void SetInitialize()
        {
            if (!IsEnabled) return;
            // Re-arms DoInitialize. The fields below go back to -1, or null for the nullable
            // flags, so they are worked out again.
            CanInitialize = true;
            _eX = -1;
            _eY = -1;
            _bX = -1;
            _bY = -1;
            _CenterX = -1;
            _CenterY = -1;
            _BeginPosition = -1;
            _EndPosition = -1;
            _EndOrder = -1;
            _BeginOrder = -1;
            _IsDetour = null;
            _DetourOrder = -1;
            _DetourH = -1;
            _IsBeginCrowded = null;
            _IsEndCrowded = null;
            // Shared with the Si reset, so calling this also clears the SameLines list and line
            // count used by the Si view.
            _SameLines = null;
            _LineCount = -1;
        }
        /// <summary>
        /// A lighter reset. It clears coordinates, centers, detour height and port sizes, but keeps
        /// positions, orders, detour and crowded flags, and it does not re-arm CanInitialize.
        /// </summary>
        public override void SetInitializeCanvas()
        {
            if (!IsEnabled) return;
            _eX = -1;
            _eY = -1;
            _bX = -1;
            _bY = -1;
            _CenterX = -1;
            _CenterY = -1;
            _DetourH = -1;
            _SrcPortWidth = -1;
            _DstPortWidth = -1;
            _SrcPortHeight = -1;
            _DstPortHeight = -1;
            _SrcPortFontSize = -1;
            _DstPortFontSize = -1;
            _ActualDstPortHeight = -1;
            _ActualDstPortWidth = -1;
            _ActualSrcPortHeight = -1;
            _ActualSrcPortWidth = -1;
        }
        /// <summary>
        /// Guarded by IsSiEnabled rather than IsEnabled. It resets the Si geometry and re-arms
        /// DoSiInitialize.
        /// </summary>
        public override void SetSiInitialize()
        {
            if (!IsSiEnabled) return;
            CanSiInitialize = true;
            _SieX = -1;
            _SieY = -1;
            _SibX = -1;
            _SibY = -1;
            _SiCenterX = -1;
            _SiCenterY = -1;
            _SiBeginPosition = -1;
            _SiEndPosition = -1;
            _SiEndOrder = -1;
            _SiBeginOrder = -1;
            // These port size and font fields are the same ones SetInitializeCanvas clears, so
            // either reset makes the port drawing sizes be worked out again.
            _SrcPortWidth = -1;
            _DstPortWidth = -1;
            _SrcPortHeight = -1;
            _DstPortHeight = -1;
            _SrcPortFontSize = -1;
            _DstPortFontSize = -1;
            _ActualDstPortHeight = -1;
            _ActualDstPortWidth = -1;
            _ActualSrcPortHeight = -1;
            _ActualSrcPortWidth = -1;
            _IsSiDetour = null;
            _SiDetourOrder = -1;
            _DetourSiH = -1;
            _IsSiBeginCrowded = null;
            _IsSiEndCrowded = null;
            _SameLines = null;
            _LineCount = -1;
        }

        /// <summary>
        /// 複数選択用の範囲選択
        /// </summary>
        public bool JudgeSquareSelect(int x1, int x2, int y1, int y2)
        {
            // Passes the rectangle bounds on unchanged, in x1, x2, y1, y2 order.
            return CommonJudgeIsSelectWithSquare(x1, x2, y1, y2);
        }
        public bool SiJudgeSquareSelect(int x1, int x2, int y1, int y2)
        {
            // The same rectangle test, checked against the Si coordinates.
            return CommonJudgeIsSiSelectWithSquare(x1, x2, y1, y2);
        }
        #endregion
    }
}
