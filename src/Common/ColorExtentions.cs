using System.Drawing;

namespace NetworkDesignAutomation.Common
{
    /// <summary>
    /// Colour values in the forms the Office applications take.
    /// </summary>
    public static class ColorExtentions
    {
        /// <summary>
        /// The RGB int of Excel and PowerPoint (ColorFormat.RGB): red in the low byte, then green,
        /// then blue. White gives 0xFFFFFF, red 0x0000FF.
        /// </summary>
        public static int ExcelArgb(this Color color)
        {
            return color.R | (color.G << 8) | (color.B << 16);
        }

        /// <summary>
        /// A Visio cell formula, for example "RGB(255,0,0)" for red.
        /// </summary>
        public static string VisioArgb(this Color color)
        {
            return "RGB(" + color.R + "," + color.G + "," + color.B + ")";
        }
    }
}
