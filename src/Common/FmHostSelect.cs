using System;
using System.Drawing;
using System.Windows.Forms;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.Common
{
    /// <summary>
    /// Host-selection dialog. The user ticks hosts in the host grid (Check == 1 on MDB.DB.HostDL)
    /// and OK runs the given action on them. Callers only construct it, so it shows itself.
    /// </summary>
    public partial class FmHostSelect : Form
    {
        public const int TYPE_Topology = 0;
        public const int TYPE_REMOTE = 1;
        public const int TYPE_CONFIG = 2;

        private readonly Func<int> action;

        public FmHostSelect(Func<int> action, int type)
        {
            this.action = action;
            InitializeComponent();

            if (type == TYPE_REMOTE)
            {
                Text = "Select hosts to collect information from";
            }
            else if (type == TYPE_CONFIG)
            {
                Text = "Select hosts to export configs for";
            }
            else
            {
                Text = "Select hosts to draw";
            }

            TextFilter.Initialize(HostDGV);
            CheckAll.Initialize<ItemsHostDL>(TextFilter, HostDGV);

            Shown += FmHostSelect_Shown;

            ShowDialog();
        }

        private void FmHostSelect_Shown(object sender, EventArgs e)
        {
            // Centres the all-check box over the check column header, as FmSelectPlace does.
            Rectangle rectangle = this.HostDGV.GetCellDisplayRectangle(this.HostDGV.ILcheck, -1, false);
            this.HostDGV.Controls.Add(this.CheckAll);
            this.CheckAll.Location = new Point(rectangle.Left + rectangle.Width / 2 - this.CheckAll.Width / 2, rectangle.Top + rectangle.Height / 2 - this.CheckAll.Height / 2);
        }

        private void FmHostSelect_Load(object sender, EventArgs e) => HostDGV.Initialize();

        private void BtnCancel_Click(object sender, EventArgs e) => Close();

        private void BtnOK_Click(object sender, EventArgs e)
        {
            HostDGV.EndEdit();

            // The action works on the hosts whose Check is 1. On an error the dialog stays open
            // so the selection can be changed.
            int ret = action();
            if (ret > 0)
            {
                CEM.Msg(ret);
                return;
            }
            Close();
        }
    }
}
