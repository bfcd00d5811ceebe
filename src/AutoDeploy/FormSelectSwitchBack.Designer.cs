using System.ComponentModel;
using System.Windows.Forms;
using NetworkDesignAutomation.CustomControl;

namespace NetworkDesignAutomation.AutoDeploy
{
    partial class FormSelectSwitchBack
    {
        private IContainer components;
        private Panel panel1;
        protected ListBox BackNoList;
        protected ButtonCustom ExecuteBtn;
        protected ButtonCustom ChancelBtn;
        private ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSelectSwitchBack));
            BackNoList = new ListBox();
            panel1 = new Panel();
            ChancelBtn = new ButtonCustom();
            ExecuteBtn = new ButtonCustom();
            toolTip1 = new ToolTip(components);
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // BackNoList
            // 
            resources.ApplyResources(BackNoList, "BackNoList");
            BackNoList.FormattingEnabled = true;
            BackNoList.Name = "BackNoList";
            toolTip1.SetToolTip(BackNoList, resources.GetString("BackNoList.ToolTip"));
            BackNoList.DoubleClick += BackNoList_DoubleClick;
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.Controls.Add(ChancelBtn);
            panel1.Controls.Add(ExecuteBtn);
            panel1.Name = "panel1";
            toolTip1.SetToolTip(panel1, resources.GetString("panel1.ToolTip"));
            // 
            // ChancelBtn
            // 
            resources.ApplyResources(ChancelBtn, "ChancelBtn");
            ChancelBtn.DialogResult = DialogResult.Cancel;
            ChancelBtn.Name = "ChancelBtn";
            toolTip1.SetToolTip(ChancelBtn, resources.GetString("ChancelBtn.ToolTip"));
            ChancelBtn.UseVisualStyleBackColor = true;
            ChancelBtn.Click += ChancelBtn_Click;
            // 
            // ExecuteBtn
            // 
            resources.ApplyResources(ExecuteBtn, "ExecuteBtn");
            ExecuteBtn.Name = "ExecuteBtn";
            toolTip1.SetToolTip(ExecuteBtn, resources.GetString("ExecuteBtn.ToolTip"));
            ExecuteBtn.UseVisualStyleBackColor = true;
            ExecuteBtn.Click += ExecuteBtn_Click;
            // 
            // FormSelectSwitchBack
            // 
            AcceptButton = ExecuteBtn;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = ChancelBtn;
            Controls.Add(panel1);
            Controls.Add(BackNoList);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSelectSwitchBack";
            ShowIcon = false;
            toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            Load += FormSelectSwitchBack_Load;
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
