/*
 * Hosts a CheckBox in a tool strip and exposes its Checked state. It tints the box light blue
 * while checked, then calls ActionCheckStateChange on every check-state change, including changes
 * made through the Checked setter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class CcToolStripCheckBox : ToolStripControlHost
    {
        public Action ActionCheckStateChange = ()=> { };

        public bool Checked
        {
            set { SetCheckState(value); }

            get { return GetCheckState(); }
        }

        CheckBox chkbox;

        public CcToolStripCheckBox() : base(new CheckBox())
        {
            // Control is the CheckBox passed to the base constructor.
            chkbox = (CheckBox)Control;
            chkbox.CheckStateChanged += EventCheckStateChange;
        }

        private void EventCheckStateChange(object sender,EventArgs e)
        {
            if (chkbox.Checked)
            {
                chkbox.BackColor = Color.LightBlue;
            }
            else
            {
                chkbox.BackColor = SystemColors.Control;
            }
            ActionCheckStateChange();
        }

        private void SetCheckState(bool value)
        {
            chkbox.Checked = value;
        }

        private bool GetCheckState()
        {
            return chkbox.Checked;
        }
    }
}
