namespace NetworkDesignAutomation.UI
{
    partial class FmCustomMsgBox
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
            this.LabelText = new System.Windows.Forms.Label();
            this.BtnOverwriteAll = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnSkip = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnSkipAll = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.SuspendLayout();
            // 
            // LabelText
            // 
            this.LabelText.Location = new System.Drawing.Point(12, 12);
            this.LabelText.Name = "LabelText";
            this.LabelText.Size = new System.Drawing.Size(356, 60);
            this.LabelText.TabIndex = 0;
            // 
            // BtnOverwriteAll
            // 
            this.BtnOverwriteAll.Location = new System.Drawing.Point(12, 80);
            this.BtnOverwriteAll.Name = "BtnOverwriteAll";
            this.BtnOverwriteAll.Size = new System.Drawing.Size(112, 28);
            this.BtnOverwriteAll.TabIndex = 1;
            this.BtnOverwriteAll.Text = "Overwrite all";
            this.BtnOverwriteAll.UseVisualStyleBackColor = true;
            this.BtnOverwriteAll.Click += new System.EventHandler(this.BtnOverwriteAll_Click);
            // 
            // BtnSkip
            // 
            this.BtnSkip.Location = new System.Drawing.Point(134, 80);
            this.BtnSkip.Name = "BtnSkip";
            this.BtnSkip.Size = new System.Drawing.Size(112, 28);
            this.BtnSkip.TabIndex = 2;
            this.BtnSkip.Text = "Skip";
            this.BtnSkip.UseVisualStyleBackColor = true;
            this.BtnSkip.Click += new System.EventHandler(this.BtnSkip_Click);
            // 
            // BtnSkipAll
            // 
            this.BtnSkipAll.Location = new System.Drawing.Point(256, 80);
            this.BtnSkipAll.Name = "BtnSkipAll";
            this.BtnSkipAll.Size = new System.Drawing.Size(112, 28);
            this.BtnSkipAll.TabIndex = 3;
            this.BtnSkipAll.Text = "Skip all";
            this.BtnSkipAll.UseVisualStyleBackColor = true;
            this.BtnSkipAll.Click += new System.EventHandler(this.BtnSkipAll_Click);
            // 
            // FmCustomMsgBox
            // 
            this.AcceptButton = this.BtnSkip;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.BtnSkip;
            this.ClientSize = new System.Drawing.Size(380, 120);
            this.Controls.Add(this.BtnSkipAll);
            this.Controls.Add(this.BtnSkip);
            this.Controls.Add(this.BtnOverwriteAll);
            this.Controls.Add(this.LabelText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmCustomMsgBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LabelText;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnOverwriteAll;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnSkip;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnSkipAll;
    }
}
