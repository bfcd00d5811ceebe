/*
 * A save dialog that lets the user pick or type a file name inside one folder, then builds
 * SelectedFile from that folder, the name and FileExtension. While open it takes WIN.main and
 * hands back the previous form when it closes or is disposed. The Save button, Enter in the text
 * box and Enter in the list all run SetSaveFile. A positive result shows a message and keeps the
 * dialog open. Zero closes it, and any other negative result shows a message first and then
 * closes. Picking a list item copies its text into the text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;
using CEM = NetworkDesignAutomation.Common.CEM;

namespace NetworkDesignAutomation.CustomControl
{
    public partial class FormSaveDialog : Form
    {
        /// <summary>
        /// Holds the folder always ending in a backslash, so appending a file name gives a full
        /// path.
        /// </summary>
        private string _filePath;
        private Form win;
        protected string CurrentFile = "";

        /// <summary>
        /// 選択したファイル名(フルパス)
        /// </summary>
        public string SelectedFile { get; private set; }

        /// <summary>
        /// ファイルを保存するパス
        /// </summary>
        protected string filePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                // Adds a missing trailing backslash, e.g. "C:\\out" becomes "C:\\out\\".
                if (value.EndsWith("\\")) _filePath = value;
                else _filePath = value + "\\";
            }
        }
        protected List<string> displayList = new List<string>();
        private IContainer components;
        private Panel panel1;
        private LabelCustom labelCustom1;
        protected System.Windows.Forms.TextBox SaveFileText;
        private System.Windows.Forms.ToolTip toolTip1;
        protected ButtonCustom SaveBtn;
        protected System.Windows.Forms.ListBox SaveListBox;
        protected ButtonCustom CancelBtn;

        //保存可能なファイル拡張子
        public string FileExtension = ".xml";

        public FormSaveDialog()
        {
            InitializeComponent();

            // Remembers the previous WIN.main so it can be restored when this dialog goes away.
            win = WIN.main;
            WIN.main = this;
            // Restores only while WIN.main is still this dialog, so a form that took over later is
            // not replaced.
            FormClosed += (s, e) => { if (WIN.main == this) WIN.main = win; };
            Disposed += (s, e) => { if (WIN.main == this) WIN.main = win; };
        }

        /// <summary>
        /// リストに表示するリストと保存するファイルへのパスを指定する
        /// </summary>
        /// <param name="displayList">リストに表示するリスト</param>
        /// <param name="filePath">保存するファイルへのパス</param>
        public FormSaveDialog(List<string> displayList, string filePath, string CurrentFile = "") : this()
        {
            // Checked before the filePath setter, which calls EndsWith on the value.
            if (filePath.isNull()) throw new ArgumentOutOfRangeException();

            this.displayList = displayList;
            this.CurrentFile = CurrentFile;
            this.filePath = filePath;
        }

        private void FormSaveDialog_Load(object sender, EventArgs e)
        {
            // In test mode SelectedFile starts as CurrentFile, so a result exists even if no save
            // step runs.
            if (MDB.testFlag)
            {
                SelectedFile = CurrentFile;
            }

            if (!displayList.isNull())
            {
                SaveListBox.Items.AddRange(displayList.ToArray());
            }

            // Fills the text box with the file name taken from CurrentFile by COM.GetFile, and
            // selects it in the list only when the list holds that name.
            if (!CurrentFile.isNull())
            {
                SaveFileText.Text = COM.GetFile(CurrentFile);

                if (SaveListBox.Items.Contains(COM.GetFile(CurrentFile)))
                {
                    SaveListBox.Text = COM.GetFile(CurrentFile);
                }
            }
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 保存ボタン
        /// </summary>
        private void SaveBtn_Click(object sender, EventArgs e)
        {
            // An empty name does nothing and leaves the dialog open.
            if (SaveFileText.Text.isNull())
            {
                return;
            }

            var code = SetSaveFile();

            if (code != 0)
            {
                CEM.Msg(code, "", true);

                if (code > 0) return;
            }

            Close();
        }

        private void SaveFileText_KeyDown(object sender, KeyEventArgs e)
        {
            if ((Keys.Enter) == e.KeyData)
            {
                if (SaveFileText.Text.isNull())
                {
                    return;
                }

                var code = SetSaveFile();

                if (code != 0)
                {
                    CEM.Msg(code, "", true);

                    if (code > 0) return;
                }

                Close();
            }
        }

        private void SaveListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if ((Keys.Enter) == e.KeyData)
            {
                if (SaveFileText.Text.isNull())
                {
                    return;
                }

                var code = SetSaveFile();

                if (code != 0)
                {
                    CEM.Msg(code, "", true);

                    if (code > 0) return;
                }

                Close();
            }
        }

        /// <summary>
        /// Returns 0 for a new file, and sets SelectedFile only when it reaches the end.
        /// </summary>
        protected int SetSaveFile()
        {
            int code = 0;
            // Creates the target folder first if it is missing.
            if (!Directory.Exists(filePath))
            {
                COM.MakeFolder(filePath);
            }

            // Writes the extension back into the text box, e.g. "net" becomes "net.xml", even when
            // the name check below then fails.
            if (!SaveFileText.Text.EndsWith(FileExtension)) SaveFileText.Text += FileExtension;
            if (!COM.CheckBanChar(SaveFileText.Text)) return CEM.ErrFormat;

            // If the user declines to overwrite, SelectedFile is left unchanged. If they accept,
            // -15001 is returned with the path set.
            if (File.Exists(filePath + SaveFileText.Text))
            {
                if (CEM.Q(CEM.AskFileExists, "") == DialogResult.No) return CEM.NdCancelAction;
                code = -15001;
            }

            SelectedFile = filePath + SaveFileText.Text;
            return code;
        }

        private void ManualListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 means nothing is selected, so the typed text is kept.
            if (SaveListBox.SelectedIndex != -1)SaveFileText.Text = SaveListBox.Text;
        }

        private void Dispose()
        {
            WIN.main = win;
            base.Dispose();
        }

        /// <summary>
        /// Hides Form.Close and restores WIN.main without checking it, unlike the FormClosed
        /// handler.
        /// </summary>
        private void Close()
        {
            WIN.main = win;
            base.Close();
        }
    }
}
