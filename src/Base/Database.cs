/*
 * Holds a base row type for the XML-serialized tables and the main-screen logic of the auto-deploy
 * tool. ADmainFunc reads the tab control, save path and grids from the ADmainData passed to its
 * constructor, and it reads and writes the shared ADB.DB collections. It loads the save file,
 * removes manual tables that no longer have a tab, switches the grids between text boxes and
 * pull-downs, and draws the outline as a time chart on a ClosedXML worksheet. The static CFA
 * helpers rebuild log file names from the same ADB.DB data.
 */
using NetworkDesignAutomation.AutoDeploy;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using NetworkDesignAutomation.Common;
using System.Linq;
using CommonClass;
using System.Windows.Forms;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.Base
{

    /// <summary>
    /// Properties marked XmlIgnore are left out of XML serialization, so only U1 to U5 and Note are
    /// written to the save file.
    /// </summary>
    [Serializable]
    public class BaseItems
    {
        #region XmlIgnoreするもの

        [XmlIgnore]
        [IgnoreDiff]
        public bool CanInitialize { get; set; } = true;
        [XmlIgnore]
        [IgnoreDiff]
        public bool CanSiInitialize { get; set; } = true;

        #endregion

        #region XmlIgnoreしないもの
        /// <summary>
        /// nameof gives the string "U1", so the name follows the property if it is renamed.
        /// </summary>
        public static readonly string DpU1 = nameof(U1);

        public string U1 { get; set; } = "";
        public string U2 { get; set; } = "";
        public string U3 { get; set; } = "";
        public string U4 { get; set; } = "";
        public string U5 { get; set; } = "";
        public virtual string Note { get; set; } = "";
        #endregion

        #region 制御系

        [XmlIgnore]
        [IgnoreDiff]
        public int Update { get; set; }

        [XmlIgnore]
        [IgnoreDiff]
        public virtual int Flag { get; set; }

        [XmlIgnore]
        [IgnoreDiff]
        public virtual int Filter { get; set; } = 0;

        /// <summary>
        /// The base row is never vacant; derived rows may override this.
        /// </summary>
        [XmlIgnore]
        [IgnoreDiff]
        public virtual bool IsVacant { get { return false; } }

        /// <summary>
        /// Only a Flag strictly between 0 and TF.Clear is reset to TF.Normal, and only then is
        /// Update set to 1. A Flag of 0, a negative Flag or one at or above TF.Clear is left
        /// unchanged. The method returns this so that calls can be chained.
        /// </summary>
        public BaseItems FlagToUpdate()
        {
            if (0 < Flag && Flag < TF.Clear)
            {
                Flag = TF.Normal;
                Update = 1;
            }
            return this;
        }
        /// <summary>
        /// The base version returns 0 for every item, so all items compare equal unless a derived
        /// class overrides it.
        /// </summary>
        public virtual int NormalCompare<T>(T item) { return 0; }

        /// <summary>
        /// Filter values. Rows with Drop are not shown and are left out of the error checks.
        /// </summary>
        public static class Filters
        {
            public static readonly int Drop = FF.Nodisplay;
        }
        #endregion
    }
}


namespace NetworkDesignAutomation.AutoDeploy
{

    public class ADmainFunc
    {
        /// <summary>
        /// Shared screen state given at construction. Every method here reads it without a null
        /// check.
        /// </summary>
        private ADmainData DC;

        public ADmainFunc(ADmainData DC) { this.DC = DC; }

        /// <summary>
        /// Walks ManualDLs in dictionary order and takes the first table whose list has a row with
        /// this ID. It then maps that table key to a tab caption. It returns "" when no row matches
        /// or when no tab has that name.
        /// </summary>
        public string GetLogFolderFromLogID(string ID)
        {
            foreach (var li in ADB.DB.ManualDLs)
            {
                if (li.Value.Any(c => c.ID == ID))
                {
                    return GetSheetNameFromTableID(li.Key);
                }
            }
            return "";
        }


        /// <summary>
        /// The lambdas read the configuration each time they are invoked, not when the list is
        /// built, so later config changes are seen.
        /// </summary>
        internal List<DataBase.ItemsHint> MakeConditionList()
        {
            var resultList = new List<DataBase.ItemsHint>();

            Func<bool> op1 = new Func<bool>(() => Property.cfg.data.notepad.Contains("notepad.exe"));//NotePadkeep
            Func<bool> op2 = new Func<bool>(() => Property.cfg.data.Diff.Contains("MyDiff.cmd"));//Diffkeep

            resultList.Add(new DataBase.ItemsHint(Properties.Resources.Hint_Admain1, op1));
            resultList.Add(new DataBase.ItemsHint(Properties.Resources.Hint_Admain2, op2));
            return resultList;
        }


        /// <summary>
        /// Compares the tab's Name with the table ID and returns the tab's visible Text. The first
        /// match wins.
        /// </summary>
        public string GetSheetNameFromTableID(string ID)
        {
            foreach (TabPage ts in DC.tabControl.TabPages) if (ts.Name == ID) return ts.Text;
            return "";
        }

        /// <summary>
        /// ADB.DB is cleared first, so data from the previous file never stays behind. For a path
        /// under the old manual folder the file is deleted and the path moved to the new folder,
        /// and nothing is loaded, so the grids start empty.
        /// </summary>
        public void DataLoad()
        {
            //Clear Data
            ADB.DB.Clear();

            if (DC.SaveFile.StartsWith(Property.cfg.OldmanualDir))
            {
                //Old Version File
                COM.DeleteFile(DC.SaveFile);
                // Replace rewrites every occurrence of the old folder string in the path, not only
                // the leading one.
                DC.SaveFile = DC.SaveFile.Replace(Property.cfg.OldmanualDir, Property.cfg.manualDir); //For Server

            }
            else
            {
                //New Version File
                ADB.DB.Load(DC.SaveFile); //Create IP Database
            }

            //Make DGV Data
            DC.HostDGV.Initialize();
            DC.OutlineDGV.Initialize();

        }

        /// <summary>
        /// Runs only while the configured diff tool still contains GLN.DEFAULT_DIFF. It looks for
        /// WinMergeU.exe under Program Files (x86) first, then under Program Files. The found path
        /// and the default option are stored only if the user answers Yes.
        /// </summary>
        public void SetWinMearge()
        {
            if (!Property.cfg.data.Diff.Contains(GLN.DEFAULT_DIFF)) return;

            string dir = COM.SearchFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "WinMerge"), "WinMergeU.exe");
            if (dir == null)
            {
                dir = COM.SearchFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "WinMerge"), "WinMergeU.exe");
                // If the file is not found in either place, the configuration is left as it was.
                if (dir == null) return;
            }
            if (CEM.Q(CEM.SetWinMergeForDiff, "") != DialogResult.Yes) return;
            Property.cfg.data.Diff = dir;
            Property.cfg.data.DiffOption = GLN.DEFAULT_DIFF_OPTION;
        }

        /// <summary>
        /// Only the selected tab's grid is refreshed. Nothing happens when no tab is selected or
        /// the tab has no grid.
        /// </summary>
        internal void RefleshCurrentDGV()
        {
            var selectedPage = DC.tabControl.SelectedTab;
            if (selectedPage == null) return;
            var dgv = TabPagesExtentions.GetDGV(selectedPage);
            dgv?.Refresh();
        }

        /// <summary>
        /// Only SpManualDGV grids load their saved sizes; other grid types are skipped.
        /// </summary>
        internal void LoadAllColAndRowSize()
        {
            foreach (var item in DC.tabControl.TabPages)
            {
                var dgv = TabPagesExtentions.GetDGV((TabPage)item);
                if (dgv != null)
                {
                    var spDGV = dgv as SpManualDGV;
                    spDGV?.LoadSize();
                }
            }
        }

        /// <summary>
        /// Removes each ManualDLs entry whose key has no SpManualDGV of the same Name on a tab. For
        /// example, keys A, B and C with grids A and C remove B. The keys are copied into a list
        /// first, because removing from the dictionary while enumerating its keys would throw.
        /// </summary>
        public void DeleteUnusedManualDL()
        {
            var currentTablePageItems = new List<string>();

            foreach (var item in DC.tabControl.TabPages)
            {
                var dgv = TabPagesExtentions.GetDGV((TabPage)item);
                if (dgv != null)
                {
                    var spDGV = dgv as SpManualDGV;
                    if (spDGV != null)
                    {
                        currentTablePageItems.Add(spDGV.Name);
                    }
                }
            }
            var deleteKeys = ADB.DB.ManualDLs.Keys.ToList().Except(currentTablePageItems).ToList();
            if (deleteKeys.Null()) return;
            foreach (var key in deleteKeys)
            {
                ADB.DB.ManualDLs.Remove(key);
            }
        }

        /// <summary>
        /// When pull-downs are turned on, the data is cleaned before the cells become combo boxes,
        /// so values the lists cannot hold are blanked first.
        /// </summary>
        internal void CheckUsePullDownBox(bool usePulldown)
        {
            if (usePulldown)
            {
                CheckDataInPullDown();
                ChangeTextBoxToPullDown();
            }
            else
            {
                ChangePullDownCellToTextBox();
            }
        }

        /// <summary>
        /// Columns A to D list the outline rows, with header text taken from the outline grid. From
        /// column E, each column is a 10-minute slot.
        /// </summary>
        internal void MakeTimeChart(ClosedXML.Excel.IXLWorksheet ws)
        {
            ws.Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Left;
            ws.Style.Alignment.Vertical = ClosedXML.Excel.XLAlignmentVerticalValues.Top;
            ws.Cell(1, 1).SetValue(DC.OutlineDGV.Columns[DC.OutlineDGV.ILno].HeaderText);
            ws.Cell(1, 2).SetValue(DC.OutlineDGV.Columns[DC.OutlineDGV.ILoutline].HeaderText);
            ws.Cell(1, 3).SetValue(DC.OutlineDGV.Columns[DC.OutlineDGV.ILplanStartTime].HeaderText);
            ws.Cell(1, 4).SetValue(DC.OutlineDGV.Columns[DC.OutlineDGV.ILplanEndTime].HeaderText);
            ws.Range("A1:D1").Style.Fill.SetBackgroundColor(ClosedXML.Excel.XLColor.LightGoldenrodYellow);
            for (int i = 0; i < ADB.DB.OutlineDL.Count; i++)
            {
                ws.Cell(2 + i, 1).SetValue(ADB.DB.OutlineDL[i].No);
                ws.Cell(2 + i, 2).SetValue(ADB.DB.OutlineDL[i].OutLine);
                ws.Cell(2 + i, 3).SetValue(ADB.DB.OutlineDL[i].PlanStartTime);
                ws.Cell(2 + i, 4).SetValue(ADB.DB.OutlineDL[i].PlanEndTime);
            }
            ws.ColumnsUsed().AdjustToContents();
            // With no rows the method stops after the table, because the chart below reads row 0.
            if (ADB.DB.OutlineDL.Count <= 0) return;//件数0だとエラーになる
            string a1, a2;

            //一番早い時間を取ってくる
            if (!DateTime.TryParse(ADB.DB.OutlineDL[0].PlanStartTime, out _)) return;
            // The first row's start is the chart origin. Parsing a time-only string gives that
            // time on the current date, which is why midnight crossings need AddDays below.
            DateTime minTime = DateTime.Parse(ADB.DB.OutlineDL[0].PlanStartTime);
            // For each OpType this takes the last parseable end time in list order, which is not
            // always the latest time. It uses "0:00" when there is none, and the later of the two
            // becomes the chart end.
            a1 = ADB.DB.OutlineDL.Where(c => c.OpType == 0 && DateTime.TryParse(c.PlanEndTime, out _)).LastOrDefault()?.PlanEndTime ?? "0:00";
            a2 = ADB.DB.OutlineDL.Where(c => c.OpType == 1 && DateTime.TryParse(c.PlanEndTime, out _)).LastOrDefault()?.PlanEndTime ?? "0:00";
            DateTime maxTime;
            if (DateTime.Parse(a1) > DateTime.Parse(a2))
            {
                maxTime = DateTime.Parse(a1);
            }
            else
            {
                maxTime = DateTime.Parse(a2);
            }

            // If the end falls before the first row's start, or some row starts before the first row,
            // the plan crosses midnight, so the chart end moves one day later. For example, a first
            // start of 22:00 and a later row at 01:00 give an end on the next day.
            if (maxTime < minTime || ADB.DB.OutlineDL.Where(c => DateTime.TryParse(c.PlanStartTime, out _)).Any(c => DateTime.Parse(c.PlanStartTime) < minTime))
            {
                maxTime = maxTime.AddDays(1);//チャートに明日表示の必要性ができたら明日表示にする
            }

            // The chart spans from 30 minutes before minTime to 30 minutes after maxTime, in
            // 10-minute steps, with at most 200 columns. For example, 09:00 to 10:00 gives 13
            // slots from 08:30 to 10:30. A label is written every third slot, that is every 30
            // minutes: 08:30, 09:00, 09:30, 10:00 and 10:30.
            DateTime chartStart = minTime.AddMinutes(-30);
            //最大値
            int ctimelimit = 0;

            for (DateTime a = chartStart; a <= maxTime.AddMinutes(30) && ctimelimit < 200; a = a.AddMinutes(10))
            {
                if (ctimelimit % 3 == 0)
                {
                    ws.Cell(1, 5 + ctimelimit).SetValue(a.ToShortTimeString());
                }
                ctimelimit++;
            }
            ws.Range(1, 5, 1, 5 + ctimelimit).Style.Fill.SetBackgroundColor(ClosedXML.Excel.XLColor.LightSteelBlue);
            ws.Columns(5, 5 + ctimelimit).Width = 2;

            //行単位で処理
            for (int i = 0; i < ADB.DB.OutlineDL.Count; i++)
            {
                // Rows whose start or end does not parse get no bar.
                if (DateTime.TryParse(ADB.DB.OutlineDL[i].PlanStartTime, out var startTime) && DateTime.TryParse(ADB.DB.OutlineDL[i].PlanEndTime, out var endTime))
                {
                    // Times earlier than the origin are moved to the next day, in line with the
                    // midnight shift of maxTime. For example, with an origin of 22:00 and a row
                    // from 23:00 to 01:00, the end becomes 01:00 the next day, and the slots from
                    // 23:00 to 00:50 are painted.
                    if (startTime < minTime)
                    {
                        startTime = startTime.AddDays(1);
                    }
                    if (endTime < minTime)
                    {
                        endTime = endTime.AddDays(1);
                    }
                    //列単位で処理
                    ctimelimit = 0;
                    for (DateTime a = chartStart; a <= maxTime.AddMinutes(30) && ctimelimit < 200; a = a.AddMinutes(10))
                    {
                        // A slot is painted when its time is at or after the start and before the
                        // end. OpType 0 is painted sky blue and any other OpType pink orange.
                        if (startTime <= a && a < endTime)
                        {
                            if (ADB.DB.OutlineDL[i].OpType == 0)
                            {
                                ws.Cell(2 + i, 5 + ctimelimit).Style.Fill.SetBackgroundColor(ClosedXML.Excel.XLColor.SkyBlue);
                            }
                            else
                            {
                                ws.Cell(2 + i, 5 + ctimelimit).Style.Fill.SetBackgroundColor(ClosedXML.Excel.XLColor.PinkOrange);
                            }
                        }
                        ctimelimit++;
                    }
                }
            }
            // Thin borders go around the header row and every outline row, across the table and
            // the chart columns.
            ws.Range(1, 1, 1 + ADB.DB.OutlineDL.Count, 5 + ctimelimit).Style
                .Border.SetTopBorder(ClosedXML.Excel.XLBorderStyleValues.Thin)
                .Border.SetBottomBorder(ClosedXML.Excel.XLBorderStyleValues.Thin)
                .Border.SetLeftBorder(ClosedXML.Excel.XLBorderStyleValues.Thin)
                .Border.SetRightBorder(ClosedXML.Excel.XLBorderStyleValues.Thin);
        }

        private void ChangePullDownCellToTextBox()
        {
            foreach (var item in DC.tabControl.TabPages)
            {
                var dgv = TabPagesExtentions.GetDGV((TabPage)item) as SpManualDGV;
                if (dgv != null)
                {
                    dgv.ChangeTextboxAll();
                    dgv.IsUsedComboBox = false;
                }
            }
        }

        private void ChangeTextBoxToPullDown()
        {
            foreach (var item in DC.tabControl.TabPages)
            {
                var dgv = TabPagesExtentions.GetDGV((TabPage)item) as SpManualDGV;
                if (dgv != null)
                {
                    dgv.ChangeComboboxAll();
                    dgv.IsUsedComboBox = true;
                    dgv.ActionCellEndEdit();
                }
            }
        }

        /// <summary>
        /// Blanks the values a pull-down cannot show. These are outlines not in GLN.OUTLINE_LIST,
        /// hosts missing from the host grid's list or "ALL" on a CHECK row, Way on non-CHECK rows,
        /// Way values not in GLN.WAY_LIST, and DIFF files not listed before the row. The outlines
        /// are cleaned first, so the later CHECK tests see the cleaned values. Each Select runs its
        /// assignments only because ToList forces the enumeration.
        /// </summary>
        private void CheckDataInPullDown()
        {
            foreach (var item in DC.tabControl.TabPages)
            {
                var dgv = TabPagesExtentions.GetDGV((TabPage)item) as SpManualDGV;
                if (dgv != null)
                {
                    var dl = dgv.GetDataList();
                    // The host list is rebuilt for every grid inside the loop.
                    var home = DC.HostDGV.MakeHostList();

                    dl.Where(c => !GLN.OUTLINE_LIST.Contains(c.OutLine)).Select(c => c.OutLine = "").ToList();
                    dl.Where(
                            c => !home.Contains(c.Host)
                            ||
                            c.OutLine == GLN.CHECK && c.Host == "ALL"
                        ).Select(c => c.Host = "").ToList();
                    dl.Where(c => c.OutLine != GLN.CHECK).Select(c => c.Way = "").ToList();
                    dl.Where(c => c.OutLine == GLN.CHECK && !GLN.WAY_LIST.Contains(c.Way)).Select(c => c.Way = "").ToList();
                    for (int i = 0; i < dl.Count; i++)
                    {
                        //ログ一覧にないログファイル
                        if (dl[i].OutLine == GLN.CHECK && dl[i].Way == GLN.DIFF && !dgv.GetLogFileListBeforeOwn(dgv, i).Contains(dl[i].File))
                        {
                            dl[i].File = "";
                        }
                    }
                }
            }
        }
    }
}


namespace NetworkDesignAutomation.AutoDeploy
{
    public class ADmainData
    {
        public readonly int STACK_MAX_CNT = 20;

        public List<DBmanual> UndoStack { get; set; } = new List<DBmanual>();
        public List<DBmanual> RedoStack { get; set; } = new List<DBmanual>();

        public CustomControl.CcTabControl tabControl { get; set; }
        public string SaveFile { get; set; } = "";
        public string LogSaveFolder { get; set; }

        ///従来dgvからクラスに変更するにあたって追加
        public CustomControl.CcToolStripDateText ToolDateText { get; set; } = new CustomControl.CcToolStripDateText();
        public CustomControl.CcToolStripCheckBox ToolChkUseCombo { get; set; } = new CustomControl.CcToolStripCheckBox();
        public SpHostDGV HostDGV { get; set; }
        public SpOutlineDGV OutlineDGV { get; set; }
        /// <summary>
        /// The hint list starts with one empty entry.
        /// </summary>
        public List<string> HintList { get; internal set; } = new List<string>() { "" };

        public ADmainData() { }
    }

    public static class CFA
    {
        /// <summary>
        /// Sets each manual row's File to the Org of the row whose ID equals its FileID, or to ""
        /// when no row matches. ToList forces the assignments to run.
        /// </summary>
        public static void ChangeAllLogFileNameFromID()
        {
            foreach (var li in ADB.DB.ManualDLs)
            {
                li.Value.Select(c => c.File = GetLogFIleFromLogID(c.FileID)).ToList();
            }
        }
        /// <summary>
        /// Searches list by list and returns the first Org found for the ID that passes the Null()
        /// check.
        /// </summary>
        public static string GetLogFIleFromLogID(string ID)
        {
            foreach (var li in ADB.DB.ManualDLs)
            {
                var org = li.Value.Where(c => c.ID == ID).Select(c => c.Org).FirstOrDefault();
                if (!org.Null()) return org;
            }
            return "";
        }

        /// <summary>
        /// Builds the name as No, "_", Host, the MakeCmdLogFile result for Command, "_", the first
        /// title row's date as yyyyMMdd, and ".txt". For manual rows, No, Host and Command are
        /// required. It returns "" when the title list is Null() or the date does not parse.
        /// </summary>
        public static string GetOrgFile(ItemsManualDL item, bool isManual)
        {
            if (isManual)
            {
                if (item.No.Null() || item.Host.Null() || item.Command.Null()) return "";
            }

            if (ADB.DB.TitleDL.Null()) return "";
            if (DateTime.TryParse(ADB.DB.TitleDL[0].Date, out var t))
            {
                return item.No + "_" + item.Host + COM.MakeCmdLogFile(item.Command) + "_" + t.ToString("yyyyMMdd") + ".txt";
            }
            return "";
        }
    }
}
