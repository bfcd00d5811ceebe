using CommonClass;
using NetworkDesignAutomation.UI;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    /// <summary>
    /// Grid with no row headers, rows sized to their content, and its own handling of Delete,
    /// Ctrl+C and Ctrl+V.
    /// </summary>
    public class CcHorizontalDGV: DataGridView
    {
        public CcHorizontalDGV()
        {
            KeyDown += new KeyEventHandler(EventKeyDown);
            CellFormatting += new DataGridViewCellFormattingEventHandler(CcHorizontalDGV_CellFormatting);

            RowHeadersVisible = false;
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            RowsDefaultCellStyle = SVM.myCellStype;
            // Mono draws no text in a row too low for a line plus the cell padding, and sizes rows without the padding;
            // the designers' row height of 21 is raised to this minimum.
            RowTemplate.MinimumHeight = Font.Height + SVM.myCellStype.Padding.Vertical + 6;
        }

        /// <summary>
        /// 読み取り専用セルの背景色を灰色にする
        /// </summary>
        private void CcHorizontalDGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (this[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                // Only read-only cells get the gray background. Other cells keep
                // RowsDefaultCellStyle or their own Style.
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.FromArgb(235, 235, 235);
            }
        }

        /// <summary>
        /// 自前コピー命令
        /// </summary>
        private void EventKeyDown(object sender, KeyEventArgs e)
        {
            // Delete is checked first, so Ctrl+Delete also clears the cell.
            if (e.KeyCode == Keys.Delete) { ActionDelete(); return; }
            if (e.Control == true && e.KeyCode == Keys.C) { ActionCopy(); return; }
            if (e.Control == true && e.KeyCode == Keys.V) { ActionPaste(); return; }
        }

        /// <summary>
        /// カレントのセルにクリップボードの情報を貼り付ける。
        /// </summary>
        private void ActionPaste()
        {
            if(CurrentCell == null) { return; }

            var str = Clipboard.GetText();
            if (str.NotNull())
            {
                // The whole clipboard text, including any tabs or line breaks, goes into the
                // single current cell. A clipboard with no text leaves the cell unchanged.
                CurrentCell.Value = str;
            }
        }

        /// <summary>
        /// 選択されているセルをクリップボードにコピー
        /// </summary>
        private void ActionCopy()
        {
            if (GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                Clipboard.SetDataObject(this.GetClipboardContent());
            }
        }

        /// <summary>
        /// 選択されているセルの値を削除
        /// </summary>
        private void ActionDelete()
        {
            if(CurrentCell == null) { return; }
            // Only the current cell is cleared, even when several cells are selected. It is set to
            // "", not null.
            CurrentCell.Value = "";
        }
    }
}
