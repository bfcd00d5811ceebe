/*
 * Sizes and places a log console window in a square grid on the primary screen, one cell per
 * concurrent session, using the session index passed to the constructor. The constructor caps the
 * session count by the configured thread limit and then lays the window out once. Static helpers
 * let sessions on worker threads send work to the UI thread while the caller keeps the message
 * loop pumping. For single-session runs the window replaces WIN.main while it is open.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NetworkDesignAutomation.RemoteLogin
{
    public partial class FormLogConsole : System.Windows.Forms.Form
    {
        private int No;
        private int DividNum;
        private int MaxThread;
        private System.Windows.Forms.Form oldform;
        private int MaxProcess = 9;
        private int gap = 20;
        public FormLogConsole(int No, int MaxThread,string title)
        {
            InitializeComponent();
            // Stored 1-based so it matches the cell numbering used in SetPosition.
            this.No = No +1;
            this.MaxThread = MaxThread;
            this.Text = title;
            // The grid is sized for the windows actually shown at once, the smaller of the
            // requested and configured thread counts.
            if (MaxThread > Property.cfg.data.MaxThread)
            {
                this.DividNum = Property.cfg.data.MaxThread;

            }
            else
            {
                this.DividNum = MaxThread;
            }
            SetPosition();
        }

        private void SetPosition()
        {
            int _encrow = 0;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            // Above nine windows (a 3x3 grid) the form keeps its designer size and default
            // position; returning here also guarantees the loop below sets _encrow to at least 1,
            // so the divisions cannot divide by zero.
            if (DividNum > MaxProcess)
            {
                return;
            }
            //整除:H-(2*gap * H/完全平方=row)
            for (int i = 1; i < 4; i++) { if (i * i >= DividNum) { _encrow = i; break; } }


            // A window only shrinks to fit its cell, never grows.
            int _height = screenHeight / _encrow - gap * 2;
            int _width = screenWidth / _encrow - gap * 2;

            if (_height < this.Height)
            {
                this.Height = _height;
            }
            if (_width < this.Width)
            {
                this.Width = _width;
            }

            if (DividNum == 1) { this.StartPosition = FormStartPosition.CenterScreen; return;}

            for (int i = 1; i <= _encrow; i++) {
                for (int j = 1; j <= _encrow; j++)
                {
                    // Cells count left to right, then top to bottom; in a 2x2 grid No 3 lands at
                    // row 2, column 1, so Left is gap and Top is Height + 3*gap.
                    if ((No == (((i - 1) * _encrow) + j)))
                    {
                        this.Left = (j - 1) * (this.Width + (gap * 2)) +gap;
                        this.Top = (i - 1) * (this.Height + (gap * 2))+gap;
                        this.StartPosition = FormStartPosition.Manual;
                        return ;
                    }

                }
            }

        }

        /// <summary>
        /// Runs a on the UI thread. The sessions run on worker threads, where a window would get no
        /// message loop (and Mono's X11 aborts).
        /// </summary>
        internal static void OnUI(Action a)
        {
            // With no open form, or when already on the UI thread, the action runs directly on the
            // caller.
            var ui = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (ui != null && ui.InvokeRequired) ui.Invoke(a); else a();
        }

        /// <summary>
        /// Runs the sessions off the UI thread, which keeps pumping so their windows show and update.
        /// </summary>
        internal static void RunPumping(Action sessions)
        {
            var run = Task.Run(sessions);
            // Polling every 20 ms keeps windows responsive without blocking on the task.
            while (!run.IsCompleted) { Application.DoEvents(); Thread.Sleep(20); }
            // Rethrows any exception from the sessions to the caller once they finish.
            run.GetAwaiter().GetResult();
        }

        private void FormLogConsole_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (MaxThread == 1)
            {
                WIN.main = this.oldform;
            }
        }

        private void FormLogConsole_Load(object sender, EventArgs e)
        {
            if (MaxThread == 1)
            {
                // Keeps the previous value so closing can restore it.
                this.oldform = WIN.main;
                WIN.main = this;
            }            
        }
    }
}
