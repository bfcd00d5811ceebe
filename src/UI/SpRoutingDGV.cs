/*
 * Edits MDB.DB.RoutingDL in a grid. Its two colour columns, found by name, show each row's
 * colorInt as their background. Clicking either column opens a shared ColorDialog, and the chosen
 * colour is written back to colorInt as ARGB. Each individual input check refreshes update flags
 * and calls ActionDraw(false, 0) when any routing changed. Delete either flags whole selected rows
 * as Del after a single confirmation or clears the selected cells, and RoutingID reports the ID of
 * the current row.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.CustomControl;

namespace NetworkDesignAutomation.UI
{
    public class SpRoutingDGV : CcDataGridView<ItemsRouting>
    {
        /// <summary>
        /// The formatting and click handlers compare column names against these two values.
        /// </summary>
        private string nameColor = "Color_RoutingDGV";
        private string nameSiColor = "Color_SiRouteDGV";
        /// <summary>
        /// Returns -1 when there is no current row.
        /// </summary>
        public int RoutingID { get { return GetRoutingID(); } }
        public int ILid;
        private int ILprotocol, ILcolorInt;
        private ColorDialog colorDialog = new ColorDialog();
        public Action<bool, int> ActionDraw = (a, b) => { return; };
        public SpRoutingDGV() : base(true)
        { 
            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
            CellContentClick += SpRoutingDGV_CellContentClick;
        }
        public override void ActionTrim() => ActionTrim(false);
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (!COM.CheckIsMatchBindLists(currentDB.RoutingDL, MDB.DB.RoutingDL)) { return false; }
            return true;
        }
        public override void Initialize()
        {
            // The dialog's custom colours are seeded from every routing's colour, converted from
            // ARGB to the Win32 colour value that ColorDialog.CustomColors stores.
            colorDialog.CustomColors = MDB.DB.RoutingDL.Select(c => ColorTranslator.ToWin32(Color.FromArgb(c.colorInt))).ToArray();
            Initialize(MDB.DB.RoutingDL, true, true, false);
            isDisableInsertRow = true;
        }
        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }
            if (this.Columns[e.ColumnIndex].Name == nameColor || this.Columns[e.ColumnIndex].Name == nameSiColor)
            {
                // The ARGB value of LightGray is the fallback given to ParseEx for colorInt.
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.FromArgb(this[ILcolorInt, e.RowIndex].Value.ParseEx(Color.LightGray.ToArgb()));
            }
            else
            {
                base.DGV_CellFormatting(sender, e);
            }
        }
        private void SpRoutingDGV_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }
            if (this.Columns[e.ColumnIndex].Name == nameColor || this.Columns[e.ColumnIndex].Name == nameSiColor)
            {
                // The dialog opens on the cell's current background colour.
                colorDialog.Color = this[e.ColumnIndex, e.RowIndex].Style.BackColor;
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = colorDialog.Color;
                    // The choice is stored in colorInt as ARGB, which is the value the formatting
                    // reads back to paint the colour columns.
                    this[ILcolorInt, e.RowIndex].Value = this[e.ColumnIndex, e.RowIndex].Style.BackColor.ToArgb();
                }
            }
        }
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            string val = e.FormattedValue?.ToString() ?? "";
            if (val.Null()) { return 0; }
            return 0;
        }
        protected virtual int ActionCheckInputDataIndividual()
        {
            // Uses the same flag, check and reset sequence as the rack grid, with a redraw only if
            // some routing changed.
            MDB.DB.RoutingDL.ForEach(c => c.FlagToUpdate());
            if (MDB.DB.RoutingDL.Any(c => c.Update == 1)) { ActionDraw(false, 0); this.Refresh(); }
            MDB.DB.RoutingDL.ForEach(c => c.Update = 0);
            return 0;
        }
        protected override void SetIL()
        {
            ILprotocol = this.GetIndex("Protocol"); ILcolorInt = this.GetIndex("colorInt"); ILid = this.GetIndex("ID");
        }
        protected override void ActionDelete()
        {
            // False means no row was selected. True means rows were flagged or the user declined,
            // and in both cases no cells are cleared.
            if (!DeleteRowAction())
            {
                foreach (DataGridViewCell cell in SelectedCells)
                {
                    DeleteCellAction(cell);
                }
            }
        }
        private bool DeleteRowAction()
        {
            bool isASK = false;
            bool exists = false;
            for (int i = 0; i < Rows.Count; i++)
            {
                if (Rows[i].Selected)
                {
                    // Confirmation is asked once. After the first Yes, isASK stays true, so later
                    // selected rows are flagged without asking. A No on the first row returns at
                    // once and flags nothing.
                    if (isASK || CEM.Q(CEM.DeleteASKMultiLine, "") == DialogResult.Yes)
                    {
                        this[ILflag, i].Value = TF.Del; isASK = true; exists = true;
                    }
                    else { return true; }
                }
            }
            return exists;
        }
        private void DeleteCellAction(DataGridViewCell cell)
        {
            // Checkbox cells are cleared to 0 and other cells to an empty string. The row is then
            // marked updated.
            if (cell.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell))
            {
                cell.Value = 0;
            }
            else
            {
                cell.Value = "";
            }
            this[ILupdate, cell.RowIndex].Value = 1;
        }
        private int GetRoutingID()
        {
            if (CurrentCell == null || CurrentCell.RowIndex < 0) { return -1; }
            // The ID cell is parsed with -1 as the fallback.
            return this[ILid, CurrentCell.RowIndex].ValStr().ParseEx(-1);
        }
    }
}
