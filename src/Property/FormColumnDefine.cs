/*
 * Lets the user add, rename and delete columns of the DataGridView passed to the constructor. The
 * grid and list box go into a shared ColumnDefineData, which ColumnDefineFunc works on. Each
 * handler checks its inputs, calls ColumnDefineFunc and passes any positive result to CEM.Msg.
 */
using System;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;

namespace NetworkDesignAutomation.Property
{
    public partial class FormColumnDefine : Form
    {
        protected ColumnDefineData DC;
        protected ColumnDefineFunc FC;

        public FormColumnDefine(DataGridView dgv)
        {
            InitializeComponent();

            DC = new ColumnDefineData();
            DC.dgv = dgv;
            DC.ColListBox = ColListBox;

            // DC is filled before FC is built from it.
            FC = new ColumnDefineFunc(DC);
        }

        private void AddBtn_Click(object sender, EventArgs e)
        {
            if ("" == AddText.Text) return;

            int ret = FC.AddColumn(AddText.Text);

            // Zero or negative results show nothing.
            if (ret > 0) CEM.Msg(ret, "", true);
        }

        private void ChangeBtn_Click(object sender, EventArgs e)
        {
            if ("" == AddText.Text) return;
            // SelectedIndex is -1 when nothing is selected.
            if (0 > ColListBox.SelectedIndex) return;

            // The selected item's text is the old name.
            int ret = FC.ChangeName(ColListBox.Text, AddText.Text);

            if (ret > 0) CEM.Msg(ret, "", true);
        }

        private void DelBtn_Click(object sender, EventArgs e)
        {
            if (0 > ColListBox.SelectedIndex) return;

            int ret = FC.DeleteColumn(ColListBox.Text);

            if (ret > 0) CEM.Msg(ret, "", true);
        }

        private void FormColumnDefine_Load(object sender, EventArgs e)
        {
            // Datagridview null check
            if (null == DC.dgv)
            {
                // Without a grid, the form closes before it is shown.
                this.Close();
                return;
            }

            FC.UpdateColListBox();
        }

        private void FormColumnDefine_Shown(object sender, EventArgs e)
        {
            AddText.Select();
        }

    }
}
