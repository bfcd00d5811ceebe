namespace NetworkDesignAutomation.Common
{
    partial class FmHostSelect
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.TextFilter = new NetworkDesignAutomation.CustomControl.CcFilterTextBox();
            this.BtnCancel = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnOK = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.CheckAll = new NetworkDesignAutomation.CustomControl.CcAllCheckCheckBox();
            this.HostDGV = new NetworkDesignAutomation.UI.SpHostSelectDGV();
            this.Check_HostDGV = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.hostName_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.freeName_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.objType_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mgmtIP_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.loginType_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.update_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flag_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filter_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemsHostBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HostDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsHostBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.TextFilter);
            this.panel1.Controls.Add(this.BtnCancel);
            this.panel1.Controls.Add(this.BtnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 380);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(640, 40);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Filter";
            // 
            // TextFilter
            // 
            this.TextFilter.Location = new System.Drawing.Point(56, 9);
            this.TextFilter.Name = "TextFilter";
            this.TextFilter.Size = new System.Drawing.Size(200, 23);
            this.TextFilter.TabIndex = 1;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(542, 6);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(90, 28);
            this.BtnCancel.TabIndex = 3;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnOK
            // 
            this.BtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnOK.Location = new System.Drawing.Point(444, 6);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(90, 28);
            this.BtnOK.TabIndex = 2;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = false;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // CheckAll
            // 
            this.CheckAll.AutoSize = true;
            this.CheckAll.Location = new System.Drawing.Point(12, 6);
            this.CheckAll.Name = "CheckAll";
            this.CheckAll.Size = new System.Drawing.Size(15, 14);
            this.CheckAll.TabIndex = 2;
            this.CheckAll.UseVisualStyleBackColor = true;
            // 
            // HostDGV
            // 
            this.HostDGV.AllowUserToAddRows = false;
            this.HostDGV.AllowUserToDeleteRows = false;
            this.HostDGV.AutoGenerateColumns = false;
            this.HostDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.HostDGV.CanAddRow = false;
            this.HostDGV.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.HostDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.HostDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check_HostDGV,
            this.hostName_HostDGV,
            this.freeName_HostDGV,
            this.objType_HostDGV,
            this.mgmtIP_HostDGV,
            this.loginType_HostDGV,
            this.update_HostDGV,
            this.flag_HostDGV,
            this.filter_HostDGV});
            this.HostDGV.DataSource = this.itemsHostBindingSource;
            this.HostDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HostDGV.Location = new System.Drawing.Point(0, 0);
            this.HostDGV.Name = "HostDGV";
            this.HostDGV.RowTemplate.Height = 21;
            this.HostDGV.Size = new System.Drawing.Size(640, 380);
            this.HostDGV.TabIndex = 0;
            this.HostDGV.VirtualMode = true;
            // 
            // Check_HostDGV
            // 
            this.Check_HostDGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Check_HostDGV.DataPropertyName = "Check";
            this.Check_HostDGV.FalseValue = 0;
            this.Check_HostDGV.HeaderText = "";
            this.Check_HostDGV.Name = "Check_HostDGV";
            this.Check_HostDGV.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Check_HostDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Check_HostDGV.TrueValue = 1;
            this.Check_HostDGV.Width = 40;
            // 
            // hostName_HostDGV
            // 
            this.hostName_HostDGV.DataPropertyName = "HostName";
            this.hostName_HostDGV.HeaderText = NetworkDesignAutomation.Properties.Resources.Label_Host;
            this.hostName_HostDGV.Name = "hostName_HostDGV";
            this.hostName_HostDGV.ReadOnly = true;
            this.hostName_HostDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // freeName_HostDGV
            // 
            this.freeName_HostDGV.DataPropertyName = "FreeName";
            this.freeName_HostDGV.HeaderText = NetworkDesignAutomation.Properties.Resources.Label_Free;
            this.freeName_HostDGV.Name = "freeName_HostDGV";
            this.freeName_HostDGV.ReadOnly = true;
            this.freeName_HostDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // objType_HostDGV
            // 
            this.objType_HostDGV.DataPropertyName = "ObjType";
            this.objType_HostDGV.HeaderText = NetworkDesignAutomation.Properties.Resources.Label_Objtype;
            this.objType_HostDGV.Name = "objType_HostDGV";
            this.objType_HostDGV.ReadOnly = true;
            this.objType_HostDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // mgmtIP_HostDGV
            // 
            this.mgmtIP_HostDGV.DataPropertyName = "MgmtIP";
            this.mgmtIP_HostDGV.HeaderText = NetworkDesignAutomation.Properties.Resources.Label_Mgmt;
            this.mgmtIP_HostDGV.Name = "mgmtIP_HostDGV";
            this.mgmtIP_HostDGV.ReadOnly = true;
            this.mgmtIP_HostDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // loginType_HostDGV
            // 
            this.loginType_HostDGV.DataPropertyName = "LoginType";
            this.loginType_HostDGV.HeaderText = NetworkDesignAutomation.Properties.Resources.Label_LoginType;
            this.loginType_HostDGV.Name = "loginType_HostDGV";
            this.loginType_HostDGV.ReadOnly = true;
            this.loginType_HostDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // update_HostDGV
            // 
            this.update_HostDGV.DataPropertyName = "Update";
            this.update_HostDGV.HeaderText = "Update";
            this.update_HostDGV.Name = "update_HostDGV";
            this.update_HostDGV.Visible = false;
            // 
            // flag_HostDGV
            // 
            this.flag_HostDGV.DataPropertyName = "Flag";
            this.flag_HostDGV.HeaderText = "Flag";
            this.flag_HostDGV.Name = "flag_HostDGV";
            this.flag_HostDGV.Visible = false;
            // 
            // filter_HostDGV
            // 
            this.filter_HostDGV.DataPropertyName = "Filter";
            this.filter_HostDGV.HeaderText = "Filter";
            this.filter_HostDGV.Name = "filter_HostDGV";
            this.filter_HostDGV.Visible = false;
            // 
            // itemsHostBindingSource
            // 
            this.itemsHostBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsHostDL);
            // 
            // FmHostSelect
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.CheckAll);
            this.Controls.Add(this.HostDGV);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "FmHostSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FmHostSelect_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HostDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsHostBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NetworkDesignAutomation.UI.SpHostSelectDGV HostDGV;
        private System.Windows.Forms.BindingSource itemsHostBindingSource;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private NetworkDesignAutomation.CustomControl.CcFilterTextBox TextFilter;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnCancel;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnOK;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn hostName_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn freeName_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn objType_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn mgmtIP_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn loginType_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn update_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn flag_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn filter_HostDGV;
        private NetworkDesignAutomation.CustomControl.CcAllCheckCheckBox CheckAll;
    }
}
