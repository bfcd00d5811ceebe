/*
 * Builds and drives the main window: the constructor sets the UI culture from the stored language,
 * then sets up the grids, buttons, check boxes, tabs and text fields while SVM.StopEvent holds
 * back grid selection events, and lowers the flag at the end. Most menu, key and mouse handlers
 * look at the selected tab and hand the action to the class that owns it: FC for the canvas tabs,
 * FSI for the SI canvas tabs, VF for VLAN, FRM for the rack, FCC for configuration, and FT for the
 * tables otherwise. File and search commands return an int code, and any positive code is shown
 * through CEM.Msg. The flags SVM.StopEvent, SVM.IsTabChanging and WIN.IsSearching are shared
 * across handlers and silence the grid selection handlers while data is reloaded or searched.
 */
using CommonClass;
using IpCalc;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Common.Search;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.Property;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public partial class FmMainUI : Form
    {
        #region Initialize
        /// <summary>
        /// Sizes the setting groups and the login panel, hides six pages from the tab strip, and
        /// gives each detail tab the function-class actions it starts with. It reads FR, FC, FCC,
        /// FRM and FSI, so it has to run after those objects are set up.
        /// </summary>
        void TabsInitialize()
        {
            // SettingTab childtabs visible settings
            // this TabClick program is need call before "panel" setting
            SettingGroup11.Visible = false;
            // Each group fills the panel less a left margin on both sides; for example, a panel
            // 800 wide with a margin of 3 gives groups 794 wide.
            SettingGroup2.Width = SettingPanel.Width - SettingPanel.Margin.Left * 2;
            SettingGroup3.Width = SettingPanel.Width - SettingPanel.Margin.Left * 2;
            SettingGroup4.Width = SettingPanel.Width - SettingPanel.Margin.Left * 2;
            SettingGroup5.Width = SettingPanel.Width - SettingPanel.Margin.Left * 2;
            SettingGroup6.Width = SettingPanel.Width - SettingPanel.Margin.Left * 2;
            SettingGroup7.Width = SettingPanel.Width - SettingPanel.Margin.Left * 2;
            SettingGroup8.Width = SettingPanel.Width - SettingPanel.Margin.Left * 2;
            SettingGroup9.Width = SettingPanel.Width - SettingPanel.Margin.Left * 2;
            SettingGroup10.Width = SettingPanel.Width - SettingPanel.Margin.Left * 2;
            SettingGroup11.Width = SettingPanel.Width - SettingPanel.Margin.Left * 2;

            remotePanel.Width = RemoteParamTab.Width - RemoteParamTab.Margin.Left * 2;

            // The command box takes half of the login panel's new width, so the panel has to be
            // sized first.
            cmdText.Width = remotePanel.Width / 2;

            // These pages are taken off the strip but still exist as objects, so the lines below
            // can still set them up and they can be shown again later.
            tabControl.TabPages.Remove(DeviceTab);
            tabControl.TabPages.Remove(RemoteParamTab);
            tabControl.TabPages.Remove(SettingTab);
            tabControl.TabPages.Remove(ConfTab);
            tabControl.TabPages.Remove(RackTab);
            tabControl.TabPages.Remove( WholeTab  );

            ADB.SettingTab = SettingTab;

            // RackTab gets an empty action in its first slot, so it receives only FRM.DataLoad;
            // the two logical and physical topology tabs both rebuild the canvas objects with
            // FC.InitializeObject(true).
            RemoteParamTab.Initialize(FR.DataSave, FR.Initialize);
            SettingTab.Initialize(ActionSettingSave, ActionSettingLoad);
            SIPhyTab.Initialize(FSI.ActionLeaveDetailTabPage);
            SILogTab.Initialize(FSI.ActionLeaveDetailTabPage);
            PhyTab.Initialize(() => FC.InitializeObject(true));
            LogTab.Initialize(() => FC.InitializeObject(true));
            ConfTab.Initialize(FCC.DataSave, FCC.DataLoad);
            RackTab.Initialize(() => { }, FRM.DataLoad);

            // The tab control is given both SI tabs and their nested tab controls so it can handle
            // them as a group.
            tabControl.Initialize(SIPhyTab, SILogTab, tabControlSiPhy, tabControlSiLog);

            // Only these six pages are offered to the export code.
            DC.ExportTabs = new List<TabPage>() { HostTab, PortTab, IPTab, VlanTab, SegTab, RackTab };
        }

        /// <summary>
        /// Shows each data-menu item only where it applies: the phy-to-log item on LogTab, column
        /// add and delete on the five table tabs, and the two SI items on SILogTab.
        /// </summary>
        void ActionDataMenuOpening()
        {
            if (tabControl.SelectedTab != LogTab)
            {
                FromPhyToLogItem.Visible = false;
            }
            else
            {
                FromPhyToLogItem.Visible = true;
            }

            // 列挿入削除はディテールの時は使わないので目に見えないようにする
            if (isDGVTab)
            {
                ColAddAndDeleteItem.Visible = true;
            }
            else
            {
                ColAddAndDeleteItem.Visible = false;
            }

            if (tabControl.SelectedTab != SILogTab)
            {
                FromSiPhyToSiLogItem.Visible = false;
                CurrentSheetLoadItem.Visible = false;
            }
            else
            {
                FromSiPhyToSiLogItem.Visible = true;
                CurrentSheetLoadItem.Visible = true;
            }
        }

        /// <summary>
        /// Finds the grid inside the selected page and compares it against the five table grids.
        /// Any other grid, or no grid at all, gives false.
        /// </summary>
        private bool GetIsDGVTab()
        {
            BsDataGridView dgv = tabControl.SelectedTab.Controls.GetDGV();

            if (dgv == HostDGV || dgv == PortDGV || dgv == SegDGV || dgv == IPDGV || dgv == VlanDGV)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Wires each setting check box to the action it runs when its state changes.
        /// </summary>
        void CheckInitialize()
        {
            ChkUseEnv.Initialize(ActionChangeUseEnvCheckBox);
            CheckOneClick.Initialize(ActionChangeCheckOneClick);
            // Stored when ticked, not when the tab is left, so "don't show again" in the new-version window stays.
            CheckNewVersion.Initialize(() => cfg.data.CheckNewVer = CheckNewVersion.Checked);
            CheckUseDB.Initialize(FP.CheckChangeUseDb);
        }

        void ActionChangeCheckOneClick()
        {
            cfg.data.CanAddOneClick = CheckOneClick.Checked;
        }

        /// <summary>
        /// The fields are only touched when the setting really changes, so an event that repeats
        /// the same state leaves the environment controls as they are.
        /// </summary>
        void ActionChangeUseEnvCheckBox()
        {
            if (cfg.data.useEnv != ChkUseEnv.Checked)
            {
                cfg.data.useEnv = ChkUseEnv.Checked;
                DC.BtnEnv.Visible = cfg.data.useEnv;
                DC.LabelLI.Visible = cfg.data.useEnv;
                DC.ComboLI.Visible = cfg.data.useEnv;
            }
        }

        /// <summary>
        /// Tells the key handler whether keystrokes belong to the canvas. When no active control
        /// can be found it answers true. A visible grid or a grid cell being edited answers false,
        /// so typing stays in the grid.
        /// </summary>
        bool GetIsOnCanvas()
        {
            Control c = COM.GetRealActiveControl(this);
            if (c == null)
            {
                return true;
            }

            // Caution : Morebutton contain canvas so should not use click event on canvaspanel
            if (c is DataGridView && c.Visible == true)
            {
                return false;
            }

            if (c is DataGridViewTextBoxEditingControl)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// On a canvas tab the canvas is reset; on any other tab the classes are bound to the tab
        /// again. Refresh then repaints the whole form in both cases.
        /// </summary>
        void ActionFormReflesh()
        {
            if (IsCanvasTab)
            {
                FC.SetCanvas();
            }
            else
            {
                SetFunctionAndDataClassAlongWithTab();
            }
            Refresh();
        }

        void SetRemoteParamTextBox()
        {
            // The two protocol radios carry the default ports 22 and 23 and both point at
            // TextPort, so either radio can write its port into that box.
            sshRadio.Initialize(22, TextPort);
            TelnetRadio.Initialize(23, TextPort);

            TextID.Initialize(false, Resources.TextHelp_LoginID);
            TextLoginPass.Initialize(false, Resources.TextHelp_LoginPass);
            TextEnablePass.Initialize(false, Resources.TextHelp_EnPass);
            // The port box is the only field that is also given a radio, sshRadio.
            TextPort.Initialize(true, Resources.TextHelp_Port, sshRadio);
            TextTerminal.Initialize(false, Resources.TextHelp_Terminal);
            TextExit.Initialize(true, Resources.TextHelp_logout);
            TextExceptWait.Initialize(true, Resources.TextHelp_LogoutSP);
            TextExceptSend.Initialize(true, Resources.TextHelp_LogoutSpSend);
            TextLogoutJudge.Initialize(false, Resources.TextHlp_LogoutJudge);

            cmdText.Initialize(true, Resources.TestHelp_Commands);


            RichHostConf.Initialize(HostDGV, DC);
            RichPortConf.Initialize(PortDGV, DC);
            RichIPConf.Initialize(IPDGV, DC);

            // The list is cleared before it is filled, so a second call does not add the speed
            // entries twice; the texts match the comparisons in
            // ComboDisplaySpeed_SelectedIndexChanged.
            ComboDisplaySpeed.Items.Clear();
            ComboDisplaySpeed.Items.AddRange(new string[] { GLN.DISPLAY_FAST, GLN.DISPLAY_MFAST, GLN.DISPLAY_MEDIUM, GLN.DISPLAY_SLOW, GLN.DISPLAY_SUPER_SLOW });


        }

        /// <summary>
        /// Picks the help page for the selected tab. Tabs that are not listed leave the file as
        /// null, and that null is passed on to COM.OpenHelpContents as it is.
        /// </summary>
        void OpenHelpFile()
        {
            string file = null;
            if (tabControl.SelectedTab == DC.PhyTab)
            {
                file = "topology/outlinePhy.html";
            }
            else if (tabControl.SelectedTab == LogTab)
            {
                file = "topology/outlineLog.html";
            }
            else if (tabControl.SelectedTab == SIPhyTab)
            {
                file = "topology/physical.html";
            }
            else if (tabControl.SelectedTab == SILogTab)
            {
                file = "topology/logical.html";
            }
            else if (tabControl.SelectedTab == VlanTab)
            {
                file = "vlan/Vlan.html";
            }
            else if (tabControl.SelectedTab == SettingTab)
            {
                file = "main/setting.html";
            }
            else if (tabControl.SelectedTab == RemoteParamTab)
            {
                file = "remote/login.html";
            }
            else if (tabControl.SelectedTab == RackTab)
            {
                file = "topology/rack.html";
            }

            COM.OpenHelpContents(file);
        }

        #endregion

        #region CHANGEABLE VALUE

        // CONTROL RELATED /////////////////////////////////
        // get canvas tab or not
        bool IsCanvasTab
        {
            // Evaluated again on every read and never cached, so each check reflects the tab that
            // is selected at that moment.
            get
            {
                return GetIsCanvasTab();
            }
        }




        bool IsSiCanvasTab
        {
            get
            {
                return GetIsSiCanvasTab();
            }
        }

        bool IsVlanTab
        {
            get
            {
                return (tabControl.SelectedTab == VlanTab);
            }
        }


        // get dgv tab or not
        bool isDGVTab
        {
            get
            {
                return GetIsDGVTab();
            }
        }


        // get control is on canvas or not
        bool IsOnCanvas
        {
            get
            {
                return GetIsOnCanvas();
            }
        }

        #endregion


        #region EVENT

        public FmMainUI()
        {
            // The culture is set before InitializeComponent so that the localized resources load
            // in the stored language.
            CultureInfo ci = CultureInfo.GetCultureInfo(CFM.GetLanguage());
            Thread.CurrentThread.CurrentUICulture = ci;
            // Grid selection events wait until the data classes exist (Mono binds the grids while they are built).
            SVM.StopEvent = true;
            InitializeComponent();

            KeyPreview = true;
            toolStripOperation.Renderer = new CcToolStripRenderer();
            toolStripMenu.Renderer = new CcToolStripRenderer();

            this.ComboDisplaySpeed.SelectedIndexChanged += ComboDisplaySpeed_SelectedIndexChanged;

            // PhyTab is selected before the function and data classes are set up, so the tab-based
            // setup starts from that page.
            tabControl.SelectedTab = PhyTab;

            SetMethodAndData();
            SetFunctionAndDataClassAlongWithTab();

            SetDgvInitialize();
            BtnInitialize();
            CheckInitialize();
            PanelMenuInitialize();

            // A splitter distance of 0 collapses the first panel of the main split.
            SplitMain.SplitterDistance = 0;

            TabsInitialize();


            // The search form is created once here and reused by every later search, next and back
            // command.
            FS = new FormSearch(tabControl);
            TextSearch.Initialize(tabControl);

            this.MouseWheel += new MouseEventHandler(Event_MouseWheel);
            SetRemoteParamTextBox();
            // Grid selection events are allowed again only after every control and class above
            // exists.
            SVM.StopEvent = false;




        }

        /// <summary>
        /// Maps the chosen speed text to SVM.DisplayDelay. Text that matches none of the five
        /// entries leaves the current delay unchanged.
        /// </summary>
        private void ComboDisplaySpeed_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (ComboDisplaySpeed.Text == GLN.DISPLAY_SLOW)
            {
                SVM.DisplayDelay = GLN.SLOW_VALUE;
            }
            else if (ComboDisplaySpeed.Text == GLN.DISPLAY_MEDIUM)
            {
                SVM.DisplayDelay = GLN.MEDIUM_VALUE;
            }
            else if (ComboDisplaySpeed.Text == GLN.DISPLAY_FAST)
            {
                SVM.DisplayDelay = GLN.FAST_VALUE;
            }
            else if (ComboDisplaySpeed.Text == GLN.DISPLAY_MFAST)
            {
                SVM.DisplayDelay = GLN.MFAST_VALUE;
            }
            else if (ComboDisplaySpeed.Text == GLN.DISPLAY_SUPER_SLOW)
            {
                SVM.DisplayDelay = GLN.SUPER_SLOW_VALUE;
            }
        }

        /// <summary>
        /// Without Ctrl, the wheel scrolls whichever canvas the current tab shows; with Ctrl held,
        /// it zooms through the zoom bar whatever tab is open.
        /// </summary>
        void Event_MouseWheel(object sender, MouseEventArgs e)
        {
            if ((ModifierKeys & Keys.Control) != Keys.Control)
            {
                // This is integer division: a delta of 120 gives 1 and scrolls up, −120 gives −1,
                // and any delta whose size is under 120 gives 0 and takes the downward branch.
                if (e.Delta / 120 > 0)
                {
                    // key upword
                    if (IsCanvasTab)
                    {
                        FC.MoveCanvasToUp();
                    }
                    else if (IsSiCanvasTab)
                    {
                        FSI.MoveCanvasToUp();
                    }
                    else if (IsVlanTab)
                    {
                        VF.MouseCanvasToUp();
                    }
                    else if (tabControl.SelectedTab == RackTab)
                    {
                        FRM.MoveCanvasToUp();
                    }

                }
                else
                {
                    // key downward
                    if (IsCanvasTab)
                    {
                        FC.MoveCanvasToDown();
                    }
                    else if (IsSiCanvasTab)
                    {
                        FSI.MoveCanvasToDown();
                    }
                    else if (IsVlanTab)
                    {
                        VF.MouseCanvasToDown();
                    }
                    else if (tabControl.SelectedTab == RackTab)
                    {
                        FRM.MoveCanvasToDown();
                    }

                }

            }
            else
            {
                if (e.Delta / 120 > 0)
                {
                    DC.TrackZoomBar.ActionZoom();
                }
                else
                {
                    DC.TrackZoomBar.ActionShrink();
                }
            }


        }

        /// <summary>
        /// A positive result from FF.ActionLoad ends start-up. CanCloseWithoutSave is raised before
        /// Close so the closing path does not ask about saving an empty plan.
        /// </summary>
        void FmMainUI_Load(object sender, EventArgs e)
        {
            if (FF.ActionLoad() > 0)
            {
                DC.CanCloseWithoutSave = true;
                Close();
            }

        }

        void FmMainUI_Shown(object sender, EventArgs e)
        {
            // Mono raises Shown even after Load closed the form (a refused locked plan).
            if (IsDisposed) return;
            // The operation tool strip is set up only after the form is shown.
            SetToolStripOperation();

            // DC.IsLoading holds 2 while the classes are bound to the tab on first show, and goes
            // back to 0 before FF.ActionShown runs.
            DC.IsLoading = 2;
            SetFunctionAndDataClassAlongWithTab();
            DC.IsLoading = 0;

            FF.ActionShown();


        }


        /// <summary>
        /// Delete only acts on the two canvas kinds; the logical and physical canvas is redrawn
        /// right after the objects are removed.
        /// </summary>
        void DeleteMenu_Click(object sender, EventArgs e)
        {
            if (IsCanvasTab)
            {
                FC.ActionDeleteObject();
                FC.DrawCanvas();
                return;
            }
            else if (IsSiCanvasTab)
            {
                FSI.ActionDelete();
                return;
            }

        }
        /// <summary>
        /// Ctrl+Shift+Tab and Ctrl+Tab move between tabs first. After that, a key goes to the
        /// canvas owner of the current tab, but only while the focus is not in a grid.
        /// </summary>
        void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Control and Shift
            if (e.Control && e.Shift && e.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                // Unlike Ctrl+Tab below, this branch does not return, so the key still goes on to
                // the canvas checks.
                tabControl.TabMoveToBack();
            }

            // CONTROL TAB
            if (e.Control && !e.Shift && e.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                tabControl.TabMoveToFront();
                return;
            }

            // CANVAS ACTION
            if (IsCanvasTab && IsOnCanvas)
            {
                if (FC.ActionKeyDown(e))
                {
                    // When the canvas owner reports that it handled the key, SuppressKeyPress
                    // keeps the focused control from also getting the character.
                    e.SuppressKeyPress = true;
                    return;
                }
            }
            else if (IsSiCanvasTab && IsOnCanvas)
            {
                if (FSI.ActionKeyDown(e))
                {
                    e.SuppressKeyPress = true;
                    return;
                }
            } else if (IsVlanTab && IsOnCanvas)
            {
                if (VF.ActionKeyDown(e))
                {
                    e.SuppressKeyPress = true;
                    return;
                }
            }else if(tabControl.SelectedTab == RackTab && IsOnCanvas)
            {
                if (FRM.ActionKeyDown(e))
                {
                    e.SuppressKeyPress = true;
                    return;
                }
            }else if(tabControl.SelectedTab == WholeTab && IsOnCanvas)
            {
                if (FW.ActionKeyDown(e))
                {
                    e.SuppressKeyPress = true;
                    return;
                }
            }


        }

        void EditMenu_DropDownOpening(object sender, EventArgs e)
        {
            ActionEditMenuDropDown();
        }

        /// <summary>
        /// Undo goes to the owner of the current tab. On DeviceTab the table undo is followed by
        /// FD.ActionChangeDevice so the device view picks up the restored data. Any tab not listed
        /// falls through to the table undo.
        /// </summary>
        void UndoItem_Click(object sender, EventArgs e)
        {
            if (IsCanvasTab)
            {
                FC.ActionUnDo();
                return;
            }
            else if (tabControl.SelectedTab == DeviceTab )
            {
                FT.ActionUnDo();
                FD.ActionChangeDevice();
                return;
            }else if (IsSiCanvasTab )
            {
                FSI.ActionUndo();
                return;
            }else if( IsVlanTab)
            {
                VF.ActionUndo();
                return;
            }else if (tabControl.SelectedTab == ConfTab)
            {
                FCC.ActionUndo();
                return;
            }

            FT.ActionUnDo();
            return;
        }

        /// <summary>
        /// Mirrors UndoItem_Click branch for branch, using the redo action of the same owner.
        /// </summary>
        void RedoItem_Click(object sender, EventArgs e)
        {
            if (IsCanvasTab)
            {
                FC.ActionReDo();
                return;
            }
            else if (tabControl.SelectedTab == DeviceTab)
            {
                FT.ActionReDo();
                FD.ActionChangeDevice();
                return;
            }
            else if (IsSiCanvasTab)
            {
                FSI.ActionRedo();
                return;
            }
            else if( IsVlanTab )
            {
                VF.ActionRedo();
                return;
            }

            else if (tabControl.SelectedTab == ConfTab)
            {
                FCC.ActionRedo();
                return;
            }
            FT.ActionReDo();
            return;
        }

        void SettingTool_Click(Object sender, EventArgs e)
        {
            FP.ShowTab();
        }

        /// <summary>
        /// On a canvas tab the format is copied through CFM; on every other tab the table's Ctrl+D
        /// action runs instead.
        /// </summary>
        void FormatCopyItem_Click(object sender, EventArgs e)
        {
            if (IsCanvasTab)
            {
                CFM.ActionFormatCopy();
            }
            else
            {
                FT.ActionCntrolD();
            }
            return;
        }

        /// <summary>
        /// Format paste has an effect only on the canvas tab; on other tabs the click does nothing.
        /// </summary>
        void FormatPasteItem_Click(object sender, EventArgs e)
        {
            if (IsCanvasTab)
            {
                FC.ActionFormatPaste();
                return;
            }
        }

        // OTHER //////////////////////////////////////////////////////////////////////////
        void VersionItem_Click(object sender, EventArgs e)
        {
            using (FormVersion versionForm = new FormVersion())
            {

                versionForm.ShowDialog();
            }
        }

        void ContentsItem_Click(object sender, EventArgs e)
        {
            OpenHelpFile();
        }

        /// <summary>
        /// Runs on every repaint, so the topology tool's enabled state follows the tab. It is
        /// enabled on both canvas kinds, on the rack tab only when WIN.ExcelInstalled is set, and
        /// disabled everywhere else.
        /// </summary>
        void FormMainUI_Paint(object sender, PaintEventArgs e)
        {
            FF.PaintMainUI();

            if(IsCanvasTab || IsSiCanvasTab)
            {
                ToolTopology.Enabled = true;

            }
            else if(tabControl.SelectedTab == RackTab)
            {
                if (WIN.ExcelInstalled)
                {
                    ToolTopology.Enabled = true;
                }
                else
                {
                    ToolTopology.Enabled = false;
                }
            }
            else
            {

                ToolTopology.Enabled = false;
            }


        }

       
        /// <summary>
        /// Cut goes to the canvas, to the configuration tab, or to the tables, in that order of
        /// checks.
        /// </summary>
        void TrimItem_Click(object sender, EventArgs e)
        {
            if (IsCanvasTab)
            {
                FC.ActionTrim();
                return;
            }
            else if (tabControl.SelectedTab == ConfTab)
            {
                FCC.ActionCut();
                return;
            }
            FT.ActionTrim();
        }

        void CopyToolItem_Click(object sender, EventArgs e)
        {
            if (IsCanvasTab)
            {
                FC.CopyAction();
            }
            else if (tabControl.SelectedTab == ConfTab)
            {
                FCC.ActionCopy();
            }
            else
            {
                FT.ActionCopy();
            }
        }

        void PasteToolItem_Click(object sender, EventArgs e)
        {
            if (IsCanvasTab)
            {
                // A canvas paste lands at the point held in DC.IniX and DC.IniY.
                FC.ActionPaste(new Pixel(DC.IniX, DC.IniY));
            }
            else if (tabControl.SelectedTab == ConfTab)
            {
                FCC.ActionPaste();
            }
            else
            {
                FT.ActionPaste();
            }
        }

        /// <summary>
        /// Select-all has four targets; the SI canvas is the only one among the copy, cut and paste
        /// commands that also has its own branch here.
        /// </summary>
        void AllSelectItem_Click(object sender, EventArgs e)
        {
            if (IsCanvasTab)
            {
                FC.ActionAllSelect();
            }
            else if (IsSiCanvasTab)
            {
                FSI.ACtionAllSelect();
            }
            else if (tabControl.SelectedTab == ConfTab)
            {
                FCC.ActionAllSelect();
            }
            else
            {
                FT.ActionAllSelect();
            }
        }
        void MainContextMenu_Opening(object sender, CancelEventArgs e)
        {
            ActionContextMenuOpen();
        }
        void EditToolMenu_DropDownClosed(object sender, EventArgs e)
        {
            ActionEditMenuDropDownClosed();
        }
        void ExitItem_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// After the object edit window closes, the canvas menu is set up again from the possibly
        /// changed settings.
        /// </summary>
        void SettingItem_Click(object sender, EventArgs e)
        {
            FP.ShowObjectEdit(DC.menuType);
            FC.SetMenu();
        }

        /// <summary>
        /// Every tab switch binds the function and data classes to the newly selected page.
        /// </summary>
        void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFunctionAndDataClassAlongWithTab();

        }

        /// <summary>
        /// Any positive code is shown as a message, and the form is refreshed either way.
        /// </summary>
        void MakeNewItem_Click(object sender, EventArgs e)
        {
            int ret = FF.ActionMakeNew();
            if (ret > 0) CEM.Msg(ret);

            ActionFormReflesh();
        }

        /// <summary>
        /// Both flags are raised while the file loads so the grid selection handlers ignore the
        /// rows being replaced. StopEvent is lowered before FinTabChanging runs.
        /// </summary>
        void OpenItem_Click(object sender, EventArgs e)
        {
            SVM.IsTabChanging = true;
            SVM.StopEvent = true;
            int ret = FF.ActionOpenFile();
            if (ret > 0) CEM.Msg(ret);

            ActionFormReflesh();

            SVM.StopEvent = false;
            FinTabChanging();
        }

        void OverWriteItem_Click(object sender, EventArgs e)
        {
            // The login tab keeps its text fields in the controls until it is left.
            if (tabControl.SelectedTab == RemoteParamTab) FR.DataSave();
            int ret = FF.ActionOverWrite();
            if (ret > 0) CEM.Msg(ret);
        }

        void SaveWithNameItem_Click(object sender, EventArgs e)
        {

            // As in OverWriteItem_Click, the login tab's fields are stored before the file is
            // written.
            if (tabControl.SelectedTab == RemoteParamTab) FR.DataSave();
            int ret = FF.ActionSaveWithName();
            if (ret > 0) CEM.Msg(ret);
        }

        /// <summary>
        /// Closing takes one of three paths. When WIN.CanCloseWithError is set, it waits for the
        /// application check and skips every other step. When the current tab refuses to be left,
        /// or FF.ActionClose returns a positive code, the close is cancelled and the form
        /// refreshed. Otherwise the window is hidden and then waits for the application check.
        /// </summary>
        void FmMainUI_FormClosing(object sender, FormClosingEventArgs e)
        {


            if (WIN.CanCloseWithError == true )
            {
                FF.WaitingAppCheck();
                return;
            }
            else if (tabControl.ActionLeave() == false)
            {
                e.Cancel = true;
                ActionFormReflesh();
                return;
            }

            int ret = FF.ActionClose();
            if (ret > 0)
            {
                e.Cancel = true;
                CEM.Msg(ret);
                ActionFormReflesh();

                return;
            }

            // The form is hidden before the wait, so the window is gone while the application
            // check runs.
            this.Hide();


            FF.WaitingAppCheck();

        }
        /// <summary>
        /// Follows a change of the selected item in the LI grid, except while a search or a
        /// suppressed phase is running.
        /// </summary>
        void LiDGV_SelectionChanged(object sender, EventArgs e)
        {
            if (WIN.IsSearching)
            {
                return;
            }

            if (SVM.StopEvent)
            {
                return;
            }
            
            LiDGV.ActionSelectionChanged();

            Cursor.Current = Cursors.WaitCursor;

            // DC.BackupBW.CanClear is raised before the redraw below.
            DC.BackupBW.CanClear = true;
            if (IsCanvasTab)
            {
                // The canvas is redrawn with the arguments true and 1; the SI and VLAN tabs bind
                // their classes again instead.
                FC.DrawCanvas(true, 1);
            }else if(IsSiCanvasTab || IsVlanTab)
            {
                SetFunctionAndDataClassAlongWithTab();
            }

            this.Refresh();
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// StopEvent is held for the whole display call, so the LI grid's selection handler ignores
        /// any change made while the list is shown.
        /// </summary>
        void BtnLI_Click(object sender, EventArgs e)
        {
            SVM.StopEvent = true;
            FC.DisplayLargeItemSelection();
            Refresh();
            SVM.StopEvent = false;
        }

        void BtnSI_Click(object sender, EventArgs e)
        {
            FSI.DisplaySISelection();
            Refresh();
        }

        /// <summary>
        /// The LI list closes when the pointer leaves the grid, and on an SI canvas the canvas size
        /// is worked out again.
        /// </summary>
        void SelectionDGV_MouseLeave(object sender, EventArgs e)
        {
            FC.ActionCloseLISelection();
            if (IsSiCanvasTab)
            {
                FSI.ActionSizeChange();
            }

            Refresh();
        }

        void BtnDebug_Click(object sender, EventArgs e)
        {
            CFM.DisplayAllData();
        }

        /// <summary>
        /// VLAN selection is acted on only when no suppression flag is set, the VLAN tab is open,
        /// and the grid has focus. Selection changes made by code, while the grid has no focus, are
        /// ignored.
        /// </summary>
        void VlanDGV_SelectionChanged(object sender, EventArgs e)
        {
            if (SVM.StopEvent || WIN.IsSearching || SVM.IsTabChanging)
            {
                return;
            }

            if (tabControl.SelectedTab != VlanTab)
            {
                return;
            }

            if (((DataGridView)sender).Focused == false)
            {
                return;
            }

            VF.ActionChangeVlanSelection();

        }



        void DisableChannelConItem_Click(object sender, EventArgs e)
        {
            FC.DeleteChannel();
        }

        void EnableChannelConItem_Click(object sender, EventArgs e)
        {
            FC.AddChannel();
        }



        void PhyNewMakeTool_Click(object sender, EventArgs e)
        {
            FSI.ActionPhyDetail();
        }

        void LogNewMakeTool_Click(object sender, EventArgs e)
        {
            FSI.ActionLogDetail();
        }
        void SegDGV_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            FT.ActionDoubleClickSegDGV(e);
        }

        void ColAddAndDeleteItem_Click(object sender, EventArgs e)
        {
            FT.DefineUserColumns();
        }

        void DataExportItem_Click(object sender, EventArgs e)
        {
            using (FmExportData fed = new FmExportData(DC))
            {

                fed.ShowDialog();
            }
        }

        /// <summary>
        /// Keeps a single calculator window. A new one is created, with FT.UpdateSegmentDL as its
        /// callback, only when there is none or the old one was disposed; otherwise the open one is
        /// brought to focus.
        /// </summary>
        void IPcalcItem_Click(object sender, EventArgs e)
        {
            if (DC.CsIpCalc == null || DC.CsIpCalc.IsDisposed)
            {
                DC.CsIpCalc = new FmIPcalc(FT.UpdateSegmentDL);
                DC.CsIpCalc.Show();
            }
            else
            {
                DC.CsIpCalc.Focus();
            }
        }

        void SearchItem_Click(object sender, EventArgs e)
        {
            FS.ShowDialog();
        }

        /// <summary>
        /// Like SearchUPItem_Click, a positive code from the search form is reported as a message.
        /// </summary>
        void SearchDownItem_Click(object sender, EventArgs e)
        {
            int ret = FS.SearchNext();
            if (ret > 0) CEM.Msg(ret);
        }

        void SearchUPItem_Click(object sender, EventArgs e)
        {
            int ret = FS.SearchBack();
            if (ret > 0) CEM.Msg(ret);
        }

        void DeviceFormatItem_Click(object sender, EventArgs e)
        {
            FD.ShowTab();
        }

        /// <summary>
        /// The canvas edit is called with -1 and -1 for both arguments and returns at once; the SI
        /// canvas uses its own edit action.
        /// </summary>
        void EditConItem_Click(object sender, EventArgs e)
        {
            if (IsCanvasTab)
            {

                FC.ActionObjectEdit(-1, -1);
                return;
            }
            else if (IsSiCanvasTab)
            {
                FSI.ActionEdit();
            }

        }

        void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            FD.ChangeComboBox();
        }
        /// <summary>
        /// Manual import and export, through FM, report failure codes the same way the file
        /// commands do.
        /// </summary>
        void ExportItem_Click(object sender, EventArgs e)
        {
            int ret = FM.ExportManual();
            if (ret > 0) CEM.Msg(ret);
        }

        void ImportItem_Click(object sender, EventArgs e)
        {
            int ret = FM.ImportManual();
            if (ret > 0) CEM.Msg(ret);
        }





        void BtnCheck_Click(object sender, EventArgs e)
        {
            FP.CheckNewVersion();
        }

        void BaseOutputBtn_Click(object sender, EventArgs e)
        {
            // Writes the current object and line table to the path in cfg.BaseLineObjTablePath.
            cfg.data.DB.Save(cfg.BaseLineObjTablePath);
        }

        void ReturnDefaultBtn_Click(object sender, EventArgs e)
        {
            FP.LoadDefaultObjectAndLineData();
        }

        void SelectBtn1_Click(object sender, EventArgs e)
        {
            // The open-file dialog starts from the file and folder in the current path text, which
            // is replaced only when a file comes back.
            string file = COM.GetOpenFile(COM.GetFile(EditorText.Text), COM.GetFolder(EditorText.Text), Resources.File_Exefilter);
            if (ExtensionsObject.isNull(file) == false)
            {
                EditorText.Text = file;
            }
        }

        void SelectBtn2_Click(object sender, EventArgs e)
        {
            // Same as SelectBtn1_Click, for the diff tool's path.
            string file = COM.GetOpenFile(COM.GetFile(DiffText.Text), COM.GetFolder(DiffText.Text), Resources.File_Exefilter);
            if (ExtensionsObject.isNull(file) == false)
            {
                DiffText.Text = file;
            }
        }

        void TextTestBtn_Click(object sender, EventArgs e)
        {
            FP.ActionTextTest();
        }

        void DiffTestBtn_Click(object sender, EventArgs e)
        {
            FP.ActionDiffTest();
        }

        #endregion


        void DGV_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            FP.SetColor(dgv, e);
        }

        void DiffOptionText_Leave(object sender, EventArgs e)
        {
            // Option text that fails its own check is reset to the two-placeholder form "<Text1>
            // <Text2>" when the box loses focus.
            if (DiffOptionText.CheckContents() == false)
            {
                DiffOptionText.Text = "<Text1> <Text2>";
            }
        }


        void PhyWithCheckItem_Click(object sender, EventArgs e)
        {
            using (FmHostSelect fmSelectHost = new FmHostSelect(Ftopo.MakePhyTopologyWithCheck, FmHostSelect.TYPE_Topology))
            {

            }


            // The classes are bound to the current tab again once the host-selection form has been
            // disposed.
            SetFunctionAndDataClassAlongWithTab();

        }

        void LogWithCheckItem_Click(object sender, EventArgs e)
        {

            using (FmHostSelect fmSelectHost = new NetworkDesignAutomation.Common.FmHostSelect(Ftopo.MakeLogTopologyWithCheck, FmHostSelect.TYPE_Topology))
            {

            }

            // As in PhyWithCheckItem_Click, the tab is bound again after the host-selection form
            // for the logical topology is disposed.
            SetFunctionAndDataClassAlongWithTab();

        }

        /// <summary>
        /// Runs on the background worker's thread; the worker itself is passed on, so the search
        /// for installed applications can work with it.
        /// </summary>
        private void BWgetApp_DoWork(object sender, DoWorkEventArgs e)
        {

            CFM.GetInstallApplication((BackgroundWorker)sender);
            return;
        }
    }
}
