/*
 * Lets the user pick an Excel target path and two options, then passes them to the export routine
 * of an FcMainUITable built from the DtMainUI given to the constructor. The path box starts at
 * GLN.DeskF combined with GLN.EXPORT_DATA_NAME. The browse button reseeds the save dialog from
 * whatever path is typed, and OK checks the path before exporting and closing.
 */
using System;
using System.Windows.Forms;
using NetworkDesignAutomation.CustomControl;

using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;
using CommonClass;
using System.IO;

namespace NetworkDesignAutomation.UI
{
    public partial class FmExportData : Form
    {
        DtMainUI DC;
        FcMainUITable FT;

        public FmExportData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Export needs this overload; the parameterless constructor leaves FT unassigned.
        /// </summary>
        public FmExportData(DtMainUI DC) : this()
        {
            this.DC = DC;
            FT = new FcMainUITable(DC);
        }

        private void FmExportData_Load(object sender, EventArgs e)
        {
            textFile.Text = Path.Combine(GLN.DeskF, GLN.EXPORT_DATA_NAME);
        }

        private void BtnFileSelect_Click(object sender, EventArgs e)
        {
            string directory = GLN.DeskF;
            string filename = GLN.EXPORT_DATA_NAME;

            if (textFile.Text.NotNull())
            {
                directory = Path.GetDirectoryName(textFile.Text);
                filename = Path.GetFileName(textFile.Text);
            }

            string sel_filename = CCF.GetSaveFile(filename, directory, GLN.EXCEL_FILTER);
            if (sel_filename.Null())
                return;

            textFile.Text = sel_filename;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (textFile.Text.Null())
            {
                CEM.Msg(CEM.NoFile, "", true);
                return;
            }

            // An existing file is overwritten unless the user answers No to the prompt.
            if (File.Exists(textFile.Text) && (CEM.Q(CEM.AskFileExists, "") == DialogResult.No))
                return;

            SVM.StopEvent = true;
            int ret = FT.DataExport(CheckWithIP.Checked, CheckUniquePort.Checked, textFile.Text);
            // Only a positive return is shown, passed to CEM.Msg as the message code.
            if (ret > 0) CEM.Msg(ret, "", true);

            SVM.StopEvent = false;

            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
