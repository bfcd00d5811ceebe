using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using Xunit;
using static NetworkDesignAutomation.Tests.TestApp;

namespace NetworkDesignAutomation.Tests
{
    /// <summary>Topology, outline and rack exports to the Office stand-ins, run from the main window.</summary>
    public class OfficeExportTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly string[] Types = { "E", "V", "P" };



        /// <summary>Runs the click while a timer answers each dialog in turn (matched by type name).</summary>
        static void WithDialogs(Action click, params (string form, Action<Form> act)[] steps)
        {
            var queue = new Queue<(string form, Action<Form> act)>(steps);
            var timer = new Timer { Interval = 200 };
            var end = DateTime.Now.AddSeconds(60);
            timer.Tick += (s, e) =>
            {
                // A dialog left open (a step that never came) is closed, so the test fails instead of hanging.
                if (DateTime.Now > end) Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                if (queue.Count == 0) return;
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == queue.Peek().form && f.Visible);
                if (form == null) return;
                var act = queue.Dequeue().act;
                form.BeginInvoke((Action)(() => act(form)));
            };
            timer.Start();
            try { click(); } finally { timer.Dispose(); }
            Assert.Empty(queue);
        }

        /// <summary>Types the path into Mono's save dialog (its file name box holds the proposed name) and presses Save.</summary>
        static (string, Action<Form>) SaveAs(string path) => ("DialogForm", f =>
        {
            var boxes = f.Controls.OfType<ComboBox>().ToList();
            boxes.First(c => c.Text.Contains(".") && !c.Text.Contains("(")).Text = path;
            f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
        });

        static void Click(FmMainUI form, string item) => ((ToolStripItem)Get(form, item)).PerformClick();

        static void Select(FmMainUI form, string tab) => ((TabControl)Get(form, "tabControl")).SelectedTab = (TabPage)Get(form, tab);

        /// <summary>Hosts A(1,1), B(3,1), C(3,3) on the physical canvas, cables A-B and B-C, copied to the
        /// logical side (two segments), and drawn on two detail sheets.</summary>
        static void MakePlan(FmMainUI form)
        {
            Select(form, "PhyTab");
            var DC = (DtMainUI)Get(form, "DC");
            var names = new[] { "HostA", "HostB", "HostC" };
            var places = new[] { (1, 1), (3, 1), (3, 3) };
            for (int i = 0; i < 3; i++)
                MDB.DB.HostDL.Add(new ItemsHostDL { HostName = names[i], ObjType = DC.MenuObjects[0].ObjType, ID = CDF.GetUniqueHostID(), X = places[i].Item1, Y = places[i].Item2 });
            var h = MDB.DB.HostDL.ToList();
            Call(Get(form, "FC"), "AddLine", h[0], h[1], DC.MenuLines[0]);
            Call(Get(form, "FC"), "AddLine", h[1], h[2], DC.MenuLines[0]);
            // the first visit to the logical tab copies the plan there (its question is answered Yes):
            // a VRF per host, segments 192.168.1.0 (A-B) and 192.168.2.0 (B-C) with their IPs
            Select(form, "LogTab");
            Select(form, "PhyTab");
            // two detail sheets: the default one with all hosts, "Second" with A and B
            if (!MDB.DB.SIDL.Any(c => c.SmallItem == "Second")) MDB.DB.SIDL.Add(new ItemsSI { SmallItem = "Second", No = 2 });
            foreach (var si in MDB.DB.SIDL.ToList())
            {
                SVM.SelectedSiID = si.ID;
                for (int i = 0; i < (si.SmallItem == "Second" ? 2 : 3); i++) { h[i].SiX = places[i].Item1; h[i].SiY = places[i].Item2; h[i].IsSiVisible = true; }
            }
            // rack "R1" in building "B1" holds A at unit 1 and B at unit 3
            MDB.DB.RackDL.Add(new ItemsRack { Building = "B1", RackName = "R1", UnitCnt = 10 });
            h[0].Rack = "R1"; h[0].MP = 1; h[1].Rack = "R1"; h[1].MP = 3;
            // visiting the logical detail tab loads its sheets from the physical ones (answered Yes)
            Select(form, "SIPhyTab");
            Select(form, "SILogTab");
            Select(form, "PhyTab");
        }

        static Dictionary<string, List<Dictionary<string, string>>> Export(FmMainUI form, string type, string item, string dir, params (string, Action<Form>)[] steps)
        {
            ((RadioButton)Get(form, type == "E" ? "ExcelRbtn" : type == "V" ? "VisioRbtn" : "RadioPPT")).Checked = true;
            Assert.Equal(type, cfg.data.TopologyType);
            WithDialogs(() => Click(form, item), steps);
            // the save dialog adds the extension of its filter
            return Read(Directory.GetFiles(dir, item + type + "*").Single());
        }

        static List<Dictionary<string, string>> Drawn(Dictionary<string, List<Dictionary<string, string>>> pages) =>
            pages.Values.Single(p => p.Any(d => d["name"] == "__H_HostA"));

        [Fact]
        public void TopologyWithSheetDrawsEachSelectedSheet()
        {
            var dir = TestApp.TempDir();
            using (var form = TestApp.Open())
            {
                MakePlan(form);
                foreach (var type in Types)
                    foreach (var item in new[] { "PhyWithSheetItem", "LogWithSheetItem" })
                    {
                        var pages = Export(form, type, item, dir, ("FormSelectSheet", f =>
                        { ((TextBox)Get(f, "TextFile")).Text = Path.Combine(dir, item + type); ((Button)Get(f, "BtnOK")).PerformClick(); }));
                        var phy = item.StartsWith("Phy");
                        AssertDrawing(pages[GLN.DEFAULT_SI], Hosts, phy ? PhyCables : LogCables);
                        AssertDrawing(pages["Second"], Hosts.Take(2).ToArray(), phy ? PhyCables.Take(1).ToArray() : LogCables.Take(3).ToArray());
                    }
                // B and C share a VIP on 192.168.2.0; the second sheet holds B but not C
                foreach (var ip in MDB.DB.IPDL.Where(c => c.SegmentCS.NetAddress == "192.168.2.0")) ip.VIP = "192.168.2.254";
                var vipDir = TestApp.TempDir();
                var vip = Export(form, "E", "LogWithSheetItem", vipDir, ("FormSelectSheet", f =>
                { ((TextBox)Get(f, "TextFile")).Text = Path.Combine(vipDir, "LogWithSheetItemE"); ((Button)Get(f, "BtnOK")).PerformClick(); }));
                AssertDrawing(vip["Second"], Hosts.Take(2).ToArray(), LogCables.Take(3).ToArray());
            }
        }

        [Fact]
        public void TopologyWithCheckDrawsCheckedHosts()
        {
            var dir = TestApp.TempDir();
            using (var form = TestApp.Open())
            {
                MakePlan(form);
                foreach (var type in Types)
                    foreach (var item in new[] { "PhyWithCheckItem", "LogWithCheckItem" })
                        AssertDrawing(Drawn(Export(form, type, item, dir, ("FmHostSelect", f =>
                        { ((CheckBox)Get(f, "CheckAll")).Checked = true; ((Button)Get(f, "BtnOK")).PerformClick(); }), SaveAs(Path.Combine(dir, item + type)))),
                            Hosts, item.StartsWith("Phy") ? PhyCables : LogCables);
            }
        }

        [Fact]
        public void TopologyWithNoHostCheckedSaysSoAndWritesNothing()
        {
            var dir = TestApp.TempDir();
            using (var form = TestApp.Open())
            {
                MakePlan(form);
                WithDialogs(() => Click(form, "PhyWithCheckItem"), ("FmHostSelect", (Action<Form>)(f =>
                {
                    var all = (CheckBox)Get(f, "CheckAll");
                    all.Checked = true; all.Checked = false;
                    // BtnOK runs this action and shows the message of its code; the dialog stays open.
                    var code = ((Func<int>)Get(f, "action"))();
                    Assert.Equal(CEM.NoValidData, code);
                    Assert.Equal(new System.Resources.ResourceManager("NetworkDesignAutomation.Properties.Resources", typeof(FmMainUI).Assembly).GetString("Msg_NoValidData"), CEM.Msg(code));
                    ((Button)Get(f, "BtnOK")).PerformClick();
                    Assert.True(f.Visible);
                    ((Button)Get(f, "BtnCancel")).PerformClick();
                })));
                Assert.Empty(Directory.GetFiles(dir));
            }
        }

        [Fact]
        public void OutlinePictureDrawsCanvas()
        {
            var dir = TestApp.TempDir();
            using (var form = TestApp.Open())
            {
                MakePlan(form);
                foreach (var type in Types)
                    foreach (var item in new[] { "PhyOutPictureItem", "LogOutPictureItem" })
                        AssertDrawing(Drawn(Export(form, type, item, dir, ("FmExportTopology", f =>
                        { ((TextBox)Get(f, "TextFile")).Text = Path.Combine(dir, item + type); ((Button)Get(f, "BtnOK")).PerformClick(); }))),
                            Hosts, item.StartsWith("Phy") ? PhyCables : LogCables);
            }
        }

        [Fact]
        public void RackDiagramPlacesHostsAtTheirUnits()
        {
            var dir = TestApp.TempDir();
            using (var form = TestApp.Open())
            {
                MakePlan(form);
                Click(form, "RackItem");
                var file = Path.Combine(dir, "rack.xlsx");
                WithDialogs(() => ((Button)Get(form, "BtnRackExport")).PerformClick(), ("FmSelectPlace", f =>
                { ((CheckBox)Get(f, "CheckAll")).Checked = true; ((Button)Get(f, "BtnOK")).PerformClick(); }), SaveAs(file));
                var sheet = Read(file)["B1"];
                var a = sheet.Single(d => d["text"] == "HostA");
                var b = sheet.Single(d => d["text"] == "HostB");
                // unit 1 is the lowest, unit 3 two units (four rows of 15) higher
                Assert.Equal(60, Num(a, "top") - Num(b, "top"));
                Assert.Contains("\tvalue=R1", File.ReadAllText(file));
            }
        }

        /// <summary>The stand-in's record split by sheet/page/slide: name -> its shape lines as key/value maps.</summary>
        static Dictionary<string, List<Dictionary<string, string>>> Read(string file)
        {
            var pages = new Dictionary<string, List<Dictionary<string, string>>>();
            List<Dictionary<string, string>> page = null;
            foreach (var parts in File.ReadAllLines(file).Skip(1).Select(l => l.Split('\t')))
            {
                var d = parts.Skip(1).ToDictionary(x => x.Substring(0, x.IndexOf('=')), x => x.Substring(x.IndexOf('=') + 1));
                if (parts[0] == "shape") page.Add(d);
                else if (parts[0] != "cell" && parts[0] != "column" && parts[0] != "border") pages[d["name"]] = page = new List<Dictionary<string, string>>();
            }
            return pages;
        }

        static double Num(Dictionary<string, string> d, string key) =>
            d.TryGetValue(key, out var v) && double.TryParse(new string(v.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray()), out var n) ? n : 0;

        /// <summary>Centre and half size of a shape, y growing downwards (Visio pins are turned over).</summary>
        static (double x, double y, double w, double h) Box(Dictionary<string, string> d) => d.ContainsKey("left")
            ? (Num(d, "left") + Num(d, "width") / 2, Num(d, "top") + Num(d, "height") / 2, Num(d, "width") / 2, Num(d, "height") / 2)
            : (Num(d, "c.PinX"), -Num(d, "c.PinY"), Num(d, "c.Width") / 2, Num(d, "c.Height") / 2);

        /// <summary>Checks one drawing: the hosts by name at their grid places (A left of B in row 1, C in row 3), and
        /// each cable between the ports of the given ends, each host port on the host's side facing its peer.</summary>
        static void AssertDrawing(List<Dictionary<string, string>> shapes, string[] hosts, string[] cables)
        {
            var byName = shapes.GroupBy(d => d["name"]).ToDictionary(g => g.Key, g => g.First());
            foreach (var hName in hosts) Assert.Equal(hName, byName["__H_" + hName]["text"]);
            var box = hosts.ToDictionary(n => n, n => Box(byName["__H_" + n]));
            if (hosts.Length == 3)
            {
                Assert.True(box["HostA"].x < box["HostB"].x && Math.Abs(box["HostA"].y - box["HostB"].y) < 1);
                Assert.True(box["HostC"].y > box["HostB"].y + box["HostB"].h);
            }
            var found = new List<string>();
            foreach (var c in shapes.Where(d => d["name"].StartsWith("__C_")))
            {
                var ends = new[] { c["from"], c["to"] }.Select(e => e.Substring(0, e.IndexOf(':'))).ToArray();
                var owners = ends.Select(p => p.Substring(4)).Select(p => p.Substring(0, p.LastIndexOf('_'))).Select(p => hosts.FirstOrDefault(h => p.StartsWith(h)) ?? p.Split('_')[0]).ToArray();
                found.Add(string.Join("-", owners.OrderBy(o => o)));
                for (int i = 0; i < 2; i++)
                {
                    if (!box.ContainsKey(owners[i])) continue;
                    // a peer in the same row is met on the left or right side, one in another row on the top or bottom
                    var (h, p, peer) = (box[owners[i]], Box(byName[ends[i]]), box.ContainsKey(owners[1 - i]) ? box[owners[1 - i]] : Box(byName[ends[1 - i]]));
                    double nx = (p.x - h.x) / h.w, ny = (p.y - h.y) / h.h, dx = peer.x - h.x, dy = peer.y - h.y;
                    Assert.True(Math.Abs(dy) < h.h ? Math.Abs(nx) >= Math.Abs(ny) && nx * dx > 0 : Math.Abs(ny) >= Math.Abs(nx) && ny * dy > 0,
                        ends[i] + " is not on the side of " + owners[i] + " facing " + ends[1 - i]);
                }
            }
            Assert.Equal(cables.OrderBy(x => x), found.OrderBy(x => x));
        }

        static readonly string[] Hosts = { "HostA", "HostB", "HostC" };
        static readonly string[] PhyCables = { "HostA-HostB", "HostB-HostC" };
        static readonly string[] LogCables = { "192.168.1.0-HostA", "192.168.1.0-HostB", "192.168.2.0-HostB", "192.168.2.0-HostC" };
    }
}
