/*
 * Hosts a DateTimePicker in a tool strip and forwards its Value. It calls ActionValueChanged
 * whenever the picker's value changes, whether the user or the Value setter changed it.
 */
using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class CcToolStripDateText : ToolStripControlHost
    {
        private DateTimePicker dateTextBox;

        /// <summary>
        /// Starts as a no-op, so it can be called before anything is assigned.
        /// </summary>
        public Action ActionValueChanged = ()=> { };

        public DateTime Value
        {
            get
            {
                return dateTextBox.Value;
            }

            set
            {
                dateTextBox.Value = value;
            }
        }

        public CcToolStripDateText() : base(new DateTimePicker())
        {
            dateTextBox = (DateTimePicker)Control;
            dateTextBox.ValueChanged += new EventHandler(DateTextBox_ValueChanged);
        }

        private void DateTextBox_ValueChanged(object sender, EventArgs e)
        {
            ActionValueChanged();
        }
    }
}
