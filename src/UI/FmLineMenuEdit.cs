/*
 * Edits one ItemsCableDL line definition, or creates a new one when the constructor gets null. The
 * constructor fills the weight and line-style lists and hooks owner drawing. Load places the form
 * at the cursor and copies the item's fields into the controls. BtnOK and BtnCancel only set
 * isCancel and close; FormClosing then does the work. It saves unless the edit was cancelled, the
 * first type is empty, or validation of the composed line-type text fails. Saving either appends a
 * new item to cfg.data.DB.CableDL or writes the control values back into the given item.
 */
using CommonClass;

using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace NetworkDesignAutomation.UI
{
    public partial class FmLineMenuEdit : Form
    {
        /// <summary>
        /// Starts true, so closing by the title bar saves nothing; only BtnOK_Click clears it
        /// before FormClosing runs.
        /// </summary>
        private bool isCancel { get; set; } = true;
        /// <summary>
        /// Null means create mode: FormClosing builds a new item instead of updating this one.
        /// </summary>
        private ItemsCableDL myLine;

        public FmLineMenuEdit(ItemsCableDL myLine)
        {
            InitializeComponent();
            this.myLine = myLine;

            List<string> data = new List<string>();
            // Weights are the strings "1" to "6", so Load's IndexOf(myLine.Weight) matches only a
            // stored string in that set.
            for (int i = 1; i <= 6; i++)
            {
                data.Add(i.ToString());
            }
            ComboWeight.Items.AddRange(data.ToArray());
            // Default choices give a new item weight "1" and the first line style unless the user
            // changes them.
            ComboWeight.SelectedIndex = 0;
            ComboLineStyle.Items.AddRange(GLN.LineArrayAll);
            ComboLineStyle.SelectedIndex = 0;

            ComboLineStyle.DrawItem += new DrawItemEventHandler(ComboLineStyle_DrawItem);
            ComboLineStyle.DropDown += new EventHandler(ComboLineStyle_DropDown);
        }

        private void ComboLineStyle_DropDown(object sender, EventArgs e)
        {
            // The text is read before Clear, because clearing drops the selection; it is restored
            // only if the refilled list still holds it, otherwise nothing is selected.
            string selectedText = ComboLineStyle.Text;
            ComboLineStyle.Items.Clear();
            ComboLineStyle.Items.AddRange(GLN.LineArrayAll);
            if (GLN.LineArrayAll.Contains(selectedText))
            {
                ComboLineStyle.SelectedItem = selectedText;
            }

        }

        private void ComboLineStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            ComboBox cbo = sender as ComboBox;

            // An index of -1 means no list item is being drawn, so the combo's current text is
            // used instead.
            string text = e.Index > -1 ? cbo.Items[e.Index].ToString() : cbo.Text;
            Font font = new Font(text, cbo.Font.Size);
            Brush foreBrush = new SolidBrush(e.ForeColor);
            Pen pen = new Pen(foreBrush, 1);
            if (text == GLN.Dot)
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            }
            else
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            }

            // Centres the text vertically: with a bounds height of 20, a text height of 14 and a
            // DpiScale of 1, y = (20 - 14) * 1 / 2 = 3.
            float y = (e.Bounds.Height - e.Graphics.MeasureString(text, font).Height) * SVM.DpiScale / 2;
            // The text starts 25 px in to leave room for the sample stroke drawn from x+2 to x+16.
            e.Graphics.DrawString(text, font, foreBrush, e.Bounds.X + 25, e.Bounds.Y + y);
            if (text.NotNull())
            {
                // The sample stroke is dotted only for GLN.Dot and solid for every other style.
                e.Graphics.DrawLine(pen, e.Bounds.X + 2, e.Bounds.Y + 10, e.Bounds.X + 16, e.Bounds.Y + 10);
            }
            // The font, brush and pen are created on every DrawItem call, so they are disposed
            // here each time.
            font.Dispose();
            foreBrush.Dispose();
            pen.Dispose();
            e.DrawFocusRectangle();
        }

        private void FmLineMenuEdit_Load(object sender, EventArgs e)
        {
            SetLocation();
            // Reset on every load so an earlier OK does not carry over if the form is shown again.
            isCancel = true;
            if (myLine != null)
            {
                TextLineType1.Text = myLine.Category1;
                TextLineType2.Text = myLine.Category2;
                TextSpeed.Text = myLine.Speed;
                // An IndexOf of -1 means a stored value is missing from the list, so the default
                // selection from the constructor stays.
                int idx = ComboWeight.Items.IndexOf(myLine.Weight);
                if (idx > -1)
                {
                    ComboWeight.SelectedIndex = idx;
                }
                BtnColor.BackColor = myLine.ColorSave.GetColor();
                // IsStack is stored as an int: 1 means checked, and any other value shows as
                // unchecked.
                ChkStack.Checked = myLine.IsStack == 1;

                idx = ComboLineStyle.Items.IndexOf(myLine.LineStyleSave);
                if (idx != -1)
                {
                    ComboLineStyle.SelectedIndex = idx;
                }
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            isCancel = false;
            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            isCancel = true;
            this.Close();
        }

        private void BtnColor_Click(object sender, EventArgs e)
        {
            CustomControl.ButtonCustom btnSender = (CustomControl.ButtonCustom)sender;
            colorDialog.Color = btnSender.BackColor;
            // The dialog result is ignored; on cancel, Color still holds the button's colour
            // assigned above, so the button keeps that colour.
            colorDialog.ShowDialog();
            btnSender.BackColor = colorDialog.Color;
        }

        private void FmLineMenuEdit_Shown(object sender, EventArgs e)
        {
            TextLineType1.Focus();
        }

        private void FmLineMenuEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isCancel)
            {
                return;
            }
            // With an empty first type the form still closes, but nothing is saved.
            if (TextLineType1.Text.Null())
            {
                return;
            }
            // Validation runs only for a new item or when the composed line type differs from
            // myLine.Text, so an unchanged name is not checked again.
            if (myLine == null || myLine.Text != CCF.GetLineType(TextLineType1.Text, TextLineType2.Text, TextSpeed.Text))
            {
                // A nonzero result from CheckIsValidText returns without saving while the close
                // goes on.
                if (CFV.CheckIsValidText(CCF.GetLineType(TextLineType1.Text, TextLineType2.Text, TextSpeed.Text))!=0)
                {
                    return;
                }
            }
            if (myLine == null)
            {
                ItemsCableDL newS = new ItemsCableDL
                {
                    Category1 = TextLineType1.Text,
                    Category2 = TextLineType2.Text,
                    LineStyleSave = ComboLineStyle.Text,
                    Speed = TextSpeed.Text,
                    Weight = ComboWeight.Text,
                    ColorSave = BtnColor.BackColor.ToArgb(),
                    IsStack = ChkStack.Checked ? 1 : 0
                };
                cfg.data.DB.CableDL.Add(newS);
            }
            else
            {
                myLine.Category1 = TextLineType1.Text;
                myLine.Category2 = TextLineType2.Text;
                myLine.LineStyleSave = ComboLineStyle.Text;
                myLine.Speed = TextSpeed.Text;
                myLine.Weight = ComboWeight.Text;
                myLine.ColorSave = BtnColor.BackColor.ToArgb();
                myLine.IsStack = ChkStack.Checked ? 1 : 0;
            }

        }
        /// <summary>
        /// Draws a 1 px black frame just outside each ComboBox child whose FlatStyle is not
        /// Standard.
        /// </summary>
        private void FmLineMenuEdit_Paint(object sender, PaintEventArgs e)
        {
            foreach (Control item in this.Controls)
            {
                ComboBox cbo = item as ComboBox;
                if (cbo != null)
                {
                    if (cbo.FlatStyle != FlatStyle.Standard)
                    {
                        e.Graphics.DrawLine(Pens.Black, cbo.Left, cbo.Top - 1, cbo.Left + cbo.Width, cbo.Top - 1);
                        e.Graphics.DrawLine(Pens.Black, cbo.Left, cbo.Top + cbo.Height, cbo.Left + cbo.Width, cbo.Top + cbo.Height);
                        e.Graphics.DrawLine(Pens.Black, cbo.Left - 1, cbo.Top, cbo.Left - 1, cbo.Top + cbo.Height);
                        e.Graphics.DrawLine(Pens.Black, cbo.Left + cbo.Width, cbo.Top, cbo.Left + cbo.Width, cbo.Top + cbo.Height);

                    }

                }
            }
        }

        protected void SetLocation()
        {
            Point position = Cursor.Position;
            // Puts the form's right edge 20 px right of the cursor: with the cursor at X 800 and a
            // width of 400, Left is 420.
            this.Left = position.X - this.Width + 20;
            this.Top = position.Y;
        }
    }
}
