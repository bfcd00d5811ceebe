namespace NetworkDesignAutomation.UI
{
    partial class FmAddPortRange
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

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmAddPortRange));
            this.labelCustom1 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.TextStartPort = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.labelCustom2 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.TextEndPort = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.BtnOK = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnCancel = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.labelCustom3 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.labelCustom4 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.CmbLinetype = new System.Windows.Forms.ComboBox();
            this.CmbSpeed = new System.Windows.Forms.ComboBox();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelCustom1
            // 
            resources.ApplyResources(this.labelCustom1, "labelCustom1");
            this.labelCustom1.Name = "labelCustom1";
            // 
            // TextStartPort
            // 
            resources.ApplyResources(this.TextStartPort, "TextStartPort");
            this.TextStartPort.Name = "TextStartPort";
            // 
            // labelCustom2
            // 
            resources.ApplyResources(this.labelCustom2, "labelCustom2");
            this.labelCustom2.Name = "labelCustom2";
            // 
            // TextEndPort
            // 
            resources.ApplyResources(this.TextEndPort, "TextEndPort");
            this.TextEndPort.Name = "TextEndPort";
            // 
            // BtnOK
            // 
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.UseVisualStyleBackColor = true;
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // labelCustom3
            // 
            resources.ApplyResources(this.labelCustom3, "labelCustom3");
            this.labelCustom3.Name = "labelCustom3";
            // 
            // labelCustom4
            // 
            resources.ApplyResources(this.labelCustom4, "labelCustom4");
            this.labelCustom4.Name = "labelCustom4";
            // 
            // CmbLinetype
            // 
            this.CmbLinetype.FormattingEnabled = true;
            resources.ApplyResources(this.CmbLinetype, "CmbLinetype");
            this.CmbLinetype.Name = "CmbLinetype";
            // 
            // CmbSpeed
            // 
            this.CmbSpeed.FormattingEnabled = true;
            resources.ApplyResources(this.CmbSpeed, "CmbSpeed");
            this.CmbSpeed.Name = "CmbSpeed";
            // 
            // FmAddPortRange
            // 
            this.AcceptButton = this.BtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.CmbSpeed);
            this.Controls.Add(this.CmbLinetype);
            this.Controls.Add(this.labelCustom4);
            this.Controls.Add(this.labelCustom3);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.TextEndPort);
            this.Controls.Add(this.labelCustom2);
            this.Controls.Add(this.TextStartPort);
            this.Controls.Add(this.labelCustom1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmAddPortRange";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private CustomControl.LabelCustom labelCustom1;
        private CustomControl.TextBoxCustom TextStartPort;
        private CustomControl.LabelCustom labelCustom2;
        private CustomControl.TextBoxCustom TextEndPort;
        private CustomControl.ButtonCustom BtnOK;
        private CustomControl.ButtonCustom BtnCancel;
        private CustomControl.LabelCustom labelCustom3;
        private CustomControl.LabelCustom labelCustom4;
        private System.Windows.Forms.ComboBox CmbLinetype;
        private System.Windows.Forms.ComboBox CmbSpeed;
        private System.Windows.Forms.ToolTip ToolTip;
    }
}
