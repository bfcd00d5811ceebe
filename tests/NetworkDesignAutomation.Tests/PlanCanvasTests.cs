/*
 * Drives the main window end to end through Windows Forms. Each test opens the form, builds a plan
 * by raising mouse events on the palette and canvas through reflection, and checks the static
 * MDB.DB and cfg.data tables that the handlers change. Every raised event is followed by a pump of
 * the message loop, so queued handlers and redraws run before the next step or assertion. Modal
 * dialogs are answered by a timer that OnDialog arms before the action that opens them. Plans are
 * saved to and reloaded from a temp folder, and Dispose clears the plan state and the hook file
 * between tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using Xunit;
using static NetworkDesignAutomation.Tests.TestApp;

namespace NetworkDesignAutomation.Tests
{
    /// <summary>Plan file and canvas jobs of the main window, driven through its own handlers and mouse events.</summary>
    public class PlanCanvasTests : IDisposable
    {
        /// <summary>Later tests start without this class's plans.</summary>
        public void Dispose()
        {
            // xUnit builds a new instance for each test and disposes it afterwards, so this runs
            // after every test. File.Delete does nothing when the hook file was never placed, so
            // tests that skip File -> Open need no special case.
            ForgetPlan();
            File.Delete(HookPath);
        }

        /// <summary>The path COM.GetOpenFile answers under test (MDB.testFlag), as a Mono path.</summary>
        static string HookPath => COM.GetOpenFile().Replace('\\', '/');

        /// <summary>
        /// Copies a saved plan to the fixed path that File -&gt; Open and the merge dialog's file
        /// button pick up under test. The folder is created first because File.Copy does not create
        /// directories. Overwrite is on, so a later test can replace an earlier test's file.
        /// </summary>
        static void PutAtHookPath(string plan)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(HookPath));
            File.Copy(plan, HookPath, true);
        }

        /// <summary>
        /// Instance members of any visibility, so that Control's protected On* raisers and the
        /// form's private event handlers can be found by name.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;


        /// <summary>
        /// Calls Control.OnClick by reflection because PerformClick exists only on button-like
        /// types. The named control is fetched through Get, and the short pump lets the click
        /// handler's follow-up messages run.
        /// </summary>
        static void Press(Form form, string button)
        {
            typeof(Control).GetMethod("OnClick", All).Invoke(Get<Control>(form, button), new object[] { EventArgs.Empty });
            Pump(50);
        }

        /// <summary>
        /// PerformClick runs the menu item's handler synchronously. The pump afterwards lets any
        /// timer armed by OnDialog tick and posted work finish before the test goes on.
        /// </summary>
        static void Click(Form form, string item) { Get<ToolStripItem>(form, item).PerformClick(); Pump(50); }

        /// <summary>
        /// Builds a left-button MouseEventArgs with the given click count and client coordinates,
        /// then calls the matching protected method. For example, ev "MouseDown" resolves to
        /// OnMouseDown. The 80 ms pump gives the canvas time to redraw and update its hover state
        /// before the next event.
        /// </summary>
        static void Raise(Control c, string ev, int x, int y, int clicks = 1)
        {
            typeof(Control).GetMethod("On" + ev, All).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0) });
            Pump(80);
        }

        /// <summary>
        /// Spins the message loop for at least ms milliseconds, with one DoEvents call about every
        /// 5 ms; for ms = 50 that is roughly ten passes. Timers armed by OnDialog tick only while
        /// this loop or a modal dialog's own loop is running.
        /// </summary>
        static void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            do { Application.DoEvents(); Thread.Sleep(5); } while (DateTime.Now < end);
        }

        /// <summary>Acts on the next dialog of type T once its modal loop runs.</summary>
        static void OnDialog<T>(Action<T> act, string typeName = null) where T : Form
        {
            // A WinForms timer ticks on the UI thread, and it keeps ticking inside a modal
            // ShowDialog loop, so it can reach a dialog opened by the same call that blocks the
            // test. Every 100 ms it looks for a visible form of type T whose runtime type name
            // also matches typeName when one is given.
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (typeName == null || x.GetType().Name == typeName));
                if (f == null) return;
                // The timer is stopped and disposed before act runs, so a dialog that stays open
                // while act works cannot cause act to run a second time.
                t.Stop(); t.Dispose(); act(f);
            };
            t.Start();
        }

        /// <summary>Types a path into the next file dialog (Mono's own form) and presses its Save button.</summary>
        static void SaveDialogAnswers(string path) => OnDialog<Form>(f =>
        {
            // Collects every nested control because the path box and the button sit inside panels.
            // The path goes into an editable combo box of exactly the ComboBox type, not a
            // subclass. The button is matched on its caption with the mnemonic ampersand removed,
            // so "&Save" also matches.
            var all = Controls(f).ToList();
            all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
        }, "DialogForm");

        /// <summary>
        /// Depth-first walk that yields each child before that child's descendants; the starting
        /// control itself is not part of the result.
        /// </summary>
        static IEnumerable<Control> Controls(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));

        static FmMainUI Open()
        {
            // Clearing OldDataPath and saving it keeps the new window from reloading the last plan
            // at start, so every test begins with an empty plan. OpenBringsBack... sets this value
            // the other way on purpose.
            CSappSetting.appdata.OldDataPath = ""; CSappSetting.Save();
            var form = TestApp.Open();
            Pump(600); // the canvas ignores the mouse until the tab change settles (FinTabChanging)
            return form;
        }

        static DtMainUI DC(Form f) => Get<DtMainUI>(f, "DC");

        /// <summary>
        /// Turns a shape's plan position into canvas client coordinates by subtracting the scroll
        /// offsets, with +10 on each axis so the point lands inside the shape instead of on its
        /// corner. For example, Left 200 and Top 150 with both scrollbars at 0 give (210, 160).
        /// </summary>
        static Point At(DtMainUI dc, BsItemsObject h)
            => new Point((int)h.Left + 10 - dc.HscrollMain.Value, (int)h.Top + 10 - dc.VscrollMain.Value);

        /// <summary>Drags palette item <paramref name="index"/> onto the canvas and names its model in FmSelectDevice.</summary>
        static ItemsHostDL AddFromPalette(Form form, int index, int x, int y, string device)
        {
            // The host count is read before the drag so the assertion below proves that exactly
            // one host was added, and that the last row of HostDL is the new host.
            var dc = DC(form); var menu = dc.PictMenu;
            var item = dc.MenuObjects[index];
            int n = MDB.DB.HostDL.Count;
            // Moving over the palette item and then pressing the button starts the drag. The drop
            // point is taken from the cursor, which is placed over the canvas point in screen
            // coordinates. The MouseUp position of x = -10 lies outside the palette.
            Raise(menu, "MouseMove", item.Left + 5, item.Top + 5);
            Raise(menu, "MouseDown", item.Left + 5, item.Top + 5);
            Cursor.Position = dc.PictMain.PointToScreen(new Point(x, y));
            // Armed before MouseUp because the drop opens FmSelectDevice modally. The timer types
            // the model name into CmbDevice and confirms with BtnOK.
            OnDialog<FmSelectDevice>(f => { Get<ComboBox>(f, "CmbDevice").Text = device; Get<Button>(f, "BtnOK").PerformClick(); });
            Raise(menu, "MouseUp", -10, y);
            // A model without ports opens FmObjectEdit on its port tab; it is closed as the user would.
            if (dc.FmObjectEditBox != null && !dc.FmObjectEditBox.IsDisposed) { dc.FmObjectEditBox.Close(); Pump(50); }
            Assert.Equal(n + 1, MDB.DB.HostDL.Count);
            return MDB.DB.HostDL.Last();
        }

        /// <summary>Clicks an empty spot first (dropping any selection, which a selected cable tool would join to), then the object.</summary>
        static void ClickOn(DtMainUI dc, BsItemsObject h)
        {
            // The spot at (3,3) lies away from the hosts, which these tests place at x 200 or
            // more. The move before each press updates the hover target that the canvas uses to
            // decide which object a click hits.
            Raise(dc.PictMain, "MouseDown", 3, 3);
            Raise(dc.PictMain, "MouseUp", 3, 3);
            var p = At(dc, h);
            Raise(dc.PictMain, "MouseMove", p.X, p.Y);
            Raise(dc.PictMain, "MouseDown", p.X, p.Y);
            Raise(dc.PictMain, "MouseUp", p.X, p.Y);
        }

        /// <summary>Picks a cable type in the palette, then clicks host a and host b.</summary>
        static void Connect(Form form, BsItemsObject a, BsItemsObject b, int cable = 0)
        {
            // The index into MenuLines picks the cable type from the palette; for example, 1 gives
            // the SMF cable asserted in HostsComeFrom.... Host a is clicked through ClickOn. Host
            // b is clicked directly, because an empty-spot click at that point would drop a, the
            // end the cable starts from.
            var dc = DC(form);
            var ln = dc.MenuLines[cable];
            Raise(dc.PictMenu, "MouseMove", ln.Left + 5, ln.Top + 5);
            Raise(dc.PictMenu, "MouseClick", ln.Left + 5, ln.Top + 5);
            ClickOn(dc, a);
            var p = At(dc, b);
            Raise(dc.PictMain, "MouseMove", p.X, p.Y);
            Raise(dc.PictMain, "MouseDown", p.X, p.Y);
            Raise(dc.PictMain, "MouseUp", p.X, p.Y);
        }

        /// <summary>File -> New; an unsaved plan counts as changed, so the save it asks for goes to a spare file.</summary>
        static void NewPlan(Form form)
        {
            // SaveFile is empty only while the plan has never been saved. Only in that case does
            // New ask for a save, so the dialog is answered first with a spare temp path.
            if (DC(form).SaveFile == "") SaveDialogAnswers(NewPlanPath());
            Click(form, "MakeNewItem");
            Pump(600);
        }

        /// <summary>Drops a file onto the window; an unsaved current plan is first saved to a spare file, as asked.</summary>
        static void Drop(Form form, string path)
        {
            if (DC(form).SaveFile == "") SaveDialogAnswers(NewPlanPath());
            // Since a real drag cannot be simulated, the private DragDrop handler is called
            // directly with a FileDrop payload of one path. The 600 ms pump lets loading the plan
            // and redrawing it finish.
            var data = new DataObject(DataFormats.FileDrop, new[] { path });
            form.GetType().GetMethod("FmMainUI_DragDrop", All).Invoke(form, new object[] { form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            Pump(600);
        }

        /// <summary>
        /// The file name is always plan.ndb, which the lock file pattern ~plan.ndb_* in the tests
        /// relies on.
        /// </summary>
        static string NewPlanPath() => Path.Combine(TestApp.TempDir(), "plan.ndb");

        /// <summary>Two hosts joined by one cable, saved with File -> Save as.</summary>
        static string MakeSavedPlan(Form form)
        {
            // Palette items 0 and 1 are the RT and L3SW types, in the order the first test
            // asserts, so the hosts come out as RT001 and L3SW001. Both hosts are joined with
            // cable type 0.
            var a = AddFromPalette(form, 0, 200, 150, "RT-1000");
            var b = AddFromPalette(form, 1, 500, 150, "SW-2000");
            Connect(form, a, b);
            var path = NewPlanPath();
            SaveDialogAnswers(path);
            Click(form, "SaveWithNameItem");
            return path;
        }

        /// <summary>
        /// Builds a text fingerprint of the plan from four sections joined with '|': visible hosts
        /// sorted by name with their X,Y; cable rows; IP rows; and segments with length and VLAN.
        /// Each section is sorted, so the same plan loaded twice compares equal whatever order its
        /// rows were read in.
        /// </summary>
        static string Summary() => string.Join(";", MDB.DB.HostDL.Where(h => h.IsVisible).OrderBy(h => h.HostName).Select(h => h.HostName + "@" + h.X + "," + h.Y))
            + "|" + string.Join(";", MDB.DB.PortDL.Select(p => p.SrcHostName + ":" + p.SrcPortName + "-" + p.DstHostName + ":" + p.DstPortName + " " + p.LineType1).OrderBy(s => s))
            + "|" + string.Join(";", MDB.DB.IPDL.Select(i => i.HostName + " " + i.IPAddress).OrderBy(s => s))
            + "|" + string.Join(";", MDB.DB.SegDL.Select(s => s.NetAddress + "/" + s.Len + " v" + s.Vlan).OrderBy(s => s));

        /// <summary>
        /// New must first save the changed plan, then reset to an empty plan whose palette holds
        /// the baseline object types and cable types.
        /// </summary>
        [Fact]
        public void NewPlanOffersToSaveThenStartsEmptyWithBaselinePalette()
        {
            using (var form = Open())
            {
                // Adding a host marks the plan as changed, so New asks for a save, and the dialog
                // is answered in advance with the temp path. The assertions then check that the
                // file was written before the reset and that the new plan has no hosts and no save
                // file.
                AddFromPalette(form, 2, 300, 200, "L2-1");
                var path = NewPlanPath();
                SaveDialogAnswers(path);
                Click(form, "MakeNewItem");

                Assert.True(File.Exists(path));
                Assert.Empty(MDB.DB.HostDL);
                Assert.Equal("", DC(form).SaveFile);
                Assert.Equal(new[] { "RT", "L3SW", "L2SW", "FW", "SV", "PC" }, cfg.data.DB.ObjDL.Select(o => o.ObjType));
                Assert.Equal(3, cfg.data.DB.CableDL.Count);
            }
        }

        [Fact]
        public void SaveAsWritesZipAndRemembersPathLockFollowsTheOpenPlan()
        {
            using (var form = Open())
            {
                // A saved plan is a zip archive holding DBnet.xml, Config.xml and at least one
                // entry under loginInfo/.
                var path = MakeSavedPlan(form);

                using (var zip = ZipFile.OpenRead(path))
                {
                    var names = zip.Entries.Select(e => e.FullName).ToList();
                    Assert.Contains("DBnet.xml", names);
                    Assert.Contains("Config.xml", names);
                    Assert.Contains(names, n => n.StartsWith("loginInfo/"));
                    // Only the first four bytes of DBnet.xml are read and compared with GLN.solt.
                    var head = new byte[4];
                    using (var s = zip.GetEntry("DBnet.xml").Open()) s.Read(head, 0, 4);
                    Assert.Equal(GLN.solt, head);
                }
                // Save as records the path in the application data file, and a lock file named
                // ~plan.ndb_ with a suffix appears beside the plan. Closing the form must remove
                // the lock file again.
                Assert.Contains(path, File.ReadAllText(CSappSetting.AppDataPath));
                Assert.Single(Directory.GetFiles(Path.GetDirectoryName(path), "~plan.ndb_*"));
                form.Close();
                Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(path), "~plan.ndb_*"));
            }
        }

        [Fact]
        public void OpenBringsBackThePlanFromMenuDropArgumentAndLastPlan()
        {
            // One saved plan is loaded in four ways: drop onto the window, File -> Open, the last
            // plan at start, and the command-line path. Each load must give the same Summary.
            string path, saved;
            using (var form = Open())
            {
                path = MakeSavedPlan(form);
                saved = Summary();
                // A single cable is stored as two PortDL rows, one for each end.
                Assert.Equal(2, MDB.DB.PortDL.Count);
                NewPlan(form);
                Assert.Empty(MDB.DB.HostDL);

                // Drag and drop of the file onto the window.
                Drop(form, path);
                Assert.Equal(saved, Summary());
                // After New closed the plan and the drop reopened it, exactly one lock file
                // remains, so the earlier lock was released.
                Assert.Single(Directory.GetFiles(Path.GetDirectoryName(path), "~plan.ndb_*"));

                // File -> Open: under test COM.GetOpenFile answers its fixed test path.
                PutAtHookPath(path);
                NewPlan(form);
                SaveDialogAnswers(NewPlanPath());
                Click(form, "OpenItem");
                Assert.Equal(saved, Summary());
            }
            // The last plan at start (Appdata.xml), and the command-line argument.
            CSappSetting.appdata.OldDataPath = path; CSappSetting.Save();
            // These two opens come after the first form is closed. With OldDataPath set, a fresh
            // window loads that plan at start; with GLN.DefinedFile set, the command-line path
            // loads it in the same way.
            using (var form = TestApp.Open()) Assert.Equal(saved, Summary());
            GLN.DefinedFile = path;
            using (var form = TestApp.Open()) Assert.Equal(saved, Summary());
        }

        [Fact]
        public void CloseSavesOnlyWhenThePlanChanged()
        {
            string path;
            using (var form = Open())
            {
                path = MakeSavedPlan(form);
                // The pause of more than a second ensures that any rewrite on close would show a
                // later write time, even on file systems that store times to the second. An
                // unchanged plan must keep its old time.
                var time = File.GetLastWriteTimeUtc(path);
                Thread.Sleep(1100);
                form.Close();
                Assert.Equal(time, File.GetLastWriteTimeUtc(path));
            }
            // The plan is reopened through the command-line path and gets a third host. Closing
            // the form saves that change, and the next window, which loads the same DefinedFile,
            // sees three hosts.
            GLN.DefinedFile = path;
            using (var form = TestApp.Open())
            {
                Pump(600);
                AddFromPalette(form, 4, 300, 400, "SV-1");
                form.Close();
            }
            using (var form = TestApp.Open()) Assert.Equal(3, MDB.DB.HostDL.Count);
        }

        [Fact]
        public void DropOfAFileThatIsNoPlanIsRefused()
        {
            using (var form = Open())
            {
                // DragEnter is called directly with a .txt file, and it must set Effect to None so
                // that the window refuses the drop.
                var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "/tmp/x.txt" }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                form.GetType().GetMethod("FmMainUI_DragEnter", All).Invoke(form, new object[] { form, e });
                Assert.Equal(DragDropEffects.None, e.Effect);
            }
        }

        [Fact]
        public void MergeAddsTheOtherPlansEnvironmentAndHosts()
        {
            using (var form = Open())
            {
                // The two-host plan is put at the hook path so that the merge dialog's file button
                // picks it. The current plan is a new one with a single PC host, and LIDL rows are
                // counted because each merge is expected to add one environment row.
                var path = MakeSavedPlan(form);
                PutAtHookPath(path);
                NewPlan(form);
                AddFromPalette(form, 5, 300, 300, "PC-1");
                int lis = MDB.DB.LIDL.Count;

                OnDialog<FmFileMerge>(f => { Get<Button>(f, "BtnFileSelect").PerformClick(); Get<Button>(f, "BtnOK").PerformClick(); });
                Click(form, "FileMergeItem");

                // After the merge, environments are switched on, hosts total 1 + 2 = 3, and both
                // cable rows carry the ID of the newly added LIDL row.
                Assert.True(cfg.data.useEnv);
                Assert.Equal(lis + 1, MDB.DB.LIDL.Count);
                Assert.Equal(3, MDB.DB.HostDL.Count);
                Assert.Equal(2, MDB.DB.PortDL.Count);
                Assert.All(MDB.DB.PortDL, p => Assert.Equal(MDB.DB.LIDL.Last().ID, p.LiID));

                // the plan dropped on the dialog instead of chosen; then chosen twice, the second
                // choice replacing the first one's rows
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                // Call raises the dialog's OnDragDrop with the plan, as an alternative to choosing
                // it with the button, and BtnOK merges it a second time.
                OnDialog<FmFileMerge>(f => { Call(f, "OnDragDrop", drop); Get<Button>(f, "BtnOK").PerformClick(); });
                Click(form, "FileMergeItem");
                Assert.Equal(lis + 2, MDB.DB.LIDL.Count);
                // Choosing the file twice before OK still adds one environment, because the second
                // choice replaces the first one's rows. Hosts therefore grow by two for each
                // merge: 3, then 5, then 7.
                OnDialog<FmFileMerge>(f => { Get<Button>(f, "BtnFileSelect").PerformClick(); Get<Button>(f, "BtnFileSelect").PerformClick(); Get<Button>(f, "BtnOK").PerformClick(); });
                Click(form, "FileMergeItem");
                Assert.Equal(lis + 3, MDB.DB.LIDL.Count);
                Assert.Equal(7, MDB.DB.HostDL.Count);
            }
        }

        /// <summary>
        /// Formats one cable as SrcHost:SrcPort-DstHost:DstPort LineType. Each field comes from a
        /// lookup by property name, so a PortDL row and a grid row produce the same text.
        /// </summary>
        static string Text(Func<string, object> v) => v("SrcHostName") + ":" + v("SrcPortName") + "-" + v("DstHostName") + ":" + v("DstPortName") + " " + v("LineType1");

        /// <summary>The visible hosts and the cables drawn on the canvas, then the cable rows of the Port tab, in one environment.</summary>
        static string Shown(FmMainUI form, string env)
        {
            // Hosts and cables are filtered by IsVisible and IsEnabled as they stand, so this part
            // reflects whichever environment PickEnv last selected. The Port tab is then opened so
            // that PortDGV is filled, its rows are kept when their LI column equals env, and the
            // physical tab is selected again.
            var canvas = string.Join(";", MDB.DB.HostDL.Where(h => h.IsVisible).Select(h => h.HostName).OrderBy(s => s))
                + "|" + string.Join(";", MDB.DB.PortDL.Where(p => p.IsEnabled).Select(p => Text(n => Get(p, n))).OrderBy(s => s));
            Get<TabControl>(form, "tabControl").SelectedTab = Get<TabPage>(form, "PortTab"); Pump(600);
            // Finds a cell by its column's DataPropertyName instead of its index, so column order
            // does not affect the lookup.
            Func<DataGridViewRow, string, object> cell = (r, n) => r.Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.DataPropertyName == n).Value;
            var rows = Get<DataGridView>(form, "PortDGV").Rows.Cast<DataGridViewRow>().Where(r => env.Equals(cell(r, "LI")));
            var shown = canvas + "|" + string.Join(";", rows.Select(r => Text(n => cell(r, n))).OrderBy(s => s));
            Get<TabControl>(form, "tabControl").SelectedTab = Get<TabPage>(form, "PhyTab"); Pump(600);
            return shown;
        }

        /// <summary>Picks an environment in the toolbar box, as from its drop-down.</summary>
        static void PickEnv(FmMainUI form, string env)
        {
            // OnDropDown is raised before SelectedItem is set, as when the user opens the list.
            // env must then be one of the list's items.
            var combo = Get<SpComboLI>(form, "ComboLI");
            Call(combo, "OnDropDown", EventArgs.Empty);
            combo.SelectedItem = env; Pump(600);
        }

        [Fact]
        public void MergedCableKeepsItsHostsAndPortsAndThePlanSavesAndReopens()
        {
            using (var form = Open())
            {
                // plan2 has FW001 and SV001 joined by cable type 2. It is saved, captured in
                // environment "default", and put at the hook path before plan1 is built in a new
                // plan.
                Connect(form, AddFromPalette(form, 3, 200, 150, "FW-1"), AddFromPalette(form, 4, 500, 150, "SV-1"), 2);
                var plan2 = NewPlanPath();
                SaveDialogAnswers(plan2);
                Click(form, "SaveWithNameItem");
                var shown = Shown(form, "default");
                Assert.StartsWith("FW001;SV001|", shown);
                PutAtHookPath(plan2);
                NewPlan(form);
                var plan1 = MakeSavedPlan(form); // RT001 and L3SW001 joined, their ports numbered as plan2's are
                var kept = Shown(form, "default");

                // Merging plan2 into plan1 places plan2's hosts and cables in an environment named
                // default1, while plan1's own content stays in default.
                OnDialog<FmFileMerge>(f => { Get<Button>(f, "BtnFileSelect").PerformClick(); Get<Button>(f, "BtnOK").PerformClick(); });
                Click(form, "FileMergeItem");
                // Each environment must show the same canvas and Port-tab rows as before the
                // merge. The check runs once right after the merge and again after overwrite, New,
                // and reopening plan1 by drop, so the merged environment survives the file round
                // trip.
                void AssertMerged()
                {
                    PickEnv(form, "default1");
                    Assert.Equal(shown, Shown(form, "default1"));
                    PickEnv(form, "default");
                    Assert.Equal(kept, Shown(form, "default"));
                }
                AssertMerged();
                Click(form, "OverWriteItem");
                NewPlan(form);
                Drop(form, plan1);
                AssertMerged();
            }
        }

        [Fact]
        public void HostsComeFromPaletteAndDeviceListAndACableAddsAPortPair()
        {
            using (var form = Open())
            {
                // The first host comes from the palette and takes L3SW as its type with the chosen
                // model. The second comes from the device list, with no device dialog armed,
                // because the dragged row already names the model.
                var dc = DC(form);
                var a = AddFromPalette(form, 1, 200, 150, "SW-3000");
                Assert.Equal("L3SW", a.ObjType);
                Assert.Equal("SW-3000", a.Device);

                // Device list: the model row is dragged from the grid onto the canvas.
                Press(form, "BtnPhyDevice");
                Assert.Equal(1, dc.StateMenu);
                var grid = Get<DataGridView>(form, "PhyDeviceDGV");
                // The current cell becomes the first cell that holds SW-3000. MouseUp off the
                // grid, with the cursor over the canvas point, then drops that model as a new
                // host.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => "SW-3000".Equals(c.Value))).Cells.Cast<DataGridViewCell>().First(c => "SW-3000".Equals(c.Value));
                Cursor.Position = dc.PictMain.PointToScreen(new Point(500, 150));
                Raise(grid, "MouseUp", -10, 10);
                var b = MDB.DB.HostDL.Last();
                Assert.Equal(2, MDB.DB.HostDL.Count);
                Assert.Equal("SW-3000", b.Device);

                // The side panel is switched back to the object palette before connecting. A cable
                // adds one pair of port rows sharing a PairID, and host a has exactly one
                // connected port.
                Press(form, "BtnPhyMenu");
                Connect(form, a, b, 1);
                Assert.Equal(2, MDB.DB.PortDL.Count);
                Assert.Single(MDB.DB.PortDL.Select(p => p.PairID).Distinct());
                Assert.All(MDB.DB.PortDL, p => Assert.Equal("SMF", p.LineType1));
                Assert.Equal(1, a.NotNullPorts.Count(p => p.IsConnected));
            }
        }

        static ItemsHostDL Host(string name) => MDB.DB.HostDL.First(h => h.HostName == name);

        /// <summary>
        /// Midpoint of a cable, from CenterX and CenterY, minus the scroll offsets; this is where
        /// Hover and the double click aim.
        /// </summary>
        static Point At(DtMainUI dc, ItemsPortDL line) => new Point((int)line.CenterX - dc.HscrollMain.Value, (int)line.CenterY - dc.VscrollMain.Value);

        /// <summary>Moves the mouse onto a cable, which gives it the focus a right click acts on.</summary>
        static void Hover(DtMainUI dc, ItemsPortDL line)
        {
            // The pause lets earlier redraws finish, so that the mouse move finds the cable at its
            // current position.
            Pump(100);
            Raise(dc.PictMain, "MouseMove", At(dc, line).X, At(dc, line).Y);
        }

        /// <summary>Opens the canvas context menu the way a right click does, then clicks one of its (sub)items.</summary>
        static void Context(Form form, string item, string sub = null)
        {
            // Calls the private Opening handler with a fresh CancelEventArgs, which prepares the
            // menu for the hovered cable. Then it clicks either the item itself or the dropdown
            // item whose Text equals sub.
            form.GetType().GetMethod("MainContextMenu_Opening", All).Invoke(form, new object[] { form, new System.ComponentModel.CancelEventArgs() });
            var it = Get<ToolStripMenuItem>(form, item);
            (sub == null ? it : it.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == sub)).PerformClick();
            Pump(60);
        }

        [Fact]
        public void CableTypeCountAndChannelChangeFromTheContextMenu()
        {
            using (var form = Open())
            {
                var dc = DC(form);
                var a = AddFromPalette(form, 0, 200, 150, "RT-1");
                var b = AddFromPalette(form, 1, 500, 150, "SW-1");
                Connect(form, a, b);
                Hover(dc, MDB.DB.PortDL[0]);
                // The sub item is chosen by the Text of cable type 2, and every port row must then
                // read MMF. Asking for two cables gives four PortDL rows.
                Context(form, "ChangeLineConItem", cfg.data.DB.CableDL[2].Text);
                Assert.All(MDB.DB.PortDL, p => Assert.Equal("MMF", p.LineType1));

                Hover(dc, MDB.DB.PortDL[0]);
                Context(form, "ChangeLineNumConItem", "2");
                Assert.Equal(4, MDB.DB.PortDL.Count);

                Hover(dc, MDB.DB.PortDL[0]);
                // Enabling channels must leave an enabled row with a ChannelNumber above zero.
                // Disabling the channel on that row clears its Channel text.
                Context(form, "EnableChannelConItem");
                var ch = MDB.DB.PortDL.First(p => p.IsEnabled && p.ChannelNumber > 0);
                Hover(dc, ch);
                Context(form, "DisableChannelConItem");
                Assert.Equal("", ch.Channel);
            }
        }

        [Fact]
        public void HostAndCableEditDialogsChangeTheData()
        {
            using (var form = Open())
            {
                var dc = DC(form);
                var a = AddFromPalette(form, 0, 200, 150, "RT-1");
                var b = AddFromPalette(form, 1, 500, 150, "SW-1");
                Connect(form, a, b);

                // A double click on host a opens FmObjectEdit. Setting a cell's Value in code does
                // not end an edit, so OnCellEndEdit is raised by hand. The rename must reach the
                // cable rows' SrcHostName.
                var p = At(dc, a);
                Raise(dc.PictMain, "MouseMove", p.X, p.Y);
                Raise(dc.PictMain, "MouseDoubleClick", p.X, p.Y, 2);
                var edit = Assert.IsType<FmObjectEdit>(dc.FmObjectEditBox);
                var grid = Get<DataGridView>(edit, "HostDGV");
                grid[1, 0].Value = "CORE1";
                typeof(DataGridView).GetMethod("OnCellEndEdit", All).Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) });
                edit.Close(); Pump(600);
                Assert.Equal("CORE1", a.HostName);
                Assert.Contains(MDB.DB.PortDL, l => l.SrcHostName == "CORE1");

                Hover(dc, MDB.DB.PortDL[0]);
                Raise(dc.PictMain, "MouseDoubleClick", At(dc, MDB.DB.PortDL[0]).X, At(dc, MDB.DB.PortDL[0]).Y, 2);
                var line = Assert.IsType<FmLineEdit>(dc.FmObjectEditBox);
                var lg = Get<DataGridView>(line, "LineEditDGV");
                // Row 12 of LineEditDGV is the row the assertion below reads back as the cable's
                // Note.
                lg[1, 12].Value = "uplink";
                typeof(DataGridView).GetMethod("OnCellEndEdit", All).Invoke(lg, new object[] { new DataGridViewCellEventArgs(1, 12) });
                line.Close(); Pump(100);
                Assert.Contains(MDB.DB.PortDL, l => l.Note == "uplink");
            }
        }

        [Fact]
        public void DeleteUndoRedoCutCopyPasteAndFormatPaste()
        {
            using (var form = Open())
            {
                var dc = DC(form);
                var a = AddFromPalette(form, 0, 200, 150, "RT-1");
                var b = AddFromPalette(form, 3, 500, 150, "FW-1");
                Connect(form, a, b);
                // The long pump lets the two-host plan and its cable settle before editing starts.
                Pump(1200);

                // Delete hides the host, leaving its row with IsVisible false, and removes its
                // cables. Undo restores both, Redo repeats the delete, and the last Undo brings
                // both back before the copy steps.
                ClickOn(dc, a);
                Click(form, "DeleteConItem"); Pump(1200);
                Assert.False(Host("RT001").IsVisible);
                Assert.Empty(MDB.DB.PortDL);
                Click(form, "UndoItem");
                Assert.True(Host("RT001").IsVisible);
                Assert.Equal(2, MDB.DB.PortDL.Count);
                Click(form, "RedoItem");
                Assert.False(Host("RT001").IsVisible);
                Click(form, "UndoItem");

                // The mouse is moved over an empty spot before the paste, and the paste adds a
                // third visible host.
                ClickOn(dc, Host("RT001"));
                Click(form, "CopyItem");
                Raise(dc.PictMain, "MouseMove", 300, 400);
                Click(form, "PasteItem");
                Assert.Equal(3, MDB.DB.HostDL.Count(h => h.IsVisible));

                ClickOn(dc, Host("FW001"));
                Click(form, "TrimItem");
                Assert.False(Host("FW001").IsVisible);

                // The pasted copy's type is set to SV by hand, so the format paste from RT001 must
                // be what sets ObjType back to RT.
                ClickOn(dc, Host("RT001"));
                Click(form, "FormatCopyItem");
                var pasted = MDB.DB.HostDL.Last(h => h.IsVisible && h.HostName != "RT001");
                pasted.ObjType = "SV";
                ClickOn(dc, pasted);
                Click(form, "FormatPasteItem");
                Assert.Equal("RT", pasted.ObjType);
            }
        }

        [Fact]
        public void SummarizeAndReleaseFromTheToolBar()
        {
            using (var form = Open())
            {
                var a = AddFromPalette(form, 2, 200, 150, "L2-1");
                Click(form, "ToolBtnForceSum"); // baseline types are not summarized unless forced
                ClickOn(DC(form), a);
                Click(form, "SummarizingConItem");
                // Summarizing must give one ItemsSummarizedHost that holds exactly host a. A
                // double click on it opens FmSumObjectEdit, and DeSum removes it and shows a
                // again.
                var sum = Assert.Single(MDB.DB.HostDL.OfType<ItemsSummarizedHost>());
                Assert.Equal(a, Assert.Single(sum.NotNullHosts));

                var p = At(DC(form), sum);
                Raise(DC(form).PictMain, "MouseMove", p.X, p.Y);
                Raise(DC(form).PictMain, "MouseDoubleClick", p.X, p.Y, 2);
                Assert.IsType<FmSumObjectEdit>(DC(form).FmObjectEditBox);
                DC(form).FmObjectEditBox.Close(); Pump(100);

                Click(form, "ToolBtnDeSum");
                Assert.Empty(MDB.DB.HostDL.OfType<ItemsSummarizedHost>());
                Assert.True(a.IsVisible);

                // on the logical canvas the host's VRF is summarized and comes back the same way
                Get<TabControl>(form, "tabControl").SelectedTab = Get<TabPage>(form, "LogTab");
                Pump(700);
                // A single VRF, because the one physical host was copied to the logical canvas on
                // the first visit.
                var vrf = MDB.DB.VRFDL.Single();
                ClickOn(DC(form), vrf);
                Click(form, "SummarizingConItem");
                Assert.False(vrf.IsVisible);
                Click(form, "ToolBtnDeSum");
                Assert.True(vrf.IsVisible);
            }
        }

        [Fact]
        public void ZoomDisplayTogglesAndUpsideDown()
        {
            using (var form = Open())
            {
                var dc = DC(form);
                var a = AddFromPalette(form, 0, 200, 100, "RT-1");
                var b = AddFromPalette(form, 1, 200, 300, "SW-1");
                Assert.True(a.Y < b.Y);
                var bar = Get<TrackBar>(dc.TrackZoomBar, "trackBar");
                // Moving the zoom bar to its maximum must move SVM.Scale away from 100.
                bar.Value = bar.Maximum;
                Assert.NotEqual(100, SVM.Scale);


                // The settings are read before the clicks. OnClick is raised on the control that
                // each toolbar checkbox hosts, and each click must flip its setting.
                bool grid = cfg.data.IsDisplayedGrid, free = cfg.data.IsDisplaiedFreeName;
                foreach (var box in new[] { dc.ChkGrid, dc.ChkFree })
                    typeof(Control).GetMethod("OnClick", All).Invoke(box.Control, new object[] { EventArgs.Empty });
                Assert.NotEqual(grid, cfg.data.IsDisplayedGrid);
                Assert.NotEqual(free, cfg.data.IsDisplaiedFreeName);

                // Upside-down reverses vertical order: a was placed above b, at y 100 against 300,
                // and must end up below it.
                Click(form, "UpSideDownItem");
                Assert.True(a.Y > b.Y);
            }
        }

        [Fact]
        public void PaletteGetsNewObjectAndCableTypes()
        {
            using (var form = Open())
            {
                var dc = DC(form);
                var add = dc.MenuObjects.Last();
                // The last entry of each palette list works as an add button. Its edit dialog is
                // armed first, and the values typed into it must appear as a new LB object type
                // and a DAC 25G cable type.
                OnDialog<FmObjectMenuEdit>(f => { Get<TextBox>(f, "TextObjType").Text = "LB"; Get<Button>(f, "BtnOK").PerformClick(); });
                Raise(dc.PictMenu, "MouseMove", add.Left + 5, add.Top + 5);
                Raise(dc.PictMenu, "MouseClick", add.Left + 5, add.Top + 5);
                Assert.Contains(cfg.data.DB.ObjDL, o => o.ObjType == "LB");
                Assert.Contains(dc.MenuObjects, m => m.ObjType == "LB");

                var addLine = dc.MenuLines.Last();
                OnDialog<FmLineMenuEdit>(f => { Get<TextBox>(f, "TextLineType1").Text = "DAC"; Get<TextBox>(f, "TextSpeed").Text = "25G"; Get<Button>(f, "BtnOK").PerformClick(); });
                Raise(dc.PictMenu, "MouseMove", addLine.Left + 5, addLine.Top + 5);
                Raise(dc.PictMenu, "MouseClick", addLine.Left + 5, addLine.Top + 5);
                Assert.Contains(cfg.data.DB.CableDL, c => c.Category1 == "DAC" && c.Speed == "25G");
            }
        }

        [Fact]
        public void LogicalCanvasCopiesHostsAndLinksVrfToSegmentWithAnAddress()
        {
            using (var form = Open())
            {
                var dc = DC(form);
                var a = AddFromPalette(form, 0, 200, 150, "RT-1");
                var b = AddFromPalette(form, 1, 500, 150, "SW-1");
                Connect(form, a, b);
                // The first visit to LogTab copies the physical hosts, answered Yes under test, so
                // two hosts become two VRFs together with segments and two IP rows.
                Get<TabControl>(form, "tabControl").SelectedTab = Get<TabPage>(form, "LogTab");
                Pump(700);
                // The first visit asks to copy the physical hosts (answered Yes under test).
                Assert.Equal(2, MDB.DB.VRFDL.Count());
                Assert.NotEmpty(MDB.DB.SegDL);
                Assert.Equal(2, MDB.DB.IPDL.Count);

                // Segment item 0 of the logical palette is dropped at (300, 450) in the same way
                // as a host, which adds one SegDL row.
                int segs = MDB.DB.SegDL.Count;
                var seg = dc.MenuObjects[0];
                Raise(dc.PictMenu, "MouseMove", seg.Left + 5, seg.Top + 5);
                Raise(dc.PictMenu, "MouseDown", seg.Left + 5, seg.Top + 5);
                Cursor.Position = dc.PictMain.PointToScreen(new Point(300, 450));
                Raise(dc.PictMenu, "MouseUp", -10, 450);
                Assert.Equal(segs + 1, MDB.DB.SegDL.Count);
                var newSeg = MDB.DB.SegDL.Last();

                // Connecting a VRF to the new segment adds an IP row in that segment, and the
                // row's address must lie inside the segment's range.
                Connect(form, MDB.DB.VRFDL.First(), newSeg);
                var ip = MDB.DB.IPDL.Last();
                Assert.Equal(newSeg.ID, ip.SegmentID);
                Assert.True(newSeg.SegCS.CheckIPrange(ip.IPAddress));

                // Double clicks on the segment and then on the VRF must open their own edit forms,
                // each closed before the next step.
                var p = At(dc, newSeg);
                Raise(dc.PictMain, "MouseMove", p.X, p.Y);
                Raise(dc.PictMain, "MouseDoubleClick", p.X, p.Y, 2);
                Assert.IsType<FmSegmentEdit>(dc.FmObjectEditBox);
                dc.FmObjectEditBox.Close(); Pump(100);
                var v = At(dc, MDB.DB.VRFDL.First());
                Raise(dc.PictMain, "MouseMove", v.X, v.Y);
                Raise(dc.PictMain, "MouseDoubleClick", v.X, v.Y, 2);
                Assert.IsType<FmVrfEdit>(dc.FmObjectEditBox);
                dc.FmObjectEditBox.Close(); Pump(100);

                Press(form, "BtnRouting");
                Assert.Equal(4, dc.StateMenu);

                // IPs, segments and VLANs come back from the saved plan.
                var path = NewPlanPath();
                // Save, New, which must clear the IP rows, and a drop back must restore a Summary
                // that includes the IPs, segments and VLANs.
                SaveDialogAnswers(path);
                Click(form, "SaveWithNameItem");
                var saved = Summary();
                NewPlan(form);
                Assert.Empty(MDB.DB.IPDL);
                Drop(form, path);
                Assert.Equal(saved, Summary());
            }
        }

        [Fact]
        public void PlanSavedInEnglishKeepsItsShapesWhenOpenedInJapanese()
        {
            // The plan is saved while the language is English. Checking RadioJapan changes the
            // language setting, which the next Open picks up.
            var path = NewPlanPath();
            using (var form = Open())
            {
                SaveDialogAnswers(path);
                Click(form, "SaveWithNameItem");
                Click(form, "PropertyItem");
                Get<RadioButton>(form, "RadioJapan").Checked = true; // applies on restart
            }
            // The finally block sets the language back to English and saves it, so later tests
            // start in English even when an assertion here fails.
            try
            {
                using (var form = Open())
                {
                    // The PC type's Corner is compared with the Japanese shape name, both for a
                    // new plan's palette and after dropping the plan saved in English.
                    Assert.Equal("楕円", cfg.data.DB.ObjDL.Single(o => o.ObjType == "PC").Corner); // a new plan's palette
                    Drop(form, path);
                    Assert.Equal("楕円", cfg.data.DB.ObjDL.Single(o => o.ObjType == "PC").Corner);
                }
            }
            finally { CSappSetting.appdata.Lang = "en"; CSappSetting.Save(); }
        }
    }
}
