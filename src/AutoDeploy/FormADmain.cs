/*
 * Drives the automated deployment manual editor. The outline, host, config and manual tabs are all
 * backed by lists in ADB.DB. The constructor puts the tab control and both grids into DC, and FC
 * and FB are built on that same DC. Hosts accepted for remote login are cloned into the working
 * host list. On load the user picks a file, then LoadData fills the tabs. The start and
 * switch-back actions pass one outline row at a time to CSdeploy after checks. Save and close
 * compare a temporary save against the file, and export writes one ClosedXML sheet per tab.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using System.IO;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Common.Search;
using static CommonClass.ExtensionsObject;
using static NetworkDesignAutomation.Common.TabPagesExtentions;
using static NetworkDesignAutomation.Properties.Resources;
using static NetworkDesignAutomation.UI.MDB;

namespace NetworkDesignAutomation.AutoDeploy
{
    public partial class FormADmain : Form
    {
        // すべて変更するのを防ぐため
        private SortableBindingList<NetworkDesignAutomation.DataBase.ItemsHostDL> orgHostDL
            = new SortableBindingList<NetworkDesignAutomation.DataBase.ItemsHostDL>();
        /// <summary>
        /// When true, FormClosing closes without asking about unsaved changes. It is set when the
        /// open dialog is cancelled at load, and set briefly by CloseWithoutSaveItem_Click.
        /// </summary>
        protected bool withoutSave = false;
        /// <summary>
        /// One search dialog bound to the tab control for the form's lifetime. SearchNext and
        /// SearchBack reuse whatever it was last given.
        /// </summary>
        public FormSearch FS;

        /// <summary>
        /// DC receives the tab control and both grids in the constructor. FC and FB are constructed
        /// with this same instance, so all three see one shared set of state.
        /// </summary>
        protected ADmainData DC;
        protected ADmainFunc FC;
        FcAdmainBackup FB;

        #region FormRegion
        /// <summary>
        /// With no save file the title is the new-manual text. Otherwise it is the file name from
        /// COM.GetFile followed by the manual suffix. It is reapplied on every Paint.
        /// </summary>
        protected string Title => DC.SaveFile.Null() ? Title_NewManual :
            $@"{COM.GetFile(DC.SaveFile)}{Title_Manual}";
        #endregion

        #region constractor region
        /// <summary>
        /// A null DBnet throws before any control exists. InitializeComponent must run before DC is
        /// built, because DC captures the designer-created tab control and grids.
        /// </summary>
        public FormADmain(UI.DBnetData DBnet)
        {
            if (DBnet == null)
                throw new ArgumentNullException();
            InitializeComponent();
            // Replaces the designer's Font scaling mode with Dpi once all controls exist.
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // This is added next to the designer's tabControl_SelectedIndexChanged, so a tab
            // switch runs both handlers.
            tabControl.SelectedIndexChanged += TabControl_SelectedIndexChanged;
            // Only the tab control and the two grids are handed over here. Other DC members used
            // later, such as ToolDateText and ToolChkUseCombo, are read from DC as they are.
            DC = new ADmainData()
            {
                tabControl = tabControl,
                OutlineDGV = OutLineDGV,
                HostDGV = HostDGV
            };
            FC = new ADmainFunc(DC);
            FB = new FcAdmainBackup(DC);

            // Only hosts whose CheckHostTableForRemoteLogin returns 0 are kept. If none qualify,
            // orgHostDL stays the empty list from its field initializer.
            if (DBnet.HostDL.Any(c => c.CheckHostTableForRemoteLogin() == 0))
            {
                orgHostDL = new SortableBindingList<ItemsHostDL>(
                        DBnet.HostDL.ToList().Where(c => c.CheckHostTableForRemoteLogin() == 0).ToList());
            }
            // The working list is a clone, so edits to it never reach orgHostDL. Re-read and New
            // later copy from orgHostDL again, and every host starts checked with Check = 1.
            ADB.DB.HostDL = COM.MakeClone(orgHostDL);
            ADB.DB.HostDL.ForEach(c => c.Check = 1);
            // These need the grids and the tab control to exist already. SettingDGV also needs FB,
            // which is why it runs after FB is created.
            TextFilter.Initialize(tabControl);
            AllHostCheck.Initialize(HostDGV);
            FS = new FormSearch(tabControl);

            SettingDGV();
            //DBStatus
            statusBar.Initialize(DC.HintList, FC.MakeConditionList());
            // ツールメニュー
            InitializeToolMenu();
        }

        /// <summary>
        /// Puts the all-hosts check box over the header cell of the check column; row index -1 asks
        /// for the header rectangle. The box is added to HostDGV's own controls, so the location is
        /// relative to the grid. Example: a header cell at left 10 and width 40 with a box 14 wide
        /// gives a left of 10 + 20 - 7 = 23, which centres the box.
        /// </summary>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == HostTab)
            {
                var HostDGVCheckLocation = HostDGV.GetCellDisplayRectangle(HostDGV.ILcheck, -1, false);
                HostDGV.Controls.Add(AllHostCheck);
                AllHostCheck.Location = new Point(HostDGVCheckLocation.Left + HostDGVCheckLocation.Width / 2 - AllHostCheck.Width / 2,
                    HostDGVCheckLocation.Top + HostDGVCheckLocation.Height / 2 - AllHostCheck.Height / 2);
            }
        }

        #endregion

        #region Form event

        /// <summary>
        /// Unless testFlag is set, a file must be chosen first. On cancel, withoutSave suppresses
        /// the save prompt in FormClosing, and the return keeps LoadData from running on a closing
        /// form.
        /// </summary>
        private void AutoDeployForm_Load(object sender, EventArgs e)
        {
            if (!testFlag)
            {
                using (SPFormOpenDialog fad = new SPFormOpenDialog(DC))
                {
                    fad.ShowDialog();
                    if (fad.isCancel)
                    {
                        withoutSave = true;
                        Close();
                        return;
                    }
                    else
                        DC.SaveFile = fad.SelectedFile;
                }
            }
            // LoadData runs for both a chosen file and test mode, and FC.SetWinMearge is applied
            // only after the data is in place.
            LoadData();
            FC.SetWinMearge();
        }

        #region Savecheck

        /// <summary>
        /// The tab control is asked first, and it can veto the close. Then, unless withoutSave is
        /// set, the user is asked whenever CheckChangeData reports a change. Yes saves and closes,
        /// unless the save fails. No closes without saving, and Cancel keeps the form open.
        /// </summary>
        private void AutoDeployForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!tabControl.ActionLeave())
            {
                e.Cancel = true;
                return;
            }
            int ret = 0;

            if (withoutSave)
                return;

            // CheckChangeData returns false only when a temporary save matches the saved file. In
            // that case the form closes with no question.
            if (!CheckChangeData())
                return;

            // ファイル内容で変更があれば保存するかどうか聞く
            DialogResult wkDialogResults = CEM.Q(CEM.AskOverride);
            if (wkDialogResults == DialogResult.Yes)
            {
                // 上書き保存
                ret = DataSave();
                // A failed save is reported and the close is cancelled, so the form stays open.
                if (ret > 0)
                {
                    CEM.Msg(ret, "", true);
                    e.Cancel = true;
                    return;
                }
            }
            else if (wkDialogResults == DialogResult.Cancel)
            {
                // 何もしない
                e.Cancel = true;
                return;
            }
            return;
        }

        #endregion

        #endregion

        #region method

        /// <summary>
        /// Builds one worksheet per tab, named after the tab text, in tab order. The sheet layout
        /// depends on which tab it is. The outline sheet is followed at once by a time chart sheet
        /// from FC.MakeTimeChart. Returns 0, or CEM.FailToWrite when an ArgumentException is raised
        /// while adding sheets or saving.
        /// </summary>
        protected int ExportManual(string outputFile)
        {
            Func<IXLWorksheet, int> SetOutlineSheet = (ws) =>
            {
                ws.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
                ws.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top;

                // 作業者
                if (ADB.DB.TitleDL.Count > 0)
                {
                    // The title row holds the first title entry's name and the manual word; row 3
                    // holds the date in column g. Both are skipped when TitleDL is empty, while
                    // the date label in f3 is always written.
                    ws.Cell(2, "a").SetValue($"{ADB.DB.TitleDL[0].Name} {Str_Manual}");
                    ws.Cell(3, "g").SetValue(ADB.DB.TitleDL[0].Date.GetDate().ToShortDateString());
                }
                ws.Cell(3, "f").SetValue(Str_Date);
                // ヘッダー
                ws.Cell(5, "a").SetValue(OutLineDGV.Columns[OutLineDGV.ILno].HeaderText);
                ws.Cell(5, "b").SetValue(OutLineDGV.Columns[OutLineDGV.ILoutline].HeaderText);
                ws.Cell(5, "c").SetValue(OutLineDGV.Columns[OutLineDGV.ILoutlineDetail].HeaderText);
                ws.Cell(5, "d").SetValue(OutLineDGV.Columns[OutLineDGV.ILplanStartTime].HeaderText);
                ws.Cell(5, "e").SetValue(OutLineDGV.Columns[OutLineDGV.ILplanEndTime].HeaderText);
                ws.Cell(5, "f").SetValue(OutLineDGV.Columns[OutLineDGV.ILStartTime].HeaderText);
                ws.Cell(5, "g").SetValue(OutLineDGV.Columns[OutLineDGV.ILEndTime].HeaderText);
                ws.Cell(5, "h").SetValue(OutLineDGV.Columns[OutLineDGV.ILfin].HeaderText);
                // The title is merged across a2:g2, and the header fill covers a5 through g5.
                ws.Range("a2:g2").Merge();
                ws.Cell(2, "a").Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                ws.Cell(2, "a").Style.Font.FontSize = 26;
                ws.Range("a5:g5").Style.Fill.BackgroundColor = XLColor.LightGoldenrodYellow;

                // Outline item i goes to row 6 + i, so three items fill rows 6 to 8.
                for (int i = 0; i < ADB.DB.OutlineDL.Count; i++)
                {
                    ws.Cell(6 + i, "a").SetValue(ADB.DB.OutlineDL[i].No);
                    ws.Cell(6 + i, "b").SetValue(ADB.DB.OutlineDL[i].OutLine);
                    ws.Cell(6 + i, "c").SetValue(ADB.DB.OutlineDL[i].OutLineDetail);
                    ws.Cell(6 + i, "d").SetValue(ADB.DB.OutlineDL[i].PlanStartTime);
                    ws.Cell(6 + i, "e").SetValue(ADB.DB.OutlineDL[i].PlanEndTime);
                    ws.Cell(6 + i, "f").SetValue(ADB.DB.OutlineDL[i].StartTime);
                    ws.Cell(6 + i, "g").SetValue(ADB.DB.OutlineDL[i].EndTime);
                    ws.Cell(6 + i, "h").SetValue(ADB.DB.OutlineDL[i].FinFlag);
                }
                // Borders span the header row and every data row in columns 1 to 7. With three
                // items that is rows 5 to 8.
                ws.Range(5, 1, 5 + ADB.DB.OutlineDL.Count, 7).Style.Border
                    .SetTopBorder(XLBorderStyleValues.Thin)
                    .Border.SetBottomBorder(XLBorderStyleValues.Thin)
                    .Border.SetLeftBorder(XLBorderStyleValues.Thin)
                    .Border.SetRightBorder(XLBorderStyleValues.Thin);
                ws.ColumnsUsed().AdjustToContents();

                return 0;
            };

            // The host sheet has its header in row 1 and one host per row from row 2, in columns a
            // to c. Its border covers rows 1 to 1 + count.
            Func<IXLWorksheet, int> SetHostSheet = (ws) =>
            {
                ws.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
                ws.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top;
                ws.Cell(1, "a").SetValue(HostDGV.Columns[HostDGV.ILhostName].HeaderText);
                ws.Cell(1, "b").SetValue(HostDGV.Columns[HostDGV.ILfreeName].HeaderText);
                ws.Cell(1, "c").SetValue(HostDGV.Columns[HostDGV.ILmgmt].HeaderText);
                ws.Range("a1:c1").Style.Fill.BackgroundColor = XLColor.LightGoldenrodYellow;
                for (int i = 0; i < ADB.DB.HostDL.Count; i++)
                {
                    ws.Cell(i + 2, "a").SetValue(ADB.DB.HostDL[i].HostName);
                    ws.Cell(i + 2, "b").SetValue(ADB.DB.HostDL[i].FreeName);
                    ws.Cell(i + 2, "c").SetValue(ADB.DB.HostDL[i].MgmtIP);
                }
                ws.Range(1, 1, 1 + ADB.DB.HostDL.Count, 3).Style.Border
                    .SetTopBorder(XLBorderStyleValues.Thin)
                    .Border.SetBottomBorder(XLBorderStyleValues.Thin)
                    .Border.SetLeftBorder(XLBorderStyleValues.Thin)
                    .Border.SetRightBorder(XLBorderStyleValues.Thin);
                ws.ColumnsUsed().AdjustToContents();
                return 0;
            };

            // The config sheet writes its own sheet name in a1, then the text of the first
            // RichTextBox found among the tab's direct controls, one line per row. If the tab has
            // no such box it returns CEM.CannotFindConfig before writing any lines.
            Func<IXLWorksheet, TabPage, int> SetConfigSheet = (ws, Tab) =>
            {
                ws.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
                ws.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top;
                ws.Cell(1, "a").SetValue(ws.Name);
                ws.Cell(1, "a").Style.Fill.BackgroundColor = XLColor.LightBlue;
                RichTextBox rtb = null;
                foreach (var t in Tab.Controls)
                {
                    rtb = t as RichTextBox;
                    if (rtb != null) break;
                }
                if (rtb == null) return CEM.CannotFindConfig;

                // CRLF and lone CR are both turned into LF before splitting, so "a\r\nb\rc" gives
                // three lines in rows 2 to 4.
                string[] lines = rtb.Text.Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');
                for (int j = 0; j < lines.Length; j++)
                    ws.Cell(j + 2, "a").SetValue(lines[j]);
                ws.Cell(1, "a").Style.Border
                    .SetOutsideBorder(XLBorderStyleValues.Thin);

                ws.Range(2, 1, 1 + lines.Length, 1).Style.Border
                    .SetOutsideBorder(XLBorderStyleValues.Thin);
                ws.ColumnsUsed().AdjustToContents();
                return 0;
            };

            // Every tab that is not the outline, host or config tab ends up here. Such a tab is
            // expected to hold an SpManualDGV whose Name keys a list in ADB.DB.ManualDLs.
            Func<IXLWorksheet, TabPage, int> SetManualSheet = (ws, tab) =>
            {
                var dgv = tab.GetDGV() as SpManualDGV;

                ws.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
                ws.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top;
                ws.Cell(1, "a").SetValue(SpManualDGV.tNo);
                ws.Cell(1, "b").SetValue(SpManualDGV.tHost);
                ws.Cell(1, "c").SetValue(SpManualDGV.tOutLine);
                ws.Cell(1, "d").SetValue(SpManualDGV.tContents);
                ws.Cell(1, "e").SetValue(SpManualDGV.tCheck);
                ws.Cell(1, "f").SetValue(SpManualDGV.tFinFlag);
                ws.Cell(1, "g").SetValue(SpManualDGV.tStartTime);
                ws.Cell(1, "h").SetValue(SpManualDGV.tEndTime);

                // Column widths copy the grid's pixel widths divided by GLN.bpp, so the sheet
                // keeps the on-screen proportions without an auto-fit.
                ws.Column("a").Width = dgv.Columns[dgv.ILNo].Width / GLN.bpp;
                ws.Column("b").Width = dgv.Columns[dgv.ILhost].Width / GLN.bpp;
                ws.Column("c").Width = dgv.Columns[dgv.ILoutline].Width / GLN.bpp;
                ws.Column("d").Width = dgv.Columns[dgv.ILContents].Width / GLN.bpp;
                ws.Column("e").Width = dgv.Columns[dgv.ILCheck].Width / GLN.bpp;
                ws.Column("f").Width = dgv.Columns[dgv.ILfin].Width / GLN.bpp;
                ws.Column("g").Width = dgv.Columns[dgv.ILstartTime].Width / GLN.bpp;
                ws.Column("h").Width = dgv.Columns[dgv.ILendTime].Width / GLN.bpp;

                ws.Range("a1:h1").Style.Fill.BackgroundColor = XLColor.LightGoldenrodYellow;
                // The manual list is looked up by grid name. CheckConsisTency checks the same key
                // before a deployment, but this export does not check it.
                var SBD = ADB.DB.ManualDLs[dgv.Name];
                for (var j = 0; j < SBD.Count; j++)
                {
                    ws.Cell(j + 2, "a").SetValue(SBD[j].No);
                    ws.Cell(j + 2, "b").SetValue(SBD[j].Host);
                    ws.Cell(j + 2, "c").SetValue(SBD[j].OutLine);
                    ws.Cell(j + 2, "d").SetValue(SBD[j].Contents);
                    ws.Cell(j + 2, "e").SetValue(SBD[j].Check);
                    ws.Cell(j + 2, "f").SetValue(SBD[j].FinFlag);
                    ws.Cell(j + 2, "g").SetValue(SBD[j].StartTime);
                    ws.Cell(j + 2, "h").SetValue(SBD[j].EndTime);
                }
                ws.Range(1, 1, 1 + SBD.Count, 8).Style.Border
                    .SetTopBorder(XLBorderStyleValues.Thin)
                    .Border.SetBottomBorder(XLBorderStyleValues.Thin)
                    .Border.SetLeftBorder(XLBorderStyleValues.Thin)
                    .Border.SetRightBorder(XLBorderStyleValues.Thin);
                // 自動調整は重いので入れない
                ws.Style.Alignment.WrapText = true;
                return 0;
            };

            // The workbook is disposed in finally, on success, on the caught ArgumentException and
            // on any other exception.
            var wb = new XLWorkbook();
            try
            {
                foreach (TabPage tab in tabControl.TabPages)
                {
                    // 各ワークシートに値をセット
                    var ws = wb.Worksheets.Add(tab.Text);
                    // A worksheet takes the tab text as its name, so the cases compare against the
                    // outline and host tab captions. Any other name starting with "config" goes to
                    // the config layout, and everything else to the manual layout.
                    switch (ws.Name)
                    {
                        case var TabText when TabText == OutLineTab.Text:
                            SetOutlineSheet(ws);
                            FC.MakeTimeChart(wb.Worksheets.Add(Str_TimeChart));
                            break;
                        case var TabText when TabText == HostTab.Text:
                            SetHostSheet(ws);
                            break;
                        case var TabText when TabText.StartsWith("config"):
                            SetConfigSheet(ws, tab);
                            break;
                        default:
                            SetManualSheet(ws, tab);
                            break;
                    }
                }
                // ブックを保存
                wb.SaveAs(outputFile);
            }
            catch (ArgumentException)
            {
                return CEM.FailToWrite;
            }
            finally
            {
                wb.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Both the menu item and the toolbar start button land here. Any error code is shown, and
        /// the selected tab's grid is refreshed either way so new start and end times appear.
        /// </summary>
        private void StartBtn_Click(object sender, EventArgs e)
        {
            // OutLine作業の自動投入処理
            var wkRet = StartOperationMethod();
            if (wkRet > 0)
                CEM.Msg(wkRet);

            var dgv = tabControl.SelectedTab.GetDGV();
            dgv?.Refresh();
        }
        private void ClearBtn_Click(object sender, EventArgs e)
        {
            ClearFinFlagMethod();
        }

        /// <summary>
        /// Runs on every tab switch. After the Mono null guard and the log rename, it adds the
        /// search bar for the new tab and initializes that tab's grid, if it has one.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono's TabControl raises this with no tab selected while step tabs are rebuilt.
            if (tabControl.SelectedTab == null) return;
            // デバッグ用にタブ切替でIDを付け直し
            CFA.ChangeAllLogFileNameFromID();
            this.Refresh();

            /// ツールメニューに検索バーを追加
            TextFilter.SearchBarActionWithTab();

            var curDGV = tabControl.SelectedTab.GetDGV();
            if(curDGV != null)
                curDGV.Initialize();
        }
        private void ContentsBtn_Click(object sender, EventArgs e)
        {
            var ret = ContentsAutoFillMethod();
            if (ret > 0)
                CEM.Msg(ret);
        }

        private void ContentsClearBtn_Click(object sender, EventArgs e)
        {
            var ret = ClearAllContentsMethod();
            if (ret > 0)
                CEM.Msg(ret);
        }

        private void AutoFillContentsItem_Click(object sender, EventArgs e)
        {
            var ret = ContentsAutoFillMethod();
            if (ret > 0)
                CEM.Msg(ret);
        }

        /// <summary>
        /// The return value is not checked here; ClearAllContentsMethod returns 0 on every path.
        /// </summary>
        private void ContentsClearItem_Click(object sender, EventArgs e)
        {
            ClearAllContentsMethod();
        }

        private void FinFlagClearItem_Click(object sender, EventArgs e)
        {
            ClearFinFlagMethod();
        }
        /// <summary>
        /// Picks the first outline row that is not vacant, has OpType 0 and has an empty FinFlag,
        /// so normal steps run in list order. Example: with 5 non-vacant rows and StopForce, at
        /// most 5 steps run in one click.
        /// </summary>
        protected int StartOperationMethod()
        {
            Func<ItemsOutlineDL> SelectOPerationNo = () => {
                return 
                    ADB.DB.OutlineDL.FirstOrDefault(c => !c.IsVacant && c.OpType == 0
                        && c.FinFlag.Null());
            };

            // CEM.AllFin is reported only when nothing is left before the first run. If a loop
            // pass finishes the last step, the next check returns 0 instead.
            if (!ADB.DB.OutlineDL.Any(c => !c.IsVacant && c.OpType == 0 && c.FinFlag.Null()))
                return CEM.AllFin;

            // This loop only bounds how many steps one click may run; the count is re-read each
            // pass. Without NoStopWay.StopForce it returns after the first step. With StopForce it
            // goes on until a step fails or is cancelled, or no unfinished normal step remains.
            for(int i = 0; i < ADB.DB.OutlineDL.Count(c => !c.IsVacant); i++)
            {                
                if (!ADB.DB.OutlineDL.Any(c => !c.IsVacant && c.OpType == 0 && c.FinFlag.Null()))
                    return 0;
                var wkRet1 = StartOperationCommon(SelectOPerationNo);
                // プログラムエラーか，キャンセルで終了
                if (wkRet1 > 0)
                    return wkRet1;
                if (cfg.data.NoStopWay != NoStopWay.StopForce)
                    return wkRet1;
            }
            return 0;
        }
        /// <summary>
        /// Switch-back covers rows with OpType 1. The user chooses the row in FormSelectSwitchBack.
        /// If the dialog yields no row, StartOperationCommon returns CEM.FailActionAutoDeploy.
        /// </summary>
        protected int StartSwitchBackOperation()
        {
            Func<ItemsOutlineDL> SelectOPerationNo = () => {
                ItemsOutlineDL res = null;
                using (FormSelectSwitchBack fSSB =
                    new FormSelectSwitchBack(ADB.DB.OutlineDL))
                {
                    fSSB.ShowDialog();
                    res = fSSB.SwitchBackItem;
                }
                return res;
            };

            // The selection dialog is shown only when at least one non-vacant, unfinished OpType 1
            // row exists.
            if (!ADB.DB.OutlineDL.Any(c => !c.IsVacant && c.OpType == 1 && c.FinFlag.Null()))
                return CEM.AllFin;
            return StartOperationCommon(SelectOPerationNo);
        }
        /// <summary>
        /// The checks run in a fixed order: log folder, operation date, consistency of config and
        /// manual tabs, then the selector, then confirmation. Because the selector runs last among
        /// the checks, the switch-back dialog appears only after the earlier checks pass. Under
        /// StopForce the confirmation is skipped, so StartOperationMethod can run several steps in
        /// a row with no questions.
        /// </summary>
        private int StartOperationCommon(Func<ItemsOutlineDL> SelectOPerationNo)
        {
            // The main window handle is passed to the folder picker as its owner.
            IntPtr wp = Process.GetCurrentProcess().MainWindowHandle;
            // デバッグログの退避先フォルダ設定
            if (string.IsNullOrEmpty(DC.LogSaveFolder))
            {
                // The folder is asked for only once. It stays in DC.LogSaveFolder for later runs,
                // including after New or Open.
                DC.LogSaveFolder = CCF.GetSaveFolder(Title_SelectLogFolder, wp);
                if (DC.LogSaveFolder.Null())
                    return CEM.NdCancelAction;
            }

            // A deployment needs a title row with a date. LoadData creates one from the date
            // control when the file has none.
            if (ADB.DB.TitleDL.Count == 0 || ADB.DB.TitleDL[0].Date.Null())
                return CEM.NeedToFillDate;

            var checkRet = CheckConsisTency();
            if (checkRet > 0)
                return checkRet;

            var cOperationNum = SelectOPerationNo();
            if (cOperationNum.isNull())
                return CEM.FailActionAutoDeploy;

            if (cfg.data.NoStopWay != NoStopWay.StopForce
                && CEM.Q(CEM.AskStartDeploy, Str_No + cOperationNum.No + " " + cOperationNum.OutLine) == DialogResult.No)
                return CEM.NdCancelAction;

            CSdeploy fa = new CSdeploy(DC);
            var wkRet = fa.Start(cOperationNum);

            // WIN.main is assigned after every run that reached CSdeploy, whatever that run
            // returned.
            WIN.main = this;

            return wkRet;
        }
        /// <summary>
        /// Stops at the first problem, shows its own message and returns CEM.NdCancelAction to the
        /// click handler. A config tab fails only when its rich text box exists and is empty. A
        /// manual tab fails when it has no list under its grid name, when a CHECK row has no
        /// command, or when any non-vacant row has no host.
        /// </summary>
        private int CheckConsisTency()
        {
            // 設定と手順書の整合性チェック
            foreach (TabPage page in tabControl.TabPages)
            {
                DataGridView dgv = page.GetDGV();
                if (page.Text.StartsWith("config"))
                {
                    RichTextBox rtb = page.GetRichBox();
                    // A config tab without a rich text box is skipped rather than treated as an
                    // error.
                    if (rtb is null || !rtb.Text.Null()) continue;
                    CEM.Msg(CEM.CannotFindConfigWithNo, page.Text);
                    return CEM.NdCancelAction;
                }
                else if (dgv is SpManualDGV)
                {
                    if (!ADB.DB.ManualDLs.ContainsKey(dgv.Name))
                    {
                        CEM.Msg(CEM.CannotFindManual, page.Text);
                        return CEM.NdCancelAction;
                    }
                    var sbd = ADB.DB.ManualDLs[dgv.Name];
                    var wkString = sbd.FirstOrDefault(c => c.OutLine.Comp(GLN.CHECK) && c.Command.Null());
                    if (!wkString.isNull())
                    {
                        CEM.Msg(CEM.CannotFindCommand, Str_No + " " + wkString.No);
                        return CEM.NdCancelAction;
                    }
                    wkString = sbd.FirstOrDefault(c => c.Host.Null() && (!c.IsVacant));
                    if (!wkString.isNull())
                    {
                        CEM.Msg(CEM.CannotFindHost, Str_No + " " + wkString.No);
                        return CEM.NdCancelAction;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Any answer other than No goes ahead. The method blanks StartTime and EndTime on every
        /// outline row and on every row of every manual list, then refreshes the visible grid.
        /// </summary>
        protected void ClearFinFlagMethod()
        {
            if (DialogResult.No == CEM.Q(CEM.AskClearFinFlag))
                return;
            // ClearFin処理
            ADB.DB.OutlineDL.Select(c => { c.StartTime = ""; c.EndTime = ""; return c; }).ToList();
            foreach (var sbd in ADB.DB.ManualDLs)
                sbd.Value.Select(c => { c.StartTime = ""; c.EndTime = ""; return c; }).ToList();
            var dgv = tabControl.SelectedTab.GetDGV();
            dgv?.Refresh();
        }

        /// <summary>
        /// Scans the direct controls of every tab for manual grids whose contents column index is
        /// greater than 0. On each such grid it fills the contents and check columns, then resizes
        /// them and all rows. It always returns 0.
        /// </summary>
        private int ContentsAutoFillMethod()
        {
            foreach(TabPage t in tabControl.TabPages)
            {
                foreach (var c in t.Controls)
                {
                    var tab = c as SpManualDGV;
                    if (tab != null && tab.ILContents > 0)
                    {
                        tab.AutoFillContents();
                        tab.AutoFillCheck();
                        tab.AutoResizeColumn(tab.ILContents, DataGridViewAutoSizeColumnMode.AllCells);
                        tab.AutoResizeColumn(tab.ILCheck, DataGridViewAutoSizeColumnMode.AllCells);
                        tab.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
                    }
                }
            }
            FC.RefleshCurrentDGV();
            return 0;
        }
        /// <summary>
        /// Only an explicit Yes clears anything. Then Contents and Check become "" on every row of
        /// every manual list. It returns 0 whatever the answer.
        /// </summary>
        private int ClearAllContentsMethod()
        {
            if (DialogResult.Yes == CEM.Q(CEM.AskClearAllContents))
            {
                // コンテンツの消し込み
                foreach (var sbd in ADB.DB.ManualDLs)
                {
                    // As in ClearFinFlagMethod, ToList is what makes the side effects in Select
                    // actually run.
                    sbd.Value.Select(c => c.Contents = "").ToList();
                    sbd.Value.Select(c => c.Check = "").ToList();
                }
                FC.RefleshCurrentDGV();
            }
            return 0;
        }
        #endregion

        #region Menu event

        /// <summary>
        /// The suggested name is the first title's name, an underscore, its date as eight digits in
        /// year-month-day order, and ".xlsx". With no title the suggestion is empty. Cancelling the
        /// file dialog does nothing, and otherwise either the error or a normal-end message is
        /// shown.
        /// </summary>
        private void ExportItem_Click(object sender, EventArgs e)
        {
            var pL = "";
            if (ADB.DB.TitleDL.Count > 0)
                pL = ADB.DB.TitleDL[0].Name + "_" + ADB.DB.TitleDL[0].Date.GetDate().ToString("yyyyMMdd") + ".xlsx";
            // フォルダを聞く
            string file = CCF.GetSaveFile(pL, "", GLN.EXCEL_FILTER);
            if (file.Null())
                return;
            // Only the wait cursor brackets the export, and no handler restores it if ExportManual
            // throws.
            Cursor.Current = Cursors.WaitCursor;
            var ret = ExportManual(file);
            Cursor.Current = Cursors.Default;
            CEM.Msg(ret > 0 ? ret : CEM.NormalEnd);
        }

        private void SwitchBackBtn_Click(object sender, EventArgs e)
        {
            // OutLine作業の自動投入処理
            var wkRet = StartSwitchBackOperation();
            if (wkRet > 0)
                CEM.Msg(wkRet);

            var dgv = tabControl.SelectedTab.GetDGV();
            dgv?.Refresh();
        }

        /// <summary>
        /// Discards every edit to the host list and rebuilds it from orgHostDL, with all hosts
        /// checked again. The grid is then rebound to the new list object.
        /// </summary>
        private void HostreReadItem_Click(object sender, EventArgs e)
        {
            // ホスト表再取り込み
            ADB.DB.HostDL.Clear();
            ADB.DB.HostDL = COM.MakeClone(orgHostDL);
            ADB.DB.HostDL.ForEach(c => c.Check = 1);

            HostDGV.Initialize(ADB.DB.HostDL);
        }

        private void ContentsItem_Click(object sender, EventArgs e)
        {
            COM.OpenHelpContents("remote/manual.html");
        }

        private void VersionItem_Click(object sender, EventArgs e)
        {
            using (UI.FormVersion fv = new UI.FormVersion())
            {
                fv.ShowDialog();
            }
        }
        #endregion

        #region Data set

        /// <summary>
        /// Because the title is reapplied on every repaint, a change of SaveFile from a save or
        /// load shows after the next Paint.
        /// </summary>
        private void FormADmain_Paint(object sender, PaintEventArgs e)
        {
            Text = Title;
        }
        #endregion

        #region 編集メニュー系 
        // 編集
        // ==========================================
        //  編集メニュー制御
        // ==========================================
        private void EditMenu_DropDownOpening(object sender, EventArgs e)
        {
            // 各メニューの使用不可制御
            var ret = OpenEditMenu();
            // OpenEditMenu returns 0 on every path, so no message is shown from here.
            if (ret > 0)
                CEM.Msg(ret);
        }

        /// <summary>
        /// All three items start disabled, and each is enabled only by the state it depends on.
        /// Paste needs text on the clipboard. On grid tabs, Undo needs at least two entries on
        /// DC.UndoStack, so a stack of one leaves it off, and Redo needs any entry on DC.RedoStack.
        /// On rich text tabs the box's own CanUndo and CanRedo decide.
        /// </summary>
        protected int OpenEditMenu()
        {
            // Undo
            UnDoItem.Enabled = false;
            // Paste
            PasteItem.Enabled = false;
            // ReDoItem
            ReDoItem.Enabled = false;

            // クリップボードに格納されているか調査
            if (Clipboard.ContainsText())
            {
                PasteItem.Enabled = true;
            }

            var rtb = tabControl.SelectedTab.GetRichBox();

            // テキストボックスがない場合
            if (rtb == null)
            {
                if (DC.UndoStack.Count > 1)
                    UnDoItem.Enabled = true;
                if (DC.RedoStack.Count > 0)
                    ReDoItem.Enabled = true;
            }
            // テキストボックスがあるとき
            else
            {
                if (rtb.CanUndo) UnDoItem.Enabled = true;
                if (rtb.CanRedo) ReDoItem.Enabled = true;
            }

            return 0;
        }

        /// <summary>
        /// Turns Paste, Undo and Redo back on unconditionally and always returns 0.
        /// </summary>
        protected int CloseEditMenu()
        {
            int ret = 0;
            PasteItem.Enabled = true;
            UnDoItem.Enabled = true;
            ReDoItem.Enabled = true;
            return ret;
        }
        /// <summary>
        /// The settings tab is added only once and its name is registered in CanDeleteTab, so the
        /// user may close it. Later clicks just select it again.
        /// </summary>
        private void SettingItem_Click(object sender, EventArgs e)
        {
            if (!tabControl.TabPages.Contains(ADB.SettingTab))
            {
                tabControl.TabPages.Add(ADB.SettingTab);
                tabControl.CanDeleteTab.Add(ADB.SettingTab.Name);
            }
            tabControl.SelectedTab = ADB.SettingTab;
        }

        private void CopyItem_Click(object sender, EventArgs e)
        {
            var ret = CopyAction();
            if (ret > 0)
                CEM.Msg(ret);
        }
        /// <summary>
        /// Modal. The search state it leaves behind is what the next and back items then use.
        /// </summary>
        private void SearchItem_Click(object sender, EventArgs e)
        {
            FS.ShowDialog();
        }

        private void SearchUPItem_Click(object sender, EventArgs e)
        {
            var retSearch = FS.SearchBack();
            if (retSearch > 0)
                CEM.Msg(retSearch);
        }

        private void SearchDownItem_Click(object sender, EventArgs e)
        {
            var retSearch = FS.SearchNext();
            if (retSearch > 0)
                CEM.Msg(retSearch);
        }

        /// <summary>
        /// Undo and redo go to FB whichever tab is selected. OpenEditMenu decides separately
        /// whether these items are enabled.
        /// </summary>
        private void UnDoItem_Click(object sender, EventArgs e)
        {
            FB.ActionUnDo();
        }

        private void ReDoItem_Click(object sender, EventArgs e)
        {
            FB.ActionReDo();
        }

        private void PasteItem_Click(object sender, EventArgs e)
        {
            var ret = PasteAction();
            if (ret > 0)
                CEM.Msg(ret);
        }
        private void TrimItem_Click(object sender, EventArgs e)
        {
            var ret = TrimAction();
            if (ret > 0)
                CEM.Msg(ret);
        }
        #endregion

        /// <summary>
        /// The host grid is bound to the working host list. The outline grid is initialized with
        /// DC, and its SetStack is pointed at FB.AddStack, so FB must exist before this runs.
        /// </summary>
        private void SettingDGV()
        {
            // ホストの再設定
            HostDGV.Initialize(ADB.DB.HostDL);


            // 作業項目DGVの生成と設定
            OutLineDGV.Initialize(DC);
            OutLineDGV.SetStack = new Action(FB.AddStack);
        }

        /// <summary>
        /// The date control and the check box live in DC and are appended here after the designer's
        /// items. The check box ends up last on ToolMenu1 and the date last on ToolMenu2.
        /// </summary>
        private void InitializeToolMenu()
        {
            ToolMenu1.Renderer = new CcToolStripRenderer();
            ToolMenu2.Renderer = new CcToolStripRenderer();

            TextOpName.Initialize();

            // 日付けのセットと初期化処理
            DC.ToolDateText.ActionValueChanged = OperationDate_ValueChanged;
            DC.ToolDateText.ToolTipText = Msg_SetDate;

            // 手順書作業の選択確認box
            DC.ToolChkUseCombo.Checked = true; // デフォルトを設定しておく
            // The default is set before the handler is attached, so setting it cannot call
            // CheckUsePull_CheckedChanged during construction.
            DC.ToolChkUseCombo.ActionCheckStateChange = CheckUsePull_CheckedChanged;
            DC.ToolChkUseCombo.ToolTipText = Hint_SelectBox;
            DC.ToolChkUseCombo.Text = Tool_SelectBox;
            ToolMenu1.Items.Add(DC.ToolChkUseCombo);

            ToolMenu2.Items.Add(DC.ToolDateText);
        }

        /// <summary>
        /// Creates the title row if it is missing, then stores the date as a short date string in
        /// the current culture. LoadData reads it back with DateTime.TryParse under the same
        /// culture.
        /// </summary>
        private void OperationDate_ValueChanged()
        {
            if (ADB.DB.TitleDL.Count == 0)
                ADB.DB.TitleDL.Add(new ItemsTitleDL());

            ADB.DB.TitleDL[0].Date = DC.ToolDateText.Value.ToShortDateString();
        }

        /// <summary>
        /// A tab's grid takes priority over its rich text box. A tab with neither returns
        /// CEM.NdFailAction. The inner braces only scope the two locals.
        /// </summary>
        protected int CopyAction()
        {
            {
                var dgv = tabControl.SelectedTab.GetDGV();
                if (dgv != null)
                {
                    dgv.ActionCopy();
                    return 0;
                }
            }
            {
                var rtb = tabControl.SelectedTab.GetRichBox();
                if (!rtb.isNull())
                {
                    rtb.Copy();
                    return 0;
                }
            }

            return CEM.NdFailAction;
        }

        /// <summary>
        /// Same order as CopyAction, but the rich text box path cuts instead of copying.
        /// </summary>
        public int TrimAction()
        {
            {
                var dgv = tabControl.SelectedTab.GetDGV();
                if (dgv != null)
                {
                    dgv.ActionTrim();
                    return 0;
                }
            }
            {
                var rtb = tabControl.SelectedTab.GetRichBox();
                if (!rtb.isNull())
                {
                    rtb.Cut();
                    return 0;
                }
            }

            return CEM.NdFailAction;
        }

        /// <summary>
        /// A grid paste is attempted unconditionally. A rich text box pastes only when the
        /// clipboard holds text, yet returns 0 even when nothing was pasted.
        /// </summary>
        protected int PasteAction()
        {
            var dgv = tabControl.SelectedTab.GetDGV();
            if (dgv != null)
            {
                dgv.ActionPaste();
                return 0;
            }
            var rtb = tabControl.SelectedTab.GetRichBox();
            if (!rtb.isNull())
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData != null && iData.GetDataPresent(DataFormats.Text))
                {
                    rtb.Paste();
                }
                return 0;
            }
            return CEM.NdFailAction;
        }

        /// <summary>
        /// Returns quietly when no tab is selected. It also does nothing when the tab has neither a
        /// grid nor a rich text box.
        /// </summary>
        private void AllSelectItem_Click(object sender, EventArgs e)
        {
            TabPage tabPage = tabControl.SelectedTab;
            if (tabPage.isNull())
                return;
            var dgv = tabPage.GetDGV();
            if (dgv != null)
            {
                dgv.SelectAll();
                return;
            }
            var rtb = tabPage.GetRichBox();
            if (rtb != null)
            {
                rtb.SelectAll();
                return;
            }
        }

        private void CheckUsePull_CheckedChanged()
        {
            // Hands the new checked state of the tool strip check box to FC.
            FC.CheckUsePullDownBox(DC.ToolChkUseCombo.Checked);
        }
        
        /// <summary>
        /// True means "treat as changed". That is the result when there is no save file, so an
        /// unsaved manual always prompts, and also when the temporary save fails. Otherwise the
        /// current data is written to SaveFile plus "_tmp", for example "a.xml" becomes
        /// "a.xml_tmp", and compared with COM.DiffFiles. A true result from DiffFiles yields false
        /// here, meaning no change.
        /// </summary>
        protected bool CheckChangeData()
        {
            bool flg = true;

            // 保存されてなかったら
            if (DC.SaveFile.Null())
                return true;

            // 一時ファイル出力 失敗したら比較しない
            var ret = ADB.DB.Save(DC.SaveFile + "_tmp");
            if (ret > 0)
                return true;

            // 一時ファイルと比較
            if (COM.DiffFiles(DC.SaveFile, DC.SaveFile + "_tmp"))
                flg = false;
            else
                flg = true;

            // 一時ファイル削除
            COM.DeleteFile(DC.SaveFile + "_tmp");

            return flg;
        }

        // ====== ファイルメニュー制御
        private void MakeNewItem_Click(object sender, EventArgs e)
        {
            // Uses the same save prompt as closing. A failed save or Cancel aborts. Afterwards the
            // file name is cleared, the data is cleared and the host list is recloned with all
            // hosts checked, before LoadData rebuilds the tabs. DC.LogSaveFolder is kept.
            if (CheckChangeData())
            {
                // ファイル内容で変更があれば保存するかどうか聞く
                DialogResult wkDialogResults = CEM.Q(CEM.AskOverride);
                if (wkDialogResults == DialogResult.Yes)
                {
                    // 上書き保存
                    var ret = DataSave();
                    if (ret > 0)
                    {
                        CEM.Msg(ret);
                        return;
                    }
                }
                else if (wkDialogResults == DialogResult.Cancel)
                {
                    // 何もしない
                    return;
                }
            }
            DC.SaveFile = "";

            ADB.DB.Clear();
            ADB.DB.HostDL = COM.MakeClone(orgHostDL);
            ADB.DB.HostDL.ForEach(c => c.Check = 1);

            LoadData();
        }
        private void OpenItem_Click(object sender, EventArgs e)
        {
            if (CheckChangeData())
            {
                // ファイル内容で変更があれば保存するかどうか聞く
                DialogResult wkDialogResults = CEM.Q(CEM.AskOverride);
                if (wkDialogResults == DialogResult.Yes)
                {
                    // 上書き保存
                    var ret = DataSave();
                    if (ret > 0)
                    {
                        CEM.Msg(ret);
                        return;
                    }
                }
                else if (wkDialogResults == DialogResult.Cancel)
                {
                    // 何もしない
                    return;
                }
                // Noの場合はなにもしない
                // ログフォルダはそのまま
            }
            // Nothing is loaded when the dialog returns no file, so the current data stays as it
            // was, even after the user answered No to saving.
            using (SPFormOpenDialog wk_FmOpen = new SPFormOpenDialog(DC))
            {
                wk_FmOpen.ShowDialog();
                string wkFile = wk_FmOpen.SelectedFile;
                if (!wkFile.isNull())
                {
                    DC.SaveFile = wkFile;

                    LoadData();
                }
            }
        }
        private void OverWriteItem_Click(object sender, EventArgs e)
        {
            var ret = DataSave();
            if (ret > 0)
                CEM.Msg(ret);
        }

        private void SaveWithNameItem_Click(object sender, EventArgs e)
        {
            var ret = DataSaveWithName();
            if (ret > 0)
                CEM.Msg(ret);
        }

        /// <summary>
        /// The flag is raised only around Close so FormClosing skips the prompt. It is lowered
        /// afterwards, so if the tab control vetoes the close, later closes ask again.
        /// </summary>
        private void CloseWithoutSaveItem_Click(object sender, EventArgs e)
        {
            // 何も保存されない
            withoutSave = true;
            Close();
            withoutSave = false;
        }
        private void CloseItem_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Always shows the save dialog, starting from the current file. DataSave shows it only
        /// when no file is set yet. An empty choice from either dialog becomes CEM.NdCancelAction
        /// in DataSaveCommon.
        /// </summary>
        protected int DataSaveWithName()
        {
            Func<string> GetDataFile = () =>
            {
            using (SCSaveFileDialog wk_FmSave = new SCSaveFileDialog(DC, DC.SaveFile))
            {
                //現行データの内容の表示と格納フォルダの初期値設定
                wk_FmSave.ShowDialog();
                    return wk_FmSave.SelectedFile;
                }
           };

            int retRead = DataSaveCommon(GetDataFile);
            if (retRead > 0)
                return retRead;
            return 0;
        }
        protected int DataSave()
        {
            int ret = 0;

            Func<string> GetDataFile = () =>
            {
                if (!DC.SaveFile.Null())
                    return DC.SaveFile;
                using (SCSaveFileDialog wk_FmSave = new SCSaveFileDialog(DC, DC.SaveFile))
                {
                    //現行データの内容の表示と格納フボルダの初期値設定
                    wk_FmSave.ShowDialog();
                    return wk_FmSave.SelectedFile;
                }
            };

            ret = DataSaveCommon(GetDataFile);
            if (ret > 0)
                return ret;
            return 0;
        }
        /// <summary>
        /// Records the chosen path in DC.SaveFile first. Then FC.DeleteUnusedManualDL runs before
        /// anything is written, so the partial manuals and the main file are both written after it.
        /// </summary>
        private int DataSaveCommon(Func<string> GetDataFile)
        {
            string wkFile = GetDataFile();
            if (wkFile.Null())
                return CEM.NdCancelAction;

            DC.SaveFile = wkFile;

            FC.DeleteUnusedManualDL();
            // 設定ファイル操作毎の手順書分割Save
            if (cfg.data.TemplateAuto)
            {
                // With TemplateAuto on, the per-step manual files are written before the main
                // file.
                SavePartialManual();
            }

            // Any error from ADB.DB.Save is reported as CEM.FailToWrite, and the status bar shows
            // the finished message only on success.
            if (ADB.DB.Save(DC.SaveFile) > 0)
                return CEM.FailToWrite;

            statusBar.StatusLabel.Text = Msg_FinishSave;

            return 0;
        }

        /// <summary>
        /// Outline rows are grouped by OutLine text and only the first row of each group counts.
        /// Example: rows with IDs 3 and 7 that share OutLine "X" write only ID 3's manual, to
        /// PartManualDir + "X.xml". Rows with no manual list under their ID are skipped, and
        /// PartManualDir is concatenated directly with the name.
        /// </summary>
        private void SavePartialManual()
        {
            foreach (var grp in ADB.DB.OutlineDL.AsEnumerable().GroupBy(c => c.OutLine))
            {
                var ItemOutline = grp.FirstOrDefault();
                if (ItemOutline.isNull())
                    continue;

                if (ADB.DB.ManualDLs.ContainsKey(ItemOutline.ID))
                {
                    var ItemDetail = ADB.DB.ManualDLs[ItemOutline.ID];
                    if (!Directory.Exists(cfg.PartManualDir))
                        COM.MakeFolder(cfg.PartManualDir);
                    COM.DataSave(ItemDetail, cfg.PartManualDir + ItemOutline.OutLine + ".xml");
                }
            }
        }
        protected int LoadData()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Tabs whose Name starts with "OP" are removed before the data is reloaded.
            foreach (TabPage tp in tabControl.TabPages)
            {
                if (tp.Name.StartsWith("OP"))
                    tabControl.TabPages.Remove(tp);
            }

            // IsLoading is true only for the duration of FC.DataLoad.
            ADB.IsLoading = true;
            // 各表示
            // MDBデータを作業者DLに格納
            FC.DataLoad();
            ADB.IsLoading = false;

            // Pushes the first title's name and date to the toolbar; a date that does not parse
            // leaves the date control as it was. With no title row, one is created from the
            // control's current date, which satisfies the date check in StartOperationCommon.
            if (ADB.DB.TitleDL.Count > 0)
            {
                TextOpName.Text = ADB.DB.TitleDL[0].Name;
                if (DateTime.TryParse(ADB.DB.TitleDL[0].Date, out DateTime result))
                {
                    DC.ToolDateText.Value = result;
                }
            }
            else
            {
                ADB.DB.TitleDL.Add(new ItemsTitleDL() { Date = DC.ToolDateText.Value.ToShortDateString() });
            }

            // Outlineの表示
            int retOutline = OutLineDGV.RebuildData();

            // DGVの生成
            if (ADB.DB.HostDL.Null())
            {
                // When Null() reports the working host list, the host grid is merged with the
                // original host list instead.
                HostDGV.MergeDataTable(orgHostDL);
            }

            statusBar.StatusLabel.Text = string.Format(Msg_FinishLoad);

            Cursor.Current = Cursors.Default;

            // Only the outline rebuild result is returned; the host and status steps report
            // nothing.
            return retOutline;
        }
    }
}
