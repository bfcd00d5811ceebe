using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using CommonClass;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.CustomControl
{
    /// <summary>
    /// Abstract base grid in virtual mode, bound through a BindingSource to a SortableBindingList
    /// of T. Each row's flag, filter and update columns drive colouring, hiding and removal.
    /// </summary>
    public abstract class CcDataGridView<T> : BsDataGridView
        where T : BaseItems, new()
    {
        /// <summary>
        /// 0 means fully empty rows are deleted on every check. A positive value keeps exactly that
        /// many vacant rows through AddVacantRow instead.
        /// </summary>
        protected int MAX_VACANT_CNT = 0;
        protected BindingSource myBS;
        protected bool IsStoppingFilter;
        protected ContextMenuStrip myContextMenu;
        private bool hasMenu;
        protected bool isDisableInsertRow = false;

        public bool HasUserCol => this.GetIndex(BaseItems.DpU1) != -1;

        public DataGridViewCell FirstValidCell
        {
            get
            {
                return GetFirstValidCell();
            }
        }

        /// <summary>
        /// Stays true until the first Initialize completes, so no cell validation runs while the
        /// grid is being filled.
        /// </summary>
        private bool IsLoading = true;
        public bool CanAddRow { get; set; }

        /// <summary>
        /// These are replaced by the owner; the defaults report no error (0) and do nothing.
        /// </summary>
        public Func<int> CheckInputDataIndividual = () => 0;
        public Func<DataGridViewCellValidatingEventArgs, int> CheckDataIsValid = (e) => 0;
        public Action SetStack = () => { };

        public CcDataGridView(bool CanUseFilter)
        {
            this.CanUseFilter = CanUseFilter;
            //EventHandler
            this.DataError += DGV_DataError;
            this.KeyDown += Table_KeyDown;
            this.CellClick += DGV_CellClick;
            this.CellEndEdit += DGV_CellEndEdit;
            this.RowPostPaint += DGV_RowPostPaint;
            this.CellValidating += DGV_CellValidating;
            this.CellFormatting += DGV_CellFormatting;
            // Row filtering is hooked up only when the grid is created with filtering enabled.
            if (CanUseFilter) this.RowPrePaint += DGV_RowPrePaint;
            this.CellPainting += DGV_CellPainting;
            this.SizeChanged += DGV_SizeChanged;
            this.MouseLeave += CcDataGridView_MouseLeave;

            //setup  DataGridView
            this.VirtualMode = true;
            this.AutoGenerateColumns = false; //if True,column will Set AutoMatically;if false Set Manually
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.AllowUserToDeleteRows = false;
            this.MultiSelect = true;
            this.CanAddRow = this.AllowUserToAddRows;
            // After a drag-and-drop, the data is checked again.
            new DataGridViewCustomDrag(this, () => {
                CheckInputData();
            });
            this.DoubleBuffered = true;
            this.RowsDefaultCellStyle = SVM.myCellStype;
            SetupContextMenu();
        }

        public void Initialize(SortableBindingList<T> list, bool hasMenu = true, bool canFilter = true, bool CanFocus = true)
        {
            Check.Null(list);
            SetIL();
            this.hasMenu = hasMenu;
            // Mono sizes rows without the cell padding and draws no text in a row too low for a line
            // plus the padding; on Windows rows are sized to their text, so this changes nothing there.
            this.RowTemplate.Height = Math.Max(this.RowTemplate.Height, this.Font.Height + SVM.myCellStype.Padding.Vertical + 6);
            this.SuspendLayout();

            int colIndex = 0, rowIndex = 0;
            if (this.ColumnHeadersHeightSizeMode != DataGridViewColumnHeadersHeightSizeMode.AutoSize)
                this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // The position is remembered only when both indices are above 0, so a current cell in
            // row 0 or column 0 is not restored.
            if (this.CurrentCell != null && this.CurrentCell.ColumnIndex > 0 && this.CurrentCell.RowIndex > 0)
            {
                colIndex = this.CurrentCell.ColumnIndex; rowIndex = this.CurrentCell.RowIndex;
            }
            myBS = this.GetBindingSource();
            // Mono rebuilds the rows for a new list before it moves the binding position into it,
            // and fails on a position past the new list's end, so the position moves in first.
            if (myBS.Position >= list.Count) myBS.Position = list.Count - 1;
            myBS.DataSource = list;

            // Pending delete and cut marks are cleared before every item is marked as updated.
            ClearFlag(list);
            list.ForEach(c => c.Update = 1);

            if (colIndex > 0 && rowIndex > 0 && this.Columns.Count > colIndex && this.Rows.Count > rowIndex)
            {
                this.CurrentCell = this[colIndex, rowIndex];
            }

            CheckInputData();
            if (canFilter) this.FiltedDGV();
            AutoResizeWidth();
            this.ResumeLayout();
            if (CanFocus) this.Focus();
            IsLoading = false;
        }

        /// <summary>
        /// Mono raises this when an item added to the list moves the current cell onto the new-row
        /// line before the grid shows that item; adding a further item there fails. Only a new-row
        /// line past every listed item is a row the user added. Mono also raises it when the current
        /// cell moves onto the new-row line; its base then cancels the item still pending from the
        /// last new-row line (the row just typed), so that item is committed first.
        /// </summary>
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            if (myBS != null && myBS.Count >= RowCount) return;
            if (CurrentCellAddress.Y == NewRowIndex) myBS?.EndEdit();
            int col = CurrentCellAddress.X;
            base.OnUserAddedRow(e);
            // On an empty grid Mono's base moves the cursor to the first column; it goes back.
            if (CurrentCell != null && col >= 0 && CurrentCellAddress.X != col) CurrentCell = this[col, CurrentCellAddress.Y];
        }

        /// <summary>
        /// Counts the current-cell moves under way, during which DeleteNullData keeps Mono's
        /// new-row item (the row being moved to may be that item).
        /// </summary>
        private int cellMoves;
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            cellMoves++;
            try { return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick && !rightPress); }
            finally { cellMoves--; }
        }

        /// <summary>
        /// A right click opens the context menu and starts no edit, as on Windows; Mono starts an edit
        /// of a right-clicked current cell, which an Insert from the menu then ends on the row
        /// inserted in its place. So a right click is passed on as no click into the cell.
        /// </summary>
        private bool rightPress;
        protected override void OnMouseDown(MouseEventArgs e)
        {
            rightPress = e.Button == MouseButtons.Right;
            try { base.OnMouseDown(e); }
            finally { rightPress = false; }
        }

        /// <summary>
        /// Mono's new-row item (see OnUserAddedRow), left blank, is swept once the grid loses the
        /// focus.
        /// </summary>
        private bool sweepNewRow;
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (myBS == null || NewRowIndex < 0 || NewRowIndex >= myBS.Count || cellMoves > 0 || IsCurrentCellInEditMode) return;
            sweepNewRow = true;
            DeleteNullData();
            sweepNewRow = false;
        }

        /// <summary>
        /// Under Mono the new-row line is a listed item; while the cursor is on it or moving, it
        /// stays for the user to type in (OnLeave sweeps it). The empty-row sweeps skip it. While
        /// the cursor moves, Mono keeps every row: it takes the row it moves to before the edit ends,
        /// and rows rebuilt by a sweep in between leave it on a row no longer shown.
        /// </summary>
        protected bool IsKeptNewRow(int index) => (index == NewRowIndex || cellMoves > 0 && WIN.IsMono) && !sweepNewRow && (cellMoves > 0 || CurrentCellAddress.Y == NewRowIndex);

        /// <summary>
        /// Esc in a cell of the new-row line drops the typed row (CancelEdit). When no other row is
        /// left, Mono's CancelEdit loses its current cell with the dropped row and fails before it puts
        /// the cursor back onto the new-row line; the cursor is put back here. Mono's CancelEdit also
        /// leaves the focus with the editing box it removes; the grid takes it back. When the line's
        /// item was already listed (the cursor came back to it after a Tab or Enter), Mono's CancelEdit
        /// keeps it as a blank row and adds another new-row item below; both are swept and the cursor
        /// goes back onto the new-row line.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            int col = CurrentCellAddress.X, rows = RowCount;
            try { return base.ProcessDataGridViewKey(e); }
            catch (NullReferenceException) when (e.KeyCode == Keys.Escape && CurrentCell == null && RowCount == 1) { CurrentCell = this[col, NewRowIndex]; return true; }
            finally
            {
                if (e.KeyCode == Keys.Escape && !ContainsFocus) Focus();
                if (e.KeyCode == Keys.Escape && RowCount > rows) { sweepNewRow = true; DeleteNullData(); sweepNewRow = false; CurrentCell = this[col, NewRowIndex]; }
            }
        }

        /// <summary>
        /// The grid's context menu opening under the pointer makes it leave the grid; that leave is
        /// not passed on while the menu is shown (the environment list's panel closes on it, and
        /// opening the panel again sweeps the row the menu's Insert has just added). Nor is Mono's
        /// leave for the pointer still over the grid, on its editing box (shown when typing starts)
        /// or scroll bars, which the grid on Windows does not pass on.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (myContextMenu.Visible || WIN.IsMono && ClientRectangle.Contains(PointToClient(MousePosition))) return;
            base.OnMouseLeave(e);
        }

        #region public
        /// <summary>
        /// コピー実施
        /// </summary>
        /// <returns>コピー成否</returns>
        public override int ActionCopy()
        {
            if (this.GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                // GetClipboardContent returns null when there is nothing to copy; the failure code
                // lets ActionTrim stop before clearing anything.
                if (this.GetClipboardContent() == null) 
                    return CEM.NdFailAction;

                Clipboard.SetDataObject(this.GetClipboardContent());
            }
            else
            {
                return CEM.NdFailAction;
            }
            return 0;
        }

        /// <summary>
        /// ペースト実施
        /// </summary>
        public override void ActionPaste()
        {
            _ = new FcCcDGVPaste<T>(this);
            CheckInputData();
        }

        /// <summary>
        /// 導出
        /// </summary>
        /// <param name="wb">導出ブック</param>
        /// <param name="sheetName">導出シート名</param>
        public override void Export(XLWorkbook wb, string sheetName, bool hasData)
        {
            Check.Null(wb);
            this.SaveData();
            var list = this.GetDataList<T>();
            var ws = wb.Worksheets.Add(sheetName);
            int col = 1;
            for (int i = 0; i < this.ColumnCount; i++)
            {
                if (this.GetIgnoreColWithoutReadOnly(i))
                {
                    continue;
                }
                ws.Cell(1, col).Value = this.Columns[i].HeaderText;
                var property = this.Columns[i].DataPropertyName;
                if (hasData)
                {
                    int row = 2;
                    // Rows with Filter 2 are not exported, so the exported rows match the grid's
                    // visible numbering.
                    foreach (var c in list.Where(c => c.Filter != 2))
                    {
                        ws.Cell(row, col).SetValue(c.GetValueWithProperty(property).ValStr());
                        row++;
                    }
                }
                col++;
            }

            // col counts exported columns plus one, so styling is applied only when at least two
            // columns were written. The border range always runs to row 5000, whatever the row
            // count.
            if (col > 2)
            {
                ws.Range(ws.Cell(1, 1), ws.Cell(5000, col - 1)).Style.Border.SetTopBorder(XLBorderStyleValues.Thin)
                    .Border.SetBottomBorder(XLBorderStyleValues.Thin)
                .Border.SetLeftBorder(XLBorderStyleValues.Thin)
                .Border.SetRightBorder(XLBorderStyleValues.Thin);
                ws.Range(ws.Cell(1, 1), ws.Cell(1, col - 1)).Style.Fill.BackgroundColor = XLColor.FromArgb(15, 36, 62);
                ws.Range(ws.Cell(1, 1), ws.Cell(1, col - 1)).Style.Font.FontColor = XLColor.White;
            }

            ws.ColumnsUsed().AdjustToContents();
        }

        /// <summary>
        /// Importメソッド(上書き)
        /// </summary>
        /// <param name="WB">IMPシート</param>
        /// <param name="SheetName">IMPシート名</param>
        public override void Import(XLWorkbook WB, string SheetName)
        {
            Check.Null(WB);
            if (WB.TryGetWorksheet(SheetName, out IXLWorksheet ws))
            {
                Initialize();
                var list = this.GetDataList<T>();
                // Row 1 is read as the header. Data columns are taken by position: the nth grid
                // column that is not ignored reads sheet column n, so the sheet's column order
                // must match the one Export writes.
                int MAX_ROW = ws.LastRowUsed()?.RowNumber() ?? 0;
                for (int row = 2; row <= MAX_ROW; row++)
                {
                    // A blank row inside the used range (a line left empty) adds no item.
                    if (ws.Row(row).IsEmpty()) continue;
                    int cNum = 0;
                    T item = new T();
                    list.Add(item);
                    for (int i = 0; i < this.Columns.Count; i++)
                    {
                        if (this.GetIgnoreColWithoutReadOnly(i))
                        {
                            continue;
                        }
                        // Read as text, as Export writes every value: a number typed in Excel is its digits.
                        item.SetValueWithProperty(this.Columns[i].DataPropertyName, ws.Cell(row, cNum + 1).GetString());
                        cNum++;
                    }
                }
            }
        }

        /// <summary>
        /// Importメソッド(差分更新)
        /// </summary>
        /// <param name="WB">IMPシート</param>
        /// <param name="SheetName">IMPシート名</param>
        public override void ImportDiff(XLWorkbook WB, string SheetName)
        {
            Import(WB, SheetName);
            CheckInputData();
            var list = this.GetDataList<T>();
            if (list.Null()) return;
            // Flags are recomputed after each removal, so every pass sees flags that reflect the
            // rows removed so far. Rows with Filter 2 are never removed. The loop ends because
            // each pass removes one row.
            while (list.Any(c => c.Filter != 2 && 0 < c.Flag && c.Flag <= TF.Critical))
            {
                var t = list.FirstOrDefault(c => c.Filter != 2 && 0 < c.Flag && c.Flag <= TF.Critical);
                list.Remove(t);
                CheckInputData();
            }
        }

        /// <summary>
        /// コピー＆ペースト実施
        /// </summary>
        public override void ActionUpCopyPaste()
        {
            ActionCtrlD(CanAddRow);
            CheckInputData();
        }

        /// <summary>
        /// 確認NG以上行を削除
        /// </summary>
        public override void DeleteErrData()
        {
            var list = this.GetDataList<T>();
            // Removes one visible row flagged 1 to 19, taking the last such row, rechecks the
            // data, then recurses. The recursion depth equals the number of rows removed.
            if (list.Any(c => c.Filter != 2 && 0 < c.Flag && c.Flag < 20))
            {
                var t = list.LastOrDefault(c => c.Filter != 2 && 0 < c.Flag && c.Flag < 20);
                list.Remove(t);
                CheckInputData();
                DeleteErrData();
            }
        }

        #endregion public

        #region event

        /// <summary>
        /// 行のフィルター
        /// </summary>
        private void DGV_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Sorting and bulk removal set this flag so rows are not hidden or shown while the
            // list is being reordered; the filter is reapplied afterwards.
            if (IsStoppingFilter) return;

            // Rows whose filter value parses above zero are hidden; a value that does not parse
            // counts as -1 and the row stays visible (HideRow tells how the row at the binding
            // source's current position is hidden).
            // A painted row is already visible, so it is set visible only if it is not: under Mono
            // every set of Visible repaints the grid, and setting it on each paint never ends.
            if (this[ILfilter, e.RowIndex].ValStr().ParseEx(-1) > 0)
            {
                this.HideRow(myBS, e.RowIndex);
            }
            else if (!this.Rows[e.RowIndex].Visible) this.Rows[e.RowIndex].Visible = true;
        }

        /// <summary>
        /// セル値チェック
        /// </summary>
        private void DGV_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (IsLoading) return;
            // A positive result is a message code: the message is shown and the edit is cancelled.
            // Checks are skipped until the first Initialize has finished.
            int eMsg = CheckDataIsValid(e);
            if (eMsg > 0)
            {
                CEM.Msg(eMsg);
                // On the new-row line Mono's CancelEdit cancels the row's pending item and, when no
                // other row is left, fails on the current cell it has just lost; there the entry is
                // cleared from the editor and the validation cancelled instead.
                if (e.RowIndex == NewRowIndex && WIN.IsMono) { EditingControl.Text = ""; e.Cancel = true; }
                else this.CancelEdit();
            }
        }

        /// <summary>
        /// 列幅の変更
        /// </summary>
        private void DGV_SizeChanged(object sender, EventArgs e)
        {
            AutoResizeWidth();
        }

        /// <summary>
        /// マウスポインターをデフォルトに変更
        /// </summary>
        private void CcDataGridView_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// DGVのエラーを無視する
        /// </summary>
        public void DGV_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e == null || e.Exception == null) throw new ArgumentNullException();
            // WIN.CellErrored guards against re-entry: if DataError fires again while the first
            // call is still being handled, the nested call only clears the flag and returns.
            if (WIN.CellErrored)
            {
                WIN.CellErrored = false;
                return;
            }
            WIN.CellErrored = true;
            try
            {
                if (this.Rows.Count <= e.RowIndex || e.ColumnIndex < 0 || this[e.ColumnIndex, e.RowIndex] == null)
                {
                    return;
                }
                // A combo cell whose value is not among its Items raises DataError, so the current
                // value is added to Items to let the cell display it.
                if (this[e.ColumnIndex, e.RowIndex].GetType() == typeof(DataGridViewComboBoxCell))
                {
                    var combCell = (DataGridViewComboBoxCell)this[e.ColumnIndex, e.RowIndex];
                    if (!combCell.Value.isNull())
                    {
                        combCell.Items.Add(combCell.Value?.ToString());
                    }
                }
            }
            catch (Exception er)
            {
                // On failure the grid is rebound, through a null DataSource, to the list returned
                // by COM.MakeClone, so the binding is rebuilt from scratch; the stack trace is
                // shown only in debug mode.
                var tmpList = COM.MakeClone(this.GetDataList<T>());
                myBS = this.GetBindingSource();
                myBS.DataSource = null;
                myBS.DataSource = tmpList;
                if (MDB.DebugFlag) MessageBox.Show(er.StackTrace);
            }
            WIN.CellErrored = false;
        }

        /// <summary>
        /// クリックしたらイベントが発生、hintの初期化
        /// </summary>
        /// <param name="e">DataGridViewCellEventArgsクラスのインスタンス</param>
        protected virtual void DGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException();
            // A click on a column header (row -1) sorts by that column.
            if (e.RowIndex < 0 && e.ColumnIndex >= 0)
            {
                SortWithProgram(e.ColumnIndex);
            }
            else if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (this.CurrentCell.GetType() == typeof(DataGridViewComboBoxCell))
                {
                    // F4 opens the combo drop-down on the first click instead of requiring a
                    // second click.
                    if (!this.CurrentCell.IsInEditMode)
                        SendKeys.Send("{F4}");
                }
                else if (this.CurrentCell is DataGridViewCheckBoxCell)
                {
                    var chkbCell = this[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
                    this[ILupdate, e.RowIndex].Value = 1;
                    // The checkbox value is toggled between 0 and 1 by hand and the row is marked
                    // as updated.
                    if (chkbCell.Value.Comp(1))
                    {
                        chkbCell.Value = 0;
                    }
                    else
                    {
                        chkbCell.Value = 1;
                    }

                    CheckInputData();
                }
            }
        }

        /// <summary>
        /// Check boxes here hold 0/1 and DGV_CellClick toggles them. Mono's check box cell knows only
        /// bool values (its formatted value stays the int): it draws 1 unticked, and its own edit
        /// commits a bool into the int property, which fails and keeps the cell in edit mode. Under
        /// Mono that edit is not started and the box is drawn from the value.
        /// </summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            if (this[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell && !(this[e.ColumnIndex, e.RowIndex].FormattedValue is bool)) e.Cancel = true;
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.ColumnIndex < 0 || e.RowIndex < 0 || !(this[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell) || e.FormattedValue is bool) return;
            e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
            CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2),
                e.Value.CompInt(1) ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
            e.Handled = true;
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
        /// 編集一にわったら、更新フラグの設定
        /// </summary>
        /// <param name="e">DataGridViewCellEventArgsクラスのインスタンス</param>
        protected virtual void DGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException();
            // Checkbox columns are skipped here because the click handler already sets the update
            // mark and rechecks.
            if (this.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                return;
            }

            this[this.GetName(GLN.U), e.RowIndex].Value = 1;
            CheckInputData();
        }

        /// <summary>
        /// キー押下イベント
        /// </summary>
        /// <param name="e">KeyEventArgsクラスのインスタンス</param>
        protected virtual void Table_KeyDown(object sender, KeyEventArgs e)
        {
            if (e == null) throw new ArgumentNullException();
            // A positive result means the key was handled; the data is rechecked and the arrow-key
            // handling is skipped.
            if (TableKeyDownAction(e) > 0)
            {
                CheckInputData();
                return;
            }
            OperationArrowKeys(e);
        }

        /// <summary>
        /// TOP,EQ,AG両側のセルに線を描く
        /// </summary>
        /// <param name="e">DataGridViewRowPostPaintEventArgsクラスのインスタンス</param>
        private void DGV_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // Rows flagged 98 get a blue dotted outline. The top edge is drawn only when the row
            // above is not 98, and the bottom edge only when the row below is not, so a run of
            // such rows forms one box.
            if (this[this.GetName(GLN.F), e.RowIndex].Value.Comp(TF.Trim))
            {
                Pen blueDash = new Pen(Brushes.Blue, 2f);
                blueDash.DashStyle = DashStyle.Dot;
                var rowHeadersWidth = this.RowHeadersVisible ? this.RowHeadersWidth : 0;
                var top = e.RowBounds.Top + 1;
                var bottom = e.RowBounds.Top + e.RowBounds.Height - 1;
                // Subtracting the horizontal scroll offset keeps the right edge on the last
                // visible column when the grid is scrolled.
                int gridWidth = rowHeadersWidth + this.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - this.HorizontalScrollingOffset;

                if (e.RowIndex - 1 < 0 || !this[this.GetName(GLN.F), e.RowIndex - 1].Value.Comp(TF.Trim))
                {
                    e.Graphics.DrawLine(blueDash, rowHeadersWidth, top, gridWidth, top);
                }
                if (e.RowIndex + 1 >= this.Rows.Count || !this[this.GetName(GLN.F), e.RowIndex + 1].Value.Comp(TF.Trim))
                {
                    e.Graphics.DrawLine(blueDash, rowHeadersWidth, bottom, gridWidth, bottom);
                }
                e.Graphics.DrawLine(blueDash, rowHeadersWidth, top, rowHeadersWidth, bottom);
                e.Graphics.DrawLine(blueDash, gridWidth, top, gridWidth, bottom);
                blueDash.Dispose();
            }
        }

        /// <summary>
        /// 状態によって色が変更
        /// </summary>
        protected virtual void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException();

            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // A negative index means the grid has no flag column, so no state colouring is
            // applied.
            if (ILflag < 0) return;
            // Colour priority is NotUnique, then Invalid, then read-only, then alternate-row
            // striping. Each branch also sets or clears the tooltip, so no stale hint is left
            // behind.
            if (this[ILflag, e.RowIndex].Value.CompInt(TF.NotUnique))
            {
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightPink;
                this[e.ColumnIndex, e.RowIndex].ToolTipText = DGVinfo.hint[TF.NotUnique];
            }
            else if (this[ILflag, e.RowIndex].Value.CompInt(TF.Invalid))
            {
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightSkyBlue;
                this[e.ColumnIndex, e.RowIndex].ToolTipText = DGVinfo.hint[TF.Invalid];
            }
            else if (this[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                //背景色LightGray,RGB:(211, 211, 211)で薄くした
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.FromArgb(235, 235, 235);
                // Read-only cells with multi-line text get no tooltip.
                if (!this[e.ColumnIndex, e.RowIndex].ValStr().Contains("\r\n"))
                {
                    this[e.ColumnIndex, e.RowIndex].ToolTipText = DGVinfo.hint[TF.ReadOnly];
                }
                else
                {
                    this[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                }
            }
            else
            {
                // 交差色
                if (cfg.data.isChangedRowColorInInterval && e.RowIndex % 2 == 1)
                {
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightGoldenrodYellow;
                }
                else
                {
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                }
                this[e.ColumnIndex, e.RowIndex].ToolTipText = "";
            }
        }

        /// <summary>
        /// 右クリックイベント(挿入)
        /// </summary>
        private void InsertItem_Click(object sender, EventArgs e)
        {
            ActionInsert();
            // Not CheckInputData: its DeleteNullData would remove the blank rows just inserted
            // for the user to fill in.
            CheckInputDataIndividual();
            SetStack();
        }

        /// <summary>
        /// 右クリックイベント(貼り付け)
        /// </summary>
        protected void PasteItem_Click(object sender, EventArgs e)
        {
            ActionPaste();
            CheckInputData();
        }

        /// <summary>
        /// 右クリックイベント(コピー)
        /// </summary>
        protected void CopyItem_Click(object sender, EventArgs e)
        {
            ActionCopy();
        }

        /// <summary>
        /// 右クリックイベント(切り取り)
        /// </summary>
        protected void TrimItem_Click(object sender, EventArgs e)
        {
            ActionTrim();
            CheckInputData();
        }

        /// <summary>
        /// 右クリックイベント(削除)
        /// </summary>
        private void DeleteItem_Click(object sender, EventArgs e)
        {
            ActionDelete();
            CheckInputData();
        }

        /// <summary>
        /// セルのペイントイベント
        /// </summary>
        /// <param name="e">DataGridViewCellPaintingクラスのインスタンス</param>
        protected virtual void DGV_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException();
            // Only row header cells are painted here, to draw the row number.
            if (e.ColumnIndex >= 0 || e.RowIndex < 0)
            {
                return;
            }
            //行番号が表示される領域を背景色で塗りつぶす
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            Rectangle indexRect = e.CellBounds;
            indexRect.Inflate(-2, -2);
            var rowNo = GetRowNo(e.RowIndex);
            TextRenderer.DrawText(e.Graphics, rowNo.ToString(),
                e.CellStyle.Font, indexRect, e.CellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            e.Handled = true;
        }
        #endregion event

        #region Action
        /// <summary>
        /// 挿入
        /// </summary>
        private void ActionInsert()
        {
            if (this.CurrentCell == null)
            {
                return;
            }
            if (this.CurrentCell.RowIndex < 0)
            {
                return;
            }
            int nowRow = this.CurrentCell.RowIndex;

            var list = this.GetDataList<T>();
            int cnt = 0;
            // Inserts one new item per visible selected row, at least one. All of them go in at
            // the current row index, so they stack above the current row.
            for (int i = 0; i < this.Rows.Count; i++)
            {
                if (this.Rows[i].Visible && this.Rows[i].Selected)
                {
                    cnt++;
                }
            }
            if (cnt == 0)
            {
                cnt++;
            }

            for (int i = 0; i < cnt; i++)
            {
                T item = new T() { Update = 1 };
                list.Insert(nowRow, item);
            }
        }
        private void OperationArrowKeys(KeyEventArgs e)
        {
            // Despite the name, this is true when the starting cell is empty, and its negation is
            // passed on as the isSearchingWhite argument.
            bool IsSearchingWhite = false;
            var targetCell = this.CurrentCell;
            if (targetCell == null)
            {
                return;
            }
            if (targetCell.ColumnIndex < 0)
            {
                return;
            }
            if (targetCell.Value.isNull())
            {
                IsSearchingWhite = true;
            }

            var startRowIndex = targetCell.RowIndex < 0 ? 0 : targetCell.RowIndex;

            // Ctrl+Down/Up: from a filled cell the search looks for the next empty cell and stops
            // on the last filled visible row before it, or on the empty cell itself if it sits
            // right next to the start. From an empty cell it stops on the next filled cell. If
            // nothing matches, the key is not suppressed and the grid's default handling runs.
            if (e.Control && e.KeyCode == Keys.Down)
            {
                for (int i = startRowIndex + 1; i < Rows.Count; i++)
                {
                    //ロックされた行は飛ばす
                    if (this[targetCell.ColumnIndex, i].Visible)
                    {
                        if (SetCurrentCellForKeyDownEvent(i, targetCell.ColumnIndex, !IsSearchingWhite, true, startRowIndex))
                        {
                            if (e.Shift)
                            {
                                // Shift extends the selection over the single column between the
                                // start row and the new current row, both ends included.
                                SetSelectedCell(startRowIndex, CurrentCell.RowIndex, targetCell.ColumnIndex);
                            }
                            e.SuppressKeyPress = true;
                            return;
                        }
                    }
                }
            }
            else if (e.Control && e.KeyCode == Keys.Up)
            {
                for (int i = startRowIndex - 1; 0 <= i; i--)
                {
                    //ロックされた行は飛ばす
                    if (this[targetCell.ColumnIndex, i].Visible)
                    {
                        if (SetCurrentCellForKeyDownEvent(i, targetCell.ColumnIndex, !IsSearchingWhite, false, startRowIndex))
                        {
                            if (e.Shift)
                            {
                                SetSelectedCell(startRowIndex, CurrentCell.RowIndex, targetCell.ColumnIndex);
                            }

                            e.SuppressKeyPress = true;
                            return;
                        }
                    }
                }
            }
        }
        private bool SetCurrentCellForKeyDownEvent(int rowIndex, int colIndex, bool isSearchingWhite, bool isDown, int startRowIndex)
        {
            if (isSearchingWhite && this[colIndex, rowIndex].Value.isNull())
            {
                if (isDown)
                {
                    if (startRowIndex == GetBeforeRow(colIndex, rowIndex))
                    {
                        this.CurrentCell = this[colIndex, rowIndex];
                    }
                    else
                    {
                        this.CurrentCell = this[colIndex, GetBeforeRow(colIndex, rowIndex)];
                    }
                }
                else
                {
                    if (startRowIndex == GetNextRow(colIndex, rowIndex))
                    {
                        this.CurrentCell = this[colIndex, rowIndex];
                    }
                    else
                    {
                        this.CurrentCell = this[colIndex, GetNextRow(colIndex, rowIndex)];
                    }
                }
                return true;
            }

            if (!isSearchingWhite && !this[colIndex, rowIndex].Value.isNull())
            {
                this.CurrentCell = this[colIndex, rowIndex];
                return true;
            }
            return false;
        }
        private void SetSelectedCell(int startRowIndex, int CurrentrowIndex, int colIndex)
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
        private DataGridViewCell GetFirstValidCell()
        {
            // Falls back to index 0 when no row or column is visible.
            int colIndex = 0, rowIndex = 0;
            //表示行の最初の値を取る
            for (int i = 0; i < Rows.Count; i++)
            {
                if (Rows[i].Visible)
                {
                    rowIndex = i;
                    break;
                }
            }

            for (int i = 0; i < ColumnCount; i++)
            {
                if (Columns[i].Visible)
                {
                    colIndex = i;
                    break;
                }
            }
            return this[colIndex, rowIndex];
        }
        protected virtual void SortWithProgram(int colIndex)
        {
            var col = this.Columns[colIndex];
            var list = this.GetDataList<T>();
            if (col.SortMode == DataGridViewColumnSortMode.Programmatic)
            {
                IsStoppingFilter = true;

                // Clicking the header alternates between the two comparers, starting with
                // COM.GetSort when no glyph is shown; the glyph records which comparer runs on the
                // next click.
                if (col.HeaderCell.SortGlyphDirection == SortOrder.None || col.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                {
                    list.Sort((T a, T b) => COM.GetSort(a, b, col.DataPropertyName));
                    col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                else
                {
                    list.Sort((T a, T b) => COM.GetSortRev(a, b, col.DataPropertyName));
                    col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;

                }
                this.FiltedDGV();
                IsStoppingFilter = false;
            }
        }

        /// <summary>
        /// データの入力情報チェック
        /// </summary>
        /// <returns>エラー時、エラーコード返却</returns>
        protected int CheckInputData()
        {
            // Order matters: grid edits are saved to the list before empty rows are removed, and
            // the individual checks then see the cleaned list. The result is the code from the
            // individual check.
            this.SaveData();
            DeleteNullData();
            int result = CheckInputDataIndividual();
            SetStack();
            return result;
        }
        private int TableKeyDownAction(KeyEventArgs e)
        {
            int ret = 0;
            // Delete, Ctrl+D and Escape are always handled here. Ctrl+C/X/V are handled only when
            // there is no menu bar.
            if (e.KeyCode == Keys.Delete)
            {
                ActionDelete();
                return CEM.NdNormalEnd;
            }
            if (e.Control && e.KeyCode == Keys.D)
            {
                ret = ActionCtrlD(CanAddRow);
                if (ret > 0)
                {
                    return ret;
                }
                return CEM.NdNormalEnd;
            }
            if (e.KeyCode == Keys.Escape)
            {
                // Escape cancels pending cut and delete marks.
                ClearFlag(this.GetDataList<T>());
                return CEM.NdNormalEnd;
            }
            //以下はメニューバーがなければ実施
            if (hasMenu) return 0;
            if (e.Control && e.KeyCode == Keys.C)
            {
                ActionCopy();
                return CEM.NdNormalEnd;
            }
            if (e.Control && e.KeyCode == Keys.X)
            {
                ActionTrim();
                return CEM.NdNormalEnd;
            }
            if (e.Control && e.KeyCode == Keys.V)
            {
                ActionPaste();
                return CEM.NdNormalEnd;
            }
            return 0;
        }

        /// <summary>
        /// 削除
        /// </summary>
        protected virtual void ActionDelete()
        {
            // Selecting whole rows only marks them TF.Del, and the next data check removes them;
            // their cells are not cleared. Without whole rows, each selected cell is cleared
            // instead.
            bool isContainRow = false, isMsg = false;
            foreach (DataGridViewRow row in this.Rows)
            {
                if (row.Selected)
                {
                    isContainRow = true;
                    row.Cells[this.GetName(GLN.F)].Value = TF.Del;
                }
            }
            if (isContainRow) return;

            foreach (DataGridViewCell c in this.SelectedCells)
            {
                // The read-only message is shown at most once per call, however many read-only
                // cells are selected.
                if (c.ReadOnly && !isMsg)
                {
                    CEM.Msg(CEM.CAnnotDeleteThisCell);
                    isMsg = true;
                }
                if (c.ReadOnly) continue;
                this[this.GetName(GLN.U), c.RowIndex].Value = 1;
                // Checkbox cells are reset to 0 because they hold 0/1 values; other cells are set
                // to an empty string.
                if (c.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell)) c.Value = 0;
                else c.Value = "";
            }
        }

        /// <summary>
        /// コピー＆ペースト指揮
        /// </summary>
        /// <returns>エラー時、エラーコード返却</returns>
        protected virtual int ActionCtrlD(bool canAddRow = true)
        {
            bool isMatch = false;
            var oldCell = this.CurrentCell;
            var cells = this.SelectedCells;
            // Clearing the current cell first ends any edit in progress, so the values written
            // below are not overwritten by an open editor.
            this.CurrentCell = null;
            // Only the first row that contains a selected, non-ignored cell is filled, each cell
            // taking the value from the nearest visible row above. The row loop then stops, so
            // lower selected rows are left unchanged.
            foreach (DataGridViewRow row in this.Rows)
            {
                foreach (DataGridViewCell c in row.Cells)
                {
                    if (cells.Contains(c))
                    {
                        if (this.GetIgnoreCol(c.ColumnIndex)) continue;
                        isMatch = true;
                        // Row 0 has no row above to copy from, so a selection touching it fails
                        // the whole action.
                        if (c.RowIndex <= 0)
                        {
                            return CEM.NdFailAction;
                        }
                        // A selected cell in the last row creates one new list item carrying the
                        // copied value instead of writing into that row; canAddRow is then cleared
                        // so at most one item is added.
                        if ((c.RowIndex == this.Rows.Count - 1) && canAddRow)
                        {
                            AddNewRowWithPaste(c);
                            canAddRow = false;
                        }
                        else
                        {
                            CellCopyPaste(c);
                        }
                    }
                }
                if (isMatch)
                {
                    break;
                }
            }
            // A negative row index means the remembered cell no longer belongs to the grid, so
            // focus goes to the same column of the last row.
            if (oldCell != null && oldCell.RowIndex < 0)
            {
                this.CurrentCell = this[oldCell.ColumnIndex, this.RowCount - 1];
            }
            else
            {
                //move back to current cell
                this.CurrentCell = oldCell;
            }
            return 0;
        }
        private void CellCopyPaste(DataGridViewCell cell)
        {
            int y = cell.RowIndex;
            int x = cell.ColumnIndex;
            this[x, y].Value = GetOneCellUpValue(x, y);
            this[this.GetName(GLN.U), y].Value = 1;
        }
        private void AddNewRowWithPaste(DataGridViewCell cell)
        {
            int y = cell.RowIndex;
            int x = cell.ColumnIndex;
            object val = GetOneCellUpValue(x, y);

            var list = this.GetDataList<T>();
            var newItem = new T();
            newItem.SetValueWithProperty(this.GetPropertyName(this.Columns[x].Name), val);
            newItem.SetValueWithProperty(GLN.U, 1);
            list.Add(newItem);
        }
        /// <summary>
        /// Returns the value of the nearest visible row above as a string, skipping hidden rows; ""
        /// when there is none or the value is null.
        /// </summary>
        private object GetOneCellUpValue(int x, int y)
        {
            int tempIndex = y - 1;

            while (tempIndex >= 0)
            {
                if (Rows[tempIndex].Visible)
                {
                    return this[x, tempIndex].Value?.ToString() ?? "";
                }
                else
                {
                    tempIndex--;
                }
            }
            return "";
        }

        /// <summary>
        /// 空白行を削除
        /// </summary>
        protected virtual void DeleteNullData()
        {
            var list = this.GetDataList<T>();
            if (list == null)
            {
                return;
            }
            // The empty-row sweep runs only when no vacant rows are kept, since kept vacant rows
            // would otherwise be deleted. Whether or not it runs, every row flagged TF.Del is
            // removed below, including rows marked by ActionDelete.
            if (MAX_VACANT_CNT == 0)
            {
                foreach (var t in list)
                {
                    if (IsKeptNewRow(list.IndexOf(t))) continue;
                    //全列の値がnull行を削除する
                    bool canDelete = false;
                    for (int i = 0; i < this.ColumnCount; i++)
                    {
                        if (this.GetIgnoreCol(i)) continue;
                        if (!t.GetValueWithProperty(Columns[i].DataPropertyName).isNull())
                        {
                            canDelete = true; break;
                        }
                    }
                    if (!canDelete)
                    {
                        t.Flag = TF.Del;
                    }
                }
            }

            if (list.Any(c => c.Flag == TF.Del))
            {
                IsStoppingFilter = true;
                list.RemoveAll(c => c.Flag == TF.Del);
                // Mono rebuilds the rows for the shorter list keeping its last row when that was the
                // new-row item (see OnUserAddedRow): one blank row too many, whose entries are lost.
                // A second rebuild drops it.
                if (RowCount > list.Count + 1) myBS?.ResetBindings(false);
                if (CanUseFilter) this.FiltedDGV();
                IsStoppingFilter = false;
            }
        }
        /// <summary>
        /// 切り取り
        /// </summary>
        protected void ActionTrim(bool CanDeleteRow)
        {
            // Cutting copies first and stops if the copy fails, so nothing is cleared without
            // being on the clipboard.
            if (ActionCopy() > 0) return;

            bool isDelete = false;
            for (int row = 0; row < this.Rows.Count; row++)
            {
                // Whole selected rows are marked TF.Trim when row deletion is allowed. Otherwise a
                // message is shown and nothing is changed; without whole rows, the selected cells
                // are cleared through ActionDelete.
                if (this.Rows[row].Selected)
                {
                    if (CanDeleteRow)
                    {
                        this[this.GetName(GLN.F), row].Value = TF.Trim;
                        isDelete = true;
                    }
                    else
                    {
                        CEM.Msg(CEM.CannotTrimRowThisDGV);
                        return;
                    }
                }
            }
            if (isDelete) return;
            this.ActionDelete();
        }

        #endregion Action

        #region Context

        /// <summary>
        /// メニューバーのセットアップ
        /// </summary>
        protected virtual void SetupContextMenu()
        {
            //cut
            var TrimConItem = new ToolStripMenuItem();
            TrimConItem.Text = Resources.Menu_Cut;
            TrimConItem.Click += this.TrimItem_Click;

            //Copy
            var copyConItem = new ToolStripMenuItem();
            copyConItem.Text = Resources.Menu_Copy;
            copyConItem.Click += this.CopyItem_Click;

            //paste
            var PasteConItem = new ToolStripMenuItem();
            PasteConItem.Text = Resources.Menu_Paste;
            PasteConItem.Click += this.PasteItem_Click;

            //insert
            var InsertConItem = new ToolStripMenuItem();
            InsertConItem.Text = Resources.Menu_Insert;
            InsertConItem.Click += this.InsertItem_Click;

            //delete
            var deleteConItem = new ToolStripMenuItem();
            deleteConItem.Text = Resources.Menu_Delete;
            deleteConItem.Click += this.DeleteItem_Click;

            //new menu
            this.myContextMenu = new ContextMenuStrip();
            this.myContextMenu.Items.AddRange(new ToolStripItem[]
                {
                        TrimConItem,copyConItem,PasteConItem,InsertConItem,deleteConItem,
                });
            this.myContextMenu.Name = "ContextMenuForMenuBar";
            this.myContextMenu.Size = new Size(168, 26);
            this.ContextMenuStrip = this.myContextMenu;
            this.myContextMenu.Opening += (sender, e) =>
            {
                //挿入メニューはADBのようにAddnewRowがあれば、
                if (!this.AllowUserToAddRows || isDisableInsertRow)
                {
                    InsertConItem.Visible = false;
                }
                else
                {
                    InsertConItem.Visible = true;
                }

                if (System.Windows.Forms.Clipboard.ContainsText())
                {
                    PasteConItem.Enabled = true;
                }
                else
                {
                    PasteConItem.Enabled = false;
                }
            };
        }

        #endregion Context

        #region type

        private int GetRowNo(int rowIndex)
        {
            int rowCount = 1;
            // Counts the rows before this one whose filter is not 2, plus one. If rows 0 to 3 have
            // row 1 filtered with 2, row 3 shows 3.
            for (int i = 0; i < rowIndex; i++)
            {
                if (!this[ILfilter, i].Value.CompInt(2))
                {
                    rowCount++;
                }
            }
            return rowCount;
        }
        //上のセルがロックされていたら、上の上を検索
        private int GetBeforeRow(int colIndex, int rowIndex)
        {
            // Returns the nearest visible row above, or 0 when there is none.
            for (int i = 1; i <= rowIndex; i++)
            {
                if (this[colIndex, rowIndex - i].Visible)
                    return rowIndex - i;
            }
            return 0;
        }
        private int GetNextRow(int colIndex, int rowIndex)
        {
            // Returns the nearest visible row below, or the last row when there is none.
            for (int i = rowIndex + 1; i < this.Rows.Count; i++)
            {
                if (this[colIndex, i].Visible)
                    return i;
            }
            return this.Rows.Count - 1;
        }


        /// <summary>
        /// 列幅調整
        /// </summary>
        protected virtual void AutoResizeWidth()
        {
            this.SuspendLayout();
            int colWidthSum = 0;
            int minColWith = 0;
            foreach (DataGridViewColumn c in this.Columns)
            {
                if (c.Visible)
                {
                    if (c.AutoSizeMode == DataGridViewAutoSizeColumnMode.None)
                    {
                        colWidthSum += c.Width;
                        minColWith += c.Width;
                    }
                    else
                    {
                        colWidthSum += c.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                        minColWith += c.GetPreferredWidth(DataGridViewAutoSizeColumnMode.ColumnHeader, true);
                    }
                }
            }
            // When the visible columns' preferred widths, or their header widths alone, exceed the
            // control width, fill mode is turned off so the grid scrolls horizontally. Otherwise
            // columns fill the width. With widths 100 and 150 in a 200-pixel grid, 250 exceeds
            // 200, so fill is turned off.
            if (colWidthSum > this.Width || minColWith > this.Width)
            {
                this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                this.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells, true);
            }
            else
            {
                this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                this.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells, true);
            }
            this.ResumeLayout();
        }
        private void ClearFlag(SortableBindingList<T> list)
        {
            // Only TF.Del and TF.Trim marks are reset to 0; every other flag value is kept.
            foreach (var item in list.Where(c => c.Flag == TF.Del || c.Flag == TF.Trim)) item.Flag = 0;
        }

        /// <summary>
        /// 空行追加
        /// </summary>
        protected virtual void AddVacantRow()
        {
            if (MAX_VACANT_CNT == 0) return;
            var list = this.GetDataList<T>();
            int vacantCnt = list.Where(c => c.IsVacant).Count();
            // Keeps exactly MAX_VACANT_CNT vacant items. With a limit of 3, five vacant items lose
            // the first two; one vacant item gains two new items at the end.
            if (vacantCnt >= MAX_VACANT_CNT)
            {
                for (int i = MAX_VACANT_CNT; i < vacantCnt; i++)
                {
                    var t = list.First(c => c.IsVacant);
                    list.Remove(t);
                }
            }
            else
            {
                for (int i = vacantCnt; i < MAX_VACANT_CNT; i++)
                {
                    list.Add(new T());
                }
            }
        }

        #endregion type

        public override bool CheckIsNotChangedData(DBmanual currentDB)
        {
            return true;
        }
    }
}
