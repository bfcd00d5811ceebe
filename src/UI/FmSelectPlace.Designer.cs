namespace NetworkDesignAutomation.UI
{
    partial class FmSelectPlace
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmSelectPlace));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.TextFilter = new NetworkDesignAutomation.CustomControl.CcFilterTextBox();
            this.BtnCancel = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnOK = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.CheckAll = new NetworkDesignAutomation.CustomControl.CcAllCheckCheckBox();
            this.PlaceDGV = new SpPlaceDGV();
            this.Check_PlaceDGV = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.placeName_PlaceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zipCode_PlaceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.address_PlaceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.building_PlaceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.floor_PlaceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.update_PlaceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flag_PlaceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filter_PlaceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemsRackBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PlaceDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsRackBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.TextFilter);
            this.panel1.Controls.Add(this.BtnCancel);
            this.panel1.Controls.Add(this.BtnOK);
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // TextFilter
            // 
            resources.ApplyResources(this.TextFilter, "TextFilter");
            this.TextFilter.Name = "TextFilter";
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnOK
            // 
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.UseVisualStyleBackColor = false;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // CheckAll
            // 
            resources.ApplyResources(this.CheckAll, "CheckAll");
            this.CheckAll.Name = "CheckAll";
            this.CheckAll.UseVisualStyleBackColor = true;
            // 
            // PlaceDGV
            // 
            resources.ApplyResources(this.PlaceDGV, "PlaceDGV");
            this.PlaceDGV.AllowUserToAddRows = false;
            this.PlaceDGV.AllowUserToDeleteRows = false;
            this.PlaceDGV.AutoGenerateColumns = false;
            this.PlaceDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.PlaceDGV.CanAddRow = true;
            this.PlaceDGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.PlaceDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.PlaceDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check_PlaceDGV,
            this.placeName_PlaceDGV,
            this.zipCode_PlaceDGV,
            this.address_PlaceDGV,
            this.building_PlaceDGV,
            this.floor_PlaceDGV,
            this.update_PlaceDGV,
            this.flag_PlaceDGV,
            this.filter_PlaceDGV});
            this.PlaceDGV.DataSource = this.itemsRackBindingSource;
            this.PlaceDGV.Name = "PlaceDGV";
            this.PlaceDGV.PlaceDL = null;
            this.PlaceDGV.RowTemplate.Height = 21;
            this.PlaceDGV.VirtualMode = true;
            // 
            // Check_PlaceDGV
            // 
            this.Check_PlaceDGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Check_PlaceDGV.DataPropertyName = "Check";
            this.Check_PlaceDGV.FalseValue = "0";
            resources.ApplyResources(this.Check_PlaceDGV, "Check_PlaceDGV");
            this.Check_PlaceDGV.Name = "Check_PlaceDGV";
            this.Check_PlaceDGV.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Check_PlaceDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Check_PlaceDGV.TrueValue = "1";
            // 
            // placeName_PlaceDGV
            // 
            this.placeName_PlaceDGV.DataPropertyName = "PlaceName";
            resources.ApplyResources(this.placeName_PlaceDGV, "placeName_PlaceDGV");
            this.placeName_PlaceDGV.Name = "placeName_PlaceDGV";
            this.placeName_PlaceDGV.ReadOnly = true;
            // 
            // zipCode_PlaceDGV
            // 
            this.zipCode_PlaceDGV.DataPropertyName = "ZipCode";
            resources.ApplyResources(this.zipCode_PlaceDGV, "zipCode_PlaceDGV");
            this.zipCode_PlaceDGV.Name = "zipCode_PlaceDGV";
            this.zipCode_PlaceDGV.ReadOnly = true;
            // 
            // address_PlaceDGV
            // 
            this.address_PlaceDGV.DataPropertyName = "Address";
            resources.ApplyResources(this.address_PlaceDGV, "address_PlaceDGV");
            this.address_PlaceDGV.Name = "address_PlaceDGV";
            this.address_PlaceDGV.ReadOnly = true;
            // 
            // building_PlaceDGV
            // 
            this.building_PlaceDGV.DataPropertyName = "Building";
            resources.ApplyResources(this.building_PlaceDGV, "building_PlaceDGV");
            this.building_PlaceDGV.Name = "building_PlaceDGV";
            this.building_PlaceDGV.ReadOnly = true;
            // 
            // floor_PlaceDGV
            // 
            this.floor_PlaceDGV.DataPropertyName = "Floor";
            resources.ApplyResources(this.floor_PlaceDGV, "floor_PlaceDGV");
            this.floor_PlaceDGV.Name = "floor_PlaceDGV";
            this.floor_PlaceDGV.ReadOnly = true;
            // 
            // update_PlaceDGV
            // 
            this.update_PlaceDGV.DataPropertyName = "Update";
            resources.ApplyResources(this.update_PlaceDGV, "update_PlaceDGV");
            this.update_PlaceDGV.Name = "update_PlaceDGV";
            // 
            // flag_PlaceDGV
            // 
            this.flag_PlaceDGV.DataPropertyName = "Flag";
            resources.ApplyResources(this.flag_PlaceDGV, "flag_PlaceDGV");
            this.flag_PlaceDGV.Name = "flag_PlaceDGV";
            // 
            // filter_PlaceDGV
            // 
            this.filter_PlaceDGV.DataPropertyName = "Filter";
            resources.ApplyResources(this.filter_PlaceDGV, "filter_PlaceDGV");
            this.filter_PlaceDGV.Name = "filter_PlaceDGV";
            // 
            // itemsRackBindingSource
            // 
            this.itemsRackBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsRack);
            // 
            // FmSelectPlace
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CheckAll);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.PlaceDGV);
            this.Name = "FmSelectPlace";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FmSelectPlace_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PlaceDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsRackBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private SpPlaceDGV PlaceDGV;
        private System.Windows.Forms.BindingSource itemsRackBindingSource;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private NetworkDesignAutomation.CustomControl.CcFilterTextBox TextFilter;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnCancel;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnOK;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check_PlaceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn placeName_PlaceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn zipCode_PlaceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn address_PlaceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn building_PlaceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn floor_PlaceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn update_PlaceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn flag_PlaceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn filter_PlaceDGV;
        private NetworkDesignAutomation.CustomControl.CcAllCheckCheckBox CheckAll;
    }
}
