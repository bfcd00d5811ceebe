/*
 * A picture box that clears its form's active control once the pointer has rested on it for 500
 * ms, and reports through OnMouse whether the pointer is over it. MouseEnter sets the
 * canClearFocus flag and waits; MouseLeave resets it, so leaving within the delay keeps focus
 * where it is.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class CcPictureBox : PictureBox
    {
        /// <summary>
        /// フォーカス発動を防止するためのフラグ
        /// </summary>
        private bool canClearFocus;
        /// <summary>
        /// 呼び出し元でピクチャが押されたことを確認するための変数
        /// </summary>
        public bool OnMouse { get { return GetOnMouse();}}

        /// <summary>
        /// 初期化（マウスカーソルがエンターしたら動作）
        /// </summary>
        public CcPictureBox():base()
        {
            MouseEnter += CcPictureBox_MouseEnter;
            MouseLeave += CcPictureBox_MouseLeave;
        }

        /// <summary>
        /// マウスカーソルが外に出ていったらフォーカスをクリアさせない
        /// </summary>
        private void CcPictureBox_MouseLeave(object sender, EventArgs e)
        {
            canClearFocus = false;
        }

        /// <summary>
        /// ピクチャにマウスカーソルが入ったらフォーカスをクリアさせる
        /// </summary>
        private async void CcPictureBox_MouseEnter(object sender, EventArgs e)
        {
            var form = GetForm(this);
            // When no Form is found among the ancestors, for example before the box is added to
            // one, the flag is not set and focus is not cleared.
            if (form == null) { return; }
            canClearFocus = true;

            await Task.Delay(500);//まてまて(0.5秒後に再判断）

            // A quick leave and re-entry sets the flag again, so the earlier pending wait can also
            // clear focus.
            if (canClearFocus)
            {
                form.ActiveControl = null;
            }
        }

        /// <summary>
        /// 親コントロールにFormがしていされてたら返し、見つからなかったらnullを返す
        /// </summary>
        private Form GetForm(Control control)
        {
            // Walks up the Parent chain recursively and returns the first Form found, or null at
            // the top.
            if(control.Parent == null) { return null; }
            if(control.Parent  is Form)
            {
                return (Form)control.Parent;
            }
            return GetForm(control.Parent);
        }

        /// <summary>
        /// マウスカーソルがコントロールにいるかどうかの判断
        /// </summary>
        private bool GetOnMouse()
        {
            Point pt = PointToClient(Cursor.Position);
            // Both bounds are inclusive, so a point at x = Width or y = Height still counts as
            // over the box.
            if (0 <= pt.X && pt.X <= Width &&
                0 <= pt.Y && pt.Y <= Height)
            {
                return true;
            } 
            return false;
        }
    }
}
