/*
 * Tests for the new-version check, Help -> Contents and Version, the IP calculator, the input box
 * and the pick list, each driving a form opened by TestApp. Modal dialogs block the clicking call,
 * so OnDialog arms a timer before the click, and the dialog's own message loop runs the tick that
 * fills it in and closes it. WaitFor pumps messages until a condition holds, for work that happens
 * in the background. Serve stands up a local HTTP page and repoints the version-check URL at it,
 * so the check never leaves the machine.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using Xunit;
using static NetworkDesignAutomation.Tests.TestApp;

namespace NetworkDesignAutomation.Tests
{
    /// <summary>New-version check, Help -> Contents / Version, the IP calculator, the input box and the pick list.</summary>
    public class HelpVersionDialogTests
    {
        /// <summary>
        /// Includes non-public members, so reflection reaches the private ListItems_DoubleClick and
        /// the protected OnCellDoubleClick.
        /// </summary>
        const BindingFlags BF = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void Tab(FmMainUI f, string tab)
        {
            Get<TabControl>(f, "tabControl").SelectedTab = Get<TabPage>(f, tab);
            // Lets the handlers of the tab change run before the caller reads that tab's grid.
            Application.DoEvents();
        }
        /// <summary>Runs act on the first visible form of type T from a timer (modal dialogs block the test).</summary>
        static void OnDialog<T>(Action<T> act) where T : Form
        {
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                var f = Application.OpenForms.OfType<T>().FirstOrDefault(c => c.Visible);
                if (f == null) return;
                // The timer is stopped before act runs, so a tick that arrives while act works (or
                // while a nested dialog pumps messages) cannot run act a second time.
                t.Stop(); t.Dispose(); act(f);
            };
            t.Start();
        }
        static void WaitFor(Func<bool> done)
        {
            // Gives up after 15 seconds even if done never turns true; the caller's next assertion
            // then reports the failure.
            for (var end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(50)) Application.DoEvents();
        }

        /// <summary>Serves page on a free 127.0.0.1 port and points GLN.VerCheckURL at it.</summary>
        static HttpListener Serve(string page)
        {
            // Port 0 asks the system for a free port; the listener is stopped straight after, only
            // to learn the number.
            var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/";
            l.Stop();
            var h = new HttpListener(); h.Prefixes.Add(url); h.Start();
            GLN.VerCheckURL = url + "ver.html";
            AsyncCallback serve = null;
            serve = ar =>
            {
                try
                {
                    // The next request is armed before this one is answered, so every request the
                    // check makes gets the page; any failure, such as the pending call ending when
                    // the listener is disposed, is swallowed.
                    var c = h.EndGetContext(ar); h.BeginGetContext(serve, null);
                    var b = Encoding.ASCII.GetBytes(page);
                    c.Response.OutputStream.Write(b, 0, b.Length); c.Response.Close();
                }
                catch (Exception) { }
            };
            h.BeginGetContext(serve, null);
            return h;
        }

        [Fact]
        public void NewVersionCheckShowsNewerAndReportsSameOrUnreachable()
        {
            using (Serve("<a href=\"NetEngineer_99.1.0.0_Inst.zip\">download</a>"))
            {
                // Turns on the check at start-up, which runs in the background and opens the
                // dialog itself, hence the polling below.
                cfg.data.CheckNewVer = true;
                // At start: the check runs in the background and shows the dialog with both versions.
                using (var form = TestApp.Open())
                {
                    WaitFor(() => Application.OpenForms.OfType<FormGetNewVersion>().Any());
                    var dlg = Application.OpenForms.OfType<FormGetNewVersion>().Single();
                    Assert.Contains("99.1.0.0", Get<Control>(dlg, "LabelNewVer").Text);
                    Assert.Contains(MDB.Version, Get<Control>(dlg, "LabelOldVer").Text);
                    dlg.Close();
                }
            }
            // A page naming only the running version yields the up-to-date result.
            using (Serve("NetEngineer_" + MDB.Version + "_I"))
                Assert.Equal(CEM.LattestVersion, new FormGetNewVersion().CheckNewVersionNow());
            // The listener above is disposed but GLN.VerCheckURL still points at its port, so
            // nothing answers and the check reports the web as unreachable.
            Assert.Equal(CEM.CannotAccessWeb, new FormGetNewVersion().CheckNewVersionNow());
            Assert.All(new[] { CEM.LattestVersion, CEM.CannotAccessWeb }, n => Assert.NotEmpty(CEM.Msg(n)));
        }

        [Fact]
        public void HelpContentsOpensTheHelpFileAtTheTabsPage()
        {
            var log = Path.Combine(TestApp.TempDir(), "hh.log");
            // The help launch is seen through the file named by HH_LOG: the test waits for it,
            // then checks the help file and the page it names.
            Environment.SetEnvironmentVariable("HH_LOG", log);
            using (var form = TestApp.Open())
            {
                // Selecting the settings first makes Help open at that page.
                Click(form, "PropertyItem");
                Click(form, "HelpItem");
                WaitFor(() => File.Exists(log));
                // In test mode the code opens its Help folder's copy (GLN.HelpF); the shell parse eats its backslash.
                Assert.Matches(@"^Help.?NetworkDesignAutomation\.chm\tmain/setting\.html$", File.ReadAllText(log).Trim());
            }
        }

        [Fact]
        public void VersionShowsProductAndVersion()
        {
            using (var form = TestApp.Open())
            {
                string product = null, version = null;
                // Armed before the click; the Version dialog is modal, so the click returns only
                // after BtnOK closes it, and both labels are read by then.
                OnDialog<FormVersion>(f => { product = Get<Label>(f, "LabelProduct").Text; version = Get<Label>(f, "LabelVersion").Text; Click(f, "BtnOK"); });
                Click(form, "VersionItem");
                Assert.Equal("NetworkDesignAutomation", product);
                Assert.Contains(MDB.Version, version);
            }
        }

        [Fact]
        public void IpCalculatorAddsSegmentsAndRejectsABadNetwork()
        {
            using (var form = TestApp.Open())
            {
                Click(form, "IPcalcItem");
                var calc = Get<IpCalc.FmIPcalc>(Get(form, "DC"), "CsIpCalc");
                Get<TextBox>(calc, "TextNetwork").Text = "10.1.0.0";
                Get<TextBox>(calc, "TextPrefix").Text = "16";
                Get<TextBox>(calc, "TextNewPrefix").Text = "18";
                Click(calc, "BtnCalc");
                Get<CheckBox>(calc, "CheckAll").Checked = true;
                Click(calc, "BtnAdd");
                Tab(form, "SegTab");
                var g = Get<DataGridView>(form, "SegDGV");
                var shown = g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["NetAddress"].Value + "/" + r.Cells["Len"].Value);
                // The new-row line has empty cells and reads as "/", so it is left out.
                Assert.Equal(new[] { "10.1.0.0/18", "10.1.64.0/18", "10.1.128.0/18", "10.1.192.0/18" }, shown.Where(s => s != "/").ToArray());
                // A wrong network: a message (silent in test mode), no exception, nothing listed.
                Get<TextBox>(calc, "TextNetwork").Text = "10.1.0.300";
                // 300 is outside an octet's 0-255 range.
                Click(calc, "BtnCalc");
                Assert.Empty(Get<CheckedListBox>(calc, "ListSeg").Items);
                Assert.False(Get<Button>(calc, "BtnAdd").Enabled);
                calc.Close();
            }
        }

        [Fact]
        public void InputBoxNamesANewDetailSheet()
        {
            using (var form = TestApp.Open())
            {
                Tab(form, "SIPhyTab");
                OnDialog<Common.InputBox.FormInputBox>(f => { Get<TextBox>(f, "TextInput").Text = "Floor-3"; Click(f, "BtnOK"); });
                // The add item on the sheet tabs opens the input box, which the timer above fills
                // with the sheet name and confirms.
                Click(Get(form, "tabControl"), "addToolItem");
                Assert.Contains(MDB.DB.SIDL, c => c.SmallItem == "Floor-3");
                Assert.Contains(Get<TabControl>(form, "tabControlSiPhy").TabPages.Cast<TabPage>(), t => t.Text == "Floor-3");
            }
        }

        [Fact]
        public void PickListSetsThePortsAccessVlan()
        {
            using (var form = TestApp.Open())
            {
                MDB.DB.VlanDL.Add(new ItemsVlan { VlanNo = "100", VlanName = "users" });
                var seg = new ItemsSegDL { SegCS = CCF.GetCSSeg("10.9.0.0/24"), Vlan = "100" };
                MDB.DB.SegDL.Add(seg);
                var host = new ItemsHostDL { HostName = "sw1", ObjType = "L3SW", X = 1, Y = 1 };
                MDB.DB.HostDL.Add(host);
                var peer = new ItemsHostDL { HostName = "sw2", ObjType = "L3SW", X = 2, Y = 1 };
                MDB.DB.HostDL.Add(peer);
                var port = new ItemsPorts { PortName = "Gi0/1", MyHostID = host.ID };
                var port2 = new ItemsPorts { PortName = "Gi0/2", MyHostID = peer.ID };
                host.Ports.Add(port);
                peer.Ports.Add(port2);
                // A cable from sw1's port to sw2's port, plus an address tying sw1 to the segment
                // on VLAN 100, is the data this test sets up for the pick list on sw1's port.
                MDB.DB.PortDL.Add(new ItemsPortDL { SrcPortID = port.ID, DstPortID = port2.ID });
                MDB.DB.IPDL.Add(new ItemsIPDL { HostName = "sw1", SegmentID = seg.ID });
                using (var edit = new FmObjectEdit(host, null, null))
                {
                    // Showing the editor creates its grids, which DoEvents then lets fill before
                    // PortDGV is read.
                    edit.Show(true);
                    Application.DoEvents();
                    var g = Get<DataGridView>(edit, "PortDGV");
                    string[] offered = null;
                    OnDialog<FormUserInput>(f =>
                    {
                        var list = Get<ListBox>(f, "ListItems");
                        offered = list.Items.Cast<string>().ToArray();
                        list.SelectedIndex = 0;
                        // Double-clicking the first entry is how the user picks it; the handler is
                        // private, so it is invoked by reflection.
                        f.GetType().GetMethod("ListItems_DoubleClick", BF).Invoke(f, new object[] { list, EventArgs.Empty });
                    });
                    // The protected double-click on the AVlan cell of the first port row opens the
                    // pick list modally; the timer armed just above chooses its entry.
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", BF).Invoke(g, new object[] { new DataGridViewCellEventArgs(g.Columns["AVlan"].Index, 0) });
                    Assert.Equal(new[] { "100:users" }, offered);
                    // The entry offered as "100:users" leaves only the VLAN number in the port's
                    // AVlan.
                    Assert.Equal("100", host.Ports[0].AVlan);
                }
            }
        }
    }
}
