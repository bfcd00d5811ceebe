namespace NetworkDesignAutomation.CustomControl
{
    partial class FormOpenDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOpenDialog));
            this.OpenList = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BtnDuplicate = new ButtonCustom();
            this.DelBtn = new ButtonCustom();
            this.NewBtn = new ButtonCustom();
            this.CancelBtn = new ButtonCustom();
            this.OpenBtn = new ButtonCustom();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OpenList
            // 
            resources.ApplyResources(this.OpenList, "OpenList");
            this.OpenList.FormattingEnabled = true;
            this.OpenList.Name = "OpenList";
            this.OpenList.DoubleClick += new System.EventHandler(this.ManualList_DoubleClick);
            this.OpenList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OpenList_KeyDown);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.BtnDuplicate);
            this.panel1.Controls.Add(this.DelBtn);
            this.panel1.Controls.Add(this.NewBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OpenBtn);
            this.panel1.Name = "panel1";
            // 
            // BtnDuplicate
            // 
            resources.ApplyResources(this.BtnDuplicate, "BtnDuplicate");
            this.BtnDuplicate.BackColor = System.Drawing.SystemColors.Control;
            this.BtnDuplicate.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.BtnDuplicate.Name = "BtnDuplicate";
            this.BtnDuplicate.UseVisualStyleBackColor = true;
            // 
            // DelBtn
            // 
            resources.ApplyResources(this.DelBtn, "DelBtn");
            this.DelBtn.Name = "DelBtn";
            this.DelBtn.UseVisualStyleBackColor = true;
            this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
            // 
            // NewBtn
            // 
            resources.ApplyResources(this.NewBtn, "NewBtn");
            this.NewBtn.Name = "NewBtn";
            this.NewBtn.UseVisualStyleBackColor = true;
            this.NewBtn.Click += new System.EventHandler(this.NewBtn_Click);
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // OpenBtn
            // 
            resources.ApplyResources(this.OpenBtn, "OpenBtn");
            this.OpenBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.OpenBtn.Name = "OpenBtn";
            this.OpenBtn.UseVisualStyleBackColor = false;
            this.OpenBtn.Click += new System.EventHandler(this.OpenBtn_Click);
            // 
            // FormOpenDialog
            // 
            this.AcceptButton = this.OpenBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.OpenList);
            this.Name = "FormOpenDialog";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FormManualSelect_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.ListBox OpenList;
        private System.Windows.Forms.ToolTip toolTip;
        protected ButtonCustom CancelBtn;
        protected ButtonCustom DelBtn;
        protected ButtonCustom NewBtn;
        protected ButtonCustom OpenBtn;
        protected ButtonCustom BtnDuplicate;
    }
}
