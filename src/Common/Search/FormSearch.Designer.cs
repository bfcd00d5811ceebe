using System;
using System.ComponentModel;
using System.Windows.Forms;
using NetworkDesignAutomation.CustomControl;

namespace NetworkDesignAutomation.Common.Search
{
    partial class FormSearch
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSearch));
            this.SearchText = new TextBoxCustom();
            this.labelCustom1 = new LabelCustom();
            this.SearchBtn = new ButtonCustom();
            this.ChancelBtn = new ButtonCustom();
            this.SearchBackBtn = new ButtonCustom();
            this.CloseCheck = new CcCheckBox();
            this.CompleteSearchCheck = new CcCheckBox();
            this.toolTip1 = new ToolTip(this.components);
            this.WithScaleCheck = new CcCheckBox();
            this.SuspendLayout();
            //
            // SearchText
            //
            resources.ApplyResources(this.SearchText, "SearchText");
            this.SearchText.Name = "SearchText";
            this.toolTip1.SetToolTip(this.SearchText, resources.GetString("SearchText.ToolTip"));
            //
            // labelCustom1
            //
            resources.ApplyResources(this.labelCustom1, "labelCustom1");
            this.labelCustom1.Name = "labelCustom1";
            this.toolTip1.SetToolTip(this.labelCustom1, resources.GetString("labelCustom1.ToolTip"));
            //
            // SearchBtn
            //
            resources.ApplyResources(this.SearchBtn, "SearchBtn");
            this.SearchBtn.Name = "SearchBtn";
            this.toolTip1.SetToolTip(this.SearchBtn, resources.GetString("SearchBtn.ToolTip"));
            this.SearchBtn.UseVisualStyleBackColor = true;
            this.SearchBtn.Click += new EventHandler(this.SearchBtn_Click);
            //
            // ChancelBtn
            //
            resources.ApplyResources(this.ChancelBtn, "ChancelBtn");
            this.ChancelBtn.DialogResult = DialogResult.Cancel;
            this.ChancelBtn.Name = "ChancelBtn";
            this.toolTip1.SetToolTip(this.ChancelBtn, resources.GetString("ChancelBtn.ToolTip"));
            this.ChancelBtn.UseVisualStyleBackColor = true;
            this.ChancelBtn.Click += new EventHandler(this.ChancelBtn_Click);
            //
            // SearchBackBtn
            //
            resources.ApplyResources(this.SearchBackBtn, "SearchBackBtn");
            this.SearchBackBtn.Name = "SearchBackBtn";
            this.toolTip1.SetToolTip(this.SearchBackBtn, resources.GetString("SearchBackBtn.ToolTip"));
            this.SearchBackBtn.UseVisualStyleBackColor = true;
            this.SearchBackBtn.Click += new EventHandler(this.SearchBackBtn_Click);
            //
            // CloseCheck
            //
            resources.ApplyResources(this.CloseCheck, "CloseCheck");
            this.CloseCheck.Name = "CloseCheck";
            this.toolTip1.SetToolTip(this.CloseCheck, resources.GetString("CloseCheck.ToolTip"));
            this.CloseCheck.UseVisualStyleBackColor = true;
            this.CloseCheck.CheckedChanged += new EventHandler(this.CloseCheck_CheckedChanged);
            //
            // CompleteSearchCheck
            //
            resources.ApplyResources(this.CompleteSearchCheck, "CompleteSearchCheck");
            this.CompleteSearchCheck.Name = "CompleteSearchCheck";
            this.toolTip1.SetToolTip(this.CompleteSearchCheck, resources.GetString("CompleteSearchCheck.ToolTip"));
            this.CompleteSearchCheck.UseVisualStyleBackColor = true;
            this.CompleteSearchCheck.CheckedChanged += new EventHandler(this.CompleteSearchCheck_CheckedChanged);
            //
            // WithScaleCheck
            //
            resources.ApplyResources(this.WithScaleCheck, "WithScaleCheck");
            this.WithScaleCheck.Name = "WithScaleCheck";
            this.toolTip1.SetToolTip(this.WithScaleCheck, resources.GetString("WithScaleCheck.ToolTip"));
            this.WithScaleCheck.UseVisualStyleBackColor = true;
            this.WithScaleCheck.CheckedChanged += new EventHandler(this.WithScaleCheck_CheckedChanged);
            //
            // FormSearch
            //
            this.AcceptButton = this.SearchBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ChancelBtn;
            this.Controls.Add(this.WithScaleCheck);
            this.Controls.Add(this.CompleteSearchCheck);
            this.Controls.Add(this.CloseCheck);
            this.Controls.Add(this.SearchBackBtn);
            this.Controls.Add(this.ChancelBtn);
            this.Controls.Add(this.SearchBtn);
            this.Controls.Add(this.labelCustom1);
            this.Controls.Add(this.SearchText);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSearch";
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.FormSearch_FormClosing);
            this.Load += new EventHandler(this.FormSearch_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected TextBoxCustom SearchText;
        private LabelCustom labelCustom1;
        protected ButtonCustom SearchBtn;
        protected ButtonCustom ChancelBtn;
        protected ButtonCustom SearchBackBtn;
        private CcCheckBox CompleteSearchCheck;
        private ToolTip toolTip1;
        protected CcCheckBox CloseCheck;
        protected CcCheckBox WithScaleCheck;
    }
}
