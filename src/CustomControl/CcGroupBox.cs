/*
 * A group box in Meiryo UI 9 pt that, on each paint, draws a one-pixel black frame around every
 * ComboBox it directly contains whose FlatStyle is not Standard.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class CcGroupBox : GroupBox
    {
        /// <summary>
        /// 初期化
        /// </summary>
        public CcGroupBox()
        {
            Font = new Font("Meiryo UI", 9);
            Paint += GroupBox_Paint;
        }

        /// <summary>
        /// 標準スタイル以外のコンボボックスの周囲に枠線を描画する
        /// </summary>
        private void GroupBox_Paint(object sender, PaintEventArgs e)
        {
            foreach(Control control in this.Controls)
            {
                if(control is ComboBox comb)
                {
                    if(comb.FlatStyle != FlatStyle.Standard)
                    {
                        // The four lines sit just outside the combo's bounds. For a combo at (10,
                        // 20) sized 100×24, they fall at y = 19 and y = 44 and at x = 9 and x =
                        // 110. Combos nested inside other containers are not framed.
                        e.Graphics.DrawLine(Pens.Black, comb.Left , comb.Top - 1, comb.Left + comb.Width, comb.Top - 1);
                        e.Graphics.DrawLine(Pens.Black, comb.Left , comb.Top + comb.Height, comb.Left + comb.Width, comb.Top + comb.Height);
                        e.Graphics.DrawLine(Pens.Black, comb.Left - 1 , comb.Top , comb.Left - 1, comb.Top + comb.Height);
                        e.Graphics.DrawLine(Pens.Black, comb.Left + comb.Width, comb.Top, comb.Left + comb.Width, comb.Top + comb.Height);
                    }
                }
            }
        }
    }
}
