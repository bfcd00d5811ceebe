using System.Windows.Forms;
using NetworkDesignAutomation.CustomControl;


namespace NetworkDesignAutomation.UI
{
	partial class FmSumVrfEdit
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmSumVrfEdit));
			this.tabControl = new NetworkDesignAutomation.CustomControl.CcTabControl();
			this.InHostsTab = new NetworkDesignAutomation.CustomControl.CcTabPage();
			this.InHostsDGV = new SpInVrfsDGV();
			this.HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.InHostsDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.InHostsDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.InHostsDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.InHostsDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsHostinSumBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.HostTab = new System.Windows.Forms.TabPage();
			this.HostDGV = new NetworkDesignAutomation.CustomControl.CcHorizontalDGV();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IpTab = new System.Windows.Forms.TabPage();
			this.IpDGV = new SpIpDGV();
			this.IpDGV_HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LI = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SVI = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Prefix = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.VIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IpDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IpDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IpDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IpDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.HostVR = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IPDGV_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.itemsIPDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.tabControl.SuspendLayout();
			this.InHostsTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.InHostsDGV)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemsHostinSumBindingSource)).BeginInit();
			this.HostTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.HostDGV)).BeginInit();
			this.IpTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.IpDGV)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemsIPDLBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.CanDeleteTab = ((System.Collections.Generic.List<string>)(resources.GetObject("tabControl.CanDeleteTab")));
			this.tabControl.Controls.Add(this.InHostsTab);
			this.tabControl.Controls.Add(this.HostTab);
			this.tabControl.Controls.Add(this.IpTab);
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// InHostsTab
			// 
			this.InHostsTab.Controls.Add(this.InHostsDGV);
			resources.ApplyResources(this.InHostsTab, "InHostsTab");
			this.InHostsTab.Name = "InHostsTab";
			this.InHostsTab.UseVisualStyleBackColor = true;
			// 
			// InHostsDGV
			// 
			this.InHostsDGV.AllowUserToDeleteRows = false;
			this.InHostsDGV.AutoGenerateColumns = false;
			this.InHostsDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.InHostsDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
			this.InHostsDGV.CanAddRow = false;
			this.InHostsDGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			resources.ApplyResources(this.InHostsDGV, "InHostsDGV");
			this.InHostsDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.InHostsDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.HostName,
			this.FreeName,
			this.InHostsDGV_Update,
			this.InHostsDGV_Flag,
			this.InHostsDGV_Filter,
			this.InHostsDGV_Note});
			this.InHostsDGV.DataSource = this.itemsHostinSumBindingSource;
			this.InHostsDGV.Name = "InHostsDGV";
			this.InHostsDGV.RowTemplate.Height = 21;
			this.InHostsDGV.VirtualMode = true;
			this.InHostsDGV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGV_KeyDown);
			// 
			// HostName
			// 
			this.HostName.DataPropertyName = "HostName";
			this.HostName.FillWeight = 354.2186F;
			resources.ApplyResources(this.HostName, "HostName");
			this.HostName.Name = "HostName";
			this.HostName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// FreeName
			// 
			this.FreeName.DataPropertyName = "FreeName";
			this.FreeName.FillWeight = 125.8008F;
			resources.ApplyResources(this.FreeName, "FreeName");
			this.FreeName.Name = "FreeName";
			this.FreeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// InHostsDGV_Update
			// 
			this.InHostsDGV_Update.DataPropertyName = "Update";
			this.InHostsDGV_Update.FillWeight = 37.71826F;
			resources.ApplyResources(this.InHostsDGV_Update, "InHostsDGV_Update");
			this.InHostsDGV_Update.Name = "InHostsDGV_Update";
			// 
			// InHostsDGV_Flag
			// 
			this.InHostsDGV_Flag.DataPropertyName = "Flag";
			this.InHostsDGV_Flag.FillWeight = 37.55605F;
			resources.ApplyResources(this.InHostsDGV_Flag, "InHostsDGV_Flag");
			this.InHostsDGV_Flag.Name = "InHostsDGV_Flag";
			// 
			// InHostsDGV_Filter
			// 
			this.InHostsDGV_Filter.DataPropertyName = "Filter";
			this.InHostsDGV_Filter.FillWeight = 49.99219F;
			resources.ApplyResources(this.InHostsDGV_Filter, "InHostsDGV_Filter");
			this.InHostsDGV_Filter.Name = "InHostsDGV_Filter";
			// 
			// InHostsDGV_Note
			// 
			this.InHostsDGV_Note.DataPropertyName = "Note";
			this.InHostsDGV_Note.FillWeight = 60.39562F;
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
			this.HostTab.Controls.Add(this.HostDGV);
			resources.ApplyResources(this.HostTab, "HostTab");
			this.HostTab.Name = "HostTab";
			this.HostTab.UseVisualStyleBackColor = true;
			// 
			// HostDGV
			// 
			this.HostDGV.AllowUserToAddRows = false;
			this.HostDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			resources.ApplyResources(this.HostDGV, "HostDGV");
			this.HostDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.HostDGV.ColumnHeadersVisible = false;
			this.HostDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Column1,
			this.Column2});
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
			// IpTab
			// 
			this.IpTab.Controls.Add(this.IpDGV);
			resources.ApplyResources(this.IpTab, "IpTab");
			this.IpTab.Name = "IpTab";
			this.IpTab.UseVisualStyleBackColor = true;
			// 
			// IpDGV
			// 
			this.IpDGV.AllowUserToAddRows = false;
			this.IpDGV.AllowUserToDeleteRows = false;
			this.IpDGV.AutoGenerateColumns = false;
			this.IpDGV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
			this.IpDGV.CanAddRow = false;
			this.IpDGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			resources.ApplyResources(this.IpDGV, "IpDGV");
			this.IpDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.IpDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.IpDGV_HostName,
			this.LI,
			this.SVI,
			this.IPAddress,
			this.Prefix,
			this.VIP,
			this.IpDGV_Update,
			this.IpDGV_Flag,
			this.IpDGV_Filter,
			this.IpDGV_Note,
			this.HostVR,
			this.IPDGV_ID});
			this.IpDGV.DataSource = this.itemsIPDLBindingSource;
			this.IpDGV.Name = "IpDGV";
			this.IpDGV.RowTemplate.Height = 21;
			this.IpDGV.VirtualMode = true;
			this.IpDGV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGV_KeyDown);
			// 
			// IpDGV_HostName
			// 
			this.IpDGV_HostName.DataPropertyName = "HostName";
			this.IpDGV_HostName.FillWeight = 181.3177F;
			resources.ApplyResources(this.IpDGV_HostName, "IpDGV_HostName");
			this.IpDGV_HostName.Name = "IpDGV_HostName";
			this.IpDGV_HostName.ReadOnly = true;
			this.IpDGV_HostName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// LI
			// 
			this.LI.DataPropertyName = "LI";
			resources.ApplyResources(this.LI, "LI");
			this.LI.Name = "LI";
			this.LI.ReadOnly = true;
			// 
			// SVI
			// 
			this.SVI.DataPropertyName = "SVI";
			this.SVI.FillWeight = 90.16212F;
			resources.ApplyResources(this.SVI, "SVI");
			this.SVI.Name = "SVI";
			this.SVI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// IPAddress
			// 
			this.IPAddress.DataPropertyName = "IPAddress";
			this.IPAddress.FillWeight = 130.8298F;
			resources.ApplyResources(this.IPAddress, "IPAddress");
			this.IPAddress.Name = "IPAddress";
			this.IPAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Prefix
			// 
			this.Prefix.DataPropertyName = "Prefix";
			this.Prefix.FillWeight = 80.64729F;
			resources.ApplyResources(this.Prefix, "Prefix");
			this.Prefix.Name = "Prefix";
			this.Prefix.ReadOnly = true;
			this.Prefix.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// VIP
			// 
			this.VIP.DataPropertyName = "VIP";
			this.VIP.FillWeight = 57.04293F;
			resources.ApplyResources(this.VIP, "VIP");
			this.VIP.Name = "VIP";
			this.VIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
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
			// IpDGV_Note
			// 
			this.IpDGV_Note.DataPropertyName = "Note";
			this.IpDGV_Note.FillWeight = 59.99999F;
			resources.ApplyResources(this.IpDGV_Note, "IpDGV_Note");
			this.IpDGV_Note.Name = "IpDGV_Note";
			this.IpDGV_Note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// HostVR
			// 
			this.HostVR.DataPropertyName = "HostVR";
			resources.ApplyResources(this.HostVR, "HostVR");
			this.HostVR.Name = "HostVR";
			this.HostVR.ReadOnly = true;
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
			// FmSumVrfEdit
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl);
			this.Name = "FmSumVrfEdit";
			this.Load += new System.EventHandler(this.FmEdit_Load);
			this.Shown += new System.EventHandler(this.FmSumVrfEdit_Shown);
			this.tabControl.ResumeLayout(false);
			this.InHostsTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.InHostsDGV)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemsHostinSumBindingSource)).EndInit();
			this.HostTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.HostDGV)).EndInit();
			this.IpTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.IpDGV)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemsIPDLBindingSource)).EndInit();
			this.ResumeLayout(false);
		}
		private CcTabControl tabControl;
		private CcTabPage InHostsTab;
		private TabPage HostTab;
		private TabPage IpTab;
		private SpInVrfsDGV InHostsDGV;
		private CcHorizontalDGV HostDGV;
		private SpIpDGV IpDGV;
		private BindingSource itemsIPDLBindingSource;
		private DataGridViewTextBoxColumn Column1;
		private DataGridViewTextBoxColumn Column2;
		private BindingSource itemsHostinSumBindingSource;
		private DataGridViewTextBoxColumn HostName;
		private DataGridViewTextBoxColumn FreeName;
		private DataGridViewTextBoxColumn InHostsDGV_Update;
		private DataGridViewTextBoxColumn InHostsDGV_Flag;
		private DataGridViewTextBoxColumn InHostsDGV_Filter;
		private DataGridViewTextBoxColumn InHostsDGV_Note;
		private DataGridViewTextBoxColumn IpDGV_HostName;
		private DataGridViewTextBoxColumn LI;
		private DataGridViewTextBoxColumn SVI;
		private DataGridViewTextBoxColumn IPAddress;
		private DataGridViewTextBoxColumn Prefix;
		private DataGridViewTextBoxColumn VIP;
		private DataGridViewTextBoxColumn IpDGV_Update;
		private DataGridViewTextBoxColumn IpDGV_Flag;
		private DataGridViewTextBoxColumn IpDGV_Filter;
		private DataGridViewTextBoxColumn IpDGV_Note;
		private DataGridViewTextBoxColumn HostVR;
		private DataGridViewTextBoxColumn IPDGV_ID;
	}
}
