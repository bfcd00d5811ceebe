using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.CustomControl
{
    /// <summary>
    /// Status bar with a message label on the left and a hint on the right. The hint moves on to
    /// the next one every few seconds, taken from the fixed hints and from the conditional hints
    /// whose condition holds at that moment.
    /// </summary>
    public class StatusStripCustom : StatusStrip
    {
        public ToolStripStatusLabel StatusLabel { get; } = new ToolStripStatusLabel();
        private ToolStripStatusLabel hintLabel = new ToolStripStatusLabel();
        private Timer hintTimer = new Timer();
        private List<string> hints;
        private List<ItemsHint> conditionHints;
        private int hintIndex = -1;

        public StatusStripCustom()
        {
            Font = new Font("Meiryo UI", 9);
            StatusLabel.Spring = true;
            StatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            Items.Add(StatusLabel);
            Items.Add(hintLabel);
            hintTimer.Interval = 10000;
            hintTimer.Tick += HintTimer_Tick;
        }

        /// <summary>
        /// Starts showing the hints. An empty string in hints shows no hint for one turn.
        /// </summary>
        public void Initialize(List<string> hints, List<ItemsHint> conditionHints)
        {
            this.hints = hints;
            this.conditionHints = conditionHints;
            ShowNextHint();
            hintTimer.Start();
        }

        private void HintTimer_Tick(object sender, EventArgs e)
        {
            ShowNextHint();
        }

        private void ShowNextHint()
        {
            // The conditions are evaluated on every turn, so the hints follow the current settings.
            List<string> current = hints.Concat(conditionHints.Where(c => c.condition()).Select(c => c.hint)).ToList();
            if (current.Count == 0)
            {
                hintLabel.Text = "";
                return;
            }
            hintIndex = (hintIndex + 1) % current.Count;
            hintLabel.Text = current[hintIndex];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                hintTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
