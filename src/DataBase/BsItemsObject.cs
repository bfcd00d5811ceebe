/*
 * Keeps, for each drawable item, a grid position, a size in cells and a visibility flag for every
 * layout, plus a second set of these values for the Si view, and uses them for hit-testing and pen
 * choice. GridDic holds one ItemsGrid per layout, found by DicKey (the current cfg.data.LiID), and
 * GridSiDic holds entries found by the subclass's DicSiKey. Most getters add a default entry when
 * none exists, and setters write through, set Moving and call SetInitialize or SetSiInitialize so
 * the subclass recomputes its pixel bounds. JudgeIsFocus, JudgeIsExpanding and JudgeSquareSelect
 * read those subclass bounds and leave out the inner hole of Ushape and RevUshape items. Pre*
 * values hold a predicted placement; IsPredict compares it with the current one, and DefinePen
 * then picks a yellow pen.
 */
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using NetworkDesignAutomation.Base;

namespace NetworkDesignAutomation.DataBase {
    /// <summary>
    /// Abstract base for canvas items. Subclasses supply pixel bounds, counts, drawing and the Si
    /// grid key. This class stores the grid placement per layout and the interaction flags, and
    /// derives cell areas, hit-tests and cached inner bounds from them.
    /// </summary>
    [Serializable]
    public abstract class BsItemsObject : BaseItems {
        /// <summary>
        /// Backing fields for PreX and PreY. They are written only through SetPreX and SetPreY,
        /// which also record BeforePreX/BeforePreY and clear _PreAreas.
        /// </summary>
        private float _PreX;
        private float _PreY;
        /// <summary>
        /// Backing fields for PreSiX and PreSiY. They are written through SetPreSiX and SetPreSiY,
        /// which clear _PreSiAreas.
        /// </summary>
        private float _PreSiX;
        private float _PreSiY;
        /// <summary>
        /// Cached area keys for the predicted placement. Null means GetPreAreas or GetPreSiAreas
        /// rebuilds the list on its next read.
        /// </summary>
        private List<float> _PreAreas;
        private List<float> _PreSiAreas;
        /// <summary>
        /// Cached area keys for the current placement. In this class they are assigned only by
        /// GetAreas and GetSiAreas, and only while they are null, so a change of X, Y or scale does
        /// not refresh them here.
        /// </summary>
        protected List<float> _Areas;
        protected List<float> _SiAreas;
        /// <summary>
        /// Raw interaction flags. The public getters report them only while the item is shown in
        /// some view, so a hidden item keeps its stored flags but reads as unselected.
        /// </summary>
        private bool _Focus;
        private bool _Dragging;
        private bool _Catched;
        private bool _MultiSelected;
        /// <summary>
        /// Backing fields for PreWidthScale and PreHeightScale. Their setters set Moving when the
        /// predicted scale differs from the current one.
        /// </summary>
        private int _PreWidthScale;
        private int _PreHeightScale;
        /// <summary>
        /// Cached inner-hole bounds and sizes. -1 marks the value as not yet computed. The In*
        /// getters compute it on the first read that finds it negative and reuse it afterwards, so
        /// a result that comes out negative is computed again on every read.
        /// </summary>
        protected float _InLeft = -1;
        protected float _InSiLeft = -1;
        protected float _InRight = -1;
        protected float _InSiRight = -1;
        protected float _InTop = -1;
        protected float _InSiTop = -1;
        protected float _InBottom = -1;
        protected float _InSiBottom = -1;
        protected float _InWidth = -1;
        protected float _InSiWidth = -1;
        protected float _InHeight = -1;
        protected float _InSiHeight = -1;
        /// <summary>
        /// Cached font sizes. -1 means the size is computed from the text and the box on the next
        /// read.
        /// </summary>
        protected float _FontSize = -1;
        protected float _SiFontSize = -1;
        /// <summary>
        /// Text buffer. In this class its only change is TextClear, which resets it to empty.
        /// </summary>
        protected string _Text = "";
        /// <summary>
        /// One ItemsGrid per layout id. The set compares entries by reference, because ItemsGrid
        /// defines no equality of its own. Entries stay unique by ID only because the code here
        /// adds an entry only after FirstOrDefault finds none. The lookups take the first match.
        /// </summary>
        [IgnoreDiff]
        public HashSet<ItemsGrid> GridDic { get; set; } = new HashSet<ItemsGrid>();
        /// <summary>
        /// Si-view placements. Most methods look entries up by DicSiKey. GetIsSpSiVisible and
        /// SetIsSpSiVisible look them up by an explicit id instead.
        /// </summary>
        [IgnoreDiff]
        public HashSet<ItemsGrid> GridSiDic { get; set; } = new HashSet<ItemsGrid>();
        /// <summary>
        /// Set to true by every change of position, scale or predicted position, and its initial
        /// value is true. Nothing in this class sets it back to false.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public bool Moving { get; set; } = true;
        [XmlIgnore]
        [IgnoreDiff]
        public virtual string VrfName { get; set; } = "";
        /// <summary>
        /// Placement record for one layout or Si id: grid cell X and Y, cell scales, visibility and
        /// the summarized flag. It is serializable, so these fields are what gets saved.
        /// </summary>
        [Serializable()]
        public class ItemsGrid {
            /// <summary>
            /// Scales start at 1 so a fresh entry covers one cell.
            /// </summary>
            private int _WidthScale = 1;
            private bool _IsVisible;
            private int _HeightScale = 1;
            public int ID { get; set; }
            public bool IsVisible { get => _IsVisible; set { _IsVisible = value; } }
            public float X { get; set; }
            public float Y { get; set; }
            /// <summary>
            /// Stored values below 1, such as 0 or a negative number from a setter or from a loaded
            /// file, read as 1. The stored value itself is left as it was set.
            /// </summary>
            private int GetWidthScale() {
                if (_WidthScale < 1) {
                    return 1;
                } else {
                    return _WidthScale;
                }
            }
            private int GetHeightScale() {
                if(_HeightScale < 1) {
                    return 1;
                } else {
                    return _HeightScale;
                }
            }
            /// <summary>
            /// The setters store the raw value, so WidthScale = 0 stores 0 but reads back as 1.
            /// </summary>
            public int WidthScale { get => GetWidthScale(); set { _WidthScale = value; } }
            public int HeightScale { get => GetHeightScale(); set { _HeightScale = value; } }
            public int Flag { get; set; }
            public bool IsSummarize { get; set; }

        }
        /// <summary>
        /// GetVisible and GetSiVisible treat an ID of 0 as never visible.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public abstract int ID {get;set;}
        [XmlIgnore]
        [IgnoreDiff]
        public abstract bool IsVisible { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract bool IsSiVisible { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float Height { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float PreHeight { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float Width { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float PreWidth { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float Left { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float Right { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float Top { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float Bottom { get; }

        [XmlIgnore]
        [IgnoreDiff]
        public abstract float PreLeft { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float PreTop { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float SiHeight { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float PreSiHeight { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float SiWidth { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float PreSiWidth { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float SiLeft { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float SiRight { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float SiTop { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float SiBottom { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float SiPreLeft { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract float SiPreTop { get; }
        /// <summary>
        /// Compared with GLN.Small, GLN.Ushape and GLN.RevUshape. The result selects the hit-test
        /// tolerance, the inner-hole exclusion and the shape built by GetCommonAreas.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public abstract string Corner { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract Brush ObjectColor { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract string Text { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract int ObjectCnt { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract int TopCnt { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract int UnderCnt { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract int LeftCnt { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract int RightCnt { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract int SiTopCnt { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract int SiUnderCnt { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract int SiLeftCnt { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract int SiRightCnt { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract string ObjType { get; set; }
        /// <summary>
        /// The id of the active layout is read anew on every access, so each GridDic read or write
        /// follows whichever layout is current at call time.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        protected int DicKey { 
            get=> cfg.data.LiID; 
        }
        /// <summary>
        /// Key of the Si entry. Each Si getter and setter uses it the way DicKey is used for
        /// GridDic.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        protected abstract int DicSiKey { get; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract string HintText { get; }
        /// <summary>
        /// DefinePen picks the pink pen on the SI sheet when CheckSiVisible is 1.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public abstract int CheckVisible { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public abstract int CheckSiVisible { get; set; }
        public abstract void Draw(Graphics mainG);
        public abstract void SiDraw(Graphics mainG);
        public abstract void DrawInVlanCanvas(Graphics mainG);
        public abstract void SiDrawInVlanCanvas(Graphics mainG);
        public abstract void DoInitialize();
        public abstract void DoSiInitialize();
        /// <summary>
        /// Every position or scale change in this class calls this with true, after the grid entry
        /// has been updated.
        /// </summary>
        public abstract void SetInitialize(bool isStarted);
        public abstract void SetSiInitialize(bool isStarted);
        public abstract void SetInitializeCanvas();
        public abstract float GetWidth(int scale);
        public abstract float GetSiWidth(int scale);
        public abstract float GetHeight(int scale);
        public abstract float GetSiHeight(int scale);
        public abstract bool HasRouting(int routingID);
        public abstract void DeleteRouting(int routingID);
        public abstract void AddRouting(int routingID);
        /// <summary>
        /// Grid cell of the item in the active layout. The get and set go through GetX and SetX, so
        /// reading can add a default entry and writing can re-initialize ports.
        /// </summary>
        [XmlIgnore]
        public virtual float X { get => GetX(); set => SetX(value); }
        [XmlIgnore]
        public virtual float Y { get => GetY(); set => SetY(value); }
        /// <summary>
        /// Si-view cell. Unlike X and Y these properties are not virtual, and their setters never
        /// set Moving.
        /// </summary>
        [XmlIgnore]
        public float SiX { get => GetSiX(); set => SetSiX(value); }
        [XmlIgnore]
        public float SiY { get => GetSiY(); set => SetSiY(value); }
        /// <summary>
        /// Predicted cell. Setting it to a different value records the old predicted pair in
        /// BeforePreX/BeforePreY and clears the cached PreAreas.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public float PreX { get => _PreX; set => SetPreX(value); }
        [XmlIgnore]
        [IgnoreDiff]
        public float PreY { get => _PreY; set => SetPreY(value); }
        /// <summary>
        /// The predicted position just before the last change through PreX or PreY. Both
        /// coordinates are captured together on either change.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public float BeforePreX { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public float BeforePreY { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public float PreSiX { get => _PreSiX; set => SetPreSiX(value); }
        [XmlIgnore]
        [IgnoreDiff]
        public float PreSiY { get => _PreSiY; set => SetPreSiY(value); }
        [XmlIgnore]
        [IgnoreDiff]
        public int CatchPX { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public int CatchPY { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public int moveX { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public int moveY { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public int CatchMoveX { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public int CatchMoveY { get; set; }
        /// <summary>
        /// Saved with the item and kept on the active layout's entry. While it is true, GetVisible
        /// returns false. Setting it to true clears the selection flags.
        /// </summary>
        public bool IsSummarized { get => GetIsSummarize(); set => SetIsSummarized(value); }
        [XmlIgnore]
        [IgnoreDiff]
        public bool CanSummarize {
            get {
                // Summarizing needs a visible item that is not already summarized. It is also
                // allowed only when summarizing is forced globally or the item's ObjType is
                // configured to allow it.
                return IsVisible && !IsSummarized && (SVM.IsForceSummarized || cfg.GetCanSummarize(ObjType)); 
            }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public virtual string Device { get; set; }

        /// <summary>
        /// The cached lists are created on first read. See GetCommonAreas for the key format.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public List<float> PreAreas { get => GetPreAreas(); }
        [XmlIgnore]
        [IgnoreDiff]
        public List<float> PreSiAreas { get => GetPreSiAreas(); }
        [XmlIgnore]
        [IgnoreDiff]
        public List<float> Areas { get => GetAreas(); }
        [XmlIgnore]
        [IgnoreDiff]
        public List<float> SiAreas { get => GetSiAreas(); }
        /// <summary>
        /// Pixel tolerance for grabbing an edge, from GetGap: one fifth of the cross-axis size,
        /// capped at 5.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        private float gap { get => GetGap(false); }
        private float Sigap { get => GetGap(true); }
        /// <summary>
        /// Edges of the inner hole of Ushape and RevUshape items. JudgeSquareSelect uses them to
        /// ignore a selection box drawn entirely inside the hole.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public float InLeft { get => GetInLeft(); }
        [XmlIgnore]
        [IgnoreDiff]
        public float InSiLeft { get => GetInSiLeft(); }
        [XmlIgnore]
        [IgnoreDiff]
        public float InRight { get => GetInRight(); }
        [XmlIgnore]
        [IgnoreDiff]
        public float InSiRight { get => GetInSiRight(); }
        [XmlIgnore]
        [IgnoreDiff]
        public float InTop { get => GetInTop(); }
        [XmlIgnore]
        [IgnoreDiff]
        public float InSiTop { get => GetInSiTop(); }
        [XmlIgnore]
        [IgnoreDiff]
        public float InBottom { get => GetInBottom(); }
        [XmlIgnore]
        [IgnoreDiff]
        public float InSiBottom { get => GetInSiBottom(); }
        [XmlIgnore]
        [IgnoreDiff]
        public float InWidth { get => GetInWidth(); }
        [XmlIgnore]
        [IgnoreDiff]
        public float InSiWidth { get => GetInSiWidth(); }
        [XmlIgnore]
        [IgnoreDiff]
        public float InHeight { get => GetInHeight(); }
        [XmlIgnore]
        [IgnoreDiff]
        public float InSiHeight { get => GetInSiHeight(); }
        /// <summary>
        /// The setters store the raw flag. The getters return it only while the item is visible,
        /// Si-visible or shown in a rack (CheckIsDisplayRack == 1).
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public bool Focus { get=> GetFocus(); set => _Focus = value; }
        [XmlIgnore]
        [IgnoreDiff]
        public bool Dragging { get => GetDragging(); set => _Dragging = value; }
        [XmlIgnore]
        [IgnoreDiff]
        public bool Catched { get => GetCatched(); set => _Catched = value; }
        [XmlIgnore]
        [IgnoreDiff]
        public bool MultiSelected { get => GetMultiSelected(); set => _MultiSelected = value; }
        /// <summary>
        /// True while the item is part of any drag, catch or multi-select.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsTarget { get => Dragging || Catched || MultiSelected; }

        [XmlIgnore]
        [IgnoreDiff]
        public bool IsExpanding { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsMoved { get; set; }

        [XmlIgnore]
        [IgnoreDiff]
        public int Strength { get; set; }
        /// <summary>
        /// Edge chosen by JudgeIsExpanding: 1 left, 2 right, 3 top, 4 bottom.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public int ExpandingPosition { get; set; }
        /// <summary>
        /// The default reports 0 and discards writes. An override returning 1 keeps the interaction
        /// flags readable while the item is hidden in both views.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public virtual int CheckIsDisplayRack { get => 0; set {; } }
        /// <summary>
        /// Gate for the predicted-placement highlight. When it is false, IsPredict, IsSiPredict and
        /// IsrackPredict are all false.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public bool CanShowPredict { get; set; }
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsPredict {
            // Example: with CanShowPredict true, X = 3 and PreX = 4, the result is true, and
            // DefinePen returns the yellow pen on the normal canvas.
            get => CanShowPredict && (X != PreX || Y != PreY || WidthScale != PreWidthScale || HeightScale != PreHeightScale);
        }
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsSiPredict {
            get => CanShowPredict && (SiX != PreSiX || SiY != PreSiY || SiWidthScale != PreSiWidthScale || SiHeightScale != PreSiHeightScale);
        }
        /// <summary>
        /// The base rack check depends on CanShowPredict alone, with no position comparison.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public virtual bool IsrackPredict {
            get => CanShowPredict;
        }
        /// <summary>
        /// Cell counts in the active layout. Reads are at least 1, through the ItemsGrid clamp.
        /// Writes set Moving and re-initialize.
        /// </summary>
        [XmlIgnore]
        public int WidthScale {
            get {
                return GetWidthScale();
            }
            set {
                SetWidthScale(value);
            }
        }
        [XmlIgnore]
        public int SiWidthScale {
            get {
                return GetSiWidthScale();
            }
            set {
                SetSiWidthScale(value);
            }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public int PreWidthScale {
            get {
                return _PreWidthScale;
            }
            set {
                SetPreWidthScale(value);
            }
        }
        /// <summary>
        /// Plain stored values. Changing them neither sets Moving nor clears the cached PreSiAreas.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public int PreSiWidthScale { get; set; }
        [XmlIgnore]
        public int HeightScale {
            get {
                return GetHeightScale();
            }
            set {
                SetHeightScale(value);
            }
        }
        [XmlIgnore]
        public int SiHeightScale {
            get {
                return GetSiHeightScale();
            }
            set {
                SetSiHeightScale(value);
            }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public int PreHeightScale {
            get {
                return _PreHeightScale;
            }
            set {
                SetPreHeightScale(value);
            }
        }
        [XmlIgnore]
        [IgnoreDiff]
        public int PreSiHeightScale { get; set; }
        /// <summary>
        /// Computed once from the text and the pixel size, then reused while the backing field
        /// stays non-negative.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public float FontSize { get => GetFontSize(); }
        [XmlIgnore]
        [IgnoreDiff]
        public float SiFontSize { get => GetSiFontSize(); }
        /// <summary>
        /// Recomputed on every read, from "X" followed by ObjectCnt.
        /// </summary>
        public float CntFontSize { get => GetCntFontSize(); }
        /// <summary>
        /// Defaults to the main-view text.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public virtual string SiText { get => Text; }
        public virtual string HostName { get; set; }
        public virtual string FreeName { get; set; }
        /// <summary>
        /// True for both U corner kinds. It gates the inner-hole exclusion in the square-select
        /// tests.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public bool IsUshape {
            get => Corner == GLN.Ushape || Corner == GLN.RevUshape;
        }

        /// <summary>
        /// Clears every selection and drag flag and the expanding flag. ExpandingPosition and
        /// IsMoved keep their values.
        /// </summary>
        public void StateReset() {
            Focus = false;
            Dragging = false;
            Catched = false;
            MultiSelected = false;
            IsExpanding = false;
        }
        /// <summary>
        /// Pixel hit-test against the bounds in the active layout. A Small item gets a tolerance of
        /// a third of its height on each side; for example, Height 25 gives (int)25 / 3 = 8 pixels.
        /// The comparisons are strict, so a point exactly on an edge misses when the tolerance is
        /// 0. A U item can never be Small, so its tolerance is 0. It counts as hit only inside its
        /// outer rectangle and outside its inner hole.
        /// </summary>
        public bool JudgeIsFocus(int X, int Y) {
            int gap = 0;
            if (!IsVisible) { return false; }
            if (Corner == GLN.Small) { gap += (int)Height / 3; }
            if (Corner != GLN.Ushape && Corner != GLN.RevUshape)
            {
                if (Top < Y + gap && Y - gap < Bottom && Left < X + gap && X - gap < Right) { return true; }
            }
            else
            {
                // Horizontal Ushape: the hole spans from Top down to Bottom minus ObjH, between
                // the side bars. It is open along the top, so a click there falls through.
                if (Corner == GLN.Ushape && cfg.data.IsVirtical == false)
                {
                    if (Top < Y + gap && Y - gap < Bottom && Left < X + gap && X - gap < Right && !(Top < Y && Y < Bottom - SVM.ComCB.ObjH && Left + SVM.ComCB.ObjW < X && X < Right - SVM.ComCB.ObjW)) { return true; }
                }
                else if (Corner == GLN.RevUshape && cfg.data.IsVirtical == false)
                {
                    if (Top < Y + gap && Y - gap < Bottom && Left < X + gap && X - gap < Right && !(Top + SVM.ComCB.ObjH < Y && Y < Bottom && Left + SVM.ComCB.ObjW < X && X < Right - SVM.ComCB.ObjW)) { return true; }
                }
                else if (Corner == GLN.Ushape && cfg.data.IsVirtical == true)
                {
                    if (Top < Y + gap && Y - gap < Bottom && Left < X + gap && X - gap < Right && !(Top + SVM.ComCB.ObjH < Y && Y < Bottom - SVM.ComCB.ObjH && Left + SVM.ComCB.ObjW < X && X < Right)) { return true; }
                }
                else if (Corner == GLN.RevUshape && cfg.data.IsVirtical == true)
                {
                    if (Top < Y + gap && Y - gap < Bottom && Left < X + gap && X - gap < Right && !(Top + SVM.ComCB.ObjH < Y && Y < Bottom - SVM.ComCB.ObjH && Left < X && X < Right - SVM.ComCB.ObjW)) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// Same test as JudgeIsFocus, using the Si bounds and IsSiVisible. The Small tolerance
        /// comes from SiHeight.
        /// </summary>
        public bool SiJudgeIsFocus(int X, int Y) {
            int gap = 0;
            if (!IsSiVisible) { return false; }
            if (Corner == GLN.Small) { gap += (int)SiHeight / 3; }
            if (Corner != GLN.Ushape && Corner != GLN.RevUshape)
            {
                if (SiTop < Y + gap && Y - gap < SiBottom && SiLeft < X + gap && X - gap < SiRight) { return true; }
            }
            else
            {
                if (Corner == GLN.Ushape && cfg.data.IsVirtical == false)
                {
                    if (SiTop < Y + gap && Y - gap < SiBottom && SiLeft < X + gap && X - gap < SiRight && !(SiTop < Y && Y < SiBottom - SVM.ComCB.ObjH && SiLeft + SVM.ComCB.ObjW < X && X < SiRight - SVM.ComCB.ObjW)) { return true; }
                }
                else if (Corner == GLN.RevUshape && cfg.data.IsVirtical == false)
                {
                    if (SiTop < Y + gap && Y - gap < SiBottom && SiLeft < X + gap && X - gap < SiRight && !(SiTop + SVM.ComCB.ObjH < Y && Y < SiBottom && SiLeft + SVM.ComCB.ObjW < X && X < SiRight - SVM.ComCB.ObjW)) { return true; }
                }
                else if (Corner == GLN.Ushape && cfg.data.IsVirtical == true)
                {
                    if (SiTop < Y + gap && Y - gap < SiBottom && SiLeft < X + gap && X - gap < SiRight && !(SiTop + SVM.ComCB.ObjH < Y && Y < SiBottom - SVM.ComCB.ObjH && SiLeft + SVM.ComCB.ObjW < X && X < SiRight)) { return true; }
                }
                else if (Corner == GLN.RevUshape && cfg.data.IsVirtical == true)
                {
                    if (SiTop < Y + gap && Y - gap < SiBottom && SiLeft < X + gap && X - gap < SiRight && !(SiTop + SVM.ComCB.ObjH < Y && Y < SiBottom - SVM.ComCB.ObjH && SiLeft < X && X < SiRight - SVM.ComCB.ObjW)) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds whether the point lies in a band of plus or minus gap around an edge of a focused
        /// item. The edges are tried in the order left, right, top, bottom, so at a corner a side
        /// edge wins over top or bottom. Example: with Left 100, gap 5, x = 103 and y between Top
        /// and Bottom, the left band 95–105 matches, giving ExpandingPosition 1. A hit clears
        /// Focus, so the next call returns false until the item is focused again.
        /// </summary>
        public bool JudgeIsExpanding(int x, int y) {
            // Smallness is checked here with cfg.GetCorner(ObjType), not with the Corner property.
            if (IsVisible == false || Focus == false || cfg.GetCorner(ObjType) == GLN.Small) {
                return false;
            }
            if (Top < y && y < Bottom && Left - gap < x && x < Left + gap) {
                Focus = false;
                ExpandingPosition = 1;
                return true;
            } else if (Top < y && y < Bottom && Right - gap < x && x < Right + gap) {
                Focus = false;
                ExpandingPosition = 2;
                return true;
            } else if (Left < x && x < Right && Top - gap < y && y < Top + gap) {
                Focus = false;
                ExpandingPosition = 3;
                return true;
            } else if (Left < x && x < Right && Bottom - gap < y && y < Bottom + gap) {
                Focus = false;
                ExpandingPosition = 4;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Si version of JudgeIsExpanding. It still requires the shared Focus flag, and it uses the
        /// Si bounds with a gap taken from the Si size.
        /// </summary>
        public bool SiJudgeIsExpanding(int x, int y) {
            if (IsSiVisible == false || Focus == false || cfg.GetCorner(ObjType) == GLN.Small) {
                return false;
            }
            if (SiTop < y && y < SiBottom && SiLeft - Sigap < x && x < SiLeft + Sigap) {
                Focus = false;
                ExpandingPosition = 1;
                return true;
            } else if (SiTop < y && y < SiBottom && SiRight - Sigap < x && x < SiRight + Sigap) {
                Focus = false;
                ExpandingPosition = 2;
                return true;
            } else if (SiLeft < x && x < SiRight && SiTop - Sigap < y && y < SiTop + Sigap) {
                Focus = false;
                ExpandingPosition = 3;
                return true;
            } else if (SiLeft < x && x < SiRight && SiBottom - Sigap < y && y < SiBottom + Sigap) {
                Focus = false;
                ExpandingPosition = 4;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rubber-band test with x1/y1 as the left and top of the box and x2/y2 as the right and
        /// bottom. It reports a hit when the box overlaps the item at all, except when a U item's
        /// hole fully contains the box. Example: with Left 100 and Right 200, a box from 150 to 160
        /// overlaps, so the result is true unless that span lies inside the hole.
        /// </summary>
        public bool JudgeSquareSelect(int x1, int x2, int y1, int y2) {
            if (!IsVisible) { return false; }
            if (!(Right < x1 || x2 < Left || Bottom < y1 || y2 < Top)) {
                if (IsUshape && InLeft < x1 && x2 < InRight && InTop < y1 && y2 < InBottom) {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Si version of JudgeSquareSelect, using the Si bounds and the InSi* hole edges.
        /// </summary>
        public bool SiJudgeSquareSelect(int x1, int x2, int y1, int y2) {
            if (IsSiVisible == false) { return false; }
            if (!(SiRight < x1 || x2 < SiLeft || SiBottom < y1 || y2 < SiTop)) {
                if (IsUshape && InSiLeft < x1 && x2 < InSiRight && InSiTop < y1 && y2 < InSiBottom) {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pen choice, in order. First, a predicted move on the matching canvas gives yellow. On
        /// the SI sheet's normal canvas, focus gives blue and CheckSiVisible 1 gives pink;
        /// multi-select and drag do not change the pen there. On any other canvas except Vlan, any
        /// selection flag gives blue. Everything else is black.
        /// </summary>
        public virtual Pen DefinePen(int canvasState) {
            // && binds tighter than ||, so each canvas state is paired only with its own predict
            // flag, and the Vlan canvas is never yellow.
            if(canvasState == (int)CanvasState.Normal && IsPredict || canvasState == (int)CanvasState.Simple && IsSiPredict || canvasState == (int)CanvasState.Rack && IsrackPredict) {
                return CRP.Yellow1;
            }
            if (SVM.IsSIsheet && canvasState == (int)CanvasState.Normal) {
                if (Focus) {
                    return CRP.Blue2;
                } else if (CheckSiVisible == 1) {
                    return CRP.Pink2;
                }
            } else if(canvasState != (int)CanvasState.Vlan) {
                if (Focus || MultiSelected || Dragging || Catched) {
                    return CRP.Blue2;
                }
            }
            return Pens.Black;
        }

        /// <summary>
        /// Resets only the text buffer. The cached font sizes keep their values.
        /// </summary>
        public void TextClear() {
            _Text = "";
        }

        /// <summary>
        /// Cell-occupancy test in grid units. The item covers X up to X + WidthScale - 0.5 in
        /// half-cell steps. Example: with X = 3 and WidthScale 2, x = 4.5 is occupied and x = 5 is
        /// not. A hidden item occupies nothing.
        /// </summary>
        public bool CheckOccupy(float x, float y) {
            if (!IsVisible) { return false; }
            if (X <= x && x <= (X + WidthScale - 0.5f) && Y <= y && y <= (Y + HeightScale - 0.5f)) { return true; }
            return false;
        }

        public bool CheckSiOccupy(float x, float y) {
            if (!IsSiVisible) { return false; }
            if (SiX <= x && x <= (SiX + SiWidthScale - 0.5f) && SiY <= y && y <= (SiY + SiHeightScale - 0.5f)) { return true; }
            return false;
        }
        /// <summary>
        /// Looks the Si entry up by an explicit id rather than DicSiKey. It returns false when no
        /// entry exists and adds none.
        /// </summary>
        public bool GetIsSpSiVisible(int siID) {
            if (GridSiDic.Any(c => c.ID == siID && c.IsVisible == true)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Copies the current layout's X, Y and scales into every Si entry with this id, or adds
        /// one when none exists. Reading X, Y and the scales can itself add a default GridDic
        /// entry.
        /// </summary>
        public void SetIsSpSiVisible(int siID, bool state) {
            if (GridSiDic.Any(c => c.ID == siID)) {
                foreach (var sgrid in GridSiDic.Where(c => c.ID == siID)) {
                    sgrid.IsVisible = state;
                    sgrid.X = X;
                    sgrid.Y = Y;
                    sgrid.WidthScale = WidthScale;
                    sgrid.HeightScale = HeightScale;
                }
            } else {
                GridSiDic.Add(new ItemsGrid { ID = siID, IsVisible = state, WidthScale = WidthScale, HeightScale = HeightScale, X = X, Y = Y });
            }
        }
        /// <summary>
        /// Reads the X of the active layout. A missing entry is added hidden at 0,0 and 0 is
        /// returned. In a horizontal layout a fractional stored X is truncated in place, for
        /// example 3.5 becomes 3, without setting Moving or re-initializing. Half steps therefore
        /// survive only on the axis the layout does not truncate.
        /// </summary>
        protected float GetX() {
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            if (grid != null) {
                if (cfg.data.IsVirtical == false && (int)grid.X != grid.X) {
                    grid.X = (int)grid.X;
                }
                return grid.X;
            } else {
                GridDic.Add(new ItemsGrid { ID = DicKey, X = 0, Y = 0, IsVisible = false });
                return 0;
            }
        }

        /// <summary>
        /// Si version of GetX. It keeps the same truncation rule and the same hidden default entry.
        /// </summary>
        private float GetSiX() {
            var grid = GridSiDic.FirstOrDefault(c => c.ID == DicSiKey);
            if (grid != null) {
                if (cfg.data.IsVirtical == false && (int)grid.X != grid.X) {
                    grid.X = (int)grid.X;
                }
                return grid.X;
            } else {
                GridSiDic.Add(new ItemsGrid { ID = DicSiKey, X = 0, Y = 0, IsVisible = false });
                return 0;
            }

        }

        /// <summary>
        /// Mirror of GetX. Y is truncated in a vertical layout, and X keeps its halves there.
        /// </summary>
        protected float GetY() {
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            if (grid != null) {
                if (cfg.data.IsVirtical == true && (int)grid.Y != grid.Y) {
                    grid.Y = (int)grid.Y;
                }
                return grid.Y;
            } else {
                GridDic.Add(new ItemsGrid { ID = DicKey, X = 0, Y = 0, IsVisible = false });
                return 0;
            }
        }

        private float GetSiY() {
            var grid = GridSiDic.FirstOrDefault(c => c.ID == DicSiKey);
            if (grid != null) {

                if (cfg.data.IsVirtical == true && (int)grid.Y != grid.Y) {
                    grid.Y = (int)grid.Y;
                }
                return grid.Y;
            } else {
                GridSiDic.Add(new ItemsGrid { ID = DicSiKey, X = 0, Y = 0, IsVisible = false });
                return 0;
            }
        }

        /// <summary>
        /// Moves the item to column val in the active layout. An out-of-range value is first pulled
        /// down to a free column. Equal values return early without side effects. Otherwise, in a
        /// horizontal layout, the ports whose straight vertical run is affected are re-initialized,
        /// the entry is written, Moving is set and the item re-initializes.
        /// </summary>
        protected virtual void SetX(float val) {
            // The first loop re-initializes the source host of enabled detour ports whose ends
            // both sit on the item's X column and span its Y. The second does the same for any
            // enabled port on column x that spans its Y.
            void act(float x) {
                foreach (var port in MDB.DB.PortDL.Where(c => c.IsEnabled && c.IsDetour && c.SrcHostCS.X == X && c.DstHostCS.X == X && ((c.SrcHostCS.Y < Y && Y < c.DstHostCS.Y) || (c.DstHostCS.Y < Y && Y < c.SrcHostCS.Y)))) {
                    port.SrcHostCS.SetInitialize(true);
                }
                foreach (var port in MDB.DB.PortDL.Where(c => c.IsEnabled && c.SrcHostCS.X == x && c.DstHostCS.X == x && ((c.SrcHostCS.Y < Y && Y < c.DstHostCS.Y) || (c.DstHostCS.Y < Y && Y < c.SrcHostCS.Y)))) {
                    port.SrcHostCS.SetInitialize(true);
                }
            }
            // Starting one cell below val and stepping down by 1, takes the first column where no
            // other object occupies (i, Y). A fractional val keeps its fraction. If none is free
            // down to above 0, val is kept.
            if(val > GLN.MAX_SIZE) {
                for(var i= val-1; i > 0; i--) {
                    if (!MDB.DB.ObjectList.Any(c => c.ID != this.ID && c.CheckOccupy(i, this.Y))) {
                        val = i;
                        break;
                    }
                }
            }
            // In this branch act runs before grid.X changes, so X in act's first loop is still the
            // old column. In the missing-entry branch act runs after the add, so X there already
            // reads val.
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            if (grid != null) {
                if (grid.X == val)
                    return;
                if (cfg.data.IsVirtical == false) {
                    act(val);
                }
                
                grid.X = val;
                Moving = true;
                SetInitialize(true);
            } else {
                // A new entry made by a move starts visible, unlike the hidden entries that the
                // getters add.
                GridDic.Add(new ItemsGrid { ID = DicKey, X = val, Y = 0, IsVisible = true });
                SetInitialize(true);
                Moving = true;
                if (cfg.data.IsVirtical == false) 
                    act(val);
            }
        }

        /// <summary>
        /// Si version of SetX, using SiX/SiY, the Si port flags and SetSiInitialize. It does not
        /// set Moving.
        /// </summary>
        private void SetSiX(float value) {
            void act(float x) {
                foreach (var port in MDB.DB.PortDL.Where(c => c.IsSiDetour && c.IsSiEnabled && c.SrcHostCS.SiX == SiX && c.DstHostCS.SiX == SiX && ((c.SrcHostCS.SiY < SiY && SiY < c.DstHostCS.SiY) || (c.DstHostCS.SiY < SiY && SiY < c.SrcHostCS.SiY)))) {
                    port.SrcHostCS.SetSiInitialize(true);
                }
                foreach (var port in MDB.DB.PortDL.Where(c => c.IsSiEnabled && c.SrcHostCS.SiX == x && c.DstHostCS.SiX == x && ((c.SrcHostCS.SiY < SiY && SiY < c.DstHostCS.SiY) || (c.DstHostCS.SiY < SiY && SiY < c.SrcHostCS.SiY)))) {
                    port.SrcHostCS.SetSiInitialize(true);
                }
            }
            if (value > GLN.MAX_SIZE) {
                for (var i = value - 1; i > 0; i--) {
                    if (!MDB.DB.ObjectList.Any(c => c.ID != this.ID && c.CheckSiOccupy(i, this.SiY))) {
                        value = i;
                        break;
                    }
                }
            }
            var grid = GridSiDic.FirstOrDefault(c => c.ID == DicSiKey);
            if (grid != null) {
                if (grid.X == value)
                    return;
                if (cfg.data.IsVirtical == false) {
                    act(value);
                }
                
                grid.X = value;
                SetSiInitialize(true);
            } else {
                GridSiDic.Add(new ItemsGrid { ID = DicSiKey, X = value, Y = 0, IsVisible = true });
                SetSiInitialize(true);
                if (cfg.data.IsVirtical == false) 
                    act(value);
            }
        }

        /// <summary>
        /// Mirror of SetX along Y. act checks ports whose ends share the old or new row and span X,
        /// and it runs only in a vertical layout.
        /// </summary>
        protected virtual void SetY(float val) {
            void act(float y) {
                foreach (var port in MDB.DB.PortDL.Where(c => c.IsDetour && c.IsEnabled && c.SrcHostCS.Y == Y && c.DstHostCS.Y == Y && ((c.SrcHostCS.X < X && X < c.DstHostCS.X) || (c.DstHostCS.X < X && X < c.SrcHostCS.X)))) {
                    port.SrcHostCS.SetInitialize(true);
                }
                foreach (var port in MDB.DB.PortDL.Where(c => c.IsEnabled && c.SrcHostCS.Y == y && c.DstHostCS.Y == y && ((c.SrcHostCS.X < X && X < c.DstHostCS.X) || (c.DstHostCS.X < X && X < c.SrcHostCS.X)))) {
                    port.SrcHostCS.SetInitialize(true);
                }
            }
            if (val > GLN.MAX_SIZE) {
                for (var i = val - 1; i > 0; i--) {
                    if (!MDB.DB.ObjectList.Any(c => c.ID != this.ID && c.CheckOccupy(this.X, i))) {
                        val = i;
                        break;
                    }
                }
            }
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            if (grid != null) {
                if (grid.Y == val)
                    return;
                if (cfg.data.IsVirtical == true) {
                
                    act(val);
                }
                grid.Y = val;
                Moving = true;
                SetInitialize(true);
            } else {
                GridDic.Add(new ItemsGrid { ID = DicKey, X = 0, Y = val, IsVisible = true });
                SetInitialize(true);
                Moving = true;
                if (cfg.data.IsVirtical == true) 
                    act(val);
            }
        }

        /// <summary>
        /// Si version of SetY. It does not set Moving.
        /// </summary>
        private void SetSiY(float value) {
            void act(float y) {
                foreach (var port in MDB.DB.PortDL.Where(c => c.IsSiDetour && c.IsSiEnabled && c.SrcHostCS.SiY == SiY && c.DstHostCS.SiY == SiY && ((c.SrcHostCS.SiX < SiX && SiX < c.DstHostCS.SiX) || (c.DstHostCS.SiX < SiX && SiX < c.SrcHostCS.SiX)))) {
                    port.SrcHostCS.SetSiInitialize(true);
                }
                foreach (var port in MDB.DB.PortDL.Where(c => c.IsSiEnabled && c.SrcHostCS.SiY == y && c.DstHostCS.SiY == y && ((c.SrcHostCS.SiX < SiX && SiX < c.DstHostCS.SiX) || (c.DstHostCS.SiX < SiX && SiX < c.SrcHostCS.SiX)))) {
                    port.SrcHostCS.SetSiInitialize(true);
                }
            }
            if (value > GLN.MAX_SIZE) {
                for (var i = value - 1; i > 0; i--) {
                    if (!MDB.DB.ObjectList.Any(c => c.ID != this.ID && c.CheckSiOccupy(this.SiX, i))) {
                        value = i;
                        break;
                    }
                }
            }
            var grid = GridSiDic.FirstOrDefault(c => c.ID == DicSiKey);
            if (grid != null) {
                if (grid.Y == value)
                    return;
                if (cfg.data.IsVirtical == true) {

                    act(value);
                }
                grid.Y = value;
                SetSiInitialize(true);
            } else {
                GridSiDic.Add(new ItemsGrid { ID = DicSiKey, X = 0, Y = value, IsVisible = true });
                SetSiInitialize(true);
                if (cfg.data.IsVirtical == true) 
                    act(value);
            }
        }

        /// <summary>
        /// Writes the cell width for the active layout. The comparison uses the clamped read.
        /// Example: with 1 stored, setting 0 differs from the read 1, so 0 is stored, Moving is set
        /// and the item re-initializes, yet WidthScale still reads 1.
        /// </summary>
        private void SetWidthScale(int value) {
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            if (grid != null) {
                if (grid.WidthScale == value)
                    return;
                grid.WidthScale = value;
                Moving = true;
                SetInitialize(true);
            } else {
                GridDic.Add(new ItemsGrid { ID = DicKey, X = 0, Y = 0, WidthScale = value, IsVisible = true });
                Moving = true;
                SetInitialize(true);
            }
        }

        /// <summary>
        /// Same as SetWidthScale, for the cell height.
        /// </summary>
        private void SetHeightScale(int value) {
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            if (grid != null) {
                if (grid.HeightScale == value)
                    return;
                grid.HeightScale = value;
                Moving = true;
                SetInitialize(true);
            } else {
                GridDic.Add(new ItemsGrid { ID = DicKey, X = 0, Y = 0, HeightScale = value, IsVisible = true });
                Moving = true;
                SetInitialize(true);
            }
        }

        /// <summary>
        /// Si width and height setters. They follow the same pattern with SetSiInitialize and do
        /// not set Moving.
        /// </summary>
        private void SetSiWidthScale(int value) {
            var grid = GridSiDic.FirstOrDefault(c => c.ID == DicSiKey);
            if (grid != null) {
                if (grid.WidthScale == value)
                    return;
                grid.WidthScale = value;
                SetSiInitialize(true);
            } else {
                GridSiDic.Add(new ItemsGrid { ID = DicSiKey, X = 0, Y = 0, WidthScale = value, IsVisible = true });
                SetSiInitialize(true);
            }
        }

        private void SetSiHeightScale(int value) {
            var grid = GridSiDic.FirstOrDefault(c => c.ID == DicSiKey);
            if (grid != null) {
                if (grid.HeightScale == value)
                    return;
                grid.HeightScale = value;
                SetSiInitialize(true);
            } else {
                GridSiDic.Add(new ItemsGrid { ID = DicSiKey, X = 0, Y = 0, HeightScale = value, IsVisible = true });
                SetSiInitialize(true);
            }
        }

        /// <summary>
        /// Reads the cell width, clamped to at least 1. A missing entry is added hidden, and 1 is
        /// returned to match the ItemsGrid default.
        /// </summary>
        protected virtual int GetWidthScale() {
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            if (grid != null) {
                return grid.WidthScale;
            } else {
                GridDic.Add(new ItemsGrid { ID = DicKey, X = 0, Y = 0, IsVisible = false });
                return 1;
            }
        }

        protected virtual int GetHeightScale() {
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            if (grid != null) {
                return grid.HeightScale;
            } else {
                GridDic.Add(new ItemsGrid { ID = DicKey, X = 0, Y = 0, IsVisible = false });
                return 1;
            }
        }
        protected virtual int GetSiWidthScale() {
            var grid = GridSiDic.FirstOrDefault(c => c.ID == DicSiKey);
            if (grid != null) {
                return grid.WidthScale;
            } else {
                GridSiDic.Add(new ItemsGrid { ID = DicSiKey, X = 0, Y = 0, IsVisible = false });
                return 1;
            }
        }

        protected virtual int GetSiHeightScale() {
            var grid = GridSiDic.FirstOrDefault(c => c.ID == DicSiKey);
            if (grid != null) {
                return grid.HeightScale;
            } else {
                GridSiDic.Add(new ItemsGrid { ID = DicSiKey, X = 0, Y = 0, IsVisible = false });
                return 1;
            }
        }

        /// <summary>
        /// Writes visibility for the active layout. A missing entry is added with the given
        /// visibility, copying X and Y from an entry for cfg.data.LiID when one exists and using
        /// 0,0 otherwise.
        /// </summary>
        protected void SetVisible(bool value) {
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            if (grid != null) {
                grid.IsVisible = value;
            } else {
                if (GridDic.Any(c => c.ID == cfg.data.LiID)) {
                    var liGrid = GridDic.First(c => c.ID == cfg.data.LiID);
                    GridDic.Add(new ItemsGrid { ID = DicKey, X = liGrid.X, Y = liGrid.Y, IsVisible = value });
                } else {
                    GridDic.Add(new ItemsGrid { ID = DicKey, X = 0, Y = 0, IsVisible = value });
                }
                
            }
        }

        /// <summary>
        /// Si visibility. A missing entry is added at 0,0 with the given value.
        /// </summary>
        protected void SetSiVisible(bool value) {
            var grid = GridSiDic.FirstOrDefault(c => c.ID == DicSiKey);
            if (grid != null) {
                grid.IsVisible = value;
            } else {
                GridSiDic.Add(new ItemsGrid { ID = DicSiKey, X = 0, Y = 0, IsVisible = value });
            }
        }
        /// <summary>
        /// The main view hides items with ID 0 and summarized items before it looks at the grid
        /// entry.
        /// </summary>
        protected bool GetVisible() {
            if (ID == 0)
                return false;
            if (IsSummarized)
                return false;
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            // Reading adds no entry: an entry added hidden here would keep an item hidden that
            // SetX or SetY places afterwards (they add a missing entry visible).
            return grid != null && grid.IsVisible;
        }

        /// <summary>
        /// Unlike GetVisible, a miss here adds a hidden Si entry.
        /// </summary>
        protected bool GetSiVisible() {
            if (ID == 0) 
                return false;
            var grid = GridSiDic.FirstOrDefault(c => c.ID == DicSiKey);
            if (grid != null) {
                return grid.IsVisible;
            } else {
                GridSiDic.Add(new ItemsGrid { ID = DicSiKey, X = 0, Y = 0, IsVisible = false });
                return false;
            }
        }
        /// <summary>
        /// Stores the summarized flag for the active layout only. Summarizing clears the four
        /// selection flags so that no hidden item stays selected. Unsummarizing leaves them
        /// untouched.
        /// </summary>
        private void SetIsSummarized(bool value) {
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            if (grid != null) {
                grid.IsSummarize = value;
            } else if (value) {
                // A missing entry already reads as not summarized, so false adds none; the
                // serializer sets this on every load.
                GridDic.Add(new ItemsGrid { ID = DicKey, X = 0, Y = 0, IsSummarize = value });
            }
            if (value) {
                Focus = false;
                Dragging = false;
                Catched = false;
                MultiSelected = false;
            }
        }
        /// <summary>
        /// A missing entry reads as not summarized.
        /// </summary>
        private bool GetIsSummarize() {
            var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
            // Reading adds no entry: the serializer reads this after writing GridDic, and an entry
            // added then would make the saved plan differ from the next save.
            return grid != null && grid.IsSummarize;
        }

        /// <summary>
        /// The four flag getters share one rule. The stored flag counts only while the item is
        /// visible in the main view, visible in the Si view, or displayed in a rack. Hiding the
        /// item masks the flag without clearing it, so it reappears when the item is shown again.
        /// </summary>
        private bool GetFocus() {
            if((IsVisible || IsSiVisible || CheckIsDisplayRack == 1)  && _Focus) { return true; }
            return false;
        }
        private bool GetDragging() {
            if((IsVisible || IsSiVisible || CheckIsDisplayRack == 1)  && _Dragging) { return true; }
            return false;
        }
        private bool GetCatched() {
            if((IsVisible || IsSiVisible || CheckIsDisplayRack == 1)  && _Catched) { return true; }
            return false;
        }
        private bool GetMultiSelected() {
            if((IsVisible || IsSiVisible || CheckIsDisplayRack == 1)  && _MultiSelected) { return true; }
            return false;
        }
        /// <summary>
        /// Setting the same value keeps the cached PreSiAreas. A change clears it so the next read
        /// rebuilds it.
        /// </summary>
        private void SetPreSiX(float value) {
            if (_PreSiX == value) { return; }
            _PreSiAreas = null;
            _PreSiX = value;
        }

        private void SetPreSiY(float value) {
            if (_PreSiY == value) { return; }
            _PreSiAreas = null;
            _PreSiY = value;
        }

        /// <summary>
        /// On a change, BeforePreX/BeforePreY capture the old predicted pair before X is
        /// overwritten. Moving is set and the cached PreAreas is cleared. SetPreY does the same for
        /// Y.
        /// </summary>
        private void SetPreX(float value) {
            if( _PreX == value) { return; }
            BeforePreX = _PreX;
            BeforePreY = _PreY;
            Moving = true;
            _PreAreas = null;
            _PreX = value;
        }
        private void SetPreY(float value) {
            if( _PreY == value) { return; }
            BeforePreX = _PreX;
            BeforePreY = _PreY;
            Moving = true;
            _PreAreas = null;
            _PreY = value;
        }
        /// <summary>
        /// Fits Text into the Width by Height box, passing 9f to COM.CalcFontSize. The result is
        /// cached until a subclass resets _FontSize to -1.
        /// </summary>
        protected virtual float GetFontSize() {
            if(_FontSize == -1) {
                _FontSize = COM.CalcFontSize(Text, new Size((int)(Width), (int)(Height)), 9f);
            }
            return _FontSize;
        }
        /// <summary>
        /// Same as GetFontSize, using SiText and the Si size, cached in _SiFontSize.
        /// </summary>
        protected virtual float GetSiFontSize() {
            if (_SiFontSize == -1) {
                _SiFontSize = COM.CalcFontSize(SiText, new Size((int)(SiWidth), (int)(SiHeight)), 9f);
            }
            return _SiFontSize;
        }
        /// <summary>
        /// Count label. For example, ObjectCnt 12 gives "X12". A Small item fits the label to its
        /// whole box, and other items to a box of half the width and half the height.
        /// </summary>
        protected float GetCntFontSize() {
            if (Corner == GLN.Small)
                return COM.CalcFontSize("X" + ObjectCnt.ToString(), new Size((int)(Width), (int)(Height)), 9f);
            else
                return COM.CalcFontSize("X" + ObjectCnt.ToString(), new Size((int)(Width / 2), (int)(Height / 2)), 9f);
        }
        /// <summary>
        /// Moving is set when the predicted scale differs from the current scale, not when it
        /// differs from the previous predicted value. Reading WidthScale here can add a default
        /// entry.
        /// </summary>
        private void SetPreWidthScale(int value) {
            if (this.WidthScale != value) Moving = true;
            _PreWidthScale = value;
        }
        private void SetPreHeightScale(int value) {
            if (this.HeightScale != value) Moving = true;
            _PreHeightScale = value;
        }
        /// <summary>
        /// Edge tolerance: one fifth of the size across the layout axis, capped at 5. Width is used
        /// in a vertical layout and Height in a horizontal one. Example: Height 20 gives 4, and
        /// Height 30 gives 6, capped to 5.
        /// </summary>
        private float GetGap(bool isSi) {
            int div = 5;
            // This if has no braces, so the nested if/else is its whole body. Both of its branches
            // return, so the horizontal code below runs only when IsVirtical is false.
            if(cfg.data.IsVirtical)
                if (isSi) {
                    return SiWidth / div > 5 ? 5 : SiWidth / div;
                } else {
                    return Width / div > 5 ? 5 : Width / div;
                }
            if (isSi) {
                return SiHeight / div > 5 ? 5 : SiHeight / div;
            } else {
                return Height / div > 5 ? 5 : Height / div;
            }
        }
        /// <summary>
        /// These lazy getters fill a cache from GetCommonAreas when it is null and return the same
        /// list object on every later read.
        /// </summary>
        private List<float> GetSiAreas() {
            if (_SiAreas == null) { _SiAreas = GetCommonAreas(SiHeightScale, SiWidthScale, SiX, SiY); }
            return _SiAreas;
        }
        private List<float> GetAreas() {
            if (_Areas == null) { _Areas = GetCommonAreas(HeightScale, WidthScale, X, Y); }
            return _Areas;
        }
        private List<float> GetPreSiAreas() {
            if(_PreSiAreas == null) { _PreSiAreas = GetCommonAreas(PreSiHeightScale, PreSiWidthScale, PreSiX, PreSiY); }
            return _PreSiAreas;
        }
        private List<float> GetPreAreas() {
            if(_PreAreas == null) { _PreAreas = GetCommonAreas(PreHeightScale, PreWidthScale, PreX, PreY); }
            return _PreAreas;
        }
        /// <summary>
        /// Lists every half-cell point the item covers, each encoded as x * 10000 + y * 10.
        /// Example: a plain item at x = 2, y = 3 with scale 1 gives x in {1.5, 2} and y in {2.5,
        /// 3}, hence 15025, 15030, 20025 and 20030. The 0.5 steps are exact in binary, so the float
        /// loops do not drift. Distinct removes points that overlapping loops add twice.
        /// </summary>
        private List<float> GetCommonAreas(int heightScale, int widthScale, float x, float y) {
            List<float> areaList = new List<float>();
            // U items large enough for a hole list only their bars. Smaller ones fall back to the
            // full rectangle at the end.
            if(Corner == GLN.Ushape || Corner == GLN.RevUshape) {
                // Vertical U with height above 2 and width above 1: the top and bottom bands span
                // the full width, then the left column is added for Ushape or the right column for
                // RevUshape. This matches the hit-test's hole.
                if (cfg.data.IsVirtical && heightScale > 2 && widthScale > 1) {
                    for (float i = x - (float)0.5; i <= x + widthScale - 1; i += (float)0.5) {
                        for (float j = y - (float)0.5; j <= y; j += (float)0.5) {
                            areaList.Add(i * 10000 + j * 10);
                        }
                        for (float j = y + heightScale - (float)1.5; j <= y + heightScale - 1; j += (float)0.5) {
                            areaList.Add(i * 10000 + j * 10);
                        }
                    }
                    for (float j = y - (float)0.5; j <= y + heightScale - 1; j += (float)0.5) {
                        if (Corner == GLN.Ushape) {
                            for (float i = x - (float)0.5; i <= x; i += (float)0.5) {
                                areaList.Add(i * 10000 + j * 10);
                            }
                        } else {
                            for (float i = x + widthScale - (float)1.5; i <= x + widthScale - 1; i += (float)0.5) {
                                areaList.Add(i * 10000 + j * 10);
                            }
                        }
                    }
                } else if (cfg.data.IsVirtical == false && heightScale > 1 && widthScale > 2) {
                    // Horizontal U with height above 1 and width above 2. Here i walks y and j
                    // walks x, but the key is still x * 10000 + y * 10. The left and right columns
                    // span the full height, then the bottom band is added for Ushape or the top
                    // band for RevUshape.
                    for (float i = y - (float)0.5; i <= y + heightScale - 1; i += (float)0.5) {
                        for (float j = x - (float)0.5; j <= x; j += (float)0.5) {
                            areaList.Add(j * 10000 + i * 10);
                        }
                        for (float j = x + widthScale - (float)1.5; j <= x + widthScale - 1; j += (float)0.5) {
                            areaList.Add(j * 10000 + i * 10);
                        }
                    }
                    for (float j = x - (float)0.5; j <= x + widthScale - 1; j += (float)0.5) {
                        if (Corner == GLN.Ushape) {
                            for (float i = y + heightScale - (float)1.5; i <= y + heightScale - 1; i += (float)0.5) {
                                areaList.Add(j * 10000 + i * 10);
                            }
                        } else {
                            for (float i = y - (float)0.5; i <= y; i += (float)0.5) {
                                areaList.Add(j * 10000 + i * 10);
                            }
                        }
                    }
                } else {
                    // A U item too small for a hole, whether horizontal or vertical, is treated as
                    // a solid rectangle.
                    for (float i = x - (float)0.5; i <= x + widthScale - 1; i += (float)0.5) {
                        for (float j = y - (float)0.5; j <= y + heightScale - 1; j += (float)0.5) {
                            areaList.Add(i * 10000 + j * 10);
                        }
                    }
                }
            } else {
                // A non-U item covers its whole rectangle of half cells.
                for (float i = x - (float)0.5; i <= x + widthScale - 1; i += (float)0.5) {
                    for (float j = y - (float)0.5; j <= y + heightScale - 1; j += (float)0.5) {
                        areaList.Add(i * 10000 + j * 10);
                    }
                }
            }
            // The result is a new list, so the cached copies are not shared between the current
            // and predicted areas.
            return areaList.Distinct().ToList();
        }
        /// <summary>
        /// The hole reaches Left only for a vertical RevUshape, whose left side is open. Otherwise
        /// it starts one bar width (ObjW) in. The value is cached in a protected field, and nothing
        /// in this class resets it, so later moves do not change it here.
        /// </summary>
        private float GetInLeft() {
            if(_InLeft < 0) {
                if (cfg.data.IsVirtical && Corner == GLN.RevUshape) {
                    _InLeft = Left;
                } else {
                    _InLeft = Left + SVM.ComCB.ObjW;
                }
            }
            return _InLeft;
        }
        /// <summary>
        /// Si version of GetInLeft, cached in _InSiLeft.
        /// </summary>
        private float GetInSiLeft() {
            if (_InSiLeft < 0) {
                if (cfg.data.IsVirtical && Corner == GLN.RevUshape) {
                    _InSiLeft = SiLeft;
                } else {
                    _InSiLeft = SiLeft + SVM.ComCB.ObjW;
                }
            }
            return _InSiLeft;
        }

        /// <summary>
        /// The hole reaches Right only for a vertical Ushape, whose right side is open. Otherwise
        /// it ends one bar width before Right.
        /// </summary>
        private float GetInRight() {
            if (_InRight < 0) {
                if (cfg.data.IsVirtical && Corner == GLN.Ushape) {
                    _InRight = Right;
                } else {
                    _InRight = Right - SVM.ComCB.ObjW;
                }
            }
            return _InRight;
        }

        private float GetInSiRight() {
            if (_InSiRight < 0) {
                if (cfg.data.IsVirtical && Corner == GLN.Ushape) {
                    _InSiRight = SiRight;
                } else {
                    _InSiRight = SiRight - SVM.ComCB.ObjW;
                }
            }
            return _InSiRight;
        }

        /// <summary>
        /// The hole reaches Top only for a horizontal Ushape, whose top is open. Otherwise it
        /// starts one bar height (ObjH) below Top.
        /// </summary>
        private float GetInTop() {
            if (_InTop < 0) {
                if (cfg.data.IsVirtical == false && Corner == GLN.Ushape) {
                    _InTop = Top;
                } else {
                    _InTop = Top + SVM.ComCB.ObjH;
                }
            }
            return _InTop;
        }

        private float GetInSiTop() {
            if (_InSiTop < 0) {
                if (cfg.data.IsVirtical == false && Corner == GLN.Ushape) {
                    _InSiTop = SiTop;
                } else {
                    _InSiTop = SiTop + SVM.ComCB.ObjH;
                }
            }
            return _InSiTop;
        }

        /// <summary>
        /// The hole reaches Bottom only for a horizontal RevUshape, whose bottom is open. Otherwise
        /// it ends one bar height above Bottom.
        /// </summary>
        private float GetInBottom() {
            if (_InBottom < 0) {
                if (cfg.data.IsVirtical == false && Corner == GLN.RevUshape) {
                    _InBottom = Bottom;
                } else {
                    _InBottom = Bottom - SVM.ComCB.ObjH;
                }
            }
            return _InBottom;
        }

        private float GetInSiBottom() {
            if (_InSiBottom < 0) {
                if (cfg.data.IsVirtical == false && Corner == GLN.RevUshape) {
                    _InSiBottom = SiBottom;
                } else {
                    _InSiBottom = SiBottom - SVM.ComCB.ObjH;
                }
            }
            return _InSiBottom;
        }
        /// <summary>
        /// A vertical U has one side bar and a horizontal U has two. Example: Width 300 with ObjW
        /// 50 gives 250 when vertical and 200 when horizontal.
        /// </summary>
        private float GetInWidth() {
            if(_InWidth < 0) {
                if (cfg.data.IsVirtical) {
                    _InWidth = Width - SVM.ComCB.ObjW;
                } else {
                    _InWidth = Width - SVM.ComCB.ObjW * 2;
                }
            }
            return _InWidth;
        }
        private float GetInSiWidth() {
            if (_InSiWidth < 0) {
                if (cfg.data.IsVirtical) {
                    _InSiWidth = SiWidth - SVM.ComCB.ObjW;
                } else {
                    _InSiWidth = SiWidth - SVM.ComCB.ObjW * 2;
                }
            }
            return _InSiWidth;
        }
        /// <summary>
        /// A vertical U has top and bottom bars, so two bar heights are removed. A horizontal U has
        /// one, so one is removed. Example: Height 200 with ObjH 40 gives 120 when vertical and 160
        /// when horizontal.
        /// </summary>
        private float GetInHeight() {
            if (_InHeight < 0) {
                if (cfg.data.IsVirtical) {
                    _InHeight = Height - SVM.ComCB.ObjH * 2;
                } else {
                    _InHeight = Height - SVM.ComCB.ObjH;
                }
            }
            return _InHeight;
        }
        private float GetInSiHeight() {
            if (_InSiHeight < 0) {
                if (cfg.data.IsVirtical) {
                    _InSiHeight = SiHeight - SVM.ComCB.ObjH * 2;
                } else {
                    _InSiHeight = SiHeight - SVM.ComCB.ObjH;
                }
            }
            return _InSiHeight;
        }
    }
}
