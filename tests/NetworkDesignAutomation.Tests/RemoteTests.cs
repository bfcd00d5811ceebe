using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Device;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.RemoteLogin;
using NetworkDesignAutomation.UI;
using Xunit;
using static NetworkDesignAutomation.Tests.TestApp;

namespace NetworkDesignAutomation.Tests
{
    /// <summary>Device jobs (login types, connect test, collect, operation manual, device catalogue) against
    /// the fake devices of tests/devices.sh: SSH 127.0.0.1:2222, Telnet 127.0.0.1:2323, serial /dev/ttyUSB90.</summary>
    public class RemoteTests
    {
        /// <summary>
        /// Static is included with Instance so the field search in Answer finds the dialog object
        /// whichever kind of field holds it.
        /// </summary>
        const BindingFlags BF = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static void Click(object o, string name)
        {
            var c = Get(o, name);
            // Only a ToolStripItem or a Button is accepted; any other control found under that
            // name makes the cast throw.
            if (c is ToolStripItem i) i.PerformClick(); else ((Button)c).PerformClick();
        }

        /// <summary>Runs the action while a timer answers each dialog in turn (matched by type name); a dialog
        /// still open after 60 s is closed, so the test fails instead of hanging.</summary>
        static void WithDialogs(Action action, params (string form, Action<Form> act)[] steps)
        {
            // Only the head of the queue is looked for, so a dialog that shows up before its turn
            // waits until every earlier step has been served.
            var queue = new System.Collections.Generic.Queue<(string form, Action<Form> act)>(steps);
            var end = DateTime.Now.AddSeconds(60);
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while the action's
            // modal dialog runs its message loop.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Past the deadline every modal form is closed on each tick, which unblocks the
                // action; the unused steps then fail the assertion below.
                if (DateTime.Now > end) Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                if (queue.Count == 0) return;
                // Of the visible forms whose type name matches the head step, the last one in
                // Application.OpenForms is taken.
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == queue.Peek().form && f.Visible);
                // Run outside the tick, so the timer keeps serving a dialog the step itself opens.
                if (form != null) { var act = queue.Dequeue().act; form.BeginInvoke((Action)(() => act(form))); }
            };
            timer.Start();
            // The timer is disposed even when the action throws; a step whose dialog never
            // appeared stays queued and fails Assert.Empty.
            try { action(); } finally { timer.Dispose(); }
            Assert.Empty(queue);
        }

        /// <summary>Answers Mono's file or folder dialog with path.</summary>
        static (string, Action<Form>) Answer(string path) => ("DialogForm", f =>
        {
            // The dialog form keeps its CommonDialog in a field, found here by reflection; the
            // first such field is taken.
            var d = f.GetType().GetFields(BF).Select(x => x.GetValue(f)).OfType<CommonDialog>().First();
            // A folder dialog is answered by setting its path and the form's DialogResult, which
            // ends the modal loop.
            if (d is FolderBrowserDialog fb) { fb.SelectedPath = path; f.DialogResult = DialogResult.OK; return; }
            ((ComboBox)Get(d, "fileNameComboBox")).Text = path;
            Call(d, "OnClickOpenSaveButton", null, EventArgs.Empty);
        });

        /// <summary>
        /// Yields every descendant depth-first, so controls nested in panels inside a tab page are
        /// found too.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> AllControls(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));

        /// <summary>The main window on a new, empty plan.</summary>
        static FmMainUI Open()
        {
            // No previous plan is offered, so the window starts on a new plan with the default settings.
            CSappSetting.Read();
            // The empty path is saved before TestApp.Open so the window reads it on start; in the
            // other order an earlier plan could be reopened.
            CSappSetting.appdata.OldDataPath = "";
            CSappSetting.Save();
            var f = TestApp.Open();
            // Login types left by an earlier test are dropped, so each test defines the ones it
            // uses.
            MDB.RDB.Clear();
            // Hosts are added while the host grid is hidden (Mono's grid mixes up rows added under it).
            Get<TabControl>(f, "tabControl").SelectedTab = Get<TabPage>(f, "PhyTab");
            return f;
        }

        /// <summary>Adds a host row to the open plan.</summary>
        static ItemsHostDL Host(string name, string type, string device = null)
        {
            // Check = 1 ticks the host, so it is pre-selected where a host-select dialog is
            // answered with OK alone; Device stays null unless given.
            var h = new ItemsHostDL { HostName = name, MgmtIP = "127.0.0.1", LoginType = type, Device = device, Check = 1 };
            MDB.DB.HostDL.Add(h);
            return h;
        }

        /// <summary>Defines a login type on the main window's login-parameter tab as a user fills it in: the
        /// sample login/config/save rows, for SSH without the password row (sshd has asked for it already).</summary>
        static DtMainUIRemote DefineType(FmMainUI f, string type, bool telnet = false, string pass = "admin")
        {
            // RDC holds the login-parameter tab's controls and the DB record of the type shown;
            // LoginParamItem brings the tab up first.
            var rdc = Get<DtMainUIRemote>(f, "RDC");
            Click(f, "LoginParamItem");
            rdc.TypeCombo.Text = type;
            // After ChangeComboBox, rdc.DB is the record of the typed name (the first test checks
            // it is the same object as MDB.RDB for that name).
            Call(Get(f, "FR"), "ChangeComboBox");
            rdc.LoginBOX.Text = telnet ? "admin" : "ndadev"; rdc.LoginPass.Text = pass; rdc.EnablePass.Text = "enable";
            (telnet ? rdc.TelnetRadio : rdc.sshRadio).Checked = true;
            rdc.TCPPort.Text = telnet ? "2323" : "2222";
            rdc.TerminalText.Text = "terminal length 0";
            rdc.ExitSend.Text = "exit";
            rdc.cmdText.Text = "show version\nshow clock";
            // BtnHint fills each grid with its sample rows, which the lines below adjust.
            Click(rdc.LoginDGV, "BtnHint"); Click(rdc.ConfDGV, "BtnHint"); Click(rdc.WriteDGV, "BtnHint");
            if (telnet)
            {
                // Telnet and the serial console ask for the user name too; the console needs the logout text.
                rdc.ChkUseConsole.Checked = true;
                rdc.TextLogoutJudge.Text = "Logged out";
                Click(rdc.ConsoleLoginDGV, "BtnHint");
                // The Username: row goes first in both the console and the normal login sequences,
                // before the sample rows.
                rdc.DB.ConsoleLoginDL.Insert(0, new ItemsLoginComDL { WaitProm = "Username:", Type = COM.SendStrID });
                rdc.DB.LoginDL.Insert(0, new ItemsLoginComDL { WaitProm = "Username:", Type = COM.SendStrID });
            }
            else rdc.DB.LoginDL.RemoveAt(0);
            // DataSave stores the tab's values in the type's record, which the save, connect and
            // job code read.
            Call(Get(f, "FR"), "DataSave");
            return rdc;
        }

        /// <summary>Opens the connectivity test of the shown login type and presses the buttons; returns the
        /// console text and the label colours.</summary>
        static (string text, System.Drawing.Color[] colors) ConnectTest(FmMainUI f, params string[] buttons)
        {
            // Both stay null if the test dialog never opens; WithDialogs fails in that case.
            string text = null; System.Drawing.Color[] colors = null;
            (string, Action<Form>) test = ("FmConnectTest", t =>
            {
                var log = "";
                // The console text is read after each press and appended, so the log follows the
                // order of the buttons.
                foreach (var b in buttons) { Click(t, "Btn" + b); log += Get<RichTextBox>(t, "RichConsole").Text; }
                colors = buttons.Select(b => Get<Label>(t, "Label" + b).ForeColor).ToArray();
                text = log;
                // Closing the dialog ends its modal loop so the click on BtnConnectTest returns.
                t.Close();
            }), serial = ("FmSerialConnect", d =>
            {
                Get<ComboBox>(d, "ComboSerialPort").Text = "/dev/ttyUSB90";
                Click(d, "BtnOK");
            });
            // The serial dialog is queued second because it only opens while the test step presses
            // BtnSerial inside the first dialog.
            WithDialogs(() => Click(f, "BtnConnectTest"), buttons.Contains("Serial") ? new[] { test, serial } : new[] { test });
            return (text, colors);
        }

        [Fact]
        public void LoginTypeIsDefinedSavedAndFoundAgainAndWizardFillsOne()
        {
            // The plan goes to a fresh temp folder so the save and reopen round trip uses a file
            // no other test touches.
            var file = Path.Combine(TestApp.TempDir(), "plan.ndb");
            using (var f = Open())
            {
                Host("R1", "SSH-A");
                var rdc = DefineType(f, "SSH-A");
                WithDialogs(() => Call(Get(f, "FF"), "ActionSaveWithName"), Answer(file));
                // Clearing the login types proves that the values asserted below come back from
                // the saved file.
                MDB.RDB.Clear();
                Call(Get(f, "FF"), "ActionOpenFileWithFileName", file);
                Click(f, "LoginParamItem");
                Assert.Equal("SSH-A", rdc.TypeCombo.Text);
                Assert.Equal(new[] { "ndadev", "admin", "2222" }, new[] { rdc.LoginBOX.Text, rdc.LoginPass.Text, rdc.TCPPort.Text });
                // Vacant rows are skipped, so only the filled prompts are compared.
                Assert.Equal(new[] { ">", "Password:", "#" }, MDB.RDB["SSH-A"].LoginDL.Where(c => !c.IsVacant).Select(c => c.WaitProm));
                Assert.Equal("configure terminal", MDB.RDB["SSH-A"].ConfDL[0].SendProm);
                Assert.Equal("write memory", MDB.RDB["SSH-A"].WriteDL[0].SendProm);

                rdc.TypeCombo.Text = "TEL-A";
                // A new name switches the tab to an empty record, which the wizard then fills.
                Call(Get(f, "FR"), "ChangeComboBox");
                WithDialogs(() => Click(f, "WizardBtn"), ("FormWizard", w =>
                {
                    Get<RadioButton>(w, "RadioTelnet").Checked = true;
                    Get<TextBox>(w, "TextPort").Text = "2323";
                    Get<TextBox>(w, "TextID").Text = "admin";
                    Get<TextBox>(w, "TextConfPrompt").Text = "(conf)#";
                    Click(w, "BtnOK");
                }));
                Assert.Same(rdc.DB, MDB.RDB["TEL-A"]);
                Assert.True(rdc.TelnetRadio.Checked);
                // The wizard's Telnet login asks for the user name before the password, then the
                // enable sequence follows, giving five prompts.
                Assert.Equal(new[] { "Username:", "Password:", ">", "Password:", "#" }, rdc.DB.LoginDL.Where(c => !c.IsVacant).Select(c => c.WaitProm));
            }
        }

        [Fact]
        public void ConnectTestOverSshTelnetAndSerialAndWrongPassword()
        {
            using (var f = Open())
            {
                // Each connect test runs on the host whose login type is shown on the tab: R1 for
                // SSH-B, R2 for TEL-B.
                Host("R1", "SSH-B"); Host("R2", "TEL-B");
                var rdc = DefineType(f, "SSH-B");
                var (text, colors) = ConnectTest(f, "Login", "Config", "Save");
                Assert.All(colors, c => Assert.Equal(System.Drawing.Color.Green, c));
                Assert.Contains("R1(conf)#", text);
                Assert.Contains("Building configuration... [OK]", text);

                // Only the password box changes; the failing login that follows shows the test
                // works from what the tab shows.
                rdc.LoginPass.Text = "wrong";
                (text, colors) = ConnectTest(f, "Login");
                Assert.Equal(System.Drawing.Color.Red, colors[0]);
                Assert.Contains(CEM.Msg(CEM.FailToConnect, "R1(127.0.0.1)"), text);

                DefineType(f, "TEL-B", true);
                (text, colors) = ConnectTest(f, "Login", "Serial");
                Assert.All(colors, c => Assert.Equal(System.Drawing.Color.Green, c));
                // Splitting on the connection banner and subtracting one counts it: once for
                // Telnet and once for the serial console.
                Assert.Equal(2, text.Split(new[] { "Connection Host = R2(127.0.0.1)" }, StringSplitOptions.None).Length - 1);
                // The chosen serial port is kept in the settings.
                Assert.Equal("/dev/ttyUSB90", cfg.data.SerialPortName);
            }
        }

        [Fact]
        public void CollectWritesOneLogPerTickedHostTwoAtOnce()
        {
            var dir = TestApp.TempDir();
            using (var f = Open())
            {
                // R3 is unticked, so the multi-host collect below writes logs for R1 and R2 only.
                Host("R1", "SSH-C"); Host("R2", "SSH-C"); Host("R3", "SSH-C").Check = 0;
                DefineType(f, "SSH-C");
                cfg.data.MaxThread = 2;
                // The host dialog is accepted as ticked, then the folder dialog gets the output
                // directory.
                WithDialogs(() => Click(f, "CollectInfoItem"), ("FmHostSelect", d => Click(d, "BtnOK")), Answer(dir));
                var logs = Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(x => x).ToArray();
                // Each log name starts with the host name and an underscore; the first three
                // characters are compared.
                Assert.Equal(new[] { "R1_", "R2_" }, logs.Select(x => x.Substring(0, 3)));
                var log = File.ReadAllText(Path.Combine(dir, logs[0]));
                Assert.Contains("R1(127.0.0.1)", log);
                Assert.Contains("show version: done", log);
                Assert.Contains("show clock: done", log);

                // The host grid's "collect" on one row collects that host only.
                var dir2 = TestApp.TempDir();
                Get<TabControl>(f, "tabControl").SelectedTab = Get<TabPage>(f, "HostTab");
                var g = Get<UI.SpHostDGV>(f, "HostDGV");
                // The current cell is put on R3's host-name cell; the row is found by its value,
                // not its position.
                g.CurrentCell = g[g.GetIndex("HostName"), g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[g.GetIndex("HostName")].Value == "R3").Index];
                WithDialogs(() => Call(g, "CollectInformation", g, EventArgs.Empty), Answer(dir2));
                // R3 is collected here although it is unticked in the host list.
                Assert.Equal("R3_", Path.GetFileName(Directory.GetFiles(dir2).Single()).Substring(0, 3));
            }
        }
        [Fact]
        public void DeviceModelAppliesLoginTypeObjTypeAndPortsToItsHosts()
        {
            using (var f = Open())
            {
                var model = new ItemsDevice { DeviceName = "C9300" };
                model.Ports.Add(new ItemsPortInfo { PortName = "Gi1/0/1" });
                model.Ports.Add(new ItemsPortInfo { PortName = "Gi1/0/2" });
                MDB.DB.DeviceDL.Add(model);
                // R2 names another model, so the update must leave it alone.
                var r1 = Host("R1", "", "C9300"); var r2 = Host("R2", "", "OTHER");
                Click(f, "DeviceFormatItem");
                var grid = Get<SpDeviceDGV>(f, "DeviceDGV");
                // The first row of the device grid is the C9300 model just added.
                grid.CurrentCell = grid[grid.ILdeviceName, 0];
                Call(Get(f, "FD"), "ActionChangeDevice");
                var login = Get<ComboBox>(f, "ComboLoginType");
                login.Text = "SSH-E";
                // The Leave handler is called directly so the typed login type is taken in.
                Call(f, "ComboLoginType_Leave", login, EventArgs.Empty);
                var unit = Get<TextBox>(f, "TextUnitSize");
                unit.Text = "2";
                // One CancelEventArgs is reused; it is checked after the update and again after
                // the second validation.
                var check = new System.ComponentModel.CancelEventArgs();
                Call(f, "TextUnitSize_Validating", unit, check);
                Call(f, "TextUnitSize_Validated", unit, EventArgs.Empty);
                var obj = Get<ComboBox>(f, "ComboObjType");
                obj.SelectedItem = obj.Items.Cast<string>().First(x => x != "");
                Click(f, "BtnUpdate");
                Assert.False(check.Cancel);
                // The unit size typed as "2" is kept as "2.0".
                Assert.Equal(new[] { "SSH-E", obj.Text, "2.0" }, new[] { model.LoginType, model.ObjType, model.UnitSizeText });
                Assert.Equal(new[] { "SSH-E", obj.Text }, new[] { r1.LoginType, r1.ObjType });
                Assert.Equal(new[] { "Gi1/0/1", "Gi1/0/2" }, r1.NotNullPorts.Select(c => c.PortName));
                Assert.Equal("", r2.LoginType);

                // 43 units is refused: validation sets Cancel.
                unit.Text = "43";
                Call(f, "TextUnitSize_Validating", unit, check);
                Assert.True(check.Cancel);
            }
        }

        [Fact]
        public void ManualRefusesWithoutAValidHost()
        {
            using (var f = Open())
            {
                // No login type of that name is defined, so the host is not valid for a manual.
                Host("R1", "NO-SUCH-TYPE");
                Assert.Equal(CEM.CannotFindValidHostDL, Call(Get(f, "FM"), "ActionOpenManual"));
                // The refusal leaves the manual window uncreated.
                Assert.Null(Get<DtMainUI>(f, "DC").ADF);
                Assert.NotEmpty(CEM.Msg(CEM.CannotFindValidHostDL));
            }
        }
        [Fact]
        public void ManualPlanRunsItsStepsOnTheHostsAndIsSavedAndExported()
        {
            var logDir = TestApp.TempDir();
            using (var f = Open())
            {
                Host("R1", "SSH-F"); Host("R2", "TEL-F");
                DefineType(f, "SSH-F"); DefineType(f, "TEL-F", telnet: true);
                // Both hosts run at once, each with its own login type.
                cfg.data.MaxThread = 2;   // both hosts at once, each with its own login
                Click(f, "ManualItem");
                var ad = Get<DtMainUI>(f, "DC").ADF;
                // The first four vacant outline rows become the plan's steps.
                var outline = ADB.DB.OutlineDL.Where(c => c.IsVacant).Take(4).ToList();
                outline[0].OutLine = GLN.COLLECT; outline[1].OutLine = GLN.DEPLOY;
                outline[2].OutLine = GLN.COLLECT; outline[2].OpType = 1;   // a switch-back step
                outline[3].OutLine = GLN.CHECK;
                var og = Get<SpOutlineDGV>(ad, "OutLineDGV");
                // The check creates a manual list per outline row, keyed by the row's ID, as the
                // next line relies on.
                Call(og, "ActionCheckInputDataIndividual");
                var backup = ADB.DB.ManualDLs[outline[0].ID];
                // Host "ALL" runs the backup row on every host of the plan.
                backup[0].Host = "ALL"; backup[0].OutLine = GLN.COLLECT;
                ADB.DB.TitleDL[0].Date = DateTime.Today.ToShortDateString();
                // The log folder is asked for on the first start and reused by the later starts.
                WithDialogs(() => Click(ad, "BtnOperationStart"), Answer(logDir));
                // Each step writes into its own subfolder, named after the step's tab, so the
                // search goes into subfolders.
                var logs = Directory.GetFiles(logDir, "*", SearchOption.AllDirectories);
                Assert.NotEmpty(backup[0].EndTime);
                Assert.Contains("show version: done", File.ReadAllText(logs.Single(x => x.Contains("R1"))));
                Assert.Contains("Connection Host = R2(", File.ReadAllText(logs.Single(x => x.Contains("R2"))));
                Assert.DoesNotContain("Username:", File.ReadAllText(logs.Single(x => x.Contains("R1"))));   // R1 is the SSH one

                // Restore: the config typed into the row's config tab goes to the device in config mode.
                var restore = ADB.DB.ManualDLs[outline[1].ID];
                restore[0].Host = "R1"; restore[0].OutLine = GLN.DEPLOY;
                var tabs = Get<TabControl>(ad, "tabControl");
                // Ending the cell edit builds the row's config tab, which the tab control then
                // holds under the row's ConfigID.
                Call(tabs.TabPages[outline[1].ID].Controls.OfType<SpManualDGV>().First(), "ActionCellEndEdit");
                var rich = AllControls(tabs.TabPages[restore[0].ConfigID]).OfType<RichTextBox>().First();
                rich.Text = "interface Gi1/0/1\ndescription uplink\nend";
                // No dialog is expected; the call still closes any modal form left open after 60
                // seconds.
                WithDialogs(() => Click(ad, "BtnOperationStart"));
                var log2 = Directory.GetFiles(Path.Combine(logDir, tabs.TabPages[outline[1].ID].Text)).Single();
                Assert.Contains("R1(conf)#interface Gi1/0/1", File.ReadAllText(log2));

                // The switch-back step runs when chosen in FormSelectSwitchBack.
                var back = ADB.DB.ManualDLs[outline[2].ID];
                back[0].Host = "R1"; back[0].OutLine = GLN.COLLECT;
                // The switch-back dialog lists the back steps; choosing the first runs the step
                // set as switch-back above.
                WithDialogs(() => Click(ad, "BtnOperationBack"), ("FormSelectSwitchBack", d =>
                {
                    Get<ListBox>(d, "BackNoList").SelectedIndex = 0;
                    Click(d, "ExecuteBtn");
                }));
                Assert.NotEmpty(back[0].EndTime);
                Assert.Single(Directory.GetFiles(Path.Combine(logDir, tabs.TabPages[outline[2].ID].Text)));

                // Two Check rows (a log per command), a Save and a manual operation in one step.
                var check = ADB.DB.ManualDLs[outline[3].ID];
                // Rows 0, 1 and 3 run on R1 and row 2 on R2; the two Check rows each give a log
                // named after the row's Org.
                check[0].Host = check[1].Host = check[3].Host = "R1"; check[0].OutLine = check[1].OutLine = GLN.CHECK;
                check[0].Command = "show interfaces"; check[1].Command = "show ip route";
                check[2].Host = "R2"; check[2].OutLine = GLN.SAVE; check[3].OutLine = GLN.FREE;
                Call(tabs.TabPages[outline[3].ID].Controls.OfType<SpManualDGV>().First(), "ActionCellEndEdit");
                WithDialogs(() => Click(ad, "BtnOperationStart"));
                var dir4 = Path.Combine(logDir, tabs.TabPages[outline[3].ID].Text);
                Assert.Contains("show ip route: done", File.ReadAllText(Path.Combine(dir4, check[1].Org)));
                Assert.Contains("Building configuration... [OK]", File.ReadAllText(Directory.GetFiles(dir4).Single(x => x.Contains("R2"))));
                Assert.NotEmpty(check[3].EndTime);

                // Saved under a name, opened again from the open dialog, exported to Excel.
                WithDialogs(() => Click(ad, "SaveWithNameItem"), ("SCSaveFileDialog", d =>
                {
                    Get<TextBox>(d, "SaveFileText").Text = "plan1";
                    Click(d, "SaveBtn");
                }));
                WithDialogs(() => Click(ad, "OpenItem"), ("SPFormOpenDialog", d =>
                {
                    var list = Get<ListBox>(d, "OpenList");
                    // The saved plan is listed with the .data extension.
                    list.SelectedIndex = list.Items.IndexOf("plan1.data");
                    Click(d, "OpenBtn");
                }));
                Assert.Equal(new[] { GLN.COLLECT, GLN.DEPLOY, GLN.COLLECT, GLN.CHECK }, ADB.DB.OutlineDL.Where(c => !c.IsVacant).Select(c => c.OutLine));
                // The config text typed into the restore row's tab survives the save and reopen.
                Assert.Equal("interface Gi1/0/1\ndescription uplink\nend", ADB.DB.ConfShDL.Single(c => c.ID == restore[0].ConfigID).ConfText);
                var xlsx = Path.Combine(logDir, "manual.xlsx");
                WithDialogs(() => Click(ad, "ExportItem"), Answer(xlsx));
                // The workbook is opened with ClosedXML to find a sheet named after the deploy
                // step's tab.
                using (var book = new ClosedXML.Excel.XLWorkbook(xlsx))
                    Assert.Contains(book.Worksheets, w => w.Name == tabs.TabPages[outline[1].ID].Text);
                Click(ad, "CloseItem");
            }
        }
        [Fact]
        public void ManualsAreExportedToAnotherPlanAndImportedBack()
        {
            var planB = Path.Combine(TestApp.TempDir(), "B.ndb");
            using (var f = Open())
            {
                WithDialogs(() => Click(f, "SaveWithNameItem"), Answer(planB));
                Click(f, "MakeNewItem");   // plan B is closed (no lock file beside it)
                // A manual file "m1.data" with content "v1" is placed in the manual folder for the
                // export.
                Directory.CreateDirectory(cfg.manualDir);
                var m = Path.Combine(cfg.manualDir, "m1.data");
                File.WriteAllText(m, "v1");
                MDB.testFlag = false;   // the unattended switch would answer the file dialogs with a fixed name
                try
                {
                    // The first export finds no copy in plan B, so only the closing message box
                    // appears.
                    WithDialogs(() => Click(f, "ExportItem"), Answer(planB), ("MessageBoxForm", d => d.Close()));
                    File.WriteAllText(m, "v2");
                    // The local file now differs; Skip on the conflict dialog keeps plan B's "v1".
                    WithDialogs(() => Click(f, "ExportItem"), Answer(planB), ("FmCustomMsgBox", d => Click(d, "BtnSkip")), ("MessageBoxForm", d => d.Close()));
                    // The import meets the same conflict; Overwrite all replaces the local "v2"
                    // with B's "v1".
                    WithDialogs(() => Click(f, "ImportItem"), Answer(planB), ("FmCustomMsgBox", d => Click(d, "BtnOverwriteAll")), ("MessageBoxForm", d => d.Close()));
                }
                finally { MDB.testFlag = true; }
                Assert.Equal("v1", File.ReadAllText(m));   // exported, kept by Skip, brought back by Overwrite all
            }
        }
    }
}
