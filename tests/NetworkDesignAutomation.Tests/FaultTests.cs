using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;
using Xunit;
using static NetworkDesignAutomation.Tests.TestApp;

namespace NetworkDesignAutomation.Tests
{
    /// <summary>Faults found by use (issue 19).</summary>
    public class FaultTests
    {
        /// <summary>Runs act on the first shown form that matches, from a timer (modal dialogs block the test).</summary>
        static void OnDialog(Func<Form, bool> match, Action<Form> act)
        {
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().FirstOrDefault(c => c.Visible && match(c));
                if (f == null) return;
                t.Stop(); t.Dispose(); act(f);
            };
            t.Start();
        }

        [Fact]
        public void NoToALockedPlanClosesQuietly()
        {
            TestApp.Open().Dispose();
            var plan = Path.Combine(TestApp.TempDir(), "plan.ndb");
            File.WriteAllText(plan, "");
            File.WriteAllText(plan.Replace("plan.ndb", "~plan.ndb_1"), "");
            GLN.DefinedFile = plan;
            // the question is answered No on the real message box, as a user would
            MDB.testFlag = false;
            OnDialog(f => f.GetType().Name == "MessageBoxForm", f => f.Controls.OfType<Button>().First(b => b.Text == "No").PerformClick());
            var form = new FmMainUI();
            try { form.Show(); Application.DoEvents(); }
            finally { MDB.testFlag = true; GLN.DefinedFile = null; }
            Assert.True(form.IsDisposed);
            Assert.False(WIN.CanCloseWithError);
        }
    }
}
