/*
 * Shows the small-item list MDB.DB.SIDL in an editable grid and ties each row to a tab by its
 * SmallItem name. Moving the current cell passes that row's name to ChangeTab. Deleting a value
 * asks for confirmation and passes the matched name to DeleteTab. Edits to the SmallItem column
 * are rejected when another item already uses the name. The owner wires behaviour through the
 * three Action fields, which default to no-ops, so an unassigned one does nothing.
 */
using CommonClass;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using System;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;

namespace NetworkDesignAutomation.UI
{
    public class SpSiDGV : CcDataGridView<ItemsSI>
    {
        /// <summary>
        /// While true, selection changes return early and ChangeTab is not called.
        /// </summary>
        public bool IsStopTabChangeAction { get; set; }
        public Action<DataGridViewCellEventArgs> ActionCellDoubleClick = _ => { };
        public Action<string> DeleteTab = _ => { };
        public Action<string> ChangeTab = _ => { };
        /// <summary>
        /// Column index of SmallItem, set by SetIL; as an int field it reads 0 until then, so a
        /// selection change before SetIL reads column 0.
        /// </summary>
        public int ILsiName;

        public SpSiDGV() : base(true)
        {
            this.CellDoubleClick += new DataGridViewCellEventHandler(DGV_CellDoubleClick);
            this.SelectionChanged += new EventHandler(SpSiDGV_SelectionChanged);
            this.CheckDataIsValid = ActionCheckDataIsValid;
        }

        public override void ActionTrim()
        {
            ActionTrim(false);
        }

        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (!COM.CheckIsMatchBindLists(currentDB.SIDL, MDB.DB.SIDL))
            {
                return false;
            }
            return true;
        }

        public override void Initialize()
        {
            // Sorts the shared list in place by No before binding, so rows appear in No order.
            MDB.DB.SIDL.Sort((a, b) => a.No.CompareTo(b.No));
            Initialize(MDB.DB.SIDL, true, false, false);
        }

        private void SpSiDGV_SelectionChanged(object sender, EventArgs e)
        {
            if (IsStopTabChangeAction) { return; }
            if (CurrentCell == null || CurrentCell.RowIndex < 0) { return; }
            var name = this[ILsiName, CurrentCell.RowIndex].ValStr();
            ChangeTab(name);
        }

        private void DGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 ) { return; }
            ActionCellDoubleClick(e);
        }

        protected override void ActionDelete()
        {
            foreach(DataGridViewCell cell in SelectedCells)
            {
                if (cell.Value.isNull()) { continue; }
                // The lookup compares every selected cell's value with SmallItem, whatever its
                // column; cells with no match or a declined prompt keep their value.
                var si = MDB.DB.SIDL.FirstOrDefault(c => c.SmallItem.Comp(cell.Value));
                if (si != null && CEM.Q(CEM.DeleteASK, cell.Value.ToString()) == DialogResult.Yes)
                {
                    DeleteTab(si.SmallItem);
                    cell.Value = "";
                }
            }
        }

        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == this.GetIndex("SmallItem"))
            {
                if (e.FormattedValue.isNull()) { return 0; }
                var val = e.FormattedValue.ToString();
                // Returning 0 for an unchanged value keeps a row from being reported as a
                // duplicate of itself.
                if (this[e.ColumnIndex, e.RowIndex].Value.Comp(val)) {
                    return 0;
                }
                else if (MDB.DB.SIDL.Any(c => c.SmallItem == val))
                {
                    return CEM.Duplicate;
                }
            }
            return 0;
        }

        protected override void SetIL()
        {
            ILsiName = this.GetIndex("SmallItem");
        }
    }
}
