/*
 * A grid for the write command's login steps. The first row's wait prompt cell is locked, emptied
 * and greyed, and the hint button fills in a ready-made two-row sequence.
 */
using System;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.RemoteLogin
{
    /// <summary>
    /// Write命令専用のDGV
    /// 左上にヒントボタン
    /// １行目は入力不可
    /// </summary>
    public class SpWriteDGV : SpCommonRemoteLoginDGV
    {
        /// <summary>
        /// Waitプロンプトが何番目の列か
        /// </summary>
        private int ILwaitProm
        {
            get
            {
                // Recomputed on each access rather than cached.
                return this.GetIndex(ItemsLoginComDL.DpWaitProm);
            }
        }
        protected override string hint => Resources.Hint_WriteDGV;
        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have negative indexes and are left alone.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex == ILwaitProm &&
                e.RowIndex == 0)
            {
                this[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                if (this[e.ColumnIndex, e.RowIndex].ValStr().NotNull())
                {
                    // Any value already in that cell is cleared each time it is formatted, so row
                    // 0 never keeps a wait prompt.
                    this[e.ColumnIndex, e.RowIndex].Value = "";
                }
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = System.Drawing.Color.LightGray;
            }
            else
            {
                base.DGV_CellFormatting(sender, e);
            }
        }
        /// <summary>
        /// write専用の送信文字入力をしていないため
        /// Waitプロンプトをあらかじめ記載する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void BtnHint_Click(object sender, EventArgs e)
        {
            var DL = this.GetDataList<ItemsLoginComDL>();
            if (DL == null)
            {
                return;
            }
            // Existing rows are discarded. The list becomes one row that sends "write memory" and
            // a second row whose wait prompt is "#", since row 0's wait prompt cell is locked.
            DL.Clear();
            DL.Add(new ItemsLoginComDL
            {
                Type = COM.SendStrFree,
                SendProm = "write memory"
            });
            DL.Add(new ItemsLoginComDL
            {
                WaitProm = "#"
            });
            Refresh();
        }
    }
}
