namespace NetworkDesignAutomation.UI
{
    partial class FmLineMenuEdit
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmLineMenuEdit));
            this.panel1 = new System.Windows.Forms.Panel();
            this.BtnCancel = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnOK = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.labelCustom1 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.labelCustom2 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.labelCustom3 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.labelCustom4 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.TextLineType1 = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.TextSpeed = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.ComboWeight = new System.Windows.Forms.ComboBox();
            this.BtnColor = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.ChkStack = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.TextLineType2 = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.labelCustom5 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.labelCustom6 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.ComboLineStyle = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.BtnCancel);
            this.panel1.Controls.Add(this.BtnOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnOK
            // 
            this.BtnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.UseVisualStyleBackColor = false;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // labelCustom1
            // 
            resources.ApplyResources(this.labelCustom1, "labelCustom1");
            this.labelCustom1.Name = "labelCustom1";
            // 
            // labelCustom2
            // 
            resources.ApplyResources(this.labelCustom2, "labelCustom2");
            this.labelCustom2.Name = "labelCustom2";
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
            // TextLineType1
            // 
            resources.ApplyResources(this.TextLineType1, "TextLineType1");
            this.TextLineType1.Name = "TextLineType1";
            this.toolTip1.SetToolTip(this.TextLineType1, resources.GetString("TextLineType1.ToolTip"));
            // 
            // TextSpeed
            // 
            resources.ApplyResources(this.TextSpeed, "TextSpeed");
            this.TextSpeed.Name = "TextSpeed";
            this.toolTip1.SetToolTip(this.TextSpeed, resources.GetString("TextSpeed.ToolTip"));
            // 
            // ComboWeight
            // 
            this.ComboWeight.BackColor = System.Drawing.Color.White;
            this.ComboWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ComboWeight, "ComboWeight");
            this.ComboWeight.FormattingEnabled = true;
            this.ComboWeight.Name = "ComboWeight";
            this.toolTip1.SetToolTip(this.ComboWeight, resources.GetString("ComboWeight.ToolTip"));
            // 
            // BtnColor
            // 
            this.BtnColor.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.BtnColor, "BtnColor");
            this.BtnColor.Name = "BtnColor";
            this.toolTip1.SetToolTip(this.BtnColor, resources.GetString("BtnColor.ToolTip"));
            this.BtnColor.UseVisualStyleBackColor = false;
            this.BtnColor.Click += new System.EventHandler(this.BtnColor_Click);
            // 
            // ChkStack
            // 
            resources.ApplyResources(this.ChkStack, "ChkStack");
            this.ChkStack.Name = "ChkStack";
            this.toolTip1.SetToolTip(this.ChkStack, resources.GetString("ChkStack.ToolTip"));
            this.ChkStack.UseVisualStyleBackColor = true;
            // 
            // TextLineType2
            // 
            resources.ApplyResources(this.TextLineType2, "TextLineType2");
            this.TextLineType2.Name = "TextLineType2";
            this.toolTip1.SetToolTip(this.TextLineType2, resources.GetString("TextLineType2.ToolTip"));
            // 
            // labelCustom5
            // 
            resources.ApplyResources(this.labelCustom5, "labelCustom5");
            this.labelCustom5.Name = "labelCustom5";
            // 
            // labelCustom6
            // 
            resources.ApplyResources(this.labelCustom6, "labelCustom6");
            this.labelCustom6.Name = "labelCustom6";
            // 
            // ComboLineStyle
            // 
            this.ComboLineStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ComboLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ComboLineStyle, "ComboLineStyle");
            this.ComboLineStyle.FormattingEnabled = true;
            this.ComboLineStyle.Name = "ComboLineStyle";
            // 
            // FmLineMenuEdit
            // 
            this.AcceptButton = this.BtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.ComboLineStyle);
            this.Controls.Add(this.labelCustom6);
            this.Controls.Add(this.ChkStack);
            this.Controls.Add(this.BtnColor);
            this.Controls.Add(this.ComboWeight);
            this.Controls.Add(this.TextSpeed);
            this.Controls.Add(this.TextLineType2);
            this.Controls.Add(this.TextLineType1);
            this.Controls.Add(this.labelCustom4);
            this.Controls.Add(this.labelCustom3);
            this.Controls.Add(this.labelCustom5);
            this.Controls.Add(this.labelCustom2);
            this.Controls.Add(this.labelCustom1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmLineMenuEdit";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FmLineMenuEdit_FormClosing);
            this.Load += new System.EventHandler(this.FmLineMenuEdit_Load);
            this.Shown += new System.EventHandler(this.FmLineMenuEdit_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FmLineMenuEdit_Paint);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panel1;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnCancel;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnOK;
        private NetworkDesignAutomation.CustomControl.LabelCustom labelCustom1;
        private NetworkDesignAutomation.CustomControl.LabelCustom labelCustom2;
        private NetworkDesignAutomation.CustomControl.LabelCustom labelCustom3;
        private NetworkDesignAutomation.CustomControl.LabelCustom labelCustom4;
        private NetworkDesignAutomation.CustomControl.TextBoxCustom TextLineType1;
        private NetworkDesignAutomation.CustomControl.TextBoxCustom TextSpeed;
        private System.Windows.Forms.ComboBox ComboWeight;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnColor;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.ToolTip toolTip1;
        private NetworkDesignAutomation.CustomControl.CcCheckBox ChkStack;
        private NetworkDesignAutomation.CustomControl.LabelCustom labelCustom5;
        private NetworkDesignAutomation.CustomControl.TextBoxCustom TextLineType2;
        private NetworkDesignAutomation.CustomControl.LabelCustom labelCustom6;
        private System.Windows.Forms.ComboBox ComboLineStyle;
    }
}
