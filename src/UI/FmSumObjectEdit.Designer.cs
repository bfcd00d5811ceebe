namespace NetworkDesignAutomation.UI
{
    partial class FmSumObjectEdit
    {
        /// <summary>
        /// 設計工具必要的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose; a finalizer call
            // (disposing false) must not touch managed objects.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmSumObjectEdit));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle107 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl = new NetworkDesignAutomation.CustomControl.CcTabControl();
            this.HostsTab = new NetworkDesignAutomation.CustomControl.CcTabPage();
            this.InHostsDGV = new NetworkDesignAutomation.UI.SpInHostsSGV();
            this.HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InHostsDGV_SummarizeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InHostsDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InHostsDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InHostsDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InHostsDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemsHostinSumBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.HostTab = new System.Windows.Forms.TabPage();
            this.HostDGV = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortTab = new System.Windows.Forms.TabPage();
            this.PortDGV = new NetworkDesignAutomation.UI.SpPortDLDGV();
            this.LI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SrcHostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SrcPortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DstHostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DstPortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineType1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineType2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Speed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemsPortDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabControl.SuspendLayout();
            this.HostsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InHostsDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsHostinSumBindingSource)).BeginInit();
            this.HostTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HostDGV)).BeginInit();
            this.PortTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PortDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsPortDLBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.CanDeleteTab = ((System.Collections.Generic.List<string>)(resources.GetObject("tabControl.CanDeleteTab")));
            this.tabControl.Controls.Add(this.HostsTab);
            this.tabControl.Controls.Add(this.HostTab);
            this.tabControl.Controls.Add(this.PortTab);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // HostsTab
            // 
            resources.ApplyResources(this.HostsTab, "HostsTab");
            this.HostsTab.Controls.Add(this.InHostsDGV);
            this.HostsTab.Name = "HostsTab";
            this.HostsTab.UseVisualStyleBackColor = true;
            // 
            // InHostsDGV
            // 
            this.InHostsDGV.AllowUserToDeleteRows = false;
            this.InHostsDGV.AutoGenerateColumns = false;
            this.InHostsDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.InHostsDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.InHostsDGV.CanAddRow = false;
            this.InHostsDGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            resources.ApplyResources(this.InHostsDGV, "InHostsDGV");
            this.InHostsDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.InHostsDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HostName,
            this.FreeName,
            this.InHostsDGV_SummarizeID,
            this.InHostsDGV_Update,
            this.InHostsDGV_Flag,
            this.InHostsDGV_Filter,
            this.InHostsDGV_Note});
            this.InHostsDGV.DataSource = this.itemsHostinSumBindingSource;
            this.InHostsDGV.Name = "InHostsDGV";
            dataGridViewCellStyle107.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.InHostsDGV.RowsDefaultCellStyle = dataGridViewCellStyle107;
            this.InHostsDGV.RowTemplate.Height = 21;
            this.InHostsDGV.VirtualMode = true;
            this.InHostsDGV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGV_KeyDown);
            // 
            // HostName
            // 
            this.HostName.DataPropertyName = "HostName";
            this.HostName.FillWeight = 362.329F;
            resources.ApplyResources(this.HostName, "HostName");
            this.HostName.Name = "HostName";
            this.HostName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // FreeName
            // 
            this.FreeName.DataPropertyName = "FreeName";
            this.FreeName.FillWeight = 121.546F;
            resources.ApplyResources(this.FreeName, "FreeName");
            this.FreeName.Name = "FreeName";
            this.FreeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // InHostsDGV_SummarizeID
            // 
            this.InHostsDGV_SummarizeID.DataPropertyName = "SummarizeID";
            resources.ApplyResources(this.InHostsDGV_SummarizeID, "InHostsDGV_SummarizeID");
            this.InHostsDGV_SummarizeID.Name = "InHostsDGV_SummarizeID";
            this.InHostsDGV_SummarizeID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // InHostsDGV_Update
            // 
            this.InHostsDGV_Update.DataPropertyName = "Update";
            this.InHostsDGV_Update.FillWeight = 36.94413F;
            resources.ApplyResources(this.InHostsDGV_Update, "InHostsDGV_Update");
            this.InHostsDGV_Update.Name = "InHostsDGV_Update";
            // 
            // InHostsDGV_Flag
            // 
            this.InHostsDGV_Flag.DataPropertyName = "Flag";
            this.InHostsDGV_Flag.FillWeight = 36.89382F;
            resources.ApplyResources(this.InHostsDGV_Flag, "InHostsDGV_Flag");
            this.InHostsDGV_Flag.Name = "InHostsDGV_Flag";
            // 
            // InHostsDGV_Filter
            // 
            this.InHostsDGV_Filter.DataPropertyName = "Filter";
            this.InHostsDGV_Filter.FillWeight = 49.16773F;
            resources.ApplyResources(this.InHostsDGV_Filter, "InHostsDGV_Filter");
            this.InHostsDGV_Filter.Name = "InHostsDGV_Filter";
            // 
            // InHostsDGV_Note
            // 
            this.InHostsDGV_Note.DataPropertyName = "Note";
            this.InHostsDGV_Note.FillWeight = 59.4776F;
            resources.ApplyResources(this.InHostsDGV_Note, "InHostsDGV_Note");
            this.InHostsDGV_Note.Name = "InHostsDGV_Note";
            this.InHostsDGV_Note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // itemsHostinSumBindingSource
            // 
            this.itemsHostinSumBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsHostinSum);
            // 
            // HostTab
            // 
            resources.ApplyResources(this.HostTab, "HostTab");
            this.HostTab.Controls.Add(this.HostDGV);
            this.HostTab.Name = "HostTab";
            this.HostTab.UseVisualStyleBackColor = true;
            // 
            // HostDGV
            // 
            this.HostDGV.AllowUserToAddRows = false;
            this.HostDGV.AllowUserToDeleteRows = false;
            this.HostDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.HostDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.HostDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.HostDGV.ColumnHeadersVisible = false;
            this.HostDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            resources.ApplyResources(this.HostDGV, "HostDGV");
            this.HostDGV.Name = "HostDGV";
            this.HostDGV.RowTemplate.Height = 21;
            this.HostDGV.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.HostDGV_CellEndEdit);
            this.HostDGV.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.HostDGV_CellValidating);
            this.HostDGV.SelectionChanged += new System.EventHandler(this.DGV_SelectionChanged);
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
            // PortTab
            // 
            resources.ApplyResources(this.PortTab, "PortTab");
            this.PortTab.Controls.Add(this.PortDGV);
            this.PortTab.Name = "PortTab";
            this.PortTab.UseVisualStyleBackColor = true;
            // 
            // PortDGV
            // 
            this.PortDGV.AllowUserToAddRows = false;
            this.PortDGV.AllowUserToDeleteRows = false;
            this.PortDGV.AutoGenerateColumns = false;
            this.PortDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.PortDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.PortDGV.CanAddRow = false;
            this.PortDGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            resources.ApplyResources(this.PortDGV, "PortDGV");
            this.PortDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LI,
            this.SrcHostName,
            this.SrcPortName,
            this.DstHostName,
            this.DstPortName,
            this.LineType1,
            this.LineType2,
            this.Speed,
            this.PortDGV_Note,
            this.PortDGV_Update,
            this.PortDGV_Flag,
            this.PortDGV_Filter,
            this.ID});
            this.PortDGV.DataSource = this.itemsPortDLBindingSource;
            this.PortDGV.Name = "PortDGV";
            this.PortDGV.RowsDefaultCellStyle = dataGridViewCellStyle107;
            this.PortDGV.RowTemplate.Height = 21;
            this.PortDGV.VirtualMode = true;
            // 
            // LI
            // 
            this.LI.DataPropertyName = "LI";
            resources.ApplyResources(this.LI, "LI");
            this.LI.Name = "LI";
            // 
            // SrcHostName
            // 
            this.SrcHostName.DataPropertyName = "SrcHostName";
            this.SrcHostName.FillWeight = 176.8775F;
            resources.ApplyResources(this.SrcHostName, "SrcHostName");
            this.SrcHostName.Name = "SrcHostName";
            this.SrcHostName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // SrcPortName
            // 
            this.SrcPortName.DataPropertyName = "SrcPortName";
            this.SrcPortName.FillWeight = 96.13644F;
            resources.ApplyResources(this.SrcPortName, "SrcPortName");
            this.SrcPortName.Name = "SrcPortName";
            this.SrcPortName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // DstHostName
            // 
            this.DstHostName.DataPropertyName = "DstHostName";
            this.DstHostName.FillWeight = 95.45321F;
            resources.ApplyResources(this.DstHostName, "DstHostName");
            this.DstHostName.Name = "DstHostName";
            this.DstHostName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // DstPortName
            // 
            this.DstPortName.DataPropertyName = "DstPortName";
            this.DstPortName.FillWeight = 91.13161F;
            resources.ApplyResources(this.DstPortName, "DstPortName");
            this.DstPortName.Name = "DstPortName";
            this.DstPortName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // LineType1
            // 
            this.LineType1.DataPropertyName = "LineType1";
            this.LineType1.FillWeight = 95.6862F;
            resources.ApplyResources(this.LineType1, "LineType1");
            this.LineType1.Name = "LineType1";
            this.LineType1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // LineType2
            // 
            this.LineType2.DataPropertyName = "LineType2";
            resources.ApplyResources(this.LineType2, "LineType2");
            this.LineType2.Name = "LineType2";
            this.LineType2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Speed
            // 
            this.Speed.DataPropertyName = "Speed";
            this.Speed.FillWeight = 74.4756F;
            resources.ApplyResources(this.Speed, "Speed");
            this.Speed.Name = "Speed";
            this.Speed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // PortDGV_Note
            // 
            this.PortDGV_Note.DataPropertyName = "Note";
            this.PortDGV_Note.FillWeight = 70.23946F;
            resources.ApplyResources(this.PortDGV_Note, "PortDGV_Note");
            this.PortDGV_Note.Name = "PortDGV_Note";
            this.PortDGV_Note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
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
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            resources.ApplyResources(this.ID, "ID");
            this.ID.Name = "ID";
            // 
            // itemsPortDLBindingSource
            // 
            this.itemsPortDLBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsPortDL);
            // 
            // FmSumObjectEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "FmSumObjectEdit";
            this.Load += new System.EventHandler(this.FmObjectEdit_Load);
            this.Shown += new System.EventHandler(this.FmSumObjectEdit_Shown);
            this.tabControl.ResumeLayout(false);
            this.HostsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InHostsDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsHostinSumBindingSource)).EndInit();
            this.HostTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HostDGV)).EndInit();
            this.PortTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PortDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsPortDLBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Must stay a CcTabControl: closing looks it up through GetCcTabcontrol and calls
        /// ActionLeave before the form may close.
        /// </summary>
        private CustomControl.CcTabControl tabControl;
        /// <summary>
        /// A CcTabPage so the constructor can wire InHostsDGV.Export into it.
        /// </summary>
        private CustomControl.CcTabPage HostsTab;
        private System.Windows.Forms.TabPage HostTab;
        private SpInHostsSGV InHostsDGV;
        /// <summary>
        /// A plain grid with no data source and hidden headers; its rows are added in code, labels
        /// in column 0 and values in column 1.
        /// </summary>
        private System.Windows.Forms.DataGridView HostDGV;
        private System.Windows.Forms.TabPage PortTab;
        private SpPortDLDGV PortDGV;
        private System.Windows.Forms.BindingSource itemsPortDLBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.BindingSource itemsHostinSumBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn LI;
        private System.Windows.Forms.DataGridViewTextBoxColumn SrcHostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SrcPortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DstHostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DstPortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineType1;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineType2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Speed;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDGV_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FreeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn InHostsDGV_SummarizeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn InHostsDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn InHostsDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn InHostsDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn InHostsDGV_Note;
    }
}
