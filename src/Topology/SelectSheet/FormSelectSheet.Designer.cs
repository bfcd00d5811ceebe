namespace NetworkDesignAutomation.Topology.SelectSheet
{
    partial class FormSelectSheet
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
            this.GroupFile = new NetworkDesignAutomation.Topology.SelectSheet.SpGroupBox();
            this.TextFile = new System.Windows.Forms.TextBox();
            this.BtnFileSelect = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.GroupSheet = new NetworkDesignAutomation.Topology.SelectSheet.SpGroupBox();
            this.SheetDGV = new System.Windows.Forms.DataGridView();
            this.Check_SheetDGV = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.smallItem_SheetDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SheetBS = new System.Windows.Forms.BindingSource(this.components);
            this.BtnOK = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnCancel = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.GroupFile.SuspendLayout();
            this.GroupSheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SheetDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SheetBS)).BeginInit();
            this.SuspendLayout();
            // 
            // GroupFile
            // 
            this.GroupFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupFile.Controls.Add(this.TextFile);
            this.GroupFile.Controls.Add(this.BtnFileSelect);
            this.GroupFile.Location = new System.Drawing.Point(12, 12);
            this.GroupFile.Name = "GroupFile";
            this.GroupFile.Size = new System.Drawing.Size(416, 60);
            this.GroupFile.TabIndex = 0;
            this.GroupFile.TabStop = false;
            this.GroupFile.Text = NetworkDesignAutomation.Properties.Resources.Com_SelectFile;
            // 
            // TextFile
            // 
            this.TextFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextFile.Location = new System.Drawing.Point(10, 24);
            this.TextFile.Name = "TextFile";
            this.TextFile.Size = new System.Drawing.Size(350, 19);
            this.TextFile.TabIndex = 0;
            // 
            // BtnFileSelect
            // 
            this.BtnFileSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnFileSelect.Location = new System.Drawing.Point(366, 20);
            this.BtnFileSelect.Name = "BtnFileSelect";
            this.BtnFileSelect.Size = new System.Drawing.Size(40, 26);
            this.BtnFileSelect.TabIndex = 1;
            this.BtnFileSelect.Text = "...";
            this.BtnFileSelect.UseVisualStyleBackColor = true;
            this.BtnFileSelect.Click += new System.EventHandler(this.BtnFileSelect_Click);
            // 
            // GroupSheet
            // 
            this.GroupSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupSheet.Controls.Add(this.SheetDGV);
            this.GroupSheet.Location = new System.Drawing.Point(12, 80);
            this.GroupSheet.Name = "GroupSheet";
            this.GroupSheet.Padding = new System.Windows.Forms.Padding(8, 20, 8, 8);
            this.GroupSheet.Size = new System.Drawing.Size(416, 260);
            this.GroupSheet.TabIndex = 1;
            this.GroupSheet.TabStop = false;
            this.GroupSheet.Text = "Sheets";
            // 
            // SheetDGV
            // 
            this.SheetDGV.AllowUserToAddRows = false;
            this.SheetDGV.AllowUserToDeleteRows = false;
            this.SheetDGV.AutoGenerateColumns = false;
            this.SheetDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.SheetDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SheetDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check_SheetDGV,
            this.smallItem_SheetDGV});
            this.SheetDGV.DataSource = this.SheetBS;
            this.SheetDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SheetDGV.Location = new System.Drawing.Point(8, 20);
            this.SheetDGV.Name = "SheetDGV";
            this.SheetDGV.RowHeadersVisible = false;
            this.SheetDGV.RowTemplate.Height = 21;
            this.SheetDGV.Size = new System.Drawing.Size(400, 232);
            this.SheetDGV.TabIndex = 0;
            this.SheetDGV.CurrentCellDirtyStateChanged += new System.EventHandler(this.SheetDGV_CurrentCellDirtyStateChanged);
            // 
            // Check_SheetDGV
            // 
            this.Check_SheetDGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Check_SheetDGV.FalseValue = 0;
            this.Check_SheetDGV.HeaderText = "";
            this.Check_SheetDGV.Name = "Check_SheetDGV";
            this.Check_SheetDGV.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Check_SheetDGV.TrueValue = 1;
            this.Check_SheetDGV.Width = 40;
            // 
            // smallItem_SheetDGV
            // 
            this.smallItem_SheetDGV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.smallItem_SheetDGV.DataPropertyName = "SmallItem";
            this.smallItem_SheetDGV.HeaderText = "Sheet";
            this.smallItem_SheetDGV.Name = "smallItem_SheetDGV";
            this.smallItem_SheetDGV.ReadOnly = true;
            // 
            // SheetBS
            // 
            this.SheetBS.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsSI);
            // 
            // BtnOK
            // 
            this.BtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnOK.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.BtnOK.Location = new System.Drawing.Point(242, 350);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(90, 28);
            this.BtnOK.TabIndex = 2;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = false;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(338, 350);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(90, 28);
            this.BtnCancel.TabIndex = 3;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // FormSelectSheet
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(440, 390);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.GroupSheet);
            this.Controls.Add(this.GroupFile);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectSheet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select sheets";
            this.Load += new System.EventHandler(this.FormSelectSheet_Load);
            this.GroupFile.ResumeLayout(false);
            this.GroupFile.PerformLayout();
            this.GroupSheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SheetDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SheetBS)).EndInit();
            this.ResumeLayout(false);
        }

        private NetworkDesignAutomation.Topology.SelectSheet.SpGroupBox GroupFile;
        private System.Windows.Forms.TextBox TextFile;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnFileSelect;
        private NetworkDesignAutomation.Topology.SelectSheet.SpGroupBox GroupSheet;
        private System.Windows.Forms.DataGridView SheetDGV;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check_SheetDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn smallItem_SheetDGV;
        private System.Windows.Forms.BindingSource SheetBS;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnOK;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnCancel;
    }
}
