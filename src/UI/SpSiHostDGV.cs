/*
 * Edits the host list MDB.DB.HostDL in a grid, validates cells through CFV by column, and removes
 * related port and IP rows when hosts are deleted. Initialize sets each host's Filter before
 * binding. SetIL resolves the column indexes that validation and deletion compare against. The
 * input check marks duplicate host names and asks the owner to redraw through DoRefleshCanvas.
 * Deleting first tries whole selected rows and clears single cells only when no row was marked,
 * and a programmatically sortable header toggles its order, comparing management IPs by number.
 */
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using System.Linq;
using System.Windows.Forms;
using System;

using NetworkDesignAutomation.Common;
using CommonClass;

namespace NetworkDesignAutomation.UI
{
    public class SpSiHostDGV : CcDataGridView<ItemsHostDL>
    {
        public int ILhostName;
        private int ILobjType;
        private int ILfreeName;
        private int ILmgmtIP;
        private int ILloginType;
        /// <summary>
        /// Has no default and is invoked directly by the input check when any host has Update 1, so
        /// the owner assigns it before checks run.
        /// </summary>
        public Action DoRefleshCanvas;

        public SpSiHostDGV() : base(true)
        {
            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
        }
        
        public override void ActionTrim()
        {
            ActionTrim(false);
        }

        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (currentDB == null) { throw new ArgumentNullException(); }
            if (!COM.CheckIsMatchBindLists(currentDB.HostDL, MDB.DB.HostDL))
            {
                return false;
            }
            return true;
        }

        public override void Initialize()
        {
            foreach (var c in MDB.DB.HostDL)
            {
                // Summarized hosts and hosts not visible without the summary get Filter 2 and
                // IsSiVisible false; every other host gets Filter 0.
                if (c is ItemsSummarizedHost || !c.IsVisibleWoOfSummary)
                {
                    c.IsSiVisible = false;
                    c.Filter = 2;
                }
                else { c.Filter = 0; }
            }
            Initialize(MDB.DB.HostDL, true, true);
        }

        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // A null formatted value is checked as the empty string; columns other than the five
            // resolved in SetIL return 0.
            var formatedValue = e.FormattedValue?.ToString() ?? "";
            if (e.ColumnIndex == ILhostName)
            {
                var hostOld = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                return CFV.CheckIsValidHost(formatedValue, hostOld);
            }
            else if (e.ColumnIndex == ILobjType)
            {
                return CFV.CheckIsValidObjType(formatedValue);
            }
            else if (e.ColumnIndex == ILfreeName)
            {
                return CFV.CheckIsValidFreeName(formatedValue);
            }
            else if (e.ColumnIndex == ILmgmtIP)
            {
                return CFV.CheckIsValidMgmtIP(formatedValue);
            }
            else if (e.ColumnIndex == ILloginType)
            {
                return CFV.CheckIsValidLoginType(formatedValue);
            }
            return 0;
        }

        private int ActionCheckInputDataIndividual()
        {
            MDB.DB.HostDL.ForEach(c => c.FlagToUpdate());

            // The NotUnique mark is written after FlagToUpdate, so it is what remains; two rows
            // both named R1 both end with TF.NotUnique.
            foreach (var hostGr in MDB.DB.HostDL.GroupBy(c => c.HostName).Where(c => c.Count() >= 2))
            {
                foreach(var host in hostGr)
                {
                    host.Flag = TF.NotUnique;
                }
            }

            // Redraws once if any host has Update 1, then clears Update on every host so the next
            // check starts from 0.
            if (MDB.DB.HostDL.Any(c => c.Update == 1)) 
            {
                DoRefleshCanvas();
            }

            MDB.DB.HostDL.ForEach(c => c.Update = 0);
            return 0;
        }

        protected override void ActionDelete()
        {
            // Cells are cleared one by one only when DeleteRowAction returns false; a declined
            // prompt makes it return true, which also skips cell clearing.
            if (!DeleteRowAction())
            {
                foreach (DataGridViewCell cell in SelectedCells)
                {
                    DeleteCellAction(cell);
                }
            }
        }

        private void DeleteRelateRow(string host)
        {
            if (!host.isNull())
            {
                // Removes ports using the host as either end and the host's IP rows; an empty name
                // removes nothing.
                MDB.DB.PortDL.RemoveAll(c => c.SrcHostName == host || c.DstHostName == host);
                MDB.DB.IPDL.RemoveAll(c => c.HostName == host);
            }
        }

        private bool DeleteRowAction()
        {
            bool isDel = false;
            bool isMsg = false;

            for (int i = 0; i < Rows.Count; i++)
            {
                if (Rows[i].Selected)
                {
                    // A Flag of 0 needs confirmation; rows with any other Flag are marked deleted
                    // without asking.
                    if (this[ILflag, i].Value.CompInt(0))
                    {
                        // isMsg lets one Yes cover later rows in the loop: with rows 2 and 5
                        // selected, one prompt deletes both. A No returns at once, leaving rows
                        // already marked as they are.
                        if (isMsg || CEM.Q(CEM.DeleteASKMultiLine, "") == DialogResult.Yes)
                        {
                            this[ILflag, i].Value = TF.Del;
                            isMsg = true;
                            
                            var host = this[ScH.Name, i].Value?.ToString();
                            DeleteRelateRow(host);

                            isDel = true;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        this[ILflag, i].Value = TF.Del;
                        isDel = true;
                    }
                }
            }
            return isDel;
        }

        private void DeleteCellAction(DataGridViewCell cell)
        {
            // isMsg is local, so every call prompts again for a host cell on a row whose Flag is
            // 0.
            bool isMsg = false;

            // Checkbox cells are reset to 0 rather than emptied.
            if (cell.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell))
            {
                cell.Value = 0;
            }
            else if (cell.ColumnIndex == ILhostName)
            {
                if (this[this.GetName(GLN.F), cell.RowIndex].Value.CompInt(0))
                {
                    if (isMsg || CEM.Q(CEM.DeleteASKMultiLine, "") == DialogResult.Yes)
                    {
                        isMsg = true;
                        var host = cell.Value?.ToString();
                        DeleteRelateRow(host);
                        cell.Value = "";
                    }
                    else
                    {
                        // Declining returns before the row's update column is set.
                        return;
                    }
                }
                else
                {
                    cell.Value = "";
                }
            }
            else
            {
                cell.Value = "";
            }
            this[ILupdate, cell.RowIndex].Value = 1;
        }

        protected override void SortWithProgram(int colIndex)
        {
            DataGridViewColumn col = Columns[colIndex];
            if (col.SortMode == DataGridViewColumnSortMode.Programmatic)
            {
                // IsStoppingFilter stays true while the bound list is reordered and is cleared
                // only after FiltedDGV reapplies the filter.
                IsStoppingFilter = true;
                var dl = DataGridViewExtentions.GetDataList<ItemsHostDL>(this);

                // With no glyph or Ascending, the list is sorted a before b and the glyph becomes
                // Descending; otherwise it is sorted b before a and the glyph becomes Ascending,
                // so repeated clicks alternate.
                if (col.HeaderCell.SortGlyphDirection == SortOrder.None ||
                    col.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                {
                    if (colIndex == ILmgmtIP) { CustomSortWithIP(dl); }
                    else { dl.Sort((a, b) => COM.GetSort(a, b, col.DataPropertyName)); }
                    col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                else
                {
                    if (colIndex == ILmgmtIP) { CustomSortRevWithIP(dl); }
                    else { dl.Sort((a, b) => COM.GetSort(b, a, col.DataPropertyName)); }
                    col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                DataGridViewExtentions.FiltedDGV(this);
                IsStoppingFilter = false;
            }
        }

        private void CustomSortRevWithIP(SortableBindingList<ItemsHostDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithIP(b, a));
        }

        private void CustomSortWithIP(SortableBindingList<ItemsHostDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithIP(a, b));
        }

        private int CompareCustomWithIP(ItemsHostDL a, ItemsHostDL b)
        {
            // Compares the uint values COM.GetIP10 returns for MgmtIP instead of the strings.
            uint aInt = COM.GetIP10(a.MgmtIP);
            uint bInt = COM.GetIP10(b.MgmtIP);
            return aInt.CompareTo(bInt);
        }


        protected override void SetIL()
        {
            // Indexes are looked up by bound property name; validation and deletion compare
            // e.ColumnIndex and cell.ColumnIndex with these fields.
            ILhostName = this.GetIndex("HostName");
            ILobjType = this.GetIndex("ObjType");
            ILfreeName = this.GetIndex("FreeName");
            ILmgmtIP = this.GetIndex("MgmtIP");
            ILloginType = this.GetIndex("LoginType");
        }
    }
}
