/*
 * Gets the canvas scale rate by dividing SVM.Scale by 100, so 150 gives 1.5.
 */
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.Common
{
    public class CsSiCanvasBoard : CsCanvasBoard
    {
        protected override float GetScaleRate()
        {
            return SVM.Scale / 100.0f;
        }
    }
}
