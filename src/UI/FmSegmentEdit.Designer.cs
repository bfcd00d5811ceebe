namespace NetworkDesignAutomation.UI
{
    partial class FmSegmentEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmSegmentEdit));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl = new NetworkDesignAutomation.CustomControl.CcTabControl();
            this.SegTab = new System.Windows.Forms.TabPage();
            this.SegmentDGV = new NetworkDesignAutomation.CustomControl.CcHorizontalDGV();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpTab = new System.Windows.Forms.TabPage();
            this.IpDGV = new SpInEditIPaddrDGV();
            this.IP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Len = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MGMT = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IsVIP = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Free = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SVI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsNotDisplayDiagram = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IpDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpDGV_U1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpDGV_U2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpDGV_U3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpDGV_U4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpDGV_U5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemsIPAddrDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Ipv6Tab = new System.Windows.Forms.TabPage();
            this.Ipv6DGV = new Spv6IpaddrDGV();
            this.itemsv6IPAddrDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.v6ipDGV_IP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v6ipDGV_len = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v6ipDGV_hostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v6ipDGV_free = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v6ipDGV_vrForDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v6ipDGV_vlan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v6ipDGV_sVI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ipv6DGV_isNotDisplayDiagram = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.updateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filterDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.u1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.u2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.u3DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.u4DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.u5DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl.SuspendLayout();
            this.SegTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SegmentDGV)).BeginInit();
            this.IpTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IpDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsIPAddrDLBindingSource)).BeginInit();
            this.Ipv6Tab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ipv6DGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsv6IPAddrDLBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.CanDeleteTab = ((System.Collections.Generic.List<string>)(resources.GetObject("tabControl.CanDeleteTab")));
            this.tabControl.Controls.Add(this.SegTab);
            this.tabControl.Controls.Add(this.IpTab);
            this.tabControl.Controls.Add(this.Ipv6Tab);
            this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // SegTab
            // 
            resources.ApplyResources(this.SegTab, "SegTab");
            this.SegTab.Controls.Add(this.SegmentDGV);
            this.SegTab.Name = "SegTab";
            this.SegTab.UseVisualStyleBackColor = true;
            // 
            // SegmentDGV
            // 
            resources.ApplyResources(this.SegmentDGV, "SegmentDGV");
            this.SegmentDGV.AllowUserToAddRows = false;
            this.SegmentDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.SegmentDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.SegmentDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SegmentDGV.ColumnHeadersVisible = false;
            this.SegmentDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.SegmentDGV.Name = "SegmentDGV";
            this.SegmentDGV.RowHeadersVisible = false;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.SegmentDGV.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.SegmentDGV.RowTemplate.Height = 21;
            this.SegmentDGV.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SegmentDGV_CellDoubleClick);
            this.SegmentDGV.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.SegmentDGV_CellEndEdit);
            this.SegmentDGV.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.SegmentDGV_CellValidating);
            this.SegmentDGV.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.SegmentDGV_EditingControlShowing);
            this.SegmentDGV.SelectionChanged += new System.EventHandler(this.DGV_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            // 
            // IpTab
            // 
            resources.ApplyResources(this.IpTab, "IpTab");
            this.IpTab.Controls.Add(this.IpDGV);
            this.IpTab.Name = "IpTab";
            this.IpTab.UseVisualStyleBackColor = true;
            // 
            // IpDGV
            // 
            resources.ApplyResources(this.IpDGV, "IpDGV");
            this.IpDGV.AllowUserToAddRows = false;
            this.IpDGV.AllowUserToDeleteRows = false;
            this.IpDGV.AutoGenerateColumns = false;
            this.IpDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.IpDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.IpDGV.CanAddRow = false;
            this.IpDGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.IpDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.IpDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IP,
            this.Len,
            this.Description,
            this.MGMT,
            this.IsVIP,
            this.HostName,
            this.Free,
            this.VR,
            this.SVI,
            this.IsNotDisplayDiagram,
            this.IpDGV_Note,
            this.IpDGV_Update,
            this.IpDGV_Flag,
            this.IpDGV_Filter,
            this.IpDGV_U1,
            this.IpDGV_U2,
            this.IpDGV_U3,
            this.IpDGV_U4,
            this.IpDGV_U5});
            this.IpDGV.DataSource = this.itemsIPAddrDLBindingSource;
            this.IpDGV.Name = "IpDGV";
            this.IpDGV.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.IpDGV.RowTemplate.Height = 21;
            this.IpDGV.VirtualMode = true;
            this.IpDGV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGV_KeyDown);
            // 
            // IP
            // 
            this.IP.DataPropertyName = "IP";
            resources.ApplyResources(this.IP, "IP");
            this.IP.Name = "IP";
            this.IP.ReadOnly = true;
            this.IP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Len
            // 
            this.Len.DataPropertyName = "Len";
            resources.ApplyResources(this.Len, "Len");
            this.Len.Name = "Len";
            this.Len.ReadOnly = true;
            this.Len.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Description
            // 
            this.Description.DataPropertyName = "Description";
            resources.ApplyResources(this.Description, "Description");
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            this.Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // MGMT
            // 
            this.MGMT.DataPropertyName = "MGMT";
            this.MGMT.FalseValue = "0";
            resources.ApplyResources(this.MGMT, "MGMT");
            this.MGMT.Name = "MGMT";
            this.MGMT.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MGMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.MGMT.TrueValue = "1";
            // 
            // IsVIP
            // 
            this.IsVIP.DataPropertyName = "IsVIP";
            this.IsVIP.FalseValue = "0";
            resources.ApplyResources(this.IsVIP, "IsVIP");
            this.IsVIP.Name = "IsVIP";
            this.IsVIP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.IsVIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.IsVIP.TrueValue = "1";
            // 
            // HostName
            // 
            this.HostName.DataPropertyName = "HostName";
            resources.ApplyResources(this.HostName, "HostName");
            this.HostName.Name = "HostName";
            this.HostName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Free
            // 
            this.Free.DataPropertyName = "Free";
            resources.ApplyResources(this.Free, "Free");
            this.Free.Name = "Free";
            this.Free.ReadOnly = true;
            this.Free.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // VR
            // 
            this.VR.DataPropertyName = "VrForDGV";
            resources.ApplyResources(this.VR, "VR");
            this.VR.Name = "VR";
            this.VR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // SVI
            // 
            this.SVI.DataPropertyName = "SVI";
            resources.ApplyResources(this.SVI, "SVI");
            this.SVI.Name = "SVI";
            this.SVI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // IsNotDisplayDiagram
            // 
            this.IsNotDisplayDiagram.DataPropertyName = "IsNotDisplayDiagram";
            this.IsNotDisplayDiagram.FalseValue = "0";
            resources.ApplyResources(this.IsNotDisplayDiagram, "IsNotDisplayDiagram");
            this.IsNotDisplayDiagram.Name = "IsNotDisplayDiagram";
            this.IsNotDisplayDiagram.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.IsNotDisplayDiagram.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.IsNotDisplayDiagram.TrueValue = "1";
            // 
            // IpDGV_Note
            // 
            this.IpDGV_Note.DataPropertyName = "Note";
            resources.ApplyResources(this.IpDGV_Note, "IpDGV_Note");
            this.IpDGV_Note.Name = "IpDGV_Note";
            this.IpDGV_Note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // IpDGV_Update
            // 
            this.IpDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.IpDGV_Update, "IpDGV_Update");
            this.IpDGV_Update.Name = "IpDGV_Update";
            // 
            // IpDGV_Flag
            // 
            this.IpDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.IpDGV_Flag, "IpDGV_Flag");
            this.IpDGV_Flag.Name = "IpDGV_Flag";
            // 
            // IpDGV_Filter
            // 
            this.IpDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.IpDGV_Filter, "IpDGV_Filter");
            this.IpDGV_Filter.Name = "IpDGV_Filter";
            // 
            // IpDGV_U1
            // 
            this.IpDGV_U1.DataPropertyName = "U1";
            resources.ApplyResources(this.IpDGV_U1, "IpDGV_U1");
            this.IpDGV_U1.Name = "IpDGV_U1";
            // 
            // IpDGV_U2
            // 
            this.IpDGV_U2.DataPropertyName = "U2";
            resources.ApplyResources(this.IpDGV_U2, "IpDGV_U2");
            this.IpDGV_U2.Name = "IpDGV_U2";
            // 
            // IpDGV_U3
            // 
            this.IpDGV_U3.DataPropertyName = "U3";
            resources.ApplyResources(this.IpDGV_U3, "IpDGV_U3");
            this.IpDGV_U3.Name = "IpDGV_U3";
            // 
            // IpDGV_U4
            // 
            this.IpDGV_U4.DataPropertyName = "U4";
            resources.ApplyResources(this.IpDGV_U4, "IpDGV_U4");
            this.IpDGV_U4.Name = "IpDGV_U4";
            // 
            // IpDGV_U5
            // 
            this.IpDGV_U5.DataPropertyName = "U5";
            resources.ApplyResources(this.IpDGV_U5, "IpDGV_U5");
            this.IpDGV_U5.Name = "IpDGV_U5";
            // 
            // itemsIPAddrDLBindingSource
            // 
            this.itemsIPAddrDLBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsIPAddrDL);
            // 
            // Ipv6Tab
            // 
            resources.ApplyResources(this.Ipv6Tab, "Ipv6Tab");
            this.Ipv6Tab.Controls.Add(this.Ipv6DGV);
            this.Ipv6Tab.Name = "Ipv6Tab";
            this.Ipv6Tab.UseVisualStyleBackColor = true;
            // 
            // Ipv6DGV
            // 
            resources.ApplyResources(this.Ipv6DGV, "Ipv6DGV");
            this.Ipv6DGV.AllowUserToAddRows = false;
            this.Ipv6DGV.AllowUserToDeleteRows = false;
            this.Ipv6DGV.AutoGenerateColumns = false;
            this.Ipv6DGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Ipv6DGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.Ipv6DGV.CanAddRow = true;
            this.Ipv6DGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.Ipv6DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.Ipv6DGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.v6ipDGV_IP,
            this.v6ipDGV_len,
            this.v6ipDGV_hostName,
            this.v6ipDGV_free,
            this.v6ipDGV_vrForDGV,
            this.v6ipDGV_vlan,
            this.v6ipDGV_sVI,
            this.Ipv6DGV_isNotDisplayDiagram,
            this.noteDataGridViewTextBoxColumn,
            this.updateDataGridViewTextBoxColumn,
            this.flagDataGridViewTextBoxColumn,
            this.filterDataGridViewTextBoxColumn,
            this.u1DataGridViewTextBoxColumn,
            this.u2DataGridViewTextBoxColumn,
            this.u3DataGridViewTextBoxColumn,
            this.u4DataGridViewTextBoxColumn,
            this.u5DataGridViewTextBoxColumn});
            this.Ipv6DGV.DataSource = this.itemsv6IPAddrDLBindingSource;
            this.Ipv6DGV.Name = "Ipv6DGV";
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.Ipv6DGV.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.Ipv6DGV.RowTemplate.Height = 27;
            this.Ipv6DGV.VirtualMode = true;
            // 
            // itemsv6IPAddrDLBindingSource
            // 
            this.itemsv6IPAddrDLBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.Itemsv6IPAddrDL);
            // 
            // v6ipDGV_IP
            // 
            this.v6ipDGV_IP.DataPropertyName = "IP";
            resources.ApplyResources(this.v6ipDGV_IP, "v6ipDGV_IP");
            this.v6ipDGV_IP.Name = "v6ipDGV_IP";
            // 
            // v6ipDGV_len
            // 
            this.v6ipDGV_len.DataPropertyName = "Len";
            resources.ApplyResources(this.v6ipDGV_len, "v6ipDGV_len");
            this.v6ipDGV_len.Name = "v6ipDGV_len";
            this.v6ipDGV_len.ReadOnly = true;
            // 
            // v6ipDGV_hostName
            // 
            this.v6ipDGV_hostName.DataPropertyName = "HostName";
            resources.ApplyResources(this.v6ipDGV_hostName, "v6ipDGV_hostName");
            this.v6ipDGV_hostName.Name = "v6ipDGV_hostName";
            // 
            // v6ipDGV_free
            // 
            this.v6ipDGV_free.DataPropertyName = "Free";
            resources.ApplyResources(this.v6ipDGV_free, "v6ipDGV_free");
            this.v6ipDGV_free.Name = "v6ipDGV_free";
            this.v6ipDGV_free.ReadOnly = true;
            // 
            // v6ipDGV_vrForDGV
            // 
            this.v6ipDGV_vrForDGV.DataPropertyName = "VrForDGV";
            resources.ApplyResources(this.v6ipDGV_vrForDGV, "v6ipDGV_vrForDGV");
            this.v6ipDGV_vrForDGV.Name = "v6ipDGV_vrForDGV";
            // 
            // v6ipDGV_vlan
            // 
            this.v6ipDGV_vlan.DataPropertyName = "Vlan";
            resources.ApplyResources(this.v6ipDGV_vlan, "v6ipDGV_vlan");
            this.v6ipDGV_vlan.Name = "v6ipDGV_vlan";
            this.v6ipDGV_vlan.ReadOnly = true;
            // 
            // v6ipDGV_sVI
            // 
            this.v6ipDGV_sVI.DataPropertyName = "SVI";
            resources.ApplyResources(this.v6ipDGV_sVI, "v6ipDGV_sVI");
            this.v6ipDGV_sVI.Name = "v6ipDGV_sVI";
            // 
            // Ipv6DGV_isNotDisplayDiagram
            // 
            this.Ipv6DGV_isNotDisplayDiagram.DataPropertyName = "IsNotDisplayDiagram";
            resources.ApplyResources(this.Ipv6DGV_isNotDisplayDiagram, "Ipv6DGV_isNotDisplayDiagram");
            this.Ipv6DGV_isNotDisplayDiagram.Name = "Ipv6DGV_isNotDisplayDiagram";
            // 
            // noteDataGridViewTextBoxColumn
            // 
            this.noteDataGridViewTextBoxColumn.DataPropertyName = "Note";
            resources.ApplyResources(this.noteDataGridViewTextBoxColumn, "noteDataGridViewTextBoxColumn");
            this.noteDataGridViewTextBoxColumn.Name = "noteDataGridViewTextBoxColumn";
            // 
            // updateDataGridViewTextBoxColumn
            // 
            this.updateDataGridViewTextBoxColumn.DataPropertyName = "Update";
            resources.ApplyResources(this.updateDataGridViewTextBoxColumn, "updateDataGridViewTextBoxColumn");
            this.updateDataGridViewTextBoxColumn.Name = "updateDataGridViewTextBoxColumn";
            // 
            // flagDataGridViewTextBoxColumn
            // 
            this.flagDataGridViewTextBoxColumn.DataPropertyName = "Flag";
            resources.ApplyResources(this.flagDataGridViewTextBoxColumn, "flagDataGridViewTextBoxColumn");
            this.flagDataGridViewTextBoxColumn.Name = "flagDataGridViewTextBoxColumn";
            // 
            // filterDataGridViewTextBoxColumn
            // 
            this.filterDataGridViewTextBoxColumn.DataPropertyName = "Filter";
            resources.ApplyResources(this.filterDataGridViewTextBoxColumn, "filterDataGridViewTextBoxColumn");
            this.filterDataGridViewTextBoxColumn.Name = "filterDataGridViewTextBoxColumn";
            // 
            // u1DataGridViewTextBoxColumn
            // 
            this.u1DataGridViewTextBoxColumn.DataPropertyName = "U1";
            resources.ApplyResources(this.u1DataGridViewTextBoxColumn, "u1DataGridViewTextBoxColumn");
            this.u1DataGridViewTextBoxColumn.Name = "u1DataGridViewTextBoxColumn";
            // 
            // u2DataGridViewTextBoxColumn
            // 
            this.u2DataGridViewTextBoxColumn.DataPropertyName = "U2";
            resources.ApplyResources(this.u2DataGridViewTextBoxColumn, "u2DataGridViewTextBoxColumn");
            this.u2DataGridViewTextBoxColumn.Name = "u2DataGridViewTextBoxColumn";
            // 
            // u3DataGridViewTextBoxColumn
            // 
            this.u3DataGridViewTextBoxColumn.DataPropertyName = "U3";
            resources.ApplyResources(this.u3DataGridViewTextBoxColumn, "u3DataGridViewTextBoxColumn");
            this.u3DataGridViewTextBoxColumn.Name = "u3DataGridViewTextBoxColumn";
            // 
            // u4DataGridViewTextBoxColumn
            // 
            this.u4DataGridViewTextBoxColumn.DataPropertyName = "U4";
            resources.ApplyResources(this.u4DataGridViewTextBoxColumn, "u4DataGridViewTextBoxColumn");
            this.u4DataGridViewTextBoxColumn.Name = "u4DataGridViewTextBoxColumn";
            // 
            // u5DataGridViewTextBoxColumn
            // 
            this.u5DataGridViewTextBoxColumn.DataPropertyName = "U5";
            resources.ApplyResources(this.u5DataGridViewTextBoxColumn, "u5DataGridViewTextBoxColumn");
            this.u5DataGridViewTextBoxColumn.Name = "u5DataGridViewTextBoxColumn";
            // 
            // FmSegmentEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "FmSegmentEdit";
            this.Load += new System.EventHandler(this.FmObjectEdit_Load);
            this.Shown += new System.EventHandler(this.FmSegmentEdit_Shown);
            this.tabControl.ResumeLayout(false);
            this.SegTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SegmentDGV)).EndInit();
            this.IpTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IpDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsIPAddrDLBindingSource)).EndInit();
            this.Ipv6Tab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Ipv6DGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsv6IPAddrDLBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private NetworkDesignAutomation.CustomControl.CcTabControl tabControl;
        private System.Windows.Forms.TabPage SegTab;
        private System.Windows.Forms.TabPage IpTab;
        private NetworkDesignAutomation.CustomControl.CcHorizontalDGV SegmentDGV;
        private SpInEditIPaddrDGV IpDGV;
        private System.Windows.Forms.BindingSource itemsIPAddrDLBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn IP;
        private System.Windows.Forms.DataGridViewTextBoxColumn Len;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewCheckBoxColumn MGMT;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsVIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Free;
        private System.Windows.Forms.DataGridViewTextBoxColumn VR;
        private System.Windows.Forms.DataGridViewTextBoxColumn SVI;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsNotDisplayDiagram;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpDGV_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpDGV_U1;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpDGV_U2;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpDGV_U3;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpDGV_U4;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpDGV_U5;
        private System.Windows.Forms.TabPage Ipv6Tab;
        private Spv6IpaddrDGV Ipv6DGV;
        private System.Windows.Forms.BindingSource itemsv6IPAddrDLBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn v6ipDGV_IP;
        private System.Windows.Forms.DataGridViewTextBoxColumn v6ipDGV_len;
        private System.Windows.Forms.DataGridViewTextBoxColumn v6ipDGV_hostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn v6ipDGV_free;
        private System.Windows.Forms.DataGridViewTextBoxColumn v6ipDGV_vrForDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn v6ipDGV_vlan;
        private System.Windows.Forms.DataGridViewTextBoxColumn v6ipDGV_sVI;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ipv6DGV_isNotDisplayDiagram;
        private System.Windows.Forms.DataGridViewTextBoxColumn noteDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn updateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn flagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn filterDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn u1DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn u2DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn u3DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn u4DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn u5DataGridViewTextBoxColumn;
    }
}
