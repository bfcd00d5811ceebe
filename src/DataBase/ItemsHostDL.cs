/*
 * Represents one network host on the design diagram. It keeps the saved identity data: names,
 * management IP, type, login data, device model, rack and mount position. It also works out where
 * and how the host is drawn on the normal physical canvas, the Si canvas and the rack view. Ports
 * and VRFs are not held on the object but in DB.HostPortDic and DB.HostVRFDic, keyed by ID.
 * Geometry, per-side line counts, text, colour and corner are computed lazily into fields where
 * -1, null or empty means not yet computed: SetInitialize/SetSiInitialize clear them and
 * DoInitialize/DoSiInitialize fill them again. Most setters check values through CFV or the DB
 * lists and drop rejected ones without an error, except while SVM.IsInternalDoing is set.
 */
using CommonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using static NetworkDesignAutomation.UI.MDB;

namespace NetworkDesignAutomation.DataBase
{
    /// <summary>
    /// Serializable, with ItemsSummarizedHost registered through XmlInclude so the XML serializer
    /// accepts that derived type wherever this class is declared. Members tagged XmlIgnore are
    /// derived on each read and never written to XML; IgnoreDiff tags members that code reading
    /// that attribute leaves out.
    /// </summary>
    [Serializable()]
    [XmlInclude(typeof(ItemsSummarizedHost))]
    public class ItemsHostDL : BsItemsObject
    {
        #region fields

        /// <summary>
        /// Backing store for HostName; starts empty rather than null and changes only through
        /// SetHostName.
        /// </summary>
        private string _HostName = "";

        /// <summary>
        /// Backing stores for the validated setters below. Each changes only through its Set
        /// method, so a rejected value leaves the previous one in place. _LoginType starts empty,
        /// so LoginType does not read null before its first set.
        /// </summary>
        private string _FreeName;
        private string _MgmtIP;
        private string _ObjType;
        private string _LoginType = "";

        /// <summary>
        /// Cached geometry for the normal canvas and the Si canvas. Any negative value means not
        /// computed: the getters recompute on every read while the value stays negative, and the
        /// initialize methods write -1 back to force that.
        /// </summary>
        private float _Top = -1f;
        private float _SiTop = -1f;
        private float _Left = -1f;
        private float _SiLeft = -1f;
        private float _Height = -1f;
        private float _SiHeight = -1f;
        private float _Width = -1f;
        private float _SiWidth = -1f;
       
        /// <summary>
        /// Cached corner style from cfg.GetCorner; empty means not fetched yet. It is excluded from
        /// binary serialization and rebuilt from ObjType on the next read.
        /// </summary>
        [NonSerialized]
        private String _Corner = "";
        
        /// <summary>
        /// Cached counts of enabled port lines attached to each side of the host, plus detour
        /// lines, kept separately for each canvas. -1 means not counted yet.
        /// </summary>
        private int _TopCnt = -1;
        private int _SiTopCnt = -1;
        private int _UnderCnt = -1;
        private int _SiUnderCnt = -1;
        private int _LeftCnt = -1;
        private int _SiLeftCnt = -1;
        private int _RightCnt = -1;
        private int _SiRightCnt = -1;
        private int _DetourCnt = -1;
        private int _SiDetourCnt = -1;
        /// <summary>
        /// _MP is the highest rack unit number the host covers. The host also reaches
        /// ceil(UnitSize)-1 units below it (see IsRackOccupy); -1 means unplaced.
        /// </summary>
        private string _Rack = "";
        private int _MP = -1;
        /// <summary>
        /// _UnitSize is used only when no device record matches Device (see GetUnitSize).
        /// _PreUnitSize is the proposed size, which IsrackPredict compares with the current one.
        /// </summary>
        private float _UnitSize = 1f;
        private float _PreUnitSize = 1f;
        /// <summary>
        /// Cached fill brush built from the ObjType colour. It is excluded from binary
        /// serialization and set back to null by the initialize methods, so a new brush is made on
        /// the next read.
        /// </summary>
        [NonSerialized]
        private System.Drawing.Brush _ObjectColor;
        /// <summary>
        /// Sorted, de-duplicated connection keys built by GetConnectedHostIDs; null means not
        /// built, and SetInitialize sets it back to null.
        /// </summary>
        private List<String> _ConnectedHostIDs;
        private string _Device;
        private bool _IsFixPort;
        /// <summary>
        /// Proposed mount position, clamped into the rack's range by SetPreMP.
        /// </summary>
        private int _PreMP;
       
       
        /// <summary>
        /// Cached device record matched by name; GetDeviceCS looks it up again once Device no
        /// longer equals its DeviceName.
        /// </summary>
        private ItemsDevice _DeviceCS;
        
        /// <summary>
        /// Raw summarize group number, exposed as text by SummarizeID only when it is positive and
        /// the type can be summarized.
        /// </summary>
        private int _SummarizeID;

        #endregion

        #region fiels

        /// <summary>
        /// Column index and column count for drawing this host in the rack view. An index of -1
        /// puts it at the rack's left edge (GetrLeft). They are not serialized, so the rack layout
        /// code sets them each time.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public int RackIndex { get; set; } = -1;
        [XmlIgnore()]
        [IgnoreDiff()]
        public int RackCnt { get; set; } = 1;

        #endregion

        #region public property

        /// <summary>
        /// Gets a new value from CDF.GetUniqueHostID when the object is constructed; XML
        /// deserialization then overwrites it with the stored ID. The port and VRF dictionaries in
        /// DB are keyed by this value, so changing it detaches the host from its lists.
        /// </summary>
        public override Int32 ID { get; set; } = CDF.GetUniqueHostID();

        public override String HostName
        {
            get
            {
                return _HostName;
            }
            set
            {
                this.SetHostName(value);
            }
        }
        public override String FreeName
        {
            get
            {
                return _FreeName;
            }
            set
            {
                this.SetFreeName(value);
            }
        }
        public String MgmtIP
        {
            get
            {
                return _MgmtIP;
            }
            set
            {
                this.SetMgmtIP(value);
            }
        }
        public override String ObjType
        {
            get
            {
                return _ObjType;
            }
            set
            {
                this.SetObjType(value);
            }
        }
        public virtual String LoginType
        {
            get
            {
                return _LoginType;
            }
            set
            {
                this.SetLoginType(value);
            }
        }

        /// <summary>
        /// Login fields are plain auto-properties with no validation, and they are written to XML
        /// with the other public properties.
        /// </summary>
        public string LoginID { get; set; } = "";

        public string LoginPass { get; set; } = "";

        public string EnPass { get; set; } = "";

        /// <summary>
        /// Worked out from HostName through COM.GetCrownName on every read; GetSummaryID removes
        /// this part from HostName.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public string CrownName
        {
            get
            { 
                return COM.GetCrownName(HostName); 
            }
        }

        [XmlIgnore()]
        [IgnoreDiff()]
        public string SummaryID
        {
            get
            {
                return GetSummaryID();
            }
        }

        /// <summary>
        /// SummaryID parsed as an integer, with -1 passed to ParseEx as the fallback for text that
        /// does not parse.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public int SummaryIDNum
        {
            get
            {
                return SummaryID.ParseEx(-1);
            }
        }

        /// <summary>
        /// Even a read can change state, because GetVRFs may add a default VRF list to
        /// DB.HostVRFDic. Setting stores a copy re-owned by this host (see SetVRFs).
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public virtual SortableBindingList<ItemsVRF> VRFs
        {
            get
            {
                return GetVRFs();
            }
            set
            {
                SetVRFs(value);
            }
        }

        [XmlIgnore()]
        [IgnoreDiff()]
        public bool HasVrfs
        {
            get
            {
                return GetHasVrfs();
            }
        }

        [XmlIgnore()]
        public override bool IsVisible
        {
            get
            {
                return this.GetVisible();
            }
            set
            {
                this.SetVisible(value);
            }
        }
        [XmlIgnore()]
        public override bool IsSiVisible
        {
            get
            {
                return this.GetSiVisible();
            }
            set
            {
                this.SetSiVisible(value);
            }
        }
        /// <summary>
        /// Visibility read straight from this host's grid entry, without the summary handling that
        /// IsVisible goes through; the initialize and visibility-check logic relies on this one.
        /// </summary>
        [XmlIgnore()]
        public bool IsVisibleWoOfSummary
        {
            get
            {
                return GetIsVisibleWoOfSummary();
            }
        }
        /// <summary>
        /// A single host always counts as one object.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public override Int32 ObjectCnt
        {
            get
            {
                return 1;
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float Top
        {
            get
            {
                // Topは予め値が決まっており、計算処理をここに書いていない
                return GetTop();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float SiTop
        {
            get
            {
                // Topは予め値が決まっており、計算処理をここに書いていない
                return GetSiTop();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float Left
        {
            get
            {
                return GetLeft();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float SiLeft
        {
            get
            {
                return GetSiLeft();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float Height
        {
            get
            {
                return GetHeight();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float SiHeight
        {
            get
            {
                return GetSiHeight();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float Width
        {
            get
            {
                return GetWidth();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float PreWidth
        {
            get
            {
                return GetPreWidth();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float PreHeight
        {
            get
            {
                return GetPreHeight();
            }
        }

        [XmlIgnore()]
        [IgnoreDiff()]
        public override float SiWidth
        {
            get
            {
                return GetSiWidth();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float PreSiWidth
        {
            get
            {
                return GetPreSiWidth();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float PreSiHeight
        {
            get
            {
                return GetPreSiHeight();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float PreTop
        {
            get
            {
                return GetPreTop();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float SiPreTop
        {
            get
            {
                return GetSiPreTop();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float PreLeft
        {
            get
            {
                return GetPreLeft();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float SiPreLeft
        {
            get
            {
                return GetSiPreLeft();
            }
        }
        /// <summary>
        /// Bottom and Right add size to position, so one read can trigger the lazy computation in
        /// both getters it uses.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float Bottom
        {
            get
            {
                return (this.Top + this.Height);
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float Right
        {
            get
            {
                return (this.Left + this.Width);
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float SiBottom
        {
            get
            {
                return (SiTop + SiHeight);
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override float SiRight
        {
            get
            {
                return (SiLeft + SiWidth);
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override System.Drawing.Brush ObjectColor
        {
            get
            {
                return GetObjectColor();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override string Corner
        {
            get
            {
                return GetCorner();
            }
        }

        [XmlIgnore()]
        [IgnoreDiff()]
        public override String Text
        {
            get
            {
                return GetText();
            }
        }
        /// <summary>
        /// Per-side counts read the caches filled by the Get*Cnt methods below; GetTopCnt shows how
        /// a line is assigned to a side.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public override Int32 TopCnt
        {
            get
            {
                return GetTopCnt();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override Int32 SiTopCnt
        {
            get
            {
                return GetSiTopCnt();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override Int32 UnderCnt
        {
            get
            {
                return GetUnderCnt();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override Int32 SiUnderCnt
        {
            get
            {
                return GetSiUnderCnt();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override Int32 LeftCnt
        {
            get
            {
                return GetLeftCnt();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override Int32 SiLeftCnt
        {
            get
            {
                return GetSiLeftCnt();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override Int32 RightCnt
        {
            get
            {
                return GetRigthCnt();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override Int32 SiRightCnt
        {
            get
            {
                return GetSiRigthCnt();
            }
        }



        /// <summary>
        /// The getter returns the list stored in DB.HostPortDic itself, so edits to it change the
        /// host's ports directly. The setter, by contrast, stores a copy of the list it is given.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public SortableBindingList<ItemsPorts> Ports
        {
            get
            {
                return GetPorts();
            }
            set
            {
                this.SetPorts(value);
            }
        }

        /// <summary>
        /// Builds a new list on every read: ports sorted with NormalSort, dropping those whose
        /// PortName fails NotNull.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public List<ItemsPorts> NotNullPorts
        {
            get
            {
                return this.Ports.NormalSort().Where(c => c.PortName.NotNull()).ToList();
            }
        }


        [XmlIgnore()]
        [IgnoreDiff()]
        public List<string> ConnectedHostIDs
        {
            get
            {
                return GetConnectedHostIDs();
            }
        }

        /// <summary>
        /// Grouping key made from the connection keys joined with "-", then ObjType and
        /// SummarizeID. Example: keys ["12_10_20_1", "N30_10_20_1"], ObjType "SW", SummarizeID "2"
        /// give "12_10_20_1-N30_10_20_1_SW_2". Hosts with the same neighbours, VLAN data, type and
        /// group number therefore get equal keys.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public virtual String SummarizeKey
        {
            get
            {
                return String.Join("-", this.ConnectedHostIDs) + "_" + this.ObjType + "_" + this.SummarizeID;
            }
            set
            {

            }
        }
        public override String Device
        {
            get
            {
                return _Device;
            }
            set
            {
                this.SetDevice(value);
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override String HintText
        {
            get
            {
                return GetHintText();
            }
        }

        /// <summary>
        /// Plain integer flag with no logic here; IgnoreDiff keeps it out of comparisons.
        /// </summary>
        [IgnoreDiff()]
        public Int32 Check { get; set; }

        public bool IsFixPort
        {
            get
            {
                return _IsFixPort;
            }
            set
            {
                this.SetIsFixPort(value);
            }
        }
        /// <summary>
        /// Integer form of visibility: 1 when IsVisibleWoOfSummary is true, otherwise 0. Writing 1
        /// shows and places the host, writing 0 hides it, and any other value does nothing.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public override Int32 CheckVisible
        {
            get
            {          
                return GetCheckIsVisible();
            }
            set
            {
                SetCheckIsVisible(value);
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override Int32 CheckSiVisible
        {
            get
            {
                return GetCheckIsSiVisible();
            }
            set
            {
                SetCheckIsSiVisible(value);
            }
        }

        /// <summary>
        /// The Si-side dictionary key is the ID currently selected in SVM, so lookups keyed by
        /// DicSiKey follow that selection.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        protected override Int32 DicSiKey
        {
            get
            {
                return SVM.SelectedPhySiID;
            }
        }


        [XmlIgnore()]
        [IgnoreDiff()]
        public List<string> Vlans
        {
            get
            {
                return this.GetVlans();
            }
        }

        /// <summary>
        /// Counts of enabled detour lines touching the host on each canvas, cached until the
        /// initialize methods reset them.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public int DetourCnt
        {
            get
            {
                return this.GetDetourCnt();
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public int SiDetourCnt
        {
            get
            {
                return this.GetSiDetourCnt();
            }
        }

        [XmlIgnore()]
        [IgnoreDiff()]
        public string Place
        {
            get
            {
                return GetPlace();
            }
        }
        public string Rack
        {
            get
            {
                return _Rack;
            }
            set
            {
                SetRack(value);
            }
        }
        /// <summary>
        /// Text form of MP. Setting parses the text, with 1 as ParseEx's fallback, and goes through
        /// MP, so SetMP's rack-range check still applies.
        /// </summary>
        public string MountPosition
        {
            get
            {
                return this.GetMountPosition();
            }
            set
            {
                this.MP = value.ParseEx(1);
            }
        }
        public int MP
        {
            get
            {
                return _MP;
            }
            set
            {
                this.SetMP(value);
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public override Int32 CheckIsDisplayRack
        {
            get
            {
                return GetCheckIsDisplayRack();
            }
            set
            {
                this.SetCheckIsDisplayRack(value);
            }
        }
        /// <summary>
        /// Example: with RackRect.Bottom 800 and a unit height of 20, MP 5 gives rTop 700. A larger
        /// MP therefore sits higher in the drawing.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public float rTop
        {
            get
            {
                // 複数Rackの場合、OUTが図面下側に来るようにする。
                return SVM.RackRect.Bottom - ItemsRack.UNIT_HEIGHT * MP;
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public float rLeft
        {
            get
            {
                return GetrLeft();
            }
        }
        /// <summary>
        /// UnitSize may be fractional, so a 1.5-unit device is drawn 1.5 unit heights tall, while
        /// IsRackOccupy still reserves two whole units for it.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public float rHeight
        {
            get
            {
                return ItemsRack.UNIT_HEIGHT * UnitSize;
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public float PrerHeight
        {
            get
            {
                return ItemsRack.UNIT_HEIGHT * PreUnitSize;
            }
        }
        /// <summary>
        /// The rack rectangle's width is shared equally among RackCnt columns; RackCnt defaults to
        /// 1.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public float rWidth
        {
            get
            {               
                return SVM.RackRect.Width / RackCnt;
            }
        }

        [XmlIgnore()]
        [IgnoreDiff()]
        public float rBottom
        {
            get
            {
                return rTop + rHeight;
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public float rRight
        {
            get
            {
                return rLeft + rWidth;
            }
        }
        /// <summary>
        /// Reads and writes go to the matching device record when one exists, so setting it changes
        /// the size of every host that uses the same Device name.
        /// </summary>
        public float UnitSize
        {
            get
            {
                return GetUnitSize();
            }
            set
            {
                SetUnitSize(value);
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public float PreUnitSize
        {
            get
            {
                return _PreUnitSize;
            }
            set
            {
                SetPreUnitSize(value);
            }
        }
        /// <summary>
        /// Same formula as rTop but from PreMP. PrerBottom adds the current rHeight, not
        /// PrerHeight.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public float PrerTop
        {
            get
            {
                return SVM.RackRect.Bottom - ItemsRack.UNIT_HEIGHT * PreMP;
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public float PrerBottom
        {
            get
            {
                return PrerTop + rHeight;
            }
        }
        [XmlIgnore()]
        [IgnoreDiff()]
        public int PreMP
        {
            get
            {
                return _PreMP;
            }
            set
            {
                SetPreMP(value);
            }
        }

        [XmlIgnore()]
        [IgnoreDiff()]
        public bool IsValidConfig
        {
            get
            {
                return GetIsValidConfig();
            }
        }

        /// <summary>
        /// A prediction is shown only when the inherited CanShowPredict allows it and the proposed
        /// position or size differs from the current one; DrawRack then draws the proposed box.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public override bool IsrackPredict
        {
            get
            {
                if (CanShowPredict == false)
                {
                    return false;
                }
                return ((PreMP != MP) || (PreUnitSize != UnitSize));
            }
        }

        [XmlIgnore()]
        [IgnoreDiff()]
        public ItemsDevice DeviceCS
        {
            get
            {
                return this.GetDeviceCS();
            }
        }

        /// <summary>
        /// Worked out by cfg from ObjType. GetNextPort only walks through hosts for which this is
        /// true.
        /// </summary>
        public bool IsL1Device
        {
            get
            {
                return cfg.GetIsL1Device(this.ObjType);
            }
        }
        

        /// <summary>
        /// Filled by COM.SetStackID and set back to -1 by the initialize methods.
        /// SetCheckIsSiVisible treats -1 and -2 as a host on its own.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public int StackID { get; set; } = -1;
      
        /// <summary>
        /// Reads return empty unless the stored number is positive and the type can be summarized.
        /// Writes are ignored for types that cannot be summarized (see SetSummarizeID).
        /// </summary>
        public string SummarizeID
        {
            get
            {
                return GetSummarizeID();
            }
            set
            {
                SetSummarizeID(value);
            }
        }

        /// <summary>
        /// Comma-joined list of distinct LI values of lines touching the host; the VRF variant
        /// draws on IP entries owned by its VRFs.
        /// </summary>
        [XmlIgnore()]
        [IgnoreDiff()]
        public string UsedEnvironment
        {
            get
            {
                return GetUsedEnvironment();
            }
        }

        [XmlIgnore()]
        [IgnoreDiff()]
        public string UsedVrfEnvironment
        {
            get
            {
                return GetUsedVrfEnvironment();
            }
        }

     

        #endregion

        #region ItemsPhysicalObject



        /// <summary>
        /// Drawing is handed to CFD; the boolean selects the VLAN-canvas variant, and the Si
        /// methods do the same for the Si canvas.
        /// </summary>
        public override void Draw(Graphics grap)
        {
            CFD.DrawObject(grap, this, false);
        }

        public override void DrawInVlanCanvas(Graphics grap)
        {
            CFD.DrawObject(grap, this, true);
        }

        public override void SiDraw(Graphics grap)
        {
            CFD.SiDrawObject(grap, this, false);
        }

        public override void SiDrawInVlanCanvas(Graphics grap)
        {
            CFD.SiDrawObject(grap, this, true);
        }

        /// <summary>
        /// Clears every normal-canvas cache so the next reads rebuild them, and sets CanInitialize
        /// so DoInitialize will refill them. A host whose grid entry is hidden keeps its caches
        /// unchanged.
        /// </summary>
        public override void SetInitialize(bool isStarted = true)
        {
            if (IsVisibleWoOfSummary == false)
            {
                // サマリ化されてしまっている場合、初期化要求しない
                return;
            }
            this.CanInitialize = true;
            this._Left = -1;
            this._Top = -1;
            this._Width = -1;
            this._Height = -1;
            this._TopCnt = -1;
            this._UnderCnt = -1;
            this._LeftCnt = -1;
            this._RightCnt = -1;
            this._Text = "";
            this.StackID = -1;
            this._ObjectColor = null;
            this._Corner = "";
            this._DetourCnt = -1;
            this._Areas = null;
            this._ConnectedHostIDs = null;
            this._InLeft = -1f;
            this._InRight = -1f;
            this._InTop = -1f;
            this._InBottom = -1f;
            this._InWidth = -1f;
            this._InHeight = -1f;

            // Only the outermost call spreads: hosts on the far side of connected ports are reset
            // with isStarted false, so they do not reset their own neighbours in turn, and every
            // port line touching this host is reset too.
            if (isStarted)
            {
                this.NotNullPorts.Where(c => c.IsConnected).ForEach(c => c.DstPort.MyHost.SetInitialize(false));
                DB.PortDL.Where(c => c.SrcHostCS == this || c.DstHostCS == this).ForEach(c => c.SetInitialize());
            }
        }

        /// <summary>
        /// Lighter reset for a canvas resize: it clears position, size, font size and inner bounds
        /// but keeps counts, text, colour and connection keys. It checks IsVisible rather than
        /// IsVisibleWoOfSummary.
        /// </summary>
        public override void SetInitializeCanvas()
        {
            if (IsVisible == false)
            {
                // サマリ化されてしまっている場合、初期化要求しない
                return;
            }

            this._Left = -1;
            this._Top = -1;
            this._Width = -1;
            this._Height = -1;
            this._FontSize = -1;
            this._InLeft = -1f;
            this._InRight = -1f;
            this._InTop = -1f;
            this._InBottom = -1f;
            this._InWidth = -1f;
            this._InHeight = -1f;
        }

        /// <summary>
        /// Si-canvas counterpart of SetInitialize. Text, StackID, colour and corner are shared with
        /// the normal canvas, so this also clears them for that canvas. Port lines are matched here
        /// by host ID instead of by reference.
        /// </summary>
        public override void SetSiInitialize(bool isStarted = true)
        {
            if (IsSiVisible == false)
            {
                // サマリ化されてしまっている場合、初期化要求しない
                return;
            }
            this.CanSiInitialize = true;
            this._SiLeft = -1;
            this._SiTop = -1;
            this._SiWidth = -1;
            this._SiHeight = -1;
            this._SiTopCnt = -1;
            this._SiUnderCnt = -1;
            this._SiLeftCnt = -1;
            this._SiRightCnt = -1;
            this._Text = "";
            this.StackID = -1;
            this._ObjectColor = null;
            this._Corner = "";
            this._SiDetourCnt = -1;
            this._SiAreas = null;
            this._InSiRight = -1f;
            this._InSiLeft = -1f;
            this._InSiTop = -1f;
            this._InSiBottom = -1f;
            this._InSiHeight = -1f;
            this._InSiWidth = -1f;
            if (isStarted)
            {
                this.NotNullPorts.Where(c => c.IsConnected).ForEach(c => c.DstPort.MyHost.SetSiInitialize(false));
                DB.PortDL.Where(c => c.SrcHostCS.ID == this.ID || c.DstHostCS.ID == this.ID).ForEach(c => c.SetSiInitialize());
            }
        }

        /// <summary>
        /// Fills the caches cleared by SetInitialize and then clears CanInitialize, so repeated
        /// calls do nothing until the next SetInitialize. GetText runs before GetFontSize because
        /// rebuilding the text sets _FontSize back to -1; the reverse order would leave the font
        /// size uncomputed.
        /// </summary>
        public override void DoInitialize()
        {
            if (this.CanInitialize == false)
            {
                return;
            }
            this.GetLeft();
            this.GetTop();
            this.GetWidth();
            this.GetHeight();
            this.GetTopCnt();
            this.GetUnderCnt();
            this.GetLeftCnt();
            this.GetRigthCnt();
            this.GetText();
            this.GetFontSize();
            this.GetObjectColor();
            this.GetCorner();
            this.CanInitialize = false;
        }
        /// <summary>
        /// Si version of DoInitialize, with the same ordering rule between GetText and
        /// GetSiFontSize.
        /// </summary>
        public override void DoSiInitialize()
        {
            if (this.CanSiInitialize == false)
            {
                return;
            }
            this.GetSiLeft();
            this.GetSiTop();
            this.GetSiWidth();
            this.GetSiHeight();
            this.GetSiTopCnt();
            this.GetSiUnderCnt();
            this.GetSiLeftCnt();
            this.GetSiRigthCnt();
            this.GetText();
            this.GetSiFontSize();
            this.GetObjectColor();
            this.GetCorner();
            this.CanSiInitialize = false;
        }


        /// <summary>
        /// Draws the host's box in the rack view. With a pending prediction it draws a light-yellow
        /// box at the proposed position and size; otherwise it draws a box filled with the type
        /// colour at the current one. The text is centred in either box.
        /// </summary>
        public void DrawRack(Graphics grap)
        {
            if (grap == null)
            {
                throw new ArgumentNullException();
            }

            Rectangle r = new Rectangle((int)rLeft, (int)rTop, (int)rWidth, (int)rHeight);
            Rectangle pr = new Rectangle((int)rLeft, (int)PrerTop, (int)rWidth, (int)PrerHeight);
            // The font size is fitted to the current box, even when the box drawn is the proposed
            // one of a different height; the created font is disposed after drawing.
            float numb = COM.CalcFontSize(this.Text, new Size(r.Width, r.Height), 9);
            Font f = new Font("メイリオ", numb);
            if (this.IsrackPredict)
            {
                grap.DrawRectangle(this.DefinePen(3), pr);
                grap.FillRectangle(Brushes.LightYellow, pr);
                grap.DrawString(this.Text, f, Brushes.Black, pr, CRF.CC);
            }
            else
            {
                grap.FillRectangle(this.ObjectColor, r);
                grap.DrawRectangle(this.DefinePen(3), r);
                grap.DrawString(this.Text, f, Brushes.Black, r, CRF.CC);
            }
            f.Dispose();

        }
        /// <summary>
        /// Hit test for a point in the rack view. Hosts not in the selected rack never match. The
        /// inequalities are strict, so a point exactly on an edge does not count.
        /// </summary>
        public bool JudgeIsFocusOnRack(int X, int Y)
        {
            // 管理Yだけを確認する。
            if (this.CheckIsDisplayRack != 1)
            {
                return false;
            }


            if (rTop < Y && Y < rBottom && rLeft < X && X < rRight)
            {
                // カーソルの下にある場合、処理4へ行く
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when the mouse rectangle overlaps or touches this host's rack box. It expects x1
        /// &lt;= x2 and y1 &lt;= y2; any failed side test means the rectangles are separate.
        /// </summary>
        public bool RackJudgeSquareSelect(int x1, int x2, int y1, int y2)
        {
            // マウスで書いた四角とサマリ化された四角が連なっていることを確認する最低ライン
            // 該当四角の四方を限定して、マウスで描いた四角の四方が超えていない場合確認する。

            // 除外処理
            if (CheckIsDisplayRack == 0)
            {
                return false;
            }

            if (rRight < x1)
            {
                return false;
            }
            if (x2 < rLeft)
            {
                return false;
            }

            if (rBottom < y1)
            {
                return false;
            }
            if (y2 < rTop)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Tests whether a unit number falls inside the units the host covers: MP-ceil(UnitSize)+1
        /// through MP. It uses PreMP while predictions are allowed. Example: MP 10 and UnitSize 1.5
        /// give ceil 2, so units 9 and 10 are occupied.
        /// </summary>
        public bool IsRackOccupy(int mountPosition)
        {
            if (CanShowPredict)
            {
                return PreMP - Math.Ceiling((double)UnitSize) + 1 <= mountPosition && mountPosition <= PreMP;
            }
            return MP - Math.Ceiling((double)UnitSize) + 1 <= mountPosition && mountPosition <= MP;
        }
        /// <summary>
        /// For a focused, visible host, a y within 5 pixels of the rack box's top edge starts a
        /// resize with ExpandingPosition 3, and one near the bottom edge with 4; either case clears
        /// Focus. The top is checked first, so on a box under 10 pixels tall the top wins.
        /// </summary>
        public bool JudgeIsExpandingOnRack(int x, int y)
        {
            // Visible確認
            if (IsVisible == false)
            {
                return false;
            }
            if (this.Focus == false)
            {
                return false;
            }
            const int buffer = 5;
            if (this.rTop - buffer < y && y < this.rTop + buffer)
            {
                this.Focus = false;
                ExpandingPosition = 3;
                return true;
            }
            if (this.rBottom - buffer < y && y < this.rBottom + buffer)
            {
                ExpandingPosition = 4;
                this.Focus = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Follows a line through a chain of pass-through (L1) hosts to the first line whose far
        /// end is not L1. Each step finds this host's port on the incoming line, taken in either
        /// direction. It then finds the other port sharing its L1portID and the current-LiID line
        /// leaving that port. It returns null at the first missing step, and at once when this host
        /// is not an L1 device.
        /// </summary>
        public ItemsPortDL GetNextPort(ItemsPortDL orgPort)
        {
            ItemsPortDL resultPort = null;

            var tgtHost = this;

            ItemsPortDL orgLine = orgPort;

            while (tgtHost.IsL1Device)
            {
                // check Line
                var port = tgtHost.Ports.FirstOrDefault(c =>
                (c.ID == orgLine.SrcPortID && c.DstPort.ID == orgLine.DstPortID) ||
                (c.ID == orgLine.DstPortID && c.DstPort.ID == orgLine.SrcPortID));

                // The port must sit on this line in either direction, because the incoming line
                // may have been recorded from either end.
                if (port == null) return null;

                // L1portID is the pairing key between the two pass-through ports; values below 1,
                // or text that does not parse, mean the port has no pair.
                if(port.L1portID.ParseEx(-1) < 1) return null;

                // The exit port is the other port on the same host with the same L1portID; the
                // entry port itself is excluded by ID.
                var nextPort = tgtHost.Ports.FirstOrDefault(c => c.ID != port.ID && c.L1portID == port.L1portID);
                if (nextPort == null) return null;

                // get Next Port
                resultPort = DB.PortDL.FirstOrDefault(c => 
                c.LiID == cfg.data.LiID &&
                 c.SrcPortID == nextPort.ID);
                
                if (resultPort == null) return null;
                // check Up or Down
                if (resultPort.DstHostCS.IsL1Device == false)
                {
                    // The destination is a real device, so this line is the result; otherwise the
                    // walk continues from that L1 host with this line as the new incoming one.
                    break;
                }

                // for next
                orgLine = resultPort;
                // get Parent Host
                tgtHost = resultPort.DstHostCS;
            }

            return resultPort;
        }

        /// <summary>
        /// 0 when this host's row is complete enough for remote login, otherwise a CEM code.
        /// </summary>
        public int CheckHostTableForRemoteLogin() => COM.CheckHostTableForRemoteLogin(this);

        #endregion

        #region private method
        /// <summary>
        /// Lazily creates this host's entry in DB.HostPortDic and returns the stored list itself.
        /// </summary>
        private SortableBindingList<ItemsPorts> GetPorts()
        {
            SortableBindingList<ItemsPorts> result;

            if (DB.HostPortDic.ContainsKey(this.ID))
            {
                result = DB.HostPortDic[this.ID];
            }
            else
            {
                result = new SortableBindingList<ItemsPorts>();
                DB.HostPortDic.Add(this.ID, result);
            }

            // With IsFixPort, vacant entries are removed from the stored list itself, not only
            // from the returned result, so they stay gone after the flag is cleared.
            if (this.IsFixPort)
            {
                // 実機の接続仕様を使用する場合（目次を含めCiscorouterやF5 LTMなど）。
                // 実際に接続していないポートに対して空きポートを表示する必要はない
                // StackPortの場合は「＋」で追加できるようにはしているので、その場合は空きポートを表示する（２段スタック等）
                if (result.Any(c => c.IsVacant))
                {
                    result.RemoveAll(c => c.IsVacant);
                }
                return result;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// A null argument is ignored. Otherwise the list returned by COM.MakeClone is stored, not
        /// the caller's list, and any previous entry for this ID is replaced.
        /// </summary>
        private void SetPorts(SortableBindingList<ItemsPorts> orgPorts)
        {
            if (orgPorts.Null())
            {
                return;
            }
            
            SortableBindingList<ItemsPorts> clone = COM.MakeClone(orgPorts);
            if (DB.HostPortDic.ContainsKey(this.ID))
            {
                DB.HostPortDic[this.ID] = clone;
            }
            else
            {
                DB.HostPortDic.Add(this.ID, clone);
            }

        }

        /// <summary>
        /// Lookup order: this host's own entry, when it passes NotNull; then the entry of the host
        /// at the far end of the first connected stack port that has one; otherwise a default VRF
        /// owned by this host is added. The stored list, not a copy, is returned.
        /// </summary>
        private SortableBindingList<ItemsVRF> GetVRFs()
        {
            // MyHostID == 00 はスーパーバイザ

            // 既に持っている場合
            if (DB.HostVRFDic.ContainsKey(this.ID) && DB.HostVRFDic[this.ID].NotNull())
            {
                return DB.HostVRFDic[this.ID];
            }

            // スタックの下のやつ
            foreach (var port in this.NotNullPorts.Where(c => c.IsStack && c.IsConnected))
            {
                // Stack members share one VRF list, so a host without its own list uses the list
                // of a stacked peer; the peer's list is returned as is, not copied.
                if (DB.HostVRFDic.ContainsKey(port.DstPort.MyHostID) && DB.HostVRFDic[port.DstPort.MyHostID].NotNull())
                {
                    return DB.HostVRFDic[port.DstPort.MyHostID];
                }
            }

            // 空のスーバーバイザを作る
            if (DB.HostVRFDic.ContainsKey(this.ID) == false)
            {
                // An existing entry that failed the NotNull check gets one default VRF appended
                // instead of being replaced.
                DB.HostVRFDic.Add(this.ID, new SortableBindingList<ItemsVRF>() { new ItemsVRF() { MyHostID = this.ID } });
            }
            else
            {
                DB.HostVRFDic[this.ID].Add(new ItemsVRF() { MyHostID = this.ID });
            }
            // 結果を返す
            return DB.HostVRFDic[this.ID];
        }

        /// <summary>
        /// A null argument is ignored. Otherwise a copy is stored, and each VRF in it has MyHostID
        /// set to this host, so VRFs copied from another host are owned by this one.
        /// </summary>
        private void SetVRFs(SortableBindingList<ItemsVRF> vrfs)
        {
            // 機材一つにつき、最低1つのVRF(00)を持つ
            if (vrfs.Null())
            {
                return;
            }
            var clone = COM.MakeClone(vrfs);
            foreach (var vrf in clone)
            {
                vrf.MyHostID = this.ID;
            }
            
            if (DB.HostVRFDic.ContainsKey(this.ID))
            {
                DB.HostVRFDic[this.ID] = clone;
            }

            else
            {
                DB.HostVRFDic.Add(this.ID, clone);
            }

           
        }

        /// <summary>
        /// During loading (ADB.IsLoading) or internal work (SVM.IsInternalDoing) any value is
        /// stored. Otherwise CFV.CheckIsValidHost must return 0 for the new name checked against
        /// the current one, and a rejected name is dropped without an error.
        /// </summary>
        private void SetHostName(String value)
        {
            // Localから呼ばれた場合はどんな値でも保存する
            // ローカルの場合事前入力
            if (AutoDeploy.ADB.IsLoading)
            {
                _HostName = value;
                return;
            }
            if (SVM.IsInternalDoing)
            {
                _HostName = value;
                return;
            }
            // 基底処理
            if (CFV.CheckIsValidHost(value, this.HostName) == 0)
            {
                _HostName = value;
            }

        }
        /// <summary>
        /// Stores the value only when CFV.CheckIsValidFreeName returns 0; other values are dropped
        /// without an error.
        /// </summary>
        private void SetFreeName(String value)
        {
            // 機材のフリーテキスト
            // 基底処理
            if (CFV.CheckIsValidFreeName(value) == 0)
            {
                _FreeName = value;
            }
        }
        /// <summary>
        /// Stores the value only when CFV.CheckIsValidMgmtIP returns 0; other values are dropped
        /// without an error.
        /// </summary>
        private void SetMgmtIP(String value)
        {
            // 機材のmgnIPアドレス
            // 基底処理
            if (CFV.CheckIsValidMgmtIP(value) == 0)
            {
                _MgmtIP = value;
            }
        }
        /// <summary>
        /// Outside internal work, a null value is ignored, and a type is kept only if some entry in
        /// cfg.data.DB.ObjDL has it.
        /// </summary>
        private void SetObjType(String value)
        {
            // 機材タイプ
            // Localの場合所属IDをそのまま保持する(Draw Objectで更にチェックしている）
            // ローカルの場合事前入力
            if (SVM.IsInternalDoing)
            {
                _ObjType = value;
                return;
            }

            if (value.Null())
            {
                return;
            }
            

            if (cfg.data.DB.ObjDL.Any(c => c.ObjType == value))
            {
                _ObjType = value;
            }
            
        }

        /// <summary>
        /// Builds the connection keys once and caches them until SetInitialize clears the cache.
        /// Each line in the current LiID that starts at this host and does not end at a summarized
        /// host adds "&lt;far host ID&gt;_&lt;TVlan&gt;_&lt;AVlan&gt;_&lt;Channel&gt;". An "N"
        /// prefix is added when the far host was reached through L1 pass-through hosts.
        /// </summary>
        private List<string> GetConnectedHostIDs()
        {
            if (this._ConnectedHostIDs == null)
            {
                this._ConnectedHostIDs = new List<string>();
                // ここを変更したら、Lineの接続情報もちゃんとやっていますか？
                if (DB.PortDL.Null() || DB.PortDL.Any(c => c.SrcHostCS.ID == this.ID && c.LiID == cfg.data.LiID) == false)
                {
                    // With no matching lines, the empty list is cached and returned, so this check
                    // is not repeated until the next reset.
                    return _ConnectedHostIDs;
                }

                foreach (var portDL in DB.PortDL.Where(c => c.SrcHostCS.ID == this.ID && c.LiID == cfg.data.LiID && ((c.DstHostCS is ItemsSummarizedHost)==false)))
                {
                    // When the direct neighbour is an L1 device with a line continuing past it,
                    // the key names the host at the end of that chain, so hosts linked through the
                    // same pass-through path get the same key.
                    if (portDL.DstHostCS.IsL1Device && portDL.DstHostCS.GetNextPort(portDL) != null)
                    {
                        var nextPort = portDL.DstHostCS.GetNextPort(portDL);

                        // Of the line returned by GetNextPort, the end that is not the L1-side
                        // source is used: its destination when its source is L1, otherwise its
                        // source.
                        if (nextPort.SrcHostCS.IsL1Device)
                        {
                            _ConnectedHostIDs.Add($"N{nextPort.DstHostCS.ID}_{portDL.TVlan}_{portDL.AVlan}_{portDL.Channel}");

                        }
                        else
                        {
                            _ConnectedHostIDs.Add($"N{nextPort.SrcHostCS.ID}_{portDL.TVlan}_{portDL.AVlan}_{portDL.Channel}");
                        }
                    }
                    else
                    {
                        // Direct neighbour, or an L1 neighbour with no continuing line: the key
                        // uses the neighbour's own ID and has no prefix. Example: neighbour 12,
                        // TVlan 10, AVlan 20, Channel 1 gives "12_10_20_1".
                        _ConnectedHostIDs.Add($"{portDL.DstHostCS.ID}_{portDL.TVlan}_{portDL.AVlan}_{portDL.Channel}");
                    }
                }

                // Duplicates are dropped and the keys sorted, so SummarizeKey does not depend on
                // line order.
                _ConnectedHostIDs = _ConnectedHostIDs.Distinct().OrderBy(c => c).ToList();
            }
            return _ConnectedHostIDs;
        }

        /// <summary>
        /// A null value first sets the field to empty; the value is then stored only when
        /// CFV.CheckIsValidLoginType returns 0.
        /// </summary>
        private void SetLoginType(String value)
        {
            // Nullが渡されたとき、Empty Stringにしておく
            if (value.Null())
            {
                _LoginType = "";
            }

            // 基底処理
            if (CFV.CheckIsValidLoginType(value) == 0)
            {
                _LoginType = value;
            }
        }
        /// <summary>
        /// Sets the device model name and updates the device list. Internal work stores the value
        /// as given, an unchanged value does nothing, and null becomes empty. A known name copies
        /// ObjType and LoginType from the record and updates the ports; an unknown name creates a
        /// new record.
        /// </summary>
        private void SetDevice(String value)
        {
            if (SVM.IsInternalDoing)
            {
                _Device = value;
                return;
            }

            if (_Device == value)
            {
                // 同じ値だった時何もしない　（例：自動ポート割り当てでトリガーとして設定しているが、何ら変更なくても更新対象として色が変わるため抑止）
                return;
            }

            if (value.Null())
            {
                _Device = "";
                return;
            }

            // すでに存在する機材だった場合もう登録しなくていい。
            var tgt = DB.DeviceDL.FirstOrDefault(c => c.DeviceName == value);
            // The type and login type are copied through their validating setters, so a value
            // those setters reject leaves this host's own value. The type is set before
            // COM.UpdateHostPorts, which receives the device record.
            if (tgt != null)
            {
                _Device = value;
                this.ObjType = tgt.ObjType;
                this.LoginType = tgt.LoginType;
                COM.UpdateHostPorts(this, tgt);

                // IsFixPort is written to the field directly here, so the Ports refresh done in
                // SetIsFixPort does not run on this path.
                if (tgt.NotNullPorts.NotNull())
                {
                    // ポートを固定するかどうかは、Device情報にポート情報が紐づいているかどうかで判断。
                    _IsFixPort = true;
                }
                else
                {
                    _IsFixPort = false;
                }
                return;
            }

            // 存在していない機材だった場合、Device情報に登録する。
            var dev = new ItemsDevice() { DeviceName = value, ObjType = this.ObjType, LoginType = this.LoginType };

            // サマリ可能ポートを登録する。
            
            foreach(var port in Ports.Where(c=>c.IsSummaryPort == 1))
            {
                // The new record takes only ports flagged IsSummaryPort == 1, copying their name,
                // line type and speed.
                dev.Ports.Add(new ItemsPortInfo { PortName = port.PortName, LineType1 = port.LineType1,Speed = port.Speed });
            }

            DB.DeviceDL.Add(dev);
            _Device = value;
        }
        /// <summary>
        /// Builds the label once and caches it until an initialize method empties it. Rebuilding
        /// sets both font sizes back to -1, because they are fitted to the text. Small-corner hosts
        /// show only ObjType. On the SI sheet, FreeName and Device are added whenever present;
        /// elsewhere each is added only when its cfg display flag is on. Lines are joined with
        /// CRLF.
        /// </summary>
        private String GetText()
        {
            if (_Text.Null())
            {
                _FontSize = -1f;
                _SiFontSize = -1f;

                if (Corner == GLN.Small)
                {
                    _Text = this.ObjType;
                    return _Text;
                }
                if (SVM.IsSIsheet)
                {
                    if(this.FreeName.NotNull() && this.Device.NotNull())
                    {
                        _Text = this.HostName + "\r\n" + this.FreeName + "\r\n" + this.Device;
                    }
                    else if (this.FreeName.NotNull())
                    {
                        _Text = this.HostName + "\r\n" + this.FreeName;
                    }
                    else if (this.Device.NotNull())
                    {
                        _Text = this.HostName + "\r\n" + this.Device;
                    }
                    else
                    {
                        _Text = this.HostName;
                    }

                    return _Text;
                }
                // Example: HostName "R1", FreeName "core", no Device, IsDisplaiedFreeName on,
                // giving "R1" and "core" on two lines.
                if (cfg.data.IsDisplaiedDevice && cfg.data.IsDisplaiedFreeName && FreeName.NotNull() && this.Device.NotNull())
                {
                    _Text = this.HostName + "\r\n" + this.FreeName + "\r\n" + this.Device;
                    return _Text;
                }
                else if (cfg.data.IsDisplaiedFreeName && FreeName.NotNull())
                {
                    _Text = this.HostName + "\r\n" + this.FreeName;
                    return _Text;
                }
                else if (cfg.data.IsDisplaiedDevice && this.Device.NotNull())
                {
                    _Text = this.HostName + "\r\n" + this.Device;
                    return _Text;
                }
                else
                {
                    _Text = this.HostName;
                    return _Text;
                }
            }
            return _Text;
        }
        /// <summary>
        /// Removes every occurrence of CrownName from HostName and returns what is left; empty when
        /// there is no HostName.
        /// </summary>
        private string GetSummaryID()
        {
            if (this.HostName.NotNull())
            {
                return this.HostName.Replace(this.CrownName, "");
            }
            return "";
        }

        /// <summary>
        /// Tooltip text: six lines of a resource label padded to 12 characters, " : " and the
        /// value. Virtual so derived host types can supply their own.
        /// </summary>
        protected virtual String GetHintText()
        {
            var results = new List<string>();
            results.Add(Properties.Resources.Label_Host.PadRight(12) + " : " + this.HostName);
            results.Add(Properties.Resources.Label_Free.PadRight(12) + " : " + this.FreeName);
            results.Add(Properties.Resources.Label_Device.PadRight(12) + " : " + this.Device);
            results.Add(Properties.Resources.Label_Objtype.PadRight(12) + " : " + this.ObjType);
            results.Add(Properties.Resources.Label_Place.PadRight(12) + " : " + this.Place);
            results.Add(Properties.Resources.Label_Rack.PadRight(12) + " : " + this.Rack);
            return String.Join("\r\n", results);
        }
        /// <summary>
        /// False when no grid entry exists for DicKey, so SetInitialize and the visibility check
        /// treat such a host as hidden.
        /// </summary>
        private bool GetIsVisibleWoOfSummary()
        {
            // Reading adds no entry, as in BsItemsObject.GetVisible.
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            return grid != null && grid.IsVisible;
        }
        /// <summary>
        /// Places the object's centre on grid row Y: step H/(Size+1) times Y, minus half the object
        /// height (the small height for Small corners). Example: H 1100, Size 10 and Y 2 give 200;
        /// with ObjH 40, Top is 180. A hidden host has Y 0, so its value stays negative and is
        /// recomputed on every read.
        /// </summary>
        private float GetTop()
        {
            if (_Top < 0)
            {
                if (this.Corner == GLN.Small)
                {
                    _Top = SVM.PhyCB.H / (SVM.PhyCB.Size + 1) * this.Y - SVM.PhyCB.ObjSH / 2f;
                }
                else
                {
                    _Top = SVM.PhyCB.H / (SVM.PhyCB.Size + 1) * this.Y - SVM.PhyCB.ObjH / 2f;
                }
            }
            return _Top;
        }

        private float GetSiTop()
        {
            if (_SiTop < 0)
            {
                if (this.Corner == GLN.Small)
                {
                    _SiTop = SVM.SiPhyCB.H / (SVM.SiPhyCB.Size + 1) * this.SiY - SVM.SiPhyCB.ObjSH / 2f;
                }
                else
                {
                    _SiTop = SVM.SiPhyCB.H / (SVM.SiPhyCB.Size + 1) * this.SiY - SVM.SiPhyCB.ObjH / 2f;
                }
            }
            return _SiTop;
        }

        /// <summary>
        /// Same centring as GetTop on grid column X. Example: W 1100, Size 10, X 3 and ObjW 60 give
        /// 300 - 30 = 270.
        /// </summary>
        private float GetLeft()
        {
            if (_Left < 0)
            {
                // 一辺の長さを決定したら、windowでどの位置に置けばいいかを決めることができる。
                // 各要素の高さは絶対値のため、windowのなかで何個おけるかを出して、その場所を定める。
                if (Corner == GLN.Small)
                {
                    _Left = SVM.PhyCB.W / (SVM.PhyCB.Size + 1) * X - SVM.PhyCB.ObjSW / 2f;
                }
                else
                {
                    _Left = SVM.PhyCB.W / (SVM.PhyCB.Size + 1) * X - SVM.PhyCB.ObjW / 2f;
                }
            }
            return _Left;
             
        }

        private float GetSiLeft()
        {
            if (_SiLeft < 0)
            {
                // 一辺の長さを決定したら、windowでどの位置に置けばいいかを決めることができる。
                // 各要素の高さは絶対値のため、windowのなかで何個おけるかを出して、その場所を定める。
                if (Corner == GLN.Small)
                {
                    _SiLeft = SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1) * SiX - SVM.SiPhyCB.ObjSW / 2f;
                }
                else
                {
                    _SiLeft = SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1) * SiX - SVM.SiPhyCB.ObjW / 2f;
                }
            }
            return _SiLeft;
        }
        /// <summary>
        /// Normal and Si height and width follow the same pattern: the first read fills the cache
        /// from the scale-based overload (see GetWidth(int)), and later reads reuse the cache until
        /// the initialize methods reset it.
        /// </summary>
        private float GetHeight()
        {
            if (_Height < 0)
            {
                _Height = GetHeight(HeightScale);
            }
            return _Height;
        }
        private float GetSiHeight()
        {
            if (_SiHeight < 0)
            {
                _SiHeight = GetSiHeight(SiHeightScale);
            }
            return _SiHeight;
        }
        private float GetWidth()
        {
            if (_Width < 0)
            {
                _Width = GetWidth(WidthScale);
            }
            return _Width;
        }
        /// <summary>
        /// The Pre sizes are computed on every read from the Pre scales and never cached, so they
        /// follow those scales as they change.
        /// </summary>
        private float GetPreWidth()
        {
            return GetWidth(PreWidthScale);

        }
        private float GetPreHeight()
        {
            return GetHeight(PreHeightScale);
        }
        private float GetSiWidth()
        {
            if (_SiWidth < 0)
            {
                _SiWidth = GetSiWidth(SiWidthScale);
            }
            return _SiWidth;
        }
        private float GetPreSiWidth()
        {
            return GetSiWidth(PreSiWidthScale);
        }
        private float GetPreSiHeight()
        {
            return GetSiHeight(PreSiHeightScale);
        }
        /// <summary>
        /// Counts enabled lines whose begin position ends in digit 0 where this host is the source,
        /// or whose end position ends in 0 where it is the destination; digits 1, 2 and 3 feed the
        /// other three sides. Example: BeginPosition 20 counts here, 21 in UnderCnt. Easy mode sets
        /// every side to 1.
        /// </summary>
        private int GetTopCnt()
        {
            if (_TopCnt < 0)
            {
                if (cfg.data.IsEasyMode == true)
                {
                    //easymodeにおいてすべての出力は統一されて見えるようにする
                    _TopCnt = 1;
                }
                else
                {
                    _TopCnt = DB.PortDL.Count(c => ((c.SrcHostCS.ID == this.ID && (c.BeginPosition % 10) == 0) || (c.DstHostCS.ID == this.ID && c.EndPosition % 10 == 0)) && c.IsEnabled == true);
                }
            }
            return _TopCnt;
        }
        /// <summary>
        /// Si counters use the Si positions and IsSiEnabled and have no easy-mode override, so they
        /// always count actual lines.
        /// </summary>
        private int GetSiTopCnt()
        {
            if (_SiTopCnt < 0)
            {
                _SiTopCnt = DB.PortDL.Count(c => ((c.SrcHostCS.ID == this.ID && (c.SiBeginPosition % 10) == 0) || (c.DstHostCS.ID == this.ID && c.SiEndPosition % 10 == 0)) && c.IsSiEnabled == true);
            }
            return _SiTopCnt;
        }
        private int GetUnderCnt()
        {
            if (_UnderCnt < 0)
            {
                if (cfg.data.IsEasyMode == true)
                {
                    //easymodeにおいてすべての出力は統一されて見えるようにする
                    _UnderCnt = 1;
                }
                else
                {
                    _UnderCnt = DB.PortDL.Count(c => ((c.SrcHostCS.ID == this.ID && (c.BeginPosition % 10) == 1) || (c.DstHostCS.ID == this.ID && (c.EndPosition % 10) == 1)) && c.IsEnabled == true);
                }
            }
            return _UnderCnt;
        }
        private int GetSiUnderCnt()
        {
            if (_SiUnderCnt < 0)
            {
                _SiUnderCnt = DB.PortDL.Count(c => ((c.SrcHostCS.ID == this.ID && (c.SiBeginPosition % 10) == 1) || (c.DstHostCS.ID == this.ID && (c.SiEndPosition % 10) == 1)) && c.IsSiEnabled == true);
            }
            return _SiUnderCnt;
        }
        private int GetLeftCnt()
        {
            if (_LeftCnt < 0)
            {
                if (cfg.data.IsEasyMode == true)
                {
                    //easymodeにおいてすべての出力は統一されて見えるようにする
                    _LeftCnt = 1;
                }
                else
                {
                    _LeftCnt = DB.PortDL.Count(c => ((c.SrcHostCS.ID == this.ID && (c.BeginPosition % 10) == 2) || (c.DstHostCS.ID == this.ID && (c.EndPosition % 10) == 2)) && c.IsEnabled == true);
                }

            }
            return _LeftCnt;
        }
        /// <summary>
        /// Every enabled detour line touching the host counts once, whether it starts or ends here;
        /// easy mode does not change this count.
        /// </summary>
        private int GetDetourCnt()
        {
            if (_DetourCnt < 0)
            {
                _DetourCnt = DB.PortDL.Count(c => ((c.SrcHostCS.ID == this.ID && (c.IsDetour)) || (c.DstHostCS.ID == this.ID && (c.IsDetour))) && c.IsEnabled == true);
            }
            return _DetourCnt;
        }
        private int GetSiDetourCnt()
        {
            if (_SiDetourCnt < 0)
            {
                _SiDetourCnt = DB.PortDL.Count(c => ((c.SrcHostCS.ID == this.ID && (c.IsSiDetour)) || (c.DstHostCS.ID == this.ID && (c.IsSiDetour))) && c.IsSiEnabled == true);
            }
            return _SiDetourCnt;
        }
        private int GetSiLeftCnt()
        {
            if (_SiLeftCnt < 0)
            {
                _SiLeftCnt = DB.PortDL.Count(c => ((c.SrcHostCS.ID == this.ID && (c.SiBeginPosition % 10) == 2) || (c.DstHostCS.ID == this.ID && (c.SiEndPosition % 10) == 2)) && c.IsSiEnabled == true);
            }
            return _SiLeftCnt;
        }
        private int GetRigthCnt()
        {
            if (_RightCnt < 0)
            {
                if (cfg.data.IsEasyMode == true)
                {
                    //easymodeにおいてすべての出力は統一されて見えるようにする
                    _RightCnt = 1;
                }
                else
                {
                    _RightCnt = DB.PortDL.Count(c => ((c.SrcHostCS.ID == this.ID && (c.BeginPosition % 10) == 3) || (c.DstHostCS.ID == this.ID && (c.EndPosition % 10) == 3)) && c.IsEnabled == true);
                }
            }
            return _RightCnt;
        }
        private int GetSiRigthCnt()
        {
            if (_SiRightCnt < 0)
            {
                _SiRightCnt = DB.PortDL.Count(c => ((c.SrcHostCS.ID == this.ID && (c.SiBeginPosition % 10) == 3) || (c.DstHostCS.ID == this.ID && (c.SiEndPosition % 10) == 3)) && c.IsSiEnabled == true);
            }
            return _SiRightCnt;
        }
        /// <summary>
        /// Creates a new brush from the ObjType colour when the cache is null; the brush stays
        /// cached until an initialize method clears it.
        /// </summary>
        private Brush GetObjectColor()
        {
            if (_ObjectColor == null)
            {
                _ObjectColor = new SolidBrush(cfg.GetObjTypeColor(ObjType));
            }
            return _ObjectColor;
        }
        /// <summary>
        /// Fetched from cfg by ObjType when the cache is empty. The size and position formulas read
        /// it to choose between small and normal object sizes.
        /// </summary>
        private String GetCorner()
        {
            if (_Corner.Null())
            {
                _Corner = cfg.GetCorner(this.ObjType);
            }
            return _Corner;
        }


        /// <summary>
        /// Writing 1 to a hidden host makes it visible, clears IsSummarized, and moves it to the
        /// first free grid cell. Writing 0 to a visible host hides it, moves it to (0,0), and
        /// removes it from visible summarized hosts. Other values, and values matching the current
        /// state, do nothing.
        /// </summary>
        private void SetCheckIsVisible(int value)
        {
            if (value == 1)
            {
                if (IsVisibleWoOfSummary == false)
                {
                    // 物理配置図上でほかの機材とIDが被ら内容位置に置く
                    this.IsVisible = true;
                    this.IsSummarized = false;

                    // Searches square shells of growing size i: first row i for columns 1..i, then
                    // column i for rows 1..i. Example: i=2 tries (1,2), (2,2), then (2,1), (2,2).
                    // The loop ends only once a free cell is found.
                    for (int i = 1; i < int.MaxValue; i++)
                    {

                        for (int x = 1; x <= i; x++)
                        {
                            // A cell is taken when any visible host's span overlaps this host's
                            // span in both axes. Spans run from floor(X) to ceil(X)+WidthScale-1,
                            // and likewise for Y. Example: a host at X 2 with WidthScale 2 covers
                            // columns 2..3, so a width-1 candidate at column 3 overlaps and one at
                            // column 1 does not.
                            if (DB.HostDL.Any(c =>
                            c.IsVisible &&
                            Math.Floor(c.X) <= x + WidthScale - 1d &&
                            x <= Math.Ceiling(c.X) + c.WidthScale - 1d &&
                            Math.Floor(c.Y) <= i + HeightScale - 1d &&
                            i <= Math.Ceiling(c.Y) + c.HeightScale - 1d) == false)
                            {
                                this.X = x;
                                this.Y = i;
                                return;
                            }
                        }
                        for (int y = 1; y <= i; y++)
                        {
                            if (DB.HostDL.Any(c =>
                            c.IsVisible &&
                            Math.Floor(c.X) <= i + WidthScale - 1d &&
                            i <= Math.Ceiling(c.X) + c.WidthScale - 1d &&
                            Math.Floor(c.Y) <= y + HeightScale - 1d &&
                            y <= Math.Ceiling(c.Y) + c.HeightScale - 1d) == false)
                            {
                                this.X = i;
                                this.Y = y;
                                return;
                            }
                        }
                    }
                }
            }
            else if (value == 0)
            {
                if (IsVisibleWoOfSummary == true)
                {
                    this.IsVisible = false;
                    this.X = 0;
                    this.Y = 0;
                    // IsVisibleがfalseの場合は、このサマリオブジェクトに所属しているオブジェクトを消す
                    foreach (var sumHost in DB.HostDL.Where(c => c is ItemsSummarizedHost && c.IsVisible).Select(c => c as ItemsSummarizedHost))
                    {
                        // The host is removed from both the ID list and the object list, so the
                        // two stay in step.
                        if (sumHost.Hosts.Any(c => c == this))
                        {
                            sumHost.HostIDs.RemoveAll(c => c == this.ID);
                            sumHost.Hosts.RemoveAll(c => c == this);
                        }

                        // A summarized host left with no members is hidden.
                        if (sumHost.NotNullHosts.Null())
                        {
                            sumHost.IsVisible = false;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Shows or hides this host on the Si canvas together with its stack. COM.SetStackID(false)
        /// runs first so StackID is current before the group is chosen.
        /// </summary>
        private void SetCheckIsSiVisible(int value)
        {
            // STACkを含めたIDを取得する
            COM.SetStackID(false);
            List<ItemsHostDL> hostList = new List<ItemsHostDL>();
            
            // A StackID of -1 or -2 affects only this host; any other value affects every host
            // sharing it.
            if (this.StackID == -2 || this.StackID == -1)
            {
                hostList.Add(this);
            }
            else
            {
                hostList.AddRange(DB.HostDL.Where(c => c.StackID == this.StackID).ToList());
            }
            // Nothing happens when the requested state matches this host's state, or for values
            // other than 0 and 1.
            if (value == 1)
            {
                if (IsSiVisible == false)
                {
                    SetEnableHost(hostList);
                }
            }
            else if (value == 0)
            {
                if (IsSiVisible == true)
                {
                    SetDisableHost(hostList);
                }
            }
        }

        /// <summary>
        /// Hides each host on the Si canvas and moves it to (0,0).
        /// </summary>
        private void SetDisableHost(List<ItemsHostDL> hostList)
        {
            foreach (var host in hostList)
            {
                host.IsSiVisible = false;
                host.SiX = 0f;
                host.SiY = 0f;
            }

        }

        /// <summary>
        /// Makes each host visible on the Si canvas and gives it a free cell, using the same shell
        /// search as SetCheckIsVisible. Hosts are placed in list order, so later stack members
        /// avoid the cells earlier ones took.
        /// </summary>
        private void SetEnableHost(List<ItemsHostDL> hostList)
        {
            /*物理配置図
             1--2--3--4--..
             |......|......
             |......|......
             |......|......
             2......|......
             |......|......
             |......|......
             3......|......
             |......|......
             |......|......
             4......|......
             |......|......
             |......|......
            */
            foreach (var host in hostList)
            {
                // 物理配置図上でほかの機材とIDが被ら内容位置に置く
                host.IsSiVisible = true;
                // The Si scales are copied from the normal canvas before searching, so the host
                // takes the same footprint on both canvases.
                host.SiWidthScale = host.WidthScale;
                host.SiHeightScale = host.HeightScale;
                bool IsFinished = false;
                for (int i = 1; i < int.MaxValue; i++)
                {

                    for (int x = 1; x <= i; x++)
                    {
                        // In vertical mode a cell is taken only by a visible host in the same row
                        // whose horizontal span overlaps. Otherwise it is taken only by one in the
                        // same column whose vertical span overlaps. Only exact row or column
                        // equality is checked, so a host off the grid line does not block.
                        if (cfg.data.IsVirtical)
                        {
                            if (DB.HostDL.Any(c =>
                            c.IsSiVisible &&
                            Math.Floor(c.SiX) <= x + host.SiWidthScale - 1d &&
                            x <= Math.Ceiling(c.SiX) + c.SiWidthScale - 1d &&
                            c.SiY == i))
                            {
                                continue;
                            }
                            host.SiX = x;
                            host.SiY = i;
                            IsFinished = true;
                            break;
                        }
                        else if (DB.HostDL.Any(c =>
                        c.IsSiVisible &&
                        Math.Floor(c.SiY) <= i + host.SiHeightScale - 1d &&
                        i <= Math.Ceiling(c.SiY) + c.SiHeightScale - 1d &&
                        c.SiX == x) == false)
                        {
                            host.SiX = x;
                            host.SiY = i;
                            IsFinished = true;
                            break;
                        }
                    }
                    // The flag ends the outer loop once an inner loop has placed the host, then
                    // moves on to the next host.
                    if (IsFinished) break;
                    for (int y = 1; y <= i; y++)
                    {
                        if (cfg.data.IsVirtical)
                        {
                            if (DB.HostDL.Any(c =>
                            c.IsSiVisible &&
                            Math.Floor(c.SiX) <= i + host.SiWidthScale - 1d &&
                            i <= Math.Ceiling(c.SiX) + c.SiWidthScale - 1d &&
                            c.SiY == y))
                            {
                                continue;
                            }
                            host.SiX = i;
                            host.SiY = y;
                            IsFinished = true;
                            break;
                        }
                        else if (DB.HostDL.Any(c =>
                        c.IsSiVisible &&
                        Math.Floor(c.SiY) <= y + host.SiHeightScale - 1d &&
                        y <= Math.Ceiling(c.SiY) + c.SiHeightScale - 1d &&
                        c.SiX == i) == false)
                        {
                            host.SiX = i;
                            host.SiY = y;
                            IsFinished = true;
                            break;
                        }
                    }
                    if (IsFinished) break;
                }
            }
        }
        /// <summary>
        /// Both checks return 1 when visible and 0 otherwise; the normal one reads the grid entry
        /// directly.
        /// </summary>
        private int GetCheckIsVisible()
        {
            if (this.IsVisibleWoOfSummary == true)
            {
                return 1;
            }
            return 0;
        }
        private int GetCheckIsSiVisible()
        {
            if (this.IsSiVisible == true)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// After the flag is stored, reading Ports runs GetPorts with the new value, so turning it
        /// on removes vacant ports at once; Update is then called on that list.
        /// </summary>
        private void SetIsFixPort(bool value)
        {
            _IsFixPort = value;
            this.Ports.Update();
        }

        /// <summary>
        /// True when at least one VRF has a visible grid entry; a VRF list failing NotNull gives
        /// false.
        /// </summary>
        private bool GetHasVrfs()
        {
            if (VRFs.Null())
            {
                return false;
            }

            if (VRFs.Any(c => c.GridDic.Any(d => d.IsVisible)))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Spans scale grid steps: scale-1 steps plus one object width (small width for Small
        /// corners). Example: W 1100, Size 10, scale 2 and ObjW 60 give 100 + 60 = 160; scale 1
        /// gives just the object width.
        /// </summary>
        public override float GetWidth(Int32 scale)
        {
            if (Corner == GLN.Small)
            {
                return SVM.PhyCB.W / (SVM.PhyCB.Size + 1) * (scale - 1) + SVM.PhyCB.ObjSW;
            }
            return SVM.PhyCB.W / (SVM.PhyCB.Size + 1) * (scale - 1) + SVM.PhyCB.ObjW;
        }

        /// <summary>
        /// Height counterpart of GetWidth(int); with H 1100, Size 10, scale 3 and ObjH 40 it gives
        /// 200 + 40 = 240.
        /// </summary>
        public override float GetHeight(Int32 scale)
        {
            if (Corner == GLN.Small)
            {
                return SVM.PhyCB.H / (SVM.PhyCB.Size + 1) * (scale - 1) + SVM.PhyCB.ObjSH;
            }
            return SVM.PhyCB.H / (SVM.PhyCB.Size + 1) * (scale - 1) + SVM.PhyCB.ObjH;
        }

        /// <summary>
        /// Si counterparts use SVM.SiPhyCB's dimensions with the same formula.
        /// </summary>
        public override float GetSiWidth(Int32 scale)
        {
            if (Corner == GLN.Small)
            {
                return SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1) * (scale - 1) + SVM.SiPhyCB.ObjSW;
            }
            return SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1) * (scale - 1) + SVM.SiPhyCB.ObjW;
        }

        public override float GetSiHeight(Int32 scale)
        {

            if (Corner == GLN.Small)
            {
                return SVM.SiPhyCB.H / (SVM.SiPhyCB.Size + 1) * (scale - 1) + SVM.SiPhyCB.ObjSH;
            }
            return SVM.SiPhyCB.H / (SVM.SiPhyCB.Size + 1) * (scale - 1) + SVM.SiPhyCB.ObjH;
        }

        /// <summary>
        /// Combines the VLANs of every line that starts at this host, keeping the first occurrence
        /// of each value. Lines ending here are not included.
        /// </summary>
        private List<String> GetVlans()
        {
            List<string> vlans = new List<string>();
            DB.PortDL.Where(c => c.SrcHostCS == this).ForEach(c => vlans.AddRange(c.Vlans));
            return vlans.Distinct().ToList();
        }

        /// <summary>
        /// Internal work stores any value. Null empties the rack and resets MountPosition, and an
        /// unchanged name does nothing. Otherwise the host is mounted at the rack's first vacant
        /// position, and a rack name not yet known is added to DB.RackDL first.
        /// </summary>
        private void SetRack(string value)
        {
            // Localから呼ばれた場合はどんな値でも保存する
            if (SVM.IsInternalDoing)
            {
                _Rack = value;
                return;
            }

            if (value.Null())
            {
                _Rack = "";
                this.MountPosition = "";
                return;
            }

            // 値が変わらない時は特に処理しない
            if (_Rack == value)
            {
                return;
            }

            // すでに存在するRackだった場合もう登録しなくていい。
            if (DB.RackDL.Any(c => c.RackName == value))
            {
                // _MP is set to the vacant position plus ceil(UnitSize)-1, so the host's lowest
                // unit lands on the vacant one, clamped to UnitCnt. Example: vacant 5 and UnitSize
                // 2 give 6; with UnitCnt 5 it becomes 5. The field is written directly, skipping
                // SetMP's check.
                var tgt = DB.RackDL.First(c => c.RackName == value);

                // ラックサイズから大きい方を選ぶ。(大きすぎるせいで－－になるのを防止するが、欠損してしまう）
                if (tgt.VacanRackPosition + (int)Math.Ceiling(this.UnitSize) - 1 <= tgt.UnitCnt)
                {
                    _MP = tgt.VacanRackPosition + (int)Math.Ceiling(this.UnitSize) - 1;
                }
                else
                {
                    _MP = tgt.UnitCnt;
                }

                _Rack = value;
                return;
            }
            // 存在していないラック番だった場合、Rack情報に登録する。
            var rack = new ItemsRack() { RackName = value };
            
            // The rack list is sorted again after the new rack is added.
            DB.RackDL.Add(rack);
            DB.RackDL.NormalSort();
            // A new rack gets the same position formula without the UnitCnt clamp.
            _MP = rack.VacanRackPosition + (int)Math.Ceiling(this.UnitSize) - 1;
            _Rack = value;
        }

        /// <summary>
        /// Place name of the rack named in Rack, or empty when there is no rack name or no matching
        /// rack.
        /// </summary>
        private string GetPlace()
        {
            if (Rack.Null())
            {
                return "";
            }
            var tgt = DB.RackDL.FirstOrDefault(c => c.RackName == this.Rack);
            if (tgt == null)
            {
                return "";
            }
            return tgt.PlaceName;
        }

        /// <summary>
        /// Internal work stores any value. Otherwise the host needs a known rack, and the value is
        /// kept only when the lowest covered unit is at least 1 and the value is at most UnitCnt.
        /// Example: UnitSize 2 with UnitCnt 42 accepts 2..42 and ignores 1 and 43.
        /// </summary>
        private void SetMP(int value)
        {
            if (SVM.IsInternalDoing)
            {
                _MP = value;
                return;
            }
            if (Rack.Null())
            {
                return;
            }

            var tgt = DB.RackDL.FirstOrDefault(c => c.RackName == this.Rack);
            if (tgt == null)
            {
                return;
            }

            if (0 < value - Math.Ceiling((double)this.UnitSize) + 1 && value <= tgt.UnitCnt)
            {
                _MP = value;
            }

        }
        /// <summary>
        /// Unlike SetMP, out-of-range values are clamped rather than ignored. Example: UnitSize 2
        /// and value 1 give 0, so PreMP becomes 2; a value above UnitCnt becomes UnitCnt. There is
        /// no internal-work shortcut here.
        /// </summary>
        private void SetPreMP(int value)
        {
            if (Rack.Null())
            {
                return;
            }

            var tgt = DB.RackDL.FirstOrDefault(c => c.RackName == this.Rack);
            if (tgt == null)
            {
                return;
            }

            if (value - Math.Ceiling((double)this.UnitSize) + 1 <= 0)
            {
                _PreMP = Convert.ToInt32(Math.Ceiling((double)this.UnitSize));
                return;
            }
            else if (tgt.UnitCnt < value)
            {
                _PreMP = tgt.UnitCnt;
                return;
            }
            _PreMP = value;


        }
        /// <summary>
        /// Empty when unplaced (MP below 0) or when no rack name is set.
        /// </summary>
        private string GetMountPosition()
        {
            if (this.MP < 0 || Rack.Null())
            {
                return "";
            }
            return MP.ToString();
        }
        /// <summary>
        /// Writing 1 moves the host into SVM.SelectedRack through the Rack setter, with its
        /// placement rules. Writing anything else takes the host out, but only if it is in that
        /// rack. Nothing changes while no rack is selected.
        /// </summary>
        private void SetCheckIsDisplayRack(Int32 value)
        {
            if (value == 1)
            {
                if (Rack != SVM.SelectedRack && SVM.SelectedRack.NotNull())
                {
                    Rack = SVM.SelectedRack;
                }
            }
            else
            {
                if (Rack == SVM.SelectedRack && SVM.SelectedRack.NotNull())
                {
                    Rack = "";
                }
            }
        }
        /// <summary>
        /// 1 when Rack equals the selected rack, which the rack hit tests use to decide whether the
        /// host is shown.
        /// </summary>
        private Int32 GetCheckIsDisplayRack()
        {
            if (Rack == SVM.SelectedRack)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// True only when the device name matches a record in DB.DeviceDL and that record's
        /// IsValidConf is set.
        /// </summary>
        private bool GetIsValidConfig()
        {
            if (Device.Null())
            {
                return false;
            }
            if (DB.DeviceDL.Any(c => c.DeviceName == this.Device) == false)
            {
                // 何もわからない。
                return false;
            }
            var tgt = DB.DeviceDL.First(c => c.DeviceName == this.Device);
            return tgt.IsValidConf;
        }
        /// <summary>
        /// Column x-offset inside the rack. Example: RackWidth 300, RackCnt 3 and RackIndex 2 give
        /// Left + 200; index -1 gives the left edge.
        /// </summary>
        private float GetrLeft()
        {
            if (this.RackIndex == -1)
            {
                return SVM.RackRect.Left;
            }
            return SVM.RackRect.Left + SVM.RackWidth / this.RackCnt * RackIndex;
        }
        /// <summary>
        /// Looks up the record again only when the cache is null or names a different device;
        /// returns null when no record matches.
        /// </summary>
        private ItemsDevice GetDeviceCS()
        {
            if (_DeviceCS == null || _DeviceCS.DeviceName != this.Device)
            {
                _DeviceCS = DB.DeviceDL.FirstOrDefault(c => c.DeviceName == this.Device);
            }
            return _DeviceCS;
        }
        /// <summary>
        /// Without a device record, only values from 1 to ItemsRack.MAX_UNITS are kept. With one,
        /// the value goes to the shared record without that range check.
        /// </summary>
        private void SetUnitSize(float value)
        {
            if (this.DeviceCS == null)
            {
                if (1 <= value && value <= ItemsRack.MAX_UNITS)
                {
                    _UnitSize = value;
                }
            }
            else
            {
                this.DeviceCS.UnitSize = value;
            }
        }
        /// <summary>
        /// The device record's size takes priority over the host's own field.
        /// </summary>
        private float GetUnitSize()
        {
            if (this.DeviceCS == null)
            {
                return _UnitSize;
            }
            return this.DeviceCS.UnitSize;
        }
        /// <summary>
        /// Proposed size accepted only from 1 to ItemsRack.MAX_UNITS; other values are ignored.
        /// </summary>
        private void SetPreUnitSize(float value)
        {
            if (1 <= value && value <= ItemsRack.MAX_UNITS)
            {
                _PreUnitSize = value;
            }
        }

        /// <summary>
        /// While the host is caught, dragged or multi-selected, the live drag position moveX/moveY
        /// is returned. Otherwise the Pre grid coordinates are used with the normal object size,
        /// even for Small corners.
        /// </summary>
        private float GetPreLeft()
        {
            if (Catched || Dragging || MultiSelected)
            {
                return moveX;
            }
            return SVM.PhyCB.W / (SVM.PhyCB.Size + 1) * this.PreX - SVM.PhyCB.ObjW / 2f;
        }
        private float GetPreTop()
        {
            if (Catched || Dragging || MultiSelected)
            {
                return moveY;
            }
            return SVM.PhyCB.H / (SVM.PhyCB.Size + 1) * this.PreY - SVM.PhyCB.ObjH / 2f;
        }
        private float GetSiPreLeft()
        {
            if (Catched || Dragging || MultiSelected)
            {
                return moveX;
            }
            return SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1) * this.PreSiX - SVM.SiPhyCB.ObjW / 2f;
        }
        private float GetSiPreTop()
        {
            if (Catched || Dragging || MultiSelected)
            {
                return moveY;
            }
            return SVM.SiPhyCB.H / (SVM.SiPhyCB.Size + 1) * this.PreSiY - SVM.SiPhyCB.ObjH / 2f;
        }

        /// <summary>
        /// Empty when the number is below 1 or the type cannot be summarized, so SummarizeKey ends
        /// with "_" for such hosts.
        /// </summary>
        private string GetSummarizeID()
        {
            if (this._SummarizeID < 1 || cfg.GetCanSummarize(this.ObjType) == false)
            {
                return "";
            }
            return this._SummarizeID.ToString();
        }

        /// <summary>
        /// Ignored for types that cannot be summarized; text that does not parse gives -1, which
        /// GetSummarizeID then reports as empty.
        /// </summary>
        private void SetSummarizeID(string value)
        {
            if(cfg.GetCanSummarize(this.ObjType) == false)
            {
                return ;
            }
            _SummarizeID = value.ParseEx(-1);
        }

        /// <summary>
        /// Comma-joined distinct LI values of every line touching this host, as either source or
        /// destination.
        /// </summary>
        private string GetUsedEnvironment()
        {
            var result = DB.PortDL.Where(c => c.SrcHostCS == this || c.DstHostCS == this).Select(c => c.LI).Distinct();
            return string.Join(",",result);
        }

        /// <summary>
        /// Comma-joined distinct LI values of IP entries whose owner object is one of this host's
        /// VRFs; reading VRFs here may create a default VRF.
        /// </summary>
        private string GetUsedVrfEnvironment()
        {
            if(VRFs.Null())
            {
                return "";
            }
            var result = DB.IPDL.Where(c => VRFs.Contains(c.ObjectCS)).Select(c => c.LI).Distinct();
            return string.Join(",", result);
        }
        #endregion

        /// <summary>
        /// Routing belongs elsewhere: a plain host never reports a routing entry, and AddRouting
        /// and DeleteRouting do nothing.
        /// </summary>
        public override bool HasRouting(int routingID)
        {
            return false;
        }
        public override void DeleteRouting(int routingID)
        {
            // N/A
        }
        public override void AddRouting(int routingID)
        {
            // N/A
        }
    }
}
