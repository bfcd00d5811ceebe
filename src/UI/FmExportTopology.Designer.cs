namespace NetworkDesignAutomation.UI
{
    partial class FmExportTopology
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmExportTopology));
            this.TextFile = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.labelCustom1 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.BtnSelect = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.RadioExcel = new System.Windows.Forms.RadioButton();
            this.ccGroupBox1 = new NetworkDesignAutomation.CustomControl.CcGroupBox();
            this.RadioPpt = new System.Windows.Forms.RadioButton();
            this.RadioVisio = new System.Windows.Forms.RadioButton();
            this.BtnOK = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnCancel = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.ccGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TextFile
            // 
            resources.ApplyResources(this.TextFile, "TextFile");
            this.TextFile.Name = "TextFile";
            // 
            // labelCustom1
            // 
            resources.ApplyResources(this.labelCustom1, "labelCustom1");
            this.labelCustom1.Name = "labelCustom1";
            // 
            // BtnSelect
            // 
            resources.ApplyResources(this.BtnSelect, "BtnSelect");
            this.BtnSelect.Name = "BtnSelect";
            this.BtnSelect.UseVisualStyleBackColor = true;
            this.BtnSelect.Click += new System.EventHandler(this.BtnFileSelect_Click);
            // 
            // RadioExcel
            // 
            resources.ApplyResources(this.RadioExcel, "RadioExcel");
            this.RadioExcel.Name = "RadioExcel";
            this.RadioExcel.TabStop = true;
            this.RadioExcel.UseVisualStyleBackColor = true;
            this.RadioExcel.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // ccGroupBox1
            // 
            this.ccGroupBox1.Controls.Add(this.RadioPpt);
            this.ccGroupBox1.Controls.Add(this.RadioVisio);
            this.ccGroupBox1.Controls.Add(this.RadioExcel);
            resources.ApplyResources(this.ccGroupBox1, "ccGroupBox1");
            this.ccGroupBox1.Name = "ccGroupBox1";
            this.ccGroupBox1.TabStop = false;
            // 
            // RadioPpt
            // 
            resources.ApplyResources(this.RadioPpt, "RadioPpt");
            this.RadioPpt.Name = "RadioPpt";
            this.RadioPpt.TabStop = true;
            this.RadioPpt.UseVisualStyleBackColor = true;
            this.RadioPpt.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // RadioVisio
            // 
            resources.ApplyResources(this.RadioVisio, "RadioVisio");
            this.RadioVisio.Name = "RadioVisio";
            this.RadioVisio.TabStop = true;
            this.RadioVisio.UseVisualStyleBackColor = true;
            this.RadioVisio.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // BtnOK
            // 
            this.BtnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.UseVisualStyleBackColor = false;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // FmExportTopology
            // 
            this.AcceptButton = this.BtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.ccGroupBox1);
            this.Controls.Add(this.BtnSelect);
            this.Controls.Add(this.labelCustom1);
            this.Controls.Add(this.TextFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmExportTopology";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FmExportTopology_Load);
            this.ccGroupBox1.ResumeLayout(false);
            this.ccGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NetworkDesignAutomation.CustomControl.TextBoxCustom TextFile;
        private NetworkDesignAutomation.CustomControl.LabelCustom labelCustom1;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnSelect;
        private System.Windows.Forms.RadioButton RadioExcel;
        private NetworkDesignAutomation.CustomControl.CcGroupBox ccGroupBox1;
        private System.Windows.Forms.RadioButton RadioPpt;
        private System.Windows.Forms.RadioButton RadioVisio;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnOK;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnCancel;
    }
}
