/*
 * Runs information collection for one host. Preperation must be called first to build TDL from the
 * host list. Execute then opens a progress window, logs to it and to a per-host dated file, runs
 * CSlogin.CollectInformation, and closes the log and window before returning the result.
 */
using NetworkDesignAutomation.DataBase;
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using System.Windows.Forms;

namespace NetworkDesignAutomation.RemoteLogin
{
    class CSconsole
    {
        public CSRLdataList TDL;
        protected SortableBindingList<ItemsHostDL> HostDB;
        bool CloseFlag;
        public CSconsole(SortableBindingList<ItemsHostDL> HostDB,bool CloseFlag = false) 
        {
            this.HostDB = HostDB;
            this.CloseFlag = CloseFlag;
        }

        public int Execute(CSRLdataList.TelnetData data,int No) 
        {
            // Host, underscore, today's date as yyyyMMdd, then .log, so a second run on the same
            // day overwrites the first file.
            string logFile = TDL.SaveFolder + "\\" + data.Host + "_" + System.DateTime.Now.ToString("yyyyMMdd") + ".log";

            FormLogConsole consoleForm = null;
            FormLogConsole.OnUI(() => { consoleForm = new FormLogConsole(No,TDL.list.Count,data.Host); consoleForm.Show(); });
            CSLogMulti log = new CSLogMulti(logFile, consoleForm.LogRichText);
            
            CSlogin login = new CSlogin(data, log,false);
            int ret = login.CollectInformation();
            
            log.Close();
            FormLogConsole.OnUI(consoleForm.Close);
            return ret;
        }

        internal int Preperation(string SaveFolder = "")
        {
            int cnt = 0;
            TDL = new CSRLdataList(HostDB);
            cnt = TDL.MakeData(SaveFolder, false);
            // Returns the count from MakeData, or 0 when that count is zero or negative.
            if (cnt > 0)
            {
                return cnt;
            }
            return 0;
        }
    }
}
