/*
 * Shows the rows of MDB.DB.SegDL in an editable grid of network segments: IPv4 and IPv6 address
 * and prefix, VLAN and group. SetIL looks up each column's position by its bound property name,
 * and every handler here reads cells through those positions. Cell validation passes each edit to
 * a CFV check for its column. ActionCheckInputDataIndividual flags half-filled or empty address
 * rows, and formatting paints those cells pink. When the grid is sorted by group, clicking a group
 * cell collapses or expands that group by setting Filter on its rows, and painting and formatting
 * then draw the run of equal groups as one block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;

using CommonClass;

using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.UI
{
    public class SpSegDGV : CcDataGridView<ItemsSegDL>
    {
        /// <summary>
        /// Column positions resolved by SetIL from property names; they are meaningful only after
        /// SetIL has run.
        /// </summary>
        public int ILseg;
        public int ILlen;
        public int ILv6seg;
        public int ILv6len;
        public int ILid;
        public int ILVlan;
        public int ILvlanName;
        public int ILgroup;

        /// <summary>
        /// Group values currently collapsed; only clicks on the group column change it, and
        /// painting reads it.
        /// </summary>
        private List<string> FiltedGroup = new List<string>();

        public SpSegDGV() : base(true)
        {
            // These delegates are the hooks the base grid calls for per-cell validation and for
            // the whole-list check.
            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
            this.CellClick += new DataGridViewCellEventHandler(this.SpSegDGV_CellClick);
            isDisableInsertRow = true;
            this.AddContextMenu();
        }

        /// <summary>
        /// Trims the values first, then re-runs the input check so the row flags match the trimmed
        /// text.
        /// </summary>
        public override void ActionTrim()
        {
            ActionTrim(false);
            CheckInputData();
        }
        /// <summary>
        /// Returns true only when SegDL, VlanDL and HostVRFDic all match MDB.DB; it stops at the
        /// first mismatch.
        /// </summary>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (currentDB == null){
                throw new ArgumentNullException();
            }
            if(!COM.CheckIsMatchBindLists(currentDB.SegDL, MDB.DB.SegDL)){
                return false;
            }
            if(!COM.CheckIsMatchBindLists(currentDB.VlanDL, MDB.DB.VlanDL)){ 
                return false;
            }
            if(!COM.CheckIsMatchDics(currentDB.HostVRFDic, MDB.DB.HostVRFDic)){
                return false;
            }
            return true;
        }
        public override void Initialize()
        {
            Initialize(MDB.DB.SegDL, true, false, false);
        }

        protected override void DGV_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e == null){
                throw new ArgumentNullException();
            }

            base.DGV_CellPainting(sender, e);
            // Header cells are skipped, and so is everything else when the group feature is turned
            // off.
            if ((e.RowIndex < 0) || (e.ColumnIndex < 0) || !cfg.data.UsingSegGroup)
                return;
            // Every cell of a collapsed group's row gets an outset bottom edge; the group cell
            // also keeps the grid's normal top edge.
            if (this.FiltedGroup.Contains(this[ILgroup, e.RowIndex].ValStr()))
            {
                e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Outset;
                if (e.ColumnIndex == this.ILgroup)
                    e.AdvancedBorderStyle.Top = this.AdvancedCellBorderStyle.Top;
            }
            else if (e.ColumnIndex == this.ILgroup && this.Columns[this.ILgroup].HeaderCell.SortGlyphDirection != SortOrder.None)
            {
                e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
                if (this.IsTheSameCellValue(e.ColumnIndex, e.RowIndex))
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
                else
                    e.AdvancedBorderStyle.Top = this.AdvancedCellBorderStyle.Top;
            }
        }
        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e == null){
                throw new ArgumentNullException();
            }

            if ((e.RowIndex < 0) || (e.ColumnIndex < 0)){
                return;
            }
            bool isVacantError = false;
            // For rows flagged NotVacant, an empty address or prefix cell is painted pink and
            // given the hint text. Base formatting is skipped for such a cell so its colouring
            // does not overwrite the pink.
            if (this[ILflag, e.RowIndex].Value.CompInt(TF.NotVacant)){
                if (e.ColumnIndex == ILseg || e.ColumnIndex == ILlen || e.ColumnIndex == ILv6seg || e.ColumnIndex == ILv6len){
                    if (this[e.ColumnIndex, e.RowIndex].ValStr().Null()){
                        this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightPink;
                        this[e.ColumnIndex, e.RowIndex].ToolTipText = DGVinfo.hint[TF.NotVacant];
                        isVacantError = true;
                    }

                }
            }
            if (!isVacantError){
                base.DGV_CellFormatting(sender, e);
            }

            // Row 0 is excluded because it has no row above to compare with.
            if ((e.RowIndex<=0) || (e.ColumnIndex < 0) || !cfg.data.UsingSegGroup)
                return;
            // With groups A, A, B sorted by group, row 1 shows an empty group cell and row 2 shows
            // B. Only the first row of each run shows the name.
            if (e.ColumnIndex == ILgroup && Columns[ILgroup].HeaderCell.SortGlyphDirection != SortOrder.None && IsTheSameCellValue(e.ColumnIndex, e.RowIndex))
            {
                e.Value = "";
                e.FormattingApplied = true;
            }
        }
        void ActionAddorDelColumns(Object sender, EventArgs e)
        {
            // The dialog is modal and is disposed as soon as it closes.
            using (FormColumnDefine form = new FormColumnDefine(this))
            {
                form.ShowDialog();
            }
        }
        private void SpSegDGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex < 0) || (e.ColumnIndex < 0) || !cfg.data.UsingSegGroup)
                return;
            if (e.ColumnIndex == ILgroup && Columns[ILgroup].HeaderCell.SortGlyphDirection != SortOrder.None)
            {
                // FormattedValue runs the formatting above, so a repeated group cell reads as
                // empty and the click is ignored. Only the first row of a run toggles the group.
                string group = this[e.ColumnIndex, e.RowIndex].FormattedValue.ValStr();
                if (group.Null())
                    return;
                if (FiltedGroup.Contains(group))
                {
                    FiltedGroup.Remove(group);
                    // Expanding sets Filter to 0 on every row of the group.
                    MDB.DB.SegDL.Where(c => c.Group == group).ForEach(c => c.Filter = 0);
                }
                else
                {
                    FiltedGroup.Add(group);
                    // Collapsing keeps the group's first row in SegDL order and sets Filter to 3
                    // on the rest. Because SegDL has just been sorted by group, that first row is
                    // the one on top of the run.
                    foreach (ItemsSegDL dl in MDB.DB.SegDL.Where(c => c.Group == group).Skip(1))
                    {
                        dl.Filter = 3;
                    }
                }
                this.FiltedDGV();
            }
        }
        /// <summary>
        /// Returns 0 for empty input and for columns without a check; otherwise it returns the CFV
        /// result. During validation the cell still holds its value from before the edit, and that
        /// value is passed alongside the new text and the row's related cells.
        /// </summary>
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e){
            if (e.FormattedValue.isNull()){
                return 0;
            }

            string str = e.FormattedValue.ToString();
            if (e.ColumnIndex == ILseg) {
                string len = this[e.ColumnIndex, e.RowIndex].ValStr();
                string prefix = this[ILlen, e.RowIndex].ValStr();
                string v6 = this[ILv6seg, e.RowIndex].ValStr();
                // An ID that does not parse as a number is passed as -1.
                int id = this[ILid, e.RowIndex].ValStr().ParseEx(-1);
                return CFV.CheckIsValidNetAddress(str, len, v6, prefix, id);
            }
            
            if (e.ColumnIndex == ILv6seg) {
                string len = this[e.ColumnIndex, e.RowIndex].ValStr();
                string prefix = this[ILv6len, e.RowIndex].ValStr();
                string v4 = this[ILseg, e.RowIndex].ValStr();
                int id = this[ILid, e.RowIndex].ValStr().ParseEx(-1);
                return CFV.CheckIsValidv6NetAddress(str, len, v4, prefix, id);
            }            
            if (e.ColumnIndex == ILlen){
                string v4 = this[ILseg, e.RowIndex].ValStr();
                int id = this[ILid, e.RowIndex].ValStr().ParseEx(-1);
                string v4Prefix = this[e.ColumnIndex, e.RowIndex].ValStr();
                string v6Prefix = this[ILv6seg, e.RowIndex].ValStr();
                return CFV.CheckIsValidPrefix(str, v4, v4Prefix, v6Prefix, id);
            }

            if (e.ColumnIndex == ILv6len) {
                string v6 = this[ILv6seg, e.RowIndex].ValStr();
                int id = this[ILid, e.RowIndex].ValStr().ParseEx(-1);
                string v6Prefix = this[e.ColumnIndex, e.RowIndex].ValStr();
                string v4 = this[ILseg, e.RowIndex].ValStr();
                return CFV.CheckIsValidv6Prefix(str, v6, v6Prefix, v4, id);
            }
            
            if (e.ColumnIndex == ILVlan){
                string orgVlan = this[e.ColumnIndex, e.RowIndex].ValStr();
                return CFV.CheckIsValidVlan(str, orgVlan);
            }
            
            return 0;            
        }
        /// <summary>
        /// After resetting flags through FlagToUpdate, it marks NotVacant each row whose four
        /// address fields are all empty, or where only one half of an address/length pair is
        /// filled. For example, NetAddress set with Len empty is flagged. It always returns 0.
        /// </summary>
        protected virtual int ActionCheckInputDataIndividual()
        {
            MDB.DB.SegDL.ForEach(c => c.FlagToUpdate());
            MDB.DB.SegDL.Where(c =>
                !(!c.NetAddress.Null()
                || !c.Len.Null()
                || !c.v6NetAddress.Null()
                || !c.v6Len.Null())
                || (c.NetAddress.Null() ^ c.Len.Null())
                || (c.v6NetAddress.Null() ^ c.v6Len.Null())
            ).ForEach(c => c.Flag = TF.NotVacant);
            MDB.DB.SegDL.ForEach(c => c.Update = 0);
            return 0;
        }

        /// <summary>
        /// If whole rows are selected, each one is marked deleted and the cell branch is skipped.
        /// Otherwise each selected cell is cleared and its row's U column set to 1, and a cell in
        /// the NetAddress column also marks its row deleted. A read-only cell stops the loop with a
        /// message.
        /// </summary>
        protected override void ActionDelete(){
            bool isSelected = false;
            bool isAnswerd = false;
            for (int i = 0; i < RowCount; i++) {
                if (Rows[i].Selected) {
                    isSelected = true;
                    // A declined confirmation stops the loop; rows marked before it stay marked.
                    if (!DeleteRow(i, isAnswerd)) {
                        return;
                    }

                    // After the first row the question is not asked again during this delete.
                    isAnswerd = true;
                }
            }
            if (isSelected) {
                return;
            }

            foreach (DataGridViewCell cell in SelectedCells) {
                if (cell.ReadOnly){
                    CEM.Msg(CEM.CAnnotDeleteThisCell, "", true);
                    return;
                }
                if (cell.ColumnIndex == ILseg) {
                        if (!DeleteRow(cell.RowIndex, isAnswerd)) {
                            return;
                        }

                        isAnswerd = true;
                }

                this[this.GetName(GLN.U), cell.RowIndex].Value = 1;
                if (cell.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell)){
                    cell.Value = 0;
                }
                else{
                    cell.Value = "";
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only for rows flagged Normal, and only if nothing was answered
        /// earlier in the same delete. Rows are marked with the Del flag rather than removed from
        /// the list.
        /// </summary>
        private bool DeleteRow(int rowIndex, bool isAnswerd){
            if (this[ILflag, rowIndex].Value.CompInt(TF.Normal) && !isAnswerd){
                if (CEM.Q(CEM.DeleteASKMultiLine, "") == DialogResult.No){
                    return false;
                }
            }

            this[this.GetName(GLN.F), rowIndex].Value = TF.Del;
            COM.DeleteIPDL();
            return true;
        }

        /// <summary>
        /// The glyph set after sorting is what the next click checks, so repeated clicks alternate
        /// between the two sort directions. The address and VLAN columns use their own comparers,
        /// and other columns compare by their bound property.
        /// </summary>
        protected override void SortWithProgram(int colIndex)
        {
            DataGridViewColumn col = this.Columns[colIndex];
            if (col.SortMode != DataGridViewColumnSortMode.Programmatic){
                return;
            }

            // The flag stays raised through the sort and the re-filter, and is cleared only after
            // FiltedDGV.
            this.IsStoppingFilter = true;
            SortableBindingList<ItemsSegDL> dl = MDB.DB.SegDL; 

            if (col.HeaderCell.SortGlyphDirection == SortOrder.None ||  col.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
            {
                if (colIndex == ILseg){
                    this.CustomSortWithSeg(dl);
                }
                else if (colIndex == ILv6seg){
                    this.CustomSortWithv6Seg(dl);
                }
                else if (colIndex == ILVlan){
                    this.CustomSortWithVlan(dl);
                }
                else{
                    dl.Sort((a, b) => COM.GetSort(a, b, col.DataPropertyName));
                }
                col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }
            else
            {
                if (colIndex == ILseg){
                    this.CustomSortRevWithSeg(dl);
                }
                else if (colIndex == ILv6seg){
                    this.CustomSortRevWithv6Seg(dl);
                }
                else if (colIndex == ILVlan){
                    this.CustomSortRevWithVlan(dl);
                }
                else{
                    dl.Sort((a, b) => COM.GetSort(b, a, col.DataPropertyName));
                }
                col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }
            // Filtering runs again after the sort because collapsed groups depend on row order.
            this.FiltedDGV();
            this.IsStoppingFilter = false;
        }
        private void CustomSortRevWithVlan(SortableBindingList<ItemsSegDL> dl)
        {
            dl.Sort((a, b) => CompareCustomVlan(b, a));
        }
        private void CustomSortWithVlan(SortableBindingList<ItemsSegDL> dl)
        {
            dl.Sort((a, b) => CompareCustomVlan(a, b));
        }
        /// <summary>
        /// VLAN text is compared as numbers, and text that does not parse counts as 0. So "20"
        /// sorts before "100", unlike a text comparison.
        /// </summary>
        private int CompareCustomVlan(ItemsSegDL a, ItemsSegDL b)
        {
            int num = 0;
            num = a.Vlan.ParseEx(0).CompareTo(b.Vlan.ParseEx(0));
            return num;
        }
        private void CustomSortRevWithSeg(SortableBindingList<ItemsSegDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithSeg(b, a));
        }
        private void CustomSortRevWithv6Seg(SortableBindingList<ItemsSegDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithv6Seg(b, a));
        }

        private void CustomSortWithSeg(SortableBindingList<ItemsSegDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithSeg(a, b));
        }
        private void CustomSortWithv6Seg(SortableBindingList<ItemsSegDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithv6Seg(a, b));
        }
        /// <summary>
        /// Rows are ordered by Min alone; equal Min gives 0.
        /// </summary>
        private int CompareCustomWithSeg(ItemsSegDL a, ItemsSegDL b)
        {
            int num = a.Min.CompareTo(b.Min);
            if (num != 0){
                return num;
            }

            return 0;
        }
        /// <summary>
        /// Rows without an IPv6 segment sort after rows with one. Otherwise IsLower gives 1 and
        /// IsUper gives -1.
        /// </summary>
        private int CompareCustomWithv6Seg(ItemsSegDL a, ItemsSegDL b){
            if (a.v6SegCS == null && b.v6SegCS != null){
                return 1;
            }
            if (a.v6SegCS != null && b.v6SegCS == null){
                return -1;
            }
            if (a.v6SegCS == null && b.v6SegCS == null){
                return 0;
            }
            if (a.v6SegCS.IsLower(b.v6SegCS)){
                return 1;
            }
            if (a.v6SegCS.IsUper(b.v6SegCS)){
                return -1;
            }
            return 0;
        }

        void AddContextMenu()
        {
            ToolStripMenuItem AddorDelColumns = new ToolStripMenuItem();
            AddorDelColumns.Text = Resources.Str_ColAddDel;
            AddorDelColumns.Click += new EventHandler(this.ActionAddorDelColumns);
            this.ContextMenuStrip.Items.Add(AddorDelColumns);
            // The column item is shown only when HasUserCol is true at the moment the menu opens.
            this.ContextMenuStrip.Opening += (sender, e) =>
            {
                AddorDelColumns.Visible = false;
                if (this.HasUserCol)
                    AddorDelColumns.Visible = true;

            };
        }

        /// <summary>
        /// A column whose property name is not found keeps whatever GetIndex returns for it.
        /// </summary>
        protected override void SetIL(){
            ILseg = this.GetIndex("NetAddress");
            ILlen = this.GetIndex("Len");
            ILv6seg = this.GetIndex("v6NetAddress");
            ILv6len = this.GetIndex("v6Len");
            ILid = this.GetIndex("ID");
            ILVlan = this.GetIndex("Vlan");
            ILvlanName = this.GetIndex("VlanName");
            ILgroup = this.GetIndex("Group");
        }

        /// <summary>
        /// Compares the cell's text with the cell directly above; row 0 always gives false.
        /// </summary>
        private bool IsTheSameCellValue(int column, int row)
        {
            if (row == 0) return false;
            if (this[column, row].ValStr() == this[column, row - 1].ValStr()) return true;
            return false;
        }
    }
}
