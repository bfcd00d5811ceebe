/*
 * Provides an interactive physical-topology view for assigning VLANs to ports. Visible hosts and
 * enabled ports are painted onto an off-screen bitmap that is shown in a picture box. Mouse
 * handlers set per-item Focus flags and the drag state in DC, and mouse-up sends the clicked or
 * drag-selected ports to AddorDeleteVlan, which tags or removes the selected VLANs. SetMainCanvas
 * sizes the picture box, allocates the bitmap scaled by ScaleRate, shows or hides the scrollbars
 * and triggers a full redraw. DrawCanvas first normalizes host coordinates through
 * GetSiPhyCanvasSize, and a backup runs only on redraws that request it.
 */
using CommonClass;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Common;

namespace NetworkDesignAutomation.UI
{
	/// <summary>
	/// Overrides the base class's focus, mouse, drawing and canvas hooks so that all drawing,
	/// scrolling and pop-ups go through the controls held in VDC.
	/// </summary>
	class FcMainUIPhySiVlan : FcMainUIPhySI
	{
        /// <summary>
        /// Holds the VLAN window's picture box, bitmap, Graphics, scrollbars, tab control and
        /// add-VLAN list; it is assigned once in the constructor.
        /// </summary>
        DtMainUIVlan VDC;

        /// <summary>
        /// Returns the first visible host whose Focus flag was set by the last ActionMouseMove, or
        /// null when none is focused.
        /// </summary>
        protected override BsItemsObject focusObject
        {
            get
            {
                return MDB.DB.HostDL.FirstOrDefault(c =>
                {
                    return c.IsSiVisible && c.Focus;
                });
            }
        }
        /// <summary>
        /// Returns the first enabled port whose Focus flag is set, or null;
        /// DisplayObjectInformation consults it only when no host is focused.
        /// </summary>
        protected override BsItemsLine focusLine
        {
            get
            {
                return MDB.DB.PortDL.FirstOrDefault(c =>
                {
                    return c.IsSiEnabled && c.Focus;
                });
            }
        }

        public FcMainUIPhySiVlan(
            DtMainUI DC,
            DtMainUIVlan VDC) : base(
                DC)
        {
            this.VDC = VDC;
            // Registers CheckIsChangedData as the comparison used by BackupBW, so each later
            // BackupBW.Run in DrawCanvas compares snapshots with it.
            DC.BackupBW.Initialize(
                DC,
                CheckIsChangedData);
        }

        public override void ActionMouseMove(int x, int y)
        {
            // Focus設定
            Parallel.ForEach(MDB.DB.HostDL.Where(c => c.IsSiVisible), c => c.Focus = c.SiJudgeIsFocus(x, y));
            // Each parallel lambda writes only its own item's Focus flag, so the hit tests do not
            // share state.
            Parallel.ForEach(MDB.DB.PortDL.Where(c => c.IsSiEnabled), c => c.Focus = c.SiJudgeIsFocus(x, y));

            ChangeMouseForm();

            // Hover redraws pass false so that moving the mouse never triggers a backup.
            DrawCanvas(false, 0);

            if (DC.IsDragging)
            {
                // Drawn after DrawCanvas has cleared and repainted the bitmap, so the selection
                // rectangle from DC.bX/bY to the cursor stays visible.
                DisplayMultiSelectRange(x, y, this.VDC.PhyG);
            }
        }

        public override void ActionMouseDown(int x, int y)
        {
            // A rubber-band drag starts only when no enabled port is under the cursor; pressing on
            // a port leaves IsDragging false, and mouse-up then treats it as a single click.
            // Focused hosts do not block a drag.
            if (!MDB.DB.PortDL.Where(c => c.IsSiEnabled).Any(c => c.Focus))
            {
                DC.IsDragging = true;
                DC.bX = x;
                DC.bY = y;
            }
        }

        public override void ActionMouseUP(int x, int y)
        {
            if (DC.IsDragging)
            {
                // SelectedMultiObject receives the drag's start and end corners; when it returns
                // true, the multi-selected ports go to AddorDeleteVlan, otherwise the pop-up list
                // is closed.
                if (SelectedMultiObject(DC.bX, DC.bY, x, y))
                {
                    AddorDeleteVlan(x, y);
                }
                else
                {
                    HideListAddVlan();
                }
            }
            else
            {
                // For a plain click, the VLAN action runs when any enabled port is focused or
                // still multi-selected.
                if (MDB.DB.PortDL.Any(c => (c.Focus || c.MultiSelected) && c.IsSiEnabled))
                {
                    AddorDeleteVlan(x, y);
                }
                else
                {
                    HideListAddVlan();
                }
            }

            // Resets object state after the action, then redraws with CanPutStack true so the VLAN
            // change is backed up; refreshing the grid shows the new assignments.
            InitializeObject();
            DrawCanvas(true, 0);

            DC.VlanDGV.Refresh();
        }

        public override void DrawCanvas(
            bool CanPutStack,
            int CanClear)
        {
            SVM.DetailTopologyType = GLN.TYPE_DETAIL_PHY;
            // Runs before painting, so any shift it applies to host coordinates already shows in
            // this frame.
            GetSiPhyCanvasSize();

            VDC.PhyG.Clear(Color.White);

            // SetMainCanvas passes 1 after allocating a new bitmap, which marks every host and
            // port for re-initialization; DoSiInitialize is called on all of them regardless of
            // this flag.
            if (CanClear != 0)
            {
                MDB.DB.HostDL.ForEach(c => c.SetSiInitialize(false));
                MDB.DB.PortDL.ForEach(c => c.SetSiInitialize());
            }

            MDB.DB.HostDL.ForEach(c => c.DoSiInitialize());
            MDB.DB.PortDL.ForEach(c => c.DoSiInitialize());

            if (CanPutStack)
            {
                DC.BackupBW.Run();
            }

            CFM.DrawExplanatoryNotesForPhyVlan(VDC.PhyG, VDC.PhyCanvas.Width);

            // Ports are painted before hosts, so hosts sit on top of the lines.
            foreach (ItemsPortDL lines in
                MDB.DB.PortDL.Where(c => c.IsSiEnabled))
            {
                lines.SiDrawInVlanCanvas(VDC.PhyG);
            }

            MDB.DB.HostDL
                .Where(c => c.IsSiVisible)
                .ForEach(c => c.SiDrawInVlanCanvas(VDC.PhyG));

            VDC.PictPhy.Image = VDC.PhyCanvas;
        }

        /// <summary>
        /// The branch depends only on the first selected port's ContainsVlan. If it is 0 and
        /// exactly one VLAN is selected, a pop-up list opens at the click. If it is 0 and several
        /// VLANs are selected, each VLAN is tagged on each port. Any other value removes each VLAN
        /// from each port. For example, 3 ports with the first at ContainsVlan 2 and 2 VLANs
        /// selected result in 6 RemoveVlan calls.
        /// </summary>
        public override void AddorDeleteVlan(int x, int y)
        {
            // Closes any earlier pop-up first, so the early returns below never leave a stale list
            // on screen.
            HideListAddVlan();

            if (SVM.SelectedVlan.Null()) return;
            if (!MDB.DB.PortDL.Any(c => c.IsSiEnabled && (c.Focus || c.MultiSelected))) return;

            List<ItemsPortDL> lines = MDB.DB.PortDL
                .Where(c => c.IsSiEnabled && (c.Focus || c.MultiSelected))
                .ToList();

            if (lines.First().ContainsVlan == 0 && SVM.SelectedVlan.Count() == 1)
            {
                // Vlan リストを追加する
                VDC.PictPhy.Parent.Controls.Add(VDC.ListAddVlan);
                VDC.ListAddVlan.BringToFront();
                // x and y are shifted back by the scroll offsets, converted to screen coordinates
                // through PictPhy, and then converted into the Parent's client coordinates because
                // the list is added to Parent.Controls. For example, x 300 with a horizontal
                // scroll of 100 gives a local X of 200.
                var localP = new Point(x - VDC.HscrollVlanPhy.Value, y - VDC.VscrollVlanPhy.Value);
                var p = VDC.PictPhy.PointToScreen(localP);
                VDC.ListAddVlan.Location = VDC.PictPhy.Parent.PointToClient(p);
                VDC.ListAddVlan.AddVlanToLine(lines);
            }
            else if (lines.First().ContainsVlan == 0)
            {
                SVM.SelectedVlan.ForEach(svlan =>
                {
                    lines.ForEach(l => l.AddTagVlan(svlan));
                });
            }
            else
            {
                SVM.SelectedVlan.ForEach(svlan =>
                {
                    lines.ForEach(l => l.RemoveVlan(svlan));
                });
            }
        }

        /// <summary>
        /// Hosts take priority over ports. Both targets are read before the await, so the hint is
        /// shown for the item that was focused when the call began. The hint is placed 5 px right
        /// of the item and vertically centered, minus the scroll offsets; for example, SiRight 200
        /// with a horizontal scroll of 50 gives X = 155.
        /// </summary>
        public override async void DisplayObjectInformation()
        {
            BsItemsObject obj = this.focusObject;
            BsItemsLine line = this.focusLine;

            if (obj != null)
            {
                // Returns without waiting when the hint is already showing for this same host.
                if (DC.LabelHint.CheckIsVisible(obj)) return;

                if (await WaitObjAction())
                {
                    float X = obj.SiRight
                        + 5
                        - VDC.HscrollVlanPhy.Value;
                    float Y = obj.SiTop
                        + obj.SiHeight / 2f
                        - VDC.VscrollVlanPhy.Value;

                    DC.LabelHint.SiShowHint(
                        obj,
                        VDC.PictPhy,
                        (int)X,
                        (int)Y,
                        VDC.HscrollVlanPhy.Value,
                        VDC.VscrollVlanPhy.Value);
                }
            }
            else if (line != null)
            {
                if (DC.LabelHint.CheckIsVisible(line)) return;

                if (await WaitLineAction())
                {
                    float X = line.SiRight
                        + 5
                        - VDC.HscrollVlanPhy.Value;
                    // A line's vertical midpoint is the average of SiTop and SiUnder.
                    float Y = (line.SiTop + line.SiUnder) / 2f
                        - VDC.VscrollVlanPhy.Value;

                    DC.LabelHint.SiShowHint(
                        line,
                        VDC.PictPhy,
                        (int)X,
                        (int)Y,
                        VDC.HscrollVlanPhy.Value,
                        VDC.VscrollVlanPhy.Value);
                }
            }
            else
            {
                // With nothing focused, any open hint is hidden.
                DC.LabelHint.HideHint();
            }
        }

        public override void InitializeObject(bool canCloseEdit = true)
        {
            var cp = VDC.PictPhy.PointToClient(Cursor.Position);
            // The pop-up list closes only when the cursor is outside the picture box; it stays
            // open while the cursor is still over the drawing.
            if (cp.X < 0 || cp.Y < 0
                || VDC.PictPhy.Width < cp.X
                || VDC.PictPhy.Height < cp.Y)
            {
                HideListAddVlan();
            }

            base.InitializeObject(canCloseEdit);
        }

        private void ScrollPhy_Scroll(
            object sender,
            ScrollEventArgs e)
        {
            // Only repaints the picture box; the bitmap is not redrawn on scroll.
            VDC.PictPhy.Refresh();
        }

        /// <summary>
        /// Phy用 Canvasサイズ取得
        /// </summary>
        private void GetSiPhyCanvasSize()
        {
            // Enumerable.Min and Max throw on an empty sequence, so the method returns before any
            // bounds are computed when no host is visible.
            if (MDB.DB.HostDL.Count(c => c.IsSiVisible) == 0) return;

            #region initialize

            // The bounding box is inclusive, so each host's right and bottom edges are its
            // position plus its scaled size minus 1.
            float minX = MDB.DB.HostDL
                .Where(c => c.IsSiVisible)
                .Min(c => c.SiX);
            float minY = MDB.DB.HostDL
                .Where(c => c.IsSiVisible)
                .Min(c => c.SiY);
            float maxX = MDB.DB.HostDL
                .Where(c => c.IsSiVisible)
                .Max(c => c.SiX + c.SiWidthScale - 1);
            float maxY = MDB.DB.HostDL
                .Where(c => c.IsSiVisible)
                .Max(c => c.SiY + c.SiHeightScale - 1);

            // Example: minX -10 and maxX 489 give sizeX 500.
            float sizeX = maxX - minX + 1;
            float sizeY = maxY - minY + 1;

            // The canvas is square, with a side equal to the largest of the rounded-up width, the
            // rounded-up height and INI_SIZE.
            SVM.SiPhyCB.Size = new int[]
            {
                (int)Math.Ceiling(sizeX),
                (int)Math.Ceiling(sizeY),
                SVM.SiPhyCB.INI_SIZE
            }.Max();

            // Shifts hosts so that the leftmost one sits at 1; minX -10 means SiX -= -11, which
            // moves every visible host right by 11.
            if (minX <= 0)
            {
                MDB.DB.HostDL
                    .Where(c => c.IsSiVisible)
                    .ForEach(c =>
                    {
                        c.SiX -= minX - 1;
                    });
            }
            if (minY <= 0)
            {
                MDB.DB.HostDL
                    .Where(c => c.IsSiVisible)
                    .ForEach(c =>
                    {
                        c.SiY -= minY - 1;
                    });
            }
            #endregion
            #region change size and location

            // The maxima are recomputed because the shifts above may have moved the hosts.
            maxX = MDB.DB.HostDL
                .Where(c => c.IsSiVisible)
                .Max(c => c.SiX + c.SiWidthScale - 1);
            maxY = MDB.DB.HostDL
                .Where(c => c.IsSiVisible)
                .Max(c => c.SiY + c.SiHeightScale - 1);

            // Moves hosts left by the overflow: Size 500 and maxX 510 shift each host by -10.
            // Since Size is at least the box width, the box still starts at 1 or later.
            if (SVM.SiPhyCB.Size < maxX)
            {
                MDB.DB.HostDL
                    .Where(c => c.IsSiVisible)
                    .ForEach(c =>
                    {
                        c.SiX -= (maxX - SVM.SiPhyCB.Size);
                    });
            }
            if (SVM.SiPhyCB.Size < maxY)
            {
                MDB.DB.HostDL
                    .Where(c => c.IsSiVisible)
                    .ForEach(c =>
                    {
                        c.SiY -= (maxY - SVM.SiPhyCB.Size);
                    });
            }
            #endregion
        }

        /// <summary>
        /// Phy用 Canvas設定
        /// </summary>
        protected override void SetMainCanvas(bool isInit = false)
        {
            // The cursor is read before SetMainPict resizes the picture box;
            // InitializeMainScrollBar uses it to keep the zoom centered there.
            var cp = VDC.PictPhy.PointToClient(Cursor.Position);
            SetMainPict();
            // A Bitmap with a zero dimension throws, so sizing stops while the tab is collapsed.
            if (VDC.PictPhy.Width == 0 || VDC.PictPhy.Height == 0) return;

            // The bitmap is the visible box size multiplied by ScaleRate; scrollbars appear only
            // when ScaleRate is above 1.
            VDC.PhyCanvas =
                new Bitmap(
                    (int)(VDC.PictPhy.Width * SVM.SiPhyCB.ScaleRate),
                    (int)(VDC.PictPhy.Height * SVM.SiPhyCB.ScaleRate));

            if (SVM.SiPhyCB.ScaleRate > 1f)
            {
                InitializeMainScrollBar(cp);
            }
            else
            {
                UnloadMainScrollBar();
            }

            // Creates a new Graphics for the new bitmap, then redraws everything with CanClear 1.
            VDC.PhyG = Graphics.FromImage(VDC.PhyCanvas);
            DrawCanvas(false, 1);
        }

        protected override void SetMainPict()
        {
            TabPage tp = VDC.VlanPhyTabControl.SelectedTab;
            // PictHeight is the height that fits the tab's width at the
            // INI_OBJ_WIDTH:INI_OBJ_HEIGHT ratio, and PictWidth is the width that fits the tab's
            // height.
            int PictHeight = SVD.INI_OBJ_HEIGHT
                * tp.Width / SVD.INI_OBJ_WIDTH;
            int PictWidth = SVD.INI_OBJ_WIDTH
                * tp.Height / SVD.INI_OBJ_HEIGHT;

            // A relatively tall tab gets a full-width box centered vertically. For example, a
            // 1000x900 tab with PictHeight 750 gives a 1000x750 box at y 75. When zoomed, the box
            // fills the tab instead.
            if (PictHeight < tp.Height)
            {
                if (SVM.SiPhyCB.ScaleRate > 1f)
                {
                    VDC.PictPhy.Dock = DockStyle.Fill;
                    VDC.PictPhy.Width = tp.Width;
                    VDC.PictPhy.Height = tp.Height;
                    VDC.PictPhy.Location = new Point(0, 0);
                }
                else
                {
                    VDC.PictPhy.Dock = DockStyle.None;
                    VDC.PictPhy.Width = tp.Width;
                    VDC.PictPhy.Height = PictHeight;
                    VDC.PictPhy.Location =
                        new Point(0, tp.Height / 2 - PictHeight / 2);
                }
                SVM.SiPhyCB.RowH = PictHeight;
                SVM.SiPhyCB.RowW = tp.Width;
            }
            else
            {
                if (SVM.SiPhyCB.ScaleRate > 1f)
                {
                    VDC.PictPhy.Dock = DockStyle.Fill;
                    VDC.PictPhy.Width = tp.Width;
                    VDC.PictPhy.Height = tp.Height;
                    VDC.PictPhy.Location = new Point(0, 0);
                }
                else
                {
                    VDC.PictPhy.Dock = DockStyle.None;
                    VDC.PictPhy.Width = PictWidth;
                    VDC.PictPhy.Height = tp.Height;
                    VDC.PictPhy.Location =
                        new Point(tp.Width / 2 - PictWidth / 2, 0);
                }
                // In this branch PictPhy.Height equals the tab height whichever way the box was
                // docked.
                SVM.SiPhyCB.RowH = VDC.PictPhy.Height;
                SVM.SiPhyCB.RowW = PictWidth;
            }
        }



        protected override void InitializeMainScrollBar(Point cp)
        {
            // When the cursor is left of or above the box, the zoom centers on the middle of the
            // view.
            if (cp.X < 0 || cp.Y < 0)
            {
                cp = new Point(VDC.PictPhy.Width / 2, VDC.PictPhy.Height / 2);
            }

            // Maps the cursor from the previous canvas scale to the new bitmap, then subtracts
            // half the view so that point lands in the center. For example, an old CanvasWidth of
            // 1000, a new width of 2000, cp.X 300, scroll 0 and view 1000 give 600 - 500 = 100.
            double localX =
                1d * VDC.PhyCanvas.Width / VDC.HscrollVlanPhy.CanvasWidth
                * (cp.X + VDC.HscrollVlanPhy.Value)
                - VDC.PictPhy.Width / 2;
            double localY =
                1d * VDC.PhyCanvas.Height / VDC.VscrollVlanPhy.CanvasHeight
                * (cp.Y + VDC.VscrollVlanPhy.Value)
                - VDC.PictPhy.Height / 2;

            VDC.VscrollVlanPhy.Visible = true;
            VDC.VscrollVlanPhy.Left = VDC.PictPhy.Left + VDC.PictPhy.Width - VDC.VscrollVlanPhy.Width;
            VDC.VscrollVlanPhy.Top = VDC.PictPhy.Top;
            VDC.VscrollVlanPhy.Height = VDC.PictPhy.Height;
            VDC.VscrollVlanPhy.Minimum = 0;
            VDC.VscrollVlanPhy.LargeChange = VDC.PhyCanvas.Height / 10;
            VDC.VscrollVlanPhy.SmallChange = VDC.PhyCanvas.Height / 20;
            // Adding LargeChange makes the largest value the user can reach equal to the canvas
            // height minus the view height, which is the clamp limit used below.
            VDC.VscrollVlanPhy.Maximum = VDC.PhyCanvas.Height - VDC.PictPhy.Height + VDC.VscrollVlanPhy.LargeChange;
            // Stores the new height so the next zoom can compute its scale ratio.
            VDC.VscrollVlanPhy.CanvasHeight = VDC.PhyCanvas.Height;

            if (localY < 0)
            {
                VDC.VscrollVlanPhy.Value = 0;
            }
            else if (localY > VDC.VscrollVlanPhy.Maximum - VDC.VscrollVlanPhy.LargeChange)
            {
                VDC.VscrollVlanPhy.Value = VDC.VscrollVlanPhy.Maximum - VDC.VscrollVlanPhy.LargeChange;
            }
            else
            {
                VDC.VscrollVlanPhy.Value = (int)localY;
            }

            // Removing before adding keeps exactly one subscription across repeated calls.
            VDC.VscrollVlanPhy.Scroll -= ScrollPhy_Scroll;
            VDC.VscrollVlanPhy.Scroll += ScrollPhy_Scroll;

            VDC.HscrollVlanPhy.Visible = true;
            VDC.HscrollVlanPhy.Top = VDC.PictPhy.Top + VDC.PictPhy.Height - VDC.HscrollVlanPhy.Height;
            VDC.HscrollVlanPhy.Left = VDC.PictPhy.Left;
            VDC.HscrollVlanPhy.Width = VDC.PictPhy.Width;
            VDC.HscrollVlanPhy.Minimum = 0;
            VDC.HscrollVlanPhy.LargeChange = VDC.PhyCanvas.Width / 10;
            VDC.HscrollVlanPhy.SmallChange = VDC.PhyCanvas.Width / 20;
            VDC.HscrollVlanPhy.Maximum = VDC.PhyCanvas.Width - VDC.PictPhy.Width + VDC.HscrollVlanPhy.LargeChange;
            VDC.HscrollVlanPhy.CanvasWidth = VDC.PhyCanvas.Width;

            if (localX < 0)
            {
                VDC.HscrollVlanPhy.Value = 0;
            }
            else if (localX > VDC.HscrollVlanPhy.Maximum - VDC.HscrollVlanPhy.LargeChange)
            {
                VDC.HscrollVlanPhy.Value = VDC.HscrollVlanPhy.Maximum - VDC.HscrollVlanPhy.LargeChange;
            }
            else
            {
                VDC.HscrollVlanPhy.Value = (int)localX;
            }

            VDC.HscrollVlanPhy.Scroll -= ScrollPhy_Scroll;
            VDC.HscrollVlanPhy.Scroll += ScrollPhy_Scroll;
        }

        protected override void UnloadMainScrollBar()
        {
            VDC.VscrollVlanPhy.Visible = false;
            VDC.HscrollVlanPhy.Visible = false;
            VDC.VscrollVlanPhy.Value = 0;
            VDC.HscrollVlanPhy.Value = 0;
            // Resetting the canvas sizes to the picture box size makes the next zoom's ratio start
            // from the unscaled view.
            VDC.HscrollVlanPhy.CanvasWidth = VDC.PictPhy.Width;
            VDC.VscrollVlanPhy.CanvasHeight = VDC.PictPhy.Height;
            VDC.VscrollVlanPhy.Scroll -= ScrollPhy_Scroll;
            VDC.HscrollVlanPhy.Scroll -= ScrollPhy_Scroll;
        }

        /// <summary>
        /// 保存用Stack判定
        /// </summary>
        protected override bool CheckIsChangedData(
            DBnetData savedDB,
            DBnetData orgDB)
        {
            // Returns true only when the segment, port and VLAN lists all match; no other list is
            // compared.
            if (!COM.CheckIsMatchBindLists(savedDB.SegDL, orgDB.SegDL))
            {
                return false;
            }
            if (!COM.CheckIsMatchBindLists(savedDB.PortDL, orgDB.PortDL))
            {
                return false;
            }
            if (!COM.CheckIsMatchBindLists(savedDB.VlanDL, orgDB.VlanDL))
            {
                return false;
            }
            return true;
        }

        private void HideListAddVlan()
        {
            VDC.ListAddVlan.Visible = false;
            // Removes the list from Parent.Controls as well as hiding it; AddorDeleteVlan adds it
            // again when it is needed.
            VDC.PictPhy.Parent.Controls.Remove(VDC.ListAddVlan);
        }
    }
}
