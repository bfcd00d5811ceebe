/*
 * A split container that runs one registered action whenever the chosen panel changes size, unless
 * IsStopEvent is set.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class CcSplitContainer : SplitContainer
    {
        private Action sizeChangedAction;

        /// <summary>サイズ変更イベントの動作を停止する</summary>
        public bool IsStopEvent { get; set; }

        /// <summary>
        /// サイズ変更時のアクション登録
        /// </summary>
        public void Initialize(Action sizeChangeAction, int targetPanel = 1)
        {
            sizeChangedAction = sizeChangeAction;
            // Any targetPanel other than 1 hooks Panel2. Calling Initialize again replaces the
            // action but adds another subscription.
            if (targetPanel == 1)
            {
                Panel1.SizeChanged += Panel_SizeChanged;
            }
            else
            {
                Panel2.SizeChanged += Panel_SizeChanged;
            }
        }

        /// <summary>
        /// サイズ変更時のアクション
        /// </summary>
        private void Panel_SizeChanged(object sender, EventArgs e)
        {
            // While IsStopEvent is true, size changes are ignored and are not replayed afterwards.
            if (IsStopEvent) { return; }
            sizeChangedAction();
        }
    }
}
