/*
 * Runs a collect, deploy, write or log-switching collect job against chosen hosts in parallel,
 * with one log window per host. Each public entry point stores a file name and an OpType, marks
 * the chosen hosts by setting Check to 1 on HostDB, and calls Preperation, which builds TDL from
 * those marks. ExeCute then picks the CSlogin method that matches OpType and runs it once for each
 * TDL entry. The entry point returns the positive code from Preperation, or otherwise ErrRet as
 * the run left it.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.RemoteLogin;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NetworkDesignAutomation.AutoDeploy
{
    /// <summary>
    /// コンソール処理①
    /// </summary>
    class CSADconsole
    {
        /// <summary>
        /// Holds the list returned by COM.MakeClone in the constructor; the Check flags written
        /// here decide which hosts Preperation puts into TDL.
        /// </summary>
        private SortableBindingList<ItemsHostDL> HostDB;
        protected CSRLdataList TDL;

        string saveFolder;//save folder
        /// <summary>
        /// Only ever written with positive codes, either by a failing host in ExeCute or by its
        /// OpType guard.
        /// </summary>
        int  ErrRet;//error number
        string OrgFileName;
        /// <summary>
        /// 5 is the collect that switches log files per command; ExeCute treats 2 the same as 1.
        /// </summary>
        int OpType= 0;//操作種別>1:Collect 3:DeployConfig
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CSADconsole(SortableBindingList<ItemsHostDL> HostDB, string saveFolder)
        {
            this.HostDB = COM.MakeClone(HostDB);
            this.saveFolder = saveFolder;
        }

        #region public
        //Collect configration from device to save file 
        internal int Collect(List<string> hostList, string FileName, bool IsSerial = false)
        {
            // A file name that ExtensionsString.Null rejects stops the run before any host is
            // marked.
            if (ExtensionsString.Null(FileName)) { return CEM.FailToFindLogfile; }

            OrgFileName = FileName;

            int ret = 0;
            OpType = 1;
            // ToList forces the lazy Select so its assignment actually runs: every host is first
            // cleared to 0, then only hosts named in hostList get 1. Names in hostList that match
            // no host are ignored.
            HostDB.Select(c => c.Check = 0).ToList();
            HostDB.Where((c) => { return hostList.Contains(c.HostName);    }).Select((c) => { return c.Check = 1; }).ToList();
            ret = Preperation(saveFolder, IsSerial);
            // A positive code from Preperation aborts before any login; zero or a negative value
            // goes on.
            if (ret > 0) { return ret; }
            ExeCute();

            return ErrRet;
        }
        internal int CheckWithChangingLogFile(string host, List<string> cmdlist, List<string> loglist, bool isSerial=false)
        {
            // Each command pairs with the log file at the same index, so both lists must have the
            // same length.
            if (cmdlist == null || loglist == null||cmdlist.Count!=loglist.Count) return CEM.NeedToSameCntLogfilesAndCommands;
            string[] ary = loglist[0].Split('_');
            // Keeps the first two parts and the last one, so "a_b_c_d.log" becomes "a_b_d.log";
            // names with three or fewer parts are refused.
            if (ary.Length > 3) OrgFileName = ary[0] + "_" + ary[1] + "_" + ary.Last();
            else return CEM.ErrFormatLogFile;

            int ret = 0;
            OpType = 5;
            MakeHostTableForOperation(host);
            ret = Preperation(saveFolder, isSerial);
            if (ret > 0) { return ret; }
            // Only the first TDL entry gets the commands and logs, which matches the single host
            // marked above.
            TDL.list[0].CmdList = cmdlist;
            // Log names become full paths under the save folder that TDL chose.
            TDL.list[0].LogList = loglist.Select(c => TDL.SaveFolder + "\\" + c).ToList();
            ExeCute();

            return ErrRet;
        }
        //Save these configration from  clipboard to device
        internal int Save(List<string> hostList, string FileName, bool isSerial = false)
        {
            if (ExtensionsString.Null(FileName)) { return CEM.FailToFindLogfile; }

            OrgFileName = FileName;

            int ret = 0;
            OpType = 4;
            HostDB.Select(c => c.Check = 0).ToList();
            HostDB.Where((c) => { return hostList.Contains(c.HostName); }).Select((c) => { return c.Check = 1; }).ToList();
            // After this call, hosts whose WriteDL has no entry with IsVacant other than true are
            // dropped, so only hosts with something to write reach WriteConfig.
            ret = Preperation(saveFolder, isSerial);

            //入出力の数を調べて、書込みcomポートがひとつもないデータリストを排除する
            //Find the number of input and output and exclude the data list that does not have a write com port
            TDL.list.RemoveAll(c => c.DB.WriteDL.Count(d => d.IsVacant != true) == 0);

            if (ret > 0) { return ret; }
            ExeCute();

            return ErrRet;
        }
        internal int Deploy(List<string> hostList, string FileName, string command, bool isSerial=false)
        {
            if (ExtensionsString.Null(FileName)) { return CEM.FailToFindLogfile; }

            OrgFileName = FileName;

            int ret = 0;
            OpType = 3;
            HostDB.Select(c => c.Check = 0).ToList();
            HostDB.Where((c) => { return hostList.Contains(c.HostName); }).Select((c) => { return c.Check = 1; }).ToList();
            ret = Preperation(saveFolder, isSerial);
            // Every TDL entry gets the same command string.
            TDL.list.Select(c => c.Command = command).ToList();
            if (ret > 0) { return ret; }
            ExeCute();

            return ErrRet;
        }
        #endregion

        #region private
        /// <summary>
        /// 機器リストの機器のみChekク配列のサイズを１にする
        /// </summary>
        void MakeHostTableForOperation(string Host)
        {
            HostDB.Select(c => c.Check = 0).ToList();
            HostDB.Where((c) => { return c.HostName == Host; }).Select((c) => { return c.Check = 1; }).ToList();
        }
        /// <summary>
        /// execute task each host
        /// </summary>
        private void ExeCute()
        {
            // Each host's login is handed to the operation, so hosts running in parallel do not
            // share one.
            var operation = new System.Func<CSlogin, int>((login) => { return 0; });
            // Deploy uses DeployConfig for exactly one entry and DeployConfigMulti for more. With
            // no entries the default operation stays in place, but the loop below then has nothing
            // to run.
            if (OpType == 1 || OpType == 2)//operation type is collect
            {
                operation = (login) => login.CollectInformation();
            }
            else if (OpType == 3 && TDL.list.Count == 1)//operation type is deploy
            {
                operation = (login) => login.DeployConfig();
            }
            else if (OpType == 3 && TDL.list.Count > 1)//operation type is deploy
            {
                operation = (login) => login.DeployConfigMulti();
            }
            else if (OpType == 4)//operation type is save to device
            {
                operation = (login) => login.WriteConfig();
            }
            else if (OpType == 5)//operation type is Collect with changing LogFile
            {
                operation = (login) => login.CollectWithChangingLogFile();
            }


            // Only OpType 1, 3 and 4 pass with any host count. OpType 5 runs only with exactly one
            // entry; with two entries ErrRet becomes CEM.CannotFindCommands and nothing runs.
            if (OpType <= 1 || TDL.list.Count != 1)
                if (OpType != 1 && OpType != 3 && OpType != 4)
                {
                    ErrRet = CEM.CannotFindCommands;
                    return;
                }

            // MaxThread caps how many hosts run at the same time.
            ParallelOptions OP = new ParallelOptions();
            OP.MaxDegreeOfParallelism = Property.cfg.data.MaxThread;
            FormLogConsole.RunPumping(() => Parallel.For(0, TDL.list.Count, OP,
                (i) =>
                {
                    // No is the host's slot among the concurrent runs. With MaxThread 4, entry 5
                    // gets No 1, so it waits 500 ms before logging in, and 1 is passed to its
                    // FormLogConsole.
                    int No = i % Property.cfg.data.MaxThread;
                    FormLogConsole flc = null;
                    // flc is read right after this call, so OnUI must already have created it.
                    FormLogConsole.OnUI(() => { flc = new FormLogConsole(No, TDL.list.Count, TDL.list[i].Host); flc.Show(); });
                    string fn;
                    // A name containing "_ALL_" gives each host its own file, so "cfg_ALL_x.log"
                    // for host R1 becomes "cfg_R1_x.log"; any other name is shared by all hosts.
                    if (OrgFileName.Contains("_ALL_"))
                        fn = TDL.SaveFolder + "\\" + OrgFileName.Replace("_ALL_", "_" + TDL.list[i].Host + "_");
                    else
                        fn = TDL.SaveFolder + "\\" + OrgFileName;

                    CSLogMulti csl = new CSLogMulti(fn, flc.LogRichText);
                    System.Threading.Thread.Sleep(500 * No);//カレントディレクトリをずれないようにするため
                    int ret = operation(new CSlogin(TDL.list[i], csl, false));
                    // Any host's positive code overwrites ErrRet, so when several hosts fail, the
                    // code from the last one to finish is returned.
                    if (ret > 0) ErrRet = ret;

                    csl.Close();
                    FormLogConsole.OnUI(flc.Close);
                }));
        }
        /// <summary>
        /// Operations at deployment
        /// </summary>
        internal int Preperation(string SaveFolder = "", bool isSerial = false)
        {
            int ret = 0;

            // TDL is rebuilt from the Check marks on each call and replaces the previous run's
            // list.
            TDL = new CSRLdataList(HostDB);
            ret = TDL.MakeData(SaveFolder, isSerial);
            // Only a positive MakeData result counts as a failure; a negative value returns 0.
            if (ret > 0) { return ret; }
            return 0;
        }
        #endregion
    }
}
