/*
 * Pastes clipboard text into a bound grid, all from the constructor. The constructor reads the
 * clipboard lines and takes the start cell from the current cell. It saves the bound list, whether
 * rows may be added, the current cell and the selection, then clears the current cell, runs
 * ActionPaste and puts a current cell back. ActionPaste chooses one value into every selected
 * cell, one tab-separated line across each selected row, or a block laid out from the start cell.
 * In a block, ExistRowPasteAction writes grid rows and NewRowPasteAction builds new items. The
 * shared X, Y and isWordWrap fields let a line that ends in a wrapping column run on into the next
 * clipboard line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.CustomControl
{
    public class FcCcDGVPaste<T> where T : BaseItems, new()
    {
        private CcDataGridView<T> dgv;
        private List<string> pasteLines;
        private int startX;
        private int startY;
        private int Y;
        private int X;
        private SortableBindingList<T> dl;
        private bool canAddRow;
        private DataGridViewCell tmpCurrent;
        private DataGridViewSelectedCellCollection tmpSelectedCells;
        /// <summary>
        /// Set when a line's last value lands in a column whose WrapMode is True. The next line
        /// then appends to that same cell after a line break instead of starting a new row.
        /// </summary>
        private bool isWordWrap = false;

        public FcCcDGVPaste(CcDataGridView<T> dgv)
        {
            this.dgv = dgv;
            // With no grid, every other field keeps its default and nothing is pasted.
            if (dgv == null)
            {
                return;
            }
            else
            {
                this.pasteLines = this.MakePasteLinesFromCripboard();
                if (this.pasteLines.Null())
                {
                    return;
                }

                // Both start indexes are read from CurrentCell, so they must be taken before it is
                // cleared below.
                this.startX = this.GetStartX();
                this.startY = GetStartY();

                this.dl = dgv.GetDataList<T>();
                this.canAddRow = dgv.AllowUserToAddRows;
                this.tmpCurrent = dgv.CurrentCell;
                this.tmpSelectedCells = dgv.SelectedCells;

                // No cell is current while values are written; the saved cell is restored
                // afterwards.
                dgv.CurrentCell = null;

                ActionPaste();

                // A saved cell whose RowIndex is now negative, or whose row Mono has taken out, is
                // no longer in the grid, so the same column on the last row is used instead.
                if (tmpCurrent != null && (tmpCurrent.RowIndex < 0 || tmpCurrent.DataGridView == null))
                {
                    dgv.CurrentCell = dgv[startX, dgv.RowCount - 1];
                }
                else
                {
                    dgv.CurrentCell = tmpCurrent;
                }
            }
        }

        private void ActionPaste()
        {
            T row = new T();

            // A single line without a tab is one value, and it is copied into every selected cell.
            if (pasteLines.Count == 1 && !pasteLines[0].Contains("\t"))
            {
                OneCellPasteAction(pasteLines[0]);
                return;
            }

            // One tab-separated line, with a selection confined to one column, is repeated on each
            // selected row, starting at that row's selected cell.
            if (pasteLines.Count == 1 && IsSelectedOnlyOneColumn())
            {
                OneLinePasteAction();
                return;
            }


            // Before a block paste, and only when rows may be added, every item flagged TF.Trim is
            // re-flagged TF.Del.
            if (canAddRow)
            {
                foreach (var it in dl.Where(c => c.Flag == TF.Trim))
                {
                    it.Flag = TF.Del;
                }
            }

            X = 0;
            Y = startY;

            foreach (var each in pasteLines)
            {
                List<string> list = each.Split('\t').ToList();

                // While wrapping, X stays on the wrapping column and the half-built row is kept,
                // so this line continues the same cell.
                if (!isWordWrap)
                {
                    X = startX;
                    row = new T();
                }

                // A Y past the listed items needs a fresh T added to the list. With 5 items that is
                // a Y of 5 or more: the new-row line, which under Mono may already be a listed item.
                if (Y >= dl.Count && canAddRow) // 붙여넣기 행수가 기존 행수 보다 크면
                {
                    // A new item gets its values by property and Update set to 1. If it is still
                    // wrapping, it is not added yet and Y is not advanced, because continue skips
                    // GetNextRow.
                    row = NewRowPasteAction(list, row);
                    row.Update = 1;
                    if (isWordWrap)
                    {
                        continue;
                    }
                    else
                    {
                        if (canAddRow)
                        {
                            dl.Add(row);
                        }
                    }
                }
                else if (Y < dgv.RowCount)
                {
                    ExistRowPasteAction(list);
                    // An existing row is marked with 1 in the ILupdate column. A wrapping row
                    // likewise keeps Y for the next line.
                    dgv[dgv.ILupdate, Y].Value = 1;
                    if (isWordWrap)
                    {
                        continue;
                    }
                }
                // GetNextRow skips hidden rows, so the block lands only on visible rows.
                Y = this.GetNextRow(Y);
            }

            // A new row still wrapping when the lines run out is added here.
            if (isWordWrap && canAddRow && Y >= dl.Count)
            {
                dl.Add(row);
            }
        }

        /// <summary>
        /// 붙여넣을 셀의 행이 현재 행수보다 작을 때, 붙여넣기 실시.
        /// </summary>
        /// <param name="list">붙여넣기 목록</param>
        private void ExistRowPasteAction(List<string> list)
        {
            // cnt indexes the line's values. Hidden columns use none, and visible check box or
            // read-only columns use one without writing it. From X 1, with column 2 hidden, 3
            // read-only and 4 editable, the values a, b, c put a in 1, drop b and put c in 4.
            var cnt = 0;
            for (int i = X; i < dgv.ColumnCount; i++)
            {
                if (cnt >= list.Count()) // 붙여넣기 위해 복사한 목록이 0이면 전부 빠져 나옴.
                {
                    break;
                }

                if (dgv.Columns[i].Visible)
                {
                    if (dgv.Columns[i].CellType == typeof(DataGridViewCheckBoxCell) || dgv.Columns[i].ReadOnly)
                    {
                        cnt++;
                        continue;
                    }
                    else
                    {
                        if (isWordWrap)
                        {
                            var cell = dgv[i, Y];
                            cell.Value = cell.Value?.ToString() + "\r\n" + list[cnt];
                        }
                        else
                        {
                            dgv[i, Y].Value = list[cnt];
                        }

                        // Only a line's last value can start wrapping, and only in a column that
                        // wraps text. X is left on that column for the next line.
                        if (dgv.Columns[i].DefaultCellStyle.WrapMode == DataGridViewTriState.True && cnt == (list.Count() - 1))
                        {
                            this.isWordWrap = true;
                            this.X = i;
                            break;
                        }
                        else
                        {
                            this.isWordWrap = false;
                            cnt++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 붙여넣을 셀의 행이 현재 행수보다 크면 여기로 넘어옴.
        /// </summary>
        /// <param name="list">붙여넣기 목록</param>
        /// <param name="row">붙여넣기 행</param>
        /// <returns>수정 완료된 행</returns>
        private T NewRowPasteAction(List<string> list, T row)
        {
            var cnt = 0;
            for (int i = X; i < dgv.ColumnCount; i++)
            {
                if (cnt >= list.Count())
                {
                    break;
                }
                if (dgv.Columns[i].Visible)
                {
                    // Unlike the existing-row path, read-only columns are written here; only check
                    // box columns are passed over. Values reach the item through each column's
                    // DataPropertyName.
                    if (dgv.Columns[i].CellType == typeof(DataGridViewCheckBoxCell))
                    {
                        cnt++;
                        continue;
                    }
                    else
                    {
                        if (isWordWrap)
                        {
                            // On a wrap, the property's current text is read back and extended
                            // with the new line.
                            row.SetValueWithProperty(dgv.Columns[i].DataPropertyName, row.GetValueWithProperty(dgv.Columns[i].DataPropertyName).ToString() + "\r\n" + list[cnt]);
                        }
                        else
                        {
                            row.SetValueWithProperty(dgv.Columns[i].DataPropertyName, list[cnt]);
                        }

                        if (dgv.Columns[i].DefaultCellStyle.WrapMode == DataGridViewTriState.True && cnt == (list.Count() - 1))
                        {
                            isWordWrap = true;
                            X = i;
                            break;
                        }
                        else
                        {
                            isWordWrap = false;
                            cnt++;
                        }
                    }
                }
            }
            return row;
        }

        /// <summary>
        /// 하나의 셀에 붙여넣기 할 수 있는 텍스트인지 판별하여 붙여넣기 실시.
        /// </summary>
        private void OneCellPasteAction(string cripboardText)
        {
            bool isAdd = false;
            // isAdd limits new items to one per paste, however many selected cells lie at or past
            // the end of the list.
            foreach (DataGridViewCell cell in tmpSelectedCells)
            {
                if (dgv.GetIgnoreCol(cell.ColumnIndex))
                {
                    continue;
                }
                if (cell.RowIndex >= dl.Count && isAdd == false) // 붙여넣기 행수가 기존 행수 보다 크면
                {
                    isAdd = true;
                    if (canAddRow)
                    {
                        dl.Add(new T());
                    }
                }
                // Ignored columns are skipped. Every other selected cell gets the text, and its
                // row gets 1 in the ILupdate column.
                cell.Value = cripboardText;
                dgv[dgv.ILupdate, cell.RowIndex].Value = 1;
            }
        }

        /// <summary>
        /// 붙여넣기 시작 열 인덱스를 반환.
        /// </summary>
        /// <returns>붙여넣기 시작 열 인덱스</returns>
        private int GetStartX()
        {
            if (dgv.CurrentCell == null) { return 0; }
            if (dgv.CurrentCell.ColumnIndex < 0) { return 0; }
            return dgv.CurrentCell.ColumnIndex;
        }


        /// <summary>
        /// 붙여넣기 시작 행 인덱스를 반환.
        /// </summary>
        /// <returns>붙여넣기 시작 행 인덱스</returns>
        private int GetStartY()
        {
            if (this.dgv.CurrentCell == null) { return 0; }
            if (this.dgv.CurrentCell.RowIndex < 0) { return 0; }
            return this.dgv.CurrentCell.RowIndex;
        }

        /// <summary>
        /// 붙여넣기 선택된 셀이 모두 한 열에 만 있는지 여부를 판별.
        /// </summary>
        /// <returns>한 열만 선택된 여부</returns>
        private bool IsSelectedOnlyOneColumn()
        {
            // Returns true when every selected cell shares one column. It also returns true when
            // nothing is selected, because no cell can differ.
            var colIndex = -1;
            foreach (DataGridViewCell cell in tmpSelectedCells)
            {
                if (colIndex == -1)
                {
                    colIndex = cell.ColumnIndex;
                }
                else
                {
                    if (colIndex != cell.ColumnIndex)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        protected List<string> MakePasteLinesFromCripboard() // 붙여넣기 할 목록을 가져오는 코드.
        {
            // When the constructor finds this result Null(), it returns before reading the start
            // cell or changing the grid.
            return COM.GetLinesFromText(Clipboard.GetText());
        }
        private void OneLinePasteAction()
        {
            var list = pasteLines[0].Split('\t').ToList();
            bool isAdd = false;
            foreach (DataGridViewCell cell in tmpSelectedCells)
            {
                if (dgv.GetIgnoreCol(cell.ColumnIndex))
                {
                    continue;
                }

                if (cell.RowIndex >= dl.Count && isAdd == false) // 붙여넣기 행수가 기존 행수 보다 크면
                {
                    isAdd = true;
                    if (canAddRow)
                    {
                        dl.Add(new T());
                    }
                }

                var cnt = 0;
                // Each selected cell starts its own run of values at its own column. Hidden
                // columns use no value, and check box and read-only columns use one without
                // writing it.
                for (int i = cell.ColumnIndex; i < dgv.ColumnCount; i++)
                {
                    if (list.Count() == cnt)
                    {
                        break;
                    }
                    if (dgv.Columns[i].Visible)
                    {
                        if (dgv.Columns[i].CellType == typeof(DataGridViewCheckBoxCell) || dgv.Columns[i].ReadOnly)
                        {
                            cnt++;
                            continue;
                        }
                        else
                        {
                            dgv[i, cell.RowIndex].Value = list[cnt];
                            cnt++;
                        }
                    }
                }
                dgv[dgv.ILupdate, cell.RowIndex].Value = 1;
            }
        }
        private int GetNextRow(int currentIndex)
        {
            // Returns the next visible row after currentIndex, or Rows.Count when no visible row
            // is left.
            for (int i = currentIndex + 1; i < dgv.Rows.Count; i++)
            {
                if (dgv.Rows[i].Visible)
                {
                    return i;
                }
            }
            return dgv.Rows.Count;
        }
    }
}
