/*
 * A toolbar combo box that shows the current LargeItem from cfg.data and lets the user pick
 * another from MDB.DB.LIDL. Opening the drop-down sets IsOpened and refills the items from LIDL. A
 * user selection writes the matching ID into cfg.data.LiID and calls DrawAction(true, 1). While
 * the list is closed, each Paint compares the cached currentLIID with cfg.data.LiID and refreshes
 * Text only when they differ, so a change made elsewhere shows up on the next repaint.
 */
using NetworkDesignAutomation.Property;
using System;
using System.Linq;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class SpComboLI : ToolStripComboBox
    {
        /// <summary>
        /// ドロップダウンリストが開いているかどうか
        /// </summary>
        public bool IsOpened { get; private set; } = false;

        /// <summary>
        /// 描画を行うアクション
        /// </summary>
        public Action<bool, int> DrawAction = (a, b) => { };

        /// <summary>
        /// This holds the ID whose name is currently shown. At -1 the first Paint copies from
        /// cfg.data, unless cfg.data.LiID is also -1.
        /// </summary>
        private int currentLIID = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpComboLI()
        {
            SelectedIndexChanged += SpComboLI_SelectedIndexChanged;
            DropDown += SpComboLI_DropDown;
            DropDownClosed += SpComboLI_DropDownClosed;
            Paint += SpComboLI_Paint;
        }

        /// <summary>
        /// ToolStripComboBoxのPaintイベントを受け取り、描画処理を行う。
        /// </summary>
        /// <param name="sender">送り主</param>
        /// <param name="e">付加情報</param>
        private void SpComboLI_Paint(object sender, PaintEventArgs e)
        {

            // While the list is open, Text is not reset to the stored value, so a selection in
            // progress is left as it is.
            if (IsOpened)
            {
                //ComboBoxが開いている場合
                return;
            }
            // Text is only rewritten when the stored ID differs from the one last shown, which
            // keeps repeated repaints from reassigning Text.
            if (currentLIID == cfg.data.LiID)
            {
                //ComboBoxが開いていない場合は、表示されているLIが最新かの確認
                return;
            }
            Text = cfg.data.LargeItem;
            currentLIID = cfg.data.LiID;
        }

        /// <summary>
        /// DropDownが閉じたイベントを受け取り、状態を更新を行う。
        /// </summary>
        /// <param name="sender">送り主</param>
        /// <param name="e">付加情報</param>
        private void SpComboLI_DropDownClosed(object sender, EventArgs e)
        {
            //開いているフラグをOFF
            IsOpened = false;

        }

        /// <summary>
        /// DropDownをするイベントを受け取り、状態の更新とアイテムの表示をする。
        /// </summary>
        /// <param name="sender">送り主</param>
        /// <param name="e">付加情報</param>
        private void SpComboLI_DropDown(object sender, EventArgs e)
        {
            //開いているフラグをON
            IsOpened = true;

            //表示アイテムを一度削除
            Items.Clear();

            //LIのアイテムを表示
            Items.AddRange(MDB.DB.LIDL.Select(c => c.LargeItem).ToArray());

        }

        /// <summary>
        /// 選択変更をされたイベントを受け取り、状態の更新と描画をする。
        /// 代入による更新の場合は、何もしない。
        /// </summary>
        /// <param name="sender">送り主</param>
        /// <param name="e">付加情報</param>
        private void SpComboLI_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SVM.IsInternalDoing marks selection changes made by code. Returning here keeps them
            // from writing cfg.data.LiID or starting a redraw.
            if (SVM.IsInternalDoing)
            {
                //内部の状態変更の場合は、無処理で戻る
                return;
            }
            // A selected name not found in LIDL leaves LiID unchanged. If several entries share
            // the name, First takes the earliest one's ID.
            if (MDB.DB.LIDL.Any(c => c.LargeItem == SelectedItem.ToString()))
            {
                //選択されたLIをFormに反映
                cfg.data.LiID = MDB.DB.LIDL.First(c => c.LargeItem == SelectedItem.ToString()).ID;

                //全てのFormを更新
                DrawAction.Invoke(true, 1);
            }
        }
    }
}
