/*
 * Grid editor for one host's VRF list, bound to thisHost.VRFs and compared against the VRF
 * dictionary in the shared database. Initialize(host) must run before the comparison, delete and
 * validation methods, which all read thisHost, and SetIL supplies the column indexes they use.
 * Deleting a VRF row or name cell asks for confirmation, flags or clears it, and removes IP
 * entries keyed by host and VRF from the shared IP list. Validation runs per cell through CFV and
 * per list by flagging duplicate VRF names; DeleteErrData and DeleteNullData then drop error rows
 * and empty rows from the grid and from every host list in the shared dictionary.
 */
using CommonClass;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NDA = NetworkDesignAutomation;

namespace NetworkDesignAutomation.UI
{
    public class SpVrfDGV : NDA.CustomControl.CcDataGridView<NetworkDesignAutomation.DataBase.ItemsVRF>
    {
        /// <summary>
        /// Host whose VRFs are shown; every method that reads it needs Initialize(host) first.
        /// </summary>
        private ItemsHostDL thisHost;
        /// <summary>
        /// Column indexes set by SetIL; both are 0 until it runs.
        /// </summary>
        private int ILvrfName, ILvrfFree;

        public SpVrfDGV() : base(false)
        {
            // Gives the base grid its per-cell and whole-list check delegates.
            this.CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
        }

        public override void ActionTrim()
        {
            base.ActionTrim(false);
        }

        /// <summary>
        /// グリッドに表示されているVRFリストの比較を行う
        /// </summary>
        /// <param name="currentDB"></param>
        /// <returns>更新した場合にはfalse</returns>
        override public bool CheckIsNotChangedData(DBnetData currentDB)
        {
            // A null database is rejected with an exception rather than treated as changed.
            if (null == currentDB)
            { throw new ArgumentNullException(); }

            //グリッドに表示されているデータが更新されているかを比較する
            if (currentDB.HostVRFDic.ContainsKey(thisHost.ID) == false) { return false; }

            // A host absent from either database counts as changed; otherwise
            // CheckIsMatchBindLists on the two VRF lists decides.
            if (NDA.UI.MDB.DB.HostVRFDic.ContainsKey(thisHost.ID) == false) { return false; }

            if (COM.CheckIsMatchBindLists(currentDB.HostVRFDic[thisHost.ID], NDA.UI.MDB.DB.HostVRFDic[thisHost.ID]) == false) { return false; }

            return true;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Initialize(ItemsHostDL thisHost)
        {
            if (null == thisHost)
            { throw new ArgumentNullException(); }
            this.thisHost = thisHost;
            Initialize(thisHost.VRFs, true, false, true);
        }

        /// <summary>
        /// エラー行を消去する
        /// </summary>
        override public void DeleteErrData()
        {
            var GetVRFListTmp = this.GetDataList();

            // An error row has Filter other than 2 and Flag from 1 to 19. Each pass marks only the
            // last such row Del, strips Del items from every host list, re-runs CheckInputData and
            // recurses, so three error rows take four calls, the last finding none.
            if (GetVRFListTmp.Any(c => c.Filter != 2 && 0 < c.Flag && c.Flag < 20))
            {
                GetVRFListTmp.LastOrDefault(c => c.Filter != 2 && 0 < c.Flag && c.Flag < 20).Flag = TF.Del;
                NDA.UI.MDB.DB.HostVRFDic.Values.ForEach(c => c.RemoveAll(d => d.Flag == TF.Del));
                CheckInputData();
                DeleteErrData();
            }
        }

        protected override void ActionDelete()
        {
            // Row deletion goes first; cells are cleared only when it returns false, which happens
            // when no selected row was processed. A declined confirmation returns true, so cells
            // are left alone then too.
            if (!DeleteRowAction())
            {
                foreach (DataGridViewCell CellT in this.SelectedCells)
                {
                    DeleteCellAction(CellT);
                }
            }
        }

        private bool DeleteRowAction()
        {
            // Both start false; once the first confirmation is answered yes, IsOneTime skips the
            // question for the remaining rows.
            var IsOneTime = new bool();
            var IsDeleted = new bool();
            for (var l = 0; l < this.Rows.Count; l++)
            {
                // CompareTo(true) is 0 only for selected rows.
                if (0 == this.Rows[l].Selected.CompareTo(true))
                {
                    // Flag 0 rows need confirmation and take their IP entries with them; rows
                    // already flagged are set to Del without asking.
                    if (this[ILflag, l].Value.CompInt(0))//未削除行
                    {
                        if ((IsOneTime) || (DialogResult.Yes == CEM.Q(CEM.DeleteASKMultiLine)))
                        {
                            this[ILflag, l].Value = TF.Del;
                            IsOneTime = true;
                            var TmpHost = thisHost.HostName;
                            var TmpVRF = this[ILvrfName, l].ValStr();//e.FormattedValueはこの文脈では使えない
                            DeleteRelateRow(TmpHost, TmpVRF);
                            IsDeleted = true;
                        }
                        else { return true; }
                    }
                    else//既削除行
                    {
                        this[ILflag, l].Value = TF.Del;
                        IsDeleted = true;
                    }
                }
            }
            return IsDeleted;
        }

        private void DeleteCellAction(DataGridViewCell cell)
        {
            // Reset on every call, so each VRF name cell in a multi-cell selection gets its own
            // question.
            var IsOneTIme = false;
            // Check box cells reset to 0, VRF name cells go through confirmation and IP cleanup,
            // and all other cells are cleared.
            if (cell.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell)) { cell.Value = 0; }
            else if (cell.ColumnIndex == ILvrfName)
            {
                if (this[this.GetName(GLN.F), cell.RowIndex].Value.CompInt(0))//未削除行
                {
                    if ((IsOneTIme) || (DialogResult.Yes == CEM.Q(CEM.DeleteASKMultiLine)))
                    {
                        IsOneTIme = true;
                        var TmpHost = thisHost.HostName;
                        var TmpVRF = cell.ValStr();
                        DeleteRelateRow(TmpHost, TmpVRF);
                        cell.Value = "";
                    }
                    else { return; }
                }
                else//既削除行
                {
                    cell.Value = "";
                }
            }
            else { cell.Value = ""; }
            // Marks the row updated in every branch except a declined confirmation.
            this[ILupdate, cell.RowIndex].Value = 1;
        }

        private void DeleteRelateRow(string host, string vrf)
        {
            string HostVRF;
            if (vrf.NotNull())
            {
                // The key matches IP entries' HostVR: host R1 with VRF A gives R1_A, and a VRF
                // that fails NotNull gives just R1.
                HostVRF = host + "_" + vrf;
            }
            else
            {
                HostVRF = host;
            }
            // Without a usable key nothing is removed; otherwise every IP entry with exactly that
            // HostVR goes.
            if (HostVRF.NotNull())
            {
                NDA.UI.MDB.DB.IPDL.RemoveAll(c => c.HostVR == HostVRF);
            }
        }

        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // A null edit value is checked as empty text.
            var NewData = e.FormattedValue?.ToString() ?? "";

            if (ILvrfName == e.ColumnIndex)
            {
                // Passes the cell's value from before the edit, the new name and the host name to
                // CFV, whose result code is returned.
                var host = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                return NDA.Common.CFV.CheckIsValidVrfName(NewData, host, thisHost.HostName);
            }
            else if (ILvrfFree == e.ColumnIndex)
            {
                return NDA.Common.CFV.CheckIsValidFreeName(NewData);
            }
            // Other columns pass with 0.
            return 0;
        }


        /// <summary>
        /// Runs FlagToUpdate on every VRF, flags each member of any group sharing a VrfName as
        /// NotUnique, then clears Update on all; names A, A, B flag both A items and leave B.
        /// Always returns 0.
        /// </summary>
        private int ActionCheckInputDataIndividual()
        {
            // 1アイテムの複数回更新を防ぐ
            thisHost.VRFs.ForEach(c => c.FlagToUpdate());

            // vrfリストに同じ名前が存在しないか
            foreach (var item in thisHost.VRFs.GroupBy(c => c.VrfName).Where(c => 1 < c.Count()))
            {
                item.ForEach(c => c.Flag = TF.NotUnique);
            }

            thisHost.VRFs.ForEach(c => c.Update = 0);

            return 0;
        }


        protected override void SetupContextMenu()
        {
            var TrimMenuItem = new ToolStripMenuItem
            {
                Text = Properties.Resources.Menu_Cut
            };
            TrimMenuItem.Click += TrimItem_Click;
            var CopyMenuItem = new ToolStripMenuItem
            {
                Text = Properties.Resources.Menu_Copy
            };
            CopyMenuItem.Click += CopyItem_Click;
            var PasteMenuItem = new ToolStripMenuItem
            {
                Text = Properties.Resources.Menu_Paste
            };
            PasteMenuItem.Click += PasteItem_Click;
            myContextMenu = new ContextMenuStrip();
            myContextMenu.Items.AddRange(new ToolStripItem[] { TrimMenuItem, CopyMenuItem, PasteMenuItem });
            myContextMenu.Name = "ContextMenuForMenuBar";
            // Fixed size, not multiplied by DpiScale.
            myContextMenu.Size = new Size(168, 26);
            this.ContextMenuStrip = myContextMenu;
        }
        protected override void DeleteNullData()
        {
            // A row counts as empty when every non-ignored column's bound property is null per
            // isNull; such rows are flagged Del and then removed from the grid list and from every
            // host list in the shared dictionary.
            var DataList = this.GetDataList();
            if (null == DataList) { return; }
            foreach (var item in DataList)
            {
                var IsNotNullRow = false;
                for (int i = 0; i < ColumnCount; i++)
                {
                    if (this.GetIgnoreCol(i)) { continue; }
                    // The first non-null value ends the scan for that row.
                    if (!item.GetValueWithProperty(Columns[i].DataPropertyName).isNull())
                    {
                        IsNotNullRow = true;
                        break;
                    }
                }
                if (IsNotNullRow == false)
                {
                    item.Flag = TF.Del;
                }
            }
            if (DataList.Any(c => c.Flag == TF.Del))
            {
                IsStoppingFilter = true;
                DataList.RemoveAll(c => c.Flag == TF.Del);
                NDA.UI.MDB.DB.HostVRFDic.Values.ForEach(c => c.RemoveAll(d => d.Flag == TF.Del));
                // The grid is refiltered only when filtering is enabled.
                if (CanUseFilter) { this.FiltedDGV(); }
                IsStoppingFilter = false;
            }
        }

        override protected void SetIL()
        {
            // These two column names must match the grid's columns for validation and name-cell
            // deletion to find them.
            ILvrfName = this.GetIndex("VrfForDGV");
            ILvrfFree = this.GetIndex("VrfFreeName");
        }

        /// <summary>
        /// 使われない。デザイナー用
        /// </summary>
        public override void Initialize()
        { }

        /// <summary>
        /// 使われない。デザイナー用
        /// </summary>
        public override bool CheckIsNotChangedData(DBmanual currentDB)
        {
            return true;
        }
    }
}
