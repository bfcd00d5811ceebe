using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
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
    }
}
