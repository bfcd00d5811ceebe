/*
 * Button with optional rotated text and a menu highlight. DisplayRotate stores the orientation and
 * hooks a custom paint handler that draws the text turned 90 degrees. A click stores this button's
 * MenuNumber in the shared SVM.MenuNumber and repaints the parent, so the matching button draws
 * its highlight.
 */
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class ButtonCustom : Button
    {
        /// <summary>
        /// -1 means the button belongs to no menu; it is then never highlighted and a click leaves
        /// SVM.MenuNumber unchanged.
        /// </summary>
        public int MenuNumber = -1;
        public ButtonCustom()
        {
            this.Font = new Font("Meiryo UI", 9);
        }
        public void Initialize(string text, int position, bool canfocus,int menuNumber)
        {
            DisplayRotate(text, position);
            SetCanFocus(canfocus);
            this.MenuNumber = menuNumber;
        }

        public void SetCanFocus(bool flag)
        {
            this.SetStyle(ControlStyles.Selectable, flag);
        }

        /// <summary>
        /// Position 0 keeps the normal Button text and adds no handler. Any other value clears
        /// Text, keeps the caption in customText and draws it in Button_Paint, so the base class
        /// does not draw it a second time.
        /// </summary>
        public void DisplayRotate(string text, int position)
        {
            this.position = position;
            if (position == 0)
                return;
            this.Text = "";
            this.customText = text;
            this.Paint += new PaintEventHandler(this.Button_Paint);
        }

        private int position;
        private string customText;
        private void Button_Paint(object sender, PaintEventArgs e)
        {
            // Width and height are swapped because the drawing happens after a 90-degree rotation,
            // where the control's height runs along the new x axis.
            var area = new Rectangle(1, 1, this.Height - 2, this.Width - 2);
            var brush = new SolidBrush(this.ForeColor);
            if (position == 1)
            {
                // Moves the origin to the bottom-left corner and turns it so the text reads
                // upward.
                e.Graphics.TranslateTransform(0F, this.Height);
                e.Graphics.RotateTransform(-90F);
            }
            else if (position == 2)
            {
                // Moves the origin to the top-right corner and turns it so the text reads
                // downward.
                e.Graphics.TranslateTransform(this.Width, 0F);
                e.Graphics.RotateTransform(90F);
            }

            // Only reached for rotated buttons, since this handler is hooked only when position is
            // not 0.
            if(MenuNumber != -1 && MenuNumber == SVM.MenuNumber)
            {
                e.Graphics.FillRectangle(Brushes.LightBlue,area);
                e.Graphics.DrawRectangle(Pens.Blue, area);
            }

            e.Graphics.DrawString(customText, this.Font, brush, area, CRF.CC);
            brush.Dispose();
        }

        protected override void OnClick(EventArgs e)
        {
            if(MenuNumber != -1)
            {
                SVM.MenuNumber = MenuNumber;
                // Refreshing the parent repaints sibling buttons too, so the previous selection
                // loses its highlight.
                Parent.Refresh();
            }
            base.OnClick(e);
        }
    }
}
