/*
 * Pastes tab-separated clipboard text into the ports grid. The constructor reads the clipboard
 * lines and records the start cell, the selection and whether rows may be added. It then runs
 * ActionPaste with the current cell cleared and puts the current cell back afterwards. ActionPaste
 * picks one of three modes: a single value goes into every selected cell, a single tab-separated
 * line goes across the row of each cell in a one-column selection, and anything else is written as
 * a block downward from the start cell. Fields X, Y and isWordWrap carry the position from one
 * line to the next, so a value that continues onto the next clipboard line is appended to the same
 * wrapping cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.CustomControl;
using static NetworkDesignAutomation.Extensions.DataGridViewExtentions;
using static NetworkDesignAutomation.Extensions.ObjectExtentions;

namespace NetworkDesignAutomation.UI
{
    public class SpPortsDGVPaste
    {
        private SpPortsDGV dgv;
        private List<string> pasteLines;

        /// <summary>
        /// startX and startY are the current cell's column and row when the paste begins. X and Y
        /// are the column and row being written during a block paste, and X keeps the wrapping
        /// column while isWordWrap is set.
        /// </summary>
        private int startX;
        private int startY;

        private int Y;
        private int X;
        private SortableBindingList<ItemsPorts> dl;

        private bool canAddRow;
        private DataGridViewCell tmpCurrent;
        private DataGridViewSelectedCellCollection tmpSelectedCells;
        private bool isWordWrap;

        private ItemsHostDL myHost;

        public SpPortsDGVPaste(SpPortsDGV dgv,ItemsHostDL myHost)
        {
            this.dgv = dgv;
            this.myHost = myHost;
            // Without a grid nothing is pasted, and only the grid and host fields are set.
            if (dgv == null) {   return; }
            pasteLines = MakePasteLinesFromCripboard();
            if (pasteLines.Null()) { return; }

            startX = GetStartX();
            startY = GetStartY();

            dl = dgv.GetDataList<ItemsPorts>();
            canAddRow = dgv.AllowUserToAddRows;

            // The selection is captured before the current cell is cleared, so the paste uses the
            // cells the user chose and the focus can be restored afterwards.
            tmpCurrent = dgv.CurrentCell;
            tmpSelectedCells = dgv.SelectedCells;
            dgv.CurrentCell = null;
            ActionPaste();
            dgv.CurrentCell = tmpCurrent;
        }

        private void ActionPaste() 
        {
            ItemsPorts newRow = null;
            // One line with no tab is a single value, and it is written into every selected cell.
            if(pasteLines.Count == 1 && !pasteLines[0].Contains("\t"))
            {
                OneCellPasteAction(pasteLines[0]);
                return;
            }
            // One tab-separated line with a one-column selection is repeated along the row of each
            // selected cell.
            if (pasteLines.Count == 1 && IsSelectedOnlyOneColumn())
            {
                OneLinePasteAction();
                return;
            }
            if (canAddRow) 
            {
                foreach(ItemsPorts c in dl.Where(c => c.Flag == TF.Trim)) {c.Flag=TF.Del;}   //赋予表格垃圾信息
            }
            
            // X starts at 0 but is set to startX on each line that is not continuing a wrap.
            X = 0;
            Y = startY;
            foreach (string line in pasteLines) 
            {
                List<string> list = line.Split('\t').ToList();

                // A fresh line resets to the start column and begins a new item. A continuing line
                // keeps X at the wrapping column and keeps the same item.
                if (!isWordWrap) { 
                    X=startX;
                    newRow = new ItemsPorts { MyHostID = myHost.ID };
                }
                // When adding rows is allowed, row RowCount-1 is taken as the empty add row, so with
                // 5 rows a Y of 4 or more builds a new item instead of editing an existing row.
                if (Y > dgv.RowCount - (canAddRow ? 2 : 1)) // 判断是否有存在的行
                {
                    newRow = NewRowPasteAction(list, newRow);
                    newRow.Update = 1;

                    // A new item whose last cell is still wrapping is added only when the line
                    // that finishes it arrives, or once the last line has been pasted.
                    if (isWordWrap) { continue; }
                    if (canAddRow) { dl.Add(newRow); }
                }
                else { 
                    ExistRowPasteAction(list); 
                    // Setting the row's ILupdate cell to 1 flags the row as changed.
                    dgv[dgv.ILupdate, Y].Value = 1;
                    if (isWordWrap) { continue; }
                }
                // Y advances only after a line has finished its row without wrapping, and hidden
                // rows are skipped.
                Y=GetNextRow(Y);
            }
            // If the last line left a new item still wrapping, the loop never reached its add, so
            // the item is added here.
            if (isWordWrap && canAddRow && Y > dgv.RowCount - 2) { dl.Add(newRow); }
        }

        /// <summary>
        /// Writes one line's fields into row Y from column X onward, one field per visible column.
        /// Checkbox and read-only columns use up a field without writing it, and hidden columns
        /// take none. For example, with fields a and b and a checkbox column at X, a is dropped and
        /// b goes into the next visible column.
        /// </summary>
        private void ExistRowPasteAction(List<string> list) 
        {
            int index = 0;
            for (int i = X; i < dgv.ColumnCount; i++) 
            {
                if (index >= list.Count()) { break; }

                if (dgv.Columns[i].Visible)
                {
                    if (dgv.Columns[i].CellType == typeof(DataGridViewCheckBoxCell) || dgv.Columns[i].ReadOnly)
                    {
                        index++;
                        continue;
                    }

                    if (isWordWrap)
                    {
                        var c = dgv[i, Y];
                        c.Value = c.Value?.ToString() + "\r\n" + list[index];
                    }
                    else {  dgv[i, Y].Value = list[index]; }
                    // When the line's last field lands in a wrapping column, wrap mode starts and
                    // X remembers that column. The next line's first field is then appended there
                    // after a line break, so a line ending in x followed by a line y gives x, a
                    // line break, then y.
                    if (dgv.Columns[i].DefaultCellStyle.WrapMode == DataGridViewTriState.True && index == list.Count() - 1)
                    {
                        isWordWrap = true;
                        X = i;
                        return;
                    }
                    else {   isWordWrap = false;  index++;  }
                }

            }
        }

        /// <summary>
        /// Follows the same column walk as ExistRowPasteAction but writes into the item's property
        /// named by each column's DataPropertyName. Only checkbox columns are skipped here, so
        /// visible read-only columns are filled too.
        /// </summary>
        private ItemsPorts NewRowPasteAction(List<string> list , ItemsPorts row) 
        {
            int index = 0;
            for (int i = X; i < dgv.ColumnCount ; i++)
            {
                if (index >= list.Count()) { break; }
                if (dgv.Columns[i].Visible) 
                {
                    if (dgv.Columns[i].CellType == typeof(DataGridViewCheckBoxCell)) {  index++;continue;   }

                    if(isWordWrap){ row.SetValueWithProperty(dgv.Columns[i].DataPropertyName, row.GetValueWithProperty(dgv.Columns[i].DataPropertyName).ToString()+"\r\n"+list[index]); }
                    else {  row.SetValueWithProperty(dgv.Columns[i].DataPropertyName, list[index]); }
                    
                    if (dgv.Columns[i].DefaultCellStyle.WrapMode == DataGridViewTriState.True && index == list.Count() - 1)
                    {
                        isWordWrap = true;
                        X = i;
                        break;
                    }
                    else { isWordWrap = false; index++; }
                }
            }

            return row;
        }

        /// <summary>
        /// Ignored columns are left alone. The first selected cell with a row index above
        /// RowCount-2 adds one new item, only once per paste and only if rows may be added.
        /// </summary>
        private void OneCellPasteAction(string cripboardText)
        {
            bool add = false;
            foreach (DataGridViewCell cell in tmpSelectedCells)
            {
                if (dgv.GetIgnoreCol(cell.ColumnIndex)) { continue; }
                if (cell.RowIndex > dgv.RowCount - 2 && !add)
                {
                    add = true;
                    if (canAddRow) { dl.Add( new ItemsPorts { MyHostID = myHost.ID }); }
                }
                cell.Value = cripboardText;
                dgv[dgv.ILupdate, cell.RowIndex].Value = 1;
            }
            return;
        }

        /// <summary>
        /// Falls back to column 0 when no cell is current or the index is negative; GetStartY does
        /// the same for the row.
        /// </summary>
        private int GetStartX() 
        {
            if (dgv.CurrentCell == null) { return 0; }
            if (dgv.CurrentCell.ColumnIndex < 0) { return 0; }
            return dgv.CurrentCell.ColumnIndex;
        }

        private int GetStartY() 
        {
            if (dgv.CurrentCell == null) { return 0; }
            if (dgv.CurrentCell.RowIndex < 0) { return 0; }
            return dgv.CurrentCell.RowIndex;
        }

        /// <summary>
        /// Returns true when every selected cell shares one column, including when the selection is
        /// empty.
        /// </summary>
        private bool IsSelectedOnlyOneColumn()
        {
            int index = -1;
            foreach (DataGridViewCell cell in tmpSelectedCells)
            {
                if (index == -1) { index = cell.ColumnIndex; continue; }
                if (index != cell.ColumnIndex) { return false; }
            }
            return true;
        }

       protected List<string> MakePasteLinesFromCripboard()
        {
            string cripboardText = Clipboard.GetText();
            return COM.GetLinesFromText(cripboardText);
        }

        /// <summary>
        /// For each selected cell, writes the line's fields rightward from that cell's column in
        /// its own row. It skips checkbox, read-only and hidden columns in the same way as a block
        /// paste, then flags the row in ILupdate.
        /// </summary>
        private void OneLinePasteAction() 
        {
            List<string> list = pasteLines[0].Split('\t').ToList();
            bool add = false;
            foreach (DataGridViewCell cell in tmpSelectedCells)
            {
                if (dgv.GetIgnoreCol(cell.ColumnIndex)) { continue; }
                if (cell.RowIndex > dgv.RowCount - 2 && !add)
                {
                    add = true;
                    if (canAddRow) { dl.Add(new ItemsPorts { MyHostID = myHost.ID }); }
                }
                int index = 0;
                for (int i = cell.ColumnIndex; i < dgv.ColumnCount; i++) {
                    if (list.Count == index) { break; }
                    if (dgv.Columns[i].Visible)
                    {
                        if(dgv.Columns[i].CellType == typeof(DataGridViewCheckBoxCell) || dgv.Columns[i].ReadOnly) {  index++; continue; }

                        dgv[i, cell.RowIndex].Value = list[index];
                        index++;
                    }    
                }
                dgv[dgv.ILupdate, cell.RowIndex].Value = 1;
            }
            return;
        }

        /// <summary>
        /// Returns the index of the next visible row after currentIndex, or Rows.Count when there
        /// is none, which the block paste then treats as a row past the end.
        /// </summary>
        private int GetNextRow(int currentIndex) 
        {
            for (int i=currentIndex+1; i < dgv.Rows.Count; i++) { if (dgv.Rows[i].Visible) { return i; } }
            return dgv.Rows.Count;
        }


    }
}
