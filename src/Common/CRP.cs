/*
 * Provides shared Pen objects for drawing, mostly solid colors at widths 1 and 2, with dotP
 * changed to a dotted gray pen in the static constructor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NetworkDesignAutomation.Common
{
    public static class CRP
    {
        public static Pen RackP = new Pen(Color.Black, 2f);
        public static Pen dotP = new Pen(Color.Gray);

        public static Pen Yellow1 = new Pen(Color.Yellow, 1);
        public static Pen Blue2 = new Pen(Color.Blue, 2f);
        public static Pen Pink2 = new Pen(Color.Pink, 2f);
        public static Pen PinkW = new Pen(Color.Pink, 1f);
        public static Pen BlueW = new Pen(Color.Blue, 1f);
        public static Pen BlackW = new Pen(Color.Black, 1f);
        public static Pen Red2 = new Pen(Color.Red, 2f);

        static CRP()
        {
            // This runs before CRP is first used, so every caller sees dotP as dotted; the pens
            // are shared objects, so any change to one reaches all callers.
            dotP.DashStyle = DashStyle.Dot;

        }
    }
}
