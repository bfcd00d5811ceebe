/*
 * A white tab page holding a VLAN logical picture that fills the page, plus horizontal and
 * vertical scroll bars that start hidden. The bars get no position or docking here.
 */
using NetworkDesignAutomation.CustomControl;
using System.Drawing;

namespace NetworkDesignAutomation.UI
{
    public class SpLogVlanTabPage : CcTabPage
    {
        public SpVlanLogPicture Pict = new SpVlanLogPicture();
        public SpVscrollBar VscrollBar = new SpVscrollBar();
        public SpHscrollBar HscrollBar = new SpHscrollBar();

        public SpLogVlanTabPage()
        {
            this.BackColor = Color.White;
            this.HscrollBar.Visible = false;
            this.VscrollBar.Visible = false;
            this.Controls.Add(VscrollBar);
            this.Controls.Add(HscrollBar);
            this.Controls.Add(Pict);
            Pict.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Pict.Dock = System.Windows.Forms.DockStyle.Fill;
        }
    }
}
