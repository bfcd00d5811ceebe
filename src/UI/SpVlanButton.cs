/*
 * Provides a view-switch button tied by Initialize to a split container and two tab controls. Type
 * 0 shows both tab controls with a movable half split, type 1 shows only the physical one and type
 * 2 only the logical one. A click stores the type in the shared SVM.VlanMenuNumber, rearranges the
 * split and refreshes the parent. Any button whose type matches that shared number then paints
 * itself highlighted.
 */
using NetworkDesignAutomation.Common;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Pens = System.Drawing.Pens;
using Brushes = System.Drawing.Brushes;
using Rectangle = System.Drawing.Rectangle;




namespace NetworkDesignAutomation.UI
{

    public class SpVlanButton : Button
    {


        SplitContainer split;
        TabControl tabcontrolPhy;
        TabControl tabcontrolLog;
        int type;
        public SpVlanButton()
        {
            // Not selectable, so clicking it does not take the focus.
            this.SetStyle(ControlStyles.Selectable, false);
            
        }
        public void Initialize(SplitContainer split, TabControl tabcontrolPhy, TabControl tabcontrolLog, int type)
        {
            this.split = split;
            this.type = type;
            this.tabcontrolPhy = tabcontrolPhy;
            this.tabcontrolLog = tabcontrolLog;


        }

        protected override void OnPaint(PaintEventArgs pevent)
        {

            base.OnPaint(pevent);
            if (SVM.VlanMenuNumber == this.type)
            {
                // Inset by one pixel so the blue frame sits inside the button. The text is redrawn
                // over the fill using the CRF.CC format.
                Rectangle r = new Rectangle(1, 1, this.Width - 2, this.Height - 2);
                pevent.Graphics.FillRectangle(Brushes.LightBlue, r);
                pevent.Graphics.DrawRectangle(Pens.Blue, r);
                pevent.Graphics.DrawString(this.Text, this.Font, Brushes.Black, r, CRF.CC);

            }
        }

        protected override void OnClick(System.EventArgs e)
        {

            SVM.VlanMenuNumber = this.type;
            switch (this.type)
            {
                case 0:
                    this.tabcontrolLog.Visible = true;
                    this.tabcontrolPhy.Visible = true;
                    // A split container 400 pixels high gets its splitter at 200 and stays
                    // draggable.
                    this.split.SplitterDistance = this.split.Height / 2;
                    this.split.IsSplitterFixed = false;
                    this.split.SplitterWidth = 4;

                    break;

                case 1:
                    this.tabcontrolPhy.Visible = true;
                    this.tabcontrolLog.Visible = false;
                    // The splitter is moved to the full height and locked with a 1-pixel width, so
                    // it cannot be dragged.
                    this.split.SplitterDistance = this.split.Height;
                    this.split.IsSplitterFixed = true;
                    this.split.SplitterWidth = 1;
                    break;

                case 2:

                    this.tabcontrolPhy.Visible = false;
                    this.tabcontrolLog.Visible = true;
                    // The splitter is moved to the start and locked, mirroring type 1.
                    this.split.SplitterDistance = 0;
                    this.split.IsSplitterFixed = true;
                    this.split.SplitterWidth = 1;

                    break;
            }

            base.OnClick(e);
            // Refreshing the parent repaints the sibling buttons, so the previous highlight
            // clears. A type outside 0–2 only updates the shared number.
            this.Parent.Refresh();

        }
    }
}
