/*
 * Drives the Physical tab's main canvas. It handles deletion, copy and paste, adding hosts and
 * lines, channel assignment, focus and selection tracking, menu building and drawing. Every action
 * works on the shared host list MDB.DB.HostDL and line list MDB.DB.PortDL, reading and setting
 * flags on their items (Focus, Catched, MultiSelected, Selected, Dragging, Flag). Callers then
 * repaint through DrawCanvas, which resets item state, optionally backs up, and paints channels,
 * lines and hosts in that order. Copy and paste must run in order: CopyAction fills the DCB
 * buffer, PasteHostObjects creates hosts and records old-to-new names in a dictionary, and
 * PasteLineObjects uses that dictionary to reconnect lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Tool;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.UI
{
	/// <summary>
	/// メイン画面のキャンバス制御クラス（Physicalタブ画面制御用）
	/// </summary>
	public class FcMainUIPhy : BsPhyLogCanvas
	{
		/// <summary>
		/// Passes DC to the base canvas, then registers CheckIsChangedData as the comparison the
		/// backup manager uses when it is run from DrawCanvas.
		/// </summary>
		public FcMainUIPhy (DtMainUI DC)
			: base (DC)
		{
			if (DC == null) throw new ArgumentNullException ();

			// バックアップ管理初期化
			DC.BackupBW.Initialize (DC, CheckIsChangedData);
		}

		#region method for delete object

		/// <summary>
		/// 削除処理（メインキャンバスで選択されているオブジェクトを削除する）
		/// </summary>
		public override void ActionDeleteObject ()
		{
			// 表選択での所属オブジェクトは選択状態をOFF
			foreach (var obj in MDB.DB.HostDL.Where (c => c.IsVisible && c is ItemsSummarizedHost && (c.Catched || c.Focus || c.MultiSelected))) {
				// Each selected summarized host's members are unsummarized and hidden, so the line
				// pass below sees them as invisible and drops their lines too.
				foreach (var host in ((ItemsSummarizedHost)obj).NotNullHosts) {
					host.IsSummarized = false;
					host.IsVisible = false;
				}
			}

			// Objectを削除
			MDB.DB.HostDL.Where (c => c.IsVisible && (c.Catched || c.Focus || c.MultiSelected)).ForEach (c => c.IsVisible = false);

			// 明細行は先に削除する
			foreach (var line in MDB.DB.PortDL.Where (c => (c.LiID == cfg.data.LiID) && ((c.Catched || c.Focus || c.MultiSelected) || !c.SrcHostCS.IsVisibleWoOfSummary || !c.DstHostCS.IsVisibleWoOfSummary))) {
				// A line is marked when it is selected or when either end host is no longer
				// visible (summary ignored); both end hosts are reinitialized because their
				// connections change.
				line.SrcHostCS.SetInitialize (true);
				line.DstHostCS.SetInitialize (true);
				// Only a flag is set here; removal happens after both passes, since removing from
				// PortDL while enumerating it would break the foreach.
				line.Flag = TF.Del;
			}
			// 表行を削除する
			foreach (var line in MDB.DB.PortDL.Where (c => c.IsEnabled && (c is ItemsSummarizePortDL) && (c.Catched || c.Focus || c.MultiSelected)).Select (c => c as ItemsSummarizePortDL)) {
				line.SrcHostCS.SetInitialize (true);
				line.DstHostCS.SetInitialize (true);
				// A selected table row stands for several detail lines, so every line it holds is
				// marked for deletion, not just the row.
				line.Lines.ForEach (c => c.Flag = TF.Del);
			}
			// Removes all lines marked by the two passes above in one step.
			MDB.DB.PortDL.RemoveAll (c => c.Flag == TF.Del);
			// チャネル表示している場合もあるので、チャネルの表示は解除しておく
			foreach (var items in MDB.DB.PortDL.Where (c => c.IsEnabled && c.IsFocusChannel)) {
				// The paired reverse line is cleared too, so both directions of a link keep the
				// same (empty) channel.
				items.Channel = "";
				if (items.PairPortDL != null) items.PairPortDL.Channel = "";
			}
			// リスト表ブロック削除でブロックが削除できない件対応
			MDB.DB.HostPortDic.Values.ForEach (a => a.RemoveAll (b => b.IsSummaryPort == 2 && !b.IsConnected));

			// 集約を先に削除する
			MDB.DB.HostDL.Where (c => c.IsVisible && (c is ItemsSummarizedHost) && (c.Catched || c.Focus || c.MultiSelected)).ForEach (c => c.Flag = TF.Del);
			// Only summarized hosts are actually removed from HostDL; ordinary hosts were just
			// hidden by setting IsVisible false above and stay in the list.
			MDB.DB.HostDL.RemoveAll (c => c.Flag == TF.Del);

			// 関連の無いLine削除（ロジの画面で、ステータスモニタの線が残ってしまう件対応）
			var query = MDB.DB.PortDL.GroupBy (c => c.PairID).Where (c => c.Count () == 1).Select (c => c.Key);
			// After the removals, a PairID seen only once belongs to a line whose partner is gone;
			// those leftover halves are removed. Example: if only one of two lines sharing PairID
			// 7 remains, it is deleted here.
			MDB.DB.PortDL.RemoveAll (c => query.Contains (c.PairID));
		}

		#endregion

		#region method for copy and paste

		/// <summary>
		/// オブジェクトコピーアクションを実行する
		/// </summary>
		public override void CopyAction ()
		{
			// バッファ初期化
			DCB.Clear ();

			// Hostコピー
			foreach (var obj in MDB.DB.ObjectList.Where (c => c.IsVisible && (c.Dragging || c.MultiSelected || c.Catched || c.Focus))) {

				// 集約オブジェクトの場合、集約に含まれるオブジェクトをバッファに格納する
				if (obj is ItemsSummarizedHost) {
					// 座標は集約オブジェクトの位置に合わせて配置する
					foreach (var host in ((ItemsSummarizedHost)obj).Hosts) {
						// Members take the summarized host's position, so the paste offset
						// computed from the buffer's minimum X and Y places them where the summary
						// stood.
						host.X = obj.X;
						host.Y = obj.Y;
						DCB.Hosts.Add (host);
					}
				} else {
					// Ordinary hosts are buffered unchanged.
					DCB.Hosts.Add (obj);
				}
			}

			// Lineコピー（コピー元Objectが含まれていない明細は抽出しない）
			// 表の時は表行しか選択されていないはずなので、表行のみ移動する
			foreach (var line in MDB.DB.PortDL.Where (c => c.IsEnabled && (c.Selected || c.MultiSelected || c.Catched || c.Focus))) {

				// Lines are checked only after all hosts are buffered, because a line is kept only
				// when both of its end hosts are already in DCB.Hosts.
				if (line is ItemsSummarizePortDL) {

					// 表コピーの場合、表を構成している明細から逆算してバッファに格納する
					foreach (var addLine in ((ItemsSummarizePortDL)line).Lines) {
						// For a table row, each detail line is tested separately; a detail whose
						// ends were not both copied is left out.
						if (DCB.Hosts.Any (c => c == addLine.SrcHostCS) && DCB.Hosts.Any (c => c == addLine.DstHostCS)) DCB.Ports.Add (addLine);
					}

				} else {
					// A selected line whose end hosts were not copied is dropped, so pasting never
					// creates a line without its hosts.
					if (DCB.Hosts.Any (c => c == line.SrcHostCS) && DCB.Hosts.Any (c => c == line.DstHostCS)) DCB.Ports.Add (line);
				}
			}
		}


		#endregion

		#region methods to control main canvas

		/// <summary>
		/// キャンバスに描画する
		/// </summary>
		public override void DrawCanvas (bool CanPutStack, int CanClear = 0)
		{
            SW s = new SW();
			// ロード中なら描画はしない
			if (DC.IsLoading == 1) return;

            // CanClear 1 resets per-item state with SetInitialize; CanClear 2, or a changed cell
            // board, resets only canvas state with SetInitializeCanvas; CanClear 0 with an
            // unchanged board skips both. Example: DrawCanvas(true, 0) from AddChannel clears
            // nothing unless SetCellBoard reports a change.
            s.Start("set and clear");
            // バックグラウンド座標リストセット
            bool isBoardChanged = CFM.SetCellBoard(SVM.ComCB, true);

			// クリアフラグがセットされている場合はクリア処理を行う（1:リストクリア 2:全クリア）
			if (CanClear == 1) {
				// オブジェクトの状態をクリア
				MDB.DB.HostDL.AsParallel ().ForEach (c => c.SetInitialize (false));

				// ラインの状態をクリア
				MDB.DB.PortDL.AsParallel ().ForEach (c => c.SetInitialize ());
			} else if (isBoardChanged || CanClear == 2) {
				// オブジェクトの状態をクリア
				MDB.DB.HostDL.AsParallel ().ForEach (c => c.SetInitializeCanvas ());

				// ラインの状態をクリア
				MDB.DB.PortDL.AsParallel ().ForEach (c => c.SetInitializeCanvas ());
			}

			// 図形ステータスを初期化
            s.Start("initialize host");
            // Runs after the optional clears so DoInitialize works from the reset state; each item
            // is handled independently, which lets the calls run in parallel.
            MDB.DB.HostDL.AsParallel ().ForEach (c => c.DoInitialize ());
            // ラインステータスを初期化
            s.Start("initialize port");
            MDB.DB.PortDL.AsParallel ().ForEach (c => c.DoInitialize ());
            // 情報保持
            s.Start("バックアップ");
            // The backup is taken after initialization and before painting, and only when
            // CanPutStack is true, so redraws that change no data do not add backups.
            if (CanPutStack) DC.BackupBW.Run ();
            


            // キャンバス初期化
            s.Start("画面初期化");
            // The bitmap is wiped before padding, grid and items are painted over it.
            DC.mainG.Clear (Color.White);
			// 周囲の余白を描画
			DrawPadding ();
			// 方眼フラグが有効な場合は方眼を描画する
			if (cfg.data.IsDisplayedGrid) DrawGrid (DC.mainG);

            // チャネル表示
            s.Start("channel表示");
            // Channel ellipses are painted first, so lines and hosts drawn afterwards appear on
            // top of them.
            if (cfg.data.isDisplaiedChannel) ShowChannel ();

            // 重ね順に従って各値を描画する
            s.Start("port表示");
            // IsDrawed is reset every frame so that each enabled line is eligible to draw again.
            MDB.DB.PortDL.ForEach (c => c.IsDrawed = false);
            MDB.DB.PortDL.Where (c => c.IsEnabled && c.IsDrawed != true).ForEach (c => c.Draw (DC.mainG));
            s.Start("host表示");
            // Hosts are painted after lines so host shapes cover line ends.
            MDB.DB.HostDL.ForEach (c => c.Draw (DC.mainG));

            // 描画
            s.Start("画面セット");
            // Nothing appears on screen until the finished bitmap is assigned to the picture box.
            DC.PictMain.Image = DC.MainCanvas;

            s.Stop();
        }

		/// <summary>
		/// 追加メニューの「線を追加」のアクションで呼ばれる
		/// </summary>
		public override void AddChannel ()
		{
			// チャネルの重複を防いで挿入する為にスタックＩＤを付けなおす
			COM.SetStackID (false);

			// チャネル設定
			foreach (var line in MDB.DB.PortDL.Where (c => c.ChannelNumber < 1 && (c.Selected || c.Focus || c.MultiSelected || c.Catched))) {
				// 同じ機器同士で一致するチャネルがあるか探す
				var target = MDB.DB.PortDL.FirstOrDefault (c => c.ChannelNumber > 0 && COM.CheckIsSameHostorStack (line, c));

				// Stack IDs were refreshed first so CheckIsSameHostorStack can match lines on
				// stacked hosts. If a channeled line already links the same hosts or stacks, its
				// channel is reused; otherwise CFM supplies the next free number.
				if (target == null) {
					line.Channel = CFM.GetNextChannelNumber (line);
				} else {
					// Reusing the channel groups parallel links between the same hosts under one
					// number.
					line.Channel = target.Channel;
				}
			}

			// 描画
			DrawCanvas (true, 0);
		}

		/// <summary>
		/// 追加メニューの「線を削除」のアクションで呼ばれる
		/// </summary>
		public override void DeleteChannel ()
		{
			// チャネル消去
			foreach (var line in MDB.DB.PortDL.Where (c => c.IsEnabled && c.ChannelNumber > 0 && (c.Selected || c.Focus || c.MultiSelected || c.Catched || c.IsFocusChannel))) {
				// Only lines that already have a channel (ChannelNumber > 0) and are selected,
				// focused or in the focused channel lose it; the redraw below then omits their
				// ellipse.
				line.Channel = "";
			}

			// 描画
			DrawCanvas (true, 0);
		}

		#endregion

		#region method for mouse control

		/// <summary>
		/// 機器変更メニューを表示するか判断する
		/// </summary>
		/// <returns>true:表示する false:しない</returns>
		public override bool GetCanChangeObj ()
		{
			// Any focused, caught or multi-selected host enables the device-change menu; hidden
			// hosts are not excluded.
			if (MDB.DB.HostDL.Any (c => (c.Focus || c.Catched || c.MultiSelected))) return true;
			return false;
		}

		/// <summary>
		/// 線変更メニューを表示するか判断する
		/// </summary>
		/// <returns>true:表示する false:しない</returns>
		public override bool GetCanChangeLine ()
		{
			// Lines also count when merely Selected, unlike the host check above.
			if (MDB.DB.PortDL.Any (c => (c.Focus || c.Catched || c.Selected || c.MultiSelected))) return true;
			return false;
		}

		/// <summary>
		/// オブジェクト修正メニューをクリックした時の処理
		/// </summary>
		public override void ChangeObj_Click (object sender, EventArgs e)
		{
			// The clicked menu item's Text is the new object type, so this handler must be wired
			// only to ToolStripMenuItem entries.
			var itemMenu = sender as ToolStripMenuItem;

			if (itemMenu == null) throw new ArgumentNullException ();

			foreach (var objVal in MDB.DB.HostDL.Where (c => (c.Focus || c.Catched || c.MultiSelected))) {

				// 図形の色をメニューに書かれたオブジェクトタイプに書き換える
				objVal.ObjType = itemMenu.Text;
				// Reinitializes each host so its appearance is rebuilt for the new type.
				objVal.SetInitialize ();
			}
		}

		#endregion

		#region method protected

		/// <summary>
		/// オブジェクト関連で使用している配列を初期化する
		/// </summary>
		public override void InitializeObject (bool canCloseEdit = true)
		{
			// オブジェクト配置停止フラグをリセット
			DC.IsStoppingAddObject = false;

			// MouseDown時に配置される為、MouseUp時に解除する
			MDB.DB.HostDL.Select (c => {
				// Select is lazy; the ToList call forces the lambda to run on every host, which is
				// what clears these flags. Focus is left as it is.
				c.Dragging = false;
				c.Catched = false;
				c.MultiSelected = false;
				c.CanShowPredict = false;
				c.IsExpanding = false;
				c.IsMoved = false;
				return c;
			}).ToList ();

			// 選択はMouseDownではクリアしない（ドラッグ対応）
			MDB.DB.PortDL.Select (c => {
				// Same forced evaluation for lines; Focus is kept so hover state survives a drag.
				c.Selected = false;
				c.Catched = false;
				c.MultiSelected = false;
				return c;
			}).ToList ();

			// カーソルをデフォルトに戻す
			DC.form.Cursor = Cursors.Default;

			// ドラッグ中フラグをOFF
			DC.IsDragging = false;

			// 編集ボックス非表示
			if (canCloseEdit) {
				// Callers pass false to keep an open edit box and its EditObject while resetting
				// selection.
				CloseEditBox ();
				DC.EditObject = null;
			}

			// CVS表選択リスト非表示
			DC.ListSheetSelect.Visible = false;

			// ヒント表示
			DC.LabelHint.HideHint ();
		}

		/// <summary>
		/// オブジェクト移動処理
		/// </summary>
		/// <param name="grid">移動先盤ポジション</param>
		public override void MoveOtherObject (Grid grid)
		{
			// Moving other hosts is delegated to CFM's physical-tab routine.
			CFM.MoveOtherObjectPhy (grid);
		}

		/// <summary>
		/// メニューリストを更新する
		/// </summary>
		protected override void MakeMenuList ()
		{
			// Both menus are rebuilt from configuration each time, so stale entries never remain.
			DC.MenuObjects.Clear ();
			DC.MenuLines.Clear ();

			// MenuIndex equals list position, and the first entry starts selected. Example: three
			// object types get indices 0 to 2, and the trailing add item gets 3.
			int ix = 0;

			foreach (var obj in cfg.data.DB.ObjDL) {
				var itm = new ItMenuObject () { MenuIndex = ix, ObjType = obj.ObjType };
				if (ix == 0) itm.Selected = true;
				DC.MenuObjects.Add (itm);
				ix += 1;
			}

			// 追加メニュー付加
			DC.MenuObjects.Add (new ItMenuObjectNew () { MenuIndex = ix });

			// メニュー作成
			ix = 0;

			// Cable menu built the same way, carrying both categories and speed for new lines.
			foreach (var line in cfg.data.DB.CableDL) {
				var itm = new ItMenuLine () { MenuIndex = ix, LineType1 = line.Category1, LineType2 = line.Category2, Speed = line.Speed };
				if (ix == 0) itm.Selected = true;
				DC.MenuLines.Add (itm);
				ix += 1;
			}

			// 追加メニュー付加
			DC.MenuLines.Add (new ItMenuLineNew () { MenuIndex = ix });
		}

		/// <summary>
		/// カーソル形状をオブジェクトや線に応じて変化させる
		/// </summary>
		protected override void ChangeMouseForm ()
		{
			if (MDB.DB.HostDL.Any (c => c.IsVisible && c.IsExpanding)) {

				// 伸縮中のオブジェクトがあれば、伸縮方向に応じたカーソルに変える
				if (MDB.DB.HostDL.First (c => c.IsVisible && c.IsExpanding).ExpandingPosition <= 2) {
					DC.form.Cursor = Cursors.SizeWE;
				} else {

					DC.form.Cursor = Cursors.SizeNS;
				}

			} else if (MDB.DB.HostDL.Any (c => c.IsVisible && c.Focus) || MDB.DB.PortDL.Any (c => c.IsEnabled && c.Focus)) {

				// オブジェクトや線にフォーカスがあたっていたらハンドカーソルに変える
				DC.form.Cursor = Cursors.Hand;
			} else {
				// With nothing expanding or focused, the cursor falls back to the default.
				DC.form.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// フォーカスのあたっているオブジェクトを返す。
		/// </summary>
		/// <param name="x">X-Position</param>
		/// <param name="y">Y-Position</param>
		/// <returns>フォーカスのあたっているオブジェクト</returns>
		protected override BsItemsObject GetCatchedorFocusObject (int x, int y)
		{
			// Coordinates of zero or less skip hit-testing and reuse the Focus flags already set,
			// for example when called without a mouse position.
			if (x > 0 && y > 0) {
				MDB.DB.HostDL.Where (c => c.IsVisible).ForEach (c => {
					c.Focus = c.JudgeIsFocus (x, y);
				});
			}

			// A focused host wins over a caught one; null is returned when neither exists.
			var column = MDB.DB.HostDL.FirstOrDefault (c => c.Focus);

			if (column != null) return column;

			column = MDB.DB.HostDL.FirstOrDefault (c => c.Catched);

			return column;
		}

		/// <summary>
		/// Object nullable
		/// フォーカスのあたっているラインを返す。
		/// </summary>
		/// <param name="x">X-Position</param>
		/// <param name="y">Y-Position</param>
		/// <returns>フォーカスのあたっているライン</returns>
		protected override BsItemsLine GetCatchedorFocusLine (int x, int y)
		{
			// Same rule for lines: hit-test only when both coordinates are positive.
			if (x > 0 && y > 0) {
				MDB.DB.PortDL.Where (c => c.IsEnabled).ForEach (c => {
					c.Focus = c.JudgeIsFocus (x, y);
				});
			}

			// Focus is preferred to Catched, and null means no line is under the cursor or held.
			var column = MDB.DB.PortDL.FirstOrDefault (c => c.Focus);

			if (column != null) return column;

			column = MDB.DB.PortDL.FirstOrDefault (c => c.Catched);
			return column;
		}

		/// <summary>
		/// 編集画面を表示する
		/// </summary>
		/// <param name="obj">編集対象のオブジェクト</param>
		protected override void ShowEditForm (BaseItems obj)
		{
			// ダブルクリック時に編集ボックスを開く
			if (obj is ItemsSummarizedHost) {
				// Summarized hosts and table rows are tested first, so they get their own editor
				// (or none) before the plain line and host cases are tried.
				DC.FmObjectEditBox = new FmSumObjectEdit ((ItemsSummarizedHost)obj, DC.PictMain, DrawCanvas);
				}else if (obj is ItemsSummarizePortDL) {
				// Table rows have no editor; double-clicking one does nothing.
				return;
			} else if (obj is ItemsPortDL) {
				DC.FmObjectEditBox = new FmLineEdit ((ItemsPortDL) obj, DC.PictMain, DrawCanvas);
			} else if (obj is ItemsHostDL) {
				// The host editor gets ChangeToSummarizeObjAndShowEditBox so it can switch to the
				// summary editor after summarizing.
				DC.FmObjectEditBox = new FmObjectEdit ((ItemsHostDL) obj, DC.PictMain, DrawCanvas, ChangeToSummarizeObjAndShowEditBox, DC.ShowRack, DC.ShowDevice);
			} else {
				return;
			}
			// Reached only when one of the editor branches above assigned a form.
			DC.FmObjectEditBox.Show ();
		}
		/// <summary>
		/// 集約する
		/// </summary>
		/// <param name="obj"></param>
		private void ChangeToSummarizeObjAndShowEditBox (ItemsHostDL obj)
		{
			// After summarizing, the summary holding this host is found by ID; if summarizing
			// produced none, no editor opens.
			DC.FcSummarize.SummarizingObject (obj);
			var host = MDB.DB.HostDL.FirstOrDefault (c => (c is ItemsSummarizedHost) && ((ItemsSummarizedHost)c).Hosts.Any (d => d.ID == obj.ID));
			if (host == null) return;
			DC.FmObjectEditBox = new FmSumObjectEdit ((ItemsSummarizedHost) host, DC.PictMain, DrawCanvas);
			DC.FmObjectEditBox.Show ();
		}
			
		/// <summary>
		/// 右メニュー用キャンバスを設定する
		/// </summary>
		protected override void SetMenuCanvas ()
		{
			// 物体数の大きい方を使って、縦幅を決める
			int nHeight = 10 + Math.Max (cfg.data.DB.ObjDL.Count+1, cfg.data.DB.CableDL.Count+1)* BsItMenu.OUT_INI_HEIGHT;

			// メニューリストの幅、高さからサイズ作成
			DC.MenuCanvas = new System.Drawing.Bitmap (SVM.PICT_MENU_W, nHeight);
			// The height computed above is 10 plus the longer menu times the item height, with +1
			// for the trailing add item. Example: 4 object types and 6 cables give 10 + 7 ×
			// OUT_INI_HEIGHT.
			DC.MenuG = Graphics.FromImage (DC.MenuCanvas);

			// ピクチャーボックスよりキャンバス大きい場合はスクロールバー表示
			if (DC.PictMenu.Height < DC.MenuCanvas.Height) {
				// A scrollbar appears only when the menu canvas is taller than its picture box;
				// otherwise any existing one is removed.
				InitializeMenuScrollBar ();
			} else {
				UnloadMenuScrollBar ();
			}
		}

		/// <summary>
		/// 選択されているオブジェクトをペースト（ホストオブジェクト）
		/// </summary>
		/// <param name="hostDic">固有番号Key 名称Value</param>
		/// <param name="pixel">見えている範囲の一番左上を0とした座標</param>
		protected override void PasteHostObjects (Dictionary<string, string> hostDic, Pixel pixel)
		{
			// hostDic is filled here with copied name to pasted name; PasteLineObjects depends on
			// it, so this method must run first.
			if (hostDic == null) throw new ArgumentNullException ();

			// コピー開始時のコピー一番左上の座標を取得
			Grid gridStartCopy = SVM.PhyCB.GetGrid (pixel);

			//　ペースト先の座標は一番左上の座標に最も近い座標
			Grid gridStartPaste = new Grid (DCB.Hosts.Min (c => c.X), DCB.Hosts.Min (c => c.Y));
			// The top-left of the buffered hosts (minimum X and Y) is compared with the grid under
			// the pixel; adding gridDiff to every host keeps the copied layout intact at the new
			// place.
			Grid gridDiff = SVM.PhyCB.GetDiffGrid (new Grid (gridStartPaste.gX, gridStartPaste.gY), gridStartCopy);


			// 衝突の確認
			MDB.DB.HostDL.ForEach (c => c.Strength = 0);

			// 機器をペースト
			foreach (var host in DCB.Hosts.OfType<ItemsHostDL> ()) { // 集約じゃない機器しか入らない

				// IsInternalDoing is true only while the new host is added to HostDL.
				SVM.IsInternalDoing = true;

				// 機器新規追加
				var host2 = new ItemsHostDL () {
					HostName = CFM.GetObjectHostForPaste (host.HostName),  FreeName = CFM.GetObjectFreeForPaste (host.FreeName),
					 ObjType = host.ObjType,
					 Device = host.Device, SummarizeID = host.SummarizeID, X = host.X + gridDiff.gX,
					Y = host.Y + gridDiff.gY, WidthScale = host.WidthScale, HeightScale = host.HeightScale,
					Strength = -1, //衝突可能
					 IsFixPort = host.IsFixPort,
					 LoginType = host.LoginType
				};
				// Pasted hosts carry Strength -1 while every existing host was set to 0 before the
				// loop; all values return to 0 after MoveOtherObject runs.
				MDB.DB.HostDL.Add (host2);
				DCB.AddedHosts.Add (host2);
				// hostDic.Add throws if two buffered hosts share a HostName, since Dictionary.Add
				// rejects duplicate keys.
				SVM.IsInternalDoing = false;

				// ホストのポートを初期化
				host2.Ports.Clear ();

				// 表ポートのみ新規追加
				foreach (var port in host.NotNullPorts.Where (c => c.IsSummaryPort == 1)) {
					// Only summary ports (IsSummaryPort == 1) are recreated, owned by the new
					// host's ID; other ports are not copied.
					host2.Ports.Add (new ItemsPorts () { MyHostID = host2.ID, PortName = port.PortName, LineType1 = port.LineType1, LineType2 = port.LineType2, L1portID = port.L1portID, Speed = port.Speed });
				}

				// コピー元ホスト名にコピー先ホスト名を紐づけて保持しておく
				hostDic.Add (host.HostName, host2.HostName);
			}

			// 移動先の盤ポジションを計算
			Grid direction = SVM.PhyCB.GetDirection (pixel, gridStartCopy);

			// 図形移動
			MoveOtherObject (direction);

			// 衝突状態クリア（計算が終わったので戻す）
			MDB.DB.HostDL.ForEach (c => c.Strength = 0);
		}

		/// <summary>
		/// 選択しているオブジェクトをペースト（ラインオブジェクト）
		/// </summary>
		/// <param name="hostDic">固有番号Key 名称Value</param>
		protected override void PasteLineObjects (Dictionary<string, string> hostDic)
		{
			foreach (var line in DCB.Ports.OfType<ItemsPortDL> ()) {
				// Endpoint names are mapped through hostDic to the pasted hosts; the indexer
				// requires both names to be keys.
				var host1 = MDB.DB.HostDL.FirstOrDefault (c => c.HostName == hostDic [line.SrcHostName]);
				var host2 = MDB.DB.HostDL.FirstOrDefault (c => c.HostName == hostDic [line.DstHostName]);

				// ホスト名が未入力の場合は処理しない
				if (host1 == null || host2 == null) continue;

				SVM.IsInternalDoing = true;

				// Each pasted host must have a free port matching the line's types and speed;
				// otherwise the line is skipped, and the flag is reset before continuing.
				ItemsPorts port1 = CFM.GetNotConnectedPort (host1, line.LineType1, line.LineType2, line.Speed);
				ItemsPorts port2 = CFM.GetNotConnectedPort (host2, line.LineType1, line.LineType2, line.Speed);
				if (port1 == null || port2 == null) {
					SVM.IsInternalDoing = false;
					continue;
				}

				// 明細新規作成
				var line2 = new ItemsPortDL () {
					SrcPortID = port1.ID,
					DstPortID = port2.ID,
					Speed = line.Speed, LineType1 = line.LineType1, LineType2 = line.LineType2, LineState = 1,
					 Channel = line.Channel // チャネルは新チャネルを求めずに、元の値をそのまま設定する
				};
				
				// 双方向線をセットで作る
				MDB.DB.PortDL.AddDualPort (line2);

				// AddDualPort above stores both directions of the link; the copied channel is kept
				// rather than renumbered.
				SVM.IsInternalDoing = false;
			}
		}

		/// <summary>
		/// 範囲選択中の四角から物体が外れた場合、物体が四角の中に入った場合、物体が四角の中から出た場合の判定する
		/// </summary>
		/// <returns>変化があった場合、True 変化がなかった場合、False</returns>
		protected override bool SelectedMultiObject (int bX, int bY, int x, int y)
		{
			// Returns true when at least one object or line ends up inside the rectangle, not only
			// when the selection changed.
			bool ret = false;

			// 四角型を判定用の数値に変更
			P4 pKeisen = CFM.GetSquare (bX, bY, x, y);

			// 四角の中に入ったオブジェクトを選択状態にする
			foreach (var host in MDB.DB.ObjectList.Where (c => c.IsVisible)) {
				// Every visible object is recomputed, so items that have left the rectangle lose
				// MultiSelected.
				host.MultiSelected = host.JudgeSquareSelect (pKeisen.left, pKeisen.right, pKeisen.top, pKeisen.bottom);
				if (host.MultiSelected) ret = true;
			}
			foreach (var line in MDB.DB.PortDL.Where (c => c.IsEnabled)) {
				line.MultiSelected = line.JudgeSquareSelect (pKeisen.left, pKeisen.right, pKeisen.top, pKeisen.bottom);
				if (line.MultiSelected) ret = true;
			}
			// 選択している物はドラッグ状態をリセットしておく
			if (ret) CFM.InitDragAndCatchedState ();

			return ret;
		}

		/// <summary>
		/// 機器メニュー追加押下時の追加画面表示処理
		/// </summary>
		/// <param name="pixel">追加オブジェクト位置(ピクセル)</param>
		protected override void AddObject (Pixel pixel, BsItMenuObj menuObj)
		{
			// The new host gets Strength 2 before MoveOtherObject, and all strengths return to 0
			// afterwards.
			if (menuObj == null) throw new ArgumentNullException ();

			Grid gridAdd = CFM.GetGrid (pixel);
			Grid direction = SVM.PhyCB.GetDirection (pixel, gridAdd);

			// 図形の新規追加
			var host = new ItemsHostDL () { HostName = CDF.GetUniqueName (menuObj.OutText), ObjType = menuObj.ObjType, X = gridAdd.gX, Y = gridAdd.gY, Strength = 2 };
			MDB.DB.HostDL.Add (host);

			// 図形移動
			MoveOtherObject (direction);

			// 衝突状態クリア
			MDB.DB.HostDL.ForEach (c => c.Strength = 0);

			// 機器指定がない場合、装置選択画面を表示する
			if (host.Device.NotNull ()) return;

			// When the host has no device yet, a device picker opens; cancelling leaves the host
			// on the canvas without one.
			using (var fm = new FmSelectDevice (host.ObjType)) {

				fm.ShowDialog ();
				// 登録する機器名称を取得
				if (fm.deviceName == null) return;
				host.Device = fm.deviceName;
			}

			// デフォルト装置選択時、ポートがないデバイスを登録した場合はポート登録するか確認する
			if (host.NotNullPorts.Null () && CEM.Q (CEM.AskFillPort, host.Device) == DialogResult.Yes) {

				// 機器を選択した場合は、編集画面オープン
				DC.FmObjectEditBox = new FmObjectEdit (host, DC.PictMain, DrawCanvas, ChangeToSummarizeObjAndShowEditBox, DC.ShowRack, DC.ShowDevice);
				// Reached only for a device without ports, after the user agrees to fill them; the
				// editor opens on the new host.
				DC.FmObjectEditBox.Show (true);
				}
		}

		/// <summary>
		/// 装置追加押下時の追加画面表示処理
		/// </summary>
		/// <param name="pixel">追加オブジェクト位置(ピクセル)</param>
		/// <param name="device">追加オブジェクト型番</param>
		protected override void AddObject (Pixel pixel, ItemsDevice device)
		{
			// Unlike the menu path, this path assigns an explicit unique ID and the device name at
			// creation.
			if (device == null) throw new ArgumentNullException ();

			Grid gridAdd = CFM.GetGrid (pixel);
			Grid direction = SVM.PhyCB.GetDirection (pixel, gridAdd);

			// Ports are copied from the device only after the host is in HostDL.
			SVM.IsInternalDoing = true;

			// 追加（装置型番を機器）
			var host = new ItemsHostDL () {
				HostName = CDF.GetUniqueName (device.DeviceName),
				ObjType = device.ObjType,
				Device = device.DeviceName,
				ID = CDF.GetUniqueHostID (),
				X = gridAdd.gX, Y = gridAdd.gY, Strength = 2
			};
			MDB.DB.HostDL.Add (host);
			SVM.IsInternalDoing = false;

			// ポートの情報を登録
			COM.UpdateHostPorts (host, device);

			// 図形移動
			MoveOtherObject (direction);

			// 衝突状態クリア
			MDB.DB.HostDL.ForEach (c => c.Strength = 0);
		}

		/// <summary>
		/// 機器追加押下時の追加画面表示処理
		/// </summary>
		/// <param name="pixel">追加オブジェクト位置(ピクセル)</param>
		/// <param name="host">追加オブジェクト</param>
		protected override void AddObject (Pixel pixel, ItemsHostDL host)
		{
			if (host == null) throw new ArgumentNullException ();

			Grid gridAdd = CFM.GetGrid (pixel);

			// Only a hidden host is placed at the pixel and shown with Strength -1; a visible one
			// keeps its position.
			if (!host.IsVisible) {
				host.X = gridAdd.gX;
				host.Y = gridAdd.gY;
				host.Strength = -1;
				host.IsVisible = true;
			}

			// 図形移動
			MoveOtherObject (new Grid (1, 0));

			// 衝突状態クリア
			MDB.DB.HostDL.ForEach (c => c.Strength = 0);
		}

		/// <summary>
		/// 線を追加する
		/// </summary>
		/// <param name="baseObj1">接続元(Objectまたは集約)</param>
		/// <param name="baseObj2">接続先(Objectまたは集約)</param>
		/// <param name="menuLine">線情報</param>
		/// /// <returns>true:行追加 false:行追加なし</returns>
		protected override bool AddLine (BsItemsObject baseObj1 = null, BsItemsObject baseObj2 = null, ItMenuLine menuLine = null)
		{
			// Without arguments, the dragged host is the source and the caught host the target; a
			// missing host or a host linked to itself returns false.
			ItemsHostDL obj1 = baseObj1 as ItemsHostDL;
			ItemsHostDL obj2 = baseObj2 as ItemsHostDL;

			if (obj1 == null) obj1 = MDB.DB.HostDL.FirstOrDefault (c => c.Dragging);
			if (obj2 == null) obj2 = MDB.DB.HostDL.FirstOrDefault (c => c.Catched);

			if (obj1 == null || obj2 == null || (obj1 == obj2)) return false;

			if (menuLine == null) {
				// With no explicit line type, the selected cable menu entry is used; if none is
				// selected nothing is added.
				menuLine = DC.MenuLines.FirstOrDefault (c => c.Selected);
				if (menuLine == null) return false;
			}

			if (obj1 is ItemsSummarizedHost && obj2 is ItemsSummarizedHost) {

				// Two summaries connect member by member only when their sizes match. Example: 3
				// and 3 give three lines (first–first, second–second, third–third); 3 and 2 show a
				// message and return false.
				if (obj1.ObjectCnt == obj2.ObjectCnt) {

					ItemsSummarizedHost a = obj1 as ItemsSummarizedHost;
					ItemsSummarizedHost b = obj2 as ItemsSummarizedHost;

					//　ドラッグ開始状態で集約したらドラッグ状態に戻すための処理
					a.SetInitialize (true);
					b.SetInitialize (true);

					// 集約ベースの場合、機器数が等しい時は、先頭同士、２つめー２つめでつなげる
					for (int ix = 0; ix < a.ObjectCnt; ix++) {
						// canSummarize false skips channel assignment for these member lines.
						AddNewLine (a.NotNullHosts [ix], b.NotNullHosts [ix], menuLine, canSummarize: false);
					}
					// 表明細に表明細追加
					DC.FcSummarize.AddSummarizePort (a, b, menuLine);

				} else {
					// 機器数が異なる場合は接続不可
					CEM.Msg (CEM.CannotConnectBwSummarizedHosts);
					return false;
				}
			} else if (obj1 is ItemsSummarizedHost) {

				// 右クリックしていたらColumn1が集約対象になる
				ItemsSummarizedHost host = obj1 as ItemsSummarizedHost;
				host.SetInitialize (true);
				// With one side summarized, every member links to the other host; TargetSumObject
				// marks the summary until it is reset below.
				SVM.TargetSumObject = host;
				foreach (ItemsHostDL item in host.NotNullHosts) {
					AddNewLine (item, obj2, menuLine, canSummarize: false);
				}
				// 表明細に追加
				DC.FcSummarize.AddSummarizePort (host);
			} else if (obj2 is ItemsSummarizedHost) {

				ItemsSummarizedHost host = obj2 as ItemsSummarizedHost;
				host.SetInitialize (true);
				SVM.TargetSumObject = host;
				foreach (ItemsHostDL item in host.NotNullHosts) {
					AddNewLine (item, obj1, menuLine, canSummarize: false);
				}
				// 表明細に追加
				DC.FcSummarize.AddSummarizePort (host);
			} else {
				// Only the plain host-to-host case assigns a channel (canSummarize defaults to
				// true).
				AddNewLine (obj1, obj2, menuLine);
			}

			// ドラッグ状態クリア
			MDB.DB.HostDL.ForEach (c => c.Dragging = false);
			// Drag state, target summary and the port-add answer are reset on every successful
			// path.
			SVM.TargetSumObject = null;
			SVM.AnswerPortAdd = 0;

			return true;
		}

		/// <summary>
		/// 線を行追加する。
		/// </summary>
		/// <param name="obj1">接続元オブジェクト</param>
		/// <param name="obj2">接続先オブジェクト</param>
		/// <param name="orgLine">選択している線メニュー</param>
		/// <param name="canSummarize">集約判定を行うか？ （重複線の集約などの場合は集約しないほうがよいケースが多い）</param>
		private void AddNewLine (ItemsHostDL obj1, ItemsHostDL obj2, ItMenuLine orgLine, bool canSummarize = true)
		{
			// IsInternalDoing stays true for the whole line construction and is reset whether or
			// not ports were found.
			SVM.IsInternalDoing = true;

			// 明細に追加
			ItemsPortDL line = new ItemsPortDL () {
				LineType1 = orgLine.LineType1, LineType2 = orgLine.LineType2,
				Speed = orgLine.Speed,
				LiID = cfg.data.LiID, LineState = 1
			};

			// For stack line types AVlan is set to an empty string.
			if(orgLine.IsStak) line.AVlan = "";

			// 接続ポートの空き部分がITFかNWかを判定して空きポートを探す
			ItemsPorts Port1 = CFM.GetNotConnectedPort (obj1, orgLine.LineType1, orgLine.LineType2, orgLine.Speed);
			ItemsPorts Port2 = CFM.GetNotConnectedPort (obj2, orgLine.LineType1, orgLine.LineType2, orgLine.Speed);
			// Without a free matching port on both hosts the line is silently discarded.
			if (Port1 != null && Port2 != null) {
				line.SrcPortID = Port1.ID;
				line.DstPortID = Port2.ID;
				// チャネルは集約判定前に配置する
				if (canSummarize) line.Channel = CFM.SetNewLineChannel (line);

				MDB.DB.PortDL.AddDualPort (line);
                // Both end hosts are reinitialized after the new link is stored.
                Port1.MyHost.SetInitialize(true);
                Port2.MyHost.SetInitialize(true);
			}
			SVM.IsInternalDoing = false;
		}

        /// <summary>
        /// ２つのＤＢのデータをチェックして、内容に差異があるかを判定する
        /// </summary>
        /// <param name="savedDB">保存済みのDB</param>
        /// <param name="orgDB">比較対象のDB</param>
        /// <returns>異なっていればFalse 等価であればTrue</returns>
        protected override bool CheckIsChangedData(DBnetData savedDB, DBnetData orgDB)
        {
            // Returns true when the two databases are equal and false at the first difference
            // found.
            if (savedDB == null || orgDB == null) throw new ArgumentNullException();

            if (!COM.CheckIsMatchLists<ItemsHostDL>(savedDB.HostDL.ToList(), orgDB.HostDL.ToList())) return false;
            if (!COM.CheckIsMatchLists<ItemsPortDL>(savedDB.PortDL.ToList(), orgDB.PortDL.ToList())) return false;

            // ホストごとのポート（空きポートを除く）を比較する
            foreach (int key in savedDB.HostPortDic.Keys)
            {
                if (!orgDB.HostPortDic.ContainsKey(key)) return false;
                // Only keys of savedDB are visited; a key missing from orgDB returns false. Vacant
                // ports are excluded so unused ports do not count as a change.
                if (!COM.CheckIsMatchLists<ItemsPorts>(savedDB.HostPortDic[key].Where(c => c.IsVacant == false).ToList(), orgDB.HostPortDic[key].Where(c => c.IsVacant == false).ToList())) return false;
            }
            foreach (int key in savedDB.HostVRFDic.Keys)
            {
                if (!orgDB.HostVRFDic.ContainsKey(key)) return false;
                // VRF lists per host are compared in full.
                if (!COM.CheckIsMatchLists<ItemsVRF>(savedDB.HostVRFDic[key].ToList(), orgDB.HostVRFDic[key].ToList())) return false;
            }
            return true;
        }
        #endregion

        #region methods

        /// <summary>
        /// フォーカスのあたっているオブジェクトを取得する
        /// </summary>
        /// <param name="x">X-Position</param>
        /// <param name="y">Y-Position</param>
        /// <returns></returns>
        protected override void ChangeFocusState (int x, int y)
		{
			// フォーカスのあたったオブジェクトを調べる
			Parallel.ForEach (MDB.DB.HostDL.Where (c => c.IsVisible), c => {
				// Each iteration writes only its own item's flag, which lets the hit-tests run in
				// parallel.
				c.Focus = c.JudgeIsFocus (x, y);
			});

			Parallel.ForEach (MDB.DB.PortDL.Where (c => c.IsEnabled), c => {
				// The line method updates its own focus state, including channel focus; there is
				// no return value to store.
				c.JudgeIsFocusIncludeChannel (x, y);
			});
		}

		/// <summary>
		/// フォーカスのあたっているオブジェクトオブジェクト内の伸縮用ボタンがあたっているかを取得する
		/// </summary>
		/// <param name="x">X-Position</param>
		/// <param name="y">Y-Position</param>
		/// <returns></returns>
		protected override void ChangeExpandState (int x, int y)
		{
			// フォーカスのあたったオブジェクトを調べる
			Parallel.ForEach (MDB.DB.HostDL.Where (c => c.IsVisible), c => {
				// Expanding is recomputed for every visible host, clearing it where the point
				// misses the resize handle.
				c.IsExpanding = c.JudgeIsExpanding (x, y);
			});
		}

		/// <summary>
		/// ドラッグ中の項目の伸縮を行う
		/// </summary>
		protected override void ActionExpandObjectWithDrag ()
		{
			// 盤ドラッグ対応
			CFM.MoveObjectWithDrag ();
		}

		/// <summary>
		/// チャネル番号をキャンバスに表示する
		/// </summary>
		private void ShowChannel ()
		{
			// 同じチャネル番号が描かれないよう、スタック情報を設定しチャネルの描画を行う
			COM.SetStackID (false);

			// チャネル描画済フラグをリセット
			MDB.DB.PortDL.ForEach (c => c.IsShownChannel = false);

			// 描画対象の線を取得
			foreach (ItemsPortDL line in MDB.DB.PortDL.Where (c => !c.IsShownChannel && c.IsEnabled && (c.ChannelNumber > 0))) {

				// 抽出した線以外の同じチャネルの線を取得	（stack対応）
				var query = GetSameChannelLines (line);

				// The foreach re-evaluates the IsShownChannel filter item by item, so lines
				// already flagged in an earlier group are skipped and each group is drawn once.
				if (query.Null ()) continue;

				// チャネル番号を描画
				DisplayChannelToGraphics (query);

				// 表示済フラグをセットする
				query.ForEach (c => c.IsShownChannel = true);
			}
		}

		/// <summary>
		/// 同じチャネルの線を取得する
		/// </summary>
		/// <param name="line">描画したいチャネルの線</param>
		private IEnumerable<ItemsPortDL> GetSameChannelLines (ItemsPortDL line)
		{

			// Matches enabled lines with the same channel that touch either endpoint of the given
			// line, by host name or stack ID; the given line matches itself.
			return MDB.DB.PortDL.Where (c => (c.ChannelNumber == line.ChannelNumber) && c.IsEnabled && ((c.SrcHostName == line.SrcHostName || COM.CheckIsMatchStackID (c.SrcHostCS,line.SrcHostCS))
			                                                                                          || (c.DstHostName == line.SrcHostName || COM.CheckIsMatchStackID (c.DstHostCS,line.SrcHostCS))
			                                                                                          || (c.SrcHostName == line.DstHostName || COM.CheckIsMatchStackID (c.SrcHostCS,line.DstHostCS))
			                                                                                          || (c.DstHostName == line.DstHostName || COM.CheckIsMatchStackID (c.DstHostCS,line.DstHostCS))));
		}

		/// <summary>
		/// チャネル文字を描画する
		/// </summary>
		/// <param name="sameStackChannelLines">オブジェクト間の線リスト</param>
		private void DisplayChannelToGraphics (IEnumerable<ItemsPortDL> sameStackChannelLines)
		{
			// A thicker blue pen marks a group containing the focused channel; the pen is disposed
			// after drawing.
			Pen p = null;
			if (sameStackChannelLines.Any (c => c.IsFocusChannel)) { // 選択したチャネル番号の線は線を太く
				p = new Pen (Brushes.Blue, 2f);
			} else {
				p = new Pen (Brushes.Black);
			}

			// チャネル版の長さや位置を定義
			if (sameStackChannelLines.First ().IsVirtical) { // 縦向きの線は横向きにチャネル版を配置する

				// For vertical lines the ellipse spans the group's CenterX range horizontally,
				// with height ObjH/6 centered on the first line's CenterY.
				float tX = sameStackChannelLines.Min (c => c.CenterX); // チャネル版を書く場所の始点x
				float x2 = sameStackChannelLines.Max (c => c.CenterX);
				float Tt = sameStackChannelLines.Min (c => c.Top);
				float zZ = sameStackChannelLines.Max (c => c.Under);

				float tY = sameStackChannelLines.First ().CenterY;
				float A = x2 - tX;
				float Sa = SVM.PhyCB.ObjH / 6f;

				if (A == 0) { // 線の長さがゼロ（同一機器出直し線）の場合、初期値セット
					tX -= 2f;
					A = 4f;
				}

				// Starting A/10 left with width 1.2A adds 10% overhang each side. Example: CenterX
				// 100 and 140 give A 40, x 96, width 48.
				DC.mainG.DrawEllipse (p, tX - (A / 10f), tY - Sa / 2, A * 1.2f, Sa);

			} else { // 横向きの線は縦向きにチャネル版を配置する
				// Horizontal lines get the same shape turned: width ObjW/6, height spanning the
				// CenterY range.
				float x = sameStackChannelLines.Min (c => c.Left);
				float a = sameStackChannelLines.Max (c => c.Right);

				float tY = sameStackChannelLines.Min (c => c.CenterY);
				float y2 = sameStackChannelLines.Max (c => c.CenterY);
				float tX = sameStackChannelLines.First ().CenterX;
				float sa = SVM.PhyCB.ObjW / 6f;
				float A = y2 - tY;
				// A zero spread becomes 4 after shifting the start by 2, so a single line still
				// gets a small ellipse of height 4.8.
				if (A == 0) {     // 線の長さがゼロ（NW同士の繋ぎこみ線扱い）の場合、初期値セット
					tY -= 2f;
					A = 4f;
				}
				DC.mainG.DrawEllipse (p, tX - (sa / 2), tY - (A / 10f), sa, A * 1.2f);
			}
			p.Dispose ();
		}

		/// <summary>
		/// Segment additions do nothing on this canvas.
		/// </summary>
		protected override void AddObject (Pixel pixel, ItemsSegDL segment) { }
		/// <summary>
		/// VRF additions also do nothing here.
		/// </summary>
		protected override void AddObject (Pixel pixel, ItemsVRF vrf) { }
		/// <summary>
		/// A no-op that derived classes may override.
		/// </summary>
		public virtual void AddorDeleteVlan (int x, int y) { }

		#endregion
	}
}
