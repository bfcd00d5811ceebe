/*
 * Provides the geometry, hit testing and frame drawing shared by a vertical column of square menu
 * items. An item's vertical position comes only from MenuIndex and the DPI-scaled gaps. Subclasses
 * supply Left, the caption OutText and Draw, which can call DrawFrame to paint the box, an
 * optional focus border and a caption strip.
 */
using NetworkDesignAutomation;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace NetworkDesignAutomation.UI
{
    public abstract class BsItMenu
    {
        //幅の初期値
        public static int INI_WIDTH { get; } = (int)(50f * SVM.DpiScale);

        //高さの初期値
        public static int INI_HEIGHT { get; } = (int)(50f * SVM.DpiScale);

        //文字との左右の空白
        protected static int Wgap { get; } = (int)(10.0f * SVM.DpiScale);

        //文字との上下の空白
        protected static int Hgap { get; } = (int)(15.0f * SVM.DpiScale);

        //テキストとテキストの隙間
        public static int OUT_H_GAP { get { return (int)(5f * SVM.DpiScale); } }

        //Yの初期値
        public static int OUT_INI_HEIGHT { get { return INI_HEIGHT + OUT_H_GAP; } }

        protected static int Ngap { get { return (int)(15 * SVM.DpiScale); } }

        public abstract int Left { get; }
        public abstract string OutText { get; }

        //メニューがキャンパス上で描画される左位置
        public int MenuCanvasLeft { get; }

        //何番目のメニューであるか
        public int MenuIndex { get; set; } = -1;

        public virtual bool Focus { get; set; }

        public virtual bool Selected { get; set; }

        public int Width { get; } = INI_WIDTH;

        public int Height { get; } = INI_HEIGHT;

        public int Right { get { return Left + Width; } }

        /// <summary>
        /// At scale 1, OUT_INI_HEIGHT is 55, so MenuIndex 2 gives Top 2*55+10=120 and Bottom 170;
        /// the default index -1 gives Top -45.
        /// </summary>
        public int Top { get { return OUT_INI_HEIGHT * MenuIndex + OUT_H_GAP * 2; } }

        public int Bottom { get { return Top + Height; } }

        private System.Drawing.Brush _drawColor
        {
            get
            {
                if (this.Selected)
                {
                    return System.Drawing.Brushes.LightGray;
                }
                else
                {
                    return System.Drawing.Brushes.White;
                }
            }
        }

        protected BsItMenu()
        {

        }

        public abstract void Draw(System.Drawing.Graphics grap);

        protected void DrawFrame(System.Drawing.Graphics grap)
        {
            if ((grap == null))
            {
                throw new ArgumentNullException();
            }

            grap.FillRectangle(_drawColor, Left, Top, Width, Height);

            if (Focus)
            {
                grap.DrawRectangle(System.Drawing.Pens.Black, Left, Top, Width, Height);
            }

            // The caption sits in a strip Hgap high along the bottom of the box, e.g. Bottom 170
            // and Hgap 15 put it at y 155, full width.
            int height = Hgap;
            int width = Width;
            int y = Bottom - height;
            int x = Left;
            System.Drawing.Font font = new System.Drawing.Font("Meiryo UI", COM.CalcFontSize(OutText, new Size(width, height), 9.0f));
            System.Drawing.StringFormat stringF = new StringFormat();
            stringF.LineAlignment = System.Drawing.StringAlignment.Center;
            stringF.Alignment = System.Drawing.StringAlignment.Center;
            System.Drawing.RectangleF rect = new RectangleF(x, y, width, height);
            grap.DrawString(OutText, font, System.Drawing.Brushes.Black, rect, stringF);
            font.Dispose();
            stringF.Dispose();
        }

        public bool JudgeIsFocus(int X, int Y)
        {
            // Strict comparisons exclude the edges: with Left 0 and Width 50, X 0 and X 50 miss
            // while X 1 to 49 hit.
            if ((Top < Y && Y < Bottom && Left < X && X < Right))
            {
                return true;
            }
            return false;
        }
    }
}
