using System;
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
    public class TableTests
    {
        const BindingFlags BF = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, BF).GetValue(o);
        static object Call(object o, string name, params object[] a) => o.GetType().GetMethod(name, BF).Invoke(o, a);
        static void Tab(FmMainUI f, string tab)
        {
            Get<TabControl>(f, "tabControl").SelectedTab = Get<TabPage>(f, tab);
            Application.DoEvents();
        }
        static void Hosts(params string[] names)
        {
            int x = 1;
            foreach (var n in names) MDB.DB.HostDL.Add(new ItemsHostDL { HostName = n, ObjType = "L3SW", X = x++, Y = 1 });
        }
        // Selects a cell of the grid and pastes the clipboard text there the way Edit -> Paste does.
        static void Paste(FmMainUI f, DataGridView g, int col, int row, string text)
        {
            Clipboard.SetText(text);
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
            g.CurrentCell = null;
        }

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
                Call(g, "DGV_CellClick", g, new DataGridViewCellEventArgs(name, -1));
                Assert.Equal(new[] { "R1", "R2", "R3" }, MDB.DB.HostDL.Select(c => c.HostName).ToArray());
                Assert.Equal("R1", g[name, 0].Value);
                Type(g, name, 2, "R9");
                Type(g, ip, 2, "999.1.1");
                Assert.Equal("R9", MDB.DB.HostDL[2].HostName);
                Assert.Null(MDB.DB.HostDL[2].MgmtIP);
                Assert.Equal(CEM.ErrFormatIP, CFV.CheckIsValidMgmtIP("999.1.1"));
                Assert.NotEmpty(CEM.Msg(CEM.ErrFormatIP));
            }
        }
    }
}
