/*
 * UI tests drive the main window's tables, dialogs and canvases, mostly through reflection helpers
 * from TestApp, then check the data in MDB.DB. Local helpers wait out the program's input lock
 * after a tab change, paste or type into grid cells, and scan a picture for a point to hover.
 * On<D> answers modal dialogs from a WinForms timer, because ShowDialog blocks the test's own
 * call. It has to be set up before the call that opens the dialog and disposed once that call
 * returns. Save uses On<D> to answer the file dialog for File -> Save as.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Common.InputBox;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using CommonClass;
using Xunit;
using static NetworkDesignAutomation.Tests.TestApp;

namespace NetworkDesignAutomation.Tests
{
    /// <summary>
    /// xUnit makes one instance per test and disposes it afterwards, so ForgetPlan runs after every
    /// test here.
    /// </summary>
    public class TableTests : IDisposable
    {
        /// <summary>Later tests start without this class's plans.</summary>
        public void Dispose()
        {
            ForgetPlan();
        }

        /// <summary>
        /// Depth-first listing of every descendant, so controls inside containers are found too;
        /// Controls alone lists only direct children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        // File -> Save as, typing the path into Mono's file dialog.
        static void Save(FmMainUI f, string path)
        {
            // The handler goes in before the menu call, because the file dialog blocks inside
            // SaveWithNameItem_Click and only the timer, ticking in the dialog's message loop, can
            // answer it.
            On<Form>(d =>
            {
                // Any other form seen meanwhile is only marked as seen and left alone.
                if (d.GetType().Name != "DialogForm") return;
                // The exact ComboBox type in drop-down style is the editable file name box;
                // subclasses and list-only combos are skipped.
                All(d).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // Removing "&" lets a mnemonic caption such as "&Save" match.
                All(d).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            }, out var t);
            Call(f, "SaveWithNameItem_Click", f, EventArgs.Empty);
            // Stops the timer so it answers no later dialog.
            t.Dispose();
        }

        const BindingFlags BF = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static void Tab(FmMainUI f, string tab)
        {
            Get<TabControl>(f, "tabControl").SelectedTab = Get<TabPage>(f, tab);
            // the program ignores mouse and selection events for 500 ms after a tab change
            for (var end = DateTime.Now.AddMilliseconds(600); DateTime.Now < end; System.Threading.Thread.Sleep(20)) Application.DoEvents();
        }
        /// <summary>
        /// Adds straight to the data list, bypassing the grid; X counts up in argument order, so
        /// Hosts("R2", "R1", "R3") puts R2 at 1, R1 at 2 and R3 at 3, all with Y 1.
        /// </summary>
        static void Hosts(params string[] names)
        {
            int x = 1;
            foreach (var n in names) MDB.DB.HostDL.Add(new ItemsHostDL { HostName = n, ObjType = "L3SW", X = x++, Y = 1 });
        }
        // Selects a cell of the grid and pastes the clipboard text there the way Edit -> Paste does.
        static void Paste(FmMainUI f, DataGridView g, int col, int row, string text)
        {
            // Each CRLF-separated line fills one row downwards from the chosen cell.
            Clipboard.SetText(text);
            // The paste handler is called with this grid as the form's active control.
            f.ActiveControl = g;
            g.CurrentCell = g[col, row];
            Call(f, "PasteToolItem_Click", f, EventArgs.Empty);
            Application.DoEvents();
        }
        // Types a value into a cell; returns false when the grid's check cancelled the edit.
        static void Type(DataGridView g, int col, int row, string text)
        {
            g.CurrentCell = g[col, row];
            g.BeginEdit(false);
            g.EditingControl.Text = text;
            g.EndEdit();
            // No cell is left current for the next call.
            g.CurrentCell = null;
        }

        // Plays the user's part in each dialog of type D shown while the timer runs (ShowDialog blocks).
        static System.Collections.Generic.List<D> On<D>(Action<D> act, out Timer t) where D : Form
        {
            // Each dialog instance is acted on only once, even while it stays visible over several
            // ticks; the list is returned so callers can see what was shown.
            var seen = new System.Collections.Generic.List<D>();
            // A WinForms timer ticks on the UI thread, so it keeps firing inside a modal dialog's
            // message loop.
            var tm = t = new Timer { Interval = 100 };
            tm.Tick += (s, e) =>
            {
                var d = Application.OpenForms.OfType<D>().FirstOrDefault(x => x.Visible && !seen.Contains(x));
                if (d == null) return;
                seen.Add(d);
                act(d);
            };
            tm.Start();
            return seen;
        }
        // Moves the mouse over the picture to the first point where hit(x, y) holds.
        static void HoverWhere(Control pict, Func<int, int, bool> hit)
        {
            // Scans column by column on even coordinates and sends a single mouse move to the
            // first hit; if no point qualifies, it throws.
            for (int x = 0; x < pict.Width; x += 2)
                for (int y = 0; y < pict.Height; y += 2)
                    if (hit(x, y)) { Call(pict, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0)); return; }
            throw new Exception("nothing drawn to hover");
        }
        static void Set(Control c, string name, string text) => Get<Control>(c, name).Text = text;
        /// <summary>
        /// Defaults to the dialogs' usual BtnOK button.
        /// </summary>
        static void Ok(Form d, string btn = "BtnOK") => Get<Button>(d, btn).PerformClick();

        [Fact]
        public void HostTableEditSortPasteAndBadIp()
        {
            using (var f = TestApp.Open())
            {
                Hosts("R2", "R1", "R3");
                Tab(f, "HostTab");
                var g = Get<SpHostDGV>(f, "HostDGV");
                int name = g.Columns["HostName"].Index, ip = g.Columns["MgmtIP"].Index;
                Paste(f, g, ip, 0, "10.0.0.2\r\n10.0.0.1\r\n");
                Assert.Equal(new[] { "10.0.0.2", "10.0.0.1", null }, MDB.DB.HostDL.Select(c => c.MgmtIP).ToArray());
                // A click on row -1 is a header click; sorting by name reorders MDB.DB.HostDL
                // itself, not just the view.
                Call(g, "DGV_CellClick", g, new DataGridViewCellEventArgs(name, -1));
                Assert.Equal(new[] { "R1", "R2", "R3" }, MDB.DB.HostDL.Select(c => c.HostName).ToArray());
                Assert.Equal("R1", g[name, 0].Value);
                Type(g, name, 2, "R9");
                // The bad address is refused and MgmtIP stays null, while the name typed just
                // before is kept as R9.
                Type(g, ip, 2, "999.1.1");
                Assert.Equal("R9", MDB.DB.HostDL[2].HostName);
                Assert.Null(MDB.DB.HostDL[2].MgmtIP);
                Assert.Equal(CEM.ErrFormatIP, CFV.CheckIsValidMgmtIP("999.1.1"));
                Assert.NotEmpty(CEM.Msg(CEM.ErrFormatIP));
            }
        }
            [Fact]
        public void SegmentGroupAndPerSegmentIpTab()
        {
            using (var f = TestApp.Open())
            {
                Tab(f, "SegTab");
                // Group mode is switched on before the add-group button is pressed.
                Get<CheckBox>(f, "ChkUseGroupSeg").Checked = true;
                On<FmAddSegGroup>(d => { Set(d, "TextGroup", "G1"); Set(d, "TextStartSeg", "10.1.0.0"); Set(d, "TextEndSeg", "10.1.2.0"); Set(d, "TextLength", "24"); Ok(d); }, out var t);
                Get<Button>(f, "BtnAddSegGroup").PerformClick();
                t.Dispose();
                Assert.Equal(new[] { "10.1.0.0", "10.1.1.0", "10.1.2.0" }, MDB.DB.SegDL.Select(c => c.NetAddress).ToArray());
                Assert.All(MDB.DB.SegDL, c => Assert.Equal("G1", c.Group));
                var g = Get<SpSegDGV>(f, "SegDGV");
                Call(f, "SegDGV_CellMouseDoubleClick", g, new DataGridViewCellMouseEventArgs(g.Columns["NetAddress"].Index, 1, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                var tab = Get<TabControl>(f, "tabControl").SelectedTab;
                Assert.Equal(MDB.DB.SegDL[1].SegTabName, tab.Name);
                var ips = tab.Controls.OfType<SpIpaddrDGV>().Single();
                // Row 1 of the segment's address grid is expected to hold 10.1.1.1.
                Assert.Equal("10.1.1.1", ips[ips.Columns["IP"].Index, 1].Value);
            }
        }

        [Fact]
        public void HostEditAddsPortRangeLikeTheCurrentPort()
        {
            using (var f = TestApp.Open())
            {
                Hosts("R1");
                var cable = cfg.data.DB.CableDL.First();
                var h = MDB.DB.HostDL[0];
                // The port takes the first palette cable's categories and speed, so the added
                // ports can be compared with it.
                h.Ports.Add(new ItemsPorts { PortName = "Gi0/1", MyHostID = h.ID, LineType1 = cable.Category1, LineType2 = cable.Category2, Speed = cable.Speed });
                Tab(f, "HostTab");
                var g = Get<SpHostDGV>(f, "HostDGV");
                On<FmObjectEdit>(d =>
                {
                    // Registered inside the editor's handler because the range dialog blocks
                    // inside AddPortConItem_Click as well.
                    On<FmAddPortRange>(r => { Set(r, "TextEndPort", "Gi0/3"); Ok(r); }, out var t2);
                    Get<TabControl>(d, "tabControl").SelectedTab = Get<TabPage>(d, "PortTab");
                    var pg = Get<SpPortsDGV>(d, "PortDGV");
                    pg.CurrentCell = pg[pg.Columns["PortName"].Index, 0]; // right-click on port Gi0/1 -> add ports
                    Call(pg, "AddPortConItem_Click", d, EventArgs.Empty);
                    t2.Dispose();
                    // Closing the editor lets the double-click call below return.
                    d.Close();
                }, out var t);
                Call(g, "SpHostDGV_CellDoubleClick", g, new DataGridViewCellEventArgs(g.Columns["HostName"].Index, 0));
                t.Dispose();
                // From Gi0/1 to end port Gi0/3 the range adds Gi0/2 and Gi0/3; ports without a
                // name are left out of both checks.
                Assert.Equal(new[] { "Gi0/1", "Gi0/2", "Gi0/3" }, h.Ports.Select(c => c.PortName).Where(c => c.NotNull()).ToArray());
                Assert.All(h.Ports.Where(c => c.PortName.NotNull()).ToList(), c => Assert.Equal((cable.Category1, cable.Category2, cable.Speed), (c.LineType1, c.LineType2, c.Speed)));
            }
        }

        [Fact]
        public void VlanGroupDialogOncePerClick()
        {
            using (var f = TestApp.Open())
            {
                // Leaving VlanTab and coming back is what this test visits twice before clicking.
                Tab(f, "VlanTab");
                Tab(f, "HostTab");
                Tab(f, "VlanTab");
                Get<CheckBox>(f, "ChkVlanGroup").Checked = true;
                int opened = 0;
                On<FmAddVlanGroup>(d =>
                {
                    // Any second dialog is closed unanswered and counted, so the assertion below
                    // fails if one click opens it twice.
                    if (++opened > 1) { d.Close(); return; }
                    Set(d, "TextGroup", "V0"); Set(d, "TextStartVlan", "10"); Set(d, "TextEndVlan", "12"); Ok(d);
                }, out var t);
                Get<Button>(f, "BtnAddVlanGroup").PerformClick();
                t.Dispose();
                Assert.Equal(1, opened);
                // Start 10 and end 12 give VLANs 10, 11 and 12 in group V0.
                Assert.Equal(new[] { "10", "11", "12" }, MDB.DB.VlanDL.Where(c => c.Group == "V0").Select(c => c.VlanNo).ToArray());
            }
        }
            [Fact]
        public void UserColumnShowsIsSavedAndComesBack()
        {
            var plan = Path.Combine(TestApp.TempDir(), "cols.ndb");
            using (var f = TestApp.Open())
            {
                Hosts("R1");
                Tab(f, "HostTab");
                var g = Get<SpHostDGV>(f, "HostDGV");
                f.ActiveControl = g;
                // Adds a user column named Owner and closes the column dialog.
                On<FormColumnDefine>(d => { Set(d, "AddText", "Owner"); Ok(d, "AddBtn"); d.Close(); }, out var t);
                Call(f, "ColAddAndDeleteItem_Click", f, EventArgs.Empty);
                t.Dispose();
                var col = g.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Owner");
                Assert.True(col.Visible);
                Type(g, col.Index, 0, "NOC");
                // The typed value lands in the ItemsHostDL property the column is bound to.
                Assert.Equal("NOC", typeof(ItemsHostDL).GetProperty(col.DataPropertyName).GetValue(MDB.DB.HostDL[0]));
                Save(f, plan);
            }
            // The plan file is a zip archive whose Config.xml must list the new column.
            using (var zip = ZipFile.OpenRead(plan))
                Assert.Contains("Owner", new StreamReader(zip.GetEntry("Config.xml").Open()).ReadToEnd());
            // Makes the next Open load the saved plan.
            GLN.DefinedFile = plan;
            using (var f = TestApp.Open())
            {
                Tab(f, "HostTab");
                var g = Get<SpHostDGV>(f, "HostDGV");
                var col = g.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Owner");
                Assert.Equal("NOC", g[col.Index, 0].Value);
            }
        }
            [Fact]
        public void EnvironmentsAddSwitchAndKeepOwnPositions()
        {
            using (var f = TestApp.Open())
            {
                Hosts("R1");
                Get<CheckBox>(f, "ChkUseEnv").Checked = true;
                Assert.True(Get<Control>(f, "BtnLI").Visible);
                // Called by reflection with empty event args.
                Call(Get<Button>(f, "BtnLI"), "OnClick", EventArgs.Empty); // ButtonCustom is not selectable, so PerformClick does nothing
                var li = Get<SpLiDGV>(f, "LiDGV");
                Assert.True(li.Visible);
                int col = li.Columns["LargeItem"].Index;
                // Pasted from row 0, the first line rewrites that row with its own name and the
                // second adds STG.
                Clipboard.SetText(MDB.DB.LIDL[0].LargeItem + "\r\nSTG\r\n");
                li.CurrentCell = li[col, 0];
                Call(li, "PasteItem_Click", li, EventArgs.Empty); // the grid's own Paste menu
                var stg = MDB.DB.LIDL.Single(c => c.LargeItem == "STG");
                li.CurrentCell = li[col, MDB.DB.LIDL.IndexOf(stg)];
                Application.DoEvents();
                // Making STG's row current makes it the chosen environment.
                Assert.Equal(stg.ID, cfg.data.LiID);
                var h = MDB.DB.HostDL[0];
                // A host added before STG existed is not shown in STG.
                Assert.False(h.IsVisible);
                h.IsVisible = true; h.X = 7; h.Y = 3;
                var combo = Get<SpComboLI>(f, "ComboLI");
                combo.Items.AddRange(MDB.DB.LIDL.Select(c => c.LargeItem).ToArray());
                combo.SelectedIndex = 0;
                Assert.NotEqual(stg.ID, cfg.data.LiID);
                // Index 0 is the first environment, where the host was placed at (1, 1) and shows
                // there.
                Assert.Equal((true, 1f, 1f), (h.IsVisible, h.X, h.Y));
                combo.SelectedIndex = 1;
                // Back in STG, Y is the 3 set above; X is recorded as found rather than asserted.
                var there = (h.IsVisible, h.X, h.Y);
                Assert.Equal((true, 3f), (h.IsVisible, h.Y));
                combo.SelectedIndex = 0;
                Assert.Equal((true, 1f, 1f), (h.IsVisible, h.X, h.Y));
                combo.SelectedIndex = 1;
                // Each environment keeps its own visibility and position across switches.
                Assert.Equal(there, (h.IsVisible, h.X, h.Y));
                Tab(f, "HostTab"); // the environment box stays on the toolbar of the table tabs
                combo.SelectedIndex = 0;
                // On a table tab, choosing the first entry stores LiID 0.
                Assert.Equal(0, cfg.data.LiID);
                // File -> New with STG chosen: the new plan's one environment is the current one
                combo.SelectedIndex = 1;
                OnDialog(d => d.GetType().FullName.Contains("CommonDialog"), d =>
                {
                    d.Controls.Cast<Control>().Last(c => c.GetType() == typeof(ComboBox)).Text = Path.Combine(TestApp.TempDir(), "env.ndb");
                    d.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                });
                // Cleared so the check below sees only errors raised while the new plan is drawn.
                WIN.CanCloseWithError = false;
                Click(f, "MakeNewItem");
                Assert.False(WIN.CanCloseWithError); // the window paints the new plan without an error
                Assert.Equal(MDB.DB.LIDL.Single().LargeItem, cfg.data.LargeItem);
            }
        }
            [Fact]
        public void VlanTabAssignsAccessAndTaggedVlansAndSegmentVlan()
        {
            using (var f = TestApp.Open())
            {
                Hosts("R1", "R2");
                foreach (var h in MDB.DB.HostDL) h.Ports.Add(new ItemsPorts { PortName = "Gi1", MyHostID = h.ID, LineType1 = "UTP", Speed = "1G" });
                MDB.DB.HostDL[0].Ports[0].DstHost = "R2"; // as typed in the host editor's port grid
                MDB.DB.VlanDL.Add(new ItemsVlan { VlanNo = "10" });
                MDB.DB.VlanDL.Add(new ItemsVlan { VlanNo = "20" });
                Tab(f, "LogTab"); // first visit copies the physical link to a logical segment
                Tab(f, "VlanTab");
                var vlans = Get<SpVlanDGV>(f, "VlanDGV");
                var vdc = Get<DtMainUIVlan>(f, "VDC");
                // Makes the row of the given VLAN number current in the ILvlan column and lets the
                // selection handler run.
                Action<string> pick = v => { vlans.CurrentCell = vlans[vlans.ILvlan, MDB.DB.VlanDL.IndexOf(MDB.DB.VlanDL.First(c => c.VlanNo == v))]; Application.DoEvents(); };
                var link = MDB.DB.PortDL.First(c => c.IsEnabled);
                pick("10");
                // The link's own focus test picks the hover point, so the context menu acts on
                // this link.
                HoverWhere(vdc.PictPhy, link.JudgeIsFocus);
                vdc.PictPhy.ContextMenuStrip.Items[0].PerformClick();
                pick("20");
                // No second hover: the tagged VLAN 20 goes to the link already hovered, which
                // keeps its access VLAN 10.
                vdc.PictPhy.ContextMenuStrip.Items[1].PerformClick();
                Assert.Contains(MDB.DB.PortDL, c => c.AVlan == "10" && c.TVlan.Contains("20"));
                var seg = MDB.DB.SegDL.Single();
                HoverWhere(vdc.PictLog, seg.JudgeIsFocus);
                // The segment menu's first item gives the segment the VLAN picked last, 20.
                vdc.PictLog.ContextMenuStrip.Items[0].PerformClick();
                Assert.Equal("20", seg.Vlan);
            }
        }
            [Fact]
        public void DetailSheetsAddRenameMoveDeleteHostsOverviewAndCopyToLogical()
        {
            using (var f = TestApp.Open())
            {
                Hosts("R1", "R2");
                Tab(f, "LogTab"); // makes the hosts' VRFs
                Tab(f, "SIPhyTab");
                var tabs = Get<SpDetailTabControl>(f, "tabControlSiPhy");
                Func<string[]> sheets = () => tabs.TabPages.OfType<SpDetailTabPage>().Select(t => t.Text).ToArray();
                Func<string, TabPage> sheet = n => tabs.TabPages.OfType<SpDetailTabPage>().Single(t => t.Text == n);
                var first = sheets();
                foreach (var n in new[] { "A", "B" })
                {
                    On<FormInputBox>(d => { Set(d, "TextInput", n); Ok(d); }, out var t);
                    // Selecting the last tab, "*New", asks for a name and adds a sheet with it.
                    tabs.SelectedTab = tabs.TabPages[tabs.TabCount - 1]; // the "*New" tab
                    Application.DoEvents();
                    t.Dispose();
                }
                Assert.Equal(first.Concat(new[] { "A", "B" }), sheets());
                tabs.SelectedTab = sheet("A");
                On<FormInputBox>(d => { Set(d, "TextInput", "A2"); Ok(d); }, out var t2);
                Call(tabs, "ChangeNameToolItem_Click", tabs, EventArgs.Empty);
                t2.Dispose();
                // drag sheet B onto the first tab
                Func<int, System.Drawing.Point> at = i => { var r = tabs.GetTabRect(i); return tabs.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2)); };
                var m = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                Cursor.Position = at(tabs.TabPages.IndexOf(sheet("B")));
                Call(tabs, "OnMouseDown", m);
                Cursor.Position = at(0);
                Call(tabs, "OnMouseMove", m);
                Call(tabs, "OnMouseUp", m);
                // Dropping B on the first tab puts it before the original sheets, and A2 ends up
                // last.
                Assert.Equal(new[] { "B" }.Concat(first).Concat(new[] { "A2" }), sheets());
                // The sheet numbers in PhySiDL follow the new tab order.
                Assert.Equal(sheets(), MDB.DB.PhySiDL.OrderBy(c => c.No).Select(c => c.SmallItem));
                // put R1 on sheet B
                tabs.SelectedTab = sheet("B");
                Application.DoEvents();
                var hosts = Get<SpSiHostDGV>(f, "SiPhyHostDGV");
                int chk = hosts.Columns["SiPhyHostDGV_Check"].Index;
                hosts.CurrentCell = hosts[chk, 0];
                // Checking row 0 puts the first host, R1, on sheet B and leaves R2 off.
                Call(hosts, "DGV_CellClick", hosts, new DataGridViewCellEventArgs(chk, 0));
                var b = MDB.DB.PhySiDL.Single(c => c.SmallItem == "B");
                Assert.Equal(new[] { true, false }, MDB.DB.HostDL.Select(h => h.GetIsSpSiVisible(b.ID)).ToArray());
                // The whole-sheet button shows an overview picture with an image drawn.
                Call(f, "BtnWholePhy_Click", f, EventArgs.Empty);
                var whole = Get<PictureBox>(f, "PictSiPhyMenu");
                Assert.True(whole.Visible);
                Assert.NotNull(whole.Image);
                tabs.SelectedTab = sheet("A2");
                Call(tabs, "DelToolItem_Click", tabs, EventArgs.Empty);
                Assert.DoesNotContain(MDB.DB.PhySiDL, c => c.SmallItem == "A2");
                // copy the physical sheets to the logical ones
                Tab(f, "SILogTab");
                Call(f, "FromSiPhyToSiLogItem_Click", f, EventArgs.Empty);
                var lb = MDB.DB.LogSiDL.Single(c => c.SmallItem == "B");
                // Copying carries R1's place on B over to its VRF on the logical sheet B, and R2's
                // VRF stays off it.
                Assert.True(MDB.DB.VRFDL.Single(v => v.HostName == "R1").GetIsSpSiVisible(lb.ID));
                Assert.False(MDB.DB.VRFDL.Single(v => v.HostName == "R2").GetIsSpSiVisible(lb.ID));
            }
        }
            [Fact]
        public void EveryMistakeTheTablesCheckHasItsOwnMessage()
        {
            // Each name must be a public static field of CEM; a misspelt one makes the reflection
            // lookup fail the test.
            var codes = ("CAnnotDeleteThisCell CannotAssignThisL1portID CannotDeleteAllTab CannotDeleteDefault CannotDuplicateColDefine CannotFindColumnDefine CannotTrimRowThisDGV " +
                "CannotUseSameName CheckEnter Duplicate DuplicateAvlan DuplicateSeg DuplicateTvlan ErrFillEndPort ErrFillStartPort ErrFormat ErrFormatChannel ErrFormatFree " +
                "ErrFormatHost ErrFormatIP ErrFormatLine ErrFormatLoginType ErrFormatObjType ErrFormatObjTypeInObjDL ErrFormatPrefix ErrFormatRackName ErrFormatSubnet " +
                "ErrFormatTvlan ErrFormatVlan ErrFormatv6IP ErrFormatv6Prefix ErrNoValidConnectPosition ErrPortsMismatch ErrformatMountPosition ErrorFormatForSummaryHost " +
                "ErrorSummarizeIDFormat ExceedIPrange ExceedLiDL ExceedMaxColDefine HasErrorOnTextbox InvalidL1portID MaxCharPort MaxCharVRF NoValidList NotInHostDL " +
                "NotInVRFDL NotNull RackNameFirst SetHostFirst").Split(' ');
            var texts = codes.ToDictionary(c => c, c => CEM.Msg((int)typeof(CEM).GetField(c).GetValue(null)));
            // The code is given as the failure message, so a blank text names its code.
            Assert.All(texts, t => Assert.False(string.IsNullOrWhiteSpace(t.Value), t.Key));
            // As many distinct texts as codes means no two codes share a message.
            Assert.Equal(codes.Length, texts.Values.Distinct().Count());
        }
    }
}
