namespace NetworkDesignAutomation.UI
{
    partial class FmAddSegGroup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmAddSegGroup));
            this.labelCustom1 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.TextGroup = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.labelCustom2 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.TextStartSeg = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.labelCustom3 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.TextEndSeg = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.labelCustom4 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.TextLength = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.BtnOK = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnCancel = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelCustom1
            // 
            resources.ApplyResources(this.labelCustom1, "labelCustom1");
            this.labelCustom1.Name = "labelCustom1";
            // 
            // TextGroup
            // 
            resources.ApplyResources(this.TextGroup, "TextGroup");
            this.TextGroup.Name = "TextGroup";
            // 
            // labelCustom2
            // 
            resources.ApplyResources(this.labelCustom2, "labelCustom2");
            this.labelCustom2.Name = "labelCustom2";
            // 
            // TextStartSeg
            // 
            resources.ApplyResources(this.TextStartSeg, "TextStartSeg");
            this.TextStartSeg.Name = "TextStartSeg";
            // 
            // labelCustom3
            // 
            resources.ApplyResources(this.labelCustom3, "labelCustom3");
            this.labelCustom3.Name = "labelCustom3";
            // 
            // TextEndSeg
            // 
            resources.ApplyResources(this.TextEndSeg, "TextEndSeg");
            this.TextEndSeg.Name = "TextEndSeg";
            // 
            // labelCustom4
            // 
            resources.ApplyResources(this.labelCustom4, "labelCustom4");
            this.labelCustom4.Name = "labelCustom4";
            // 
            // TextLength
            // 
            resources.ApplyResources(this.TextLength, "TextLength");
            this.TextLength.Name = "TextLength";
            // 
            // BtnOK
            // 
            this.BtnOK.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.UseVisualStyleBackColor = false;
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // FmAddSegGroup
            // 
            this.AcceptButton = this.BtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.TextEndSeg);
            this.Controls.Add(this.labelCustom3);
            this.Controls.Add(this.TextLength);
            this.Controls.Add(this.TextStartSeg);
            this.Controls.Add(this.TextGroup);
            this.Controls.Add(this.labelCustom4);
            this.Controls.Add(this.labelCustom2);
            this.Controls.Add(this.labelCustom1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmAddSegGroup";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NetworkDesignAutomation.CustomControl.LabelCustom labelCustom1;
        private NetworkDesignAutomation.CustomControl.TextBoxCustom TextGroup;
        private NetworkDesignAutomation.CustomControl.LabelCustom labelCustom2;
        private NetworkDesignAutomation.CustomControl.TextBoxCustom TextStartSeg;
        private NetworkDesignAutomation.CustomControl.LabelCustom labelCustom3;
        private NetworkDesignAutomation.CustomControl.TextBoxCustom TextEndSeg;
        private NetworkDesignAutomation.CustomControl.LabelCustom labelCustom4;
        private NetworkDesignAutomation.CustomControl.TextBoxCustom TextLength;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnOK;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnCancel;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
