using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.RemoteLogin
{
    partial class FormLogConsole
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public System.Windows.Forms.RichTextBox LogRichText;
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogConsole));
            this.LogRichText = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // LogRichText
            // 
            resources.ApplyResources(this.LogRichText, "LogRichText");
            this.LogRichText.Name = "LogRichText";
            // 
            // FormLogConsole
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LogRichText);
            this.Name = "FormLogConsole";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLogConsole_FormClosing);
            this.Load += new System.EventHandler(this.FormLogConsole_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
