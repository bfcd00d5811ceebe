/*
 * Drives the SI view of the network diagram screen by overriding the base screen logic, so that
 * drawing, hit testing, selection, movement, hints and routing edits all use the SI coordinates
 * and SI visibility flags of the VRF/segment objects and IP items in MDB.DB. Mouse handlers set
 * focus, expand and drag flags on those shared lists and then call DrawCanvas. DrawCanvas resets
 * SI layout when asked or when the board changes, optionally runs the backup worker, and repaints
 * everything onto DC.MainCanvas. DC.MainCanvas and DC.mainG, which DrawCanvas draws with, are
 * created in SetMainCanvas after SetMainPict sizes the picture box. Adding, pasting and line
 * creation are overridden to do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.Property;
namespace NetworkDesignAutomation.UI {
	///<summary>ネットワーク図作成画面のビジネスロジック</summary>
	public class FcMainUILogSI : FcMainUILog {
		///<summary>SI情報が可視状態で，かつフォーカスがあるオブジェクトを取得するプロパティ</summary>///<returns>該当するオブジェクト</returns>
		protected override BsItemsObject focusObject { get { return MDB.DB.ObjectList.FirstOrDefault(c => c.IsSiVisible && c.Focus); } }
		///<summary>SI情報が有効で，かつフォーカスがあるラインを取得するプロパティ</summary>///<returns>該当するライン</returns>
		protected override BsItemsLine focusLine { get { return MDB.DB.LineList.FirstOrDefault(c => c.IsSiEnabled && c.Focus); } }

		///<summary>ネットワーク図作成画面のビジネスロジッククラスのコンストラクタ。バックアップ処理を初期化する。</summary>
		///<param name="DC">画面の表示データクラスを指定する。</param>
		public FcMainUILogSI(DtMainUI DC) : base(DC) {
			// Hands the backup worker this class's comparison method, so runs started from
			// DrawCanvas can decide whether the data changed.
			DC.BackupBW.Initialize(DC, CheckIsChangedData);
		}

		///<summary>FormのPictureBox（PictMain）へキャンパスgraphicsから描画をする</summary>
		///<param name="canPutStack"> UndoのためのStackに値を残すか判断する</param>
		///<param name="CanClear">表示位置の判断を変更するかどうか</param>
		public override void DrawCanvas(bool canPutStack, int CanClear) {
			// SetSiCellBoard is called on every draw, and its result says whether the board
			// changed.
			bool Modify = CFM.SetSiCellBoard(SVM.ComCB);
			// The non-short-circuit | evaluates both sides. Any nonzero CanClear, such as the 1 or
			// 2 from SetMainCanvas, or a board change marks every item for SI re-initialization;
			// mouse redraws pass 0.
			if ((CanClear != 0) | Modify) {
				MDB.DB.VrfSegDL.ForEach(c => c.SetSiInitialize(false));
				MDB.DB.IPDL.ForEach(c => c.SetSiInitialize());
			}
			// Marking happens only on the reset path above, but this second phase runs on every
			// draw for both lists.
			MDB.DB.VrfSegDL.ForEach(c => c.DoSiInitialize());
			MDB.DB.IPDL.ForEach(c => c.DoSiInitialize());
			// Hover and drag redraws pass false, so only explicit redraws reach the backup/undo
			// worker.
			if (canPutStack) { DC.BackupBW.Run(); }
			// Draw order sets layering: background, grid, VIP ellipses, IP routing, then objects,
			// then IPs on top.
			DC.mainG.Clear(Color.White);
			if (cfg.data.IsDisplayedGrid == true) { SiDrawGrid(DC.mainG); }
			DrawVIP();
			MDB.DB.IPDL.Where(c => c.IsSiEnabled).ForEach(c => c.SiDrawRouting(DC.mainG));
			MDB.DB.VrfSegDL.Where(c => c.IsSiVisible).ForEach(c => c.SiDraw(DC.mainG));
			MDB.DB.IPDL.Where(c => c.IsSiEnabled).ForEach(c => c.SiDraw(DC.mainG));
			//以下キャンパスに描画した物をPictureBoxへ表示
			DC.PictMain.Image = DC.MainCanvas;
		}
		///<summary>マウスカーソルが動いた時のアクション</summary>
		///<param name="x">マウスのX位置</param>
		///<param name="y">マウスのY位置</param>
		public override void ActionMouseMove(int x, int y) {
			// Stores the latest cursor position before any branch returns early.
			DC.IniX = x;
			DC.IniY = y;
			// An active drag takes priority: the move preview is drawn and focus and expand flags
			// are left untouched.
			if (MDB.DB.VrfSegDL.Any(c => c.IsSiVisible && c.Dragging)) {
				CFM.SiMoveObjectWithDragPredict(new Pixel(x, y));
				DrawCanvas(false, 0);
				return;
			}
			// The expanding object is set on mouse down, so this resize preview continues until
			// the button is released.
			if (DC.IsExpaindingObj != null) {
				CFM.SiExpandingObjectPredict(new Pixel(x, y));
				DrawCanvas(false, 0);
				return;
			}
			ChangeFocusState(x, y);
			// In menu state 4 a press only starts range selection (see ActionMouseDown), so expand
			// hit tests are skipped.
			if (DC.StateMenu != 4) { ChangeExpandState(x, y); }
			ChangeMouseForm();
			DrawCanvas(false, 0);
			// The selection rectangle is drawn after DrawCanvas so it sits on top of the fresh
			// canvas.
			if (DC.IsDragging) { DisplayMultiSelectRange(x, y, null); }
		}
		///<summary>マウスを押した時のアクション</summary>///<param name="x">マウスのX位置</param>///<param name="y">マウスのY位置</param>
		public override void ActionMouseDown(int x, int y) {
			// In state 4 a range drag starts only when no object or line has focus. Otherwise, if
			// SiChangeSelectedState returns false, an expanding object is picked up, and a range
			// drag starts only when there is none.
			if (DC.StateMenu == 4) { if (!MDB.DB.ObjectList.Any(c => c.Focus) && !MDB.DB.LineList.Any(c => c.Focus)) { SetDragging(); } } else {
				ClearMovedMultiSelectedObject();
				if (!CFM.SiChangeSelectedState(x, y)) {
					DC.IsExpaindingObj = MDB.DB.ObjectList.FirstOrDefault(c => c.IsSiVisible && c.IsExpanding);
					if (DC.IsExpaindingObj == null) { SetDragging(); }
				}
			}
			// bX and bY hold the anchor corner that SelectedMultiObject later pairs with the
			// current cursor.
			void SetDragging() { DC.IsDragging = true; DC.bX = x; DC.bY = y; }
		}
		///<summary>対象オブジェクトを削除する</summary>
		public override void ActionDeleteObject() {
			// Deleting only hides the matching VRF/segment objects from the SI view. They stay in
			// the list, and IP items are untouched.
			MDB.DB.VrfSegDL.Where(c => c.Catched | c.Focus | c.MultiSelected).ForEach(c => c.IsSiVisible = false);
		}
		///<summary>対象オブジェクトにあるSI情報を表示する</summary>
		public override async void DisplayObjectInformation() {
			// Objects take priority over lines, and the hint is hidden only when neither has
			// focus.
			BsItemsObject obj = focusObject;
			BsItemsLine line = focusLine;
			if (obj != null) {
				// Returning here keeps an already shown hint for the same object from being
				// reopened.
				if (DC.LabelHint.CheckIsVisible(obj)) { return; }
				if (await WaitObjAction()) {
					// The hint is placed 5 px right of the object at its vertical middle, shifted
					// by the scroll offsets. For example, SiRight 200 and HscrollMain 50 give l =
					// 155.
					float l = obj.SiRight + 5 - DC.HscrollMain.Value;
					float t = obj.SiTop - DC.VscrollMain.Value + obj.SiHeight / 2;
					DC.LabelHint.SiShowHint(obj, DC.PictMain, (int)l, (int)t, DC.HscrollMain.Value, DC.VscrollMain.Value);
				}
			} else if (line != null) {
				if (DC.LabelHint.CheckIsVisible(line)) { return; }
				if (await WaitLineAction()) {
					float l = (line.SiRight) + 5 - DC.HscrollMain.Value;
					// A line's hint is centred vertically between its top and under values.
					float t = (line.SiTop + line.SiUnder) / 2 - DC.VscrollMain.Value;
					DC.LabelHint.SiShowHint(line, DC.PictMain, (int)l, (int)t, DC.HscrollMain.Value, DC.VscrollMain.Value);
				}
			} else {
				DC.LabelHint.HideHint();
			}
		}
		///<summary>重なっている他のオブジェクトを移動する</summary>///<param name="grid">移動量</param>
		public override void MoveOtherObject(Grid grid) {
			// Overlap needs at least two visible objects.
			if (MDB.DB.VrfSegDL.Where(c => c.IsSiVisible).Count() < 2) { return; }
			var areaList = new List<float>();
			// An area value that occurs more than once in this combined list is counted as shared.
			MDB.DB.VrfSegDL.Where(c => c.IsSiVisible).ForEach(c => areaList.AddRange(c.SiAreas));
			if (ExtensionsList.Null(areaList)) { return; }
			// Both this query and the next are deferred, so they are evaluated from the current
			// list only when MoveGroup reads them.
			var duplicates =
				from d in areaList
				group d by d into e
				where e.Count() > 1
				select e.Key;

			var overlapped = MDB.DB.VrfSegDL.Where(c => { return c.IsSiVisible && c.SiAreas.Any(d => { return duplicates.Contains(d); }); });
			// Each round moves one object, and the recursion rebuilds areaList from the current
			// SiAreas until fewer than two overlapping objects remain.
			if (MoveGroup(overlapped)) { MoveOtherObject(grid); }
			// Runs at every recursion level after the deeper calls return.
			MDB.DB.VrfSegDL.ForEach(c => c.Moving = false);

			bool MoveGroup(IEnumerable<BsItemsObject> _group) {
				if (_group.Count() < 2) { return false; }
				var first = _group.First();
				var last = _group.Last();
				// Of the first and last overlapping objects, the one with lower Strength moves; on
				// a tie the first moves. For example, first Strength 2 (arrow-moved) and last 0
				// move last by grid, and its Strength becomes 1, so it outranks untouched objects
				// in later rounds.
				if (first.Strength > last.Strength) {
					last.SiX += grid.gX; last.SiY += grid.gY;
					if (last.Strength == 0) { last.Strength = 1; }
				} else {
					first.SiX += grid.gX; first.SiY += grid.gY;
					if (first.Strength == 0) { first.Strength = 1; }
				}
				return true;
			}
		}
		///<summary>フォーカスドかキャッチドオブジェクトを返す</summary>
		///<param name="x">マウスのX位置</param>
		///<param name="y">マウスのY位置</param>
		///<returns>オブジェクト</returns>
		protected override BsItemsObject GetCatchedorFocusObject(int x, int y) {
			// Focus is re-tested only when both coordinates are positive; otherwise the existing
			// flags are used. A focused object is preferred over a caught one.
			if (x > 0 && y > 0) { MDB.DB.VrfSegDL.Where(c => c.IsSiVisible).ForEach(c => c.Focus = c.SiJudgeIsFocus(x, y)); }
			var i = MDB.DB.VrfSegDL.FirstOrDefault(c => c.IsSiVisible && c.Focus);
			if (i != null) { return i; }
			i = MDB.DB.VrfSegDL.FirstOrDefault(c => c.IsSiVisible && c.Catched);
			return i;
		}
		///<summary>メインキャンバスを生成する</summary>///<param name="isInitialize">初期化か否か</param>
		protected override void SetMainCanvas(bool isInitialize) {
			// The cursor is read before resizing and passed to the scroll bar setup.
			Point pointClient = DC.PictMain.PointToClient(Cursor.Position); //マウスの直近のポイントからを取得
			// Both values are nonzero, so every call resets SI layout in DrawCanvas.
			int DCM = 2; if (isInitialize) { DCM = 1; }
			SetMainPict();
			// A Bitmap cannot be created with zero width or height, so a collapsed picture box
			// stops here.
			if (DC.PictMain.Width == 0 || DC.PictMain.Height == 0) { return; }
			// The canvas is the picture size times ScaleRate; for example, 800×600 at 1.5 gives
			// 1200×900. Scroll bars appear only when zoomed above 1.
			DC.MainCanvas = new Bitmap((int)(DC.PictMain.Width * SVM.SiLogCB.ScaleRate), (int)(DC.PictMain.Height * SVM.SiLogCB.ScaleRate));
			if (SVM.SiLogCB.ScaleRate > 1) { InitializeMainScrollBar(pointClient); } else { UnloadMainScrollBar(); }
			DC.mainG = Graphics.FromImage(DC.MainCanvas);
			DrawCanvas(true, DCM);
		}
		///<summary>ドラッグオブジェクトが移動していなければクリックとして選択状態にし、移動していればドラッグを反映する</summary>
		///<param name="x">マウスのX位置</param>
		///<param name="y">マウスのY位置</param>
		///<returns>クリックとして扱ったらTrue</returns>
		protected override bool ClickorDragObject(int x, int y) {
			var dragObject = MDB.DB.ObjectList.FirstOrDefault(c => c.Dragging);
			var catchedObject = MDB.DB.ObjectList.FirstOrDefault(c => c.Catched);
			if (dragObject != null && catchedObject == null) {
				// Unchanged coordinates since the drag began mean a click, so the drag turns into
				// a caught selection; otherwise the move is committed.
				if (dragObject.SiX == dragObject.PreSiX && dragObject.SiY == dragObject.PreSiY) {
					InitializeObject(true); dragObject.Dragging = false; dragObject.Catched = true;
					return true;
				} else { CFM.SiMoveObjectWithDrag(); return false; }
			} else { return false; }
		}
		///<summary>focus状態を変更する</summary>///<param name="x">マウスのX位置</param>///<param name="y">マウスのY位置</param>
		protected override void ChangeFocusState(int x, int y) {
			// Each parallel iteration writes only its own item's Focus.
			Parallel.ForEach(MDB.DB.SegDL.Where(c => c.IsSiVisible), c => c.Focus = c.SiJudgeIsFocus(x, y));
			Parallel.ForEach(MDB.DB.VRFDL.Where(c => c.IsSiVisible), c => c.Focus = c.SiJudgeIsFocus(x, y));
			Parallel.ForEach(MDB.DB.IPDL.Where(c => c.IsSiEnabled), c => c.Focus = c.SiJudgeIsFocus(x, y));
		}
		///<summary>ドラッグしたエリア内にあるオブジェクトを選択状態にする</summary>
		///<param name="bX">マウスのX位置</param>
		///<param name="bY">マウスのY位置</param>
		///<param name="x">マウスのX位置</param>
		///<param name="y">マウスのY位置</param>
		///<returns>ドラッグした範囲にあるオブジェクトがあればTrue</returns>
		protected override bool SelectedMultiObject(int bX, int bY, int x, int y) {
			bool returnvalue = false;
			P4 rec = CFM.GetSquare(bX, bY, x, y);
			// Every visible object and enabled IP is overwritten, so anything outside the
			// rectangle loses its multi-selection.
			foreach (var he in MDB.DB.ObjectList.Where(c => c.IsSiVisible)) {
				he.MultiSelected = he.SiJudgeSquareSelect(rec.left, rec.right, rec.top, rec.bottom);
				if (he.MultiSelected) { returnvalue = true; }
			}
			foreach (var he in MDB.DB.IPDL.Where(c => c.IsSiEnabled)) {
				he.MultiSelected = he.SiJudgeSquareSelect(rec.left, rec.right, rec.top, rec.bottom);
				if (he.MultiSelected) { returnvalue = true; }
			}
			// Drag and catch state is reset only when something was selected.
			if (returnvalue) { CFM.InitDragAndCatchedState(); }
			return returnvalue;
		}
		///<summary>expand状態を変更する</summary>///<param name="x">マウスのX位置</param>///<param name="y">マウスのY位置</param>
		protected override void ChangeExpandState(int x, int y) {
			Parallel.ForEach(MDB.DB.VrfSegDL.Where(c => c.IsSiVisible), c => c.IsExpanding = c.SiJudgeIsExpanding(x, y));
		}
		///<summary>Expandしているオブジェクトがあれば移動する</summary>
		protected override void ActionExpandObjectWithDrag() {
			CFM.SiMoveObjectWithDrag();
		}
		///<summary>メインピクチャを生成する</summary>
		protected override void SetMainPict() {
			// Integer math, multiplied before dividing, gives the picture height at full panel
			// width and the width at full panel height. If the INI ratio were 4:3, a 1000×900
			// panel would give newHeight 750 < 900, so the picture is letterboxed at y = 75.
			int newHeight = SVD.INI_OBJ_HEIGHT * DC.MainPanel.Width / SVD.INI_OBJ_WIDTH;
			int newWidth = SVD.INI_OBJ_WIDTH * DC.MainPanel.Height / SVD.INI_OBJ_HEIGHT;
			if (newHeight < DC.MainPanel.Height) {
				// When zoomed, the picture fills the panel and the scroll bars cover the larger
				// canvas.
				if (SVM.SiLogCB.ScaleRate > 1) {
					DC.PictMain.Dock = DockStyle.Fill;
					DC.PictMain.Width = DC.MainPanel.Width;
					DC.PictMain.Height = DC.MainPanel.Height;
					DC.PictMain.Location = new Point(0, 0);
				} else {
					DC.PictMain.Dock = DockStyle.None;
					DC.PictMain.Width = DC.MainPanel.Width;
					DC.PictMain.Height = newHeight;
					DC.PictMain.Location = new Point(0, DC.MainPanel.Height / 2 - newHeight / 2);
				}
				// RowH and RowW keep the fitted size, not the zoomed picture size.
				SVM.SiLogCB.RowH = newHeight;
				SVM.SiLogCB.RowW = DC.PictMain.Width;
			} else {
				// Unlike the first branch, Dock is not changed here.
				if (SVM.SiLogCB.ScaleRate > 1) {
					DC.PictMain.Width = DC.MainPanel.Width;
					DC.PictMain.Height = DC.MainPanel.Height;
					DC.PictMain.Location = new Point(0, 0);
				} else {
					DC.PictMain.Width = newWidth;
					DC.PictMain.Height = DC.MainPanel.Height;
					DC.PictMain.Location = new Point(DC.MainPanel.Width / 2 - newWidth / 2, 0);
				}
				SVM.SiLogCB.RowH = DC.PictMain.Height;
				SVM.SiLogCB.RowW = newWidth;
			}
		}
		///<summary>キーボード操作で移動する</summary>///<param name="grid">グリット操作</param>
		protected override bool MoveObjectWithArrow(Grid grid) {
			if (grid == null) { throw new ArgumentNullException(); }
			// Strength is cleared before and after, so only this move's ranks count in
			// MoveOtherObject.
			MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
			// Focused objects take precedence: selection and catch flags are cleared, and the
			// focused objects become the moved set.
			if (MDB.DB.ObjectList.Any(c => c.IsSiVisible && c.Focus)) {
				MDB.DB.ObjectList.ForEach(c => c.MultiSelected = false); MDB.DB.ObjectList.ForEach(c => c.Catched = false);
				foreach (var he in MDB.DB.ObjectList.Where(c => c.IsSiVisible && c.Focus)) {
					// Strength 2 makes MoveOtherObject push overlapping neighbours rather than
					// these objects.
					he.SiY = he.SiY + grid.gY; he.SiX = he.SiX + grid.gX; he.Strength = 2; he.MultiSelected = true; he.IsMoved = true;
				}
			} else if (MDB.DB.ObjectList.Any(c => c.IsSiVisible && (c.Catched || c.MultiSelected))) {
				foreach (var he in MDB.DB.ObjectList.Where(c => c.IsSiVisible && (c.Catched || c.MultiSelected))) {
					he.SiY = he.SiY + grid.gY; he.SiX = he.SiX + grid.gX; he.Strength = 2; he.MultiSelected = true; he.IsMoved = true;
				}
			} else { return false; }
			//他のオブジェクトを移動させる-------------------------
			grid.gX *= -1; grid.gY *= -1; MoveOtherObject(grid);
			//-----------------------------------------------------
			MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
			// The caller's grid keeps the negated offsets, because MoveOtherObject received the
			// same instance.
			return true;
		}
		///<summary>データファイルのデータに変更があるか調べる</summary>///<param name="savedDB">データファイル</param>///<param name="orgDB">オリジナルのデータ</param>///<returns>変更がなければTrue</returns>
		protected override bool CheckIsChangedData(DBnetData savedDB, DBnetData orgDB) {
			// Returns false at the first mismatch, checked in the order segments, IPs, host-VRF
			// map, SI map; true means nothing changed.
			if (savedDB == null || orgDB == null) { throw new ArgumentNullException(); }
			//セグメントリスト
			if (!COM.CheckIsMatchBindLists(savedDB.SegDL, orgDB.SegDL)) { return false; }
			//IP Address リスト
			if (!COM.CheckIsMatchBindLists(savedDB.IPDL, orgDB.IPDL)) { return false; }
			//VRFとElementの紐づけリスト
			if (!COM.CheckIsMatchDics(savedDB.HostVRFDic, orgDB.HostVRFDic)) { return false; }
			//SIリスト
			if (!COM.CheckIsMatchDics(savedDB.SiDic, orgDB.SiDic)) { return false; }
			return true;
		}
		///<summary>VIPを画面に描画する</summary>
		private void DrawVIP() {
			// Clearing the flags lets each VIP group draw once per frame.
			MDB.DB.IPDL.ForEach(c => c.IsShownVIP = false);
			// The deferred Where reads IsShownVIP lazily, so group members marked below are
			// skipped later in this loop.
			foreach (var item in MDB.DB.IPDL.Where(c => !c.IsShownVIP && c.IsSiEnabled && CommonClass.ExtensionsString.NotNull(c.VipIpText))) {
				var sameIPs = GetSameVIP(item);
				if (!CommonClass.ExIEnumerable.Null(sameIPs)) {
					// The IsVirtical setting chooses between vertical and horizontal placement.
					if (cfg.data.IsVirtical) { DisplayVIPToGraphics(sameIPs); } else { DisplayVIPToGraphicsForHorizontal(sameIPs); }
					sameIPs.ForEach(c => c.IsShownVIP = true);
				}
			}
		}
		///<summary>指定されたVIPリストを縦方向に描画する</summary>///<param name="sameIPs">VIPリスト</param>
		private void DisplayVIPToGraphics(IEnumerable<ItemsIPDL> sameIPs) {
			ItemsIPDL item = sameIPs.First();
			// The vertical layout draws only for begin positions 0 and 1, and a group mixing
			// positions is skipped.
			if (item.SiBeginPosition == 2 || item.SiBeginPosition == 3) { return; }
			float yDiff = 0, TOP = 0, left, width;
			if (item.SiBeginPosition == 0) {
				if (sameIPs.Any(c => c.SiBeginPosition != 0)) { return; }
				var top = sameIPs.Min(c => c.ObjectCS.SiTop);
				// With ObjH 50, yDiff = 20. For position 0 with top 300, TOP = 260, so the 20-high
				// ellipse ends 20 above the objects; position 1 starts yDiff below the lowest
				// bottom.
				yDiff = SVM.SiLogCB.ObjH * 2f / 5f;
				TOP = top - yDiff * 2;
			} else if (item.SiBeginPosition == 1) {
				if (sameIPs.Any(c => c.SiBeginPosition != 1)) { return; }
				var bottom = sameIPs.Max(c => c.ObjectCS.SiBottom);
				yDiff = SVM.SiLogCB.ObjH * 2f / 5f;
				TOP = bottom + yDiff;
			}
			// left and right are where each IP's line crosses y = TOP.
			left = sameIPs.Min(c => COM.GetXfromLine(c.SibX, c.SibY, c.SieX, c.SieY, TOP));
			var right = sameIPs.Max(c => COM.GetXfromLine(c.SibX, c.SibY, c.SieX, c.SieY, TOP));
			// Half the span, replaced by IpWidth when zero and capped at 1.5×IpWidth, then
			// centred. For example, left 100, right 300 and IpWidth 60 give width 90 and left 155.
			width = (right - left) / 2;
			if (width == 0) { width = item.IpWidth; } else if (width > item.IpWidth * 1.5) { width = item.IpWidth * 1.5f; }
			left = (right + left) / 2 - width / 2;
			DC.mainG.DrawEllipse(Pens.Black, left, TOP, width, yDiff);
			DrawVIPIP(item.VipIpText, left, TOP, width, yDiff);
		}
		///<summary>指定されたVIPリストを横方向に描画する</summary>///<param name="sameIPs">VIPリスト</param>
		private void DisplayVIPToGraphicsForHorizontal(IEnumerable<ItemsIPDL> sameIPs) {
			ItemsIPDL item = sameIPs.First();
			// Horizontal counterpart: positions 2 and 3 only, with width 0.4×ObjW and lines
			// sampled at the ellipse's centre x.
			if (item.SiBeginPosition == 0 || item.SiBeginPosition == 1) { return; }
			float xDiff = SVM.SiLogCB.ObjW * 2f / 5f, LEFT = 0, top, height;
			if (item.SiBeginPosition == 2) {
				if (sameIPs.Any(c => c.SiBeginPosition != 2)) { return; }
				var left = sameIPs.Min(c => c.ObjectCS.SiLeft);
				LEFT = left - xDiff * 2;
			} else if (item.SiBeginPosition == 3) {
				if (sameIPs.Any(c => c.SiBeginPosition != 3)) { return; }
				var right = sameIPs.Max(c => c.ObjectCS.SiRight);
				LEFT = right + xDiff;
			}
			top = sameIPs.Min(c => COM.GetYfromLine(c.SibX, c.SibY, c.SieX, c.SieY, LEFT + xDiff * 0.5f));
			var bottom = sameIPs.Max(c => COM.GetYfromLine(c.SibX, c.SibY, c.SieX, c.SieY, LEFT + xDiff * 0.5f));
			height = (bottom - top) / 2;
			if (height == 0) { height = item.IpHeight; } else if (height > item.IpHeight * 1.5) { height = item.IpHeight * 1.5f; }
			top = (bottom + top) / 2 - height / 2;
			DC.mainG.DrawEllipse(Pens.Black, LEFT, top, xDiff, height);
			DrawVIPIP(item.VipIpText, LEFT, top, xDiff, height);
		}
		///<summary>VIPを画面に描画する</summary>///<param name="vip">VIPのテキスト</param>///<param name="left">位置(left)</param>///<param name="top">位置(top)</param>///<param name="width">位置(width)</param>///<param name="height">位置(height)</param>
		private void DrawVIPIP(string vip, float left, float top, float width, float height) {
			StringFormat sf = new StringFormat() { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center };
			// The font size comes from CalcFontSize for the ellipse's box; the font and format are
			// disposed after drawing.
			var font = new Font("メイリオ", COM.CalcFontSize(vip, new Size((int)width, (int)height), 9));
			RectangleF rect = new RectangleF(left, top, width, height);
			DC.mainG.DrawString(vip, font, Brushes.Black, rect, sf);
			font.Dispose();
			sf.Dispose();
		}
		///<summary>同じVIPのIPリストを取得する</summary>///<param name="ip">基準となるIP</param>///<returns>IPのリスト</returns>
		private IEnumerable<ItemsIPDL> GetSameVIP(ItemsIPDL ip) { return MDB.DB.IPDL.Where(c => c.VIP == ip.VIP && c.IsSiEnabled); }
		///<summary> Expandしている状態やCatchedの状態を見て、カーソルの形を変更する</summary>
		protected override void ChangeMouseForm() {
			// An expanding object sets the cursor first: positions up to 2 get a horizontal resize
			// cursor, others a vertical one. Focus gives a hand cursor.
			if (MDB.DB.VrfSegDL.Any(c => c.IsSiVisible && c.IsExpanding)) {
				if (MDB.DB.VrfSegDL.First(c => c.IsSiVisible && c.IsExpanding).ExpandingPosition <= 2)
				{ DC.form.Cursor = Cursors.SizeWE; } else { DC.form.Cursor = Cursors.SizeNS; }
			} else if (MDB.DB.VrfSegDL.Any(c => c.IsSiVisible && c.Focus) || MDB.DB.IPDL.Any(c => c.IsSiEnabled && c.Focus)) { DC.form.Cursor = Cursors.Hand; } else { DC.form.Cursor = Cursors.Default; }
		}
		///<summary>選択中のオブジェクトに対してルーティングを追加及び削除する</summary>
		protected override void AddorDeleteRouting() {
			bool? isDeleteMode = null;
			// The routing ID comes from the current row's ILid column; text that fails to parse
			// becomes -1 and stops here.
			var routingID = DC.RoutingDGV[DC.RoutingDGV.ILid, DC.RoutingDGV.CurrentCell.RowIndex].ValStr().ParseEx(-1);
			if (routingID < 0) { return; }
			var obj = MDB.DB.VrfSegDL.FirstOrDefault(c => c.IsSiVisible && (c.Focus || c.MultiSelected));
			if (obj != null) {
				// The first selected object sets the mode: if it already has the routing, the
				// routing is removed from all selected objects, otherwise it is added to them.
				isDeleteMode = obj.HasRouting(routingID);
				if (isDeleteMode == true) {
					MDB.DB.VrfSegDL.Where(c => c.IsSiVisible && (c.Focus || c.MultiSelected)).ForEach(c => c.DeleteRouting(routingID));
				} else { MDB.DB.VrfSegDL.Where(c => c.IsSiVisible && (c.Focus || c.MultiSelected)).ForEach(c => c.AddRouting(routingID)); }
			}
			var ip = MDB.DB.IPDL.FirstOrDefault(c => c.IsSiEnabled && (c.Focus || c.MultiSelected));
			if (ip != null) {
				// IPs follow the mode already chosen for objects, so one action toggles everything
				// the same way.
				if (isDeleteMode == null) { isDeleteMode = ip.HasRouting(routingID); }
				if (isDeleteMode == true) {
					MDB.DB.IPDL.Where(c => c.IsSiEnabled && (c.Focus || c.MultiSelected)).ForEach(c => c.DeleteRouting(routingID));
				} else { MDB.DB.IPDL.Where(c => c.IsSiEnabled && (c.Focus || c.MultiSelected)).ForEach(c => c.AddRouting(routingID)); }
			}
		}
		#region LOで外す機能
		/// <summary>
		/// These overrides turn adding objects, pasting and line creation into no-ops in this view.
		/// </summary>
		protected override void AddObject(Pixel pixel, BsItMenuObj menuObj) { }
		public override void ActionFormatPaste() { }
		protected override bool ActionCopyAndPaste(int x, int y) { return false; }
		protected override bool PasteObjects(Pixel pixel) { return false; }
		protected override bool AddLine(BsItemsObject obj1 = null, BsItemsObject obj2 = null, ItMenuLine menuLine = null) { return false; }
		#endregion
	}
}
