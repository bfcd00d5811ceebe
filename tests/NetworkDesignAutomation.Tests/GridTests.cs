using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.UI;
using Xunit;
using static NetworkDesignAutomation.Tests.TestApp;

namespace NetworkDesignAutomation.Tests
{
    public class GridTests
    {

        [Fact]
        public void HostFilterBoxHidesRowsThatDoNotMatch()
        {
            using (var f = TestApp.Open())
            {
                foreach (var n in new[] { "R1", "SW1", "R2" }) MDB.DB.HostDL.Add(new ItemsHostDL { HostName = n, ObjType = "L3SW", X = 1, Y = 1 });
                Get<TabControl>(f, "tabControl").SelectedTab = Get<TabPage>(f, "HostTab");
                Get<ToolStripTextBox>(f, "TextSearch").Text = "^R";
                var end = DateTime.Now.AddSeconds(1.5);
                while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
                var g = Get<SpHostDGV>(f, "HostDGV");
                var shown = g.Rows.Cast<DataGridViewRow>().Where(r => r.Visible && !r.IsNewRow).Select(r => r.Cells["HostName"].Value);
                Assert.Equal(new object[] { "R1", "R2" }, shown.ToArray());
            }
        }

        static void Pump(int ms) { for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(10)) Application.DoEvents(); }
        static Control Focused(Control c) => c.Focused ? c : c.Controls.Cast<Control>().Select(Focused).FirstOrDefault(x => x != null);
        // A key as Mono's message loop (Application.Run) hands it to the focused control: its key preprocessing
        // (dialog keys such as Enter and Tab) first, then its window.
        static void Key(Form f, Keys k, char ch = '\0')
        {
            Control c = null;
            foreach (var mw in new[] { (0x100, (int)k), (0x102, ch), (0x101, (int)k) })
            {
                if (mw.Item1 != 0x102) c = Focused(f); // the character goes where its key went down
                if (mw.Item2 == 0 || c == null || c.IsDisposed) continue;
                var m = Message.Create(c.Handle, mw.Item1, (IntPtr)mw.Item2, IntPtr.Zero);
                if (c.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed) Call(c, "WndProc", m);
            }
            Pump(50);
        }
        static void Type(Form f, string text) { foreach (var ch in text) Key(f, (Keys)char.ToUpper(ch), ch); }
        // A left (or right) click as Mono's X11 driver hands it to the control.
        static void Click(Control c, int x, int y, bool right = false)
        {
            foreach (int msg in right ? new[] { 0x204, 0x205 } : new[] { 0x201, 0x202 }) Call(c, "WndProc", Message.Create(c.Handle, msg, (IntPtr)(msg % 2 == 1 ? 0 : right ? 2 : 1), (IntPtr)(y << 16 | x)));
            Pump(50);
        }
        static void ClickCell(DataGridView g, int col, int row, bool right = false) { var r = g.GetCellDisplayRectangle(col, row, false); Click(g, r.X + r.Width / 2, r.Y + r.Height / 2, right); }
        // Whether the check box drawn in the cell shows a tick (dark pixels inside its box).
        static bool Ticked(DataGridView g, int col, int row)
        {
            using (var bmp = new System.Drawing.Bitmap(g.Width, g.Height))
            {
                g.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, g.Width, g.Height));
                var r = g.GetCellDisplayRectangle(col, row, false);
                int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2, dark = 0;
                for (int x = cx - 3; x <= cx + 3; x++) for (int y = cy - 3; y <= cy + 3; y++) if (bmp.GetPixel(x, y).GetBrightness() < 0.4) dark++;
                return dark > 3;
            }
        }
        // Plays the user's part in the dialog of type D that the click opens (ShowDialog blocks).
        static void WithDialog<D>(Action click, Action<D> act) where D : Form
        {
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                var d = Application.OpenForms.OfType<D>().FirstOrDefault(x => x.Visible);
                if (d == null) return;
                t.Stop();
                try { act(d); } finally { d.Close(); }
            };
            t.Start();
            try { click(); } finally { t.Dispose(); }
        }

        // Settings tab's object table, the Segment grid, the environment list: a new row typed (Enter, Tab) or pasted
        // into the new-row line (an invalid entry there, or one left with Esc, is dropped), or typed into a row inserted
        // with the context menu.
        [Fact]
        public void RowTypedOrPastedIntoTheNewRowLineIsAddedOnceWithItsValues()
        {
            using (var f = TestApp.Open())
            {
                Get<ToolStripMenuItem>(f, "PropertyItem").PerformClick();
                var obj = Get<NetworkDesignAutomation.Property.SpObjectDGV>(f, "ObjDGV");
                var objs = NetworkDesignAutomation.Property.cfg.data.DB.ObjDL;
                ClickCell(obj, 0, obj.NewRowIndex);
                Type(f, "LB");
                Key(f, Keys.Return); // the cursor moves onto the new-row line
                Clipboard.SetText("P1\r\nP2\r\n");
                Get<ToolStripMenuItem>(f, "PasteItem").PerformClick();
                Assert.Equal(new[] { "PC", "LB", "P1", "P2" }, objs.Select(c => c.ObjType).Where(t => t != "").Skip(5));
                Get<TabControl>(f, "tabControl").SelectedTab = Get<TabPage>(f, "SegTab");
                var seg = Get<SpSegDGV>(f, "SegDGV");
                int net = seg.Columns["NetAddress"].Index;
                ClickCell(seg, net, seg.NewRowIndex);
                Type(f, "10.9.9.0");
                Key(f, Keys.Escape); // the typed row dropped (the grid empty)
                Type(f, "abc");
                Key(f, Keys.Return); // not an address: the message (silenced here), the entry dropped
                Type(f, "10.1.1.0");
                Key(f, Keys.Tab);
                Type(f, "24");
                Key(f, Keys.Return);
                ClickCell(seg, net, seg.NewRowIndex);
                Type(f, "10.9.9.0");
                Key(f, Keys.Escape); // dropped again, below that segment
                Assert.Equal(2, seg.RowCount); // the segment and the new-row line
                Type(f, "10.2.2.0");
                Key(f, Keys.Tab);
                Type(f, "25");
                Key(f, Keys.Return);
                Assert.Equal(new[] { "10.1.1.0/24", "10.2.2.0/25" }, MDB.DB.SegDL.Where(c => c.NetAddress != null).Select(c => c.NetAddress + "/" + c.Len));
                Get<TabControl>(f, "tabControl").SelectedTab = Get<TabPage>(f, "IPTab");
                var ip = Get<SpIpDGV>(f, "IPDGV");
                ClickCell(ip, ip.Columns["IPDGV_HostName"].Index, ip.NewRowIndex);
                foreach (var (text, tabs) in new[] { ("H9", 2), ("vrf1", 3), ("10.1.1.5", 1) }) { Type(f, text); for (int t = 0; t < tabs; t++) Key(f, Keys.Tab); }
                Assert.Equal("H9 vrf1 10.1.1.5", string.Join(";", MDB.DB.IPDL.Where(c => c.HostName != "").Select(c => c.HostName + " " + c.VRFname + " " + c.IPAddress)));
                // the environment list, shown with the environment button
                Get<CheckBox>(f, "ChkUseEnv").Checked = true;
                Call(Get<Button>(f, "BtnLI"), "OnClick", EventArgs.Empty);
                var li = Get<SpLiDGV>(f, "LiDGV");
                ClickCell(li, li.Columns["LargeItem"].Index, li.NewRowIndex);
                Type(f, "PRD");
                Key(f, Keys.Return);
                ClickCell(li, 0, 1);
                ClickCell(li, 0, 1, true); // the context menu is opened on PRD
                Call(li, "WndProc", Message.Create(li.Handle, 0x2A3, IntPtr.Zero, IntPtr.Zero)); // the pointer leaves the grid for the menu
                Assert.NotEqual(0, Get<SplitContainer>(f, "SplitMain").SplitterDistance); // the list stays open
                li.ContextMenuStrip.Items[3].PerformClick(); // Insert: a row above PRD
                ClickCell(li, 0, 1);
                Type(f, "STG");
                Key(f, Keys.Return);
                var combo = Get<SpComboLI>(f, "ComboLI"); // then opens the environment box
                combo.ComboBox.Focus();
                Call(combo, "OnDropDown", EventArgs.Empty);
                Assert.Equal(new[] { "default", "STG", "PRD" }, combo.Items.Cast<string>());
                Assert.Equal(new[] { "default", "STG", "PRD" }, MDB.DB.LIDL.Select(c => c.LargeItem));
                // the pointer leaves the list, which closes; the button opens it again (the blank line swept); a name
                // typed into the line below PRD, the pointer on it (the editing box shown under it), and Enter
                var split = Get<SplitContainer>(f, "SplitMain");
                Cursor.Position = split.PointToScreen(new System.Drawing.Point(split.Width - 5, split.Height - 5));
                Call(li, "WndProc", Message.Create(li.Handle, 0x2A3, IntPtr.Zero, IntPtr.Zero));
                Assert.Equal(0, split.SplitterDistance);
                Call(Get<Button>(f, "BtnLI"), "OnClick", EventArgs.Empty);
                var at = li.GetCellDisplayRectangle(0, 3, false);
                Cursor.Position = li.PointToScreen(new System.Drawing.Point(at.X + at.Width / 2, at.Y + at.Height / 2));
                ClickCell(li, 0, 3);
                Type(f, "QA");
                Pump(300);
                Assert.NotEqual(0, split.SplitterDistance);
                Key(f, Keys.Return);
                Assert.Equal(new[] { "default", "STG", "PRD", "QA" }, MDB.DB.LIDL.Select(c => c.LargeItem).Where(n => !string.IsNullOrEmpty(n)));
            }
        }

        // Host tab: Enter in the last row moves onto the new-row line; then names edited with Enter, any row. The same
        // in the Port tab's grid. Login settings tab: login types named with Enter, the grid's cursor below the new
        // type's rows.
        [Fact]
        public void HostNamesEditedWithEnterAreKept()
        {
            using (var f = TestApp.Open())
            {
                var tabs = Get<TabControl>(f, "tabControl");
                tabs.SelectedTab = Get<TabPage>(f, "PhyTab");
                var dc = Get<DtMainUI>(f, "DC");
                foreach (var n in new[] { "R1", "R2", "R3" }) MDB.DB.HostDL.Add(new ItemsHostDL { HostName = n, ObjType = dc.MenuObjects[0].ObjType, ID = CDF.GetUniqueHostID(), X = 1, Y = 1 });
                Call(Get(f, "FC"), "AddLine", MDB.DB.HostDL[0], MDB.DB.HostDL[1], dc.MenuLines[0]);
                tabs.SelectedTab = Get<TabPage>(f, "HostTab");
                var g = Get<SpHostDGV>(f, "HostDGV");
                int name = g.Columns["HostName"].Index;
                ClickCell(g, name, 2);
                Key(f, Keys.Return);
                foreach (var (row, text) in new[] { (0, "X1"), (2, "X3"), (1, "X2") })
                {
                    ClickCell(g, name, row);
                    Type(f, text);
                    Key(f, Keys.Return);
                }
                Assert.Equal(new[] { "X1", "X2", "X3" }, MDB.DB.HostDL.Select(c => c.HostName).Where(n => n != ""));
                tabs.SelectedTab = Get<TabPage>(f, "PortTab"); // the link, one row per end
                var p = Get<SpPortDLDGV>(f, "PortDGV");
                int note = p.Columns["PortDGV_Note"].Index;
                ClickCell(p, note, 1);
                Key(f, Keys.Return);
                foreach (var (row, text) in new[] { (0, "N1"), (1, "N2") })
                {
                    ClickCell(p, note, row);
                    Type(f, text);
                    Key(f, Keys.Return);
                }
                Assert.Equal(new[] { "N1", "N2" }, MDB.DB.PortDL.Select(c => c.Note).Where(n => !string.IsNullOrEmpty(n)));
                Get<ToolStripMenuItem>(f, "LoginParamItem").PerformClick();
                var type = Get<ComboBox>(f, "TypeCombo");
                var login = Get<NetworkDesignAutomation.RemoteLogin.SpLoginDGV>(f, "LoginDGV");
                foreach (var t in new[] { "B", "A", "B" })
                {
                    type.Focus();
                    type.Text = t;
                    Key(f, Keys.Return);
                    if (t == "B") continue;
                    login.Focus();
                    for (int row = 0; row < 5; row++) // the cursor ends on the sixth row
                    {
                        ClickCell(login, 0, row);
                        Type(f, "abcde".Substring(row, 1));
                        Key(f, Keys.Return);
                    }
                }
                Assert.Equal("B", type.Text);
                Assert.Equal(new[] { "a", "b", "c", "d", "e" }, MDB.RDB["A"].LoginDL.Select(c => c.WaitProm).Where(w => w != ""));
            }
        }
        // Host tab: a click on the host-name header sorts by it; a second click reverses the order.
        [Fact]
        public void HeaderClickSortsAndASecondClickReverses()
        {
            using (var f = TestApp.Open())
            {
                foreach (var n in new[] { "R2", "R1", "R3" }) MDB.DB.HostDL.Add(new ItemsHostDL { HostName = n, ObjType = "L3SW", X = 1, Y = 1 });
                Get<TabControl>(f, "tabControl").SelectedTab = Get<TabPage>(f, "HostTab");
                var g = Get<SpHostDGV>(f, "HostDGV");
                var r = g.GetCellDisplayRectangle(g.Columns["HostName"].Index, -1, false);
                Click(g, r.X + r.Width / 2, r.Y + r.Height / 2);
                Assert.Equal(new[] { "R1", "R2", "R3" }, MDB.DB.HostDL.Select(c => c.HostName));
                Click(g, r.X + r.Width / 2, r.Y + r.Height / 2);
                Assert.Equal(new[] { "R3", "R2", "R1" }, MDB.DB.HostDL.Select(c => c.HostName));
                // Segment tab: the segment header sorts by address, also across the top bit
                foreach (var s in new[] { "192.168.0.0", "10.0.0.0" }) MDB.DB.SegDL.Add(new ItemsSegDL { SegCS = new CSSeg(s, 24) });
                Get<TabControl>(f, "tabControl").SelectedTab = Get<TabPage>(f, "SegTab");
                var sg = Get<SpSegDGV>(f, "SegDGV");
                var sr = sg.GetCellDisplayRectangle(sg.ILseg, -1, false);
                Click(sg, sr.X + sr.Width / 2, sr.Y + sr.Height / 2);
                Assert.Equal(new[] { "10.0.0.0", "192.168.0.0" }, MDB.DB.SegDL.Where(c => c.SegCS != null).Select(c => c.SegCS.Addr));
            }
        }
        // Topology > physical with checked hosts: two of three hosts ticked; the rack export's place list: all places selected;
        // Topology > physical with sheets: all sheets shown ticked, one unticked.
        [Fact]
        public void CheckBoxesTickTheRowsClickedAndShowTheirValue()
        {
            using (var f = TestApp.Open())
            {
                foreach (var n in new[] { "A", "B", "C" }) MDB.DB.HostDL.Add(new ItemsHostDL { HostName = n, ObjType = "L3SW", X = 1, Y = 1, Rack = "R1", MP = 1 });
                bool[] drawn = null;
                WithDialog<NetworkDesignAutomation.Common.FmHostSelect>(() => Get<ToolStripMenuItem>(f, "PhyWithCheckItem").PerformClick(), d =>
                {
                    var g = Get<DataGridView>(d, "HostDGV");
                    int chk = g.Columns["Check_HostDGV"].Index;
                    ClickCell(g, chk, 0);
                    ClickCell(g, chk, 2);
                    drawn = new[] { Ticked(g, chk, 0), Ticked(g, chk, 1), Ticked(g, chk, 2) };
                });
                Assert.Equal(new[] { 1, 0, 1 }, MDB.DB.HostDL.Select(h => h.Check));
                Assert.Equal(new[] { true, false, true }, drawn);
                Get<ToolStripMenuItem>(f, "RackItem").PerformClick(); // the hosts' rack R1 is listed
                MDB.DB.RackDL.Single(r => r.RackName == "R1").Building = "B1";
                WithDialog<FmSelectPlace>(() => Call(f, "BtnRackExport_Click", f, EventArgs.Empty), d =>
                {
                    var g = Get<DataGridView>(d, "PlaceDGV");
                    Assert.Equal(1, ((ItemsRack)g.Rows[0].DataBoundItem).Check);
                    drawn = new[] { Ticked(g, g.Columns["Check_PlaceDGV"].Index, 0) };
                });
                Assert.Equal(new[] { true }, drawn);
                Get<TabControl>(f, "tabControl").SelectedTab = Get<TabPage>(f, "SIPhyTab"); // makes the first sheet
                var si = MDB.DB.SiDic[NetworkDesignAutomation.Property.cfg.data.LiID];
                foreach (var n in new[] { "S2", "S3" }) si.Add(new ItemsSI { SmallItem = n });
                string[] sheets = null;
                WithDialog<NetworkDesignAutomation.Topology.SelectSheet.FormSelectSheet>(() => Get<ToolStripMenuItem>(f, "PhyWithSheetItem").PerformClick(), d =>
                {
                    var g = Get<DataGridView>(d, "SheetDGV");
                    drawn = new[] { Ticked(g, 0, 0), Ticked(g, 0, 1), Ticked(g, 0, 2) };
                    ClickCell(g, 0, 1);
                    Get<TextBox>(d, "TextFile").Text = System.IO.Path.Combine(TempDir(), "t.xlsx");
                    Get<Button>(d, "BtnOK").PerformClick();
                    sheets = d.TargetSheetList.ToArray(); // the sheets then drawn
                });
                Assert.Equal(new[] { true, true, true }, drawn);
                Assert.Equal(new[] { si[0].SmallItem, "S3" }, sheets);
            }
        }
        // The VRF editor (a double-click on a VRF on the logical canvas): its IP tab lists that VRF's addresses only.
        [Fact]
        public void VrfAndHostEditorsListTheirOwnRowsOnly()
        {
            using (var f = TestApp.Open())
            {
                var tabs = Get<TabControl>(f, "tabControl");
                tabs.SelectedTab = Get<TabPage>(f, "PhyTab");
                var dc = Get<DtMainUI>(f, "DC");
                foreach (var (n, x, y) in new[] { ("A", 1, 1), ("B", 3, 1), ("C", 3, 3) })
                    MDB.DB.HostDL.Add(new ItemsHostDL { HostName = n, ObjType = dc.MenuObjects[0].ObjType, ID = CDF.GetUniqueHostID(), X = x, Y = y });
                var h = MDB.DB.HostDL.ToList();
                Call(Get(f, "FC"), "AddLine", h[0], h[1], dc.MenuLines[0]);
                Call(Get(f, "FC"), "AddLine", h[1], h[2], dc.MenuLines[0]);
                tabs.SelectedTab = Get<TabPage>(f, "LogTab"); // copies the plan to the logical side: a VRF and addresses per host
                Pump(600); // the canvas ignores the mouse for 500 ms after a tab change
                var vrf = MDB.DB.VRFDL.Single(v => v.HostName == "B");
                Call(Get(f, "FC"), "ShowEditForm", vrf); // what a double-click on the VRF opens
                var edit = Assert.IsType<FmVrfEdit>(dc.FmObjectEditBox);
                var etabs = Get<TabControl>(edit, "tabControl");
                etabs.SelectedTab = Get<TabPage>(edit, "IPTab");
                Pump(200);
                var g = Get<DataGridView>(edit, "IPDGV");
                var shown = g.Rows.Cast<DataGridViewRow>().Where(r => r.Visible && !r.IsNewRow).Select(r => ((ItemsIPDL)r.DataBoundItem).HostName).ToArray();
                Assert.Equal(MDB.DB.IPDL.Count(ip => ip.ObjectID == vrf.ID), shown.Length);
                Assert.All(shown, n => Assert.Equal("B", n));
                edit.Close();
                // the host editor (a double-click on the host on the physical canvas): its IP and port tabs
                tabs.SelectedTab = Get<TabPage>(f, "PhyTab");
                Pump(600);
                Call(Get(f, "FC"), "ShowEditForm", h[1]);
                var hedit = Assert.IsType<FmObjectEdit>(dc.FmObjectEditBox);
                Get<TabControl>(hedit, "tabControl").SelectedTab = Get<TabPage>(hedit, "IPTab");
                Pump(200);
                var ips = Get<DataGridView>(hedit, "IPDGV").Rows.Cast<DataGridViewRow>().Where(r => r.Visible && !r.IsNewRow).Select(r => (ItemsIPDL)r.DataBoundItem);
                Assert.Equal(2, ips.Count());
                Assert.Equal(MDB.DB.IPDL.Where(ip => ip.HostName == "B"), ips);
                Get<TabControl>(hedit, "tabControl").SelectedTab = Get<TabPage>(hedit, "PortTab");
                Pump(200);
                var ports = Get<DataGridView>(hedit, "PortDGV").Rows.Cast<DataGridViewRow>().Where(r => r.Visible && !r.IsNewRow).Select(r => (ItemsPorts)r.DataBoundItem);
                Assert.NotEmpty(ports);
                Assert.Equal(h[1].Ports, ports);
                // a name no host has, typed as a cable's destination host, renames that host
                var pg = Get<DataGridView>(hedit, "PortDGV");
                int toA = pg.Rows.Cast<DataGridViewRow>().First(r => r.Visible && !r.IsNewRow && ((ItemsPorts)r.DataBoundItem).DstHost == "A").Index;
                pg.CurrentCell = pg["DstHost", toA];
                pg.BeginEdit(false);
                pg.EditingControl.Text = "A2";
                pg.CurrentCell = pg[0, toA];
                Assert.Equal(new[] { "A2", "B", "C" }, h.Select(x => x.HostName));
                hedit.Close();
            }
        }
        // Physical detail: a sheet added with the "*New" tab; hosts ticked in the side list go on that sheet.
        [Fact]
        public void HostsTickedOnANewDetailSheetGoOnIt()
        {
            using (var f = TestApp.Open())
            {
                foreach (var n in new[] { "R1", "R2", "R3" }) MDB.DB.HostDL.Add(new ItemsHostDL { HostName = n, ObjType = "L3SW", X = 1, Y = 1 });
                var tabs = Get<TabControl>(f, "tabControl");
                tabs.SelectedTab = Get<TabPage>(f, "LogTab"); // makes the hosts' VRFs
                tabs.SelectedTab = Get<TabPage>(f, "SIPhyTab");
                Pump(600);
                var sheets = Get<SpDetailTabControl>(f, "tabControlSiPhy");
                var first = sheets.SelectedTab.Text;
                WithDialog<NetworkDesignAutomation.Common.InputBox.FormInputBox>(() => sheets.SelectedTab = sheets.TabPages[sheets.TabCount - 1], d =>
                {
                    Get<TextBox>(d, "TextInput").Text = "S2";
                    Get<Button>(d, "BtnOK").PerformClick();
                });
                Pump(200);
                Assert.Equal("S2", sheets.SelectedTab.Text);
                var g = Get<DataGridView>(f, "SiPhyHostDGV");
                int chk = g.Columns["SiPhyHostDGV_Check"].Index;
                ClickCell(g, chk, 0);
                ClickCell(g, chk, 2);
                var s2 = MDB.DB.PhySiDL.Single(c => c.SmallItem == "S2");
                var s1 = MDB.DB.PhySiDL.Single(c => c.SmallItem == first);
                Assert.Equal(new[] { true, false, true }, MDB.DB.HostDL.Select(h => h.GetIsSpSiVisible(s2.ID)));
                Assert.Equal(new[] { false, false, false }, MDB.DB.HostDL.Select(h => h.GetIsSpSiVisible(s1.ID)));
                Assert.Equal(new[] { true, false, true }, new[] { Ticked(g, chk, 0), Ticked(g, chk, 1), Ticked(g, chk, 2) });
                sheets.SelectedTab = sheets.TabPages.Cast<TabPage>().First(t => t.Text == first); // the side list shows that sheet's ticks
                Pump(200);
                Assert.Equal(new[] { false, false, false }, new[] { Ticked(g, chk, 0), Ticked(g, chk, 1), Ticked(g, chk, 2) });
            }
        }
    }
}
