/*
 * A combo box grid column whose cells are shown as combo boxes from the moment the column is
 * constructed.
 */
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    class DataGridViewComboBoxColumnCustom : DataGridViewComboBoxColumn
    {
        public DataGridViewComboBoxColumnCustom()
        {
            //DataGridViewのDisplayStyleをこれで
            DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
        }
    }
}
