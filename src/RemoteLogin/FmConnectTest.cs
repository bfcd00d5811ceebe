/*
 * Lets the user pick one host of a given login type and run connection tests against it, with
 * output going to a read-only console box through the log object. On load, the host list is filled
 * and the form closes if there is nothing to test; otherwise each test button is enabled or
 * disabled according to what data exists. Each click sets its label to testing, runs ExecuteTest
 * with a code from 0 to 3, shows the result message, and then marks that button as failed or
 * succeeded.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CommonClass;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.RemoteLogin
{
  public partial class FmConnectTest : Form
  {
    DBremote db = null;
    string   typeName;
    CSLogMulti log = null;
    /// <summary>
    /// AutoScaleMode is set after InitializeComponent, so DPI scaling replaces the Font mode that
    /// the designer applies.
    /// </summary>
    public FmConnectTest() : base() { InitializeComponent(); this.AutoScaleMode = AutoScaleMode.Dpi; }
    /// <summary>
    /// Handlers are attached only here; a form built with the parameterless constructor alone has
    /// no Load or click behaviour.
    /// </summary>
    public FmConnectTest(DBremote db, string typeName) : this()
    {
      this.db = db; this.typeName = typeName;
      this.Load += FmConnectTest_Load;

      this.BtnLogin.Click   += BtnLogin_Click;
      this.BtnConfig.Click  += BtnConfig_Click;
      this.BtnSave.Click    += BtnSave_Click;
      this.BtnSerial.Click  += BtnSerial_Click;
      log = new CSLogMulti(null, RichConsole);
    }

    private void FmConnectTest_Load(object sender, EventArgs e)
    {
      // Items read HostName:FreeName (for example "sw1:core"), and ExecuteTest finds the host by
      // the same concatenation, so the two formats must stay identical.
      ComboHost.Items.Clear(); ComboHost.Items.AddRange(UI.MDB.DB.HostDL.Where(c => c.LoginType == typeName && CommonClass.ExtensionsString.NotNull(c.MgmtIP)).Select(c => c.HostName + ":" + c.FreeName).ToArray());
      // Returning right after Close matters: with an empty list, setting SelectedIndex to 0 would
      // throw.
      if (CommonClass.ExILst.Null(ComboHost.Items) || Extensions.ExtensionsList.Null(this.db.TypeDL))
      {
        Common.CEM.Msg(Common.CEM.NoValidData, "", true);
        this.Close(); return;
      }
      ComboHost.SelectedIndex = 0;//最初のデバイスを選択

      // A test button is enabled only when its list holds at least one entry that is not vacant.
      if (db.ConfDL.Where(c => !c.IsVacant).Count() == 0) { DisableBtn(BtnConfig, LabelConfig); } 
      else { EnableBtn(BtnConfig, LabelConfig); }
      if (db.WriteDL.Where(c => !c.IsVacant).Count() == 0) { DisableBtn(BtnSave, LabelSave); } 
      else { EnableBtn(BtnSave, LabelSave); }

      void EnableBtn(Button button, Label label)
      {
        button.Enabled = true; button.BackColor = Color.LightGreen;
        label.Text = Properties.Resources.Label_Unexecuted; return;
      }
      void DisableBtn(Button button, Label label)
      {
        button.Enabled = false; button.BackColor = SystemColors.Control;
        label.Text = Properties.Resources.Label_NotImple; return;
      }
      // Only the first TypeDL row decides the serial test; the check above ensures that row
      // exists. The login test is always enabled.
      if (db.TypeDL[0].UseSerial) { EnableBtn(BtnSerial, LabelSerial); }
      else { DisableBtn(BtnSerial, LabelSerial); }
      EnableBtn(BtnLogin, LabelLogin);
    }

    private void BtnSerial_Click(object sender, EventArgs e)
    {
      LabelSerial.Text = Properties.Resources.Label_Testing;
      // If the serial dialog ends with CanExecuted false, the test is marked failed without
      // connecting.
      using (var serial = new FmSerialConnect(Properties.Resources.Str_DescriptionSerialTest))
      {
        serial.ShowDialog();
        if (!serial.CanExecuted) { FaileAction(this.BtnSerial, LabelSerial); return; }
      }
      int ret = ExecuteTest(3);
      // Any positive return is an error code, shown together with the host text; zero or less
      // counts as success.
      if (ret > 0) { Common.CEM.Msg(ret, this.ComboHost.Text, true); FaileAction(this.BtnSerial, LabelSerial); return; }
      Common.CEM.Msg(Common.CEM.NormalEnd, "", true);
      SuccessAction(this.BtnSerial, LabelSerial);
    }
    private void BtnSave_Click(object sender, EventArgs e)
    {
      LabelSave.Text = Properties.Resources.Label_Testing;
      int ret = ExecuteTest(2);
      if (ret > 0) { Common.CEM.Msg(ret, this.ComboHost.Text, true); FaileAction(this.BtnSave, LabelSave); return; }
      Common.CEM.Msg(Common.CEM.NormalEnd, "", true);
      SuccessAction(this.BtnSave, LabelSave);
    }

    private void BtnConfig_Click(object sender, EventArgs e)
    {
      LabelConfig.Text = Properties.Resources.Label_Testing;
      int ret = ExecuteTest(1);
      if (ret > 0) { Common.CEM.Msg(ret, this.ComboHost.Text, true); FaileAction(this.BtnConfig, LabelConfig); return; }
      Common.CEM.Msg(Common.CEM.NormalEnd, "", true);
      SuccessAction(this.BtnConfig, LabelConfig);
    }
    private void BtnLogin_Click(object sender, EventArgs e)
    {
      LabelLogin.Text = Properties.Resources.Label_Testing;
      int ret = ExecuteTest(0);
      if (ret > 0) { Common.CEM.Msg(ret, this.ComboHost.Text, true); FaileAction(this.BtnLogin, LabelLogin); return; }
      Common.CEM.Msg(Common.CEM.NormalEnd, "", true);
      SuccessAction(this.BtnLogin, LabelLogin);
    }

    /// <summary>
    /// Codes: 0 runs CollectInformation, 1 runs DeployConfig, 3 runs CollectInformation with
    /// useSave set for MakeData, and 2 or any other value runs WriteConfig.
    /// </summary>
    private int ExecuteTest(int execType)
    {
      int  ret = 0;
      RichConsole.Text = "";
      var selectItem = UI.MDB.DB.HostDL.FirstOrDefault(c => c.HostName + ":" + c.FreeName == ComboHost.Text);
      if(selectItem == null){ return Common.CEM.NoValidData; }//あり得ないがコーディング
      // This changes the shared host entry in UI.MDB.DB, not a copy made for the test.
      selectItem.Check = 1;//手動
      var hosts = new CustomControl.SortableBindingList<ItemsHostDL>();hosts.Add(selectItem);
      var csrLdataList = new CSRLdataList(hosts);
      bool useSave = execType == 3;
      ret = csrLdataList.MakeData("dummy", useSave);
      // A host that fails the host-table check gives no entry; its code is shown as the failure.
      if (ret > 0) { return ret; }
      // With Command cleared, only the login action chosen below runs on the device.
      csrLdataList.list.First().Command = "";//複数コマンド禁止、上書きする
      //1、ログイン
      var  login = new CSlogin(csrLdataList.list.First(), log, true);
      if (execType == 0) { ret = login.CollectInformation(); }
      else if(execType == 1) { ret = login.DeployConfig(); }
      else if(execType == 3) { ret = login.CollectInformation(); }
      else { ret = login.WriteConfig(); }

      return ret;
    }

    /// <summary>
    /// A failed button stays enabled so the test can be retried, whereas SuccessAction disables it,
    /// so each test can pass at most once while the form is open.
    /// </summary>
    private void FaileAction(Button button, Label label)
    {
      button.Enabled = true;  button.BackColor = Color.LightCyan;
      label.Text = Properties.Resources.Label_FailTest;
      label.ForeColor = Color.Red;
    }
    private void SuccessAction(Button button, Label label)
    {
      button.Enabled = false; button.BackColor = SystemColors.Control;
      label.Text = Properties.Resources.Label_SuccessTest;
      label.ForeColor = Color.Green;
    }
  }
}
