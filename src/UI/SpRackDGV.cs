/*
 * Provides two grids for racks. SpRackDGV edits MDB.DB.RackDL and offers autocomplete, built from
 * existing rack values, for the zip code, address and building columns. When the current row
 * changes, it publishes that row's rack name to SVM.SelectedRack and calls drawRack. Its input
 * checks reject duplicate rack names and unit counts outside 1 to ItemsRack.MAX_UNITS, then
 * refresh update flags and vacant rows and redraw when anything changed. SpRackHostDGV binds the
 * host list with summarized hosts and hosts that have no visible grid entry hidden.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.CustomControl;

namespace NetworkDesignAutomation.UI
{
    public class SpRackDGV : CcDataGridView<ItemsRack>
    {
        /// <summary>
        /// Column indexes for this grid, filled by SetIL.
        /// </summary>
        private int ILbuilding, ILunitCnt, ILzipCode, ILaddress;
        public int ILrackName { get; private set; }
        /// <summary>
        /// Does nothing by default, and the owner assigns the real redraw callback.
        /// </summary>
        public Action<bool> drawRack = a => { return; };

        public SpRackDGV() : base(true)
        {
            MAX_VACANT_CNT = 10;
            // The vacant rows take new entries, so no new-row line (Mono's grid loops adding one when rows are added).
            AllowUserToAddRows = false;
            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
            this.CurrentCellChanged += SpRackDGV_CurrentCellChanged;
            EditingControlShowing += DGV_EditingControlShowing;
            isDisableInsertRow = true;
        }
        public override void ActionTrim() => ActionTrim(false);
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (!COM.CheckIsMatchBindLists(currentDB.RackDL, MDB.DB.RackDL)) { return false; }
            return true;
        }
        public override void Initialize() => Initialize(MDB.DB.RackDL, true, true, true);
        private void DGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox)
            {
                var tb = (TextBox)e.Control;
                // The grid reuses one TextBox across columns, so the suggestion list is rebuilt
                // from the current racks every time editing starts. The final else turns
                // autocomplete off so suggestions from another column don't carry over.
                if (CurrentCell.ColumnIndex == ILzipCode)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tb.AutoCompleteCustomSource = MDB.DB.RackDL
                        .Where(c => c.ZipCode.NotNull()).Select(c => c.ZipCode).ToAutoCompleteSource(); // 補完用ソース
                }
                else if (CurrentCell.ColumnIndex == ILaddress)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tb.AutoCompleteCustomSource = MDB.DB.RackDL
                        .Where(c => c.Address.NotNull()).Select(c => c.Address).ToAutoCompleteSource(); // 補完用ソース
                }
                else if (CurrentCell.ColumnIndex == ILbuilding)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tb.AutoCompleteCustomSource = MDB.DB.RackDL
                        .Where(c => c.Building.NotNull()).Select(c => c.Building).ToAutoCompleteSource(); // 補完用ソース
                }
                else
                {
                    tb.AutoCompleteMode = AutoCompleteMode.None;
                }
            }
        }
        private void SpRackDGV_CurrentCellChanged(object sender, EventArgs e)
        {
            // Ignores the case where there is no current cell or the header row is current.
            if (CurrentCell == null || CurrentCell.RowIndex < 0) { return; }
            string str = this[ILrackName, CurrentCell.RowIndex].ValStr();
            // Empty names and an unchanged selection return early, so moving between cells of the
            // same row does not trigger repeated redraws.
            if (str.Null() || SVM.SelectedRack == str) { return; }
            SVM.SelectedRack = str; drawRack(true);
        }
        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }
            // In a row flagged NotVacant, an empty Building cell is painted pink with the
            // NotVacant hint and skips base formatting. Every other cell falls through to the base
            // formatting.
            if (this[ILflag, e.RowIndex].Value.CompInt(TF.NotVacant))
            {
                if (e.ColumnIndex == ILbuilding)
                {
                    var currentCellValue = this[e.ColumnIndex, e.RowIndex].ValStr();
                    if (currentCellValue.Null())
                    {
                        this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightPink;
                        this[e.ColumnIndex, e.RowIndex].ToolTipText = DGVinfo.hint[TF.NotVacant];
                        return;
                    }
                }
            }
            base.DGV_CellFormatting(sender, e);
        }
        private int ActionCheckInputDataIndividual()
        {
            // Every rack's update flag is set first so the Update == 1 test below can see changes.
            // Afterwards all flags are reset to 0 so the next pass starts clean.
            MDB.DB.RackDL.ForEach(c => c.FlagToUpdate());
            AddVacantRow();
            // Any non-vacant rack without a PlaceName is flagged NotVacant.
            MDB.DB.RackDL
                .Where(c => !c.IsVacant && c.PlaceName.Null())
                .ForEach(c => c.Flag = TF.NotVacant);
            if (MDB.DB.RackDL.Any(c => c.Update == 1)) { drawRack(true); this.Refresh(); }
            MDB.DB.RackDL.ForEach(c => c.Update = 0);
            return 0;
        }
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            string val = e.FormattedValue.ToString() ?? "";
            if (val.Null()) { return 0; }
            if (e.ColumnIndex == ILrackName)
            {
                // The row's own unchanged name is accepted before the duplicate search, so
                // committing it again does not match itself.
                if (this[e.ColumnIndex, e.RowIndex].ValStr() == val) { return 0; }
                if (MDB.DB.RackDL.Any(c => !c.IsVacant && c.RackName == val)) { return CEM.Duplicate; }
            }
            else if (e.ColumnIndex == ILunitCnt)
            {
                // The value must parse to 1 through MAX_UNITS inclusive, so "0" returns
                // ErrFormatUnitCnt.
                if (0 < val.ParseEx(-1) && val.ParseEx(-1) <= ItemsRack.MAX_UNITS) { return 0; }
                return CEM.ErrFormatUnitCnt;
            }
            return 0;
        }
        protected override void SetIL()
        {
            // The unit count index points at the UnitCntForDGV column, not a raw count column.
            ILrackName = this.GetIndex("RackName"); ILbuilding = this.GetIndex("Building"); ILunitCnt = this.GetIndex("UnitCntForDGV"); ILzipCode = this.GetIndex("ZipCode"); ILaddress = this.GetIndex("Address");
        }
    }
    public class SpRackHostDGV : SpHostDGV
    {
        public override void Initialize()
        {
            // All filters are reset to 0 first, so a host hidden by an earlier call reappears if
            // it no longer qualifies.
            MDB.DB.HostDL.ForEach(c => c.Filter = 0);
            foreach (ItemsHostDL host in MDB.DB.HostDL.Where(c => c is ItemsSummarizedHost || !c.GridDic.Any(d => d.IsVisible)))
            {
                host.Filter = 2; // 明示的に非表示に設定
            }
            Initialize(MDB.DB.HostDL, true, true, false);
        }
    }
}
