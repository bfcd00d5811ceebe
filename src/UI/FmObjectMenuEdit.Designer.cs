namespace NetworkDesignAutomation.UI
{
    partial class FmObjectMenuEdit
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナ生成のコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmObjectMenuEdit));
            this.ComboShape = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BtnOK = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnCancel = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.labelCustom4 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.BtnFontColor = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.labelCustom3 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.labelCustom2 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.TextObjType = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.BtnColor = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.labelCustom1 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.labelCustom5 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.CheckSum = new System.Windows.Forms.CheckBox();
            this.ChkL1 = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ComboShape
            // 
            resources.ApplyResources(this.ComboShape, "ComboShape");
            this.ComboShape.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ComboShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboShape.FormattingEnabled = true;
            this.ComboShape.Name = "ComboShape";
            this.ComboShape.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboShape_DrawItem);
            this.ComboShape.DropDown += new System.EventHandler(this.ComboShape_DropDown);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.BtnOK);
            this.panel1.Controls.Add(this.BtnCancel);
            this.panel1.Name = "panel1";
            // 
            // BtnOK
            // 
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.UseVisualStyleBackColor = false;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // labelCustom4
            // 
            resources.ApplyResources(this.labelCustom4, "labelCustom4");
            this.labelCustom4.Name = "labelCustom4";
            // 
            // BtnFontColor
            // 
            resources.ApplyResources(this.BtnFontColor, "BtnFontColor");
            this.BtnFontColor.BackColor = System.Drawing.Color.Black;
            this.BtnFontColor.Name = "BtnFontColor";
            this.BtnFontColor.UseVisualStyleBackColor = false;
            this.BtnFontColor.Click += new System.EventHandler(this.BtnColor_Click);
            // 
            // labelCustom3
            // 
            resources.ApplyResources(this.labelCustom3, "labelCustom3");
            this.labelCustom3.Name = "labelCustom3";
            // 
            // labelCustom2
            // 
            resources.ApplyResources(this.labelCustom2, "labelCustom2");
            this.labelCustom2.Name = "labelCustom2";
            // 
            // TextObjType
            // 
            resources.ApplyResources(this.TextObjType, "TextObjType");
            this.TextObjType.Name = "TextObjType";
            this.TextObjType.Leave += new System.EventHandler(this.TextObjType_Leave);
            // 
            // BtnColor
            // 
            resources.ApplyResources(this.BtnColor, "BtnColor");
            this.BtnColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.BtnColor.Name = "BtnColor";
            this.BtnColor.UseVisualStyleBackColor = false;
            this.BtnColor.Click += new System.EventHandler(this.BtnColor_Click);
            // 
            // labelCustom1
            // 
            resources.ApplyResources(this.labelCustom1, "labelCustom1");
            this.labelCustom1.Name = "labelCustom1";
            // 
            // labelCustom5
            // 
            resources.ApplyResources(this.labelCustom5, "labelCustom5");
            this.labelCustom5.Name = "labelCustom5";
            // 
            // CheckSum
            // 
            resources.ApplyResources(this.CheckSum, "CheckSum");
            this.CheckSum.Name = "CheckSum";
            this.CheckSum.UseVisualStyleBackColor = true;
            // 
            // ChkL1
            // 
            resources.ApplyResources(this.ChkL1, "ChkL1");
            this.ChkL1.Name = "ChkL1";
            this.ChkL1.UseVisualStyleBackColor = true;
            // 
            // FmObjectMenuEdit
            // 
            this.AcceptButton = this.BtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.ChkL1);
            this.Controls.Add(this.CheckSum);
            this.Controls.Add(this.labelCustom5);
            this.Controls.Add(this.labelCustom4);
            this.Controls.Add(this.BtnFontColor);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelCustom3);
            this.Controls.Add(this.ComboShape);
            this.Controls.Add(this.labelCustom2);
            this.Controls.Add(this.TextObjType);
            this.Controls.Add(this.BtnColor);
            this.Controls.Add(this.labelCustom1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmObjectMenuEdit";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FmObjectMenuEdit_FormClosing);
            this.Load += new System.EventHandler(this.FmObjectMenuEdit_Load);
            this.Shown += new System.EventHandler(this.FmObjectMenuEdit_Shown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private CustomControl.LabelCustom labelCustom1;
        private CustomControl.ButtonCustom BtnColor;
        private CustomControl.TextBoxCustom TextObjType;
        private CustomControl.LabelCustom labelCustom2;
        private System.Windows.Forms.ComboBox ComboShape;
        private CustomControl.LabelCustom labelCustom3;
        private CustomControl.ButtonCustom BtnOK;
        private CustomControl.ButtonCustom BtnCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ColorDialog colorDialog;
        private CustomControl.LabelCustom labelCustom4;
        private CustomControl.ButtonCustom BtnFontColor;
        private CustomControl.LabelCustom labelCustom5;
        private System.Windows.Forms.CheckBox CheckSum;
        private System.Windows.Forms.CheckBox ChkL1;
    }
}
