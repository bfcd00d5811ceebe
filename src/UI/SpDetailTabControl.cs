/*
 * A tab control for small-item sheets that keeps its tab pages in step with MDB.DB.SIDL. Its
 * context menu adds, deletes and renames sheets, and lists every tab in a move submenu with the
 * selected one checked. New sheets are created by the ActionAddTabpage callback given to
 * Initialize. Dragging a tab reorders the pages live through ChangeTab; when the button is
 * released or the mouse leaves, FinMoving writes the new order into the No of matching SIDL rows.
 * Names are checked against SIDL before adding or renaming.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Common.InputBox;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class SpDetailTabControl : SpVlanAndSITabControl
    {
        /// <summary>
        /// 新規追加項目実行時の処理
        /// </summary>
        Func<string, bool> ActionAddTabpage;

        /// <summary>
        /// 追加メニュー
        /// </summary>
        ToolStripMenuItem addToolItem = new ToolStripMenuItem();

        /// <summary>
        /// 削除メニュー
        /// </summary>
        private ToolStripMenuItem delToolItem = new ToolStripMenuItem();

        /// <summary>
        /// 名前変更メニュー
        /// </summary>
        private ToolStripMenuItem changeNameToolItem = new ToolStripMenuItem();

        /// <summary>
        /// シート移動メニュー
        /// </summary>
        ToolStripMenuItem moveSheetToolItem = new ToolStripMenuItem();

        /// <summary>
        /// 右クリック時に表示される追加ボタン
        /// </summary>
        private ButtonCustom Addbutton = new ButtonCustom();

        /// <summary>
        /// 移動されたタブのIndex
        /// -1で無効
        /// </summary>
        private int movingTabIndex = -1;

        /// <summary>
        /// 削除可能なタブ名
        /// DetailTabに同じ機能が必要なためoverride
        /// </summary>
        public override List<string> CanDeleteTab { get => GetCanDeleteTab(); }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpDetailTabControl()
        {
            addToolItem.Text = Resources.Menu_Add;
            addToolItem.Click += AddToolItem_Click;

            delToolItem.Text = Resources.Menu_Del;
            delToolItem.Click += DelToolItem_Click;

            changeNameToolItem.Text = Resources.Menu_ChangeSheetName;
            changeNameToolItem.Click += ChangeNameToolItem_Click;

            // The move item has no click handler of its own. Its submenu is rebuilt in
            // TabListOpening each time the menu opens.
            moveSheetToolItem.Text = Resources.Menu_MoveSheet;

            TabListMenuStrip.Items.AddRange(new ToolStripMenuItem[] {
                addToolItem,
                delToolItem,
                changeNameToolItem,
                moveSheetToolItem
            });

            // MouseDown records which tab is grabbed, the overridden tabControl_MouseMove moves
            // it, and MouseUp or MouseLeave ends the move.
            MouseDown += SpDetailTabControl_MouseDown;
            MouseUp += SpDetailTabControl_MouseUp;
            MouseLeave += SpDetailTabControl_MouseLeave;
        }

        /// <summary>
        /// Tabの設定前処理
        /// </summary>
        /// <param name="ActionAddTabpage"></param>
        public void Initialize(Func<string, bool> ActionAddTabpage)
        {
            // AddTab calls this callback, so it must be set before AddTab is used. The callback
            // receives the new name and returns whether the page was added.
            this.ActionAddTabpage = ActionAddTabpage;
        }

        /// <summary>
        /// TabPageの名前変更
        /// </summary>
        public void ChangeName()
        {
            using (FormInputBox FUI = new FormInputBox(Resources.Title_InputSheet, SelectedTab.Text))
            {
                FUI.ShowDialog();
                // Cancelling, or input for which Null() is true, leaves the name unchanged.
                if (FUI.isCancel || FUI.InputStr.Null())
                {
                    return;
                }

                if (FUI.InputStr == SelectedTab.Text)
                {
                    //名前変更をしていない場合は、何もしない
                    return;
                }

                // The new name must not already be a SmallItem anywhere in SIDL, not only among
                // these tabs.
                if (MDB.DB.SIDL.Any(c => c.SmallItem == FUI.InputStr))
                {
                    CEM.Msg(CEM.CannotUseSameName);
                    return;
                }

                //名前が変更されたTabとDB情報の差し替え
                MDB.DB.SIDL.Where(c => c.SmallItem == SelectedTab.Text).ForEach(c => c.SmallItem = FUI.InputStr);

                //tab表示上の変更
                SelectedTab.Text = FUI.InputStr;
                // Deletion and CanDeleteTab find pages by Name, while renaming, the move menu and
                // FinMoving use Text, so the two are kept equal.
                SelectedTab.Name = FUI.InputStr; //名前も一緒に変更しておかないと、追加できなくなる
            }
        }

        /// <summary>
        /// TabPageの削除
        /// </summary>
        public void DeleteTab()
        {
            // At least one page must remain. Otherwise every SIDL row whose SmallItem equals the
            // tab's Name is removed, then the page itself.
            if (TabPages.Count == 1)
            {
                //最低残る数が1なのは他のシートの表示と意図的に同じにしているため
                CEM.Msg(CEM.CannotDeleteAllTab);
                return;
            }

            //DBから削除
            MDB.DB.SIDL.RemoveAll(c => c.SmallItem == SelectedTab.Name);

            //TabPageの削除
            TabPages.Remove(SelectedTab);

            //予備として初期値に戻しておく
            m_InDelRect = -1;
        }

        /// <summary>
        /// シートを追加
        /// </summary>
        /// <returns>追加が完了した場合True 未追加である場合はFalse</returns>
        public bool AddTab()
        {
            using (FormInputBox FUI = new FormInputBox(Resources.Title_InputSheet))
            {
                FUI.ShowDialog();

                if (FUI.isCancel || FUI.InputStr.Null())
                {
                    return false;
                }

                // A sheet is added only for a name that was not cancelled, passes the Null() check
                // and is unused in SIDL. The result is whatever the callback returns.
                if (MDB.DB.SIDL.Any(c => c.SmallItem == FUI.InputStr))
                {
                    CEM.Msg(CEM.CannotUseSameName);
                    return false;
                }

                return ActionAddTabpage(FUI.InputStr);
            }
        }

        /// <summary>
        /// 名前変更ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeNameToolItem_Click(object sender, EventArgs e)
        {
            ChangeName();
        }

        /// <summary>
        /// 削除するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelToolItem_Click(object sender, EventArgs e)
        {
            DeleteTab();
        }

        /// <summary>
        /// 追加するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddToolItem_Click(object sender, EventArgs e)
        {
            AddTab();
        }

        /// <summary>
        /// 作りなおし
        /// オーバーライド基底での動作が必要
        /// </summary>
        /// /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        protected override void TabListOpening(object sender, CancelEventArgs e)
        {
            //ToolStripMenuの項目を初期化
            moveSheetToolItem.DropDownItems.Clear();
            // One menu entry is created per tab, labelled with its Text; the entry for the
            // selected tab is checked.
            foreach (TabPage item in TabPages)
            {
                //移動先の項目を作成
                ToolStripMenuItem ts = new ToolStripMenuItem();
                ts.Text = item.Text;
                ts.Click += TabSelectItem_Click;
                if (SelectedTab.Text == ts.Text)
                {
                    ts.Checked = true;
                }
                moveSheetToolItem.DropDownItems.Add(ts);
            }
        }

        /// <summary>
        /// コントロールからマウスが抜けた時の処理
        /// (タブ編集を抜けた時は終了する必要がある)
        /// </summary>
        /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        private void SpDetailTabControl_MouseLeave(object sender, System.EventArgs e)
        {
            FinMoving();
        }

        /// <summary>
        /// マウスが押された処理
        /// </summary>
        /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        private void SpDetailTabControl_MouseDown(object sender, MouseEventArgs e)
        {
            // The cursor is hit-tested against each tab rectangle with the edges included. A press
            // outside every tab sets -1, so no drag starts.
            Point p = PointToClient(Cursor.Position);
            for (int i = 0; i < TabPages.Count; i++)
            {
                Rectangle r = GetTabRect(i);
                //判定処理
                if (r.Left <= p.X && p.X <= r.Right && r.Top <= p.Y && p.Y <= r.Bottom)
                {
                    movingTabIndex = i;
                    return;
                }
            }
            movingTabIndex = -1;
        }

        /// <summary>
        /// マウスが離された処理
        /// </summary>
        /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        private void SpDetailTabControl_MouseUp(object sender, MouseEventArgs e)
        {
            FinMoving();
        }

        /// <summary>
        /// マウスが移動中処理
        /// override先
        /// </summary>
        /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        protected override void tabControl_MouseMove(object sender, MouseEventArgs e)
        {
            // While a tab is being dragged, the base hover handling is skipped.
            if (movingTabIndex != -1)
            {
                //マウスの場所にTabが通過したら場所を変える。

                Point p = PointToClient(Cursor.Position);
                for (int i = 0; i < TabPages.Count - 1; i++)
                {
                    Rectangle r = GetTabRect(i);
                    //判定処理
                    if (r.Left <= p.X && p.X <= r.Right && r.Top <= p.Y && p.Y <= r.Bottom)
                    {
                        if (movingTabIndex == i)
                        {
                            //元と同じ場合は何もしない
                            return;
                        }
                        // Reaching another tab's rectangle moves the dragged tab there. For
                        // example, dragging A from pages A,B,C,D over index 2 gives B,C,A,D, and
                        // the drag continues from index 2.
                        ChangeTab(movingTabIndex, i);
                        return;
                    }
                }
                return;
            }
            base.tabControl_MouseMove(sender, e);
        }

        /// <summary>
        /// 削除可能なタブ名を返す
        /// </summary>
        /// <returns>削除可能なタブ名</returns>
        private List<string> GetCanDeleteTab()
        {
            List<string> tbStrList = new List<string>();
            foreach (var item in TabPages)
            {
                // Only pages of type SpDetailTabPage are listed, by Name; pages of any other type
                // cannot be deleted.
                if (item is SpDetailTabPage)
                {
                    tbStrList.Add(((SpDetailTabPage)item).Name);
                }
            }

            return tbStrList;
        }

        /// <summary>
        /// タブのを削除する 
        /// (DBのみ)
        /// </summary>
        protected override void ActionSheetDelete()
        {
            // This path refuses when exactly two pages exist, and goes on only if ActionLeave
            // returns true for the page at m_InDelRect. The SIDL rows are removed by that page's
            // Name before the page is removed, while the index still points to it.
            if (TabPages.Count == 2)
            {
                //最低残る数を確保する
                CEM.Msg(CEM.CannotDeleteAllTab);
                return;
            }

            //左のリストの値での処理
            if (!ActionLeave(TabPages[m_InDelRect]))
            {
                //移動するかの処理
                return;
            }

            //DBから削除
            MDB.DB.SIDL.RemoveAll(c => c.SmallItem == TabPages[m_InDelRect].Name);

            //TabPageの削除
            TabPages.Remove(TabPages[m_InDelRect]);

            //予備として初期値に戻しておく
            m_InDelRect = -1;
        }

        /// <summary>
        /// Tabの移動を描画
        /// </summary>
        /// <param name="fromIndex">移動前</param>
        /// <param name="toIndex">移動先</param>
        private void ChangeTab(int fromIndex, int toIndex)
        {
            // Layout of this control and of its parent is suspended, so the removal and insertion
            // are shown as a single change.
            SuspendLayout();
            Parent.SuspendLayout();
            TabPage tp = TabPages[fromIndex];
            //この順番であれば、Jumpしない
            SelectedIndex = -1;
            TabPages.Remove(tp);
            TabPages.Insert(toIndex, tp);
            // The dragged page is now at toIndex, so later moves start from there, and it stays
            // selected.
            movingTabIndex = toIndex;
            SelectedIndex = movingTabIndex;

            ResumeLayout();
            Parent.ResumeLayout();
        }

        /// <summary>
        /// 移動処理終了
        /// </summary>
        private void FinMoving()
        {
            // There is nothing to save unless a drag is in progress. Clearing the index first
            // means a second call, such as MouseLeave after MouseUp, does nothing.
            if (movingTabIndex == -1)
            {
                return;
            }
            movingTabIndex = -1;

            //TabPageの並びが変わった処理(1～の順もDB上では0～になっているため)
            int tabNo = 0;
            foreach (TabPage tab in TabPages)
            {
                // Each tab's zero-based position is written to No in every SIDL row whose
                // SmallItem equals the tab's Text; tabs X,Y,Z give No 0,1,2.
                MDB.DB.SIDL.Where(c => c.SmallItem == tab.Text).ForEach(c => c.No = tabNo);/*DB変更分*/ tabNo++;
            }
        }
    }
}
