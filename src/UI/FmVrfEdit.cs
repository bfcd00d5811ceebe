/*
 * Edits one VRF object in a dialog with two tabs: a two-column host grid with one row per VRF
 * property, and an IP grid over the shared IP list. Loading the form and each tab switch rebuild
 * the grid of the selected tab. Each finished cell edit in the host grid writes that row back to
 * the object and then refreshes the whole value column from it. The summarize button sets a flag
 * and closes the form. The closing handler then skips the base closing logic and hands the object
 * to the caller's callback.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using static NetworkDesignAutomation.Common.CEM;

namespace NetworkDesignAutomation.UI
{
    public class FmVrfEdit : BsEditBox
    {
        private ItemsVRF vrf;
        /// <summary>
        /// Row indices in the host grid; they must match the order in which InitializeHostDGV adds
        /// rows: host 0, free 1, type 2, VRF 3, VRF description 4, note 5.
        /// </summary>
        private readonly int rowFree = 1;
        private readonly int rowType = 2;
        private readonly int rowVrfName = 3;
        private readonly int rowVrfFree = 4;
        private readonly int rowNote = 5;
        private readonly int rowHostName = 0;
        /// <summary>
        /// Called from FormClosing only when the form is closed through the summarize button.
        /// </summary>
        private Action<ItemsVRF> actionToSummarize;
        /// <summary>
        /// Set by BtnSummarize_Click and read in FormClosing to choose between the summarize path
        /// and the base closing path.
        /// </summary>
        private bool isChangingSummarize = false;

        private IContainer components = null;
        private CcTabControl tabControl;
        private TabPage HostTab;
        private CcHorizontalDGV HostDGV;
        private TabPage IPTab;
        private SpIpDGV IPDGV;
        private BindingSource itemsIPDLBindingSource;
        private DataGridViewTextBoxColumn ItemName;
        private DataGridViewTextBoxColumn Value;
        private ButtonCustom BtnSummarize;
        private DataGridViewTextBoxColumn LI_IPDGV;
        private DataGridViewTextBoxColumn VRFname;
        private DataGridViewTextBoxColumn VrfFree;
        private DataGridViewTextBoxColumn FreeName;
        private DataGridViewTextBoxColumn SVI;
        private DataGridViewTextBoxColumn IPAddress;
        private DataGridViewTextBoxColumn Prefix;
        private DataGridViewTextBoxColumn VIP;
        private DataGridViewTextBoxColumn NetAddress;
        private DataGridViewTextBoxColumn NetDescription;
        private DataGridViewTextBoxColumn IpDGV_Note;
        private DataGridViewTextBoxColumn HostVR;
        private DataGridViewTextBoxColumn HostName;
        private DataGridViewTextBoxColumn IPDGV_Update;
        private DataGridViewTextBoxColumn IPDGV_Flag;
        private DataGridViewTextBoxColumn IPDGV_Filter;
        private DataGridViewTextBoxColumn IPDGV_ID;

        protected override string Title => Resources.Title_ObjectInfo + " - " + vrf.Text;

        /// <summary>
        /// The summarize button is hidden unless the base class's obj reports CanSummarize.
        /// </summary>
        public FmVrfEdit(ItemsVRF vrf, PictureBox pict, Action<bool, int> drawAction, Action<ItemsVRF> actionToSummarize)
            : base(vrf, pict, drawAction)
        {
            InitializeComponent();
            this.vrf = vrf;
            this.actionToSummarize = actionToSummarize;
            if (!obj.CanSummarize)
                HideSummarizeBtn();
        }

        /// <summary>
        /// Takes no callback, so the summarize button is always hidden and actionToSummarize stays
        /// null.
        /// </summary>
        public FmVrfEdit(ItemsVRF vrf)
            : base(vrf)
        {
            InitializeComponent();
            this.vrf = vrf;
            HideSummarizeBtn();
        }

        private void FmEdit_Load(object sender, EventArgs e)
        {
            ActionTabChange();
        }

        protected override void FmObjectEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An ordinary close goes through the base class handling unchanged.
            if (!isChangingSummarize)
            {
                base.FmObjectEdit_FormClosing(sender, e);
                return;
            }

            // Thay đổi Summarize
            CcTabControl tabcontrol = Controls.GetCcTabcontrol();
            // If the tab control's ActionLeave returns false, the close is cancelled. The flag is
            // reset so a later ordinary close takes the base path.
            if (tabcontrol != null && !tabcontrol.ActionLeave())
            {
                isChangingSummarize = false;
                e.Cancel = true;
                return;
            }

            actionToSummarize.Invoke((ItemsVRF)obj);
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ActionTabChange();
        }

        #region VRF
        private void HostDGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            UpdateHostDGV(e.RowIndex);
        }

        /// <summary>
        /// Routes Ctrl+C and Ctrl+V to the grid's own copy and paste actions; the sender must be a
        /// BsDataGridView or the cast throws.
        /// </summary>
        protected void DGV_KeyDown(object sender, KeyEventArgs e)
        {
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

        /// <summary>
        /// A positive error code from the row check shows a message and cancels the edit, so the
        /// cell returns to its previous value.
        /// </summary>
        private void HostDGV_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int errCode = ActionCheckDataIsValid(e);
            if (errCode > 0)
            {
                Msg(errCode, "", true);
                HostDGV.CancelEdit();
            }
        }

        /// <summary>
        /// Keeps the current cell in the value column. Setting CurrentCell raises SelectionChanged
        /// again, but the second call finds column 1 and returns.
        /// </summary>
        private void DGV_SelectionChanged(object sender, EventArgs e)
        {
            if (HostDGV.CurrentCell == null || HostDGV.CurrentCell.RowIndex < 0 || HostDGV.CurrentCell.ColumnIndex < 0)
                return;

            if (HostDGV.CurrentCell.ColumnIndex == 1)
                return;

            HostDGV.CurrentCell = HostDGV[1, HostDGV.CurrentCell.RowIndex];
        }

        private void FmVrfEdit_Shown(object sender, EventArgs e)
        {
            // Active hostDgv
            HostDGV.Focus();
        }

        private void BtnSummarize_Click(object sender, EventArgs e)
        {
            isChangingSummarize = true;
            Close();
        }
        #endregion

        private void ActionTabChange()
        {
            // Rebuilding the host grid resets it from the object and puts the cursor on the host
            // value in row 0.
            if (tabControl.SelectedTab == HostTab)
            {
                InitializeHostDGV();
                HostDGV.CurrentCell = HostDGV[1, 0];
            }
            else if (tabControl.SelectedTab == IPTab)
            {
                // Every IP entry gets Filter 2, then only entries whose ObjectID equals this VRF's
                // ID get 0, before the grid is built from the full list.
                MDB.DB.IPDL.ForEach(c => c.Filter = 2);
                foreach (var item in MDB.DB.IPDL.Where(c => c.ObjectID == vrf.ID))
                    item.Filter = 0;

                IPDGV.Initialize(MDB.DB.IPDL, false, true, true);
            }
        }

        /// <summary>
        /// Kiểm tra xem giá trị nhập vào có hợp lệ không
        /// return giá trị là ErrorCode
        /// </summary>
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // Only the value column is checked; an edit to a label cell returns 0.
            if (e.ColumnIndex != 1)
                return 0;

            string newValue = e.FormattedValue?.ToString() ?? "";

            // Values for which the Null extension returns true pass without any check.
            if (newValue.Null())
                return 0;

            if (e.RowIndex == rowHostName)
            {
                // The cell's current value is passed with the new one, so the host check can
                // compare them.
                string oldValue = HostDGV[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                return CFV.CheckIsValidHost(newValue, oldValue);
            }
            else if (e.RowIndex == rowType)
            {
                return CFV.CheckIsValidObjType(newValue);
            }
            else if (e.RowIndex == rowFree)
            {
                return CFV.CheckIsValidFreeName(newValue);
            }
            else if (e.RowIndex == rowVrfName)
            {
                // Passes the VRF's current name and host name along with the new value.
                return CFV.CheckIsValidVrfName(newValue, vrf.VrfName, vrf.HostName);
            }
            else if (e.RowIndex == rowVrfFree)
            {
                return CFV.CheckIsValidFreeName(newValue);
            }

            // The note row and any other row have no check.
            return 0;
        }

        /// <summary>
        /// The order of the Rows.Add calls fixes the row indices used by the row fields.
        /// </summary>
        private void InitializeHostDGV()
        {
            HostDGV.Rows.Clear();
            HostDGV.Rows.Add(Resources.Label_Host, vrf.HostName);
            HostDGV.Rows.Add(Resources.Label_Free, vrf.MyHost.FreeName);
            HostDGV.Rows.Add(Resources.Label_Objtype, vrf.ObjType);
            HostDGV.Rows.Add("VRF", vrf.VrfName);
            HostDGV.Rows.Add(Resources.Label_VrfDescription, vrf.VrfFreeName);
            HostDGV.Rows.Add(Resources.Label_Note, vrf.Note);

            // Keeps the label column from being edited.
            HostDGV.Columns[0].ReadOnly = true;
        }

        private void UpdateHostDGV(int rowIndex)
        {
            // Writes only the edited row back to the object; a row index outside 0 to 5 changes
            // nothing.
            if (rowIndex == rowHostName)
                vrf.HostName = HostDGV[1, rowHostName].Value?.ToString();
            else if (rowIndex == rowFree)
                vrf.MyHost.FreeName = HostDGV[1, rowFree].Value?.ToString();
            else if (rowIndex == rowType)
                vrf.ObjType = HostDGV[1, rowType].Value?.ToString();
            else if (rowIndex == rowVrfName)
                vrf.VrfName = HostDGV[1, rowVrfName].Value?.ToString();
            else if (rowIndex == rowVrfFree)
                vrf.VrfFreeName = HostDGV[1, rowVrfFree].ValStr();
            else if (rowIndex == rowNote)
                vrf.Note = HostDGV[1, rowNote].Value?.ToString();

            // Reloads all six value cells from the object, so the grid shows what the object holds
            // after the setter ran, not only the edited cell.
            HostDGV[1, rowHostName].Value = vrf.HostName;
            HostDGV[1, rowFree].Value = vrf.MyHost.FreeName;
            HostDGV[1, rowType].Value = vrf.ObjType;
            HostDGV[1, rowVrfName].Value = vrf.VrfName;
            HostDGV[1, rowVrfFree].Value = vrf.VrfFreeName;
            HostDGV[1, rowNote].Value = vrf.Note;
        }

        /// <summary>
        /// Hides the button and lets the host grid fill the tab in its place.
        /// </summary>
        private void HideSummarizeBtn()
        {
            BtnSummarize.Enabled = false;
            BtnSummarize.Visible = false;
            HostDGV.Dock = DockStyle.Fill;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The IP grid does not generate its own columns; each column is tied
        /// to an ItemsIPDL property by its DataPropertyName. Layout is suspended until every
        /// control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FmVrfEdit));
            tabControl = new CcTabControl();
            HostTab = new TabPage();
            BtnSummarize = new ButtonCustom();
            HostDGV = new CcHorizontalDGV();
            ItemName = new DataGridViewTextBoxColumn();
            Value = new DataGridViewTextBoxColumn();
            IPTab = new TabPage();
            IPDGV = new SpIpDGV();
            LI_IPDGV = new DataGridViewTextBoxColumn();
            VRFname = new DataGridViewTextBoxColumn();
            VrfFree = new DataGridViewTextBoxColumn();
            FreeName = new DataGridViewTextBoxColumn();
            SVI = new DataGridViewTextBoxColumn();
            IPAddress = new DataGridViewTextBoxColumn();
            Prefix = new DataGridViewTextBoxColumn();
            VIP = new DataGridViewTextBoxColumn();
            NetAddress = new DataGridViewTextBoxColumn();
            NetDescription = new DataGridViewTextBoxColumn();
            IpDGV_Note = new DataGridViewTextBoxColumn();
            HostVR = new DataGridViewTextBoxColumn();
            HostName = new DataGridViewTextBoxColumn();
            IPDGV_Update = new DataGridViewTextBoxColumn();
            IPDGV_Flag = new DataGridViewTextBoxColumn();
            IPDGV_Filter = new DataGridViewTextBoxColumn();
            IPDGV_ID = new DataGridViewTextBoxColumn();
            itemsIPDLBindingSource = new BindingSource(components);
            tabControl.SuspendLayout();
            HostTab.SuspendLayout();
            ((ISupportInitialize)HostDGV).BeginInit();
            IPTab.SuspendLayout();
            ((ISupportInitialize)IPDGV).BeginInit();
            ((ISupportInitialize)itemsIPDLBindingSource).BeginInit();
            SuspendLayout();
            //
            // tabControl
            //
            tabControl.CanDeleteTab = (List<string>)resources.GetObject("tabControl.CanDeleteTab");
            tabControl.Controls.Add(HostTab);
            tabControl.Controls.Add(IPTab);
            resources.ApplyResources(tabControl, "tabControl");
            tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            //
            // HostTab
            //
            HostTab.Controls.Add(BtnSummarize);
            HostTab.Controls.Add(HostDGV);
            resources.ApplyResources(HostTab, "HostTab");
            HostTab.Name = "HostTab";
            HostTab.UseVisualStyleBackColor = true;
            //
            // BtnSummarize
            //
            resources.ApplyResources(BtnSummarize, "BtnSummarize");
            BtnSummarize.Name = "BtnSummarize";
            BtnSummarize.UseVisualStyleBackColor = true;
            BtnSummarize.Click += new EventHandler(BtnSummarize_Click);
            //
            // HostDGV
            //
            HostDGV.AllowUserToAddRows = false;
            HostDGV.AllowUserToDeleteRows = false;
            resources.ApplyResources(HostDGV, "HostDGV");
            HostDGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            HostDGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            HostDGV.ColumnHeadersVisible = false;
            HostDGV.Columns.AddRange(new DataGridViewColumn[] { ItemName, Value });
            HostDGV.Name = "HostDGV";
            HostDGV.RowTemplate.Height = 21;
            HostDGV.CellEndEdit += new DataGridViewCellEventHandler(HostDGV_CellEndEdit);
            HostDGV.SelectionChanged += new EventHandler(DGV_SelectionChanged);
            //
            // ItemName
            //
            ItemName.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(ItemName, "ItemName");
            ItemName.Name = "ItemName";
            //
            // Value
            //
            resources.ApplyResources(Value, "Value");
            Value.Name = "Value";
            //
            // IPTab
            //
            IPTab.Controls.Add(IPDGV);
            resources.ApplyResources(IPTab, "IPTab");
            IPTab.Name = "IPTab";
            IPTab.UseVisualStyleBackColor = true;
            //
            // IPDGV
            //
            IPDGV.AllowUserToAddRows = false;
            IPDGV.AllowUserToDeleteRows = false;
            IPDGV.AutoGenerateColumns = false;
            IPDGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            IPDGV.CanAddRow = false;
            IPDGV.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            resources.ApplyResources(IPDGV, "IPDGV");
            IPDGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            IPDGV.Columns.AddRange(new DataGridViewColumn[] {
                LI_IPDGV, VRFname, VrfFree, FreeName, SVI, IPAddress, Prefix, VIP, NetAddress,
                NetDescription, IpDGV_Note, HostVR, HostName, IPDGV_Update, IPDGV_Flag, IPDGV_Filter, IPDGV_ID });
            IPDGV.DataSource = itemsIPDLBindingSource;
            IPDGV.Name = "IPDGV";
            IPDGV.RowTemplate.Height = 21;
            IPDGV.VirtualMode = true;
            IPDGV.KeyDown += new KeyEventHandler(DGV_KeyDown);
            //
            // LI_IPDGV
            //
            LI_IPDGV.DataPropertyName = "LI";
            resources.ApplyResources(LI_IPDGV, "LI_IPDGV");
            LI_IPDGV.Name = "LI_IPDGV";
            LI_IPDGV.ReadOnly = true;
            //
            // VRFname
            //
            VRFname.DataPropertyName = "VRFname";
            resources.ApplyResources(VRFname, "VRFname");
            VRFname.Name = "VRFname";
            //
            // VrfFree
            //
            VrfFree.DataPropertyName = "VrfFree";
            resources.ApplyResources(VrfFree, "VrfFree");
            VrfFree.Name = "VrfFree";
            //
            // FreeName
            //
            FreeName.DataPropertyName = "FreeName";
            resources.ApplyResources(FreeName, "FreeName");
            FreeName.Name = "FreeName";
            //
            // SVI
            //
            SVI.DataPropertyName = "SVI";
            SVI.FillWeight = 76.4964f;
            resources.ApplyResources(SVI, "SVI");
            SVI.Name = "SVI";
            SVI.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // IPAddress
            //
            IPAddress.DataPropertyName = "IPAddress";
            IPAddress.FillWeight = 108.932f;
            resources.ApplyResources(IPAddress, "IPAddress");
            IPAddress.Name = "IPAddress";
            IPAddress.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // Prefix
            //
            Prefix.DataPropertyName = "Prefix";
            Prefix.FillWeight = 137.0178f;
            resources.ApplyResources(Prefix, "Prefix");
            Prefix.Name = "Prefix";
            Prefix.ReadOnly = true;
            Prefix.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // VIP
            //
            VIP.DataPropertyName = "VIP";
            VIP.FillWeight = 90.31801f;
            resources.ApplyResources(VIP, "VIP");
            VIP.Name = "VIP";
            VIP.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // NetAddress
            //
            NetAddress.DataPropertyName = "NetAddress";
            NetAddress.FillWeight = 96.0797f;
            resources.ApplyResources(NetAddress, "NetAddress");
            NetAddress.Name = "NetAddress";
            NetAddress.ReadOnly = true;
            NetAddress.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // NetDescription
            //
            NetDescription.DataPropertyName = "NetDescription";
            NetDescription.FillWeight = 116.3046f;
            resources.ApplyResources(NetDescription, "NetDescription");
            NetDescription.Name = "NetDescription";
            NetDescription.ReadOnly = true;
            NetDescription.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // IpDGV_Note
            //
            IpDGV_Note.DataPropertyName = "Note";
            IpDGV_Note.FillWeight = 74.8515f;
            resources.ApplyResources(IpDGV_Note, "IpDGV_Note");
            IpDGV_Note.Name = "IpDGV_Note";
            //
            // HostVR
            //
            HostVR.DataPropertyName = "HostVR";
            resources.ApplyResources(HostVR, "HostVR");
            HostVR.Name = "HostVR";
            HostVR.ReadOnly = true;
            //
            // HostName
            //
            HostName.DataPropertyName = "HostName";
            resources.ApplyResources(HostName, "HostName");
            HostName.Name = "HostName";
            HostName.ReadOnly = true;
            //
            // IPDGV_Update
            //
            IPDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(IPDGV_Update, "IPDGV_Update");
            IPDGV_Update.Name = "IPDGV_Update";
            //
            // IPDGV_Flag
            //
            IPDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(IPDGV_Flag, "IPDGV_Flag");
            IPDGV_Flag.Name = "IPDGV_Flag";
            //
            // IPDGV_Filter
            //
            IPDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(IPDGV_Filter, "IPDGV_Filter");
            IPDGV_Filter.Name = "IPDGV_Filter";
            //
            // IPDGV_ID
            //
            IPDGV_ID.DataPropertyName = "ID";
            resources.ApplyResources(IPDGV_ID, "IPDGV_ID");
            IPDGV_ID.Name = "IPDGV_ID";
            //
            // itemsIPDLBindingSource
            //
            itemsIPDLBindingSource.DataSource = typeof(ItemsIPDL);
            //
            // FmVrfEdit
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl);
            Name = "FmVrfEdit";
            Load += new EventHandler(FmEdit_Load);
            Shown += new EventHandler(FmVrfEdit_Shown);
            tabControl.ResumeLayout(false);
            HostTab.ResumeLayout(false);
            ((ISupportInitialize)HostDGV).EndInit();
            IPTab.ResumeLayout(false);
            ((ISupportInitialize)IPDGV).EndInit();
            ((ISupportInitialize)itemsIPDLBindingSource).EndInit();
            ResumeLayout(false);
        }
    }
}
