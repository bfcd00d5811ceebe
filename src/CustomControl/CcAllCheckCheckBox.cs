/*
 * "Select all" check box bound to a grid. Checking or unchecking it writes 1 or 0 into the Check
 * property of the grid's filtered-in items, then refreshes the grid. It must be bound to a grid
 * through a constructor or Initialize before its state changes.
 */
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using System;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Base;

namespace NetworkDesignAutomation.CustomControl
{
    internal class CcAllCheckCheckBox : CheckBox
    {
        /// <summary>
        /// Kept from initialization; the shown code does not read it.
        /// </summary>
        private TextBox Searchbar;
        private DataGridView dgv;

        public CcAllCheckCheckBox()
        { }

        public void Initialize<T>(TextBox SearchBar, CcDataGridView<T> dgv)where T : BaseItems, new()
        {
            this.dgv = dgv;
            this.Searchbar = SearchBar;
            this.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
        }

        public void Initialize<T>(TextBox SearchBar, DataGridViewCustom<T> dgv) where T : BaseItems, new()
        {
            this.dgv = dgv;
            this.Searchbar = SearchBar;
            this.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
        }

        /// <summary>
        /// Binds only the grid, so Searchbar keeps its previous value.
        /// </summary>
        public void Initialize<T>(CcDataGridView<T> dgv) where T : BaseItems, new()
        {
            this.dgv = dgv;
            this.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
        }

        /// <summary>
        /// Binds immediately, so no Initialize call is needed.
        /// </summary>
        public CcAllCheckCheckBox(TextBox SearchBar, DataGridView dgv)
        {
            this.dgv = dgv;
            this.Searchbar = SearchBar;
            this.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckBoxAction(dgv);
        }

        /// <summary>
        /// Only items whose Filter value passes CompInt(0) are changed. ToList forces the lazy
        /// Select to run, because the setter calls happen only when the sequence is enumerated.
        /// Always returns 0.
        /// </summary>
        private int CheckBoxAction(DataGridView dgv)
        {
            var Items = dgv.GetDataList();
            if (this.Checked == true)
            {
                Items.Where(c => c.GetValueWithProperty(ScH.Filter).CompInt(0)).Select(c => c.SetValueWithProperty(ScH.Check, 1)).ToList();
            }
            else
            {
                Items.Where(c => c.GetValueWithProperty(ScH.Filter).CompInt(0)).Select(c => c.SetValueWithProperty(ScH.Check, 0)).ToList();
            }
            dgv.Refresh();
            return 0;
        }
    }
}
