/*
 * A status text box that copies its text into cfg.data.Diff on every change, so the stored value
 * follows what is shown.
 */
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Property;
using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    ///表示ウィンドウの下にある比較ツールStatus
    /// </summary>
    public class SpDiffTextBox : TextBoxCustom
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpDiffTextBox()
        {
            // The handler is attached in the constructor, so any change to Text, whether typed or
            // assigned by code, is written through.
            TextChanged += SpDiffTextBox_TextChanged;
        }

        /// <summary>
        /// テキスト変更時の処理
        /// </summary>
        /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        private void SpDiffTextBox_TextChanged(object sender, EventArgs e)
        {
            //ワーニングエラー描画用で保存必須のため。
            cfg.data.Diff = Text;
        }
    }
}
