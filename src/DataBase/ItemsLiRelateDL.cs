/*
 * Line joining two ItemsLI boxes, with lazily computed endpoints. The side of each box the line
 * leaves from (0 top, 1 bottom, 2 left, 3 right) comes from the boxes' relative placement and the
 * vertical or horizontal layout setting. The slot on that side comes from ordering all relations
 * sharing that box and side. Values are cached in fields that use -1 as "not yet computed";
 * SetInitialize clears them and DoInitialize recomputes them. The reverse relation's cached order
 * is written whenever this one's is, so both lines meet the same slots.
 */
using System;
using System.Drawing;
using System.Linq;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.DataBase
{
    [Serializable]
    public class ItemsLiRelateDL : BsItemsLine
    {
        #region "定数"
        /// <summary>
        /// A new unique ID is taken whenever an instance is created.
        /// </summary>
        public override int ID { get; set; } = CDF.GetUniqueLiRelateID();
        /// <summary>
        /// Right, Left, Top and Under give the bounding box of the segment between the two
        /// endpoints, whichever end is larger.
        /// </summary>
        public override float Right { get { return GetRight(); } }
        public override float Left { get { return GetLeft(); } }
        public override float Top { get { return GetTop(); } }
        public override float Under { get { return GetUnder(); } }
        public override float bX { get { return GetbX(); } }
        public override float bY { get { return GetbY(); } }
        public override float eX { get { return GeteX(); } }
        public override float eY { get { return GeteY(); } }

        public ItemsLI SrcLiCS { get; set; }
        public ItemsLI DstLiCS { get; set; }
        public int BeginPosition { get { return GetBeginPosition(); } }
        public int EndPosition { get { return GetEndPosition(); } }
        public int BeginOrder { get { return GetBeginOrder(); } }
        public int EndOrder { get { return GetEndOrder(); } }

        public ItemsLiRelateDL PairLiRelateDL { get { return GetPairLiRelateDL(); } }
        /// <summary>
        /// Cache for the reverse relation. A null result is not cached, so the lookup repeats while
        /// no pair exists.
        /// </summary>
        private ItemsLiRelateDL _PairLiRelateDL;

        public override int Weight { get { return 2; } }
        public override Color LineColor { get { return Color.Black; } }

        public override bool IsEnabled { get; } = true;
        public override string HintText { get { return "後で実装"; } }
        public override string UshapeConnectID { get; set; }
        public override string SiUshapeConnectID { get; set; }

        #endregion

        /// <summary>
        /// Positions are computed before orders, and orders before coordinates, because each
        /// coordinate getter reads position and order. CanInitialize is cleared afterwards, so
        /// repeated calls do nothing until SetInitialize runs again.
        /// </summary>
        public override void DoInitialize()
        {
            if (!CanInitialize)
                return;

            GetBeginPosition();
            GetEndPosition();
            GetBeginOrder();
            GetEndOrder();
            GeteX();
            GeteY();
            GetbY();
            GetbX();
            CanInitialize = false;
        }

        public override void SetInitialize()
        {
            if (!IsEnabled)
                return;
            CanInitialize = true;

            _eX = -1;
            _eY = -1;
            _bX = -1;
            _bY = -1;
            _BeginPosition = -1;
            _EndPosition = -1;
            _EndOrder = -1;
            _BeginOrder = -1;
        }

        /// <summary>
        /// Resets only coordinates, keeping positions and orders, for when boxes move on the canvas
        /// but slot assignments stay.
        /// </summary>
        public override void SetInitializeCanvas()
        {
            if (!IsEnabled)
                return;
            _eX = -1;
            _eY = -1;
            _bX = -1;
            _bY = -1;
        }

        /// <summary>
        /// Throws on a null Graphics. Draws nothing while either box is predicted or hidden.
        /// </summary>
        public void Draw(Graphics grap)
        {
            if (grap == null)
                throw new ArgumentNullException();
            if (SrcLiCS.IsPredict || DstLiCS.IsPredict)
                return;
            if (!SrcLiCS.IsVisible || !DstLiCS.IsVisible)
                return;

            grap.DrawLine(Pens.Black, bX, bY, eX, eY);
        }

        #region "座標取得"
        private float GetRight()
        {
            if (bX < eX)
                return eX;

            return bX;
        }
        private float GetLeft()
        {
            if (bX < eX)
                return bX;

            return eX;
        }
        private float GetTop()
        {
            if (bY < eY)
                return bY;

            return eY;
        }
        private float GetUnder()
        {
            if (bY < eY)
                return eY;

            return bY;
        }

        private float _bX = -1;
        /// <summary>
        /// On the top or bottom edge, the box width is split into count+1 gaps and the order picks
        /// the gap. For example, Left 100, Width 80, TopCnt 3 and order 2 give 100 + 80/4*2 = 140.
        /// Side edges use the box's left or right x. Because the cache test is "&lt; 0", a negative
        /// result is recomputed on every call.
        /// </summary>
        private float GetbX()
        {
            if (_bX < 0)
            {
                if (BeginPosition == 0)
                    _bX = SrcLiCS.Left + SrcLiCS.Width / (SrcLiCS.TopCnt + 1) * BeginOrder;
                else if (BeginPosition == 1)
                    _bX = SrcLiCS.Left + SrcLiCS.Width / (SrcLiCS.UnderCnt + 1) * BeginOrder;
                else if (BeginPosition == 2)
                    _bX = SrcLiCS.Left;
                else
                    _bX = SrcLiCS.Right;
            }
            return _bX;
        }

        private float _bY = -1;
        /// <summary>
        /// Mirrors GetbX on the other axis: top and bottom edges use a fixed y, and side edges
        /// spread over the height by LeftCnt or RightCnt.
        /// </summary>
        private float GetbY()
        {
            if (_bY < 0)
            {
                if (BeginPosition == 0)
                    _bY = SrcLiCS.Top;
                else if (BeginPosition == 1)
                    _bY = SrcLiCS.Bottom;
                else if (BeginPosition == 2)
                    _bY = SrcLiCS.Top + SrcLiCS.Height / (SrcLiCS.LeftCnt + 1) * BeginOrder;
                else
                    _bY = SrcLiCS.Top + SrcLiCS.Height / (SrcLiCS.RightCnt + 1) * BeginOrder;
            }
            return _bY;
        }

        private float _eX = -1;
        /// <summary>
        /// Same slot rule as GetbX, applied to the destination box with EndPosition and EndOrder.
        /// </summary>
        private float GeteX()
        {
            if (_eX < 0)
            {
                if (EndPosition == 0)
                    _eX = DstLiCS.Left + DstLiCS.Width / (DstLiCS.TopCnt + 1) * EndOrder;
                else if (EndPosition == 1)
                    _eX = DstLiCS.Left + DstLiCS.Width / (DstLiCS.UnderCnt + 1) * EndOrder;
                else if (EndPosition == 2)
                    _eX = DstLiCS.Left;
                else
                    _eX = DstLiCS.Right;
            }
            return _eX;
        }

        private float _eY = -1;
        private float GeteY()
        {
            if (_eY < 0)
            {
                if (EndPosition == 0)
                    _eY = DstLiCS.Top;
                else if (EndPosition == 1)
                    _eY = DstLiCS.Bottom;
                else if (EndPosition == 2)
                    _eY = DstLiCS.Top + DstLiCS.Height / (DstLiCS.LeftCnt + 1) * EndOrder;
                else
                    _eY = DstLiCS.Top + DstLiCS.Height / (DstLiCS.RightCnt + 1) * EndOrder;
            }
            return _eY;
        }

        private int _BeginPosition = -1;
        /// <summary>
        /// With vertical layout, top or bottom is preferred. If the source lies wholly below the
        /// destination, the line starts from the source's top (0); if wholly above, from its bottom
        /// (1); otherwise from the left (2) if the source is wholly right of the destination, else
        /// from the right (3). Horizontal layout checks the sides first.
        /// </summary>
        private int GetBeginPosition()
        {
            if (_BeginPosition == -1)
            {
                if (cfg.data.IsVirtical)
                {
                    if (SrcLiCS.Top > DstLiCS.Bottom)
                        _BeginPosition = 0;
                    else if (SrcLiCS.Bottom < DstLiCS.Top)
                        _BeginPosition = 1;
                    else if (SrcLiCS.Left > DstLiCS.Right)
                        _BeginPosition = 2;
                    else
                        _BeginPosition = 3;
                }
                else
                {
                    if (SrcLiCS.Left > DstLiCS.Right)
                        _BeginPosition = 2;
                    else if (SrcLiCS.Right < DstLiCS.Left)
                        _BeginPosition = 3;
                    else if (SrcLiCS.Top > DstLiCS.Bottom)
                        _BeginPosition = 0;
                    else
                        _BeginPosition = 1;
                }
            }
            return _BeginPosition;
        }

        private int _EndPosition = -1;
        /// <summary>
        /// Same rule as GetBeginPosition with source and destination swapped, so a line that leaves
        /// the source's top reaches the destination's bottom.
        /// </summary>
        private int GetEndPosition()
        {
            if (_EndPosition == -1)
            {
                if (cfg.data.IsVirtical)
                {
                    if (DstLiCS.Top > SrcLiCS.Bottom)
                        _EndPosition = 0;
                    else if (DstLiCS.Bottom < SrcLiCS.Top)
                        _EndPosition = 1;
                    else if (DstLiCS.Left > SrcLiCS.Right)
                        _EndPosition = 2;
                    else
                        _EndPosition = 3;
                }
                else
                {
                    if (DstLiCS.Left > SrcLiCS.Right)
                        _EndPosition = 2;
                    else if (DstLiCS.Right < SrcLiCS.Left)
                        _EndPosition = 3;
                    else if (DstLiCS.Top > SrcLiCS.Bottom)
                        _EndPosition = 0;
                    else
                        _EndPosition = 1;
                }
            }
            return _EndPosition;
        }

        private int _BeginOrder = -1;
        /// <summary>
        /// Numbers every relation from the same source on the same edge, starting at 1. Relations
        /// on the top or bottom are sorted by destination Left, and those on the sides by
        /// destination Top, so lines do not cross. One pass fills the cache of every sibling and
        /// writes the same number into each reverse relation's _EndOrder.
        /// </summary>
        private int GetBeginOrder()
        {
            if (_BeginOrder == -1)
            {
                int num = 1;
                var Items = MDB.DB.LiRelateDL.Where(c => { return c.SrcLiCS.ID == SrcLiCS.ID && c.BeginPosition == BeginPosition; });

                if (BeginPosition == 0 || BeginPosition == 1)
                {
                    foreach (var li in Items.OrderBy(c => { return c.DstLiCS.Left; }))
                    {
                        li._BeginOrder = num;
                        if (li.PairLiRelateDL != null)
                            li.PairLiRelateDL._EndOrder = num;
                        num++;
                    }
                }
                else
                {
                    foreach (var li in Items.OrderBy(c => { return c.DstLiCS.Top; }))
                    {
                        li._BeginOrder = num;
                        if (li.PairLiRelateDL != null)
                            li.PairLiRelateDL._EndOrder = num;
                        num++;
                    }
                }
            }
            return _BeginOrder;
        }

        private int _EndOrder = -1;
        /// <summary>
        /// Mirror of GetBeginOrder for relations ending on the same destination edge, sorted by
        /// source position. The query is built before the cache check, but it is only evaluated
        /// when the cache is empty.
        /// </summary>
        private int GetEndOrder()
        {
            int num = 1;
            var Items = MDB.DB.LiRelateDL.Where(c => { return c.DstLiCS.ID == DstLiCS.ID && c.EndPosition == EndPosition; });
            if (_EndOrder == -1)
            {
                if (EndPosition == 0 || EndPosition == 1)
                {
                    foreach (var li in Items.OrderBy(c => { return c.SrcLiCS.Left; }))
                    {
                        li._EndOrder = num;
                        if (li.PairLiRelateDL != null)
                            li.PairLiRelateDL._BeginOrder = num;
                        num++;
                    }
                }
                else
                {
                    foreach (var li in Items.OrderBy(c => { return c.SrcLiCS.Top; }))
                    {
                        li._EndOrder = num;
                        if (li.PairLiRelateDL != null)
                            li.PairLiRelateDL._BeginOrder = num;
                        num++;
                    }
                }
            }
            return _EndOrder;
        }

        /// <summary>
        /// The pair is the relation running in the opposite direction, from this destination to
        /// this source; the first match is used.
        /// </summary>
        private ItemsLiRelateDL GetPairLiRelateDL()
        {
            if (_PairLiRelateDL == null)
                _PairLiRelateDL = MDB.DB.LiRelateDL.FirstOrDefault(c =>
                {
                    return c.SrcLiCS.ID == DstLiCS.ID && c.DstLiCS.ID == SrcLiCS.ID;
                });

            return _PairLiRelateDL;
        }
        #endregion

        #region "SI実装しない"
        /// <summary>
        /// These SI members return fixed zero, empty or false values, and their setters discard
        /// what they are given.
        /// </summary>
        public override float SiRight => 0;
        public override float SiLeft => 0;
        public override float SiTop => 0;
        public override float SiUnder => 0;
        public override float SibX => 0;
        public override float SibY => 0;
        public override float SieX => 0;
        public override float SieY => 0;
        public override string LineType { get { return ""; } set { } }
        public override string LineType1 { get { return ""; } set { } }
        public override string LineType2 { get { return ""; } set { } }
        public override string Speed { get { return ""; } set { } }
        public override bool IsSiEnabled => false;
        public override bool IsSummarized { get { return false; } set { } }


        public override void DoSiInitialize()
        {
        }
        public override void SetSiInitialize()
        {
        }
        #endregion
    }
}
