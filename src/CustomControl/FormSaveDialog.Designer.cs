namespace NetworkDesignAutomation.CustomControl
{
    partial class FormSaveDialog
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSaveDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.CancelBtn = new ButtonCustom();
            this.SaveBtn = new ButtonCustom();
            this.SaveListBox = new System.Windows.Forms.ListBox();
            this.SaveFileText = new System.Windows.Forms.TextBox();
            this.labelCustom1 = new LabelCustom();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.SaveBtn);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // SaveBtn
            // 
            resources.ApplyResources(this.SaveBtn, "SaveBtn");
            this.SaveBtn.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.UseVisualStyleBackColor = false;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // SaveListBox
            // 
            resources.ApplyResources(this.SaveListBox, "SaveListBox");
            this.SaveListBox.FormattingEnabled = true;
            this.SaveListBox.Name = "SaveListBox";
            this.SaveListBox.SelectedIndexChanged += new System.EventHandler(this.ManualListBox_SelectedIndexChanged);
            this.SaveListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SaveListBox_KeyDown);
            // 
            // SaveFileText
            // 
            resources.ApplyResources(this.SaveFileText, "SaveFileText");
            this.SaveFileText.Name = "SaveFileText";
            this.toolTip1.SetToolTip(this.SaveFileText, resources.GetString("SaveFileText.ToolTip"));
            this.SaveFileText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SaveFileText_KeyDown);
            // 
            // labelCustom1
            // 
            resources.ApplyResources(this.labelCustom1, "labelCustom1");
            this.labelCustom1.Name = "labelCustom1";
            // 
            // FormSaveDialog
            // 
            this.AcceptButton = this.SaveBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.Controls.Add(this.labelCustom1);
            this.Controls.Add(this.SaveFileText);
            this.Controls.Add(this.SaveListBox);
            this.Controls.Add(this.panel1);
            this.Name = "FormSaveDialog";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FormSaveDialog_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
