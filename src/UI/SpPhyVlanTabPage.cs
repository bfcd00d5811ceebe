/*
 * A white tab page holding a VLAN physical picture that fills the page, plus horizontal and
 * vertical scroll bars that start hidden. The bars get no position or docking here.
 */
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using System.Drawing;

namespace NetworkDesignAutomation.UI
{
    public class SpPhyVlanTabPage : CcTabPage
    {
        public SpVlanPhyPicture Pict = new SpVlanPhyPicture();
        public SpVscrollBar VscrollBar = new SpVscrollBar();
        public SpHscrollBar HscrollBar = new SpHscrollBar();

        public SpPhyVlanTabPage()
        {
            this.BackColor = Color.White;
            this.HscrollBar.Visible = false;
            this.VscrollBar.Visible = false;
            this.Controls.Add(VscrollBar);
            this.Controls.Add(HscrollBar);
            // The picture is added after both bars and is then set to fill the page with a single
            // border.
            this.Controls.Add(Pict);
            Pict.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Pict.Dock = System.Windows.Forms.DockStyle.Fill;
        }
    }
}
