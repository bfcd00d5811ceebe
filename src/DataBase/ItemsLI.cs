/*
 * Represents a large item as a fixed-size rounded light-gray box on the whole canvas, placed on a
 * grid by its X and Y. Its geometry and relation counts are computed lazily from SVM.WholeCB and
 * MDB.DB, then cached in fields where -1 means "not yet computed". Moving the item or calling
 * SetInitialize clears those caches and also resets the relations attached to the item.
 * DoInitialize then fills every cache in one pass. The small-item (Si) and routing members are
 * inert: they return zero, false or fixed values and ignore writes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.DataBase
{
    [Serializable]
    public class ItemsLI : BsItemsObject
    {
        #region IsVisible

        /// <summary>
        /// Grid coordinates start at -1, so the first assignment of any other value counts as a
        /// change and triggers a reset.
        /// </summary>
        float _X = -1;
        float _Y = -1;

        /// <summary>
        /// The getter is always true and writes are discarded, so the IsVisible guards in the reset
        /// methods never return early.
        /// </summary>
        [XmlIgnore][IgnoreDiff]
        public override bool IsVisible { get => true; set { } }

        #endregion

        #region default properties

        /// <summary>
        /// The initializer runs for every new instance, so each construction draws a fresh ID
        /// before any later assignment replaces it.
        /// </summary>
        public override int ID { get; set; } = CDF.GetUniqueLIID();

        public override float X { get => _X; set => SetX(value); }

        public override float Y { get => _Y; set => SetY(value); }

        public string LargeItem { get => _LargeItem; set => SetLI(value); }

        #endregion

        #region Object properties

        /// <summary>
        /// Cached geometry and counts. A negative value means "recompute on next read", which is
        /// how SetInitialize and SetInitializeCanvas invalidate them.
        /// </summary>
        float _Height = -1;
        float _Width = -1;
        float _Left = -1;
        float _Top = -1;
        int _TopCnt = -1;
        int _UnderCnt = -1;
        int _LeftCnt = -1;
        int _RightCnt = -1;

        [XmlIgnore][IgnoreDiff]
        public override float Height => GetHeight();

        [XmlIgnore][IgnoreDiff]
        public override float Width => GetWidth();

        [XmlIgnore][IgnoreDiff]
        public override float Left => GetLeft();

        [XmlIgnore][IgnoreDiff]
        public override float Top => GetTop();

        [XmlIgnore][IgnoreDiff]
        public override float Right => Left + Width;

        [XmlIgnore][IgnoreDiff]
        public override float Bottom => Top + Height;

        [XmlIgnore][IgnoreDiff]
        public override float PreHeight => GetPreHeight();

        [XmlIgnore][IgnoreDiff]
        public override float PreWidth => GetPreWidth();

        [XmlIgnore][IgnoreDiff]
        public override float PreLeft => GetPreLeft();

        [XmlIgnore][IgnoreDiff]
        public override float PreTop => GetPreTop();

        [XmlIgnore][IgnoreDiff]
        public override string Corner { get { return GLN.Round; } }

        [XmlIgnore][IgnoreDiff]
        public override Brush ObjectColor { get { return Brushes.LightGray; } }

        [XmlIgnore][IgnoreDiff]
        public override string Text { get { return LargeItem; } }

        [XmlIgnore][IgnoreDiff]
        public override int TopCnt => GetTopCnt();

        [XmlIgnore][IgnoreDiff]
        public override int UnderCnt => GetUnderCnt();

        [XmlIgnore][IgnoreDiff]
        public override int LeftCnt => GetLeftCnt();

        [XmlIgnore][IgnoreDiff]
        public override int RightCnt => GetRigthCnt();

        [XmlIgnore][IgnoreDiff]
        public override string HintText => "";

        public override void Draw(Graphics grap)
        {
            CFD.DrawObject(grap, this, false);
        }

        /// <summary>
        /// Clears every cache and marks the item for DoInitialize. When isStarted is true, it also
        /// resets each LiRelateDL relation whose source or destination is this item, so connected
        /// lines are recomputed too.
        /// </summary>
        public override void SetInitialize(bool isStarted)
        {
            if (!IsVisible)
                return;

            CanInitialize = true;
            _Left = _Top = _Width = _Height = -1;
            _TopCnt = _UnderCnt = _LeftCnt = _RightCnt = -1;
            _Text = "";

            if (isStarted)
            {
                MDB.DB.LiRelateDL.Where(c => c.SrcLiCS == this || c.DstLiCS == this).ForEach(c => c.SetInitialize());
            }
        }

        /// <summary>
        /// Reading each getter while its cache is negative stores a fresh value. CanInitialize is
        /// cleared only at the end, so a second call without a reset does nothing.
        /// </summary>
        public override void DoInitialize()
        {
            if (!CanInitialize)
                return;

            GetLeft();
            GetTop();
            GetWidth();
            GetHeight();
            GetTopCnt();
            GetUnderCnt();
            GetLeftCnt();
            GetRigthCnt();
            GetFontSize();

            CanInitialize = false;
        }

        /// <summary>
        /// Unlike SetInitialize, this clears only position, size and font size, so relation counts
        /// stay cached and relations are not reset.
        /// </summary>
        public override void SetInitializeCanvas()
        {
            if (!IsVisible)
                return;

            _Left = _Top = _Width = _Height = _FontSize = -1;
        }

        /// <summary>
        /// One grid cell is W / (Size + 1). Each scale step beyond 1 adds one cell to the base
        /// width ObjW. For example, W=1000, Size=9, ObjW=80 and scale=3 give 100*2+80 = 280, while
        /// scale=1 gives just ObjW.
        /// </summary>
        public override float GetWidth(int scale)
        {
            return SVM.WholeCB.W / (SVM.WholeCB.Size + 1) * (scale - 1) + SVM.WholeCB.ObjW;
        }

        /// <summary>
        /// Vertical counterpart of GetWidth(int), using H and ObjH.
        /// </summary>
        public override float GetHeight(int scale)
        {
            return SVM.WholeCB.H / (SVM.WholeCB.Size + 1) * (scale - 1) + SVM.WholeCB.ObjH;
        }

        #endregion

        #region Properties

        #region base ItemsLI

        private string _LargeItem;
        /// <summary>
        /// During internal work (SVM.IsInternalDoing) the value is stored with no checks. Otherwise
        /// empty values, unchanged values and names already used by any item in MDB.DB.LIDL are
        /// rejected silently, leaving the old name in place.
        /// </summary>
        private void SetLI(string value)
        {
            if (SVM.IsInternalDoing)
            {
                _LargeItem = value;
                return;
            }

            if (value.Null())
                return;
            if (value == _LargeItem)
                return;

            if (MDB.DB.LIDL.Any(c => c.LargeItem == value))
                return;

            _LargeItem = value;
        }

        private float GetHeight()
        {
            if (_Height < 0)
            {
                _Height = GetHeight(HeightScale);
            }
            return _Height;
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
        /// Centers the box on grid column X: a cell width times X, minus half of ObjW. With a
        /// 100-wide cell and ObjW=80, X=2 gives 160. A negative result is not kept as a cache, so
        /// it is recomputed on each read.
        /// </summary>
        private float GetLeft()
        {
            if (_Left < 0)
            {
                _Left = (SVM.WholeCB.W / (SVM.WholeCB.Size + 1) * X) - (SVM.WholeCB.ObjW / 2);
            }
            return _Left;
        }

        /// <summary>
        /// Vertical counterpart of GetLeft, based on Y, H and ObjH.
        /// </summary>
        private float GetTop()
        {
            if (_Top < 0)
            {
                _Top = (SVM.WholeCB.H / (SVM.WholeCB.Size + 1) * Y) - (SVM.WholeCB.ObjH / 2);
            }
            return _Top;
        }

        /// <summary>
        /// Preview sizes use the Pre scales and are computed on every call, never cached.
        /// </summary>
        private float GetPreHeight()
        {
            return GetHeight(PreHeightScale);
        }

        private float GetPreWidth()
        {
            return GetWidth(PreWidthScale);
        }

        /// <summary>
        /// While the item is caught, dragged or multi-selected, the preview follows the live moveX
        /// value. Otherwise it is computed from PreX in the same way as GetLeft.
        /// </summary>
        private float GetPreLeft()
        {
            if (Catched || Dragging || MultiSelected)
                return moveX;

            return (SVM.WholeCB.W / (SVM.WholeCB.Size + 1) * PreX) - (SVM.WholeCB.ObjW / 2);
        }

        private float GetPreTop()
        {
            if (Catched || Dragging || MultiSelected)
                return moveY;

            return (SVM.WholeCB.H / (SVM.WholeCB.Size + 1) * PreY) - (SVM.WholeCB.ObjH / 2);
        }

        /// <summary>
        /// Counts relations that start at this item, matched by ID, on BeginPosition 0. UnderCnt,
        /// LeftCnt and RightCnt use positions 1, 2 and 3. Relations that only end here are not
        /// counted.
        /// </summary>
        private int GetTopCnt()
        {
            if (_TopCnt < 0)
            {
                _TopCnt = MDB.DB.LiRelateDL.Count(c => c.SrcLiCS.ID == ID && c.BeginPosition == 0);
            }
            return _TopCnt;
        }

        private int GetUnderCnt()
        {
            if (_UnderCnt < 0)
            {
                _UnderCnt = MDB.DB.LiRelateDL.Count(c => c.SrcLiCS.ID == ID && c.BeginPosition == 1);
            }
            return _UnderCnt;
        }

        private int GetLeftCnt()
        {
            if (_LeftCnt < 0)
            {
                _LeftCnt = MDB.DB.LiRelateDL.Count(c => c.SrcLiCS.ID == ID && c.BeginPosition == 2);
            }
            return _LeftCnt;
        }

        private int GetRigthCnt()
        {
            if (_RightCnt < 0)
            {
                _RightCnt = MDB.DB.LiRelateDL.Count(c => c.SrcLiCS.ID == ID && c.BeginPosition == 3);
            }
            return _RightCnt;
        }

        /// <summary>
        /// Only a real change moves the item, sets Moving and resets it together with its
        /// relations. Assigning the current value again keeps all caches.
        /// </summary>
        protected override void SetX(float val)
        {
            if (_X != val)
            {
                _X = val;
                Moving = true;
                SetInitialize(true);
            }
        }

        protected override void SetY(float val)
        {
            if (_Y != val)
            {
                _Y = val;
                Moving = true;
                SetInitialize(true);
            }
        }

        #endregion

        #region SiItemsLI

        /// <summary>
        /// A large item has no small-item layer, so every Si size, position and count is zero.
        /// </summary>
        public override float SiWidth => 0;

        public override float PreSiWidth => 0;

        public override float SiLeft => 0;

        public override float SiRight => 0;

        public override float SiTop => 0;

        public override float SiBottom => 0;

        public override float SiPreLeft => 0;

        public override float SiPreTop => 0;

        public override int SiTopCnt => 0;

        public override int SiUnderCnt => 0;

        public override int SiLeftCnt => 0;

        public override int SiRightCnt => 0;

        public override float SiHeight => 0;

        public override float PreSiHeight => 0;

        /// <summary>
        /// A large item always counts as a single object.
        /// </summary>
        public override int ObjectCnt => 1;

        public override int CheckSiVisible
        {
            get
            {
                return 0;
            }

            set
            {
                
            }
        }

        public override bool IsSiVisible
        {
            get
            {
                return true;
            }

            set
            {
                
            }
        }

        public override int CheckVisible
        {
            get
            {
                return 1;
            }

            set
            {

            }
        }

        public override void SiDraw(Graphics mainG)
        {
            // nothing, because this is large item
        }

        public override float GetSiWidth(int scale)
        {
            return 0;
        }

        public override float GetSiHeight(int scale)
        {
            return 0;
        }

        /// <summary>
        /// The key comes from the globally selected physical Si ID, not from this item.
        /// </summary>
        protected override int DicSiKey => SVM.SelectedPhySiID;

        public override void SetSiInitialize(bool isStarted)
        {
            // nothing, because this is large item
        }

        public override void DrawInVlanCanvas(Graphics mainG)
        {
            //nothing
        }

        public override void SiDrawInVlanCanvas(Graphics mainG)
        {
            //nothing
        }

        public override void DoSiInitialize()
        {
            // nothing, because this is large item
        }

        /// <summary>
        /// Routing does not apply here: HasRouting always answers false, and adding or deleting a
        /// routing has no effect.
        /// </summary>
        public override bool HasRouting(int routingID)
        {
            return false;
        }

        public override void DeleteRouting(int routingID)
        {
        }

        public override void AddRouting(int routingID)
        {
        }

        #endregion

        public override string ObjType { get; set; }
        #endregion
    }
}
