/*
 * Draws a logical VLAN diagram onto an off-screen bitmap and shows it in a picture box, tracking
 * which item the pointer is over. ActionMouseMove sets the Focus flag of each visible VrfSegDL
 * entry and enabled IPDL entry, then redraws. focusObject, focusLine and DisplayObjectInformation
 * read those flags to place a hint. SetMainCanvas fits the picture box to the tab through
 * SetMainPict, builds a bitmap scaled by ScaleRate, shows or hides the scrollbars, and then calls
 * DrawCanvas. DrawCanvas calls GetSiLogCanvasSize, which can shift segment positions, before
 * anything is drawn.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class FcMainUILogSiVlan : FcMainUILogSI
    {
        /// <summary>
        /// Holds the VLAN view's picture box, bitmap, Graphics, tab control, grid and scrollbars,
        /// which every method here reads or resizes.
        /// </summary>
        private DtMainUIVlan VDC;

        /// <summary>
        /// DisplayObjectInformation checks this before focusLine, so a focused object wins over a
        /// focused line.
        /// </summary>
        protected override DataBase.BsItemsObject focusObject { get { return MDB.DB.VrfSegDL.FirstOrDefault(c => (c.IsSiVisible) && (c.Focus)); } }
        protected override DataBase.BsItemsLine focusLine { get { return MDB.DB.IPDL.FirstOrDefault(c => (c.IsSiEnabled) && (c.Focus)); } }

        public FcMainUILogSiVlan(DtMainUI DC, DtMainUIVlan VDC) : base(DC)
        {
            this.VDC = VDC;
            // Passes this class's comparison to the backup worker, so the DC.BackupBW.Run call in
            // DrawCanvas uses CheckIsChangedData.
            DC.BackupBW.Initialize(DC, CheckIsChangedData);
        }

        public override void ActionMouseMove(int x, int y)
        {
            // Each entry writes only its own Focus flag from its hit test, and more than one entry
            // may end up focused; focusObject then takes the first.
            System.Threading.Tasks.Parallel.ForEach(MDB.DB.VrfSegDL.Where(c => c.IsSiVisible), c => c.Focus = c.SiJudgeIsFocus(x, y));
            System.Threading.Tasks.Parallel.ForEach(MDB.DB.IPDL.Where(c => c.IsSiEnabled), c => c.Focus = c.SiJudgeIsFocus(x, y));

            ChangeMouseForm();
            DrawCanvas(false, 0);
        }

        public override void DrawCanvas(bool canPutStack, int CanClear)
        {
            SVM.DetailTopologyType = GLN.TYPE_DETAIL_LOG;

            // Runs first because it can move SiX and SiY of visible segments, and the drawing
            // below uses those positions.
            GetSiLogCanvasSize();

            VDC.LogG.Clear(Color.White);

            // SetMainCanvas passes 1 here, so each item's initialization is reset after a resize
            // or zoom; mouse moves and VLAN edits pass 0 and keep it.
            if (CanClear != 0)
            {
                MDB.DB.VrfSegDL.ForEach(c => c.SetSiInitialize(false));
                MDB.DB.IPDL.ForEach(c => c.SetSiInitialize());
            }

            MDB.DB.VrfSegDL.ForEach(c => c.DoSiInitialize());
            MDB.DB.IPDL.ForEach(c => c.DoSiInitialize());
            // Only AddorDeleteVlan passes true here, so the backup runs after a VLAN edit but not
            // on pointer movement or resizing.
            if (canPutStack) { DC.BackupBW.Run(); }

            CFM.DrawExplanatoryNotesForLogVlan(VDC.LogG, VDC.LogCanvas.Width);

            // Lines are drawn before segment objects, so objects paint over the lines that meet
            // them.
            MDB.DB.IPDL.Where(c => (c.IsSiEnabled)).ForEach(c => c.SiDrawInVlanCanvas(VDC.LogG));
            MDB.DB.VrfSegDL.Where(c => (c.IsSiVisible)).ForEach(c => c.SiDrawInVlanCanvas(VDC.LogG));

            VDC.PictLog.Image = VDC.LogCanvas;
        }

        public override void AddorDeleteVlan(int x, int y)
        {
            if (SVM.SelectedVlan.Null()) { return; }

            // Acts on the first focused entry of SegDL; the VLAN is toggled, so a second click on
            // the same segment removes it again.
            var v = MDB.DB.SegDL.FirstOrDefault(c => c.Focus);
            if (v == null) { return; }

            if (v.IsContainsVlan)
            {
                v.Vlan = "";
            }
            else
            {
                // Only the first selected VLAN is assigned, even when several are selected.
                v.Vlan = SVM.SelectedVlan.First().ToString();
            }

            // Passes true so the backup worker runs for this edit, then refreshes the grid.
            DrawCanvas(true, 0);
            VDC.VlanDGV.Refresh();
        }

        /// <summary>
        /// Because this is async void, callers do not wait for the hint, and the method returns to
        /// them at the first await.
        /// </summary>
        public override async void DisplayObjectInformation()
        {
            var obj = focusObject;
            var line = focusLine;

            if (obj != null)
            {
                // If the hint is already showing for this object, nothing is redrawn.
                if (DC.LabelHint.CheckIsVisible(obj)) { return; }

                if (false == (await WaitObjAction())) { return; }

                // The hint sits 5 pixels right of the object and level with its middle, shifted by
                // the scroll offsets into view coordinates; SiRight 200, SiTop 100, SiHeight 40,
                // offsets 50 and 30 give x 155 and y 90.
                var x = obj.SiRight + 5 - VDC.HscrollVlanLog.Value;
                var y = obj.SiTop + (obj.SiHeight / 2f) - VDC.VscrollVlanLog.Value;

                DC.LabelHint.SiShowHint(obj, VDC.PictLog, (int)x, (int)y, VDC.HscrollVlanLog.Value, VDC.VscrollVlanLog.Value);
            }
            else if (line != null)
            {
                if (DC.LabelHint.CheckIsVisible(line)) { return; }

                if (false == (await WaitLineAction())) { return; }

                var x = line.SiRight + 5 - VDC.HscrollVlanLog.Value;
                // A line's vertical anchor is halfway between SiTop and SiUnder.
                var y = ((line.SiTop + line.SiUnder) / 2f) - VDC.VscrollVlanLog.Value;

                DC.LabelHint.SiShowHint(line, VDC.PictLog, (int)x, (int)y, VDC.HscrollVlanLog.Value, VDC.VscrollVlanLog.Value);
            }
            else
            {
                DC.LabelHint.HideHint();
            }
        }

        private void ScrollLog_Scroll(object sender, ScrollEventArgs e)
        {
            VDC.PictLog.Refresh();
        }

        private void GetSiLogCanvasSize()
        {
            // Min and Max throw on an empty sequence, so the method returns when no segment is
            // visible and leaves the canvas size as it was.
            if (MDB.DB.VrfSegDL.Count(c => c.IsSiVisible) == 0) { return; }

            var minVrfSegX = MDB.DB.VrfSegDL.Where(c => c.IsSiVisible).Min(c => c.SiX);
            var minVrfSegY = MDB.DB.VrfSegDL.Where(c => c.IsSiVisible).Min(c => c.SiY);
            // Extents are inclusive: a segment at SiX 10 with SiWidthScale 5 ends at pixel 14.
            var maxVrfSegX = MDB.DB.VrfSegDL.Where(c => c.IsSiVisible).Max(c => c.SiX + c.SiWidthScale - 1);
            var maxVrfSegY = MDB.DB.VrfSegDL.Where(c => c.IsSiVisible).Max(c => c.SiY + c.SiHeightScale - 1);


            var vrfSegWidth = maxVrfSegX - minVrfSegX + 1;
            var vrfSegHeight = maxVrfSegY - minVrfSegY + 1;

            // The canvas side is the largest of the rounded-up width, the rounded-up height and
            // INI_SIZE; width 300.2, height 150 and INI_SIZE 500 give 500.
            SVM.SiLogCB.Size = (new[] { (int)Math.Ceiling(vrfSegWidth), (int)Math.Ceiling(vrfSegHeight), SVM.SiLogCB.INI_SIZE }).Max();

            // Moves all visible segments so the smallest coordinate becomes 1; a minimum SiX of -4
            // adds 5 to every SiX.
            if (minVrfSegX <= 0)
            {
                foreach (var v in MDB.DB.VrfSegDL.Where(c => c.IsSiVisible))
                {
                    v.SiX -= minVrfSegX - 1;
                }
            }

            if (minVrfSegY <= 0)
            {
                foreach (var v in MDB.DB.VrfSegDL.Where(c => c.IsSiVisible))
                {
                    v.SiY -= minVrfSegY - 1;
                }
            }

            // The extents are computed again because the shifts above moved the right and bottom
            // edges.
            maxVrfSegX = MDB.DB.VrfSegDL.Where(c => c.IsSiVisible).Max(c => c.SiX + c.SiWidthScale - 1);
            maxVrfSegY = MDB.DB.VrfSegDL.Where(c => c.IsSiVisible).Max(c => c.SiY + c.SiHeightScale - 1);

            // Pulls everything back by the overhang; with Size 500 and a right edge at 520, each
            // SiX drops by 20.
            if (SVM.SiLogCB.Size < maxVrfSegX)
            {
                foreach (var v in MDB.DB.VrfSegDL.Where(c => c.IsSiVisible))
                {
                    v.SiX -= maxVrfSegX - SVM.SiLogCB.Size;
                }
            }

            if (SVM.SiLogCB.Size < maxVrfSegY)
            {
                foreach (var v in MDB.DB.VrfSegDL.Where(c => c.IsSiVisible))
                {
                    v.SiY -= maxVrfSegY - SVM.SiLogCB.Size;
                }
            }
        }

        protected override void SetMainCanvas(bool isInit = false)
        {
            // The cursor position is taken before SetMainPict moves and resizes the box, so a zoom
            // can centre on where the pointer was.
            var Cpoint = VDC.PictLog.PointToClient(Cursor.Position);

            SetMainPict();
            // A Bitmap cannot be built with a zero dimension, for example while the tab is
            // minimized.
            if (VDC.PictLog.Width == 0 || VDC.PictLog.Height == 0) { return; }

            // With a 800x600 box and ScaleRate 1.5, the bitmap is 1200x900.
            VDC.LogCanvas = new Bitmap(
                (int)(VDC.PictLog.Width * SVM.SiLogCB.ScaleRate),
                (int)(VDC.PictLog.Height * SVM.SiLogCB.ScaleRate)
            );

            if (SVM.SiLogCB.ScaleRate > 1)
            {
                // Scrollbars appear only when zoomed beyond 1, because only then is the bitmap
                // larger than the box.
                InitializeMainScrollBar(Cpoint);
            }
            else
            {
                UnloadMainScrollBar();
            }
            VDC.LogG = Graphics.FromImage(VDC.LogCanvas);
            DrawCanvas(false, 1);
        }

        protected override void SetMainPict()
        {
            var p = VDC.VlanLogTabControl.SelectedTab;

            // Each value fits one side of the tab at the INI_OBJ aspect ratio, with integer
            // truncation.
            int height = DataBase.SVD.INI_OBJ_HEIGHT * p.Width / DataBase.SVD.INI_OBJ_WIDTH;
            int width = DataBase.SVD.INI_OBJ_WIDTH * p.Height / DataBase.SVD.INI_OBJ_HEIGHT;

            // If the width-fitted height fits, the box spans the tab width and is centred
            // vertically; otherwise it spans the height and is centred horizontally. A 1000x800
            // tab at a 4:3 ratio gives a 1000x750 box at y 25.
            if (height < p.Height)
            {
                // When zoomed, the box fills the tab and the scrollbars handle the overflow.
                if (SVM.SiLogCB.ScaleRate > 1)
                {
                    VDC.PictLog.Dock = DockStyle.Fill;

                    VDC.PictLog.Width = p.Width;
                    VDC.PictLog.Height = p.Height;
                    VDC.PictLog.Location = new Point(0, 0);
                }
                else
                {
                    VDC.PictLog.Dock = DockStyle.None;

                    VDC.PictLog.Width = p.Width;
                    VDC.PictLog.Height = height;
                    VDC.PictLog.Location = new Point(0, (p.Height / 2) - (height / 2));
                }

                SVM.SiLogCB.RowH = height;
                SVM.SiLogCB.RowW = p.Width;
            }
            else
            {
                if (SVM.SiLogCB.ScaleRate > 1)
                {
                    VDC.PictLog.Dock = DockStyle.Fill;

                    VDC.PictLog.Width = p.Width;
                    VDC.PictLog.Height = p.Height;
                    VDC.PictLog.Location = new Point(0, 0);
                }
                else
                {
                    VDC.PictLog.Dock = DockStyle.None;

                    VDC.PictLog.Width = width;
                    VDC.PictLog.Height = p.Height;
                    VDC.PictLog.Location = new Point((p.Width / 2) - (width / 2), 0);
                }

                SVM.SiLogCB.RowH = VDC.PictLog.Height;
                SVM.SiLogCB.RowW = width;
            }
        }

        protected override void InitializeMainScrollBar(Point cp)
        {
            // A negative position means the pointer was outside the box, so the zoom centres on
            // the box instead.
            if (cp.X < 0 || cp.Y < 0)
            {
                cp = new Point(VDC.PictLog.Width / 2, VDC.PictLog.Height / 2);
            }

            // Maps the pointed-at canvas point through the old-to-new canvas width ratio, then
            // subtracts half the view so that point lands at the centre; old width 800, new 1200,
            // cursor 400 and offset 0 give 200.
            var nH = (double)VDC.LogCanvas.Width / VDC.HscrollVlanLog.CanvasWidth * (cp.X + VDC.HscrollVlanLog.Value) - (VDC.PictLog.Width / 2);
            var nV = (double)VDC.LogCanvas.Height / VDC.VscrollVlanLog.CanvasHeight * (cp.Y + VDC.VscrollVlanLog.Value) - (VDC.PictLog.Height / 2);

            VDC.VscrollVlanLog.Visible = true;
            VDC.VscrollVlanLog.Left = VDC.PictLog.Left + VDC.PictLog.Width - VDC.VscrollVlanLog.Width;
            VDC.VscrollVlanLog.Top = VDC.PictLog.Top;
            VDC.VscrollVlanLog.Height = VDC.PictLog.Height;
            VDC.VscrollVlanLog.Minimum = 0;
            VDC.VscrollVlanLog.LargeChange = VDC.LogCanvas.Height / 10;
            VDC.VscrollVlanLog.SmallChange = VDC.LogCanvas.Height / 20;
            // A WinForms scrollbar cannot reach a value above Maximum minus LargeChange plus 1, so
            // adding LargeChange lets the offset reach canvas minus view, which shows the bottom
            // edge.
            VDC.VscrollVlanLog.Maximum = VDC.LogCanvas.Height - VDC.PictLog.Height + VDC.VscrollVlanLog.LargeChange;
            // The new canvas size is stored for the ratio that the next zoom computes above.
            VDC.VscrollVlanLog.CanvasHeight = VDC.LogCanvas.Height;
            if (nV < 0)
            {
                VDC.VscrollVlanLog.Value = 0;
            }
            else if (nV > VDC.VscrollVlanLog.Maximum - VDC.VscrollVlanLog.LargeChange)
            {
                VDC.VscrollVlanLog.Value = VDC.VscrollVlanLog.Maximum - VDC.VscrollVlanLog.LargeChange;
            }
            else
            {
                VDC.VscrollVlanLog.Value = (int)nV;
            }
            // Removing the handler first keeps repeated calls from attaching it twice; removing
            // one that is not attached does nothing.
            VDC.VscrollVlanLog.Scroll -= ScrollLog_Scroll;
            VDC.VscrollVlanLog.Scroll += ScrollLog_Scroll;

            VDC.HscrollVlanLog.Visible = true;
            VDC.HscrollVlanLog.Top = VDC.PictLog.Top + VDC.PictLog.Height - VDC.HscrollVlanLog.Height;
            VDC.HscrollVlanLog.Left = VDC.PictLog.Left;
            VDC.HscrollVlanLog.Width = VDC.PictLog.Width;
            VDC.HscrollVlanLog.Minimum = 0;
            VDC.HscrollVlanLog.LargeChange = VDC.LogCanvas.Width / 10;
            VDC.HscrollVlanLog.SmallChange = VDC.LogCanvas.Width / 20;
            VDC.HscrollVlanLog.Maximum = VDC.LogCanvas.Width - VDC.PictLog.Width + VDC.HscrollVlanLog.LargeChange;
            VDC.HscrollVlanLog.CanvasWidth = VDC.LogCanvas.Width;
            if (nH < 0)
            {
                VDC.HscrollVlanLog.Value = 0;
            }
            else if (nH > VDC.HscrollVlanLog.Maximum - VDC.HscrollVlanLog.LargeChange)
            {
                VDC.HscrollVlanLog.Value = VDC.HscrollVlanLog.Maximum - VDC.HscrollVlanLog.LargeChange;
            }
            else
            {
                VDC.HscrollVlanLog.Value = (int)nH;
            }
            VDC.HscrollVlanLog.Scroll -= ScrollLog_Scroll;
            VDC.HscrollVlanLog.Scroll += ScrollLog_Scroll;
        }

        protected override void UnloadMainScrollBar()
        {
            VDC.VscrollVlanLog.Visible = false;
            VDC.HscrollVlanLog.Visible = false;
            VDC.VscrollVlanLog.Value = 0;
            VDC.HscrollVlanLog.Value = 0;
            // Setting the stored canvas sizes to the unzoomed box size makes the next zoom scale
            // from the box itself.
            VDC.HscrollVlanLog.CanvasWidth = VDC.PictLog.Width;
            VDC.VscrollVlanLog.CanvasHeight = VDC.PictLog.Height;
            VDC.VscrollVlanLog.Scroll -= ScrollLog_Scroll;
            VDC.HscrollVlanLog.Scroll -= ScrollLog_Scroll;
        }

        /// <summary>
        /// Returns false at the first of SegDL, PortDL or VlanDL that does not match, and true only
        /// when all three match; other lists are not compared.
        /// </summary>
        protected override bool CheckIsChangedData(DBnetData savedDB, DBnetData orgDB)
        {
            if (false == COM.CheckIsMatchBindLists(savedDB.SegDL, orgDB.SegDL)) { return false; }
            if (false == COM.CheckIsMatchBindLists(savedDB.PortDL, orgDB.PortDL)) { return false; }
            if (false == COM.CheckIsMatchBindLists(savedDB.VlanDL, orgDB.VlanDL)) { return false; }
            return true;
        }
    }
}
