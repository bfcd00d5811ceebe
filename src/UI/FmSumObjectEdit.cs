/*
 * Edits a summarized host through three tabs: a bound list of its member hosts, a two-column
 * property grid, and a list of port links. ActionTabChange rebuilds the selected tab's content
 * both on load and on every tab switch, so each tab always reads fresh data from targetObj and
 * MDB.DB. Property edits are validated per cell, written back to targetObj, and the grid is then
 * refreshed from it. On closing, pending tab edits must be accepted first; if no member host is
 * left visible, the summarized host is hidden, its links and unconnected summary ports are
 * removed, and the drawing is redrawn.
 */
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public partial class FmSumObjectEdit : BsEditBox
    {
        /// <summary>
        /// The summarized host under edit; the title, every tab, and the closing logic all read it.
        /// </summary>
        private ItemsSummarizedHost targetObj;
        /// <summary>
        /// Row indexes of HostDGV. They must match the order in which InitializeHostDGV adds the
        /// rows, with labels in column 0 and values in column 1.
        /// </summary>
        private readonly int rowHostName = 0;
        private readonly int rowFree = 1;
        private readonly int rowDevice = 2;
        private readonly int rowType = 3;
        private readonly int rowLoginType = 4;
        private readonly int rowNote = 5;

        #region "Load"

        // Property

        protected override string Title
        {
            get { return Properties.Resources.Title_ObjectInfo + " - " + targetObj.HostName; }
        }

        // Constructor
        public FmSumObjectEdit(ItemsSummarizedHost obj, PictureBox pict, Action<bool, int> drawAction) : base(obj, pict, drawAction)
        {
            // InitializeComponent must run first, because HostsTab and InHostsDGV are created
            // there.
            InitializeComponent();

            targetObj = obj;

            HostsTab.Initialize(InHostsDGV.Export);
        }

        // Load
        private void FmObjectEdit_Load(object sender, EventArgs e)
        {
            // The designer sets SelectedIndex to 0, so the first load fills HostsTab.
            ActionTabChange();
        }

        #endregion

        #region "Tab"

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ActionTabChange();
        }

        #endregion

        #region "Tab-Host"

        private void HostDGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            UpdateHostDGV(e.RowIndex);
        }

        /// <summary>
        /// Sends Ctrl+C and Ctrl+V to the grid's own copy and paste actions; the designer wires
        /// this handler only to InHostsDGV.
        /// </summary>
        protected void DGV_KeyDown(object sender, KeyEventArgs e)
        {
            var dgv = ((BsDataGridView)sender);
            if (e.Control && e.KeyCode == Keys.C)
            {
                dgv.ActionCopy();
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                dgv.ActionPaste();
            }
        }

        #endregion

        #region "Function"

        /// <summary>
        /// On a nonzero error code, shows the message and calls CancelEdit, which puts back the
        /// cell's previous value. e.Cancel is not set.
        /// </summary>
        private void HostDGV_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var errorCode = ActionCheckDataIsValid(e);
            if (errorCode > 0)
            {
                CEM.Msg(errorCode, "", true);
                HostDGV.CancelEdit();
            }
        }

        private void DGV_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps the current cell in the value column. For example, clicking the label cell
            // (0,3) moves the current cell to (1,3).
            if (HostDGV.CurrentCell == null || HostDGV.CurrentCell.RowIndex < 0 || HostDGV.CurrentCell.ColumnIndex < 0) return;

            if (HostDGV.CurrentCell.ColumnIndex == 1) return;

            HostDGV.CurrentCell = HostDGV[1, HostDGV.CurrentCell.RowIndex];
        }

        private void FmSumObjectEdit_Shown(object sender, EventArgs e)
        {
            InHostsDGV.Focus();
        }

        protected override void FmObjectEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused when the tab control's ActionLeave returns false.
            var tabControl = Controls.GetCcTabcontrol();
            if (tabControl != null && !tabControl.ActionLeave())
            {
                e.Cancel = true;
                return;
            }

            targetObj.SetInitialize(true);
            targetObj.SetSiInitialize(true);

            // If no member host has a non-null name and IsVisibleWoOfSummary, hides the HostDL
            // entries with this ID and removes every port link whose source or destination is this
            // host. It also removes ports with IsSummaryPort 2 that are not connected.
            if (targetObj.Hosts.Where(c => c.HostName.NotNull() && c.IsVisibleWoOfSummary).Count() == 0)
            {
                MDB.DB.HostDL.Where(c => c.ID == targetObj.ID).ForEach(c => c.IsVisible = false);
                MDB.DB.PortDL.RemoveAll(c => c.SrcHostCS.ID == targetObj.ID || c.DstHostCS.ID == targetObj.ID);
                MDB.DB.HostPortDic.Values.ForEach(c =>
                    c.RemoveAll(d => d.IsSummaryPort == 2 && !d.IsConnected)
                );
            }

            // After cleanup, refreshes the objects and redraws through the delegate passed to the
            // constructor.
            InitializeObjects();
            drawAction(true, 0);
        }

        #endregion

        #region "Joblogic"

        /// <summary>
        /// Returns 0 when the value is accepted or not checked, and a positive error code
        /// otherwise. Only column 1 of the type and login-type rows is checked, and empty text
        /// always passes.
        /// </summary>
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            var rIdx = e.RowIndex;
            var cIdx = e.ColumnIndex;
            if (cIdx != 1) return 0;

            var text = e.FormattedValue?.ToString() ?? "";
            if (text.Null()) return 0;

            if (rIdx == rowType) return CFV.CheckIsValidObjType(text);
            if (rIdx == rowLoginType) return CFV.CheckIsValidLoginType(text);

            return 0;
        }

        private void ActionTabChange()
        {
            if (tabControl.SelectedTab == HostsTab)
            {
                InHostsDGV.Initialize(targetObj);
            }
            else if (tabControl.SelectedTab == HostTab)
            {
                InitializeHostDGV();
                // Starts on the value cell of the host-name row.
                HostDGV.CurrentCell = HostDGV[1, 0];
            }
            else if (tabControl.SelectedTab == PortTab)
            {
                // Sets Filter to 2 on every port link, then to 0 on links whose source host is one
                // of targetObj's non-null hosts. Destination hosts are not matched. The whole list
                // is then passed to PortDGV.
                MDB.DB.PortDL.ForEach(c => c.Filter = 2);
                MDB.DB.PortDL.Where(c => targetObj.NotNullHosts.Any(d => d == c.SrcHostCS)).ForEach(c => c.Filter = 0);
                PortDGV.Initialize(MDB.DB.PortDL, false, true, true);
            }
        }

        #endregion

        #region "DGV-Host"

        private void InitializeHostDGV()
        {
            HostDGV.Rows.Clear();
            HostDGV.Rows.Add(new object[] { Properties.Resources.Label_Host, targetObj.HostName });
            HostDGV.Rows.Add(new object[] { Properties.Resources.Label_Free, targetObj.FreeName });
            HostDGV.Rows.Add(new object[] { Properties.Resources.Label_Device, targetObj.Device });
            HostDGV.Rows.Add(new object[] { Properties.Resources.Label_Objtype, targetObj.ObjType });
            HostDGV.Rows.Add(new object[] { Properties.Resources.Label_LoginType, targetObj.LoginType });
            HostDGV.Rows.Add(new object[] { Properties.Resources.Label_Note, targetObj.Note });

            // The label column and the host-name and free-name rows are read-only, so only device,
            // type, login type and note can be edited.
            HostDGV.Columns[0].ReadOnly = true;
            HostDGV.Rows[0].ReadOnly = true;
            HostDGV.Rows[1].ReadOnly = true;
        }

        /// <summary>
        /// Writes only the edited row's value back to targetObj, then rewrites all six value cells
        /// from targetObj, so the grid shows exactly what the object now holds.
        /// </summary>
        private void UpdateHostDGV(int rowIndex)
        {
            if (rowIndex == rowType) targetObj.ObjType = HostDGV[1, rowType].Value?.ToString();
            else if (rowIndex == rowDevice) targetObj.Device = HostDGV[1, rowDevice].Value?.ToString();
            else if (rowIndex == rowLoginType) targetObj.LoginType = HostDGV[1, rowLoginType].Value?.ToString();
            else if (rowIndex == rowNote) targetObj.Note = HostDGV[1, rowNote].Value?.ToString();

            HostDGV[1, rowHostName].Value = targetObj.HostName;
            HostDGV[1, rowFree].Value = targetObj.FreeName;
            HostDGV[1, rowDevice].Value = targetObj.Device;
            HostDGV[1, rowType].Value = targetObj.ObjType;
            HostDGV[1, rowLoginType].Value = targetObj.LoginType;
            HostDGV[1, rowNote].Value = targetObj.Note;
        }

        #endregion
    }
}
