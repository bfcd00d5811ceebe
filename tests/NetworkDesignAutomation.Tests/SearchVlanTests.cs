using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Common.Search;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using Xunit;
using static NetworkDesignAutomation.Tests.TestApp;

namespace NetworkDesignAutomation.Tests
{
    public class SearchVlanTests : IDisposable
    {
        /// <summary>Later tests start without this class's plan.</summary>
        public void Dispose()
        {
            ForgetPlan();
        }

        static void Tab(FmMainUI f, string tab)
        {
            Get<TabControl>(f, "tabControl").SelectedTab = Get<TabPage>(f, tab);
            // the program ignores mouse and selection events for 500 ms after a tab change
            for (var end = DateTime.Now.AddMilliseconds(600); DateTime.Now < end; System.Threading.Thread.Sleep(20)) Application.DoEvents();
        }

        [Fact]
        public void SearchNextAndBackFindAHostRightAfterThePlanIsOpened()
        {
            var plan = Path.Combine(TempDir(), "plan.ndb");
            using (var form = Open())
            {
                Tab(form, "HostTab"); // on a new plan the grid has no current cell: the search says it found nothing
                Assert.Equal(CEM.CannotFindSearchStr, Call(Get(Get(form, "FS"), "FC"), "Search", "zzz"));
                foreach (var n in new[] { "core1", "edge2" })
                {
                    var h = new ItemsHostDL { HostName = n, ObjType = "L3SW", X = MDB.DB.HostDL.Count + 1, Y = 1 };
                    MDB.DB.HostDL.Add(h);
                    h.Ports.Add(new ItemsPorts { PortName = "Gi1", MyHostID = h.ID, LineType1 = "UTP", Speed = "1G" });
                }
                MDB.DB.HostDL[1].Ports[0].DstHost = "core1"; // as typed in the host editor's port grid
                Tab(form, "LogTab"); // first visit copies the physical link to a logical segment
                // File -> Save as, the path typed into Mono's file dialog
                OnDialog(f => f.GetType().FullName.Contains("CommonDialog"), f =>
                {
                    f.Controls.Cast<Control>().Last(c => c.GetType() == typeof(ComboBox)).Text = plan;
                    f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                });
                Click(form, "SaveWithNameItem");
            }
            GLN.DefinedFile = plan;
            using (var form = Open())
            {
                // Edit -> Search from the canvas, searching back first, then Find next and Find back
                var tabs = Get<TabControl>(form, "tabControl");
                var seen = new System.Collections.Generic.List<string>();
                Action look = () => seen.Add(tabs.SelectedTab.Name + ":" + tabs.SelectedTab.Controls.GetDGV()?.CurrentCell?.Value);
                OnDialog(f => f is FormSearch, f =>
                {
                    Get<TextBox>(f, "SearchText").Text = "core1";
                    Click(f, "SearchBackBtn");
                    if (f.Visible) Click(f, "ChancelBtn");
                });
                Click(form, "SearchItem"); look();
                foreach (var item in new[] { "SearchDownItem", "SearchDownItem", "SearchDownItem", "SearchDownItem", "SearchUPItem" }) { Click(form, item); look(); }
                Tab(form, "HostTab"); Click(form, "SearchUPItem"); look(); // from a table tab, back over the detail sheets' grids
                Assert.Equal(new[] { "IPTab:core1", "SIPhyTab:core1", "SILogTab:core1", "HostTab:core1", "PortTab:core1", "HostTab:core1", "SILogTab:core1" }, seen);
            }
        }

        [Fact]
        public void VlanTabShowsTheOverviewOnceAndOneTabPerDetailSheetOnEachVisit()
        {
            using (var form = Open())
            {
                foreach (var tab in new[] { "VlanTab", "HostTab", "VlanTab" }) Tab(form, tab);
                var vdc = Get<DtMainUIVlan>(form, "VDC");
                Assert.Same(Get<TabPage>(form, "WholePhyVlanTab"), vdc.VlanPhyTabControl.TabPages[0]);
                Assert.Equal(MDB.DB.PhySiDL.Select(c => c.SmallItem), vdc.VlanPhyTabControl.TabPages.Cast<TabPage>().Skip(1).Select(t => t.Text));
                Assert.Same(Get<TabPage>(form, "WholeLogVlanTab"), vdc.VlanLogTabControl.TabPages[0]);
                Assert.Equal(MDB.DB.LogSiDL.Select(c => c.SmallItem), vdc.VlanLogTabControl.TabPages.Cast<TabPage>().Skip(1).Select(t => t.Text));
            }
        }
    }
}
