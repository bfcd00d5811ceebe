namespace NetworkDesignAutomation.UI
{
    partial class FmExportData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmExportData));
            this.textFile = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.BtnFileSelect = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.labelCustom1 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.CheckWithIP = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.CheckUniquePort = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.BtnOK = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnCancel = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.SuspendLayout();
            // 
            // textFile
            // 
            resources.ApplyResources(this.textFile, "textFile");
            this.textFile.Name = "textFile";
            // 
            // BtnFileSelect
            // 
            resources.ApplyResources(this.BtnFileSelect, "BtnFileSelect");
            this.BtnFileSelect.Name = "BtnFileSelect";
            this.BtnFileSelect.UseVisualStyleBackColor = true;
            this.BtnFileSelect.Click += new System.EventHandler(this.BtnFileSelect_Click);
            // 
            // labelCustom1
            // 
            resources.ApplyResources(this.labelCustom1, "labelCustom1");
            this.labelCustom1.Name = "labelCustom1";
            // 
            // CheckWithIP
            // 
            resources.ApplyResources(this.CheckWithIP, "CheckWithIP");
            this.CheckWithIP.Name = "CheckWithIP";
            this.CheckWithIP.UseVisualStyleBackColor = true;
            // 
            // CheckUniquePort
            // 
            resources.ApplyResources(this.CheckUniquePort, "CheckUniquePort");
            this.CheckUniquePort.Name = "CheckUniquePort";
            this.CheckUniquePort.UseVisualStyleBackColor = true;
            // 
            // BtnOK
            // 
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.UseVisualStyleBackColor = false;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // FmExportData
            // 
            this.AcceptButton = this.BtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.CheckUniquePort);
            this.Controls.Add(this.CheckWithIP);
            this.Controls.Add(this.labelCustom1);
            this.Controls.Add(this.BtnFileSelect);
            this.Controls.Add(this.textFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmExportData";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FmExportData_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NetworkDesignAutomation.CustomControl.TextBoxCustom textFile;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnFileSelect;
        private NetworkDesignAutomation.CustomControl.LabelCustom labelCustom1;
        private NetworkDesignAutomation.CustomControl.CcCheckBox CheckWithIP;
        private NetworkDesignAutomation.CustomControl.CcCheckBox CheckUniquePort;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnOK;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnCancel;
    }
}
