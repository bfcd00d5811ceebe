/*
 * Extends the base tab control with a second context menu for sheet handling on the physical and
 * logical pages. Initialize supplies those two pages and their SpDetailTabControls, and it must
 * run before the sheet menu is used, since every handler goes through SiTabControl. SiTabControl
 * resolves to the physical control when the physical page is selected and to the logical one
 * otherwise. Mouse enter restores TabListMenuStrip, and mouse leave switches to the sheet menu
 * when a detail page is selected. The add, delete and rename items pass straight through to the
 * resolved control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.UI
{

    public class SpMainTabControl : CcTabControl
    {

        public SpMainTabControl()
        {

            //ui
            this.addToolItem.Text = Resources.Menu_Add;
            this.addToolItem.Click += AddToolItem_Click;
            this.delToolItem.Text = Resources.Menu_Del;
            this.delToolItem.Click += DelToolItem_Click;
            this.changeNameToolItem.Text = Resources.Menu_ChangeSheetName;
            this.changeNameToolItem.Click += ChangeNameToolItem_Click;
            this.moveSheetToolItem.Text = Resources.Menu_MoveSheet;
            this.detailTabMenuStrip.Items.AddRange(new ToolStripMenuItem[] { this.addToolItem, this.delToolItem, this.changeNameToolItem, this.moveSheetToolItem });


            this.MouseEnter += SpMainTabControl_MouseEnter;
            this.MouseLeave += SpMainTabControl_MouseLeave;
            this.detailTabMenuStrip.Opening += DetailTabMenuStrip_Opening;

        }


        /// <summary>
        /// Until this runs, the page fields are null, so isDetailTab is false unless nothing is
        /// selected, and SiTabControl returns null.
        /// </summary>
        public void Initialize(TabPage SiPhyTab, TabPage SiLogTab, SpDetailTabControl SiPhyTabControl, SpDetailTabControl SiLogTabControl)
        {
            this.SiPhyTab = SiPhyTab;
            this.SiLogTab = SiLogTab;
            this.SiPhyTabControl = SiPhyTabControl;
            this.SiLogTabControl = SiLogTabControl;
        }

        private void SpMainTabControl_MouseEnter(object sender, EventArgs e)
        {
            this.ContextMenuStrip = TabListMenuStrip;
        }
        private void SpMainTabControl_MouseLeave(object sender, EventArgs e)
        {

            // On any other page the tab-list menu stays in place; only the physical and logical
            // pages get the sheet menu.
            if (this.isDetailTab == false) { this.ContextMenuStrip = TabListMenuStrip; return; }
            this.ContextMenuStrip = detailTabMenuStrip;
        }


        #region member
        TabPage SiPhyTab;
        TabPage SiLogTab;
        SpDetailTabControl SiPhyTabControl;
        SpDetailTabControl SiLogTabControl;

        /// <summary>
        /// Re-evaluated on every access, so it always follows the currently selected main tab.
        /// </summary>
        SpDetailTabControl SiTabControl
        {
            get
            {
                return GetSiTabControl();
            }
        }

        bool isDetailTab
        {
            get
            {
                return GetisDetailTab();
            }
        }



        ContextMenuStrip detailTabMenuStrip = new ContextMenuStrip();
        ToolStripMenuItem addToolItem = new ToolStripMenuItem();
        ToolStripMenuItem delToolItem = new ToolStripMenuItem();
        ToolStripMenuItem changeNameToolItem = new ToolStripMenuItem();
        ToolStripMenuItem moveSheetToolItem = new ToolStripMenuItem();


        #endregion

        #region detailContextMenu


        private void ChangeNameToolItem_Click(object sender, EventArgs e)
        {
            this.SiTabControl.ChangeName();
        }

        private void DelToolItem_Click(object sender, EventArgs e)
        {
            this.SiTabControl.DeleteTab();
        }

        private void AddToolItem_Click(object sender, EventArgs e)
        {
            this.SiTabControl.AddTab();
        }

        private void DetailTabMenuStrip_Opening(object sender, CancelEventArgs e)
        {

            // Rebuilt on every opening, with one item per sheet. It is cleared first so items from
            // earlier openings do not pile up.
            this.moveSheetToolItem.DropDownItems.Clear();
            foreach (TabPage page in SiTabControl.TabPages)
            {
                ToolStripMenuItem newItem = new ToolStripMenuItem();
                newItem.Text = page.Text;
                newItem.Click += SiTabSelectItem_Click;

                // Matching is by text, so if sheets share a name, every item with that name is
                // checked.
                if (this.SiTabControl.SelectedTab.Text == newItem.Text)
                {
                    newItem.Checked = true;
                }

                this.moveSheetToolItem.DropDownItems.Add(newItem);
            }
        }

        /// <summary>
        /// Selects the first sheet whose text equals the clicked item, so when names repeat, the
        /// first sheet with that name wins.
        /// </summary>
        private void SiTabSelectItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            foreach (TabPage page in SiTabControl.TabPages)
            {
                if (page.Text == item.Text)
                {
                    SiTabControl.SelectTab(page);
                    break;
                }
            }
        }

        private bool GetisDetailTab()
        {
            if (this.SelectedTab == this.SiPhyTab || this.SelectedTab == this.SiLogTab)
                return true;

            return false;

        }

        /// <summary>
        /// Any selection other than the physical page, including tabs that are not detail tabs,
        /// yields the logical control.
        /// </summary>
        private SpDetailTabControl GetSiTabControl()
        {
            if (this.SelectedTab == this.SiPhyTab)
                return this.SiPhyTabControl;

            return this.SiLogTabControl;
        }
        #endregion
    }
}
