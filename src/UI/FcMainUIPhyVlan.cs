/*
 * Drives the physical-topology canvas of the VLAN screen, where hosts and ports from MDB.DB are
 * drawn and VLAN tags are added to or removed from ports. Mouse moves recompute Focus on visible
 * hosts and enabled ports and redraw. A press away from any port starts a range drag, and the
 * release either applies the VLANs chosen in SVM.SelectedVlan to the focused or multi-selected
 * ports or hides the add-VLAN popup. SetMainCanvas must run before DrawCanvas can paint, because
 * it sizes PictPhy, creates the PhyCanvas bitmap and binds PhyG to it. Drawing also measures the
 * host area through SetCellBoard, which may shift host coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using NetworkDesignAutomation.UI;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.UI
{
    public class FcMainUIPhyVlan : FcMainUIPhy
    {
        #region フィールド

        /// <summary>
        /// Set once by the constructor; every hit test, drawing step and scrollbar update goes
        /// through its picture box, bitmap, Graphics, scrollbars and ListAddVlan popup.
        /// </summary>
        DtMainUIVlan VDC;

        #endregion

        #region プロパティメソッド

        /// <summary>
        /// Null when no visible host has Focus; DisplayObjectInformation checks this before
        /// focusLine, so a focused host wins over a focused port.
        /// </summary>
        protected override BsItemsObject focusObject => MDB.DB.HostDL.FirstOrDefault(c => c.IsVisible && c.Focus);

        protected override BsItemsLine focusLine => MDB.DB.PortDL.FirstOrDefault(c => c.IsEnabled && c.Focus);

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Registers CheckIsChangedData with DC.BackupBW, so later backup runs compare data with
        /// this class's list comparison.
        /// </summary>
        public FcMainUIPhyVlan(DtMainUI DC, DtMainUIVlan VDC) : base(DC)
        {
            this.VDC = VDC;
            DC.BackupBW.Initialize(DC, CheckIsChangedData);
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// Repeats the constructor's registration; calling it puts this class's comparison back on
        /// DC.BackupBW if it has since been initialized with another callback.
        /// </summary>
        public void SetCheckChangeMethod()
        {
            DC.BackupBW.Initialize(DC, CheckIsChangedData);
        }

        public override void ActionMouseMove(int x, int y)
        {
            // すべての物理装置と物理リンクが対象
            Parallel.ForEach(MDB.DB.HostDL.Where(c => c.IsVisible), c => c.Focus = c.JudgeIsFocus(x, y));
            // Each item writes only its own Focus, so the parallel loops share no state; the
            // result drives the cursor shape and the hint.
            Parallel.ForEach(MDB.DB.PortDL.Where(c => c.IsEnabled), c => c.Focus = c.JudgeIsFocus(x, y));
            ChangeMouseForm();
            // Passes CanPutStack false so hovering never triggers a backup, and CanClear 0 so
            // canvas state is reset only if the board size changed.
            DrawCanvas(false, 0);
            // Runs after DrawCanvas because DrawCanvas clears PhyG to white and would erase the
            // selection rectangle.
            if (DC.IsDragging)
            {
                DisplayMultiSelectRange(x, y, VDC.PhyG);
            }
        }

        public override void ActionMouseDown(int x, int y)
        {
            // 物理リンク以外をクリックした場合
            if (!MDB.DB.PortDL.Where(c => c.IsEnabled).Any(c => c.Focus))
            {
                // A press on a host or on empty space starts a drag; a press on a focused port
                // leaves IsDragging false, so the release takes the port branch.
                DC.IsDragging = true;
                DC.bX = x;
                DC.bY = y;
            }
        }

        public override void ActionMouseUP(int x, int y)
        {
            // マルチセレクト開始時
            if (DC.IsDragging)
            {
                // The press point DC.bX/bY and the release point bound the range; VLANs are
                // applied only when SelectedMultiObject reports a selection.
                if (SelectedMultiObject(DC.bX, DC.bY, x, y)) AddorDeleteVlan(x, y);
                else HideListAddVlan();
            }
            // マルチセレクトでない場合
            else if (MDB.DB.PortDL.Any(c => c.IsEnabled && (c.Focus || c.MultiSelected))) AddorDeleteVlan(x, y);
            else HideListAddVlan();

            // ラインの初期化
            InitializeObject();
            // CanPutStack true makes DrawCanvas call DC.BackupBW.Run, so a tag change made on
            // release is backed up.
            DrawCanvas(true, 0);
            // Repaints the VLAN grid so it shows the port tag changes just made.
            DC.VlanDGV.Refresh();
        }

        /// <summary>
        /// SetCellBoard always runs first. CanClear 1 fully reinitializes hosts and ports. CanClear
        /// 2, or a changed board size, resets only their canvas state. Every object then runs
        /// DoInitialize, and the canvas is repainted.
        /// </summary>
        public override void DrawCanvas(bool CanPutStack, int CanClear) //0:あり 1:強制 2:変更あれば
        {
            // Set before the board is measured and drawn.
            SVM.DetailTopologyType = GLN.TYPE_OUTLINE_PHY;
            var b = SetCellBoard();

            if (CanClear is 1)
            {
                MDB.DB.HostDL.AsParallel().ForEach(c => c.SetInitialize(false));
                MDB.DB.PortDL.AsParallel().ForEach(c => c.SetInitialize());
            }
            else if (b || CanClear is 2)
            {
                MDB.DB.HostDL.AsParallel().ForEach(c => c.SetInitializeCanvas());
                MDB.DB.PortDL.AsParallel().ForEach(c => c.SetInitializeCanvas());
            }

            MDB.DB.HostDL.AsParallel().ForEach(c => c.DoInitialize());
            MDB.DB.PortDL.AsParallel().ForEach(c => c.DoInitialize());
            // Backup runs after the objects are initialized and before painting.
            if (CanPutStack) DC.BackupBW.Run();

            // Painted in layers: white background, legend, enabled ports, then hosts, so hosts lie
            // over the links.
            VDC.PhyG.Clear(Color.White);
            CFM.DrawExplanatoryNotesForPhyVlan(VDC.PhyG, VDC.PhyCanvas.Width);
            MDB.DB.PortDL.Where(c => c.IsEnabled).ForEach(c => c.DrawInVlanCanvas(VDC.PhyG));
            MDB.DB.HostDL.ForEach(c => c.DrawInVlanCanvas(VDC.PhyG));

            // Reassigns the image so the picture box shows the repainted bitmap.
            VDC.PictPhy.Image = VDC.PhyCanvas;
        }

        /// <summary>
        /// Only the first selected port's ContainsVlan picks the action. If it is 0 and exactly one
        /// VLAN is chosen, the popup opens. If it is 0 and several are chosen, every VLAN is tagged
        /// onto every port; for example, 2 VLANs on 3 ports make 6 AddTagVlan calls. Otherwise each
        /// chosen VLAN is removed from each port.
        /// </summary>
        public override void AddorDeleteVlan(int x, int y)
        {
            //パグラメータ格納
            VDC.ListAddVlan.Visible = false;
            // The popup is detached on every call, so a new popup is added back and brought to the
            // front rather than staying on top of the old one.
            VDC.PictPhy.Parent.Controls.Remove(VDC.ListAddVlan);

            //VLAN未選択か、物理リンクが選択されていない場合は何もしない
            if (SVM.SelectedVlan.Null()) return;
            if (!MDB.DB.PortDL.Any(c => c.IsEnabled && (c.Focus || c.MultiSelected))) return;

            //事前に選択した/見つけた物理リンクを保存
            var lines = MDB.DB.PortDL.Where(c => c.IsEnabled && (c.Focus || c.MultiSelected)).ToList();

            // VLANタグの編集(タグ付け or 削除)を行うかどうかの判定
            if (lines.First().ContainsVlan == 0 && SVM.SelectedVlan.Count == 1)
            {
                VDC.PictPhy.Parent.Controls.Add(VDC.ListAddVlan);
                VDC.ListAddVlan.BringToFront();
                // Subtracts the scroll offsets to turn a canvas point into a PictPhy client point;
                // x 300 with horizontal scroll 120 gives 180. Going to screen and then to parent
                // coordinates puts the popup at the release point even when PictPhy is offset in
                // its tab.
                var calibratePoint = new Point(x - VDC.HscrollVlanPhy.Value, y - VDC.VscrollVlanPhy.Value);
                var absPos = VDC.PictPhy.PointToScreen(calibratePoint);
                VDC.ListAddVlan.Location = VDC.PictPhy.Parent.PointToClient(absPos);
                // Hands the popup the same port list that decided this branch.
                VDC.ListAddVlan.AddVlanToLine(lines);
            }
            else if (lines.First().ContainsVlan == 0)
            {
                SVM.SelectedVlan.ForEach(c => lines.ForEach(d => d.AddTagVlan(c)));
            }
            else
            {
                SVM.SelectedVlan.ForEach(c => lines.ForEach(d => d.RemoveVlan(c)));
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. The hint is skipped when it already
        /// shows the focused item, and it appears only if the wait returns true. Nothing focused
        /// hides the hint.
        /// </summary>
        public override async void DisplayObjectInformation()
        {
            var obj = focusObject;
            var line = focusLine;

            if (obj != null)
            {
                if (DC.LabelHint.CheckIsVisible(obj)) return;

                if (await WaitObjAction())
                {
                    // Hint sits 5 px right of the host, vertically centred, minus scroll; Right
                    // 400 with horizontal scroll 100 gives tx 305.
                    float tx = obj.Right + 5 - VDC.HscrollVlanPhy.Value;
                    float ty = obj.Top + obj.Height / 2f - VDC.VscrollVlanPhy.Value;
                    DC.LabelHint.ShowHint(obj, VDC.PictPhy, (int)tx, (int)ty, VDC.HscrollVlanPhy.Value, VDC.VscrollVlanPhy.Value);
                }
            }

            else if (line != null)
            {
                if (DC.LabelHint.CheckIsVisible(line)) return;

                if (await WaitLineAction())
                {
                    float tx = line.Right + 5 - VDC.HscrollVlanPhy.Value;
                    // Uses the midpoint between the port's Top and Under for the vertical
                    // position.
                    float ty = (line.Top + line.Under) / 2f - VDC.VscrollVlanPhy.Value;
                    DC.LabelHint.ShowHint(line, VDC.PictPhy, (int)tx, (int)ty, VDC.HscrollVlanPhy.Value, VDC.VscrollVlanPhy.Value);

                }
            }
            else
            {
                DC.LabelHint.HideHint();
            }
        }

        public override void InitializeObject(bool canCloseEdit = true)
        {
            //マウス位置のデータ格納
            var location = VDC.PictPhy.PointToClient(Cursor.Position);
            // Cursor position is taken relative to PictPhy at call time; outside its bounds the
            // popup is hidden before the base class resets state.
            if (location.X < 0 || location.Y < 0 || VDC.PictPhy.Width < location.X || VDC.PictPhy.Height < location.Y)
                HideListAddVlan();

            // 親クラスの方の処理を行う
            base.InitializeObject(canCloseEdit);
        }


        #endregion

        #region プライベートメソッド

        private void ScrollPhy_Scroll(object sender, ScrollEventArgs e)
        {
            // Repaints the picture box whenever either scrollbar moves.
            VDC.PictPhy.Refresh();
        }

        /// <summary>
        /// Returns false without touching the size when no host is visible. Otherwise it measures
        /// the bounding box of visible hosts in cells and returns true only if the board size
        /// changed; DrawCanvas uses that result to reset canvas state.
        /// </summary>
        private bool SetCellBoard()
        {
            //データ格納
            int sizeOld = SVM.PhyCB.Size;

            // 空白の場合
            if (MDB.DB.HostDL.Where(c => c.IsVisible).Count() == 0) return false;

            // Extents include each host's WidthScale and HeightScale, so X 2 with WidthScale 3
            // reaches column 4.
            var sx = MDB.DB.HostDL.Where(c => c.IsVisible).Min(c => c.X);
            var sy = MDB.DB.HostDL.Where(c => c.IsVisible).Min(c => c.Y);
            var ex = MDB.DB.HostDL.Where(c => c.IsVisible).Max(c => c.X + c.WidthScale - 1);
            var ey = MDB.DB.HostDL.Where(c => c.IsVisible).Max(c => c.Y + c.HeightScale - 1);

            float val1 = ex - sx + 1;
            float val2 = ey - sy + 1;

            // 可視化用の座標
            SVM.PhyCB.Size = new[] { (int)Math.Ceiling(val1), (int)Math.Ceiling(val2), SVM.PhyCB.INI_SIZE }.Max();

            // 座標を強制的に1上下左右に移動させる
            if (sx <= 0) MDB.DB.HostDL.Where(c => c.IsVisible).ForEach(c => c.X -= sx - 1);
            if (sy <= 0) MDB.DB.HostDL.Where(c => c.IsVisible).ForEach(c => c.Y -= sy - 1);
            // Extents are measured again because the shift above moved them.
            ex = MDB.DB.HostDL.Where(c => c.IsVisible).Max(c => c.X + c.WidthScale - 1);
            ey = MDB.DB.HostDL.Where(c => c.IsVisible).Max(c => c.Y + c.HeightScale - 1);
            // Moves hosts back inside the board; with size 8 and X spanning 5 to 12, each X drops
            // by 4 to span 1 to 8.
            if (SVM.PhyCB.Size < ex) MDB.DB.HostDL.Where(c => c.IsVisible).ForEach(c => c.X -= ex - SVM.PhyCB.Size);
            if (SVM.PhyCB.Size < ey) MDB.DB.HostDL.Where(c => c.IsVisible).ForEach(c => c.Y -= ey - SVM.PhyCB.Size);

            //サイズの更新の有無を判定
            return sizeOld != SVM.PhyCB.Size;
        }

        /// <summary>
        /// The cursor is read before resizing so zoom can keep that point centred. Init uses
        /// CanClear 1, otherwise 2.
        /// </summary>
        protected override void SetMainCanvas(bool isInit = false)
        {
            //マウス位置のデータ格納
            var location = VDC.PictPhy.PointToClient(Cursor.Position);

            //画面初期化の場合は2→1に変更
            int clear = 2;
            if (isInit) clear = 1;

            // 描画先のピクチャボックスサイズの調整
            SetMainPict();
            // Stops when the picture box has zero width or height, since a Bitmap cannot be
            // created with a zero dimension.
            if (VDC.PictPhy.Width is 0 || VDC.PictPhy.Height is 0) return;

            // キャンパスサイズの調整
            VDC.PhyCanvas = new Bitmap((int)(VDC.PictPhy.Width * SVM.PhyCB.ScaleRate), (int)(VDC.PictPhy.Height * SVM.PhyCB.ScaleRate));

            //スクロールバーの追加
            if (SVM.PhyCB.ScaleRate > 1f) InitializeMainScrollBar(location);
            else UnloadMainScrollBar();

            //描画用の器を宣言
            VDC.PhyG = Graphics.FromImage(VDC.PhyCanvas);

            // 図を書く処理
            DrawCanvas(true, clear);
        }

        /// <summary>
        /// Keeps the INI_OBJ_WIDTH:INI_OBJ_HEIGHT ratio inside the selected tab. tmpY is the height
        /// matching the tab width and tmpX the width matching the tab height. If tmpY is below the
        /// tab height, the picture spans the width and is centred vertically; otherwise it spans
        /// the height and is centred horizontally.
        /// </summary>
        protected override void SetMainPict()
        {
            var tabPage = VDC.VlanPhyTabControl.SelectedTab;
            int tmpY = SVD.INI_OBJ_HEIGHT * tabPage.Width / SVD.INI_OBJ_WIDTH;
            int tmpX = SVD.INI_OBJ_WIDTH * tabPage.Height / SVD.INI_OBJ_HEIGHT;

            //横幅が広大な場合
            if (tmpY < tabPage.Height)
            {
                // When zoomed, the picture fills the whole tab and the scrollbars reach the rest
                // of the bitmap.
                if (SVM.PhyCB.ScaleRate > 1f)
                {
                    VDC.PictPhy.Dock = DockStyle.Fill;
                    VDC.PictPhy.Width = tabPage.Width;
                    VDC.PictPhy.Height = tabPage.Height;
                    VDC.PictPhy.Location = new Point(0, 0);
                }
                else
                {
                    VDC.PictPhy.Dock = DockStyle.None;
                    VDC.PictPhy.Width = tabPage.Width;
                    VDC.PictPhy.Height = tmpY;
                    VDC.PictPhy.Location = new Point(0, tabPage.Height / 2 - tmpY / 2);
                }
                SVM.PhyCB.RowH = tmpY;
                SVM.PhyCB.RowW = tabPage.Width;
            }
            //縦幅が広大な場合
            else
            {
                if (SVM.PhyCB.ScaleRate > 1f)
                {
                    VDC.PictPhy.Dock = DockStyle.Fill;
                    VDC.PictPhy.Width = tabPage.Width;
                    VDC.PictPhy.Height = tabPage.Height;
                    VDC.PictPhy.Location = new Point(0, 0);
                }
                else
                {
                    VDC.PictPhy.Dock = DockStyle.None;
                    VDC.PictPhy.Width = tmpX;
                    VDC.PictPhy.Height = tabPage.Height;
                    VDC.PictPhy.Location = new Point(tabPage.Width / 2 - tmpX / 2, 0);
                }
                // PictPhy.Height equals the tab height in both sub-branches.
                SVM.PhyCB.RowH = VDC.PictPhy.Height;
                SVM.PhyCB.RowW = tmpX;
            }
        }

        /// <summary>
        /// 主キャンバス移動用スクロールバーの初期化
        /// </summary>
        protected override void InitializeMainScrollBar(Point cp)
        {
            // もしマウス位置がキャンパス内にない場合、ビットマップ中央に格納しておく
            if (cp.X < 0 || cp.Y < 0) cp = new Point(VDC.PictPhy.Width / 2, VDC.PictPhy.Height / 2);

            // Maps the cursor from the previous canvas width in CanvasWidth to the new bitmap,
            // less half the view. Old 800, new 1600, cursor 600, scroll 0 and view 800 give
            // 1600/800·600 − 400 = 800.
            double xBaseBfr = (double)VDC.PhyCanvas.Width / VDC.HscrollVlanPhy.CanvasWidth * (cp.X + VDC.HscrollVlanPhy.Value) - VDC.PictPhy.Width / 2;
            double yBaseBfr = (double)VDC.PhyCanvas.Height / VDC.VscrollVlanPhy.CanvasHeight * (cp.Y + VDC.VscrollVlanPhy.Value) - VDC.PictPhy.Height / 2;

            //縦
            VDC.VscrollVlanPhy.Visible = true;
            VDC.VscrollVlanPhy.Left = VDC.PictPhy.Left + VDC.PictPhy.Width - VDC.VscrollVlanPhy.Width;
            VDC.VscrollVlanPhy.Top = VDC.PictPhy.Top;
            VDC.VscrollVlanPhy.Height = VDC.PictPhy.Height;
            VDC.VscrollVlanPhy.Minimum = 0;
            VDC.VscrollVlanPhy.LargeChange = VDC.PhyCanvas.Height / 10;
            VDC.VscrollVlanPhy.SmallChange = VDC.PhyCanvas.Height / 20;
            // WinForms lets a user reach at most Maximum − LargeChange + 1, so adding LargeChange
            // lets the view scroll to the canvas bottom. With a canvas of 1600, a view of 800 and
            // LargeChange 160, the clamp is 800.
            VDC.VscrollVlanPhy.Maximum = VDC.PhyCanvas.Height - VDC.PictPhy.Height + VDC.VscrollVlanPhy.LargeChange;
            // Stored so the next zoom maps from this canvas size.
            VDC.VscrollVlanPhy.CanvasHeight = VDC.PhyCanvas.Height;
            if (yBaseBfr < 0) VDC.VscrollVlanPhy.Value = 0;
            else if (yBaseBfr > VDC.VscrollVlanPhy.Maximum - VDC.VscrollVlanPhy.LargeChange) VDC.VscrollVlanPhy.Value = VDC.VscrollVlanPhy.Maximum - VDC.VscrollVlanPhy.LargeChange;
            else VDC.VscrollVlanPhy.Value = (int)yBaseBfr;

            // Removing before adding keeps repeated calls from attaching the handler twice.
            VDC.VscrollVlanPhy.Scroll -= ScrollPhy_Scroll;
            VDC.VscrollVlanPhy.Scroll += ScrollPhy_Scroll;

            //横
            VDC.HscrollVlanPhy.Visible = true;
            VDC.HscrollVlanPhy.Top = VDC.PictPhy.Top + VDC.PictPhy.Height - VDC.HscrollVlanPhy.Height;
            VDC.HscrollVlanPhy.Left = VDC.PictPhy.Left;
            VDC.HscrollVlanPhy.Width = VDC.PictPhy.Width;
            VDC.HscrollVlanPhy.Minimum = 0;
            VDC.HscrollVlanPhy.LargeChange = VDC.PhyCanvas.Width / 10;
            VDC.HscrollVlanPhy.SmallChange = VDC.PhyCanvas.Width / 20;
            VDC.HscrollVlanPhy.Maximum = VDC.PhyCanvas.Width - VDC.PictPhy.Width + VDC.HscrollVlanPhy.LargeChange;
            VDC.HscrollVlanPhy.CanvasWidth = VDC.PhyCanvas.Width;
            if (xBaseBfr < 0) VDC.HscrollVlanPhy.Value = 0;
            else if (xBaseBfr > VDC.HscrollVlanPhy.Maximum - VDC.HscrollVlanPhy.LargeChange) VDC.HscrollVlanPhy.Value = VDC.HscrollVlanPhy.Maximum - VDC.HscrollVlanPhy.LargeChange;
            else VDC.HscrollVlanPhy.Value = (int)xBaseBfr;

            VDC.HscrollVlanPhy.Scroll -= ScrollPhy_Scroll;
            VDC.HscrollVlanPhy.Scroll += ScrollPhy_Scroll;
        }

        /// <summary>
        /// 主キャンバス移動用スクロールバーのアンロード
        /// </summary>
        protected override void UnloadMainScrollBar()
        {
            VDC.VscrollVlanPhy.Visible = false;
            VDC.HscrollVlanPhy.Visible = false;
            VDC.VscrollVlanPhy.Value = 0;
            VDC.HscrollVlanPhy.Value = 0;
            // Resets the stored sizes to the picture size, so the next zoom maps from the unzoomed
            // view.
            VDC.HscrollVlanPhy.CanvasWidth = VDC.PictPhy.Width;
            VDC.VscrollVlanPhy.CanvasHeight = VDC.PictPhy.Height;
            VDC.VscrollVlanPhy.Scroll -= ScrollPhy_Scroll;
            VDC.HscrollVlanPhy.Scroll -= ScrollPhy_Scroll;
        }

        /// <summary>
        /// Returns false as soon as the segment, port or VLAN lists differ, and true only when all
        /// three match; hosts are not compared.
        /// </summary>
        protected override bool CheckIsChangedData(DBnetData savedDB, DBnetData orgDB)
        {
            if (!COM.CheckIsMatchBindLists(savedDB.SegDL, orgDB.SegDL)) return false;
            if (!COM.CheckIsMatchBindLists(savedDB.PortDL, orgDB.PortDL)) return false;
            if (!COM.CheckIsMatchBindLists(savedDB.VlanDL, orgDB.VlanDL)) return false;

            return true;
        }

        private void HideListAddVlan()
        {
            // Same hiding steps that AddorDeleteVlan runs at its start.
            VDC.ListAddVlan.Visible = false;
            VDC.PictPhy.Parent.Controls.Remove(VDC.ListAddVlan);
        }


        #endregion
    }
}
