namespace NetworkDesignAutomation.UI
{
    partial class FormUserInput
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
            this.ListItems = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // ListItems
            // 
            this.ListItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListItems.IntegralHeight = false;
            this.ListItems.ItemHeight = 12;
            this.ListItems.Location = new System.Drawing.Point(0, 0);
            this.ListItems.Name = "ListItems";
            this.ListItems.Size = new System.Drawing.Size(200, 240);
            this.ListItems.TabIndex = 0;
            this.ListItems.DoubleClick += new System.EventHandler(this.ListItems_DoubleClick);
            this.ListItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListItems_KeyDown);
            // 
            // FormUserInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(200, 240);
            this.Controls.Add(this.ListItems);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUserInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Deactivate += new System.EventHandler(this.FormUserInput_Deactivate);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox ListItems;
    }
}
