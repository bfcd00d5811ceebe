/*
 * Edits one host object (ItemsHostDL) across four tabs: a two-column host-info grid, and grids for
 * its ports, VRFs and IP entries. Each time a tab is selected, ActionTabChange rebuilds that tab's
 * grid from targetObj, so the grids always reflect the object's current state. Host-grid edits are
 * checked per row by CFV validators. UpdateHostDGV then writes the edit into targetObj and reloads
 * every row from it. Port data can be pulled from the matching device record (BtnInport) or pushed
 * back to it (ExportPortDataToDevice), and both switch the fix-port flag on. The summarize button
 * closes the form with a flag set, so FormClosing hands the host to the summarize callback instead
 * of running the base closing logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using NetworkDesignAutomation.Device;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;

using CommonClass;
using System.Text.RegularExpressions;
using NetworkDesignAutomation.CustomControl;

namespace NetworkDesignAutomation.UI
{
    public partial class FmObjectEdit : BsEditBox
    {
        #region 宣告欄位

        /// <summary>
        /// Host資訊列
        /// </summary>
        private readonly int rowHostName = 0;
        /// <summary>
        /// Row indices into HostDGV, whose column 1 holds each value; they must match the order of
        /// the Rows.Add calls in InitializeHostDGV (for example, rowSummaryID = 4 is the fifth row
        /// added).
        /// </summary>
        private readonly int rowFree = 1;
        private readonly int rowDevice = 2;
        private readonly int rowType = 3;
        private readonly int rowSummaryID = 4;
        private readonly int rowMgmt = 5;
        private readonly int rowLoginType = 6;
        private readonly int rowRack = 7;
        private readonly int rowNote = 8;

        /// <summary>
        /// The host being edited; the grids and handlers write straight into this object.
        /// </summary>
        private ItemsHostDL targetObj;
        /// <summary>
        /// Called with the host when the form closes through the summarize button; only the first
        /// constructor assigns it.
        /// </summary>
        private Action<ItemsHostDL> actionToSummaize;

        /// <summary>
        /// These start as no-op lambdas; both constructors overwrite them with the passed
        /// delegates.
        /// </summary>
        private Action<string> actionOpenDeviceTab = (s) => { };
        private Action<string> actionOpenRackTab = (s) => { };

        /// <summary>
        /// Set by BtnSummarize_Click just before Close, and read by FormClosing to choose the
        /// summarize path.
        /// </summary>
        private bool isChangingSummarize = false;
        /// <summary>
        /// Written by CheckCanUpdateDevice, which Load hands to the port tab as a callback.
        /// </summary>
        private bool canUpdateDevice = false;

        #endregion
        
        #region 宣告 Property

        protected override string Title
        {
            get
            {
                // Reads targetObj, so it gives a usable title only after a constructor has
                // assigned the host.
                return Resources.Title_ObjectInfo + " - " + targetObj.HostName;
            }
        }

        #endregion

        #region Public Function

        /// <summary>
        /// Rejects a null host before building controls, and hides the summarize button when the
        /// host cannot be summarized.
        /// </summary>
        public FmObjectEdit(ItemsHostDL obj, PictureBox pict, Action<bool, int> drawAction, Action<ItemsHostDL> actionToSummaize, Action<string> actionOpenRackTab, Action<string> actionOpenDeviceTab) : base(obj, pict, drawAction)
        {
            if (obj == null) throw new ArgumentNullException();

            // Must run before HideSummarizeBtn, which touches BtnSummarize and HostDGV.
            InitializeComponent();

            targetObj = obj;
            this.actionToSummaize = actionToSummaize;
            if (!obj.CanSummarize)
                HideSummarizeBtn();

            this.actionOpenDeviceTab = actionOpenDeviceTab;
            this.actionOpenRackTab = actionOpenRackTab;
        }

        /// <summary>
        /// Has no null check and no summarize callback, so the summarize button is always hidden
        /// here.
        /// </summary>
        public FmObjectEdit(ItemsHostDL obj, Action<string> actionOpenRackTab, Action<string> actionOpenDeviceTab) : base(obj)
        {
            InitializeComponent();

            targetObj = obj;
            HideSummarizeBtn();

            this.actionOpenDeviceTab = actionOpenDeviceTab;
            this.actionOpenRackTab = actionOpenRackTab;
        }

        public override void Show(bool startPortTab)
        {
            // Choosing the port tab before showing lets FmObjectEdit_Shown focus PortDGV instead
            // of HostDGV.
            if (startPortTab)
            {
                this.tabControl.SelectedTab = this.PortTab;
            }

            base.Show();
        }

        protected override void FmObjectEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A null argument throws ArgumentNullException before any close logic runs.
            if (e == null) throw new ArgumentNullException();

            // If the tab control refuses to leave, the close is cancelled and the flag is cleared,
            // so the next close is a normal one. The base closing logic is skipped on this path.
            if (isChangingSummarize)
            {
                CcTabControl ccTabcontrol = this.Controls.GetCcTabcontrol();
                if (ccTabcontrol != null && !ccTabcontrol.ActionLeave())
                {
                    isChangingSummarize = false;
                    e.Cancel = true;
                    return;
                }

                // The callback gets the base's obj cast with as, so a non-host obj would arrive as
                // null.
                this.actionToSummaize(obj as ItemsHostDL);
            }
            else
            {
                base.FmObjectEdit_FormClosing(sender, e);
            }
        }

        #endregion

        #region 視窗初始、表格初始

        /// <summary>
        /// Gives the port tab UpdateDevice and CheckCanUpdateDevice as callbacks, then builds the
        /// grid of the selected tab (the host tab by default, since SelectedIndex is 0).
        /// </summary>
        private void FmObjectEdit_Load(object sender, EventArgs e)
        {
            PortTab.Initialize(UpdateDevice, CheckCanUpdateDevice);
            ActionTabChange();
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ActionTabChange();
        }

        #endregion

        #region HostDGV 修改時抓最新時間、檢查輸入副檔名及 Import Btn 功能

        /// <summary>
        /// Commits the finished edit into targetObj and reloads all value cells from it.
        /// </summary>
        private void HostDGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            UpdateHostDGV(e.RowIndex);
        }

        /// <summary>
        /// Ctrl+C and Ctrl+V route to the grid's own copy and paste; a sender that is not a
        /// BsDataGridView makes the cast throw.
        /// </summary>
        protected void DGV_KeyDown(object sender, KeyEventArgs e)
        {
            if (e == null || sender == null) throw new ArgumentNullException();

            BsDataGridView dgv = (BsDataGridView)sender;

            if (e.Control && e.KeyCode == Keys.C)
            {
                dgv.ActionCopy();
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                dgv.ActionPaste();
            }
        }

        private void HostDGV_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // ActionCheckDataIsValid returns 0 for valid input; any positive value is a message id
            // to show.
            int msgId = ActionCheckDataIsValid(e);

            if (msgId > 0)
            {
                CEM.Msg(msgId);
                // Cancelling the edit restores the cell's previous value; e.Cancel is not set, so
                // the cell still loses focus.
                this.HostDGV.CancelEdit();
            }
        }
        
        private void BtnExport_Click(object sender, EventArgs e)
        {
            ExportPortDataToDevice();
        }

        /// <summary>
        /// Copies ports, login type and object type from the device record whose name equals
        /// targetObj.Device. It stops with a message if the host is null, the device name is empty
        /// or no record matches.
        /// </summary>
        private void BtnInport_Click(object sender, EventArgs e)
        {
            #region 錯誤判斷
            if (this.targetObj == null)
            {
                CEM.Msg(CEM.ErrCloseAgain);
                return;
            }

            if (this.targetObj.Device.Null())
            {
                CEM.Msg(CEM.ErrNullDevice);
                return;
            }

            ItemsDevice device = MDB.DB.DeviceDL.FirstOrDefault(c => c.DeviceName == this.targetObj.Device);
            if (device == null)
            {
                CEM.Msg(CEM.ErrCloseAgain);
                return;
            }
            #endregion

            COM.UpdateHostPorts(this.targetObj, device);
            this.targetObj.LoginType = device.LoginType;
            this.targetObj.ObjType = device.ObjType;

            // Setting Checked raises ChkFixPort_CheckedChanged, which stores IsFixPort and blocks
            // new port rows; if it is already checked, no event fires.
            if (!ChkFixPort.Checked)
                ChkFixPort.Checked = true;

            this.Refresh();
            CEM.Msg(CEM.NormalEnd);
        }

        #endregion

        /// <summary>
        /// Keeps the current cell in the value column: clicking a label in column 0 moves to column
        /// 1 of the same row. The reassignment raises this event again, but the second pass sees
        /// column 1 and stops.
        /// </summary>
        private void HostDGV_SelectionChanged(object sender, EventArgs e)
        {
            if (this.HostDGV.CurrentCell == null || this.HostDGV.CurrentCell.RowIndex < 0 || this.HostDGV.CurrentCell.ColumnIndex < 0) return;

            if (this.HostDGV.CurrentCell.ColumnIndex != 1)
            {
                this.HostDGV.CurrentCell = this.HostDGV[1, this.HostDGV.CurrentCell.RowIndex];
            }
        }

        /// <summary>
        /// Focuses the grid of whichever tab is selected when the form first appears.
        /// </summary>
        private void FmObjectEdit_Shown(object sender, EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.PortTab)
            {
                this.PortDGV.Focus();
            }
            else
            {
                this.HostDGV.Focus();
            }
        }

        #region HostDGV Process

        /// <summary>
        /// Delete blanks the current value and commits it at once. Empty text passes
        /// ActionCheckDataIsValid anyway, so skipping validation here allows nothing that editing
        /// would refuse.
        /// </summary>
        private void HostDGV_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (this.HostDGV.CurrentCell == null) return;

                this.HostDGV.CurrentCell.Value = "";
                UpdateHostDGV(this.HostDGV.CurrentCell.RowIndex);
            }
        }

        /// <summary>
        /// Chooses autocomplete suggestions by row: device names, rack names that are not vacant,
        /// or existing free names. The final else turns suggestions off, because the grid can reuse
        /// one editing TextBox across cells and a list set for one row would otherwise carry over.
        /// </summary>
        private void HostDGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox tb = e.Control as TextBox;
            if (tb == null) return;


            if (this.HostDGV.CurrentCell.RowIndex == rowDevice && this.HostDGV.CurrentCell.ColumnIndex == 1)
            {
                AutoCompleteStringCollection col = new AutoCompleteStringCollection();
                col.AddRange(MDB.DB.DeviceDL.Select(c => c.DeviceName).ToArray());

                tb.AutoCompleteMode = AutoCompleteMode.Suggest;
                tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                tb.AutoCompleteCustomSource = col;
            }
            else if (this.HostDGV.CurrentCell.RowIndex == rowRack && this.HostDGV.CurrentCell.ColumnIndex == 1)
            {
                tb.AutoCompleteMode = AutoCompleteMode.Suggest;
                tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                tb.AutoCompleteCustomSource = MDB.DB.RackDL.Where(c => !c.IsVacant).Select(c => c.RackName).ToAutoCompleteSource();
            }
            else if (this.HostDGV.CurrentCell.RowIndex == rowFree && this.HostDGV.CurrentCell.ColumnIndex == 1)
            {
                tb.AutoCompleteMode = AutoCompleteMode.Suggest;
                tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                // Strips trailing digits so each suggestion is a name stem; for example, "SW01"
                // becomes "SW".
                tb.AutoCompleteCustomSource = MDB.DB.HostDL.Where(c => c.FreeName.NotNull()).Select(c => Regex.Replace(c.FreeName, @"\d+$", "")).ToAutoCompleteSource();
            }
            else
            {
                tb.AutoCompleteMode = AutoCompleteMode.None;
            }
        }



        #endregion

        private void ChkFixPort_CheckedChanged(object sender, EventArgs e)
        {
            // A fixed port list blocks the grid's new-row line; an unfixed one allows it.
            this.targetObj.IsFixPort = ChkFixPort.Checked;
            if (this.targetObj.IsFixPort)
                this.PortDGV.AllowUserToAddRows = false;
            else
                this.PortDGV.AllowUserToAddRows = true;

            this.PortDGV.CheckInputDataIndividual();
        }

        private void BtnSummarize_Click(object sender, EventArgs e)
        {
            // The flag must be set before Close, because FormClosing reads it during that call.
            this.isChangingSummarize = true;
            this.Close();
        }

        private void HostDGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click in either column of the rack or device row closes this form first,
            // then opens the matching tab with the value in column 1.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            if (e.RowIndex == rowRack)
            {
                string target = HostDGV[1, rowRack].ValStr();
                this.Close();
                actionOpenRackTab(target);
            }
            else if (e.RowIndex == rowDevice)
            {
                string target = HostDGV[1, rowDevice].ValStr();
                this.Close();
                actionOpenDeviceTab(target);
            }
        }

        #region Private Function

        #region Tab Change

        private void ActionTabChange()
        {
            if (tabControl.SelectedTab == HostTab)
            {
                this.InitializeHostDGV();
                // Puts the cursor on the host-name value cell.
                this.HostDGV.CurrentCell = HostDGV[1, 0];
            }
            else if (tabControl.SelectedTab == PortTab)
            {
                // No new-row line while the grid is filled: Mono's grid takes the first item added
                // to an empty list for a user-added row and fails.
                this.PortDGV.AllowUserToAddRows = false;
                this.PortDGV.Initialize(this.targetObj);
                // Setting Checked raises CheckedChanged only when the value changes, so the lines
                // below set AllowUserToAddRows explicitly for the unchanged case.
                this.ChkFixPort.Checked = this.targetObj.IsFixPort;

                if (this.targetObj.IsFixPort)
                    this.PortDGV.AllowUserToAddRows = false;
                else
                    this.PortDGV.AllowUserToAddRows = true;
            }
            else if (tabControl.SelectedTab == IPTab)
            {
                // Marks every IP entry with Filter 2, then resets to 0 those whose ObjectID equals
                // one of the host's VRF IDs. These values are written on the shared MDB.DB.IPDL
                // list, so they stay set after this form closes.
                MDB.DB.IPDL.ForEach(c => c.Filter = 2);

                foreach (ItemsVRF vrf in targetObj.VRFs)
                    foreach (ItemsIPDL ip in MDB.DB.IPDL.Where(c => c.ObjectID == vrf.ID))
                        ip.Filter = 0;

                this.IPDGV.Initialize(MDB.DB.IPDL, false, true, true);
            }
            else if (tabControl.SelectedTab == VrfTab)
            {
                this.VrfDGV.Initialize(this.targetObj);
            }
        }

        #endregion

        #region HostDGV

        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // Returns 0, meaning valid or unchecked, for the label column and for empty input, so
            // clearing a value is always accepted. The device, rack and note rows have no check.
            if (e.ColumnIndex != 1) return 0;

            string newContent = e.FormattedValue?.ToString() ?? "";
            if (newContent.Null()) return 0;

            if (e.RowIndex == rowHostName)
            {
                string oldContent = HostDGV[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                // The host-name check also receives the cell's current value, alongside the new
                // text.
                return CFV.CheckIsValidHost(newContent, oldContent);
            }
            else if (e.RowIndex == rowType)
                return CFV.CheckIsValidObjType(newContent);
            else if (e.RowIndex == rowFree)
                return CFV.CheckIsValidFreeName(newContent);
            else if (e.RowIndex == rowMgmt)
                return CFV.CheckIsValidMgmtIP(newContent);
            else if (e.RowIndex == rowLoginType)
                return CFV.CheckIsValidLoginType(newContent);
            else if (e.RowIndex == rowSummaryID)
                return CFV.CheckSummarizeID(newContent);
            else
                return 0;
        }

        private void InitializeHostDGV()
        {
            // Rebuilds all nine rows from targetObj in the order that the row-index fields assume.
            HostDGV.Rows.Clear();
            HostDGV.Rows.Add(Resources.Label_Host, targetObj.HostName);
            HostDGV.Rows.Add(Resources.Label_Free, targetObj.FreeName);
            HostDGV.Rows.Add(Resources.Label_Device, targetObj.Device);
            HostDGV.Rows.Add(Resources.Label_Objtype, targetObj.ObjType);
            HostDGV.Rows.Add(Resources.Label_SumID, targetObj.SummarizeID);
            HostDGV.Rows.Add(Resources.Label_Mgmt, targetObj.MgmtIP);
            HostDGV.Rows.Add(Resources.Label_LoginType, targetObj.LoginType);
            HostDGV.Rows.Add(Resources.Label_Rack, targetObj.Rack);
            HostDGV.Rows.Add(Resources.Label_Note, targetObj.Note);

            HostDGV.Columns[0].ReadOnly = true;

            // The summary row is hidden, not removed, so the row indices stay valid.
            if (!targetObj.CanSummarize)
                HostDGV.Rows[rowSummaryID].Visible = false;
        }

        private void UpdateHostDGV(int rowIndex)
        {
            // Stores only the edited row's value; a null cell becomes null through ?.ToString().
            if (rowIndex == rowHostName)
                this.targetObj.HostName = HostDGV[1, rowHostName].Value?.ToString();
            else if (rowIndex == rowFree)
                this.targetObj.FreeName = HostDGV[1, rowFree].Value?.ToString();
            else if (rowIndex == rowLoginType)
                this.targetObj.LoginType = HostDGV[1, rowLoginType].Value?.ToString();
            else if (rowIndex == rowType)
                this.targetObj.ObjType = HostDGV[1, rowType].Value?.ToString();
            else if (rowIndex == rowSummaryID)
                this.targetObj.SummarizeID = HostDGV[1, rowSummaryID].Value?.ToString();
            else if (rowIndex == rowDevice)
                this.targetObj.Device = HostDGV[1, rowDevice].Value?.ToString();
            else if (rowIndex == rowMgmt)
                this.targetObj.MgmtIP = HostDGV[1, rowMgmt].Value?.ToString();
            else if (rowIndex == rowRack)
                this.targetObj.Rack = HostDGV[1, rowRack].Value?.ToString();
            else if (rowIndex == rowNote)
                this.targetObj.Note = HostDGV[1, rowNote].Value?.ToString();

            // Reloads every value cell from the object, so the grid shows exactly what targetObj
            // holds after the assignment.
            HostDGV[1, rowHostName].Value = targetObj.HostName;
            HostDGV[1, rowFree].Value = targetObj.FreeName;
            HostDGV[1, rowDevice].Value = targetObj.Device;
            HostDGV[1, rowType].Value = targetObj.ObjType;
            HostDGV[1, rowSummaryID].Value = targetObj.SummarizeID;
            HostDGV[1, rowMgmt].Value = targetObj.MgmtIP;
            HostDGV[1, rowLoginType].Value = targetObj.LoginType;
            HostDGV[1, rowRack].Value = targetObj.Rack;
            HostDGV[1, rowNote].Value = targetObj.Note;
        }

        private void HideSummarizeBtn()
        {
            this.BtnSummarize.Enabled = false;
            this.BtnSummarize.Visible = false;
            // Docking the grid to fill takes over the space the hidden button used.
            this.HostDGV.Dock = DockStyle.Fill;
        }



        #endregion

        #region Sync Device Info

        private void CheckCanUpdateDevice()
        {
            // Starts false. It stays false when the device name is empty or no device record
            // matches.
            this.canUpdateDevice = false;

            if (targetObj.Device.Null()) return;

            ItemsDevice device = MDB.DB.DeviceDL.FirstOrDefault(c => c.DeviceName == targetObj.Device);
            if (device == null) return;

            // A device with no ports has nothing to conflict with, so an update is allowed.
            if (device.NotNullPorts.ListNull()) //無資料可更新
            {
                canUpdateDevice = true;
                return;
            }

            //依序比較內部、裝置資訊
            var q = (from c in targetObj.NotNullPorts
                     where c.IsSummaryPort != 2
                     orderby c.PortName
                     select c.PortName).SequenceEqual((from c in device.NotNullPorts
                                                       orderby c.PortName
                                                       select c.PortName).ToList());

            if (q)
                canUpdateDevice = true;
        }

        private void UpdateDevice()
        {
            #region 錯誤判斷
            // Does nothing when no device record matches.
            ItemsDevice device = MDB.DB.DeviceDL.FirstOrDefault(c => c.DeviceName == targetObj.Device);
            if (device == null)
                return;

            var q = (from c in targetObj.NotNullPorts
                     where c.IsSummaryPort != 2
                     orderby c.PortName
                     select c.PortName).SequenceEqual((from c in device.NotNullPorts
                                                       orderby c.PortName
                                                       select c.PortName).ToList());

            // This is the same comparison as in CheckCanUpdateDevice, with the opposite use: the
            // user is asked only when the host's port names differ from the device's.
            if (q)
                return;
            else if (CEM.Q(CEM.AskUpdateDevice, device.DeviceName) != DialogResult.Yes)
                return;
            #endregion

            ExportPortDataToDevice();
        }

        /// <summary>
        /// 使用目前所有介面ItemsPorts更新主機資訊檔
        /// </summary>
        private void ExportPortDataToDevice()
        {
            #region 錯誤判斷
            if (this.targetObj == null)
            {
                CEM.Msg(CEM.ErrCloseAgain);
                return;
            }

            if (this.targetObj.Device.Null())
            {
                CEM.Msg(CEM.ErrNullDevice);
                return;
            }
            #endregion

            // An unknown device name gets a new in-memory record, which this method does not add
            // to MDB.DB.DeviceDL.
            ItemsDevice device = MDB.DB.DeviceDL.FirstOrDefault(c => c.DeviceName == this.targetObj.Device);
            if (device == null)
            {
                device = new ItemsDevice()
                {
                    DeviceName = this.targetObj.Device,
                };
            }

            // Replaces the device's port list with only the host ports whose IsSummaryPort is 1,
            // copying name, line type and L1 port ID.
            device.Ports.Clear();
            foreach (ItemsPorts p in this.targetObj.Ports.Where(c => c.IsSummaryPort == 1))
            {
                device.Ports.Add(new ItemsPortInfo()
                {
                    PortName = p.PortName,
                    LineType1 = p.LineType1,
                    L1portID = p.L1portID,
                });
            }

            // These changes are made on the record before the question below, so answering No
            // still leaves them in memory.
            device.ObjType = this.targetObj.ObjType;
            device.LoginType = this.targetObj.LoginType;

            // The fix-port flag is switched on whatever the user answers next.
            if (!ChkFixPort.Checked)
                ChkFixPort.Checked = true;

            // Only a Yes answer passes the record to CFDevice.UpdateHostDeviceInfo; No shows the
            // FinUpdateDeviceInfo message instead.
            if (CEM.Q(CEM.AskUpDataAllDeviceInfo, device.DeviceName) == DialogResult.Yes)
            {
                CFDevice.UpdateHostDeviceInfo(device);
                CEM.Msg(CEM.NormalEnd);
            }
            else
                CEM.Msg(CEM.FinUpdateDeviceInfo);
        }

        #endregion


        #endregion
    }
}
