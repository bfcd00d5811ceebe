/*
 * Shows the whole-network physical view, in which circuits (ItemsLI) are nodes and ItemsLiRelateDL
 * entries link circuits that share a host. SetMainCanvas rebuilds those links from the port table
 * and gives circuits without coordinates a place before the base setup runs. DrawCanvas then
 * resets the items and paints the relations under the circuits. All members work on the shared
 * MDB.DB lists, the DC controls and the cfg settings. Object and line creation, copy, paste,
 * delete, expand and multi-select are overridden here to do nothing, or to return false or null,
 * so this view can only be looked at and navigated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.Property;
using Renci.SshNet;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// Opening a circuit from this canvas moves to the physical tab for that circuit; no editing is
    /// done on this canvas itself.
    /// </summary>
    public class FcMainUIWhole : BsPhyLogCanvas
    {
        #region インターフェイス

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DC"></param>
        public FcMainUIWhole(DtMainUI DC) : base(DC) { }

        /// <summary>
        /// 続けて入力時に物理全体図以外をクリアするオーバライド
        /// </summary>
        /// <param name="CanPutStack"></param>
        /// <param name="CanClear"></param>
        public override void DrawCanvas(Boolean CanPutStack, int CanClear)
        {
            //ノード画像の更新を行う
            Boolean CB = CFM.SetCellBoard(SVM.ComCB, true);

            // CanClear 1 does the full reset used after name input; 2, or a cell board that
            // SetCellBoard reports as changed, does only the canvas reset; any other value skips
            // both resets.
            if (CanClear == 1)
            {
                //物理名、回線名入力と再描画ごと
                MDB.DB.LIDL.AsParallel().ForEach(c => c.SetInitialize(false));
                MDB.DB.LiRelateDL.AsParallel().ForEach(c => c.SetInitialize());
            }
            else if (CB || CanClear == 2)
            {
                //更新データ保存系
                MDB.DB.LIDL.AsParallel().ForEach(c => c.SetInitializeCanvas());
                MDB.DB.LiRelateDL.AsParallel().ForEach(c => c.SetInitializeCanvas());
            }

            // DoInitialize runs on every call, after whichever reset flags were set above.
            MDB.DB.LIDL.AsParallel().ForEach(c => c.DoInitialize());
            MDB.DB.LiRelateDL.AsParallel().ForEach(c => c.DoInitialize());

            // The backup is started before the canvas is cleared, and only when the caller asks
            // for an undo stack entry.
            if (CanPutStack) DC.BackupBW.Run();
            // Painting order matters: white background, padding, optional grid, relations, then
            // circuits, so circuit nodes are drawn over the relation lines.
            DC.mainG.Clear(Color.White);
            this.DrawPadding();
            if (cfg.data.IsDisplayedGrid) this.DrawGrid(DC.mainG);
            MDB.DB.LiRelateDL.ForEach(c => c.Draw(DC.mainG));
            MDB.DB.LIDL.ForEach(c => c.Draw(DC.mainG));
            // Assigning the bitmap to the picture box is what makes the redraw visible.
            DC.PictMain.Image = DC.MainCanvas;

        }

        /// <summary>
        /// キャンバスやダイアログ類を初期化する
        /// </summary>
        /// <param name="canCloseEdit">編集画面を閉じるかどうか</param>
        public override void InitializeObject(Boolean canCloseEdit = true)
        {
            // Clears every drag, catch, selection, predict and expand flag so that no circuit or
            // relation keeps a half-finished mouse state.
            DC.IsStoppingAddObject = false;
            MDB.DB.LIDL.ForEach(c =>
            {
                c.Dragging = false;
                c.Catched = false;
                c.MultiSelected = false;
                c.CanShowPredict = false;
                c.IsExpanding = false;
                c.IsMoved = false;
            });

            MDB.DB.LiRelateDL.ForEach(c =>
            {
                c.Selected = false;
                c.Catched = false;
                c.MultiSelected = false;
            });

            //カーソルを初期化
            DC.form.Cursor = Cursors.Default;

            DC.IsDragging = false;

            // Passing false keeps the edit box open and EditObject set; only the canvas state is
            // reset.
            if (canCloseEdit)
            {
                //編集画面を閉じて初期化する
                CloseEditBox();
                DC.EditObject = null;
            }

            this.DC.ListSheetSelect.Visible = false;

            DC.LabelHint.HideHint();
        }

        /// <summary>
        /// Relations and temporary positions are built first so that the base setup sees the
        /// complete lists.
        /// </summary>
        protected override void SetMainCanvas(Boolean isInitialize)
        {
            this.SetLiRelateList();
            this.EnterTempPlace();

            base.SetMainCanvas(isInitialize);
        }

        /// <summary>
        /// データベースのList_Relateを繋いでいるリストセットする
        /// </summary>
        private void SetLiRelateList()
        {
            // Maps each circuit to the distinct host names on the ports whose LiID equals its ID;
            // a circuit with no ports maps to an empty list.
            Dictionary<ItemsLI, List<String>> dic = new Dictionary<ItemsLI, List<String>>();

            // The relation list is rebuilt from scratch each time, so earlier entries are never
            // duplicated.
            MDB.DB.LiRelateDL.Clear();

            foreach (ItemsLI li in MDB.DB.LIDL)
            {
                //回線に割り当てられているポートからホスト名のみを取り出す
                List<String> hostNames = new List<String>();
                foreach (ItemsPortDL port in MDB.DB.PortDL.Where(c => c.LiID == li.ID))
                {
                    hostNames.Add(port.SrcHostName);
                    hostNames.Add(port.DstHostName);
                }
                // Dictionary.Add throws if the same circuit instance appears twice in LIDL.
                dic.Add(li, hostNames.Distinct().ToList());
            }
            // Each ordered pair of circuits with different IDs that share at least one host gets a
            // relation, so links are added in both directions. Example: A {h1,h2}, B {h2,h3}, C
            // {h4} gives A→B and B→A, and none for C.
            foreach (KeyValuePair<ItemsLI, List<String>> dic2 in dic.Where(c => c.Value.NotNull()))
            {
                foreach (ItemsLI li in dic.Where(c => c.Key.ID != dic2.Key.ID && c.Value.NotNull() && c.Value.Intersect(dic2.Value).Count() > 0).Select(c => c.Key))
                {
                    MDB.DB.LiRelateDL.Add(new ItemsLiRelateDL() { SrcLiCS = dic2.Key, DstLiCS = li });
                }
            }
        }

        /// <summary>
        /// 座標を持たないノード達に対して、一時置き場を割り当てる
        /// </summary>
        private void EnterTempPlace()
        {
            //座標を持たない回線を取り出す
            foreach (ItemsLI li in MDB.DB.LIDL.Where(c => c.X <= 0 || c.Y <= 0))
            {
                //θ１を前提にすると
                float x = MDB.DB.LIDL.Max(c => c.X);
                // Circuits with X or Y at zero or below count as unplaced. The maxima are
                // recomputed on each pass, so a circuit placed earlier in the loop moves the next
                // one along.
                float y = MDB.DB.LIDL.Max(c => c.Y);

                // Example: placed circuits at (3,5), (3,2) and (1,4) give x=3 and y=5. Since y>x,
                // the highest Y in column 3 is 5, so the circuit goes to (4,6); the next one then
                // sees x=4, y=6 and goes to (5,7).
                if (y > x)
                {
                    //画面の縦方向のほうが長い（大き）場合は、最大値の下を割り当て
                    var maxY = MDB.DB.LIDL.Where(c => c.X == x).Max(c => c.Y);

                    li.X = x + 1;
                    li.Y = maxY + 1;
                }
                else
                {
                    //画面の横方向のほうが長い（大き）場合は、最大値の右を割り当て
                    var maxX = MDB.DB.LIDL.Where(c => c.Y == y).Max(c => c.X);

                    // In the wider case the circuit goes right of the rightmost circuit in row y,
                    // one row lower.
                    li.X = maxX + 1;
                    li.Y = y + 1;
                }
            }
        }

        /// <summary>
        /// Focusをフォーカスチェンジしたノード位置でチェンジする
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected override void ChangeFocusState(int x, int y)
        {
            // Every circuit's Focus is reassigned from the cursor position, while only enabled
            // ports are checked, channels included.
            Parallel.ForEach(MDB.DB.LIDL, c => c.Focus = c.JudgeIsFocus(x, y));
            Parallel.ForEach(MDB.DB.PortDL.Where(c => c.IsEnabled), c => c.JudgeIsFocusIncludeChannel(x, y));
        }

        /// <summary>
        /// オブジェクトを編集するダイアログを表示させる
        /// </summary>
        protected override void ShowEditForm(BaseItems obj)
        {
            ItemsLI li = obj as ItemsLI;

            // Anything that is not a circuit is ignored and no tab switch happens.
            if (li == null) return;

            // The circuit that is already selected is not initialized again; its view still opens.
            if (cfg.data.LiID != li.ID)
            {
                cfg.data.LiID = li.ID;

                // Resetting happens only when the stored circuit ID changes, and it also closes
                // any open edit box.
                InitializeObject();
            }

            // For any circuit, including the one already selected, the view moves to the physical
            // tab.
            DC.tabControl.SelectedTab = DC.PhyTab;
        }

        /// <summary>
        /// キャッチされているかフォーカスがあたっているオブジェクトを返す
        /// </summary>
        /// <returns>キャッチフォーカスされているオブジェクト</returns>
        protected override BsItemsObject GetCatchedorFocusObject(int x, int y)
        {
            //先にフォーカスを再計算
            if (x > 0 && y > 0)
            {
                // Focus is recomputed only for positive coordinates; otherwise the Focus flags
                // already stored are used.
                MDB.DB.LIDL.ForEach(c => c.Focus = c.JudgeIsFocus(x, y));
            }

            // A focused circuit takes priority over a caught one; null is returned when neither
            // exists.
            ItemsLI focus = MDB.DB.LIDL.FirstOrDefault(c => c.Focus);

            if (focus != null) return focus;

            ItemsLI li = MDB.DB.LIDL.FirstOrDefault(c => c.Catched);

            return li;
        }

        /// <summary>
        /// 右クリック時に表示されるメニューリストを作成
        /// </summary>
        protected override void MakeMenuList()
        {
            // Both menu lists are emptied and left empty, so right-clicking here offers no add or
            // line entries.
            DC.MenuObjects.Clear();
            DC.MenuLines.Clear();
        }

        /// <summary>
        /// キーボード削除キーのトリガー
        /// </summary>
        public override void ActionDeleteObject() { }

        /// <summary>
        /// フォーカスしながらキーを入力した場合のオブジェクトの変更処理
        /// </summary>
        public override void ChangeObj_Click(object sender, EventArgs e) { }

        /// <summary>
        /// コピー操作押下
        /// </summary>
        public override void CopyAction() { }

        /// <summary>
        /// Lineのキーボードで入れ替える場合は、物理全体図は行わない
        /// </summary>
        /// <returns></returns>
        public override Boolean GetCanChangeLine()
        {
            // Lines can never be swapped by keyboard on this view.
            return false;
        }

        /// <summary>
        /// オブジェクトのキャッチがされている時に座標移動ごとに他のオブジェクトが動いた場合の処理
        /// </summary>
        /// <param name="grid"></param>
        public override void MoveOtherObject(Outline.Grid grid) { }

        /// <summary>
        /// 放置時間が経過して拡張フォームを表示させた際に動かしてそのまま拡張をキャンセルする
        /// 全体物理図では対象外としている
        /// </summary>
        protected override void ActionExpandObjectWithDrag() { }

        /// <summary>
        /// obj1,obj2が設定されていない場合、現在キャッチやフォーカスされているオブジェクトを対象とする
        /// クリックが離れた際のイベント処理だと、イベントをtrueにして終わらすと起こらないので、別で制御
        /// </summary>
        protected override Boolean AddLine(BsItemsObject obj1 = null, BsItemsObject obj2 = null, ItMenuLine menuLine = null)
        {
            // No line is ever added; false tells the caller that nothing changed.
            return false;
        }

        /// <summary>
        /// 新規追加オブジェクトを右クリック位置に追加する
        /// </summary>
        /// <param name="pixel">X:追加X座標 Y:追加Y座標</param>
        /// <param name="menuObj">追加オブジェクトのタイプ情報を持ったオブジェクト</param>
        protected override void AddObject(Pixel pixel, BsItMenuObj menuObj) { }

        /// <summary>
        /// ItemsDeviceを作成する
        /// </summary>
        protected override void AddObject(Pixel pixel, ItemsDevice device) { }

        /// <summary>
        /// ItemsHostDLを作成する
        /// </summary>
        protected override void AddObject(Pixel pixel, ItemsHostDL host) { }

        /// <summary>
        /// ItemsVRFを作成する
        /// </summary>
        protected override void AddObject(Pixel pixel, ItemsVRF vrf) { }

        /// <summary>
        /// ItemsSegmentDLを作成する
        /// </summary>
        protected override void AddObject(Pixel pixel, ItemsSegDL segment) { }

        /// <summary>
        /// マウス形状を掴む場合、ドロップする場合の形状に変更させる
        /// </summary>
        protected override void ChangeMouseForm() { }

        /// <summary>
        /// 保存時の自動バックアップ取得できているか検証する
        /// </summary>
        /// <param name="savedDB">ファイルからインポートしたDBファイル</param>
        /// <param name="orgDB">最新文字列を入れているDB</param>
        /// <returns></returns>
        protected override Boolean CheckIsChangedData(DBnetData savedDB, DBnetData orgDB)
        {
            //回線、付属回線は見ない
            return false;
        }

        /// <summary>
        /// キャッチされているかフォーカスがあたっているオブジェクトを返す
        /// </summary>
        /// <returns>キャッチフォーカスされているオブジェクト</returns>
        protected override BsItemsLine GetCatchedorFocusLine(int x, int y)
        {
            //回線で物理名を見ることはないので省略

            return null;
        }

        /// <summary>
        /// 複製操作を行った際にホスト名を走査して更新する
        /// </summary>
        /// <param name="hostDic">新規生成ノード&複製前キャプション</param>
        protected override void PasteHostObjects(Dictionary<string, string> hostDic, Pixel pixel) { }

        /// <summary>
        /// 複製操作を行った際に接続先を走査して接続先を更新する
        /// </summary>
        /// <param name="hostDic">新規生成ノード&複製前キャプション</param>
        protected override void PasteLineObjects(Dictionary<string, string> hostDic) { }

        /// <summary>
        /// 複数選択状態にする
        /// </summary>
        /// <param name="bX">ドラッグ開始位置X座標</param>
        /// <param name="bY">ドラッグ開始位置Y座標</param>
        /// <param name="x">ドラッグ中のX座標</param>
        /// <param name="y">ドラッグ中のY座標</param>
        /// <returns></returns>
        protected override Boolean SelectedMultiObject(int bX, int bY, int x, int y)
        {
            //回線の選択は行わない
            return false;
        }

        /// <summary>
        /// 右クリック時に表示されるメニューリストを作成
        /// </summary>
        protected override void SetMenuCanvas() { }

        /// <summary>
        /// 拡張させた時のチェンジ
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected override void ChangeExpandState(int x, int y) { }

        /// <summary>
        /// オブジェクトをキーボードで入れ替える場合は、物理全体図は行わない
        /// </summary>
        public override Boolean GetCanChangeObj()
        {
            // Objects can never be swapped by keyboard on this view.
            return false;
        }
        #endregion

    }
}
