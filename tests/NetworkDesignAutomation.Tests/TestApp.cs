using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.Tests
{
    /// <summary>Starts the main window the way Program.Main does, with the code's unattended switch on.</summary>
    static class TestApp
    {
        static bool setUp;

        public static FmMainUI Open(params string[] args)
        {
            if (!setUp)
            {
                Program.SetUp(args);
                // The start-up version check reaches only this machine (nothing listens on port 9).
                Common.GLN.VerCheckURL = "http://127.0.0.1:9/";
                setUp = true;
            }
            MDB.testFlag = true;
            var form = new FmMainUI();
            form.Show();
            Application.DoEvents();
            return form;
        }

        const BindingFlags BF = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>A field or property of o or of a base class, public or not (the form's controls are private).</summary>
        public static object Get(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BF); if (f != null) return f.GetValue(o);
                var p = t.GetProperty(name, BF); if (p != null) return p.GetValue(o);
            }
            throw new MissingMemberException(name);
        }

        public static T Get<T>(object o, string name) => (T)Get(o, name);

        /// <summary>Calls a method of o or of a base class, public or not, chosen by name and argument count.</summary>
        public static object Call(object o, string name, params object[] args)
        {
            for (var t = o.GetType(); ; t = t.BaseType)
            {
                var m = t.GetMethods(BF).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(o, args);
            }
        }

        /// <summary>Later tests start without the plans a test class opened (none given, none offered as the last one).</summary>
        public static void ForgetPlan()
        {
            Common.GLN.DefinedFile = null;
            Property.CSappSetting.appdata.OldDataPath = "";
            Property.CSappSetting.Save();
        }

        /// <summary>Clicks a tool strip item or button of o, as a user does.</summary>
        public static void Click(object o, string name)
        {
            var c = Get(o, name);
            if (c is ToolStripItem ti) ti.PerformClick(); else ((Button)c).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Runs act on the first shown form that matches, from a timer (modal dialogs block the test).</summary>
        public static void OnDialog(Func<Form, bool> match, Action<Form> act)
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

        public static string TempDir()
        {
            var d = Path.Combine(Path.GetTempPath(), "nda-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }
    }
}
