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

namespace NetworkDesignAutomation.Tests
{
    /// <summary>Topology, outline and rack exports to the Office stand-ins, run from the main window.</summary>
    public class OfficeExportTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly string[] Types = { "E", "V", "P" };

        static object Get(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);

        static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);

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

        /// <summary>Types the path into Mono's save dialog and presses Save.</summary>
        static (string, Action<Form>) SaveAs(string path) => ("DialogForm", f =>
        {
            var dialog = f.GetType().GetFields(Any).Select(x => x.GetValue(f)).OfType<FileDialog>().First();
            ((ComboBox)Get(dialog, "fileNameComboBox")).Text = path;
            Call(dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
        });

        static (string, Action<Form>) Press(string form, string button) => (form, f => ((Button)Get(f, button)).PerformClick());

        static void Click(FmMainUI form, string item) => ((ToolStripItem)Get(form, item)).PerformClick();

        static void SetOutput(FmMainUI form, string type)
        {
            ((RadioButton)Get(form, type == "E" ? "ExcelRbtn" : type == "V" ? "VisioRbtn" : "RadioPPT")).Checked = true;
            Assert.Equal(type, cfg.data.TopologyType);
        }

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
            Select(form, "SIPhyTab");
            Select(form, "SILogTab");
            Select(form, "PhyTab");
        }

        static List<Dictionary<string, string>> Read(string file) =>
            File.ReadAllLines(file).Skip(1).Select(l => l.Split('\t')).Select(p => p.Skip(1).Where(x => x.Contains("="))
                .ToDictionary(x => x.Substring(0, x.IndexOf('=')), x => x.Substring(x.IndexOf('=') + 1)).Concat(new[] { new KeyValuePair<string, string>("", p[0]) })
                .ToDictionary(k => k.Key, k => k.Value)).ToList();

        [Fact]
        public void OutlinePictureShowsPlan()
        {
            var dir = TestApp.TempDir();
            using (var form = TestApp.Open())
            {
                MakePlan(form);
                foreach (var type in Types)
                {
                    SetOutput(form, type);
                    var file = Path.Combine(dir, "outline" + type);
                    WithDialogs(() => Click(form, "PhyOutPictureItem"),
                        ("FmExportTopology", f => { ((TextBox)Get(f, "TextFile")).Text = file; ((Button)Get(f, "BtnOK")).PerformClick(); }));
                    Console.WriteLine(File.ReadAllText(file));
                }
                foreach (var type in Types)
                {
                    SetOutput(form, type);
                    var file = Path.Combine(dir, "loutline" + type);
                    WithDialogs(() => Click(form, "LogOutPictureItem"),
                        ("FmExportTopology", f => { ((TextBox)Get(f, "TextFile")).Text = file; ((Button)Get(f, "BtnOK")).PerformClick(); }));
                    Console.WriteLine(File.ReadAllText(file));
                }
            }
        }

        [Fact]
        public void SheetTopology()
        {
            var dir = TestApp.TempDir();
            using (var form = TestApp.Open())
            {
                MakePlan(form);
                foreach (var type in Types)
                    foreach (var item in new[] { "LogWithSheetItem" })
                    {
                        SetOutput(form, type);
                        var file = Path.Combine(dir, item + type);
                        WithDialogs(() => Click(form, item),
                            ("FormSelectSheet", f => { ((TextBox)Get(f, "TextFile")).Text = file; ((Button)Get(f, "BtnOK")).PerformClick(); }));
                        Console.WriteLine(File.ReadAllText(file));
                    }
            }
        }

        [Fact]
        public void CheckTopology()
        {
            var dir = TestApp.TempDir();
            using (var form = TestApp.Open())
            {
                MakePlan(form);
                foreach (var type in Types)
                    foreach (var item in new[] { "PhyWithCheckItem", "LogWithCheckItem" })
                    {
                        SetOutput(form, type);
                        var file = Path.Combine(dir, item + type);
                        WithDialogs(() => Click(form, item),
                            ("FmHostSelect", f => { ((CheckBox)Get(f, "CheckAll")).Checked = true; ((Button)Get(f, "BtnOK")).PerformClick(); }), SaveAs(file));
                        Console.WriteLine(File.ReadAllText(file));
                    }
            }
        }

        [Fact]
        public void RackDiagram()
        {
            var dir = TestApp.TempDir();
            using (var form = TestApp.Open())
            {
                MakePlan(form);
                Click(form, "RackItem");
                var file = Path.Combine(dir, "rack.xlsx");
                WithDialogs(() => ((Button)Get(form, "BtnRackExport")).PerformClick(),
                    ("FmSelectPlace", f => { ((CheckBox)Get(f, "CheckAll")).Checked = true; ((Button)Get(f, "BtnOK")).PerformClick(); }), SaveAs(file));
                Console.WriteLine(File.ReadAllText(file));
            }
        }
    }
}
