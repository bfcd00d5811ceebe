/*
 * A picture box that shows the visible part of the main canvas and forwards left-button mouse
 * input to the canvas controller. Input is passed in canvas coordinates, made by adding the main
 * scroll bar values. Initialize must supply the controller FC and the UI state DC before mouse
 * input arrives. Every handler returns early while events are stopped or a tab is changing. A
 * double click opens the object editor, resets the state of all objects and lines, and ends any
 * drag. For half a second afterwards, mouse down and up are ignored.
 */
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class SpMainPicture : CcPictureBox
    {
        private BsPhyLogCanvas FC;
        private DtMainUI DC;
        /// <summary>
        /// True for 500 ms after a double click; the down and up handlers skip their work while it
        /// is set.
        /// </summary>
        private bool IsDoubleClicking;

        public SpMainPicture()
        {
            base.Paint += new PaintEventHandler(MainPict_Paint);
            base.MouseDown += new MouseEventHandler(MainPict_MouseDown);
            base.MouseMove += new MouseEventHandler(MainPict_MouseMove);
            base.MouseUp += new MouseEventHandler(MainPict_MouseUp);
            this.MouseDoubleClick += SpMainPicture_MouseDoubleClick;
        }
        public void Initialize(BsPhyLogCanvas FC, DtMainUI DC)
        {
            this.FC = FC;
            this.DC = DC;
        }

        protected virtual async void SpMainPicture_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (SVM.StopEvent)
            {
                return;
            }
            if (SVM.IsTabChanging)
            {
                return;
            }

            // Alt with a double click is ignored here.
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
            {
                return;
            }

            IsDoubleClicking = true;
            FC.ActionObjectEdit(e.X + DC.HscrollMain.Value, e.Y + DC.VscrollMain.Value);
            // State resets run after the edit call, so every object and line starts fresh once the
            // editor has been opened.
            MDB.DB.ObjectList.ForEach(c => c.StateReset());
            MDB.DB.LineList.ForEach(c => c.StateReset());
            DC.IsDragging = false;

            // The awaited delay returns control to the message loop, so the click events that
            // follow the double click see the flag still set.
            await Task.Delay(500);
            IsDoubleClicking = false;
        }

        private void MainPict_Paint(object sender, PaintEventArgs e)
        {
            if (DC == null)
            {
                return;
            }
            // Copies the canvas region that starts at the scroll offsets, sized to PictMain, onto
            // the control at 0,0. For example, with horizontal value 200 and vertical value 50,
            // canvas pixel (200,50) is drawn at the top-left corner.
            e.Graphics.DrawImage(DC.MainCanvas,
                                 0,
                                 0,
                                 new RectangleF(DC.HscrollMain.Value, DC.VscrollMain.Value, DC.PictMain.Width, DC.PictMain.Height),
                                 GraphicsUnit.Pixel);
        }

        private void MainPict_MouseDown(object sender, MouseEventArgs e)
        {
            if (SVM.StopEvent)
            {
                return;
            }

            if (SVM.IsTabChanging)
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (IsDoubleClicking)
            {
                return;
            }
            // The press time is recorded in DC before the controller handles the press.
            DC.MouseDownTime = DateTime.Now;
            FC.ActionMouseDown(e.X + DC.HscrollMain.Value,
                               e.Y + DC.VscrollMain.Value);
        }

        private void MainPict_MouseMove(object sender, MouseEventArgs e)
        {
            if (SVM.StopEvent)
            {
                return;
            }

            if (SVM.IsTabChanging)
            {
                return;
            }

            // Moves are skipped until Initialize has set the controller.
            if (FC == null)
            {
                return;
            }

            FC.ActionMouseMove(e.X + DC.HscrollMain.Value,
                               e.Y + DC.VscrollMain.Value);

            // Hover information is shown only while no object edit box is open or after it has
            // been disposed.
            if (DC.FmObjectEditBox == null || DC.FmObjectEditBox.IsDisposed)
            {
                FC.DisplayObjectInformation();
            }
        }

        private void MainPict_MouseUp(object sender, MouseEventArgs e)
        {
            if (SVM.StopEvent)
            {
                return;
            }

            if (SVM.IsTabChanging)
            {
                return;
            }

            if (IsDoubleClicking)
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The release time is recorded in DC before the controller handles the release.
            DC.MouseUpTime = DateTime.Now;
            FC.ActionMouseUP(e.X + DC.HscrollMain.Value,
                             e.Y + DC.VscrollMain.Value);
        }
    }
}
