/*
 * Sets up a tab page holding a picture control, vertical and horizontal scroll bars and a white
 * panel. The picture and the panel are both docked to fill the page, and the scroll bars start
 * hidden.
 */
using System.Drawing;
using System.Windows.Forms;
using NetworkDesignAutomation.CustomControl;

namespace NetworkDesignAutomation.UI
{
    public class SpDetailTabPage:CcTabPage
    {
        public SpSiMainPicture Pict = new SpSiMainPicture();
        public SpVscrollBar VscrollBar = new SpVscrollBar();
        public SpHscrollBar HscrollBar = new SpHscrollBar();
        public Panel MainPanel = new Panel();

        public SpDetailTabPage()
        {
            this.MainPanel.BackColor = Color.White;


            this.HscrollBar.Visible = false;
            this.VscrollBar.Visible = false;
            this.Controls.Add(this.VscrollBar);
            this.Controls.Add(this.HscrollBar);
            this.Controls.Add(this.Pict);
            this.Controls.Add(this.MainPanel);
            this.MainPanel.Dock = DockStyle.Fill;

            this.Pict.BorderStyle = BorderStyle.FixedSingle;
            this.Pict.Dock = DockStyle.Fill;


        }

    }
}
