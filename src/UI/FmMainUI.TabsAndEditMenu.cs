/*
 * Re-targets the form's shared drawing context when the main tab changes, and decides which
 * Edit-menu and canvas context-menu items are enabled or shown.
 * SetFunctionAndDataClassAlongWithTab resets tab-change state and then handles the selected tab.
 * For PHY and LOG it points DC at that tab's picture boxes, splitters, scroll bars and grids,
 * builds a fresh FC from DC, and rewires the grids' draw delegates so edits redraw the active
 * canvas. SVM.IsTabChanging stays true until FinTabChanging clears it half a second later. The
 * Get* predicates read selection flags across the MDB.DB lists, DCB, FCB and the clipboard, and
 * the two menu handlers combine them with the undo and redo stack counts. SetDgvInitialize
 * connects the grids to FT.AddStack and to the actions that open editors.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.Property;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace NetworkDesignAutomation.UI
{
    public partial class FmMainUI : Form
    {
        /// <summary>
        /// Each canvas branch fills in DC first and then passes DC to the FcMainUIPhy or
        /// FcMainUILog constructor and to the Initialize calls, so those receive this tab's
        /// controls rather than the previous tab's.
        /// </summary>
        private void SetFunctionAndDataClassAlongWithTab()
        {
            Cursor.Current = Cursors.WaitCursor;
            // IsTabChanging is raised here and is cleared only by FinTabChanging after its delay,
            // not at the end of this method.
            SVM.IsTabChanging = true;
            SVM.IsSIsheet = false;
            SVM.MenuNumber = 0;
            // The zoom bar is put back to its default on every switch; only the PHY and LOG
            // branches re-initialise it with a tab-specific value.
            DC.TrackZoomBar.SetDefaultValue();
            // A table tab has no canvas to redraw when the environment changes; the canvas
            // branches below point these at their own drawing.
            LiDGV.DrawAction = ComboLI.DrawAction = (a, b) => { };

            // PHYタブ
            if(tabControl.SelectedTab == PhyTab)
            {
                DC.PictMain = PictPhyMain;
                DC.PictMenu = PictPhyMenu;
                DC.MainPanel = SplitPhy.Panel1;
                DC.Split = SplitPhy;
                DC.DeviceDGV = PhyDeviceDGV;
                DC.PanelMenu = PanelPhyMenu;
                DC.MenuvScrollBar = MenuPhyvScrollBar;
                DC.ListSheetSelect = ListSheetSelectForPhy;
                DC.VscrollMain = VscrollPhyMain;
                DC.HscrollMain = HscrollPhyMain;
                // A new FC object is created on every switch to PHY, so every draw delegate below
                // must be reassigned to point at this instance's DrawCanvas.
                FC = new FcMainUIPhy(DC);

                SVM.TopologyType = GLN.TYPE_PHY;
                SVM.DetailTopologyType = GLN.TYPE_OUTLINE_PHY;

                // These assignments replace the no-op lambda set above, so host and line-item grid
                // edits redraw the PHY canvas.
                PhyHostDGV.drawAction = FC.DrawCanvas;
                LiDGV.DrawAction = FC.DrawCanvas;
                ComboLI.DrawAction = FC.DrawCanvas;

                // Order matters: the pictures and splitter get FC and DC before SetBtnLayout,
                // ShowMenu and SetCanvas(true) run.
                PictPhyMain.Initialize(FC, DC);
                PictPhyMenu.Initialize(FC, FP, DC);
                SVM.ActionDraw = FC.DrawCanvas;
                SplitPhy.Initialize(FC.ActionMainPictSizeChange);
                FC.SetBtnLayout();
                FT.ShowMenu();
                FC.SetCanvas(true);

                // PHY binds the zoom bar to SVM.PhyCB, and LOG binds it to SVM.LogCB, both with
                // the same ActionChangeScaleSize callback.
                DC.TrackZoomBar.Initialize(DC.TextZoom, SVM.PhyCB, ActionChangeScaleSize);
            }

            // LOGタブ
            else if(tabControl.SelectedTab == LogTab)
            {
                DC.PictMain = PictLogMain;
                DC.PictMenu = PictLogMenu;
                DC.MainPanel = SplitLog.Panel1;
                DC.Split = SplitLog;
                DC.DeviceDGV = LogDeviceDGV;
                DC.PanelMenu = PanelLogMenu;
                DC.MenuvScrollBar = MenuLogvScrollBar;
                DC.ListSheetSelect = ListSheetSelectForLog;
                DC.VscrollMain = VscrollLogMain;
                DC.HscrollMain = HscrollLogMain;
                // Only the LOG branch and the SI-LOG branch assign DC.RoutingDGV, and the PHY
                // branch leaves it unchanged.
                DC.RoutingDGV = RoutingDGV;
                FC = new FcMainUILog(DC);

                SVM.TopologyType = GLN.TYPE_LOG;
                SVM.DetailTopologyType = GLN.TYPE_OUTLINE_LOG;

                LogHostDGV.drawAction = FC.DrawCanvas;
                LogSegDGV.drawAction = FC.DrawCanvas;
                // The LOG canvas also redraws from segment-grid and routing-grid edits, besides
                // the host and line-item grids.
                RoutingDGV.ActionDraw = FC.DrawCanvas;
                LiDGV.DrawAction = FC.DrawCanvas;
                ComboLI.DrawAction = FC.DrawCanvas;

                PictLogMain.Initialize(FC, DC);
                PictLogMenu.Initialize(FC, FP, DC);
                SplitLog.Initialize(FC.ActionMainPictSizeChange);
                SVM.ActionDraw = FC.DrawCanvas;
                FC.SetBtnLayout();
                FT.ShowMenu();
                FC.SetCanvas(true);
                // LOGタブでセグメントがなくホストあるとき
                // PHYモードで作図したホストを読み込んで統合配線盤に出すか否かのフォームを出す
                if (!MDB.DB.VrfSegDL.Any(c => c.IsVisible))
                {
                    // The question is asked only when no VRF segment is visible and at least one
                    // host is visible; declining leaves the data as it is.
                    if (MDB.DB.HostDL.Any(c => c.IsVisible))
                    {
                        if (CEM.Q(CEM.AskLoadDataFromPhyToLog) == DialogResult.Yes)
                        {
                            FT.ActionExportFromPhyToLog();
                            // After the export, the other objects are shifted by Grid(1, 0), and
                            // only then is the completion message shown.
                            FC.MoveOtherObject(new Grid(1, 0));
                            CEM.Msg(CEM.CompleteLoadFromPhyToLog);
                        }
                    }
                }

                DC.TrackZoomBar.Initialize(DC.TextZoom, SVM.LogCB, ActionChangeScaleSize);
            }

            // VLANタブ
            else if(tabControl.SelectedTab == VlanTab)
            {
                // The VLAN branch leaves SVM.TopologyType and DetailTopologyType at whatever the
                // previous tab set.
                DC.StateMenu = 5;
                VF.Initialize();
                // The VLAN view supplies its own DrawCanvas, replacing the no-op delegates set at
                // the top.
                LiDGV.DrawAction = ComboLI.DrawAction = VF.DrawCanvas;
            }

            // HOSTタブ
            else if(tabControl.SelectedTab == HostTab)
            {
                // The table tabs set both topology types to TYPE_TABLE and keep the no-op draw
                // delegates, because they have no canvas.
                SVM.TopologyType = GLN.TYPE_TABLE;
                SVM.DetailTopologyType = GLN.TYPE_TABLE;
                HostDGV.Initialize();
            }

            // PORTタブ
            else if(tabControl.SelectedTab == PortTab)
            {
                SVM.TopologyType = GLN.TYPE_TABLE;
                SVM.DetailTopologyType = GLN.TYPE_TABLE;
                PortDGV.Initialize();
            }

            // IPタブ
            else if(tabControl.SelectedTab == IPTab)
            {
                SVM.TopologyType = GLN.TYPE_TABLE;
                SVM.DetailTopologyType = GLN.TYPE_TABLE;
                IPDGV.Initialize();
            }

            // SEGタブ
            else if(tabControl.SelectedTab == SegTab)
            {
                // 新規VRF作成可能フォーム専用
                FSEG.Initialize();

                SVM.TopologyType = GLN.TYPE_TABLE;
                SVM.DetailTopologyType = GLN.TYPE_TABLE;
                // The segment list is sorted before the grid is initialised, and AddText is handed
                // the same list together with toolTip1.
                MDB.DB.SegDL.NormalSort();
                SegDGV.Initialize();
                AddText.Initialize(MDB.DB.SegDL, toolTip1);
            }

            // PHY詳細のExcelシート
            else if(tabControl.SelectedTab == SIPhyTab)
            {
                // The SI tabs reuse the PHY and LOG topology types with a DETAIL subtype, so code
                // that tests only TopologyType treats them like the matching canvas tab.
                SVM.TopologyType = GLN.TYPE_PHY;
                SVM.DetailTopologyType = GLN.TYPE_DETAIL_PHY;
                // SDC.tabControl must point at the inner tab control before FSI.ActionPhyDetail
                // runs.
                SDC.tabControl = tabControlSiPhy;
                FSI.ActionPhyDetail();
                LiDGV.DrawAction = FSI.DrawCanvas;
                ComboLI.DrawAction = FSI.DrawCanvas;
                tabControlSiPhy.ActionTabSizeChange = FSI.ActionSizeChange;
                // Grid edits call FSI.DrawCanvas, while SVM.ActionDraw is given
                // FSI.DrawWholeCanvas instead.
                SVM.ActionDraw = FSI.DrawWholeCanvas;
            }
            // LOG詳細のExcelシート
            else if(tabControl.SelectedTab == SILogTab)
            {
                SVM.TopologyType = GLN.TYPE_LOG;
                SVM.DetailTopologyType = GLN.TYPE_DETAIL_LOG;
                SDC.tabControl = tabControlSiLog;
                DC.RoutingDGV = SiRouteDGV;
                FSI.ActionLogDetail();
                LiDGV.DrawAction = FSI.DrawCanvas;
                ComboLI.DrawAction = FSI.DrawCanvas;
                tabControlSiLog.ActionTabSizeChange = FSI.ActionSizeChange;
                SVM.ActionDraw = FSI.DrawWholeCanvas;
            }

            // WHOLEタブ
            else if(tabControl.SelectedTab == WholeTab)
            {
                // The WHOLE tab draws through FW rather than FC, so FC keeps whichever instance
                // the last PHY or LOG switch created, and DC.Split and the scroll bars are not
                // reassigned.
                SVM.TopologyType = GLN.TYPE_WHOLE;
                SVM.DetailTopologyType = GLN.TYPE_WHOLE;

                DC.PictMain = PictWholeMain;
                DC.PictMenu = PictWholeMenu;
                DC.MainPanel = SplitWhole.Panel1;

                PictWholeMain.Initialize(FW, DC);
                SplitWhole.Initialize(FW.ActionMainPictSizeChange);

                FT.ShowMenuWholeTmp();
                FW.SetBtnLayout();
                FW.SetCanvas(true);
            }

            TextSearch.SearchBarActionWithTab();
            // 現在のマウス カーソルの表示
            Cursor.Current = Cursors.Default;
            // Refresh runs only when IsLoading is 0, and FinTabChanging is skipped only when it is
            // exactly 1. For example, with IsLoading = 2 there is no refresh, but the flag is
            // still cleared later.
            if(DC.IsLoading == 0)
            {
                Refresh();
            }

            // InitのときにはFin.TabChangingを呼ばない
            if(DC.IsLoading != 1)
            { FinTabChanging(); }
        }

        /// <summary>
        /// async void returns to the caller at the first await, so the tab switch finishes while
        /// the delay is still running. ConfigureAwait(false) lets the flag be cleared off the UI
        /// thread. Each call starts its own 500 ms delay, so after two quick switches the flag
        /// drops 500 ms after the first one.
        /// </summary>
        private async void FinTabChanging()
        {
            if(!SVM.IsTabChanging) { return; }

            await Task.Delay(500).ConfigureAwait(false);

            SVM.IsTabChanging = false;
        }

        /// <summary>
        /// True only for the PHY and LOG tabs; the SI, WHOLE and table tabs return false.
        /// </summary>
        private bool GetIsCanvasTab()
        {
            if(tabControl.SelectedTab == PhyTab || tabControl.SelectedTab == LogTab)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only for the two SI detail tabs.
        /// </summary>
        private bool GetIsSiCanvasTab()
        {
            if(tabControl.SelectedTab == SIPhyTab || tabControl.SelectedTab == SILogTab)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every listed grid receives the same FT.AddStack delegate, so edits in any of them go
        /// through FT's stack handling.
        /// </summary>
        private void SetDgvInitialize()
        {
            // アクションを設定（シートのサイズ変更前に）
            HostDGV.SetStack = FT.AddStack;
            VlanDGV.SetStack = FT.AddStack;
            PortDGV.SetStack = FT.AddStack;
            SegDGV.SetStack = FT.AddStack;
            SiDGV.SetStack = FT.AddStack;
            LiDGV.SetStack = FT.AddStack;
            IPDGV.SetStack = FT.AddStack;
            PhyDeviceDGV.SetStack = FT.AddStack;
            LogDeviceDGV.SetStack = FT.AddStack;
            DeviceDGV.SetStack = FT.AddStack;
            DevicePortDGV.SetStack = FT.AddStack;

            HostDGV.OpenLoginTypeEdit = FR.OpenRemoteParam;
            HostDGV.OpenHostEdit = FT.ShowEditForm;
            HostDGV.OpenDeviceEdit = FD.ShowTab;
            HostDGV.ActionOpenRackTab = FRM.ShowTab;
            HostDGV.ActionCollectInformation = FM.ActionCollectInfo;
            IPDGV.OpenHostEdit = FT.ShowEditForm;

            DeviceDGV.ChangeSelection = FD.ActionChangeDevice;
            ConfDeviceDGV.ChangeSelection = FCC.ChangeSelection;

            RackDGV.drawRack = FRM.Draw;

            // Items.AddRange appends, so each call of this method adds the COM.sendStr keys to the
            // four type columns again.
            LoginDGV_Type.Items.AddRange(COM.sendStr.Keys.ToArray());
            ConfDGV_Type.Items.AddRange(COM.sendStr.Keys.ToArray());
            WriteDGV_Type.Items.AddRange(COM.sendStr.Keys.ToArray());
            type_ConsoleDGV.Items.AddRange(COM.sendStr.Keys.ToArray());
        }

        /// <summary>
        /// On PHY, a format copy is allowed when a host is dragged, multi-selected, caught or
        /// focused, or when a line is selected in one of those ways. On the other canvas tab only
        /// VRFDL entries count, and off-canvas the result is always false.
        /// </summary>
        private bool GetCanFormatCopy()
        {
            if(IsCanvasTab)
            {
                if(SVM.TopologyType == GLN.TYPE_PHY)
                {
                    // Hosts count when Dragging, while lines count when Selected instead; the
                    // other three flags apply to both.
                    if(MDB.DB.HostDL.Any(c => c.Dragging || c.MultiSelected || c.Catched || c.Focus) ||
                        MDB.DB.LineList.Any(c => c.Selected || c.MultiSelected || c.Catched || c.Focus))
                    {
                        return true;
                    }
                    return false;
                }

                if(MDB.DB.VRFDL.Any(c => c.Dragging || c.MultiSelected || c.Catched || c.Focus))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// On a canvas tab any object or line selection allows copy. Elsewhere copy is allowed when
        /// GetDGV finds a grid in the selected tab and that grid has a current cell.
        /// </summary>
        private bool GetCanCopy()
        {
            if(IsCanvasTab)
            {
                if(MDB.DB.ObjectList.Any(c => c.Dragging || c.MultiSelected || c.Catched || c.Focus) ||
                    MDB.DB.LineList.Any(c => c.Selected || c.MultiSelected || c.Catched || c.Focus))
                {
                    return true;
                }
                return false;
            }

            BsDataGridView dgv = tabControl.SelectedTab.Controls.GetDGV();
            if(dgv != null && dgv.CurrentCell != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// On a canvas tab, paste needs at least one entry in DCB.Hosts and ignores the system
        /// clipboard. Elsewhere it depends only on whether the clipboard text passes the Null()
        /// check.
        /// </summary>
        private bool GetCanPaste()
        {
            if(IsCanvasTab)
            {
                if(DCB.Hosts.Count == 0)
                {
                    return false;
                }
                return true;
            }

            if(Clipboard.GetText().Null())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A format paste needs a stored FCB.Obj together with a selected non-segment object, or a
        /// stored FCB.Line together with a selected line; segments alone never qualify.
        /// </summary>
        private bool GetCanFormatPaste()
        {
            if(!IsCanvasTab) { return false; }

            if(FCB.Obj != null)
            {
                if(MDB.DB.ObjectList.Any(c => (c.Catched || c.Focus || c.MultiSelected) && c.ObjType != GLN.Segment))
                {
                    return true;
                }
            }
            if(FCB.Line != null)
            {
                if(MDB.DB.LineList.Any(c => c.Catched || c.Focus || c.MultiSelected))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Every Edit item is disabled first and then re-enabled case by case, so nothing stays
        /// enabled from the previous drop-down.
        /// </summary>
        private void ActionEditMenuDropDown()
        {
            bool canCopy = GetCanCopy();
            bool canPaste = GetCanPaste();
            GetCanFormatPaste();
            GetCanFormatCopy();

            //編集メニューは基本的に不活性化しておく
            UndoItem.Enabled = false;
            RedoItem.Enabled = false;
            TrimItem.Enabled = false;
            CopyItem.Enabled = false;
            PasteItem.Enabled = false;

            //Undo
            //-Undoリストが1つ以上にたまっている場合
            //-作図する直前に押す場合
            if(DC.UndoStack.Count > 1 || tabControl.SelectedTab == ConfTab)
            {
                UndoItem.Enabled = true;
            }
            //Redo
            //-Redoリストが1つ以上にたまっている場合
            if(DC.RedoStack.Count > 0 || tabControl.SelectedTab == ConfTab)
            {
                RedoItem.Enabled = true;
            }
            //Copy,Trim
            if(canCopy && !IsSiCanvasTab)
            {
                TrimItem.Enabled = true;
                CopyItem.Enabled = true;
            }
            //Paste
            if(canPaste)
            {
                PasteItem.Enabled = true;
            }
        }

        /// <summary>
        /// The context menu starts with Copy, Trim, Delete and Paste enabled and every optional
        /// item hidden and disabled, and each test below only changes items from that baseline.
        /// </summary>
        private void ActionContextMenuOpen()
        {
            bool canCopy = GetCanCopy();
            GetCanFormatCopy();
            bool canPaste = GetCanPaste();
            GetCanFormatPaste();
            bool canChangeObj = FC.GetCanChangeObj();
            bool canChangeLine = FC.GetCanChangeLine();

            //基本的にメニューは有効にしておく
            CopyConItem.Enabled = true;
            TrimConItem.Enabled = true;
            DeleteConItem.Enabled = true;
            PasteConItem.Enabled = true;
            EditConItem.Enabled = false;
            SummarizingConItem.Enabled = false;
            SummarizingConItem.Visible = false;

            ChangeObjConItem.Visible = false;
            ChangeObjConItem.Enabled = false;
            EnableChannelConItem.Visible = false;
            EnableChannelConItem.Enabled = false;
            DisableChannelConItem.Visible = false;
            DisableChannelConItem.Enabled = false;
            ChangeLineConItem.Visible = false;
            ChangeLineConItem.Enabled = false;
            ChangeLineNumConItem.Visible = false;
            ChangeLineNumConItem.Enabled = false;

            //Copy,Trimが実行できなければ無効化
            if(!canCopy)
            {
                TrimConItem.Enabled = false;
                CopyConItem.Enabled = false;
                // Delete is tied to the copy check, so it is disabled whenever nothing copyable is
                // selected.
                DeleteConItem.Enabled = false;
            }
            //Paste
            if(!canPaste)
            {
                PasteConItem.Enabled = false;
            }

            //明細
            if(MDB.DB.ObjectList.Any(c => c.Focus || c.Catched))
            {
                EditConItem.Enabled = true;
                //サマライズ
                var canSummarize = MDB.DB.ObjectList.FirstOrDefault(c => c.Focus || c.Catched);
                if(!(canSummarize is ItemsSummarizedHost) && !(canSummarize is ItemsSummarizedVRF)
                    && (
                        ((canSummarize is ItemsHostDL || canSummarize is ItemsVRF) && canSummarize.CanSummarize)
                        ))
                {
                    SummarizingConItem.Enabled = true;
                }
                else
                {
                    SummarizingConItem.Enabled = false;
                }
                SummarizingConItem.Visible = true;
            }
            //オブジェクト変更
            if(canChangeObj)
            {
                ChangeObjConItem.Enabled = true;
                ChangeObjConItem.Visible = true;
                // The drop-down is rebuilt from cfg.data.DB.ObjDL on every open. Clearing first
                // keeps the entries and their Click handlers from piling up. The entry whose
                // ObjType matches the selected object is checked.
                ChangeObjConItem.DropDownItems.Clear();
                var selectedHost = MDB.DB.ObjectList.FirstOrDefault(c => c.Catched || c.Focus);
                foreach(ItemsObjectDL item in cfg.data.DB.ObjDL)
                {
                    var tsmi = new ToolStripMenuItem { Text = item.ObjType };
                    tsmi.Click += FC.ChangeObj_Click;
                    if(selectedHost != null && selectedHost.ObjType == item.ObjType)
                    {
                        tsmi.Checked = true;
                    }
                    ChangeObjConItem.DropDownItems.Add(tsmi);
                }
            }
            //回線有効化or回線無効化
            var ConnectionPortDL = MDB.DB.PortDL.FirstOrDefault(c => c.IsEnabled && (c.Catched || c.Focus || c.IsFocusChannel));
            // With two or more enabled selected ports, both channel items are shown. With exactly
            // one, a non-null Channel shows only Disable and a null Channel shows only Enable.
            // With none, both stay hidden from the reset above.
            if(MDB.DB.PortDL.Count(c => c.IsEnabled && (c.Catched || c.Focus || c.IsFocusChannel)) > 1)
            {
                //回線無効化or回線有効化→同時に出す
                EnableChannelConItem.Visible = true;
                EnableChannelConItem.Enabled = true;
                DisableChannelConItem.Visible = true;
                DisableChannelConItem.Enabled = true;
            }
            else if(ConnectionPortDL != null && ConnectionPortDL.Channel.NotNull())
            {
                // 分散or集約配線の場合は回線無効化を出す
                EnableChannelConItem.Visible = false;
                DisableChannelConItem.Visible = true;
                DisableChannelConItem.Enabled = true;
            }
            else if(ConnectionPortDL != null && ConnectionPortDL.Channel.Null())
            {
                // 直接配線の場合は回線有効化を出す
                DisableChannelConItem.Visible = false;
                EnableChannelConItem.Visible = true;
                EnableChannelConItem.Enabled = true;

            }
            //PHY図のとき
            if(SVM.TopologyType == GLN.TYPE_PHY)
            {
                // On PHY the line items are always visible, but they stay disabled unless
                // canChangeLine is true.
                ChangeLineConItem.Visible = true;
                ChangeLineNumConItem.Visible = true;
            }
            //線変更
            if(canChangeLine)
            {
                ChangeLineConItem.Enabled = true;
                ChangeLineConItem.Visible = true;
                ChangeLineNumConItem.Enabled = true;
                ChangeLineNumConItem.Visible = true;
                ChangeLineConItem.DropDownItems.Clear();
                ChangeLineNumConItem.DropDownItems.Clear();
                // Unlike the channel check above, this lookup ignores IsFocusChannel, so a port
                // selected only by its channel gets no checked mark.
                var ConnectionPortDL2 = MDB.DB.PortDL.FirstOrDefault(c => c.IsEnabled && (c.Catched || c.Focus));
                foreach(ItemsCableDL item in cfg.data.DB.CableDL)
                {
                    var tsmi = new ToolStripMenuItem { Text = item.Text };
                    tsmi.Click += FC.ChangeLine_Click;
                    if(ConnectionPortDL2 != null &&
                        ConnectionPortDL2.LineType1 == item.Category1 &&
                        ConnectionPortDL2.LineType2 == item.Category2 &&
                        ConnectionPortDL2.Speed == item.Speed)
                    {
                        tsmi.Checked = true;
                    }
                    ChangeLineConItem.DropDownItems.Add(tsmi);
                }
                // Line counts run from 1 to SVM.MaxChannels inclusive. For example, a MaxChannels
                // of 4 produces the entries 1 to 4, and the entry equal to the port's LineCount is
                // checked.
                for(int i = 1; i <= SVM.MaxChannels; i++)
                {
                    var tsmi = new ToolStripMenuItem { Text = i.ToString() };
                    tsmi.Click += FC.ChangeLineNumber_Click;
                    if(ConnectionPortDL2 != null && i == ConnectionPortDL2.LineCount)
                    {
                        tsmi.Checked = true;
                    }

                    ChangeLineNumConItem.DropDownItems.Add(tsmi);
                }
            }
            if(SVM.TopologyType == GLN.TYPE_PHY)
            {
                ChangePhyConnectConItem.Visible = false;
            }
            else
            {
                ChangePhyConnectConItem.Visible = true;
                // Off PHY, the physical-connection item is driven by the first caught or focused
                // VRF. When there is none, Summarizing is also hidden and disabled, overriding
                // what the object check above decided.
                var DL = MDB.DB.VRFDL.FirstOrDefault(c => c.Catched || c.Focus);
                if(DL != null)
                {
                    ChangePhyConnectConItem.Enabled = true;
                    ChangePhyConnectConItem.ActionDrawDownMenu(DL);
                }
                else
                {
                    ChangePhyConnectConItem.Enabled = false;
                    SummarizingConItem.Enabled = false;
                    SummarizingConItem.Visible = false;
                }
            }
        }
    }
}
