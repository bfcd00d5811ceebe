/*
 * A status text box that copies its text into cfg.data.notepad on every change, so the stored
 * value follows what is shown.
 */
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Property;
using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    ///表示ウィンドウの下にある設定のエディタStatus
    /// </summary>
    public class SpEditorTextBox : TextBoxCustom
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpEditorTextBox()
        {
            // The handler is attached in the constructor, so any change to Text, whether typed or
            // assigned by code, is written through.
            TextChanged += SpEditorTextBox_TextChanged;
        }

        /// <summary>
        /// テキスト変更時の処理
        /// </summary>
        /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        private void SpEditorTextBox_TextChanged(object sender, EventArgs e)
        {
            //保存必須
            cfg.data.notepad = Text;
        }
    }
}
