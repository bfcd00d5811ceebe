using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0) GLN.DefinedFile = args[0];
            GLN.word = "NdaPlanFileKey01";
            GLN.solt = Encoding.ASCII.GetBytes("NDB1");
            GLN.bpp = 7;
            Application.ThreadException += (s, e) => WIN.CanCloseWithError = true;
            AppDomain.CurrentDomain.UnhandledException += (s, e) => WIN.CanCloseWithError = true;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FmMainUI());
        }
    }
}
