/*
 * Runs the ActionTabSizeChange delegate on every size change. The delegate does nothing until an
 * owner assigns it.
 */
using NetworkDesignAutomation.CustomControl;
using System;

namespace NetworkDesignAutomation.UI
{
    public class SpVlanAndSITabControl:CcTabControl
    {
        public Action ActionTabSizeChange = () => { };
        public SpVlanAndSITabControl()
        {
            this.SizeChanged += SpVlanAndSITabControl_SizeChanged;
        }

        private void SpVlanAndSITabControl_SizeChanged(object sender, EventArgs e)
        {
            this.ActionTabSizeChange();
        }
    }
}
