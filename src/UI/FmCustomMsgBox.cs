using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// Question box for a file that already exists. Ret is 1 to overwrite this and every later
    /// file, 2 to skip this file only (also when the box is closed), 3 to skip every later file.
    /// </summary>
    public partial class FmCustomMsgBox : Form
    {
        public int Ret { get; private set; } = 2;

        public FmCustomMsgBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the box modally. The callers pass the caption first and the question second.
        /// In test mode nothing is shown and the answer is "overwrite all", as CEM.Q answers Yes.
        /// </summary>
        public void Show(string caption, string text)
        {
            if (MDB.testFlag)
            {
                Ret = 1;
                return;
            }
            this.Text = caption;
            this.LabelText.Text = text;
            ShowDialog();
        }

        private void BtnOverwriteAll_Click(object sender, EventArgs e)
        {
            Ret = 1;
            Close();
        }

        private void BtnSkip_Click(object sender, EventArgs e)
        {
            Ret = 2;
            Close();
        }

        private void BtnSkipAll_Click(object sender, EventArgs e)
        {
            Ret = 3;
            Close();
        }
    }
}
