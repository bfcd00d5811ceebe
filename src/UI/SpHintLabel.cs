/*
 * Shows a yellow hint label on top of a PictureBox for either a drawing object or a line, using
 * one of three coordinate sets: plain, Si-prefixed, or rack coordinates. Each show method stores
 * the item and the offsets, sets the text from the item's HintText, attaches the label to the
 * picture and moves it back inside the picture's bounds. HideHint detaches it and remembers the
 * item it hid, so a repeat show for that same item is skipped until a hint for another item has
 * been shown and hidden. CheckIsVisible and a hover on the label itself also route through
 * HideHint.
 */
using NetworkDesignAutomation.DataBase;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{

    public class SpHintLabel : Label
    {

        /// <summary>
        /// Exactly one of obj and line is set while the hint is shown; both are cleared on hide.
        /// </summary>
        BsItemsObject obj = null;
        BsItemsLine line = null;
        PictureBox pict;
        int difX = 0;
        int difY = 0;
        /// <summary>
        /// Set by HideHint; a show call for the same object returns early, and hiding a line hint
        /// clears it.
        /// </summary>
        BsItemsObject previousObj;
        BsItemsLine previousLine;
        public SpHintLabel()
        {
            this.AutoSize = true;
            this.BackColor = Color.LightYellow;
            this.Font = new Font("MS UI Gothic", 9);
            this.Visible = false;
            this.MouseHover += EventMouseHover;
        }

        /// <summary>
        /// Placement uses the item's Left/Top/Right/Bottom, offset by difX and difY.
        /// </summary>
        public void ShowHint(BsItemsObject obj, PictureBox pict, int x, int y, int difX, int difY)
        {

            // Stops the hint from reappearing for the object just hidden, e.g. after the label hid
            // itself on hover.
            if (previousObj == obj)
            {
                return;
            }

            this.Visible = false;
            this.difX = difX;
            this.difY = difY;
            this.pict = pict;
            this.obj = obj;
            this.line = null;
            this.Location = new Point(x, y);
            this.Text = obj.HintText;

            AdjustHintLabel();


            pict.Controls.Add(this);
            this.Visible = true;

        }

        public void ShowHint(BsItemsLine line, PictureBox pict, int x, int y, int difX, int difY)
        {
            if (previousLine == line)
            {
                return;
            }

            this.Visible = false;
            this.difX = difX;
            this.difY = difY;
            this.pict = pict;
            this.line = line;
            this.obj = null;
            this.Location = new Point(x, y);
            this.Text = line.HintText;

            pict.Controls.Add(this);
            AdjustHintLabel();

            this.Visible = true;
        }

        /// <summary>
        /// Same flow as ShowHint, but positions against the object's Si coordinates.
        /// </summary>
        public void SiShowHint(BsItemsObject obj, PictureBox pict, int x, int y, int difX, int difY)
        {

            if (previousObj == obj)
            {
                return;
            }

            this.Visible = false;
            this.difX = difX;
            this.difY = difY;
            this.pict = pict;
            this.obj = obj;
            this.line = null;
            this.Location = new Point(x, y);
            this.Text = obj.HintText;

            pict.Controls.Add(this);
            SiAdjustHintLabel();

            this.Visible = true;

        }

        public void SiShowHint(BsItemsLine line, PictureBox pict, int x, int y, int difX, int difY)
        {
            if (previousLine == line)
            {
                return;
            }

            this.Visible = false;
            this.difX = difX;
            this.difY = difY;
            this.pict = pict;
            this.line = line;
            this.obj = null;
            this.Location = new Point(x, y);
            this.Text = line.HintText;

            pict.Controls.Add(this);
            SiAdjustHintLabel();

            this.Visible = true;
        }

        /// <summary>
        /// Only ItemsHostDL objects get repositioned; any other object keeps the given (x, y) even
        /// if the label overflows the picture.
        /// </summary>
        public void RackShowHint(BsItemsObject obj, PictureBox pict, int x, int y, int difX, int difY)
        {

            if (previousObj == obj)
            {
                return;
            }

            this.Visible = false;
            this.difX = difX;
            this.difY = difY;
            this.pict = pict;
            this.obj = obj;
            this.line = null;
            this.Location = new Point(x, y);
            this.Text = obj.HintText;

            pict.Controls.Add(this);
            RackAdjustHintLabel();

            this.Visible = true;
        }

        /// <summary>
        /// Does nothing when already hidden. The remembered item is whichever of obj or line was
        /// showing, and the other one is reset to null.
        /// </summary>
        public void HideHint()
        {
            if (this.Visible)
            {

                this.pict.Controls.Remove(this);
                this.Visible = false;

                if (this.obj != null)
                {
                    this.previousObj = obj;
                    this.previousLine = null;
                }
                else if (this.line != null)
                {
                    this.previousObj = null;
                    this.previousLine = line;
                }

                this.obj = null;
                this.line = null;
            }
        }

        /// <summary>
        /// Returns true only while the label is showing this very object. If it is showing anything
        /// else, the label is hidden and that other item is remembered.
        /// </summary>
        public bool CheckIsVisible(BsItemsObject obj)
        {

            if (!this.Visible) return false;
            if (obj != this.obj)
            {
                this.HideHint();
                return false;
            }

            return true;
        }
        public bool CheckIsVisible(BsItemsLine line)
        {

            if (!this.Visible) return false;
            if (line != this.line)
            {
                this.HideHint();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hovering over the label hides it, so it does not stay under the pointer.
        /// </summary>
        private void EventMouseHover(object sender, System.EventArgs e)
        {
            this.HideHint();
        }

        private void AdjustHintLabel()
        {
            if (obj != null)
            {
                CommonAdjstHintLabel(obj.Left, obj.Top, obj.Right, obj.Bottom);
            }
            else
            {
                CommonAdjstHintLabel(line.Left, line.Top, line.Right, line.Under);
            }

        }

        private void RackAdjustHintLabel()
        {
            if (obj is ItemsHostDL) {

                var rack= (ItemsHostDL) obj;
                CommonAdjstHintLabel(rack.rLeft,rack.rTop,rack.rRight,rack.rBottom);
            }
        }
        private void SiAdjustHintLabel()
        {
            if (obj != null)
            {
                CommonAdjstHintLabel(obj.SiLeft, obj.SiTop, obj.SiRight, obj.SiBottom);
            }
            else
            {
                CommonAdjstHintLabel(line.SiLeft, line.SiTop, line.SiRight, line.SiUnder);
            }

        }

        /// <summary>
        /// If the label runs past the picture's right edge, it moves to the item's left with a
        /// 5-pixel gap. For example, left 100 and width 80 give Left 15. If that is negative (left
        /// 50 gives -35), it is centred under the item instead: with right 90, Left becomes
        /// (50+90-80)/2 = 30 and Top becomes bottom - 5. The bottom check runs afterwards and can
        /// override that Top, moving the label above the item. difX and difY are subtracted
        /// throughout.
        /// </summary>
        private void CommonAdjstHintLabel(float left, float top, float right, float bottom)
        {
            if (this.Right > pict.Width)
            {

                this.Left = (int)(left - this.Width - 5 - difX);
                if (this.Left < 0)
                {
                    this.Left = (int)((left + right - this.Width) / 2 - difX);
                    this.Top = (int)(bottom - 5 - difY);
                }
            }
            if (this.Bottom > pict.Height)
            {
                this.Top = (int)(top - this.Height - 5 - difY);
            }


        }

    }
}
