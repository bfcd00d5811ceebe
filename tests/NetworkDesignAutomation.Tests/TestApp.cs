using System;
using System.IO;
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

        public static string TempDir()
        {
            var d = Path.Combine(Path.GetTempPath(), "nda-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }
    }
}
