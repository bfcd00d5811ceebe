namespace NetworkDesignAutomation.Property
{
    partial class FormColumnDefine
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormColumnDefine));
            this.AddText = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.AddBtn = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.DelBtn = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.ColListBox = new System.Windows.Forms.ListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ChangeBtn = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.SuspendLayout();
            // 
            // AddText
            // 
            resources.ApplyResources(this.AddText, "AddText");
            this.AddText.Name = "AddText";
            this.toolTip1.SetToolTip(this.AddText, resources.GetString("AddText.ToolTip"));
            // 
            // AddBtn
            // 
            resources.ApplyResources(this.AddBtn, "AddBtn");
            this.AddBtn.Name = "AddBtn";
            this.toolTip1.SetToolTip(this.AddBtn, resources.GetString("AddBtn.ToolTip"));
            this.AddBtn.UseVisualStyleBackColor = true;
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
            // 
            // DelBtn
            // 
            resources.ApplyResources(this.DelBtn, "DelBtn");
            this.DelBtn.Name = "DelBtn";
            this.toolTip1.SetToolTip(this.DelBtn, resources.GetString("DelBtn.ToolTip"));
            this.DelBtn.UseVisualStyleBackColor = true;
            this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
            // 
            // ColListBox
            // 
            resources.ApplyResources(this.ColListBox, "ColListBox");
            this.ColListBox.FormattingEnabled = true;
            this.ColListBox.Name = "ColListBox";
            this.toolTip1.SetToolTip(this.ColListBox, resources.GetString("ColListBox.ToolTip"));
            // 
            // ChangeBtn
            // 
            resources.ApplyResources(this.ChangeBtn, "ChangeBtn");
            this.ChangeBtn.Name = "ChangeBtn";
            this.toolTip1.SetToolTip(this.ChangeBtn, resources.GetString("ChangeBtn.ToolTip"));
            this.ChangeBtn.UseVisualStyleBackColor = true;
            this.ChangeBtn.Click += new System.EventHandler(this.ChangeBtn_Click);
            // 
            // FormColumnDefine
            // 
            this.AcceptButton = this.AddBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ChangeBtn);
            this.Controls.Add(this.ColListBox);
            this.Controls.Add(this.DelBtn);
            this.Controls.Add(this.AddBtn);
            this.Controls.Add(this.AddText);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormColumnDefine";
            this.ShowIcon = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.FormColumnDefine_Load);
            this.Shown += new System.EventHandler(this.FormColumnDefine_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private CustomControl.TextBoxCustom AddText;
        private CustomControl.ButtonCustom AddBtn;
        private CustomControl.ButtonCustom DelBtn;
        private System.Windows.Forms.ListBox ColListBox;
        private CustomControl.ButtonCustom ChangeBtn;
    }
}
