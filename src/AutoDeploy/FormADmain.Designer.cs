namespace NetworkDesignAutomation.AutoDeploy
{
    partial class FormADmain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormADmain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuBar = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.MakeNewItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.OverWriteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveWithNameItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.印刷PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.印刷プレビューVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CloseItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.UnDoItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReDoItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TrimItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.AllSelectItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.SearchItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SearchDownItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SearchUPItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ManualMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HostreReadItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationStartItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SwitchBackItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FinFlagClearItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ContentsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VersionItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ADtoolTip = new System.Windows.Forms.ToolTip(this.components);
            this.statusBar = new NetworkDesignAutomation.CustomControl.StatusStripCustom();
            this.tabControl = new NetworkDesignAutomation.CustomControl.CcTabControl();
            this.OutLineTab = new System.Windows.Forms.TabPage();
            this.OutLineDGV = new SpOutlineDGV();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OutLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OutLineDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpType = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PlanStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlanTimeSpan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlanEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FinFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OFilter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UpO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OutlineDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.HostTab = new System.Windows.Forms.TabPage();
            this.AllHostCheck = new NetworkDesignAutomation.CustomControl.CcAllCheckCheckBox();
            this.HostDGV = new SpHostDGV();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UpHost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MgmtIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoginType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HFilter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HostDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ToolMenu1 = new System.Windows.Forms.ToolStrip();
            this.TextFilter = new NetworkDesignAutomation.CustomControl.CcFIlterToolTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.BtnExportManual = new System.Windows.Forms.ToolStripButton();
            this.BtnHostReRead = new System.Windows.Forms.ToolStripButton();
            this.BtnHistoryClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolMenu2 = new System.Windows.Forms.ToolStrip();
            this.BtnOperationBack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.BtnOperationStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.TextOpName = new SpToolStripTextBox();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.menuBar.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.OutLineTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OutLineDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutlineDLBindingSource)).BeginInit();
            this.HostTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HostDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HostDLBindingSource)).BeginInit();
            this.ToolMenu1.SuspendLayout();
            this.ToolMenu2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuBar
            // 
            resources.ApplyResources(this.menuBar, "menuBar");
            this.menuBar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.SettingMenu,
            this.ManualMenu,
            this.OperationMenu,
            this.HelpMenu});
            this.menuBar.Name = "menuBar";
            this.ADtoolTip.SetToolTip(this.menuBar, resources.GetString("menuBar.ToolTip"));
            // 
            // FileMenu
            // 
            resources.ApplyResources(this.FileMenu, "FileMenu");
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MakeNewItem,
            this.OpenItem,
            this.toolStripSeparator,
            this.OverWriteItem,
            this.SaveWithNameItem,
            this.toolStripSeparator1,
            this.印刷PToolStripMenuItem,
            this.印刷プレビューVToolStripMenuItem,
            this.toolStripSeparator2,
            this.CloseItem});
            this.FileMenu.Name = "FileMenu";
            // 
            // MakeNewItem
            // 
            resources.ApplyResources(this.MakeNewItem, "MakeNewItem");
            this.MakeNewItem.Name = "MakeNewItem";
            this.MakeNewItem.Click += new System.EventHandler(this.MakeNewItem_Click);
            // 
            // OpenItem
            // 
            resources.ApplyResources(this.OpenItem, "OpenItem");
            this.OpenItem.Name = "OpenItem";
            this.OpenItem.Click += new System.EventHandler(this.OpenItem_Click);
            // 
            // toolStripSeparator
            // 
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            this.toolStripSeparator.Name = "toolStripSeparator";
            // 
            // OverWriteItem
            // 
            resources.ApplyResources(this.OverWriteItem, "OverWriteItem");
            this.OverWriteItem.Name = "OverWriteItem";
            this.OverWriteItem.Click += new System.EventHandler(this.OverWriteItem_Click);
            // 
            // SaveWithNameItem
            // 
            resources.ApplyResources(this.SaveWithNameItem, "SaveWithNameItem");
            this.SaveWithNameItem.Name = "SaveWithNameItem";
            this.SaveWithNameItem.Click += new System.EventHandler(this.SaveWithNameItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // 印刷PToolStripMenuItem
            // 
            resources.ApplyResources(this.印刷PToolStripMenuItem, "印刷PToolStripMenuItem");
            this.印刷PToolStripMenuItem.Name = "印刷PToolStripMenuItem";
            // 
            // 印刷プレビューVToolStripMenuItem
            // 
            resources.ApplyResources(this.印刷プレビューVToolStripMenuItem, "印刷プレビューVToolStripMenuItem");
            this.印刷プレビューVToolStripMenuItem.Name = "印刷プレビューVToolStripMenuItem";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // CloseItem
            // 
            resources.ApplyResources(this.CloseItem, "CloseItem");
            this.CloseItem.Name = "CloseItem";
            this.CloseItem.Click += new System.EventHandler(this.CloseItem_Click);
            // 
            // EditMenu
            // 
            resources.ApplyResources(this.EditMenu, "EditMenu");
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UnDoItem,
            this.ReDoItem,
            this.toolStripSeparator3,
            this.TrimItem,
            this.CopyItem,
            this.PasteItem,
            this.toolStripSeparator4,
            this.AllSelectItem,
            this.toolStripSeparator6,
            this.SearchItem,
            this.SearchDownItem,
            this.SearchUPItem});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.DropDownOpening += new System.EventHandler(this.EditMenu_DropDownOpening);
            // 
            // UnDoItem
            // 
            resources.ApplyResources(this.UnDoItem, "UnDoItem");
            this.UnDoItem.Name = "UnDoItem";
            this.UnDoItem.Click += new System.EventHandler(this.UnDoItem_Click);
            // 
            // ReDoItem
            // 
            resources.ApplyResources(this.ReDoItem, "ReDoItem");
            this.ReDoItem.Name = "ReDoItem";
            this.ReDoItem.Click += new System.EventHandler(this.ReDoItem_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // TrimItem
            // 
            resources.ApplyResources(this.TrimItem, "TrimItem");
            this.TrimItem.Name = "TrimItem";
            this.TrimItem.Click += new System.EventHandler(this.TrimItem_Click);
            // 
            // CopyItem
            // 
            resources.ApplyResources(this.CopyItem, "CopyItem");
            this.CopyItem.Name = "CopyItem";
            this.CopyItem.Click += new System.EventHandler(this.CopyItem_Click);
            // 
            // PasteItem
            // 
            resources.ApplyResources(this.PasteItem, "PasteItem");
            this.PasteItem.Name = "PasteItem";
            this.PasteItem.Click += new System.EventHandler(this.PasteItem_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // AllSelectItem
            // 
            resources.ApplyResources(this.AllSelectItem, "AllSelectItem");
            this.AllSelectItem.Name = "AllSelectItem";
            this.AllSelectItem.Click += new System.EventHandler(this.AllSelectItem_Click);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // SearchItem
            // 
            resources.ApplyResources(this.SearchItem, "SearchItem");
            this.SearchItem.Name = "SearchItem";
            this.SearchItem.Click += new System.EventHandler(this.SearchItem_Click);
            // 
            // SearchDownItem
            // 
            resources.ApplyResources(this.SearchDownItem, "SearchDownItem");
            this.SearchDownItem.Name = "SearchDownItem";
            this.SearchDownItem.Click += new System.EventHandler(this.SearchDownItem_Click);
            // 
            // SearchUPItem
            // 
            resources.ApplyResources(this.SearchUPItem, "SearchUPItem");
            this.SearchUPItem.Name = "SearchUPItem";
            this.SearchUPItem.Click += new System.EventHandler(this.SearchUPItem_Click);
            // 
            // SettingMenu
            // 
            resources.ApplyResources(this.SettingMenu, "SettingMenu");
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingItem});
            this.SettingMenu.Name = "SettingMenu";
            // 
            // SettingItem
            // 
            resources.ApplyResources(this.SettingItem, "SettingItem");
            this.SettingItem.Name = "SettingItem";
            this.SettingItem.Click += new System.EventHandler(this.SettingItem_Click);
            // 
            // ManualMenu
            // 
            resources.ApplyResources(this.ManualMenu, "ManualMenu");
            this.ManualMenu.AutoToolTip = true;
            this.ManualMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExportItem,
            this.HostreReadItem});
            this.ManualMenu.Name = "ManualMenu";
            // 
            // ExportItem
            // 
            resources.ApplyResources(this.ExportItem, "ExportItem");
            this.ExportItem.Name = "ExportItem";
            this.ExportItem.Click += new System.EventHandler(this.ExportItem_Click);
            // 
            // HostreReadItem
            // 
            resources.ApplyResources(this.HostreReadItem, "HostreReadItem");
            this.HostreReadItem.Name = "HostreReadItem";
            this.HostreReadItem.Click += new System.EventHandler(this.HostreReadItem_Click);
            // 
            // OperationMenu
            // 
            resources.ApplyResources(this.OperationMenu, "OperationMenu");
            this.OperationMenu.AutoToolTip = true;
            this.OperationMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OperationStartItem,
            this.SwitchBackItem,
            this.FinFlagClearItem});
            this.OperationMenu.Name = "OperationMenu";
            // 
            // OperationStartItem
            // 
            resources.ApplyResources(this.OperationStartItem, "OperationStartItem");
            this.OperationStartItem.Name = "OperationStartItem";
            this.OperationStartItem.Click += new System.EventHandler(this.StartBtn_Click);
            // 
            // SwitchBackItem
            // 
            resources.ApplyResources(this.SwitchBackItem, "SwitchBackItem");
            this.SwitchBackItem.Name = "SwitchBackItem";
            this.SwitchBackItem.Click += new System.EventHandler(this.SwitchBackBtn_Click);
            // 
            // FinFlagClearItem
            // 
            resources.ApplyResources(this.FinFlagClearItem, "FinFlagClearItem");
            this.FinFlagClearItem.Name = "FinFlagClearItem";
            this.FinFlagClearItem.Click += new System.EventHandler(this.FinFlagClearItem_Click);
            // 
            // HelpMenu
            // 
            resources.ApplyResources(this.HelpMenu, "HelpMenu");
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContentsItem,
            this.VersionItem});
            this.HelpMenu.Name = "HelpMenu";
            // 
            // ContentsItem
            // 
            resources.ApplyResources(this.ContentsItem, "ContentsItem");
            this.ContentsItem.Name = "ContentsItem";
            this.ContentsItem.Click += new System.EventHandler(this.ContentsItem_Click);
            // 
            // VersionItem
            // 
            resources.ApplyResources(this.VersionItem, "VersionItem");
            this.VersionItem.Name = "VersionItem";
            this.VersionItem.Click += new System.EventHandler(this.VersionItem_Click);
            // 
            // statusBar
            // 
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusBar.Name = "statusBar";
            this.ADtoolTip.SetToolTip(this.statusBar, resources.GetString("statusBar.ToolTip"));
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.CanDeleteTab = ((System.Collections.Generic.List<string>)(resources.GetObject("tabControl.CanDeleteTab")));
            this.tabControl.Controls.Add(this.OutLineTab);
            this.tabControl.Controls.Add(this.HostTab);
            this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.ADtoolTip.SetToolTip(this.tabControl, resources.GetString("tabControl.ToolTip"));
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // OutLineTab
            // 
            resources.ApplyResources(this.OutLineTab, "OutLineTab");
            this.OutLineTab.Controls.Add(this.OutLineDGV);
            this.OutLineTab.Name = "OutLineTab";
            this.ADtoolTip.SetToolTip(this.OutLineTab, resources.GetString("OutLineTab.ToolTip"));
            this.OutLineTab.UseVisualStyleBackColor = true;
            // 
            // OutLineDGV
            // 
            resources.ApplyResources(this.OutLineDGV, "OutLineDGV");
            this.OutLineDGV.AllowUserToDeleteRows = false;
            this.OutLineDGV.AutoGenerateColumns = false;
            this.OutLineDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.OutLineDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.OutLineDGV.CanAddRow = false;
            this.OutLineDGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.OutLineDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.OutLineDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.No,
            this.OutLine,
            this.OutLineDetail,
            this.OpType,
            this.PlanStartTime,
            this.PlanTimeSpan,
            this.PlanEndTime,
            this.StartTime,
            this.EndTime,
            this.FinFlag,
            this.Flag,
            this.OFilter,
            this.UpO});
            this.OutLineDGV.DataSource = this.OutlineDLBindingSource;
            this.OutLineDGV.Name = "OutLineDGV";
            this.OutLineDGV.RowTemplate.Height = 21;
            this.ADtoolTip.SetToolTip(this.OutLineDGV, resources.GetString("OutLineDGV.ToolTip"));
            this.OutLineDGV.VirtualMode = true;
            // 
            // No
            // 
            this.No.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.No.DataPropertyName = "No";
            resources.ApplyResources(this.No, "No");
            this.No.Name = "No";
            this.No.ReadOnly = true;
            this.No.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // OutLine
            // 
            this.OutLine.DataPropertyName = "OutLine";
            this.OutLine.FillWeight = 130.7405F;
            resources.ApplyResources(this.OutLine, "OutLine");
            this.OutLine.Name = "OutLine";
            this.OutLine.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // OutLineDetail
            // 
            this.OutLineDetail.DataPropertyName = "OutLineDetail";
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.OutLineDetail.DefaultCellStyle = dataGridViewCellStyle1;
            this.OutLineDetail.FillWeight = 109.5503F;
            resources.ApplyResources(this.OutLineDetail, "OutLineDetail");
            this.OutLineDetail.Name = "OutLineDetail";
            this.OutLineDetail.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // OpType
            // 
            this.OpType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.OpType.DataPropertyName = "OpType";
            this.OpType.FalseValue = "0";
            resources.ApplyResources(this.OpType, "OpType");
            this.OpType.Name = "OpType";
            this.OpType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OpType.TrueValue = "1";
            // 
            // PlanStartTime
            // 
            this.PlanStartTime.DataPropertyName = "PlanStartTime";
            this.PlanStartTime.FillWeight = 178.3392F;
            resources.ApplyResources(this.PlanStartTime, "PlanStartTime");
            this.PlanStartTime.Name = "PlanStartTime";
            this.PlanStartTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PlanTimeSpan
            // 
            this.PlanTimeSpan.DataPropertyName = "PlanTimeSpan";
            this.PlanTimeSpan.FillWeight = 75.82259F;
            resources.ApplyResources(this.PlanTimeSpan, "PlanTimeSpan");
            this.PlanTimeSpan.Name = "PlanTimeSpan";
            this.PlanTimeSpan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PlanEndTime
            // 
            this.PlanEndTime.DataPropertyName = "PlanEndTime";
            this.PlanEndTime.FillWeight = 122.8041F;
            resources.ApplyResources(this.PlanEndTime, "PlanEndTime");
            this.PlanEndTime.Name = "PlanEndTime";
            this.PlanEndTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StartTime
            // 
            this.StartTime.DataPropertyName = "StartTime";
            this.StartTime.FillWeight = 81.24252F;
            resources.ApplyResources(this.StartTime, "StartTime");
            this.StartTime.Name = "StartTime";
            this.StartTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EndTime
            // 
            this.EndTime.DataPropertyName = "EndTime";
            this.EndTime.FillWeight = 73.07125F;
            resources.ApplyResources(this.EndTime, "EndTime");
            this.EndTime.Name = "EndTime";
            this.EndTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FinFlag
            // 
            this.FinFlag.DataPropertyName = "FinFlag";
            this.FinFlag.FillWeight = 28.42928F;
            resources.ApplyResources(this.FinFlag, "FinFlag");
            this.FinFlag.Name = "FinFlag";
            this.FinFlag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Flag
            // 
            this.Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.Flag, "Flag");
            this.Flag.Name = "Flag";
            this.Flag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // OFilter
            // 
            this.OFilter.DataPropertyName = "Filter";
            resources.ApplyResources(this.OFilter, "OFilter");
            this.OFilter.Name = "OFilter";
            // 
            // UpO
            // 
            this.UpO.DataPropertyName = "Update";
            resources.ApplyResources(this.UpO, "UpO");
            this.UpO.Name = "UpO";
            // 
            // OutlineDLBindingSource
            // 
            this.OutlineDLBindingSource.DataSource = typeof(ItemsOutlineDL);
            // 
            // HostTab
            // 
            resources.ApplyResources(this.HostTab, "HostTab");
            this.HostTab.Controls.Add(this.AllHostCheck);
            this.HostTab.Controls.Add(this.HostDGV);
            this.HostTab.Name = "HostTab";
            this.ADtoolTip.SetToolTip(this.HostTab, resources.GetString("HostTab.ToolTip"));
            this.HostTab.UseVisualStyleBackColor = true;
            // 
            // AllHostCheck
            // 
            resources.ApplyResources(this.AllHostCheck, "AllHostCheck");
            this.AllHostCheck.Name = "AllHostCheck";
            this.ADtoolTip.SetToolTip(this.AllHostCheck, resources.GetString("AllHostCheck.ToolTip"));
            this.AllHostCheck.UseVisualStyleBackColor = true;
            // 
            // HostDGV
            // 
            resources.ApplyResources(this.HostDGV, "HostDGV");
            this.HostDGV.AllowUserToAddRows = false;
            this.HostDGV.AllowUserToDeleteRows = false;
            this.HostDGV.AutoGenerateColumns = false;
            this.HostDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.HostDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.HostDGV.CanAddRow = false;
            this.HostDGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.HostDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.HostDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check,
            this.HostName,
            this.FreeName,
            this.flagDataGridViewTextBoxColumn,
            this.UpHost,
            this.MgmtIP,
            this.LoginType,
            this.HFilter});
            this.HostDGV.DataSource = this.HostDLBindingSource;
            this.HostDGV.Name = "HostDGV";
            this.HostDGV.RowTemplate.Height = 21;
            this.ADtoolTip.SetToolTip(this.HostDGV, resources.GetString("HostDGV.ToolTip"));
            this.HostDGV.VirtualMode = true;
            // 
            // Check
            // 
            this.Check.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Check.DataPropertyName = "Check";
            this.Check.FalseValue = "0";
            resources.ApplyResources(this.Check, "Check");
            this.Check.Name = "Check";
            this.Check.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Check.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Check.TrueValue = "1";
            // 
            // HostName
            // 
            this.HostName.DataPropertyName = "HostName";
            this.HostName.FillWeight = 87.55282F;
            resources.ApplyResources(this.HostName, "HostName");
            this.HostName.Name = "HostName";
            this.HostName.ReadOnly = true;
            this.HostName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // FreeName
            // 
            this.FreeName.DataPropertyName = "FreeName";
            this.FreeName.FillWeight = 35.64623F;
            resources.ApplyResources(this.FreeName, "FreeName");
            this.FreeName.Name = "FreeName";
            this.FreeName.ReadOnly = true;
            this.FreeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // flagDataGridViewTextBoxColumn
            // 
            this.flagDataGridViewTextBoxColumn.DataPropertyName = "Flag";
            resources.ApplyResources(this.flagDataGridViewTextBoxColumn, "flagDataGridViewTextBoxColumn");
            this.flagDataGridViewTextBoxColumn.Name = "flagDataGridViewTextBoxColumn";
            this.flagDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // UpHost
            // 
            this.UpHost.DataPropertyName = "Update";
            resources.ApplyResources(this.UpHost, "UpHost");
            this.UpHost.Name = "UpHost";
            this.UpHost.ReadOnly = true;
            // 
            // MgmtIP
            // 
            this.MgmtIP.DataPropertyName = "MgmtIP";
            this.MgmtIP.FillWeight = 23.08922F;
            resources.ApplyResources(this.MgmtIP, "MgmtIP");
            this.MgmtIP.Name = "MgmtIP";
            this.MgmtIP.ReadOnly = true;
            this.MgmtIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // LoginType
            // 
            this.LoginType.DataPropertyName = "LoginType";
            this.LoginType.FillWeight = 15.56745F;
            resources.ApplyResources(this.LoginType, "LoginType");
            this.LoginType.Name = "LoginType";
            this.LoginType.ReadOnly = true;
            this.LoginType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // HFilter
            // 
            this.HFilter.DataPropertyName = "Filter";
            resources.ApplyResources(this.HFilter, "HFilter");
            this.HFilter.Name = "HFilter";
            // 
            // HostDLBindingSource
            // 
            this.HostDLBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsHostDL);
            // 
            // ToolMenu1
            // 
            resources.ApplyResources(this.ToolMenu1, "ToolMenu1");
            this.ToolMenu1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ToolMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TextFilter,
            this.toolStripLabel1,
            this.BtnExportManual,
            this.BtnHostReRead,
            this.BtnHistoryClear,
            this.toolStripSeparator9});
            this.ToolMenu1.Name = "ToolMenu1";
            this.ADtoolTip.SetToolTip(this.ToolMenu1, resources.GetString("ToolMenu1.ToolTip"));
            // 
            // TextFilter
            // 
            resources.ApplyResources(this.TextFilter, "TextFilter");
            this.TextFilter.TextBox.MinimumSize = new System.Drawing.Size(this.TextFilter.Width, 0);
            this.TextFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TextFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TextFilter.Name = "TextFilter";
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // BtnExportManual
            // 
            resources.ApplyResources(this.BtnExportManual, "BtnExportManual");
            this.BtnExportManual.Name = "BtnExportManual";
            this.BtnExportManual.Click += new System.EventHandler(this.ExportItem_Click);
            // 
            // BtnHostReRead
            // 
            resources.ApplyResources(this.BtnHostReRead, "BtnHostReRead");
            this.BtnHostReRead.Name = "BtnHostReRead";
            this.BtnHostReRead.Click += new System.EventHandler(this.HostreReadItem_Click);
            // 
            // BtnHistoryClear
            // 
            resources.ApplyResources(this.BtnHistoryClear, "BtnHistoryClear");
            this.BtnHistoryClear.Name = "BtnHistoryClear";
            this.BtnHistoryClear.Click += new System.EventHandler(this.ClearBtn_Click);
            // 
            // toolStripSeparator9
            // 
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // ToolMenu2
            // 
            resources.ApplyResources(this.ToolMenu2, "ToolMenu2");
            this.ToolMenu2.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ToolMenu2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnOperationBack,
            this.toolStripSeparator8,
            this.BtnOperationStart,
            this.toolStripSeparator7,
            this.toolStripLabel2,
            this.TextOpName,
            this.toolStripLabel4});
            this.ToolMenu2.Name = "ToolMenu2";
            this.ADtoolTip.SetToolTip(this.ToolMenu2, resources.GetString("ToolMenu2.ToolTip"));
            // 
            // BtnOperationBack
            // 
            resources.ApplyResources(this.BtnOperationBack, "BtnOperationBack");
            this.BtnOperationBack.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.BtnOperationBack.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.BtnOperationBack.Name = "BtnOperationBack";
            this.BtnOperationBack.Click += new System.EventHandler(this.SwitchBackBtn_Click);
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // BtnOperationStart
            // 
            resources.ApplyResources(this.BtnOperationStart, "BtnOperationStart");
            this.BtnOperationStart.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.BtnOperationStart.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.BtnOperationStart.Name = "BtnOperationStart";
            this.BtnOperationStart.Click += new System.EventHandler(this.StartBtn_Click);
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator7.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // toolStripLabel2
            // 
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // TextOpName
            // 
            resources.ApplyResources(this.TextOpName, "TextOpName");
            // Mono sizes a tool strip's text box to its text; the minimum keeps the width set in the resources.
            this.TextOpName.TextBox.MinimumSize = new System.Drawing.Size(this.TextOpName.Width, 0);
            this.TextOpName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TextOpName.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            this.TextOpName.Name = "TextOpName";
            // 
            // toolStripLabel4
            // 
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            this.toolStripLabel4.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripLabel4.Name = "toolStripLabel4";
            // 
            // FormADmain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ToolMenu2);
            this.Controls.Add(this.ToolMenu1);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.menuBar);
            this.Controls.Add(this.tabControl);
            this.MainMenuStrip = this.menuBar;
            this.Name = "FormADmain";
            this.ShowIcon = false;
            this.ADtoolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoDeployForm_FormClosing);
            this.Load += new System.EventHandler(this.AutoDeployForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormADmain_Paint);
            this.menuBar.ResumeLayout(false);
            this.menuBar.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.OutLineTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OutLineDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutlineDLBindingSource)).EndInit();
            this.HostTab.ResumeLayout(false);
            this.HostTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HostDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HostDLBindingSource)).EndInit();
            this.ToolMenu1.ResumeLayout(false);
            this.ToolMenu1.PerformLayout();
            this.ToolMenu2.ResumeLayout(false);
            this.ToolMenu2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected NetworkDesignAutomation.CustomControl.CcTabControl tabControl;
        private System.Windows.Forms.TabPage OutLineTab;
        protected SpOutlineDGV OutLineDGV;
        private System.Windows.Forms.TabPage HostTab;
        private SpHostDGV HostDGV;
        private System.Windows.Forms.MenuStrip menuBar;
        private System.Windows.Forms.ToolStripMenuItem ManualMenu;
        private System.Windows.Forms.ToolStripMenuItem OperationMenu;
        private System.Windows.Forms.ToolStripMenuItem OperationStartItem;
        private System.Windows.Forms.ToolStripMenuItem FinFlagClearItem;
        private System.Windows.Forms.ToolTip ADtoolTip;
        private System.Windows.Forms.ToolStripMenuItem ExportItem;
        private System.Windows.Forms.ToolStripMenuItem SwitchBackItem;
        private NetworkDesignAutomation.CustomControl.CcAllCheckCheckBox AllHostCheck;
        private NetworkDesignAutomation.CustomControl.StatusStripCustom statusBar;
        private System.Windows.Forms.ToolStripMenuItem HostreReadItem;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem MakeNewItem;
        private System.Windows.Forms.ToolStripMenuItem OpenItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem OverWriteItem;
        private System.Windows.Forms.ToolStripMenuItem SaveWithNameItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 印刷PToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 印刷プレビューVToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem CloseItem;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        protected System.Windows.Forms.ToolStripMenuItem UnDoItem;
        protected System.Windows.Forms.ToolStripMenuItem ReDoItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem TrimItem;
        private System.Windows.Forms.ToolStripMenuItem CopyItem;
        protected System.Windows.Forms.ToolStripMenuItem PasteItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem AllSelectItem;
        private System.Windows.Forms.ToolStripMenuItem SettingMenu;
        private System.Windows.Forms.ToolStripMenuItem SettingItem;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem ContentsItem;
        private System.Windows.Forms.ToolStripMenuItem VersionItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem SearchItem;
        private System.Windows.Forms.ToolStripMenuItem SearchDownItem;
        private System.Windows.Forms.ToolStripMenuItem SearchUPItem;
        private System.Windows.Forms.BindingSource OutlineDLBindingSource;
        private System.Windows.Forms.BindingSource HostDLBindingSource;
        private System.Windows.Forms.ToolStrip ToolMenu1;
        private NetworkDesignAutomation.CustomControl.CcFIlterToolTextBox TextFilter;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton BtnExportManual;
        private System.Windows.Forms.ToolStripButton BtnHostReRead;
        private System.Windows.Forms.ToolStrip ToolMenu2;
        private System.Windows.Forms.ToolStripButton BtnOperationBack;
        private System.Windows.Forms.ToolStripButton BtnOperationStart;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private SpToolStripTextBox TextOpName;
        private System.Windows.Forms.ToolStripButton BtnHistoryClear;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.DataGridViewTextBoxColumn No;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn OutLineDetail;
        private System.Windows.Forms.DataGridViewCheckBoxColumn OpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn PlanStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn PlanTimeSpan;
        private System.Windows.Forms.DataGridViewTextBoxColumn PlanEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn FinFlag;
        private System.Windows.Forms.DataGridViewTextBoxColumn Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn OFilter;
        private System.Windows.Forms.DataGridViewTextBoxColumn UpO;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FreeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn flagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UpHost;
        private System.Windows.Forms.DataGridViewTextBoxColumn MgmtIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoginType;
        private System.Windows.Forms.DataGridViewTextBoxColumn HFilter;
    }
}
