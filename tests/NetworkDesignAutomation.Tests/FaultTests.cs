using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.UI;
using Xunit;
using static NetworkDesignAutomation.Tests.TestApp;

namespace NetworkDesignAutomation.Tests
{
    /// <summary>Faults found by use (issue 19).</summary>
    public class FaultTests
    {
        /// <summary>Runs act on the first shown form that matches, from a timer (modal dialogs block the test).</summary>
        static void OnDialog(Func<Form, bool> match, Action<Form> act)
        {
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().FirstOrDefault(c => c.Visible && match(c));
                if (f == null) return;
                t.Stop(); t.Dispose(); act(f);
            };
            t.Start();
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

        [Fact]
        public void NoToALockedPlanClosesQuietly()
        {
            TestApp.Open().Dispose();
            var plan = Path.Combine(TestApp.TempDir(), "plan.ndb");
            File.WriteAllText(plan, "");
            File.WriteAllText(plan.Replace("plan.ndb", "~plan.ndb_1"), "");
            GLN.DefinedFile = plan;
            // the question is answered No on the real message box, as a user would
            MDB.testFlag = false;
            OnDialog(f => f.GetType().Name == "MessageBoxForm", f => f.Controls.OfType<Button>().First(b => b.Text == "No").PerformClick());
            var form = new FmMainUI();
            try { form.Show(); Application.DoEvents(); }
            finally { MDB.testFlag = true; GLN.DefinedFile = null; }
            Assert.True(form.IsDisposed);
            Assert.False(WIN.CanCloseWithError);
        }

        [Fact]
        public void ThreeCablesGiveAHostThreePorts()
        {
            using (var form = TestApp.Open())
            {
                Pump(600); // the canvas ignores the mouse until the tab change settles
                var dc = Get<DtMainUI>(form, "DC");
                var hosts = new[] { "A", "B", "C", "D" }.Select((n, i) => new ItemsHostDL { HostName = n, ObjType = "L3SW", X = 1 + 2 * i, Y = 1, IsVisible = true }).ToList();
                hosts.ForEach(MDB.DB.HostDL.Add);
                Call(Get(form, "FC"), "DrawCanvas", false, 0);
                var line = dc.MenuLines[0];
                foreach (var peer in hosts.Skip(1))
                {
                    // the cable tool from the palette, then an empty spot, host A and the peer
                    Mouse(dc.PictMenu, "MouseMove", new Point((int)line.Left + 5, (int)line.Top + 5));
                    Mouse(dc.PictMenu, "MouseClick", new Point((int)line.Left + 5, (int)line.Top + 5));
                    foreach (var p in new[] { new Point(3, 3), At(dc, hosts[0]), At(dc, peer) })
                        foreach (var ev in new[] { "MouseMove", "MouseDown", "MouseUp" }) Mouse(dc.PictMain, ev, p);
                }
                Assert.Equal(3, MDB.DB.PortDL.Count(c => c.SrcHostName == "A"));
                Assert.Equal(new[] { "0/1", "0/2", "0/3" }, hosts[0].NotNullPorts.Select(c => c.PortName).OrderBy(c => c).ToArray());
            }
        }
    }
}
