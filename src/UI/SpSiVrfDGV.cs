/*
 * Edits the VRF list in a grid and removes the IP rows tied to a VRF when it is deleted.
 * Initialize sets each VRF's Filter and binds a new SortableBindingList built from MDB.DB.VRFDL.
 * When rows are dropped as TF.Del, they are also removed from each host's list in
 * MDB.DB.HostVRFDic. DeleteErrData removes flagged rows one at a time, rechecking input after
 * each, and DeleteNullData removes rows with no value in any counted column. Every input check
 * calls DoRefleshCanvas, which must be assigned first.
 */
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
    public class SpSiVrfDGV : CcDataGridView<ItemsVRF>
    {
        private int ILvrfName;
        private int ILhostName;
        public Action DoRefleshCanvas;

        public SpSiVrfDGV() : base(true)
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
            if (!COM.CheckIsMatchLists(currentDB.VRFDL.ToList(), MDB.DB.VRFDL.ToList(), null))
            {
                return false;
            }
            return true;
        }

        public override void Initialize()
        {
            // Every VRF is reset to 0 first, so one no longer summarized or hidden loses an
            // earlier Filter 2.
            MDB.DB.VRFDL.ForEach(c => c.Filter = 0);
            // Filter 2 goes to summarized VRFs, VRFs whose host is summarized, and VRFs not
            // visible without the summary.
            MDB.DB.VRFDL.Where(
                c => c is ItemsSummarizedVRF ||
                c.MyHost is ItemsSummarizedHost ||
                !c.IsVisibleWithoutSum).ForEach(c => c.Filter = 2);

            Initialize(new SortableBindingList<ItemsVRF>(MDB.DB.VRFDL.ToList()), true, true);
        }

        public override void DeleteErrData()
        {
            var dl = DataGridViewExtentions.GetDataList<ItemsVRF>(this);

            // Errors are rows not hidden by Filter 2 with a Flag from 1 to 19. Each call marks the
            // last such row TF.Del, drops TF.Del entries from every list in HostVRFDic, reruns
            // CheckInputData and calls itself; with errors on rows 3 and 7, row 7 goes first and
            // the checks rerun before the next is chosen, so recursion depth grows with the error
            // count.
            if (dl.Any(c => c.Filter != 2 && 0 < c.Flag && c.Flag < 20))
            {
                dl.LastOrDefault(c => c.Filter != 2 && 0 < c.Flag && c.Flag < 20).Flag = TF.Del;
                MDB.DB.HostVRFDic.Values.ForEach(c => c.RemoveAll(d => d.Flag == TF.Del));
                CheckInputData();
                DeleteErrData();
            }
        }

        protected override void ActionDelete()
        {
            // Cell clearing runs only when no whole row was marked; a declined prompt makes
            // DeleteRowAction return true and also skips it.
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
            bool isDel = false;
            bool isMsg = false;

            for (int i = 0; i < Rows.Count; i++)
            {
                if (Rows[i].Selected)
                {
                    // Flag 0 rows need confirmation, asked once per loop through isMsg; other rows
                    // are marked without asking, and a No returns true at once.
                    if (this[ILflag, i].Value.CompInt(0))
                    {
                        if (isMsg || CEM.Q(CEM.DeleteASKMultiLine, "") == DialogResult.Yes)
                        {
                            this[ILflag, i].Value = TF.Del;
                            isMsg = true;
                            var host = this[ILhostName, i].ValStr();
                            var vrf = this[ILvrfName, i].ValStr();
                            DeleteRelateRow(host, vrf);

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
            // isMsg is local, so each VRF cell on a Flag 0 row prompts on its own.
            bool isMsg = false;

            // Checkbox cells reset to 0; a declined prompt returns before the update column is
            // set.
            if (cell.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell))
            {
                cell.Value = 0;
            }
            else if (cell.ColumnIndex == ILvrfName)
            {
                if (this[this.GetName(GLN.F), cell.RowIndex].Value.CompInt(0))
                {
                    if (isMsg || CEM.Q(CEM.DeleteASKMultiLine, "") == DialogResult.Yes)
                    {
                        isMsg = true;
                        var host = this[ILhostName, cell.RowIndex].ValStr();
                        var vrf = cell.ValStr();
                        DeleteRelateRow(host, vrf);
                        cell.Value = "";
                    }
                    else
                    {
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

        private void DeleteRelateRow(string host, string vrf)
        {
            string hostVRF;
            // Builds the HostVR key: host R1 with VRF A gives R1_A, an empty VRF gives R1, and an
            // empty key removes nothing.
            if (vrf.NotNull()) { hostVRF = host + "_" + vrf; }
            else { hostVRF = host; }

            if (hostVRF.NotNull())
            {
                MDB.DB.IPDL.RemoveAll(c => c.HostVR == hostVRF);
            }
        }

        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            var formatedValue = e.FormattedValue?.ToString() ?? "";
            if (e.ColumnIndex == ILvrfName)
            {
                // CFV receives the new name, the cell's current name and the row's host name.
                var vrfOld = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                var hostVrf = this[ILhostName, e.RowIndex].ValStr();
                return CFV.CheckIsValidVrfName(formatedValue, vrfOld, hostVrf);
            }
            return 0;
        }

        private int ActionCheckInputDataIndividual()
        {
            // Redraws on every check and reports 0.
            DoRefleshCanvas();
            return 0;
        }

        protected override void DeleteNullData()
        {
            var dl = DataGridViewExtentions.GetDataList<ItemsVRF>(this);
            if (dl == null) { return; }
            foreach (var row in dl)
            {
                // A row is empty when isNull holds for its property in every column GetIgnoreCol
                // does not skip; such rows get TF.Del.
                var isExistVal = false;
                for (int i = 0; i < ColumnCount; i++)
                {
                    if (!DataGridViewExtentions.GetIgnoreCol(this, i) &&
                        !row.GetValueWithProperty(Columns[i].DataPropertyName).isNull())
                    {
                        isExistVal = true;
                        break;
                    }
                }
                if (!isExistVal)
                {
                    row.Flag = TF.Del;
                }
            }
            if (dl.Any(c => c.Flag == TF.Del))
            {
                // Filtering is held off while flagged rows leave the bound list and the HostVRFDic
                // lists, and the filter is reapplied only when CanUseFilter is true.
                IsStoppingFilter = true;
                dl.RemoveAll(c => c.Flag == TF.Del);
                MDB.DB.HostVRFDic.Values.ForEach(c => c.RemoveAll(d => d.Flag == TF.Del));
                if (CanUseFilter) { DataGridViewExtentions.FiltedDGV(this); }
                IsStoppingFilter = false;
            }
        }

        protected override void SetIL()
        {
            // The VRF column is found through its VrfForDGV binding.
            ILvrfName = this.GetIndex("VrfForDGV");
            ILhostName = this.GetIndex("HostName");
        }
    }
}
