namespace NetworkDesignAutomation.UI
{
    partial class FmAddVlanGroup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmAddVlanGroup));
            this.BtnOK = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnCancel = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.label1 = new System.Windows.Forms.Label();
            this.TextGroup = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TextStartVlan = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TextEndVlan = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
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
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // TextGroup
            // 
            resources.ApplyResources(this.TextGroup, "TextGroup");
            this.TextGroup.Name = "TextGroup";
            this.toolTip1.SetToolTip(this.TextGroup, resources.GetString("TextGroup.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // TextStartVlan
            // 
            resources.ApplyResources(this.TextStartVlan, "TextStartVlan");
            this.TextStartVlan.Name = "TextStartVlan";
            this.toolTip1.SetToolTip(this.TextStartVlan, resources.GetString("TextStartVlan.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // TextEndVlan
            // 
            resources.ApplyResources(this.TextEndVlan, "TextEndVlan");
            this.TextEndVlan.Name = "TextEndVlan";
            this.toolTip1.SetToolTip(this.TextEndVlan, resources.GetString("TextEndVlan.ToolTip"));
            // 
            // FmAddVlanGroup
            // 
            this.AcceptButton = this.BtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.TextEndVlan);
            this.Controls.Add(this.TextStartVlan);
            this.Controls.Add(this.TextGroup);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmAddVlanGroup";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnOK;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TextGroup;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TextStartVlan;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TextEndVlan;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
