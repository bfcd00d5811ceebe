/*
 * Paints design items onto a GDI+ surface as filled, outlined shapes with centred text. The two
 * item entry points read either the main or the Si-prefixed bounds, visibility and prediction
 * flags from a BsItemsObject and pick a pen through DefinePen. They then pass the chosen rectangle
 * to the shape dispatcher and to DrawString. The dispatcher selects one of six shape routines from
 * the item's Corner string. The U-shape routines and DrawString size their bars with the same
 * thresholds on SVM.ComCB.ObjH and ObjW and branch on Property.cfg.data.IsVirtical, which keeps
 * each label on its shape's solid bar.
 */
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NetworkDesignAutomation.UI
{
    #region 全体に関する処理を記述する
    public static class CFD  //Campus Figure Designの略
    {
        private static int SegmentR { get; } = 4;

        /// <summary>
        /// Holds the pen chosen by the latest DrawObject or SiDrawObject call; it is reassigned at
        /// the start of each call and read only within that call.
        /// </summary>
        private static Pen bPen; //business pen
        private static Pen myPen = new Pen(Brushes.Black);

        /// <summary>
        /// Draws an item at its main bounds. Null arguments throw even for a hidden item, and a
        /// hidden item draws nothing. A predicted item is drawn as a light yellow shape at its Pre
        /// bounds instead of its normal shape and count label.
        /// </summary>
        public static void DrawObject(Graphics grap, BsItemsObject bsItem, bool isVlan = false)
        {
            if (grap is null || bsItem is null) throw new ArgumentNullException();

            if (!bsItem.IsVisible) return;

            // Pen index 0 serves this view and 2 is used when isVlan is set; SiDrawObject uses 1
            // in place of 0.
            int penIdx = isVlan ? 2 : 0;
            bPen = bsItem.DefinePen(penIdx);

            var fColor = new SolidBrush(Property.cfg.GetObjTypeFontColor(bsItem.ObjType));
            var rect = new RectangleF(bsItem.Left, bsItem.Top, bsItem.Width, bsItem.Height);
            var mainFont = new Font("メイリオ", bsItem.FontSize);
            var multiFont = new Font("メイリオ", bsItem.CntFontSize);
            if (bsItem.IsPredict) //予測がtrue時、予測オブジェクトを描画
            {
                RectangleF preRect = new RectangleF(bsItem.PreLeft, bsItem.PreTop, bsItem.PreWidth, bsItem.PreHeight);
                DrawObject(bPen, grap, preRect, Brushes.LightGoldenrodYellow, bsItem.Corner);
                DrawString(grap, bsItem, mainFont, fColor, preRect);
            }
            else
            {
                DrawObject(bPen, grap, rect, bsItem.ObjectColor, bsItem.Corner);
                DrawString(grap, bsItem, mainFont, fColor, rect);

                //オブジェクトが複数存在するなら
                if (bsItem.ObjectCnt > 1)
                {
                    RectangleF mRect;
                    // The count label box starts at the item's right edge, half its height down.
                    // Small items get a box of the item's full size, and others get half, e.g. a
                    // 100x40 item with Top 0 gets a 50x20 box at y 20.
                    if (bsItem.Corner == GLN.Small)
                    {
                        mRect = new RectangleF(bsItem.Right, bsItem.Top + (bsItem.Height * 1 / 2.0f), bsItem.Width, bsItem.Height);
                    }
                    else
                    {
                        mRect = new RectangleF(bsItem.Right, bsItem.Top + (bsItem.Height * 1 / 2.0f), bsItem.Width / 2f, bsItem.Height / 2f);
                    }
                    grap.DrawString($"x{bsItem.ObjectCnt}", multiFont, Brushes.Blue, mRect, CRF.FN);
                }
            }
            mainFont.Dispose();
            multiFont.Dispose();
            fColor.Dispose();
        }
        /// <summary>
        /// Follows the same flow as DrawObject but uses the Si bounds, visibility and prediction
        /// flags. It creates a single font and reuses it for the count label. That label is drawn
        /// at a point, not in a box, starting at the right edge three quarters of the way down.
        /// </summary>
        public static void SiDrawObject(Graphics grap, BsItemsObject bsItem, bool isVlan = false)
        {
            if (grap is null || bsItem is null) throw new ArgumentNullException();

            if (!bsItem.IsSiVisible) return;

            int penIdx = isVlan ? 2 : 1;
            bPen = bsItem.DefinePen(penIdx);

            var fColor = new SolidBrush(Property.cfg.GetObjTypeFontColor(bsItem.ObjType));
            var rect = new RectangleF(bsItem.SiLeft, bsItem.SiTop, bsItem.SiWidth, bsItem.SiHeight);
            var mainFont = new Font("メイリオ", bsItem.SiFontSize);
            if (bsItem.IsSiPredict) //予測がtrue時、予測オブジェクトを描画
            {
                RectangleF preRect = new RectangleF(bsItem.SiPreLeft, bsItem.SiPreTop, bsItem.PreSiWidth, bsItem.PreSiHeight);
                DrawObject(bPen, grap, preRect, Brushes.LightGoldenrodYellow, bsItem.Corner);
                DrawString(grap, bsItem, mainFont, fColor, preRect);
            }
            else
            {
                DrawObject(bPen, grap, rect, bsItem.ObjectColor, bsItem.Corner);
                DrawString(grap, bsItem, mainFont, fColor, rect);

                //オブジェクトが複数存在するなら
                if (bsItem.ObjectCnt > 1)
                {
                    grap.DrawString($"x{ bsItem.ObjectCnt}", mainFont, Brushes.Blue, bsItem.SiLeft + bsItem.SiWidth, bsItem.SiTop + (bsItem.SiHeight * 3 / 4.0f));
                }
            }
            mainFont.Dispose();
            fColor.Dispose();
        }

        /// <summary>
        /// Compares corner against the GLN names in order. Any other value, including GLN.Small or
        /// null, falls through to a plain rectangle, and only grap is checked for null.
        /// </summary>
        public static void DrawObject(Pen p, Graphics grap, RectangleF rect, Brush objColor, string corner)
        {
            if (grap is null) throw new ArgumentNullException();

            if (corner == GLN.Round)
            {
                DrawRound(p, grap, rect, objColor);
                return;
            }
            else if (corner == GLN.Ellipse)
            {
                DrawEllipse(p, grap, rect, objColor);
                return;
            }
            else if (corner == GLN.Segment)
            {
                DrawSegment(p, grap, rect, objColor);
                return;
            }
            else if (corner == GLN.Ushape)
            {
                DrawUshape(p, grap, rect, objColor);
                return;
            }
            else if (corner == GLN.RevUshape)
            {
                DrawRevUshape(p, grap, rect, objColor);
                return;
            }
            else
            {
                DrawRect(p, grap, rect, objColor);
                return;
            }
        }

        private static void DrawRect(Pen p, Graphics Grap, RectangleF rect, Brush objColor)
        {
            // Filling before outlining keeps the border visible on top of the fill.
            Grap.FillRectangle(objColor, rect);
            Grap.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
        }

        private static void DrawSegment(Pen p, Graphics grap, RectangleF rect, Brush objColor)
        {
            // Draws a horizontal line through the vertical middle with a dot of radius SegmentR
            // centred on each end; with Left 10 and Width 100 the dots span x 6 to 14 and 106 to
            // 114. The dots use the fill brush and the line uses the pen.
            float y = rect.Top + (rect.Height / 2.0f);
            grap.DrawLine(p, rect.Left, y, rect.Right, y);
            grap.FillEllipse(objColor, (rect.Left - SegmentR), (y - SegmentR), (SegmentR * 2), (SegmentR * 2));
            grap.FillEllipse(objColor, (rect.Left + rect.Width - SegmentR), (y - SegmentR), (SegmentR * 2), (SegmentR * 2));
        }

        private static void DrawEllipse(Pen p, Graphics Grap, RectangleF rect, Brush objColor)
        {
            Grap.FillEllipse(objColor, rect);
            Grap.DrawEllipse(p, rect);
        }

        private static void DrawUshape(Pen p, Graphics grap, RectangleF rect, Brush objColor)
        {
            // Bar thickness defaults to a third of the box. Once the box is more than twice ObjH
            // tall (or twice ObjW wide), the thickness becomes ObjH (or ObjW): height 120 with
            // ObjH 30 gives yGap 30 instead of 40, while height 50 gives about 16.67. DrawString
            // repeats this rule so the text lands on the same bar.
            float yGap = rect.Height / 3;
            float xGap = rect.Width / 3;

            if (SVM.ComCB.ObjH * 2 < rect.Height)
            {
                yGap = SVM.ComCB.ObjH;
            }

            if (SVM.ComCB.ObjW * 2 < rect.Width)
            {
                xGap = SVM.ComCB.ObjW;
            }

            // In vertical layout the shape is a left bar with top and bottom arms, open to the
            // right; otherwise it is a bottom bar with left and right arms, open at the top.
            if (Property.cfg.data.IsVirtical)
            {
                grap.FillRectangle(objColor, rect.Left, rect.Top, xGap, rect.Height);
                grap.FillRectangle(objColor, rect.Left, rect.Top, rect.Width, yGap);
                grap.FillRectangle(objColor, rect.Left, rect.Bottom - yGap, rect.Width, yGap);

                // The outer edges are drawn first, then the inner notch, which together form one
                // outline around the filled bars.
                grap.DrawLine(p, rect.Left, rect.Top, rect.Left, rect.Bottom);
                grap.DrawLine(p, rect.Left, rect.Top, rect.Right, rect.Top);
                grap.DrawLine(p, rect.Left, rect.Bottom, rect.Right, rect.Bottom);

                grap.DrawLine(p, rect.Right, rect.Bottom, rect.Right, (rect.Bottom - yGap));
                grap.DrawLine(p, rect.Right, rect.Top, rect.Right, (rect.Top + yGap));
                grap.DrawLine(p, rect.Right, (rect.Bottom - yGap), (rect.Left + xGap), (rect.Bottom - yGap));
                grap.DrawLine(p, rect.Right, (rect.Top + yGap), (rect.Left + xGap), (rect.Top + yGap));
                grap.DrawLine(p, (rect.Left + xGap), (rect.Top + yGap), (rect.Left + xGap), (rect.Bottom - yGap));
            }
            else
            {
                grap.FillRectangle(objColor, rect.Left, rect.Bottom - yGap, rect.Width, yGap);
                grap.FillRectangle(objColor, rect.Left, rect.Top, xGap, rect.Height);
                grap.FillRectangle(objColor, rect.Right - xGap, rect.Top, xGap, rect.Height);

                grap.DrawLine(p, rect.Left, rect.Top, rect.Left, rect.Bottom);
                grap.DrawLine(p, rect.Right, rect.Top, rect.Right, rect.Bottom);
                grap.DrawLine(p, rect.Left, rect.Bottom, rect.Right, rect.Bottom);

                grap.DrawLine(p, rect.Left, rect.Top, (rect.Left + xGap), rect.Top);
                grap.DrawLine(p, rect.Right, rect.Top, (rect.Right - xGap), rect.Top);
                grap.DrawLine(p, (rect.Left + xGap), rect.Top, (rect.Left + xGap), (rect.Bottom - yGap));
                grap.DrawLine(p, (rect.Right - xGap), rect.Top, (rect.Right - xGap), (rect.Bottom - yGap));
                grap.DrawLine(p, (rect.Left + xGap), (rect.Bottom - yGap), (rect.Right - xGap), (rect.Bottom - yGap));
            }

        }

        /// <summary>
        /// Mirrors DrawUshape with the same gap rule. Vertical layout puts the bar on the right and
        /// opens to the left, while horizontal layout puts the bar on top with arms hanging down,
        /// open at the bottom.
        /// </summary>
        private static void DrawRevUshape(Pen p, Graphics grap, RectangleF rect, Brush objColor)
        {
            float yGap = rect.Height / 3;
            float xGap = rect.Width / 3;

            if (SVM.ComCB.ObjH * 2 < rect.Height)
            {
                yGap = SVM.ComCB.ObjH;
            }

            if (SVM.ComCB.ObjW * 2 < rect.Width)
            {
                xGap = SVM.ComCB.ObjW;
            }

            if (Property.cfg.data.IsVirtical)
            {
                grap.FillRectangle(objColor, (rect.Right - xGap), rect.Top, xGap, rect.Height);
                grap.FillRectangle(objColor, rect.Left, rect.Top, rect.Width, yGap);
                grap.FillRectangle(objColor, rect.Left, (rect.Bottom - yGap), rect.Width, yGap);

                grap.DrawLine(p, rect.Right, rect.Top, rect.Right, rect.Bottom);
                grap.DrawLine(p, rect.Left, rect.Top, rect.Right, rect.Top);
                grap.DrawLine(p, rect.Left, rect.Bottom, rect.Right, rect.Bottom);

                grap.DrawLine(p, rect.Left, rect.Bottom, rect.Left, (rect.Bottom - yGap));
                grap.DrawLine(p, rect.Left, rect.Top, rect.Left, (rect.Top + yGap));
                grap.DrawLine(p, rect.Left, (rect.Bottom - yGap), (rect.Right - xGap), (rect.Bottom - yGap));
                grap.DrawLine(p, rect.Left, (rect.Top + yGap), (rect.Right - xGap), (rect.Top + yGap));
                grap.DrawLine(p, (rect.Right - xGap), (rect.Top + yGap), (rect.Right - xGap), (rect.Bottom - yGap));
            }
            else
            {
                grap.FillRectangle(objColor, rect.Left, rect.Top, rect.Width, yGap);
                grap.FillRectangle(objColor, rect.Left, rect.Top, xGap, rect.Height);
                grap.FillRectangle(objColor, rect.Right - xGap, rect.Top, xGap, rect.Height);

                grap.DrawLine(p, rect.Left, rect.Top, rect.Left, rect.Bottom);
                grap.DrawLine(p, rect.Right, rect.Top, rect.Right, rect.Bottom);
                grap.DrawLine(p, rect.Left, rect.Top, rect.Right, rect.Top);

                grap.DrawLine(p, rect.Left, rect.Bottom, (rect.Left + xGap), rect.Bottom);
                grap.DrawLine(p, rect.Right, rect.Bottom, (rect.Right - xGap), rect.Bottom);
                grap.DrawLine(p, (rect.Left + xGap), rect.Bottom, (rect.Left + xGap), (rect.Top + yGap));
                grap.DrawLine(p, (rect.Right - xGap), rect.Bottom, (rect.Right - xGap), (rect.Top + yGap));
                grap.DrawLine(p, (rect.Left + xGap), (rect.Top + yGap), (rect.Right - xGap), (rect.Top + yGap));
            }
        }

        private static void DrawRound(Pen p, Graphics Grap, RectangleF rect, Brush objColor)
        {
            DrawRoundCommon(p, Grap, rect, objColor, true);
        }
        /// <summary>
        /// Builds a rounded rectangle from four cubic Bezier corners. GraphicsPath joins each new
        /// curve to the end of the previous one with a straight segment, which forms the straight
        /// sides, and CloseFigure adds the final side back to the start. With DisplayPath false the
        /// shape is filled without an outline; DrawRound always passes true.
        /// </summary>
        private static void DrawRoundCommon(Pen p, Graphics Grap, RectangleF rect, Brush brush, bool DisplayPath)
        {
            // A cubic Bezier approximates a quarter circle when its control points sit this
            // fraction of the radius from each end along the tangents.
            var circleKappa = 0.5522847466666668;
            // The radius is a sixth of the smaller of the box height and ObjH, e.g. height 60 with
            // ObjH 90 gives radius 10 and curve about 5.52.
            float radius = rect.Height < SVM.ComCB.ObjH ? rect.Height / 6f : SVM.ComCB.ObjH / 6f;
            var curve = (float)(circleKappa * radius);
            var path = new GraphicsPath();
            path.StartFigure();
            path.AddBezier(rect.Left, rect.Top + radius, rect.Left, rect.Top + radius - curve,
                rect.Left + radius - curve, rect.Top, rect.Left + radius, rect.Top);
            //top
            path.AddBezier(rect.Left + rect.Width - radius, rect.Top,
                rect.Left + rect.Width - radius + curve, rect.Top,
                rect.Left + rect.Width, rect.Top + radius - curve,
                rect.Left + rect.Width, rect.Top + radius);
            //right
            path.AddBezier(rect.Left + rect.Width, rect.Top + rect.Height - radius,
                rect.Left + rect.Width, rect.Top + rect.Height - radius + curve,
                rect.Left + rect.Width - radius + curve, rect.Top + rect.Height,
                rect.Left + rect.Width - radius, rect.Top + rect.Height);
            //bottom
            path.AddBezier(rect.Left + radius, rect.Top + rect.Height,
                rect.Left + radius - curve, rect.Top + rect.Height,
                rect.Left, rect.Top + rect.Height - radius + curve,
                rect.Left, rect.Top + rect.Height - radius);
            //left
            path.CloseFigure();
            //rectangle
            Grap.FillPath(brush, path);
            if (DisplayPath)
            {
                Grap.DrawPath(p, path);
            }
            path.Dispose();
        }
        /// <summary>
        /// Uses the whole box as the text area except for the two U shapes. For those, the area
        /// shrinks to the solid bar that the shape routines fill: the left or right bar in vertical
        /// layout, or the bottom or top bar otherwise.
        /// </summary>
        private static void DrawString(Graphics grap, BsItemsObject bsItem, Font fnt, Brush fColor, RectangleF rect)
        {
            RectangleF textRect = rect;

            if (bsItem.Corner == GLN.Ushape || bsItem.Corner == GLN.RevUshape)
            {
                float yGap = rect.Height / 3;
                float xGap = rect.Width / 3;

                if (SVM.ComCB.ObjH * 2 < rect.Height)
                {
                    yGap = SVM.ComCB.ObjH;
                }

                if (SVM.ComCB.ObjW * 2 < rect.Width)
                {
                    xGap = SVM.ComCB.ObjW;
                }

                if (bsItem.Corner == GLN.Ushape && Property.cfg.data.IsVirtical)
                {
                    textRect = new RectangleF(rect.X, rect.Y, xGap, rect.Height);
                }
                else if (bsItem.Corner == GLN.RevUshape && Property.cfg.data.IsVirtical)
                {
                    textRect = new RectangleF(rect.Right - xGap, rect.Y, xGap, rect.Height);
                }
                else if (bsItem.Corner == GLN.Ushape && !Property.cfg.data.IsVirtical)
                {
                    textRect = new RectangleF(rect.Left, rect.Bottom - yGap, rect.Width, yGap);
                }
                else if (bsItem.Corner == GLN.RevUshape && !Property.cfg.data.IsVirtical)
                {
                    textRect = new RectangleF(rect.Left, rect.Top, rect.Width, yGap);
                }
            }

            grap.DrawString(bsItem.Text, fnt, fColor, textRect, CRF.CC);
        }
    }
    #endregion 全体に関する処理を記述する
}
