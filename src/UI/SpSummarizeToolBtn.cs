/*
 * Defines a tool strip button whose click action Initialize picks from three SVM type constants.
 * Release runs desummarizing. Summarize and force both run CheckAndDesummarizeInSummarizeObj and
 * then ActionSummarizing, and differ only in setting SVM.IsForceSummarized to false or true first.
 */
using System;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class SpSummarizeToolBtn : ToolStripButton
    {
        FcSummarize FC;
        public SpSummarizeToolBtn()
        {
            this.FC = new FcSummarize();
        }
        /// <summary>
        /// Any other type attaches no handler, and each call adds one more handler.
        /// </summary>
        public void Initialize(int type)
        {
            if (type == SVM.TYPE_SUMMARIZE)
            {
                this.Click += SpSummarizeToolBtn_Click;
            }
            else if (type == SVM.TYPE_FORCE)
            {
                this.Click += SpForceToolBtn_Click;
            }
            else if (type == SVM.TYPE_RELEASE)
            {
                this.Click += SpReleaseToolBtn_Click;
            }

        }

        private void SpReleaseToolBtn_Click(object sender, EventArgs e)
        {
            this.FC.ActionDesummarizing();
        }

        private void SpForceToolBtn_Click(object sender, EventArgs e)
        {
            SVM.IsForceSummarized = true;
            this.FC.CheckAndDesummarizeInSummarizeObj();
            this.FC.ActionSummarizing();
        }

        private void SpSummarizeToolBtn_Click(object sender, EventArgs e)
        {
            SVM.IsForceSummarized = false;
            this.FC.CheckAndDesummarizeInSummarizeObj();
            this.FC.ActionSummarizing();
        }
    }
}
