using CommonClass;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    /// <summary>
    /// Text box that colors a required empty field pink. It can also show a red hint label
    /// beside itself while focused. Subclasses change the focus behaviour by overriding
    /// TextBoxCustom_Enter and TextBoxCustom_Leave.
    /// </summary>
    public class TextBoxCustom : TextBox
    {
        private bool isNotNull;
        protected LabelCustom hintLabel;

        public TextBoxCustom()
        {
            Font = new Font("Meiryo UI", 9);
        }

        /// <summary>
        /// 初期化(Not Null判断をするかどうか)
        /// </summary>
        /// <param name="isNotNull">Not Null判断をするかどうか</param>
        public void Initialize(bool isNotNull)
        {
            this.isNotNull = isNotNull;
            if (this.isNotNull) { CheckText(); }

            Leave += TextBoxCustom_Leave;
            Enter += TextBoxCustom_Enter;
            TextChanged += TextBoxCustom_TextChanged;
        }

        /// <summary>
        /// 初期化(Not Null判断をするかどうか, ヒント文)
        /// </summary>
        /// <param name="isNotNull">Not Null判断をするかどうか</param>
        /// <param name="hint">ヒント文</param>
        public void Initialize(bool isNotNull, string hint)
        {
            // The hint label is created only for a non-empty hint.
            if (hint.NotNull())
            {
                hintLabel = new LabelCustom();
                hintLabel.Text = hint;
                hintLabel.ForeColor = Color.Red;
            }
            Initialize(isNotNull);
        }

        /// <summary>
        /// テキストの状態をチェック、背景色反映
        /// </summary>
        public void CheckText()
        {
            if (Text.Null())
            {
                BackColor = Color.LightPink;
            }
            else
            {
                BackColor = Color.White;
            }
        }

        private void TextBoxCustom_TextChanged(object sender, EventArgs e)
        {
            if (isNotNull)
            {
                CheckText();
            }
        }

        /// <summary>
        /// 入力開始イベント
        /// </summary>
        protected virtual void TextBoxCustom_Enter(object sender, EventArgs e)
        {
            if (hintLabel != null) { SetHintLabel(); }
            // While focused, a required field is white even when empty.
            if (isNotNull) { BackColor = Color.White; }
        }

        /// <summary>
        /// 入力終了イベント
        /// </summary>
        protected virtual void TextBoxCustom_Leave(object sender, EventArgs e)
        {
            if (hintLabel != null) { HideHintLabel(); }
            if (isNotNull) { CheckText(); }
        }

        /// <summary>
        /// ヒント文表示(出す場所決定): to the right of the box, shifted up when it would run past
        /// the parent's bottom.
        /// </summary>
        protected void SetHintLabel()
        {
            int upperSpace = Parent.Height - Top;
            int rightSpace = Parent.Width - Right - Margin.Right * 2 - Parent.Margin.Right;

            Parent.Controls.Add(hintLabel);
            hintLabel.BringToFront();

            hintLabel.Top = Top;
            hintLabel.Left = Right + Margin.Right * 2;
            // A hint wider than the space to the right wraps onto more lines.
            hintLabel.MaximumSize = new Size(Math.Max(rightSpace, 0), 0);
            hintLabel.AutoSize = true;

            if (hintLabel.Height > upperSpace)
            {
                hintLabel.Top = Top - hintLabel.Height + upperSpace;
            }

            hintLabel.Visible = true;
        }

        /// <summary>
        /// ヒント文隠す
        /// </summary>
        protected void HideHintLabel()
        {
            if (Parent.Controls.Contains(hintLabel))
            {
                Parent.Controls.Remove(hintLabel);
            }

            hintLabel.Visible = false;
        }
    }
}
