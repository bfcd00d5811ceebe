/*
 * Models one network segment, holding an IPv4 and/or an IPv6 prefix and a link to a VLAN, and
 * draws it as a bar on the main diagram and again on the Si-prefixed canvas. Address edits pass
 * through SetSegText or Setv6SegText, which check the prefix, drop other segments that contain it
 * from DB.SegDL, and rebuild the attached entries in DB.IPDL with fresh addresses. Layout values
 * (size, position, label, font size, end counts and width flags) are computed lazily into fields
 * that hold -1, empty or null until first read. SetInitialize and SetSiInitialize reset those
 * fields, and DoInitialize and DoSiInitialize fill them again in a fixed order. The main canvas
 * uses SVM.LogCB and the Si canvas uses SVM.SiLogCB, so most members come in matching pairs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using System.Windows;
using System.ComponentModel;

using CommonClass;

using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;

using static NetworkDesignAutomation.UI.MDB;
using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.DataBase
{
    /// <summary>
    /// Only the public read/write members without XmlIgnore are written by the XML serializer: the
    /// two address texts, the two prefix lengths, VlanID, ID, LiID, Description and Group.
    /// Everything marked XmlIgnore is derived from those values or from the shared DB lists each
    /// time it is read.
    /// </summary>
    [Serializable()]
    public class ItemsSegDL : BsItemsObject
    {
        /// <summary>
        /// Stored IPv4 network address text. It is usually written by SetSegText together with
        /// _Len, so the two stay a matching pair.
        /// </summary>
        private string _NetAddress;
        private string _v6NetAddress;
        /// <summary>
        /// Prefix length kept as text, for example "24". It is only ever set to empty in SetLen or
        /// set through SetSegText, never directly from the Len setter.
        /// </summary>
        private string _Len;
        private string _v6Len;
        /// <summary>
        /// Cached Si label. An empty value means GetSiText must rebuild it on the next read.
        /// </summary>
        private string _SiText;
        /// <summary>
        /// Three-state caches: null means not yet computed. The matching GetIncluding... method
        /// fills them, and SetInitialize or SetSiInitialize sets them back to null.
        /// </summary>
        private bool? _IncludingWidth1;
        private bool? _IncludingWidth2;
        private bool? _IncludingSiWidth1;
        private bool? _IncludingSiWidth2;
        /// <summary>
        /// Geometry caches start at -1 because each getter recomputes only while the value is below
        /// zero. A position that comes out negative, such as Top when Y is 0, is therefore worked
        /// out again on every read.
        /// </summary>
        private float _Height = -1f;
        private float _SiHeight = -1f;
        private float _Width = -1f;
        private float _SiWidth = -1f;
        private float _Top = -1f;
        private float _SiTop = -1f;
        private float _Left = -1f;
        private float _SiLeft = -1f;
        /// <summary>
        /// Per-side counts of attached IP entries. A value of -1 means not yet counted.
        /// </summary>
        private int _TopCnt = -1;
        private int _UnderCnt = -1;
        private int _LeftCnt = -1;
        private int _RightCnt = -1;
        private int _SiTopCnt = -1;
        private int _SiUnderCnt = -1;
        private int _SiLeftCnt = -1;
        private int _SiRightCnt = -1;

        public string NetAddress
        {
            get { return _NetAddress; }
            // Never stores the value directly except in the cases handled by SetNetAddress. In
            // most cases the change is rerouted through SetSegText together with the current Len.
            set { SetNetAddress(value); }
        }
        public string v6NetAddress
        {
            get { return _v6NetAddress; }
            set { Setv6NetAddress(value); }
        }
        public string Len
        {
            get { return _Len; }
            // Every assignment goes through SetLen, so a new prefix length is checked together
            // with the stored network address.
            set { SetLen(value); }
        }
        public string v6Len
        {
            get { return _v6Len; }
            set { Setv6Len(value); }
        }
        /// <summary>
        /// A value of 0 is what SetVlan writes when the VLAN is cleared. VlanCS resolves the ID
        /// against DB.VlanDL on every read and yields null when no VLAN has that ID.
        /// </summary>
        public int VlanID { get; set; }
        [XmlIgnore(), IgnoreDiff()]
        public ItemsVlan VlanCS
        {
            get
            {
                return DB.VlanDL.FirstOrDefault(c => c.ID == VlanID);
            }
        }

        /// <summary>
        /// A new instance takes a fresh ID from CDF.GetUniqueSegID. Because the setter is public, a
        /// value read from XML replaces it after construction. LiID likewise starts from
        /// cfg.data.LiID.
        /// </summary>
        public override int ID { get; set; } = CDF.GetUniqueSegID();
        public int LiID { get; set; } = cfg.data.LiID;

        [XmlIgnore()]
        public string Vlan
        {
            // Reads the number from the linked VLAN and falls back to an empty string.
            get
            {
                return GetVlanNo();
            }
            set
            {
                SetVlan(value);
            }
        }

        [XmlIgnore()]
        public string VlanName
        {
            get
            {
                return GetVlanName();
            }
            set
            {
                SetVlanName(value);
            }
        }

        private string _Description = "";
        public string Description
        {
            get { return _Description; }
            set { SetDescription(value); }
        }

        [XmlIgnore(), IgnoreDiff()]
        public string Subnet
        {
            // Derived from _Len on every read and not stored. Setting it converts the mask back to
            // a prefix length in SetSubnet and assigns that to Len.
            get
            {
                return CCF.GetSubnetFromPrefix(_Len.ParseEx(-1));
            }
            set
            {
                SetSubnet(value);
            }
        }

        [XmlIgnore(), IgnoreDiff()]
        public SortableBindingList<ItemsIPAddrDL> IpList
        {
            // Builds a new list on every read, so changes made to the returned rows are not kept
            // by this object.
            get { return GetIpList(); }
        }

        [XmlIgnore(), IgnoreDiff()]
        public SortableBindingList<Itemsv6IPAddrDL> v6IpList
        {
            get { return Getv6IpList(); }
        }

        [XmlIgnore(), IgnoreDiff()]
        public CSSeg SegCS
        {
            // A new CSSeg is built on each read from NetAddress and Len, and it is null whenever
            // CSSeg.CheckIP rejects them. Min, Max, IpList and GetSegText all depend on this.
            get { return GetSegCS(); }
            set { SetSegCS(value); }
        }

        [XmlIgnore(), IgnoreDiff()]
        public CsIPv6seg v6SegCS
        {
            get { return Getv6SegCS(); }
            set { Setv6SegCS(value); }
        }

        [XmlIgnore(), IgnoreDiff()]
        public string SegTabName { get { return NetAddress + "_" + Len; } }

        [XmlIgnore(), IgnoreDiff()]
        public string SegText
        {
            get { return GetSegText(); }
            set { SetSegText(value); }
        }

        [XmlIgnore(), IgnoreDiff()]
        public string v6SegText { get { return Getv6SegText(); } set { Setv6SegText(value); } }
        [XmlIgnore()]
        public override bool IsVisible { get { return GetVisible(); } set { SetVisible(value); } }
        [XmlIgnore()]
        public override bool IsSiVisible { get { return GetSiVisible(); } set { SetSiVisible(value); } }

        /// <summary>
        /// Both Min and Max are 0 when there is no valid IPv4 segment. Such segments therefore sort
        /// ahead of every valid one in NormalCompare.
        /// </summary>
        [XmlIgnore(), IgnoreDiff()]
        public uint Min { get { return SegCS?.Min ?? 0; } }
        [XmlIgnore(), IgnoreDiff()]
        public uint Max { get { return SegCS?.Max ?? 0; } }
        [XmlIgnore(), IgnoreDiff()]
        public override float Height { get { return GetHeight(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float PreHeight { get { return GetPreHeight(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float SiHeight { get { return GetSiHeight(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float PreSiHeight { get { return GetPreSiHeight(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float Width { get { return GetWidth(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float PreWidth { get { return GetPreWidth(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float SiWidth { get { return GetSiWidth(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float PreSiWidth { get { return GetPreSiWidth(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float Top { get { return GetTop(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float PreTop { get { return GetPreTop(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float SiTop { get { return GetSiTop(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float Left { get { return GetLeft(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float SiLeft { get { return GetSiLeft(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override string Text { get { return GetText(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override string SiText { get { return GetSiText(); } }
        /// <summary>
        /// Built on Top and Height, so it uses the same cached values and is only as current as
        /// those caches.
        /// </summary>
        [XmlIgnore(), IgnoreDiff()]
        public override float Bottom { get { return Top + Height; } }
        [XmlIgnore(), IgnoreDiff()]
        public override float SiBottom { get { return SiTop + SiHeight; } }
        [XmlIgnore(), IgnoreDiff()]
        public override float Right { get { return Left + Width; } }
        [XmlIgnore(), IgnoreDiff()]
        public override float SiRight { get { return SiLeft + SiWidth; } }
        [XmlIgnore(), IgnoreDiff()]
        public override float SiPreTop { get { return GetSiPreTop(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float PreLeft { get { return GetPreLeft(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override float SiPreLeft { get { return GetSiPreLeft(); } }
        /// <summary>
        /// Corner and ObjType both report GLN.Segment. The ObjType setter throws the value away, so
        /// the type cannot change.
        /// </summary>
        [XmlIgnore(), IgnoreDiff()]
        public override string Corner { get { return GLN.Segment; } }
        [XmlIgnore(), IgnoreDiff()]
        public override Brush ObjectColor { get { return Brushes.Black; } }
        [XmlIgnore(), IgnoreDiff()]
        public override int ObjectCnt { get { return 1; } }
        /// <summary>
        /// Despite the name, a true value makes DrawSegmentActual draw a horizontal bar. The rule
        /// for choosing it is in GetIsVirtical.
        /// </summary>
        [XmlIgnore(), IgnoreDiff()]
        public bool IsVirtical { get { return GetIsVirtical(); } }
        [XmlIgnore(), IgnoreDiff()]
        public bool IsSiVirtical { get { return GetIsSiVirtical(); } }
        /// <summary>
        /// Each side count covers the enabled IP entries of this segment with one EndPosition
        /// value: 0 for top, 1 for under, 2 for left and 3 for right.
        /// </summary>
        [XmlIgnore(), IgnoreDiff()]
        public override int TopCnt { get { return GetTopCnt(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override int UnderCnt { get { return GetUnderCnt(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override int LeftCnt { get { return GetLeftCnt(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override int RightCnt { get { return GetRightCnt(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override int SiTopCnt { get { return GetSiTopCnt(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override int SiUnderCnt { get { return GetSiUnderCnt(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override int SiLeftCnt { get { return GetSiLeftCnt(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override int SiRightCnt { get { return GetSiRightCnt(); } }
        [XmlIgnore(), IgnoreDiff()]
        public bool IsContainsVlan { get { return GetIsContainsVlan(); } }
        [XmlIgnore(), IgnoreDiff()]
        public override string ObjType { get { return GLN.Segment; } set { } }

        [XmlIgnore(), IgnoreDiff()]
        public override string HintText { get { return GetHintText(); } }

        /// <summary>
        /// Shows the visibility flags as 0 or 1. Writing one of them also places or clears the grid
        /// position.
        /// </summary>
        [XmlIgnore(), IgnoreDiff()]
        public override int CheckSiVisible { get { return GetCheckSiVisible(); } set { SetCheckSiVisible(value); } }
        [XmlIgnore(), IgnoreDiff()]
        public override int CheckVisible { get { return GetCheckVisible(); } set { SetCheckVisible(value); } }

        /// <summary>
        /// Si grid entries are keyed by the currently selected sheet, so the Si width scale can
        /// differ from sheet to sheet.
        /// </summary>
        [XmlIgnore(), IgnoreDiff()]
        protected override int DicSiKey { get { return SVM.SelectedLogSiID; } }
        /// <summary>
        /// True when any IP entry carries this segment's network address. SetSegText refuses to be
        /// absorbed by a containing segment that is in use.
        /// </summary>
        [XmlIgnore(), IgnoreDiff()]
        public bool IsUsed { get { return DB.IPDL.Any(c => c.NetAddress == _NetAddress); } }
        [XmlIgnore(), IgnoreDiff()]
        public bool IncludingWidth1 { get { return GetIncludingWidth1(); } }
        [XmlIgnore(), IgnoreDiff()]
        public bool IncludingWidth2 { get { return GetIncludingWidth2(); } }
        [XmlIgnore(), IgnoreDiff()]
        public bool IncludingSiWidth1 { get { return GetIncludingSiWidth1(); } }
        [XmlIgnore(), IgnoreDiff()]
        public bool IncludingSiWidth2 { get { return GetIncludingSiWidth2(); } }
        /// <summary>
        /// Starts as an empty string rather than null, so a segment without a group serializes and
        /// compares as empty.
        /// </summary>
        public string Group { get; set; } = "";
        [XmlIgnore(), IgnoreDiff()]
        public List<string> AddressHint { get { return GetAddressHint(); } }

        public override void Draw(Graphics grap)
        {
            Check.Null(grap);

            // The main canvas draws its label in red, while the VLAN canvas variants below use
            // black.
            DrawCommon(grap, DefinePen(0), Brushes.Red);
        }

        public override void SiDraw(Graphics grap)
        {
            Check.Null(grap);

            // Passing 1 tells DefinePen that the Si canvas itself is being drawn.
            DrawSiCommon(grap, DefinePen(1), Brushes.Red);
        }

        public override void DrawInVlanCanvas(Graphics grap)
        {
            Check.Null(grap);

            DrawCommon(grap, DefinePenInVlanCanvas(), Brushes.Black);
        }

        public override void SiDrawInVlanCanvas(Graphics grap)
        {
            Check.Null(grap);

            DrawSiCommon(grap, DefinePenInVlanCanvas(), Brushes.Black);
        }

        /// <summary>
        /// Clears every main-canvas cache and sets CanInitialize so that the next DoInitialize
        /// recomputes them.
        /// </summary>
        public override void SetInitialize(bool isStarted)
        {
            CanInitialize = true;

            _Text = "";
            _FontSize = -1;
            _Height = -1;
            _Width = -1;
            _Left = -1;
            _Top = -1;
            _LeftCnt = -1;
            _RightCnt = -1;
            _TopCnt = -1;
            _UnderCnt = -1;
            _IncludingWidth1 = null;
            _IncludingWidth2 = null;
            _Areas = null;

            // Callers that are themselves being reset pass false. This stops the reset from
            // cascading back through the attached objects.
            if (isStarted != true)
            {
                return;
            }

            // Objects are reset first with false so they do not cascade again, and then every IP
            // entry matched by SegmentCS.ID is reset.
            DB.IPDL.Where(c => c.SegmentCS.ID == ID).ForEach(c => { c.ObjectCS.SetInitialize(false); });
            DB.IPDL.Where(c => c.SegmentCS.ID == ID).ForEach(c => { c.SetInitialize(); });
        }

        /// <summary>
        /// Resets only geometry, text and font size. The side counts, the width flags and
        /// CanInitialize are left as they are.
        /// </summary>
        public override void SetInitializeCanvas()
        {
            _Height = -1;
            _Width = -1;
            _Left = -1;
            _Top = -1;
            _Text = "";
            _FontSize = -1;
        }

        /// <summary>
        /// Si counterpart of SetInitialize. Note that it matches attached entries by SegmentCS
        /// reference, whereas SetInitialize compares IDs.
        /// </summary>
        public override void SetSiInitialize(bool isStarted)
        {
            CanSiInitialize = true;

            _SiText = "";
            _SiFontSize = -1;
            _SiHeight = -1;
            _SiWidth = -1;
            _SiLeft = -1;
            _SiTop = -1;
            _SiLeftCnt = -1;
            _SiRightCnt = -1;
            _SiTopCnt = -1;
            _SiUnderCnt = -1;
            _IncludingSiWidth1 = null;
            _IncludingSiWidth2 = null;
            _SiAreas = null;

            if (isStarted != true)
            {
                return;
            }

            DB.IPDL.Where(c => c.SegmentCS == this).ForEach(c => { c.ObjectCS.SetSiInitialize(false); });
            DB.IPDL.Where(c => c.SegmentCS == this).ForEach(c => { c.SetSiInitialize(); });
        }

        /// <summary>
        /// Fills all caches once after SetInitialize. Text is read before FontSize because GetText
        /// sets _FontSize back to -1 when it rebuilds the label, and the font size is computed from
        /// the finished text, width and height.
        /// </summary>
        public override void DoInitialize()
        {
            if (CanInitialize == false)
            {
                return;
            }

            GetLeft();
            GetTop();
            GetWidth();
            GetHeight();
            GetText();
            GetFontSize();
            GetTopCnt();
            GetUnderCnt();
            GetLeftCnt();
            GetRightCnt();
            GetIncludingWidth1();
            GetIncludingWidth2();

            // Cleared after the fill, so further calls do nothing until SetInitialize runs again.
            CanInitialize = false;
        }

        /// <summary>
        /// Si counterpart of DoInitialize, with the same order and the same reason for reading
        /// SiText before SiFontSize.
        /// </summary>
        public override void DoSiInitialize()
        {
            if (CanSiInitialize == false)
            {
                return;
            }

            GetSiLeft();
            GetSiTop();
            GetSiWidth();
            GetSiHeight();
            GetSiText();
            GetSiFontSize();
            GetSiTopCnt();
            GetSiUnderCnt();
            GetSiLeftCnt();
            GetSiRightCnt();
            GetIncludingSiWidth1();
            GetIncludingSiWidth2();

            CanSiInitialize = false;
        }

        /// <summary>
        /// The CRP pens are shared objects, so their width is set again on each call before they
        /// are returned. canvasState 1 means the Si canvas is being drawn.
        /// </summary>
        public override Pen DefinePen(int canvasState)
        {
            float ww = 2.0f;

            // On the SI sheet, the main canvas is drawn with a pink pen of width 4 for segments
            // visible on Si. Segments not visible on Si fall through to black, with no focus
            // highlight in that case.
            if ((SVM.IsSIsheet == true) && (canvasState != 1))
            {
                if (IsSiVisible == true)
                {
                    CRP.PinkW.Width = ww * 2;

                    return CRP.PinkW;
                }
            }
            else
            {
                // Any of the selection or drag states gives a blue pen of width 4, which is twice
                // the base width of 2.
                if ((Focus == true) || (MultiSelected == true) || (Dragging == true) || (Catched == true))
                {
                    CRP.BlueW.Width = ww * 2;

                    return CRP.BlueW;
                }
            }

            CRP.BlackW.Width = ww;

            return CRP.BlackW;
        }

        /// <summary>
        /// Orders segments by start address.
        /// </summary>
        public override int NormalCompare<T>(T item)
        {
            // The item must be an ItemsSegDL, because the result of the as-cast is used without a
            // check.
            ItemsSegDL tmp = item as ItemsSegDL;

            return Min.CompareTo(tmp.Min);
        }

        public override bool HasRouting(int routingID)
        {
            // Only the first enabled entry is consulted. AddRouting and DeleteRouting change every
            // enabled entry of the segment, which keeps all of them in step.
            ItemsIPDL ip = DB.IPDL.FirstOrDefault(c => c.IsEnabled == true && c.SegmentID == ID);

            if (ip == null)
            {
                return false;
            }

            return ip.HasRouting(routingID);
        }

        public override void AddRouting(int routingID)
        {
            DB.IPDL.Where(c => c.IsEnabled == true && c.SegmentID == ID).ForEach(c => { c.AddRouting(routingID); });
        }

        public override void DeleteRouting(int routingID)
        {
            DB.IPDL.Where(c => c.IsEnabled == true && c.SegmentID == ID).ForEach(c => { c.DeleteRouting(routingID); });
        }

        /// <summary>
        /// In the vertical case, the label box starts half a width left of the bar, is twice the
        /// bar's width wide and starts half a height down. Otherwise it is three widths wide and
        /// sits right under the bar. For example, with SiLeft 100 and SiWidth 40, the box spans x
        /// 80 to 160 in the vertical case or x 60 to 180 otherwise.
        /// </summary>
        private void DrawSiCommon(Graphics grap, Pen bPen, Brush textColor)
        {
            // The font size comes from the cached SiFontSize, and the font is disposed after
            // drawing.
            var liFont = new Font("Meiryo UI", SiFontSize);
            RectangleF beRect;
            RectangleF arRect;

            if (IsSiVirtical == true)
            {
                beRect = new RectangleF(SiPreLeft - PreSiWidth * 0.5f, SiPreTop + PreSiHeight / 2, PreSiWidth * 2, PreSiHeight);
                arRect = new RectangleF(SiLeft - SiWidth * 0.5f, SiTop + SiHeight / 2, SiWidth * 2, SiHeight);
            }
            else
            {
                beRect = new RectangleF(SiPreLeft - PreSiWidth, SiPreTop + PreSiHeight, PreSiWidth * 3, PreSiHeight);
                arRect = new RectangleF(SiLeft - SiWidth, SiBottom, SiWidth * 3, SiHeight);
            }

            // While a move is being previewed, the yellow outline and its label are drawn at the
            // Pre coordinates instead of the settled position.
            if (IsSiPredict == true)
            {
                SiDrawSegmentPredict(grap);
                grap.DrawString(SiText, liFont, textColor, beRect, CRF.NC);
            }
            else
            {
                SiDrawSegmentActual(bPen, grap);
                grap.DrawString(SiText, liFont, textColor, arRect, CRF.NC);
            }

            liFont.Dispose();
        }

        /// <summary>
        /// Main-canvas version of DrawSiCommon, using the same label-box rules with Left, Top,
        /// Width and Height.
        /// </summary>
        private void DrawCommon(Graphics grap, Pen bPen, Brush textColor)
        {
            var liFont = new Font("メイリオ", FontSize);
            RectangleF bRect;
            RectangleF aRect;

            if (IsVirtical == true)
            {
                bRect = new RectangleF(PreLeft - 0.5f * PreWidth, PreTop + PreHeight / 2, PreWidth * 2, PreHeight);
                aRect = new RectangleF(Left - 0.5f * Width, Top + Height / 2, Width * 2, Height);
            }
            else
            {
                bRect = new RectangleF(PreLeft - PreWidth, PreTop + PreHeight, PreWidth * 3, PreHeight);
                aRect = new RectangleF(Left - Width, Bottom, Width * 3, Height);
            }

            if (IsPredict == true)
            {
                DrawSegmentPredict(grap);
                grap.DrawString(Text, liFont, textColor, bRect, CRF.NC);
            }
            else
            {
                DrawSegmentActual(bPen, grap);
                grap.DrawString(Text, liFont, textColor, aRect, CRF.NC);
            }

            liFont.Dispose();
        }

        /// <summary>
        /// Dots are drawn with radius 4, or radius 2 on the SI sheet or in the VLAN topology. Each
        /// dot is a filled circle of diameter 2 × radius centred on one end of the bar.
        /// </summary>
        private void DrawSegmentActual(Pen p, Graphics grap)
        {
            int ellipse = 4;

            if ((SVM.IsSIsheet == true) || (SVM.TopologyType == GLN.TYPE_VLAN))
            {
                ellipse = 2;
            }

            // The vertical case draws a line across the width at mid-height with dots at Left and
            // Right. The other case draws a line down the height at mid-width with dots at Top and
            // Bottom.
            if (IsVirtical == true)
            {
                var aY = Top + Height / 2;

                grap.DrawLine(p, Left, aY, Right, aY);
                grap.FillEllipse(p.Brush, Left - ellipse, aY - ellipse, ellipse * 2, ellipse * 2);
                grap.FillEllipse(p.Brush, Right - ellipse, aY - ellipse, ellipse * 2, ellipse * 2);
            }
            else
            {
                var aX = Left + Width / 2;

                grap.DrawLine(p, aX, Top, aX, Bottom);
                grap.FillEllipse(p.Brush, aX - ellipse, Top - ellipse, ellipse * 2, ellipse * 2);
                grap.FillEllipse(p.Brush, aX - ellipse, Bottom - ellipse, ellipse * 2, ellipse * 2);
            }
        }

        /// <summary>
        /// Draws the same shape as DrawSegmentActual in yellow at the Pre coordinates. The
        /// selection pen is not used.
        /// </summary>
        private void DrawSegmentPredict(Graphics grap)
        {
            int ellipse = 4;

            if ((SVM.IsSIsheet == true) || (SVM.TopologyType == GLN.TYPE_VLAN))
            {
                ellipse = 2;
            }

            if (IsVirtical == true)
            {
                var bY = PreTop + PreHeight / 2;

                grap.DrawLine(Pens.Yellow, PreLeft, bY, PreLeft + PreWidth, bY);
                grap.FillEllipse(Brushes.Yellow, PreLeft - ellipse, bY - ellipse, ellipse * 2, ellipse * 2);
                grap.FillEllipse(Brushes.Yellow, PreLeft + PreWidth - ellipse, bY - ellipse, ellipse * 2, ellipse * 2);
            }
            else
            {
                var bX = PreLeft + PreWidth / 2;

                grap.DrawLine(Pens.Yellow, bX, PreTop, bX, PreTop + PreHeight);
                grap.FillEllipse(Brushes.Yellow, bX - ellipse, PreTop - ellipse, ellipse * 2, ellipse * 2);
                grap.FillEllipse(Brushes.Yellow, bX - ellipse, PreTop + PreHeight - ellipse, ellipse * 2, ellipse * 2);
            }
        }

        /// <summary>
        /// The Si canvas always uses dots of radius 4, drawn as 8 × 8 circles, whatever sheet or
        /// topology is active.
        /// </summary>
        private void SiDrawSegmentActual(Pen p, Graphics grap)
        {
            if (IsSiVirtical == true)
            {
                var aY = SiTop + SiHeight / 2;

                grap.DrawLine(p, SiLeft, aY, SiRight, aY);
                grap.FillEllipse(p.Brush, SiLeft - 4, aY - 4, 8, 8);
                grap.FillEllipse(p.Brush, SiRight - 4, aY - 4, 8, 8);
            }
            else
            {
                var aX = SiLeft + SiWidth / 2;

                grap.DrawLine(p, aX, SiTop, aX, SiBottom);
                grap.FillEllipse(p.Brush, aX - 4, SiTop - 4, 8, 8);
                grap.FillEllipse(p.Brush, aX - 4, SiBottom - 4, 8, 8);
            }
        }

        private void SiDrawSegmentPredict(Graphics grap)
        {
            if (IsSiVirtical == true)
            {
                var bY = SiPreTop + PreSiHeight / 2;

                grap.DrawLine(Pens.Yellow, SiPreLeft, bY, SiPreLeft + PreSiWidth, bY);
                grap.FillEllipse(Brushes.Yellow, SiPreLeft - 4, bY - 4, 8, 8);
                grap.FillEllipse(Brushes.Yellow, SiPreLeft + PreSiWidth - 4, bY - 4, 8, 8);
            }
            else
            {
                var bX = SiPreLeft + PreSiWidth / 2;

                grap.DrawLine(Pens.Yellow, bX, SiPreTop, bX, SiPreTop + PreSiHeight);
                grap.FillEllipse(Brushes.Yellow, bX - 4, SiPreTop - 4, 8, 8);
                grap.FillEllipse(Brushes.Yellow, bX - 4, SiPreTop + PreSiHeight - 4, 8, 8);
            }
        }

        /// <summary>
        /// While SVM.IsInternalDoing is set, the value is stored as given with no checks.
        /// </summary>
        private void SetNetAddress(string value)
        {
            if (SVM.IsInternalDoing == true)
            {
                _NetAddress = value;

                return;
            }

            // IPv4 may be cleared only while an IPv6 network remains, and the cleared value is
            // stored as an empty string.
            if (value.Null() && v6NetAddress.NotNull())
            {
                _NetAddress = "";

                return;
            }

            if (_NetAddress == value)
            {
                return;
            }

            if (Len.Null() && CCF.CheckIsValidIPaddr(value) == true)
            {
                _NetAddress = value;
            }
            else
            {
                SetSegText(value + "/" + Len);
            }
        }
        /// <summary>
        /// IPv6 counterpart of SetNetAddress, using v6Len and Setv6SegText.
        /// </summary>
        private void Setv6NetAddress(string value)
        {
            if (SVM.IsInternalDoing == true)
            {
                _v6NetAddress = value;

                return;
            }

            if (value.Null() && NetAddress.NotNull())
            {
                _v6NetAddress = "";

                return;
            }

            if (_v6NetAddress == value)
            {
                return;
            }

            if (v6Len.Null() && CCF.CheckIsValidIPv6(value) == true)
            {
                _v6NetAddress = value;
            }
            else
            {
                Setv6SegText(value + "/" + v6Len);
            }
        }
        private void SetLen(string value)
        {
            if (value.Null())
            {
                if (v6SegCS != null)
                {
                    _Len = "";

                    return;
                }
            }

            SetSegText(_NetAddress + "/" + value);
        }
        /// <summary>
        /// IPv6 counterpart of SetLen. Clearing it is allowed only while a valid IPv4 segment
        /// exists.
        /// </summary>
        private void Setv6Len(string value)
        {
            if (value.Null())
            {
                if (SegCS != null)
                {
                    _v6Len = "";

                    return;
                }
            }

            Setv6SegText(_v6NetAddress + "/" + value);
        }

        /// <summary>
        /// An empty value unlinks the VLAN by setting VlanID to 0. A nonzero result from
        /// CFV.CheckIsValidVlan rejects the value, and an unchanged number does nothing.
        /// </summary>
        private void SetVlan(string value)
        {
            if (value.Null())
            {
                VlanID = 0;
            }
            else
            {
                if (CFV.CheckIsValidVlan(value, Vlan) != 0)
                {
                    return;
                }

                if (Vlan == value)
                {
                    return;
                }

                // An existing VLAN with the same number is reused, so several segments can share
                // one VLAN.
                if (DB.VlanDL.Any(c => c.VlanNo == value))
                {
                    var tmp = DB.VlanDL.First(c => c.VlanNo == value);

                    VlanID = tmp.ID;
                }
                else
                {
                    if (VlanCS == null)
                    {
                        // Creates and registers a new VLAN only when none is linked yet, and links
                        // it through the new item's ID.
                        var item = new ItemsVlan() { VlanNo = value };

                        VlanID = item.ID;
                        DB.VlanDL.Add(item);
                    }
                    else
                    {
                        // Renumbers the linked VLAN in place. Every other segment that shares this
                        // VlanID sees the new number as well.
                        VlanCS.VlanNo = value;
                    }
                }
            }

            // Keeps the description and the VLAN name in step. An empty description takes the VLAN
            // name through the backing field, so SetDescription is skipped. Otherwise an empty
            // VLAN name takes the description.
            if (Description.Null())
            {
                _Description = VlanName;
            }
            else if (VlanName.Null())
            {
                VlanName = Description;
            }
        }

        /// <summary>
        /// Returns an empty string instead of null, both when there is no VLAN and when it has no
        /// number. Callers can then concatenate and compare the result directly.
        /// </summary>
        private string GetVlanNo()
        {
            if (VlanCS == null)
            {
                return "";
            }
            if (VlanCS.VlanNo.Null())
            {
                return "";
            }

            return VlanCS.VlanNo;

        }

        private string GetVlanName()
        {
            if (VlanCS == null)
            {
                return "";
            }

            return VlanCS.VlanName;
        }

        /// <summary>
        /// Focus takes priority over membership in the selected VLANs. The shared pens are returned
        /// without being changed.
        /// </summary>
        private Pen DefinePenInVlanCanvas()
        {
            if (Focus == true)
            {
                return CRP.Blue2;
            }

            if (IsContainsVlan == true)
            {
                return CRP.Red2;
            }

            return Pens.Black;
        }

        private void SetSubnet(string value)
        {
            // The mask is turned into a prefix length, and an empty result is ignored. Assigning
            // through Len means the full SetSegText checks still run.
            var maskLen = CCF.GetPrefix(value);

            if (maskLen.NotNull())
            {
                Len = maskLen;
            }
        }

        /// <summary>
        /// Writes to the shared VLAN object, so every segment linked to it gets the new name.
        /// Without a linked VLAN it does nothing.
        /// </summary>
        private void SetVlanName(string value)
        {
            if (VlanCS == null)
            {
                return;
            }

            VlanCS.VlanName = value;
        }

        /// <summary>
        /// Needs a valid IPv4 segment, because SegCS.IPlist is read without a null check. It makes
        /// one row per address in the range.
        /// </summary>
        private SortableBindingList<ItemsIPAddrDL> GetIpList()
        {
            var list = new SortableBindingList<ItemsIPAddrDL>();

            foreach (var item in SegCS.IPlist)
            {
                list.Add(new ItemsIPAddrDL() { IP = item, SegmentCS = this, Flag = TF.Normal });
            }

            foreach (var ip in list)
            {
                // Rows are compared by reference. The first row becomes the network row and the
                // last becomes the broadcast row. For example, a /30 gives four rows: network, two
                // host rows and broadcast.
                if (ip == list.First())
                {
                    ip.Note = GLN.NETWORK;
                    ip.Flag = TF.Network;
                }
                else if (ip == list.Last())
                {
                    ip.Note = GLN.BROADCAST;
                    ip.Flag = TF.Network;
                }
                else
                {
                    // Saved notes and MGMT values for this segment ID are applied first. A
                    // matching device entry below can overwrite Note later.
                    if (DB.SegIpDic.ContainsKey(ID) == true)
                    {
                        var item = DB.SegIpDic[ID].FirstOrDefault(c => c.IP == ip.IP);

                        ip.Note = item.Note;
                        ip.MGMT = item.MGMT;
                    }

                    // Any host whose management IP equals this address forces MGMT to 1, whatever
                    // value was saved.
                    if (DB.HostDL.Any(c => c.MgmtIP == ip.IP))
                    {
                        ip.MGMT = 1;
                    }

                    // Matches both real addresses and VIPs. Host names of all matches are joined
                    // with "/", for example "r1/r2". More than one match sets IsVIP, and the
                    // remaining fields come from the first match.
                    var device = DB.IPDL.Where(c => c.IPAddress == ip.IP || c.VIP == ip.IP);

                    if (device.Null() == false)
                    {
                        ip.HostName = string.Join("/", device.Select(c => c.HostName));
                        ip.VR = device.First().VRF;

                        if (device.Count() > 1)
                        {
                            ip.IsVIP = 1;
                        }

                        ip.SVI = device.First().SVI;
                        ip.Note = device.First().Note;
                        ip.IsNotDisplayDiagram = device.First().IsNotDisplayDiagram;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Unlike IpList, only addresses already assigned to entries in this IPv6 network get a
        /// row, and no network or broadcast rows are added. A valid v6SegCS is required.
        /// </summary>
        private SortableBindingList<Itemsv6IPAddrDL> Getv6IpList()
        {
            var list = new SortableBindingList<Itemsv6IPAddrDL>();

            foreach (var item in DB.IPDL.Where(c => c.v6NetAddress == v6SegCS.ShortAddr))
            {
                var newItem = new Itemsv6IPAddrDL() { IP = item.v6IPAddress, SegmentCS = this, Flag = TF.Normal };

                if (DB.v6SegIpDic.ContainsKey(ID) == true)
                {
                    var tmp = DB.v6SegIpDic[ID].FirstOrDefault(c => c.IP == newItem.IP);

                    newItem.Note = tmp.Note;
                }

                // The query also finds the source entry itself, because its address is newItem.IP.
                // IsVIP is therefore set only when a second entry shares the address.
                var device = DB.IPDL.Where(c => c.v6IPAddress == newItem.IP || c.VIP == newItem.IP);

                if (device.NotNull() == true)
                {
                    newItem.HostName = string.Join("/", device.Select(c => c.HostName));
                    newItem.VR = device.First().VRF;

                    if (device.Count() > 1)
                    {
                        newItem.IsVIP = 1;
                    }

                    newItem.SVI = device.First().SVI;
                    newItem.Note = device.First().Note;
                    newItem.IsNotDisplayDiagram = device.First().IsNotDisplayDiagram;
                }

                list.Add(newItem);
            }

            return list;
        }

        /// <summary>
        /// Builds a new object on each call, so two reads of SegCS never return the same instance.
        /// </summary>
        private CSSeg GetSegCS()
        {
            if (CSSeg.CheckIP(NetAddress, Len) == true)
            {
                return new CSSeg(NetAddress, Len);
            }

            return null;
        }

        private CsIPv6seg Getv6SegCS()
        {
            if (CsIPv6seg.CheckIP(v6NetAddress, v6Len) == true)
            {
                return new CsIPv6seg(v6NetAddress, v6Len);
            }

            return null;
        }

        private void SetSegCS(CSSeg value)
        {
            if (value == null)
            {
                return;
            }

            NetAddress = value.Addr;
            Len = value.Len.ToString();
        }

        /// <summary>
        /// IPv6 counterpart of SetSegCS, with the same ordering: the network is set first and the
        /// prefix second.
        /// </summary>
        private void Setv6SegCS(CsIPv6seg value)
        {
            if (value == null)
            {
                return;
            }

            v6NetAddress = value.ShortNetwork;
            v6Len = value.PrefixStr;
        }

        /// <summary>
        /// The address lines come first, followed by the description, VLAN number and VLAN name.
        /// Each label is padded to 12 by PadRightB, and the lines are joined with CRLF.
        /// </summary>
        private string GetHintText()
        {
            var list = new List<string>();

            list.AddRange(AddressHint);
            list.Add(Resources.Label_NetDescription2.PadRightB(12, ' ') + " : " + Description);
            list.Add("Vlan".PadRightB(12, ' ') + " : " + Vlan);
            list.Add(Resources.Label_VlanDescription2.PadRightB(12, ' ') + " : " + VlanName);

            return string.Join("\r\n", list);
        }

        /// <summary>
        /// When cfg.data.IsVirtical is on, the result is false only when enabled entries exist and
        /// all their objects share this segment's Y. When it is off, the result is true only when
        /// enabled entries exist and all their objects share this segment's X. For example, with
        /// the setting off, objects at X 3 and a segment at X 3 give true.
        /// </summary>
        private bool GetIsVirtical()
        {
            if (cfg.data.IsVirtical == true)
            {
                if (DB.IPDL.Any(c => c.SegmentCS == this && c.IsEnabled == true) == false)
                {
                    return true;
                }

                if (DB.IPDL.Where(c => c.SegmentCS == this && c.IsEnabled == true).All(c => c.ObjectCS.Y == Y) == false)
                {
                    return true;
                }

                return false;
            }
            else
            {
                if (DB.IPDL.Any(c => c.SegmentCS == this && c.IsEnabled == true) == false)
                {
                    return false;
                }

                if (DB.IPDL.Where(c => c.SegmentCS == this && c.IsEnabled == true).All(c => c.ObjectCS.X == X) == true)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Si counterpart of GetIsVirtical, using IsSiEnabled together with SiX and SiY.
        /// </summary>
        private bool GetIsSiVirtical()
        {
            if (cfg.data.IsVirtical == true)
            {
                if (DB.IPDL.Any(c => c.SegmentCS == this && c.IsSiEnabled == true) == false)
                {
                    return true;
                }

                if (DB.IPDL.Where(c => c.SegmentCS == this && c.IsSiEnabled == true).All(c => c.ObjectCS.SiY == SiY) == false)
                {
                    return true;
                }

                return false;
            }
            else
            {

                if (DB.IPDL.Any(c => c.SegmentCS == this && c.IsSiEnabled == true) == false)
                {
                    return false;
                }

                if (DB.IPDL.Where(c => c.SegmentCS == this && c.IsSiEnabled == true).All(c => c.ObjectCS.SiX == SiX) == true)
                {
                    return true;
                }

            }

            return false;
        }

        private string GetText()
        {
            // Rebuilding the label sets both font sizes back to -1, because each of them was
            // fitted to the previous text.
            if (_Text.Null())
            {
                _FontSize = -1;
                _SiFontSize = -1;
                _Text = GetNetText();
            }

            return _Text;
        }

        private string GetSiText()
        {
            if (_SiText.Null())
            {
                _SiFontSize = -1;

                var text = GetNetText();

                if (Vlan.NotNull())
                {
                    _SiText = text + "(v" + Vlan + ")";
                }
                else
                {
                    _SiText = text;
                }
            }

            return _SiText;
        }

        public override float GetWidth(int scale)
        {
            // Works out the width of a given scale without caching it. The formula is the same one
            // GetWidth() uses with WidthScale.
            return SVM.LogCB.W / (SVM.LogCB.Size + 1) * (scale - 1) + SVM.LogCB.ObjW;
        }

        public override float GetSiWidth(int scale)
        {
            return SVM.SiLogCB.W / (SVM.SiLogCB.Size + 1) * (scale - 1) + SVM.SiLogCB.ObjW;
        }

        /// <summary>
        /// The grid pitch is H/(Size+1), and each extra cell of scale adds one pitch. For example,
        /// with H 1000 and Size 9 the pitch is 100, so scale 2 gives 100 + ObjH and scale 1 gives
        /// just ObjH.
        /// </summary>
        public override float GetHeight(int scale)
        {
            return SVM.LogCB.H / (SVM.LogCB.Size + 1) * (scale - 1) + SVM.LogCB.ObjH;
        }

        public override float GetSiHeight(int scale)
        {
            return SVM.SiLogCB.H / (SVM.SiLogCB.Size + 1) * (scale - 1) + SVM.SiLogCB.ObjH;
        }

        private int GetTopCnt()
        {
            // Counted once per reset. An entry added later is not reflected until SetInitialize
            // sets the count back to -1.
            if (_TopCnt < 0)
            {
                _TopCnt = DB.IPDL.Where(c => c.SegmentCS.ID == ID && c.EndPosition == 0 && c.IsEnabled == true).Count();
            }

            return _TopCnt;
        }

        /// <summary>
        /// The Si counts use SiEndPosition and IsSiEnabled. They are still matched by SegmentCS.ID.
        /// </summary>
        private int GetSiTopCnt()
        {
            if (_SiTopCnt < 0)
            {
                _SiTopCnt = DB.IPDL.Where(c => c.SegmentCS.ID == ID && c.SiEndPosition == 0 && c.IsSiEnabled == true).Count();
            }

            return _SiTopCnt;
        }

        private int GetUnderCnt()
        {
            if (_UnderCnt < 0)
            {
                _UnderCnt = DB.IPDL.Where(c => c.SegmentCS.ID == ID && c.EndPosition == 1 && c.IsEnabled == true).Count();
            }

            return _UnderCnt;
        }

        private int GetSiUnderCnt()
        {
            if (_SiUnderCnt < 0)
            {
                _SiUnderCnt = DB.IPDL.Where(c => c.SegmentCS.ID == ID && c.SiEndPosition == 1 && c.IsSiEnabled == true).Count();
            }

            return _SiUnderCnt;
        }

        private int GetLeftCnt()
        {
            if (_LeftCnt < 0)
            {
                _LeftCnt = DB.IPDL.Where(c => c.SegmentCS.ID == ID && c.EndPosition == 2 && c.IsEnabled == true).Count();
            }

            return _LeftCnt;
        }

        private int GetSiLeftCnt()
        {
            if (_SiLeftCnt < 0)
            {
                _SiLeftCnt = DB.IPDL.Where(c => c.SegmentCS.ID == ID && c.SiEndPosition == 2 && c.IsSiEnabled == true).Count();
            }

            return _SiLeftCnt;
        }

        private int GetRightCnt()
        {
            if (_RightCnt < 0)
            {
                _RightCnt = DB.IPDL.Where(c => c.SegmentCS.ID == ID && c.EndPosition == 3 && c.IsEnabled == true).Count();
            }

            return _RightCnt;
        }

        private int GetSiRightCnt()
        {
            if (_SiRightCnt < 0)
            {
                _SiRightCnt = DB.IPDL.Where(c => c.SegmentCS.ID == ID && c.SiEndPosition == 3 && c.IsSiEnabled == true).Count();
            }

            return _SiRightCnt;
        }

        private int GetCheckSiVisible()
        {
            if (IsSiVisible == true)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Converts the flag to 1 or 0 for the CheckVisible property.
        /// </summary>
        private int GetCheckVisible()
        {
            if (IsVisible == true)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// 1 shows the segment and finds a free grid cell for it, 0 hides it and moves it to 0,0,
        /// and any other value is ignored.
        /// </summary>
        private void SetCheckVisible(int value)
        {
            if (value == 1)
            {
                IsVisible = true;
                SetPlaceForNewVisibleObject();
            }
            else if (value == 0)
            {
                IsVisible = false;
                X = 0; Y = 0;
            }
        }

        private void SetCheckSiVisible(int value)
        {
            if (value == 1)
            {
                IsSiVisible = true;
                // The main-canvas scales are copied before the search, so the free-cell check on
                // the Si canvas uses the same footprint.
                SiWidthScale = WidthScale;
                SiHeightScale = HeightScale;
                SetPlaceForNewSiVisibleObject();
            }
            else if (value == 0)
            {
                IsSiVisible = false;
                SiX = 0; SiY = 0;
            }
        }

        /// <summary>
        /// Searches growing square shells from the origin. For shell r, it first tries cells (1..r,
        /// r) along the row and then (r, 1..r) down the column, stopping at the first cell where no
        /// visible VrfSegDL item overlaps. For example, shell 2 tries (1,2), (2,2), (2,1) and then
        /// (2,2) again.
        /// </summary>
        private void SetPlaceForNewVisibleObject()
        {
            Int32 ringBuf = 1;
            Int32 xBuf;
            Int32 yBuf;

            while (ringBuf < Int32.MaxValue)
            {
                for (xBuf = 1; xBuf <= ringBuf; xBuf++)
                {
                    if (cfg.data.IsVirtical == true)
                    {
                        // In the vertical layout, items clash only on the same row when their
                        // column spans overlap. The span runs from floor(c.X) to
                        // ceil(c.X)+c.WidthScale-1, and the new span runs from x to
                        // x+WidthScale-1.
                        if (DB.VrfSegDL.Any(c => c.IsVisible == true && (int)Math.Floor(c.X) <= xBuf + WidthScale - 1 && xBuf <= (int)Math.Ceiling(c.X) + c.WidthScale - 1 && c.Y == ringBuf) == false)
                        {
                            X = xBuf;
                            Y = ringBuf;

                            return;
                        }
                    }
                    else
                    {
                        // In the horizontal layout, items clash only in the same column when their
                        // row spans overlap, using the height scales in the same way.
                        if (DB.VrfSegDL.Any(c => c.IsVisible == true && c.X == xBuf && Math.Floor(c.Y) <= ringBuf + HeightScale - 1 && ringBuf <= Math.Ceiling(c.Y) + c.HeightScale - 1) == false)
                        {
                            X = xBuf;
                            Y = ringBuf;

                            return;
                        }
                    }
                }

                for (yBuf = 1; yBuf <= ringBuf; yBuf++)
                {
                    if (cfg.data.IsVirtical == true)
                    {
                        if (DB.VrfSegDL.Any(c => c.IsVisible == true && (int)Math.Floor(c.X) <= ringBuf + WidthScale - 1 && ringBuf <= (int)Math.Ceiling(c.X) + c.WidthScale - 1 && c.Y == yBuf) == false)
                        {
                            X = ringBuf;
                            Y = yBuf;

                            return;
                        }
                    }
                    else
                    {
                        if (DB.VrfSegDL.Any(c => c.IsVisible == true && c.X == ringBuf && Math.Floor(c.Y) <= yBuf + HeightScale - 1 && yBuf <= Math.Ceiling(c.Y) + c.HeightScale - 1) == false)
                        {
                            X = ringBuf;
                            Y = yBuf;

                            return;
                        }
                    }
                }

                ringBuf++;
            }
        }

        /// <summary>
        /// Si counterpart of SetPlaceForNewVisibleObject, using SiX, SiY and the Si scales, and
        /// checking IsSiVisible.
        /// </summary>
        private void SetPlaceForNewSiVisibleObject()
        {
            Int32 ringBuf = 1;
            Int32 xBuf;
            Int32 yBuf;

            while (ringBuf < Int32.MaxValue)
            {
                for (xBuf = 1; xBuf <= ringBuf; xBuf++)
                {
                    if (cfg.data.IsVirtical == true)
                    {
                        if (DB.VrfSegDL.Any(c => c.IsSiVisible == true && (int)Math.Floor(c.SiX) <= xBuf + SiWidthScale - 1 && xBuf <= (int)Math.Ceiling(c.SiX) + c.SiWidthScale - 1 && c.SiY == ringBuf) == false)
                        {
                            SiX = xBuf;
                            SiY = ringBuf;

                            return;
                        }
                    }
                    else
                    {
                        if (DB.VrfSegDL.Any(c => c.IsSiVisible == true && c.SiX == xBuf && Math.Floor(c.SiY) <= ringBuf + SiHeightScale - 1 && ringBuf <= Math.Ceiling(c.SiY) + c.SiHeightScale - 1) == false)
                        {
                            SiX = xBuf;
                            SiY = ringBuf;

                            return;
                        }
                    }
                }

                for (yBuf = 1; yBuf <= ringBuf; yBuf++)
                {
                    if (cfg.data.IsVirtical == true)
                    {
                        if (DB.VrfSegDL.Any(c => c.IsSiVisible == true && (int)Math.Floor(c.SiX) <= ringBuf + SiWidthScale - 1 && ringBuf <= (int)Math.Ceiling(c.SiX) + c.SiWidthScale - 1 && c.SiY == yBuf) == false)
                        {
                            SiX = ringBuf;
                            SiY = yBuf;

                            return;
                        }
                    }
                    else
                    {
                        if (DB.VrfSegDL.Any(c => c.IsSiVisible == true && c.SiX == ringBuf && Math.Floor(c.SiY) <= yBuf + SiHeightScale - 1 && yBuf <= Math.Ceiling(c.SiY) + c.SiHeightScale - 1) == false)
                        {
                            SiX = ringBuf;
                            SiY = yBuf;

                            return;
                        }
                    }
                }

                ringBuf++;
            }
        }

        /// <summary>
        /// The fitting box matches the label box in DrawCommon: twice the width in the vertical
        /// case and three times otherwise. Note the different casts: with Width 40.6, (int)Width*2
        /// is 80 but (int)(Width*3) is 121.
        /// </summary>
        protected override float GetFontSize()
        {
            if (_FontSize == -1)
            {
                if (IsVirtical == true)
                {
                    _FontSize = COM.CalcFontSize(Text, new System.Drawing.Size((int)Width * 2, (int)Height), 9f);
                }
                else
                {
                    _FontSize = COM.CalcFontSize(Text, new System.Drawing.Size((int)(Width * 3), (int)Height), 9f);
                }
            }

            return _FontSize;
        }

        protected override float GetSiFontSize()
        {
            if (_SiFontSize == -1)
            {
                if (IsSiVirtical == true)
                {
                    _SiFontSize = COM.CalcFontSize(SiText, new System.Drawing.Size((int)SiWidth * 2, (int)SiHeight), 9f);
                }
                else
                {
                    _SiFontSize = COM.CalcFontSize(SiText, new System.Drawing.Size((int)SiWidth * 3, (int)SiHeight), 9f);
                }
            }

            return _SiFontSize;
        }

        private float GetHeight()
        {
            // 次数で除算しないとプレビュー時と小数点位置が微妙にずれてしまう

            if (_Height < 0)
            {
                // Cached until SetInitialize or SetInitializeCanvas sets it back to -1, so later
                // changes to HeightScale show only after a reset.
                _Height = SVM.LogCB.H / (SVM.LogCB.Size + 1) * (HeightScale - 1) + SVM.LogCB.ObjH;
            }

            return _Height;
        }

        private float GetSiHeight()
        {
            // 次数で除算しないとプレビュー時と小数点位置が微妙にずれてしまう

            if (_SiHeight < 0)
            {
                _SiHeight = SVM.SiLogCB.H / (SVM.SiLogCB.Size + 1) * (SiHeightScale - 1) + SVM.SiLogCB.ObjH;
            }

            return _SiHeight;
        }

        private float GetWidth()
        {
            // 次数で除算しないとプレビュー時と小数点位置が微妙にずれてしまう

            if (_Width < 0)
            {
                _Width = SVM.LogCB.W / (SVM.LogCB.Size + 1) * (WidthScale - 1) + SVM.LogCB.ObjW;
            }

            return _Width;
        }

        /// <summary>
        /// Not cached, so it follows PreWidthScale on every read while a resize is previewed.
        /// </summary>
        private float GetPreWidth()
        {
            // 次数で除算しないとプレビュー時と小数点位置が微妙にずれてしまう

            return SVM.LogCB.W / (SVM.LogCB.Size + 1) * (PreWidthScale - 1) + SVM.LogCB.ObjW;
        }

        private float GetPreHeight()
        {
            // 次数で除算しないとプレビュー時と小数点位置が微妙にずれてしまう

            return SVM.LogCB.H / (SVM.LogCB.Size + 1) * (PreHeightScale - 1) + SVM.LogCB.ObjH;
        }

        private float GetSiWidth()
        {
            // 次数で除算しないとプレビュー時と小数点位置が微妙にずれてしまう

            if (_SiWidth < 0)
            {
                _SiWidth = SVM.SiLogCB.W / (SVM.SiLogCB.Size + 1) * (SiWidthScale - 1) + SVM.SiLogCB.ObjW;
            }

            return _SiWidth;
        }

        private float GetPreSiWidth()
        {
            // 次数で除算しないとプレビュー時と小数点位置が微妙にずれてしまう

            return SVM.SiLogCB.W / (SVM.SiLogCB.Size + 1) * (PreSiWidthScale - 1) + SVM.SiLogCB.ObjW;
        }

        private float GetPreSiHeight()
        {
            // 次数で除算しないとプレビュー時と小数点位置が微妙にずれてしまう

            return SVM.SiLogCB.H / (SVM.SiLogCB.Size + 1) * (PreSiHeightScale - 1) + SVM.SiLogCB.ObjH;
        }

        /// <summary>
        /// A segment that is not vertical is always one cell wide. Otherwise its width comes from
        /// its GridDic entry.
        /// </summary>
        protected override int GetWidthScale()
        {
            if (IsVirtical == false)
            {
                return 1;
            }

            var item = GridDic.FirstOrDefault(c => c.ID == DicKey);

            if (item != null)
            {
                return item.WidthScale;
            }

            // Reading the scale has a side effect: the first read adds a hidden default grid entry
            // at 0,0 for this key and returns 1.
            GridDic.Add(new ItemsGrid() { ID = DicKey, X = 0, Y = 0, IsVisible = false });

            return 1;
        }

        /// <summary>
        /// Si counterpart of GetWidthScale. It uses GridSiDic and the selected sheet's DicSiKey.
        /// </summary>
        protected override int GetSiWidthScale()
        {
            if (IsSiVirtical == false)
            {
                return 1;
            }

            var item = GridSiDic.FirstOrDefault(c => c.ID == DicSiKey);

            if (item != null)
            {
                return item.WidthScale;
            }

            GridSiDic.Add(new ItemsGrid() { ID = DicSiKey, X = 0, Y = 0, IsVisible = false });

            return 1;
        }

        private float GetTop()
        {
            if (_Top < 0)
            {
                // Places the object's centre on grid line Y. For example, with H 1000, Size 9, Y 2
                // and ObjH 20, Top is 100 × 2 − 10 = 190.
                _Top = SVM.LogCB.H / (SVM.LogCB.Size + 1) * Y - SVM.LogCB.ObjH / 2;
            }

            return _Top;
        }

        private float GetSiTop()
        {
            if (_SiTop < 0)
            {
                _SiTop = SVM.SiLogCB.H / (SVM.SiLogCB.Size + 1) * SiY - SVM.SiLogCB.ObjH / 2;
            }

            return _SiTop;
        }

        private float GetLeft()
        {
            if (_Left < 0)
            {
                // Same centring on grid column X. With W 1000, Size 9, X 3 and ObjW 20, the result
                // is 290.
                _Left = SVM.LogCB.W / (SVM.LogCB.Size + 1) * X - SVM.LogCB.ObjW / 2;
            }

            return _Left;
        }

        private float GetSiLeft()
        {
            if (_SiLeft < 0)
            {
                _SiLeft = SVM.SiLogCB.W / (SVM.SiLogCB.Size + 1) * SiX - SVM.SiLogCB.ObjW / 2;
            }

            return _SiLeft;
        }

        /// <summary>
        /// The description is stored in every case. Outside internal operations, a non-empty
        /// description also fills an empty VLAN name. The other direction is handled in SetVlan.
        /// </summary>
        private void SetDescription(string value)
        {
            _Description = value;

            if (SVM.IsInternalDoing)
            {
                return;
            }

            if (value.Null())
            {
                return;
            }

            if (VlanName.Null())
            {
                VlanName = value;
            }
        }

        private bool GetIsContainsVlan()
        {
            // With no VLANs selected the result is false. Otherwise it is true when CompInt
            // matches this segment's VLAN number against any selected entry.
            if (SVM.SelectedVlan.Null())
            {
                return false;
            }

            return SVM.SelectedVlan.Any(c => Vlan.CompInt(c));
        }
        /// <summary>
        /// The value must parse as an IPv4 prefix, and an unchanged network and length is a no-op.
        /// The change is refused when another segment covering the whole new range is in use.
        /// </summary>
        private void SetSegText(string value)
        {
            var tmp = CCF.GetCSSeg(value);

            if (tmp == null)
            {
                return;
            }

            if (_NetAddress == tmp.Addr && _Len == tmp.Len.ToString())
            {
                return;
            }
            if (DB.SegDL.Any(c => c.ID != ID && c.Min <= tmp.Min && tmp.Max <= c.Max && c.IsUsed) == true)
            {
                return;
            }

            // Looked up before any segment is flagged, so its VLAN and description can still be
            // taken over if it is removed below. When only the prefix length changes, the match
            // may be this segment itself.
            var seg = DB.SegDL.FirstOrDefault(c => c.NetAddress == tmp.Addr);

            DB.SegDL.Where(c => c.ID != ID && c.Min <= tmp.Min && tmp.Max <= c.Max).ForEach(c => { c.Flag = TF.Del; });

            _NetAddress = tmp.Addr;
            _Len = tmp.Len.ToString();

            if (seg != null)
            {
                VlanID = seg.VlanID;
                // Assigning through Description runs SetDescription, which may also fill an empty
                // VLAN name.
                Description = seg.Description;
            }

            // Each IP attached to this segment is replaced by a new entry for the same object with
            // a fresh address, keeping its IPv6 address. When no address is returned, no
            // replacement is added and the object loses its entry here, because the old one is
            // still removed below.
            foreach (var ip in DB.IPDL.Where(c => c.SegmentID == ID).ToList())
            {
                ip.Flag = TF.Del;

                // GetUniqueIP reads the new _NetAddress and _Len, which is why those fields are
                // stored before this loop. The loop walks a ToList snapshot because DB.IPDL gains
                // items inside it.
                var item = new ItemsIPDL()
                {
                    ObjectID = ip.ObjectID,
                    SegmentID = ID,
                    IPAddress = CDF.GetUniqueIP(this),
                    v6IPAddress = ip.v6IPAddress
                };

                if (item.IPAddress != null)
                {
                    DB.IPDL.Add(item);
                }
            }

            // Flagged entries and flagged segments are removed together, once all replacements
            // have been added.
            DB.IPDL.RemoveAll(c => c.Flag == TF.Del);
            DB.SegDL.RemoveAll(c => c.Flag == TF.Del);
        }

        /// <summary>
        /// IPv6 counterpart of SetSegText. Containment is checked with v6SegCS.IsInRange, segments
        /// without a valid IPv6 prefix are skipped, and attached entries keep their IPv4 address
        /// while getting a new IPv6 address.
        /// </summary>
        private void Setv6SegText(string value)
        {
            var tmp = CCF.GetCSIPv6Seg(value);

            if (tmp == null)
            {
                return;
            }

            if (_v6NetAddress == tmp.ShortNetwork && _v6Len == tmp.PrefixStr)
            {
                return;
            }
            // An in-use segment that IsInRange matches against the new prefix blocks the change,
            // just as in SetSegText.
            if (DB.SegDL.Any(c => c.ID != ID && c.v6SegCS != null && c.v6SegCS.IsInRange(tmp) && c.IsUsed) == true)
            {
                return;
            }

            var seg = DB.SegDL.FirstOrDefault(c => c.v6NetAddress == tmp.ShortNetwork);

            DB.SegDL.Where(c => c.ID != ID && c.v6SegCS != null && c.v6SegCS.IsInRange(tmp)).ForEach(c => { c.Flag = TF.Del; });

            _v6NetAddress = tmp.ShortNetwork;
            _v6Len = tmp.PrefixStr;

            if (seg != null)
            {
                VlanID = seg.VlanID;
                Description = seg.Description;
            }

            foreach (var ip in DB.IPDL.Where(c => c.SegmentID == ID).ToList())
            {
                ip.Flag = TF.Del;

                var item = new ItemsIPDL()
                {
                    ObjectID = ip.ObjectID,
                    SegmentID = ID,
                    IPAddress = ip.IPAddress,
                    v6IPAddress = CDF.GetUniquev6IP(this)
                };

                if (item.v6IPAddress != null)
                {
                    DB.IPDL.Add(item);
                }
            }

            DB.IPDL.RemoveAll(c => c.Flag == TF.Del);
            DB.SegDL.RemoveAll(c => c.Flag == TF.Del);
        }

        /// <summary>
        /// In the vertical layout, this looks at the enabled attached objects above the segment (Y
        /// less than the segment's Y). Any U-shaped attached object gives false, and having none
        /// above gives true. Otherwise it is true only when their columns from min X to max
        /// X+WidthScale-1 fit inside X to X+WidthScale-1. In the horizontal layout, it checks
        /// objects to the left against the row span instead.
        /// </summary>
        private bool GetIncludingWidth1()
        {
            if (_IncludingWidth1 == null)
            {
                if (cfg.data.IsVirtical == true)
                {
                    if (DB.IPDL.Any(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.IsUshape))
                    {
                        _IncludingWidth1 = false;
                    }
                    else if (DB.IPDL.Any(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.Y < Y) == false)
                    {
                        _IncludingWidth1 = true;
                    }
                    else
                    {
                        var min = DB.IPDL.Where(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.Y < Y).Min(c => c.ObjectCS.X);
                        var max = DB.IPDL.Where(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.Y < Y).Max(c => c.ObjectCS.X + c.ObjectCS.WidthScale - 1);

                        // For example, a segment at X 2 with WidthScale 3 spans columns 2 to 4.
                        // Objects above at X 2 and X 4, each one cell wide, fit, so the result is
                        // true. Making the second object two cells wide raises max to 5 and the
                        // result becomes false.
                        if (min >= X && max <= X + WidthScale - 1)
                        {
                            _IncludingWidth1 = true;
                        }
                        else
                        {
                            _IncludingWidth1 = false;
                        }
                    }
                }
                else
                {
                    if (DB.IPDL.Any(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.IsUshape))
                    {
                        _IncludingWidth1 = false;
                    }
                    else if (DB.IPDL.Any(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.X < X) == false)
                    {
                        _IncludingWidth1 = true;
                    }
                    else
                    {
                        var min = DB.IPDL.Where(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.X < X).Min(c => c.ObjectCS.Y);
                        var max = DB.IPDL.Where(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.X < X).Max(c => c.ObjectCS.Y + c.ObjectCS.HeightScale - 1);

                        if (min >= Y && max <= Y + HeightScale - 1)
                        {
                            _IncludingWidth1 = true;
                        }
                        else
                        {
                            _IncludingWidth1 = false;
                        }
                    }
                }
            }

            return (bool)_IncludingWidth1;
        }

        /// <summary>
        /// Mirror of GetIncludingWidth1 for the other side: objects below (Y greater than the
        /// segment's Y) in the vertical layout, or to the right (X greater than the segment's X)
        /// otherwise.
        /// </summary>
        private bool GetIncludingWidth2()
        {
            if (_IncludingWidth2 == null)
            {
                if (cfg.data.IsVirtical == true)
                {
                    if (DB.IPDL.Any(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.IsUshape))
                    {
                        _IncludingWidth2 = false;
                    }
                    else if (DB.IPDL.Any(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.Y > Y) == false)
                    {
                        _IncludingWidth2 = true;
                    }
                    else
                    {
                        var min = DB.IPDL.Where(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.Y > Y).Min(c => c.ObjectCS.X);
                        var max = DB.IPDL.Where(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.Y > Y).Max(c => c.ObjectCS.X + c.ObjectCS.WidthScale - 1);

                        if (min >= X && max <= X + WidthScale - 1)
                        {
                            _IncludingWidth2 = true;
                        }
                        else
                        {
                            _IncludingWidth2 = false;
                        }
                    }
                }
                else if (DB.IPDL.Any(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.IsUshape))
                {
                    _IncludingWidth2 = false;
                }
                else if (DB.IPDL.Any(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.X > X) == false)
                {
                    _IncludingWidth2 = true;
                }
                else
                {
                    var min = DB.IPDL.Where(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.X > X).Min(c => c.ObjectCS.Y);
                    var max = DB.IPDL.Where(c => c.IsEnabled == true && c.SegmentID == ID && c.ObjectCS.X > X).Max(c => c.ObjectCS.Y + c.ObjectCS.HeightScale - 1);

                    if (min >= Y && max <= Y + HeightScale - 1)
                    {
                        _IncludingWidth2 = true;
                    }
                    else
                    {
                        _IncludingWidth2 = false;
                    }
                }
            }

            return (bool)_IncludingWidth2;
        }

        /// <summary>
        /// Si counterpart of GetIncludingWidth1, using IsSiEnabled, SiX, SiY and the Si scales. The
        /// U-shape check reads the same IsUshape flag as the main canvas.
        /// </summary>
        private bool GetIncludingSiWidth1()
        {
            if (_IncludingSiWidth1 == null)
            {
                if (cfg.data.IsVirtical == true)
                {
                    if (DB.IPDL.Any(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.IsUshape))
                    {
                        _IncludingSiWidth1 = false;
                    }
                    else if (DB.IPDL.Any(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.SiY < SiY) == false)
                    {
                        _IncludingSiWidth1 = true;
                    }
                    else
                    {
                        var min = DB.IPDL.Where(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.SiY < SiY).Min(c => c.ObjectCS.SiX);
                        var max = DB.IPDL.Where(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.SiY < SiY).Max(c => c.ObjectCS.SiX + c.ObjectCS.SiWidthScale - 1);

                        if (min >= SiX && max <= SiX + SiWidthScale - 1)
                        {
                            _IncludingSiWidth1 = true;
                        }
                        else
                        {
                            _IncludingSiWidth1 = false;
                        }
                    }
                }
                else
                {
                    if (DB.IPDL.Any(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.IsUshape))
                    {
                        _IncludingSiWidth1 = false;
                    }
                    else if (DB.IPDL.Any(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.SiX < SiX) == false)
                    {
                        _IncludingSiWidth1 = true;
                    }
                    else
                    {
                        var min = DB.IPDL.Where(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.SiX < SiX).Min(c => c.ObjectCS.SiY);
                        var max = DB.IPDL.Where(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.SiX < SiX).Max(c => c.ObjectCS.SiY + c.ObjectCS.SiHeightScale - 1);

                        if (min >= SiY && max <= SiY + SiHeightScale - 1)
                        {
                            _IncludingSiWidth1 = true;
                        }
                        else
                        {
                            _IncludingSiWidth1 = false;
                        }
                    }
                }
            }

            return (bool)_IncludingSiWidth1;
        }

        /// <summary>
        /// Si counterpart of GetIncludingWidth2, covering objects below or to the right on the Si
        /// canvas.
        /// </summary>
        private bool GetIncludingSiWidth2()
        {
            if (_IncludingSiWidth2 == null)
            {
                if (cfg.data.IsVirtical == true)
                {
                    if (DB.IPDL.Any(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.IsUshape))
                    {
                        _IncludingSiWidth2 = false;
                    }
                    else if (DB.IPDL.Any(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.SiY > SiY) == false)
                    {
                        _IncludingSiWidth2 = true;
                    }
                    else
                    {
                        var min = DB.IPDL.Where(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.SiY > SiY).Min(c => c.ObjectCS.SiX);
                        var max = DB.IPDL.Where(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.SiY > SiY).Max(c => c.ObjectCS.SiX + c.ObjectCS.SiWidthScale - 1);

                        if (min >= SiX && max <= SiX + SiWidthScale - 1)
                        {
                            _IncludingSiWidth2 = true;
                        }
                        else
                        {
                            _IncludingSiWidth2 = false;
                        }
                    }
                }
                else if (DB.IPDL.Any(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.IsUshape))
                {
                    _IncludingSiWidth2 = false;
                }
                else if (DB.IPDL.Any(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.SiX > SiX) == false)
                {
                    _IncludingSiWidth2 = true;
                }
                else
                {
                    var min = DB.IPDL.Where(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.SiX > SiX).Min(c => c.ObjectCS.SiY);
                    var max = DB.IPDL.Where(c => c.IsSiEnabled == true && c.SegmentID == ID && c.ObjectCS.SiX > SiX).Max(c => c.ObjectCS.SiY + c.ObjectCS.SiHeightScale - 1);

                    if (min >= SiY && max <= SiY + SiHeightScale - 1)
                    {
                        _IncludingSiWidth2 = true;
                    }
                    else
                    {
                        _IncludingSiWidth2 = false;
                    }
                }
            }

            return (bool)_IncludingSiWidth2;
        }

        /// <summary>
        /// While the segment is caught, dragged or multi-selected, the preview follows moveX
        /// directly. Otherwise it is derived from PreX on the grid.
        /// </summary>
        private float GetPreLeft()
        {
            if (Catched == true || Dragging == true || MultiSelected)
            {
                return moveX;
            }

            return SVM.LogCB.W / (SVM.LogCB.Size + 1) * PreX - SVM.LogCB.ObjW / 2;
        }

        private float GetPreTop()
        {
            if (Catched == true || Dragging == true || MultiSelected)
            {
                return moveY;
            }

            return SVM.LogCB.H / (SVM.LogCB.Size + 1) * PreY - SVM.LogCB.ObjH / 2;
        }

        /// <summary>
        /// The Si preview reads the same moveX and moveY as the main canvas.
        /// </summary>
        private float GetSiPreLeft()
        {
            if (Catched == true || Dragging == true || MultiSelected)
            {
                return moveX;
            }

            return SVM.SiLogCB.W / (SVM.SiLogCB.Size + 1) * PreSiX - SVM.SiLogCB.ObjW / 2;
        }

        private float GetSiPreTop()
        {
            if (Catched == true || Dragging == true || MultiSelected)
            {
                return moveY;
            }

            return SVM.SiLogCB.H / (SVM.SiLogCB.Size + 1) * PreSiY - SVM.SiLogCB.ObjH / 2;
        }

        private string GetNetText()
        {
            string text = "";
            if (NetAddress.NotNull() && v6NetAddress.NotNull())
            {
                text = NetAddress + "/" + Len + "\r\n" + v6NetAddress + "/" + v6Len;
            }
            else if (NetAddress.NotNull() && v6NetAddress.Null())
            {
                text = NetAddress + "/" + Len;
            }
            else if (NetAddress.Null() && v6NetAddress.NotNull())
            {
                text = v6NetAddress + "/" + v6Len;
            }
            return text;
        }
        /// <summary>
        /// Returns an empty string whenever NetAddress and Len do not form a valid segment.
        /// </summary>
        private string GetSegText()
        {
            if (SegCS == null)
            {
                return "";
            }

            return NetAddress + "/" + Len;
        }
        private string Getv6SegText()
        {
            if (v6SegCS == null)
            {
                return "";
            }

            return v6NetAddress + "/" + v6Len;
        }

        /// <summary>
        /// The IPv4 line is the fallback, so a segment with neither network still gets one line,
        /// with only "/" after the label.
        /// </summary>
        private List<string> GetAddressHint()
        {
            var list = new List<string>();

            if (NetAddress.NotNull() && v6NetAddress.NotNull())
            {
                list.Add(Resources.Label_v4Network.PadRightB(12, ' ') + " : " + NetAddress + "/" + Len);
                list.Add(Resources.Label_v6Network.PadRightB(12, ' ') + " : " + v6NetAddress + "/" + v6Len);
            }
            else if (NetAddress.Null() && v6NetAddress.NotNull())
            {
                list.Add(Resources.Label_v6Network.PadRightB(12, ' ') + " : " + v6NetAddress + "/" + v6Len);
            }
            else
            {
                list.Add(Resources.Label_v4Network.PadRightB(12, ' ') + " : " + NetAddress + "/" + Len);
            }

            return list;
        }
    }
}
