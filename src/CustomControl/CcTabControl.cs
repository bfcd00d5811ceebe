/*
 * Owner-draws the tabs of a TabControl and draws a small cross on the selected tab when its Name
 * is in CanDeleteTab; clicking that cross removes the tab. MouseMove records in m_InDelRect
 * whether the pointer is over that cross. DrawItem reads it to shade the cross, and MouseClick
 * reads it to decide on deletion, so a click only deletes after a move has set it. Switching away
 * from a tab or deleting one goes through ActionLeave, which may ask the user to delete error rows
 * in the tab's grid and then runs the page's LeaveAction. Selecting a tab runs its EnterAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.CustomControl
{
    public class CcTabControl : TabControl
    {
        /// <summary>
        /// Index of the tab whose cross the pointer is over, or -1 when none.
        /// </summary>
        protected int m_InDelRect = -1;

        protected ContextMenuStrip TabListMenuStrip;

        /// <summary>
        /// Holds TabPage.Name values, not Text; a deleted tab's name is removed from this list.
        /// </summary>
        public virtual List<string> CanDeleteTab { get; set; } = new List<string>();

        public CcTabControl()
        {
            TabListMenuStrip = new ContextMenuStrip
            {
                Name = nameof(TabListMenuStrip),
                Size = new Size(61, 4)
            };

            // The menu's items are rebuilt on each opening, so the tab list it shows is always
            // current.
            TabListMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(TabListOpening);
            
            ContextMenuStrip = TabListMenuStrip;
            
            // With OwnerDrawFixed, tabControl_DrawItem paints all of each tab's background and
            // text.
            DrawMode = TabDrawMode.OwnerDrawFixed;
            DrawItem += tabControl_DrawItem;
            MouseMove += tabControl_MouseMove;
            MouseClick += tabControl_MouseClick;
            // Horizontal padding of 15 leaves room for the 10-pixel cross, which is placed 15
            // pixels in from each tab's right edge.
            Padding = new Point(15, 3);
            this.Margin = new Padding(15, 3, 3, 3);
            // Cancelling Deselecting keeps the current tab selected when ActionLeave returns
            // false.
            this.Deselecting += new TabControlCancelEventHandler(this.EventLeave);
            this.SelectedIndexChanged += CcTabControl_SelectedIndexChanged;
        }

        /// <summary>
        /// Steps forward one tab and wraps from last to first; with 3 tabs, index 2 becomes 0.
        /// </summary>
        public void TabMoveToFront()
        {
            if (SelectedIndex < this.TabPages.Count - 1)
            {
                SelectedIndex++;
            }
            else
            {
                SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Steps back one tab and wraps from first to last; with 3 tabs, index 0 becomes 2.
        /// </summary>
        public void TabMoveToBack()
        {
            if (SelectedIndex != 0)
            {
                SelectedIndex--;
            }
            else
            {
                SelectedIndex = this.TabPages.Count - 1;
            }
        }

        public bool ActionLeave()
        {
            return ActionLeave(SelectedTab);
        }
        private void EventLeave(object sender ,TabControlCancelEventArgs e)
        {
            if (ActionLeave(e.TabPage)) return;
            
            e.Cancel = true;
        }
        private void CcTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedTab is CcTabPage ccSelectedTab)
            {
                ccSelectedTab.EnterAction();
            }
        }

        private void tabControl_MouseClick(object sender, MouseEventArgs e)
        {
            // The cross hit test was already done in MouseMove when m_InDelRect was set; here the
            // click is only checked against that tab's whole rectangle.
            if (m_InDelRect == -1) return;

            var delRect = GetTabRect(m_InDelRect);
            if (delRect.Left <= e.X && e.X <= delRect.Right &&
                delRect.Top <= e.Y && e.Y <= delRect.Bottom)
            {
                ActionSheetDelete();
            }
        }

        // TABの描画
        private void tabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (TabPages.Count <= e.Index) return;

            Brush brush;
            // The selected tab is filled white and the others use the system control colour.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) { 
                brush = Brushes.White;
            }
            else
            {
                brush = SystemBrushes.Control;
            }
            
            StringFormat sf = new StringFormat
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center
            };

            e.Graphics.FillRectangle(brush, e.Bounds);
            e.Graphics.DrawString(TabPages[e.Index].Text, e.Font, Brushes.Black, e.Bounds, sf);

            // The cross is drawn only on the tab that is both selected and listed in CanDeleteTab.
            if (CanDeleteTab.Contains(TabPages[e.Index].Name) && (e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // A 10x10 square whose left edge is 15 pixels inside the tab's right edge, centred
                // vertically; with Top 2 and Height 20 its top is 2 + (20-10)/2 = 7.
                Rectangle rect = new Rectangle(e.Bounds.Right - 15, e.Bounds.Top + (e.Bounds.Height - 10) / 2, 10, 10);

                e.Graphics.DrawLine(Pens.Gray,
                            rect.Left + 1, rect.Top + 1,
                            rect.Right - 1, rect.Bottom - 1);
                e.Graphics.DrawLine(Pens.Gray,
                    rect.Right - 1, rect.Top + 1,
                    rect.Left + 1, rect.Bottom - 1);
                
                // While the pointer is over the cross, it gets a half-transparent (alpha 128)
                // light grey overlay.
                if (m_InDelRect == e.Index)
                {
                    SolidBrush b = new SolidBrush(Color.FromArgb(128, Color.LightGray));

                    e.Graphics.FillRectangle(b, rect);
                }
            }

            sf.Dispose();
        }

        protected virtual void tabControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Builds the same square as DrawItem but only for the selected tab, so only the
            // selected tab can be marked.
            Point p = this.PointToClient(Cursor.Position);
            Rectangle tabRect = GetTabRect(this.SelectedIndex);
            var rect = new Rectangle(tabRect.Right - 15, tabRect.Top + (tabRect.Height - 10) / 2, 10, 10);

            if (CanDeleteTab.Contains(TabPages[SelectedIndex].Name) && rect.Left <= p.X && p.X <= rect.Right &&
                                                                       rect.Top <= p.Y && p.Y <= rect.Bottom)
            {
                // The early returns skip Refresh when the state has not changed, so a full repaint
                // happens only on entering or leaving the cross.
                if (m_InDelRect == SelectedIndex) return;
                m_InDelRect = SelectedIndex;
            }
            else
            {
                if (m_InDelRect == -1) return;
                m_InDelRect = -1;
            }
            this.Refresh();
        }

        // その他メニュー内にタブの一覧を表示
        protected virtual void TabListOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A menu item is checked when its text equals the selected tab's Text.
            ContextMenuStrip.Items.Clear();

            foreach (TabPage tab in this.TabPages)
            {
                var item = new ToolStripMenuItem();
                item.Text = tab.Text;
                item.Click += TabSelectItem_Click;
                if (SelectedTab.Text == item.Text)
                {
                    item.Checked = true;
                }

                ContextMenuStrip.Items.Add(item);
            }
        }

        protected void TabSelectItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            foreach (TabPage tab in this.TabPages)
            {
                // Matching is by Text, so when two tabs have the same text, only the first one can
                // be picked from the menu.
                if (tab.Text == item.Text)
                {
                    this.SelectTab(tab);
                    return;
                }
            }
        }
        
        protected virtual void ActionSheetDelete()
        {
            // Deletion uses the same check as switching tabs, so declining to delete error rows
            // also stops the deletion, and the page's LeaveAction runs before it is removed.
            if (!ActionLeave(TabPages[m_InDelRect])) return;

            // The name is removed first because both lines look the page up again through
            // m_InDelRect.
            CanDeleteTab.Remove(TabPages[m_InDelRect].Name);
            TabPages.Remove(TabPages[m_InDelRect]);
            // Resetting prevents a later click from acting on an index that now points to a
            // different tab.
            m_InDelRect = -1;
        }

        /// <summary>
        /// dgvでエラー行が存在する場合messageBoxを表示して返す
        /// 指示に従ってエラー行を削除
        /// </summary>
        /// <returns></returns>
        protected bool ActionLeave(TabPage tabPage)
        {
            // LeaveAction runs only after the grid check allows leaving.
            if (!CheckDgvCanLeave(tabPage)) return false;
            
            if (tabPage is CcTabPage ccTabPage)
            {
                ccTabPage.LeaveAction();
            }

            return true;
        }

        private bool CheckDgvCanLeave(TabPage tabPage)
        {
            // A null tab, a tab with no grid, or a grid with no data list always lets the user
            // leave.
            if (tabPage == null) return true;

            var dgv = tabPage.Controls.GetDGV();
            if (dgv == null) return true;

            var datalist = dgv.GetDataList();
            if (datalist == null) return true;

            // A row counts as an error when its Filter is not Drop and its Flag is from 1 to 19;
            // Flag 5 counts, but Flag 0 or 20 does not.
            if (datalist.Any(x => x.Filter != BaseItems.Filters.Drop && 0 < x.Flag && x.Flag < 20))
            {
                // Yes deletes the error rows and lets the user leave; any other answer keeps the
                // user on the tab.
                if (CEM.Q(CEM.AskDeleteData) == DialogResult.Yes)
                {
                    dgv.DeleteErrData();
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
    }
}
