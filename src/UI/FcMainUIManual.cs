/*
 * Moves manual files between a local manual folder and a zip archive chosen by the user, and
 * starts remote-login actions on the host list. Export and import both unpack the archive into a
 * shared temporary folder and copy files one way under an overwrite prompt. Export then repacks
 * that folder over the original archive. The open-manual and collect-info actions first save the
 * host grid and stop when any host row is flagged. Collect-info then runs one console session per
 * target in parallel and shows a pass/fail summary. Every entry point returns an int status for
 * the caller, with 0 when the file dialog is cancelled.
 */
using CommonClass;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.RemoteLogin;
using NetworkDesignAutomation.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class FcMainUIManual
    {
        /// <summary>
        /// The action methods reach the host grid, the tab control and the manual-window slot
        /// through this shared object.
        /// </summary>
        private DtMainUI DC;

        public FcMainUIManual(DtMainUI DC)
        {
            this.DC = DC;
        }

        public int ExportManual()
        {
            var loadFile = COM.GetOpenFile("", GLN.DeskF, GLN.NDB_FILTER);
            if (loadFile.Null())
            {
                return 0;
            }
            // A sibling file named "~" + the archive name + "_" in the same folder makes both
            // transfers refuse the archive.
            if (CheckOldExclusiveFile(loadFile))
            {
                return CEM.CannotOpenDuplicate;
            }
            // ZipFile.ExtractToDirectory throws when a target file already exists, so leftovers
            // from an earlier run must be cleared first.
            COM.DeleteFolder(cfg.tmpExportFolder);
            try
            {
                ZipFile.ExtractToDirectory(loadFile, cfg.tmpExportFolder, Encoding.UTF8);
            }
            catch (Exception)
            {
                if (MDB.testFlag || MDB.DebugFlag) { throw; }
                return CEM.FailAction;
            }
            var toD = Path.Combine(cfg.tmpExportFolder, "manual");
            // The dialog result persists across the loop: 2 prompts again at the next conflict, 1
            // overwrites every later conflict silently, and 3 skips every later conflict. Files
            // with no name clash are copied in every case.
            var sel = 2;
            foreach (var file in Directory.GetFiles(cfg.manualDir))
            {
                var path = Path.Combine(toD, Path.GetFileName(file));
                // For example, answering 3 at the first clash still copies all new files but
                // leaves every existing one untouched.
                if (sel != 1 && File.Exists(path))
                {
                    if (sel == 3) { continue; }
                    using (var fm = new FmCustomMsgBox())
                    {
                        fm.Show(Resources.Msg_Confirm, Resources.Q_FileExists);
                        sel = fm.Ret;
                        if (sel == 2 || sel == 3) { continue; }
                    }
                }
                File.Copy(file, path, true);
            }
            // CreateFromDirectory throws if the destination exists, so the old archive is removed
            // before repacking to the same path.
            COM.DeleteFile(loadFile);
            try
            {
                ZipFile.CreateFromDirectory(cfg.tmpExportFolder, loadFile, CompressionLevel.Optimal, false, Encoding.UTF8);
            }
            catch (Exception)
            {
                if (!MDB.testFlag && MDB.DebugFlag) { throw; }
                return CEM.FailWriteData;
            }
            COM.DeleteFolder(cfg.tmpExportFolder);
            return CEM.NormalEnd;
        }

        /// <summary>
        /// Copies the archive's "manual" folder into the local manual folder. The archive itself is
        /// not rewritten.
        /// </summary>
        public int ImportManual()
        {
            var loadFile = COM.GetOpenFile("", GLN.DeskF, GLN.NDA_NDB_FILTER);
            if (loadFile.Null())
            {
                return 0;
            }
            if (CheckOldExclusiveFile(loadFile))
            {
                return CEM.CannotOpenDuplicate;
            }
            COM.DeleteFolder(cfg.tmpExportFolder);
            try
            {
                ZipFile.ExtractToDirectory(loadFile, cfg.tmpExportFolder, Encoding.UTF8);
            }
            catch (Exception)
            {
                if (MDB.testFlag || MDB.DebugFlag) { throw; }
                return CEM.FailAction;
            }
            var toD = cfg.manualDir;
            var fromD = Path.Combine(cfg.tmpExportFolder, "manual");
            var sel = 2;
            // Directory.GetFiles throws DirectoryNotFoundException when the archive has no
            // "manual" folder, and nothing here catches it.
            foreach (var file in Directory.GetFiles(fromD))
            {
                var path = Path.Combine(toD, Path.GetFileName(file));
                if (sel != 1 && File.Exists(path))
                {
                    if (sel == 3) { continue; }
                    using (var fm = new FmCustomMsgBox())
                    {
                        fm.Show(Resources.Msg_Confirm, Resources.Q_FileExists);
                        sel = fm.Ret;
                        if (sel == 2 || sel == 3) { continue; }
                    }
                }
                File.Copy(file, path, true);
            }
            COM.DeleteFolder(cfg.tmpExportFolder);
            return CEM.NormalEnd;
        }

        public int ActionOpenManual()
        {
            // Saving first makes the error-flag and host checks see unsaved grid edits.
            DC.HostDGV.SaveData();
            var ret = CheckHasErrFlag();
            if (ret > 0) { return ret; }
            // At least one host row must pass the remote-login table check, which returns 0 for a
            // usable row.
            if (MDB.DB.HostDL.Where(c => COM.CheckHostTableForRemoteLogin(c) == 0).Count() == 0)
            {
                return CEM.CannotFindValidHostDL;
            }
            // Only one manual window is kept. It is recreated only after it has been closed.
            if (DC.ADF == null || DC.ADF.IsDisposed)
            {
                DC.ADF = new FormADmain(MDB.DB);
                DC.ADF.Show();
            }
            DC.ADF.Focus();
            return 0;
        }

        public int ActionCollectInfo()
        {
            DC.HostDGV.SaveData();
            var ret = CheckHasErrFlag();
            if (ret > 0) { return ret; }
            // Preperation builds console.TDL, the target list iterated below. A positive return
            // aborts before any host is contacted.
            var console = new CSconsole(MDB.DB.HostDL, true);
            ret = console.Preperation("");
            if (ret > 0) { return ret; }
            var parallel = new ParallelOptions();
            parallel.MaxDegreeOfParallelism = cfg.data.MaxThread;
            var collectResult = Resources.Str_ResultCollect + "\r\n\r\n";
            object syncObject = new object();
            FormLogConsole.RunPumping(() => Parallel.For(0, console.TDL.list.Count, parallel, i =>
            {
                // Starts are staggered by slot. With MaxThread 4, items 0 to 3 wait 0, 0.5, 1 and
                // 1.5 s, and item 5 waits 0.5 s again. MaxThread must be positive, because
                // ParallelOptions rejects 0 and the modulo would divide by zero.
                var idx = (i % cfg.data.MaxThread);
                Thread.Sleep(500 * idx);
                var r = console.Execute(console.TDL.list[i], idx);
                // String concatenation is not atomic, so appends are serialized. Lines appear in
                // completion order, not list order.
                lock (syncObject)
                {
                    if (r > 0)
                    {
                        // The host column is padded to a common width so the marks line up.
                        collectResult += console.TDL.list[i].Host.PadRightB(max.host, ' ') + " × " + Resources.Str_Fail + "\r\n";
                    }
                    else
                    {
                        collectResult += console.TDL.list[i].Host.PadRightB(max.host, ' ') + " 〇 " + Resources.Str_Success + "\r\n";
                    }
                }
            }));
            // Under tests the blocking message box is skipped.
            if (!MDB.testFlag)
            {
                MessageBox.Show(collectResult);
            }
            // Mono cannot open a folder (no shell to open it with); the logs are written either way.
            try { Process.Start(console.TDL.SaveFolder); } catch (System.ComponentModel.Win32Exception) { }
            // Returns Preperation's result. Failures of single hosts show only in the summary
            // text.
            return ret;
        }

        public int ActionCollectInfo(string host)
        {
            // Selects just the named host by resetting every Check flag. That selection stays in
            // place after the run.
            if (!MDB.DB.HostDL.Any(c => c.HostName == host)) { return 0; }
            MDB.DB.HostDL.ForEach(c => c.Check = 0);
            MDB.DB.HostDL.Where(c => c.HostName == host).ForEach(c => c.Check = 1);
            return ActionCollectInfo();
        }

        private bool CheckOldExclusiveFile(string loadFile)
        {
            if (!COM.GetExistsRegexFile(COM.GetFolder(loadFile), "~" + COM.GetFile(loadFile) + "_").Null())
            {
                return true;
            }
            return false;
        }

        private int CheckHasErrFlag()
        {
            // Flagged rows are sorted by Flag, highest first (0, 2, 1 becomes 2, 1, 0), and the
            // cursor is moved onto the grid.
            if (COM.HasErrFlag(MDB.DB.HostDL))
            {
                DC.tabControl.SelectedTab = DC.HostTab;
                MDB.DB.HostDL.Sort((a, b) => b.Flag - a.Flag);
                DC.HostDGV.CurrentCell = DC.HostDGV.FirstValidCell;
                return CEM.HasError;
            }
            else
            {
                return 0;
            }
        }
    }
}
