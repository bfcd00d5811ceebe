/*
 * Shared translucent light sky blue brush for highlighting multiple selections.
 */
using System.Drawing;

namespace NetworkDesignAutomation.Common
{
    public static class CRB
    {
        public static Brush MultiSelect = new SolidBrush(Color.FromArgb(80, Color.LightSkyBlue));
    }
}
