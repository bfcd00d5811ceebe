namespace IpCalc
{
    partial class FmIPcalc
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
            this.label1 = new System.Windows.Forms.Label();
            this.TextNetwork = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TextPrefix = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TextNewPrefix = new System.Windows.Forms.TextBox();
            this.BtnCalc = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.LabelInfo = new System.Windows.Forms.Label();
            this.CheckAll = new System.Windows.Forms.CheckBox();
            this.LabelCount = new System.Windows.Forms.Label();
            this.ListSeg = new System.Windows.Forms.CheckedListBox();
            this.BtnAdd = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnClose = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = NetworkDesignAutomation.Properties.Resources.Label_Network;
            // 
            // TextNetwork
            // 
            this.TextNetwork.Location = new System.Drawing.Point(120, 12);
            this.TextNetwork.Name = "TextNetwork";
            this.TextNetwork.Size = new System.Drawing.Size(250, 19);
            this.TextNetwork.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = NetworkDesignAutomation.Properties.Resources.Label_Prefix;
            // 
            // TextPrefix
            // 
            this.TextPrefix.Location = new System.Drawing.Point(120, 38);
            this.TextPrefix.Name = "TextPrefix";
            this.TextPrefix.Size = new System.Drawing.Size(60, 19);
            this.TextPrefix.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "New prefix length";
            // 
            // TextNewPrefix
            // 
            this.TextNewPrefix.Location = new System.Drawing.Point(120, 64);
            this.TextNewPrefix.Name = "TextNewPrefix";
            this.TextNewPrefix.Size = new System.Drawing.Size(60, 19);
            this.TextNewPrefix.TabIndex = 5;
            // 
            // BtnCalc
            // 
            this.BtnCalc.Location = new System.Drawing.Point(280, 60);
            this.BtnCalc.Name = "BtnCalc";
            this.BtnCalc.Size = new System.Drawing.Size(90, 28);
            this.BtnCalc.TabIndex = 6;
            this.BtnCalc.Text = "Calculate";
            this.BtnCalc.UseVisualStyleBackColor = true;
            this.BtnCalc.Click += new System.EventHandler(this.BtnCalc_Click);
            // 
            // LabelInfo
            // 
            this.LabelInfo.Location = new System.Drawing.Point(12, 96);
            this.LabelInfo.Name = "LabelInfo";
            this.LabelInfo.Size = new System.Drawing.Size(358, 30);
            this.LabelInfo.TabIndex = 7;
            // 
            // CheckAll
            // 
            this.CheckAll.AutoSize = true;
            this.CheckAll.Location = new System.Drawing.Point(14, 132);
            this.CheckAll.Name = "CheckAll";
            this.CheckAll.Size = new System.Drawing.Size(40, 16);
            this.CheckAll.TabIndex = 8;
            this.CheckAll.Text = "All";
            this.CheckAll.UseVisualStyleBackColor = true;
            this.CheckAll.CheckedChanged += new System.EventHandler(this.CheckAll_CheckedChanged);
            // 
            // LabelCount
            // 
            this.LabelCount.AutoSize = true;
            this.LabelCount.Location = new System.Drawing.Point(120, 133);
            this.LabelCount.Name = "LabelCount";
            this.LabelCount.Size = new System.Drawing.Size(0, 12);
            this.LabelCount.TabIndex = 9;
            // 
            // ListSeg
            // 
            this.ListSeg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ListSeg.CheckOnClick = true;
            this.ListSeg.IntegralHeight = false;
            this.ListSeg.Location = new System.Drawing.Point(12, 154);
            this.ListSeg.Name = "ListSeg";
            this.ListSeg.Size = new System.Drawing.Size(358, 250);
            this.ListSeg.TabIndex = 10;
            // 
            // BtnAdd
            // 
            this.BtnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnAdd.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.BtnAdd.Enabled = false;
            this.BtnAdd.Location = new System.Drawing.Point(184, 414);
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new System.Drawing.Size(90, 28);
            this.BtnAdd.TabIndex = 11;
            this.BtnAdd.Text = "Add";
            this.BtnAdd.UseVisualStyleBackColor = false;
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnClose.Location = new System.Drawing.Point(280, 414);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(90, 28);
            this.BtnClose.TabIndex = 12;
            this.BtnClose.Text = "Close";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // FmIPcalc
            // 
            this.AcceptButton = this.BtnCalc;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(382, 454);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.BtnAdd);
            this.Controls.Add(this.ListSeg);
            this.Controls.Add(this.LabelCount);
            this.Controls.Add(this.CheckAll);
            this.Controls.Add(this.LabelInfo);
            this.Controls.Add(this.BtnCalc);
            this.Controls.Add(this.TextNewPrefix);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TextPrefix);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TextNetwork);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(398, 300);
            this.Name = "FmIPcalc";
            this.ShowIcon = false;
            this.Text = "IP calculator";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TextNetwork;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TextPrefix;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TextNewPrefix;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnCalc;
        private System.Windows.Forms.Label LabelInfo;
        private System.Windows.Forms.CheckBox CheckAll;
        private System.Windows.Forms.Label LabelCount;
        private System.Windows.Forms.CheckedListBox ListSeg;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnAdd;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnClose;
    }
}
