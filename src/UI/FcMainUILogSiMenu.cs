/*
 * Drives a canvas that lays out visible VRF and segment items into a separate "Si" placement.
 * Mouse moves update hover focus and the cursor, then redraw, and draw a selection rectangle while
 * dragging. On release, a rubber-band selection, a click on a dragged object, or CFM.ClickLine
 * handles the event; if none does, all item flags are reset and the canvas is redrawn. Changes to
 * CheckSiVisible are reported through the refresh callback. SetCanvas must run before any drawing,
 * because it creates the bitmap and Graphics that DrawCanvas and the mouse handlers use through
 * DCM.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Outline;

namespace NetworkDesignAutomation.UI
{
    internal class FcMainUILogSiMenu : BsSiMenuCanvas
    {
        #region Delegate
        /// <summary>
        /// Supplied by the constructor and invoked after ClickorDragObject or ActionMultiSelect
        /// changes an object's CheckSiVisible, so the owner can repaint.
        /// </summary>
        public Action ActionRefleshCanvas;
        #endregion
        /// <summary>
        /// Holds the panel, picture box, bitmap and Graphics this class draws into.
        /// </summary>
        DtMainUISiMenu DCM;

        #region Constructor
        public FcMainUILogSiMenu(DtMainUI DC, DtMainUISiMenu DCM, Action ActionRefleshCanvas) : base(DC)
        {
            this.DCM = DCM;
            this.ActionRefleshCanvas = ActionRefleshCanvas;
        }
        #endregion

        #region public Mothods
        /// <summary>
        /// マウスをドラッグしたときの処理
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void ActionMouseMove(int x, int y)
        {
            // Focus is updated first so the cursor and the redraw reflect the current hover, and
            // the rectangle is drawn last so it sits on the freshly cleared canvas.
            ChangeFocusState(x, y);
            ChangeMouseForm();
            DrawCanvas(false, 0);
            if (DC.IsDragging)
            {
                DisplayMultiSelectRange(x, y, DCM.mainG); 
            }
        }

        /// <summary>
        /// マウスダウンしたときの処理
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void ActionMouseDown(int x, int y)
        {
            ClearMovedMultiSelectedObject();
            // When ChangeSelectedState returns false, a rubber-band drag starts; bX and bY keep
            // the start corner that ActionMultiSelect pairs with the release point.
            if (!CFM.ChangeSelectedState(x, y))
            {
                DC.IsDragging = true;
                DC.bX = x;
                DC.bY = y;
            }
        }

        /// <summary>
        /// マウスアップしたときの処理
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void ActionMouseUP(int x, int y)
        {
            // Each handler returns true when it consumed the release, so only unhandled releases
            // reach the reset and the redraw that passes CanPutStack as true.
            if (DC.IsDragging && ActionMultiSelect(x, y)) return;
            if (ClickorDragObject(x, y)) return;
            if (CFM.ClickLine()) return;
            InitializeObject();
            DrawCanvas(true, 0);
        }

        /// <summary>
        /// キャンバスの描画処理
        /// </summary>
        /// <param name="CanPutStack"></param>
        /// <param name="CanClear"></param>
        public override void DrawCanvas(bool CanPutStack, int CanClear)
        {
            // SetCellBoard is called on every draw. Its result or a nonzero CanClear resets the
            // items before the DoInitialize calls that follow.
            bool DoClear = CFM.SetCellBoard(SVM.LogCB, false);
            if (CanClear != 0 | DoClear)
            {
                MDB.DB.VrfSegDL.ForEach(c => c.SetInitialize(false));
                MDB.DB.IPDL.ForEach(c => c.SetInitialize());
            }
            MDB.DB.VrfSegDL.ForEach(c => c.DoInitialize());
            MDB.DB.IPDL.ForEach(c => c.DoInitialize());

            // Paint order sets layering: white background, explanatory notes, enabled IP entries,
            // then every object on top.
            DCM.mainG.Clear(Color.White);
            CFM.DrawExplanatoryNotes(DCM.mainG, ((Image)DCM.MainCanvas).Width);
            MDB.DB.IPDL.Where(c => c.IsEnabled).ForEach(c => { c.Draw(DCM.mainG); });
            MDB.DB.ObjectList.ForEach(c => c.Draw(DCM.mainG));
            DCM.PictMain.Image = DCM.MainCanvas;
        }

        /// <summary>
        /// キャンバスの初期化処理
        /// </summary>
        /// <param name="isInit"></param>
        public override void SetCanvas(bool isInit = false)
        {
            SetMainPict();
            // The bitmap takes the size SetMainPict just gave the picture box, and CanClear=1
            // forces the items to reinitialize for the new size.
            DCM.MainCanvas = new Bitmap(DCM.PictMain.Width, DCM.PictMain.Height);
            DCM.mainG = Graphics.FromImage(DCM.MainCanvas);
            DrawCanvas(true, 1);
        }

        /// <summary>
        /// オブジェクトの状態を初期値にしてドロップ時の状態に戻し
        /// IsDraggingもfalseにする
        /// </summary>
        /// <param name="canClose"></param>
        public override void InitializeObject(bool canClose = true)
        {
            DC.IsStoppingAddObject = false;
            // Clears every drag, selection and expansion flag so no item stays half-selected after
            // an unhandled release.
            foreach (BsItemsObject W1 in MDB.DB.VrfSegDL)
            {
                W1.Dragging = false;
                W1.Catched = false;
                W1.MultiSelected = false;
                W1.CanShowPredict = false;
                W1.IsExpanding = false;
                W1.IsMoved = false;
            }

            foreach (ItemsIPDL W2 in MDB.DB.IPDL)
            {
                W2.Catched = false;
                W2.Selected = false;
                W2.MultiSelected = false;
            }
            DC.form.Cursor = Cursors.Default;
            DC.IsDragging = false;
            DC.LabelHint.HideHint();
        }
        #endregion

        #region Overrided Methods
        //OVERRIDE
        protected override void ChangeFocusState(int x, int y)
        {
            // Each iteration writes only its own element's Focus, so the parallel loops share no
            // writes. Hidden segments and VRFs keep their old Focus, which ChangeMouseForm ignores
            // by checking IsVisible.
            Parallel.ForEach(MDB.DB.SegDL.Where(c => c.IsVisible), W => W.Focus = W.JudgeIsFocus(x, y));
            Parallel.ForEach(MDB.DB.VRFDL.Where(c => c.IsVisible), W => W.Focus = W.JudgeIsFocus(x, y));
            Parallel.ForEach(MDB.DB.IPDL, W => W.Focus = W.JudgeIsFocus(x, y));
        }

        protected override void ChangeMouseForm()
        {
            if (MDB.DB.VrfSegDL.Any(c => c.IsVisible && c.Focus) || MDB.DB.IPDL.Any(c => c.IsEnabled && c.Focus))
            {
                DC.form.Cursor = Cursors.Hand;
            }
            else
            {
                DC.form.Cursor = Cursors.Default;
            }
        }
        protected override bool ClickorDragObject(int x, int y)
        {
            // Only the first object flagged as Dragging is considered.
            var IIO = MDB.DB.ObjectList.FirstOrDefault(c => c.Dragging);
            if (IIO == null) return false;

            if (IIO.JudgeIsFocus(x, y))
            {
                InitializeObject();
                IIO.Dragging = false;
                // Toggles between 0 and 1; any value other than 1 becomes 1.
                if (IIO.CheckSiVisible == 1)
                {
                    IIO.CheckSiVisible = 0;
                }
                else
                {
                    IIO.CheckSiVisible = 1;
                }
                ActionRefleshCanvas();
                return true;
            }
            else
            {
                return false;
            }
        }

        protected override bool ActionMultiSelect(int x, int y)
        {
            // The drag ends here whether or not anything is selected.
            DC.IsDragging = false;
            var DoMultiSearch = false;
            P4 SQA = CFM.GetSquare(DC.bX, DC.bY, x, y);
            float MaxX = 0;
            float MaxY = 0;
            // Max throws on an empty sequence, hence the guard; with no Si-visible item, MaxX and
            // MaxY stay 0.
            if (MDB.DB.VrfSegDL.Any(c=>c.IsSiVisible))
            {
                MaxX = MDB.DB.VrfSegDL.Where(c => c.IsSiVisible).Max(c => c.SiX);
                MaxY = MDB.DB.VrfSegDL.Where(c => c.IsSiVisible).Max(c => c.SiY);
            }
            // Starting at 100 means minX only drops for items whose X is below 100; if every
            // selected X is 100 or more, offsets are measured from 100.
            float minX = 100;
            float minY = 100;

            var VRFlist = new List<ItemsVRF>();
            // Only visible VRFs not yet placed (CheckSiVisible 0) that fall inside the rectangle
            // are taken.
            foreach (var W1 in MDB.DB.VRFDL.Where(c => c.IsVisible && c.CheckSiVisible == 0))
            {
                if (W1.JudgeSquareSelect(SQA.left, SQA.right, SQA.top, SQA.bottom))
                {
                    if (minX > W1.X) minX = W1.X;
                    if (minY > W1.Y) minY = W1.Y;
                    VRFlist.Add(W1);
                    DoMultiSearch = true;
                }
            }
            // False lets ActionMouseUP fall through to its other handlers.
            if (!DoMultiSearch) return DoMultiSearch;

            var SEGlist = new List<ItemsSegDL>();
            // Segments are found through IPDL entries whose ObjectID matches a selected VRF,
            // limited to visible segments not yet Si-visible.
            foreach (var W1 in MDB.DB.IPDL.Where(c => VRFlist.Any(d=>d.ID==c.ObjectID) && c.SegmentCS.IsVisible && !c.SegmentCS.IsSiVisible))
            {
                if (minX > W1.SegmentCS.X) minX = W1.SegmentCS.X;
                if (minY > W1.SegmentCS.Y) minY = W1.SegmentCS.Y;
                SEGlist.Add(W1.SegmentCS);
            }
            foreach (var W1 in VRFlist)
            {
                W1.CheckSiVisible = 1;
                // Shifts the group just past the current maximum while keeping relative positions:
                // MaxX=5, minX=2, X=4 gives SiX=5+1+4-2=8, and the item at minX lands at 6.
                W1.SiX = MaxX + 1 + W1.X - minX;
                W1.SiY = MaxY + 1 + W1.Y - minY;
            }
            foreach (var W1 in SEGlist)
            {
                W1.CheckSiVisible = 1;
                W1.SiX = MaxX + 1 + W1.X - minX;
                W1.SiY = MaxY + 1 + W1.Y - minY;
            }
            ActionRefleshCanvas();
            return DoMultiSearch;
        }
        protected override void SetMainPict()
        {
            // Fits the picture to the panel at the INI_OBJ_WIDTH:INI_OBJ_HEIGHT ratio using
            // integer arithmetic. With a 4:3 ratio and a 1000×900 panel, HeightToFitWidth is 750,
            // below 900, so the picture is 1000×750 at y=75.
            var HeightToFitWidth = SVD.INI_OBJ_HEIGHT * DCM.MainPanel.Width / SVD.INI_OBJ_WIDTH;
            var WidthToFitHeigth = SVD.INI_OBJ_WIDTH * DCM.MainPanel.Height / SVD.INI_OBJ_HEIGHT;
            if (HeightToFitWidth < DCM.MainPanel.Height)
            {
                DCM.PictMain.Width = DCM.MainPanel.Width;
                DCM.PictMain.Height = HeightToFitWidth;
                DCM.PictMain.Location = new Point(0, DCM.MainPanel.Height / 2 - HeightToFitWidth / 2);
                // The LogCB row size follows the picture size and is read by SetCellBoard on the
                // next DrawCanvas.
                SVM.LogCB.RowH = HeightToFitWidth;
                SVM.LogCB.RowW = DCM.PictMain.Width;
            }
            else
            {
                // The panel is relatively wider than the ratio, so the height fills the panel and
                // the picture is centred horizontally.
                DCM.PictMain.Width = WidthToFitHeigth;
                DCM.PictMain.Height = DCM.MainPanel.Height;
                DCM.PictMain.Location = new Point(DCM.MainPanel.Width / 2 - WidthToFitHeigth / 2, 0);
                SVM.LogCB.RowH = DCM.PictMain.Height;
                SVM.LogCB.RowW = WidthToFitHeigth;
            }
        }
        #endregion

    }
}
