/*
 * Sets up a radio button that, once Initialize gives it a text box and a port, writes that port
 * into the box each time it becomes checked. Before Initialize, it writes nothing.
 */
using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class SpProtocolRadio : RadioButton
    {
        TextBox textBox;
        int defaultPort = 22;
        public SpProtocolRadio()
        {
            this.CheckedChanged += SpProtocolRadio_CheckedChanged;
        }
        public void Initialize(int defaultPort, TextBox textBox)
        {
            this.textBox = textBox;
            this.defaultPort = defaultPort;
        }

        private void SpProtocolRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking also raises CheckedChanged, so this test keeps only the newly checked
            // radio writing its port.
            if (this.Checked && this.textBox != null)
            {
                this.textBox.Text = defaultPort.ToString();
            }
        }
    }
}
