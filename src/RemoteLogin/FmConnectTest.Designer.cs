using CommonClass;

namespace NetworkDesignAutomation.RemoteLogin
{
  partial class FmConnectTest
  {
    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナーで生成されたコード

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmConnectTest));
            this.ccGroupBox1 = new CustomControl.CcGroupBox();
            this.ComboHost = new System.Windows.Forms.ComboBox();
            this.BtnLogin = new CustomControl.ButtonCustom();
            this.ccGroupBox2 = new CustomControl.CcGroupBox();
            this.RichConsole = new System.Windows.Forms.RichTextBox();
            this.BtnConfig = new CustomControl.ButtonCustom();
            this.BtnSave = new CustomControl.ButtonCustom();
            this.LabelLogin = new CustomControl.LabelCustom();
            this.LabelConfig = new CustomControl.LabelCustom();
            this.LabelSave = new CustomControl.LabelCustom();
            this.LabelSerial = new CustomControl.LabelCustom();
            this.BtnSerial = new CustomControl.ButtonCustom();
            this.ccGroupBox1.SuspendLayout();
            this.ccGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ccGroupBox1
            // 
            resources.ApplyResources(this.ccGroupBox1, "ccGroupBox1");
            this.ccGroupBox1.Controls.Add(this.ComboHost);
            this.ccGroupBox1.Name = "ccGroupBox1";
            this.ccGroupBox1.TabStop = false;
            // 
            // ComboHost
            // 
            resources.ApplyResources(this.ComboHost, "ComboHost");
            this.ComboHost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboHost.FormattingEnabled = true;
            this.ComboHost.Name = "ComboHost";
            // 
            // BtnLogin
            // 
            resources.ApplyResources(this.BtnLogin, "BtnLogin");
            this.BtnLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnLogin.Name = "BtnLogin";
            this.BtnLogin.UseVisualStyleBackColor = false;
            // 
            // ccGroupBox2
            // 
            resources.ApplyResources(this.ccGroupBox2, "ccGroupBox2");
            this.ccGroupBox2.Controls.Add(this.RichConsole);
            this.ccGroupBox2.Name = "ccGroupBox2";
            this.ccGroupBox2.TabStop = false;
            // 
            // RichConsole
            // 
            resources.ApplyResources(this.RichConsole, "RichConsole");
            this.RichConsole.BackColor = System.Drawing.Color.White;
            this.RichConsole.Name = "RichConsole";
            this.RichConsole.ReadOnly = true;
            // 
            // BtnConfig
            // 
            resources.ApplyResources(this.BtnConfig, "BtnConfig");
            this.BtnConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnConfig.Name = "BtnConfig";
            this.BtnConfig.UseVisualStyleBackColor = false;
            // 
            // BtnSave
            // 
            resources.ApplyResources(this.BtnSave, "BtnSave");
            this.BtnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.UseVisualStyleBackColor = false;
            // 
            // LabelLogin
            // 
            resources.ApplyResources(this.LabelLogin, "LabelLogin");
            this.LabelLogin.Name = "LabelLogin";
            // 
            // LabelConfig
            // 
            resources.ApplyResources(this.LabelConfig, "LabelConfig");
            this.LabelConfig.Name = "LabelConfig";
            // 
            // LabelSave
            // 
            resources.ApplyResources(this.LabelSave, "LabelSave");
            this.LabelSave.Name = "LabelSave";
            // 
            // LabelSerial
            // 
            resources.ApplyResources(this.LabelSerial, "LabelSerial");
            this.LabelSerial.Name = "LabelSerial";
            // 
            // BtnSerial
            // 
            resources.ApplyResources(this.BtnSerial, "BtnSerial");
            this.BtnSerial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnSerial.Name = "BtnSerial";
            this.BtnSerial.UseVisualStyleBackColor = false;
            // 
            // FmConnectTest
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LabelSerial);
            this.Controls.Add(this.BtnSerial);
            this.Controls.Add(this.LabelSave);
            this.Controls.Add(this.LabelConfig);
            this.Controls.Add(this.LabelLogin);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.BtnConfig);
            this.Controls.Add(this.ccGroupBox2);
            this.Controls.Add(this.BtnLogin);
            this.Controls.Add(this.ccGroupBox1);
            this.Name = "FmConnectTest";
            this.ShowIcon = false;
            this.ccGroupBox1.ResumeLayout(false);
            this.ccGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

        #endregion

        private CustomControl.CcGroupBox ccGroupBox1;
        private System.Windows.Forms.ComboBox ComboHost;
        private CustomControl.ButtonCustom BtnLogin;
        private CustomControl.CcGroupBox ccGroupBox2;
        private System.Windows.Forms.RichTextBox RichConsole;
        private CustomControl.ButtonCustom BtnConfig;
        private CustomControl.ButtonCustom BtnSave;
        private CustomControl.LabelCustom LabelLogin;
        private CustomControl.LabelCustom LabelConfig;
        private CustomControl.LabelCustom LabelSave;
        private CustomControl.LabelCustom LabelSerial;
        private CustomControl.ButtonCustom BtnSerial;
    }
}
