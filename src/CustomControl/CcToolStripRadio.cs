/*
 * Hosts a RadioButton in a tool strip and exposes its Checked state. The CheckedChanged handler is
 * empty and virtual, so subclasses can override it to react when the button is checked or cleared.
 */
using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class CcToolStripRadio : ToolStripControlHost
    {
        protected RadioButton myRadio;

        public bool Checked
        {
            get
            {
                return myRadio.Checked;
            }

            set
            {
                myRadio.Checked = value;
            }
        }
        
        public CcToolStripRadio() : base(new RadioButton())
        {
            myRadio = (RadioButton)Control;
            myRadio.CheckedChanged += MyRadio_CheckedChanged;
        }

        protected virtual void MyRadio_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
