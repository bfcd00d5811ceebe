/*
 * A grid control edits the segment list MDB.DB.SegDL. Initialize sets each item's Filter from its
 * visibility and binds the list, and SetIL finds the column indexes that the validation, delete
 * and sort code read. Cell validation sends address, length and VLAN edits to the matching CFV
 * check. The individual input check flags every item and asks the canvas to redraw. Delete marks
 * whole rows or clears single cells, and sorting flips between ascending and descending, with
 * numeric comparers for the address and VLAN columns.
 */
using ClosedXML.Excel;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using System;
using System.Linq;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class SpSiSegDGV :NetworkDesignAutomation.CustomControl.CcDataGridView<ItemsSegDL>
    {
        /// <summary>
        /// The individual input check invokes this with no null test, so it must be set before that
        /// check runs.
        /// </summary>
        public Action DoRefleshCanvas;

        public SpSiSegDGV():base(true)
        {
            // These two delegates are the hooks the base grid calls for cell validation and for
            // the per-input check.
            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
        }

        public override void ActionTrim()
        {
            ActionTrim(false);
        }

 

        /// <summary>
        /// Takes false to mean the given database's segment list differs from MDB.DB.SegDL, as
        /// judged by COM.CheckIsMatchBindLists. A null argument throws rather than counting as
        /// changed.
        /// </summary>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (currentDB == null)
                throw new ArgumentNullException();
            if(!COM.CheckIsMatchBindLists(currentDB.SegDL, MDB.DB.SegDL))
                return false;
            return true;
        }

        public override void Initialize()
        {
            // All items are reset to 0 first, so an item that has become visible again loses an
            // earlier 2. Hidden items are then set to 2 before the list is bound.
            MDB.DB.SegDL.ForEach(n => n.Filter = 00);
            MDB.DB.SegDL.Where(n => !n.IsVisible).ForEach(n => n.Filter = 02);
            this.Initialize(MDB.DB.SegDL, true, true, false);
        }

        /// <summary>
        /// Column indexes filled by SetIL by property name; they hold 0 until it runs.
        /// </summary>
        int ILseg, ILlen, ILid, ILVlan, ILvlanName
            , ILv6seg, ILv6len;

        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // A null value and any column without a rule both return 0. Otherwise the CFV result
            // is returned as is.
            if (e.FormattedValue.IsNull()) return 0;
            string str = e.FormattedValue.ToString();
            if (e.ColumnIndex == ILseg)
            {
                string strPrefix = this[e.ColumnIndex, e.RowIndex].ValStr()
                        , strLen = this[ILlen, e.RowIndex].ValStr()
                        ,v6strPrefix = this[ILv6seg, e.RowIndex].ValStr()
                        ;
                // -1 is the fallback given to ParseEx when the ID cell text is parsed.
                int id = this[ILid, e.RowIndex].ValStr().ParseEx(-1);
                return CFV.CheckIsValidNetAddress(str, strPrefix ,v6strPrefix, strLen, id);
            }
            if (e.ColumnIndex == ILlen)
            {
                string strPrefix = this[ILseg, e.RowIndex].ValStr(),
                    strlen = this[e.ColumnIndex, e.RowIndex].ValStr(),
                    v6strPrefix = this[ILv6seg, e.RowIndex].ValStr();
                int id = this[ILid, e.RowIndex].ValStr().ParseEx(-1);
                // The argument order differs from the address check: the length text comes before
                // the IPv6 prefix here.
                return CFV.CheckIsValidPrefix(str, strPrefix, strlen, v6strPrefix,id);
            }
            if (e.ColumnIndex == ILVlan)
            {
                string strvlan = this[e.ColumnIndex, e.RowIndex].ValStr();
                return CFV.CheckIsValidVlan(str, strvlan);
            }
            return 0;
        }

        protected virtual int ActionCheckInputDataIndividual()
        {
            // Every item is flagged first, then its Update is reset to 0, and only after that is
            // the canvas redrawn.
            MDB.DB.SegDL.ForEach(n=>n.FlagToUpdate());
            MDB.DB.SegDL.ForEach(n => n.Update = 0);
                        DoRefleshCanvas.Invoke();

            return 0;
        }

        protected override void ActionDelete()
        {
            bool b = false;
            // Whole-row selection wins: only the first selected row is deleted, and the method
            // returns.
            for (int i = 0; i < RowCount; i++)
            {
                if (Rows[i].Selected)
                {
                    b = true;
                    DeleteRow(i);
                    return;
                }
            }
            if (b)
                return;
            // Cells are handled in turn, so a read-only cell stops the loop after earlier cells
            // are already cleared. An address cell deletes its row. Other cells set the row's
            // GLN.U column to 1, then clear to 0 for checkboxes and to an empty string otherwise.
            foreach (DataGridViewCell c in SelectedCells)
            {
                if (c.ReadOnly)
                {
                    CEM.Msg(CEM.CAnnotDeleteThisCell);
                    return;
                }
                if (c.ColumnIndex == ILseg)
                {
                    DeleteRow(c.RowIndex);
                    return;
                }
                this[this.GetName(GLN.U), c.RowIndex].Value = 1;
                if (c.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell))
                    c.Value = 0;
                else
                    c.Value = "";
            }
        }

        private void DeleteRow(int rowIndex)
        {
            // Confirmation is asked only for rows whose flag equals TF.Normal; other rows are
            // marked without asking.
            if (this[ILflag, rowIndex].Value.CompInt(TF.Normal))
                if (CEM.Q(CEM.DeleteASK, this[ILseg, rowIndex].Value?.ToString()) ==
                DialogResult.No)
                    return;
            // The row is marked TF.Del in the GLN.F column, and then COM.DeleteIPDL is called.
            this[this.GetName(GLN.F), rowIndex].Value = TF.Del;
            COM.DeleteIPDL();
        }

        protected override void SortWithProgram(int colIndex)
        {
            DataGridViewColumn col = Columns[colIndex];
            if (col.SortMode != DataGridViewColumnSortMode.Programmatic)
                return;

            // Filtering is held off while the list is reordered, then applied once by FiltedDGV.
            this.IsStoppingFilter = true;
            SortableBindingList<ItemsSegDL> dl = MDB.DB.SegDL;
            // The glyph shows the next direction. First click: None gives ascending order and sets
            // Descending. Second click gives descending order and sets Ascending.
            if (col.HeaderCell.SortGlyphDirection == SortOrder.None ||
                col.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
            {
                if (colIndex == ILseg)
                    CustomSortWithSeg(dl);
                else if (colIndex == ILVlan)
                    CustomSortWithVlan(dl);
                else
                    dl.Sort((a, b) => COM.GetSort(a, b, col.DataPropertyName));
                col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }
            else
            {
                if (colIndex == ILseg)
                    CustomSortRevWithSeg(dl);
                else if (colIndex == ILVlan)
                    CustomSortRevWithVlan(dl);
                else
                    dl.Sort((a, b) => COM.GetSort(b, a, col.DataPropertyName));
                col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }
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
        /// VLANs compare as numbers, with 0 for text that ParseEx cannot read. So "9" sorts before
        /// "10", which a text sort would reverse.
        /// </summary>
        private int CompareCustomVlan(ItemsSegDL a, ItemsSegDL b)
        {
            int i = 0;
            i = a.Vlan.ParseEx(0).CompareTo(b.Vlan.ParseEx(0));
            return i;
        }

        private void CustomSortRevWithSeg(SortableBindingList<ItemsSegDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithSeg(b, a));
        }

        private void CustomSortWithSeg(SortableBindingList<ItemsSegDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithSeg(a, b));
        }

        /// <summary>
        /// Segment rows are ordered by Min, not by the address text.
        /// </summary>
        private int CompareCustomWithSeg(ItemsSegDL a, ItemsSegDL b)
        {
            return a.Min.CompareTo(b.Min);
        }

        protected override void SetIL()
        {
            // Indexes are looked up by property name, so renaming a column's data property keeps
            // these valid.
            ILseg = this.GetIndex(nameof(ItemsSegDL.NetAddress));
            ILlen = this.GetIndex(nameof(ItemsSegDL.Len));
            ILid = this.GetIndex(nameof(ItemsSegDL.ID));
            ILVlan = this.GetIndex(nameof(ItemsSegDL.Vlan));
            ILvlanName = this.GetIndex(nameof(ItemsSegDL.VlanName));
            
            ILv6len = this.GetIndex(nameof(ItemsSegDL.v6Len));
            ILv6seg = this.GetIndex(nameof(ItemsSegDL.v6NetAddress));
        }

   }
}
