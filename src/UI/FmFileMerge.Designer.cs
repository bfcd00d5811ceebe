using CommonClass;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.UI {
    using System;

    public partial class FmFileMerge : System.Windows.Forms.Form {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmFileMerge));
            this.labelCustom1 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.ImportDGV = new System.Windows.Forms.DataGridView();
            this.BeforeEnvName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AfterEnvName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.TextFilename = new System.Windows.Forms.TextBox();
            this.BtnFileSelect = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.labelCustom2 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            ((System.ComponentModel.ISupportInitialize)(this.ImportDGV)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCustom1
            // 
            resources.ApplyResources(this.labelCustom1, "labelCustom1");
            this.labelCustom1.Name = "labelCustom1";
            // 
            // ImportDGV
            // 
            this.ImportDGV.AllowUserToAddRows = false;
            this.ImportDGV.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.ImportDGV, "ImportDGV");
            this.ImportDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ImportDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ImportDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BeforeEnvName,
            this.AfterEnvName});
            this.ImportDGV.Name = "ImportDGV";
            this.ImportDGV.RowTemplate.Height = 21;
            // 
            // BeforeEnvName
            // 
            resources.ApplyResources(this.BeforeEnvName, "BeforeEnvName");
            this.BeforeEnvName.Name = "BeforeEnvName";
            this.BeforeEnvName.ReadOnly = true;
            // 
            // AfterEnvName
            // 
            resources.ApplyResources(this.AfterEnvName, "AfterEnvName");
            this.AfterEnvName.Name = "AfterEnvName";
            // 
            // BtnOK
            // 
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.UseVisualStyleBackColor = false;
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // TextFilename
            // 
            resources.ApplyResources(this.TextFilename, "TextFilename");
            this.TextFilename.BackColor = System.Drawing.Color.White;
            this.TextFilename.Name = "TextFilename";
            this.TextFilename.ReadOnly = true;
            // 
            // BtnFileSelect
            // 
            resources.ApplyResources(this.BtnFileSelect, "BtnFileSelect");
            this.BtnFileSelect.Name = "BtnFileSelect";
            this.BtnFileSelect.UseVisualStyleBackColor = true;
            this.BtnFileSelect.Click += new System.EventHandler(this.BtnFileSelect_Click);
            // 
            // labelCustom2
            // 
            resources.ApplyResources(this.labelCustom2, "labelCustom2");
            this.labelCustom2.Name = "labelCustom2";
            // 
            // FmFileMerge
            // 
            this.AcceptButton = this.BtnOK;
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.labelCustom2);
            this.Controls.Add(this.BtnFileSelect);
            this.Controls.Add(this.TextFilename);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.ImportDGV);
            this.Controls.Add(this.labelCustom1);
            this.Name = "FmFileMerge";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.ImportDGV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private LabelCustom labelCustom1;
        private System.Windows.Forms.DataGridView ImportDGV;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn BeforeEnvName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AfterEnvName;
        private System.Windows.Forms.TextBox TextFilename;
        private ButtonCustom BtnFileSelect;
        private LabelCustom labelCustom2;
    }
}
