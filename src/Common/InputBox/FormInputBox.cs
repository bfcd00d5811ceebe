using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.Common.InputBox
{
    /// <summary>
    /// One-line text input. isCancel stays true unless OK is pressed; InputStr holds the text
    /// entered at that moment.
    /// </summary>
    public partial class FormInputBox : Form
    {
        public string InputStr { get; private set; } = "";

        public bool isCancel { get; private set; } = true;

        public FormInputBox(string title) : this(title, "")
        {
        }

        public FormInputBox(string title, string defaultStr)
        {
            InitializeComponent();

            this.Text = title;
            this.LabelTitle.Text = title;
            this.TextInput.Text = defaultStr;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            InputStr = TextInput.Text;
            isCancel = false;
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e) => Close();
    }
}
