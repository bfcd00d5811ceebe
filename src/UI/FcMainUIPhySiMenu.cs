/*
 * Handles mouse input and drawing for a canvas of hosts and ports. A press either lets CFM change
 * a selection or starts a rubber-band drag from the press point. A move updates focus and the
 * cursor, then redraws with the band. A release tries, in turn, a band selection, a toggle of the
 * object being dragged and a line click, and otherwise resets all object state. Band selection and
 * the toggle both change hosts' CheckSiVisible and then call the ActionRefleshCanvas callback.
 * DrawCanvas paints into the bitmap and Graphics that SetCanvas creates, so SetCanvas must run
 * before any drawing.
 */
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Outline;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// メインUIの操作に関する機能（Uiを大きく2つに分類したうちの、操作画面を司る部分）
    /// </summary>
    public class FcMainUIPhySiMenu : BsSiMenuCanvas
    {

        /// <summary>
        /// 引用DTから初期化する
        /// </summary>
        /// <param name="DC">元のDT</param>
        public FcMainUIPhySiMenu(DtMainUI DC, DtMainUISiMenu DCM, Action ActionRefleshCanvas) : base(DC)
        {
            // DCM supplies the panel, picture box, bitmap and Graphics that every drawing step
            // here uses.
            this.DCM = DCM;
            // Invoked after a band selection or a toggle has changed CheckSiVisible.
            this.ActionRefleshCanvas = ActionRefleshCanvas;
        }
        public Action ActionRefleshCanvas;
        private DtMainUISiMenu DCM;


        #region メインUI上でのアクション
        /// <summary>
        /// マウスを押したときの処理
        /// 枠の移動チェック、枠の中にマウスカーソルが入ったときの処理
        /// </summary>
        /// <param name="x">X軸</param>
        /// <param name="y">Y軸</param>
        public override void ActionMouseDown(int x, int y)
        {
            

            ClearMovedMultiSelectedObject();
            
            //オブジェクトの移動チェック
            if (!CFM.ChangeSelectedState(x, y))
            {
                // CFM reported no selection change, so the press begins a rubber-band drag, and
                // bX/bY keep its first corner for ActionMultiSelect.
                DC.IsDragging = true;
                DC.bX = x;
                DC.bY = y;
            }
        }



        /// <summary>
        /// マウスを上げたときの処理
        /// 複数選択、オブジェクトのクリック、線のクリックを処理する
        /// </summary>
        /// <param name="x">X軸</param>
        /// <param name="y">Y軸</param>
        public override void ActionMouseUP(int x, int y)
        {

            // ActionMultiSelect runs only for a drag begun in ActionMouseDown and clears
            // IsDragging itself. When it selects nothing, handling falls through to the later
            // cases.
            if(DC.IsDragging && ActionMultiSelect(x,y))
            {
                return;
            }

            if (ClickorDragObject(x, y))
            {
                return;
            }

            //線の追加・入れ替え
            if (CFM.ClickLine())
            {
                return;
            }
            else 
            {
                // Nothing matched, so all flags are reset and the canvas is redrawn with CanClear
                // set, which re-runs SetInitialize on hosts and ports.
                InitializeObject();
                DrawCanvas(true, 0);
            }
        }

        /// <summary>
        /// マウスカーソルを動かした時に機器の枠を表示して移動ポイント状況を表示する
        /// </summary>
        /// <param name="x">X軸</param>
        /// <param name="y">Y軸</param>
        public override void ActionMouseMove(int x, int y)
        {
            // Focus is updated first because ChangeMouseForm and DrawCanvas both read it.
            ChangeFocusState(x, y);

            //マウスカーソルの形態変更
            ChangeMouseForm();

            DrawCanvas(false, 0);

            if (DC.IsDragging)
            {
                // Drawn after DrawCanvas has repainted the bitmap, so the band from (bX, bY) to
                // the pointer sits on top.
                DisplayMultiSelectRange(x, y, DCM.mainG);
            }
        }




        /// <summary>
        /// ポインタの位置に、枠の様なもの（フォーカスオブジェクト）が表示された状態のメイン画像に変更する
        /// </summary>
        /// <param name="CanClear">0以外の場合、表示対象を初期化する</param>
        public override void DrawCanvas(bool CanPutStack, int CanClear)
        {
            // A true result from SetCellBoard also forces the re-initialisation below, even when
            // CanClear is 0.
            bool SetData = CFM.SetCellBoard(SVM.PhyCB);


            if (CanClear != 0 || SetData)
            {
                MDB.DB.HostDL.Where(c => c.IsVisible).AsParallel().ForEach(c => c.SetInitialize(false));

                MDB.DB.PortDL.Where(c => c.IsEnabled).AsParallel().ForEach(c => c.SetInitialize());

            }
            // DoInitialize runs on every host and port, whatever their visibility.
            MDB.DB.HostDL.AsParallel()
                .ForEach(c => c.DoInitialize());

            MDB.DB.PortDL.AsParallel()
                .ForEach(c => c.DoInitialize());

            // The whole bitmap is wiped on each call, so every frame is painted from scratch.
            DCM.mainG.Clear(Color.White);


            //▼説明文
            CFM.DrawExplanatoryNotes(DCM.mainG, DCM.MainCanvas.Width);



            //▼ポート
            MDB.DB.PortDL.Where(c => c.IsEnabled)
                     .ForEach(c => c.Draw(DCM.mainG));


            
            // Hosts are drawn after ports so they appear over them, and every host is passed to
            // Draw whatever its IsVisible.
            MDB.DB.HostDL.ForEach(c => c.Draw(DCM.mainG));

            DCM.PictMain.Image = DCM.MainCanvas;
        }





        /// <summary>
        /// フォーム初期表示時、テストデータが使用済みの場合の描画を行う
        /// </summary>
        /// <param name="isInit">省略可（初期値：false）</param>
        public override void SetCanvas(bool isInit = false)
        {
            SetMainPict();

            // The bitmap takes its size from PictMain, so it must be created after SetMainPict has
            // resized it.
            DCM.MainCanvas = new Bitmap(DCM.PictMain.Width, DCM.PictMain.Height);
            
            DCM.mainG = Graphics.FromImage(DCM.MainCanvas);

            // CanClear of 1 forces SetInitialize on the first draw.
            DrawCanvas(true, 1);
        }


        /// <summary>
        /// 文字表示、位置調整サイズを初期化する
        /// /// </summary>
        /// <param name="canClose">省略可（初期値：true）</param>
        public override void InitializeObject(bool canClose = true)
        {
            DC.IsStoppingAddObject = false;

                //オブジェクトIDの色を元に戻す
                MDB.DB.HostDL.Select(c =>
                {
                    // Select is lazy, and the ToList after it is what makes these assignments run
                    // for every host; the port block below works the same way.
                    c.Dragging = false; c.Catched = false; c.MultiSelected = false;
                    c.CanShowPredict = false; c.IsExpanding = false; c.IsMoved = false;
                    return c;
                }).ToList();

                MDB.DB.PortDL.Select(c =>
                {
                    c.Selected = false;
                    c.Catched = false;
                    c.MultiSelected = false;
                    return c;
                }).ToList();

                DC.form.Cursor = Cursors.Default;
                // Ends any pending rubber-band drag.
                DC.IsDragging = false;

            //ホバーで出てくるウィンドウ非表示
            DC.LabelHint.HideHint();
        }

        #endregion


        #region オブジェクト操作等
        /// <summary>
        /// フォーカスオブジェクトの有無をチェックする
        /// </summary>
        /// <param name="x">X軸</param>
        /// <param name="y">Y軸</param>
        protected override void ChangeFocusState(int x, int y)
        {
            //機器のフォーカス確認
            Parallel.ForEach(MDB.DB.HostDL.Where(c => c.IsVisible),
                c => c.Focus = c.JudgeIsFocus(x, y) );

            //ポートのフォーカス確認
            Parallel.ForEach(MDB.DB.PortDL.Where(c => c.IsEnabled),
                c => c.Focus = c.JudgeIsFocus(x, y));

        }




        /// <summary>
        /// マウスカーソルの形状を変化させる
        /// </summary>
        protected override void ChangeMouseForm()
        {
            //オブジェクトがフォーカスされていたら
            if (MDB.DB.HostDL.Any(c => c.IsVisible && c.Focus) ||
               MDB.DB.PortDL.Any(c => c.IsEnabled && c.Focus))
            {
                // Hand cursor while any visible host or enabled port has focus.
                DC.form.Cursor = Cursors.Hand;
            }
            else //オブジェクトがフォーカスされていなかったら
            {
                DC.form.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Takes the first object in ObjectList with Dragging set. If the pointer is still over it,
        /// all state is reset, its CheckSiVisible is toggled and the canvas refreshed. Returns
        /// false when nothing is dragged or the pointer has left it, so ActionMouseUP goes on to
        /// the line check.
        /// </summary>
        protected override bool ClickorDragObject(int x, int y)
        {

            BsItemsObject sc = MDB.DB.ObjectList.FirstOrDefault(c => c.Dragging);

            if (sc is null)
            {
                return false;
            }

            if (sc.JudgeIsFocus(x, y))
            {
                InitializeObject();
                // InitializeObject clears Dragging only on HostDL entries, but sc comes from
                // ObjectList, so it is cleared here directly.
                sc.Dragging = false;
                // Toggle: 1 becomes 0, and any other value becomes 1.
                if (sc.CheckSiVisible == 1)
                {
                    sc.CheckSiVisible = 0;
                }
                else
                {
                    sc.CheckSiVisible = 1;
                }

                ActionRefleshCanvas();
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 複数選択
        /// </summary>
        /// <param name="x">X軸</param>
        /// <param name="y">Y軸</param>
        protected override bool ActionMultiSelect(int x, int y)
        {
            // The drag ends here whatever the outcome.
            DC.IsDragging = false;
            bool CanGo = false;

            // Rectangle spanned by the press corner and the release point.
            P4 square = CFM.GetSquare(DC.bX, DC.bY, x, y);

            float Airmax = 0;
            float Airmay = 0;

            // Airmax/Airmay are the largest SiX/SiY among hosts already marked, and stay 0 when
            // none are. The guard keeps Max from running on an empty sequence.
            if (MDB.DB.HostDL.Any(c => c.IsSiVisible))
            {
                Airmax = MDB.DB.HostDL.Where(c => c.IsSiVisible).Max(c => c.SiX);
                Airmay = MDB.DB.HostDL.Where(c => c.IsSiVisible).Max(c => c.SiY);
            }

            // Both start at 100 and are only lowered, so the group's origin is the smaller of 100
            // and the smallest selected X/Y.
            float leftX = 100F;
            float topY = 100F;
            
            List<ItemsHostDL> hostUP = new List<ItemsHostDL>();
            // Only visible hosts not yet marked can be picked up.
            foreach (var dl in MDB.DB.HostDL.Where(c => c.IsVisible && c.CheckSiVisible == 0))
            {
                if (dl.JudgeSquareSelect(square.left, square.right, square.top, square.bottom))
                {
                    if (leftX > dl.X) { leftX = dl.X; }
                    if (topY > dl.Y) { topY = dl.Y; }
                    hostUP.Add(dl);
                    CanGo = true;
                }
            }


            // False lets ActionMouseUP try its other cases.
            if (!CanGo) { return CanGo; }
            foreach (var dl in hostUP)
            {
                dl.CheckSiVisible = 1;
                // The group keeps its relative spacing and lands just past the placed hosts.
                // Example: Airmax 5 and selected hosts at X 3 and 7 give leftX 3, so SiX becomes 6
                // and 10.
                dl.SiX = Airmax + 1 + dl.X - leftX;
                dl.SiY = Airmay + 1 + dl.Y - topY;

            }

            ActionRefleshCanvas();


            return CanGo;
        }

        /// <summary>
        /// メイン画像のデフォルト値を設定
        /// </summary>
        protected override void SetMainPict()
        {
            //高さ　= 解像度の高さ × 画面幅 / 解像度の幅
            int InitialHeight = SVD.INI_OBJ_HEIGHT * DCM.MainPanel.Width / SVD.INI_OBJ_WIDTH;
            //幅　　= 解像度の幅　 × 画面高さ / 解像度の高さ
            int InitialWidth = SVD.INI_OBJ_WIDTH * DCM.MainPanel.Height / SVD.INI_OBJ_HEIGHT;

            // Fits the INI_OBJ aspect ratio inside MainPanel and centres it. Multiplying before
            // dividing keeps integer precision. For example, with constants in a 2:1 ratio and an
            // 800x600 panel, InitialHeight is 400, below 600, so PictMain becomes 800x400 at y
            // 100.
            if (InitialHeight < DCM.MainPanel.Height)
            {
                DCM.PictMain.Width = DCM.MainPanel.Width; DCM.PictMain.Height = InitialHeight;
                DCM.PictMain.Location = new Point(0, (DCM.MainPanel.Height / 2) - (InitialHeight / 2));
                SVM.PhyCB.RowH = InitialHeight; SVM.PhyCB.RowW = DCM.PictMain.Width;
           }
            else
            {
                // Otherwise the full panel height is used and the picture is centred horizontally.
                DCM.PictMain.Width = InitialWidth; DCM.PictMain.Height = DCM.MainPanel.Height;
                DCM.PictMain.Location = new Point((DCM.MainPanel.Width / 2) - (InitialWidth / 2), 0);
                SVM.PhyCB.RowH = DCM.PictMain.Height; SVM.PhyCB.RowW = InitialWidth;
            }
        }
        #endregion




    }
}
