/*
 * Validates a port number in a text box when it loses focus. A value outside 1–65535 becomes 22
 * when the SSH radio is checked and 23 otherwise, before the base leave handling runs.
 */
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class SpPortTextBox : TextBoxCustom
    {
        RadioButton sshRadio;

        public SpPortTextBox()
        {

        }

        /// <summary>
        /// This overload must be used, since the leave handler reads sshRadio.
        /// </summary>
        public void Initialize(bool isNotNull, string hint, RadioButton sshRadio) {
            this.sshRadio = sshRadio;
            this.Initialize(isNotNull, hint);
        }

        protected override void TextBoxCustom_Leave(object sender, EventArgs e)
        {
            // For example, 0 or 70000 is replaced, while 443 is kept.
            if (this.Text.ParseEx(-1) <= 0 || 65535 < this.Text.ParseEx(-1))
            {
                if (this.sshRadio.Checked)
                {
                    this.Text = "22";
                }
                else
                {
                    this.Text = "23";
                }
            }
            base.TextBoxCustom_Leave(sender, e);
        }

    }
}
