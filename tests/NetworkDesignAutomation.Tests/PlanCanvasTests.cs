using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using Xunit;
using Xunit.Abstractions;

namespace NetworkDesignAutomation.Tests
{
    public class PlanCanvasTests
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        class L { public void WriteLine(string s) { File.AppendAllText("/tmp/pc/explore.txt", s + "\n"); } }
        readonly L log = new L();

        static T Get<T>(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, All);
                if (f != null) return (T)f.GetValue(o);
                var p = t.GetProperty(name, All);
                if (p != null) return (T)p.GetValue(o);
            }
            throw new MissingMemberException(name);
        }

        static void Mouse(Control c, string ev, int x, int y)
        {
            typeof(Control).GetMethod("On" + ev, All).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
            Pump(80);
        }

        static void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            do { Application.DoEvents(); Thread.Sleep(5); } while (DateTime.Now < end);
        }

        static void OnDialog<T>(Action<T> act) where T : Form
        {
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                t.Stop(); t.Dispose(); act(f);
            };
            t.Start();
        }

        static void AddFromPalette(DtMainUI DC, Control menu, Control main, int index, int x, int y, string device)
        {
            var item = DC.MenuObjects[index];
            Mouse(menu, "MouseMove", item.Left + 5, item.Top + 5);
            Mouse(menu, "MouseDown", item.Left + 5, item.Top + 5);
            Cursor.Position = main.PointToScreen(new System.Drawing.Point(x, y));
            OnDialog<FmSelectDevice>(f => { Get<ComboBox>(f, "CmbDevice").Text = device; Get<Button>(f, "BtnOK").PerformClick(); });
            Mouse(menu, "MouseUp", -10, y);
            if (DC.FmObjectEditBox != null && !DC.FmObjectEditBox.IsDisposed) { DC.FmObjectEditBox.Close(); Pump(100); }
        }

        static System.Drawing.Point At(DtMainUI DC, NetworkDesignAutomation.DataBase.BsItemsObject h)
            => new System.Drawing.Point((int)h.Left + 10 - DC.HscrollMain.Value, (int)h.Top + 10 - DC.VscrollMain.Value);

        static void Drag(DtMainUI DC, Control main, NetworkDesignAutomation.DataBase.BsItemsObject a, NetworkDesignAutomation.DataBase.BsItemsObject b)
        {
            var p = At(DC, a); var q = At(DC, b);
            Mouse(main, "MouseMove", p.X, p.Y);
            Mouse(main, "MouseDown", p.X, p.Y);
            Mouse(main, "MouseMove", (p.X + q.X) / 2, (p.Y + q.Y) / 2);
            Mouse(main, "MouseMove", q.X, q.Y);
            Mouse(main, "MouseUp", q.X, q.Y);
        }

        [Fact]
        public void Explore()
        {
            using (var form = TestApp.Open())
            {
                var DC = Get<DtMainUI>(form, "DC");
                var menu = Get<Control>(form, "PictPhyMenu");
                var main = Get<Control>(form, "PictPhyMain");
                log.WriteLine("menu objs " + string.Join(",", DC.MenuObjects.Select(m => m.GetType().Name + ":" + m.OutText + "@" + m.Left + "," + m.Top)));
                log.WriteLine("menu lines " + string.Join(",", DC.MenuLines.Select(m => m.OutText + "@" + m.Left + "," + m.Top)));
                log.WriteLine("objdl " + string.Join(",", cfg.data.DB.ObjDL.Select(o => "[" + o.ObjType + "]")));
                var item = DC.MenuObjects[0];
                Mouse(menu, "MouseMove", item.Left + 5, item.Top + 5);
                Mouse(menu, "MouseDown", item.Left + 5, item.Top + 5);
                Cursor.Position = main.PointToScreen(new System.Drawing.Point(300, 200));
                OnDialog<FmSelectDevice>(f => { Get<ComboBox>(f, "CmbDevice").Text = "C9300"; Get<Button>(f, "BtnOK").PerformClick(); });
                Mouse(menu, "MouseUp", -10, 200);
                log.WriteLine("hosts " + string.Join(",", MDB.DB.HostDL.Select(h => h.HostName + "/" + h.Device + "/" + h.X + "," + h.Y + "/ports " + h.NotNullPorts.Count)));
                log.WriteLine("editbox " + DC.FmObjectEditBox);
                var pg = Get<DataGridView>(DC.FmObjectEditBox, "PortDGV");
                log.WriteLine("pg " + pg.Rows.Count);
                log.WriteLine("portdgv rows " + pg.Rows.Count + " cols " + pg.Columns.Count + " cells " + string.Join(",", pg.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Count + (r.IsNewRow ? "n" : ""))) + " filter " + Get<int>(pg, "ILfilter"));
                DC.FmObjectEditBox.Close(); Pump(100);
                log.WriteLine("editbox disposed " + DC.FmObjectEditBox.IsDisposed + " visible " + DC.FmObjectEditBox.Visible);
                AddFromPalette(DC, menu, main, 1, 600, 200, "C3850");
                var ln = DC.MenuLines[0];
                Mouse(menu, "MouseMove", ln.Left + 5, ln.Top + 5);
                Mouse(menu, "MouseClick", ln.Left + 5, ln.Top + 5);
                log.WriteLine("line selected " + ln.Selected + " " + ln.OutText);
                var a = MDB.DB.HostDL[0]; var b = MDB.DB.HostDL[1];
                Drag(DC, main, a, b);
                log.WriteLine("ports " + string.Join(",", MDB.DB.PortDL.Select(l => l.SrcHostName + ":" + l.SrcPortName + "-" + l.DstHostName + ":" + l.DstPortName + " " + l.LineType1 + " pair " + l.PairID)));
                log.WriteLine("hosts " + string.Join(",", MDB.DB.HostDL.Select(h => h.HostName + "/" + h.Device + "/" + h.X + "," + h.Y + "/ports " + h.NotNullPorts.Count)));
                log.WriteLine("devices " + MDB.DB.DeviceDL.Count + " menu size " + menu.Size + " main " + main.Size + " visible " + main.Visible);
            }
        }
    }
}
