namespace NetworkDesignAutomation.UI {
  partial class FmSelectDevice {
    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナーで生成されたコード

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmSelectDevice));
      this.CmbDevice = new System.Windows.Forms.ComboBox();
      this.labelCustom1 = new NetworkDesignAutomation.CustomControl.LabelCustom();
      this.BtnOK = new NetworkDesignAutomation.CustomControl.ButtonCustom();
      this.BtnCancel = new NetworkDesignAutomation.CustomControl.ButtonCustom();
      this.SuspendLayout();
      // 
      // CmbDevice
      // 
      this.CmbDevice.FormattingEnabled = true;
      resources.ApplyResources(this.CmbDevice, "CmbDevice");
      this.CmbDevice.Name = "CmbDevice";
      // 
      // labelCustom1
      // 
      resources.ApplyResources(this.labelCustom1, "labelCustom1");
      this.labelCustom1.Name = "labelCustom1";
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
      // FmSelectDevice
      // 
      this.AcceptButton = this.BtnOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.BtnCancel;
      this.Controls.Add(this.BtnCancel);
      this.Controls.Add(this.BtnOK);
      this.Controls.Add(this.labelCustom1);
      this.Controls.Add(this.CmbDevice);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FmSelectDevice";
      this.ShowIcon = false;
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.ComboBox CmbDevice;
    private CustomControl.LabelCustom labelCustom1;
    private CustomControl.ButtonCustom BtnOK;
    private CustomControl.ButtonCustom BtnCancel;
  }
}
