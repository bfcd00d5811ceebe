using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// About box: product name and version of the running assembly.
    /// </summary>
    public partial class FormVersion : Form
    {
        public FormVersion()
        {
            InitializeComponent();

            this.Text = "About " + MDB.Product;
            this.LabelProduct.Text = MDB.Product;
            this.LabelVersion.Text = "Version " + MDB.Version;
        }

        private void BtnOK_Click(object sender, EventArgs e) => Close();
    }
}
