/*
 * Event handlers for the main form's menus, buttons, keyboard, combo boxes, splitter and
 * drag-and-drop, each passing the event on to helper objects such as FR, FT, FC, FSI, FRM, FCC,
 * FD, FP and FF. Most actions return an int code: zero means success, and a positive value goes to
 * CEM.Msg. Two shared flags in SVM, StopEvent and IsTabChanging, are set around work that changes
 * controls so other handlers that check them skip their work meanwhile. After topology exports and
 * sheet generation, SetFunctionAndDataClassAlongWithTab runs so the form's state follows whatever
 * tab is selected.
 */
using System;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using Microsoft.Win32;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.Device;
using System.Linq;
using ClosedXML.Excel;
using System.Threading.Tasks;
using System.ComponentModel;
using NetworkDesignAutomation.RemoteLogin;


namespace NetworkDesignAutomation.UI
{
    public partial class FmMainUI : Form
    {
        /// <summary>
        /// Runs when the background worker ends; e is never read, so the config change runs whether
        /// the work succeeded, failed or was cancelled.
        /// </summary>
        private void BWgetApp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CFM.ChangeConfigAlongWithInstalledApp();
        }

        //検索対象の変更
        private void TypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped during a tab change, while another handler holds StopEvent, or when the
            // remote parameter tab is not showing.
            if (SVM.IsTabChanging || SVM.StopEvent || tabControl.SelectedTab != RemoteParamTab) { return; }

            // StopEvent is raised around the call so index changes made inside FR.ChangeComboBox
            // do not re-enter this handler.
            SVM.StopEvent = true;

            FR.ChangeComboBox();

            SVM.StopEvent = false;
        }

        //ComboBoxにCtrl+Vをさせないために、Enterキーイベントを無理やりこじ開ける
        private void TypeCombo_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter runs the same FR.ChangeComboBox as a selection change, but without the tab and
            // StopEvent checks that handler applies.
            if(e.KeyCode == Keys.Enter)
            {
                FR.ChangeComboBox();
            }
        }

        private void ExceptFlag_CheckedChanged(object sender, EventArgs e) => FR.ChangeExceptFlag();

        //FM
        private void ManualItem_Click(object sender, EventArgs e)
        {
            // A result of zero or less shows nothing; only positive codes are passed to CEM.Msg.
            int rc = FM.ActionOpenManual();
            if(0 < rc) { CEM.Msg(rc); }
        }

        private void LoginParamItem_Click(object sender, EventArgs e) => FR.OpenRemoteParam();
        private void FromPhyToLogItem_Click(object sender, EventArgs e)
        {
            FT.ActionExportFromPhyToLog();
            FC.MoveOtherObject(new Grid(1,0));
        }

        //情報収集
        private void CollectInfoItem_Click(object sender, EventArgs e)
        {
            // The handler only constructs and disposes the FmHostSelect, handing it
            // FM.ActionCollectInfo as a delegate together with TYPE_REMOTE.
            using (new FmHostSelect(FM.ActionCollectInfo, FmHostSelect.TYPE_REMOTE)) { }
        }

        //トポロジをエクスポート
        private void PhyOutPictureItem_Click(object sender, EventArgs e)
        {
            // The tab is switched before the dialog, which receives DC, is shown, and the form
            // state is re-synced with the selected tab after the dialog closes.
            tabControl.SelectedTab = PhyTab;
            using (FmExportTopology f = new FmExportTopology(DC))
            {
                f.ShowDialog();
            }
            SetFunctionAndDataClassAlongWithTab();
        }

        /// <summary>
        /// Same sequence as the physical export, but with the logical tab selected first.
        /// </summary>
        private void LogOutPictureItem_Click(object sender, EventArgs e)
        {
            tabControl.SelectedTab = LogTab;
            using (FmExportTopology f = new FmExportTopology(DC))
            {
                f.ShowDialog();
            }
            SetFunctionAndDataClassAlongWithTab();
        }

        //空データをエクセルへ
        private void ExportNullDataItem_Click(object sender, EventArgs e)
        {
            int rc = FT.MakeExcelForImport();
            if (0 < rc)
            {
                CEM.Msg(rc);
            }
        }

        //空データエクセルのデータを取り込み
        private void DataImportItem_Click(object sender, EventArgs e)
        {
            // The argument is true here and false in the difference import below; apart from that
            // the two handlers behave the same.
            int rc = FT.DataImport(true);

            // The canvas is reset whether or not the import returned an error. Off a canvas tab
            // SVM has no board to draw on; the tab switch to a canvas sets it up and draws it.
            if (IsCanvasTab) FC.SetCanvas(true);

            if (0 < rc)
            {
                CEM.Msg(rc);
            }
        }

        //差分データの取り込み
        private void ImportDiffDataItem_Click(object sender, EventArgs e)
        {
            int rc = FT.DataImport(false);

            if (IsCanvasTab) FC.SetCanvas(true);

            if (0 < rc)
            {
                CEM.Msg(rc);
            }
        }

        private void WizardBtn_Click(object sender, EventArgs e)
        {
            FR.ActionWizard();
        }

        //-------------------------------------
        //表示切替

        //menu
        private void BtnMenu_Click(object sender, EventArgs e)
        {
            // Each view button shows its view and then calls SetCanvas(false); the grid-view
            // buttons below also call Refresh to repaint the form at once.
            FT.ShowMenu();
            FC.SetCanvas(false);
        }

        //機器
        private void BtnDevice_Click(object sender, EventArgs e)
        {
            FT.ShowDeviceDGV(); FC.SetCanvas(false); Refresh();
        }

        //グループ
        private void BtnRouting_Click(object sender, EventArgs e)
        {
            FT.ShowRoutingDGV(); FC.SetCanvas(false); Refresh();
        }
        //ホスト
        private void BtnHost_Click(object sender, EventArgs e)
        {
            FT.ShowHostDGV(); FC.SetCanvas(false); Refresh();
        }
        //segment
        private void BtnLogSeg_Click(object sender, EventArgs e)
        {
            FT.ShowLogSegDGV(); FC.SetCanvas(false); Refresh();
        }
        //上下反転
        private void UpSideDownItem_Click(object sender, EventArgs e) { FT.ActionUpSideDown(); FC.DrawCanvas(true, 1); }
        //topology 全体 戻る
        private void ToolWhole_Click(object sender, EventArgs e) => FSI.ActionLeaveDetailTabPage();
        /// <summary>
        /// "P" and "L" match the mapping in ToolTopology_Click, where SIPhyTab uses "P" and
        /// SILogTab uses "L".
        /// </summary>
        private void PhyWithSheetItem_Click(object sender, EventArgs e) { int rc = Ftopo.MakeTopology("P"); if (0 < rc) CEM.Msg(rc); SetFunctionAndDataClassAlongWithTab(); }
        private void LogWithSheetItem_Click(object sender, EventArgs e) { int rc = Ftopo.MakeTopology("L"); if (0 < rc) CEM.Msg(rc); SetFunctionAndDataClassAlongWithTab(); }
        private void SummarizingConItem_Click(object sender, EventArgs e) => DC.FcSummarize.SummarizingObject(null);
        private void BtnWholePhy_Click(object sender, EventArgs e) { FSI.ShowWholePhyTopology(); }
        private void BtnWholeLog_Click(object sender, EventArgs e) { FSI.ShowWholeLogTopology(); }
        private void BtnSIHost_Click(object sender, EventArgs e) => FSI.DisplaySiHostDGV();
        private void BtnSiLogSeg_Click(object sender, EventArgs e) => FSI.DisplaySiSegDGV();

        //menu item 
        private void ContextMenuForMenuBar_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // menuType is refreshed on every opening, before the delete item's state is decided.
            DC.menuType = FP.GetMenuType();

            // Delete is enabled only when a focused object or line exists that is not the
            // ItMenuObjectNew or ItMenuLineNew type; objects are checked first, and a match in
            // either list is enough.
            if (DC.MenuObjects.Any(c => c.Focus && !(c is ItMenuObjectNew)))
            {
                MenuDelComItem.Enabled = true;
            }
            else if(DC.MenuLines.Any(c => c.Focus && !(c is ItMenuLineNew)))
            {
                MenuDelComItem.Enabled = true;
            }
            else
            {
                MenuDelComItem.Enabled = false;
            }
        }

        //操作メニュー開く
        private void DataMenu_DropDownOpening(object sender, EventArgs e) => ActionDataMenuOpening();
        private void MenuDelComItem_Click(object sender, EventArgs e) { FP.DeleteMenuItem(); FC.SetMenu(); }

        //トポロジ出力
        private void ToolTopology_Click(object sender, EventArgs e)
        {
            // rc stays 0 on the canvas dialog path, so no message is shown there; a tab not listed
            // below returns early and skips the final re-sync.
            int rc = 0;
            if (IsCanvasTab)
            {
                using (FmExportTopology f = new FmExportTopology(DC))
                {
                    f.ShowDialog();
                }
            }
            else if (tabControl.SelectedTab == SIPhyTab) { rc = Ftopo.MakeTopology("P"); }
            else if (tabControl.SelectedTab == SILogTab) { rc = Ftopo.MakeTopology("L"); }
            else if (tabControl.SelectedTab == RackTab) { rc = FRM.Export(); }
            else { return; }

            if (0 < rc) { CEM.Msg(rc); }
            SetFunctionAndDataClassAlongWithTab();
        }

        //Canvasがフォーカスされたときにマウスから離す。
        private void DGV_MouseUp(object sender, MouseEventArgs e)
        {
            // Only left-button releases are passed on, and only while a canvas tab is showing.
            if (e.Button != MouseButtons.Left) return;
            if (IsCanvasTab){ FC.ActionDgvMouseUp(e); }
        }

        private void FromSiPhyToSiLogItem_Click(object sender, EventArgs e)
        {
            // Both loading items act only on SILogTab; from any other tab the click does nothing.
            if (tabControl.SelectedTab != SILogTab) return;
            FSI.DataLoadFromPhyToLog();
        }
        private void CurrentSheetLoadItem_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab != SILogTab) return;
            int rc = FSI.DataLoadFromPhyToCurrentLog();
            if (0 < rc) { CEM.Msg(rc); }
        }

        //矢印キーでセルの移動にならないように
        private void FmMainUI_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if(e.KeyData == Keys.Up || e.KeyData == Keys.Down || e.KeyData == Keys.Left || e.KeyData == Keys.Right)
            {
                // Setting IsInputKey makes the arrow keys reach the key events as input instead of
                // being used for navigation; KeyData must match exactly, so Shift or Ctrl with an
                // arrow is not affected.
                e.IsInputKey = true;
            }
        }

        // 操作
        //menu 全体が開くとき
        private void SiContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ActionSiContextMenuOpen();
        }

        //device
        private void ComboLoginType_Leave(object sender, EventArgs e) => FD.LeaveComboBox();
        /// <summary>
        /// On canvas tabs StopEvent is held for 500 ms after the menu closes, so handlers checking
        /// it ignore events in that window, including those caused by the click that closed the
        /// menu; the async void handler returns to the message loop during the delay.
        /// </summary>
        private async void ContextMenu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (IsCanvasTab || IsSiCanvasTab)
            {
                SVM.StopEvent = true;
                await Task.Delay(500);
                SVM.StopEvent = false;
            }
        }

        private void ComboLoginType_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the login-type box does the same as leaving it.
            if (e.KeyData == Keys.Enter) { FD.LeaveComboBox(); }
        }

        //タブ変更中、分割線を動かさない
        private void Split_SizeChanged(object sender, EventArgs e)
        {
            SplitContainer split = (SplitContainer)sender;
            // Size changes can arrive before DC exists, for example during form construction, so
            // nothing is adjusted until it is set.
            if (DC == null) { return; }
            // With StateMenu at 0 the right pane keeps a fixed scaled width; for example, with
            // DpiScale 1.5 and width 1000, 165 × 1.5 = 247.5 truncates to 247, giving
            // SplitterDistance 753.
            if (DC.StateMenu == 0 && split.Width > 165f * SVM.DpiScale)
            {
                split.SplitterDistance = split.Width - (int)(165f * SVM.DpiScale);
            }
        }

        //DnD
        private void FmMainUI_DragEnter(object sender, DragEventArgs e)
        {
            // Copy is offered if any dropped path ends with ".ndb"; EndsWith is case-sensitive
            // here, so ".NDB" is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string name = ((string[])e.Data.GetData(DataFormats.FileDrop, false)).
                    Where(c => c.EndsWith(".ndb")).FirstOrDefault();
                if(name != null) { e.Effect = DragDropEffects.Copy; return; }
            }
            e.Effect = DragDropEffects.None;
        }
        private void FmMainUI_DragDrop(object sender, DragEventArgs e)
        {
            // 拡張子がNDBのファイルのみを取得
            string name = ((string[])e.Data.GetData(DataFormats.FileDrop, false)).
                Where(c => c.EndsWith(".ndb")).FirstOrDefault();
            // Only the first ".ndb" path is opened; any other dropped files are ignored.
            if (name == null) { return; }

            // 初期化
            SVM.IsTabChanging = true;
            // Both flags are raised before the file opens so handlers that check them skip their
            // work while the form is reloaded; StopEvent is cleared at the end and FinTabChanging
            // is called last.
            SVM.StopEvent = true;

            // Backup
            int rc = FF.ActionOpenFileWithFileName(name);
            // An error is shown before the redraw, and the form is redrawn and the flags released
            // even when opening failed.
            if (0 < rc)
            {
                CEM.Msg(rc);
            }

            // 再描画
            ActionFormReflesh();

            // 初期化
            SVM.StopEvent = false;
            FinTabChanging();
        }

        private void MakeTemplateItem_Click(object sender, EventArgs e) => FCC.ShowConfigTab();
        private void RackItem_Click(object sender, EventArgs e) => FRM.ShowTab();
        private void BtnRackList_Click(object sender, EventArgs e) => FRM.ShowRackDGV();
        private void BtnRackHost_Click(object sender, EventArgs e) => FRM.ShowRackHostDGV();
        private void MakeConfigItem_Click(object sender, EventArgs e) 
        {
            FCC.DataSave();
            // The configuration data is saved first, then FmHostSelect is built with
            // FCC.ActionExportConfig and TYPE_CONFIG.
            using ( FmHostSelect f = new FmHostSelect(FCC.ActionExportConfig, FmHostSelect.TYPE_CONFIG)) { }
        }
        private void BtnRackExport_Click(object sender, EventArgs e)
        {
            int rc = FRM.Export();
            if (0 < rc) { CEM.Msg(rc); }
        }

        //デバイスEnter
        private void BtnUpdate_Click(object sender, EventArgs e)
        {
            int rc = FD.ActionUpdateAllHost();
            if (0 < rc) { CEM.Msg(rc); }
        }
        private void BtnLoadExample1_Click(object sender, EventArgs e) => FCC.LoadExample();
        private void TextUnitSize_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling keeps focus in the text box; Validated, and so SaveUnitSize, runs only
            // after ValidUnitSize has passed.
            if (!FD.ValidUnitSize())
            {
                CEM.Msg(CEM.ErrFormatUnitSize);
                e.Cancel = true;
            }
        }
        private void TextUnitSize_Validated(object sender, EventArgs e) => FD.SaveUnitSize();

        //設定
        private void RadioLangage_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being cleared and the one being set; only
            // the newly checked one proceeds, so each switch is handled once.
            if (!((RadioButton)sender).Checked) { return; }
            if (RadioJapan.Checked) { FP.ChangeLanguage("ja"); }
            else { FP.ChangeLanguage("en"); }
        }

        private void FileTypeRbtn_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked) { return; }
            // PowerPoint is the fallback when neither the Excel nor the Visio button is checked.
            if (ExcelRbtn.Checked) { cfg.data.TopologyType = cfg._EXCEL; }
            else if (VisioRbtn.Checked){ cfg.data.TopologyType = cfg._VISIO; }
            else { cfg.data.TopologyType = cfg._PPT; }
        }

        //connect test
        private void BtnConnectTest_Click(object sender, EventArgs e)
        {
            // Parameters are saved before the test dialog reads RDC.DB and the current TypeCombo
            // text.
            FR.DataSave();
            using (FmConnectTest f = new FmConnectTest(RDC.DB, RDC.TypeCombo.Text))
            {
                f.ShowDialog();
            }
        }

        //FmServiceMerge
        private void FileMergeItem_Click(object sender, EventArgs e)
        {
            using (FmFileMerge f = new FmFileMerge())
            {
                f.ShowDialog();
            }
        }

        //経路表示
        private void BtnSiRoute_Click(object sender, EventArgs e)
        {
            // Refresh repaints the form at once after the route grid is shown.
            FSI.DisplaySiRouteDGV();
            Refresh();
        }

        //デザイナが生成したコード

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts and is disposed only on an explicit Dispose,
            // not from finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
