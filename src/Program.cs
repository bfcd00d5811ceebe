using System;
using System.Text;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation
{
    public static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            SetUp(args);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FmMainUI());
        }

        /// <summary>
        /// What the code expects before the main form opens: the plan given on the command line, the plan file key and
        /// header, the grid-to-sheet width divisor, and the flag FormClosing reads after an unhandled exception.
        /// </summary>
        public static void SetUp(string[] args)
        {
            if (args.Length > 0) GLN.DefinedFile = args[0];
            GLN.word = "NdaPlanFileKey01";
            GLN.solt = Encoding.ASCII.GetBytes("NDB1");
            GLN.bpp = 7;
            Application.ThreadException += (s, e) =>
            {
                WIN.CanCloseWithError = true;
                if (MDB.testFlag) Console.Error.WriteLine(e.Exception); else MessageBox.Show(e.Exception.ToString());
            };
            AppDomain.CurrentDomain.UnhandledException += (s, e) => WIN.CanCloseWithError = true;
        }
    }
}
