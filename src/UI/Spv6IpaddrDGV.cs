/*
 * Shows and edits the IPv6 address rows of one segment in a grid, and writes the host assignments
 * made there back into the shared IP table. A segment is handed in through Initialize or NewMake,
 * and NewMake first builds the columns from the label lists. The column indexes cached by SetIL
 * are then used by the click, formatting, autocomplete, validation and sorting handlers. Edits
 * mark a row's Update column and run the input check, which recomputes row flags and flags
 * duplicate host/SVI pairs. The mouse-down, mouse-move and mouse-up handlers share IsDragging,
 * dragStartRow and selectedCells to move a selected block of assignments onto free rows, and
 * Export rebuilds the IP table entries for the segment's network address.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// Rows are Itemsv6IPAddrDL items. ILflag and ILupdate, read by the handlers below, are not
    /// declared in this class and come from CcDataGridView.
    /// </summary>
    public class Spv6IpaddrDGV : CcDataGridView<Itemsv6IPAddrDL>
    {
        /// <summary>
        /// Set to the segment's v6IpList by Initialize(seg), and reassigned from the grid through
        /// GetDataList in Export and in the input check, so it reflects unsaved edits.
        /// </summary>
        protected SortableBindingList<Itemsv6IPAddrDL> datalist;
        /// <summary>
        /// Column indexes cached by SetIL. Each is looked up by data property name, so the handlers
        /// do not depend on column order.
        /// </summary>
        private int ILvip;
        private int ILhostname;
        private int ILvrf;
        private int ILsvi;
        private int ILip;
        private int ILmgmt;
        private int ILhide;

        /// <summary>
        /// Column order of the grid. NewMake creates one column per entry, in this order, and uses
        /// the entry as both the column name and the bound property.
        /// </summary>
        private List<string> labels = new List<string> { nameof(Itemsv6IPAddrDL.IP)
                                               , nameof(Itemsv6IPAddrDL.Len)
                                               , nameof(Itemsv6IPAddrDL.Description)
                                               , nameof(Itemsv6IPAddrDL.IsVIP)
                                               , nameof(Itemsv6IPAddrDL.HostName)
                                               , nameof(Itemsv6IPAddrDL.Free)
                                               , nameof(Itemsv6IPAddrDL.VrForDGV)
                                               , nameof(Itemsv6IPAddrDL.SVI)
                                               , nameof(Itemsv6IPAddrDL.IsNotDisplayDiagram)
                                               , nameof(Itemsv6IPAddrDL.Note)
                                               , nameof(Itemsv6IPAddrDL.Update)
                                               , nameof(Itemsv6IPAddrDL.Flag)
                                               , nameof(Itemsv6IPAddrDL.Filter)
                                             };

        /// <summary>
        /// Header text for each column. NewMake indexes this dictionary directly, so every entry of
        /// labels needs a key here or column creation throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> dicLabel = new Dictionary<string, string>
                                                 { { nameof(Itemsv6IPAddrDL.IP), Resources.Label_IPaddr },
                                                   { nameof(Itemsv6IPAddrDL.Len), Resources.Label_Prefix },
                                                   { nameof(Itemsv6IPAddrDL.Description), Resources.Label_NetDescription },
                                                   { nameof(Itemsv6IPAddrDL.IsVIP), Resources.Label_VIP },
                                                   { nameof(Itemsv6IPAddrDL.HostName), Resources.Label_Host },
                                                   { nameof(Itemsv6IPAddrDL.Free), Resources.Label_Free},
                                                   { nameof(Itemsv6IPAddrDL.VrForDGV), "VRF"},
                                                   { nameof(Itemsv6IPAddrDL.SVI), "SVI" },
                                                   { nameof(Itemsv6IPAddrDL.Note), Resources.Label_Note},
                                                   { nameof(Itemsv6IPAddrDL.IsNotDisplayDiagram), Resources.Label_NoDisplay },
                                                   { nameof(Itemsv6IPAddrDL.Update), "Update" },
                                                   { nameof(Itemsv6IPAddrDL.Flag), "Flag" },
                                                   { nameof(Itemsv6IPAddrDL.Filter), "Filter" },
                                                 };

        /// <summary>
        /// Columns made read-only at column level. The formatting handler also keeps cells of these
        /// columns read-only while it re-enables other cells.
        /// </summary>
        private List<string> ReadOnlyLabels = new List<string>
                                {
                                    nameof(Itemsv6IPAddrDL.IP),
                                    nameof(Itemsv6IPAddrDL.Len),
                                    nameof(Itemsv6IPAddrDL.Description),
                                };

        /// <summary>
        /// Bound but hidden columns. Update and Flag are written by the handlers below to track
        /// edited rows and row state.
        /// </summary>
        private List<string> InvisibleLabels = new List<string>
                                {
                                    nameof(Itemsv6IPAddrDL.Update),
                                    nameof(Itemsv6IPAddrDL.Flag),
                                    nameof(Itemsv6IPAddrDL.Filter),
                                };

        /// <summary>
        /// Segment whose addresses are shown. It must be set by Initialize(seg) before Export, the
        /// parameterless Initialize, CheckIsNotChangedData or SVI validation run, because each of
        /// them dereferences it.
        /// </summary>
        protected ItemsSegDL _seg;

        /// <summary>
        /// Selection captured when a drag starts, so mouse-up can still find and un-highlight the
        /// block after mouse-move has deselected the cells.
        /// </summary>
        private DataGridViewSelectedCellCollection selectedCells;

        /// <summary>
        /// True from a qualifying mouse-down until either mouse-up handler ends the drag.
        /// </summary>
        private bool IsDragging;

        /// <summary>
        /// Row the block was grabbed on. The drop offset is measured from it, so the grabbed row
        /// lands on the release row.
        /// </summary>
        private int dragStartRow;

        /// <summary>
        /// False until Initialize(seg) runs. Export and cell formatting do nothing before that.
        /// </summary>
        protected bool IsInitialized { get; set; }

        /// <summary>
        /// Routes the base validation delegates to this grid's checks and wires the drag handlers.
        /// Users cannot add rows, so the rows are exactly the bound list.
        /// </summary>
        public Spv6IpaddrDGV() : base(true)
        {
            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
            AllowUserToAddRows = false;
            EditingControlShowing += DGV_EditingControlShowing;
            MouseMove += DGV_MouseMove;
            CellMouseUp += DGV_CellMouseUp;
            MouseUp += DGV_MouseUp;
            CellMouseDown += DGV_CellMouseDown;
        }

        /// <summary>
        /// Delegates to the base overload with false.
        /// </summary>
        public override void ActionTrim()
        {
            ActionTrim(false);
        }

        /// <summary>
        /// Returns true only when this segment's IP list, the segment list and the IP table all
        /// match between currentDB and MDB.DB. A segment missing from either dictionary counts as
        /// changed.
        /// </summary>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (!currentDB.SegIpDic.ContainsKey(_seg.ID) || !MDB.DB.SegIpDic.ContainsKey(_seg.ID)) return false;
            if (!COM.CheckIsMatchBindLists<ItemsIPAddrDL>(currentDB.SegIpDic[_seg.ID], MDB.DB.SegIpDic[_seg.ID])) return false; ; //IPデータのチェック
            if (!COM.CheckIsMatchBindLists<ItemsSegDL>(currentDB.SegDL, MDB.DB.SegDL)) return false;
            if (!COM.CheckIsMatchBindLists<ItemsIPDL>(currentDB.IPDL, MDB.DB.IPDL)) return false;

            return true;
        }

        /// <summary>
        /// Stores the segment and binds its v6IpList through the base Initialize. Only after this
        /// do formatting and Export become active.
        /// </summary>
        public virtual void Initialize(ItemsSegDL seg)
        {
            _seg = seg;
            datalist = _seg.v6IpList;

            Initialize(datalist, true, true, true);

            IsInitialized = true;
            return;
        }
        public void NewMake(ItemsSegDL seg)
        {
            foreach (var label in labels)
            {
                DataGridViewColumn Col = new DataGridViewColumn();

                // Of the names in labels, IsVIP and IsNotDisplayDiagram match here and become
                // checkbox columns that store "0" and "1". All other columns are text boxes.
                if (label == nameof(Itemsv6IPAddrDL.MGMT) || label == nameof(Itemsv6IPAddrDL.IsVIP) || label == nameof(Itemsv6IPAddrDL.IsNotDisplayDiagram))
                {

                    DataGridViewCheckBoxColumn ColTemp = new DataGridViewCheckBoxColumn();
                    ColTemp.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                    ColTemp.Resizable = DataGridViewTriState.False;
                    ColTemp.FalseValue = "0";
                    ColTemp.TrueValue = "1";
                    Col = ColTemp;
                }
                else
                {
                    Col = new DataGridViewTextBoxColumn();
                }

                Col.DataPropertyName = label;
                Col.Name = label;
                Col.HeaderText = dicLabel[label];
                Col.SortMode = DataGridViewColumnSortMode.NotSortable;

                if (ReadOnlyLabels.Contains(label))
                {
                    Col.ReadOnly = true;

                }
                // Visibility is set after Add. Hidden columns keep their binding, so the handlers
                // can still read and write Update and Flag.
                Columns.Add(Col);

                if (InvisibleLabels.Contains(label))
                {
                    Col.Visible = false;
                }
            }

            // Initialize(seg), called last, passes seg.v6IpList to the base Initialize.
            var bindingSourceCild = new BindingSource();
            bindingSourceCild.DataSource = seg.IpList;

            this.DataSource = bindingSourceCild;


            Initialize(seg);
        }
        /// <summary>
        /// Uses mark-and-sweep on MDB.DB.IPDL. Every non-summarized entry on this segment's network
        /// address is flagged TF.Del, each entry matched by a row has its flag reset to 0, and
        /// entries still flagged are removed at the end. Host management addresses in the segment
        /// are cleared first.
        /// </summary>
        public void Export()
        {
            if (!IsInitialized) return;

            foreach (var ip in MDB.DB.IPDL.Where(c => !(c is ItemsSummarizedIPDL) && c.NetAddress == _seg.NetAddress)) //サマリ情報が無いIFは対象外（Segment情報が無い場合もサマリ情報を返却する為）
            {
                ip.Flag = TF.Del;
            }

            //管理アドレスの破棄
            MDB.DB.HostDL.Where(c => _seg.SegCS.IPlist.Contains(c.MgmtIP)).ForEach(c => c.MgmtIP = "");

            // Rows are read from the grid, so edits that are not yet saved get exported. Only rows
            // with a host name and flag 0 are written.
            datalist = this.GetDataList<Itemsv6IPAddrDL>();

            foreach (var t in datalist.Where(c => c.HostName.NotNull() && c.Flag == 0))
            {
                // ObjectCSs and HostSVIs are walked in parallel by index, so HostSVIs needs at
                // least as many entries as ObjectCSs. An existing entry is matched by the
                // configured LiID and HostSVI whatever its segment, and is then moved to this
                // segment.
                for (int i = 0; i < t.ObjectCSs.Count; i++)
                {
                    var ipaddr = MDB.DB.IPDL.FirstOrDefault(c => c.LiID == Property.cfg.data.LiID && t.HostSVIs[i] == c.HostSVI);

                    if (ipaddr == null)
                    {
                        ipaddr = new ItemsIPDL { SegmentID = _seg.ID,
                                                 ObjectID = t.ObjectCSs[i].ID,
                                                 SVI= t.SVI,
                                                 Note= t.Note,
                                                 IsNotDisplayDiagram= t.IsNotDisplayDiagram
                                               };
                        // IsVIP 0 stores the row address as the interface address. Any other value
                        // stores it as the VIP.
                        if (t.IsVIP == 0)
                        {
                            ipaddr.IPAddress = t.IP;
                        }
                        else
                        {
                            ipaddr.VIP = t.IP;
                        }
                        MDB.DB.IPDL.Add(ipaddr);
                    }
                    else
                    {
                        if (t.IsVIP == 0)
                        {
                            ipaddr.IPAddress = t.IP;
                        }
                        else
                        {
                            ipaddr.VIP = t.IP;
                        }
                        // Resetting Flag keeps a matched entry from being removed by the final
                        // RemoveAll, even if it was flagged TF.Del above.
                        ipaddr.SegmentID = _seg.ID;
                        ipaddr.Flag = 0;
                        ipaddr.Note = t.Note;
                        ipaddr.IsNotDisplayDiagram = t.IsNotDisplayDiagram;
                    }
                }
            }

            // Entries flagged at the start that no row matched are dropped here.
            MDB.DB.IPDL.RemoveAll(c => c.Flag == TF.Del);
        }
        //--------------------------------------------------

        // datagridview_CellClick イベント （クリックの後編集モードに入る）    
        protected override void DGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A column-header click (row -1) sorts by that column. Row-header and corner clicks
            // stop at the next check.
            if (e.RowIndex < 0 && e.ColumnIndex >= 0)
            {
                SortWithProgram(e.ColumnIndex);
                return;
            }
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;


            // A combo cell that is not yet editing opens its drop-down through F4, so one click is
            // enough to choose a value.
            if (CurrentCell.GetType() == typeof(DataGridViewComboBoxCell))
            {
                if (!CurrentCell.IsInEditMode)
                {
                    SendKeys.Send("{F4}");
                }
            }
            else if (CurrentCell is DataGridViewCheckBoxCell)
            {
                var tx = this[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;

                // On a row flagged TF.Network, clicking the MGMT or hide checkbox sets that column
                // in every row to the inverse of the clicked cell, and marks every row updated.
                // For example, if the clicked cell is 1, all rows become 0.
                if (this[ILflag, e.RowIndex].Value.CompInt(TF.Network))
                {
                    if (e.ColumnIndex == ILmgmt || e.ColumnIndex == ILhide)
                    {
                        int flg = 0;
                        if (tx.Value.Comp(1))
                        {
                            flg = 0;
                        }
                        else
                        {
                            flg = 1;
                        }

                        for (int i = 0; i < Rows.Count; i++)
                        {
                            this[e.ColumnIndex, i].Value = flg;
                            this[ILupdate, i].Value = 1;
                        }
                        CheckInputData();
                        return;
                    }
                }


                // Any other checkbox click toggles only its own cell between 0 and 1 and marks
                // that row updated before the input check reruns.
                this[ILupdate, e.RowIndex].Value = 1;
                if (tx.Value.Comp(1))
                {
                    tx.Value = 0;
                }
                else
                {
                    tx.Value = 1;
                }

                CheckInputData();
            }
        }

        private void DGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!IsInitialized) return;

            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            if (ILflag < 0) return;

            // Rows flagged TF.Network are painted gray, given the Network hint and made read-only
            // cell by cell, so they cannot be edited.
            if (this[ILflag, e.RowIndex].Value.CompInt(TF.Network))
            {
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = System.Drawing.Color.LightGray;

                this[e.ColumnIndex, e.RowIndex].ToolTipText = DGVinfo.hint[TF.Network];
                this[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                return;
            }

            //フォーマットするとセルが編集不可になってまうなぁ・・・
            if (this[e.ColumnIndex, e.RowIndex].ReadOnly && !ReadOnlyLabels.Contains(Columns[e.ColumnIndex].DataPropertyName))
            {
                // A cell that is read-only but not in a read-only column gets its styling and
                // editability back, for example after its row stops being Network. Cells passing
                // neither check go to the base formatting.
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = System.Drawing.Color.Empty;
                this[e.ColumnIndex, e.RowIndex].ReadOnly = false;
                this[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                return;
            }

            base.DGV_CellFormatting(sender, e);
        }

        private void DGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox)
            {
                TextBox tx = (TextBox)e.Control;
                // The host name editor suggests every host name in HostDL.
                if (this.CurrentCell.ColumnIndex == ILhostname)
                {
                    tx.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tx.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tx.AutoCompleteCustomSource = MDB.DB.HostDL.Select(c => c.HostName).ToAutoCompleteSource();
                }
                else if (this.CurrentCell.ColumnIndex == ILvrf)
                {
                    var tx1 = this[ILhostname, this.CurrentCell.RowIndex].ValStr();
                    if (tx1.NotNull())
                    {
                        tx.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                        tx.AutoCompleteSource = AutoCompleteSource.CustomSource;

                        AutoCompleteStringCollection source = new AutoCompleteStringCollection();
                        // The host cell can hold several hosts separated by '/', for example
                        // "a/b". The VRF names of each host found in HostDL are offered, and
                        // unknown names add nothing.
                        string[] hosts = tx1.Split('/');
                        for (int i = 0; i < hosts.Length; i++)
                        {
                            string t = hosts[i];
                            var host = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == t);

                            if (host != null)
                            {
                                source.AddRange(host.VRFs.Select(c => c.VrfName).ToArray());
                            }
                        }
                        tx.AutoCompleteCustomSource = source;
                    }
                }
                else
                {
                    // Other text columns turn suggestions off, so a setting made for the host or
                    // VRF column does not carry over.
                    tx.AutoCompleteMode = AutoCompleteMode.None;
                }

            }
        }

        //=========================================================
        //左クリックを検知したとき
        private void DGV_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

            // A drag begins only on a click inside the current selection, and only when that
            // selection holds at least one non-empty host name cell. The selected cells turn blue
            // and the grabbed row is remembered.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            //選択が無ければ終了
            if (this.SelectedCells.Count < 1) return;

            //選択箇所にforcusがなければ終了
            if (!this.SelectedCells.Contains(this[e.ColumnIndex, e.RowIndex])) return;

            //mhostnameの選択肢無ければ終了
            bool ex = false;
            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (cell.OwningColumn.Index != ILhostname) { continue; }
                if (!cell.Value.isNotNull()) { continue; }
                ex = true;
                break;
            }
            if (!ex) return;

            //選択箇所全てにカラー付と変数に格納
            selectedCells = this.SelectedCells;
            foreach (DataGridViewCell cell in selectedCells)
            {
                cell.Style.BackColor = System.Drawing.Color.Blue;
            }

            //ドラック中にする
            dragStartRow = e.RowIndex;
            IsDragging = true;
        }

        //グリッド外でマウスボタンが離されたとき
        private void DGV_MouseUp(object sender, MouseEventArgs e)
        {
            // Mono raises MouseUp before CellMouseUp, so a release on a cell is left to DGV_CellMouseUp.
            if (!IsDragging || HitTest(e.X, e.Y).Type == DataGridViewHitTestType.Cell) { return; }
            // A release outside any cell cancels the drag and only clears the blue highlight.
            // Nothing is moved.
            IsDragging = false;
            foreach (DataGridViewCell cell in selectedCells) { cell.Style.BackColor = System.Drawing.Color.Empty; }
        }

        //マウスボタンが離されたとき
        private void DGV_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            //ドラック中でなければ終了
            if (!IsDragging) { return; }

            //ドラック終了
            IsDragging = false;

            // The first and last selected rows are found here. Starting at int.MaxValue and 0 lets
            // the first cell set both.
            int UpperRow = int.MaxValue;
            int DownerRow = 0;
            //選択箇所がら格納する行の最小、最大を算出
            foreach (DataGridViewCell cell in selectedCells)
            {
                if (UpperRow > cell.RowIndex) { UpperRow = cell.RowIndex; }
                if (DownerRow < cell.RowIndex) { DownerRow = cell.RowIndex; }

                cell.Style.BackColor = System.Drawing.Color.Empty;
            }

            // The grabbed row lands on the row released on, and the target block spans as many rows
            // as the selection. For example, a selection covering rows 3 to 5 grabbed at row 3 and
            // dropped on row 7 gives lastRow 10, so rows 7, 8 and 9 are filled.
            var top = e.RowIndex - (dragStartRow - UpperRow);
            // A drop that would start above row 0 or end past the last row is ignored. So is a
            // drop whose target rows outside the original block already have a host name.
            if (top < 0) { return; }
            var lastRow = top + (DownerRow - UpperRow) + 1;

            //格納領域がグリッドの範囲外であれば終了
            if (lastRow > RowCount) { return; }

            //格納領域に別の要素があれば終了
            for (int j = top; j < lastRow; j++)
            {
                // Rows inside the original block are not checked, because the move vacates them.
                if (!(UpperRow <= j && j <= DownerRow))
                {
                    if (this[ILhostname, j].Value.ValStr().NotNull()) { return; }
                }
            }

            //移動行と移動先行情報格納リスト
            Dictionary<int, int> lstRow = new Dictionary<int, int>();
            // When the block moves down, rows are swapped from the bottom up so that an overlapping
            // move shifts the block instead of scrambling it.
            var newRowIndex = top > UpperRow ? DownerRow : UpperRow;
            var step = top > UpperRow ? -1 : 1;

            // Each pass swaps one source row with its target row i, offset by top minus UpperRow.
            // For example, rows 3 to 5 moved to top 4 swap 5 with 6, then 4 with 5, then 3 with 4.
            // That leaves the block on rows 4 to 6 and row 3 holding what row 6 had. When top
            // equals UpperRow, each row swaps with itself.
            for (int n = 0; n <= DownerRow - UpperRow; n++)
            {
                var i = newRowIndex + (top - UpperRow);
                for (int j = 0; j < Columns.Count; j++)
                {

                    // Only editable, visible columns move, so IP, Len and Description stay on
                    // their rows while the assignment fields travel. Values are swapped as
                    // strings.
                    if (!Columns[j].ReadOnly && Columns[j].Visible)
                    {
                        var t = this[j, newRowIndex].ValStr();
                        this[j, newRowIndex].Value = this[j, i].ValStr();
                        this[j, i].Value = t;
                    }

                }
                newRowIndex += step;
            }

            this.Refresh();
        }

        //マウスが動いたとき
        private void DGV_MouseMove(object sender, MouseEventArgs e)
        {
            //ドラック中でなければ終了
            if (!IsDragging) { return; }

            //一旦全ての範囲情報解除
            foreach (var x in this.SelectedCells) { ((DataGridViewCell)x).Selected = false; }


        }

        /// <summary>
        /// Recomputes the flag of every row not flagged TF.Network, then sets TF.NotUnique on every
        /// row with a host name whose HostSVI is shared with another such row. The grid redraws
        /// only if some row was marked updated, all Update marks are then cleared, and the method
        /// always returns 0.
        /// </summary>
        private int ActionCheckInputDataIndividual()
        {
            datalist = this.GetDataList<Itemsv6IPAddrDL>();

            datalist.Where(c => c.Flag != TF.Network).ForEach(c => c.FlagToUpdate());
            foreach (var t in datalist.Where(c => c.HostName.NotNull()).GroupBy(c => c.HostSVI).Where(d => d.Count() > 1))
            {
                t.ForEach(c => c.Flag = TF.NotUnique);
            }

            if (datalist.Any(c => c.Update == 1)) { this.Refresh(); }

            datalist.ForEach(c => c.Update = 0);
            return 0;
        }

        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // 0 is returned for empty input, so a cleared cell always passes.
            if (e.FormattedValue.isNull()) return 0;//空は、エラー対象外
            string str = e.FormattedValue.ToString();
            // The host and VRF columns are checked by CFV, and the VRF check uses the host text of
            // the same row. Other columns return 0.
            if (e.ColumnIndex == ILhostname)
            {
                return CFV.CheckIsValidHostInIP(str);
            }
            else if (e.ColumnIndex == ILvrf)
            {
                var tx1 = this[ILhostname, e.RowIndex].ValStr();
                return CFV.CheckIsValidVrfInIP(str, tx1);
            }
            else if (e.ColumnIndex == ILsvi)
            {
                // tx2 reads the cell's stored value, not the typed text. It is passed to CFV
                // alongside the typed text and the segment's VLAN, and if that call changes
                // _seg.Vlan the grid is redrawn.
                var tx2 = this[e.ColumnIndex, e.RowIndex].ValStr();

                var tx3 = _seg.Vlan;
                var ret = CFV.CheckIsValidSVIForIP(str, tx2, _seg.Vlan, _seg);
                if (_seg.Vlan != tx3)
                {
                    this.Refresh();
                }
                return ret;
            }
            return 0;
        }

        /// <summary>
        /// Clears the selection: editable visible cells become 0 in checkbox columns and an empty
        /// string otherwise, and each touched row's update column is set to 1. Read-only cells,
        /// such as those on Network rows, keep their values.
        /// </summary>
        protected override void ActionDelete()
        {
            //選択領域をクリア
            foreach (DataGridViewCell cell in SelectedCells)
            {
                if (cell.Visible)
                {
                    if (cell.RowIndex >= 0 && cell.ColumnIndex >= 0)
                    {
                        if (!cell.ReadOnly)
                        {
                            if (cell.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell))
                            {
                                cell.Value = 0;
                            }
                            else
                            {
                                cell.Value = "";
                            }
                            this[this.GetName(GLN.U), cell.RowIndex].Value = 1;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Only columns with programmatic sort mode react. The header glyph picks the direction:
        /// None or Ascending sorts ascending and flips the glyph to Descending, so the next click
        /// sorts descending and sets it back to Ascending. Filtering is paused during the sort and
        /// reapplied by FiltedDGV.
        /// </summary>
        protected override void SortWithProgram(int colIndex)
        {
            var col = Columns[colIndex];
            if (col.SortMode == DataGridViewColumnSortMode.Programmatic)
            {
                IsStoppingFilter = true;
                var dl = this.GetDataList<Itemsv6IPAddrDL>();
                if (col.HeaderCell.SortGlyphDirection == SortOrder.None || col.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                {
                    if (colIndex == ILsvi)
                    {
                        CustomSortWithSVI(dl);
                    }else if (colIndex== ILip)
                    {
                        CustomSortWithIP(dl);
                    }
                    else
                    {
                        dl.Sort((a, b) => COM.GetSort(a, b, col.DataPropertyName));
                    }

                    col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                else
                {
                    if (colIndex == ILsvi)
                    {
                        CustomSortRevWithSVI(dl);
                    }
                    else if (colIndex == ILip || colIndex == ILvip)
                    {
                        CustomSortRevWithIP(dl);
                    }
                    else
                    {
                        dl.Sort((a, b) => COM.GetSort(b, a, col.DataPropertyName));
                    }

                    col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                this.FiltedDGV();
                IsStoppingFilter = false;
            }
        }
        /// <summary>
        /// SVI columns sort by port name and number rather than by the plain property value.
        /// </summary>
        private void CustomSortWithSVI(SortableBindingList<Itemsv6IPAddrDL> dl)
        {
            dl.Sort((a, b) => CompareCustomPortName(a, b));
        }
        private void CustomSortRevWithSVI(SortableBindingList<Itemsv6IPAddrDL> dl)
        {
            dl.Sort((a, b) => CompareCustomPortName(b, a));
        }
        /// <summary>
        /// PortStr decides first, and PortNum only breaks ties between rows with equal PortStr.
        /// </summary>
        private int CompareCustomPortName(Itemsv6IPAddrDL a, Itemsv6IPAddrDL b)
        {
            int comp = 0;

            comp = a.PortStr.CompareTo(b.PortStr);
            if (comp != 0) { return comp; }
            comp = a.PortNum.CompareTo(b.PortNum);
            return comp;
        }
        private void CustomSortRevWithIP(SortableBindingList<Itemsv6IPAddrDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithIP(b, a));
        }
        private void CustomSortWithIP(SortableBindingList<Itemsv6IPAddrDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithIP(a, b));
        }
        /// <summary>
        /// Rows whose IP and Len give no segment from GetCSIPv6Seg sort after every other row.
        /// Otherwise IsLower and IsUper decide, and 0 is returned when neither holds.
        /// </summary>
        private int CompareCustomWithIP(Itemsv6IPAddrDL a, Itemsv6IPAddrDL b)
        {
            var ipa = CCF.GetCSIPv6Seg(a.IP,a.Len);
            var ipb = CCF.GetCSIPv6Seg(b.IP, b.Len);

            //IP未設定は後に飛ばすor無視されるように

            if (ipa == null && ipb == null) { return 0; }
            if (ipa == null && ipb != null) { return 1; }
            if (ipa != null && ipb == null) { return -1; }


            //CIRD内に包含する場合、包含しているものを上に
            if (ipa.IsLower(ipb)) { return -1; }
            if (ipa.IsUper(ipb)) { return 1; }
            return 0;
        }

        /// <summary>
        /// Rebinds the grid to the segment's v6IpList, with the second flag false. _seg must
        /// already be set by Initialize(seg).
        /// </summary>
        public override void Initialize()
        {
            Initialize(_seg.v6IpList, true, false, true);
        }
        /// <summary>
        /// Each index is found by data property name through GetIndex, so the handlers follow the
        /// columns wherever they sit.
        /// </summary>
        protected override void SetIL()
        {
            ILvip = this.GetIndex(nameof(Itemsv6IPAddrDL.IsVIP));
            ILhostname = this.GetIndex(nameof(Itemsv6IPAddrDL.HostName));
            ILvrf = this.GetIndex(nameof(Itemsv6IPAddrDL.VrForDGV));
            ILsvi = this.GetIndex(nameof(Itemsv6IPAddrDL.SVI));
            ILip = this.GetIndex(nameof(Itemsv6IPAddrDL.IP));
            ILmgmt = this.GetIndex(nameof(Itemsv6IPAddrDL.MGMT));
            ILhide = this.GetIndex(nameof(Itemsv6IPAddrDL.IsNotDisplayDiagram));
        }

        /// <summary>
        /// This empty override means the base DeleteNullData never runs for this grid.
        /// </summary>
        protected override void DeleteNullData()
        {
        }
    }
}
