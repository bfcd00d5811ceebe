/*
 * Picture box for the rack view that draws into an off-screen Bitmap at least iniWidth by
 * iniHeight pixels and paints only the part selected by two scroll bars. Initialize must run
 * first: it creates the FcMainUIRack that does the drawing and the mouse actions, and it wires
 * every event handler. Each mouse position is shifted by the scroll bar values into canvas
 * coordinates before it is passed to FC. SetCanvas runs on each non-zero resize: it rebuilds the
 * bitmap, shows or hides each scroll bar, publishes the canvas size to SVM and redraws through
 * DC.RackGraphics. A double-click blocks mouse down and up handling for 500 ms.
 */
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class SpRackPicture : CcPictureBox
    {
        private DtMainUI DC;
        private FcMainUIRack FC;

        public Bitmap Canvas { get; set; }
        public HScrollBar hBar { get; set; } = new HScrollBar();
        public VScrollBar vBar { get; set; } = new VScrollBar();

        private bool IsDoubleClicking;
        /// <summary>
        /// The full height of every rack unit plus a 100-pixel margin.
        /// </summary>
        public readonly int iniHeight = ItemsRack.MAX_UNITS * ItemsRack.UNIT_HEIGHT + 100;
        public readonly int iniWidth = 300;

        public SpRackPicture()
        {
            Controls.AddRange(new Control[] { vBar, hBar });
            vBar.Visible = false;
            hBar.Visible = false;
        }

        public void Initialize(DtMainUI DC)
        {
            this.DC = DC;

            FC = new FcMainUIRack(DC);
            this.SizeChanged += new EventHandler(SpRackPicture_SizeChanged);
            this.MouseMove += new MouseEventHandler(SpRackPicture_MouseMove);
            this.Paint += new PaintEventHandler(SpRackPicture_Paint);
            this.MouseDown += new MouseEventHandler(SpRackPicture_MouseDown);
            this.MouseUp += new MouseEventHandler(SpRackPicture_MouseUp);
            this.MouseDoubleClick += new MouseEventHandler(SpRackPicture_MouseDoubleClick);
        }

        public void SetCanvas()
        {
            // A Bitmap cannot be created with a zero dimension, so a collapsed control keeps its
            // old canvas.
            if (Width == 0 || Height == 0) return;

            int width = iniWidth;
            int height = iniHeight;

            // Each canvas side is the larger of the control side and its base size: a
            // 250-pixel-wide control gets a 300-wide canvas and a horizontal bar, while a 400-wide
            // control gets a 400-wide canvas and no bar.
            if (iniWidth < Width) width = Width;
            if (iniHeight < Height) height = Height;
            Canvas = new Bitmap(width, height);

            if (Width < iniWidth) VisibleHbar(); else InVisibleHbar();
            if (Height < iniHeight) VisibleVbar(); else InvisibleVbar();

            SVM.RackCanvasHeight = height;
            SVM.RackCanvasWidth = width;

            // DC.RackGraphics is bound to the new bitmap before FC.Draw(true), so the redraw lands
            // on the current canvas.
            DC.RackGraphics = Graphics.FromImage((Image)Canvas);
            FC.Draw(true);

        }

        #region 이벤트 MouseDoubleClick - SpRackPicture_MouseDoubleClick
        private async void SpRackPicture_MouseDoubleClick(object sender, MouseEventArgs e)
        {         
            if (SVM.StopEvent) return;
            if (SVM.IsTabChanging) return;

            // While set, MouseDown and MouseUp return early, so the mouse-up that follows the
            // double-click is not handled as a separate click.
            IsDoubleClicking = true;
            FC.ActionObjectEdit(e.X + hBar.Value, e.Y + vBar.Value);
            // After the edit, every object and line has its state reset and any drag is cancelled.
            MDB.DB.ObjectList.ForEach(c => { c.StateReset(); });
            MDB.DB.LineList.ForEach(c => { c.StateReset(); });

            DC.IsDragging = false;

            await Task.Delay(500);
            IsDoubleClicking = false;
        }
        #endregion

        #region 이벤트 MouseUp - SpRackPicture_MouseUp
        private void SpRackPicture_MouseUp(object sender, MouseEventArgs e)
        {
            if (SVM.StopEvent) return;
            if (SVM.IsTabChanging) return;
            if (IsDoubleClicking) return;
            // Only the left button reaches FC.
            if (e.Button != MouseButtons.Left) return;

            DC.MouseUpTime = DateTime.Now;
            FC.ActionMouseUP(e.X + this.hBar.Value, e.Y + this.vBar.Value);
        }

        #endregion

        #region 이벤트 MouseDown - SpRackPicture_MouseDown
        private void SpRackPicture_MouseDown(object sender, MouseEventArgs e)
        {
            if (SVM.StopEvent) return;
            if (SVM.IsTabChanging) return;
            if (e.Button != MouseButtons.Left) return;
            if (IsDoubleClicking) return;

            DC.MouseDownTime = DateTime.Now;
            FC.ActionMouseDown(e.X + this.hBar.Value, e.Y + this.vBar.Value);
        }
        #endregion

        #region 이벤트 MouseMove - SpRackPicture_MouseMove

        private void SpRackPicture_MouseMove(object sender, MouseEventArgs e)
        {
            if (SVM.StopEvent) return;
            if (SVM.IsTabChanging) return;
            if (FC == null) return;


            FC.ActionMouseMove(e.X + this.hBar.Value, e.Y + this.vBar.Value);
            FC.DisplayObjectInformation();
        }

        #endregion
        #region 이벤트  Paint - SpRackPicture_Paint

        private void SpRackPicture_Paint(object sender, PaintEventArgs e)
        {
            if (Canvas == null) return;
            // The source rectangle starts at the scroll offsets and is the size of the control, so
            // the visible window of the canvas is drawn at the control's top-left corner.
            RectangleF rf = new RectangleF(this.hBar.Value, this.vBar.Value, Width, Height);
            e.Graphics.DrawImage(Canvas, 0, 0, rf, GraphicsUnit.Pixel);
        }

        #endregion

        #region 이벤트 SizeChanged - SpRackPicture_SizeChanged

        private void SpRackPicture_SizeChanged(object sender, EventArgs e)
        {
            if (Width == 0 || Height == 0) return;
            SetCanvas();
        }

        #endregion



        #region 이벤트 - Bar_Scroll

        private void Bar_Scroll(object sender, ScrollEventArgs e)
        {
            // Refresh repaints at once, so Paint reads the new bar values.
            Refresh();
        }

        #endregion
        #region 바 이벤트(생성/숨김)  - Visible / InVisible
        //바 정보 세팅
        private void VisibleVbar()
        {
            vBar.Visible = true;
            vBar.Left = Width - vBar.Width;
            vBar.Top = 0;
            vBar.Height = Height;

            vBar.Minimum = 0;
            // With Maximum set to the hidden height plus LargeChange, the highest value a user can
            // reach is Maximum − LargeChange + 1, one pixel past the bottom of the canvas.
            vBar.LargeChange = (iniHeight) / 10;
            vBar.SmallChange = (iniHeight) / 20;
            vBar.Maximum = iniHeight - Height + vBar.LargeChange;

            // The view starts scrolled to the bottom of the rack.
            vBar.Value = vBar.Maximum - vBar.LargeChange;
            vBar.Scroll += new ScrollEventHandler(Bar_Scroll);
        }

        private void VisibleHbar()
        {
            hBar.Visible = true;
            hBar.Top = Height - hBar.Height;
            hBar.Left = 0;
            hBar.Width = Width;

            hBar.Minimum = 0;
            hBar.LargeChange = (iniWidth) / 10;
            hBar.SmallChange = (iniWidth) / 20;
            // For a 200-wide control: LargeChange 30, SmallChange 15, Maximum 100 + 30 = 130, so
            // the offset runs from 0 to about 100.
            hBar.Maximum = iniWidth - Width + hBar.LargeChange;

            hBar.Value = 0;

            hBar.Scroll += new ScrollEventHandler(Bar_Scroll);
        }

        private void InVisibleHbar()
        {
            hBar.Scroll -= new ScrollEventHandler(Bar_Scroll);
            hBar.Visible = false;
            // The offset returns to 0, so Paint draws from the canvas origin once the bar is
            // hidden.
            hBar.Value = 0;
        }

        private void InvisibleVbar()
        {
            vBar.Scroll -= new ScrollEventHandler(Bar_Scroll);
            vBar.Visible = false;
            vBar.Value = 0;
        }

        #endregion

     
    }
}
