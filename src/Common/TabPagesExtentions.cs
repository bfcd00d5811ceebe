using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.Common
{
    public static class TabPagesExtentions
    {
        /// <summary>
        /// The first grid on the tab, searched as ExtensionControls.GetDGV does; null when none.
        /// </summary>
        public static BsDataGridView GetDGV(this TabPage tab)
        {
            return tab.Controls.GetDGV();
        }

        /// <summary>
        /// The first RichTextBox among the tab's direct controls; null when none.
        /// </summary>
        public static RichTextBox GetRichBox(this TabPage tab)
        {
            return tab.Controls.OfType<RichTextBox>().FirstOrDefault();
        }
    }
}
