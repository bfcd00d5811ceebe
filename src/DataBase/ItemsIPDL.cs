/*
 * Models one IP-level line on the topology diagram. The line joins a VRF object, ObjectCS, found
 * in VRFDL by ObjectID, to a segment, SegmentCS, found in SegDL by SegmentID, and carries the v4
 * and v6 addresses, VIPs, the SVI and the routing IDs for that link. Most display properties are
 * read through to those two referenced items, so changing them changes every row that shares them.
 * Geometry is computed twice, for the main canvas and for the Si-prefixed canvas, and lazily
 * cached in fields that use -1 as "not yet computed". A position code is chosen first, then
 * sibling ordering, then coordinates, then bounds; SetInitialize, SetSiInitialize and DoInitialize
 * reset and refill those caches in that order. Address setters swap the value with whichever other
 * row in UI.MDB.DB.IPDL already holds it, except while UI.SVM.IsInternalDoing, when they only
 * store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Text;
using NetworkDesignAutomation.Extensions;
using System.Xml.Serialization;
using NetworkDesignAutomation.Common;
using CommonClass;

namespace NetworkDesignAutomation.DataBase
{
    /// <summary>
    /// XmlSerializer needs the XmlInclude for ItemsSummarizedIPDL so that rows of that derived type
    /// inside an ItemsIPDL-typed collection serialize with their real type; GetIsValidIP also
    /// treats that subtype as valid without parsing any address.
    /// </summary>
    [Serializable()]

    //XmlIncludeを付ける場合はWorkDB.cs内にある自動生成コードのnew XmlSerializer(typeof(ResultBase[]), new Type[] { に、覚えておきたいコードが書かれてある
    [XmlInclude(typeof(ItemsSummarizedIPDL))]
    public class ItemsIPDL : BsItemsLine
    {
        #region "Properties"

        /// <summary>
        /// The initializer runs on every construction, including the parameterless construction
        /// done by XmlSerializer, which then overwrites ID with the saved value.
        /// </summary>
        public override int ID { get; set; } = CDF.GetUniqueIPID();

        /// <summary>
        /// Defaults to the currently selected large-item ID. IsEnabled and GetIsSiEnabled hide any
        /// row whose LiID differs from the configured one, and GetCheckObjects reports such rows as
        /// fine without looking up their references.
        /// </summary>
        public int LiID { get; set; } = Property.cfg.data.LiID;

        /// <summary>セグメントのID</summary>
        public int SegmentID { get; set; }

        /// <summary>VRFのID</summary>
        public int ObjectID { get; set; }

        /// <summary>VRF名
        private string _VRFname = "";

        /// <summary>ホスト名
        private string _HostName = "";

        /// <summary>セグメントのクラス</summary>
        private ItemsSegDL _SegmentCS;

        /// <summary>セグメントのクラス（シリアライズされない）</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public ItemsSegDL SegmentCS
        {
            // Resolved through GetSegmentCS, which looks the segment up by SegmentID once and then
            // reuses the reference; it yields null while UI.SVM.IsInternalDoing is set or when no
            // segment has that ID.
            get { return GetSegmentCS(); }
        }

        //RoutingIDsはシリアライズしない
        /// <summary>ルーティングのクラス群</summary>
        [IgnoreDiff]
        public List<int> RoutingIDs { get; set; } = new List<int>();

        /// <summary>リストボックス内のクラス</summary>
        private ItemsVRF _ObjectCS;

        /// <summary>リストボックス内のクラス（シリアライズされない）</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public ItemsVRF ObjectCS
        {
            // Resolved through GetObjectCS by ObjectID against VRFDL, cached after the first
            // successful lookup, and null while UI.SVM.IsInternalDoing is set.
            get { return GetObjectCS(); }
        }

        /// <summary>SVI名</summary>
        private string _SVI;

        /// <summary>SVI名（SegmentCSがあるときは参照先クラスのVlanをvで挟んで表示した結果を返す）</summary>
        public string SVI
        {
            // A stored SVI name wins. When none is stored, the name is built from the segment's
            // VLAN, so a segment with Vlan "100" reads back as "v100".
            get { return GetSVI(); }
            // Numeric values such as "v100" or "100" are pushed into the shared segment's Vlan
            // instead of being stored here; see SetSVI.
            set { SetSVI(value); }
        }

        /// <summary>ポート番号</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public int PortNum
        {
            // Derived from SVI on every read, so it changes as soon as the SVI or the segment's
            // VLAN changes; nothing is stored.
            get { return COM.GetPortNum(SVI); }
        }

        /// <summary>ポート番号（文字列表示）</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string PortStr
        {
            get { return COM.GetPortStr(SVI); }
        }

        /// <summary>v4IPアドレス</summary>
        private string _IPAddress;

        /// <summary>IPアドレス</summary>
        public string IPAddress
        {
            // Reading hides the stored v4 address while the segment has no v4 definition. Writing
            // runs validation and may swap the address with another row; see SetIP.
            get { return GetIPAddress(); }
            set { SetIP(value); }
        }
        
        /// <summary>
        /// Backing store for v6IPAddress, written directly by other rows' Setv6IP and Setv6VIP when
        /// they swap addresses with this one.
        /// </summary>
        private string _v6IPAddress;

        /// <summary>IPアドレス</summary>
        public string v6IPAddress
        {
            // Reading hides the stored value while the segment lacks a v6 definition. Writing
            // validates against the v6 segment and swaps with any other row already holding the
            // address.
            get { return Getv6IPAddress(); }
            set { Setv6IP(value); }
        }

        /// <summary>負荷分散IP</summary>
        private string _VIP;

        /// <summary>負荷分散IP</summary>
        public string VIP
        {
            // Writing validates the VIP against the v4 segment. If another row already uses the
            // value as its address, that row is given a replacement address; see SetVIP.
            get { return GetVIP(); }
            set { SetVIP(value); }
        }

        /// <summary>
        /// Backing store for v6VIP, also rewritten by other rows' Setv6IP when a v6 address it
        /// collides with is swapped.
        /// </summary>
        private string _v6VIP;

        /// <summary>IPアドレス</summary>
        public string v6VIP
        {
            get { return Getv6VIP(); }
            set { Setv6VIP(value); }
        }
        
        /// <summary>
        /// Joins the v4 and v6 VIPs with a CRLF when both are present; otherwise it returns
        /// whichever one is set.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string VipText
        {
            get { return GetVipText(); }
        }

        /// <summary>
        /// 大項目名（保存時はリストボックスの表示内容ではなく大項目IDのみを保存する）
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string LI
        {
            // Only LiID is persisted. The display name is looked up from it on each read, so
            // renaming a large item changes this text without touching the row.
            get { return COM.GetLargeItem(LiID); }
        }

        /// <summary>
        /// VRF名（SegmentCSがあるときは参照先クラスのVRF名を返す）
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string VRF
        {
            // Read-only VRF name taken straight from the referenced VRF object; it is empty when
            // no object is resolved.
            get { return ObjectCS?.VrfName ?? ""; }
        }

        /// <summary>
        /// VRF名
        /// </summary>
        [XmlIgnore]
        public string VRFname
        {
            // Unlike VRF, this maps the default VRF name to an empty string for display. Before an
            // object is resolved, it holds the typed name that SetObjectCS later uses to find or
            // create the VRF.
            get { return GetVRFname(); }
            set { SetVRFname(value); }
        }

        /// <summary>VRF備考識別名</summary>
        [XmlIgnore]
        public string VrfFree 
        {
            // Writes land on the shared VRF object, so every row on that VRF sees the change. When
            // no object is resolved, the written value is discarded.
            get { return ObjectCS?.VrfFreeName ?? ""; }
            set { SetVrfFree(value); }
        }

        /// <summary>
        /// ホスト名（ObjectCSがあるときは参照先クラスのHOST名を返す）
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string HostName
        {
            // Reads and writes go to the VRF object when one is resolved. Otherwise they use the
            // locally held name, which SetObjectCS uses to find the host.
            get { return GetHostName(); }
            set { SetHostName(value); }
        }

        /// <summary>機器備考識別名</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string FreeName
        {
            // Like VrfFree, the value lives on the VRF object and is dropped when no object is
            // resolved.
            get { return ObjectCS?.FreeName ?? ""; }
            set { SetFreeName(value); }
        }

        /// <summary>セグメントアドレス＆長さ</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string Subnet
        {
            // Unlike the other segment read-throughs there is no fallback here, so the value is
            // null when no segment is resolved.
            get { return SegmentCS?.Subnet; }
        }

        /// <summary>
        /// ホスト名_SVI名
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string HostSVI
        {
            // Example: host "R1", VRF "blue" and SVI "v10" give "R1_blue_v10". With the default
            // VRF the VRF part is omitted, giving "R1_v10".
            get { return HostVR + "_" + SVI; }
        }

        /// <summary>
        /// ネットワークアドレス
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string NetAddress
        {
            // Empty string when no segment is resolved, so string building in NetAndPrefix does
            // not meet a null.
            get { return SegmentCS?.NetAddress ?? ""; }
        }
        
        /// <summary>
        /// v6ネットワークアドレス
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string v6NetAddress
        {
            get { return SegmentCS?.v6NetAddress ?? ""; }
        }
        
        /// <summary>
        /// セグメント備考
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string NetDescription
        {
            get { return SegmentCS?.Description ?? ""; }
        }

        /// <summary>ネットワークアドレス＆長さ文字列</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string NetAndPrefix
        {
            get { return NetAddress + "/" + Prefix; }
        }

        /// <summary>ネットワークアドレス＆長さ文字列</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string v6NetAndPrefix
        {
            get { return v6NetAddress + "/" + v6Prefix; }
        }

        /// <summary>サブネット長</summary>
        private string _Prefix="";
        /// <summary>
        /// The getter reads the segment's Len, but the setter fills _Prefix. SetSegmentCS uses that
        /// stored prefix, together with the stored address, to find which segment this row belongs
        /// to when it is built on its own.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string Prefix
        {
            get { return SegmentCS?.Len; }
            set { _Prefix = value; }
        }
        
        private string _v6Prefix="";
        /// <summary>
        /// Same split as Prefix: reads come from the segment's v6Len, while writes feed
        /// Setv6SegmentCS's lookup of a segment by v6 address and prefix.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string v6Prefix
        {
            get { return SegmentCS?.v6Len; }
            set { _v6Prefix = value; }
        }

        /// <summary>ＩＰ＋サブネット長</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string HostIP
        {
            // Combined from IPAddress and Prefix on every read. It feeds HostIpText, which is
            // drawn as the label on the Si canvas and used to size its font.
            get { return COM.MakeHostIP(IPAddress, Prefix); }
        }

        /// <summary>ＩＰ＋サブネット長</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string v6HostIP
        {
            get { return COM.Makev6HostIP(v6IPAddress, v6Prefix); }
        }
        
        /// <summary>IPアドレス＋サブネット長（出力文字列）</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string HostIpText
        {
            // Text drawn next to the line on the Si canvas, and also the string measured by
            // GetActualIpSize to place that label.
            get { return GetHostIpText(); }
        }

        /// <summary>ＴＣＩＰ＋サブネット長</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string VIPIP
        {
            // The VIP reuses the row's v4 prefix, since a VIP is taken from the same segment as
            // the address.
            get { return COM.MakeHostIP(VIP, Prefix); }
        }

        /// <summary>ＩＰ＋サブネット長</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string v6VIPIP
        {
            get { return COM.Makev6HostIP(v6VIP, v6Prefix); }
        }

        /// <summary>TCIPアドレス＋サブネット長（出力文字列）</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string VipIpText
        {
            get { return GetVipIpText(); }
        }

        /// <summary>
        /// ホスト名_VRF名が出力される
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public string HostVR
        {
            get
            {
                // VRF is empty when no object is resolved, and in that case only the host name is
                // returned.
                if (VRF.NotNull() && VRF != Common.GLN.DEFAULT_VRF)
                {
                    return HostName + "_" + VRF;
                }
                else
                {
                    return HostName;
                }
            }
        }

        /// <summary>LineのWeight</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override int Weight
        {
            // Every IP line uses the shared default weight and colour. DrawRouting overrides both
            // with the routing's own colour and weight.
            get { return SVD.DEFAULT_WEIGHT; }
        }

        /// <summary>Lineの色</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override Color LineColor
        {
            get { return SVD.DEFAULT_LINE_COLOR; }
        }

        /// <summary>IsEnabled を取得</summary>
        [XmlIgnore]
        public override bool IsEnabled
        {
            // All five conditions must hold: the current large item, not summarized, not
            // suppressed from the diagram, and both ends visible. GetBeginOrder and GetEndOrder
            // use this to decide which sibling lines share an edge.
            get { return this.LiID == Property.cfg.data.LiID && !this.IsSummarized && this.IsNotDisplayDiagram == 0 && this.SegmentCS.IsVisible && this.ObjectCS.IsVisible; }
        }

        /// <summary>IsSiEnabled を取得</summary>
        [XmlIgnore]
        public override bool IsSiEnabled
        {
            // Unlike IsEnabled, the Si check ignores IsSummarized and tests the Si visibility
            // flags of the object and segment.
            get { return GetIsSiEnabled(); }
        }

        /// <summary>Beginとの関連からValueを計算する</summary>
        /// <summary>X位置の始点</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override float bX
        {
            // Each coordinate getter computes once and caches the result in a field initialized to
            // -1. SetInitialize and SetInitializeCanvas clear these caches so the next read
            // recomputes from the current layout.
            get { return GetbX(); }
        }
        /// <summary>
        /// Si-prefixed members repeat the geometry for the second canvas. They use the referenced
        /// items' Si coordinates and are reset only by SetSiInitialize.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override float SibX
        {
            get { return GetSibX(); }
        }


        /// <summary>X位置の終点</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override float eX
        {
            get { return GeteX(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public override float SieX
        {
            get { return GetSieX(); }
        }


        /// <summary>Y位置の始点</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override float bY
        {
            get { return GetbY(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public override float SibY
        {
            get { return GetSibY(); }
        }


        /// <summary>Y位置の終点</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override float eY
        {
            get { return GeteY(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public override float SieY
        {
            get { return GetSieY(); }
        }


        /// <summary>最小Left</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override float Left
        {
            get { return GetLeft(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public override float SiLeft
        {
            get { return GetSiLeft(); }
        }


        /// <summary>最大Left</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override float Right
        {
            get { return GetRight(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public override float SiRight
        {
            get { return GetSiRight(); }
        }


        /// <summary>最小Top</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override float Top
        {
            get { return GetTop(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public override float SiTop
        {
            get { return GetSiTop(); }
        }


        /// <summary>最大Top</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override float Under
        {
            get { return GetUnder(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public override float SiUnder
        {
            get { return GetSiUnder(); }
        }


        /// <summary>始点側の接続先</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public int BeginPosition
        {
            // Side code where the line leaves the VRF object. 0 to 3 are the top, bottom, left and
            // right edges, 10 to 13 are the same edges of the inner rectangle, and 20 to 23 are
            // edge points offset by half the shared object size; all are chosen in GetPosition.
            get { return GetPosition(1); }
        }
        /// <summary>終点側の接続先</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public int EndPosition
        {
            // Side code where the line meets the segment. 0 and 1 sit at the segment's vertical
            // middle, spread across its width; 2 and 3 spread along its height, or, for any other
            // code, take its horizontal middle.
            get { return GetPosition(2); }
        }
		
        [XmlIgnore]
        [IgnoreDiff]
        public int SiBeginPosition
        {
            // The Si pair is computed together by GetSiPosition and cached until SetSiInitialize
            // clears both fields.
            get { return GetSiPosition(1); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public int SiEndPosition
        {
            get { return GetSiPosition(2); }
        }

        [XmlIgnore]
        [IgnoreDiff]
        public override string LineType
        {
            // IP lines have no line type or speed. These overrides return empty and ignore writes,
            // so reflection-based copying or UI binding through the base class has no effect on
            // them.
            get { return ""; }
            set { }
        }

        [XmlIgnore]
        [IgnoreDiff]
        public override string LineType1
        {
            get { return ""; }
            set { }
        }

        [XmlIgnore]
        [IgnoreDiff]
        public override string LineType2
        {
            get { return ""; }
            set { }
        }

        [XmlIgnore]
        [IgnoreDiff]
        public override string Speed
        {
            get { return ""; }
            set { }
        }

        /// <summary>
        /// Persisted flag. When true, IsEnabled is false, so the row is not drawn on the main
        /// canvas and is left out of sibling ordering there.
        /// </summary>
        public override bool IsSummarized { get; set; } ///<summary>表示を抑制するならTrue</summary>

        [XmlIgnore]
        [IgnoreDiff]
        public override string HintText
        {
            get { return GetHintText(); }
        }

        /// <summary>
        /// Any non-zero value hides the row on both canvases through IsEnabled and GetIsSiEnabled.
        /// </summary>
        public int IsNotDisplayDiagram { get; set; } ///<summary>トポロジー図に表示を抑制するならTrue</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public float IpLeft
        {
            // Top-left corner of the IP label on the Si canvas. It is shifted back by the measured
            // text size when the line runs right-to-left or bottom-to-top; see GetIpLeft.
            get { return GetIpLeft(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public float IpTop
        {
            get { return GetIpTop(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public float IpWidth
        {
            // Box used to size the label font: a share of the line's span, or of the object's size
            // when the line is vertical or horizontal; see GetIpWidth.
            get { return GetIpWidth(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public float IpHeight
        {
            get { return GetIpHeight(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public float IpFontSize
        {
            // Computed once from HostIpText and the label box, then reused by drawing and by text
            // measurement until SetSiInitialize clears it.
            get { return GetIpFontSize(); }
        }
        /// <summary>終点論理IF名称を表\示するならTrueを返す</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsShownVIP { get; set; }


        /// <summary>
        /// 1-based rank of this line among enabled siblings sharing the same side of the same VRF
        /// or segment. It spreads parallel lines instead of stacking them.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public int SiBeginOrder
        {
            get { return GetSiBeginOrder(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public int BeginOrder
        {
            get { return GetBeginOrder(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public int SiEndOrder
        {
            get { return GetSiEndOrder(); }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public int EndOrder
        {
            get { return GetEndOrder(); }
        }
		
		

        [XmlIgnore]
        [IgnoreDiff]
        public bool IsValidIP
        {
            // True when at least one of the v4 or v6 address/prefix pairs parses, and always true
            // for summarized rows.
            get { return GetIsValidIP(); }
        }


        [XmlIgnore]
        [IgnoreDiff]
        public bool CheckObjects
        {
            // True when the row belongs to another large item, or when both referenced items exist
            // and are visible.
            get { return GetCheckObjects(); }
        }


        /// <summary>実際の幅をいれておくと出力時に余分な描画時間がカットされ少し高速になる</summary>
        private float _ActualIpWidth = -1.0f;
        /// <summary>実際の高さをいれておくと出力時に余分な描画時間がカットされ少し高速になる</summary>
        private float _ActualIpHeight = -1.0f;

        /// <summary>
        /// -1 marks "not computed". The coordinate getters test for any negative value, while the
        /// bound getters test for exactly -1.
        /// </summary>
        private float _bX = -1f;
        private float _SibX = -1f;
        private float _eX = -1f;
        private float _SieX = -1f;
        private float _bY = -1f;
        private float _SibY = -1f;
        private float _eY = -1f;
        private float _SieY = -1f;
        private float _left = -1f;
        private float _Sileft = -1f;
        private float _right = -1f;
        private float _Siright = -1f;
        private float _top = -1f;
        private float _Sitop = -1f;
        private float _under = -1f;
        private float _Siunder = -1f;
        /// <summary>
        /// Position codes are computed in pairs, so a cache counts as filled only when both its
        /// begin and end fields are set.
        /// </summary>
        private int _BeginPosition = -1;
        private int _EndPosition = -1;
        private int _SiBeginPosition = -1;
        private int _SiEndPosition = -1;
        /// <summary>
        /// Label box and font size for the Si canvas, cleared together by SetSiInitialize.
        /// </summary>
        private float _IpWidth = -1f;
        private float _IpHeight = -1f;
        private float _IpFontSize = -1f;
        /// <summary>
        /// Rank caches, normally filled for a whole sibling group at once by whichever sibling
        /// first asks; see GetBeginOrder.
        /// </summary>
        private int _SiBeginOrder = -1;
        private int _BeginOrder = -1;
        private int _SiEndOrder = -1;
        private int _EndOrder = -1;


        /// <summary>
        /// iPDLのシリアライズ用に入れておきます
        /// </summary>
        [XmlIgnore]
        public string RoutingStr
        {
            // Protocol and AD of each routing, one per line. Reading it also prunes RoutingIDs;
            // see GetRoutingStr.
            get { return GetRoutingStr(); }
        }



        /// <summary>
        /// このIPDLでVLAN失敗の原因候補を現在のバッファから調査していいかどうかを返す
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public bool CanCheckVlan
        {
            get
            {
                // True only when the row is not at Filter 2, is either an updated normal row or
                // flagged NoVlan, and its SVI is exactly "v" followed by digits. For example "v20"
                // qualifies, while "20" or an interface name does not.
                if (this.Filter != 2 
                    && ((this.Update == 1 && this.Flag == TF.Normal) || 
                        this.Flag == TF.NoVlan) && 
                        Regex.IsMatch(this.SVI, @"^v\d+$"))
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>トポロジー図で矢視用にLine表記が必要な場合</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override string UshapeConnectID
        {
            // Computed on every read by comparing with another line on the same segment; writes
            // are ignored. GetPosition uses it to choose between the two entry sides for U-shaped
            // objects.
            get { return GetUshapeConnectID(); }
            set { }
        }

        /// <summary>トポロジー図で矢視用にLine表記が必要な場合</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public override string SiUshapeConnectID
        {
            get { return GetSiUshapeConnectID(); }
            set { }
        }

        /// <summary>IPアドレス文字列の実際の幅</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public float ActualIpWidth
        {
            // The measured pixel size of HostIpText in the label font. Width and height are
            // measured and cached together; see GetActualIpSize.
            get { return GetActualIpSize(1); }
        }

        /// <summary>IPアドレス文字列の実際の高さ</summary>
        [XmlIgnore]
        [IgnoreDiff]
        public float ActualIpHeight
        {
            get { return GetActualIpSize(2); }
        }

        #endregion

        #region "Events"

        #endregion

        #region "Methods"

        /// <summary>フォーカス該当か否か（縦版は四角にrevolutionをかけて判定する）</summary>
        ///<param name="x">X軸</param>
        /// <param name="y">Y軸</param>
        /// <returns></returns>
        public bool SiJudgeIsFocus(int x, int y)
        {
            // The shared tolerance lets a click within a few pixels of the Si line count as a hit;
            // the test itself is in the base class.
            int NOISE = SVD.DEFAULT_NOISE;
            return SiCommonJudgeIsForcus(x, y, NOISE);
        }

        /// <summary>フォーカス該当か否か（縦版は四角にrevolutionをかけて判定する）</summary>
        ///<param name="x">X軸</param>
        /// <param name="y">Y軸</param>
        /// <returns></returns>
        public bool JudgeIsFocus(int x, int y)
        {
            // Same hit test on the main canvas geometry, with the same tolerance.
            int NOISE = SVD.DEFAULT_NOISE;
            return CommonJudgeIsForcus(x, y, NOISE);
        }



        /// <summary>レクトによって選択するか否か</summary>
        ///<param name="x1"></param>
        /// <param name="x2"></param>
        /// <param name="y1"></param>
        /// <param name="y2"></param>
        /// <returns></returns>
        public bool JudgeSquareSelect(int x1, int x2, int y1, int y2)
        {
            // Rubber-band selection on the main canvas is delegated to the base class using this
            // line's main-canvas bounds.
            return CommonJudgeIsSelectWithSquare(x1, x2, y1, y2);
        }
        /// <summary>レクトによって選択するか否か</summary>
        ///<param name="x1"></param>
        /// <param name="x2"></param>
        /// <param name="y1"></param>
        /// <param name="y2"></param>
        /// <returns></returns>
        public bool SiJudgeSquareSelect(int x1, int x2, int y1, int y2)
        {
            // Si-canvas variant of the rectangle selection, delegated to the base class.
            return CommonJudgeIsSiSelectWithSquare(x1, x2, y1, y2);
        }




        /// <summary>描画する</summary>
        ///<param name="grap">グラフィックス</param>
        public void Draw(Graphics grap)
        {
            // A null Graphics is rejected before any geometry is computed, because the coordinate
            // getters would otherwise run their lazy layout for nothing.
            if (grap == null)
            {
                throw new ArgumentNullException();
            }

            // State 0 picks the main-diagram pen from DefinePen. The VLAN canvas passes 2 and the
            // Si canvas passes 1.
            DrawCommon(grap, 0);
        }
        /// <summary>Routingを描画する</summary>
        ///<param name="grap">グラフィックス</param>
        public void DrawRouting(Graphics grap)
        {
            if (grap == null)
            {
                throw new ArgumentNullException();
            }
            //IPDLが繋がるLimCSが出力対象外だったら出力しない
            if (this.ObjectCS.IsPredict || this.SegmentCS.IsPredict)
            {
                return;
            }
            //IPDLが繋がるLIMCSが表示対象外だったら出力しない
            if (!this.ObjectCS.IsVisible || !this.SegmentCS.IsVisible)
            {
                return;
            }

            // Rows without routing IDs draw nothing here; only the normal line from Draw appears.
            if (RoutingIDs.Null())
            {
                return;
            }

            //ルーティング表示状態のルーティングを取得
            var TempCS = UI.MDB.DB.RoutingDL.FirstOrDefault(c => c.IsDisplay && RoutingIDs.Contains(c.ID));
            // Only the first routing in RoutingDL order that is both displayed and listed on this
            // row is drawn, so one colour shows even when several routings are displayed. When
            // none is displayed, nothing is drawn.
            if (TempCS == null)
            {
                return;
            }

            //ルーティングの色でペンを作りなおす
            Pen linepen = new Pen(Color.FromArgb(TempCS.colorInt), GLN.ROUTING_WEIGHT);
            // The routing overlay reuses the same cached endpoints as the normal line, so it sits
            // exactly on top of it. The pen is disposed right after the call.
            grap.DrawLine(linepen, this.bX, this.bY, this.eX, this.eY);

            linepen.Dispose();
        }

        /// <summary>
        /// VLANキャンバスで描画する
        /// </summary>
        /// <param name="grap"></param>
        public void DrawInVlanCanvas(Graphics grap)
        {
            if (grap == null)
            {
                throw new ArgumentNullException();
            }
            // Same line as Draw but with pen state 2, so the VLAN canvas can style it differently.
            DrawCommon(grap, 2);
        }

        /// <summary>描画する</summary>
        ///<param name="grap">グラフィックス</param>
        public void SiDraw(Graphics grap)
        {
            if (grap == null)
            {
                throw new ArgumentNullException();
            }
            // Draws the Si line and, unlike the main canvas, the IP label beside it; see
            // SiDrawCommon.
            SiDrawCommon(grap, 1);
        }

        /// <summary>Routingを描画する</summary>
        ///<param name="grap">グラフィックス</param>
        public void SiDrawRouting(Graphics grap)
        {
            if (grap == null)
            {
                throw new ArgumentNullException();
            }
            //IPDLが繋がるLIMCSが出力対象外だったら出力しない
            if (this.ObjectCS.IsSiPredict || this.SegmentCS.IsSiPredict)
            {
                return;
            }
            //IPDLが繋がるLIMCSが表示対象外だったら出力しない
            if (!this.ObjectCS.IsSiVisible || !this.SegmentCS.IsSiVisible)
            {
                return;
            }

            //ルーティング表示状態のルーティングを取得
            var TempCS = UI.MDB.DB.RoutingDL.FirstOrDefault(c => c.IsDisplay && RoutingIDs.Contains(c.ID));
            // As in DrawRouting, only the first displayed routing in RoutingDL order that this row
            // lists is drawn.
            if (TempCS == null)
            {
                return;
            }

            //ルーティングの色でペンを作りなおす
            Pen linepen = new Pen(Color.FromArgb(TempCS.colorInt), GLN.ROUTING_WEIGHT);
            // The Si overlay uses the Si endpoints and, unlike SiDraw, draws no IP label.
            grap.DrawLine(linepen, this.SibX, this.SibY, this.SieX, this.SieY);

            linepen.Dispose();
        }

        /// <summary>
        /// サイトレイアウト用で描画する
        /// </summary>
        /// <param name="grap"></param>
        public void SiDrawInVlanCanvas(Graphics grap)
        {
            if (grap == null)
            {
                throw new ArgumentNullException();
            }
            // Uses pen state 2 but still goes through SiDrawCommon, so the IP label is drawn here
            // as well.
            SiDrawCommon(grap, 2);
        }

        /// <summary>単独でIPDLの要素を作成した時に使う</summary>
        public void SetClass()
        {
            // Resolves the object first, then the segment from the v4 address, then from the v6
            // address. The v6 lookup does nothing once the v4 one has found a segment, because it
            // first checks whether SegmentCS is already set.
            this.SetObjectCS();
            this.SetSegmentCS();
            this.Setv6SegmentCS();
        }

        /// <summary>IPDLをインクルードした時のみに使う、配置の起点が不明</summary>
        public override void SetInitialize()
        {
            // Clears all main-canvas caches, including the position codes and ranks, and arms
            // DoInitialize. Si caches are left alone.
            CanInitialize = true;
            _bX = -1;
            _bY = -1;
            _eX = -1;
            _eY = -1;
            _left = -1;
            _right = -1;
            _top = -1;
            _under = -1;
            _BeginPosition = -1;
            _EndPosition = -1;
            _BeginOrder = -1;
            _EndOrder = -1;
        }

        /// <summary>
        /// Clears only coordinates and bounds, keeping position codes and ranks, and does not arm
        /// DoInitialize. Suited to a canvas move where sides and ordering stay the same.
        /// </summary>
        public override void SetInitializeCanvas()
        {
            _bX = -1;
            _bY = -1;
            _eX = -1;
            _eY = -1;
            _left = -1;
            _right = -1;
            _top = -1;
            _under = -1;
        }

        /// <summary>
        /// Besides Si coordinates, positions and ranks, this also clears the label box, the
        /// measured text size and the font size, since all of them derive from the Si endpoints.
        /// </summary>
        public override void SetSiInitialize()
        {
            CanSiInitialize = true;
            _SibX = -1;
            _SibY = -1;
            _SieX = -1;
            _SieY = -1;
            _Sileft = -1;
            _Siright = -1;
            _Sitop = -1;
            _Siunder = -1;
            _SiBeginPosition = -1;
            _SiEndPosition = -1;
            _IpWidth = -1;
            _IpHeight = -1;
            _ActualIpHeight = -1; 
            _ActualIpWidth = -1;
            _IpFontSize = -1;
            _SiBeginOrder = -1;
            _SiEndOrder = -1;
        }

        public override void DoInitialize()
        {
            // Runs only after SetInitialize has armed it, and disarms itself at the end, so
            // repeated calls cost nothing.
            if (!this.CanInitialize) return;

            // The position pair must exist first: ranks filter siblings by it, and every
            // coordinate branch switches on it. Requesting type 1 also fills the end code.
            this.GetPosition(1);
            // Ranks come before coordinates because the bX and eX spreads multiply by BeginOrder
            // and EndOrder.
            this.GetBeginOrder();
            this.GetEndOrder();

            this.GetbX();
            this.GetbY();
            this.GeteX();
            this.GeteY();

            // Bounds go last because they are just the min and max of the cached endpoints.
            this.GetLeft();
            this.GetRight();
            this.GetTop();
            this.GetUnder();

            this.CanInitialize = false;
        }

        public override void DoSiInitialize()
        {
            if (!this.CanSiInitialize) return;

            // Same order as DoInitialize: position pair, then ranks, then endpoints, then bounds.
            this.GetSiPosition(1);
            this.GetSiBeginOrder();
            this.GetSiEndOrder();

            this.GetSibX();
            this.GetSibY();
            this.GetSieX();
            this.GetSieY();

            this.GetSiLeft();
            this.GetSiRight();
            this.GetSiTop();
            this.GetSiUnder();

            // The label box is computed after the endpoints because it is measured from the Si
            // span, and the font last because it fits HostIpText into that box.
            this.GetIpHeight();
            this.GetIpWidth();
            this.GetIpFontSize();

            this.CanSiInitialize = false;
        }

        /// <summary>指定したルーティングが含まれているかしらべます</summary>
        ///<param name="routingID"></param>
        /// <returns></returns>
        public bool HasRouting(int routingID)
        {
            // A null list counts as "no routings" instead of failing.
            if (RoutingIDs.Null())
            {
                return false;
            }
            return RoutingIDs.Contains(routingID);
        }
        /// <summary>ルーティングIDを追加する</summary>
        ///<param name="routingID"></param>
        public void AddRouting(int routingID)
        {
            // Adding an ID that is already present does nothing, so the list stays free of
            // duplicates.
            if (!RoutingIDs.Contains(routingID))
            {
                RoutingIDs.Add(routingID);
            }
        }
        /// <summary>指定したルーティングを存在すれば削除する</summary>
        ///<param name="routingID"></param>
        public void DeleteRouting(int routingID)
        {
            // Removing an absent ID does nothing.
            if (RoutingIDs.Contains(routingID))
            {
                RoutingIDs.Remove(routingID);
            }
        }

        /// <summary>指定されたアドレス／サブネット長情報をもとにSetClassを行う</summary>
        private void SetSegmentCS()
        {
            //参照先クラスが設定されているか空文字じゃなかったら何もしない
            if (this.SegmentCS != null || _IPAddress.Null() || _Prefix.Null())
            {
                // Works only from the locally stored address and prefix, and only when no segment
                // is resolved yet; either field being empty leaves SegmentID untouched.
                return;
            }

            //入力したアドレスで変換できているか
            if (!(CCF.GetCSSeg(_IPAddress + "/" + _Prefix) is CSSeg TempC))
            {
                return;
            }

            //引数のアドレスを参照する機器を探す
            var TempCS = UI.MDB.DB.SegDL.FirstOrDefault(c => c.NetAddress == TempC.Addr && c.Len == _Prefix);
            // The match needs the segment's NetAddress to equal the parsed Addr and its Len to
            // equal the stored prefix string exactly, so "24" does not match "/24".
            if (TempCS == null)
            {
                return;
            }

            //IDを格納
            this.SegmentID = TempCS.ID;
        }
        
        /// <summary>
        /// v6 counterpart of SetSegmentCS. It matches the parsed ShortAddr against each segment's
        /// v6NetAddress, and the stored v6 prefix string against v6Len.
        /// </summary>
        private void Setv6SegmentCS()
        {
            //参照先クラスが設定されているか空文字じゃなかったら何もしない
            if (this.SegmentCS != null || _v6IPAddress.Null() || _v6Prefix.Null())
            {
                // Skips when a segment was already resolved, for example by the v4 lookup in
                // SetClass, or when either v6 field is empty.
                return;
            }

            //入力したアドレスで変換できているか
            if (!(CCF.GetCSIPv6Seg(_v6IPAddress, _v6Prefix) is CsIPv6seg TempC))
            {
                return;
            }

            //引数のアドレスを参照する機器を探す
            var TempCS = UI.MDB.DB.SegDL.FirstOrDefault(c => c.v6NetAddress == TempC.ShortAddr && c.v6Len == _v6Prefix);
            // Because GetSegmentCS does not remember a failed lookup, setting SegmentID after this
            // match is enough for the next SegmentCS read to find the segment.
            if (TempCS == null)
            {
                return;
            }

            //IDを格納
            this.SegmentID = TempCS.ID;
        }

        /// <summary>指定されたホスト名／VRF名をもとにSetClassを行う</summary>
        private void SetObjectCS()
        {
            //参照先クラスが設定されているか空文字じゃなかったら何もしない
            if (this.ObjectCS != null || _HostName.Null())
            {
                // Needs a stored host name and no resolved object. An empty VRF name is treated as
                // the default VRF, so a row typed with host "R1" and no VRF attaches to R1's
                // default VRF.
                return;
            }

            //VRF名が空文字ならdefault
            string vrfName = _VRFname.NotNull() ? _VRFname : GLN.DEFAULT_VRF;

            //引数のホストを参照する機器を探す
            var TempCS = UI.MDB.DB.HostDL.FirstOrDefault(c => c.HostName == this._HostName);
            // The host is matched by exact HostName. When no host has that name, ObjectID stays
            // unchanged.
            if (TempCS == null)
            {
                return;
            }

            //入力したホストを右にするVRFを探す
            var TempCSO = TempCS.VRFs.FirstOrDefault(c => c.VrfName == vrfName);
            // A missing VRF is created on the host, visible, and added to its VRF list. This step
            // changes the host's data, not just this row.
            if (TempCSO == null)
            {
                //既存のVRFがなければ追加する
                TempCSO = new ItemsVRF() { MyHostID = TempCS.ID, IsVisible = true, VrfName = vrfName };
                TempCS.VRFs.Add(TempCSO);
            }
            else
            {
                //RouterIDを格納
                TempCSO.MyHostID = TempCS.ID;
                // An existing VRF is re-linked to the host and made visible, so attaching a row
                // can unhide a hidden VRF.
                TempCSO.IsVisible = true;

            }
            //IDを格納
            this.ObjectID = TempCSO.ID;
        }

        /// <summary>SVI名からVID名を格納するか、SVI名を直接格納する</summary>
        /// <param name="value"></param>
        private void SetSVI(string value)
        {
            //空文字ならNothing
            if (value == null || value.Null())
            {
                // Clearing stores an empty name, so GetSVI falls back to the segment's VLAN.
                this._SVI = "";
                return;
            }
            // Validation runs only when an object is resolved, checking the new value against the
            // current SVI and HostVR. Any non-zero result rejects the value silently and keeps the
            // old one.
            if (ObjectCS != null && CFV.CheckIsValidSVI(value, SVI, HostVR) != 0)
            {
                return;
            }

            //vIDあるかIDやったら、SegmentCSを取った上でセグメントに格納し後はvIDのみを触ることに
            if (Regex.IsMatch(value, @"^v{0,1}\d+$"))
            {

                // Digits with an optional leading "v" are VLAN numbers. With a segment, "v100" or
                // "100" becomes Vlan "100" on the shared segment, which every row on it sees, and
                // the local name is cleared so GetSVI returns "v100".
                if (SegmentCS != null)
                {

                    //セグメントに格納
                    this.SegmentCS.Vlan = value.Replace("v", "");
                    this._SVI = "";
                    return;
                }

            }
            //それ以外（IDあるかvIDがあるか機器の名称）はリストボックスを紐づけてやる。
            else
            {
                // Any other value, such as an interface name, is stored as given and overrides the
                // segment-derived name.
                this._SVI = value;
            }
        }

        /// <summary>SVI名を返す、参照型であればそいつのVIDを返す</summary>
        /// <returns></returns>
        private string GetSVI()
        {
            // An empty stored name means the SVI comes from the segment's VLAN; a non-empty one is
            // returned as is.
            if (_SVI.Null())
            {

                //セグメントが取れなかったらスルー
                if (this.SegmentCS == null)
                {
                    return "";
                }
                //vIDがなかったらスルー
                if (this.SegmentCS.Vlan.Null())
                {
                    return "";
                }
                // Example: a segment with Vlan "30" yields "v30". A segment without a VLAN yields
                // an empty string instead of a bare "v".
                return "v" + this.SegmentCS.Vlan;
            }
            else
            {
                return _SVI;
            }
        }

        /// <summary>指定したIPアドレスがみんなのIPアドレスと重複していないか照らし合わせに行く</summary>
        /// <param name="value"></param>
        private void SetIP(string value)
        {
            //リフレクションの時は格納のみでいい
            if (UI.SVM.IsInternalDoing)
            {
                // In internal mode the value is stored raw, with no validation and no swapping
                // with other rows.
                this._IPAddress = value;
                return;
            }

            // CFV.CheckIsValidIP receives the new value, the current raw value and the segment's
            // v4 definition, or null when there is no segment. Any non-zero result rejects the
            // value silently.
            if(CFV.CheckIsValidIP(value, this._IPAddress, this.SegmentCS?.SegCS) != 0)
            {
                return;
            }

            //これから入れる値と同じだったら何もしない
            if (_IPAddress == value)
            {
                // Past this point the address is made unique by swapping. If another row has it as
                // its address, that row takes this row's old address; for example, A=.5 and B=.6
                // become A=.6 and B=.5. Otherwise every row using it as its VIP gets this row's
                // old address as its VIP.
                return;
            }

            //これから入れようとする値と同じ値がすでに入ったIPDL要素があるかしらべる
            if (UI.MDB.DB.IPDL.Any(c => c.IPAddress == value))
            {
                //こいつが見つかったら入れ替える。
                UI.MDB.DB.IPDL.First(c => c.IPAddress == value)._IPAddress = this._IPAddress;

                //入れ終わったら登録していいんじゃ
                this._IPAddress = value;
            }

            else if (UI.MDB.DB.IPDL.Any(c => c.VIP == value))
            {
                //こいつが見つかったら入れ替える。
                UI.MDB.DB.IPDL.Where(c => c.VIP == value).ForEach(c => c._VIP = this._IPAddress);

                //入れ終わったら登録していいんじゃ
                this._IPAddress = value;
            }
            else
            {
                //入れ終わったら登録していいんじゃ
                this._IPAddress = value;
            }
        }
        
        /// <summary>指定したIPアドレスがみんなのIPアドレスと重複していないか照らし合わせに行く</summary>
        /// <param name="value"></param>
        private void Setv6IP(string value)
        {
            //リフレクションの時は格納のみでいい
            if (UI.SVM.IsInternalDoing)
            {
                // Same flow as SetIP for v6. In internal mode the value is stored raw.
                this._v6IPAddress = value;
                return;
            }

            // Rejected silently when CFV.CheckIsValidv6IP returns non-zero for the new value, the
            // old value and the segment's v6 definition.
            if(CFV.CheckIsValidv6IP(value, this._v6IPAddress, this.SegmentCS?.v6SegCS) != 0)
            {
                return;
            }

            //これから入れる値と同じだったら何もしない
            if (_v6IPAddress == value)
            {
                // An unchanged value stops here. Otherwise the first row holding it as its v6
                // address, or failing that every row holding it as its v6 VIP, is given this row's
                // old v6 address before the new one is stored.
                return;
            }

            //これから入れようとする値と同じ値がすでに入ったIPDL要素があるかしらべる
            if (UI.MDB.DB.IPDL.Any(c => c.v6IPAddress == value))
            {
                //こいつが見つかったら入れ替える。
                UI.MDB.DB.IPDL.First(c => c.v6IPAddress == value)._v6IPAddress = this._v6IPAddress;

                //入れ終わったら登録していいんじゃ
                this._v6IPAddress = value;
            }

            else if (UI.MDB.DB.IPDL.Any(c => c.v6VIP == value))
            {
                //こいつが見つかったら入れ替える。
                UI.MDB.DB.IPDL.Where(c => c.v6VIP == value).ForEach(c => c._v6VIP = this._v6IPAddress);

                //入れ終わったら登録していいんじゃ
                this._v6IPAddress = value;
            }
            else
            {
                //入れ終わったら登録していいんじゃ
                this._v6IPAddress = value;
            }
        }

        /// <summary>指定したIPアドレスがみんなのIPアドレスと重複していないか照らし合わせに行く</summary>
        /// <param name="value"></param>
        private void SetVIP(string value)
        {
            //リフレクションの時は格納のみでいい
            if (UI.SVM.IsInternalDoing)
            {
                // Internal mode stores the VIP raw, as the address setters do.
                this._VIP = value;
                return;
            }

            // Unlike SetIP, the VIP check receives no old value, only the new VIP and the
            // segment's v4 definition.
            if(CFV.CheckIsValidVIP(value, this.SegmentCS?.SegCS) != 0)
            {
                return;
            }

            //これから入れる値と同じだったら何もしない
            if (_VIP == value)
            {
                // Only collisions with another row's address are handled below; a free value is
                // stored directly.
                return;
            }

            //これから入れようとする値と同じ値がすでに入ったIPDL要素があるかしらべる
            if (UI.MDB.DB.IPDL.Any(c => c.IPAddress == value))
            {
                //こいつが見つかったら入れ替える。
                var TempCS = UI.MDB.DB.IPDL.First(c => c.IPAddress == value);

                // When this row had no VIP, there is nothing to hand back, so the colliding row is
                // given a fresh unused address from its own segment.
                if (_VIP.Null())
                {
                    //新たにIPアドレスを取得できないかやってみる
                    string uniqueIP = CDF.GetUniqueIP(TempCS.SegmentCS);
                    // If the segment has no free address, the whole change is abandoned: neither
                    // row is modified.
                    if (uniqueIP.Null())
                    {
                        //ほんとだめだったら諦める
                        return;
                    }

                    // Example: VIP "" set to .7 while row B owns .7. B receives the new unique
                    // address, then this row's VIP becomes .7.
                    TempCS._IPAddress = uniqueIP;
                    //入れ終わったら登録していいんじゃ
                    this._VIP = value;
                }
                else
                {
                    // When this row already had a VIP, the colliding row takes that old VIP as its
                    // address, for example VIP .8 set to .7 leaves B at .8.
                    TempCS._IPAddress = this._VIP;

                    //入れ終わったら登録していいんじゃ
                    this._VIP = value;
                }
            }

            else
            {
                //入れ終わったら登録していいんじゃ
                this._VIP = value;
            }
        }
        
        /// <summary>指定したIPアドレスがみんなのIPアドレスと重複していないか照らし合わせに行く</summary>
        /// <param name="value"></param>
        private void Setv6VIP(string value)
        {
            //リフレクションの時は格納のみでいい
            if (UI.SVM.IsInternalDoing)
            {
                // v6 VIP follows SetVIP step for step, using the v6 address, the v6 segment
                // definition and CDF.GetUniquev6IP.
                this._v6VIP = value;
                return;
            }

            // Any non-zero result from CFV.CheckIsValidv6VIP rejects the value silently.
            if(CFV.CheckIsValidv6VIP(value, this.SegmentCS?.v6SegCS) != 0)
            {
                return;
            }

            //これから入れる値と同じだったら何もしない
            if (_v6VIP == value)
            {
                return;
            }

            //これから入れようとする値と同じ値がすでに入ったIPDL要素があるかしらべる
            if (UI.MDB.DB.IPDL.Any(c => c.v6IPAddress == value))
            {
                //こいつが見つかったら入れ替える。
                var TempCS = UI.MDB.DB.IPDL.First(c => c.v6IPAddress == value);

                // With no previous v6 VIP, the colliding row is given a fresh v6 address from its
                // segment.
                if (_v6VIP.Null())
                {
                    //新たにIPアドレスを取得できないかやってみる
                    string uniqueIP = CDF.GetUniquev6IP(TempCS.SegmentCS);
                    // No free v6 address means nothing changes on either row.
                    if (uniqueIP.Null())
                    {
                        //ほんとだめだったら諦める
                        return;
                    }

                    TempCS._v6IPAddress = uniqueIP;
                    //入れ終わったら登録していいんじゃ
                    this._v6VIP = value;
                }
                else
                {
                    // Otherwise the colliding row takes this row's previous v6 VIP as its v6
                    // address.
                    TempCS._v6IPAddress = this._v6VIP;

                    //入れ終わったら登録していいんじゃ
                    this._v6VIP = value;
                }
            }

            else
            {
                //入れ終わったら登録していいんじゃ
                this._v6VIP = value;
            }
        }

        /// <summary>指定したVRF名が機器に存在するかしらべる</summary>
        /// <param name="value"></param>
        private void SetVRFname(string value)
        {
            //参照元が設定されていなかった場合は、選択された時に選ばれるため、セットしておいて結果を出さある
            if (ObjectCS == null)
            {
                // Before an object is resolved, the name is only remembered; SetObjectCS uses it
                // later to find or create the VRF.
                this._VRFname = value;
                return;
            }

            //VRF名が空文字の場合はgrobalをする
            if (value.Null())
            {
                // An empty value renames the shared VRF object to the default VRF without
                // validation. GetVRFname then shows it as empty again.
                this.ObjectCS.VrfName = GLN.DEFAULT_VRF;
                return;
            }
            //所属機器にそのVRFが事前に存在するかしらべる
            if (CFV.CheckIsValidVrfName(value, ObjectCS.VrfName, ObjectCS.HostName) == 0)
            {
                // A non-empty name is applied only when CFV.CheckIsValidVrfName returns 0 for the
                // new name, the current name and the host. Otherwise the write is ignored.
                ObjectCS.VrfName = value;
            }
        }

        private void SetVrfFree(string value)
        {
            if (ObjectCS != null)
            {
                // Only a resolved object can take the free-text name; without one, the value is
                // lost.
                ObjectCS.VrfFreeName = value;
            }
        }

        //gettersx
        private string GetVRFname()
        {
            //ObjectCSがない場合は、格納されていた変数を返す
            if (ObjectCS == null)
            {
                // With no object, the raw typed name is returned, which may be empty or
                // non-default.
                return this._VRFname;
            }

            //参照先からgrobal(空文字)だったら通常（）で返す
            if (VRF == GLN.DEFAULT_VRF)
            {
                // The default VRF reads as empty, mirroring SetVRFname, where an empty value maps
                // back to the default.
                return "";
            }
            return VRF;
        }

        /// <summary>
        /// Builds a multi-line tooltip with one "label : value" line per field, labels padded to 12
        /// with PadRightB, joined with CRLF. It is virtual so derived rows can supply their own
        /// text.
        /// </summary>
        protected virtual string GetHintText()
        {
            var TempA = new List<string>();
            // With both addresses, both lines appear. With only v6, only the v6 line appears. In
            // every other case the v4 line is shown, even when it is empty.
            if (IPAddress.NotNull() && v6IPAddress.NotNull())
            {
                TempA.Add($"{Properties.Resources.Label_v4IPaddr.PadRightB(12, ' ')} : {IPAddress}");
                TempA.Add($"{Properties.Resources.Label_v6IPaddr.PadRightB(12, ' ')} : {v6IPAddress}");
            }
            else if (IPAddress.Null() && v6IPAddress.NotNull())
            {
                TempA.Add($"{Properties.Resources.Label_v6IPaddr.PadRightB(12, ' ')} : {v6IPAddress}");
            }
            else
            {
                TempA.Add($"{Properties.Resources.Label_v4IPaddr.PadRightB(12, ' ')} : {IPAddress}");
            }
            // The segment's own AddressHint lines come between the address and VIP lines.
            TempA.AddRange(SegmentCS.AddressHint);

            // Both VIPs give two lines. An empty v4 VIP gives only the v6 line, even if that is
            // empty too. Otherwise only the v4 VIP line appears.
            if (VIP.NotNull() && v6VIP.NotNull())
            {
                TempA.Add($"{Properties.Resources.Label_VIP.PadRightB(12, ' ')} : {VIP}");
                TempA.Add($"{Properties.Resources.Label_v6VIP.PadRightB(12, ' ')} : {v6VIP}");
            }
            else if (VIP.Null())
            {
                TempA.Add($"{Properties.Resources.Label_v6VIP.PadRightB(12, ' ')} : {v6VIP}");
            }
            else
            {
                TempA.Add($"{Properties.Resources.Label_VIP.PadRightB(12, ' ')} : {VIP}");
            }

            // Host, free name, VRF, VRF description and SVI are always listed, each possibly
            // empty.
            TempA.Add($"{Properties.Resources.Label_Host.PadRightB(12, ' ')} : {HostName}");
            TempA.Add($"{Properties.Resources.Label_Free.PadRightB(12, ' ')} : {FreeName}");
            TempA.Add($"{"VRF".PadRightB(12, ' ')} : {VRFname}");
            TempA.Add($"{Properties.Resources.Label_VrfDescription2.PadRightB(12, ' ')} : {VrfFree}");
            TempA.Add($"{"SVI".PadRightB(12, ' ')} : {SVI}");
            // RoutingStr is multi-line, so its CRLFs become ", " to keep routing on one tooltip
            // line; reading it also prunes stale routing IDs.
            TempA.Add($"{Properties.Resources.Label_Routing.PadRightB(12, ' ')} : {RoutingStr.Replace("\r\n", ", ")}");

            // Lines are joined with CRLF, the same separator GetRoutingStr uses.
            return String.Join("\r\n", TempA);
        }



        /// <summary>ホスト名を返す（参照先があればそのホスト名）</summary>
        private string GetHostName()
        {
            //参照先があったらそっちを返す
            if (ObjectCS != null)
            {
                // A resolved object's host name wins over the locally stored one, which only
                // serves to find the host in SetObjectCS.
                return ObjectCS.HostName;
            }
            return this._HostName;
        }

        /// <summary>X位置の始点</summary>
        private float GetbX()
        {
            //リフレクションによるセットのときはグローバルな値を返す
            if (UI.SVM.IsInternalDoing)
            {
                // In internal mode the cache is returned without computing. GetObjectCS and
                // GetSegmentCS return null then, so layout could not run anyway.
                return this._bX;
            }

            // Computes only while the cache is negative. The easy-mode branch centres begin points
            // on the object, while the normal branch spreads parallel lines along an edge by rank.
            if (this._bX < 0)
            {
                //簡易図です。LegacyIP線{PhysicalIP線=Connected機器＝上側に幅Objectが存在するなら
                if (Property.cfg.data.IsEasyMode)
                {
                    //UshapeのLine（Endは0固定のはず）
                    if (this.ObjectCS.Corner == GLN.Ushape && Property.cfg.data.IsVirtical && this.BeginPosition == 3)
                    {
                        //UshapeはObjectCSが20pxの固定長
                        this._bX = this.ObjectCS.Left + UI.SVM.ComCB.ObjW;
                    }
                    //Revのウッシャブルのライン（Beginは0 or 1 Endは0固定のはず）
                    else if (this.ObjectCS.Corner == GLN.RevUshape && Property.cfg.data.IsVirtical && this.BeginPosition == 2)
                    {
                        //UshapeはObjectCSが20pxの固定長
                        this._bX = this.ObjectCS.Right - UI.SVM.ComCB.ObjW;
                    }
                    //接続機器の起点が上側の場合
                    else if (this.BeginPosition == 0 || this.BeginPosition == 1)
                    {
                        // Top or bottom side in easy mode: the horizontal centre of the object,
                        // for example Left 100 and Width 60 give 130, so all such lines start from
                        // one point.
                        this._bX = this.ObjectCS.Left + this.ObjectCS.Width / 2f;

                    }
                    //接続機器の起点が下側の場合
                    else if (this.BeginPosition == 10 || this.BeginPosition == 11)
                    {
                        // Same centring on the inner rectangle for codes 10 and 11.
                        this._bX = this.ObjectCS.InLeft + this.ObjectCS.InWidth / 2f;

                    }
                    else if (this.BeginPosition == 2)
                    {
                        // Left and right sides start exactly on the object's left or right edge,
                        // and GetbY supplies the vertical position.
                        this._bX = this.ObjectCS.Left;
                    }
                    else if (this.BeginPosition == 12)
                    {
                        this._bX = this.ObjectCS.InLeft;
                    }
                    else if (this.BeginPosition == 3)
                    {
                        this._bX = this.ObjectCS.Right;
                    }
                    else if (this.BeginPosition == 13)
                    {
                        this._bX = this.ObjectCS.InRight;
                    }
                    else if ((this.BeginPosition == 20 || this.BeginPosition == 21) && Property.cfg.data.IsVirtical)
                    {
                        // In vertical layout the corner codes sit on the object's right edge for
                        // 20 and 21, and on its left edge for 22 and 23.
                        this._bX = this.ObjectCS.Right;
                    }
                    else if ((this.BeginPosition == 22 || this.BeginPosition == 23) && Property.cfg.data.IsVirtical)
                    {
                        this._bX = this.ObjectCS.Left;
                    }
                    else if ((this.BeginPosition == 20 || this.BeginPosition == 21) && !Property.cfg.data.IsVirtical)
                    {
                        // In horizontal layout, easy mode offsets corner points by half of ComCB's
                        // object width from the edge, while the normal branch uses PhyCB's.
                        this._bX = this.ObjectCS.Left + UI.SVM.ComCB.ObjW / 2f;
                    }
                    else if ((this.BeginPosition == 22 || this.BeginPosition == 23) && !Property.cfg.data.IsVirtical)
                    {
                        this._bX = this.ObjectCS.Right - UI.SVM.ComCB.ObjW / 2f;
                    }
                    else
                    {
                        // Any code not handled above throws, so a new position code from
                        // GetPosition needs a matching branch here and in GetbY.
                        throw new ArgumentException(Properties.Resources.Err_BeginPosition);
                    }
                }
                //簡単モードじゃないときはUshape以外は基本ウッシャブル
                else
                {
                    //UshapeのLine（Endは0固定のはず）
                    if (this.ObjectCS.Corner == GLN.Ushape && Property.cfg.data.IsVirtical && this.BeginPosition == 3)
                    {
                        //UshapeはObjectCSが20pxの固定長
                        this._bX = this.ObjectCS.Left + UI.SVM.ComCB.ObjW;
                    }
                    //Revのウッシャブルのライン（Beginは0 or 1 Endは0固定のはず）
                    else if (this.ObjectCS.Corner == GLN.RevUshape && Property.cfg.data.IsVirtical && this.BeginPosition == 2)
                    {
                        //UshapeはObjectCSが20pxの固定長
                        this._bX = this.ObjectCS.Right - UI.SVM.ComCB.ObjW;
                    }
                    //接続機器の起点が上側の場合
                    else if (this.BeginPosition == 0)
                    {
                        //始点について
                        //直接接続の場合は
                        //機器の左＋機器幅÷並列引く数＋ｎ本目の時の
                        if (Property.cfg.data.IsVirtical && this.ObjectCS.IncludingWidth1 && !this.SegmentCS.IncludingWidth2)
                        {
                            // Vertical layout where the object lies within the segment's first
                            // span but the segment's second one does not apply: the start copies
                            // eX so the line is vertical. Begin 0 always pairs with end 1, whose
                            // shortcut needs IncludingWidth2, which is excluded here, so eX never
                            // calls back into bX.
                            this._bX = this.eX;
                        }
                        else
                        {
                            // Parallel lines on the top edge are spread by rank, for example Left
                            // 100, Width 90, TopCnt 2, BeginOrder 2: 100 + 90/3*2 = 160.
                            this._bX = this.ObjectCS.Left + this.ObjectCS.Width / (this.ObjectCS.TopCnt + 1) * this.BeginOrder;
                        }
                    }
                    else if (this.BeginPosition == 10)
                    {
                        // Same spread on the inner rectangle's top, for code 10.
                        this._bX = this.ObjectCS.InLeft + this.ObjectCS.InWidth / (this.ObjectCS.TopCnt + 1) * this.BeginOrder;
                    }
                    //接続機器の起点が下側の場合
                    else if (this.BeginPosition == 1)
                    {
                        //始点について
                        //直接接続の場合は
                        //機器の左＋機器幅÷並列引く数＋ｎ本目の時の
                        if (Property.cfg.data.IsVirtical && this.ObjectCS.IncludingWidth2 && !this.SegmentCS.IncludingWidth1)
                        {
                            // Mirror of the top-edge shortcut for the bottom side, which pairs
                            // with end 0. The !SegmentCS.IncludingWidth1 test keeps GeteX from
                            // referring back here.
                            this._bX = this.eX;
                        }
                        else
                        {
                            // Bottom-edge spread uses UnderCnt, for example Width 90, UnderCnt 1,
                            // order 1: Left + 45.
                            this._bX = this.ObjectCS.Left + this.ObjectCS.Width / (this.ObjectCS.UnderCnt + 1) * this.BeginOrder;
                        }
                    }
                    else if (this.BeginPosition == 11)
                    {
                        this._bX = this.ObjectCS.InLeft + this.ObjectCS.InWidth / (this.ObjectCS.UnderCnt + 1) * this.BeginOrder;
                    }
                    else if (this.BeginPosition == 2)
                    {
                        this._bX = this.ObjectCS.Left;
                    }
                    else if (this.BeginPosition == 12)
                    {
                        this._bX = this.ObjectCS.InLeft;
                    }
                    else if (this.BeginPosition == 3)
                    {
                        this._bX = this.ObjectCS.Right;
                    }
                    else if (this.BeginPosition == 13)
                    {
                        this._bX = this.ObjectCS.InRight;
                    }
                    else if ((this.BeginPosition == 20 || this.BeginPosition == 21) && Property.cfg.data.IsVirtical)
                    {
                        this._bX = this.ObjectCS.Right;
                    }
                    else if ((this.BeginPosition == 22 || this.BeginPosition == 23) && Property.cfg.data.IsVirtical)
                    {
                        this._bX = this.ObjectCS.Left;
                    }
                    else if ((this.BeginPosition == 20 || this.BeginPosition == 21) && !Property.cfg.data.IsVirtical)
                    {
                        // Horizontal layout corners in normal mode use half of PhyCB's object
                        // width as the offset.
                        this._bX = this.ObjectCS.Left + UI.SVM.PhyCB.ObjW / 2f;
                    }
                    else if ((this.BeginPosition == 22 || this.BeginPosition == 23) && !Property.cfg.data.IsVirtical)
                    {
                        this._bX = this.ObjectCS.Right - UI.SVM.PhyCB.ObjW / 2f;
                    }
                    else
                    {
                        // Same unhandled-code guard as in easy mode.
                        throw new ArgumentException(Properties.Resources.Err_BeginPosition);
                    }
                }
            }
            return this._bX;
        }
        /// <summary>X位置の始点</summary>
        private float GetSibX()
        {
            //リフレクションによるセットのときはグローバルな値を返す
            if (UI.SVM.IsInternalDoing)
            {
                // Si variant has no easy-mode branch; it always uses the rank-spread layout with
                // Si coordinates.
                return this._SibX;
            }
            if (this._SibX < 0)
            {
                // For a vertical U-shaped object the right-side begin is pulled in to one shared
                // object width from the object's left, and for RevUshape the left-side begin to
                // one width from its right.
                if (this.ObjectCS.Corner == GLN.Ushape && Property.cfg.data.IsVirtical && this.SiBeginPosition == 3)
                {
                    //UshapeはObjectCSが20pxの固定長
                    this._SibX = this.ObjectCS.SiLeft + UI.SVM.ComCB.ObjW;
                }
                //Revのウッシャブルのライン（Beginは0 or 1 Endは0固定のはず）
                else if (this.ObjectCS.Corner == GLN.RevUshape && Property.cfg.data.IsVirtical && this.SiBeginPosition == 2)
                {
                    //UshapeはObjectCSが20pxの固定長
                    this._SibX = this.ObjectCS.SiRight - UI.SVM.ComCB.ObjW;
                }
                //接続機器の起点が上側の場合
                else if (this.SiBeginPosition == 0)
                {
                    //始点について
                    //直接接続の場合は
                    //機器の左＋機器幅÷並列引く数＋ｎ本目の時の
                    if (Property.cfg.data.IsVirtical && this.ObjectCS.IncludingSiWidth1 && !this.SegmentCS.IncludingSiWidth2)
                    {
                        // Vertical shortcut for the top side: reuse SieX so the Si line is
                        // vertical. As in GetbX, the opposite flag on the segment is excluded so
                        // SieX does not call back here.
                        this._SibX = this.SieX;
                    }
                    else
                    {
                        // Example: SiLeft 40, SiWidth 120, SiTopCnt 3, SiBeginOrder 1: 40 +
                        // 120/4*1 = 70.
                        this._SibX = this.ObjectCS.SiLeft + this.ObjectCS.SiWidth / (this.ObjectCS.SiTopCnt + 1) * this.SiBeginOrder;
                    }
                }
                else if (this.SiBeginPosition == 10)
                {
                    this._SibX = this.ObjectCS.InSiLeft + this.ObjectCS.InSiWidth / (this.ObjectCS.SiTopCnt + 1) * this.SiBeginOrder;
                }
                //接続機器の起点が下側の場合
                else if (this.SiBeginPosition == 1)
                {
                    //始点について
                    //直接接続の場合は
                    //機器の左＋機器幅÷並列引く数＋ｎ本目の時の
                    if (Property.cfg.data.IsVirtical && this.ObjectCS.IncludingSiWidth2 && !this.SegmentCS.IncludingSiWidth1)
                    {
                        // Bottom-side shortcut, excluding IncludingSiWidth1 on the segment for the
                        // same reason.
                        this._SibX = this.SieX;
                    }
                    else
                    {
                        this._SibX = this.ObjectCS.SiLeft + this.ObjectCS.SiWidth / (this.ObjectCS.SiUnderCnt + 1) * this.SiBeginOrder;
                    }
                }
                else if (this.SiBeginPosition == 11)
                {
                    this._SibX = this.ObjectCS.InSiLeft + this.ObjectCS.InSiWidth / (this.ObjectCS.SiUnderCnt + 1) * this.SiBeginOrder;
                }
                else if (this.SiBeginPosition == 2)
                {
                    this._SibX = this.ObjectCS.SiLeft;
                }
                else if (this.SiBeginPosition == 12)
                {
                    this._SibX = this.ObjectCS.InSiLeft;
                }
                else if (this.SiBeginPosition == 3)
                {
                    this._SibX = this.ObjectCS.SiRight;
                }
                else if (this.SiBeginPosition == 13)
                {
                    this._SibX = this.ObjectCS.InSiRight;
                }
                else if ((this.SiBeginPosition == 20 || this.SiBeginPosition == 21) && Property.cfg.data.IsVirtical)
                {
                    this._SibX = this.ObjectCS.SiRight;
                }
                else if ((this.SiBeginPosition == 22 || this.SiBeginPosition == 23) && Property.cfg.data.IsVirtical)
                {
                    this._SibX = this.ObjectCS.SiLeft;
                }
                else if ((this.SiBeginPosition == 20 || this.SiBeginPosition == 21) && !Property.cfg.data.IsVirtical)
                {
                    this._SibX = this.ObjectCS.SiLeft + UI.SVM.PhyCB.ObjW / 2f;
                }
                else if ((this.SiBeginPosition == 22 || this.SiBeginPosition == 23) && !Property.cfg.data.IsVirtical)
                {
                    this._SibX = this.ObjectCS.SiRight - UI.SVM.PhyCB.ObjW / 2f;
                }
                else
                {
                    // Unhandled Si codes throw, like the main-canvas getters.
                    throw new ArgumentException(Properties.Resources.Err_BeginPosition);
                }
            }
            return this._SibX;
        }


        /// <summary>Y位置の始点</summary>
        private float GetbY()
        {
            //リフレクションによるセットのときはグローバルな値を返す
            if (UI.SVM.IsInternalDoing)
            {
                // Internal mode returns the cache unchanged, as in GetbX.
                return this._bY;
            }

            if (this._bY < 0)
            {
                //簡易図です。LegacyIP線{PhysicalIP線=Connected機器＝上側にObjectが存在しないとき
                if (Property.cfg.data.IsEasyMode)
                {
                    // Easy mode: left and right sides start at the object's vertical middle, for
                    // example Top 50 and Height 40 give 70.
                    if (this.BeginPosition == 2 || this.BeginPosition == 3)
                    {
                        this._bY = this.ObjectCS.Top + this.ObjectCS.Height / 2f;
                    }
                    else if (this.BeginPosition == 12 || this.BeginPosition == 13)
                    {
                        this._bY = this.ObjectCS.InTop + this.ObjectCS.InHeight / 2f;
                    }
                    else if (this.ObjectCS.Corner == GLN.Ushape && Property.cfg.data.IsVirtical == false && this.BeginPosition == 0)
                    {
                        //UshapeはObjectCSが20pxの固定長
                        this._bY = this.ObjectCS.Bottom - UI.SVM.ComCB.ObjH;
                    }
                    else if (this.ObjectCS.Corner == GLN.RevUshape && Property.cfg.data.IsVirtical == false && this.BeginPosition == 1)
                    {
                        //UshapeはObjectCSが20pxの固定長
                        this._bY = this.ObjectCS.Top + UI.SVM.ComCB.ObjH;
                    }
                    else if (this.BeginPosition == 0)
                    {
                        // Top and bottom sides start on the object's top or bottom edge; X comes
                        // from GetbX.
                        this._bY = this.ObjectCS.Top;
                    }
                    else if (this.BeginPosition == 10)
                    {
                        this._bY = this.ObjectCS.InTop;
                    }
                    else if (this.BeginPosition == 1)
                    {
                        this._bY = this.ObjectCS.Bottom;
                    }
                    else if (this.BeginPosition == 11)
                    {
                        this._bY = this.ObjectCS.InBottom;
                    }
                    else if ((this.BeginPosition == 20 || this.BeginPosition == 22) && Property.cfg.data.IsVirtical)
                    {
                        // Vertical layout corner codes sit half a shared object height in from the
                        // top edge for 20 and 22, or from the bottom edge for 21 and 23.
                        this._bY = this.ObjectCS.Top + UI.SVM.ComCB.ObjH / 2f;
                    }
                    else if ((this.BeginPosition == 21 || this.BeginPosition == 23) && Property.cfg.data.IsVirtical)
                    {
                        this._bY = this.ObjectCS.Bottom - UI.SVM.ComCB.ObjH / 2f;
                    }
                    else if ((this.BeginPosition == 20 || this.BeginPosition == 22) && !Property.cfg.data.IsVirtical)
                    {
                        // Horizontal layout corners sit on the bottom edge for 20 and 22 and the
                        // top edge for 21 and 23, matching the half-width X offsets in GetbX.
                        this._bY = this.ObjectCS.Bottom;
                    }
                    else if ((this.BeginPosition == 21 || this.BeginPosition == 23) && !Property.cfg.data.IsVirtical)
                    {
                        this._bY = this.ObjectCS.Top;
                    }
                    else
                    {
                        // Unhandled codes throw.
                        throw new ArgumentException(Properties.Resources.Err_BeginPosition);
                    }
                }
                //簡易図ではないときはUshape以外はUshape
                else
                {
                    //UshapeのLine（Endは0固定のはず）
                    if (this.ObjectCS.Corner == GLN.Ushape && Property.cfg.data.IsVirtical == false && this.BeginPosition == 0)
                    {
                        //UshapeはObjectCSが20pxの固定長
                        this._bY = this.ObjectCS.Bottom - UI.SVM.ComCB.ObjH;
                    }
                    //Revのウッシャブルのライン（Beginは0 or 1 Endは0固定のはず）
                    else if (this.ObjectCS.Corner == GLN.RevUshape && Property.cfg.data.IsVirtical == false && this.BeginPosition == 1)
                    {
                        //UshapeはObjectCSが20pxの固定長
                        this._bY = this.ObjectCS.Top + UI.SVM.ComCB.ObjH;
                    }
                    else if (this.BeginPosition == 0)
                    {
                        // Normal mode keeps top and bottom sides on the edge itself. Only the left
                        // and right sides are spread by rank below.
                        this._bY = this.ObjectCS.Top;
                    }
                    else if (this.BeginPosition == 10)
                    {
                        this._bY = this.ObjectCS.InTop;
                    }
                    else if (this.BeginPosition == 1)
                    {
                        this._bY = this.ObjectCS.Bottom;
                    }
                    else if (this.BeginPosition == 11)
                    {
                        this._bY = this.ObjectCS.InBottom;
                    }
                    else if (this.BeginPosition == 2)
                    {
                        // Left side spread: Top 50, Height 80, LeftCnt 3, BeginOrder 1 gives 50 +
                        // 80/4*1 = 70.
                        this._bY = this.ObjectCS.Top + this.ObjectCS.Height / (this.ObjectCS.LeftCnt + 1) * this.BeginOrder;
                    }
                    else if (this.BeginPosition == 12)
                    {
                        this._bY = this.ObjectCS.InTop + this.ObjectCS.InHeight / (this.ObjectCS.LeftCnt + 1) * this.BeginOrder;
                    }
                    else if (this.BeginPosition == 3)
                    {
                        // Right side spread uses RightCnt instead of LeftCnt.
                        this._bY = this.ObjectCS.Top + this.ObjectCS.Height / (this.ObjectCS.RightCnt + 1) * this.BeginOrder;
                    }
                    else if (this.BeginPosition == 13)
                    {
                        this._bY = this.ObjectCS.InTop + this.ObjectCS.InHeight / (this.ObjectCS.RightCnt + 1) * this.BeginOrder;
                    }
                    else if ((this.BeginPosition == 20 || this.BeginPosition == 22) && Property.cfg.data.IsVirtical)
                    {
                        this._bY = this.ObjectCS.Top + UI.SVM.ComCB.ObjH / 2f;
                    }
                    else if ((this.BeginPosition == 21 || this.BeginPosition == 23) && Property.cfg.data.IsVirtical)
                    {
                        this._bY = this.ObjectCS.Bottom - UI.SVM.ComCB.ObjH / 2f;
                    }
                    else if ((this.BeginPosition == 20 || this.BeginPosition == 22) && !Property.cfg.data.IsVirtical)
                    {
                        this._bY = this.ObjectCS.Bottom;
                    }
                    else if ((this.BeginPosition == 21 || this.BeginPosition == 23) && !Property.cfg.data.IsVirtical)
                    {
                        this._bY = this.ObjectCS.Top;
                    }
                    else
                    {
                        // Unhandled codes throw.
                        throw new ArgumentException(Properties.Resources.Err_BeginPosition);
                    }
                }

            }
            return this._bY;

        }
        /// <summary>Y位置の始点</summary>
        private float GetSibY()
        {
            //リフレクションによるセットのときはグローバルな値を返す
            if (UI.SVM.IsInternalDoing)
            {
                // Internal mode returns the cached Si value unchanged.
                return this._SibY;
            }

            if (this._SibY < 0)
            {
                //UshapeのLine（Endは0固定のはず）
                if (this.ObjectCS.Corner == GLN.Ushape && Property.cfg.data.IsVirtical == false && this.SiBeginPosition == 0)
                {
                    //UshapeはObjectCSが20pxの固定長
                    this._SibY = this.ObjectCS.SiBottom - UI.SVM.ComCB.ObjH;
                }
                //Revのウッシャブルのライン（Beginは0 or 1 Endは0固定のはず）
                else if (this.ObjectCS.Corner == GLN.RevUshape && Property.cfg.data.IsVirtical == false && this.SiBeginPosition == 1)
                {
                    //UshapeはObjectCSが20pxの固定長
                    this._SibY = this.ObjectCS.SiTop + UI.SVM.ComCB.ObjH;
                }
                else if (this.SiBeginPosition == 0)
                {
                    this._SibY = this.ObjectCS.SiTop;
                }
                else if (this.SiBeginPosition == 10)
                {
                    this._SibY = this.ObjectCS.InSiTop;
                }
                else if (this.SiBeginPosition == 1)
                {
                    this._SibY = this.ObjectCS.SiBottom;
                }
                else if (this.SiBeginPosition == 11)
                {
                    this._SibY = this.ObjectCS.InSiBottom;
                }
                else if (this.SiBeginPosition == 2)
                {
                    // Left side spread on the Si canvas by SiLeftCnt and SiBeginOrder.
                    this._SibY = this.ObjectCS.SiTop + this.ObjectCS.SiHeight / (this.ObjectCS.SiLeftCnt + 1) * this.SiBeginOrder;
                }
                else if (this.SiBeginPosition == 12)
                {
                    this._SibY = this.ObjectCS.InSiTop + this.ObjectCS.InSiHeight / (this.ObjectCS.SiLeftCnt + 1) * this.SiBeginOrder;
                }
                else if (this.SiBeginPosition == 3)
                {
                    this._SibY = this.ObjectCS.SiTop + this.ObjectCS.SiHeight / (this.ObjectCS.SiRightCnt + 1) * this.SiBeginOrder;
                }
                else if (this.SiBeginPosition == 13)
                {
                    this._SibY = this.ObjectCS.InSiTop + this.ObjectCS.InSiHeight / (this.ObjectCS.SiRightCnt + 1) * this.SiBeginOrder;
                }
                else if ((this.SiBeginPosition == 20 || this.SiBeginPosition == 22) && Property.cfg.data.IsVirtical)
                {
                    this._SibY = this.ObjectCS.SiTop + UI.SVM.ComCB.ObjH / 2f;
                }
                else if ((this.SiBeginPosition == 21 || this.SiBeginPosition == 23) && Property.cfg.data.IsVirtical)
                {
                    this._SibY = this.ObjectCS.SiBottom - UI.SVM.ComCB.ObjH / 2f;
                }
                else if ((this.SiBeginPosition == 20 || this.SiBeginPosition == 22) && !Property.cfg.data.IsVirtical)
                {
                    this._SibY = this.ObjectCS.SiBottom;
                }
                else if ((this.SiBeginPosition == 21 || this.SiBeginPosition == 23) && !Property.cfg.data.IsVirtical)
                {
                    this._SibY = this.ObjectCS.SiTop;
                }
                else
                {
                    // Unhandled codes throw.
                    throw new ArgumentException(Properties.Resources.Err_BeginPosition);
                }

            }
            return this._SibY;

        }


        /// <summary>X位置の終点</summary>
        private float GeteX()
        {
            // The end point has no internal-mode shortcut; it computes whenever its cache is
            // negative.
            if (this._eX < 0)
            {
                if (this.EndPosition == 0)
                {
                    if (Property.cfg.data.IsVirtical && this.SegmentCS.IncludingWidth1)
                    {
                        // Vertical layout where the segment includes the first span: reuse bX so
                        // the line runs straight down. Begin code 1 pairs with end 0, and its own
                        // shortcut requires the segment not to include that span, so the two never
                        // refer to each other.
                        this._eX = this.bX;
                    }
                    else
                    {
                        // Lines meeting the segment's top side are spread by EndOrder among the
                        // segment's TopCnt, for example Left 0, Width 200, TopCnt 3, order 2: 100.
                        this._eX = this.SegmentCS.Left + this.SegmentCS.Width / (this.SegmentCS.TopCnt + 1) * this.EndOrder;
                    }
                }
                else if (this.EndPosition == 1)
                {
                    if (Property.cfg.data.IsVirtical && this.SegmentCS.IncludingWidth2)
                    {
                        this._eX = this.bX;
                    }
                    else
                    {
                        this._eX = this.SegmentCS.Left + this.SegmentCS.Width / (this.SegmentCS.UnderCnt + 1) * this.EndOrder;
                    }
                }
                else
                {
                    // Side ends, codes 2 and 3, meet the segment at its horizontal middle, for
                    // example Left 100 and Right 300 give 200.
                    this._eX = (this.SegmentCS.Left + this.SegmentCS.Right) / 2f;
                }
            }
            return this._eX;
        }
        /// <summary>X位置の終点</summary>
        private float GetSieX()
        {
            // Si end X: the vertical shortcut copies SibX; otherwise lines spread along the
            // segment's Si top or bottom, or meet its Si middle.
            if (this._SieX < 0)
            {
                if (this.SiEndPosition == 0)
                {
                    if (Property.cfg.data.IsVirtical && this.SegmentCS.IncludingSiWidth1)
                    {
                        this._SieX = this.SibX;
                    }
                    else
                    {
                        this._SieX = this.SegmentCS.SiLeft + this.SegmentCS.SiWidth / (this.SegmentCS.SiTopCnt + 1) * this.SiEndOrder;
                    }
                }
                else if (this.SiEndPosition == 1)
                {
                    if (Property.cfg.data.IsVirtical && this.SegmentCS.IncludingSiWidth2)
                    {
                        this._SieX = this.SibX;
                    }
                    else
                    {
                        this._SieX = this.SegmentCS.SiLeft + this.SegmentCS.SiWidth / (this.SegmentCS.SiUnderCnt + 1) * this.SiEndOrder;
                    }
                }
                else
                {
                    this._SieX = (this.SegmentCS.SiLeft + this.SegmentCS.SiRight) / 2f;
                }
            }
            return this._SieX;


        }


        /// <summary>Y位置の終点</summary>
        private float GeteY()
        {
            if (this._eY < 0)
            {
                if (this.EndPosition == 0 || this.EndPosition == 1)
                {
                    // Top and bottom ends meet the segment at its vertical middle, for example Top
                    // 10 and Bottom 30 give 20.
                    this._eY = (this.SegmentCS.Top + this.SegmentCS.Bottom) / 2f;
                }

                else if (this.EndPosition == 2)
                {
                    // Horizontal layout with a non-U object where the segment includes the first
                    // span: copy bY so the line is horizontal. Otherwise spread down the segment's
                    // left side by rank.
                    if (!Property.cfg.data.IsVirtical && !this.ObjectCS.IsUshape && this.SegmentCS.IncludingWidth1)
                    {
                        this._eY = this.bY;
                    }
                    else
                    {
                        this._eY = this.SegmentCS.Top + this.SegmentCS.Height / (this.SegmentCS.LeftCnt + 1) * this.EndOrder;
                    }
                }
                else
                {
                    // Right-side end with the same horizontal shortcut, or a spread by RightCnt.
                    if (!Property.cfg.data.IsVirtical && !this.ObjectCS.IsUshape && this.SegmentCS.IncludingWidth2)
                    {
                        this._eY = this.bY;
                    }
                    else
                    {
                        this._eY = this.SegmentCS.Top + this.SegmentCS.Height / (this.SegmentCS.RightCnt + 1) * this.EndOrder;
                    }
                }
            }
            return this._eY;
        }
        /// <summary>Y位置の終点</summary>
        private float GetSieY()
        {
            if (this._SieY < 0)
            {
                // Si end Y, mirroring GeteY on the Si coordinates, without a U-shape test in the
                // horizontal shortcuts.
                if (this.SiEndPosition == 0 || this.SiEndPosition == 1)
                {
                    this._SieY = (this.SegmentCS.SiTop + this.SegmentCS.SiBottom) / 2f;
                }

                else if (this.SiEndPosition == 2)
                {
                    if (!Property.cfg.data.IsVirtical && this.SegmentCS.IncludingSiWidth1)
                    {
                        this._SieY = this.SibY;
                    }
                    else
                    {
                        this._SieY = this.SegmentCS.SiTop + this.SegmentCS.SiHeight / (this.SegmentCS.SiLeftCnt + 1) * this.SiEndOrder;
                    }
                }
                else
                {
                    if (!Property.cfg.data.IsVirtical && this.SegmentCS.IncludingSiWidth2)
                    {
                        this._SieY = this.SibY;
                    }
                    else
                    {
                        this._SieY = this.SegmentCS.SiTop + this.SegmentCS.SiHeight / (this.SegmentCS.SiRightCnt + 1) * this.SiEndOrder;
                    }
                }
            }
            return this._SieY;
        }


        /// <summary>最小Left</summary>
        private float GetLeft()
        {
            // Smallest X of the two endpoints, for example bX 160 and eX 120 give 120. Right would
            // then be 160.
            if (this._left == -1)
            {
                if (this.bX < this.eX)
                {
                    this._left = this.bX;
                }
                else
                {
                    this._left = this.eX;
                }
            }
            return this._left;

        }
        /// <summary>最小Left</summary>
        private float GetSiLeft()
        {
            // Si left bound from the Si endpoints.
            if (this._Sileft == -1)
            {
                if (this.SibX < this.SieX)
                {
                    this._Sileft = this.SibX;
                }
                else
                {
                    this._Sileft = this.SieX;
                }
            }
            return this._Sileft;

        }


        /// <summary>最大Left</summary>
        private float GetRight()
        {
            // Largest X of the two endpoints; when they are equal, bX is used.
            if (this._right == -1)
            {
                if (this.bX < this.eX)
                {
                    this._right = this.eX;
                }
                else
                {
                    this._right = this.bX;
                }
            }
            return this._right;

        }
        /// <summary>最大Left</summary>
        private float GetSiRight()
        {
            // Si right bound.
            if (this._Siright == -1)
            {
                if (this.SibX < this.SieX)
                {
                    this._Siright = this.SieX;
                }
                else
                {
                    this._Siright = this.SibX;
                }
            }
            return this._Siright;

        }


        /// <summary>最小Top</summary>
        private float GetTop()
        {
            // Smallest Y of the two endpoints.
            if (this._top == -1)
            {
                if (this.bY < this.eY)
                {
                    this._top = this.bY;
                }
                else
                {
                    this._top = this.eY;
                }
            }
            return this._top;

        }
        /// <summary>最小Top</summary>
        private float GetSiTop()
        {
            // Si top bound.
            if (this._Sitop == -1)
            {
                if (this.SibY < this.SieY)
                {
                    this._Sitop = this.SibY;
                }
                else
                {
                    this._Sitop = this.SieY;
                }
            }
            return this._Sitop;

        }


        /// <summary>最大Top</summary>
        private float GetUnder()
        {
            // Largest Y of the two endpoints.
            if (this._under == -1)
            {
                if (this.bY < this.eY)
                {
                    this._under = this.eY;
                }
                else
                {
                    this._under = this.bY;
                }
            }
            return this._under;

        }
        /// <summary>最大Top</summary>
        private float GetSiUnder()
        {
            // Si bottom bound.
            if (this._Siunder == -1)
            {
                if (this.SibY < this.SieY)
                {
                    this._Siunder = this.SieY;
                }
                else
                {
                    this._Siunder = this.SibY;
                }
            }
            return this._Siunder;

        }

		
        /// <summary>サイトレイアウトでの始点／終点接続先を返す</summary>
        private int GetSiPosition(int type)
        {
            // Computes begin and end together, from the relative placement of the object and
            // segment on the Si canvas. The special branch handles a U-shaped object that wraps
            // the segment; otherwise the object's side facing the segment is used.
            if (this._SiBeginPosition == -1 || this._SiEndPosition == -1)
            {
                //縦レイアウト時
                if (Property.cfg.data.IsVirtical)
                {
                    //出力機器がセグメントより左だったときに矢印形状修正をしていないときはUまたはRUだとおかしなことになる
                    //かつ機器がセグメント線をまたいでいる場合
                    if (((this.ObjectCS.Corner == GLN.Ushape && this.ObjectCS.SiLeft < this.SegmentCS.SiLeft) ||
                        (this.ObjectCS.Corner == GLN.RevUshape && this.ObjectCS.SiRight > this.SegmentCS.SiRight)) &&
                        (int)this.ObjectCS.SiTop <= (int)this.SegmentCS.SiTop && (int)this.SegmentCS.SiBottom <= (int)this.ObjectCS.SiBottom)
                    {
                        //V
                        if ((int)this.ObjectCS.SiTop < (int)this.SegmentCS.SiTop && (int)this.ObjectCS.SiBottom > (int)this.SegmentCS.SiBottom)
                        {
                            //2接続目のルーティングはこっちを通るようにする
                            if (SiUshapeConnectID.ParseEx(-1) == 2)
                            {
                                this._SiBeginPosition = 11;
                                this._SiEndPosition = 1;
                            }
                            else
                            {
                                this._SiBeginPosition = 10;
                                this._SiEndPosition = 0;
                            }
                        }
                        //L
                        else if ((int)this.SegmentCS.SiTop <= (int)this.ObjectCS.SiTop && (int)this.ObjectCS.SiTop <= (int)this.SegmentCS.SiBottom)
                        {
                            // Object top level with the segment top: corner 20 or 22 to segment
                            // side 2 or 3, depending on the U direction.
                            if (this.ObjectCS.Corner == GLN.Ushape)
                            {
                                this._SiBeginPosition = 20;
                                this._SiEndPosition = 2;
                            }
                            else
                            {
                                this._SiBeginPosition = 22;
                                this._SiEndPosition = 3;
                            }
                        }

                        //B
                        else if ((int)this.SegmentCS.SiTop <= (int)this.ObjectCS.SiBottom && (int)this.ObjectCS.SiBottom <= (int)this.SegmentCS.SiBottom)
                        {
                            // Object bottom level with the segment bottom: corner 21 or 23 to the
                            // segment side.
                            if (this.ObjectCS.Corner == GLN.Ushape)
                            {
                                this._SiBeginPosition = 21;
                                this._SiEndPosition = 2;
                            }
                            else
                            {
                                this._SiBeginPosition = 23;
                                this._SiEndPosition = 3;
                            }
                        }
                    }
                    else if (this.ObjectCS.SiTop > this.SegmentCS.SiBottom)
                    {
                        // Object entirely below the segment: leave from its top (0) into the
                        // segment's bottom code (1). For example, object SiTop 300 and segment
                        // SiBottom 200 give begin 0, end 1.
                        this._SiEndPosition = 1;
                        this._SiBeginPosition = 0;
                    }
                    else if (this.ObjectCS.SiBottom < this.SegmentCS.SiTop)
                    {
                        this._SiEndPosition = 0;
                        this._SiBeginPosition = 1;
                    }
                    else if (this.ObjectCS.SiLeft > this.SegmentCS.SiRight)
                    {
                        // Object right of the segment: leave from its left (2) into the segment's
                        // right code (3). Otherwise it is treated as left of the segment.
                        this._SiBeginPosition = 2;
                        this._SiEndPosition = 3;
                    }
                    else
                    {
                        this._SiBeginPosition = 3;
                        this._SiEndPosition = 2;
                    }
                }
                else
                {
                    //Uはエンド算出時も含めて歪む可能性あり
                    //かつ機器がセグメント線をまたいでいる場合
                    if (((this.ObjectCS.Corner == GLN.Ushape && this.ObjectCS.SiBottom > this.SegmentCS.SiBottom) ||
                        (this.ObjectCS.Corner == GLN.RevUshape && this.ObjectCS.SiTop < this.SegmentCS.SiTop)) &&
                        (int)this.ObjectCS.SiLeft <= (int)this.SegmentCS.SiLeft && (int)this.ObjectCS.SiRight >= (int)this.SegmentCS.SiLeft)
                    {
                        //V
                        if ((int)this.ObjectCS.SiLeft < (int)this.SegmentCS.SiLeft && (int)this.ObjectCS.SiRight > (int)this.SegmentCS.SiRight)
                        {
                            //２本目のルーティングはこっちから入るように逆から通るようにする
                            if (SiUshapeConnectID.ParseEx(-1) == 2)
                            {
                                // Second line on the segment enters through the inner right to the
                                // segment's right (13/3); otherwise through the inner left to its
                                // left (12/2).
                                this._SiBeginPosition = 13;
                                this._SiEndPosition = 3;
                            }
                            else
                            {
                                //いつもの
                                this._SiBeginPosition = 12;
                                this._SiEndPosition = 2;
                            }
                        }
                        //L
                        else if ((int)this.SegmentCS.SiLeft <= (int)this.ObjectCS.SiLeft && (int)this.ObjectCS.SiLeft <= (int)this.SegmentCS.SiRight)
                        {
                            if (this.ObjectCS.Corner == GLN.Ushape)
                            {
                                // Object left edge within the segment: Ushape uses corner 21 to
                                // the bottom code, RevUshape corner 20 to the top code.
                                this._SiBeginPosition = 21;
                                this._SiEndPosition = 1;
                            }
                            else
                            {
                                this._SiBeginPosition = 20;
                                this._SiEndPosition = 0;
                            }
                        }

                        //B
                        else if ((int)this.SegmentCS.SiLeft <= (int)this.ObjectCS.SiRight && (int)this.ObjectCS.SiRight <= (int)this.SegmentCS.SiRight)
                        {
                            if (this.ObjectCS.Corner == GLN.Ushape)
                            {
                                this._SiBeginPosition = 23;
                                this._SiEndPosition = 1;
                            }
                            else
                            {
                                this._SiBeginPosition = 22;
                                this._SiEndPosition = 0;
                            }
                        }
                    }
                    else if (this.ObjectCS.SiLeft > this.SegmentCS.SiRight)
                    {
                        // Non-U horizontal placement: sides are checked first, then below;
                        // anything else means above, with begin 1 and end 0.
                        this._SiEndPosition = 3;
                        this._SiBeginPosition = 2;
                    }
                    else if (this.ObjectCS.SiRight < this.SegmentCS.SiLeft)
                    {
                        this._SiEndPosition = 2;
                        this._SiBeginPosition = 3;
                    }
                    else if (this.ObjectCS.SiTop > this.SegmentCS.SiBottom)
                    {
                        this._SiEndPosition = 1;
                        this._SiBeginPosition = 0;
                    }
                    else 
                    {
                        this._SiEndPosition = 0;
                        this._SiBeginPosition = 1;
                    }
                }
            }
            // Reaching here with a code still -1 means the U branch matched none of its cases; a
            // generic exception is thrown.
            if (this._SiBeginPosition == -1 || this._SiEndPosition == -1)
            {
                throw new Exception();
            }
            // Type 1 returns the begin code and type 2 the end code; any other type throws.
            if (type == 1) return this._SiBeginPosition;
            if (type == 2) return this._SiEndPosition;
            throw new ArgumentException();
        }

        /// <summary>始点／終点接続先を返す</summary>
        private int GetPosition(int type)
        {
            // Main-canvas counterpart of GetSiPosition, with the same branches on the main
            // coordinates and UshapeConnectID. In horizontal layout the U test requires the
            // object's right edge to reach the segment's right edge, and there is no final -1
            // check.
            if (this._BeginPosition == -1 || this._EndPosition == -1)
            {
                //縦レイアウト時
                if (Property.cfg.data.IsVirtical)
                {
                    //矢印歪み修正をしていないときはUまたはRUだとおかしなことになる
                    //かつ機器がセグメント線をまたいでいる場合
                    if (((this.ObjectCS.Corner == GLN.Ushape && this.ObjectCS.Left < this.SegmentCS.Left) ||
                        (this.ObjectCS.Corner == GLN.RevUshape && this.ObjectCS.Right > this.SegmentCS.Right)) &&
                        (int)this.ObjectCS.Top <= (int)this.SegmentCS.Top && (int)this.SegmentCS.Bottom <= (int)this.ObjectCS.Bottom)
                    {
                        //V
                        if ((int)this.ObjectCS.Top < (int)this.SegmentCS.Top && (int)this.ObjectCS.Bottom > (int)this.SegmentCS.Bottom)
                        {
                            //2本目のルーティングならこっち
                            if (UshapeConnectID.ParseEx(-1) == 2)
                            {
                                // Second line on this segment, per UshapeConnectID, goes under the
                                // segment through the inner bottom.
                                this._BeginPosition = 11;
                                this._EndPosition = 1;
                            }
                            //初期値か1番目
                            else
                            {
                                this._BeginPosition = 10;
                                this._EndPosition = 0;
                            }
                        }
                        //L
                        else if ((int)this.SegmentCS.Top <= (int)this.ObjectCS.Top && (int)this.ObjectCS.Top <= (int)this.SegmentCS.Bottom)
                        {
                            if (this.ObjectCS.Corner == GLN.Ushape)
                            {
                                this._BeginPosition = 20;
                                this._EndPosition = 2;
                            }
                            else
                            {
                                this._BeginPosition = 22;
                                this._EndPosition = 3;
                            }
                        }

                        //B
                        else if ((int)this.SegmentCS.Top <= (int)this.ObjectCS.Bottom && (int)this.ObjectCS.Bottom <= (int)this.SegmentCS.Bottom)
                        {
                            if (this.ObjectCS.Corner == GLN.Ushape)
                            {
                                this._BeginPosition = 21;
                                this._EndPosition = 2;
                            }
                            else
                            {
                                this._BeginPosition = 23;
                                this._EndPosition = 3;
                            }
                        }
                    }
                    else if (this.ObjectCS.Top > this.SegmentCS.Bottom)
                    {
                        // Object entirely below the segment: begin on its top edge, end on the
                        // segment's bottom code.
                        this._EndPosition = 1;
                        this._BeginPosition = 0;
                    }
                    else if (this.ObjectCS.Bottom < this.SegmentCS.Top)
                    {
                        this._EndPosition = 0;
                        this._BeginPosition = 1;
                    }
                    else if (this.ObjectCS.Left > this.SegmentCS.Right)
                    {
                        this._BeginPosition = 2;
                        this._EndPosition = 3;
                    }
                    else
                    {
                        this._BeginPosition = 3;
                        this._EndPosition = 2;
                    }
                }
                //横レイアウト時
                else
                {
                    //矢印歪み修正をしていないときはUまたはRUだとおかしなことになる
                    //かつ機器がセグメント線をまたいでいる場合
                    if (((this.ObjectCS.Corner == GLN.Ushape && this.ObjectCS.Bottom > this.SegmentCS.Bottom) ||
                        (this.ObjectCS.Corner == GLN.RevUshape && this.ObjectCS.Top < this.SegmentCS.Top)) &&
                        (int)this.ObjectCS.Left <= (int)this.SegmentCS.Left && (int)this.ObjectCS.Right >= (int)this.SegmentCS.Right)
                    { 
                        //V
                        if ((int)this.ObjectCS.Left < (int)this.SegmentCS.Left && (int)this.ObjectCS.Right > (int)this.SegmentCS.Right)
                        {
                            //２本目のルーティングならこっち
                            if (UshapeConnectID.ParseEx(-1) == 2)
                            {
                                this._BeginPosition = 13;
                                this._EndPosition = 3;
                            }
                            else
                            {
                                //初期値か1番目
                                this._BeginPosition = 12;
                                this._EndPosition = 2;
                            }

                        }
                        //L
                        else if ((int)this.SegmentCS.Left <= (int)this.ObjectCS.Left && (int)this.ObjectCS.Left <= (int)this.SegmentCS.Right)
                        {
                            if (this.ObjectCS.Corner == GLN.Ushape)
                            {
                                this._BeginPosition = 21;
                                this._EndPosition = 1;
                            }
                            else
                            {
                                this._BeginPosition = 20;
                                this._EndPosition = 0;
                            }
                        }

                        //B
                        else if ((int)this.SegmentCS.Left <= (int)this.ObjectCS.Right && (int)this.ObjectCS.Right <= (int)this.SegmentCS.Right)
                        {
                            if (this.ObjectCS.Corner == GLN.Ushape)
                            {
                                this._BeginPosition = 23;
                                this._EndPosition = 1;
                            }
                            else
                            {
                                this._BeginPosition = 22;
                                this._EndPosition = 0;
                            }
                        }
                    }
                    else if (this.ObjectCS.Left > this.SegmentCS.Right)
                    {
                        // Horizontal layout, object right of the segment: begin on its left edge,
                        // end on the segment's right code.
                        this._EndPosition = 3;
                        this._BeginPosition = 2;
                    }
                    else if (this.ObjectCS.Right < this.SegmentCS.Left)
                    {
                        this._EndPosition = 2;
                        this._BeginPosition = 3;
                    }
                    else if (this.ObjectCS.Top > this.SegmentCS.Bottom)
                    {
                        this._EndPosition = 1;
                        this._BeginPosition = 0;
                    }
                    else
                    {
                        this._EndPosition = 0;
                        this._BeginPosition = 1;
                    }
                }
            }
            // Type 1 is the begin code and type 2 the end code; other values throw.
            if (type == 1) return this._BeginPosition;
            if (type == 2) return this._EndPosition;
            throw new ArgumentException();
        }

        /// <summary>IsSiEnabled を取得</summary>
        private bool GetIsSiEnabled()
        {
            //自分自身の大項目があってないときは負け
            if (this.LiID != Property.cfg.data.LiID)
            {
                // Rows from another large item are never shown on the Si canvas.
                return false;
            }

            //表示を抑制するようになっていたら負け
            if (this.IsNotDisplayDiagram != 0)
            {
                // Suppression applies to both canvases.
                return false;
            }
            //操作しないオブジェクトでも表示可能ならTrue
            if (!this.ObjectCS.IsSiVisible)
            {
                return false;
            }

            //操作しないセグメントでも表示可能ならTrue
            if (!this.SegmentCS.IsSiVisible)
            {
                return false;
            }

            // Unlike IsEnabled, IsSummarized is not checked, so summarized rows still take part on
            // the Si canvas.
            return true;
        }

        /// <summary>
        /// The label sits on the start point's side of the line. If the line runs right-to-left, it
        /// is shifted left by the measured text width, for example SibX 200, SieX 100 and width 60
        /// give 140.
        /// </summary>
        private float GetIpLeft()
        {
            if (this.SibX <= this.SieX)
            {
                return this.SibX;
            }
            return (this.SibX - this.ActualIpWidth);

        }

        /// <summary>
        /// Same rule vertically: a line running upwards moves the label up by the measured text
        /// height.
        /// </summary>
        private float GetIpTop()
        {
            if (this.SibY <= this.SieY)
            {
                return this.SibY;
            }
            return (this.SibY - this.ActualIpHeight);
        }

        /// <summary>
        /// For a sloped or horizontal line the width is 3/7 of the horizontal span in integer
        /// arithmetic, for example span 100 gives 300/7 = 42. A vertical line instead takes the
        /// object's Si width divided among its top or bottom lines.
        /// </summary>
        private float GetIpWidth()
        {
            if (_IpWidth < 0)
            {
                if ((int)Math.Abs(this.SibX - this.SieX) != 0)
                {
                    _IpWidth = (int)Math.Abs(this.SibX - this.SieX) * 3 / 7;
                }
                else if (this.SibY > this.SieY)
                {
                    _IpWidth = this.ObjectCS.SiWidth / (this.ObjectCS.SiTopCnt + 1);
                }
                else
                {
                    _IpWidth = this.ObjectCS.SiWidth / (this.ObjectCS.SiUnderCnt + 1);
                }
            }
            return _IpWidth;
        }

        private float GetIpHeight()
        {
            if (_IpHeight < 0)
            {
                // Height is a third of the vertical span, in integers, so span 100 gives 33. A
                // horizontal line instead shares the object's Si height among its left or right
                // lines.
                if ((int)Math.Abs(this.SibY - this.SieY) != 0)
                {
                    _IpHeight = (int)Math.Abs(this.SibY - this.SieY) / 3;
                }
                else if (this.SibX > this.SieX)
                {
                    _IpHeight = this.ObjectCS.SiHeight / (this.ObjectCS.SiLeftCnt + 1);
                }
                else
                {
                    _IpHeight = this.ObjectCS.SiHeight / (this.ObjectCS.SiRightCnt + 1);
                }
            }
            return _IpHeight;
        }

        private float GetIpFontSize()
        {
            // Computed once by COM.CalcFontSize from HostIpText, the label box truncated to
            // integers, and the constant 9.
            if (_IpFontSize == -1)
            {
                _IpFontSize = COM.CalcFontSize(HostIpText, new Size((int)IpWidth, (int)IpHeight), 9);
            }
            return _IpFontSize;
        }

        /// <summary>矢視かつUshapeのときの数え上げ</summary>
        private int GetBeginOrder()
        {
            // Ranks the whole sibling group at once: every enabled row on the same VRF with the
            // same begin code gets 1..n written into its cache. Top and bottom sides sort by
            // segment Left; other sides sort by segment Top.
            if (this._BeginOrder == -1)
            {
                //始点がDownが多い場合X軸の順番をみてXのソートをする,Downが少ない場合Y軸の順番をみてYのソートをする
                if (this.BeginPosition == 0 || this.BeginPosition == 1)
                {
                    int like = 1;
                    // Example: three top-side rows whose segments sit at Left 300, 100 and 200 get
                    // orders 3, 1 and 2. A row that is not enabled is not ranked and keeps -1.
                    foreach (var c in UI.MDB.DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == this.ObjectID && c.BeginPosition == this.BeginPosition).OrderBy(c => c.SegmentCS.Left))
                    {
                        c._BeginOrder = like;
                        like++;
                    }//foreach
                }
                else
                {
                    int like = 1;
                    foreach (var c in UI.MDB.DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == this.ObjectID && c.BeginPosition == this.BeginPosition).OrderBy(c => c.SegmentCS.Top))
                    {

                        c._BeginOrder = like;
                        like++;
                    }//foreach
                }
            }
            return this._BeginOrder;
        }
        /// <summary>矢視かつUshapeのときの数え上げ</summary>
        private int GetSiBeginOrder()
        {
            // Si ranking uses IsSiEnabled and Si positions, sorting by segment SiLeft for top and
            // bottom sides and SiTop otherwise.
            if (this._SiBeginOrder == -1)
            {

                //始点がDownが多い場合X軸の順番をみてXのソートをする,Downが少ない場合Y軸の順番をみてYのソートをする
                if (this.SiBeginPosition == 0 || this.SiBeginPosition == 1)
                {
                    int like = 1;
                    foreach (var c in UI.MDB.DB.IPDL.Where(c => c.IsSiEnabled && c.ObjectID == this.ObjectID && c.SiBeginPosition == this.SiBeginPosition).OrderBy(c => c.SegmentCS.SiLeft))
                    {
                        c._SiBeginOrder = like;
                        like++;
                    }//foreach
                }
                else
                {
                    int like = 1;
                    foreach (var c in UI.MDB.DB.IPDL.Where(c => c.IsSiEnabled && c.ObjectID == this.ObjectID && c.SiBeginPosition == this.SiBeginPosition).OrderBy(c => c.SegmentCS.SiTop))
                    {
                        c._SiBeginOrder = like;
                        like++;
                    }//foreach
                }
            }
            return this._SiBeginOrder;
        }

        private int GetEndOrder()
        {
            // End ranks group rows on the same segment with the same end code and sort by the
            // connected object's Left, or Top for side codes, so lines arriving at a segment are
            // spread in the order their objects sit.
            if (this._EndOrder == -1)
            {

                //始点がDownが多い場合X軸の順番をみてXのソートをする,Downが少ない場合Y軸の順番をみてYのソートをする
                if (this.EndPosition == 0 || this.EndPosition == 1)
                {
                    int like = 1;
                    foreach (var c in UI.MDB.DB.IPDL.Where(c => c.IsEnabled && c.SegmentID == this.SegmentID && c.EndPosition == this.EndPosition).OrderBy(c => c.ObjectCS.Left))
                    {

                        c._EndOrder = like;
                        like++;
                    }//foreach
                }
                else
                {
                    int like = 1;
                    foreach (var c in UI.MDB.DB.IPDL.Where(c => c.IsEnabled && c.SegmentID == this.SegmentID && c.EndPosition == this.EndPosition).OrderBy(c => c.ObjectCS.Top))
                    {

                        c._EndOrder = like;
                        like++;
                    }//foreach
                }
            }
            return this._EndOrder;
        }

        private int GetSiEndOrder()
        {
            // Si end ranks, sorted by the object's SiLeft or SiTop.
            if (this._SiEndOrder == -1)
            {

                //始点がDownが多い場合X軸の順番をみてXのソートをする,Downが少ない場合Y軸の順番をみてYのソートをする
                if (this.SiEndPosition == 0 || this.SiEndPosition == 1)
                {
                    int like = 1;
                    foreach (var c in UI.MDB.DB.IPDL.Where(c => c.IsSiEnabled && c.SegmentID == this.SegmentID && c.SiEndPosition == this.SiEndPosition).OrderBy(c => c.ObjectCS.SiLeft))
                    {

                        c._SiEndOrder = like;
                        like++;
                    }//foreach
                }
                else
                {
                    int like = 1;
                    foreach (var c in UI.MDB.DB.IPDL.Where(c => c.IsSiEnabled && c.SegmentID == this.SegmentID && c.SiEndPosition == this.SiEndPosition).OrderBy(c => c.ObjectCS.SiTop))
                    {
                        c._SiEndOrder = like;
                        like++;
                    }//foreach
                }
            }
            return this._SiEndOrder;
        }

        /// <summary>セグメントのクラス（外向け）</summary>
        private ItemsSegDL GetSegmentCS()
        {
            // Returning null in internal mode keeps the layout and address getters from touching
            // the database while it is being filled.
            if (UI.SVM.IsInternalDoing)
            {
                return null;
            }
            // Only a successful lookup is kept. A failed one is retried on every read, but once a
            // segment is cached, a later change to SegmentID is not picked up.
            if (this._SegmentCS == null)
	        {
                this._SegmentCS = UI.MDB.DB.SegDL.FirstOrDefault(c => c.ID == this.SegmentID);
            }
            return this._SegmentCS;
        }

        /// <summary>リストボックス要素のクラス（外向け）</summary>
        private ItemsVRF GetObjectCS()
        {
            // Same internal-mode rule as GetSegmentCS.
            if (UI.SVM.IsInternalDoing)
            {
                return null;
            }
            // Cached after the first hit; a later change to ObjectID is not followed once a
            // reference is held.
            if (this._ObjectCS == null)
	        {
                this._ObjectCS = UI.MDB.DB.VRFDL.FirstOrDefault(c => c.ID == this.ObjectID);
            }
            return this._ObjectCS;
        }

        //setters
        private void SetHostName(string value)
        {
            //参照元が設定されていなかった場合は、選択された時に選ばれるため、セットしておいて結果を出さある
            if (ObjectCS != null)
            {
                // With an object, the host name is written onto the shared VRF object itself.
                // Without one, it is kept locally for SetObjectCS to use.
                ObjectCS.HostName = value;
            }
            else
            {
                this._HostName = value;
            }
        }

        private void SetFreeName(string value)
        {
            // Without a resolved object, the value is discarded.
            if (ObjectCS != null)
            {
                ObjectCS.FreeName = value;
            }
        }

        private bool GetIsValidIP()
        {
            // Summarized rows count as valid without parsing.
            if (this is ItemsSummarizedIPDL)
            {
                return true;
            }
            // The v4 text is built as address + "/" + prefix. The row is valid when either the v4
            // or the v6 pair parses, so a v6-only row with an empty v4 address still passes.
            CSSeg TempCS = CCF.GetCSSeg(this.IPAddress + "/" + this.Prefix);
            CsIPv6seg TempCS2 = CCF.GetCSIPv6Seg(this.v6IPAddress, this.v6Prefix);
            if (TempCS == null && TempCS2 == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Lines are skipped when either end is a predicted item or hidden. Only then is a pen
        /// created, used and disposed.
        /// </summary>
        private void DrawCommon(Graphics grap, int state)
        {
            //IPDLが繋がるLimCSが出力対象外だったら出力しない
            if (this.ObjectCS.IsPredict || this.SegmentCS.IsPredict)
            {
                return;
            }
            //IPDLが繋がるLIMCSが表示対象外だったら出力しない
            if (!this.ObjectCS.IsVisible || !this.SegmentCS.IsVisible)
            {
                return;
            }

            //定義されたペンをもってくる
            Pen linepen = DefinePen(state);

            // Reading bX and the other endpoints here triggers their lazy computation if the
            // caches were reset.
            grap.DrawLine(linepen, this.bX, this.bY, this.eX, this.eY);

            linepen.Dispose();
            
        }

        /// <summary>
        /// Same checks as DrawCommon with the Si flags. The IP label is also drawn at IpLeft and
        /// IpTop in black, using the computed font size.
        /// </summary>
        private void SiDrawCommon(Graphics grap, int state)
        {
            //IPDLが繋がるLimCSが出力対象外だったら出力しない
            if (this.ObjectCS.IsSiPredict || this.SegmentCS.IsSiPredict)
            {
                return;
            }
            //IPDLが繋がるLIMCSが表示対象外だったら出力しない
            if (!this.ObjectCS.IsSiVisible || !this.SegmentCS.IsSiVisible)
            {
                return;
            }

            //定義されたペンをもってくる
            Pen linepen = DefinePen(state);


            grap.DrawLine(linepen, this.SibX, this.SibY, this.SieX, this.SieY);
            // A font is created per draw and disposed with the pen after both strings and lines
            // are drawn.
            Font drawFont = new Font("メイリオ", this.IpFontSize);
            grap.DrawString(this.HostIpText, drawFont, Brushes.Black, (int)this.IpLeft, (int)this.IpTop);
            linepen.Dispose();
            drawFont.Dispose();
        }

        private bool GetCheckObjects()
        {
            // Rows of another large item are not checked and report true.
            if (Property.cfg.data.LiID != this.LiID)
            {
                return true;
            }

            //ObjectCSがリストに存在するかしらべる
            if (!UI.MDB.DB.VRFDL.Any(c => c.ID == this.ObjectID))
            {
                // The referenced VRF and segment must both still exist in their lists.
                return false;
            }

            //SegmentCSがリストに存在するかしらべる
            if (!UI.MDB.DB.SegDL.Any(c => c.ID == this.SegmentID))
            {
                return false;
            }
            //ObjectCSが表示状態かしらべる、見えなかったら落とす（サマリーのほうは別状態なので省く）
            if (!this.ObjectCS.IsVisibleWithoutSum)
            {
                // The object is checked with IsVisibleWithoutSum, which ignores summary-related
                // visibility, while the segment uses its plain IsVisible.
                return false;
            }

            //SegmentCSが表示状態かしらべる、見えなかったら落とす
            if (!this.SegmentCS.IsVisible)
            {
                return false;
            }
            //今ある
            return true;
        }

        //iPDLのシリアライズ用に入れておきます
        private string GetRoutingStr()
        {
            // A null list yields an empty string.
            if (RoutingIDs.Null())
            {
                return "";
            }
            // IDs whose routing was removed from RoutingDL are dropped from this row permanently
            // as a side effect of reading.
            RoutingIDs.RemoveAll(c => !UI.MDB.DB.RoutingDL.Any(d => d.ID == c));
            // Each routing becomes "Protocol AD", for example "BGP 20". The output follows
            // RoutingDL order, not the order of RoutingIDs.
            var TempA = UI.MDB.DB.RoutingDL.Where(c => RoutingIDs.Contains(c.ID)).Select(c => c.Protocol + " " + c.AD);
            return String.Join("\r\n", TempA);
        }

        /// <summary>
        /// Finds the first other row on the same segment, compared by reference. With none, this
        /// line is the first and returns "1". Otherwise the segment is compared with that row's
        /// object: above or left of it gives "1", else "2".
        /// </summary>
        private string GetUshapeConnectID()
        {
            //U字だったらまずセグメント線にほかの機器が接続されていないかしらべる
            var TempCS = UI.MDB.DB.IPDL.FirstOrDefault(c => c.SegmentCS == this.SegmentCS && !(c == this));
            //相方が見つからなかったら、このIPSegmentCSには接続がない、つまり”１本目になる”ので、Decideメソッドの初期値”1”を返す
            if (TempCS == null)
            {
                return "1";
            }
            //どちらかのルールがあるのでフラグによって使えるUも変わる
            //縦配置の場合
            if (Property.cfg.data.IsVirtical)
            {
                //引数のIDPLとの機器の上下関係を比較する
                if (this.SegmentCS.Top < TempCS.ObjectCS.Top)
                {
                    // Example in vertical layout: segment Top 100 and the partner object's Top 250
                    // give "1"; segment Top 300 gives "2".
                    return "1";
                }
                else
                {
                    return "2";
                }
            }
            //横配置の場合
            else
            {
                //引数のIDPLとの機器の左右関係を比較する
                if (this.SegmentCS.Left < TempCS.ObjectCS.Left)
                {
                    return "1";
                }
                else
                {
                    return "2";
                }
            }
        }

        /// <summary>
        /// Si variant of GetUshapeConnectID, comparing SiTop or SiLeft.
        /// </summary>
        private string GetSiUshapeConnectID()
        {
            //U字だったらまずセグメント線にほかの機器が接続されていないかしらべる
            var TempCS = UI.MDB.DB.IPDL.FirstOrDefault(c => c.SegmentCS == this.SegmentCS && !(c == this));
            //相方が見つからなかったら、このIPSegmentCSには接続がない、つまり”１本目になる”ので、Decideメソッドの初期値”1”を返す
            if (TempCS == null)
            {
                return "1";
            }
            //どちらかのルールがあるのでフラグによって使えるUも変わる
            //縦配置の場合
            if (Property.cfg.data.IsVirtical)
            {
                //引数のIDPLとの機器の上下関係を比較する
                if (this.SegmentCS.SiTop < TempCS.ObjectCS.SiTop)
                {
                    return "1";
                }
                else
                {
                    return "2";
                }
            }
            //横配置の場合
            else
            {
                //引数のIDPLとの機器の左右関係を比較する
                if (this.SegmentCS.SiLeft < TempCS.ObjectCS.SiLeft)
                {
                    return "1";
                }
                else
                {
                    return "2";
                }
            }
        }


        //actuals
        private float GetActualIpSize(int type)
        {
            // Width and height are measured together on a temporary bitmap the size of the label
            // box, using the label font, then cached until SetSiInitialize clears them. The
            // bitmap, graphics and font are disposed right after.
            if (_ActualIpHeight < 0 || _ActualIpWidth < 0)
            {
                //参照型はGraphicsがないため、ビットマップから拝借する。Height巨大で描画できないため、IPアドレスの描画範囲と同じ幅にして、Mesuerstringを行う。
                Bitmap bitMap = new Bitmap((int)this.IpWidth, (int)this.IpHeight);
                Graphics tempGraphics = Graphics.FromImage(bitMap);
                Font tempFont = new Font("メイリオ", this.IpFontSize);
                SizeF textSize = tempGraphics.MeasureString(this.HostIpText, tempFont);
                _ActualIpHeight = textSize.Height;
                _ActualIpWidth = textSize.Width;

                bitMap.Dispose();
                tempGraphics.Dispose();
                tempFont.Dispose();
            }
            // Type 1 returns the width; any other value returns the height.
            if (type == 1)
            {
                return _ActualIpWidth;
            }
            else
            {
                return _ActualIpHeight;
            }
        }

        private string GetHostIpText()
        {
            // With both addresses, the label is HostIP, a line break, then v6HostIP.
            if (this.HostIP.NotNull() && this.v6HostIP.NotNull())
            {
                return this.HostIP + "\r\n" + this.v6HostIP;
            }
            // An empty v6 host IP shows only the v4 one; otherwise only v6 is left.
            if (this.v6HostIP.Null())
            {
                return this.HostIP ?? "";
            }
            return this.v6HostIP ?? "";
        }

        private string GetVipIpText()
        {
            // Both VIPs stack with a line break; an empty v4 VIP falls back to v6.
            if (this.VIPIP.NotNull() && this.v6VIPIP.NotNull())
            {
                return this.VIPIP + "\r\n" + this.v6VIPIP;
            }
            if (this.VIPIP.Null())
            {
                return this.v6VIPIP ?? "";
            }
            return this.VIPIP ?? "";
        }
        
        private string GetVipText()
        {
            // Same stacking for the bare VIP values, without the prefix.
            if (this.VIP.NotNull() && this.v6VIP.NotNull())
            {
                return this.VIP + "\r\n" + this.v6VIP;
            }
            if (this.VIP.Null())
            {
                return this.v6VIP;
            }
            return this.VIP;
        }
        
        private string GetIPAddress()
        {
            // The stored v4 address is hidden, not cleared, while the segment has no v4
            // definition. It reappears once the segment gets one. The v6 and VIP getters follow
            // the same rule. A row typed in before it has a segment shows what was typed.
            if(this.SegmentCS != null && this.SegmentCS.SegCS == null)
            {
                return "";
            }

            // SegmentCS is also null during internal mode, so loading code reading this property
            // gets the stored value unfiltered.
            return _IPAddress;
        }
        
        private string Getv6IPAddress()
        {
            if(this.SegmentCS != null && this.SegmentCS.v6SegCS == null)
            {
                return "";
            }

            return _v6IPAddress;
        }
        
        private string GetVIP()
        {
            if(this.SegmentCS != null && this.SegmentCS.SegCS == null)
            {
                return "";
            }

            return _VIP;
        }
        
        private string Getv6VIP()
        {
            if(this.SegmentCS != null && this.SegmentCS.v6SegCS == null)
            {
                return "";
            }

            return _v6VIP;
        }

        #endregion
    }
}
