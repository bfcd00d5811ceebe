using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// Pick list shown at a screen point (a grid cell). Double-click or Enter takes the item;
    /// Escape or clicking elsewhere closes it with SelectedItem left null.
    /// </summary>
    public partial class FormUserInput : Form
    {
        public string SelectedItem { get; private set; }

        public FormUserInput(List<string> list, string current, Point location)
        {
            InitializeComponent();

            this.Location = location;
            this.ListItems.Items.AddRange(list.ToArray());
            // The current value is preselected when it is in the list.
            this.ListItems.SelectedIndex = current == null ? -1 : list.IndexOf(current);
        }

        private void Choose()
        {
            if (ListItems.SelectedItem == null) return;
            SelectedItem = ListItems.SelectedItem.ToString();
            Close();
        }

        private void ListItems_DoubleClick(object sender, EventArgs e) => Choose();

        private void ListItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Choose();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void FormUserInput_Deactivate(object sender, EventArgs e) => Close();
    }
}
