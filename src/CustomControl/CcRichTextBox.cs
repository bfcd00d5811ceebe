/*
 * A rich text box that can mark itself as required and show a red hint label beside it while it
 * has focus. Initialize sets the required flag and hooks Enter, Leave and TextChanged; the
 * two-argument overload first builds the hint label when the hint passes NotNull. A required box
 * turns light pink when its text fails the Null() check and white otherwise. It is shown white
 * while being edited and is checked again on leaving. The hint label is added to the parent on
 * Enter and removed on Leave.
 */
using CommonClass;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class CcRichTextBox: RichTextBox
    {
        private bool isNotNull;
        /// <summary>
        /// Created only by Initialize(bool, string); while it is null, no hint is shown.
        /// </summary>
        private LabelCustom hintLabel;

        /// <summary>
        /// 初期化(Not Null判断をするかどうか)
        /// </summary>
        /// <param name="isNotNull">Not Null判断をするかどうか</param>
        public void Initialize(bool isNotNull)
        {
            this.isNotNull = isNotNull;
            // Colours the box at once, before any event fires, so an empty required box starts out
            // pink.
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
            if (hint.NotNull())
            {
                hintLabel = new LabelCustom();
                hintLabel.Text = hint;
                hintLabel.ForeColor = Color.Red;
            }
            Initialize(isNotNull);
        }

        public CcRichTextBox()
        {
            Font = new Font("Meiryo UI", 9);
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


        /// <summary>
        /// テキスト変更イベント(Not null判断がTrueの場合にチェックを行う)
        /// </summary>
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
        private void TextBoxCustom_Enter(object sender, EventArgs e)
        {
            if (hintLabel != null) { SetHintLabel(); }
            if (isNotNull)
            {
                BackColor = Color.White;
            }
        }

        /// <summary>
        /// 入力終了イベント
        /// </summary>
        protected virtual void TextBoxCustom_Leave(object sender, EventArgs e)
        {
            if (hintLabel != null) { HideHintLabe(); }
            if (isNotNull){ CheckText(); }
        }


        /// <summary>
        /// ヒント文表示(出す場所決定)
        /// </summary>
        private void SetHintLabel()
        {
            // upperSpace is the height from this box's top to the parent's bottom. rightSpace is
            // read before the label is moved below.
            int upperSpace = Parent.Height - Top;
            int rightSpace = Parent.Width - hintLabel.Left - Parent.Margin.Right;

            Parent.Controls.Add(hintLabel);

            hintLabel.Top = Top;
            hintLabel.Left = Right + Margin.Right * 2;
            hintLabel.AutoSize = true;

            if (hintLabel.Width > rightSpace)
            {
                hintLabel.Width = rightSpace;
            }

            // Moves the label up so its bottom meets the parent's bottom. With parent height 200,
            // Top 150 and label height 60, upperSpace is 50 and the label's Top becomes 150 - 60 +
            // 50 = 140.
            if(hintLabel.Height > upperSpace)
            {
                hintLabel.Top = Top - hintLabel.Height + upperSpace;
            }

            hintLabel.Visible = true;
        }

        /// <summary>
        /// ヒント文隠す
        /// </summary>
        private void HideHintLabe()
        {
            // The label is taken out of the parent on each Leave, and Enter adds it again.
            if (Parent.Controls.Contains(hintLabel))
            {
                Parent.Controls.Remove(hintLabel);
            }

            hintLabel.Visible = false;
        }
    }
}
