/*
 * Vertical scroll bar with a settable CanvasHeight value, which this class does not read itself.
 */
using NDA = NetworkDesignAutomation;

namespace NetworkDesignAutomation.UI
{
    public class SpVscrollBar : System.Windows.Forms.VScrollBar
    {
        public int CanvasHeight { get; set; }
        public SpVscrollBar() : base() { }
    }
}
