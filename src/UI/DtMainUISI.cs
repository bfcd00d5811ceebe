/*
 * Groups the main form's SI controls as one object: the tab pages, the SI host, VRF and segment
 * grids, the menu picture boxes and panels, the split containers and the detail tab control. No
 * property has an initializer, so every reference is null until the form assigns it.
 */
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class DtMainUISI
    {
        public TabPage SIPhyTab { get; set; }
        public TabPage SILogTab { get; set; }
        public TabPage PhyTab { get; set; }
        public TabPage LogTab { get; set; }
        public TabPage VlanTab { get; set; }
        public TabPage HostTab { get; set; }
        public TabPage PortTab { get; set; }
        public TabPage SegTab { get; set; }    //追加セグ
        public TabPage IPTab { get; set; }

        public SpSiHostDGV SiPhyHostDGV { get; set; }
        public SpSiVrfDGV SiLogHostDGV { get; set; }

        public SpSiSegDGV SiSegDGV { get; set; }  //追加セグ

        public PictureBox PictSiPhyMenu { get; set; }
        public PictureBox PictSiLogMenu { get; set; }

        public CcSplitContainer SplitSiPhy { get; set; }
        public CcSplitContainer SplitSiLog { get; set; }

        // 機器タブコントロール
        public SpDetailTabControl tabControl { get; set; }
        /// <summary>
        /// This PictMain is separate from the PictMain on DtMainUISiMenu; assigning one does not
        /// set the other.
        /// </summary>
        public PictureBox PictMain { get; set; }

        public Panel PanelPhyMenu { get; set; }
        public Panel PanelLogMenu { get; set; }
    }
}
