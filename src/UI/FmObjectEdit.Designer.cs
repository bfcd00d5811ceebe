namespace NetworkDesignAutomation.UI
{
    partial class FmObjectEdit
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmObjectEdit));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl = new NetworkDesignAutomation.CustomControl.CcTabControl();
            this.HostTab = new System.Windows.Forms.TabPage();
            this.BtnSummarize = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.HostDGV = new NetworkDesignAutomation.CustomControl.CcHorizontalDGV();
            this.ItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortTab = new NetworkDesignAutomation.CustomControl.CcTabPage();
            this.PortDGV = new NetworkDesignAutomation.UI.SpPortsDGV();
            this.itemsPortsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ChkFixPort = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.BtnExport = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnInport = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.VrfTab = new System.Windows.Forms.TabPage();
            this.VrfDGV = new NetworkDesignAutomation.UI.SpVrfDGV();
            this.VrfDGV_VrfName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VrfFreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VrfDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VrfDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VrfDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VrfDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemsVRFBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.IPTab = new System.Windows.Forms.TabPage();
            this.IPDGV = new NetworkDesignAutomation.UI.SpIpDGV();
            this.VRFname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VrfFree = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SVI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prefix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NetAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NetDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HostVR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPDGV_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemsIPDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.PortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MyHostID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineType1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjEditDGV_LineType2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Speed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.L1portID_portDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inportdgv_UshapeConnectID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DstHost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DstFreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DstPortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AVlan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TVlan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl.SuspendLayout();
            this.HostTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HostDGV)).BeginInit();
            this.PortTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PortDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsPortsBindingSource)).BeginInit();
            this.VrfTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VrfDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsVRFBindingSource)).BeginInit();
            this.IPTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IPDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsIPDLBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.CanDeleteTab = ((System.Collections.Generic.List<string>)(resources.GetObject("tabControl.CanDeleteTab")));
            this.tabControl.Controls.Add(this.HostTab);
            this.tabControl.Controls.Add(this.PortTab);
            this.tabControl.Controls.Add(this.VrfTab);
            this.tabControl.Controls.Add(this.IPTab);
            this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.tabControl, resources.GetString("tabControl.ToolTip"));
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // HostTab
            // 
            resources.ApplyResources(this.HostTab, "HostTab");
            this.HostTab.Controls.Add(this.BtnSummarize);
            this.HostTab.Controls.Add(this.HostDGV);
            this.HostTab.Name = "HostTab";
            this.toolTip1.SetToolTip(this.HostTab, resources.GetString("HostTab.ToolTip"));
            this.HostTab.UseVisualStyleBackColor = true;
            // 
            // BtnSummarize
            // 
            resources.ApplyResources(this.BtnSummarize, "BtnSummarize");
            this.BtnSummarize.Name = "BtnSummarize";
            this.toolTip1.SetToolTip(this.BtnSummarize, resources.GetString("BtnSummarize.ToolTip"));
            this.BtnSummarize.UseVisualStyleBackColor = true;
            this.BtnSummarize.Click += new System.EventHandler(this.BtnSummarize_Click);
            // 
            // HostDGV
            // 
            resources.ApplyResources(this.HostDGV, "HostDGV");
            this.HostDGV.AllowUserToAddRows = false;
            this.HostDGV.AllowUserToDeleteRows = false;
            this.HostDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.HostDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.HostDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.HostDGV.ColumnHeadersVisible = false;
            this.HostDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemName,
            this.Value});
            this.HostDGV.Name = "HostDGV";
            this.HostDGV.RowHeadersVisible = false;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.HostDGV.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.HostDGV.RowTemplate.Height = 21;
            this.toolTip1.SetToolTip(this.HostDGV, resources.GetString("HostDGV.ToolTip"));
            this.HostDGV.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.HostDGV_CellDoubleClick);
            this.HostDGV.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.HostDGV_CellEndEdit);
            this.HostDGV.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.HostDGV_CellValidating);
            this.HostDGV.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.HostDGV_EditingControlShowing);
            this.HostDGV.SelectionChanged += new System.EventHandler(this.HostDGV_SelectionChanged);
            this.HostDGV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HostDGV_KeyDown);
            // 
            // ItemName
            // 
            this.ItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            resources.ApplyResources(this.ItemName, "ItemName");
            this.ItemName.Name = "ItemName";
            // 
            // Value
            // 
            this.Value.FillWeight = 98.47716F;
            resources.ApplyResources(this.Value, "Value");
            this.Value.Name = "Value";
            // 
            // PortTab
            // 
            resources.ApplyResources(this.PortTab, "PortTab");
            this.PortTab.Controls.Add(this.PortDGV);
            this.PortTab.Controls.Add(this.ChkFixPort);
            this.PortTab.Controls.Add(this.BtnExport);
            this.PortTab.Controls.Add(this.BtnInport);
            this.PortTab.Name = "PortTab";
            this.toolTip1.SetToolTip(this.PortTab, resources.GetString("PortTab.ToolTip"));
            this.PortTab.UseVisualStyleBackColor = true;
            // 
            // PortDGV
            // 
            resources.ApplyResources(this.PortDGV, "PortDGV");
            this.PortDGV.AllowUserToDeleteRows = false;
            this.PortDGV.AutoGenerateColumns = false;
            this.PortDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.PortDGV.CanAddRow = false;
            this.PortDGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.PortDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PortDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PortName,
            this.MyHostID,
            this.LineType1,
            this.ObjEditDGV_LineType2,
            this.Speed,
            this.L1portID_portDGV,
            this.inportdgv_UshapeConnectID,
            this.DstHost,
            this.DstFreeName,
            this.DstPortName,
            this.AVlan,
            this.TVlan,
            this.Channel,
            this.PortDGV_Update,
            this.PortDGV_Flag,
            this.PortDGV_Filter,
            this.PortDGV_Note,
            this.ID});
            // Set after the columns: Mono sizes the new-row cells before they exist otherwise.
            this.PortDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.PortDGV.DataSource = this.itemsPortsBindingSource;
            this.PortDGV.Name = "PortDGV";
            this.PortDGV.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.PortDGV.RowTemplate.Height = 21;
            this.toolTip1.SetToolTip(this.PortDGV, resources.GetString("PortDGV.ToolTip"));
            this.PortDGV.VirtualMode = true;
            // 
            // itemsPortsBindingSource
            // 
            this.itemsPortsBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsPorts);
            // 
            // ChkFixPort
            // 
            resources.ApplyResources(this.ChkFixPort, "ChkFixPort");
            this.ChkFixPort.Name = "ChkFixPort";
            this.toolTip1.SetToolTip(this.ChkFixPort, resources.GetString("ChkFixPort.ToolTip"));
            this.ChkFixPort.UseVisualStyleBackColor = true;
            this.ChkFixPort.CheckedChanged += new System.EventHandler(this.ChkFixPort_CheckedChanged);
            // 
            // BtnExport
            // 
            resources.ApplyResources(this.BtnExport, "BtnExport");
            this.BtnExport.Name = "BtnExport";
            this.toolTip1.SetToolTip(this.BtnExport, resources.GetString("BtnExport.ToolTip"));
            this.BtnExport.UseVisualStyleBackColor = true;
            this.BtnExport.Click += new System.EventHandler(this.BtnExport_Click);
            // 
            // BtnInport
            // 
            resources.ApplyResources(this.BtnInport, "BtnInport");
            this.BtnInport.Name = "BtnInport";
            this.toolTip1.SetToolTip(this.BtnInport, resources.GetString("BtnInport.ToolTip"));
            this.BtnInport.UseVisualStyleBackColor = true;
            this.BtnInport.Click += new System.EventHandler(this.BtnInport_Click);
            // 
            // VrfTab
            // 
            resources.ApplyResources(this.VrfTab, "VrfTab");
            this.VrfTab.Controls.Add(this.VrfDGV);
            this.VrfTab.Name = "VrfTab";
            this.toolTip1.SetToolTip(this.VrfTab, resources.GetString("VrfTab.ToolTip"));
            this.VrfTab.UseVisualStyleBackColor = true;
            // 
            // VrfDGV
            // 
            resources.ApplyResources(this.VrfDGV, "VrfDGV");
            this.VrfDGV.AllowUserToDeleteRows = false;
            this.VrfDGV.AutoGenerateColumns = false;
            this.VrfDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.VrfDGV.CanAddRow = false;
            this.VrfDGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.VrfDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.VrfDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VrfDGV_VrfName,
            this.VrfFreeName,
            this.VrfDGV_Update,
            this.VrfDGV_Flag,
            this.VrfDGV_Filter,
            this.VrfDGV_Note});
            // Set after the columns: Mono sizes the new-row cells before they exist otherwise.
            this.VrfDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.VrfDGV.DataSource = this.itemsVRFBindingSource;
            this.VrfDGV.Name = "VrfDGV";
            this.VrfDGV.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.VrfDGV.RowTemplate.Height = 21;
            this.toolTip1.SetToolTip(this.VrfDGV, resources.GetString("VrfDGV.ToolTip"));
            this.VrfDGV.VirtualMode = true;
            // 
            // VrfDGV_VrfName
            // 
            this.VrfDGV_VrfName.DataPropertyName = "VrfName";
            this.VrfDGV_VrfName.FillWeight = 152.1027F;
            resources.ApplyResources(this.VrfDGV_VrfName, "VrfDGV_VrfName");
            this.VrfDGV_VrfName.Name = "VrfDGV_VrfName";
            this.VrfDGV_VrfName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // VrfFreeName
            // 
            this.VrfFreeName.DataPropertyName = "VrfFreeName";
            this.VrfFreeName.FillWeight = 102.7845F;
            resources.ApplyResources(this.VrfFreeName, "VrfFreeName");
            this.VrfFreeName.Name = "VrfFreeName";
            this.VrfFreeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // VrfDGV_Update
            // 
            this.VrfDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.VrfDGV_Update, "VrfDGV_Update");
            this.VrfDGV_Update.Name = "VrfDGV_Update";
            // 
            // VrfDGV_Flag
            // 
            this.VrfDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.VrfDGV_Flag, "VrfDGV_Flag");
            this.VrfDGV_Flag.Name = "VrfDGV_Flag";
            // 
            // VrfDGV_Filter
            // 
            this.VrfDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.VrfDGV_Filter, "VrfDGV_Filter");
            this.VrfDGV_Filter.Name = "VrfDGV_Filter";
            // 
            // VrfDGV_Note
            // 
            this.VrfDGV_Note.DataPropertyName = "Note";
            this.VrfDGV_Note.FillWeight = 45.11277F;
            resources.ApplyResources(this.VrfDGV_Note, "VrfDGV_Note");
            this.VrfDGV_Note.Name = "VrfDGV_Note";
            this.VrfDGV_Note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // itemsVRFBindingSource
            // 
            this.itemsVRFBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsVRF);
            // 
            // IPTab
            // 
            resources.ApplyResources(this.IPTab, "IPTab");
            this.IPTab.Controls.Add(this.IPDGV);
            this.IPTab.Name = "IPTab";
            this.toolTip1.SetToolTip(this.IPTab, resources.GetString("IPTab.ToolTip"));
            this.IPTab.UseVisualStyleBackColor = true;
            // 
            // IPDGV
            // 
            resources.ApplyResources(this.IPDGV, "IPDGV");
            this.IPDGV.AllowUserToAddRows = false;
            this.IPDGV.AllowUserToDeleteRows = false;
            this.IPDGV.AutoGenerateColumns = false;
            this.IPDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.IPDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.IPDGV.CanAddRow = false;
            this.IPDGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.IPDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.IPDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VRFname,
            this.VrfFree,
            this.SVI,
            this.IPAddress,
            this.Prefix,
            this.VIP,
            this.NetAddress,
            this.NetDescription,
            this.HostVR,
            this.HostName,
            this.IPDGV_Flag,
            this.IPDGV_Update,
            this.IPDGV_Filter,
            this.IpDGV_Note,
            this.IPDGV_ID});
            this.IPDGV.DataSource = this.itemsIPDLBindingSource;
            this.IPDGV.Name = "IPDGV";
            this.IPDGV.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.IPDGV.RowTemplate.Height = 21;
            this.toolTip1.SetToolTip(this.IPDGV, resources.GetString("IPDGV.ToolTip"));
            this.IPDGV.VirtualMode = true;
            this.IPDGV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGV_KeyDown);
            // 
            // VRFname
            // 
            this.VRFname.DataPropertyName = "VRFname";
            this.VRFname.FillWeight = 91.76543F;
            resources.ApplyResources(this.VRFname, "VRFname");
            this.VRFname.Name = "VRFname";
            this.VRFname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // VrfFree
            // 
            this.VrfFree.DataPropertyName = "VrfFree";
            this.VrfFree.FillWeight = 118.2491F;
            resources.ApplyResources(this.VrfFree, "VrfFree");
            this.VrfFree.Name = "VrfFree";
            this.VrfFree.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SVI
            // 
            this.SVI.DataPropertyName = "SVI";
            this.SVI.FillWeight = 71.91138F;
            resources.ApplyResources(this.SVI, "SVI");
            this.SVI.Name = "SVI";
            this.SVI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // IPAddress
            // 
            this.IPAddress.DataPropertyName = "IPAddress";
            this.IPAddress.FillWeight = 105.8856F;
            resources.ApplyResources(this.IPAddress, "IPAddress");
            this.IPAddress.Name = "IPAddress";
            this.IPAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Prefix
            // 
            this.Prefix.DataPropertyName = "Prefix";
            this.Prefix.FillWeight = 143.9198F;
            resources.ApplyResources(this.Prefix, "Prefix");
            this.Prefix.Name = "Prefix";
            this.Prefix.ReadOnly = true;
            this.Prefix.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // VIP
            // 
            this.VIP.DataPropertyName = "VIP";
            this.VIP.FillWeight = 93.41727F;
            resources.ApplyResources(this.VIP, "VIP");
            this.VIP.Name = "VIP";
            this.VIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NetAddress
            // 
            this.NetAddress.DataPropertyName = "NetAddress";
            resources.ApplyResources(this.NetAddress, "NetAddress");
            this.NetAddress.Name = "NetAddress";
            this.NetAddress.ReadOnly = true;
            this.NetAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NetDescription
            // 
            this.NetDescription.DataPropertyName = "NetDescription";
            resources.ApplyResources(this.NetDescription, "NetDescription");
            this.NetDescription.Name = "NetDescription";
            this.NetDescription.ReadOnly = true;
            this.NetDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // HostVR
            // 
            this.HostVR.DataPropertyName = "HostVR";
            resources.ApplyResources(this.HostVR, "HostVR");
            this.HostVR.Name = "HostVR";
            this.HostVR.ReadOnly = true;
            // 
            // HostName
            // 
            this.HostName.DataPropertyName = "HostName";
            resources.ApplyResources(this.HostName, "HostName");
            this.HostName.Name = "HostName";
            this.HostName.ReadOnly = true;
            // 
            // IPDGV_Flag
            // 
            this.IPDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.IPDGV_Flag, "IPDGV_Flag");
            this.IPDGV_Flag.Name = "IPDGV_Flag";
            // 
            // IPDGV_Update
            // 
            this.IPDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.IPDGV_Update, "IPDGV_Update");
            this.IPDGV_Update.Name = "IPDGV_Update";
            // 
            // IPDGV_Filter
            // 
            this.IPDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.IPDGV_Filter, "IPDGV_Filter");
            this.IPDGV_Filter.Name = "IPDGV_Filter";
            // 
            // IpDGV_Note
            // 
            this.IpDGV_Note.DataPropertyName = "Note";
            this.IpDGV_Note.FillWeight = 74.85149F;
            resources.ApplyResources(this.IpDGV_Note, "IpDGV_Note");
            this.IpDGV_Note.Name = "IpDGV_Note";
            // 
            // IPDGV_ID
            // 
            this.IPDGV_ID.DataPropertyName = "ID";
            resources.ApplyResources(this.IPDGV_ID, "IPDGV_ID");
            this.IPDGV_ID.Name = "IPDGV_ID";
            // 
            // itemsIPDLBindingSource
            // 
            this.itemsIPDLBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsIPDL);
            // 
            // PortName
            // 
            this.PortName.DataPropertyName = "PortName";
            resources.ApplyResources(this.PortName, "PortName");
            this.PortName.Name = "PortName";
            this.PortName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MyHostID
            // 
            this.MyHostID.DataPropertyName = "MyHostID";
            resources.ApplyResources(this.MyHostID, "MyHostID");
            this.MyHostID.Name = "MyHostID";
            // 
            // LineType1
            // 
            this.LineType1.DataPropertyName = "LineType1";
            resources.ApplyResources(this.LineType1, "LineType1");
            this.LineType1.Name = "LineType1";
            this.LineType1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ObjEditDGV_LineType2
            // 
            this.ObjEditDGV_LineType2.DataPropertyName = "LineType2";
            resources.ApplyResources(this.ObjEditDGV_LineType2, "ObjEditDGV_LineType2");
            this.ObjEditDGV_LineType2.Name = "ObjEditDGV_LineType2";
            this.ObjEditDGV_LineType2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Speed
            // 
            this.Speed.DataPropertyName = "Speed";
            resources.ApplyResources(this.Speed, "Speed");
            this.Speed.Name = "Speed";
            this.Speed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // L1portID_portDGV
            // 
            this.L1portID_portDGV.DataPropertyName = "L1portID";
            resources.ApplyResources(this.L1portID_portDGV, "L1portID_portDGV");
            this.L1portID_portDGV.Name = "L1portID_portDGV";
            this.L1portID_portDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // inportdgv_UshapeConnectID
            // 
            this.inportdgv_UshapeConnectID.DataPropertyName = "UshapeConnectID";
            resources.ApplyResources(this.inportdgv_UshapeConnectID, "inportdgv_UshapeConnectID");
            this.inportdgv_UshapeConnectID.Name = "inportdgv_UshapeConnectID";
            this.inportdgv_UshapeConnectID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DstHost
            // 
            this.DstHost.DataPropertyName = "DstHost";
            resources.ApplyResources(this.DstHost, "DstHost");
            this.DstHost.Name = "DstHost";
            this.DstHost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DstFreeName
            // 
            this.DstFreeName.DataPropertyName = "DstFreeName";
            resources.ApplyResources(this.DstFreeName, "DstFreeName");
            this.DstFreeName.Name = "DstFreeName";
            this.DstFreeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DstPortName
            // 
            this.DstPortName.DataPropertyName = "DstPortName";
            resources.ApplyResources(this.DstPortName, "DstPortName");
            this.DstPortName.Name = "DstPortName";
            this.DstPortName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AVlan
            // 
            this.AVlan.DataPropertyName = "AVlan";
            resources.ApplyResources(this.AVlan, "AVlan");
            this.AVlan.Name = "AVlan";
            this.AVlan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TVlan
            // 
            this.TVlan.DataPropertyName = "TVlan";
            resources.ApplyResources(this.TVlan, "TVlan");
            this.TVlan.Name = "TVlan";
            this.TVlan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Channel
            // 
            this.Channel.DataPropertyName = "Channel";
            resources.ApplyResources(this.Channel, "Channel");
            this.Channel.Name = "Channel";
            this.Channel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PortDGV_Update
            // 
            this.PortDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.PortDGV_Update, "PortDGV_Update");
            this.PortDGV_Update.Name = "PortDGV_Update";
            // 
            // PortDGV_Flag
            // 
            this.PortDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.PortDGV_Flag, "PortDGV_Flag");
            this.PortDGV_Flag.Name = "PortDGV_Flag";
            // 
            // PortDGV_Filter
            // 
            this.PortDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.PortDGV_Filter, "PortDGV_Filter");
            this.PortDGV_Filter.Name = "PortDGV_Filter";
            // 
            // PortDGV_Note
            // 
            this.PortDGV_Note.DataPropertyName = "Note";
            resources.ApplyResources(this.PortDGV_Note, "PortDGV_Note");
            this.PortDGV_Note.Name = "PortDGV_Note";
            this.PortDGV_Note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            resources.ApplyResources(this.ID, "ID");
            this.ID.Name = "ID";
            // 
            // FmObjectEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "FmObjectEdit";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.FmObjectEdit_Load);
            this.Shown += new System.EventHandler(this.FmObjectEdit_Shown);
            this.tabControl.ResumeLayout(false);
            this.HostTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HostDGV)).EndInit();
            this.PortTab.ResumeLayout(false);
            this.PortTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PortDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsPortsBindingSource)).EndInit();
            this.VrfTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VrfDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsVRFBindingSource)).EndInit();
            this.IPTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IPDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsIPDLBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CustomControl.CcTabControl tabControl;
        private System.Windows.Forms.TabPage HostTab;
        private CustomControl.CcHorizontalDGV HostDGV;
        private CustomControl.CcTabPage PortTab;
        private System.Windows.Forms.TabPage IPTab;
        private SpIpDGV IPDGV;
        private System.Windows.Forms.BindingSource itemsPortsBindingSource;
        private System.Windows.Forms.BindingSource itemsIPDLBindingSource;
        private CustomControl.ButtonCustom BtnExport;
        private CustomControl.ButtonCustom BtnInport;
        private System.Windows.Forms.TabPage VrfTab;
        private SpVrfDGV VrfDGV;
        private System.Windows.Forms.BindingSource itemsVRFBindingSource;
        private CustomControl.CcCheckBox ChkFixPort;
        private SpPortsDGV PortDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private CustomControl.ButtonCustom BtnSummarize;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn VrfDGV_VrfName;
        private System.Windows.Forms.DataGridViewTextBoxColumn VrfFreeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn VrfDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn VrfDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn VrfDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn VrfDGV_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn VRFname;
        private System.Windows.Forms.DataGridViewTextBoxColumn VrfFree;
        private System.Windows.Forms.DataGridViewTextBoxColumn SVI;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prefix;
        private System.Windows.Forms.DataGridViewTextBoxColumn VIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn NetAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn NetDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostVR;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpDGV_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MyHostID;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineType1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjEditDGV_LineType2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Speed;
        private System.Windows.Forms.DataGridViewTextBoxColumn L1portID_portDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn inportdgv_UshapeConnectID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DstHost;
        private System.Windows.Forms.DataGridViewTextBoxColumn DstFreeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DstPortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AVlan;
        private System.Windows.Forms.DataGridViewTextBoxColumn TVlan;
        private System.Windows.Forms.DataGridViewTextBoxColumn Channel;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDGV_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
    }
}
