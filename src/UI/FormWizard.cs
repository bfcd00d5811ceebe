using System;
using System.Windows.Forms;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.RemoteLogin;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// Asks how a login type reaches a device and builds its command lists from the answers:
    /// LoginDL (network login), ConsoleLoginDL (serial login), ConfDL (into config mode) and
    /// WriteDL (save). The caller fills the fields first and, when NormalFlag is set, reads them
    /// back together with DB.
    /// </summary>
    public partial class FormWizard : Form
    {
        public string ID { get; set; } = "";
        public string Lpass { get; set; } = "";
        public string Epass { get; set; } = "";
        public string TermStop { get; set; } = "";
        public int Type { get; set; } = (int)FW.Ssh;
        public string Port { get; set; } = "";
        public string ExitMsg { get; set; } = "";
        public bool ExceptFlag { get; set; }
        public string ExceptMsg { get; set; } = "";
        public string ExceptRead { get; set; } = "";
        public string LoginType { get; set; } = "";

        /// <summary>True only when the wizard was finished with OK.</summary>
        public bool NormalFlag { get; private set; }

        /// <summary>The command lists built from the answers.</summary>
        public DBremote DB { get; private set; } = new DBremote();

        public FormWizard()
        {
            InitializeComponent();
        }

        private void FormWizard_Load(object sender, EventArgs e)
        {
            this.Text = "Login wizard: " + LoginType;
            TextID.Text = ID;
            TextLpass.Text = Lpass;
            TextEpass.Text = Epass;
            TextTermStop.Text = TermStop;
            if (Type == (int)FW.Telnet)
            {
                RadioTelnet.Checked = true;
            }
            else
            {
                RadioSsh.Checked = true;
            }
            TextPort.Text = Port;
            TextExit.Text = ExitMsg;
            CheckExcept.Checked = ExceptFlag;
            TextExceptMsg.Text = ExceptMsg;
            TextExceptRead.Text = ExceptRead;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            ID = TextID.Text;
            Lpass = TextLpass.Text;
            Epass = TextEpass.Text;
            TermStop = TextTermStop.Text;
            Type = RadioTelnet.Checked ? (int)FW.Telnet : (int)FW.Ssh;
            Port = TextPort.Text;
            ExitMsg = TextExit.Text;
            ExceptFlag = CheckExcept.Checked;
            ExceptMsg = TextExceptMsg.Text;
            ExceptRead = TextExceptRead.Text;

            DB = new DBremote();
            // SSH sends the ID and password while connecting, so its login starts at the device
            // prompt. Telnet and the serial console are asked for them as text.
            AddLogin(DB.LoginDL, RadioTelnet.Checked);
            AddLogin(DB.ConsoleLoginDL, true);
            if (TextConfCmd.Text.Length > 0)
            {
                DB.ConfDL.Add(new ItemsLoginComDL { Type = COM.SendStrFree, SendProm = TextConfCmd.Text });
                DB.ConfDL.Add(new ItemsLoginComDL { WaitProm = TextConfPrompt.Text });
            }
            if (TextSaveCmd.Text.Length > 0)
            {
                DB.WriteDL.Add(new ItemsLoginComDL { Type = COM.SendStrFree, SendProm = TextSaveCmd.Text });
                DB.WriteDL.Add(new ItemsLoginComDL { WaitProm = TextPrivPrompt.Text });
            }

            NormalFlag = true;
            Close();
        }

        /// <summary>
        /// Each row waits for its prompt and then sends its text; the last row only waits for the
        /// privileged prompt.
        /// </summary>
        private void AddLogin(SortableBindingList<ItemsLoginComDL> dl, bool withPassword)
        {
            if (withPassword)
            {
                if (TextUserPrompt.Text.Length > 0)
                {
                    dl.Add(new ItemsLoginComDL { WaitProm = TextUserPrompt.Text, Type = COM.SendStrID });
                }
                dl.Add(new ItemsLoginComDL { WaitProm = TextPassPrompt.Text, Type = COM.SendStrLoginPass });
            }
            if (TextEnableCmd.Text.Length > 0)
            {
                dl.Add(new ItemsLoginComDL { WaitProm = TextUserModePrompt.Text, Type = COM.SendStrFree, SendProm = TextEnableCmd.Text });
                dl.Add(new ItemsLoginComDL { WaitProm = TextEnablePassPrompt.Text, Type = COM.SendStrEnPass });
            }
            dl.Add(new ItemsLoginComDL { WaitProm = TextPrivPrompt.Text });
        }

        private void BtnCancel_Click(object sender, EventArgs e) => Close();
    }
}
