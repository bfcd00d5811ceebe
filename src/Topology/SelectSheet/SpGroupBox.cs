/*
 * Paints a group box by hand so that its border color can be chosen. The frame starts half a
 * caption height down, and the caption is drawn over it on a patch filled with the background
 * color.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NetworkDesignAutomation.Topology.SelectSheet
{
    public class SpGroupBox : CustomControl.CcGroupBox
    {
        public Color BorderColor { get; set; } = Color.DarkGray;

        //コンストラクタ
        public SpGroupBox() : base()
        {
            //ダブルバッファリングを有効にする
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            //独自描画を有効にする
            this.SetStyle(ControlStyles.UserPaint, true);

        }

        //コントロールを描く
        protected override void OnPaint(PaintEventArgs e)
        {
            //テキストを描画するサイズを計算
            Size textSize = TextRenderer.MeasureText(Text, Font);

            //枠線を描くための四角を決める
            Rectangle borderRect = this.ClientRectangle;
            // With a 16 px caption, the frame's top moves down 8 px and its height shrinks by 8,
            // so the top line runs through the middle of the text.
            borderRect.Y = (borderRect.Y + (textSize.Height / 2));
            borderRect.Height = (borderRect.Height - (textSize.Height / 2));

            //枠線を描く
            ControlPaint.DrawBorder(e.Graphics, borderRect, BorderColor, ButtonBorderStyle.Solid);

            //テキストの矩形を決める
            Rectangle textRect = this.ClientRectangle;
            // The caption sits 6 px in from the left, and filling its rectangle with BackColor
            // erases the part of the frame line behind the text.
            textRect.X = (textRect.X + 6);
            textRect.Width = textSize.Width;
            textRect.Height = textSize.Height;

            //テキストの背景を消す
            e.Graphics.FillRectangle(new SolidBrush(BackColor), textRect);

            //テキストを描画する
            e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), textRect);

        }
    }
}
