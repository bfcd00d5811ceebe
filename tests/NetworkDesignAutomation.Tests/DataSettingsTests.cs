/*
 * UI tests that drive the main form the way a user would: through search and the filter box, Excel
 * export and import, rack mounting, config generation, settings, and save and reopen. The TestApp
 * helpers do the work: each test opens the form, adds rows to MDB.DB, and sets up the answer to
 * any dialog with OnDialog before the click that shows it. It then clicks menu items and checks
 * the data, workbooks or files that result. WithFile and the bad-file case turn MDB.testFlag off
 * so the real file dialogs and message boxes appear, and they turn it back on in finally. The
 * settings test restores Appdata.xml and the UI culture the same way.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Xml.Linq;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using ClosedXML.Excel;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Common.Search;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using Xunit;
using static NetworkDesignAutomation.Tests.TestApp;

namespace NetworkDesignAutomation.Tests
{
    /// <summary>
    /// Every test opens its own form, and the helpers below share the workbook and dialog handling
    /// between them.
    /// </summary>
    public class DataSettingsTests
    {

        /// <summary>Answers the next file or folder dialog (Mono's own dialog form) with path.</summary>
        static void AnswerFileDialog(string path) => OnDialog(f => f.GetType().FullName.Contains("CommonDialog"), f =>
        {
            // Mono's dialog form holds the file-name box as its last ComboBox; a folder dialog has
            // no such box, so its path goes onto the FolderBrowserDialog read from the form's
            // "owner" field.
            var all = f.Controls.Cast<Control>().ToList();
            var box = all.LastOrDefault(c => c.GetType() == typeof(ComboBox));
            // The first button captioned Save, Open or OK then confirms, so one helper covers
            // save, open and folder dialogs.
            if (box != null) box.Text = path; else ((FolderBrowserDialog)Get(f, "owner")).SelectedPath = path;
            ((Button)all.First(c => c is Button b && (b.Text == "Save" || b.Text == "Open" || b.Text == "OK"))).PerformClick();
        });

        /// <summary>
        /// Adds a visible host straight to the plan's host list and returns it, so a test can set
        /// more fields on the same object afterwards.
        /// </summary>
        static ItemsHostDL Host(string name, string device = null)
        {
            var h = new ItemsHostDL { HostName = name, IsVisible = true, Device = device };
            MDB.DB.HostDL.Add(h);
            return h;
        }

        /// <summary>
        /// Tab captions double as worksheet names in exported workbooks, so sheets are always
        /// looked up through this.
        /// </summary>
        static string TabText(FmMainUI form, string tab) => ((TabPage)Get(form, tab)).Text;

        /// <summary>
        /// Checks that the search dialog finds the first match, that the down and up items step
        /// between matches, and that the tool bar filter hides non-matching rows.
        /// </summary>
        [Fact]
        public void SearchFindsNextAndBackAndFilterBoxFilters()
        {
            using (var form = TestApp.Open())
            {
                // Two of the three names contain "core", so stepping down from core-sw01 must skip
                // edge-rt02 and land on core-sw03.
                foreach (var n in new[] { "core-sw01", "edge-rt02", "core-sw03" }) Host(n);
                var tabs = (TabControl)Get(form, "tabControl");
                tabs.SelectedTab = (TabPage)Get(form, "HostTab");
                Application.DoEvents();
                var dgv = (DataGridView)Get(form, "HostDGV");
                // The search handler types the text and searches; if the dialog is still open
                // afterwards it is cancelled, so the click below always returns.
                OnDialog(f => f is FormSearch, f =>
                {
                    ((TextBox)Get(f, "SearchText")).Text = "core";
                    Click(f, "SearchBtn");
                    if (f.Visible) Click(f, "ChancelBtn");
                });
                Click(form, "SearchItem");
                Assert.Equal("core-sw01", dgv.CurrentCell.Value);
                Click(form, "SearchDownItem");
                Assert.Equal("core-sw03", dgv.CurrentCell.Value);
                Click(form, "SearchUPItem");
                Assert.Equal("core-sw01", dgv.CurrentCell.Value);
                // text that is nowhere: its own message code and the cell stays
                OnDialog(f => f is FormSearch, f => { ((TextBox)Get(f, "SearchText")).Text = "zzz"; Click(f, "ChancelBtn"); });
                Click(form, "SearchItem");
                // The click shows no result, so the private SearchNext is called by reflection to
                // read the message code it returns for text that appears nowhere.
                var fs = Get(form, "FS");
                Assert.Equal(CEM.CannotFindSearchStr, fs.GetType().GetMethod("SearchNext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fs, null));
                Assert.Equal("core-sw01", dgv.CurrentCell.Value);

                // the tool bar's filter box hides the rows that do not match (after its 0.5 s pause)
                ((ToolStripTextBox)Get(form, "TextSearch")).Text = "rt0";
                // Pumps messages for about 2 s in 100 ms steps, well past the filter's 0.5 s
                // pause, so its timer has fired.
                for (var i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                // Non-vacant hosts with Filter 0 are taken as the rows still shown; only edge-rt02
                // contains "rt0".
                Assert.Equal(new[] { "edge-rt02" }, MDB.DB.HostDL.Where(c => !c.IsVacant && c.Filter == 0).Select(c => c.HostName));
            }
        }

        /// <summary>
        /// Export with IP data must give one sheet for each table tab and one for each segment.
        /// </summary>
        [Fact]
        public void ExportDataWritesOneSheetPerTableTabAndPerSegment()
        {
            using (var form = TestApp.Open())
            {
                Host("sw01"); Host("sw02");
                // This segment's network address becomes the name of its own sheet, added to the
                // expected names below.
                MDB.DB.SegDL.Add(new ItemsSegDL { NetAddress = "10.1.0.0", Len = "24" });
                var file = Path.Combine(TestApp.TempDir(), "data.xlsx");
                OnDialog(f => f is FmExportData, f =>
                {
                    ((TextBox)Get(f, "textFile")).Text = file;
                    ((CheckBox)Get(f, "CheckWithIP")).Checked = true;
                    Click(f, "BtnOK");
                });
                Click(form, "DataExportItem");
                using (var wb = new XLWorkbook(file))
                {
                    // Six tab sheets plus one segment sheet gives seven names; both lists are
                    // sorted so sheet order does not matter.
                    var sheets = new[] { "HostTab", "PortTab", "IPTab", "VlanTab", "SegTab", "RackTab" }.Select(t => TabText(form, t)).ToList();
                    sheets.Add("10.1.0.0");
                    Assert.Equal(sheets.OrderBy(x => x), wb.Worksheets.Select(w => w.Name).OrderBy(x => x));
                    var hosts = wb.Worksheet(TabText(form, "HostTab")).CellsUsed().Select(c => c.GetString()).ToList();
                    Assert.Contains("sw01", hosts);
                    Assert.Contains("sw02", hosts);
                }
            }
        }

        /// <summary>
        /// Covers a full import from a filled-in template, a diff import on top of it, and a file
        /// that is not a workbook.
        /// </summary>
        [Fact]
        public void ImportTemplateFilledInReplacesDiffAddsAndLaysOutHosts()
        {
            using (var form = TestApp.Open())
            {
                var tmpl = Path.Combine(TestApp.TempDir(), "template.xlsx");
                // The empty template is written through the save dialog, which is answered with
                // tmpl here.
                AnswerFileDialog(tmpl);
                Click(form, "ExportNullDataItem");
                // old01 is added after the template was written, so the full import must drop it.
                Host("old01");
                // The port columns take the first configured cable's categories and speed, so the
                // imported cable type is one the program knows.
                var cable = cfg.data.DB.CableDL.First();
                // a blank line between filled rows, as a user may leave one
                var full = Edit(form, tmpl, ("HostTab", "HostName", new[] { "imp01", "", "imp02" }),
                    ("PortTab", "SrcHostName", new[] { "imp01" }), ("PortTab", "SrcPortName", new[] { "Gi1/0/1" }),
                    ("PortTab", "DstHostName", new[] { "imp02" }), ("PortTab", "DstPortName", new[] { "Gi1/0/1" }),
                    ("PortTab", "LineType1", new[] { cable.Category1 }), ("PortTab", "LineType2", new[] { cable.Category2 }), ("PortTab", "Speed", new[] { cable.Speed }));
                // The full import replaces the plan, so only imp01 and imp02 remain.
                WithFile(form, "DataImportItem", full);
                // exactly the filled rows: the blank line adds none
                var hosts = MDB.DB.HostDL.ToList();
                Assert.Equal(new[] { "imp01", "imp02" }, hosts.Select(c => c.HostName));
                // The single cable row in the sheet ends as two port entries.
                Assert.Equal(2, MDB.DB.PortDL.Count);
                // the layout gives each cabled host its own place on the physical canvas
                Assert.All(hosts, h => Assert.True(h.X >= 1 && h.Y >= 1));
                // Two distinct positions for two hosts means the layout put no host on top of
                // another.
                Assert.Equal(2, hosts.Select(h => (h.X, h.Y)).Distinct().Count());

                // Edit appends after each column's filled cells, so these rows follow the rows
                // already in the template; the blank middle IP row checks that gaps are skipped.
                var diff = Edit(form, tmpl, ("HostTab", "HostName", new[] { "imp03" }), ("SegTab", "NetAddress", new[] { "10.0.0.0" }), ("SegTab", "Len", new[] { "24" }),
                    ("IPTab", "IPDGV_HostName", new[] { "imp01", "", "imp03" }), ("IPTab", "VRFname", new[] { "v1", "", "v2" }),
                    ("IPTab", "IPAddress", new[] { "10.0.0.1", "", "10.0.0.2" }), ("IPTab", "Prefix", new[] { "24", "", "24" }));
                // A diff import adds imp03 and the IP rows while keeping what the full import
                // brought in.
                WithFile(form, "ImportDiffDataItem", diff);
                Assert.Equal(new[] { "imp01", "imp02", "imp03" }, MDB.DB.HostDL.Select(c => c.HostName));
                Assert.Equal(new[] { "v1", "v2" }, MDB.DB.IPDL.Select(c => c.VRFname));
                // The port sheet is unchanged in this copy, so the cable count stays at two.
                Assert.Equal(2, MDB.DB.PortDL.Count);

                // a file that is no workbook: its own message, data kept
                var bad = Path.Combine(TestApp.TempDir(), "bad.xlsx");
                // Text saved under a .xlsx name, so the workbook reader fails on it.
                File.WriteAllText(bad, "no workbook");
                // testFlag off makes DataImport use the real open dialog, answered just before it;
                // finally turns the flag back on whatever happens.
                MDB.testFlag = false;
                try { AnswerFileDialog(bad); Assert.Equal(CEM.CannotOpenFile, ((FcMainUITable)Get(form, "FT")).DataImport(true)); }
                finally { MDB.testFlag = true; }
                // Still three hosts: the failed import changed nothing.
                Assert.Equal(3, MDB.DB.HostDL.Count);
            }
        }

        /// <summary>
        /// Finds a field's column by matching the grid column's HeaderText against the header row;
        /// First throws if the sheet has no such header.
        /// </summary>
        static int Column(FmMainUI form, IXLWorksheet ws, string field) =>
            ws.Row(1).CellsUsed().First(c => c.GetString() == ((DataGridViewColumn)Get(form, field)).HeaderText).Address.ColumnNumber;

        /// <summary>A copy of file with the values (by tab, column field) written into each column's first empty rows.</summary>
        static string Edit(FmMainUI form, string file, params (string tab, string col, string[] rows)[] cells)
        {
            // A GUID name gives each edit its own copy, so one template can be edited several
            // times and stays untouched itself.
            var copy = Path.Combine(Path.GetDirectoryName(file), Guid.NewGuid() + ".xlsx");
            // ClosedXML workbook opened from the source file; changes go only into the copy saved
            // below.
            using (var wb = new XLWorkbook(file))
            {
                foreach (var (tab, col, rows) in cells)
                {
                    var ws = wb.Worksheet(TabText(form, tab));
                    var n = Column(form, ws, col);
                    // Counts the column's non-empty cells, header included. With a header and two
                    // values, top is 3 and writing starts at row 4; this assumes the filled cells
                    // run from the top with no gaps.
                    var top = ws.Column(n).CellsUsed(XLCellsUsedOptions.Contents).Count();
                    for (var i = 0; i < rows.Length; i++) // digits typed in Excel make a number
                        if (int.TryParse(rows[i], out var v)) ws.Cell(top + i + 1, n).SetValue(v); else ws.Cell(top + i + 1, n).SetValue(rows[i]);
                }
                // SaveAs writes to the copy, so the file passed in keeps its contents.
                wb.SaveAs(copy);
            }
            return copy;
        }

        /// <summary>Runs item (Data > Import, Import diff, File > Open) with its open dialog answered with file as a user
        /// would (the unattended switch answers it with a fixed name) and the closing message box closed.</summary>
        static void WithFile(FmMainUI form, string item, string file)
        {
            // Turning testFlag off lets the menu item show its real file dialog; the message box
            // handler closes the result message that follows.
            MDB.testFlag = false;
            OnDialog(f => f.GetType().Name == "MessageBoxForm", f => f.Close());
            // finally restores testFlag, so a failed click does not leave later tests running with
            // real dialogs.
            try { AnswerFileDialog(file); Click(form, item); } finally { MDB.testFlag = true; }
        }

        /// <summary>RT001, L3SW001 and L2SW001 cabled in a row, written by Data > Export Data; then FW001 and a cable
        /// FW001-L2SW001 (a row each way, as the export writes a cable) are added in the workbook.</summary>
        static string ExportedWithFirewall(FmMainUI form)
        {
            // The first cable type in the configuration gives valid port categories and speed.
            var cable = cfg.data.DB.CableDL.First();
            // Host adds each host to the plan, then two ports are added to each one.
            var hosts = new[] { "RT001", "L3SW001", "L2SW001" }.Select(n => Host(n)).ToList();
            foreach (var h in hosts) foreach (var p in new[] { "Gi0/1", "Gi0/2" })
                h.Ports.Add(new ItemsPorts { PortName = p, MyHostID = h.ID, LineType1 = cable.Category1, LineType2 = cable.Category2, Speed = cable.Speed });
            // Only the source port gets a destination, as a user would type it; the export is
            // expected to write the cable from that alone.
            hosts[0].Ports.First(p => p.PortName == "Gi0/1").DstHost = "L3SW001"; // as typed into the host's port list
            // With RT001-L3SW001 this cables the three hosts in a row.
            hosts[1].Ports.First(p => p.PortName == "Gi0/2").DstHost = "L2SW001";
            // The export dialog is answered with this path and OK; ports are written without IP
            // data.
            var file = Path.Combine(TestApp.TempDir(), "data.xlsx");
            OnDialog(f => f is FmExportData, f => { ((TextBox)Get(f, "textFile")).Text = file; Click(f, "BtnOK"); });
            Click(form, "DataExportItem");
            // Repeats one value for both rows of the new cable, one row for each direction.
            Func<string, string[]> two = v => new[] { v, v };
            // Returns the edited copy's path; the exported data.xlsx stays as exported.
            return Edit(form, file, ("HostTab", "HostName", new[] { "FW001" }),
                ("PortTab", "SrcHostName", new[] { "FW001", "L2SW001" }), ("PortTab", "SrcPortName", new[] { "Gi0/1", "Gi0/2" }),
                ("PortTab", "DstHostName", new[] { "L2SW001", "FW001" }), ("PortTab", "DstPortName", new[] { "Gi0/2", "Gi0/1" }),
                ("PortTab", "LineType1", two(cable.Category1)), ("PortTab", "LineType2", two(cable.Category2)), ("PortTab", "Speed", two(cable.Speed)));
        }

        /// <summary>
        /// Turns each port entry into "src:port-dst:port" and sorts the result, so two plans can be
        /// compared without regard to row order.
        /// </summary>
        static string[] Cables() => MDB.DB.PortDL.Select(p => $"{p.SrcHostName}:{p.SrcPortName}-{p.DstHostName}:{p.DstPortName}").OrderBy(c => c).ToArray();

        /// <summary>
        /// After import every host must be visible and placed, and its cables must survive a save
        /// and reopen.
        /// </summary>
        [Fact]
        public void ImportShowsEveryHostAtItsPlaceAndTheCablesOutliveSaveAndReopen()
        {
            using (var form = TestApp.Open())
            {
                // The three exported hosts plus FW001.
                WithFile(form, "DataImportItem", ExportedWithFirewall(form));
                Assert.Equal(4, MDB.DB.HostDL.Count);
                Assert.All(MDB.DB.HostDL, h => Assert.True(h.IsVisible && h.X >= 1 && h.Y >= 1, h.HostName));
                var cables = Cables();
                // Save As is answered with plan.ndb, and the same file is then opened through the
                // Open item.
                var plan = Path.Combine(TestApp.TempDir(), "plan.ndb");
                AnswerFileDialog(plan);
                Click(form, "SaveWithNameItem");
                // Keeps the current object so the check below can tell that the hosts were read
                // from the file.
                var host = MDB.DB.HostDL[0];
                try { WithFile(form, "OpenItem", plan); }
                finally { CSappSetting.appdata.OldDataPath = ""; CSappSetting.Save(); } // later tests start empty
                Assert.NotSame(host, MDB.DB.HostDL[0]); // read back from the file
                Assert.Equal(cables, Cables());
            }
        }

        /// <summary>
        /// The port entries after import must equal the port sheet's rows exactly, with nothing
        /// added or dropped.
        /// </summary>
        [Fact]
        public void ImportKeepsExactlyThePortSheetRows()
        {
            using (var form = TestApp.Open())
            {
                var file = ExportedWithFirewall(form);
                WithFile(form, "DataImportItem", file);
                using (var wb = new XLWorkbook(file))
                {
                    var ws = wb.Worksheet(TabText(form, "PortTab"));
                    Func<IXLRow, string, string> at = (r, field) => r.Cell(Column(form, ws, field)).GetString();
                    // RowsUsed with Contents skips formatting-only rows; Skip(1) drops the header
                    // row.
                    var rows = ws.RowsUsed(XLCellsUsedOptions.Contents).Skip(1)
                        .Select(r => $"{at(r, "SrcHostName")}:{at(r, "SrcPortName")}-{at(r, "DstHostName")}:{at(r, "DstPortName")}");
                    Assert.Equal(rows.OrderBy(c => c), Cables());
                }
            }
        }

        /// <summary>
        /// Import must work whichever of the host and port tabs is selected, and an emptied port
        /// sheet must not lose any hosts.
        /// </summary>
        [Fact]
        public void ImportFromTheHostAndPortTabs()
        {
            using (var form = TestApp.Open())
            {
                var file = ExportedWithFirewall(form);
                foreach (var tab in new[] { "HostTab", "PortTab" })
                {
                    ((TabControl)Get(form, "tabControl")).SelectedTab = (TabPage)Get(form, tab);
                    // DoEvents lets the tab change finish before the menu item runs.
                    Application.DoEvents();
                    WithFile(form, "DataImportItem", file);
                    Assert.Equal(new[] { "FW001", "L2SW001", "L3SW001", "RT001" }, MDB.DB.HostDL.Select(h => h.HostName).OrderBy(n => n));
                }
                // a table's sheet left empty in the workbook gives no rows
                var empty = Path.Combine(TestApp.TempDir(), "empty.xlsx");
                // Clears the port sheet and saves the result to a separate file, so the source
                // workbook is not touched.
                using (var book = new XLWorkbook(file)) { book.Worksheet(TabText(form, "PortTab")).Clear(); book.SaveAs(empty); }
                WithFile(form, "DataImportItem", empty);
                // The same four hosts remain: an empty table sheet adds no rows and removes none.
                Assert.Equal(new[] { "FW001", "L2SW001", "L3SW001", "RT001" }, MDB.DB.HostDL.Select(h => h.HostName).OrderBy(n => n));
            }
        }

        /// <summary>
        /// Mounting a host from the rack picture's menu places it in the rack and draws it; a rack
        /// with no building cannot be exported.
        /// </summary>
        [Fact]
        public void RackTabMountsHostAndDrawsIt()
        {
            using (var form = TestApp.Open())
            {
                var srv = Host("srv01");
                // 42 units, which is the range the mounted position is checked against.
                MDB.DB.RackDL.Add(new ItemsRack { RackName = "R1", Building = "B1", UnitCntForDGV = "42" });
                Click(form, "RackItem");
                var rackDgv = (DataGridView)Get(form, "RackDGV");
                // Selecting the RackName cell in the first row makes R1 the selected rack the
                // picture works on.
                rackDgv.CurrentCell = rackDgv[rackDgv.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "RackName").Index, 0];
                Assert.Equal("R1", SVM.SelectedRack);
                var pict = (PictureBox)Get(form, "PictRack");
                // The menu is shown at (50, 100) on the picture; its second item has a submenu
                // with one entry per host that can be mounted.
                pict.ContextMenuStrip.Show(pict, 50, 100);
                var add = (ToolStripMenuItem)pict.ContextMenuStrip.Items[1];
                add.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "srv01").PerformClick();
                pict.ContextMenuStrip.Close();
                Assert.Equal("R1", srv.Rack);
                // MP is the mount position, and it must fall inside the rack's 42 units.
                Assert.InRange(srv.MP, 1, 42);
                ((FcMainUIRack)Get(form, "FRM")).Draw(true);
                // After Draw the picture holds a bitmap; a non-white pixel 3 px inside the host's
                // rectangle shows the host was painted.
                var bmp = (System.Drawing.Bitmap)pict.Image;
                Assert.NotEqual(System.Drawing.Color.White.ToArgb(), bmp.GetPixel((int)srv.rLeft + 3, (int)srv.rTop + 3).ToArgb());
                // a rack without a building cannot be exported
                MDB.DB.RackDL[0].Building = "";
                // Export returns NotNullBuilding once the building is cleared.
                Assert.Equal(CEM.NotNullBuilding, ((FcMainUIRack)Get(form, "FRM")).Export());
            }
        }

        /// <summary>
        /// Generating configs must write one file for each ticked host, with the template fields
        /// filled in.
        /// </summary>
        [Fact]
        public void MakeConfigWritesOneFilePerTickedHost()
        {
            using (var form = TestApp.Open())
            {
                // The device must exist in the device list for the hosts that name it.
                MDB.DB.DeviceDL.Add(new ItemsDevice { DeviceName = "C9300" });
                var a = Host("sw01", "C9300"); Host("sw02", "C9300"); var c = Host("sw03", "C9300");
                // FreeName should come out as the interface description line checked below.
                a.FreeName = "core switch";
                // Opens the template editor and loads its first example, which is used to make the
                // configs.
                Click(form, "MakeTemplateItem");
                Click(form, "BtnLoadExample1");
                var dir = TestApp.TempDir();
                OnDialog(f => f is FmHostSelect, f =>
                {
                    // Only sw01 and sw03 are ticked, and the folder answer is set here because the
                    // folder dialog opens after this form's OK.
                    a.Check = 1; c.Check = 1;
                    AnswerFileDialog(dir);
                    // the files are written before the folder is shown; this machine has no file manager to show it
                    try { Click(f, "BtnOK"); } catch (System.ComponentModel.Win32Exception) { f.Close(); }
                });
                Click(form, "MakeConfigItem");
                // Exactly two files, named after the ticked hosts, so sw02 got none.
                Assert.Equal(new[] { "sw01.txt", "sw03.txt" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(x => x));
                var text = File.ReadAllText(Path.Combine(dir, "sw01.txt"));
                Assert.Contains("hostname sw01\r\n", text);
                Assert.Contains(" description core switch\r\n", text);
                // "<<<" marks a template field that was not replaced; none may be left.
                Assert.DoesNotContain("<<<", text);
            }
        }

        /// <summary>
        /// Every setting on the settings tab must act at once, stay when the tab is left, be saved
        /// into the plan's Config.xml, and the language must go to Appdata.xml.
        /// </summary>
        [Fact]
        public void SettingsAreKeptInConfigAndAppdataAndAct()
        {
            var appdata = CSappSetting.AppDataPath;
            // Keeps the existing Appdata.xml text, or null when there is none, so finally can
            // restore or delete it.
            var keep = File.Exists(appdata) ? File.ReadAllText(appdata) : null;
            // readme.txt ships next to the exe; the editor and diff test buttons open it.
            var readme = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "readme.txt");
            var plan = Path.Combine(TestApp.TempDir(), "plan.ndb");
            try
            {
                using (var form = TestApp.Open())
                {
                    Click(form, "PropertyItem");
                    var tabs = (TabControl)Get(form, "tabControl");
                    // The Property item switches the main tabs to the settings page.
                    Assert.Same(Get(form, "SettingTab"), tabs.SelectedTab);
                    ((ComboBox)Get(form, "ComboDisplaySpeed")).SelectedItem = GLN.DISPLAY_SLOW;
                    // Choosing the slow display speed changes SVM.DisplayDelay right away.
                    Assert.Equal(GLN.SLOW_VALUE, SVM.DisplayDelay);
                    ((ComboBox)Get(form, "ObjSizeCombo")).SelectedIndex = 2;
                    ((RadioButton)Get(form, "RadioPPT")).Checked = true;
                    ((ComboBox)Get(form, "MaxThreadCombo")).Text = "4";
                    ((ComboBox)Get(form, "ComboTimeout")).Text = "7";
                    ((TextBox)Get(form, "EditorText")).Text = "/usr/bin/touch";
                    ((TextBox)Get(form, "DiffText")).Text = "/usr/bin/touch";
                    ((TextBox)Get(form, "DiffOptionText")).Text = "<Text1> <Text2>";
                    var serial = (ComboBox)Get(form, "ComboSerial");
                    // A machine may have no serial ports, so one is chosen only if the list has
                    // any.
                    if (serial.Items.Count > 0) serial.SelectedIndex = serial.Items.Count - 1;
                    ((CheckBox)Get(form, "CheckOneClick")).Checked = true;
                    ((CheckBox)Get(form, "ChkUseEnv")).Checked = true;
                    Assert.True(cfg.data.CanAddOneClick);
                    // The one-click option shows the BtnLI button at once.
                    Assert.True(((Control)Get(form, "BtnLI")).Visible);
                    // leaving the tab keeps the values
                    tabs.SelectedTab = (TabPage)Get(form, "HostTab");
                    Application.DoEvents();
                    // The PPT radio button is stored as "P"; thread count, timeout and editor come
                    // back as typed.
                    Assert.Equal(("P", 4, 7, "/usr/bin/touch"), (cfg.data.TopologyType, cfg.data.MaxThread, cfg.data.Timeout, cfg.data.notepad));

                    // the test buttons open readme.txt (shipped next to the exe) with the chosen programs
                    Click(form, "PropertyItem");
                    foreach (var btn in new[] { "TextTestBtn", "DiffTestBtn" })
                    {
                        // An old timestamp is set first so that a change shows the chosen program
                        // ran; /usr/bin/touch updates the file's modification time.
                        File.SetLastWriteTime(readme, new DateTime(2000, 1, 1));
                        Click(form, btn);
                        // Waits up to 5 s, 50 × 100 ms, for the program to touch the file.
                        for (var i = 0; i < 50 && File.GetLastWriteTime(readme).Year == 2000; i++) Thread.Sleep(100);
                        Assert.NotEqual(2000, File.GetLastWriteTime(readme).Year);
                    }

                    // the default object table comes back
                    var objects = cfg.data.DB.ObjDL.Count;
                    cfg.data.DB.ObjDL.RemoveAt(0);
                    // Loading the default table must bring back the removed row, giving the
                    // original count again.
                    Click(form, "BtnLoadDefault");
                    Assert.Equal(objects, cfg.data.DB.ObjDL.Count);
                    // a default table that cannot be read leaves the tables as they are
                    var table = File.ReadAllBytes(cfg.BaseLineObjTablePath);
                    // Overwrites the default table file, and finally puts its bytes back even if
                    // the click throws.
                    File.WriteAllText(cfg.BaseLineObjTablePath, "not a table");
                    try { Click(form, "BtnLoadDefault"); } finally { File.WriteAllBytes(cfg.BaseLineObjTablePath, table); }
                    // The ?. is there in case DB was cleared by the failed load; the count must be
                    // the one kept above.
                    Assert.Equal(objects, cfg.data.DB?.ObjDL.Count);

                    AnswerFileDialog(plan);
                    Click(form, "SaveWithNameItem");
                    // A saved plan is a zip archive; its Config.xml entry holds the settings as
                    // child elements of the root.
                    using (var zip = ZipFile.OpenRead(plan))
                    {
                        var x = XDocument.Load(zip.GetEntry("Config.xml").Open()).Root;
                        Func<string, string> v = n => x.Element(n).Value;
                        // ObjSize index 2 is saved as "2"; the two check boxes are saved as
                        // "true".
                        Assert.Equal(new[] { GLN.SLOW_VALUE.ToString(), "2", "P", "4", "7", "/usr/bin/touch", "/usr/bin/touch", serial.Text, "true", "true" },
                            new[] { v("DisplaySpeed"), v("_ObjSize"), v("TopologyType"), v("MaxThread"), v("Timeout"), v("notepad"), v("Diff"), v("SerialPortName"), v("CanAddOneClick"), v("useEnv") });
                    }

                    // the language goes to Appdata.xml and applies at the next start
                    ((RadioButton)Get(form, "RadioJapan")).Checked = true;
                    // The language choice is written to Appdata.xml at once, but the current UI
                    // culture stays as it was.
                    Assert.Contains("<Lang>ja</Lang>", File.ReadAllText(appdata));
                    Assert.NotEqual("ja", Thread.CurrentThread.CurrentUICulture.Name);
                }
                // A freshly opened form reads Appdata.xml and applies Japanese.
                using (TestApp.Open())
                    Assert.Equal("ja", Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally
            {
                // With no earlier file, the one written by this test is deleted and a fresh
                // AppData object replaces the settings in memory.
                if (keep == null) { File.Delete(appdata); CSappSetting.appdata = new CSappSetting.AppData(); }
                else { File.WriteAllText(appdata, keep); CSappSetting.Read(); }
                // Resets the thread's UI culture to the restored language, so later tests do not
                // run in Japanese.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(CSappSetting.appdata.Lang);
            }
        }
    }
}
