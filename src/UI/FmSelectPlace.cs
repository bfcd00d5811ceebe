/*
 * A dialog lists places in a checkable, filterable grid and builds a rack mount diagram workbook
 * for the checked place names. The constructor binds the filter box and the all-check box to the
 * grid, Load fills the grid, and Shown places the all-check box over the check column header. OK
 * asks for a save path, writes the workbook, and offers to open it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Properties;
using CommonClass;

namespace NetworkDesignAutomation.UI
{
    public partial class FmSelectPlace : Form
    {
        public FmSelectPlace()
        {
            InitializeComponent();

            //CheckBox
            TextFilter.Initialize(PlaceDGV);
            CheckAll.Initialize<ItemsRack>(TextFilter, PlaceDGV);

            Shown += FmSelectPlace_Shown;
        }

        private void FmSelectPlace_Shown(object sender, EventArgs e)
        {
            // Row index -1 gives the header cell of the ILcheck column; this runs after the form
            // is shown, so the header has its displayed size.
            Rectangle rectangle = this.PlaceDGV.GetCellDisplayRectangle(this.PlaceDGV.ILcheck, -1, false);
            this.PlaceDGV.Controls.Add(this.CheckAll);
            // Centres the box on that header, e.g. left 0, width 40, box width 14 gives x = 0 + 20
            // - 7 = 13.
            this.CheckAll.Location = new System.Drawing.Point(rectangle.Left + rectangle.Width / 2 - this.CheckAll.Width / 2, rectangle.Top + rectangle.Height / 2 - this.CheckAll.Height / 2);
        }

        private void BtnCancel_Click(object sender, EventArgs e) => Close();

        private void FmSelectPlace_Load(object sender, EventArgs e) => PlaceDGV.Initialize();

        private void BtnOK_Click(object sender, EventArgs e)
        {
            string strPath = CCF.GetSaveFile(Resources.File_Rack, GLN.DeskF, GLN.EXCEL_FILTER);

            // ファイル指定
            if (strPath.Null()) { return; }

            // Check is compared with 1, the column's TrueValue "1".
            List<string> plList = PlaceDGV.GetDataList().Where(c => c.Check == 1).Select(c => c.PlaceName).ToList();

            using (var exc = new FcMainUIRackExcel(strPath, plList))
            {
                // ラックマウント図作成
                int ret = exc.MakeRackMountDiagram();

                // A positive result is treated as a message code: it is shown and the dialog stays
                // open.
                if (ret > 0)
                {
                    CEM.Msg(ret,"", true);
                    return;
                }

                if (CEM.Q(CEM.AskDisplayTopo,"") == DialogResult.Yes)
                {
                    // Excel表示
                    exc.Open();
                }
            }

            // Runs after the using block has disposed the exporter, whether or not Excel was
            // opened.
            Close();
        }
    }
}
