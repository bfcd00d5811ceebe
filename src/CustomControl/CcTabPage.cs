/*
 * A TabPage carrying two callbacks, LeaveAction and EnterAction, that CcTabControl calls when the
 * page is left or selected. Both start as empty actions. Both constructors set the font and hook
 * Tab_Paint, which draws a thin black frame around the page's non-standard ComboBoxes, since their
 * background cannot be changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class CcTabPage : TabPage
    {
        /// <summary> このTabPageを離れた時に行う動作 </summary>
        public Action LeaveAction = ()=> { };
        public Action EnterAction = ()=> { };

        //コンストラクタ
        public CcTabPage()
        {
            this.Font = new Font(@"Meiryo UI", 9F);
            this.Paint += Tab_Paint;
        }

        /// <summary>
        /// タブの名称を指定して初期化を行う
        /// </summary>
        /// <param name="tabName">表示名</param>
        public CcTabPage(string tabName) : base(tabName)
        {
            this.Font = new Font(@"Meiryo UI", 9F);
            this.Paint += Tab_Paint;
        }

        /// <summary>
        /// Replaces only LeaveAction; EnterAction keeps its current value.
        /// </summary>
        public void Initialize(Action LeaveAction)
        {
            this.LeaveAction = LeaveAction;
        }

        public void Initialize(Action LeaveAction, Action EnterAction)
        {
            this.LeaveAction = LeaveAction;
            this.EnterAction = EnterAction;
        }

        public void ActionLeave()
        {
            LeaveAction();
        }

        protected virtual void Tab_Paint(object sender, PaintEventArgs e)
        {
            // Only direct child controls are checked, so ComboBoxes nested in panels get no frame.
            foreach (Control c in this.Controls)
            {
                if (c is ComboBox comboBox && comboBox.FlatStyle != FlatStyle.Standard)
                {
                    // ComboBoxが選択式だと背景が変更できないので、囲むように描画する
                    e.Graphics.DrawLine(Pens.Black, comboBox.Left, comboBox.Top - 1, comboBox.Left + comboBox.Width, comboBox.Top - 1); //上
                    // Each line lies one pixel outside the box; with Left 10, Top 20, Width 100
                    // and Height 21, the top line is at y 19, the bottom at y 41, the left at x 9
                    // and the right at x 110.
                    e.Graphics.DrawLine(Pens.Black, comboBox.Left, comboBox.Top + comboBox.Height, comboBox.Left + comboBox.Width, comboBox.Top + comboBox.Height); //下
                    e.Graphics.DrawLine(Pens.Black, comboBox.Left - 1, comboBox.Top, comboBox.Left - 1, comboBox.Top + comboBox.Height); //左
                    e.Graphics.DrawLine(Pens.Black, comboBox.Left + comboBox.Width, comboBox.Top, comboBox.Left + comboBox.Width, comboBox.Top + comboBox.Height); //右
                }
            }
        }
    }
}
