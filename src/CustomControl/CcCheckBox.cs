/*
 * Check box with a fixed font that runs a caller-supplied action on each change of its checked
 * state.
 */
using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class CcCheckBox : CheckBox
    {
        public CcCheckBox()
        {
            this.Font = new System.Drawing.Font("Meiryo UI", 9);
        }
        private Action checkChangeAction;
        /// <summary>
        /// Must be called before the state changes, or the handler invokes a null action.
        /// </summary>
        public void Initialize(Action checkChangeAction)
        {
            this.checkChangeAction = checkChangeAction;
            this.CheckedChanged += new System.EventHandler(this.CcCheckBox_CheckedChanged);
        }

        private void CcCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.checkChangeAction.Invoke();
        }
    }
}
