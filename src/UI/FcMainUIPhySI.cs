/*
 * Draws and edits the physical "Si" view of the network diagram on top of FcMainUIPhy, using the
 * shared host and port lists in MDB.DB. Mouse and arrow-key handlers change flags held on the
 * objects themselves (Focus, Catched, MultiSelected, Dragging, IsExpanding, Strength) and in the
 * DC context, then call DrawCanvas to repaint. SetMainCanvas must size the picture box and create
 * DC.MainCanvas and DC.mainG before DrawCanvas can paint. DrawCanvas can also run the backup
 * worker, which uses CheckIsChangedData as its comparison. Copy, paste, add-object and add-line
 * actions do nothing in this view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.Property;
using MDB = NetworkDesignAutomation.UI.MDB;

namespace NetworkDesignAutomation.UI
{
    public class FcMainUIPhySI : FcMainUIPhy
    {
        /// <summary>
        /// Gives the first object in ObjectList that is visible in the Si view and has Focus set,
        /// or null when there is none.
        /// </summary>
        protected override BsItemsObject focusObject => MDB.DB.ObjectList.FirstOrDefault(c => (c.IsSiVisible && c.Focus));
        /// <summary>
        /// Gives the first focused line, filtered by IsSiEnabled rather than visibility, or null
        /// when there is none.
        /// </summary>
        protected override BsItemsLine focusLine => MDB.DB.LineList.FirstOrDefault(c => (c.IsSiEnabled && c.Focus));

        public FcMainUIPhySI(DtMainUI DC) : base(DC)
        {
            // Registers CheckIsChangedData as the snapshot comparison for the backup worker, which
            // DrawCanvas runs when CanPutStack is true.
            DC.BackupBW.Initialize(DC, CheckIsChangedData);
        }

        public override void DrawCanvas(bool CanPutStack, int CanClear)
        {
            // Painting is skipped entirely while DC.IsLoading equals 1.
            if (DC.IsLoading == 1) return;

            // A nonzero CanClear or a changed cell board flags every shown host and enabled port
            // for reinitialisation; the DoSiInitialize calls below then run on all of them either
            // way.
            bool isChanged = CFM.SetSiCellBoard(SVM.ComCB);
            if (CanClear != 0 || isChanged)
            {
                MDB.DB.HostDL.Where(c => c.IsSiVisible).AsParallel().ForEach(c => { c.SetSiInitialize(false); });
                MDB.DB.PortDL.Where(c => c.IsSiEnabled).AsParallel().ForEach(c => { c.SetSiInitialize(); });
            }
            MDB.DB.HostDL.ForEach(c => { c.DoSiInitialize(); });
            MDB.DB.PortDL.ForEach(c => { c.DoSiInitialize(); });

            // Mouse-move redraws pass false, so hovering and dragging repaint without running the
            // backup worker.
            if (CanPutStack) DC.BackupBW.Run();

            // Paint order is white fill, grid, channel ellipses, ports, then hosts, so hosts end
            // up on top of the port lines.
            DC.mainG.Clear(Color.White);
            if (cfg.data.IsDisplayedGrid) SiDrawGrid(DC.mainG);
            if (cfg.data.isDisplaiedChannel) ShowChannel();
            MDB.DB.PortDL.Where(c => c.IsSiEnabled).ForEach(c => { c.SiDraw(DC.mainG); });
            MDB.DB.HostDL.ForEach(c => { c.SiDraw(DC.mainG); });

            // The finished bitmap is handed to the picture box only after everything has been
            // drawn.
            DC.PictMain.Image = DC.MainCanvas;
        }

        public override void ActionMouseDown(int x, int y)
        {
            // If SiChangeSelectedState does not handle the click and no object is in the middle of
            // a resize, a rubber-band drag starts at (x, y). bX and bY keep that corner for
            // DisplayMultiSelectRange.
            ClearMovedMultiSelectedObject();

            if (!CFM.SiChangeSelectedState(x, y))
            {
                DC.IsExpaindingObj = MDB.DB.ObjectList.FirstOrDefault(c=>c.IsExpanding);
                if (DC.IsExpaindingObj == null)
                {
                    DC.IsDragging = true;
                    DC.bX = x;
                    DC.bY = y;
                }
            }
        }
        public override void ActionMouseMove(int x, int y)
        {
            // The checks run in priority order: a dragged host first, then a resize, then ordinary
            // hover. Each branch repaints without a backup.
            DC.IniX = x;
            DC.IniY = y;
            if (MDB.DB.HostDL.Any(c => c.IsSiVisible && c.Dragging))
            {
                CFM.SiMoveObjectWithDragPredict(new Pixel(x, y));
                DrawCanvas(false, 0);
                return;
            }
            if (DC.IsExpaindingObj != null)
            {
                CFM.SiExpandingObjectPredict(new Pixel(x, y));
                DrawCanvas(false, 0);
                return;
            }
            ChangeFocusState(x, y);
            ChangeExpandState(x, y);
            ChangeMouseForm();

            DrawCanvas(false, 0);
            // The selection rectangle is drawn after the repaint so that the white fill does not
            // wipe it out.
            if (DC.IsDragging) DisplayMultiSelectRange(x, y, null);
        }
        public override void ActionDeleteObject()
        {
            // Caught, focused or multi-selected hosts are hidden by clearing IsSiVisible, not
            // removed from HostDL. No repaint happens here.
            MDB.DB.HostDL.Where(c => (c.Catched || c.Focus || c.MultiSelected)).ForEach(c => {
                c.IsSiVisible = false;
            });
        }
        /// <summary>
        /// A focused object takes priority over a focused line. The hint appears only when the
        /// awaited wait returns true, and the method returns early if the hint is already showing
        /// for the same item.
        /// </summary>
        public override async void DisplayObjectInformation()
        {
            BsItemsObject obj = focusObject;
            BsItemsLine line = focusLine;
            if (obj != null)
            {
                if (DC.LabelHint.CheckIsVisible(obj)) return;

                if (await WaitObjAction())
                {
                    // The hint sits 5 px right of the item, shifted by the scroll offsets. For
                    // example, SiRight 200 with horizontal scroll 50 gives x 155, and SiTop 100
                    // with SiHeight 40 and no vertical scroll gives y 120.
                    float x = (obj.SiRight + 5)  - DC.HscrollMain.Value;
                    float y = obj.SiTop - DC.VscrollMain.Value + obj.SiHeight / 2f;
                    DC.LabelHint.SiShowHint(obj, DC.PictMain, (int)x, (int)y, DC.HscrollMain.Value, DC.VscrollMain.Value);
                }
            }
            else if (line != null)
            {
                if (DC.LabelHint.CheckIsVisible(line)) return;

                if (await WaitLineAction())
                {
                    float x = (line.SiRight + 5) - DC.HscrollMain.Value;
                    // For a line, y is the midpoint between SiTop and SiUnder.
                    float y = (line.SiTop + line.SiUnder)/2f - DC.VscrollMain.Value;
                    DC.LabelHint.SiShowHint(line, DC.PictMain, (int)x, (int)y, DC.HscrollMain.Value, DC.VscrollMain.Value);
                }
            }
            else
            {
                DC.LabelHint.HideHint();
            }
        }

        /// <summary>
        /// Separates overlapping hosts. Any SiAreas value that occurs more than once marks a
        /// collision, and the hosts holding such values form the group. Of the group's first and
        /// last host, the one with lower or equal Strength moves by the grid offset. If its
        /// Strength was 0 it becomes 1, so it still yields to the Strength 2 objects that arrow
        /// keys moved. The method then calls itself until fewer than two hosts collide.
        /// </summary>
        public override void MoveOtherObject(Grid grid)
        {
            // At least two visible hosts are needed before anything can overlap.
            if (MDB.DB.HostDL.Count(c => c.IsSiVisible) < 2) return;

            List<float> areaList = new List<float>();
            MDB.DB.HostDL.Where(c => c.IsSiVisible).ForEach(c => { areaList.AddRange(c.SiAreas); });
            if (areaList.Null()) return;

            var duplicates = areaList.GroupBy(d => d).Where(d => d.Count() > 1).Select(e => e.Key);
            var group = MDB.DB.HostDL.Where(c => { if (c.IsSiVisible) return c.SiAreas.Any(d=>duplicates.Contains(d)); return false; });
            if (group.Count() >= 2)
            {
                var val1 = group.First();
                var val2 = group.Last();
                if (val1.Strength > val2.Strength)
                {
                    val2.SiX += grid.gX;
                    val2.SiY += grid.gY;
                    if (val2.Strength == 0) val2.Strength = 1;
                }
                else
                {
                    val1.SiX += grid.gX;
                    val1.SiY += grid.gY;
                    if (val1.Strength == 0) val1.Strength = 1;
                }
                MoveOtherObject(grid);
            }
            // Moving is cleared on every host at the end of each pass, including each level of the
            // recursion.
            MDB.DB.HostDL.ForEach(c => { c.Moving = false; });
        }

        protected override void ChangeExpandState(int x, int y)
        {
            // Each host decides on its own whether the cursor is on one of its resize edges, so
            // the checks can run in parallel.
            Parallel.ForEach(MDB.DB.HostDL.Where(c => c.IsSiVisible), c => { c.IsExpanding = c.SiJudgeIsExpanding(x, y); });
        }
        protected override void ActionExpandObjectWithDrag()
        {
            CFM.SiMoveObjectWithDrag();
        }

        protected override void SetMainCanvas(bool isInitialize)
        {
            // The cursor position is read before any resizing, so the scroll bars can be set up
            // around it.
            Point p = DC.PictMain.PointToClient(Cursor.Position);
            // BitmapX becomes DrawCanvas's CanClear argument. Both 1 and 2 are nonzero, so each
            // canvas rebuild reinitialises hosts and ports.
            int BitmapX = 2;
            if (isInitialize) BitmapX = 1;
            SetMainPict();
            // A picture box with zero width or height would make the Bitmap constructor throw, so
            // the method stops here.
            if (DC.PictMain.Width == 0 || DC.PictMain.Height == 0) return;
            // The bitmap is the picture size times ScaleRate. An 800x600 box at 1.5 gives a
            // 1200x900 bitmap.
            DC.MainCanvas = new Bitmap((int)(DC.PictMain.Width * SVM.SiPhyCB.ScaleRate), (int)(DC.PictMain.Height * SVM.SiPhyCB.ScaleRate));
            // Scroll bars appear only when zoomed past 1.0.
            if (SVM.SiPhyCB.ScaleRate > 1.0)
            {
                InitializeMainScrollBar(p);
            }
            else
            {
                UnloadMainScrollBar();
            }

            // The Graphics object must be bound to the new bitmap before DrawCanvas draws on it.
            DC.mainG = Graphics.FromImage(DC.MainCanvas);
            DrawCanvas(true, BitmapX);
        }
        protected override void SetMainPict()
        {
            // height is what the panel width needs at the INI aspect ratio, and width is what the
            // panel height needs. With a 2:1 ratio and a 1000x600 panel, height is 500. That is
            // less than 600, so the picture becomes 1000x500 at y 50.
            int height = SVD.INI_OBJ_HEIGHT * DC.MainPanel.Width / SVD.INI_OBJ_WIDTH;
            int width = SVD.INI_OBJ_WIDTH * DC.MainPanel.Height / SVD.INI_OBJ_HEIGHT;
            // If the ratio fits within the panel height, the picture is centred vertically;
            // otherwise it is full height and centred horizontally. When zoomed past 1.0, the
            // picture fills the whole panel instead.
            if (height < DC.MainPanel.Height)
            {
                if (SVM.SiPhyCB.ScaleRate > 1.0)
                {
                    DC.PictMain.Dock = DockStyle.Fill;
                    DC.PictMain.Width = DC.MainPanel.Width;
                    DC.PictMain.Height = DC.MainPanel.Height;
                    DC.PictMain.Location = new Point(0, 0);
                }
                else
                {
                    DC.PictMain.Dock = DockStyle.None;
                    DC.PictMain.Width = DC.MainPanel.Width;
                    DC.PictMain.Height = height;
                    DC.PictMain.Location = new Point(0, DC.MainPanel.Height / 2 - height / 2);
                }
                // RowH and RowW record the ratio-fitted size even when zoomed, not the size of the
                // picture box.
                SVM.SiPhyCB.RowH = height;
                SVM.SiPhyCB.RowW = DC.MainPanel.Width;
            }
            else
            {
                if (SVM.SiPhyCB.ScaleRate > 1.0)
                {
                    DC.PictMain.Width = DC.MainPanel.Width;
                    DC.PictMain.Height = DC.MainPanel.Height;
                    DC.PictMain.Location = new Point(0, 0);
                }
                else
                {
                    DC.PictMain.Width = width;
                    DC.PictMain.Height = DC.MainPanel.Height;
                    DC.PictMain.Location = new Point(DC.MainPanel.Width / 2 - width / 2, 0);
                }
                SVM.SiPhyCB.RowH = DC.MainPanel.Height;
                SVM.SiPhyCB.RowW = width;
            }
        }
        protected override bool MoveObjectWithArrow(Grid grid)
        {
            if (grid == null) throw new ArgumentNullException();

            // Strength is cleared first so that only objects moved in this call rank as 2.
            MDB.DB.ObjectList.ForEach(c => { c.Strength = 0; });

            // 一つでも選択オブジェクトがあれば、
            if (MDB.DB.ObjectList.Any(c => c.IsSiVisible && c.Focus))
            {
                // Focused objects take priority. Previous catch and multi-select flags are
                // cleared, and the focused objects become the new multi-selection.
                MDB.DB.ObjectList.ForEach(c => { c.MultiSelected = false; });
                MDB.DB.ObjectList.ForEach(c => { c.Catched = false; });
                foreach (BsItemsObject val in MDB.DB.ObjectList.Where(c => c.IsSiVisible && c.Focus))
                {
                    val.SiY += grid.gY;
                    val.SiX += grid.gX;
                    val.Strength = 2;
                    val.MultiSelected = true;
                    val.IsMoved = true;
                }
            }
            else if (MDB.DB.ObjectList.Any(c => c.IsSiVisible && (c.Catched || c.MultiSelected)))
            {
                foreach (BsItemsObject val in MDB.DB.ObjectList.Where(c => (c.IsSiVisible && (c.Catched || c.MultiSelected))))
                {
                    val.SiY += grid.gY;
                    val.SiX += grid.gX;
                    val.Strength = 2;
                    val.MultiSelected = true;
                    val.IsMoved = true;
                }
            }
            else return false;

            // The caller's grid is negated in place, so MoveOtherObject pushes overlapped
            // neighbours in the opposite direction.
            grid.gX = grid.gX * -1;
            grid.gY = grid.gY * -1;

            MoveOtherObject(grid);
            
            // Returns false without moving anything when nothing is focused, caught or
            // multi-selected.
            MDB.DB.ObjectList.ForEach(c => { c.Strength = 0; });
            return true;
        }
        protected override bool ClickorDragObject(int x, int y)
        {
            BsItemsObject draggingObj = MDB.DB.ObjectList.FirstOrDefault(c => c.Dragging);
            BsItemsObject catchedObj = MDB.DB.ObjectList.FirstOrDefault(c => c.Catched);
            // This applies only when something is being dragged and nothing is already caught.
            if (draggingObj != null && catchedObj == null)
            {
                // An object released where it was picked up (SiX and SiY equal PreSiX and PreSiY)
                // counts as a click and becomes the caught object. Any real movement is committed
                // as a drag and returns false.
                if (draggingObj.SiX == draggingObj.PreSiX && draggingObj.SiY == draggingObj.PreSiY)
                {
                    InitializeObject(true);
                    draggingObj.Dragging = false;
                    draggingObj.Catched = true;
                    return true;
                }
                else
                {
                    CFM.SiMoveObjectWithDrag();
                    return false;
                }
            }
            else return false;
        }
        protected override void ChangeFocusState(int x, int y)
        {
            // Hidden hosts and disabled ports keep their old Focus value, which is why readers of
            // Focus also filter on IsSiVisible or IsSiEnabled.
            Parallel.ForEach(MDB.DB.HostDL.Where(c => c.IsSiVisible), c => { c.Focus = c.SiJudgeIsFocus(x, y); });
            Parallel.ForEach(MDB.DB.PortDL.Where(c => c.IsSiEnabled), c => { c.Focus= c.SiJudgeIsFocus(x, y); });
        }
        protected override BsItemsObject GetCatchedorFocusObject(int x, int y)
        {
            // Focus is re-evaluated only for positive coordinates. Passing 0 or a negative value
            // reuses the existing flags, and focus wins over catch.
            if (x > 0 && y > 0)
            {
                MDB.DB.HostDL.Where(c => c.IsSiVisible).ForEach(c => { c.Focus = c.SiJudgeIsFocus(x, y); });
            }
            BsItemsObject val = MDB.DB.HostDL.FirstOrDefault(c => c.IsSiVisible && c.Focus);
            if (val != null) return val;

            val = MDB.DB.HostDL.FirstOrDefault(c => c.IsSiVisible && c.Catched);
            return val;
        }
        protected void ShowChannel()
        {
            // Stack IDs are prepared before GetSameChannelLines compares them.
            COM.SetStackID(false);
            // Where is evaluated lazily during the foreach, so ports marked as shown inside the
            // loop are skipped later. Each channel group is drawn once per repaint.
            MDB.DB.PortDL.ForEach(c => { c.IsShownChannel = false; });
            foreach (ItemsPortDL line in MDB.DB.PortDL.Where(c=> (!c.IsShownChannel) && c.IsSiEnabled && (c.ChannelNumber > 0)))
            {
                var sameStackChannelLines = GetSameChannelLines(line);

                if (!sameStackChannelLines.Null())
                {
                    DisplayChannelToGraphics(sameStackChannelLines);
                    sameStackChannelLines.ForEach(c => { c.IsShownChannel = true; });
                }
            }
        }
        private IEnumerable<ItemsPortDL> GetSameChannelLines(ItemsPortDL line)
        {
            // Matches enabled ports with the same channel number whose source or destination host
            // equals this port's source host, by name or by stack ID. The result is lazy and is
            // re-evaluated each time it is enumerated.
            return MDB.DB.PortDL.Where(c => (
                        c.ChannelNumber == line.ChannelNumber && c.IsSiEnabled
                        &&
                        (   c.SrcHostName == line.SrcHostName
                            || COM.CheckIsMatchStackID(c.SrcHostCS, line.SrcHostCS)
                            || c.DstHostName == line.SrcHostName
                            || COM.CheckIsMatchStackID(c.DstHostCS, line.SrcHostCS)
                        )));
        }
        private void DisplayChannelToGraphics(IEnumerable<ItemsPortDL> sameStackChannelLines)
        {
            float left, centerY, width, height;
            // The first port's orientation decides the shape for the whole group.
            if (sameStackChannelLines.First().IsSiVirtical)
            {
                left = sameStackChannelLines.Min(c => c.SiCenterX);
                float right = sameStackChannelLines.Max(c => c.SiCenterX);
                float top = sameStackChannelLines.Min(c => c.SiTop);
                float bottom = sameStackChannelLines.Max(c => c.SiUnder);
                centerY = sameStackChannelLines.First().SiCenterY;

                // For vertical ports, the ellipse spans the range of their centre X values,
                // widened by a tenth on each side. Centres at 100 and 140 give width 40 and an
                // ellipse drawn from x 96 with width 48. A single column falls back to width 4.
                width = right - left;
                if (width == 0) width = 4;
                // The ellipse height is a quarter of the object height, centred on the first
                // port's SiCenterY.
                height = SVM.SiPhyCB.ObjH / 4f;

                DC.mainG.DrawEllipse(Pens.Black, left - (width / 10), centerY - (height/2), width*1.2f, height);
                DrawChannelNumber(sameStackChannelLines.First().Channel, left, centerY - (height / 2), width, height);
            }
            else
            {
                float leftX = sameStackChannelLines.Min(c => c.SiLeft);
                float rightX = sameStackChannelLines.Max(c => c.SiRight);
                float top = sameStackChannelLines.Min(c => c.SiCenterY);
                float bottom = sameStackChannelLines.Max(c => c.SiCenterY);
                left = sameStackChannelLines.First().SiCenterX;

                // For horizontal ports, the ellipse is a sixth of the object width, centred on the
                // first port's SiCenterX. Its height covers the range of centre Y values plus a
                // tenth above and below, with 4 used when that range is zero.
                width = SVM.SiPhyCB.ObjW / 6f;
                height = bottom - top;
                if (height == 0) height = 4;

                DC.mainG.DrawEllipse(Pens.Black, left - width / 2, top - (height / 10), width, height * 1.2f);
                DrawChannelNumber(sameStackChannelLines.First().Channel, left - width/2, top, width, height);
            }
        }

        private void DrawChannelNumber(string channel, float left, float top, float width, float height)
        {
            StringFormat sf = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Center
            };
            // CalcFontSize fits the text to the rectangle, with 9F passed as its third argument.
            // The font and format are disposed right after drawing.
            Font font = new Font("メイリオ", COM.CalcFontSize(channel, new Size((int)width, (int)height), 9F));
            RectangleF rect = new RectangleF(left, top, width, height);
            DC.mainG.DrawString(channel, font, Brushes.Black, rect, sf);
            font.Dispose();
            sf.Dispose();
        }
        /// <summary>
        /// Every visible object and enabled port has MultiSelected overwritten, so any earlier
        /// selection is replaced. If anything ends up inside the rectangle, drag and catch states
        /// are reset.
        /// </summary>
        protected override bool SelectedMultiObject(int bX, int bY, int x, int y)
        {
            bool multiSelected = false;
            var sp = CFM.GetSquare(bX, bY, x, y);
            foreach (BsItemsObject val in MDB.DB.ObjectList.Where(c=>c.IsSiVisible))
            {
                val.MultiSelected = val.SiJudgeSquareSelect(sp.left, sp.right, sp.top, sp.bottom); if (val.MultiSelected) multiSelected = true;
            }
            foreach (ItemsPortDL val in MDB.DB.PortDL.Where(c => c.IsSiEnabled))
            {
                val.MultiSelected = val.SiJudgeSquareSelect(sp.left, sp.right, sp.top, sp.bottom); if (val.MultiSelected) multiSelected = true;
            }
            if (multiSelected) CFM.InitDragAndCatchedState();
            return multiSelected;
        }

        /// <summary>
        /// Returns true only when host lists, port lists and every SiDic entry of savedDB match
        /// orgDB, and false at the first difference. A null argument throws.
        /// </summary>
        protected override bool CheckIsChangedData(DBnetData savedDB, DBnetData orgDB)
        {
            if (savedDB == null || orgDB == null) throw new ArgumentNullException();

            if (!COM.CheckIsMatchBindLists(savedDB.HostDL, orgDB.HostDL)) return false;
            if (!COM.CheckIsMatchBindLists(savedDB.PortDL, orgDB.PortDL)) return false;

            foreach (int key in savedDB.SiDic.Keys)
            {
                if (!orgDB.SiDic.ContainsKey(key)) return false;
                if (!COM.CheckIsMatchLists(savedDB.SiDic[key].ToList(), orgDB.SiDic[key].ToList())) return false;
            }
            return true;
        }

        protected override void ChangeMouseForm()
        {
            if (MDB.DB.HostDL.Any(c => (c.IsSiVisible && c.IsExpanding)))
            {
                // An ExpandingPosition of 2 or less gives the left-right resize cursor, and any
                // higher value gives the up-down one.
                if (MDB.DB.HostDL.First(c => (c.IsSiVisible && c.IsExpanding)).ExpandingPosition <= 2)
                {
                    DC.form.Cursor = Cursors.SizeWE;
                }
                else
                {
                    DC.form.Cursor = Cursors.SizeNS;
                }
            }
            else if (MDB.DB.HostDL.Any(c => (c.IsSiVisible && c.Focus)) || MDB.DB.PortDL.Any(c => (c.IsSiEnabled && c.Focus)))
            {
                DC.form.Cursor = Cursors.Hand;
            }
            else
                DC.form.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Adding objects, pasting, copying and adding lines do nothing in this view, and the bool
        /// versions return false.
        /// </summary>
        protected override void AddObject(Pixel pixel, BsItMenuObj menuObj) { return; }
        public override void ActionFormatPaste() { return; }
        protected override bool ActionCopyAndPaste(int x, int y)
        {
            return false;
        }
        protected override bool PasteObjects(Pixel pixel)
        {
            return false;
        }

        protected override bool AddLine(
            BsItemsObject obj1 = null,
            BsItemsObject obj2 = null,
            ItMenuLine menuLine = null)
        {
            return false;
        }
    }
}
