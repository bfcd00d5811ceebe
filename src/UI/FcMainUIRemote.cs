/*
 * Binds the remote-login settings form in RDC to per-login-type records kept in MDB.RDB, keyed by
 * the text of TypeCombo. Initialize fills the type and baud-rate lists while SVM.StopEvent is
 * raised, then DataLoad copies the record for the chosen type into the controls and grids.
 * DataSave writes the controls back into RDC.DB, and ChangeComboBox runs the two in that order.
 * ActionWizard replaces the record with one built by a FormWizard dialog. The remaining members
 * keep the panel's vertical stack in order: grids take their preferred height, and a Top-sorted
 * snapshot of the panel's controls is restacked whenever a grid or the console section changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.RemoteLogin;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using CommonClass;

namespace NetworkDesignAutomation.UI {
    public class FcMainUIRemote {
        private DtMainUIRemote RDC;
        private DtMainUI DC;
        /// <summary>
        /// LoginType value of the host row selected on DC when Initialize ran; it is preselected in
        /// TypeCombo only if it appears in loginTypeList.
        /// </summary>
        private string initialType;
        private List<string> loginTypeList = new List<string>();
        /// <summary>
        /// Snapshot of RDC.panel's children sorted by Top, which AdjustPanel uses as the stacking
        /// order. It has to be refreshed through GetControlsInPanels whenever controls are added to
        /// or removed from the panel.
        /// </summary>
        private List<Control> controlsInPanel = new List<Control>();
        public FcMainUIRemote(DtMainUI DC, DtMainUIRemote RDC) {
            this.DC = DC;
            this.RDC = RDC;

            // The console checkbox and all four grids trigger layout work. The grid handlers and
            // the console handler return early while SVM.StopEvent is true, but the bastion and
            // host-info handlers do not.
            RDC.ChkUseConsole.CheckedChanged += ChkUseConsole_CheckedChanged;
            RDC.CheckBastionServer.CheckedChanged += CheckBastionServer_CheckedChanged;
            RDC.CheckUseInfoInHost.CheckedChanged += CheckUseInfoInHost_CheckedChanged;
            // Adding and removing rows both route to AdjustPanel. There are two overloads only
            // because the two events pass different EventArgs types.
            RDC.LoginDGV.RowsAdded += AdjustPanel;
            RDC.ConfDGV.RowsAdded += AdjustPanel;
            RDC.WriteDGV.RowsAdded += AdjustPanel;
            RDC.ConsoleLoginDGV.RowsAdded += AdjustPanel;
            RDC.LoginDGV.RowsRemoved += AdjustPanel;
            RDC.ConfDGV.RowsRemoved += AdjustPanel;
            RDC.WriteDGV.RowsRemoved += AdjustPanel;
            RDC.ConsoleLoginDGV.RowsRemoved += AdjustPanel;
        }
        /// <summary>
        /// Writes the form into the record currently held in RDC.DB, then loads the record whose
        /// key matches TypeCombo's text, creating an empty one if none exists.
        /// </summary>
        public void ChangeComboBox() {
            this.DataSave();
            this.DataLoad();
        }
        public void Initialize() {
            // Keeps the console and grid handlers quiet while combos, checkboxes and grids are
            // filled, so the layout is computed once by DataLoad rather than on every change.
            SVM.StopEvent = true;

            // The login type is read only when the host grid has a current cell on a real row.
            // Otherwise initialType keeps its previous value.
            if (DC.HostDGV.CurrentCell != null && DC.HostDGV.CurrentCell.RowIndex >= 0) {
                this.initialType = DC.HostDGV[DC.HostDGV.GetIndex("LoginType"), DC.HostDGV.CurrentCell.RowIndex].ValStr();
            }
            //ログイン方式
            this.GetTypeList();
            //CONSOLEボーレート
            {
                RDC.ComboBaudrate.Items.Clear();
                RDC.ComboBaudrate.Items.AddRange(GLN.BAUDRATE_LIST);
                // Index 1 is selected as the default baud rate, so GLN.BAUDRATE_LIST needs at
                // least two entries. DataLoad then overwrites the text with the stored value.
                RDC.ComboBaudrate.SelectedIndex = 1;
            }
            //TYPE
            RDC.TypeCombo.Items.Clear();
            if (this.loginTypeList != null) {
                RDC.TypeCombo.Items.AddRange(this.loginTypeList.ToArray());
                // The host's own login type wins. Otherwise the first entry is chosen, and if the
                // list is empty the combo stays blank, so DataLoad works with an empty key.
                if (this.loginTypeList.Contains(this.initialType)) {
                    RDC.TypeCombo.Text = this.initialType;
                } else if (RDC.TypeCombo.Items.Count > 0) {
                    RDC.TypeCombo.SelectedIndex = 0;
                }
            }
            // Starts from the collapsed panel. DataLoad re-adds the console groups through
            // ActionChangeCheck when the stored record has UseSerial set.
            this.HideConsole();
            this.DataLoad();

            // Resets the tab's scroll to the top after loading, undoing any scroll ShowConsole may
            // have applied.
            DC.tabControl.SelectedTab.AutoScrollPosition = new System.Drawing.Point(0, 0);

            SVM.StopEvent = false;
        }
        //DataBaseクラスへデータを保存
        public void DataSave() {
            // Each grid saves its rows first. The single-entry TypeDL and ExitDL lists are then
            // filled at index 0, and an entry is created if a list is empty.
            RDC.LoginDGV.SaveData();
            RDC.ConfDGV.SaveData();
            RDC.WriteDGV.SaveData();
            RDC.ConsoleLoginDGV.SaveData();
            if (RDC.DB.TypeDL.Count == 0) {
                RDC.DB.TypeDL.Add(new ItemsTypeDL());
            }
            RDC.DB.TypeDL[0].ID = RDC.LoginBOX.Text;
            // Passwords are stored only in the form returned by COM.GetEncryptText with
            // cfg.data.key. DataLoad reverses this with COM.GetDecryptText and the same key.
            RDC.DB.TypeDL[0].LoginPass = COM.GetEncryptText(RDC.LoginPass.Text, cfg.data.key);
            RDC.DB.TypeDL[0].EnablePass = COM.GetEncryptText(RDC.EnablePass.Text, cfg.data.key);
            RDC.DB.TypeDL[0].Command = RDC.cmdText.Text;
            RDC.DB.TypeDL[0].TerminalStop = RDC.TerminalText.Text;
            RDC.DB.TypeDL[0].UseSerial = RDC.ChkUseConsole.Checked;
            RDC.DB.TypeDL[0].BaudRateStr = RDC.ComboBaudrate.Text;
            RDC.DB.TypeDL[0].JudgeLogout = RDC.TextLogoutJudge.Text;
            RDC.DB.TypeDL[0].UseInfoInHost = RDC.CheckUseInfoInHost.Checked;
            RDC.DB.TypeDL[0].UseBastion = RDC.CheckBastionServer.Checked;
            // Stores only the host name. The combo text "HostName:FreeName" is mapped back through
            // GetBastionHostName, and an unknown or empty entry becomes "".
            RDC.DB.TypeDL[0].BastionHost = this.GetBastionHostName();
            RDC.DB.TypeDL[0].BastionStringForLogin = RDC.BastionString.Text;
            int iData;
            // A numeric port text is kept as typed. Otherwise the port falls back to the protocol
            // default: for example, "abc" with SSH selected stores 22, and with Telnet stores 23.
            if (int.TryParse(RDC.TCPPort.Text, out iData)) {
                RDC.DB.TypeDL[0].TCPPort = iData;
            } else if (RDC.sshRadio.Checked == true) {
                RDC.DB.TypeDL[0].TCPPort = 22;
            } else {
                RDC.DB.TypeDL[0].TCPPort = 23;
            }
            // ConnectType is 2 for SSH and 1 for anything else. DataLoad treats only the RM.SSH2
            // value as SSH.
            if (RDC.sshRadio.Checked) {
                RDC.DB.TypeDL[0].ConnectType = 2;
            } else {
                RDC.DB.TypeDL[0].ConnectType = 1;
            }
            if (RDC.DB.ExitDL.Count == 0) {
                RDC.DB.ExitDL.Add(new ItemsExitDL());
            }
            RDC.DB.ExitDL[0].ExitSend = RDC.ExitSend.Text;
            // The except behaviour is persisted as the integer 1 or 0, and DataLoad checks for
            // exactly 1.
            if (RDC.ExceptFlag.Checked) {
                RDC.DB.ExitDL[0].Flag = 1;
            } else {
                RDC.DB.ExitDL[0].Flag = 0;
            }
            RDC.DB.ExitDL[0].ExceptSend = RDC.ExceptSend.Text;
            RDC.DB.ExitDL[0].ExceptWait = RDC.ExceptWait.Text;
        }
        //Exceptにてログイン再接続するかどうかの制御
        public void ChangeExceptFlag() {
            // Shows the two except text boxes and their labels only while ExceptFlag is checked,
            // so the re-send and wait values are editable only when they apply.
            if (RDC.ExceptFlag.Checked) {
                RDC.ExceptFlag.Checked = true;
                RDC.ExceptSend.Visible = true;
                RDC.ExceptWait.Visible = true;
                RDC.Exceptlabel1.Visible = true;
                RDC.Exceptlabel2.Visible = true;
            } else {
                RDC.ExceptFlag.Checked = false;
                RDC.ExceptSend.Visible = false;
                RDC.ExceptWait.Visible = false;
                RDC.Exceptlabel1.Visible = false;
                RDC.Exceptlabel2.Visible = false;
            }
        }
        //ダイアログ処理
        public void ActionWizard() {
            // The dialog is seeded with the current form values. The except values are passed only
            // when ExceptFlag is checked.
            using (FormWizard dialog = new FormWizard()) {
                dialog.ID = RDC.LoginBOX.Text;
                dialog.Lpass = RDC.LoginPass.Text;
                dialog.Epass = RDC.EnablePass.Text;
                dialog.TermStop = RDC.TerminalText.Text;
                if (RDC.TelnetRadio.Checked) {
                    dialog.Type = (int)FW.Telnet;
                } else {
                    dialog.Type = (int)FW.Ssh;
                }
                dialog.Port = RDC.TCPPort.Text;
                dialog.ExitMsg = RDC.ExitSend.Text;
                if (RDC.ExceptFlag.Checked) {
                    dialog.ExceptFlag = true;
                    dialog.ExceptMsg = RDC.ExceptSend.Text;
                    dialog.ExceptRead = RDC.ExceptWait.Text;
                }
                dialog.LoginType = RDC.TypeCombo.SelectedItem.ValStr();
                dialog.ShowDialog();
                // On a normal close the dialog's values flow back into the form, and the whole
                // record is replaced by a clone of dialog.DB. The grids are then re-bound to the
                // new lists.
                if (dialog.NormalFlag) {
                    RDC.LoginBOX.Text = dialog.ID;
                    RDC.LoginPass.Text = dialog.Lpass;
                    RDC.EnablePass.Text = dialog.Epass;
                    RDC.TerminalText.Text = dialog.TermStop;
                    if (dialog.Type == (int)FW.Telnet) {
                        RDC.TelnetRadio.Checked = true;
                    } else {
                        RDC.sshRadio.Checked = true;
                    }
                    RDC.TCPPort.Text = dialog.Port;
                    RDC.DB.Clear();

                    RDC.DB = COM.MakeClone(dialog.DB);
                    RDC.ConfDGV.Initialize(RDC.DB.ConfDL);
                    RDC.WriteDGV.Initialize(RDC.DB.WriteDL);
                    RDC.LoginDGV.Initialize(RDC.DB.LoginDL);
                    RDC.ConsoleLoginDGV.Initialize(RDC.DB.ConsoleLoginDL);

                    RDC.ExitSend.Text = dialog.ExitMsg;

                    // When the dialog reports the except flag, the box is checked and its texts
                    // filled. Otherwise the except controls keep their current state.
                    if (dialog.ExceptFlag) {
                        RDC.ExceptFlag.Checked = true;
                        RDC.ExceptSend.Text = dialog.ExceptMsg;
                        RDC.ExceptWait.Text = dialog.ExceptRead;
                    }
                    // The new record is stored under the current type text, replacing an existing
                    // entry or adding a new one, so later DataLoad calls read it.
                    if (MDB.RDB.Keys.Any(c => c == RDC.TypeCombo.Text)) {
                        MDB.RDB[RDC.TypeCombo.Text] = RDC.DB;
                    } else {
                        MDB.RDB.Add(RDC.TypeCombo.Text, RDC.DB);
                    }
                    CEM.Msg(CEM.UpdateWithWizard);
                }
            }
        }
        public void OpenRemoteParam() {
            // The tab is added only once and its name registered once in CanDeleteTab, so repeated
            // calls just select the existing tab.
            if (!DC.tabControl.TabPages.Contains(RDC.RemoteParamTab)) {
                DC.tabControl.TabPages.Add(RDC.RemoteParamTab);
                if (!DC.tabControl.CanDeleteTab.Contains(RDC.RemoteParamTab.Name)) {
                    DC.tabControl.CanDeleteTab.Add(RDC.RemoteParamTab.Name);
                }
            }
            DC.tabControl.SelectedTab = RDC.RemoteParamTab;
        }
        private void ChkUseConsole_CheckedChanged(object sender, EventArgs e) {
            if (SVM.StopEvent) {
                return;
            }
            // canScroll is true here, so a user toggle of the console box may scroll the tab down
            // to the newly shown groups.
            ActionChangeCheck(true);
        }
        private void CheckBastionServer_CheckedChanged(object sender, EventArgs e) {
            // Runs even during loading, so setting CheckBastionServer.Checked in DataLoad also
            // brings the enabled state of the bastion fields into line. Only a real change of
            // Checked raises the event.
            if (RDC.CheckBastionServer.Checked) {
                RDC.BastionString.Enabled = true;
                RDC.BastionHost.Enabled = true;
            } else {
                RDC.BastionString.Enabled = false;
                RDC.BastionHost.Enabled = false;
            }
        }

        private void AdjustPanel(object sender, DataGridViewRowsRemovedEventArgs e) {
            if (SVM.StopEvent) {
                return;
            }
            this.AdjustPanel();
        }
        private void AdjustPanel(object sender, DataGridViewRowsAddedEventArgs e) {
            if (SVM.StopEvent) {
                return;
            }
            this.AdjustPanel();
        }
        private void CheckUseInfoInHost_CheckedChanged(object sender, EventArgs e) {
            // When host information is used, the login ID and both password boxes are disabled.
            // Their texts are still saved by DataSave.
            if (RDC.CheckUseInfoInHost.Checked) {
                RDC.LoginBOX.Enabled = false;
                RDC.LoginPass.Enabled = false;
                RDC.EnablePass.Enabled = false;
            } else {
                RDC.LoginBOX.Enabled = true;
                RDC.LoginPass.Enabled = true;
                RDC.EnablePass.Enabled = true;
            }
        }

        /// <summary>
        /// Shows or hides the console groups, then re-snapshots the panel, because its children may
        /// have changed, and lays it out again.
        /// </summary>
        private void ActionChangeCheck(bool canScroll) {
            if (RDC.ChkUseConsole.Checked) {
                this.ShowConsole(canScroll);
            } else {
                this.HideConsole();
            }
            this.GetControlsInPanels();
            this.AdjustPanel();
        }
        private void DataLoad() {
            //ダイアログ値取得
            if (MDB.RDB.Keys.Any(c => c == RDC.TypeCombo.Text)) {
                RDC.DB = MDB.RDB[RDC.TypeCombo.Text];
            } else {
                RDC.DB = new DBremote();
                MDB.RDB.Add(RDC.TypeCombo.Text, RDC.DB);
            }
            //詳細設定値取得
            if (RDC.DB.TypeDL.Null()) {
                RDC.DB.TypeDL.Add(new ItemsTypeDL());
            }
            RDC.LoginBOX.Text = RDC.DB.TypeDL[0].ID;
            RDC.LoginPass.Text = COM.GetDecryptText(RDC.DB.TypeDL[0].LoginPass, cfg.data.key);
            RDC.EnablePass.Text = COM.GetDecryptText(RDC.DB.TypeDL[0].EnablePass, cfg.data.key);
            RDC.cmdText.Text = RDC.DB.TypeDL[0].Command;
            // Setting this while SVM.StopEvent is raised does not run the console handler, so the
            // console layout is applied explicitly by ActionChangeCheck(false) below.
            RDC.ChkUseConsole.Checked = RDC.DB.TypeDL[0].UseSerial;
            RDC.ComboBaudrate.Text = RDC.DB.TypeDL[0].BaudRateStr;
            RDC.TextLogoutJudge.Text = RDC.DB.TypeDL[0].JudgeLogout;
            RDC.CheckUseInfoInHost.Checked = RDC.DB.TypeDL[0].UseInfoInHost;
            RDC.CheckBastionServer.Checked = RDC.DB.TypeDL[0].UseBastion;
            RDC.BastionHost.Items.Clear();
            // Offers every host not filtered as FF.Nodisplay as "HostName:FreeName". For example,
            // host R1 with FreeName core appears as "R1:core" and is stored as "R1".
            RDC.BastionHost.Items.AddRange(MDB.DB.HostDL.Where(c => c.Filter != FF.Nodisplay).Select(c => c.HostName + ":" + c.FreeName).ToArray());
            var stBastionHost = this.SetBastionHostName(RDC.DB.TypeDL[0].BastionHost);
            if (stBastionHost.NotNull()) {
                // The saved bastion host is selected only if it is still in the list. Otherwise
                // the combo text is left unchanged.
                if (RDC.BastionHost.Items.Contains(stBastionHost)) {
                    RDC.BastionHost.Text = stBastionHost;
                }
            }
            RDC.BastionString.Text = RDC.DB.TypeDL[0].BastionStringForLogin;
            // This layout pass runs before the grids are re-bound below. The later snapshot and
            // AdjustPanel call then account for the new row counts.
            this.ActionChangeCheck(false);
            RDC.cmdText.CheckText();

            if (RDC.DB.TypeDL[0].ConnectType == (int)RM.SSH2) {
                RDC.sshRadio.Checked = true;
            } else {
                RDC.TelnetRadio.Checked = true;
            }
            RDC.TCPPort.Text = RDC.DB.TypeDL[0].TCPPort.ToString();
            RDC.TerminalText.Text = RDC.DB.TypeDL[0].TerminalStop;
            if (RDC.DB.ExitDL.Null()) {
                RDC.DB.ExitDL.Add(new ItemsExitDL());
            }
            RDC.ExitSend.Text = RDC.DB.ExitDL[0].ExitSend;
            // Mirrors ChangeExceptFlag, so the except controls are visible exactly when the stored
            // Flag is 1.
            if (RDC.DB.ExitDL[0].Flag == 1) {
                RDC.ExceptFlag.Checked = true;
                RDC.ExceptSend.Visible = true;
                RDC.ExceptWait.Visible = true;
                RDC.Exceptlabel1.Visible = true;
                RDC.Exceptlabel2.Visible = true;
            } else {
                RDC.ExceptFlag.Checked = false;
                RDC.ExceptSend.Visible = false;
                RDC.ExceptWait.Visible = false;
                RDC.Exceptlabel1.Visible = false;
                RDC.Exceptlabel2.Visible = false;
            }
            RDC.ExceptSend.Text = RDC.DB.ExitDL[0].ExceptSend;
            RDC.ExceptWait.Text = RDC.DB.ExitDL[0].ExceptWait;

            // The grids fill first. One snapshot and one layout pass follow.
            RDC.LoginDGV.Initialize(RDC.DB.LoginDL);
            RDC.ConfDGV.Initialize(RDC.DB.ConfDL);
            RDC.WriteDGV.Initialize(RDC.DB.WriteDL);
            RDC.ConsoleLoginDGV.Initialize(RDC.DB.ConsoleLoginDL);
            this.GetControlsInPanels();
            this.AdjustPanel();
            this.AdjustGroupBox();
        }
        private void GetTypeList() {
            // Merges login types named on host rows, skipping those whose LoginType is Null(),
            // with the names returned by COM.GetXmlList for cfg.LoginDir. Duplicates are removed.
            this.loginTypeList = MDB.DB.HostDL.Where(c => !c.LoginType.Null()).Select(c => c.LoginType).ToList();
            var list = COM.GetXmlList(cfg.LoginDir);
            if (!list.isNull()) {
                this.loginTypeList.AddRange(list);
            }
            this.loginTypeList = this.loginTypeList.Distinct().ToList();
        }
        private void HideConsole() {
            // The Contains check makes this safe to repeat. The panel shrinks to end just below
            // the console checkbox.
            if (RDC.panel.Controls.Contains(RDC.GroupConsole)) {
                RDC.panel.Controls.Remove(RDC.GroupConsole);
                RDC.panel.Controls.Remove(RDC.GroupConsoleSetting);
                RDC.panel.Height = RDC.ChkUseConsole.Bottom + RDC.panel.Margin.Bottom * 2;
            }
        }
        private void ShowConsole(bool canScroll = true) {
            // The groups are added only if absent. They are stacked under the checkbox with a gap
            // of twice the bottom margin, widened to the panel's width less twice its left margin,
            // and the panel grows to hold them.
            if (!RDC.panel.Controls.Contains(RDC.GroupConsole)) {
                RDC.panel.Controls.Add(RDC.GroupConsole);
                RDC.panel.Controls.Add(RDC.GroupConsoleSetting);
                RDC.GroupConsole.Top = RDC.ChkUseConsole.Bottom + RDC.ChkUseConsole.Margin.Bottom * 2;
                RDC.GroupConsoleSetting.Top = RDC.GroupConsole.Bottom + RDC.GroupConsole.Margin.Bottom * 2;
                RDC.panel.Height = RDC.GroupConsoleSetting.Bottom + RDC.panel.Margin.Bottom * 2;
                RDC.GroupConsoleSetting.Width = RDC.panel.Width - RDC.panel.Margin.Left * 2;
                RDC.GroupConsole.Width = RDC.panel.Width - RDC.panel.Margin.Left * 2;
                //コンソール
                DC.tabControl.SelectedTab.AutoScrollPosition = new System.Drawing.Point(
                        DC.tabControl.SelectedTab.AutoScrollPosition.X,
                        DC.tabControl.SelectedTab.Height + DC.tabControl.SelectedTab.VerticalScroll.Value
                        );
            }
        }
        private string GetBastionHostName() {
            if (RDC.BastionHost.Text.Null()) {
                return "";
            }
            // Matches the exact "HostName:FreeName" text, and the first matching host wins. An
            // empty selection or no match yields "".
            var host = MDB.DB.HostDL.FirstOrDefault(c => (c.HostName + ":" + c.FreeName == RDC.BastionHost.Text));
            if (host == null) {
                return "";
            }
            return host.HostName;
        }
        private string SetBastionHostName(string str) {
            if (str.Null()) {
                return "";
            }
            // Reverse of GetBastionHostName. With duplicate host names the first host's FreeName
            // is used, and an empty or unknown name yields "".
            var host = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == str);
            if (host == null) {
                return "";
            }
            return host.HostName + ":" + host.FreeName;
        }
        private void GetControlsInPanels() {
            this.controlsInPanel.Clear();
            foreach (Control c in RDC.panel.Controls) {
                this.controlsInPanel.Add(c);
            }
            // Orders by Top so restacking keeps the on-screen order. List.Sort is not stable, so
            // controls sharing a Top may swap.
            this.controlsInPanel.Sort((a, b) => a.Top - b.Top);
        }
        private void AdjustPanel() {
            var airDensityisChanged = false;
            // Each grid is sized to its PreferredSize height and its group box follows. In the
            // login group, GrpBastion moves under the grid and GrpLogin ends below GrpBastion.
            if (RDC.LoginDGV.Height != RDC.LoginDGV.PreferredSize.Height) {
                RDC.LoginDGV.Height = RDC.LoginDGV.PreferredSize.Height;
                RDC.GrpBastion.Top = RDC.LoginDGV.Bottom + RDC.LoginDGV.Margin.Bottom * 2;
                RDC.GrpLogin.Height = RDC.GrpBastion.Bottom + RDC.GrpBastion.Margin.Bottom * 2;
                airDensityisChanged = true;
            }
            if (RDC.ConfDGV.Height != RDC.ConfDGV.PreferredSize.Height) {
                RDC.ConfDGV.Height = RDC.ConfDGV.PreferredSize.Height;
                RDC.GrpConfig.Height = RDC.ConfDGV.Bottom + RDC.ConfDGV.Margin.Bottom * 2;
                airDensityisChanged = true;
            }
            if (RDC.WriteDGV.Height != RDC.WriteDGV.PreferredSize.Height) {
                RDC.WriteDGV.Height = RDC.WriteDGV.PreferredSize.Height;
                RDC.GrpWrite.Height = RDC.WriteDGV.Bottom + RDC.WriteDGV.Margin.Bottom * 2;
                airDensityisChanged = true;
            }
            // The console grid is resized only while the console section is shown, because its
            // group is otherwise not in the panel.
            if (RDC.ChkUseConsole.Checked) {
                if (RDC.ConsoleLoginDGV.Height != RDC.ConsoleLoginDGV.PreferredSize.Height) {
                    RDC.ConsoleLoginDGV.Height = RDC.ConsoleLoginDGV.PreferredSize.Height;
                    RDC.GroupConsole.Height = RDC.ConsoleLoginDGV.Bottom + RDC.ConsoleLoginDGV.Margin.Bottom * 2;
                    airDensityisChanged = true;
                }
            }
            // Restacks only when some grid height changed. Controls are laid out from Top 3 with a
            // gap of twice each control's bottom margin: a 100-pixel control with margin 3 spans 3
            // to 103, and the next control starts at 109.
            if (airDensityisChanged) {
                var nextTop = 3;
                foreach (Control c in this.controlsInPanel) {
                    if (c is GroupBox) {
                        ((GroupBox)c).Adjust();
                    }
                    c.Top = nextTop;
                    nextTop = c.Bottom + c.Margin.Bottom * 2;
                }
                // The panel ends twice its bottom margin below the last control's gap, so the
                // stack fits without clipping.
                RDC.panel.Height = nextTop + RDC.panel.Margin.Bottom * 2;
            }
        }
        private void AdjustGroupBox() {
            // Applies Adjust to every group box in the current snapshot, including when
            // AdjustPanel found no height change and skipped its own Adjust calls.
            var ls = this.controlsInPanel.Where(c => c is GroupBox);
            foreach (GroupBox g in ls) {
                g.Adjust();
            }

        }
    }
}
