/*
 * Drives the VLAN log canvas. Mouse moves set Focus flags on visible VrfSegDL items and enabled
 * IPDL lines, then trigger a redraw. DrawCanvas fits the cell board with SetCellBoard,
 * reinitializes items to the degree CanClear or a size change asks for, can push a backup, and
 * paints the legend, lines, VRFs and segments into VDC.LogG before handing the bitmap to PictLog.
 * SetMainCanvas must run first on each resize or zoom: it lays out PictLog, rebuilds LogCanvas and
 * LogG at SVM.LogCB.ScaleRate, and sets or hides the scrollbars before redrawing. AddorDeleteVlan
 * toggles a segment's Vlan string. CheckIsChangedData is the list comparison given to the backup
 * worker.
 */
using NetworkDesignAutomation.DataBase;
using CommonClass;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using System;
using System.Linq;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.UI
{
    //-------------------------------------------------
    // FcMainUILogVlan
    public class FcMainUILogVlan : FcMainUILog
    {
        /// <summary>
        /// VDC supplies every control this view draws through: picture box, bitmap, Graphics,
        /// scrollbars, tab control and VLAN grid.
        /// </summary>
        private DtMainUIVlan VDC;
        //-------------------------------------------------
        // フォーカスオブジェクト
        protected override BsItemsObject focusObject
        {
            // Reads the Focus flags that ActionMouseMove last set, so it reflects the previous
            // mouse position; null when no visible item has focus.
            get { return MDB.DB.VrfSegDL.FirstOrDefault(c => c.IsVisible && c.Focus); }
        }
        //-------------------------------------------------
        // フォーカスライン
        protected override BsItemsLine focusLine
        {
            // Same as focusObject, but for enabled IPDL lines; disabled lines are ignored even if
            // their Focus flag is still set.
            get { return MDB.DB.IPDL.FirstOrDefault(c => c.IsEnabled && c.Focus); }
        }
        //-------------------------------------------------
        // コンストラクタ
        public FcMainUILogVlan(DtMainUI DC, DtMainUIVlan VDC)
            : base(DC)
        {
            this.VDC = VDC;
            // Gives this view's CheckIsChangedData to the shared backup worker, whose Run is
            // called from DrawCanvas when canPutStack is true.
            DC.BackupBW.Initialize(DC, CheckIsChangedData);
        }
        //-------------------------------------------------
        // マウスを動かしたときの動作
        public override void ActionMouseMove(int x, int y)
        {
            //---------------------------------------------
            // 各物体にフォームカーソルがあるかどうか判定
            MDB.DB.VrfSegDL.Where(c => c.IsVisible).AsParallel().ForAll(c => c.Focus = c.JudgeIsFocus(x, y));
            // Focus is recomputed for every visible item and enabled line, so items away from the
            // cursor are set back to false, not merely left as they were.
            MDB.DB.IPDL.Where(c => c.IsEnabled).AsParallel().ForAll(c => c.Focus = c.JudgeIsFocus(x, y));
            //---------------------------------------------
            // カーソルの形を変更
            ChangeMouseForm();
            //---------------------------------------------
            // 再描画
            DrawCanvas(false);
        }
        //-------------------------------------------------
        // キャンバス描画時の動作
        public override void DrawCanvas(bool canPutStack, int CanClear = 0)
        {
            // The topology type is set before any drawing, because the draw calls below run under
            // it.
            SVM.DetailTopologyType = GLN.TYPE_OUTLINE_LOG;
            //---------------------------------------------
            // セルボードの大きさを決める
            var isChanged = SetCellBoard();
            //---------------------------------------------
            // 要素の初期化
            // 新規作成時
            if (CanClear == 1)
            {
                // CanClear 1 (SetMainCanvas with isInit) fully resets items; 2, or any change of
                // LogCB.Size, bigger or smaller, resets only their canvas state; 0 skips both.
                MDB.DB.VrfSegDL.ForEach(c => c.SetInitialize(false));
                MDB.DB.IPDL.ForEach(c => c.SetInitialize());
            }
            // セルボードのサイズが大きくなった場合
            else if (isChanged || CanClear == 2)
            {
                MDB.DB.VrfSegDL.ForEach(c => c.SetInitializeCanvas());
                MDB.DB.IPDL.ForEach(c => c.SetInitializeCanvas());
            }
            // DoInitialize runs for every item in all three cases, after any reset above.
            MDB.DB.VrfSegDL.AsParallel().ForEach(c => c.DoInitialize());
            MDB.DB.IPDL.ForEach(c => c.DoInitialize());
            //---------------------------------------------
            // スタックに現在の状態を記憶する
            if (canPutStack) DC.BackupBW.Run();
            //---------------------------------------------
            // 背景の初期化
            VDC.LogG.Clear(System.Drawing.Color.White);
            //---------------------------------------------
            // 凡例の作成
            CFM.DrawExplanatoryNotesForLogVlan(VDC.LogG, VDC.LogCanvas.Width);
            //---------------------------------------------
            // netと関係があるxlVlanを探索して矢印線の座標などを更新する
            MDB.DB.IPDL.Where(c => c.IsEnabled).ForEach(c => c.DrawInVlanCanvas(VDC.LogG));
            // VRFs and segments are drawn after the enabled IP lines, so where they overlap they
            // paint over the lines, and segments are drawn last of all.
            MDB.DB.VRFDL.Where(c => c.IsVisible).ForEach(c => c.DrawInVlanCanvas(VDC.LogG));
            MDB.DB.SegDL.Where(c => c.IsVisible).ForEach(c => c.DrawInVlanCanvas(VDC.LogG));
            //---------------------------------------------
            // 再描画
            VDC.PictLog.Image = VDC.LogCanvas;
        }
        //-------------------------------------------------
        // vlanの追加、削除 SVM.SelectedVlanを使用する
        public override void AddorDeleteVlan(int x, int y)
        {
            // Nothing happens unless SVM.SelectedVlan passes the Null() check, even for removal.
            if (SVM.SelectedVlan.Null()) return;
            //---------------------------------------------
            // フォーカスを得ているオブジェクトを探す
            ItemsSegDL obj = MDB.DB.SegDL.FirstOrDefault(c => c.Focus);
            // Only the first segment with Focus set is used, and there is no redraw when none has
            // it.
            if (obj == null) return;
            //---------------------------------------------
            // 削除の場合
            if (obj.IsContainsVlan)
            {
                // Removal clears whatever VLAN the segment holds, whichever VLAN is selected.
                obj.Vlan = "";
            }
            //---------------------------------------------
            // 追加の場合
            else
            {
                // Only the first selected VLAN is assigned, stored as its ToString text.
                obj.Vlan = SVM.SelectedVlan.First().ToString();
            }
            //---------------------------------------------
            // キャンバスの再描画
            DrawCanvas(true);
            // DrawCanvas(true) records the new state in the backup stack before the grid is
            // refreshed.
            VDC.VlanDGV.Refresh();
        }
        //-------------------------------------------------
        // 対象のオブジェクトのToolTipを表示する
        public override async void DisplayObjectInformation()
        {
            // Focus is read once before awaiting, so the hint shown after the wait belongs to the
            // item focused at call time; an object takes priority over a line.
            var obj = focusObject;
            var line = focusLine;
            // オブジェクトにフォーカスがある時
            if (obj != null)
            {
                // すでにToolTipが対象のオブジェクトを表示している場合は何もしない
                if (DC.LabelHint.CheckIsVisible(obj)) return;
                //---------------------------------------------
                // ミリ秒待つ
                if (await WaitObjAction())
                {
                    // Puts the hint 5 px right of the object's right edge at its vertical middle,
                    // in picture-box coordinates: Right 200 with horizontal scroll 50 gives left
                    // 155.
                    var left = obj.Right + 5 - VDC.HscrollVlanLog.Value;
                    var top = obj.Top + obj.Height / 2 - VDC.VscrollVlanLog.Value;
                    DC.LabelHint.ShowHint(obj, VDC.PictLog, (int)left, (int)top, VDC.HscrollVlanLog.Value, VDC.VscrollVlanLog.Value);
                }
            }
            // ラインにフォーカスがある時
            else if (line != null)
            {
                // すでにToolTipが対象のオブジェクトを表示している場合は何もしない
                if (DC.LabelHint.CheckIsVisible(line)) return;
                //---------------------------------------------
                // ミリ秒待つ
                if (await WaitLineAction())
                {
                    var left = line.Right + 5 - VDC.HscrollVlanLog.Value;
                    // A line's hint is vertically centred between its Top and Under.
                    var top = (line.Top + line.Under) / 2 - VDC.VscrollVlanLog.Value;
                    DC.LabelHint.ShowHint(line, VDC.PictLog, (int)left, (int)top, VDC.HscrollVlanLog.Value, VDC.VscrollVlanLog.Value);
                }
            }
            // どちらにもフォーカスがない時
            else
            {
                // With nothing focused, any open hint is hidden at once, without waiting.
                DC.LabelHint.HideHint();
            }
        }
        //-------------------------------------------------
        // ログキャンバスのスクロールに対する動作
        private void ScrollLog_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling only repaints PictLog; the canvas is not redrawn here.
            VDC.PictLog.Refresh();
        }
        //-------------------------------------------------
        // セルボードの大きさを決める
        private bool SetCellBoard()
        {
            //---------------------------- 基準確認
            var size = SVM.LogCB.Size;
            // With no visible items the board size and positions stay as they are and false is
            // returned, so no reset is triggered.
            var n = MDB.DB.VrfSegDL.Where(c => c.IsVisible).Count();
            if (n == 0) return false;
            //---------------------------- 物体のうち最も大きいy座標の和とオブジェクトの最小ｙ座標を求める
            var minX = MDB.DB.VrfSegDL.Where(c => c.IsVisible).Min(c => c.X);
            var minY = MDB.DB.VrfSegDL.Where(c => c.IsVisible).Min(c => c.Y);
            // The max values are the last occupied cell, X + WidthScale - 1, so an item at X 5
            // with WidthScale 3 ends at 7.
            var maxX = MDB.DB.VrfSegDL.Where(c => c.IsVisible).Max(c => c.X + c.WidthScale - 1);
            var maxY = MDB.DB.VrfSegDL.Where(c => c.IsVisible).Max(c => c.Y + c.HeightScale - 1);
            //---------------------------- 余裕を持ったオブジェクト配置領域の大きさを求める
            float rateX = maxX - minX + 1;
            // Extents are inclusive: minX 3 and maxX 10 give 8. Size then becomes the largest of
            // both extents and INI_SIZE, so the board is square and never below INI_SIZE; with
            // INI_SIZE 10, extents 8 and 12 give 12.
            float rateY = maxY - minY + 1;
            //---------------------------- 初期値以下にならないようにtemp0の大きさを調整する
            SVM.LogCB.Size = new[] { (int)Math.Ceiling(rateX), (int)Math.Ceiling(rateY), SVM.LogCB.INI_SIZE }.Max();
            //---------------------------- 物体が座標(0,0)以下にならないように物体を平行移動させる
            if (minX <= 0)
            {
                // Shifts so the smallest X becomes 1: minX -2 gives X -= -3, moving every visible
                // item right by 3.
                foreach (var item in MDB.DB.VrfSegDL.Where(c => c.IsVisible)) item.X -= minX - 1;
            }
            if (minY <= 0)
            {
                // Same shift for Y, so the top item lands on row 1.
                foreach (var item in MDB.DB.VrfSegDL.Where(c => c.IsVisible)) item.Y -= minY - 1;
            }
            //---------------------------- 物体がキャンバスの範囲内に入るようにする
            maxX = MDB.DB.VrfSegDL.Where(c => c.IsVisible).Max(c => c.X + c.WidthScale - 1);
            // Both maxima are recomputed because the shift above may have moved them.
            maxY = MDB.DB.VrfSegDL.Where(c => c.IsVisible).Max(c => c.Y + c.HeightScale - 1);
            // x
            if (SVM.LogCB.Size < maxX)
            {
                // Moves items left by the overflow, so maxX 25 on a Size of 20 shifts all by 5;
                // since Size is at least the extent, minX stays at 1 or more.
                foreach (var item in MDB.DB.VrfSegDL.Where(c => c.IsVisible)) item.X -= maxX - SVM.LogCB.Size;
            }
            // y
            if (SVM.LogCB.Size < maxY)
            {
                foreach (var item in MDB.DB.VrfSegDL.Where(c => c.IsVisible)) item.Y -= maxY - SVM.LogCB.Size;
            }
            // True when the board size changed, which makes DrawCanvas reset each item's canvas
            // state.
            return size != SVM.LogCB.Size;
        }
        //-------------------------------------------------
        // 変更されたデータを一時保存する際の描画領域の設定、及びabstractクラスの継承
        protected override void SetMainCanvas(bool isInit = false)
        {
            // The cursor is read before the layout changes and is used as the zoom anchor for the
            // scrollbars.
            System.Drawing.Point cp = VDC.PictLog.PointToClient(Cursor.Position);
            int canClearLevel = 2;
            // Initialization asks DrawCanvas for a full item reset (1); other calls reset only
            // canvas state (2).
            if (isInit) canClearLevel = 1;
            //---------------------------------------------
            // 各種UIを環境に応じたサイズに設定
            SetMainPict();
            // A zero width or height would make the Bitmap constructor throw, so nothing is
            // rebuilt or drawn.
            if (VDC.PictLog.Width == 0 || VDC.PictLog.Height == 0) return;
            // The bitmap is the picture box scaled by ScaleRate: 800×600 at 1.5 gives 1200×900.
            VDC.LogCanvas = new System.Drawing.Bitmap(
                (int)(VDC.PictLog.Width * SVM.LogCB.ScaleRate),
                (int)(VDC.PictLog.Height * SVM.LogCB.ScaleRate));
            //---------------------------------------------
            // スクロールバーの設定
            if (SVM.LogCB.ScaleRate > 1)
            {
                // Scrollbars exist only when zoomed past 1; at 1 or below the bitmap fits the
                // picture box.
                InitializeMainScrollBar(cp);
            }
            else
            {
                UnloadMainScrollBar();
            }
            // LogG must be recreated on the new bitmap before DrawCanvas draws through it.
            VDC.LogG = System.Drawing.Graphics.FromImage(VDC.LogCanvas);
            DrawCanvas(true, canClearLevel);
        }
        //-------------------------------------------------
        // Vlan最小表示倍率はスケーリング前セルボードが現在のpitureBoxの横幅にフィットした状態
        protected override void SetMainPict()
        {
            var tp = VDC.VlanLogTabControl.SelectedTab;
            // iniH is the height that keeps the INI_OBJ aspect ratio at the tab's width; iniW is
            // the width that keeps it at the tab's height.
            int iniH = SVD.INI_OBJ_HEIGHT * tp.Width / SVD.INI_OBJ_WIDTH;
            int iniW = SVD.INI_OBJ_WIDTH * tp.Height / SVD.INI_OBJ_HEIGHT;
            // 横いっぱい
            if (iniH < tp.Height)
            {
                // When the fitted height is shorter than the tab, width limits; zoomed views fill
                // the tab, otherwise the box is letterboxed.
                if (SVM.LogCB.ScaleRate > 1)
                {
                    VDC.PictLog.Dock = DockStyle.Fill;
                    VDC.PictLog.Width = tp.Width;
                    VDC.PictLog.Height = tp.Height;
                    VDC.PictLog.Location = new System.Drawing.Point(0, 0);
                }
                else
                {
                    VDC.PictLog.Dock = DockStyle.None;
                    VDC.PictLog.Width = tp.Width;
                    VDC.PictLog.Height = iniH;
                    // The box is centred vertically in the tab.
                    VDC.PictLog.Location = new System.Drawing.Point(0, tp.Height / 2 - iniH / 2);
                }
                // RowH and RowW keep the fitted, unzoomed size even when the box fills the tab.
                SVM.LogCB.RowH = iniH;
                SVM.LogCB.RowW = tp.Width;
            }
            else
            {
                if (SVM.LogCB.ScaleRate > 1)
                {
                    VDC.PictLog.Dock = DockStyle.Fill;
                    VDC.PictLog.Width = tp.Width;
                    VDC.PictLog.Height = tp.Height;
                    VDC.PictLog.Location = new System.Drawing.Point(0, 0);
                }
                else
                {
                    VDC.PictLog.Dock = DockStyle.None;
                    VDC.PictLog.Width = iniW;
                    VDC.PictLog.Height = tp.Height;
                    // The box is centred horizontally in the tab.
                    VDC.PictLog.Location = new System.Drawing.Point(tp.Width / 2 - iniW / 2, 0);
                }
                // Here PictLog.Height equals tp.Height in either branch above.
                SVM.LogCB.RowH = VDC.PictLog.Height;
                SVM.LogCB.RowW = iniW;
            }
        }

        //-------------------------------------------------
        // スクロールバーの初期化
        protected override void InitializeMainScrollBar(System.Drawing.Point cp)
        {
            // Only negative coordinates count as outside; then the box centre becomes the anchor.
            if (cp.X < 0 || cp.Y < 0) cp = new System.Drawing.Point(VDC.PictLog.Width / 2, VDC.PictLog.Height / 2);
            // Maps the anchor from the old canvas width (CanvasWidth) to the new one and centres
            // it: old 1000, new 1500, cp.X 200, scroll 100, view 800 gives 1.5*300-400 = 50.
            double ScrollValueX = (double)VDC.LogCanvas.Width / VDC.HscrollVlanLog.CanvasWidth * (cp.X + VDC.HscrollVlanLog.Value) - VDC.PictLog.Width / 2;
            double ScrollValueY = (double)VDC.LogCanvas.Height / VDC.VscrollVlanLog.CanvasHeight * (cp.Y + VDC.VscrollVlanLog.Value) - VDC.PictLog.Height / 2;
            // Log
            VDC.VscrollVlanLog.Visible = true;
            VDC.VscrollVlanLog.Left = VDC.PictLog.Left + VDC.PictLog.Width - VDC.VscrollVlanLog.Width;
            VDC.VscrollVlanLog.Top = VDC.PictLog.Top;
            VDC.VscrollVlanLog.Height = VDC.PictLog.Height;
            VDC.VscrollVlanLog.Minimum = 0;
            VDC.VscrollVlanLog.LargeChange = VDC.LogCanvas.Height / 10;
            VDC.VscrollVlanLog.SmallChange = VDC.LogCanvas.Height / 20;
            // Adding LargeChange to Maximum makes the highest reachable Value canvas minus view,
            // which is also the clamp used below.
            VDC.VscrollVlanLog.Maximum = VDC.LogCanvas.Height - VDC.PictLog.Height + VDC.VscrollVlanLog.LargeChange;
            // CanvasHeight keeps this canvas height as the old size for the next zoom's ratio.
            VDC.VscrollVlanLog.CanvasHeight = VDC.LogCanvas.Height;
            if (ScrollValueY < 0)
            {
                VDC.VscrollVlanLog.Value = 0;
            }
            else if (ScrollValueY > (VDC.VscrollVlanLog.Maximum - VDC.VscrollVlanLog.LargeChange))
            {
                VDC.VscrollVlanLog.Value = VDC.VscrollVlanLog.Maximum - VDC.VscrollVlanLog.LargeChange;
            }
            else
            {
                VDC.VscrollVlanLog.Value = (int)ScrollValueY;
            }
            // Removing before adding keeps repeated calls from attaching the handler twice.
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
            if (ScrollValueX < 0)
            {
                VDC.HscrollVlanLog.Value = 0;
            }
            else if (ScrollValueX > (VDC.HscrollVlanLog.Maximum - VDC.HscrollVlanLog.LargeChange))
            {
                VDC.HscrollVlanLog.Value = VDC.HscrollVlanLog.Maximum - VDC.HscrollVlanLog.LargeChange;
            }
            else
            {
                VDC.HscrollVlanLog.Value = (int)ScrollValueX;
            }
            VDC.HscrollVlanLog.Scroll -= ScrollLog_Scroll;
            VDC.HscrollVlanLog.Scroll += ScrollLog_Scroll;
        }
        //-------------------------------------------------
        // スクロールバーの終了処理
        protected override void UnloadMainScrollBar()
        {
            VDC.VscrollVlanLog.Visible = false;
            VDC.HscrollVlanLog.Visible = false;
            VDC.VscrollVlanLog.Value = 0;
            VDC.HscrollVlanLog.Value = 0;
            // Storing the unzoomed size means the next zoom computes its anchor ratio against the
            // unscaled canvas.
            VDC.HscrollVlanLog.CanvasWidth = VDC.PictLog.Width;
            VDC.VscrollVlanLog.CanvasHeight = VDC.PictLog.Height;
            VDC.VscrollVlanLog.Scroll -= ScrollLog_Scroll;
            VDC.HscrollVlanLog.Scroll -= ScrollLog_Scroll;
        }
        //-------------------------------------------------
        // スタックに入れられて保存されているDBと現在のDBを比較する
        protected override bool CheckIsChangedData(DBnetData savedDB, DBnetData orgDB)
        {
            //---------------------------------------------
            // segDL
            if (!COM.CheckIsMatchBindLists(savedDB.SegDL, orgDB.SegDL)) return false;
            //---------------------------------------------
            // portDL
            if (!COM.CheckIsMatchBindLists(savedDB.PortDL, orgDB.PortDL)) return false;
            //---------------------------------------------
            // Vlan
            if (!COM.CheckIsMatchBindLists(savedDB.VlanDL, orgDB.VlanDL)) return false;
            // Returns true only when SegDL, PortDL and VlanDL all pass CheckIsMatchBindLists; it
            // stops at the first list that fails.
            return true;

        }
    }
}
