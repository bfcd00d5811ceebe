namespace NetworkDesignAutomation.UI
{
    partial class FormWizard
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
            this.RadioTelnet = new System.Windows.Forms.RadioButton();
            this.RadioSsh = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.TextPort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TextID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TextLpass = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TextEpass = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TextUserPrompt = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TextPassPrompt = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.TextUserModePrompt = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.TextEnableCmd = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.TextEnablePassPrompt = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.TextPrivPrompt = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.TextTermStop = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.TextConfCmd = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.TextConfPrompt = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.TextSaveCmd = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.TextExit = new System.Windows.Forms.TextBox();
            this.CheckExcept = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.TextExceptRead = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.TextExceptMsg = new System.Windows.Forms.TextBox();
            this.BtnOK = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnCancel = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(170, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Connection";
            // 
            // RadioTelnet
            // 
            this.RadioTelnet.AutoSize = true;
            this.RadioTelnet.Location = new System.Drawing.Point(220, 14);
            this.RadioTelnet.Name = "RadioTelnet";
            this.RadioTelnet.Size = new System.Drawing.Size(70, 16);
            this.RadioTelnet.TabIndex = 1;
            this.RadioTelnet.TabStop = true;
            this.RadioTelnet.Text = "Telnet";
            this.RadioTelnet.UseVisualStyleBackColor = true;
            // 
            // RadioSsh
            // 
            this.RadioSsh.AutoSize = true;
            this.RadioSsh.Location = new System.Drawing.Point(300, 14);
            this.RadioSsh.Name = "RadioSsh";
            this.RadioSsh.Size = new System.Drawing.Size(70, 16);
            this.RadioSsh.TabIndex = 2;
            this.RadioSsh.TabStop = true;
            this.RadioSsh.Text = "SSH";
            this.RadioSsh.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(170, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "TCP port";
            // 
            // TextPort
            // 
            this.TextPort.Location = new System.Drawing.Point(220, 38);
            this.TextPort.Name = "TextPort";
            this.TextPort.Size = new System.Drawing.Size(220, 19);
            this.TextPort.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(170, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = NetworkDesignAutomation.Properties.Resources.Label_LoginID;
            // 
            // TextID
            // 
            this.TextID.Location = new System.Drawing.Point(220, 64);
            this.TextID.Name = "TextID";
            this.TextID.Size = new System.Drawing.Size(220, 19);
            this.TextID.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(170, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = NetworkDesignAutomation.Properties.Resources.Label_LoginPass;
            // 
            // TextLpass
            // 
            this.TextLpass.Location = new System.Drawing.Point(220, 90);
            this.TextLpass.Name = "TextLpass";
            this.TextLpass.Size = new System.Drawing.Size(220, 19);
            this.TextLpass.TabIndex = 8;
            this.TextLpass.UseSystemPasswordChar = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(170, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = NetworkDesignAutomation.Properties.Resources.Label_EnablePass;
            // 
            // TextEpass
            // 
            this.TextEpass.Location = new System.Drawing.Point(220, 116);
            this.TextEpass.Name = "TextEpass";
            this.TextEpass.Size = new System.Drawing.Size(220, 19);
            this.TextEpass.TabIndex = 10;
            this.TextEpass.UseSystemPasswordChar = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 146);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(170, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "Login ID prompt (Telnet/console)";
            // 
            // TextUserPrompt
            // 
            this.TextUserPrompt.Location = new System.Drawing.Point(220, 142);
            this.TextUserPrompt.Name = "TextUserPrompt";
            this.TextUserPrompt.Size = new System.Drawing.Size(220, 19);
            this.TextUserPrompt.TabIndex = 12;
            this.TextUserPrompt.Text = "Username:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 172);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(170, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "Password prompt (Telnet/console)";
            // 
            // TextPassPrompt
            // 
            this.TextPassPrompt.Location = new System.Drawing.Point(220, 168);
            this.TextPassPrompt.Name = "TextPassPrompt";
            this.TextPassPrompt.Size = new System.Drawing.Size(220, 19);
            this.TextPassPrompt.TabIndex = 14;
            this.TextPassPrompt.Text = "Password:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 198);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(170, 12);
            this.label8.TabIndex = 15;
            this.label8.Text = "User mode prompt";
            // 
            // TextUserModePrompt
            // 
            this.TextUserModePrompt.Location = new System.Drawing.Point(220, 194);
            this.TextUserModePrompt.Name = "TextUserModePrompt";
            this.TextUserModePrompt.Size = new System.Drawing.Size(220, 19);
            this.TextUserModePrompt.TabIndex = 16;
            this.TextUserModePrompt.Text = ">";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 224);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(170, 12);
            this.label9.TabIndex = 17;
            this.label9.Text = "Enable command (empty: none)";
            // 
            // TextEnableCmd
            // 
            this.TextEnableCmd.Location = new System.Drawing.Point(220, 220);
            this.TextEnableCmd.Name = "TextEnableCmd";
            this.TextEnableCmd.Size = new System.Drawing.Size(220, 19);
            this.TextEnableCmd.TabIndex = 18;
            this.TextEnableCmd.Text = "enable";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 250);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(170, 12);
            this.label10.TabIndex = 19;
            this.label10.Text = "Enable password prompt";
            // 
            // TextEnablePassPrompt
            // 
            this.TextEnablePassPrompt.Location = new System.Drawing.Point(220, 246);
            this.TextEnablePassPrompt.Name = "TextEnablePassPrompt";
            this.TextEnablePassPrompt.Size = new System.Drawing.Size(220, 19);
            this.TextEnablePassPrompt.TabIndex = 20;
            this.TextEnablePassPrompt.Text = "Password:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 276);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(170, 12);
            this.label11.TabIndex = 21;
            this.label11.Text = "Privileged prompt";
            // 
            // TextPrivPrompt
            // 
            this.TextPrivPrompt.Location = new System.Drawing.Point(220, 272);
            this.TextPrivPrompt.Name = "TextPrivPrompt";
            this.TextPrivPrompt.Size = new System.Drawing.Size(220, 19);
            this.TextPrivPrompt.TabIndex = 22;
            this.TextPrivPrompt.Text = "#";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 302);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(170, 12);
            this.label12.TabIndex = 23;
            this.label12.Text = "Command that stops paging";
            // 
            // TextTermStop
            // 
            this.TextTermStop.Location = new System.Drawing.Point(220, 298);
            this.TextTermStop.Name = "TextTermStop";
            this.TextTermStop.Size = new System.Drawing.Size(220, 19);
            this.TextTermStop.TabIndex = 24;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 328);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(170, 12);
            this.label13.TabIndex = 25;
            this.label13.Text = "Config mode command";
            // 
            // TextConfCmd
            // 
            this.TextConfCmd.Location = new System.Drawing.Point(220, 324);
            this.TextConfCmd.Name = "TextConfCmd";
            this.TextConfCmd.Size = new System.Drawing.Size(220, 19);
            this.TextConfCmd.TabIndex = 26;
            this.TextConfCmd.Text = "configure terminal";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 354);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(170, 12);
            this.label14.TabIndex = 27;
            this.label14.Text = "Config mode prompt";
            // 
            // TextConfPrompt
            // 
            this.TextConfPrompt.Location = new System.Drawing.Point(220, 350);
            this.TextConfPrompt.Name = "TextConfPrompt";
            this.TextConfPrompt.Size = new System.Drawing.Size(220, 19);
            this.TextConfPrompt.TabIndex = 28;
            this.TextConfPrompt.Text = "(config)#";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 380);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(170, 12);
            this.label15.TabIndex = 29;
            this.label15.Text = "Save command";
            // 
            // TextSaveCmd
            // 
            this.TextSaveCmd.Location = new System.Drawing.Point(220, 376);
            this.TextSaveCmd.Name = "TextSaveCmd";
            this.TextSaveCmd.Size = new System.Drawing.Size(220, 19);
            this.TextSaveCmd.TabIndex = 30;
            this.TextSaveCmd.Text = "write memory";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 406);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(170, 12);
            this.label16.TabIndex = 31;
            this.label16.Text = "Logout command";
            // 
            // TextExit
            // 
            this.TextExit.Location = new System.Drawing.Point(220, 402);
            this.TextExit.Name = "TextExit";
            this.TextExit.Size = new System.Drawing.Size(220, 19);
            this.TextExit.TabIndex = 32;
            // 
            // CheckExcept
            // 
            this.CheckExcept.AutoSize = true;
            this.CheckExcept.Location = new System.Drawing.Point(12, 430);
            this.CheckExcept.Name = "CheckExcept";
            this.CheckExcept.Size = new System.Drawing.Size(200, 16);
            this.CheckExcept.TabIndex = 33;
            this.CheckExcept.Text = "Log in again when the device asks";
            this.CheckExcept.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 458);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(170, 12);
            this.label17.TabIndex = 34;
            this.label17.Text = "  Text that asks to log in again";
            // 
            // TextExceptRead
            // 
            this.TextExceptRead.Location = new System.Drawing.Point(220, 454);
            this.TextExceptRead.Name = "TextExceptRead";
            this.TextExceptRead.Size = new System.Drawing.Size(220, 19);
            this.TextExceptRead.TabIndex = 35;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 484);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(170, 12);
            this.label18.TabIndex = 36;
            this.label18.Text = "  Text sent then";
            // 
            // TextExceptMsg
            // 
            this.TextExceptMsg.Location = new System.Drawing.Point(220, 480);
            this.TextExceptMsg.Name = "TextExceptMsg";
            this.TextExceptMsg.Size = new System.Drawing.Size(220, 19);
            this.TextExceptMsg.TabIndex = 37;
            // 
            // BtnOK
            // 
            this.BtnOK.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.BtnOK.Location = new System.Drawing.Point(254, 514);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(90, 28);
            this.BtnOK.TabIndex = 38;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = false;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(350, 514);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(90, 28);
            this.BtnCancel.TabIndex = 39;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // FormWizard
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(452, 554);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.TextExceptMsg);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.TextExceptRead);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.CheckExcept);
            this.Controls.Add(this.TextExit);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.TextSaveCmd);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.TextConfPrompt);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.TextConfCmd);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.TextTermStop);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.TextPrivPrompt);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.TextEnablePassPrompt);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.TextEnableCmd);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.TextUserModePrompt);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.TextPassPrompt);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.TextUserPrompt);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.TextEpass);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.TextLpass);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.TextID);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TextPort);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.RadioSsh);
            this.Controls.Add(this.RadioTelnet);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FormWizard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton RadioTelnet;
        private System.Windows.Forms.RadioButton RadioSsh;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TextPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TextID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TextLpass;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TextEpass;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox TextUserPrompt;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox TextPassPrompt;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox TextUserModePrompt;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox TextEnableCmd;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox TextEnablePassPrompt;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox TextPrivPrompt;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox TextTermStop;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox TextConfCmd;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox TextConfPrompt;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox TextSaveCmd;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox TextExit;
        private System.Windows.Forms.CheckBox CheckExcept;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox TextExceptRead;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox TextExceptMsg;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnOK;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnCancel;
    }
}
