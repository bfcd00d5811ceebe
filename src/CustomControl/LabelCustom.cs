/*
 * Label set to the same 9-point font as the other custom controls.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class LabelCustom : Label
    {
        public LabelCustom()
        {
            this.Font = new Font("Meiryo UI", 9);
        }
    }
}
