/*
 * Holds references to the controls of the remote-login screen as one object, so code can reach
 * them without the form itself. It groups the login, config, write and console-login grids, the
 * credential boxes, the SSH/Telnet choice, the expect send/wait fields, the console and baud-rate
 * settings and the bastion-server options. The class has no logic, and the controls are only
 * referenced here, not built.
 */
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.RemoteLogin;

namespace NetworkDesignAutomation.UI
{
    public class DtMainUIRemote
    {
        /// <summary>
        /// Like the other control properties, this is unset when the object is constructed and must
        /// be assigned before use.
        /// </summary>
        public SpLoginDGV LoginDGV { get; set; }
        public SpConfDGV ConfDGV { get; set; }
        public SpWriteDGV WriteDGV { get; set; }
        public SpConsoleLoginDGV ConsoleLoginDGV { get; set; }
        public ComboBox TypeCombo { get; set; }
        public TextBox LoginBOX { get; set; }
        public TextBox LoginPass { get; set; }
        public TextBox EnablePass { get; set; }
        public CcRichTextBox cmdText { get; set; }
        public RadioButton sshRadio { get; set; }
        public RadioButton TelnetRadio { get; set; }
        public TextBox TCPPort { get; set; }
        public TextBox TerminalText { get; set; }
        public CheckBox ExceptFlag { get; set; }
        public TextBox ExceptSend { get; set; }
        public TextBox ExceptWait { get; set; }
        public Label Exceptlabel1 { get; set; }
        public Label Exceptlabel2 { get; set; }
        public TextBox ExitSend { get; set; }
        public CcCheckBox ChkUseConsole { get; set; }
        public GroupBox GroupConsole { get; set; }  // コンソールタブ
        public GroupBox GroupConsoleSetting { get; set; }  // コンソールタブ
        public Panel panel { get; set; }
        public CcTabPage RemoteParamTab { get; set; }  // リモートログインタブを非表示にするため
        public ComboBox ComboBaudrate { get; set; }
        public TextBox TextLogoutJudge { get; set; }
        public CheckBox CheckUseInfoInHost { get; set; }
        public CheckBox CheckBastionServer { get; set; }  // 踏みに使用するサーバーのチェックボックス
        public ComboBox BastionHost { get; set; }
        public TextBox BastionString { get; set; }  // リモートログインの一部 接続サーバー名 SSH 機器接続待ち
        public GroupBox GrpLogin { get; set; }
        public GroupBox GrpBastion { get; set; }
        public GroupBox GrpConfig { get; set; }
        public GroupBox GrpWrite { get; set; }
        /// <summary>
        /// DB is the only member created with the object, so it can be used before any control has
        /// been assigned.
        /// </summary>
        public DBremote DB { get; set; } = new DBremote();
    }
}
