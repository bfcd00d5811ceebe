using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;

namespace NetworkDesignAutomation.Topology.SelectSheet
{
    /// <summary>
    /// Chooses the output file and the sheets ("P" physical, "L" logical) to draw. OK with a ticked
    /// sheet that has no name ends with DialogResult.Abort; Cancel leaves isCancel true.
    /// </summary>
    public partial class FormSelectSheet : Form
    {
        public string FileName { get; private set; }

        public List<string> TargetSheetList { get; private set; }

        public bool isCancel { get; private set; } = true;

        private readonly SheetSelectData DC;
        private readonly SheetSelectFunc func;

        public FormSelectSheet(string topoType)
        {
            InitializeComponent();

            DC = new SheetSelectData
            {
                topoType = topoType,
                FileSelectText = TextFile,
                SheetDGV = SheetDGV,
                SheetBS = SheetBS,
            };
            func = new SheetSelectFunc(DC);
        }

        private void FormSelectSheet_Load(object sender, EventArgs e)
        {
            TextFile.Text = func.CheckAndChangeDuplicateFileName(Path.Combine(GLN.DeskF, func.GetInitialFileName()));
            func.SetDataToSheetDGV();
            // The tick column is not bound to the Int32 Check: Mono's check box cell knows only bool
            // values (it draws 1 unticked and cannot commit its bool into Check). The ticks show
            // Check here and are written back to it on OK.
            foreach (DataGridViewRow r in SheetDGV.Rows) r.Cells[Check_SheetDGV.Index].Value = DC.DL[r.Index].Check == 1;
        }

        private void BtnFileSelect_Click(object sender, EventArgs e)
        {
            string directory = GLN.DeskF;
            string filename = func.GetInitialFileName();

            if (TextFile.Text.NotNull())
            {
                directory = Path.GetDirectoryName(TextFile.Text);
                filename = Path.GetFileName(TextFile.Text);
            }

            string sel_filename = CCF.GetSaveFile(filename, directory, func.GetFilter());
            if (sel_filename.Null())
                return;

            TextFile.Text = sel_filename;
        }

        private void SheetDGV_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a tick at once.
            if (SheetDGV.IsCurrentCellDirty)
                SheetDGV.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in SheetDGV.Rows) DC.DL[r.Index].Check = Convert.ToBoolean(r.Cells[Check_SheetDGV.Index].EditedFormattedValue) ? 1 : 0;
            if (TextFile.Text.Null())
            {
                CEM.Msg(CEM.NoFile, "", true);
                return;
            }

            if (DC.DL == null || !DC.DL.Any(c => c.Check == 1))
            {
                CEM.Msg(CEM.NeedToSelectSheet, "", true);
                return;
            }

            // The caller reports the missing sheet name when the dialog ends with Abort.
            if (DC.DL.Any(c => c.Check == 1 && c.SmallItem.Null()))
            {
                DialogResult = DialogResult.Abort;
                return;
            }

            TargetSheetList = func.GetTargetSheetList();
            FileName = TextFile.Text;
            isCancel = false;
            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
