/*
 * Shows a picker dialog whose list box entries pair by index with a list of file paths, and
 * reports the choice through SelectedFile and isCancel after it closes. While open it takes the
 * place of WIN.main and keeps the previous value so it can be put back on close or dispose. The
 * Open button, double-click and Enter all copy the selected path and close with isCancel false.
 * Duplicate and Delete change fileList and the list box at the same index so the two stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using NetworkDesignAutomation.Common;
using CommonClass;

namespace NetworkDesignAutomation.CustomControl
{
    public partial class FormOpenDialog : Form
    {
        /// <summary>
        /// The WIN.main value saved before this dialog replaced it.
        /// </summary>
        Form win;

        public string SelectedFile { get; protected set; }
        /// <summary>
        /// Starts true, so closing by the window's close box reports a cancel.
        /// </summary>
        public bool isCancel { get; protected set; } = true;
        /// <summary>
        /// Entry i of displayList, fileList and OpenList.Items describe the same file.
        /// </summary>
        protected List<string> displayList = new List<string>();
        protected List<string> fileList = new List<string>();

        public FormOpenDialog()
        {
            InitializeComponent();
            AutoScaleMode = AutoScaleMode.Dpi;
            win = WIN.main;
            WIN.main = this;

            this.BtnDuplicate.Click += new System.EventHandler(this.BtnDuplicate_Click);
            // Restores only while this dialog is still WIN.main, so a form that took over since is
            // not overwritten.
            this.FormClosed += (s, e) => { if (WIN.main == this) WIN.main = win; };
            this.Disposed += (s, e) => { if (WIN.main == this) WIN.main = win; };
        }

        // manual display
        public FormOpenDialog(List<string> displayList, List<string> fileList) : this()
        {
            this.displayList = displayList;
            // Stored by reference, so Duplicate and Delete also change the caller's list.
            this.fileList = fileList;
        }

        private void FormManualSelect_Load(object sender, EventArgs e)
        {
            // Manual list
            if (ExtensionsObject.isNull(displayList))
                return;

            OpenList.Items.AddRange(displayList.ToArray());
            // An empty list runs ActionNewFile at once, which by default closes the dialog.
            if (OpenList.Items.Count > 0)
                OpenList.SelectedIndex = 0;
            else
                ActionNewFile();
        }
        #region Manual Control
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            isCancel = true;
            Close();
        }
        private void OpenBtn_Click(object sender, EventArgs e)
        {
            ActionGetManualFilePath();
            isCancel = false;
            Close();
        }

        private void ManualList_DoubleClick(object sender, EventArgs e)
        {
            ActionGetManualFilePath();
            isCancel = false;
            Close();
        }

        private void OpenList_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter)
            {
                ActionGetManualFilePath();
                isCancel = false;
                Close();
            }
        }
        private void NewBtn_Click(object sender, EventArgs e)
        {
            ActionNewFile();
        }

        private void BtnDuplicate_Click(object sender, EventArgs e)
        {
            if (OpenList.SelectedIndex == -1)
                return;
            int selectedIndex = OpenList.SelectedIndex;
            // The copy is appended at the end, so its index matches the item added below, which
            // shows just the file name.
            var fileDuplicate = COM.DuplicateFile(fileList[selectedIndex]);
            fileList.Add(fileDuplicate);
            OpenList.Items.Add(Path.GetFileName(fileDuplicate));
        }

        private void DelBtn_Click(object sender, EventArgs e)
        {
            // คลุม delete ถูกกด
            if (OpenList.SelectedIndex == -1)
                return;

            if (CEM.Q(CEM.AskCanDelete, "") == DialogResult.Yes)
            {
                var selINDEX = OpenList.SelectedIndex;
                COM.DeleteFile(fileList[selINDEX]);
                fileList.RemoveAt(selINDEX);
                OpenList.Items.RemoveAt(selINDEX);
                // Deleting index 2 of five items selects the next item, now index 2; deleting the
                // last of three selects index 1; an emptied list keeps no selection.
                if (OpenList.Items.Count > selINDEX)
                    OpenList.SelectedIndex = selINDEX;
                else if (OpenList.Items.Count > 0)
                    OpenList.SelectedIndex = OpenList.Items.Count - 1;
            }
        }

        protected int ActionGetManualFilePath()
        {
            // With nothing selected SelectedFile becomes empty; the return value is always 0.
            if (OpenList.SelectedIndex != -1)
                SelectedFile = fileList[OpenList.SelectedIndex];// Manual Item
            else
                SelectedFile = "";
            return 0;
        }
        #endregion

        #region override
        // hide ownerClose();
        public new void Close()
        {
            // This hides Close rather than overriding it; the FormClosed and Disposed handlers
            // also restore the main window for other ways of closing.
            WIN.main = win;
            base.Close();
        }

        public new void Dispose()
        {
            WIN.main = win;
            base.Dispose();
        }
        #endregion

        protected virtual void ActionNewFile()
        {
            // An empty path with isCancel false lets the caller tell a new-file request from a
            // cancel.
            SelectedFile = "";
            isCancel = false;
            Close();
        }
    }
}
