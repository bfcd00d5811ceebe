/*
 * Holds three shared StringFormat objects, set up once in the static constructor, for placing text
 * when drawing strings.
 */
using System.Drawing;

namespace NetworkDesignAutomation.Common
{
    public static class CRF
    {
        public static StringFormat CC = new StringFormat();
        public static StringFormat FN = new StringFormat();
        public static StringFormat NC = new StringFormat();

        /// <summary>
        /// CC centers text both ways, FN sets Far line alignment with Near alignment, and NC sets
        /// Near line alignment with Center alignment.
        /// </summary>
        static CRF()
        {
            CC.LineAlignment = StringAlignment.Center;
            CC.Alignment = StringAlignment.Center;
            FN.LineAlignment = StringAlignment.Far;
            FN.Alignment = StringAlignment.Near;
            NC.LineAlignment = StringAlignment.Near;
            NC.Alignment = StringAlignment.Center;
        }
    }
}
