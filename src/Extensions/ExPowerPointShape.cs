/*
 * Extension methods for PowerPoint interop shapes that read and set edges and centres from Left,
 * Top, Width and Height. They also write text and shrink its font until the shape fits a given
 * box. Every method throws ArgumentNullException for a null shape. SetText saves the shape's
 * geometry, writes text and colour, calls SetFitFontSize and then restores the position, because
 * the fit loop lets AutoSize change the shape's size and location while testing. The SVM.IsSIsheet
 * flag chooses between zero text margins and fixed margins.
 */
using CommonClass;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using System;
using System.Drawing.Drawing2D;

namespace NetworkDesignAutomation.Extensions
{
    public static class ExPowerPointShape
    {
        #region 設定値

        /// <summary>
        /// 図形の中心点のX座標を取得・設定する。
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="centerX"></param>
        public static void SetCenterX(this Microsoft.Office.Interop.PowerPoint.Shape shp, float centerX)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            // Left is the centre minus half the width; e.g. centerX 300 and Width 100 give Left
            // 250. Width must already be final, since changing it later moves the centre.
            shp.Left = centerX - (shp.Width / 2);
        }

        public static void SetCenterY(this Microsoft.Office.Interop.PowerPoint.Shape shp, float centerY)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            // Same rule vertically: centerY 200 and Height 40 give Top 180.
            shp.Top = centerY - (shp.Height / 2);
        }

        /// <summary>
        /// 図形の下辺のY座標を設定する
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="val"></param>
        public static void SetBottom(this Microsoft.Office.Interop.PowerPoint.Shape shp, float val)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            // Top is the bottom edge minus Height; e.g. val 500 with Height 40 gives Top 460.
            shp.Top = val - shp.Height;
        }

        public static void SetRight(this Microsoft.Office.Interop.PowerPoint.Shape shp, float val)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            // Left is the right edge minus Width; e.g. val 600 with Width 150 gives Left 450.
            shp.Left = val - shp.Width;
        }

        #endregion 設定値

        #region 設定値

        /// <summary>
        /// 図形の下辺のY座標を取得する
        /// </summary>
        /// <param name="shp"></param>
        public static float GetBottom(this Microsoft.Office.Interop.PowerPoint.Shape shp)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            // The bottom edge is Top plus Height, in the slide's coordinate units.
            return shp.Top + shp.Height;
        }

        public static float GetTop(this Microsoft.Office.Interop.PowerPoint.Shape shp)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            return shp.Top;
        }

        public static float GetRight(this Microsoft.Office.Interop.PowerPoint.Shape shp)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            // The right edge is Left plus Width.
            return shp.Left + shp.Width;
        }

        public static float GetLeft(this Microsoft.Office.Interop.PowerPoint.Shape shp)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            return shp.Left;
        }

        /// <summary>
        /// 図形の中心点のX座標を取得する。
        /// </summary>
        /// <param name="shp"></param>
        public static float GetCenterX(this Microsoft.Office.Interop.PowerPoint.Shape shp)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            // Centre X is Left plus half the Width; Left 250 and Width 100 give 300, the inverse
            // of SetCenterX.
            return shp.Left + (shp.Width / 2);
        }

        public static float GetCenterY(this Microsoft.Office.Interop.PowerPoint.Shape shp)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            // Centre Y is Top plus half the Height, the inverse of SetCenterY.
            return shp.Top + (shp.Height / 2);
        }

        #endregion 設定値

        #region 未使用

        public static void SetLeft(this Microsoft.Office.Interop.PowerPoint.Shape shp, float val)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            shp.Left = val;
        }

        public static void SetTop(this Microsoft.Office.Interop.PowerPoint.Shape shp, float val)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            shp.Top = val;
        }

        #endregion 未使用

        #region ベースから流用

        /// <summary>
        /// 図形のフォントサイズを指定した値に設定する。
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="fontsize"></param>
        public static void SetFont(this Microsoft.Office.Interop.PowerPoint.Shape shp, int fontsize)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            // Applies the size to the whole text range through TextFrame2.
            shp.TextFrame2.TextRange.Font.Size = fontsize;
        }

        /// <summary>
        /// 図形の高さを指定した値に設定する。
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="value"></param>
        public static void SetHeight(this Microsoft.Office.Interop.PowerPoint.Shape shp, float value)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            shp.Height = value;
        }

        public static void SetWidth(this Microsoft.Office.Interop.PowerPoint.Shape shp, float val)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            shp.Width = val;
        }

        /// <summary>
        /// 図形のフォントサイズを指定した値に設定する。
        /// </summary>
        /// <param name="shp">設定対象図形</param>
        /// <param name="fontSize">設定値</param>
        /// <param name="w">図形Width</param>
        /// <param name="h">図形Height</param>
        public static void SetFitFontSize(this Microsoft.Office.Interop.PowerPoint.Shape shp, float fontSize, float w, float h)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            // Outside SI sheets all four text margins are cleared so the text can use the whole
            // shape; on SI sheets the margins set by SetText stay.
            if (!SVM.IsSIsheet)
            {
                shp.TextFrame.MarginBottom = 0f;
                shp.TextFrame.MarginLeft = 0f;
                shp.TextFrame.MarginRight = 0f;
                shp.TextFrame.MarginTop = 0f;
            }

            // Steps down by 0.5 from fontSize while the size is above 0.5; e.g. 12 tries 12, 11.5,
            // 11 and so on, the smallest tried being 1.0, and a fontSize of 0.5 or less runs no
            // step.
            for (float size = fontSize; size > 0.5f; size -= 0.5f)
            {
                shp.TextFrame2.TextRange.Font.Size = size;
                // AutoSize is reapplied after each size change so Width and Height reflect the
                // text at that size before the comparison.
                shp.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
                // Stops at the first size at which the auto-sized shape fits within w by h; if
                // none fits, the last size tried stays.
                if (shp.Width <= w && shp.Height <= h)
                {
                    break;
                }
            }

            // AutoSize is turned off and the box forced back to w by h, so the shape keeps the
            // given size whatever font size was chosen.
            shp.TextFrame.AutoSize = PpAutoSize.ppAutoSizeNone;
            shp.Width = w;
            shp.Height = h;
        }

        /// <summary>
        /// 図形にテキストを入力する。
        /// </summary>
        /// <param name="shp">図形</param>
        /// <param name="text">図形に入力する文字</param>
        /// <param name="objType">文字色の取得に使用するオブジェクト種別</param>
        public static void SetText(this Microsoft.Office.Interop.PowerPoint.Shape shp, string text, string objType)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            // Geometry is saved before the text changes because the fitting step auto-sizes the
            // shape and may move it.
            float w = shp.Width;
            float h = shp.Height;
            float l = shp.Left;
            float t = shp.Top;

            shp.TextFrame2.TextRange[-1, -1].Text = text;

            // With wrapping off, auto-sizing widens the shape to the full text line, so longer
            // text leads the fit loop to smaller font sizes.
            shp.TextFrame.WordWrap = MsoTriState.msoFalse;

            shp.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";

            if (SVM.IsSIsheet)
            {
                shp.TextFrame.MarginBottom = 10f;
                shp.TextFrame.MarginTop = 10f;
                shp.TextFrame.MarginLeft = 15f;
                shp.TextFrame.MarginRight = 15f;
            }
            // Font colour comes from the configuration for objType, converted by ExcelArgb to the
            // value assigned to RGB.
            shp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = cfg.GetObjTypeFontColor(objType).ExcelArgb();

            // When text.NotNull() is false, fitting is skipped and the shape's size and font size
            // are left as they were.
            if (text.NotNull())
            {
                // 文字フィット処理
                SetFitFontSize(shp, cfg.data.ObjFontSize, w, h);
            }

            // Position is restored after fitting; SetFitFontSize has already restored Width and
            // Height.
            shp.Left = l;
            shp.Top = t;

            // テキストの水平＆垂直方向の中央揃え
            shp.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
            shp.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
        }

        public static void SetLineStyle(this Microsoft.Office.Interop.PowerPoint.Shape shp, DashStyle dashStyle)
        {
            if (shp == null) { throw new ArgumentNullException(); }

            // Only DashStyle.Dot is mapped, to the system dot style; any other value leaves the
            // line style unchanged.
            if (dashStyle == DashStyle.Dot)
            {
                shp.Line.DashStyle = MsoLineDashStyle.msoLineSysDot;
            }
        }

        #endregion ベースから流用
    }
}
