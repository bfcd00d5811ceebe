/*
 * A rich text box that scrolls on the mouse wheel only while it has focus and shows a scroll bar.
 * It judges the scroll bar as shown when the client area is shorter than the control's full
 * height.
 */
using NetworkDesignAutomation.CustomControl;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// 表示ウィンドウの下にあるRichTextBox
    /// </summary>
    public class SpCmdRichTextBox : CcRichTextBox
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        private const int WM_MOUSEWHEEL = 0x20A;

        /// <summary>
        /// イベント処理
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr DefWindowProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// スクロールバーの表示、状態
        /// </summary>
        private bool IsdisplayedScroll
        {
            get
            {
                // The test compares ClientSize.Height with Size.Height. Anything else that makes
                // the client area shorter, such as a horizontal scroll bar, also makes this true.
                return GetIsDisplayedScroll();
            }
        }

        /// <summary>
        /// イベント処理.
        /// </summary>
        /// <param name="m">イベント内容</param>
        protected override void WndProc(ref Message m)
        {
            //フォーカスされていない、またはスクロールバーは非表示
            if (!Focused || !IsdisplayedScroll)

            {
                //マウスホイールイベント処理
                if (m.Msg == WM_MOUSEWHEEL)
                {
                    // Otherwise the wheel message goes straight to DefWindowProc, skipping the
                    // control's own handling, and its result is returned. An unfocused box, or one
                    // without a scroll bar, therefore does not scroll itself.
                    m.Result = DefWindowProc(m.HWnd, m.Msg, m.WParam, m.LParam);
                    return;
                }
            }

            // All other messages get normal handling, and so does the wheel when the box is
            // focused and has a scroll bar.
            base.WndProc(ref m);
        }

        /// <summary>
        /// スクロールバーの表示、状態を返す
        /// </summary>
        /// <returns>スクロールバーが表示されている場合はTrue、表示されていない場合はFalse</returns>
        private bool GetIsDisplayedScroll()
        {
            //クライアントエリアの高さ( < RichTextBox.Size.Height ) スクロールバーがあるとき
            return ClientSize.Height < Size.Height;
        }
    }
}
