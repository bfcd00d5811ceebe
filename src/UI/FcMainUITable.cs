/*
 * Connects the main form's controls to the shared model `MDB.DB`. It keeps undo and redo lists of
 * whole-model snapshots, sends clipboard and select-all commands to whichever grid or text box has
 * focus, and moves data between Excel workbooks and the tab grids through ClosedXML. It also
 * switches the grid shown in the side panel, and builds VRFs, segments and IP entries from the
 * physical links. All state goes through `DC` and the static `MDB.DB`, `SVM` and `CEM` helpers.
 * Snapshots are queued by `AddStack` through a single `BackgroundWorker` and stored on the UI
 * thread, which is why undo and redo first wait for that worker to go idle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Topology;

namespace NetworkDesignAutomation.UI {
    public class FcMainUITable {
        /// <summary>
        /// The form's data context; every method reads or writes controls, tabs and the undo/redo
        /// lists through it.
        /// </summary>
        DtMainUI DC;
        /// <summary>
        /// Re-evaluated on each access, so it is null whenever the focused control is not a
        /// `BsDataGridView`, and each use inside a method queries the focus again.
        /// </summary>
        private BsDataGridView focusDgv {
            get { return GetDGV(); }
        }

        private TextBox focusText {
            get { return GetTextBox(); }
        }

        private Control activeControl {
            get { return COM.GetRealActiveControl(DC.form); }
        }

        /// <summary>
        /// Only the grids on the currently selected tab, so undo and redo rebind those and leave
        /// grids on other tabs as they are.
        /// </summary>
        private List<BsDataGridView> dgvs {
            get { return GetDGVs(); }
        }

        /// <summary>
        /// A single worker carries all snapshot requests; since `AddStack` returns while it is
        /// busy, at most one snapshot is pending at a time.
        /// </summary>
        private BackgroundWorker backupBW = new BackgroundWorker();

        public FcMainUITable(DtMainUI DC) {
            this.DC = DC;
            backupBW.DoWork += BackupBW_DoWork;
            backupBW.RunWorkerCompleted += BackupBW_RunWorkerCompleted;
        }

        /// <summary>
        /// Waits up to ten rounds of 500 ms (about five seconds) for a pending snapshot, pumping
        /// messages so `RunWorkerCompleted`, which runs on this UI thread, can finish before the
        /// lists are read.
        /// </summary>
        public void ActionUnDo() {
            for (var i = 0; i < 10; i++) {
                if (backupBW.IsBusy) {
                    Thread.Sleep(500);
                    Application.DoEvents();
                } else {
                    break;
                }
            }
            // The newest undo entry stands for the current state, so undo needs at least two: with
            // [A, B, C], C moves to redo and the model becomes a clone of B, and the bottom entry
            // is never popped.
            if (DC.UndoStack.Count > 1) {
                DC.RedoStack.Add(DC.UndoStack.Last());
                DC.UndoStack.Remove(DC.UndoStack.Last());
                MDB.DB = COM.MakeClone(DC.UndoStack.Last());

                if (dgvs.Null()) {
                    return;
                }
                foreach (var dgv in dgvs) {
                    // The model object has just been replaced, so each grid is reinitialized to
                    // bind to the new `MDB.DB` rather than the objects it held before.
                    dgv.Initialize();
                    dgv.Refresh();
                }
            }
        }

        /// <summary>
        /// Uses the same wait as undo, then makes the newest redo entry current and pushes that
        /// same entry back onto the undo list, so a later undo restores it again.
        /// </summary>
        public void ActionReDo() {
            for (var i = 0; i < 10; i++) {
                if (backupBW.IsBusy) {
                    Thread.Sleep(500);
                    Application.DoEvents();
                } else {
                    break;
                }
            }
            if (DC.RedoStack.Count > 0) {
                MDB.DB = COM.MakeClone(DC.RedoStack.Last());
                DC.UndoStack.Add(DC.RedoStack.Last());
                DC.RedoStack.Remove(DC.RedoStack.Last());
                foreach (var dgv in dgvs) {
                    dgv.Initialize();
                    dgv.Refresh();
                }
            }
        }

        /// <summary>
        /// Handed to grids as their `SetStack` callback; the focused grid is passed to the worker
        /// so the completion handler can ask it whether anything changed, and a call while a
        /// snapshot is pending takes none of its own.
        /// </summary>
        public void AddStack() {
            if (focusDgv == null) {
                return;
            }
            if (backupBW.IsBusy) {
                return;
            }
            backupBW.RunWorkerAsync(focusDgv);
        }

        /// <summary>
        /// A focused grid takes priority; only when focus is not on a grid does a focused text box
        /// get the plain `Cut`.
        /// </summary>
        public void ActionTrim() {
            if (focusDgv != null) {
                focusDgv.ActionTrim();
                return;
            }
            if (focusText != null) {
                focusText.Cut();
            }
        }

        public void ActionCopy() {
            if (focusDgv != null) {
                focusDgv.ActionCopy();
                return;
            }
            if (focusText != null) {
                focusText.Copy();
            }
        }

        public void ActionPaste() {
            if (focusDgv != null) {
                focusDgv.ActionPaste();
                return;
            }
            if (focusText != null) {
                focusText.Paste();
            }
        }

        /// <summary>
        /// A single-select grid falls through to the text box check, which finds nothing because
        /// the grid itself has focus, so the command then has no effect.
        /// </summary>
        public void ActionAllSelect() {
            if (focusDgv != null && focusDgv.MultiSelect) {
                focusDgv.SelectAll();
                return;
            }
            if (focusText != null) {
                focusText.SelectAll();
            }
        }

        /// <summary>
        /// Reads the segment ID from the row's `ILid` cell, with -1 when it does not parse so no
        /// segment matches, then opens the segment's address tab or selects it if a tab with that
        /// name already exists.
        /// </summary>
        public void ActionDoubleClickSegDGV(DataGridViewCellMouseEventArgs e) {
            if (e == null) {
                throw new ArgumentNullException();
            }

            if (e.RowIndex < 0) {
                return;
            }
            var id = DC.SegDGV[DC.SegDGV.ILid, e.RowIndex].ValStr().ParseEx(-1);
            var seg = MDB.DB.SegDL.FirstOrDefault(c => c.ID == id);
            if (seg == null) {
                return;
            }

            if (seg.SegCS == null) {
                return;
            }
            if (!DC.tabControl.TabPages.ContainsKey(seg.SegTabName)) {
                var newTab = new CcTabPage() { Name = seg.SegTabName, Text = seg.SegText };
                var newDGV = new SpIpaddrDGV();
                // The tab receives the grid's export and initialize methods as delegates, so
                // tab-level actions reach this grid.
                newTab.Initialize(newDGV.Export, newDGV.Initialize);
                // Edits in the new address grid then record undo snapshots the same way as the
                // fixed grids.
                newDGV.SetStack = AddStack;
                newDGV.NewMake(seg);
                newTab.Controls.Add(newDGV);
                newDGV.Dock = DockStyle.Fill;
                DC.tabControl.TabPages.Add(newTab);

                // Registers the tab as one the user may close; the fixed tabs are not added here.
                if (!DC.tabControl.CanDeleteTab.Contains(newTab.Name)) {
                    DC.tabControl.CanDeleteTab.Add(newTab.Name);
                }
            }
            DC.tabControl.SelectedTab = DC.tabControl.TabPages[seg.SegTabName];
        }

        public void DefineUserColumns() {
            if (focusDgv == null) {
                return;
            }
            using (var f = new FormColumnDefine(focusDgv)) {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Writes a template workbook with one sheet per tab in `DC.ExportTabs`. It returns 0 when
        /// no file is chosen, `CEM.FailWriteData` when saving fails and `CEM.NormalEnd` otherwise.
        /// </summary>
        public int MakeExcelForImport() {
            var file = CCF.GetSaveFile(GLN.EXCEL_FOR_INPORT, GLN.DeskF, GLN.EXCEL_FILTER);
            if (file.Null()) {
                return 0;
            }
            var book = new XLWorkbook();
            Cursor.Current = Cursors.WaitCursor;
            // `SVM.StopEvent` stays true while grids are reinitialized and is cleared in the
            // finally block, so it is reset on a failed save too.
            SVM.StopEvent = true;
            // The rack tab is added temporarily so its grid can be exported; the returned flag
            // makes sure only a tab added here is removed afterwards.
            var isRackAdd = AddRackTab();
            foreach (TabPage c in DC.tabControl.TabPages) {
                if (DC.ExportTabs.Contains(c)) {
                    var dgvBase = GetDGV(c);
                    if (dgvBase != null) {
                        dgvBase.Initialize();
                        dgvBase.Export(book, c.Text, false);
                    }
                }
            }
            try {
                book.SaveAs(file);
            } catch (Exception) {
                return CEM.FailWriteData;
            } finally {
                if (isRackAdd) {
                    DC.tabControl.TabPages.Remove(DC.RackTab);
                }

                SVM.StopEvent = false;
                book.Dispose();
            }
            return CEM.NormalEnd;
        }

        /// <summary>
        /// Like `MakeExcelForImport`, but exports with `true`. When `isUniquePort` is set, the port
        /// grid uses `UniqueExport`, and with `CanExportIP` one extra sheet per segment is added,
        /// named by its network address.
        /// </summary>
        public int DataExport(bool CanExportIP, bool isUniquePort, string fileName) {
            if (fileName.Null()) {
                return 0;
            }
            var book = new XLWorkbook();

            Cursor.Current = Cursors.WaitCursor;
            SVM.StopEvent = true;
            var isRackAdd = AddRackTab();
            foreach (TabPage c in DC.tabControl.TabPages) {
                if (DC.ExportTabs.Contains(c)) {
                    var dgvBase = GetDGV(c);
                    if (dgvBase != null) {
                        dgvBase.Initialize();

                        if (isUniquePort && dgvBase is SpPortDLDGV) {
                            ((SpPortDLDGV)dgvBase).UniqueExport(book, c.Text, true);
                        } else {
                            dgvBase.Export(book, c.Text, true);
                        }
                    }
                }
            }
            if (CanExportIP) {
                var sheetCnt = 0;
                foreach (var c in MDB.DB.SegDL) {
                    var dgv = new SpIpaddrDGV();
                    dgv.NewMake(c);
                    dgv.Export(book, c.NetAddress, true);
                    sheetCnt++;
                    // Segment sheets are split every 100. For 250 segments, the first file holds
                    // the tab sheets plus 100 segment sheets, a second file 100, and the last 50.
                    // After each split the user is asked about the next unique file name, and
                    // answering No keeps what was saved and returns 0.
                    if (sheetCnt == 100) {
                        try {
                            book.SaveAs(fileName);
                            // The next workbook is saved under a fresh name from `GetUniqueFile`,
                            // so earlier parts are not overwritten.
                            fileName = COM.GetUniqueFile(fileName);
                            if (CEM.Q(CEM.AskExceedSheetCnt, Path.GetFileName(fileName)) == DialogResult.No) {
                                if (isRackAdd) {
                                    DC.tabControl.TabPages.Remove(DC.RackTab);
                                }
                                SVM.StopEvent = false;
                                return 0;
                            }
                        } catch (Exception) {
                            if (isRackAdd) {
                                DC.tabControl.TabPages.Remove(DC.RackTab);
                            }
                            SVM.StopEvent = false;
                            return CEM.FailWriteData;
                        } finally {
                            // The finally block disposes the workbook on every path out of the
                            // split, which is why a new one is created right after.
                            dgv.Dispose();
                            book.Dispose();
                        }
                        book = new XLWorkbook();
                        sheetCnt = 0;
                    }
                    dgv.Dispose();
                }
            }
            // The final save also removes a temporarily added rack tab and clears `StopEvent` in
            // its finally block, whatever the outcome.
            try {
                book.SaveAs(fileName);
            } catch (Exception) {
                return CEM.FailWriteData;
            } finally {
                if (isRackAdd) {
                    DC.tabControl.TabPages.Remove(DC.RackTab);
                }
                SVM.StopEvent = false;
                book.Dispose();
            }
            return CEM.NormalEnd;
        }

        /// <summary>
        /// Applies only to a focused grid; a focused text box gets nothing.
        /// </summary>
        public void ActionCntrolD() {
            if (focusDgv != null) {
                focusDgv.ActionUpCopyPaste();
            }
        }

        /// <summary>
        /// The segment step finds each end's VRF by host ID, so the default VRFs are placed and
        /// shown first.
        /// </summary>
        public void ActionExportFromPhyToLog() {
            AddVrfAlongWithPhy();
            AddSegmentAndIPAlongWithPhy();
        }

        /// <summary>
        /// Pushes the splitter to the full width without swapping panel contents; `IsStopEvent`
        /// brackets the splitter changes in the same way as the other views.
        /// </summary>
        public void ShowMenuWholeTmp() {
            DC.StateMenu = 0;
            DC.Split.IsStopEvent = true;
            DC.Split.SplitterDistance = DC.Split.Width;
            DC.Split.IsSplitterFixed = true;
            DC.Split.IsStopEvent = false;
        }

        /// <summary>
        /// State 0 shows the picture menu in a fixed strip of 165 px scaled by DPI: at `DpiScale`
        /// 1.5 the strip is 247 px (247.5 truncated), so a width of 1200 gives a distance of 953.
        /// </summary>
        public void ShowMenu() {
            DC.StateMenu = 0;
            DC.PanelMenu.Controls.Add(DC.PictMenu);
            DC.PanelMenu.Controls.Remove(DC.DeviceDGV);
            DC.PanelMenu.Controls.Remove(DC.LogSegDGV);
            DC.PanelMenu.Controls.Remove(DC.MenuHostDGV);
            DC.PanelMenu.Controls.Remove(DC.RoutingDGV);
            DC.PictMenu.Visible = true;
            DC.PictMenu.Dock = DockStyle.Fill;

            DC.Split.IsStopEvent = true;
            DC.Split.SplitterDistance = DC.Split.Width - (int)(165 * SVM.DpiScale);
            DC.Split.IsSplitterFixed = true;
            DC.Split.IsStopEvent = false;
        }

        /// <summary>
        /// State 1 shows the device list. Each view adds its own grid and removes the other three,
        /// and the side panel gets a quarter of the width: a width of 1000 puts the splitter at
        /// 750, and the user may move it.
        /// </summary>
        public void ShowDeviceDGV() {
            DC.StateMenu = 1;
            DC.PanelMenu.Controls.Add(DC.DeviceDGV);
            DC.PanelMenu.Controls.Remove(DC.LogSegDGV);
            DC.PanelMenu.Controls.Remove(DC.MenuHostDGV);
            DC.PanelMenu.Controls.Remove(DC.RoutingDGV);
            DC.PictMenu.Visible = false;
            DC.MenuvScrollBar.Visible = false;

            DC.DeviceDGV.Initialize(MDB.DB.DeviceDL, true, false, false);
            DC.DeviceDGV.Visible = true;
            DC.DeviceDGV.Dock = DockStyle.Fill;

            DC.Split.IsStopEvent = true;
            DC.Split.SplitterDistance = DC.Split.Width - (DC.Split.Width / 4);
            DC.Split.IsSplitterFixed = false;
            DC.Split.IsStopEvent = false;
        }

        /// <summary>
        /// State 4 shows the routing grid with the same quarter-width, movable splitter.
        /// </summary>
        public void ShowRoutingDGV() {
            DC.StateMenu = 4;
            DC.PanelMenu.Controls.Add(DC.RoutingDGV);
            DC.PanelMenu.Controls.Remove(DC.DeviceDGV);
            DC.PanelMenu.Controls.Remove(DC.LogSegDGV);
            DC.PanelMenu.Controls.Remove(DC.MenuHostDGV);
            DC.PictMenu.Visible = false;
            DC.MenuvScrollBar.Visible = false;

            DC.RoutingDGV.Initialize();

            DC.RoutingDGV.Visible = true;
            DC.RoutingDGV.Dock = DockStyle.Fill;

            DC.Split.IsStopEvent = true;
            DC.Split.SplitterDistance = DC.Split.Width - (DC.Split.Width / 4);
            DC.Split.IsSplitterFixed = false;
            DC.Split.IsStopEvent = false;
        }

        /// <summary>
        /// State 2 shows the host grid; it is docked before `Initialize` is called, the reverse of
        /// the device view.
        /// </summary>
        public void ShowHostDGV() {
            DC.StateMenu = 2;
            DC.PanelMenu.Controls.Remove(DC.DeviceDGV);
            DC.PanelMenu.Controls.Remove(DC.LogSegDGV);
            DC.PanelMenu.Controls.Add(DC.MenuHostDGV);
            DC.PanelMenu.Controls.Remove(DC.RoutingDGV);
            DC.PictMenu.Visible = false;
            DC.MenuvScrollBar.Visible = false;

            DC.MenuHostDGV.Dock = DockStyle.Fill;
            DC.MenuHostDGV.Visible = true;
            DC.MenuHostDGV.Initialize();

            DC.Split.IsStopEvent = true;
            DC.Split.SplitterDistance = DC.Split.Width - (DC.Split.Width / 4);
            DC.Split.IsSplitterFixed = false;
            DC.Split.IsStopEvent = false;
        }

        /// <summary>
        /// State 3 shows the segment grid; here the splitter is moved without setting `IsStopEvent`
        /// around it.
        /// </summary>
        public void ShowLogSegDGV() {
            DC.StateMenu = 3;
            DC.PanelMenu.Controls.Remove(DC.DeviceDGV);
            DC.PanelMenu.Controls.Add(DC.LogSegDGV);
            DC.PanelMenu.Controls.Remove(DC.MenuHostDGV);
            DC.PanelMenu.Controls.Remove(DC.RoutingDGV);
            DC.PictMenu.Visible = false;
            DC.MenuvScrollBar.Visible = false;

            DC.LogSegDGV.Initialize();
            DC.LogSegDGV.Dock = DockStyle.Fill;
            DC.LogSegDGV.Visible = true;

            DC.Split.SplitterDistance = DC.Split.Width - (DC.Split.Width / 4);
            DC.Split.IsSplitterFixed = false;
        }

        /// <summary>
        /// With `canClear` the model is emptied and each tab's grid imports the sheet named by the
        /// tab text; otherwise `ImportDiff` merges into existing data. Every tab is visited, not
        /// only those in `ExportTabs`. Then duplicates are pruned, ports are resolved, link
        /// directions are marked and positions are recomputed.
        /// </summary>
        public int DataImport(bool canClear) {
            var file = COM.GetOpenFile("", GLN.DeskF, GLN.EXCEL_FILTER);
            if (file.Null()) {
                return 0;
            }
            XLWorkbook book = null;

            Cursor.Current = Cursors.WaitCursor;
            try {
                // A file that cannot be opened returns `CannotOpenFile` before any flag is set or
                // data is cleared, so nothing needs resetting on that path.
                book = new XLWorkbook(file);
            } catch (Exception) {
                return CEM.CannotOpenFile;
            }
            SVM.StopEvent = true;
            SVM.IsInternalDoing = true;
            if (canClear) {
                MDB.DB.Clear();
            }
            var isRackAdd = AddRackTab();

            foreach (TabPage c in DC.tabControl.TabPages) {
                var dgvBase = GetDGV(c);
                if (dgvBase != null) {
                    if (canClear) {
                        dgvBase.Import(book, c.Text);
                    } else {
                        dgvBase.ImportDiff(book, c.Text);
                    }
                }
            }
            book.Dispose();
            SVM.IsInternalDoing = false;

            // For each VLAN number used by more than one non-vacant entry, the first in list order
            // is kept: with numbers 10, 20, 10 the second 10 is removed. `GroupBy` reads the whole
            // source on its first step, so removing inside the loop does not disturb the
            // enumeration.
            foreach (var group in MDB.DB.VlanDL.Where(c => !c.IsVacant)
                    .GroupBy(c => c.VlanNo)
                    .Where(c => c.Count() > 1)) {
                foreach (var vlan in group.Skip(1)) {
                    MDB.DB.VlanDL.Remove(vlan);
                }
            }

            // The bound is fixed before the loop, so entries appended during it are not visited.
            // Every row is resolved (pairing held off while internal) before any is paired, so a
            // row's reverse row from the sheet is found instead of added a second time.
            var cnt = MDB.DB.PortDL.Count;
            SVM.IsInternalDoing = true;
            for (var i = 0; i < cnt; i++) {
                MDB.DB.PortDL[i].GetPortCS();
            }
            SVM.IsInternalDoing = false;
            for (var i = 0; i < cnt; i++) {
                MDB.DB.PortDL[i].GetPortCS();
            }

            // IP entries re-derive their class after the import has filled them.
            MDB.DB.IPDL.ForEach(c => c.SetClass());
            // Marks each link pair once: for A→B listed before B→A, A→B gets 1 and B→A, whose
            // `DstHostPort` equals A→B's `SrcHostPort`, gets 2. Because `Where` is lazy and checks
            // for 0 on each step, B→A is then skipped. `AddSegmentAndIPAlongWithPhy` uses state 1
            // so a pair yields one segment.
            MDB.DB.PortDL.ForEach(c => c.LineState = 0);
            foreach (var line in MDB.DB.PortDL.Where(c => c.LineState == 0)) {
                line.LineState = 1;
                // `ToList` forces the `Select`, whose only purpose is the assignment inside it.
                MDB.DB.PortDL.Where(c => c.DstHostPort == line.SrcHostPort).Select(c => c.LineState = 2).ToList();
            }

            DefinePlace();

            if (isRackAdd) {
                DC.tabControl.TabPages.Remove(DC.RackTab);
            }
            Cursor.Current = Cursors.Default;
            SVM.StopEvent = false;
            return CEM.NormalEnd;
        }

        /// <summary>
        /// Mirrors Y against the largest visible Y, y' = max − y + 1: with max 5, rows 1 and 5
        /// swap. Every item is moved, so a hidden item with Y 7 ends at −1.
        /// </summary>
        public void ActionUpSideDown() {
            if (MDB.DB.HostDL.Any(c => c.IsVisible)) {
                var max = MDB.DB.HostDL.Where(c => c.IsVisible).Max(c => c.Y);
                MDB.DB.HostDL.ForEach(c => { c.Y = (max - c.Y) + 1; });
            }
            if (MDB.DB.VrfSegDL.Any(c => c.IsVisible)) {
                var max = MDB.DB.VrfSegDL.Where(c => c.IsVisible).Max(c => c.Y);
                MDB.DB.VrfSegDL.ForEach(c => { c.Y = (max - c.Y) + 1; });
            }
        }

        /// <summary>
        /// Chooses the editor by runtime type and keeps it in `DC.FmObjectEditBox`; objects of any
        /// other type open nothing. The segment editor gets `ShowSegTab` and `ShowVlanTab` so it
        /// can jump to those tabs.
        /// </summary>
        public void ShowEditForm(BsItemsObject obj) {
            if (obj is ItemsHostDL) {
                DC.FmObjectEditBox = new FmObjectEdit((ItemsHostDL)obj, DC.ShowRack, DC.ShowDevice);
                DC.FmObjectEditBox.ShowDialog();
                return;
            }
            if (obj is ItemsVRF) {
                DC.FmObjectEditBox = new FmVrfEdit((ItemsVRF)obj);
                DC.FmObjectEditBox.ShowDialog();
                return;
            }
            if (obj is ItemsSegDL) {
                DC.FmObjectEditBox = new FmSegmentEdit((ItemsSegDL)obj, ShowSegTab, ShowVlanTab);
                DC.FmObjectEditBox.ShowDialog();
            }
        }

        public bool UpdateSegmentDL(List<string> segList) {
            if (segList.Null()) {
                CEM.Msg(CEM.NoValidList, "", true);
                return false;
            }
            var l = segList.Where(c => COM.CheckPassedIPSegmentAndPrefixFormat(c)).Select(c => CCF.GetCSSeg(c));

            foreach (var c in l) {
                if (MDB.DB.SegDL.Any(d => d.Min <= c.Max && c.Min <= d.Max)) {
                    CEM.Msg(CEM.DuplicateSeg, $"{c.Addr}/{c.Len}", true);
                    return false;
                }
            }

            // `l` is lazy and is parsed again here. The check now also sees segments added earlier
            // in this loop, so of two overlapping entries in the list the first is added and the
            // second is skipped.
            foreach (var c in l) {
                if (!MDB.DB.SegDL.Any(d => d.Min <= c.Max && c.Min <= d.Max)) {
                    MDB.DB.SegDL.Add(new ItemsSegDL { SegCS = c });
                }
            }

            CEM.Msg(CEM.NormalEnd, "", true);
            return true;
        }

        /// <summary>
        /// The tab is switched even for an empty argument; otherwise the first row whose VLAN cell
        /// text equals the argument becomes current.
        /// </summary>
        public void ShowVlanTab(string vlan) {
            DC.tabControl.SelectedTab = DC.VlanTab;
            if (vlan.Null()) {
                return;
            }
            for (var i = 0; i < DC.VlanDGV.Rows.Count; i++) {
                if (DC.VlanDGV[DC.VlanDGV.ILvlan, i].ValStr() == vlan) {
                    DC.VlanDGV.CurrentCell = DC.VlanDGV[DC.VlanDGV.ILvlan, i];
                    return;
                }
            }
        }

        /// <summary>
        /// Compares only the parsed address against the segment column, and stops at the first
        /// match; an argument that does not parse still switches the tab.
        /// </summary>
        public void ShowSegTab(string seg) {
            DC.tabControl.SelectedTab = DC.SegTab;
            var obj = CCF.GetCSSeg(seg);
            if (obj == null) {
                return;
            }
            for (var i = 0; i < DC.SegDGV.Rows.Count; i++) {
                if (DC.SegDGV[DC.SegDGV.ILseg, i].ValStr() == obj.Addr) {
                    DC.SegDGV.CurrentCell = DC.SegDGV[DC.SegDGV.ILseg, i];
                    return;
                }
            }
        }

        /// <summary>
        /// Runs the physical layout over ports and hosts and copies positions back by host name. It
        /// then runs the logical layout and matches its entries by the key HostExVRF + "_" + VRF,
        /// falling back to segments whose network address equals the entry's host name. Unmatched
        /// entries are ignored.
        /// </summary>
        private void DefinePlace() {
            var vrfHost = new CSOutlineTopologyPhy(MDB.DB.PortDL.ToList(), MDB.DB.HostDL.ToList());
            vrfHost.MakeHostListForTopology();
            foreach (var host in vrfHost.HostList.list) {
                var obj = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == host.hostName);
                if (obj != null) {
                    obj.X = host.sPlace;
                    obj.Y = host.vPlace;
                }
            }

            var outlineLog = new CSOutlineTopologyLog(MDB.DB.IPDL.ToList(), MDB.DB.VRFDL.ToList());
            outlineLog.MakeHostListForTopology();
            foreach (var vrf in outlineLog.HostList.list) {
                var obj = MDB.DB.VRFDL.FirstOrDefault(c => c.HostVRF == vrf.HostExVRF + "_" + vrf.VRF);
                if (obj != null) {
                    obj.X = vrf.sPlace;
                    obj.Y = vrf.vPlace;
                } else {
                    var obj1 = MDB.DB.SegDL.FirstOrDefault(c => vrf.hostName == c.NetAddress);
                    if (obj1 != null) {
                        obj1.X = vrf.sPlace;
                        obj1.Y = vrf.vPlace;
                    }
                }
            }
        }

        /// <summary>
        /// The grid and the stacks belong to the UI thread, so the snapshot is taken in
        /// RunWorkerCompleted.
        /// </summary>
        private void BackupBW_DoWork(object sender, DoWorkEventArgs e) {
            e.Result = e.Argument;
        }

        /// <summary>
        /// BackgroundWorker only reports a DoWork failure through e.Error, so it is rethrown here
        /// on the UI thread rather than lost. A snapshot is skipped when the grid reports no change
        /// against the newest one. A new snapshot empties the redo list, and the oldest entry is
        /// dropped once the count passes STACK_MAX_CNT, so the list never holds more than that.
        /// </summary>
        private void BackupBW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Error != null) {
                throw new Exception("error=" + e.Error.Message + "\r\n stack=" + e.Error.StackTrace);
            }
            // The result is the grid passed by `AddStack`; it compares its data with the newest
            // snapshot.
            var dgv = (BsDataGridView)e.Result;
            if (DC.UndoStack.Count > 0) {
                if (dgv.CheckIsNotChangedData(DC.UndoStack.Last())) {
                    return;
                }
            }
            DC.UndoStack.Add(COM.MakeClone(MDB.DB));
            DC.RedoStack.Clear();
            if (DC.UndoStack.Count > DC.STACK_MAX_CNT) {
                DC.UndoStack.Remove(DC.UndoStack.First());
            }
        }

        /// <summary>
        /// Uses `COM.GetRealActiveControl` rather than the form's `ActiveControl`, so the focused
        /// grid is found even inside nested containers.
        /// </summary>
        private BsDataGridView GetDGV() {
            var obj = activeControl;
            if (obj != null && obj is BsDataGridView) {
                return (BsDataGridView)obj;
            }
            return null;
        }

        private TextBox GetTextBox() {
            var obj = activeControl;
            if (obj != null && obj is TextBox) {
                return (TextBox)obj;
            }
            return null;
        }

        private List<BsDataGridView> GetDGVs() {
            return DC.tabControl.SelectedTab.Controls.GetDGVs();
        }

        /// <summary>
        /// For each link marked 1 between visible, non-summary ends whose hosts both have a VRF, it
        /// adds a segment with unique v4/v6 ranges and VLAN, placed at the midpoint (X 100 and 300
        /// give 200), plus an IP for each end. It is skipped only when both VRFs are already used:
        /// with links A-B, B-C and A-C, the third adds nothing.
        /// </summary>
        private void AddSegmentAndIPAlongWithPhy() {
            var addedVrfs = new List<ItemsVRF>();

            foreach (var port in MDB.DB.PortDL.Where(c => !(c is ItemsSummarizePortDL) && c.SrcHostCS.IsVisibleWoOfSummary && c.DstHostCS.IsVisibleWoOfSummary && c.LineState == 1)) {
                var src = MDB.DB.VRFDL.FirstOrDefault(c => c.MyHostID == port.SrcHostCS.ID);
                var dst = MDB.DB.VRFDL.FirstOrDefault(c => c.MyHostID == port.DstHostCS.ID);
                if (src != null && dst != null) {
                    if (!addedVrfs.Contains(src) || !addedVrfs.Contains(dst)) {
                        if (!addedVrfs.Contains(src)) {
                            addedVrfs.Add(src);
                        }
                        if (!addedVrfs.Contains(dst)) {
                            addedVrfs.Add(dst);
                        }

                        var newSeg = new ItemsSegDL() {
                            SegCS = CDF.GetUniqueSegment(),
                            v6SegCS = CDF.GetUniquev6Segment(),
                            IsVisible = true,
                            Strength = -1,
                            Vlan = CDF.GetUniqueVlan(),
                            X = (int)((src.X + dst.X) / 2),
                            Y = (int)((src.Y + dst.Y) / 2)
                        };
                        MDB.DB.SegDL.Add(newSeg);

                        MDB.DB.IPDL.Add(new ItemsIPDL {
                            SegmentID = newSeg.ID,
                            ObjectID = src.ID,
                            IPAddress = CDF.GetUniqueIP(newSeg),
                            v6IPAddress = CDF.GetUniquev6IP(newSeg)
                        });
                        MDB.DB.IPDL.Add(new ItemsIPDL {
                            SegmentID = newSeg.ID,
                            ObjectID = dst.ID,
                            IPAddress = CDF.GetUniqueIP(newSeg),
                            v6IPAddress = CDF.GetUniquev6IP(newSeg)
                        });

                        // Also attaches the hosts grouped with each end under the same summarize
                        // key to the new segment.
                        dir(src, newSeg);
                        dir(dst, newSeg);
                    }
                }
            }

            // Goes through summarizable, non-summarized hosts with the base host's `SummarizeKey`,
            // excluding the base host itself, and gives each non-vacant VRF not yet used an IP in
            // the segment. Marking these VRFs used keeps later links from building another segment
            // between two of them.
            void dir(ItemsVRF baseVrf, ItemsSegDL newSeg) {
                foreach (var targetHost in MDB.DB.HostDL.Where(c => cfg.GetCanSummarize(c.ObjType)
                        && !(c is ItemsSummarizedHost)
                        && c.SummarizeKey == baseVrf.MyHost.SummarizeKey
                        && c.ID != baseVrf.MyHostID)
                    ) {
                    foreach (var targetVrf in targetHost.VRFs.Where(c => !c.IsVacant)) {
                        if (!addedVrfs.Contains(targetVrf)) {
                            addedVrfs.Add(targetVrf);
                            MDB.DB.IPDL.Add(new ItemsIPDL {
                                SegmentID = newSeg.ID,
                                ObjectID = targetVrf.ID,
                                IPAddress = CDF.GetUniqueIP(newSeg),
                                v6IPAddress = CDF.GetUniquev6IP(newSeg)
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives each visible, non-summarized, non-L1 host the default VRF. A new one is placed at
        /// double the host's coordinates (host (3,4) gives VRF (6,8)) with the host's scale, a
        /// hidden one is moved there and shown, and an already visible one keeps its place.
        /// </summary>
        private void AddVrfAlongWithPhy() {
            foreach (var c in MDB.DB.HostDL.Where(c => !(c is ItemsSummarizedHost) && c.IsVisibleWoOfSummary && !c.IsL1Device)) {
                var obj = c.VRFs.FirstOrDefault(d => d.VrfName == GLN.DEFAULT_VRF);
                if (obj == null) {
                    c.VRFs.Add(new ItemsVRF {
                        MyHostID = c.ID,
                        VrfName = GLN.DEFAULT_VRF,
                        X = c.X * 2,
                        Y = c.Y * 2,
                        WidthScale = c.WidthScale,
                        HeightScale = c.HeightScale,
                        IsVisible = true,
                        Strength = -1
                    });
                } else {
                    if (!obj.IsVisibleWithoutSum) {
                        obj.X = c.X * 2;
                        obj.Y = c.Y * 2;
                        obj.WidthScale = c.WidthScale;
                        obj.HeightScale = c.HeightScale;
                        obj.IsVisible = true;
                        obj.Strength = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the tab was added here, so callers remove it only in that case
        /// and leave a rack tab the user already had.
        /// </summary>
        private bool AddRackTab() {
            var isRackAdd = false;
            if (!DC.tabControl.TabPages.Contains(DC.RackTab)) {
                DC.tabControl.TabPages.Add(DC.RackTab);
                isRackAdd = true;
            }
            return isRackAdd;
        }

        /// <summary>
        /// The rack tab maps straight to `DC.RackDGV`; other tabs are searched for a grid among
        /// their controls.
        /// </summary>
        private BsDataGridView GetDGV(TabPage tab) {
            if (tab == DC.RackTab) {
                return DC.RackDGV;
            }
            return tab.Controls.GetDGV();
        }
    }
}
