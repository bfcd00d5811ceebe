/*
 * A borderless text box that draws its own border on its parent and shows a red hint label below
 * itself when input is needed. After Initialize ties it to a combo box, every text or selection
 * change re-runs CheckText, which adds or removes the label. The parent's Paint handler then picks
 * the border colour from the label's visibility and the box's focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.RemoteLogin
{
    /// <summary>
    /// デバイス、コンソールにバインドされているテキストボック
    /// スの表示をフォーマット、非表示にすべきかの判定が必要
    /// なのでコンボボックスを引数に取る
    /// </summary>
    public class SpTextBox : TextBox
    {
        private ComboBox combo;
        private LabelCustom hintLabel;
        public SpTextBox()
        {
            Font = new Font("Meiryo UI", 9f);
        }
        /// <summary>
        /// Must be called once the box is already inside its parent, because it subscribes to
        /// Parent.Paint.
        /// </summary>
        public void Initialize(ComboBox combo, string hint)
        {

            this.combo = combo;
            hintLabel = new LabelCustom();
            hintLabel.Text = hint;
            hintLabel.ForeColor = Color.Red;
            hintLabel.Visible = false;
            this.TextChanged += SpTextBox_TextChanged;
            this.combo.SelectedIndexChanged += Combo_SelectedIndexChanged;
            Parent.Paint += Parent_Paint;
            BorderStyle = BorderStyle.None;
            CheckText();
        }
        private void Parent_Paint(object sender, PaintEventArgs e)
        {
            // The frame extends 3 pixels beyond the box on the left and right, 2 pixels above and
            // 4 pixels below.
            var rect = new Rectangle(
                Bounds.Left - 3,
                Bounds.Top - 2,
                Bounds.Width + 6,
                Bounds.Height + 6);
            if (hintLabel.Visible)
            {
                e.Graphics.DrawRectangle(Pens.Red, rect);
            }
            else if (Focused)
            {
                e.Graphics.DrawRectangle(Pens.LightBlue, rect);
            }
            else
            {
                e.Graphics.DrawRectangle(Pens.Black, rect);
            }
        }

        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckText();
        }

        private void SpTextBox_TextChanged(object sender, EventArgs e)
        {
            CheckText();
        }
        private void CheckText()
        {

            // The hint shows only when the combo has a selection, the box is editable and its text
            // is empty; any other case hides it.
            if (combo.SelectedItem.ValStr().Null())
            {
                HideHintLabel();
            }
            else if (ReadOnly)
            {
                HideHintLabel();
            }
            else if (Text.NotNull())
            {
                HideHintLabel();
            }
            else
            {
                SetHintLabel();
            }
        }
        private void SetHintLabel()
        {
            if (Parent.Controls.Contains(hintLabel))
            {
                return;
            }
            Parent.Controls.Add(hintLabel);
            // Placed under the box at twice its bottom margin; for example, Bottom 50 with
            // Margin.Bottom 3 puts the label at Top 56.
            hintLabel.Top = Bottom + (Margin.Bottom * 2);
            hintLabel.Left = Left;
            hintLabel.AutoSize = true;
            hintLabel.Visible = true;
            Parent.Refresh();
        }
        private void HideHintLabel()
        {
            if (Parent.Controls.Contains(hintLabel))
            {
                Parent.Controls.Remove(hintLabel);
                hintLabel.Visible = false;
                Parent.Refresh();
            }
        }

    }

}
