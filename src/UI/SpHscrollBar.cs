/*
 * A horizontal scroll bar that also carries a settable canvas width.
 */
using System.Windows.Forms;
namespace NetworkDesignAutomation.UI
{
    public class SpHscrollBar : HScrollBar
    {
        public int CanvasWidth { get; set; }
    }
}
