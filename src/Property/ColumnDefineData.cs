/*
 * Carries the grid and column list box that ColumnDefineFunc edits together.
 */
using System.Windows.Forms;

namespace NetworkDesignAutomation.Property
{
    public class ColumnDefineData
    {
        public DataGridView dgv;
        public ListBox ColListBox { get; internal set; }
    }
}
