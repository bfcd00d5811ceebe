using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using Xunit;
using static NetworkDesignAutomation.Tests.TestApp;

namespace NetworkDesignAutomation.Tests
{
    /// <summary>Faults found by use.</summary>
    public class FaultTests : IDisposable
    {
        /// <summary>Later tests start without this class's plans.</summary>
        public void Dispose()
        {
            ForgetPlan();
        }

        static void Pump(int ms)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; System.Threading.Thread.Sleep(5)) Application.DoEvents();
        }
        static void Mouse(Control c, string ev, Point p)
        {
            Call(c, "On" + ev, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            Pump(80);
        }
        static Point At(DtMainUI dc, BsItemsObject h) => new Point((int)h.Left + 10 - dc.HscrollMain.Value, (int)h.Top + 10 - dc.VscrollMain.Value);

        static List<ItemsHostDL> Hosts(FmMainUI form, params string[] names)
        {
            Pump(600); // the canvas ignores the mouse until the tab change settles
            var hosts = names.Select((n, i) => new ItemsHostDL { HostName = n, ObjType = "L3SW", X = 1 + 2 * i, Y = 1, IsVisible = true }).ToList();
            hosts.ForEach(MDB.DB.HostDL.Add);
            Call(Get(form, "FC"), "DrawCanvas", false, 0);
            return hosts;
        }
        /// <summary>Picks a cable type in the palette (the first by default), then clicks an empty spot, host a and host b.</summary>
        static void Cable(FmMainUI form, ItemsHostDL a, ItemsHostDL b, int type = 0)
        {
            var dc = Get<DtMainUI>(form, "DC");
            var line = new Point(dc.MenuLines[type].Left + 5, dc.MenuLines[type].Top + 5);
            Mouse(dc.PictMenu, "MouseMove", line);
            Mouse(dc.PictMenu, "MouseClick", line);
            foreach (var p in new[] { new Point(3, 3), At(dc, a), At(dc, b) })
                foreach (var ev in new[] { "MouseMove", "MouseDown", "MouseUp" }) Mouse(dc.PictMain, ev, p);
        }

        [Fact]
        public void NoToALockedPlanClosesQuietly()
        {
            TestApp.Open().Dispose(); // the program set up as at start
            var plan = Path.Combine(TestApp.TempDir(), "plan.ndb");
            File.WriteAllText(plan, "");
            File.WriteAllText(plan.Replace("plan.ndb", "~plan.ndb_1"), "");
            GLN.DefinedFile = plan;
            // the question is answered No on the real message box, as a user would
            MDB.testFlag = false;
            OnDialog(f => f.GetType().Name == "MessageBoxForm", f => f.Controls.OfType<Button>().First(b => b.Text == "No").PerformClick());
            var form = new FmMainUI();
            try { form.Show(); Application.DoEvents(); }
            finally { MDB.testFlag = true; }
            Assert.True(form.IsDisposed);
            Assert.False(WIN.CanCloseWithError);
        }

        [Fact]
        public void ThreeCablesGiveAHostThreePorts()
        {
            using (var form = TestApp.Open())
            {
                var hosts = Hosts(form, "A", "B", "C", "D");
                // UTP, SMF, UTP: the third takes the next name free of both
                var utp = cfg.data.DB.CableDL.ToList().FindIndex(c => c.Category1 == "UTP");
                var smf = cfg.data.DB.CableDL.ToList().FindIndex(c => c.Category1 == "SMF");
                Cable(form, hosts[0], hosts[1], utp);
                Cable(form, hosts[0], hosts[2], smf);
                Cable(form, hosts[0], hosts[3], utp);
                Assert.Equal(3, MDB.DB.PortDL.Count(c => c.SrcHostName == "A"));
                Assert.Equal(new[] { "0/1", "0/2", "0/3" }, hosts[0].NotNullPorts.Select(c => c.PortName).OrderBy(c => c).ToArray());
            }
        }

        [Fact]
        public void CableEditorTakesATaggedVlanList()
        {
            using (var form = TestApp.Open())
            {
                var hosts = Hosts(form, "A", "B");
                Cable(form, hosts[0], hosts[1]);
                var dc = Get<DtMainUI>(form, "DC");
                var cable = MDB.DB.PortDL[0];
                var p = new Point((int)cable.CenterX - dc.HscrollMain.Value, (int)cable.CenterY - dc.VscrollMain.Value);
                Mouse(dc.PictMain, "MouseMove", p);
                Call(dc.PictMain, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0));
                var g = Get<DataGridView>(Assert.IsType<FmLineEdit>(dc.FmObjectEditBox), "LineEditDGV");
                // the editor's messages are counted on the real boxes (Mono commits the typed text either way)
                int shown = 0;
                var t = new Timer { Interval = 100 };
                t.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => { shown++; f.Close(); });
                t.Start();
                MDB.testFlag = false;
                try
                {
                    // row 10 is the tagged VLANs: a list, then one VLAN, then the cell entered and left unchanged
                    foreach (var text in new[] { "20,30", "20", null })
                    {
                        g.CurrentCell = g[1, 10];
                        g.BeginEdit(false);
                        if (text != null) g.EditingControl.Text = text;
                        g.CurrentCell = g[1, 12];
                    }
                }
                finally { MDB.testFlag = true; t.Dispose(); }
                Assert.Equal((0, "20"), (shown, cable.TVlan));
                dc.FmObjectEditBox.Close();
            }
        }

        [Fact]
        public void SegmentEditMovesTheAddressesToTheNewNetwork()
        {
            using (var form = TestApp.Open())
            {
                var hosts = Hosts(form, "A", "B");
                Cable(form, hosts[0], hosts[1]);
                // the first visit of the logical tab copies the hosts onto one segment (answered Yes)
                Get<TabControl>(form, "tabControl").SelectedTab = Get<TabPage>(form, "LogTab");
                Pump(700);
                var dc = Get<DtMainUI>(form, "DC");
                var seg = MDB.DB.SegDL.Single(c => c.IsUsed);
                void Edit(int row, string text)
                {
                    Mouse(dc.PictMain, "MouseMove", At(dc, seg));
                    Call(dc.PictMain, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, At(dc, seg).X, At(dc, seg).Y, 0));
                    var g = Get<DataGridView>(Assert.IsType<FmSegmentEdit>(dc.FmObjectEditBox), "SegmentDGV");
                    g.CurrentCell = g[1, row];
                    g.BeginEdit(false);
                    g.EditingControl.Text = text;
                    g.CurrentCell = g[1, 3];
                    dc.FmObjectEditBox.Close();
                }
                string[] Addresses(Func<ItemsIPDL, string> address) => MDB.DB.IPDL.Where(c => c.SegmentID == seg.ID).Select(address).OrderBy(a => a).ToArray();
                // the IPv6 network row: each host keeps its IPv4 address
                var v4 = Addresses(c => c.IPAddress);
                Edit(2, "2001:db8:20::/64");
                Assert.Equal(v4, Addresses(c => c.IPAddress));
                Assert.All(Addresses(c => c.v6IPAddress), a => Assert.StartsWith("2001:db8:20:", a));
                // the network row: each host keeps its IPv6 address
                var v6 = Addresses(c => c.v6IPAddress);
                Edit(0, "10.20.30.0/24");
                Assert.Equal("10.20.30.0/24", seg.SegText);
                Assert.Equal(2, MDB.DB.IPDL.Count(c => c.SegmentID == seg.ID && c.IPAddress.StartsWith("10.20.30.")));
                Assert.Equal(v6, Addresses(c => c.v6IPAddress));
            }
        }

        [Fact]
        public void SaveOnTheLoginTabKeepsItsTextFields()
        {
            var plan = Path.Combine(TestApp.TempDir(), "plan.ndb");
            using (var form = TestApp.Open())
            {
                MDB.DB.HostDL.Add(new ItemsHostDL { HostName = "A", LoginType = "T1" });
                Get<ToolStripItem>(form, "LoginParamItem").PerformClick();
                Get<DtMainUIRemote>(form, "RDC").TextLogoutJudge.Text = "Logged out";
                // File > Save: the plan has no file yet, so Mono's save dialog asks for one
                OnDialog(f => f.GetType().Name == "DialogForm", f =>
                {
                    var all = f.Controls.Cast<Control>().ToList();
                    all.Last(c => c.GetType() == typeof(ComboBox)).Text = plan;
                    all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                });
                Get<ToolStripItem>(form, "OverWriteItem").PerformClick();
                // the plan read back from the file (the login files in it are encrypted)
                MDB.RDB.Clear();
                Call(Get(form, "FF"), "ActionOpenFileWithFileName", plan);
                Assert.Equal("Logged out", MDB.RDB["T1"].TypeDL[0].JudgeLogout);
            }
        }
    }
}
