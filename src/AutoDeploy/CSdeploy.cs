/*
 * Runs the rows of one deploy sheet in order and records their times. Start finds the tab whose
 * Name equals the outline item's ID, creates a log folder named after the tab's text, then walks
 * the sheet's non-vacant rows that have no FinFlag. A row may first ask the user to confirm and
 * may open a serial-connection dialog, and then it is dispatched by its OutLine value to one
 * Action method that drives the CSADconsole built for this run. SaveFolder, Console and
 * CurrentManualDL are set in Start, so the Action methods depend on Start having set them first.
 * At the end the outline item's start and end times are copied from the sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.RemoteLogin;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.AutoDeploy
{
    class CSdeploy
    {
        /// <summary>
        /// Created again on each Start call with the sheet's save folder. Inside this class the
        /// name Console refers to this field, not to System.Console.
        /// </summary>
        private CSADconsole Console;
        private string SaveFolder;

        private ADmainData DC;
        private ADmainFunc FC;

        /// <summary>
        /// Rows of the sheet being run, fetched by the outline item's ID.
        /// ActionCheckWithChangingLogFile scans this list by position.
        /// </summary>
        private SortableBindingList<ItemsManualDL> CurrentManualDL;

        public CSdeploy(ADmainData DC)
        {
            this.DC = DC;
            FC = new ADmainFunc(DC);
        }

        /// <summary>
        /// Returns CEM.FinAutoDeployALL when no tab matches, the MakeFolder code when the folder
        /// cannot be made, and the ActionSerial code when the serial dialog is cancelled. A
        /// declined row or a failed action still ends with 0.
        /// </summary>
        internal int Start(ItemsOutlineDL OLitem)
        {
            int ret = 0;

            // Get Current Deploy Sheet
            int? SelectedTabIndex = null;
            // Tabs are matched by Name, while the visible Text becomes the sheet and folder name.
            for (int i = 0; i < DC.tabControl.TabPages.Count; i++)
            {
                if (DC.tabControl.TabPages[i].Name.Comp(OLitem.ID))
                {
                    SelectedTabIndex = i;
                    break;
                }
            }
            if (SelectedTabIndex.isNull()) return CEM.FinAutoDeployALL;
            DC.tabControl.SelectedIndex = SelectedTabIndex.Value;
            string sheetName = DC.tabControl.SelectedTab.Text;

            // For example, LogSaveFolder C:\Logs and tab text Sheet1 give C:\Logs\Sheet1.
            SaveFolder = DC.LogSaveFolder + "\\" + sheetName;
            ret = COM.MakeFolder(SaveFolder);
            if (ret > 0) return ret;

            CurrentManualDL = ADB.DB.ManualDLs[OLitem.ID];

            Console = new CSADconsole(ADB.DB.HostDL, SaveFolder);

            // ToList takes the filtered rows once, before any row runs. The FinFlag test is then
            // repeated for each row inside the loop.
            foreach (var manualItem
                in CurrentManualDL.Where(c => !c.IsVacant && c.FinFlag.Null()).ToList())
            {
                if (manualItem.FinFlag.Null())
                {
                    string contents = Resources.Str_No + " " + manualItem.No + " " + manualItem.OutLine + "\r\n"
                                + Resources.Str_Target + " : " + manualItem.Host + "\r\n\r\n";

                    // With NoStopWay 0 the user confirms each row. Any other value runs without
                    // asking. Answering No ends the sheet with 0, leaves later rows unrun and
                    // leaves the outline times unchanged.
                    if (Property.cfg.data.NoStopWay == 0
                        && (CEM.Q(CEM.AskStartOneRow, contents) == DialogResult.No))
                    {
                        // stop only on this Run Sheet
                        return 0;
                    }
                    
                    // Run
                    manualItem.StartTime = DateTime.Now.ToShortTimeString();
                    // The serial dialog comes before the action. Cancelling it leaves Start with
                    // that code and shows no failure message.
                    if (manualItem.UseSerial == 1)
                    {
                        ret = ActionSerial(manualItem);
                        if (ret > 0)
                        {
                            return ret;
                        }
                    }

                    string outLine = manualItem.OutLine;
                    // If OutLine matches none of the five values, no action runs. ret still holds
                    // a value that did not stop the loop, so the row only gets its times stamped.
                    if (outLine == GLN.COLLECT)
                    {
                        ret = ActionCollect(manualItem);
                    }
                    else if (outLine == GLN.CHECK)
                    {
                        ret = ActionCheckWithChangingLogFile(manualItem);
                    }
                    else if (outLine == GLN.DEPLOY)
                    {
                        ret = ActionDeploy(manualItem);
                    }
                    else if (outLine == GLN.SAVE)
                    {
                        ret = ActionSave(manualItem);
                    }
                    else if (outLine == GLN.FREE)
                    {
                        ret = ActionFree(manualItem);
                    }

                    // Shows the failure for this row and returns 0, so the caller sees a normal
                    // return. The failed row gets no EndTime, and the outline times are not set.
                    if (ret > 0)
                    {
                        CEM.Msg(CEM.FailToAutoDeploy, Resources.Str_No + manualItem.No, true);
                        return 0;
                    }

                    manualItem.EndTime = DateTime.Now.ToShortTimeString();
                    DC.tabControl.SelectedTab.GetDGV()?.Refresh();
                }

            }
            // The sheet's span runs from the first non-vacant row's StartTime to the last one's
            // EndTime. With no such rows, both are set to the current time.
            if (CurrentManualDL.Count(c => !c.IsVacant) > 0)
            {
                OLitem.StartTime = CurrentManualDL.First(c => !c.IsVacant).StartTime;
                OLitem.EndTime = CurrentManualDL.Last(c => !c.IsVacant).EndTime;
            }
            else
            {
                OLitem.StartTime = DateTime.Now.ToShortTimeString();
                OLitem.EndTime = DateTime.Now.ToShortTimeString();
            }

            // NoStopWay 2 suppresses this message and also the notepad and diff windows opened by
            // the Action methods.
            if (Property.cfg.data.NoStopWay != 2)
            {
                CEM.Msg(CEM.NormalEndAutoDeploy, sheetName, true);
            }
            return 0;
        }

        /// <summary>
        /// Shows the dialog modally. Returns 0 if CanExecuted is set when it closes, otherwise
        /// CEM.CancelAction.
        /// </summary>
        private int ActionSerial(ItemsManualDL item)
        {
            using (FmSerialConnect f = new FmSerialConnect(Resources.Str_DescriptionSerialOperation))
            {
                f.ShowDialog();
                if (f.CanExecuted) return 0;
                return CEM.CancelAction;
            }
        }

        /// <summary>
        /// Host ALL expands to every HostDL entry whose Check is 1. Any other value is treated as
        /// one host name. When Org fails the Null() test, CFA.GetOrgFile supplies the file name.
        /// </summary>
        private int ActionCollect(ItemsManualDL item)
        {
            string host = item.Host;
            List<string> targetHostList = new List<string>();
            if (host == "ALL")
            {
                targetHostList = ADB.DB.HostDL.Where(c => c.Check == 1).Select(c => c.HostName).ToList();
            }
            else
            {
                targetHostList = new List<string> { host };
            }

            string orgFile = item.Org;
            if (orgFile.Null()) orgFile = CFA.GetOrgFile(item, false);

            return Console.Collect(targetHostList, orgFile, item.UseSerial == 1);
        }

        /// <summary>
        /// Collects this row and the rows directly after it that share its Host and are CHECK rows,
        /// and sends them in one console call. For example, if rows 5–7 are CHECK on host A and row
        /// 8 is for host B, starting at row 5 gathers rows 5 to 7.
        /// </summary>
        private int ActionCheckWithChangingLogFile(ItemsManualDL baseItem)
        {
            // 実行するCheck命令を結合
            string host = baseItem.Host;
            int index = CurrentManualDL.IndexOf(baseItem);
            List<ItemsManualDL> targetItems = new List<ItemsManualDL>();

            for (int i = index; i < CurrentManualDL.Count; i++)
            {
                if (!CurrentManualDL[i].Host.Comp(host) || !CurrentManualDL[i].OutLine.Comp(GLN.CHECK)) break;
                targetItems.Add(CurrentManualDL[i]);
            }

            List<string> comList
                = targetItems.Select(c => c.Command).ToList();
            List<string> orgList
                = targetItems.Select(c => c.Org).ToList();

            // comList and orgList line up by index. The first gathered row's UseSerial decides
            // serial use for the whole group.
            int ret = Console.CheckWithChangingLogFile
            (
                host,
                comList,
                orgList,
                targetItems.First().UseSerial == 1
            );

            if (ret > 0) return ret;

            foreach (var addItem in targetItems)
            {
                // The starting row already has a StartTime from Start. Rows gathered after it get
                // theirs here.
                if (addItem.StartTime.Null()) addItem.StartTime = DateTime.Now.ToShortTimeString();
                string file = SaveFolder + "\\" + addItem.Org;
                addItem.EndTime = DateTime.Now.ToShortTimeString();
                if (Property.cfg.data.NoStopWay != 2)
                {

                    // TEXT opens this row's log in the configured notepad. DIFF compares this
                    // row's log with the earlier log identified by FileID, in that log's own
                    // folder.
                    if (addItem.Way.Comp(GLN.TEXT))
                    {
                        COM.ExecuteApplication(Property.cfg.data.notepad, MDB.testFlag ? 3 : 0, file, true);
                    }
                    else if (addItem.Way.Comp(GLN.DIFF))
                    {
                        string text1 = file;
                        string text2 = DC.LogSaveFolder + "\\" + FC.GetLogFolderFromLogID(addItem.FileID) + "\\" + CFA.GetLogFIleFromLogID(addItem.FileID);
                        // The DiffOption template has <Text1> and <Text2> placeholders that are
                        // replaced by quoted paths. For example, "<Text1> <Text2>" becomes "new
                        // path" followed by "old path", each in quotes.
                        string option = Property.cfg.data.DiffOption.Replace("<Text1>", "\"" + text1 + "\"");
                        option = option.Replace("<Text2>", "\"" + text2 + "\"");
                        COM.ExecuteApplication(Property.cfg.data.Diff, MDB.testFlag ? 3 : 0, option, false);
                    }
                }
            }
            return ret;
        }

        private int ActionDeploy(ItemsManualDL item)
        {
            string host = item.Host;
            List<string> hostList= new List<string>();
            // Null when no ConfShDL entry has this ConfigID, and it is passed to Console.Deploy as
            // is.
            string config = ADB.DB.ConfShDL.FirstOrDefault(c => c.ID == item.ConfigID)?.ConfText;
            if (host == "ALL")
            {
                hostList = ADB.DB.HostDL.Where(c => c.Check == 1).Select(c => c.HostName).ToList();
            }
            else
            {
                hostList = new List<string> { host };
            }

            string orgFile = item.Org;
            if (orgFile.Null()) orgFile = CFA.GetOrgFile(item, false);

            int ret = Console.Deploy(hostList, orgFile, config, item.UseSerial == 1);
            // The saved log is shown only for a single-host deploy, and also when Deploy returned
            // a failure code.
            if (hostList.Count == 1 && Property.cfg.data.NoStopWay != 2)
            {
                COM.ExecuteApplication(Property.cfg.data.notepad, MDB.testFlag ? 3 : 0, SaveFolder + "\\" + item.Org, true);
            }
            return ret;
        }

        private int ActionSave(ItemsManualDL item)
        {
            string host = item.Host;
            List<string> targetHostList = new List<string>();
            if (host == "ALL")
            {
                targetHostList = ADB.DB.HostDL.Where(c => c.Check == 1).Select(c => c.HostName).ToList();
            }
            else
            {
                targetHostList = new List<string> { host };
            }

            string orgFile = item.Org;
            if (orgFile.Null()) orgFile = CFA.GetOrgFile(item, false);

            return Console.Save(targetHostList, orgFile, item.UseSerial == 1);
        }

        /// <summary>
        /// A FREE row is done by hand: the user is shown the work text and the check text. Yes
        /// returns 0. Any other answer returns CEM.FailToAutoDeploy, which Start treats as a
        /// failure when it is above 0.
        /// </summary>
        private int ActionFree(ItemsManualDL item)
        {
            string contents = Resources.Str_WorkContents + "：\r\n "
                              + item.Contents + "\r\n\r\n"
                              + Resources.Str_CheckContents + "：\r\n"
                              + item.Check;
            if (CEM.Q(CEM.AutoDeployFree, contents) == DialogResult.Yes) return 0;
            return CEM.FailToAutoDeploy;
        }
    }
}
