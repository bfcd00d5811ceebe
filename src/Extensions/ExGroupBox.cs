/*
 * Resizes a WinForms GroupBox so its height just covers its lowest child, resizing nested
 * GroupBoxes first so their new heights count toward the parent.
 */
using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.Extensions
{
    public static class ExGroupBox
    {
        /// <summary>
        /// GroupBoxをラッピングされるコントロールのlocation座標をもとにして、ラッピングされる
        /// 再帰呼出でネストされたGroupBoxをラッピングする
        /// </summary>
        public static void Adjust(this GroupBox group)
        {
            if (group == null) throw new ArgumentNullException();

            int bottom = 0;
            foreach (Control item in group.Controls)
            {
                if (item is GroupBox)
                {
                    ((GroupBox)item).Adjust();
                }
                if (bottom < item.Bottom)
                {
                    bottom = item.Bottom;
                }
            }
            // Example: lowest child Bottom 120 with Margin.Bottom 3 gives height 126; with no
            // children the height becomes twice the margin.
            group.Height = bottom + group.Margin.Bottom * 2;
        }
    }
}
