/*
 * A text box for the diff option text that copies every change into cfg.data.DiffOption.
 */
using System;
using System.Text.RegularExpressions;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Common;
namespace NetworkDesignAutomation.Property
{
    public class SPdiffOptionText : TextBoxCustom
    {
        public SPdiffOptionText()
        {
            this.TextChanged += SpDiffOptionTextBox_TextChanged;
        }
        /// <summary>
        /// &lt;text1&gt; と &lt;text2&gt; が入っているか
        /// </summary>
        /// <returns></returns>
        public bool CheckContents()
        {
            // The case-insensitive replacement normalises spellings such as <text1> or <TEXT1> to
            // <Text1>. The normalised text is written back only when both placeholders are
            // present, and that write-back also updates DiffOption through TextChanged.
            var text = Regex.Replace(this.Text, "<Text1>", "<Text1>", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<Text2>", "<Text2>", RegexOptions.IgnoreCase);
            if (text.Contains("<Text1>")
                && text.Contains("<Text2>"))
            {
                this.Text = text;
                return true;
            }
            CEM.Msg(CEM.ErrFormatDiffOption, "", true);
            return false;
        }
        private void SpDiffOptionTextBox_TextChanged(object sender, EventArgs e)
        {
            cfg.data.DiffOption = this.Text;
        }
    }


}
