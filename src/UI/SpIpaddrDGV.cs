/*
 * Shows the IP addresses of one network segment in an editable grid and writes them back into the
 * data held in MDB.DB. NewMake builds the columns from labels, binds the segment's IpList and
 * calls Initialize, which sets IsInitialized; until then Export and cell formatting do nothing.
 * Edits pass through the base grid's hooks ActionCheckDataIsValid and
 * ActionCheckInputDataIndividual, which validate cells and flag updated and duplicate rows. Rows
 * can be moved by dragging: CellMouseDown starts a drag, MouseMove stops the selection from
 * growing, and CellMouseUp or MouseUp ends it. Export then replaces the segment's entries in
 * MDB.DB.IPDL and the hosts' management addresses with the grid rows.
 */
using ClosedXML.Excel;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace NetworkDesignAutomation.UI {
    /// <summary>
    /// SpIpaddrDGV
    /// </summary>
    public class SpIpaddrDGV : CcDataGridView<ItemsIPAddrDL> {

        #region protected
        /// <summary>
        /// Reassigned from GetDataList in Export and ActionCheckInputDataIndividual, so it always
        /// holds the rows as last read from the grid.
        /// </summary>
        protected SortableBindingList<ItemsIPAddrDL> datalist;
        /// <summary>
        /// Column indexes cached by SetIL from column names; the event handlers compare
        /// e.ColumnIndex against them.
        /// </summary>
        int ILvip, ILhostname, ILvrf, ILsvi, ILip, ILmgmt, ILhide;
        /// <summary>
        /// Order of this list is the column order NewMake creates; each entry is used as both the
        /// column Name and its DataPropertyName, and must be a key of dicLabel or NewMake throws
        /// KeyNotFoundException.
        /// </summary>
        List<string> labels = new List<string> { "IP", "Len", "Description", "MGMT", "IsVIP", "HostName", "Free", "VrForDGV", "SVI", "IsNotDisplayDiagram", "Note", "Update", "Flag", "Filter" };
        Dictionary<string, string> dicLabel = new Dictionary<string, string>() {
            { "IP", Properties.Resources.Label_IPaddr},
            { "Len", Properties.Resources.Label_Prefix},
            {"Description", Properties.Resources.Label_NetDescription },
            { "MGMT", Properties.Resources.Label_Mgmt},
            { "IsVIP", Properties.Resources.Label_VIP},
            { "HostName", Properties.Resources.Label_Host},
            { "Free", Properties.Resources.Label_Free},
            { "VrForDGV", "VRF"},
            { "SVI", "SVI"},
            { "Note", Properties.Resources.Label_Note},
            { "IsNotDisplayDiagram", Properties.Resources.Label_NoDisplay},
            { "Update", "Update"},
            { "Flag", "Flag" },
            { "Filter", "Filter"},
       };
        /// <summary>
        /// Made read-only in NewMake; DGV_CellFormatting also checks this list so it never makes
        /// these columns editable again when a row stops being a network row.
        /// </summary>
        List<string> ReadOnlyLabels = new List<string> { "IP", "Len", "Description" };
        /// <summary>
        /// Hidden, but the columns still exist so the handlers can read and write each row's Flag
        /// and Update values.
        /// </summary>
        List<string> InvisibleLabels = new List<string> { "Update", "Flag" , "Filter"};

        /// <summary>
        /// Guards Export and DGV_CellFormatting, which both need _seg and the cached column
        /// indexes.
        /// </summary>
        protected bool IsInitialized { get; set; } = false;
        #endregion
        #region virtual

        #endregion

        #region public
        /// <summary>
        /// Rows come only from the segment's IpList, so adding rows is turned off; the two
        /// delegates are the validation hooks the base grid calls.
        /// </summary>
        public SpIpaddrDGV() : base(true) {

            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
            this.AllowUserToAddRows = false;
            this.EditingControlShowing += DGV_EditingControlShowing;

            this.MouseMove += DGV_MouseMove;
            this.CellMouseUp += DGV_CellMouseUp;
            this.MouseUp += DGV_MouseUp;
            this.CellMouseDown += DGV_CellMouseDown;



        }

        public override void ActionTrim() {
            ActionTrim(false);
        }

        /// <summary>
        /// Returns true only when both the given data and MDB.DB hold this segment's IP list and
        /// that list, SegDL and IPDL each match under COM.CheckIsMatchBindLists; a segment missing
        /// from either side counts as changed. Needs _seg to be set.
        /// </summary>
        public override bool CheckIsNotChangedData(DBnetData currentDB) {
            #region
            if (currentDB == null) {
                throw new ArgumentNullException();
            }
            if (!currentDB.SegIpDic.ContainsKey(_seg.ID) || !MDB.DB.SegIpDic.ContainsKey(_seg.ID)) {
                return false;
            }
            if (!COM.CheckIsMatchBindLists(currentDB.SegIpDic[_seg.ID], MDB.DB.SegIpDic[_seg.ID])) {
                return false;
            }
            if (!COM.CheckIsMatchBindLists(currentDB.SegDL, MDB.DB.SegDL)) {
                return false;
            }
            if (!COM.CheckIsMatchBindLists(currentDB.IPDL, MDB.DB.IPDL)) {
                return false;
            }
            return true;
            #endregion
        }

        protected ItemsSegDL _seg;
        /// <summary>
        /// Stores the segment, takes its IpList as the row list and initializes the base grid on
        /// it; IsInitialized is set last so formatting stays off until everything is ready.
        /// </summary>
        public virtual void Initialize(ItemsSegDL seg) {
#region
            if (seg == null) {
                throw new ArgumentNullException();
            }
            this._seg = seg;
            datalist = this._seg.IpList;

            this.Initialize(datalist, true, true, true);
            IsInitialized = true;
#endregion
        }

        public void NewMake(ItemsSegDL seg) {
            #region
            if (seg == null) {
                throw new ArgumentNullException();
            }

            // Checkbox columns for the three flag fields, plain text columns for the rest.
            foreach (var item in labels) {
                DataGridViewColumn dgvc = new DataGridViewColumn();
                if (item == "MGMT" || item == "IsVIP"  || item== "IsNotDisplayDiagram") {
                    dgvc = new DataGridViewCheckBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader, FalseValue = "0", TrueValue = "1" };
                    dgvc.Resizable = DataGridViewTriState.False;
                } else {
                    dgvc = new DataGridViewTextBoxColumn();
                }
                dgvc.DataPropertyName = item;
                dgvc.Name = item;
                dgvc.HeaderText = dicLabel[item];
                dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (ReadOnlyLabels.Contains(item)) {
                    dgvc.ReadOnly = true;
                }
                this.Columns.Add(dgvc);
                if (InvisibleLabels.Contains(item)) {
                    dgvc.Visible = false;
                }
            }
            // The grid is bound through a BindingSource to the same IpList that Initialize(seg)
            // stores in datalist.
            BindingSource binding = new BindingSource();
            binding.DataSource = seg.IpList;
            this.DataSource = binding;

            this.Initialize(seg);
            #endregion
        }
        
        /// <summary>
        /// Rebuilds this segment's entries in MDB.DB.IPDL from the grid. First every non-summarized
        /// entry on the segment's network is marked TF.Del; rows that are kept reset Flag to 0, and
        /// whatever is still marked at the end is removed. Does nothing before initialization.
        /// </summary>
        public void Export() {
            #region
            if (!IsInitialized) {
                return;
            }
            foreach (var ip in MDB.DB.IPDL.Where(c => !(c is ItemsSummarizedIPDL) && c.NetAddress == _seg.NetAddress)) {
                ip.Flag = TF.Del;
            }
            // Management addresses that fall in this segment are cleared first, so only rows with
            // MGMT set in this export give them back.
            MDB.DB.HostDL.Where(c=>_seg.SegCS.IPlist.Contains(c.MgmtIP)).ForEach(c=>c.MgmtIP = "");


            datalist = this.GetDataList();
            // Only rows with a host name and Flag 0 are written; duplicate rows, which
            // ActionCheckInputDataIndividual flags as TF.NotUnique, are left out, so their old
            // entries are removed.
            foreach (var ip in datalist.Where(c => c.HostName.NotNull() && c.Flag == 0)) {
                for(int i = 0; i < ip.ObjectCSs.Count; i++) { 
                
                    // HostSVIs is indexed with the same i as ObjectCSs, so it must have at least
                    // as many entries; a match needs equal HostSVI and a LiID equal to
                    // cfg.data.LiID.
                    var f = MDB.DB.IPDL.FirstOrDefault(c => c.LiID == cfg.data.LiID && ip.HostSVIs[i] == c.HostSVI);
                    if (f == null) {
                        ItemsIPDL d = new ItemsIPDL() {
                            SegmentID = _seg.ID,
                            ObjectID = ip.ObjectCSs[i].ID,
                            SVI = ip.SVI,
                            Note = ip.Note,
                            IsNotDisplayDiagram = ip.IsNotDisplayDiagram,
                        };
                       
                        // IsVIP 0 stores the address as IPAddress; any other value stores it as
                        // VIP.
                        if (ip.IsVIP == 0) {
                            d.IPAddress = ip.IP;
                        } else {
                            d.VIP = ip.IP;
                        }
                        MDB.DB.IPDL.Add(d);
                    } else {
                        if (ip.IsVIP == 0) {
                            f.IPAddress = ip.IP;
                        } else {
                            f.VIP = ip.IP;
                        }
                        f.SegmentID = _seg.ID;
                        // Clearing the TF.Del mark set above keeps this entry from the RemoveAll
                        // at the end.
                        f.Flag = 0;
                        f.Note = ip.Note;
                        f.IsNotDisplayDiagram = ip.IsNotDisplayDiagram;
                    }

                }

                // Every host with this name gets the address, not just the first one found.
                if (ip.MGMT==1) {
                    MDB.DB.HostDL.Where(c => c.HostName == ip.HostName).ForEach(c => c.MgmtIP = ip.IP);
                }
            }

            MDB.DB.IPDL.RemoveAll(c => c.Flag == TF.Del);
            #endregion

        }
        #endregion

        #region protected


        #endregion

        #region private
            #region Event
        /// <summary>
        /// A header click (row below 0) sorts the column; clicks on other cells outside the data
        /// area are ignored.
        /// </summary>
        protected override void DGV_CellClick(object sender, DataGridViewCellEventArgs e) {
            #region
            if (e==null) {
                throw new ArgumentNullException();
            }
            if (e.RowIndex < 0 && e.ColumnIndex >=0) {
                SortWithProgram(e.ColumnIndex);
                return;
            }
            if (e.ColumnIndex < 0 || e.RowIndex < 0) {
                return;
            }
               
            if (this.CurrentCell.GetType() == typeof(DataGridViewComboBoxCell)) {
                if (!this.CurrentCell.IsInEditMode) {
                    // F4 opens the drop-down of a combo box cell on the first click instead of
                    // needing a second.
                    SendKeys.Send("{F4}");
                    return;
                }

            } else if (this.CurrentCell is DataGridViewCheckBoxCell) {
                var cell = this[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
                // Network rows are made read-only by DGV_CellFormatting, so their values are set
                // in code. A click on MGMT or the hide column sets that column in every row to the
                // opposite of the clicked cell; for example, clicking a checked MGMT cell sets 0
                // in all rows and marks each of them as updated.
                if (this[ILflag, e.RowIndex].Value.CompInt(TF.Network)) {
                    if (e.ColumnIndex == ILmgmt|| e.ColumnIndex== ILhide) {
                        int val = 0;
                        if (cell.Value.Comp(1)) {
                            val = 0;
                        } else {
                            val = 1;
                        }
                        for(int i = 0; i < this.Rows.Count; i++) {
                            this[e.ColumnIndex, i].Value = val;
                            this[ILupdate, i].Value = 1;
                        }
                        this.CheckInputData();
                        return;
                    }
                }

                // Marks the row as updated and toggles the checkbox value in code, then runs the
                // row checks again.
                this[ILupdate, e.RowIndex].Value = 1;
                if (cell.Value.Comp(1)) {
                    cell.Value = 0;                   
                } else {
                    cell.Value = 1;
                }

                this.CheckInputData();

            }

            #endregion
        }
        private void DGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            #region
            #endregion
        }
        /// <summary>
        /// Network rows are greyed, get the network tooltip and become read-only. For other rows, a
        /// cell that is read-only but not in a read-only column is reset to normal. Both cases
        /// return without base formatting; all other cells use the base formatting.
        /// </summary>
        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            #region
            if (e==null) {
                throw new ArgumentNullException();
            }
            if (!IsInitialized) {
                return;
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0 ) {
                return;
            }
            if (ILflag<0) {
                return;
            }

            if (this[ILflag, e.RowIndex].Value.CompInt( TF.Network)) {
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightGray;
                this[e.ColumnIndex, e.RowIndex].ToolTipText = DGVinfo.hint[TF.Network];
                this[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                return;
            } else {
                // Undoes the grey read-only state left from when the row was a network row, while
                // leaving the IP, Len and Description columns read-only.
                if (this[e.ColumnIndex, e.RowIndex].ReadOnly && !ReadOnlyLabels.Contains(this.Columns[e.ColumnIndex].DataPropertyName)) {
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                    this[e.ColumnIndex, e.RowIndex].ReadOnly = false;
                    this[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                    return;
                }
            }
            base.DGV_CellFormatting(sender, e);
            #endregion
        }




        /// <summary>
        /// Autocompletion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DGV_EditingControlShowing(object sender ,DataGridViewEditingControlShowingEventArgs e) {
            #region
            // The hostname column suggests every host name in MDB.DB; other columns except VRF get
            // no suggestions.
            if (e.Control is TextBox) {
                TextBox tb = (TextBox)e.Control;
                if (this.CurrentCell.ColumnIndex == this.ILhostname) {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tb.AutoCompleteCustomSource = MDB.DB.HostDL.Select(c => c.HostName).ToAutoCompleteSource();
                } else if (this.CurrentCell.ColumnIndex == this.ILvrf) {
                    // The host cell may hold several names separated by '/'; VRF names of each
                    // host found are offered and unknown names are skipped. When the host cell is
                    // empty, the text box keeps the autocomplete settings it already had, because
                    // the grid reuses its editing control.
                    var sHostname = this[ILhostname, this.CurrentCell.RowIndex].ValStr();
                    if (sHostname.NotNull()) {
                        tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                        tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                        var data = new AutoCompleteStringCollection();
                        
                        var hosts= sHostname.Split('/');
                        for(int i = 0; i < hosts.Length; i++) {
                            var host = hosts[i];
                            var dl = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == host);
                            if (dl != null) {
                                data.AddRange(dl.VRFs.Select(c => c.VrfName).ToArray());
                            }
                        }
                        tb.AutoCompleteCustomSource = data;
                        return;
                    }
                } else {
                    tb.AutoCompleteMode = AutoCompleteMode.None;
                }


            }
            #endregion

        }
        /// <summary>
        /// Drag state shared by the mouse handlers: IsDragging is set in DGV_CellMouseDown and
        /// cleared by whichever mouse-up handler runs first.
        /// </summary>
        bool IsDragging = false;
        int dragStartRow = 0;

        System.Windows.Forms.DataGridViewSelectedCellCollection selectedCells;       
        /// <summary>
        /// Starts a drag only when pressing on a cell that is already selected, so a plain click on
        /// another cell still changes the selection normally. The selection must include a
        /// non-empty host name cell; the selected cells are painted blue while dragging.
        /// </summary>
        private void DGV_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            #region
            if (e.ColumnIndex <0 || e.RowIndex < 0) {
                return;
            }

            if (this.SelectedCells.Count<1) {
                return;
            }

            if (!this.SelectedCells.Contains(this[e.ColumnIndex,e.RowIndex])) {
                return;
            }
             bool isHostExist = false;

            foreach(DataGridViewCell c in this.SelectedCells) {
                if(c.OwningColumn.Index==ILhostname && c.Value.isNotNull()) {
                    isHostExist = true;
                    break;
                }
            }

            if (!isHostExist) { return; }

            // Kept for DGV_CellMouseUp, because DGV_MouseMove clears the live selection during the
            // drag.
            selectedCells = this.SelectedCells;
            foreach (var c in selectedCells) {
                ((DataGridViewCell)c).Style.BackColor = Color.Blue;
            }
            
            dragStartRow = e.RowIndex;
            IsDragging = true;
            #endregion
        }

        private void DGV_MouseUp(object sender, MouseEventArgs e) {
            // Mono raises MouseUp before CellMouseUp, so a release on a cell is left to DGV_CellMouseUp.
            if (!IsDragging || HitTest(e.X, e.Y).Type == DataGridViewHitTestType.Cell) { return; }
            // Releasing outside any cell cancels the drag without moving rows and removes the blue
            // highlight.
            IsDragging = false;
            foreach (DataGridViewCell c in selectedCells) { c.Style.BackColor = Color.Empty; }
        }

        /// <summary>
        /// Drops the dragged block of rows so that the grabbed row lands on the release row. For
        /// example, if rows 3..5 are selected, row 3 is grabbed and the mouse is released on row 7,
        /// destEnd is 7+5-3+1 = 10 and the targets are rows 7, 8 and 9.
        /// </summary>
        private void DGV_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e) {
            #region
            
            if (!IsDragging) {
                return;
            }
            IsDragging = false;

            // sIndex and eIndex become the first and last selected rows; the selection is treated
            // as one block of rows even if the selected cells have gaps.
            int sIndex = int.MaxValue, eIndex = 0;
            foreach (DataGridViewCell c in selectedCells) {
                if (sIndex > c.RowIndex) { sIndex = c.RowIndex; }
                if (eIndex < c.RowIndex) { eIndex = c.RowIndex; }
                c.Style.BackColor = Color.Empty;
            }

            // Keeps the grabbed row's offset inside the block, so the block starts that many rows
            // above the release row; a drop that would start above row 0 is ignored.
            int top = e.RowIndex - (dragStartRow - sIndex);
            if (top < 0) {
                return;
            }
            // destEnd is exclusive; a block that would run past the last row is ignored.
            int destEnd = top + eIndex - sIndex+1;

            if (destEnd > this.RowCount) {
                return;
            }
            // Any target row outside the source block that already has a host name cancels the
            // move; target rows inside the block are allowed because they are vacated.
            for (int i = top; i < destEnd; i++) {
                if ((sIndex > i || i > eIndex) ) {
                    if (this[ILhostname,i].Value.ValStr().NotNull()) {
                        return;
                    }
                }
            }

            // Moving down walks both ranges from the bottom, moving up walks them from the top, so
            // overlapping ranges are not overwritten. For example, moving rows 3..5 holding A, B,
            // C onto 4..6: swaps 6↔5, 5↔4, 4↔3 give 3 empty, 4 A, 5 B, 6 C.
            int step = top > sIndex ? -1 : 1;
            int de = step > 0 ? sIndex : eIndex;
            for (int i = step > 0 ? top : destEnd - 1; i >= top && i < destEnd; i += step) {
                for (int j = 0; j< this.Columns.Count; ++j) {
                    // Only editable, visible columns are swapped, so IP, Len and Description stay
                    // in place and the host data moves to the addresses of the target rows. Values
                    // are copied as strings from ValStr.
                    if (!this.Columns[j].ReadOnly && this.Columns[j].Visible) {
                        var val = this[j, de].ValStr();
                        this[j, de].Value=this[j, i].ValStr();
                        this[j, i].Value = val;
                    }
                }
                de = de+step;
            }

            this.Refresh();
            #endregion
        }

        /// <summary>
        /// Clearing the selection on every move while dragging stops the grid from extending the
        /// selection under the mouse.
        /// </summary>
        private void DGV_MouseMove(object sender, MouseEventArgs e) {
            #region
            if (!IsDragging) {
                return;
            }

            foreach(DataGridViewCell c in this.SelectedCells) {
                c.Selected=false;
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Runs on every input check: non-network rows refresh their flags, then rows with a host
        /// name that share a HostSVI are all flagged TF.NotUnique. The grid is redrawn only if some
        /// row had Update set, then Update is cleared on every row. Always returns 0.
        /// </summary>
        private int ActionCheckInputDataIndividual() {
            #region
            datalist = this.GetDataList();
            datalist.Where(c => c.Flag != TF.Network).ForEach(c => c.FlagToUpdate());

            foreach (var dl in datalist.Where(c => c.HostName.NotNull()).GroupBy(c => c.HostSVI).Where(c=>c.Count()>1)) {
                dl.ForEach(c => c.Flag = TF.NotUnique);
            }

            if (datalist.Any(c => c.Update == 1)) {
                this.Refresh();
            }
            datalist.ForEach(c => c.Update = 0);
            return 0;
            #endregion
        }

        /// <summary>
        /// Cell validation hook: an empty value passes with 0; otherwise host name, VRF and SVI
        /// columns return the result of the matching CFV check, and every other column returns 0.
        /// </summary>
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e) {
            if (e.FormattedValue.isNull()) {
                return 0;
            }
            string newVal = e.FormattedValue.ToString();
            if (e.ColumnIndex == this.ILhostname) {
                return CFV.CheckIsValidHostInIP(newVal);

            } else if (e.ColumnIndex == this.ILvrf) {
                // The VRF is checked against the host name in the same row.
                var sHost = this[ILhostname, e.RowIndex].ValStr();
                return CFV.CheckIsValidVrfInIP(newVal,sHost);

            } else if (e.ColumnIndex == this.ILsvi) {
                // During validation the cell still holds its old value, so this passes the SVI
                // before the edit alongside the new one. The check may change _seg.Vlan, and the
                // grid is redrawn when it does.
                var sHost = this[e.ColumnIndex, e.RowIndex].ValStr();
                var bfVLan = _seg.Vlan;
                var r = CFV.CheckIsValidSVIForIP(newVal, sHost, _seg.Vlan, _seg);
                if (_seg.Vlan != bfVLan) { this.Refresh(); }
                return r;

            }

             
            return 0;
        }                  
        /// <summary>
        /// Clears each selected cell that is visible and editable, with 0 for checkbox columns and
        /// an empty string for the others, and sets the column found by GetName(GLN.U) to 1 in that
        /// row.
        /// </summary>
        protected override void ActionDelete() {
            #region
            foreach (DataGridViewCell dgc in this.SelectedCells) {
                if (dgc.Visible && dgc.RowIndex >= 0 && dgc.ColumnIndex >= 0 && !dgc.ReadOnly) {
                    if (dgc.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell)) {
                        dgc.Value = 0;
                    } else {
                        dgc.Value = "";
                    }
                    this[this.GetName(GLN.U),dgc.RowIndex].Value=1;
                }
            }
            #endregion
        }
        
        /// <summary>
        /// Acts only on columns whose SortMode is Programmatic. A glyph of None or Ascending sorts
        /// ascending and then sets the glyph to Descending, so the next click sorts the other way.
        /// In the descending branch the VIP column also uses the IP comparison. IsStoppingFilter is
        /// held true while sorting, then the filter is applied again by FiltedDGV.
        /// </summary>
        protected override void SortWithProgram(int colIndex) {
            #region
            var col = this.Columns[colIndex];
            
            if (col.SortMode == DataGridViewColumnSortMode.Programmatic) {
                IsStoppingFilter = true;
                var dl = this.GetDataList();
                if (col.HeaderCell.SortGlyphDirection == SortOrder.None || col.HeaderCell.SortGlyphDirection == SortOrder.Ascending) {
                    if (colIndex == ILsvi) {
                        CustomSortWithSVI(dl);

                    } else if (colIndex == ILip) {
                        CustomSortWithIP(dl);

                    } else {
                        dl.Sort((a, b) => COM.GetSort(a, b, col.DataPropertyName));
                    }


                    col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                } else {

                    if (colIndex == ILsvi) {
                        CustomSortRevWithSVI(dl);
                    } else if ( colIndex == ILip||colIndex== ILvip) {
                        CustomSortRevWithIP(dl);

                    } else {
                        dl.Sort((a, b) => COM.GetSort(b, a, col.DataPropertyName));
                    }
                    col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }

                this.FiltedDGV();
                IsStoppingFilter = false;
            }
            #endregion

        }
        private void CustomSortWithSVI(SortableBindingList<ItemsIPAddrDL> dl) {
            dl.Sort((a, b) => CompareCustomPortName(a, b));
        }
        private void CustomSortRevWithSVI(SortableBindingList<ItemsIPAddrDL> dl) {
            dl.Sort((a, b) => CompareCustomPortName(b, a));
        }
        /// <summary>
        /// Orders by the port text first and the port number only to break ties, so names with the
        /// same text sort by number.
        /// </summary>
        private int CompareCustomPortName(ItemsIPAddrDL a, ItemsIPAddrDL b) {
            int result = 0;

            result = a.PortStr.CompareTo(b.PortStr);
            if (result != 0) {
                return result;
            }

            result = a.PortNum.CompareTo(b.PortNum);
            return result;
        }

        private void CustomSortRevWithIP(SortableBindingList<ItemsIPAddrDL> dl) {
            dl.Sort((a, b) => CompareCustomWithIP(b, a));
        }
        private void CustomSortWithIP(SortableBindingList<ItemsIPAddrDL> dl) {
            dl.Sort((a, b) => CompareCustomWithIP(a, b));
        }
        /// <summary>
        /// Compares the uint values returned by COM.GetIP10 instead of the address text.
        /// </summary>
        private int CompareCustomWithIP(ItemsIPAddrDL a, ItemsIPAddrDL b) {
            uint a1 = COM.GetIP10(a.IP);
            uint b1 = COM.GetIP10(b.IP);

            //＞の場合は、正数を返却
            //＝の場合は、０を返却
            //＜の場合は、負数を返却
            return a1.CompareTo(b1);
        }

        /// <summary>
        /// Needs _seg to have been set through Initialize(seg); it rebinds the grid to that
        /// segment's IpList.
        /// </summary>
        public override void Initialize() {
            Initialize(_seg.IpList,true, false);
        }

        /// <summary>
        /// Must run after the columns exist; each index is looked up by the column name NewMake
        /// gives it.
        /// </summary>
        protected override void SetIL() {
            this.ILvip = this.GetIndex("IsVIP");
            this.ILhostname = this.GetIndex("HostName");
            this.ILvrf = this.GetIndex("VrForDGV");

            this.ILsvi = this.GetIndex("SVI");
            this.ILip = this.GetIndex("IP");
            this.ILmgmt = this.GetIndex("MGMT");
            this.ILhide = this.GetIndex("IsNotDisplayDiagram");
        }

        /// <summary>
        /// Left empty, so this grid removes no empty rows here.
        /// </summary>
        protected override void DeleteNullData() {
#region
#endregion
        }
        #endregion
    }

}
