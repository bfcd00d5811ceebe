using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// Runs a DoWork handler on a BackgroundWorker while showing its progress. The dialog ends
    /// with OK (Result holds the handler's e.Result), Cancel when the user cancelled, or Abort
    /// when the handler threw.
    /// </summary>
    public partial class FormProgress : Form
    {
        public object Result { get; private set; }

        private readonly object argument;

        public FormProgress(string message, DoWorkEventHandler work, object argument)
        {
            InitializeComponent();

            this.argument = argument;
            this.Text = message;
            this.LabelMessage.Text = message;
            this.Worker.DoWork += work;
        }

        private void FormProgress_Shown(object sender, EventArgs e)
        {
            Worker.RunWorkerAsync(argument);
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBar.Value = Math.Max(ProgressBar.Minimum, Math.Min(ProgressBar.Maximum, e.ProgressPercentage));
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                DialogResult = DialogResult.Abort;
            }
            else if (e.Cancelled)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                Result = e.Result;
                DialogResult = DialogResult.OK;
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            BtnCancel.Enabled = false;
            Worker.CancelAsync();
        }

        private void FormProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the work runs, closing only asks it to stop; the dialog closes once it has.
            if (Worker.IsBusy)
            {
                e.Cancel = true;
                BtnCancel.Enabled = false;
                Worker.CancelAsync();
            }
        }
    }
}
