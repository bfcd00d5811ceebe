/*
 * Runs the VLAN screen, which shows a physical and a logical canvas side by side, each in a tab
 * control whose tab 0 is the whole topology and whose other tabs come from the PhySiDL and LogSiDL
 * items. PFC and LFC serve tab 0 and SiPFC and SiLFC serve the item tabs; every draw, resize and
 * scroll looks at the selected index to pick one. Selecting a tab rebinds VDC.PictPhy or
 * VDC.PictLog and their scrollbars to that page's controls, so later drawing and scrolling act on
 * whichever page is current. Initialize runs on each visit: it rebuilds the tabs, binds the
 * selected pages and only then registers DrawCanvas as SVM.ActionDraw. Undo and redo replace
 * MDB.DB with clones of snapshots held in DC's two stacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using CommonClass;

using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.Property;

namespace NetworkDesignAutomation.UI
{
    public class FcMainUIVlan : BsMainUI
    {
        #region Variables
        /// <summary>
        /// VLAN screen controls, shared with the four canvas controllers, which are built from the
        /// same DC and VDC.
        /// </summary>
        private DtMainUIVlan VDC = null;
        /// <summary>
        /// PFC and LFC are bound to the whole-topology tabs (index 0); SiPFC and SiLFC are bound to
        /// every item tab.
        /// </summary>
        private FcMainUIPhyVlan PFC = null;
        private FcMainUILogVlan LFC = null;
        private FcMainUIPhySiVlan SiPFC = null;
        private FcMainUILogSiVlan SiLFC = null;
        #endregion

        #region Constructor
        public FcMainUIVlan (DtMainUI DC, DtMainUIVlan VDC)
            : base(DC)
        {
            // Both arguments are required; the exception names no parameter.
            if (DC == null || VDC == null) throw new ArgumentNullException();
            this.VDC = VDC;
            this.PFC = new FcMainUIPhyVlan(DC, VDC);
            this.LFC = new FcMainUILogVlan(DC, VDC);
            this.SiPFC = new FcMainUIPhySiVlan(DC,VDC);
            this.SiLFC = new FcMainUILogSiVlan(DC,VDC);
            // Hooked once here; Initialize runs on every visit of the tab.
            DC.BtnAddVlanGroup.Click += BtnAddVlanGroup_Click;

            // The whole-topology pages already exist, so they get their selection handler here
            // with an empty first callback; pages created later get theirs in AddTab.
            VDC.WholePhyVlanTab.Initialize(() => { }, SelectingWholePhyTab);
            VDC.WholeLogVlanTab.Initialize(() => { }, SelectingWholeLogTab);
        }
        #endregion

        #region Functions
        public void Initialize()
        {
            // Common
            SVM.TopologyType = GLN.TYPE_VLAN;

            // While IsStopEvent is true the two size-change handlers return at once, so the layout
            // changes below cannot redraw a canvas before it is bound. Integer division comes
            // first: width 900 gives 300 * 2 = 600, width 100 gives 33 * 2 = 66.
            VDC.SplitVlan.IsStopEvent = true;
            VDC.SplitVlan.SplitterDistance = VDC.SplitVlan.Width / 3 * 2;
            SetBtnLayout();

            VDC.VlanPhyTabControl.ActionTabSizeChange = ActionPhyPictSizeChange;
            VDC.VlanLogTabControl.ActionTabSizeChange = ActionLogPictSizeChange;

            SVM.VlanMenuNumber = 0;
            VDC.BtnVlanBoth.PerformClick();
            VDC.SplitVlan.IsStopEvent = false;


            // タブを再設定
            SetTabControl(VDC.VlanPhyTabControl, MDB.DB.PhySiDL);
            // The tabs must be rebuilt before the selected page is bound below, or the binding
            // could point at a page that is about to be removed.
            SetTabControl(VDC.VlanLogTabControl, MDB.DB.LogSiDL);

            // VLAN group
            DC.ChkVlanGroup.Initialize(ActionVlanUseGroup);
            DC.ChkVlanGroup.Checked = cfg.data.UsingVlanGroup;

            // 最初に表示しているタブを選択していない場合があるので、再度選択したタイミングのイベントを起動
            if (VDC.VlanPhyTabControl.SelectedIndex == 0) SelectingWholePhyTab();
            else ActionSelectingPhyTab();
            if (VDC.VlanLogTabControl.SelectedIndex == 0) SelectingWholeLogTab();
            else ActionSelectingLogTab();

            // By now the selection handlers have bound the canvases and scrollbars, so the zoom
            // bar and the check-change method attach to the current state.
            DC.TrackZoomBar.SetCanvasBoard(SVM.PhyCB);
            PFC.SetCheckChangeMethod();

            // The list is sorted before the grid is initialized, so the grid shows it in that
            // order.
            MDB.DB.VlanDL.NormalSort();     // VLANは「Normal」で固定
            VDC.VlanDGV.Initialize();
            // Registered last, so no redraw is triggered through SVM before the canvases are
            // ready.
            SVM.ActionDraw = DrawCanvas;
        }

        /// <summary>
        /// Each side chooses its controller on its own: physical tab 0 with logical tab 2 draws
        /// with PFC and SiLFC.
        /// </summary>
        public void DrawCanvas(bool addStack, int canClear)
        {
            if (VDC.VlanPhyTabControl.SelectedIndex == 0) PFC.DrawCanvas(addStack, canClear);
            else SiPFC.DrawCanvas(addStack, canClear);
            if (VDC.VlanLogTabControl.SelectedIndex == 0) LFC.DrawCanvas(addStack, canClear);
            else SiLFC.DrawCanvas(addStack, canClear);
        }

        /// <summary>
        /// Rebuilds SVM.SelectedVlan from the selected grid cells, one entry per VLAN number. Rows
        /// whose flag is not Normal are skipped, and so are rows whose VLAN text parses to -1.
        /// Selecting two cells in the row for VLAN 10 and one in the row for VLAN 20 gives {10,
        /// 20}.
        /// </summary>
        public void ActionChangeVlanSelection()
        {
            SVM.SelectedVlan.Clear();
            foreach (DataGridViewCell c in VDC.VlanDGV.SelectedCells)
            {
                // 「Normal」以外が選択しないことを保証する
                if (VDC.VlanDGV[VDC.VlanDGV.ILflag, c.RowIndex].ValStr() != TF.Normal.ToString()) continue;

                int vlan = VDC.VlanDGV[VDC.VlanDGV.ILvlan, c.RowIndex].ValStr().ParseEx(-1);
                if (vlan == -1) continue;

                if (!SVM.SelectedVlan.Contains(vlan)) SVM.SelectedVlan.Add(vlan);
            }
            // 全体と部分の両方を変更する
            DrawCanvas(false, 0);
        }

        public void ReloadData()
        {
            VDC.VlanDGV.Initialize();
            // Passes addStack true with canClear 1, unlike the scroll and selection redraws, which
            // pass false and 0.
            DrawCanvas(true, 1);    // addStackはtrueとする。でないとRedoで上手く行かない
        }

        public void ActionPhyPictSizeChange()
        {
            // Set by Initialize while it changes the layout.
            if (VDC.SplitVlan.IsStopEvent) return;
            if (VDC.VlanPhyTabControl.SelectedIndex == 0) PFC.SetCanvas(false);
            else SiPFC.SetCanvas(false);
        }

        /// <summary>
        /// Returns true only for a bare arrow key; KeyData includes modifiers, so Shift+Up returns
        /// false and is left to the caller.
        /// </summary>
        public bool ActionKeyDown(KeyEventArgs e)
        {
            if (e == null) throw new ArgumentNullException();

            if (e.KeyData == Keys.Up) MouseCanvasToUp();
            else if (e.KeyData == Keys.Down) MouseCanvasToDown();
            else if (e.KeyData == Keys.Left) MouseCanvasToLeft();
            else if (e.KeyData == Keys.Right) MouseCanvasToRight();
            else return false;

            return true;
        }

        public void MouseCanvasToUp()
        {
            if (VDC.VscrollVlanPhy.Visible)
            {
                // Physical and logical scrollbars move together whenever each is visible. Value is
                // clamped at 0: Value 3 with SmallChange 10 becomes 0, not -7.
                if (VDC.VscrollVlanPhy.Value < VDC.VscrollVlanPhy.SmallChange) VDC.VscrollVlanPhy.Value = 0;
                else VDC.VscrollVlanPhy.Value -= VDC.VscrollVlanPhy.SmallChange;
            }
            if (VDC.VscrollVlanLog.Visible)
            {
                if (VDC.VscrollVlanLog.Value < VDC.VscrollVlanLog.SmallChange) VDC.VscrollVlanLog.Value = 0;
                else VDC.VscrollVlanLog.Value -= VDC.VscrollVlanLog.SmallChange;
            }
            DrawCanvas(false, 0);
        }

        public void MouseCanvasToDown()
        {
            if (VDC.VscrollVlanPhy.Visible)
            {
                // Maximum - LargeChange is the highest value a WinForms scrollbar reaches by user
                // input. With Maximum 100, LargeChange 20, Value 75 and SmallChange 10, 85 exceeds
                // 80, so Value becomes 80.
                if (VDC.VscrollVlanPhy.Value + VDC.VscrollVlanPhy.SmallChange > VDC.VscrollVlanPhy.Maximum - VDC.VscrollVlanPhy.LargeChange)
                    VDC.VscrollVlanPhy.Value = VDC.VscrollVlanPhy.Maximum - VDC.VscrollVlanPhy.LargeChange;
                else VDC.VscrollVlanPhy.Value += VDC.VscrollVlanPhy.SmallChange;
            }
            if (VDC.VscrollVlanLog.Visible)
            {
                if (VDC.VscrollVlanLog.Value + VDC.VscrollVlanLog.SmallChange > VDC.VscrollVlanLog.Maximum - VDC.VscrollVlanLog.LargeChange)
                    VDC.VscrollVlanLog.Value = VDC.VscrollVlanLog.Maximum - VDC.VscrollVlanLog.LargeChange;
                else VDC.VscrollVlanLog.Value += VDC.VscrollVlanLog.SmallChange;
            }
            DrawCanvas(false, 0);
        }

        public void MouseCanvasToLeft()
        {
            if (VDC.HscrollVlanPhy.Visible)
            {
                // Same lower clamp as MouseCanvasToUp, on the horizontal bars.
                if (VDC.HscrollVlanPhy.Value < VDC.HscrollVlanPhy.SmallChange) VDC.HscrollVlanPhy.Value = 0;
                else VDC.HscrollVlanPhy.Value -= VDC.HscrollVlanPhy.SmallChange;
            }
            if (VDC.HscrollVlanLog.Visible)
            {
                if (VDC.HscrollVlanLog.Value < VDC.HscrollVlanLog.SmallChange) VDC.HscrollVlanLog.Value = 0;
                else VDC.HscrollVlanLog.Value -= VDC.HscrollVlanLog.SmallChange;
            }
            DrawCanvas(false, 0);
        }

        public void MouseCanvasToRight()
        {
            if (VDC.HscrollVlanPhy.Visible)
            {
                // Same upper clamp as MouseCanvasToDown, on the horizontal bars.
                if (VDC.HscrollVlanPhy.Value + VDC.HscrollVlanPhy.SmallChange > VDC.HscrollVlanPhy.Maximum - VDC.HscrollVlanPhy.LargeChange)
                    VDC.HscrollVlanPhy.Value = VDC.HscrollVlanPhy.Maximum - VDC.HscrollVlanPhy.LargeChange;
                else VDC.HscrollVlanPhy.Value += VDC.HscrollVlanPhy.SmallChange;
            }
            if (VDC.HscrollVlanLog.Visible)
            {
                if (VDC.HscrollVlanLog.Value + VDC.HscrollVlanLog.SmallChange > VDC.HscrollVlanLog.Maximum - VDC.HscrollVlanLog.LargeChange)
                    VDC.HscrollVlanLog.Value = VDC.HscrollVlanLog.Maximum - VDC.HscrollVlanLog.LargeChange;
                else VDC.HscrollVlanLog.Value += VDC.HscrollVlanLog.SmallChange;
            }
            DrawCanvas(false, 0);
        }

        public void ActionPictSizeChange()
        {
            ActionPhyPictSizeChange();
            ActionLogPictSizeChange();
        }

        public void ActionUndo()
        {
            // アンドゥスタックを、保存完了(未使用の状態)になるまで待つ
            for (int i = 0; i < 10; i++)
            {
                if (DC.BackupBW.IsBusy == false) break;
                System.Threading.Thread.Sleep(500);
                Application.DoEvents();
            }

            // The top of UndoStack is the current state, so a previous state exists only with two
            // or more entries. The top moves to RedoStack, and MDB.DB is set from a COM.MakeClone
            // of the new top.
            if (DC.UndoStack.Count < 2) return;
            DC.RedoStack.Add(DC.UndoStack.Last());
            DC.UndoStack.Remove(DC.UndoStack.Last());
            MDB.DB = COM.MakeClone(DC.UndoStack.Last());
            ActionPictSizeChange();
            VDC.VlanDGV.Initialize();
        }

        public void ActionRedo()
        {
            // アンドゥスタックを、保存完了(未使用の状態)になるまで待つ
            for (int i = 0; i < 10; i++)
            {
                if (DC.BackupBW.IsBusy == false) break;
                System.Threading.Thread.Sleep(500);
                Application.DoEvents();
            }

            // Clones the redo top into MDB.DB, then moves that entry back so it becomes the top of
            // UndoStack again, keeping the rule that the undo top is the current state.
            if (DC.RedoStack.Count == 0) return;
            MDB.DB = COM.MakeClone(DC.RedoStack.Last());
            DC.UndoStack.Add(DC.RedoStack.Last());
            DC.RedoStack.Remove(DC.RedoStack.Last());
            ActionPictSizeChange();
            VDC.VlanDGV.Initialize();
        }

        public void ActionLogPictSizeChange()
        {
            // Mirrors ActionPhyPictSizeChange for the logical side.
            if (VDC.SplitVlan.IsStopEvent) return;
            if (VDC.VlanLogTabControl.SelectedIndex == 0) LFC.SetCanvas(false);
            else SiLFC.SetCanvas(false);
        }
        #endregion

        #region Event
        /// <summary>VLANグループを追加する</summary>
        void BtnAddVlanGroup_Click(object sender, EventArgs e)
        {
            using (FmAddVlanGroup f = new FmAddVlanGroup())
            {
                f.ShowDialog();
                // The list is re-sorted only when the dialog reports a normal end.
                if (f.IsNormalEnd) MDB.DB.VlanDL.NormalSort();
            }
        }
        #endregion

        #region Helper
        /// <summary>タブを作成する</summary>
        /// <param name="tabControl">タブコントロール</param>
        /// <param name="SIDL">インタフェースの大項目の情報</param>
        private void SetTabControl(TabControl tabControl, SortableBindingList<ItemsSI> SIDL)
        {
            // 現在のタブの一覧を得る
            // Tab 0 is the whole-topology tab whatever text the designer gives it.
            List<string> curList = new List<string>();
            // Index 0 is mapped to GLN.WHOLE_TOPOLOGY, so the designer's tab is never removed or
            // added a second time.
            foreach (TabPage tp in tabControl.TabPages) curList.Add(tabControl.TabPages.IndexOf(tp) == 0 ? GLN.WHOLE_TOPOLOGY : tp.Text);

            // 変更後のタブの一覧を出す
            List<string> aftList = new List<string>() { GLN.WHOLE_TOPOLOGY };
            // Existing tabs keep their places, new ones are appended and stale ones are removed by
            // key; the final loop then sets texts by position. From [Whole, A, B] to [Whole, B,
            // C]: C is added, A is removed, leaving texts B, C. Except works as a set, so
            // duplicate item names yield a single tab.
            aftList.AddRange(SIDL.Select(c => c.SmallItem));

            // 新しいタブを作る
            foreach (string tm in aftList.Except(curList)) AddTab(tabControl, tm);

            // 不要なタブを削除する
            foreach (string tm in curList.Except(aftList)) tabControl.TabPages.RemoveByKey(tm);

            // NameとTextの不一致を防ぐ
            for (int i = 1; i < aftList.Count; i++) tabControl.TabPages[i].Text = aftList[i];

            return;
        }

        /// <summary>指定した名前で新しいタブを追加する</summary>
        private void AddTab(TabControl tabControl, string text)
        {
            CustomControl.CcTabPage newTabPage;

            // Pages are chosen by identity: anything other than the physical control gets a
            // logical page.
            if (tabControl == VDC.VlanPhyTabControl)
            {
                newTabPage = new SpPhyVlanTabPage();
                newTabPage.Initialize(() => { }, ActionSelectingPhyTab);
            }
            else
            {
                newTabPage = new SpLogVlanTabPage();
                newTabPage.Initialize(() => { }, ActionSelectingLogTab);
            }

            // Only Name is made unique; Text keeps the requested value, so two pages can show the
            // same text.
            newTabPage.Name = GetUniqueTabName(tabControl, text);
            newTabPage.Text = text;
            tabControl.TabPages.Add(newTabPage);
        }

        /// <summary>重複しない新しいタブ名を返す</summary>
        /// <param name="text">希望するタブ名</param>
        private string GetUniqueTabName(TabControl tabControl, string text)
        {
            // Tries the text, then text1 to text99: with "A" and "A1" taken it returns "A2". If
            // all of them are taken, it returns the text unchanged.
            if (tabControl.TabPages.ContainsKey(text) == false) return text;
            for (int i = 1; i < 100; i++) if (tabControl.TabPages.ContainsKey(text + i.ToString()) == false) return text + i.ToString();
            return text;
        }

        /// <summary>モードタブを選択した時の処理</summary>
        private void ActionSelectingPhyTab()
        {
            // Rebinds the shared canvas and scrollbars to this page, so DrawCanvas and the
            // MouseCanvas methods act on it. SelectedPhySiID changes only when a PhySiDL item's
            // SmallItem equals the tab text; otherwise the previous ID stays.
            SpPhyVlanTabPage tab = VDC.VlanPhyTabControl.SelectedTab as SpPhyVlanTabPage;
            VDC.PictPhy = tab.Pict;
            VDC.PictPhy.Initialize(SiPFC, VDC);
            VDC.VscrollVlanPhy = tab.VscrollBar;
            VDC.HscrollVlanPhy = tab.HscrollBar;

            // SelectedSiIDのセット
            var si = MDB.DB.PhySiDL.FirstOrDefault(c => c.SmallItem == tab.Text);
            if (si != null) SVM.SelectedPhySiID = si.ID;

            SiPFC.SetCanvas(true);
        }

        /// <summary>モードタブを選択した時の処理</summary>
        private void ActionSelectingLogTab()
        {
            // Logical counterpart of ActionSelectingPhyTab, updating SelectedLogSiID.
            SpLogVlanTabPage tab = VDC.VlanLogTabControl.SelectedTab as SpLogVlanTabPage;
            VDC.PictLog = tab.Pict;
            VDC.PictLog.Initialize(SiLFC, VDC);
            VDC.VscrollVlanLog = tab.VscrollBar;
            VDC.HscrollVlanLog = tab.HscrollBar;

            // SelectedSiIDのセット
            var si = MDB.DB.LogSiDL.FirstOrDefault(c => c.SmallItem == tab.Text);
            if (si != null) SVM.SelectedLogSiID = si.ID;

            SiLFC.SetCanvas(true);
        }

        void SelectingWholePhyTab()
        {
            // Same rebinding as for an item tab, but with PFC and without touching
            // SelectedPhySiID.
            SpPhyVlanTabPage tab = VDC.VlanPhyTabControl.SelectedTab as SpPhyVlanTabPage;
            VDC.PictPhy = tab.Pict;
            VDC.PictPhy.Initialize(PFC, VDC);
            VDC.VscrollVlanPhy = tab.VscrollBar;
            VDC.HscrollVlanPhy = tab.HscrollBar;
            PFC.SetCanvas(true);
        }

        void SelectingWholeLogTab()
        {
            // Same rebinding with LFC for the logical whole-topology tab.
            SpLogVlanTabPage tab = VDC.VlanLogTabControl.SelectedTab as SpLogVlanTabPage;
            VDC.PictLog = tab.Pict;
            VDC.PictLog.Initialize(LFC, VDC);
            VDC.VscrollVlanLog = tab.VscrollBar;
            VDC.HscrollVlanLog = tab.HscrollBar;
            LFC.SetCanvas(true);
        }

        /// <summary>VLANグループの使用の有無が変更された時の処理</summary>
        void ActionVlanUseGroup()
        {
            // The config value, the grid's group column and the add-group button all follow the
            // checkbox.
            Property.cfg.data.UsingVlanGroup = DC.ChkVlanGroup.Checked;
            if (Property.cfg.data.UsingVlanGroup)
            {
                VDC.VlanDGV.Columns[VDC.VlanDGV.ILgroup].Visible = true;
                DC.BtnAddVlanGroup.Enabled = true;
            }
            else
            {
                VDC.VlanDGV.Columns[VDC.VlanDGV.ILgroup].Visible = false;
                DC.BtnAddVlanGroup.Enabled = false;
            }
        }

        /// <summary>
        /// 図を表示する部分の設定をする
        /// </summary>
        private void SetBtnLayout()
        {
            // The first Button found in Panel1 sets the offset: with Panel1 600 high and the
            // button 30, SplitVlanCanvas gets Top 30, Height 570 and SplitterDistance 285. Without
            // a button, nothing changes.
            foreach (System.Windows.Forms.Control c in VDC.SplitVlan.Panel1.Controls)
            {
                if (c is Button)
                {
                    // ２段目のSplitterを、１段目のボタン群の下方に移動
                    VDC.SplitVlanCanvas.Top = c.Height;
                    VDC.SplitVlanCanvas.Height = VDC.SplitVlan.Panel1.Height - c.Height;
                    VDC.SplitVlanCanvas.Left = 0;
                    VDC.SplitVlanCanvas.Width = VDC.SplitVlan.Panel1.Width;
                    VDC.SplitVlanCanvas.SplitterDistance = VDC.SplitVlanCanvas.Height / 2;
                    break;
                }
            }
        }
        #endregion
    }
}
