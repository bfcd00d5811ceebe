/*
 * Chooses a target file and an output format (Excel, Visio or PowerPoint) for exporting the
 * topology picture through an FcMainUItopology built from the passed DtMainUI. The format is
 * stored in cfg.data.TopologyType, which the radio buttons read at load and write back on change.
 * Each format change swaps the extension on the path box but keeps the typed folder and base name,
 * and the browse filter follows the same setting.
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
    public partial class FmExportTopology : Form
    {
        DtMainUI DC;
        FcMainUItopology FT;

        public FmExportTopology()
        {
            InitializeComponent();
        }

        public FmExportTopology(DtMainUI DC) : this()
        {
            this.DC = DC;
            FT = new FcMainUItopology(DC);
        }

        private void FmExportTopology_Load(object sender, EventArgs e)
        {
            TextFile.Text = GetFileName();
            // Radios for applications that WIN reports as missing are disabled before the stored
            // format is selected.
            if (!WIN.ExcelInstalled)
                RadioExcel.Enabled = false;
            if (!WIN.VisioInstalled)
                RadioVisio.Enabled = false;
            if (!WIN.PPTInstalled)
                RadioPpt.Enabled = false;

            // Checking a radio here fires Radio_CheckedChanged, which rewrites the stored setting
            // and runs ResetFilename on the path just set above; any value other than _EXCEL or
            // _VISIO selects PowerPoint.
            if(cfg.data.TopologyType == cfg._EXCEL)
                RadioExcel.Checked = true;
            else if(cfg.data.TopologyType == cfg._VISIO)
                RadioVisio.Checked = true;
            else
                RadioPpt.Checked = true;
        }

        private void BtnFileSelect_Click(object sender, EventArgs e)
        {
            string directory = GLN.DeskF;
            string filename = GetFileName();
            string filter = "";

            if (TextFile.Text.NotNull())
            {
                directory = Path.GetDirectoryName(TextFile.Text);
                filename = Path.GetFileName(TextFile.Text);
            }

            // The filter follows the stored format, not the extension typed in the box.
            if (cfg.data.TopologyType == cfg._EXCEL)
                filter = GLN.EXCEL_FILTER;
            else if (cfg.data.TopologyType == cfg._VISIO)
                filter = GLN.VISIO_FILTER;
            else
                filter = GLN.PPT_FILTER;

            string sel_filename = CCF.GetSaveFile(filename, directory, filter);
            if (sel_filename.Null())
                return;

            TextFile.Text = sel_filename;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (TextFile.Text.Null())
            {
                CEM.Msg(CEM.NoFile, "", true);
                return;
            }

            SVM.StopEvent = true;
            int ret = FT.ExportPicture(TextFile.Text);
            if (ret > 0) CEM.Msg(ret, "", true);

            SVM.StopEvent = false;

            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            // Switching radios raises CheckedChanged on both the old and the new button; returning
            // for the unchecked one makes the update run once.
            if (!((RadioButton)sender).Checked)
                return;

            if (RadioExcel.Checked)
            {
                cfg.data.TopologyType = cfg._EXCEL;
                ResetFilename(GLN.EXTENSION_EXCEL);
            }
            else if (RadioVisio.Checked)
            {
                cfg.data.TopologyType = cfg._VISIO;
                ResetFilename(GLN.EXTENSION_VISIO);
            }
            else
            {
                cfg.data.TopologyType = cfg._PPT;
                ResetFilename(GLN.EXTENSION_PPT);
            }
        }

        string GetFileName()
        {
            string filename = "";

            // The base name depends on whether SVM.TopologyType equals GLN.TYPE_PHY, and the
            // extension depends on the stored format, with PowerPoint as the default.
            if (SVM.TopologyType == GLN.TYPE_PHY)
                filename = Path.Combine(GLN.DeskF, GLN.EXPORT_OUTLINE_PHY);
            else
                filename = Path.Combine(GLN.DeskF, GLN.EXPORT_OUTLINE_LOG);

            if (cfg.data.TopologyType == cfg._EXCEL)
                filename += GLN.EXTENSION_EXCEL;
            else if (cfg.data.TopologyType == cfg._VISIO)
                filename += GLN.EXTENSION_VISIO;
            else
                filename += GLN.EXTENSION_PPT;

            return filename;
        }

        void ResetFilename(string extension)
        {
            string directory = GLN.DeskF;
            string filename = GetFileName();

            if (TextFile.Text.NotNull())
            {
                directory = Path.GetDirectoryName(TextFile.Text);
                // Path.GetDirectoryName returns null for a root path such as C:\, and the desktop
                // folder is used in that case.
                if (directory.Null())
                    directory = GLN.DeskF;
                // Example: with D:\out\net.xlsx in the box and the Visio extension passed, the
                // result is D:\out\net followed by that extension.
                filename = Path.GetFileNameWithoutExtension(TextFile.Text);
                // If no name is left, as with D:\out\, GetFileName supplies a full desktop path,
                // and Path.Combine then returns that path and drops the kept directory.
                if (filename.NotNull())
                    filename += extension;
                else
                    filename = GetFileName();
            }
            TextFile.Text = Path.Combine(directory, filename);
        }
    }
}
