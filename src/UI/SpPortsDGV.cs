/*
 * Shows and edits the port list of one host in a grid. Initialize(host) stores the host ID, marks
 * summary ports with Filter 2 to exclude them, and binds the sorted port list; the rest of the
 * class re-reads the host from MDB.DB.HostDL through that ID. Edits are checked per cell by
 * ActionCheckDataIsValid and for the whole grid by ActionCheckInputDataIndividual, which also
 * keeps a fixed number of blank rows. Editing helpers supply autocomplete lists and VLAN pickers.
 * Rows with a destination host can be dragged onto blank rows, which rewrites the matching link
 * records in MDB.DB.PortDL.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.DataBase;
using CommonClass;
using System.Text.RegularExpressions;

namespace NetworkDesignAutomation.UI
{
    public class SpPortsDGV : CcDataGridView<ItemsPorts>
    {

        #region IL
        /// <summary>
        /// Column indices for each bound property, filled by SetIL; until it runs they are all 0
        /// and point at the first column.
        /// </summary>
        private int ILport = 0;
        private int ILmyHostID = 0;
        private int ILdstPort = 0;
        private int ILdstHost = 0;
        private int ILlineType1 = 0;
        private int ILlineType2 = 0;
        private int ILspeed = 0;
        private int ILid = 0;
        private int ILdstFree = 0;
        private int ILaVlan = 0;
        private int ILtVlan = 0;
        private int ILchannel = 0;
        private int ILl1portID = 0;
        private int ILconnectPosition = 0;
        #endregion IL
        /// <summary>
        /// ID of the host being edited. _host looks the host up by this ID on every access, so it
        /// stays null until Initialize(host) has run.
        /// </summary>
        private int hostID =0;
        /// <summary>
        /// Snapshot of the selection taken when a drag starts. DGV_CellFormatting, DGV_MouseUp and
        /// DGV_CellMouseUp all read this snapshot, because DGV_MouseMove clears the live selection
        /// during the drag.
        /// </summary>
        private DataGridViewSelectedCellCollection selectedCells;
        private bool IsDragging = false;
        /// <summary>
        /// Row under the pointer when the drag began; used to work out where the dragged block
        /// lands.
        /// </summary>
        private int dragStartRow = 0;
        /// <summary>
        /// 関わっているホストオブジェクト
        /// </summary>
        private ItemsHostDL _host => MDB.DB.HostDL.FirstOrDefault(c => c.ID == hostID);

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SpPortsDGV() : base(true)
        {
            // Number of blank rows that SetVacantItem keeps at the end of the list.
            MAX_VACANT_CNT = 20;

            base.EditingControlShowing += DGV_EditingControlShowing;  // 編集コントロールが表示されるときのイベント
            base.MouseMove += DGV_MouseMove;
            base.CellMouseUp += DGV_CellMouseUp;
            base.MouseUp += DGV_MouseUp;
            base.CellMouseDown += DGV_CellMouseDown;

            // The base grid calls these delegates: one for each cell being validated, one for a
            // check of the whole grid.
            this.CheckDataIsValid = this.ActionCheckDataIsValid;
            this.CheckInputDataIndividual = this.ActionCheckInputDataIndividual;
            AddContextMenu();
        }

        #region ***** Control *****

        /// <summary>
        /// 不要な右端と右端の文字列を削除する
        /// </summary>
        public override void ActionTrim()
        {
            ActionTrim(false);
            return;
        }

        /// <summary>
        /// 元のDataBaseと違うかどうかを判断する
        /// 
        /// </summary>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            // Returns true only when both databases have the same host keys and each key's port
            // list matches; any difference in count, keys or list contents returns false.
            if (currentDB == null) { throw new ArgumentNullException(); }

            if (currentDB.HostPortDic.Count != MDB.DB.HostPortDic.Count) { return false; }

            foreach (int key in currentDB.HostPortDic.Keys)
            {
                if (!MDB.DB.HostPortDic.ContainsKey(key)) { return false; }

                if (!COM.CheckIsMatchBindLists<ItemsPorts>(currentDB.HostPortDic[key], MDB.DB.HostPortDic[key])) { return false; }
            }

            return true;
        }

        /// <summary>
        /// DataGridViewに表示するリストオブジェクトを初期化し
        /// DataSourceにセットする
        /// </summary>
        /// <param name="host">UIを初期化するホストオブジェクト</param>
        public void Initialize(ItemsHostDL host)
        {
            if (host == null) { throw new ArgumentNullException(); }

            // Must be set before anything reads _host.
            this.hostID= host.ID;

            // Clears every filter first, so a port that stopped being a summary port becomes
            // visible again.
            host.Ports.ForEach(c => c.Filter = 0);
            // 集約ポートを除外する
            host.Ports.Where(c => c.IsSummaryPort == 2).ForEach(c => c.Filter = 2);

            // Binds the list returned by NormalSort; the three flags are passed through to the
            // base Initialize.
            this.Initialize(host.Ports.NormalSort(), false, true, true);

            // The L1 port ID column is only shown for L1 devices, and the connect-position column
            // only for U-shaped hosts.
            if (!host.IsL1Device) { this.Columns[this.ILl1portID].Visible = false; }
            else { this.Columns[this.ILl1portID].Visible = true; }

            if (host.IsUshape) { this.Columns[this.ILconnectPosition].Visible = true; }
            else
            { this.Columns[this.ILconnectPosition].Visible = false; }
        }

        /// <summary>
        /// ペーストを行う
        /// 
        /// このペーストはホスト名に依存しないペーストとする
        /// </summary>
        public override void ActionPaste()
        {
            // The paste object receives the grid and the host. The grid-wide check runs right
            // after it, so flags, duplicate-name marks and blank rows reflect the pasted data.
            SpPortsDGVPaste paste = new SpPortsDGVPaste(this, _host);
            CheckInputData();
        }

        /// <summary>
        /// エラーのある未接続の行を削除する
        /// </summary>
        public override void DeleteErrData()
        {
            // Stops when no visible port has an error flag, meaning a Flag between 1 and 19.
            if (!_host.Ports.Any(c => c.Filter != 2 && 0 < c.Flag && c.Flag < 20)) { return; }

            // Picks the last unconnected port with an error flag. Connected ports with errors are
            // never removed here, so if only those remain the method returns.
            ItemsPorts item = _host.Ports.Where(c => !c.IsConnected).LastOrDefault(c => c.Filter != 2 && 0 < c.Flag && c.Flag < 20);
            if (item == null) { return; }

            _host.Ports.Remove(item);
            CheckInputData();
            // Recursion removes one port per call and re-runs the check each time, so flags are
            // recomputed before the next port is chosen.
            DeleteErrData();
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        protected override void ActionDelete()
        {
            bool isRowDel = false;
            // Selected whole rows are marked for deletion through the flag column rather than
            // removed at once.
            foreach (DataGridViewRow row in this.Rows)
            {
                if (!row.Selected) { continue; }

                isRowDel = true;
                row.Cells[this.GetName(GLN.F)].Value = TF.Del;
            }

            SortableBindingList<ItemsPorts> data = this.GetDataList();
            if (data.Any(c => c.IsConnected && c.Flag == TF.Del))
            {

                // If any marked row is still connected, the user is asked once. Answering No
                // restores only the connected rows; unconnected rows stay marked.
                if (CEM.Q(CEM.DeleteASKMultiLine) == DialogResult.No)
                {
                    //接続中のポートの削除を取り消す
                    data.Where(c => c.IsConnected && c.Flag == TF.Del).ForEach(c => c.Flag = TF.Normal);
                }
                else
                {
                    // Every link whose source or destination port is marked is itself marked, then
                    // removed from PortDL.
                    MDB.DB.PortDL.Where(c => c.SrcPortCS.Flag == TF.Del || c.DstPortCS.Flag == TF.Del).ForEach(c => c.Flag = TF.Del);
                    MDB.DB.PortDL.RemoveAll(c=>c.Flag==TF.Del);
                    MDB.DB.PortDL.Where(c => c.IsEnabled == true).ForEach(c => { });
                }
            }


            // When whole rows were selected, the cell-by-cell clearing below is skipped.
            if (isRowDel) { return; }

            // 各セルに対処する
            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                // Read-only cells show a message and are skipped; the other selected cells are
                // still cleared.
                if (cell.ReadOnly) { CEM.Msg(CEM.CAnnotDeleteThisCell); continue; }

                // Sets the row's update column to 1 so the change is picked up.
                this.Rows[cell.RowIndex].Cells[this.GetName(GLN.U)].Value = 1;
                // 特例：　チェックボックスがあるときは0が必要となる
                if (cell.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell)) { cell.Value = 0; }
                else { cell.Value = ""; }
            }
        }

        private void DGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text-box editors get autocomplete; other editor types are left as they are.
            if (!(e.Control is TextBox)) { return; }

            TextBox textbox = (TextBox)e.Control;

            // Line-type suggestions come from the cable table, narrowed to cables whose Speed
            // equals this row's speed when a speed is filled. Example: with speed "1G", only the
            // Category1 values of cables with that speed are offered.
            if (this.CurrentCell.ColumnIndex == this.ILlineType1)
            {
                textbox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                textbox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                string speed = this[this.ILspeed, CurrentCell.RowIndex].ValStr();
                if (speed.Null()) { textbox.AutoCompleteCustomSource = cfg.data.DB.CableDL.Select(c => c.Category1).ToAutoCompleteSource(); return; }

                textbox.AutoCompleteCustomSource = cfg.data.DB.CableDL.Where(c => c.Speed == speed).Select(c => c.Category1).ToAutoCompleteSource();
            }
            else if (this.CurrentCell.ColumnIndex == this.ILlineType2)
            {
                textbox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                textbox.AutoCompleteSource = AutoCompleteSource.CustomSource;

                string speed = this[this.ILspeed, CurrentCell.RowIndex].ValStr();
                if (speed.Null()) { textbox.AutoCompleteCustomSource = cfg.data.DB.CableDL.Select(c => c.Category2).ToAutoCompleteSource(); return; }

                textbox.AutoCompleteCustomSource = cfg.data.DB.CableDL.Where(c => c.Speed == speed).Select(c => c.Category2).ToAutoCompleteSource();
            }
            else if (this.CurrentCell.ColumnIndex == this.ILspeed)
            {
                textbox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                textbox.AutoCompleteSource = AutoCompleteSource.CustomSource;

                // Speed suggestions are narrowed by whichever line types are filled: neither gives
                // all speeds, one filters on that category, both filter on both.
                string lineType1 = this[this.ILlineType1, this.CurrentCell.RowIndex].ValStr();
                string lineType2 = this[this.ILlineType2, this.CurrentCell.RowIndex].ValStr();


                if (lineType1.Null() && lineType2.Null()) { textbox.AutoCompleteCustomSource = cfg.data.DB.CableDL.Select(c => c.Speed).ToAutoCompleteSource(); return; }

                if (lineType2.Null()) { textbox.AutoCompleteCustomSource = cfg.data.DB.CableDL.Where(c => c.Category1 == lineType1).Select(c => c.Speed).ToAutoCompleteSource(); return; }

                if (lineType1.Null()) { textbox.AutoCompleteCustomSource = cfg.data.DB.CableDL.Where(c => c.Category2 == lineType2).Select(c => c.Speed).ToAutoCompleteSource(); return; }

                textbox.AutoCompleteCustomSource = cfg.data.DB.CableDL.Where(c => c.Category1 == lineType1 && c.Category2 == lineType2).Select(c => c.Speed).ToAutoCompleteSource();

            }
            else if (this.CurrentCell.ColumnIndex == this.ILdstHost)
            {
                textbox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                textbox.AutoCompleteSource = AutoCompleteSource.CustomSource;

                // Offers every host name except summarized hosts.
                textbox.AutoCompleteCustomSource = MDB.DB.HostDL.Where(c => !(c is ItemsSummarizedHost)).Select(c => c.HostName).ToAutoCompleteSource();
            }
            else if (this.CurrentCell.ColumnIndex == this.ILdstPort)
            {
                string portName = this[this.ILport, this.CurrentCell.RowIndex].ValStr();

                ItemsPorts itemPort = _host.Ports.FirstOrDefault(c => c.PortName == portName);

                // Destination-port suggestions are only available for a port that is already
                // connected. They are taken from the connected host's named ports.
                if (itemPort == null || !itemPort.IsConnected)
                {
                    textbox.AutoCompleteMode = AutoCompleteMode.None;
                    return;
                }
                else
                {
                    textbox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    textbox.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    textbox.AutoCompleteCustomSource = itemPort.DstPort.MyHost.Ports.Where(c => CommonClass.ExtensionsString.NotNull(c.PortName)).Select(c => c.PortName).ToAutoCompleteSource();
                }
            }
            else
            {
                // Autocomplete is switched off for all other columns, because the editor control
                // can be reused between columns.
                textbox.AutoCompleteMode = AutoCompleteMode.None;
            }
        }

        private void DGV_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A drag only starts on a data cell that is part of the current selection.
            if (e.ColumnIndex <0 || e.RowIndex<0) { return; }
            if(this.SelectedCells.Count < 1) { return; }
            if (!SelectedCells.Contains(this[e.ColumnIndex, e.RowIndex])) { return; }

            bool isOn = false;
            foreach (DataGridViewCell ce in this.SelectedCells)
            {
                // The selection must include a non-empty destination-host cell; otherwise a normal
                // click goes ahead.
                if (ce.OwningColumn.Index == this.ILdstHost && ce.Value.isNotNull()) { isOn = true; break; }
            }
            if (!isOn)      { return;}

            selectedCells = this.SelectedCells;
            foreach (DataGridViewCell cell in selectedCells)
            {
                // Highlights the dragged cells in blue; DGV_CellFormatting repaints them the same
                // way while the drag lasts.
                cell.Style.BackColor = Color.Blue;
            }

            dragStartRow = e.RowIndex;
            IsDragging = true;
        }
        private void DGV_MouseUp(object sender, MouseEventArgs e)
        {
            // Mono raises MouseUp before CellMouseUp, so a release on a cell is left to DGV_CellMouseUp.
            if (!IsDragging || HitTest(e.X, e.Y).Type == DataGridViewHitTestType.Cell) { return; }
            // A release outside any cell cancels the drag and removes the highlight.
            IsDragging = false;
            foreach (DataGridViewCell cell in selectedCells) { cell.Style.BackColor = Color.Empty; }
        }
        private void DGV_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!IsDragging) { return; }
            // The drag ends here whether or not the drop is accepted below.
            IsDragging = false;

            //どの範囲が選択されているか取得
            int minRowIndex = int.MaxValue;
            int maxRowIndex = 0;

            foreach (DataGridViewCell cell in selectedCells)
            {
                if (minRowIndex > cell.RowIndex) { minRowIndex = cell.RowIndex; }
                if (maxRowIndex < cell.RowIndex) { maxRowIndex = cell.RowIndex; }
                cell.Style.BackColor = Color.Empty;
            }


            //選択範囲をペアリストにして、リストを入れ替えていく
            int top = e.RowIndex - (dragStartRow - minRowIndex);
            if (top < 0) { return; }
            // maxrow is the end of the target range, exclusive. Continuing the example, 7 + 5 - 3
            // + 1 = 10, so the target is rows 7 to 9. A range that starts above row 0 or runs past
            // the last row is ignored.
            int maxrow = top + maxRowIndex - minRowIndex + 1;
            if (maxrow > RowCount) { return; }

            //空いているところに入力をしていないか確認
            for (int i = top; i < maxrow; i++)
            {
                // Target rows that overlap the dragged block are allowed. Any other target row
                // with a destination host cancels the drop.
                if (minRowIndex <= i && i <= maxRowIndex) { continue; }
                if (this[ILdstHost, i].Value.ValStr().NotNull()) { return; }
            }
            Dictionary<int, int> pair = new Dictionary<int, int>();

            var start = minRowIndex;
            for (int i = top; i < maxrow; i++)
            {
                // Maps each source row's port ID to the port ID of its target row, keeping the
                // rows in order.
                pair.Add(this[ILid, start].Value.ParseEx(0), this[ILid, i].Value.ParseEx(0));
                start++;
            }

            // All links are looked up and materialized before any ID changes. This stops a link
            // that was just moved from being found again under its new ID.
            var links = pair.Select(k => new { k.Value, Port = MDB.DB.PortDL.FirstOrDefault(c => c.SrcPortID == k.Key), Mirror = MDB.DB.PortDL.FirstOrDefault(c => c.DstPortID == k.Key) }).ToList();
            foreach (var key in links)
            {
                var port = key.Port;
                // A reverse-direction link (DstPortID) is only moved when a forward link with that
                // SrcPortID exists.
                if (port == null) { continue; }
                port.SrcPortID = key.Value;

                var mirror = key.Mirror;
                if (mirror == null) { continue; }

                mirror.DstPortID = key.Value;


            }
        }

        private void DGV_MouseMove(object sender, MouseEventArgs e)
        {
            if (!IsDragging) { return; }

            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                // Clears the grid's own selection while dragging so it does not grow under the
                // pointer; the highlight comes from the cell styles instead.
                cell.Selected = false;
            }
        }
        #endregion コントロール周り

        #region ***** Formatting *****

        /// <summary>
        /// フィルター中のフォーマット
        /// </summary>
        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if(e==null) { throw new ArgumentNullException(); }

            // During a drag, base formatting is skipped so the blue highlight is not overwritten.
            if (IsDragging)
            {
                if (selectedCells.Contains(this[e.ColumnIndex, e.RowIndex]))
                {
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Blue;
                }
                return;
            }

            base.DGV_CellFormatting(sender, e);
        }

        #region windows入力用
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            if (e == null) { throw new ArgumentNullException(); }

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                base.OnCellDoubleClick(e);
                return;
            }

            // Access VLAN: the picker lists "number:name" strings, and only the number before the
            // colon is stored. For example, picking "10:mgmt" stores "10".
            if(e.ColumnIndex== this.ILaVlan)
            {
                List<string> vlans = GetCandidateStrs();

                string currentValue = this[e.ColumnIndex, e.RowIndex].ValStr();
                Point p = this.PointToScreen(this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location);
                using (FormUserInput fui = new FormUserInput(vlans, currentValue, p))
                {
                    fui.ShowDialog();

                    if (fui.SelectedItem.NotNull())
                    {
                        // If the chosen item has no leading digits, the match is empty and an
                        // empty value is written.
                        Match m = Regex.Match(fui.SelectedItem, @"^\d+:");
                        this[e.ColumnIndex, e.RowIndex].Value= m.Value.TrimEnd(':');
                        this.EndEdit();
                    }
                }
            }
            else if(e.ColumnIndex== this.ILtVlan)
            {
                
                    Point p = this.PointToScreen(this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location);
                // Tagged VLAN: the picked number is appended to the existing list with a comma.
                // For example, "10" plus "20:x" becomes "10,20".
                using (FormUserInput fui = new FormUserInput(this.GetCandidateStrs(), "", p))
                {
                    fui.ShowDialog();

                    if (fui.SelectedItem.NotNull())
                    {
                        string currentValue = this[e.ColumnIndex, e.RowIndex].ValStr();

                        if (currentValue.NotNull()) { currentValue += ","; }
                        Match m = Regex.Match(fui.SelectedItem, @"^\d+:");
                        this[e.ColumnIndex, e.RowIndex].Value = currentValue+ m.Value.TrimEnd(':');
                        this.EndEdit();
                    }
                }
            } 
            base.OnCellDoubleClick(e);
        }


        private List<string> GetCandidateStrs()
        {
                string srchost = this._host.HostName;
                // Candidates are the VLANs of this host's IP segments; a segment without one gives
                // "".
                var all_s = MDB.DB.IPDL.Where(x => x.HostName == srchost).Select(y => y.SegmentCS?.Vlan ?? "");
                List<string> src = new List<string>();
                foreach (var p in MDB.DB.PortDL.Where(z => z.SrcHostName == srchost))
                {
                    src.AddRange(p.Vlans);
                }

                // Removes VLANs already carried by links from this host; Except also removes
                // duplicates. If that leaves nothing, the full list is offered again.
                var filterd_s = all_s.Except(src);
                if (!filterd_s.Any()) { filterd_s = all_s; }

                // Builds "vlan:name" strings; when no VLAN record matches, the name part is empty,
                // as in "30:".
                return filterd_s.Select(@as => @as + ":" + MDB.DB.VlanDL.FirstOrDefault(bx => bx.VlanNo == @as)?.VlanName).ToList();

        }

        /// <summary>
        /// ツールチップの出力
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellToolTipTextNeeded(DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e == null) { throw new ArgumentNullException(); }

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                base.OnCellToolTipTextNeeded(e);
                return;
            }

            if (e.ColumnIndex == this.ILaVlan)
            {
                // Shows the port's VLAN hint for the VLAN columns. If the hint is empty, no
                // tooltip is set and the base handler is not called.
                string hint = this._host.Ports.First(c => c.ID == this[this.ILid, e.RowIndex].ValStr().ParseEx(-1)).PortVlanHint;
                if (hint.NotNull()) { e.ToolTipText = hint; return; }
            }
            else if (e.ColumnIndex == this.ILtVlan)
            {

                string hint = this._host.Ports.First(c => c.ID == this[this.ILid, e.RowIndex].ValStr().ParseEx(-1)).TagVlanHint;
                if (hint.NotNull()) { e.ToolTipText = hint; return; }
            }
            else
            {
                base.OnCellToolTipTextNeeded(e);
            }

        }

        #endregion windows入力用

        #endregion Formatting

        #region ***** Check *****

        /// <summary>
        /// チェックを行う
        /// </summary>
        /// <returns>
        ///  0 : 問題なし
        /// -1 : 継続して良いが、注意が必要
        /// -2 : 操作を戻す必要があるが、処理は終了できる
        /// -3 : 操作を戻す必要があり、以降の処理を終了できない
        /// </returns>
        private int ActionCheckInputDataIndividual()
        {
            // フラグを更新する
            _host.Ports.ForEach(c => c.FlagToUpdate());
            // 一意になっていないポート名の行フラグを更新する
            foreach (var p in
                _host.Ports.Where(c => !c.IsVacant)
                .GroupBy(c => c.PortName)
                .Where(c => c.Count() >= 2)
                )
            {
                foreach (var h in p)
                {
                    // Every port sharing a non-blank name with another port is flagged, not only
                    // the later duplicates.
                    h.Flag = TF.NotUnique;
                }
            }

            // Updateが発生していれば、再描写を実施する
            if (_host.Ports.Any(c => c.Update == 1))
            {
                // Repaints only when at least one port reported an update.
                this.Refresh();
            }

            #region 入力制限を行う
            // Hosts with a fixed port count get no automatic blank rows.
            if (!_host.IsFixPort) { SetVacantItem(); }
            #endregion

            // 更新フラグを戻す
            _host.Ports.ForEach(c => c.Update = 0);


            // Always returns 0, so this check never blocks processing.
            return 0;
        }

        /// <summary>
        /// セル単位の入力値チェックを行う
        /// </summary>
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // Validates the text being entered. dstHost and currentValue are read from the grid,
            // so they hold the row's values from before this edit.
            string value = e.FormattedValue.ToString() ?? "";
            string dstHost = this[this.ILdstHost, e.RowIndex].ValStr();
            string currentValue = this[e.ColumnIndex, e.RowIndex].ValStr();

            // An empty entry is always accepted.
            if (value.Null()) { return 0; }

            if (e.ColumnIndex == this.ILport)
            {
                return CFV.CheckIsValidPortName(value, _host.HostName, currentValue);
            }
            else if (e.ColumnIndex == this.ILdstHost)
            {
                Rectangle rect = this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                // Stores the cell's screen position in SVM.InputBoxPoint before the host check
                // runs.
                SVM.InputBoxPoint = this.PointToScreen(rect.Location);
                return CFV.CheckIsValidHostForPorts(value, dstHost);
            }
            else if (e.ColumnIndex == this.ILspeed)
            {
                // Speed, line type 2, free name, VLANs and channel are only editable on rows that
                // have a destination host; line type 1 has no such rule.
                if (dstHost.Null()) { return CEM.CannotEditNotConnect; }
                return CFV.CheckIsValidSpeed(value);
            }
            else if (e.ColumnIndex == this.ILlineType1)
            {
                return CFV.CheckIsValidLineType1(value);
            }
            else if (e.ColumnIndex == this.ILlineType2)
            {
                if (dstHost.Null()) { return CEM.CannotEditNotConnect; }
                return CFV.CheckIsValidLineType2(value);
            }
            else if (e.ColumnIndex == this.ILdstFree)
            {
                if (dstHost.Null()) { return CEM.CannotEditNotConnect; }
                return CFV.CheckIsValidFreeName(value);
            }
            else if (e.ColumnIndex == this.ILaVlan)
            {
                if (dstHost.Null()) { return CEM.CannotEditNotConnect; }
                // Each VLAN kind is checked against the other one in the same row. An empty or
                // unparsable access VLAN is passed as -1.
                List<int> tVlans = COM.GetVlans(this[this.ILtVlan, e.RowIndex].ValStr());
                return CFV.CheckIsValidAVlan(value, tVlans);
            }
            else if (e.ColumnIndex == this.ILtVlan)
            {
                if (dstHost.Null()) { return CEM.CannotEditNotConnect; }
                int aVlan = this[this.ILaVlan, e.RowIndex].ValStr().ParseEx(-1);
                return CFV.CheckIsValidTVlan(value, aVlan);
            }
            else if (e.ColumnIndex == this.ILchannel)
            {
                if (dstHost.Null()) { return CEM.CannotEditNotConnect; }
                return CFV.CheckIsValidChannel(value);
            }
            else if (e.ColumnIndex == this.ILl1portID)
            {
                // The cell's previous value is passed as an ID, or -1 if it is not a number.
                return CFV.CheckIsValidL1portID(value, _host, currentValue.ParseEx(-1));
            }
            else if (e.ColumnIndex == this.ILconnectPosition)
            {
                return CFV.CheckIsValidConnectPosition(value);
            }

            return 0;
        }

        #endregion Check

        #region ***** Sort *****

        /// <summary>
        /// プログラムで処理を行うソートソート
        /// 
        /// このソートはフィルタリングのソートを行う
        /// </summary>
        /// <param name="colIndex">コラムIndex</param>
        protected override void SortWithProgram(int colIndex)
        {

            var col = this.Columns[colIndex];

            // Only columns set for programmatic sorting are handled here.
            if (col.SortMode != DataGridViewColumnSortMode.Programmatic) { return; }

            // Filtering is paused while the list is reordered, then rerun once by FiltedDGV.
            IsStoppingFilter = true;

            SortableBindingList<ItemsPorts> dl = _host.Ports;

            // A column that is unsorted or shows Ascending is sorted ascending and its glyph set
            // to Descending, so the next click takes the other branch.
            if (col.HeaderCell.SortGlyphDirection == SortOrder.None || col.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
            {
                // Port and destination-port columns sort by port name when ascending; when
                // descending, only the port column uses the name sort.
                if (colIndex == this.ILport || colIndex == this.ILdstPort) { CustomSortWithPortName(dl); }
                else { dl.Sort((a, b) => SortNormal(a, b, col.DataPropertyName)); }

                col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }
            else
            {
                if (colIndex == this.ILport) { CustomSortRevWithSrcHost(dl); }
                else { dl.Sort((a, b) => SortRevNormal(a, b, col.DataPropertyName)); }

                col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }

            this.FiltedDGV();

            IsStoppingFilter = false;
        }


        private int SortNormal(ItemsPorts a, ItemsPorts b, string DpName)
        {
            // Blank rows always go to the end in both directions; only filled rows are compared by
            // the property.
            if (a.IsVacant && b.IsVacant) { return 0; }
            if (a.IsVacant) { return 1; }
            if (b.IsVacant) { return -1; }

            return COM.GetSort<ItemsPorts>(a, b, DpName);

        }

        private int SortRevNormal(ItemsPorts a, ItemsPorts b, string DpName)
        {
            if (a.IsVacant && b.IsVacant) { return 0; }
            if (a.IsVacant) { return 1; }
            if (b.IsVacant) { return -1; }

            return COM.GetSort<ItemsPorts>(b, a, DpName);
        }

        private void CustomSortRevWithSrcHost(SortableBindingList<ItemsPorts> dl)
        {
            // Arguments are swapped to give descending order. CompareRevCustomPortName also swaps
            // its blank-row checks, so blank rows still end up last.
            dl.Sort((a, b) => this.CompareRevCustomPortName(b, a));
        }

        private void CustomSortWithPortName(SortableBindingList<ItemsPorts> dl)
        {
            dl.Sort((a, b) => this.CompareCustomPortName(a, b));
        }

        /// <summary>
        /// ポート名をリテラルとナンバーで比較を行う
        /// </summary>
        private int CompareCustomPortName(ItemsPorts a, ItemsPorts b)
        {
            int x;
            if (a.IsVacant && b.IsVacant) { return 0; }
            if (a.IsVacant) { return 1; }
            if (b.IsVacant) { return -1; }

            // 文字部分を比較する
            x = a.PortStr.CompareTo(b.PortStr);
            if (x != 0) { return x; }

            x = a.PortNum.CompareTo(b.PortNum);
            return x;
        }

        private int CompareRevCustomPortName(ItemsPorts a, ItemsPorts b)
        {
            int x;
            if (a.IsVacant && b.IsVacant) { return 0; }
            if (b.IsVacant) { return 1; }
            if (a.IsVacant) { return -1; }

            // 文字部分を比較する
            x = a.PortStr.CompareTo(b.PortStr);
            if (x != 0) { return x; }

            x = a.PortNum.CompareTo(b.PortNum);
            return x;
        }

        #endregion ソート周り

        #region ***** Vacant *****

        private void SetVacantItem()
        {
            SortableBindingList<ItemsPorts>  HostPorts = this.GetDataList();
            // Keeps exactly MAX_VACANT_CNT blank rows. Example with 20: 23 blank rows lose the
            // last 3; 17 gain 3 new ones tied to this host.
            int cnt = HostPorts.Where(c => c.IsVacant).Count();

            // 予定と合致する場合
            if (cnt == MAX_VACANT_CNT) { return; }

            if (cnt > MAX_VACANT_CNT)
            {
                for (int i = MAX_VACANT_CNT; i < cnt; i++)
                {
                    ItemsPorts item = HostPorts.Last(c => c.IsVacant);
                    HostPorts.Remove(item);
                }
                return;
            }

            if (cnt < MAX_VACANT_CNT)
            {
                for (int i = cnt; i < MAX_VACANT_CNT; i++)
                {
                    HostPorts.Add(new ItemsPorts { MyHostID = hostID });
                }
                return;
            }
        }

        #endregion 予備行の操作

        #region ***** ContextMenu *****
        private void AddContextMenu()
        {

            // Adds a menu item that creates a numbered range of ports.
            ToolStripMenuItem AddPortConItem = new ToolStripMenuItem();
            AddPortConItem.Text = Properties.Resources.Str_AddPort;
            AddPortConItem.Click += new EventHandler(AddPortConItem_Click);
            ContextMenuStrip.Items.AddRange(new ToolStripItem[] { AddPortConItem });
        }
        private void AddPortConItem_Click(object sender, EventArgs e)
        {
            string port_text = "";
            string linetype1 = "";
            string linetype2 = "";
            string speed = "";
            // The dialog is pre-filled from the current row's port name, line types and speed.
            if (this.CurrentCell.RowIndex > -1)
            {
                port_text = this[this.ILport, this.CurrentCell.RowIndex].Value.ValStr();
                linetype1 = this[this.ILlineType1, this.CurrentCell.RowIndex].Value.ValStr();
                linetype2 = this[this.ILlineType2, this.CurrentCell.RowIndex].Value.ValStr();
                speed = this[this.ILspeed, this.CurrentCell.RowIndex].Value.ValStr();
            }

            using (FmAddPortRange FAP = new FmAddPortRange(port_text, CCF.GetLineType(linetype1, linetype2, ""), speed))
            {
                FAP.ShowDialog();
                if (!FAP.IsNormalEnd) { return; }

                for (int i = FAP.StartPortNo; i <= FAP.EndPortNo; i++)
                {
                    // Each name is PortText plus the number. Example: "Port" with 1 to 3 gives
                    // Port1, Port2 and Port3; names that already exist are skipped.
                    if (this._host.Ports.Any(c => c.PortName == FAP.PortText + i.ToString())) { continue; }
                    var (t1, t2) = CCF.GetDividedLineType(FAP.LineType);
                    _host.Ports.Add(new ItemsPorts { PortName = FAP.PortText + i.ToString(), MyHostID = hostID, LineType1 = t1, LineType2 = t2, Speed = FAP.Speed });
                }
                this._host.Ports.NormalSort();
            }
        }
        #endregion コンテキストメニュー周りの操作
        #region ***** その他操作 *****
        /// <summary>
        /// インデックスの取得を行う
        /// </summary>
        protected override void SetIL()
        {
            // Finds each column by its bound property name. The methods above index cells through
            // these fields.
            this.ILport = this.GetIndex("PortName");
            this.ILmyHostID = this.GetIndex("MyHostID");
            this.ILdstPort = this.GetIndex("DstPortName");
            this.ILdstHost = this.GetIndex("DstHost");
            this.ILlineType1 = this.GetIndex("LineType1");
            this.ILlineType2 = this.GetIndex("LineType2");
            this.ILspeed = this.GetIndex("Speed");
            this.ILid = this.GetIndex("ID");
            this.ILdstFree = this.GetIndex("DstFreeName");
            this.ILaVlan = this.GetIndex("AVlan");
            this.ILtVlan = this.GetIndex("TVlan");
            this.ILchannel = this.GetIndex("Channel");
            this.ILl1portID = this.GetIndex("L1portID");
            this.ILconnectPosition = this.GetIndex("UshapeConnectID");
        }

        public override void Initialize()
        {
            // The parameterless overload does nothing; the grid is set up through
            // Initialize(host).
            return; //Initializeは使わない。
        }


        #endregion その他の操作

    }
}
