/*
 * A generic grid binds to a SortableBindingList of T items and turns keyboard, mouse, paint and
 * data-error events into edits on that list or on its cells. Paste, fill-down, delete, cut, row
 * insertion and Excel import change values and mark each touched row by setting its GLN.U column
 * to 1. After an edit, CheckInputData runs SaveData and DeleteNullData, then the two
 * caller-supplied delegates, and returns the last positive code they give. Initialize must bind
 * the list through myBS before any data action runs. When filtering is enabled, rows with a filter
 * value of 1 are hidden while painting, and rows flagged TF.Trim get a dotted border.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using System.Drawing;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.Common;
using CommonClass;

namespace NetworkDesignAutomation.CustomControl
{
    /// <summary>
    /// Editable grid for items of type T; new() is required because paste, fill-down, import and
    /// insert all create blank T items themselves.
    /// </summary>
    public class DataGridViewCustom<T> : BsDataGridView where T : BaseItems, new()
    {
        /// <summary>
        /// Combo cell picked by the last click; while it is set, DGV_CellEnter sends F4 to open its
        /// dropdown, and DGV_CellEndEdit detaches that handler again.
        /// </summary>
        private DataGridViewCell currentCombBoxCell = null;
        /// <summary>
        /// Drag helper built in the constructor with a callback to CheckInputData, so a drop runs
        /// the same checks as an edit.
        /// </summary>
        private DataGridViewCustomDrag  dgvDrag;
        /// <summary>
        /// Binding source that Initialize fills; DGV_DataError and DGV_RowPrePaint use it, so it
        /// stays null until Initialize has run.
        /// </summary>
        public BindingSource myBS;
        /// <summary>
        /// Returns the top-left visible cell. Each axis falls back to 0 when nothing on it is
        /// visible. For example, with rows 0–1 hidden and column 0 hidden it returns this[1, 2],
        /// because the indexer takes the column first. The grid needs at least one row and one
        /// column.
        /// </summary>
        public DataGridViewCell FirstCell
        {
            get
            {
                int posX = 0;
                int posY = 0;

                for (int i = 0; i < this.Rows.Count; i++)
                {
                    if (this.Rows[i].Visible)
                    {
                        posY = i;
                        break;
                    }
                }
                for (int i = 0; i < this.ColumnCount; i++)
                {
                    if (this.Columns[i].Visible)
                    {
                        posX = i;
                        break;
                    }
                }

               return this[posX, posY];
            }
        }

        /// <summary>
        /// Grid-specific validation hook; a positive return is an error code, and the default does
        /// nothing and returns 0.
        /// </summary>
        public Func<DataGridView, int> CheckInputDataIndividualAction = (dgv) => 0;
        /// <summary>
        /// Receives the column and row of a cell whose edit just ended, before CheckInputData runs.
        /// </summary>
        public Action<int, int> IndividualActionBeforeCheck = (X, Y) => { return; };
        /// <summary>
        /// Save hook run after validation on every check; a positive return also counts as an
        /// error.
        /// </summary>
        public Func<int> TemporaryDataSaveAction = () => 0;
        /// <summary>
        /// Filtering costs a RowPrePaint handler, so it is attached only when CanUseFilter is true.
        /// </summary>
        public DataGridViewCustom(bool CanUseFilter)
        {
            DataError += DGV_DataError;
            KeyDown += Table_KeyDown; ;
            CellClick += DGV_CellClick;
            CellEndEdit += DGV_CellEndEdit;
            CellMouseClick += DGV_CellMouseClick;
            RowPostPaint += DGV_RowPostPaint;
            if (CanUseFilter)
            {
                RowPrePaint += DGV_RowPrePaint;
            }
            // ｼｽﾃﾑ以外の基本設定
            VirtualMode = true;
            AutoGenerateColumns = false; //列の自動作成を禁止
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells; //列のサイズを全セルのﾃｷｽﾄに合わせる。
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells; //行のサイズを可視セルのﾃｷｽﾄに合わせる。
            ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText; //ｺﾋﾟ-をﾍｯﾀﾞなしで扱う。
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; //列ﾍｯﾀﾞの高さ変更を禁止
            AutoGenerateColumns = false; //列の自動作成を禁止
            AllowUserToDeleteRows = false; //行削除機能を禁止
            MultiSelect = true; //複数範囲選択を可段

            // The drag helper gets CheckInputData as a lambda, so overrides of CheckInputData
            // apply to drops too.
            dgvDrag = new DataGridViewCustomDrag(this,()=> CheckInputData());
        }
        /// <summary>
        /// Sets DataSource to null first, because BindingSource ignores assigning the list it
        /// already holds; this way, passing the same list again still forces a full rebind.
        /// </summary>
        public void Initialize(SortableBindingList<T> list)
        {
            myBS = this.GetBindingSource();
            myBS.DataSource = null;
            myBS.DataSource = list;
        }

        /// <summary>
        /// Inserts one blank item per visible selected row, with a minimum of one, at the current
        /// row. For example, three selected visible rows insert three items.
        /// </summary>
        public int InsertTable()
        {
            Func<int> returnRow = () =>
            {
                int count = 0;
                for (int r = 0; r < this.Rows.Count; r++)
                {
                    if (Rows[r].Visible && Rows[r].Selected)
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    count++;
                }

                return count;
            };

            return InsertTableCommon(returnRow);
        }
        /// <summary>
        /// Runs the grid's own save, prunes deleted and empty items, then returns the individual
        /// check's code. Unlike CheckInputData, it does not call TemporaryDataSaveAction.
        /// </summary>
        public virtual int CheckInputDataWithoutSave()
        {
            this.SaveData();
            DeleteNullData();
            return CheckInputDataIndividualAction(this);
        }
        /// <summary>
        /// Both steps always run. A later positive code replaces an earlier one: check 5 and save 0
        /// give 5, check 5 and save 7 give 7, and both 0 give 0.
        /// </summary>
        public virtual  int CheckInputData()
        {
            int ret = 0;
            int tmpErr = 0;
            tmpErr = CheckInputDataWithoutSave();
            if (tmpErr > 0)
            {
                ret = tmpErr;
            }
            tmpErr = TemporaryDataSaveAction();
            if (tmpErr > 0)
            {
                ret = tmpErr;
            }
            return ret;
        }
        /// <summary>
        /// Only a positive return makes Table_KeyDown run CheckInputData and skip arrow-key
        /// handling. Shift+Ctrl+Delete falls through to return 0, so a confirmed clear is not
        /// followed by a check.
        /// </summary>
        public virtual int TableKeyDownAction(KeyEventArgs e)
        {
            int isErr = 0;
            if (e.Shift && e.Control && e.KeyCode == Keys.Delete) // ｼﾌﾄ+ｺﾝﾄﾛｰﾙ+delete
            {
                if (CEM.Q(CEM.AskClearData) == DialogResult.Yes) 
                {
                    // Clears every item in the bound list, not only the selected rows.
                    this.GetDataList<T>().Clear();
                }
            }
            else if (e.KeyCode == Keys.Delete) // delete
            {
                ActionDelete();
                return CEM.NdNormalEnd;
            }
            else if (e.Control && e.KeyCode == Keys.V) // ｺﾝﾄﾛｰﾙ+V
            {
                ActionPaste(true);
                return CEM.NdNormalEnd;
            }
            else if(e.Control && e.KeyCode == Keys.D) // ｺﾝﾄﾛｰﾙ＋D
            {
                isErr = ActionCtrlD(true);
                if (isErr > 0) 
                {
                    return isErr;
                }
                return CEM.NdNormalEnd;
            }
            return 0;
        }
        /// <summary>
        /// Removes items whose GLN.F value equals TF.Del, and items where every column not excluded
        /// by GetIgnoreCol is null. The index advances only past kept items, so the next item
        /// slides into slot i and is tested in turn. For example, [A marked TF.Del, B blank, C
        /// filled] loses A, then B, and ends with [C].
        /// </summary>
        protected virtual void DeleteNullData()
        {
            SortableBindingList<T> dataList = this.GetDataList<T>();

            if (dataList is null)
            {
                return;
            }

            bool hasData = false;

            int i = 0;
            while (i < dataList.Count)
            {
                // A deletion mark wins over content: such an item is removed even when it still
                // holds values.
                if (dataList[i].GetValueWithProperty(GLN.F).CompInt(TF.Del))
                {
                    dataList.RemoveAt(i);
                    continue;
                }

                hasData = false;
                for (int j = 0; j < Columns.Count; j++)
                {
                    if (this.GetIgnoreCol(j))
                    {
                        continue;
                    }

                    if (!dataList[i].GetValueWithProperty(Columns[j].DataPropertyName).isNull())
                    {
                        hasData = true;
                        break;
                    }
                }
                if (!hasData && i < dataList.Count)
                {
                    dataList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }
        /// <summary>
        /// A key handled with a positive code triggers validation and stops; any other key goes on
        /// to the Ctrl+Up/Down jump logic.
        /// </summary>
        protected virtual void Table_KeyDown(object sender, KeyEventArgs e)
        {
            if ( TableKeyDownAction(e) > 0)
            {
                this.CheckInputData();
                return;
            }

            this.OperationArrowKeys(e);
        }
        /// <summary>
        /// Repairs a cell that could not format or parse its value instead of letting the grid
        /// throw. Events without an exception are ignored, and the stack trace is shown only when
        /// MDB.DebugFlag is set.
        /// </summary>
        public void DGV_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (e.Exception is null)
            {
                return;
            }
            if (MDB.DebugFlag)
            {
                MessageBox.Show(e.Exception.StackTrace);
            }
            try
            {
                // An unknown combo value is added to the cell's Items so that it becomes a valid
                // choice. Integer cells are reset to 0 and all other cells to an empty string.
                if (dgv[e.ColumnIndex, e.RowIndex].GetType() == typeof(DataGridViewComboBoxCell))
                {
                    DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgv[e.ColumnIndex, e.RowIndex];
                    if (!cell.Value.isNull())
                    {
                        cell.Items.Add(cell.Value?.ToString());
                    }
                }
                else if (dgv[e.ColumnIndex, e.RowIndex].ValueType == typeof(int))
                {
                    dgv[e.ColumnIndex, e.RowIndex].Value = 0;
                }
                else
                {
                    dgv[e.ColumnIndex, e.RowIndex].Value = "";
                }
            }
            catch (Exception)
            {
                // If the repair itself throws, myBS is rebound to the list COM.MakeClone returns
                // for the current list, which rebuilds every row.
                SortableBindingList<T> dataList = COM.MakeClone<SortableBindingList<T>>(this.GetDataList<T>());
                myBS.DataSource = null;
                myBS.DataSource = dataList;
            }
        }
        /// <summary>
        /// Attached only by DGV_CellClick for combo cells. Sending F4 opens the dropdown of the
        /// remembered combo cell when it is not already being edited.
        /// </summary>
        private void DGV_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!(currentCombBoxCell is null) && !currentCombBoxCell.IsInEditMode)
            {
                SendKeys.Send("{F4}");
            }
        }
        /// <summary>
        /// Checkbox columns are skipped here because DGV_CellMouseClick already toggles them and
        /// runs the check.
        /// </summary>
        protected virtual void DGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                return;
            }

            // Marks the edited row in its GLN.U column before the hook and the check see it.
            this[this.GetName(GLN.U), e.RowIndex].Value = 1;

            IndividualActionBeforeCheck(e.ColumnIndex, e.RowIndex);
            if (!(currentCombBoxCell is null))
            {
                // Detaches the F4 handler once an edit completes, so entering other cells no
                // longer opens dropdowns. The next combo click reattaches it.
                CellEnter -= DGV_CellEnter;
            }

            // Any positive code from the check is shown to the user through CEM.Msg.
            int ret = CheckInputData();
            
            if (ret > 0)
            {
                CEM.Msg(ret);
            }
        }

        /// <summary>
        /// Clicks on headers have a negative index and are ignored. For checkbox cells the stored
        /// value is toggled by hand: a value equal to 1 becomes 0, and anything else, null
        /// included, becomes 1.
        /// </summary>
        protected virtual void DGV_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            DataGridViewCheckBoxCell chkBoxCell = this[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
            if (!(chkBoxCell is null))
            {
                if (chkBoxCell.Value.Comp(1))
                {
                    chkBoxCell.Value = 0;
                }
                else
                {
                    chkBoxCell.Value = 1;
                }

                // EndEdit commits the toggled value before the check reads the data.
                this.EndEdit();
                CheckInputData();
            }
        }

        /// <summary>
        /// Inserts blank rows for the clipboard contents at the current row, then pastes into them
        /// starting at column 0. The row count mirrors ActionPaste's wrap rule, so clipboard lines
        /// that continue a wrapping column do not each get a row.
        /// </summary>
        internal int ActionInsertWithData()
        {
            int ret = 0;
            // Counts target rows. When a line's last item lands on a visible column with WrapMode
            // True, the line is a continuation: it is not counted, and x keeps that column so the
            // next line starts there. Example with visible A, B (wrap) and C: "a\tb1" ends on B
            // and is not counted, then "b2\tc" starts at B, ends on C, and counts one row.
            Func<int> returnRow = () =>
            {
                List<string> list = MakePasteLinesFromCripboard();
                int insertcnt = 0;
                if (list == null)
                {
                    return insertcnt;
                }
                int x = 0;
                foreach (string line in list)
                {
                    bool isWordWrap = false;
                    List<string> items = line.Split('\t').ToList();
                    int cellCnt = 0;
                    for (int i = x; i < Columns.Count; i++)
                    {
                        if (items.Count == cellCnt)
                        {
                            break;
                        }
                        if (Columns[i].Visible)
                        {
                            if (Columns[i].DefaultCellStyle.WrapMode == DataGridViewTriState.True &&
                                cellCnt + 1 == items.Count)
                            {
                                isWordWrap = true;
                                x = i;
                                break;
                            }
                            else
                            {
                                cellCnt++;
                            }
                        }
                    }
                    if (!isWordWrap)
                    {
                        x = 0;
                        insertcnt++;
                    }
                }

                return insertcnt;
            };

            Func<int, int> tableFunc = (_insertcnt) =>
            {
                return InsertTableCommon(() => _insertcnt);
            };

            // Without a current row there is nowhere to insert, so this fails before the clipboard
            // is read.
            if (CurrentRow == null)
            {
                return CEM.FailAction;
            }

            int currentRowIndex = CurrentRow.Index;

            int action1Result = returnRow();
            ret = tableFunc(action1Result);
            if (ret > 0)
            {
                return ret;
            }

            // The new items were inserted at the old current index, so this cell is the first
            // blank row, and the paste starts there.
            this.CurrentCell = this[0, currentRowIndex];

            ret = ActionPaste(true);

            return ret;

        }
        private void DGV_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Hides rows whose ScH.Filter cell compares equal to 1 as an integer.
            if (this[this.GetName(ScH.Filter), e.RowIndex].Value.CompInt(1))
            {
                // Suspending binding lets the row be hidden even when it is the binding's current
                // position, which a bound grid otherwise refuses. A hidden row is not painted, so
                // FiltedDGV, which the filter boxes call after each change, shows it again.
                myBS.SuspendBinding();
                Rows[e.RowIndex].Visible = false;
                myBS.ResumeBinding();
                return;
            }

            // Any row whose filter value is no longer 1 is made visible again.
            Rows[e.RowIndex].Visible = true;
        }
        /// <summary>
        /// Fill-down for Ctrl+D. Each selected cell outside columns excluded by GetIgnoreCol takes
        /// the value of the nearest visible row above it in the same column. Only the first grid
        /// row holding such a cell is processed, because the outer loop breaks after it. For
        /// example, with rows 3 and 4 selected, row 2 hidden and row 1 holding "x", row 3 gets "x"
        /// and row 4 stays unchanged.
        /// </summary>
        protected virtual int ActionCtrlD(bool canAddRow = true)
        {
            Action<DataGridViewCell> SetOneCellUp = (cell) =>
            {
                int rowIndex = cell.RowIndex;
                int colIndex = cell.ColumnIndex;
                this[colIndex, rowIndex].Value = GetOneCellUpValue(colIndex, rowIndex);
                this[this.GetName(GLN.U), rowIndex].Value = 1;
            };
            
            // For the grid's last row, a new T holding the copied value and GLN.U=1 is built. It
            // is appended to the list only when canAddRow is true.
            Action<DataGridViewCell> SetOneCellNewRow = (cell) =>
            {
                int rowIndex = cell.RowIndex;
                int colIndex = cell.ColumnIndex;
                object copyValue = GetOneCellUpValue(colIndex, rowIndex);
                var dataList = this.GetDataList<T>();
                T data = new T();
                data.SetValueWithProperty(this.GetPropertyName(Columns[colIndex].Name), copyValue);
                data.SetValueWithProperty(GLN.U, 1);
                if (canAddRow)
                {
                    dataList.Add(data);
                }
            };
   

            bool isComp = false;
            bool justOnce = true; // 最終行一回のみ特殊
            DataGridViewCell currentCell = this.CurrentCell;
            var ss = this.SelectedCells;
            // Clears the current cell so that no cell is in edit mode while values are written.
            // The original cell is restored afterwards.
            this.CurrentCell = null;
            foreach (DataGridViewRow row in this.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (ss.Contains(cell))
                    {
                        if (this.GetIgnoreCol(cell.ColumnIndex))
                        {
                            continue;
                        }
                        isComp = true;

                        // 未入力時は一行前を表示しない
                        if (cell.RowIndex <= 0)
                        {
                            // A selected cell in row 0 has nothing above it, so the whole action
                            // fails with CEM.NdFailAction.
                            return CEM.NdFailAction;
                        }

                        // Only the first selected cell on the last row builds a new item; any
                        // others on that row go through SetOneCellUp.
                        if (cell.RowIndex == this.Rows.Count - 1 & justOnce)
                        {
                            SetOneCellNewRow(cell);
                            justOnce = false;
                        }
                        else
                        {
                            SetOneCellUp(cell);
                        }

                    }
                }
                if (isComp)
                {
                    break;
                }
            }
            this.CurrentCell = currentCell;

            return 0;
        }

        /// <summary>
        /// When whole rows are selected, their Flag column is set to 99 and their cells are left as
        /// they are. Otherwise each selected cell is cleared (0 for checkboxes, empty text for the
        /// rest) and its row is marked in GLN.U. Always returns 0.
        /// </summary>
        protected virtual int ActionDelete()
        {
            bool isSelected = false;
            for (int i = 0; i < Rows.Count; i++)
            {
                if (Rows[i].Selected)
                {
                    isSelected = true;
                    this[this.GetName("Flag"), i].Value = 99;
                }
            }

            if (!isSelected)
            {
                foreach (DataGridViewCell cell in this.SelectedCells)
                {
                    this[this.GetName(GLN.U), cell.RowIndex].Value = 1;
                    if (cell.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell))
                    {
                        cell.Value = 0;
                    }
                    else
                    {
                        cell.Value = "";
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Delete from the context menu; it runs the check that the keyboard path gets through
        /// Table_KeyDown.
        /// </summary>
        public int ActionDeleteContextMenuStrip()
        {
            int ret = ActionDelete();
            CheckInputData();

            return ret;
        }

        public virtual void ActionPasteContextMenuStrip()
        {
            this.ActionPaste(true);
            CheckInputData();
        }

        /// <summary>
        /// Cut. The selection is copied first, and a failed copy stops the cut. Whole selected rows
        /// get the value 98 in their Flag column and keep their data. Selected cells without a
        /// whole-row selection are cleared through ActionDelete.
        /// </summary>
        public override void ActionTrim()
        {
     

            if (ActionCopy()> 0)
            {
                return;
            }

            bool hasReserve = false;
            for (int rowIndex = 0; rowIndex < Rows.Count; rowIndex++)
            {
                if (Rows[rowIndex].Selected)
                {
                    this[this.GetName("Flag"), rowIndex].Value = 98;
                    hasReserve = true;
                }
            }
            if (hasReserve)
            {
                return;
            }

            ActionDelete();

        }
        /// <summary>
        /// Copies the selection to the clipboard without header text, as the constructor's
        /// ClipboardCopyMode sets. An empty selection returns CEM.NdFailAction.
        /// </summary>
        public override int ActionCopy()
        {
            if (this.GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                Clipboard.SetDataObject(GetClipboardContent());
            }
            else
            {
                return CEM.NdFailAction;
            }

            return 0;
        }

 

        /// <summary>
        /// Appends one new T for each sheet row from 2 up to the last used row; row 1 is skipped.
        /// Nothing is cleared first, and a missing sheet adds nothing.
        /// </summary>
        public override void Import(XLWorkbook WB, string SheetName)
        {
            IXLWorksheet ws;

            SortableBindingList<T> dataList = this.GetDataList<T>();


            if (WB.TryGetWorksheet(SheetName, out ws))
            {
                // A sheet with no used rows gives 0, so the loop does not run.
                var lastRow = ws.LastRowUsed()?.RowNumber() ?? 0;
                for (int i = 2; i <= lastRow; i++)
                {
                    int weStart = 0;
                    T clone = new T();
                    dataList.Add(clone);
                    for (int j = 0; j < this.Columns.Count; j++)
                    {
                        if (this.GetIgnoreColWithoutReadOnly(j))
                        {
                            continue;
                        }
                        // Sheet columns are read left to right with no gaps, one per grid column
                        // not skipped by GetIgnoreColWithoutReadOnly. The k-th such grid column
                        // takes sheet column k.
                        // Read as text, as Export writes every value: a number typed in Excel is its digits.
                        clone.SetValueWithProperty(Columns[j].DataPropertyName, ws.Cell(i, weStart + 1).GetString());
                        weStart++;
                    }
                }
            }

        }

        /// <summary>
        /// Draws a dotted blue frame around runs of rows whose GLN.F value equals TF.Trim. A top
        /// edge is drawn only when the row above is unmarked, and a bottom edge only when the row
        /// below is unmarked, so consecutive marked rows share one outline.
        /// </summary>
        private void DGV_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (e.RowIndex< 0)
            {
                return;
            }
            if (this[this.GetName(GLN.F), e.RowIndex].Value.Comp(TF.Trim))
            {
                Pen gp = new Pen(Brushes.Blue, 2);
                gp.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                int width = this.RowHeadersVisible ? this.RowHeadersWidth : 0;
                int top = e.RowBounds.Top + 1;
                int bottom = e.RowBounds.Top + e.RowBounds.Height - 1;
                // The right edge ends at the total width of the visible columns, shifted by the
                // horizontal scroll, so the frame follows the scrolled columns.
                int right = width + this.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - this.HorizontalScrollingOffset;

                if (!(e.RowIndex - 1 >= 0 && this[this.GetName(GLN.F), e.RowIndex - 1].Value.Comp(TF.Trim)))
                {
                    e.Graphics.DrawLine(gp, width, top, right, top);
                }
                if (!(e.RowIndex + 1 < this.Rows.Count && this[this.GetName(GLN.F), e.RowIndex + 1].Value.Comp(TF.Trim)))
                {
                    e.Graphics.DrawLine(gp, width, bottom, right, bottom);
                }
                e.Graphics.DrawLine(gp, width, top, width, bottom);
                e.Graphics.DrawLine(gp, right, top, right, bottom);
                gp.Dispose();
            }
        }
        /// <summary>
        /// Chooses a paste mode from the clipboard. Empty text fails. A single line without tabs
        /// fills every selected cell. A single tabbed line over a one-column selection is laid
        /// across each selected row. Anything else is pasted as a block from the current cell:
        /// existing rows are written cell by cell, and rows past RowCount - 2 become new T items.
        /// </summary>
        public virtual int ActionPaste(bool canAddRow = true)
        {
            bool isWordWrap = false;
            int X = 0;
            int Y = 0;
            T clone = default(T);

            SortableBindingList<T> dataList = this.GetDataList<T>();

            // Fills a new item along visible columns from X. Checkbox columns use up an item
            // without writing it. In wrap mode the item is appended to the column after a CRLF.
            // When the line's last item lands on a wrap column, isWordWrap and X stay set for the
            // next line.
            Func<List<string>, T, T> SetOneLine = (list, row) =>
            {
                int cnt = 0;
                for (int i = X; i < this.ColumnCount; i++)
                {
                    if (cnt >= list.Count())
                    {
                        break;
                    }
                    if (Columns[i].Visible)
                    {
                        if (Columns[i].CellType == typeof(DataGridViewCheckBoxCell))
                        {
                            cnt++;
                            continue;
                        }


                        if (isWordWrap)
                        {
                            row.SetValueWithProperty(Columns[i].DataPropertyName, row.GetValueWithProperty(Columns[i].DataPropertyName).ToString() + "\r\n" + list[cnt]);
                        }
                        else
                        {
                            row.SetValueWithProperty(Columns[i].DataPropertyName, list[cnt]);
                        }
                        if (Columns[i].DefaultCellStyle.WrapMode == DataGridViewTriState.True &&
                            cnt == list.Count() - 1)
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

                return row;
            };
            // Same walk as SetOneLine, but it writes into grid row Y and also skips read-only
            // columns, using up their item.
            Action<List<string>> SetOneLine2 = (list) =>
            {
                int cnt = 0;
                for (int i = X; i < this.ColumnCount; i++)
                {
                    if (cnt >= list.Count())
                    {
                        break;
                    }
                    if (Columns[i].Visible)
                    {
                        if (Columns[i].CellType == typeof(DataGridViewCheckBoxCell) ||
                            Columns[i].ReadOnly)
                        {
                            cnt++;
                            continue;
                        }


                        if (isWordWrap)
                        {
                            DataGridViewCell t = this[i, Y];
                            t.Value = t.Value?.ToString() + "\r\n" + list[cnt];
                        }
                        else
                        {
                           this[i, Y].Value = list[cnt];
                        }
                        if (Columns[i].DefaultCellStyle.WrapMode == DataGridViewTriState.True &&
                            cnt == list.Count() - 1)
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

                return;
            };

            List<string> lines = MakePasteLinesFromCripboard();

            if (lines.Null())
            {
                return CEM.NdFailAction;
            }

            // Text without a tab goes to every selected cell, even when the selection spans
            // several columns.
            if (lines.Count == 1 && !lines[0].Contains("\t"))
            {
                OneCellPasteAction(lines[0], canAddRow);
                return 0;
            }
            if (lines.Count == 1 && OneColumnIsSelected())
            {
                OneLinePasteAction(lines[0], canAddRow);
                return 0;
            }

            DataGridViewCell current = this.CurrentCell;
            var dgvCells = this.SelectedCells;
            if (current == null)
            {
                return CEM.FailAction;
            }
            if (canAddRow)
            {
                // ToList forces the lazy Select to run, so every item flagged TF.Trim is switched
                // to TF.Del. DeleteNullData then removes those rows, which completes a cut once
                // the paste lands.
                dataList.Where(c => c.GetValueWithProperty(GLN.F).Comp(TF.Trim)).Select(c => c.SetValueWithProperty(GLN.F, TF.Del)).ToList();
            }
            Point p =GetIniXY(current);
            this.CurrentCell = null;

            X = 0;
            Y = p.Y;
 
            foreach (string line in lines)
            {
                List<string> cellsInLine = line.Split('\t').ToList();

                // A new line starts at the paste column with a fresh item unless the previous line
                // is still wrapping; in that case X and clone carry over.
                if (!isWordWrap)
                {
                    X = p.X;
                    clone = new T();
                }
                // Lines for rows past RowCount - 2 build new items; lines for rows up to that
                // index overwrite the existing row Y.
                if (Y > this.RowCount - 2)
                {
                    clone = SetOneLine(cellsInLine, clone);
                    clone.SetValueWithProperty(GLN.U, 1);
                    // While wrapping, clone is neither added nor is Y advanced. It is added once a
                    // later line ends outside a wrap column, or after the last line.
                    if (isWordWrap)
                    {
                        continue;
                    }
                    if (canAddRow)
                    {
                        dataList.Add(clone);
                    }
                }
                else
                {
                    SetOneLine2(cellsInLine);
                    this[this.GetName(GLN.U), Y].Value = 1;
                    if (isWordWrap)
                    {
                        continue;
                    }
                }
                // Skips hidden rows, so filtered-out rows are neither overwritten nor counted.
                Y = GetNextRow(Y);
            }
            // A paste whose last line ended inside a wrap column leaves clone pending; it is
            // appended here.
            if (isWordWrap && Y > this.RowCount - 2 && canAddRow)
            {
                dataList.Add(clone);
            }
            this.CurrentCell = current;


            return 0;
        }

        /// <summary>
        /// Returns the next visible row after currentIndex. With no visible row left it returns
        /// Rows.Count, which is past RowCount - 2, so any remaining lines become new items.
        /// Example: from row 4 with rows 5 and 6 hidden, it returns 7.
        /// </summary>
        private int GetNextRow(int currentIndex)
        {
            for (int i = currentIndex + 1; i < this.Rows.Count; i++)
            {
                if (this.Rows[i].Visible)
                {
                    return i;
                }
            }
            return this.Rows.Count;
        }
        /// <summary>
        /// Lays the tab-split items to the right of each selected cell. Checkbox and read-only
        /// columns use up an item without being written. If any selected cell lies past RowCount -
        /// 2, a single new T is added once when canAddRow is true.
        /// </summary>
        private void OneLinePasteAction(string line, bool canAddRow)
        {
            List<string> items = line.Split('\t').ToList();
            bool justOne = false;
            var cells = this.SelectedCells;
            DataGridViewCell currentCell = this.CurrentCell;
            this.CurrentCell = null;
            SortableBindingList<T> data = this.GetDataList<T>();
            foreach (DataGridViewCell cell in cells)
            {
                if (this.GetIgnoreCol(cell.ColumnIndex))
                {
                    continue;
                }
                if (cell.RowIndex > this.RowCount - 2 && !justOne)
                {
                    justOne = true;
                    if (canAddRow)
                    {
                        data.Add(new T());
                    }
                }
                int itemsCnt = 0;
                for (int j = cell.ColumnIndex; j < this.ColumnCount; j++)
                {
                    if (items.Count == itemsCnt)
                    {
                        break;
                    }
                    if (this.Columns[j].Visible)
                    {
                        if (this.Columns[j].CellType == typeof(DataGridViewCheckBoxCell) ||
                            this.Columns[j].ReadOnly)
                        {
                            itemsCnt++;
                            continue;
                        }
                        this[j, cell.RowIndex].Value = items[itemsCnt];
                        itemsCnt++;
                    }
                }
                this[this.GetName(GLN.U), cell.RowIndex].Value = 1;
            }
            this.CurrentCell = currentCell;

        }
        /// <summary>
        /// Returns true when every selected cell shares one column, and also when nothing is
        /// selected. firstRowIndex holds a column index.
        /// </summary>
        private bool OneColumnIsSelected()
        {
            int firstRowIndex = -1;

            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (firstRowIndex == -1)
                {
                    firstRowIndex = cell.ColumnIndex;
                }
                else if (firstRowIndex != cell.ColumnIndex)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns null for empty clipboard text. It turns CRLF and lone CR into LF and drops
        /// trailing line breaks so they do not produce empty last lines. For example,
        /// "a\tb\r\nc\r\n" becomes ["a\tb", "c"], while an inner blank line stays as "".
        /// </summary>
        protected List<string> MakePasteLinesFromCripboard()
        {
            string lineData = Clipboard.GetText();


            if (string.IsNullOrEmpty(lineData))
            {
                return null;
            }

            lineData = lineData.Replace("\r\n", "\n");
            lineData = lineData.Replace('\r', '\n');
            lineData = lineData.TrimEnd('\n');
            return lineData.Split('\n').ToList();
        }
        /// <summary>
        /// Windows raises CellClick for a column header (row -1), which sorts; Mono raises it only
        /// for cells, so there the header click is passed on to the same handler.
        /// </summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (WIN.IsMono) DGV_CellClick(this, new DataGridViewCellEventArgs(e.ColumnIndex, -1));
        }

        /// <summary>
        /// A column header click sorts. Row-header and corner clicks are ignored.
        /// </summary>
        private void DGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 && e.ColumnIndex >= 0)
            {
                SortWithProgram(e.ColumnIndex);
                return;
            }

            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            //ﾌｫｰｶｽ時に開かないので、コンボの場合だけは、イベント追加でF4で開くようにする
            if (this.CurrentCell.GetType() == typeof(DataGridViewComboBoxCell))
            {
                // Removing before adding keeps DGV_CellEnter attached only once, however many
                // combo clicks occur.
                this.CellEnter -= DGV_CellEnter;
                this.CellEnter += DGV_CellEnter;
                currentCombBoxCell = this.CurrentCell;
                if (!currentCombBoxCell.IsInEditMode)
                {
                    SendKeys.Send("{F4}");
                }
            }
        }

        /// <summary>
        /// Ctrl+Up/Down jump within the current column, like a spreadsheet. From an empty cell the
        /// jump goes to the next non-empty cell. From a filled cell it goes to the last filled cell
        /// before a gap, or to the gap itself when the gap is the next row. With Shift held, the
        /// span is also selected. When no target is found the key is left unhandled.
        /// </summary>
        protected void OperationArrowKeys(KeyEventArgs e)
        {
            bool isSearchBlankLine;
            DataGridViewCell basecell = CurrentCell;

            if (basecell == null || basecell.ColumnIndex < 0)
            {
                return;
            }

            
            if (CurrentCell.Value.isNull())
            {
                isSearchBlankLine = true;
            }
            else
            {
                isSearchBlankLine = false;
            }

            // The start row is clamped to 0, so the search loops never begin below row 0.
            int startIndex = CurrentCell.RowIndex < 0 ? 0 : CurrentCell.RowIndex;
            if (e.Control && e.KeyCode == Keys.Down)
            {
                for (int rowIndex = startIndex + 1; rowIndex < this.Rows.Count; rowIndex++)
                {
                    if (SetCurrentCellForKeyDownEvent(rowIndex, basecell.ColumnIndex, !isSearchBlankLine, true, startIndex))
                    {
                        if (e.Shift)
                        {
                            SetSelectedCell(startIndex, this.CurrentCell.RowIndex, basecell.ColumnIndex);
                        }

                        // Suppressing the key press stops the grid from also moving one row with
                        // the arrow.
                        e.SuppressKeyPress = true;
                        return;
                    }
                }
            }
            else if (e.Control && e.KeyCode == Keys.Up)
            {
                for (int rowIndex = startIndex - 1; 0 <= rowIndex; rowIndex--)
                {
                    if (SetCurrentCellForKeyDownEvent(rowIndex, basecell.ColumnIndex, !isSearchBlankLine, false, startIndex))
                    {
                        if ( e.Shift)
                        {
                            SetSelectedCell(startIndex, this.CurrentCell.RowIndex, basecell.ColumnIndex);
                        }

                        e.SuppressKeyPress = true;
                        break;

                    }
                }
            }
        }

        /// <summary>
        /// Selects the inclusive run of cells between the two rows in one column, in either
        /// direction. Existing selections are not cleared.
        /// </summary>
        private void SetSelectedCell(int startRowIndex,int CurrentrowIndex, int colIndex)
        {
            if (startRowIndex < CurrentrowIndex)
            {
                for (int i = startRowIndex; i <= CurrentrowIndex; i++)
                {
                    this[colIndex, i].Selected = true;
                }
            }
            else
            {
                for (int i = CurrentrowIndex; i <= startRowIndex; i++)
                {
                    this[colIndex, i].Selected = true;
                }
            }

        }

        /// <summary>
        /// Example with rows 0–4 holding "a", "b", "c", "", "" and a start at row 0: searchWhite is
        /// true, rows 1 and 2 are filled, and row 3 is null, so the current cell lands on row 2.
        /// Starting at row 2 instead, row 3 is adjacent and becomes the target.
        /// </summary>
        private bool SetCurrentCellForKeyDownEvent(int rowIndex, int colIndex, bool searchWhite, bool down, int startRowIndex)
        {
            if (searchWhite && this[colIndex, rowIndex].Value.isNull())
            {
                if (down)
                {
                    if (startRowIndex == rowIndex - 1)
                    {
                        this.CurrentCell = this[colIndex, rowIndex];
                    }
                    else
                    {
                        this.CurrentCell = this[colIndex, rowIndex - 1];
                    }
                }
                else
                {
                    if (startRowIndex == rowIndex + 1)
                    {
                        this.CurrentCell = this[colIndex, rowIndex];
                    }
                    else
                    {
                        this.CurrentCell = this[colIndex, rowIndex + 1];
                    }
                }
                return true;
            }
            else if (!searchWhite && !this[colIndex, rowIndex].Value.isNull())
            {
                this.CurrentCell = this[colIndex, rowIndex];
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only Programmatic columns sort. A column showing None or Ascending is sorted with
        /// COM.GetSort(a, b) and shows Descending; the next click swaps the arguments and shows
        /// Ascending. The bound list itself is reordered.
        /// </summary>
        protected virtual void SortWithProgram(int colIndex)
        {
            DataGridViewColumn col = Columns[colIndex];
            SortableBindingList<T> dataList = this.GetDataList<T>();
            if (col.SortMode == DataGridViewColumnSortMode.Programmatic)
            {
                if (col.HeaderCell.SortGlyphDirection == SortOrder.None ||
                    col.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                {
                    dataList.Sort((a, b) => COM.GetSort(a, b, col.DataPropertyName));
                    col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                else
                {
                    dataList.Sort((a, b) => COM.GetSort(b, a, col.DataPropertyName));
                    col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
            }
        }
        /// <summary>
        /// Gives the paste origin as X = column and Y = row, with negative indexes and a null cell
        /// both clamped to 0.
        /// </summary>
        private Point GetIniXY(DataGridViewCell tmpCurrent)
        {
            if (tmpCurrent == null)
            {
                return new Point()
                {
                    X = 0,
                    Y = 0,
                };
            }
            int y = tmpCurrent.RowIndex;
            int x = tmpCurrent.ColumnIndex;

            //選択されていないときは(0 , 0) にする
            if (x < 0)
            {
                x = 0;
            }
            if (y < 0)
            {
                y = 0;
            }
            return new Point(x, y);
        }

        /// <summary>
        /// Writes the same text into every selected cell not excluded by GetIgnoreCol, and marks
        /// each row in GLN.U. A selection past RowCount - 2 adds a single new T once when canAddRow
        /// is true.
        /// </summary>
        private void OneCellPasteAction(string cripboardText, bool canAddRow)
        {
            var cells = this.SelectedCells;
            DataGridViewCell currentCell = this.CurrentCell;
            this.CurrentCell = null;
            SortableBindingList<T> dataList = this.GetDataList<T>();
            bool justOneDeleteFlag = false;
            foreach (DataGridViewCell cell in cells)
            {
                if (this.GetIgnoreCol(cell.ColumnIndex))
                {
                    continue;
                }
                if (cell.RowIndex > this.RowCount - 2 && !justOneDeleteFlag)
                {
                    justOneDeleteFlag = true;
                    if (canAddRow)
                    {
                        dataList.Add(new T());
                    }
                }
                cell.Value = cripboardText;
                this[this.GetName(GLN.U), cell.RowIndex].Value = 1;
            }

            this.CurrentCell = currentCell;
 
        }

        /// <summary>
        /// Inserts blank items carrying GLN.U=1 at the current row index, which pushes that row
        /// down. For example, from row 2 with a count of 3, the new items occupy rows 2–4 and the
        /// old row 2 becomes row 5. A current row outside the list fails. Both delegates then run,
        /// and their codes are ignored.
        /// </summary>
        private int InsertTableCommon(Func<int> GetInsertCnt)
        {
            if (CurrentRow == null)
            {
                return CEM.FailAction;
            }

            int checkRow = CurrentRow.Index;

            SortableBindingList<T> dataList = this.GetDataList<T>();
            if (checkRow < 0 || dataList.Count <= checkRow)
            {
                return CEM.FailAction;
            }

            int count = GetInsertCnt();
            for (int r = 0; r < count; r++)
            {
                T clone = new T();
                clone.SetValueWithProperty(GLN.U, 1);
                dataList.Insert(checkRow, clone);
            }
            CheckInputDataIndividualAction(this);
            TemporaryDataSaveAction();
            return 0;
        }

        /// <summary>
        /// Returns the nearest visible value above as text, or "" when there is none, so fill-down
        /// always writes strings.
        /// </summary>
        private object GetOneCellUpValue(int x, int y)
        {
            int upLine = y - 1;
            while (upLine >= 0)
            {
                if (Rows[upLine].Visible)
                {
                    return this[x, upLine].Value?.ToString() ?? "";
                }
                upLine--;
            }
            return "";
        }

        /// <summary>
        /// Rebinds to the list that GetDataList currently returns.
        /// </summary>
        public override void Initialize()
        {
            SortableBindingList<T> dataList = this.GetDataList<T>();
            this.Initialize(dataList);
        }

        public override bool CheckIsNotChangedData(DBmanual currentDB)
        {
            return true;
        }

        public override bool CheckIsNotChangedData(UI.DBnetData currentDB)
        {
            return true;
        }

        protected override void SetIL() { }

        /// <summary>
        /// Parameterless entry point; always allows new rows.
        /// </summary>
        public override void ActionPaste()
        {
            ActionPaste(true);
        }

        /// <summary>
        /// Fill-down without the key path, so it runs the check itself.
        /// </summary>
        public override void ActionUpCopyPaste()
        {
            ActionCtrlD();
            CheckInputData();
        }

        /// <summary>
        /// Removes items whose Flag is 1–19 unless their Filter is 2. For example, Flag 5 is
        /// removed, while Flag 20 or Filter 2 is kept.
        /// </summary>
        public override void DeleteErrData()
        {
            this.GetDataList().RemoveAll(c => c.Filter != 2 && 0 < c.Flag && c.Flag < 20);
            CheckInputData();
        }

        public override void Export(XLWorkbook wb, string sheetName, bool hasData)
        {
            DataGridViewExtentions.Export(this, wb, sheetName, hasData);
        }

        /// <summary>
        /// Appends sheet rows exactly as Import does, without comparing them to existing items.
        /// </summary>
        public override void ImportDiff(XLWorkbook wb, string tabName)
        {
            Import(wb, tabName);
        }
    }

}
