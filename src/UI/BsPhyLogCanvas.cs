/*
 * Abstract base for a diagram editing screen. It turns keyboard, mouse and scroll input on a main
 * picture box and a menu picture box into changes to the objects and lines in MDB.DB, then asks
 * the subclass to redraw through DrawCanvas. Subclasses supply hit-testing, adding, pasting,
 * deleting and drawing; this class handles input routing, scrolling, zoom sizing, undo/redo and
 * hover hints. The parts share state through selection flags on each item (Focus, Catched,
 * MultiSelected, Dragging, IsMoved) and through DC fields such as IsDragging, bX/bY,
 * IsExpaindingObj and DragStartMenuObj. ActionMouseDown records the drag start that ActionMouseUP
 * and ActionMouseMove then read. SetMainCanvas must run before any drawing, because it creates
 * DC.MainCanvas and DC.mainG.
 */
using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.Property;
using System;
using System.Linq;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public abstract class BsPhyLogCanvas : BsMainUI
    {
        #region >> 属性

        /// <summary>
        /// First visible object with Focus set, or null. It is queried again on every read, so
        /// WaitObjAction can compare the focused object before and after its delay.
        /// </summary>
        protected virtual BsItemsObject focusObject
        {
            get
            {
                return MDB.DB.ObjectList.Where(c => c.IsVisible && c.Focus).FirstOrDefault();
            }
        }

        /// <summary>
        /// First enabled line with Focus set, or null. It is re-evaluated on each access, like
        /// focusObject.
        /// </summary>
        protected virtual BsItemsLine focusLine
        {
            get
            {
                return MDB.DB.LineList.Where(c => c.IsEnabled && c.Focus).FirstOrDefault();
            }
        }

        #endregion

        #region >> フィールド
        /// <summary>
        /// Throttle for ActionMouseMove. It stays true while a move is handled and during the
        /// following SVM.DisplayDelay wait, so moves that arrive in that window are dropped, not
        /// queued.
        /// </summary>
        private bool isMouseMoving = false;
        #endregion

        #region >> コンストラクタ

        public BsPhyLogCanvas(DtMainUI DC): base(DC){}

        #endregion

        #region >> メソッド（サブ処理：各画面から使うメソッド : 通常はここで処理）

        #region >> Canvas：サブルーチン ※通常はここで処理

        /// <summary>
        /// Canvasの初期化（抽象を含む）
        /// </summary>
        public virtual void SetCanvas(bool isInitialize = false)
        {
            // Does nothing while DC.IsLoading is 1, so no menu or canvas is built during loading.
            if (DC.IsLoading == 1) return;

            if (isInitialize)
            {
                DC.PictMain.Visible = true;
            }

            // Only menu state 0 draws its menu from picture items; the other states use grids (see
            // AddObjectWithPixel), so the picture menu is rebuilt only in state 0.
            if (DC.StateMenu == 0)
            {
                SetMenu();
            }

            // Resizes the picture box, recreates the bitmap and draws, whether or not this is the
            // first call.
            SetMainCanvas(isInitialize);
        }

        /// <summary>
        /// Callers here pass CanPutStack true after changing data (delete, paste, moves, format
        /// paste, clicks) and false after view-only changes (scroll, hover, selection). CanClear is
        /// 1 from SetMainCanvas on initialization, 2 on other SetMainCanvas calls and after
        /// undo/redo, and 0 elsewhere.
        /// </summary>
        public abstract void DrawCanvas(bool CanPutStack = true, int CanClear = 0);

        /// <summary>
        /// キーダウン時コマンドを処理
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool ActionKeyDown(KeyEventArgs e)
        {
            // Returns true when the key was handled. The comparison uses the whole KeyData, so a
            // key pressed with a modifier, such as Shift+Delete, matches no branch and returns
            // false.
            if (e == null) throw new ArgumentNullException();

            if (e.KeyData == Keys.Delete)
            {
                // The subclass deletes the selection, then the canvas is redrawn with CanPutStack
                // true, like other data changes.
                ActionDeleteObject();
                DrawCanvas(true, 0);
            }
            else if (e.KeyData == Keys.F2)
            {
                // Passes -1, -1 instead of a mouse position; the subclass's lookup decides what
                // those coordinates select.
                ActionObjectEdit(-1, -1);
            }
            else if (e.KeyData == Keys.F4)
            {
                // Passes null to SummarizingObject rather than a chosen object.
                DC.FcSummarize.SummarizingObject(null);
            }
            else if (e.KeyData == Keys.Enter)
            {
                InitializeObject();
                DrawCanvas(false, 0);
            }
            else if (e.KeyData == Keys.Escape)
            {
                // Clearing Selected on every menu item also stops click-to-add: in menu state 0,
                // AddObjectWithPixel needs a Selected menu object.
                DC.MenuLines.ForEach(c => c.Selected = false);
                DC.MenuObjects.ForEach(c => c.Selected = false);

                InitializeObject();
                DrawCanvas(false, 0);
                DrawMenu();
            }
            else if (e.KeyData == Keys.Up || e.KeyData == Keys.Down || e.KeyData == Keys.Left || e.KeyData == Keys.Right)
            {

                // Arrow keys first try to move the selected objects. Only when nothing is selected
                // to move does the view scroll instead.
                if (!ActionArrowKeyDown(e.KeyData))
                {
                    MoveCanvas(e.KeyData);
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        #region >> サブルーチン　※通常はサブクラスで処理

        /// <summary>
        /// Object情報Edit表示
        /// </summary>
        public void ActionObjectEdit(int x, int y)
        {
            // An object under the point or in focus wins over a line. When neither is found,
            // nothing opens.
            BsItemsObject obj = GetCatchedorFocusObject(x, y);
            if (obj != null)
            {
                ShowEditForm(obj);
                return;
            }

            BsItemsLine line = GetCatchedorFocusLine(x, y);
            if (line != null)
            {
                ShowEditForm(line);
                return;
            }
        }

        /// <summary>
        /// カーソルキー入力に対するアクション
        /// </summary>
        public bool ActionArrowKeyDown(Keys keyData)
        {
            // Step size depends on layout orientation. With IsVirtical, up and down move one grid
            // unit and left and right half a unit; otherwise it is the reverse. For example, Right
            // in vertical layout gives Grid(0.5, 0).
            Grid grid = null;

            if (cfg.data.IsVirtical)
            {
                if (keyData == Keys.Up)
                {
                    grid = new Grid(0f, -1f);
                }
                else if (keyData == Keys.Down)
                {
                    grid = new Grid(0f, 1f);
                }
                else if (keyData == Keys.Left)
                {
                    grid = new Grid(-0.5f, 0f);
                }
                else if (keyData == Keys.Right)
                {
                    grid = new Grid(0.5f, 0f);
                }
                else
                {
                    // Any key other than the four arrows returns false without moving or closing
                    // anything.
                    return false;
                }
            }
            else
            {
                if (keyData == Keys.Up)
                {
                    grid = new Grid(0f, -0.5f);
                }
                else if (keyData == Keys.Down)
                {
                    grid = new Grid(0f, 0.5f);
                }
                else if (keyData == Keys.Left)
                {
                    grid = new Grid(-1f, 0f);
                }
                else if (keyData == Keys.Right)
                {
                    grid = new Grid(1f, 0f);
                }
                else
                {
                    return false;
                }
            }

            // Any open object edit box is disposed before the move is tried, even when nothing
            // ends up moving.
            CloseEditBox();

            // False means no visible object was focused, caught or multi-selected. ActionKeyDown
            // then scrolls the canvas instead.
            if (!MoveObjectWithArrow(grid))
            {
                return false;
            }

            DrawCanvas(true, 0);
            return true;
        }

        public abstract void ActionDeleteObject();

        /// <summary>
        /// キャンバスを上に動かす
        /// </summary>
        public void MoveCanvasToUp()
        {
            // Which bar moves depends on which picture box reports OnMouse. If the pointer is over
            // neither, nothing scrolls.
            if (DC.PictMain.OnMouse)
            {
                if (!DC.VscrollMain.Visible) return;
                // Clamps at 0, the Minimum set when the bar is initialized. For example, Value 15
                // with SmallChange 40 becomes 0 instead of -25.
                if (DC.VscrollMain.Value < DC.VscrollMain.SmallChange)
                {
                    DC.VscrollMain.Value = 0;
                }
                else
                {
                    // The main view redraws through DrawCanvas; the menu below only refreshes,
                    // because its bitmap does not depend on the scroll value.
                    DC.VscrollMain.Value -= DC.VscrollMain.SmallChange;
                }
                DrawCanvas(false, 0);
            }
            else if (DC.PictMenu.OnMouse)
            {
                if (!DC.MenuvScrollBar.Visible) return;
                if (DC.MenuvScrollBar.Value < DC.MenuvScrollBar.SmallChange)
                {
                    DC.MenuvScrollBar.Value = 0;
                }
                else
                {
                    DC.MenuvScrollBar.Value -= DC.MenuvScrollBar.SmallChange;
                }
                // A refresh repaints the menu picture box at the new scroll offset without
                // redrawing the menu bitmap.
                DC.PictMenu.Refresh();
            }
        }

        /// <summary>
        /// キャンバスを下に動かす
        /// </summary>
        public void MoveCanvasToDown()
        {
            if (DC.PictMain.OnMouse)
            {
                if (!DC.VscrollMain.Visible) return;
                // Maximum - LargeChange is the highest value the bar can reach. With the formulas
                // in InitializeMainScrollBar, a 2000 px canvas in a 1000 px box gives LargeChange
                // 200, SmallChange 100 and Maximum 1200, so the cap is 1000. From 950, a step
                // would reach 1050, so Value is set to 1000.
                if (DC.VscrollMain.Value + DC.VscrollMain.SmallChange > DC.VscrollMain.Maximum - DC.VscrollMain.LargeChange)
                {
                    DC.VscrollMain.Value = DC.VscrollMain.Maximum - DC.VscrollMain.LargeChange;
                }
                else
                {
                    DC.VscrollMain.Value += DC.VscrollMain.SmallChange;
                }

                DrawCanvas(false, 0);
            }
            else if (DC.PictMenu.OnMouse)
            {
                if (!DC.MenuvScrollBar.Visible) return;
                // Same clamp for the menu bar, using the Maximum that InitializeMenuScrollBar
                // derives from the menu bitmap height.
                if (DC.MenuvScrollBar.Value + DC.MenuvScrollBar.SmallChange > DC.MenuvScrollBar.Maximum - DC.MenuvScrollBar.LargeChange)
                {
                    DC.MenuvScrollBar.Value = DC.MenuvScrollBar.Maximum - DC.MenuvScrollBar.LargeChange;
                }
                else
                {
                    DC.MenuvScrollBar.Value += DC.MenuvScrollBar.SmallChange;
                }
                DC.PictMenu.Refresh();
            }
        }

        /// <summary>
        /// キャンバスを左に動かす
        /// </summary>
        public void MoveCanvasToLeft()
        {
            // Unlike vertical scrolling, horizontal scrolling does not check OnMouse. It always
            // moves the main view, and only when the bar is visible, which happens only when the
            // zoom rate is above 1.
            if (!DC.HscrollMain.Visible) return;
            if (DC.HscrollMain.Value < DC.HscrollMain.SmallChange)
            {
                DC.HscrollMain.Value = 0;
            }
            else
            {
                DC.HscrollMain.Value -= DC.HscrollMain.SmallChange;
            }
            DrawCanvas(false, 0);
        }

        /// <summary>
        /// キャンバスを右に動かす
        /// </summary>
        public void MoveCanvasToRight()
        {
            if (!DC.HscrollMain.Visible) return;
            // Caps at Maximum - LargeChange, the same right-edge limit used by
            // InitializeMainScrollBar.
            if (DC.HscrollMain.Value + DC.HscrollMain.SmallChange > (DC.HscrollMain.Maximum - DC.HscrollMain.LargeChange))
            {
                DC.HscrollMain.Value = DC.HscrollMain.Maximum - DC.HscrollMain.LargeChange;
            }
            else
            {
                DC.HscrollMain.Value += DC.HscrollMain.SmallChange;
            }

            DrawCanvas(false, 0);
        }

        /// <summary>
        /// メニュー画面のサイズが変わったときの描画変更処理
        /// </summary>
        public void ActionMenuPictSizeChange()
        {
            // A zero-sized box, for example a minimized window, or a menu bitmap that does not
            // exist yet, leaves everything as it is.
            if (DC.PictMenu.Width == 0 || DC.PictMenu.Height == 0)
            {
                return;
            }

            if (DC.MenuCanvas == null)
            {
                return;
            }

            // The scroll bar is shown only while the menu bitmap is taller than the box showing
            // it; otherwise it is hidden and reset to 0.
            if (DC.MenuCanvas.Height > DC.PictMenu.Height)
            {
                InitializeMenuScrollBar();
            }
            else
            {
                UnloadMenuScrollBar();
            }

            DrawMenu();
        }

        /// <summary>
        /// UndoのActionの定義
        /// </summary>
        public async void ActionUnDo()
        {
            // Waits up to 10 × 500 ms = 5 s for the background backup before touching the stacks,
            // without blocking the calling thread. If it is still busy after that, undo goes ahead
            // anyway.
            for (int i = 0; i < 10; i++)
            {
                if (!DC.BackupBW.IsBusy)
                {
                    break;
                }

                await Task.Delay(500);
            }

            // The last UndoStack entry is treated as the state now shown, so undo needs at least
            // two entries. For [A, B, C], C moves to RedoStack, UndoStack becomes [A, B], and a
            // clone of B becomes MDB.DB. The clone keeps later edits from altering the stored
            // snapshot.
            if (DC.UndoStack.Count > 1)
            {
                DC.RedoStack.Add(DC.UndoStack.Last());
                DC.UndoStack.Remove(DC.UndoStack.Last());
                MDB.DB = COM.MakeClone(DC.UndoStack.Last());
                InitializeObject();
                // Uses CanPutStack false and CanClear 2, the same pair that ActionReDo uses.
                DrawCanvas(false, 2);

                // When a grid menu is active (state not 0), its grid is re-initialized so it
                // matches the restored data.
                if (DC.StateMenu != 0)
                {
                    var dgvMenu = DC.PanelMenu.Controls.GetDGV();

                    if (dgvMenu != null)
                    {
                        dgvMenu.Initialize();
                    }
                }
                
            }
        }

        /// <summary>
        /// RedoのActionの定義
        /// </summary>
        public async void ActionReDo()
        {
            // Same wait as in undo: up to ten 500 ms polls until the background backup is idle,
            // then it continues anyway.
            for (int i = 0; i < 10; i++)
            {
                if (!DC.BackupBW.IsBusy)
                {
                    break;
                }

                await Task.Delay(500);
            }

            // Continuing the undo example, RedoStack [C] and UndoStack [A, B] give MDB.DB = clone
            // of C, UndoStack [A, B, C] and RedoStack empty, so C is again the last entry.
            if (DC.RedoStack.Count > 0)
            {
                MDB.DB = COM.MakeClone(DC.RedoStack.Last());
                DC.UndoStack.Add(DC.RedoStack.Last());
                DC.RedoStack.Remove(DC.RedoStack.Last());
                InitializeObject();
                DrawCanvas(false,2);

                if (DC.StateMenu != 0)
                {
                    var dgvMenu = DC.PanelMenu.Controls.GetDGV();

                    if (dgvMenu != null)
                    {
                        dgvMenu.Initialize();
                    }
                }
            }
        }

        public abstract void CopyAction();

        /// <summary>
        /// フォーマットペーストのActionの定義
        /// </summary>
        public virtual void ActionFormatPaste()
        {
            // An object format, when present, wins over a line format. Targets are items that are
            // caught, focused or multi-selected. Segments keep their type. If no item is targeted,
            // the method returns without redrawing.
            if (FCB.Obj != null)
            {
                var objs = MDB.DB.ObjectList.Where(c => (c.Catched || c.Focus || c.MultiSelected) && c.ObjType != GLN.Segment);
                if (!objs.Any()) return;

                foreach (var obj in objs)
                {
                    // Only ObjType is copied. SetInitialize(false) then runs on each changed
                    // object.
                    obj.ObjType = FCB.Obj.ObjType;
                    obj.SetInitialize(false);
                }
            }
            else if (FCB.Line != null)
            {
                var lines = MDB.DB.LineList.Where(c => c.Catched || c.Focus || c.MultiSelected);
                if (!lines.Any()) return;

                foreach (var line in lines)
                {
                    // Lines receive speed and both line types from the copied line, then are
                    // re-initialized.
                    line.Speed = FCB.Line.Speed;
                    line.LineType1 = FCB.Line.LineType1;
                    line.LineType2 = FCB.Line.LineType2;
                    line.SetInitialize();
                }
            }

            // Also runs when neither an object nor a line format is held, in which case nothing
            // was changed.
            DrawCanvas(true, 0);
        }

        /// <summary>
        /// マウスダウン時のActionの定義
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        public virtual void ActionMouseDown(int x, int y)
        {
            // Runs on every press. Objects moved earlier drop out of multi-selection, and if
            // anything was multi-selected, click-to-add is blocked for this click.
            ClearMovedMultiSelectedObject();

            // In state 4, the same state in which ActionMouseUP adds or deletes routing, a press
            // starts a rubber-band drag only when no object or line has focus.
            if (DC.StateMenu == 4)
            {
                if (!MDB.DB.ObjectList.Any(c => c.Focus))
                {
                    if (!MDB.DB.LineList.Any(c => c.Focus))
                    {
                        // ドラッグ中
                        SetDragging();
                    }
                }
            }
            else
            {
                // オブジェクト選択状態を変更
                if (!CFM.ChangeSelectedState(x, y))
                {
                    // When CFM.ChangeSelectedState returns false, the code checks for an object
                    // showing its expand handle. If there is one, the release finishes an
                    // expansion; if not, the press starts a rubber-band drag.
                    DC.IsExpaindingObj = MDB.DB.ObjectList.Where(c => c.IsExpanding).FirstOrDefault();

                    if (DC.IsExpaindingObj == null)
                    {
                        // ドラッグ中
                        SetDragging();
                    }
                }
            }

            // Local helper that captures x and y. bX and bY become the fixed corner for
            // DisplayMultiSelectRange and SelectedMultiObject.
            void SetDragging()
            {
                DC.IsDragging = true;
                DC.bX = x;
                DC.bY = y;
            }
        }

        /// <summary>
        /// マウスアップ時のActionの定義
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        public virtual void ActionMouseUP(int x, int y)
        {
            // 経路追加
            if (DC.StateMenu == 4)
            {
                // State 4 handles routing and returns early, so none of the click handling below
                // runs in that state.
                if (DC.IsDragging)
                {
                    AddorDeleteRoutingMulti(x, y);
                }
                else
                {
                    AddorDeleteRouting();
                }

                InitializeObject();
                DrawCanvas(true, 0);
                return;
            }
            else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                // With Control held, the release copies the selection and pastes it at the
                // pointer. The view is reset and redrawn only when something was pasted.
                if (ActionCopyAndPaste(x, y))
                {
                    InitializeObject();
                    DrawCanvas(true, 0);
                }

                return;
            }
            else if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt && AddLine())
            {
                DrawCanvas(true, 0);
                return;
            }
            else if (DC.IsDragging)
            {
                // 複数オブジェクトが選択されたとき
                if (ActionMultiSelect(x, y))
                {
                    return;
                }
            }

            // 左クリックのとき

            bool canDraw = true;    // Canvas描画要否

            // Finishing an expand drag has the subclass apply the expansion, then clears the
            // handle so later moves fall back to hover handling.
            if (DC.IsExpaindingObj != null)
            {
                // 拡大線を表示させたマウスハンドラを移動させて拡張ビジネスロジック
                ActionExpandObjectWithDrag();
                DC.IsExpaindingObj = null;
                canDraw = true;
            }
            else if (cfg.data.CanAddOneClick && AddObjectWithPixel(new Pixel(x, y)))
            {
                // 空欄クリック時のオブジェクト追加
                canDraw = true;
            }
            else if (AddLine())
            {
                // 線追加
                canDraw = true;
            }
            else if (MDB.DB.ObjectList.Any(c => c.Dragging))
            {
                // オブジェクト追加（クリック）又はMOVE
                if (ClickorDragObject(x, y))
                {
                    canDraw = false;
                }
            }
            else if (CFM.ClickLine())
            {
                // In and Out選択
                canDraw = false;
            }

            if (canDraw)
            {
                InitializeObject();
            }

            // Every plain release ends with a redraw using CanPutStack true, whether or not
            // anything changed.
            DrawCanvas(true, 0);
        }

        /// <summary>
        ///  トリムのActionの定義
        /// </summary>
        public void ActionTrim()
        {
            // Copy must come before delete, so the copied items are taken while they still exist.
            CopyAction();
            ActionDeleteObject();
            DrawCanvas(true, 0);
        }

        /// <summary>
        /// ペーストのActionの定義
        /// </summary>
        public void ActionPaste(Pixel p)
        {
            PasteObjects(p);
            DrawCanvas(true, 0);
        }

        /// <summary>
        /// オールセレクトのActionの定義
        /// </summary>
        public void ActionAllSelect()
        {
            // Marks every object and line, visible or not, as multi-selected. The redraw uses
            // CanPutStack false because only selection changed.
            MDB.DB.ObjectList.ForEach(c => c.MultiSelected = true);
            MDB.DB.LineList.ForEach(c => c.MultiSelected = true);
            DrawCanvas(false, 0);
        }

        /// <summary>
        /// マウスムーブ時のActionの定義
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        public virtual async void ActionMouseMove(int x, int y)
        {
            if (isMouseMoving)
            {
                return;
            }

            isMouseMoving = true;

            // The latest pointer position is stored even when the branches below do nothing with
            // it.
            DC.IniX = x;
            DC.IniY = y;

            if (MDB.DB.ObjectList.Any(c => c.Dragging))
            {
                // オブジェクトのドラッグが行われたとき
                CFM.MoveObjectWithDragPredict(new Pixel(x, y));

                // When the predicted move produces any object flagged IsPredict, Catched is
                // cleared on all objects.
                if (MDB.DB.ObjectList.Any(c => c.IsPredict))
                {
                    MDB.DB.ObjectList.ForEach(c => c.Catched = false);
                }

                // Canvas描画
                DrawCanvas(false, 0);
            }
            else if (DC.IsExpaindingObj != null)
            {
                // Linkマークのドラッグが行われたとき
                CFM.ExpandingObjectPredict(new Pixel(x, y));

                // Canvas描画
                DrawCanvas(false, 0);
            }
            else
            {
                // フォーカスをあてる
                ChangeFocusState(x, y);

                // オブジェクト拡大マークの切替
                if (DC.StateMenu != 4)
                {
                    // Expand handles are not switched in state 4, the routing state.
                    ChangeExpandState(x, y);
                }

                // マウスの形の変更
                ChangeMouseForm();

                // Canvas描画
                DrawCanvas(false, 0);

                if (DC.IsDragging)
                {
                    // The selection rectangle is painted onto mainG after DrawCanvas, so it lies
                    // on top of the freshly drawn canvas.
                    DisplayMultiSelectRange(x, y);
                }
            }

            // 一定時間待機
            await Task.Delay(SVM.DisplayDelay);

            // 次のマウスムーブ処理を有効化
            isMouseMoving = false;
        }

        /// <summary>
        /// 回線の選択イベント
        /// </summary>
        public void ChangeLine_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = (ToolStripMenuItem)sender;
            // Finds the cable definition whose Text equals the clicked menu item's text; the first
            // match wins, and no match changes nothing.
            ItemsCableDL data = cfg.data.DB.CableDL.Where(c => c.Text == menu.Text).FirstOrDefault();
            if (data == null) return;

            // Affects every line that is caught, selected, multi-selected or focused. No redraw
            // happens here.
            var targetline = MDB.DB.LineList.Where(c => c.Catched || c.Selected || c.MultiSelected || c.Focus);
            foreach (var line in targetline)
            {
                line.LineType1 = data.Category1;
                line.LineType2 = data.Category2;
                line.Speed = data.Speed;
                line.SetInitialize();
            }
        }

        /// <summary>
        /// 線本数を変更
        /// </summary>
        public void ChangeLineNumber_Click(object sender, EventArgs e)
        {
            if(sender == null)
            {
                throw new ArgumentNullException();
            }

            // The menu text is the wanted number of ports. A text that ParseEx turns into 0 leaves
            // everything unchanged.
            int val = ((ToolStripMenuItem)sender).Text.ParseEx(0);
            if (val == 0) return;

            // Uses the first enabled, caught or focused PortDL entry. Its group is every PortDL
            // entry with the same source and destination in the same direction.
            var selectedLine = MDB.DB.PortDL.Where(c => c.IsEnabled && (c.Catched || c.Focus)).FirstOrDefault();
            var samePortLines = MDB.DB.PortDL.Where(c => c.SrcHostCS == selectedLine.SrcHostCS && c.DstHostCS == selectedLine.DstHostCS);

            // samePortLines is a deferred query, so each Count() walks PortDL again. Nothing is
            // removed until RemoveAll, so the count stays the same through both branches.
            if (samePortLines.Count() == val) return;

            // 増やす
            if (samePortLines.Count() < val)
            {
                // New ports copy the menu line whose two types and speed match the selected port.
                // For example, a count of 2 and a value of 4 make two AddLine calls between the
                // same endpoints.
                var menuLine = DC.MenuLines.Where(c => c.LineType1 == selectedLine.LineType1
                                                 && c.LineType2 == selectedLine.LineType2
                                                 && c.Speed == selectedLine.Speed).FirstOrDefault();
                var addNum = val - samePortLines.Count();
                for (int i = 0; i < addNum; i++)
                {
                    AddLine(selectedLine.SrcHostCS, selectedLine.DstHostCS, menuLine);
                }
            }
            else
            {
                // 減らす
                int count = 0;

                // Marks ports that are not yet deleted, together with their pairs, until enough
                // are marked. For example, a count of 5 and a value of 2 marks 3. All marked
                // entries are then removed from PortDL in one pass.
                foreach (var child in samePortLines.Where(c => c.Flag != TF.Del))
                {
                    child.Flag = TF.Del;
                    child.PairPortDL.Flag = TF.Del;
                    count++;

                    if(count == samePortLines.Count() - val) break;
                }
                MDB.DB.PortDL.RemoveAll(c => c.Flag == TF.Del);

                // Both endpoint objects are re-initialized after ports are removed.
                selectedLine.SrcHostCS.SetInitialize(false);
                selectedLine.DstHostCS.SetInitialize(false);
            }
        }

        public void AddObjectWithDragAndDrop(MouseEventArgs e)
        {
            // Adds an object only when the release X is negative, meaning the button was released
            // to the left of the raising control's origin, while a menu object was being dragged.
            // The drag state is cleared in every case.
            if (e == null) throw new ArgumentNullException();

            // ドラッグアンドドロップ時 : オブジェクト追加
            if (e.X < 0 && DC.DragStartMenuObj != null)
            {
                var startPoint = DC.PictMain.PointToClient(Cursor.Position);
                // The position is taken again in main picture coordinates and shifted by the
                // scroll offsets into canvas coordinates. For example, a client point (100, 50)
                // with horizontal scroll 300 gives Pixel(400, 50).
                AddObject(new Pixel(startPoint.X + DC.HscrollMain.Value, startPoint.Y + DC.VscrollMain.Value), DC.DragStartMenuObj);
            }

            // ドラッグ状態の解除
            DC.DragStartMenuObj = null;
        }

        /// <summary>
        /// メイン画面のサイズが変わったときの描画変更処理
        /// </summary>
        public void ActionMainPictSizeChange()
        {
            // A canvas shown from a table tab is resized before the tab switch points SVM at it
            // (SVM.ComCB has no board for a table), and the switch draws it anyway.
            if (SVM.DetailTopologyType == GLN.TYPE_TABLE) return;
            SetMainCanvas(false);
        }

        public void SetMenuObjectAtDragStart(Point p)
        {
            // The new-item entry cannot be dragged. The grab offset inside the menu item is kept
            // so the preview and drop stay under the same point. For example, p(130, 70) on an
            // item at Left 100, Top 60 stores (30, 10).
            var menu = DC.MenuObjects.Where(c => !(c is ItMenuObjectNew)).Where(c => c.Focus).FirstOrDefault();
            if (menu == null) return;

            DC.DragStartMenuObj = menu;
            DC.DragPosition = new Point(p.X - menu.Left, p.Y - menu.Top);
        }

        public void SelectedMenuObject()
        {
            // Object and line menus are handled separately, so one call can act on both a focused
            // object item and a focused line item.
            var objMenu = DC.MenuObjects.Where(c => c.Focus).FirstOrDefault();

            if (objMenu != null)
            {
                // The new-item entry opens the edit dialog modally. The menu is then rebuilt,
                // because the dialog may have changed the item definitions.
                if(objMenu is ItMenuObjectNew)
                {
                    // 新規選択時、メニュー画面詳細設定
                    using (FmObjectMenuEdit FmObjMenuEdit = new FmObjectMenuEdit(null))
                    {
                        FmObjMenuEdit.ShowDialog();
                    }

                    //メニュー再描画　※編集の可能性のため必ずメニュー再設定
                    SetMenu();
                }
                else
                {
                    // Selection is exclusive: every other object item is deselected first.
                    DC.MenuObjects.ForEach(c => c.Selected = false);
                    objMenu.Selected = true;
                }
            }

            var lineMenu = DC.MenuLines.Where(c => c.Focus).FirstOrDefault();
            
            if(lineMenu != null)
            {
                if (lineMenu is ItMenuLineNew)
                {
                    // 新規選択時、メニュー画面詳細設定
                    using (FmLineMenuEdit FmLineMenuEdit = new FmLineMenuEdit(null))
                    {
                        FmLineMenuEdit.ShowDialog();
                    }

                    //メニュー再描画　※編集の可能性のため必ずメニュー再設定
                    SetMenu();
                }
                else
                {
                    DC.MenuLines.ForEach(c => c.Selected = false);
                    lineMenu.Selected = true;
                }
            }

            DrawMenu();
        }

        public void ForcusMenuObject(int X, int Y)
        {
            // マウスフォーカスの変更
            DC.MenuObjects.ForEach(c => c.Focus = c.JudgeIsFocus(X, Y));
            DC.MenuLines.ForEach(c => c.Focus = c.JudgeIsFocus(X, Y));
            DrawMenu();

            // ドラッグクリック中のオブジェクトを表示
            if (DC.DragStartMenuObj != null)
            {
                // ドラッグ中のオブジェクトを取得
                var startPoint = DC.PictMain.PointToClient(Cursor.Position);

                // While a menu object is being dragged, the pointer is converted to canvas
                // coordinates (client position plus scroll) and a preview is drawn there.
                DrawPreObject(new Pixel(startPoint.X + DC.HscrollMain.Value, startPoint.Y + DC.VscrollMain.Value));
            }
        }

        /// <summary>
        /// DB情報に基づくメニューの設定
        /// </summary>
        public void SetMenu()
        {
            // Order matters: the item list is built first, then the menu bitmap is sized for it,
            // then it is drawn.
            MakeMenuList();
            SetMenuCanvas();
            DrawMenu();
        }

        #endregion

        #endregion

        #region >> DataGridView：サブルーチン ※通常はここで処理


        /// <summary>
        /// サイズ選択を表示
        /// </summary>
        public void DisplayLargeItemSelection()
        {
            // 表示切替
            CommonDisplaySelection(DC.LiDGV, DC.SiDGV);

            //アイテム選択
            ItemsLI li = MDB.DB.LIDL.Where(c => c.ID == cfg.data.LiID).FirstOrDefault();
            if (li != null)
            {
                // The grid row index is the item's index in LIDL, so the grid rows must be in the
                // same order as LIDL.
                DC.LiDGV.CurrentCell = DC.LiDGV[DC.LiDGV.GetName("LargeItem"), MDB.DB.LIDL.IndexOf(li)];
            }

            // Turned on only after the current cell is set; ActionCloseLISelection turns it off
            // again.
            DC.LiDGV.IsEnableSelectionChangeEvent = true;
        }

        #endregion

        #region >> パネル：サブルーチン ※通常はここで処理

        /// <summary>
        /// オブジェクト情報詳細を表示
        /// </summary>
        public async virtual void DisplayObjectInformation()
        {
            // A focused object takes precedence over a focused line. When neither has focus, the
            // hint is hidden.
            var obj = focusObject;
            var line = focusLine;

            if (obj != null)
            {
                //既に表示されているHintならば抜ける
                if (DC.LabelHint.CheckIsVisible(obj))
                {
                    return;
                }

                //一定時間マウスがそのオブジェクト上に停まっていること確認
                var hasDone = await WaitObjAction();

                // ドラッグ中ならば抜ける
                if (MDB.DB.ObjectList.Any(c => c.Dragging)) return;

                if (hasDone)
                {
                    //オブジェクトの情報を表示
                    float x = obj.Right + 5f - DC.HscrollMain.Value;
                    // The hint goes 5 px right of the object, at its vertical centre, in view
                    // coordinates. For example, Right 400 with horizontal scroll 100 gives x 305.
                    float y = obj.Top - DC.VscrollMain.Value + obj.Height / 2f;
                    DC.LabelHint.ShowHint(obj, DC.PictMain, (int)x, (int)y, DC.HscrollMain.Value, DC.VscrollMain.Value);
                }
            }
            else if (line != null)
            {
                //既に表示されているHintならば抜ける
                if (DC.LabelHint.CheckIsVisible(line))
                {
                    return;
                }

                //一定時間マウスがその線上に停まっていること確認
                var hasDone = await WaitLineAction();

                // ドラッグ中ならば抜ける
                if (MDB.DB.ObjectList.Any(c => c.Dragging)) return;

                if (hasDone)
                {
                    //線の情報を表示
                    float x = line.Right + 5f - DC.HscrollMain.Value;
                    // For a line, the hint sits 5 px right of it, halfway between Top and Under,
                    // minus the vertical scroll.
                    float y = (line.Top + line.Under) / 2f - DC.VscrollMain.Value;
                    DC.LabelHint.ShowHint(line, DC.PictMain, (int)x, (int)y, DC.HscrollMain.Value, DC.VscrollMain.Value);
                }
            }
            else
            {
                DC.LabelHint.HideHint();
            }
        }

        /// <summary>
        /// サイズ選択の非表示
        /// </summary>
        public void ActionCloseLISelection()
        {
            //アイテム非表示化、スプリッターの修正
            DC.LiDGV.IsEnableSelectionChangeEvent = false;
            // Collapses Panel1 to zero width and locks the splitter, which undoes the layout set
            // by CommonDisplaySelection.
            DC.SplitMain.IsSplitterFixed = true;
            DC.SplitMain.Panel1MinSize = 0;
            DC.SplitMain.SplitterDistance = 0;
        }

        /// <summary>
        /// ドラッグアンドドロップ(1)
        /// </summary>
        public void ActionDgvMouseUp(MouseEventArgs e)
        {
            // Unlike AddObjectWithDragAndDrop, this drop does not use DragStartMenuObj.
            // AddObjectWithPixel picks the item from whichever grid the current menu state uses.
            if (e == null)
            {
                throw new ArgumentNullException();
            }
            
            // ドラッグアンドドロップ時のオブジェクト制作
            if (e.X < 0)
            {
                var startPoint = DC.PictMain.PointToClient(Cursor.Position);
                // Converts the cursor to main picture coordinates plus scroll offsets, the same
                // conversion used for menu drops.
                AddObjectWithPixel(new Pixel(startPoint.X + DC.HscrollMain.Value, startPoint.Y + DC.VscrollMain.Value));
            }
        }

        #endregion

        #region >> ボタン

        /// <summary>
        /// ボタンレイアウトの調整
        /// </summary>
        public void SetBtnLayout()
        {
            // Each button is moved to the right edge of Panel2. Only the first button in control
            // order also sizes the menu panel. For example, a 300 px panel with an 80 px button
            // gives Left 220 and a menu width of 220.
            bool first = true;
            foreach (Control control in DC.Split.Panel2.Controls)
            {
                //ボタンはパネルの右端に寄せる
                if (control is Button)
                {
                    control.Left = DC.Split.Panel2.Width - control.Width;

                    //最初の一回はメニューサイズも併せて変更する
                    if (first)
                    {
                        DC.PanelMenu.Width = DC.Split.Panel2.Width - control.Width;
                        DC.PanelMenu.Height = DC.Split.Panel2.Height;
                        first = false;
                    }
                }
            }
        }


        //-- スクロールバーの動作を定義

        private void MenuvScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Handler attached in InitializeMenuScrollBar; a refresh repaints at the new offset.
            DC.PictMenu.Refresh();
        }

        private void ScrollMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Shared by both main bars; it refreshes the picture box instead of calling
            // DrawCanvas.
            DC.PictMain.Refresh();
        }

        #endregion

        #endregion

        #region >> メソッド（サブ処理：各サブクラスで用いるメソッド）：サブクラスでオーバーライド

        /// <summary>
        /// メニューオブジェクトリストの更新
        /// </summary>
        protected abstract void MakeMenuList();

        /// <summary>
        /// オブジェクトにフォーカスをあてる
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected abstract void ChangeFocusState(int x, int y);

        /// <summary>
        /// オブジェクトでエキスパンド矢印が動いているとき、マウスの形を変えるメソッド
        /// </summary>
        protected abstract void ChangeExpandState(int x, int y);

        /// <summary>
        /// さまざまな状態でマウスの形を変更するメソッド
        /// </summary>
        protected abstract void ChangeMouseForm();

        /// <summary>
        /// クリック時に編集中のオブジェクトを取得
        /// </summary>
        /// <returns></returns>
        protected abstract BsItemsObject GetCatchedorFocusObject(int x, int y);

        /// <summary>
        /// クリック時に編集中の線を取得
        /// </summary>
        /// <returns></returns>
        protected abstract BsItemsLine GetCatchedorFocusLine(int x, int y);

        /// <summary>
        /// メニュー画面を取得
        /// </summary>
        protected abstract void ShowEditForm(BaseItems obj);

        /// <summary>
        /// ダブルクリック時のオブジェクト初期化
        /// </summary>
        public abstract void InitializeObject(bool canCloseEdit = true);

        /// <summary>
        /// 他のオブジェクトの移動
        /// </summary>
        /// <param name="grid"></param>
        public abstract void MoveOtherObject(Grid grid);

        /// <summary>
        /// メニューキャンバスの初期化
        /// </summary>
        protected abstract void SetMenuCanvas();

        /// <summary>
        /// クリップボードにコピーされているかの判定
        /// </summary>
        protected abstract void PasteHostObjects(Dictionary<string, string> hostDic, Pixel pixel);
        /// <summary>
        /// Receives the dictionary that PasteHostObjects filled in the same PasteObjects call, so
        /// hosts must be pasted before lines.
        /// </summary>
        protected abstract void PasteLineObjects(Dictionary<string, string> hostDic);

        /// <summary>
        /// 複数オブジェクトの選択
        /// </summary>
        /// <param name="bX"></param>
        /// <param name="bY"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        protected abstract bool SelectedMultiObject(int bX, int bY, int x, int y);

        /// <summary>
        /// オブジェクトの追加
        /// </summary>
        /// <param name="pixel"></param>
        /// <param name="menuObj"></param>
        protected abstract void AddObject(Pixel pixel, BsItMenuObj menuObj);
        /// <summary>
        /// AddObjectWithPixel chooses the overload by menu state: menu object in state 0, device in
        /// 1, host (physical topology) or VRF in 2, segment in 3.
        /// </summary>
        protected abstract void AddObject(Pixel pixel, ItemsDevice device);
        protected abstract void AddObject(Pixel pixel, ItemsHostDL host);
        protected abstract void AddObject(Pixel pixel, ItemsVRF vrf);
        protected abstract void AddObject(Pixel pixel, ItemsSegDL segment);

        /// <summary>
        /// ライン追加
        /// </summary>
        protected abstract bool AddLine(BsItemsObject obj1 = null, BsItemsObject obj2 = null, ItMenuLine menuLine = null);

        /// <summary>
        /// 編集判定
        /// </summary>
        protected abstract bool CheckIsChangedData(DBnetData savedDB, DBnetData orgDB);

        /// <summary>
        /// クリック可能状態判定
        /// </summary>
        /// <returns></returns>
        public abstract bool GetCanChangeObj();

        /// <summary>
        /// クリック可能状態判定
        /// </summary>
        /// <returns></returns>
        public abstract bool GetCanChangeLine();

        /// <summary>
        /// 対象オブジェクト変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public abstract void ChangeObj_Click(object sender, EventArgs e);

        /// <summary>
        /// 選択したオブジェクトを業者間線に追加
        /// </summary>
        protected abstract void ActionExpandObjectWithDrag();
        #endregion

        #region >> 　メソッド　（サブ処理：抽象）

        /// <summary>
        /// メインキャンバスの初期化（抽象を含む）
        /// </summary>
        protected virtual void SetMainCanvas(bool isInitialize)
        {
            // The cursor position is captured before the layout changes, so
            // InitializeMainScrollBar can keep the point under the pointer in view. sizeFrag is 1
            // on initialization and 2 otherwise.
            Point cp = DC.PictMain.PointToClient(Cursor.Position);
            int sizeFrag = 2;
            if (isInitialize) sizeFrag = 1;

            SetMainPict();

            // A zero width or height leaves the existing bitmap untouched; Bitmap does not accept
            // a zero size.
            if (DC.PictMain.Width == 0 || DC.PictMain.Height == 0)
            {
                return;
            }

            // The bitmap is the picture box size times the zoom rate. For example, 800×600 at a
            // rate of 1.5 gives 1200×900.
            DC.MainCanvas = new Bitmap((int)(DC.PictMain.Width * SVM.ComCB.ScaleRate), (int)(DC.PictMain.Height * SVM.ComCB.ScaleRate));

            // Scroll bars exist only above 100 %. At 1 or below, they are hidden and their values
            // reset to 0.
            if (SVM.ComCB.ScaleRate > 1)
            {
                InitializeMainScrollBar(cp);
            }
            else
            {
                UnloadMainScrollBar();
            }

            // mainG must be made after the new bitmap; one made earlier would still draw on the
            // old bitmap.
            DC.mainG = Graphics.FromImage(DC.MainCanvas);

            DrawCanvas(true, sizeFrag);
        }

        protected virtual void SetMainPict()
        {
            // Fits the fixed INI_OBJ_WIDTH:INI_OBJ_HEIGHT ratio into MainPanel. height fills the
            // panel width, and width fills the panel height. Multiplying before dividing limits
            // integer truncation.
            int height = SVD.INI_OBJ_HEIGHT * DC.MainPanel.Width / SVD.INI_OBJ_WIDTH;
            int width = SVD.INI_OBJ_WIDTH * DC.MainPanel.Height / SVD.INI_OBJ_HEIGHT;

            // When the full-width height fits, the box is width-bound and centred vertically. With
            // a ratio of 4:3 and a 1000×900 panel, height is 750, so the box is 1000×750 at y =
            // 75.
            if (height < DC.MainPanel.Height)
            {
                // When zoomed, the picture box fills the panel and the bars scroll the larger
                // bitmap. RowH and RowW still get the ratio-fitted size.
                if (SVM.ComCB.ScaleRate > 1)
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

                SVM.ComCB.RowH = height;
                SVM.ComCB.RowW = DC.PictMain.Width;
            }
            else
            {
                // Otherwise the box is height-bound and centred horizontally at the fitted width.
                if (SVM.ComCB.ScaleRate > 1)
                {
                    DC.PictMain.Dock = DockStyle.Fill;
                    DC.PictMain.Width = DC.MainPanel.Width;
                    DC.PictMain.Height = DC.MainPanel.Height;
                    DC.PictMain.Location = new Point(0, 0);
                }
                else
                {
                    DC.PictMain.Dock = DockStyle.None;
                    DC.PictMain.Width = width;
                    DC.PictMain.Height = DC.MainPanel.Height;
                    DC.PictMain.Location = new Point(DC.MainPanel.Width / 2 - width / 2, 0);
                }

                SVM.ComCB.RowH = DC.PictMain.Height;
                SVM.ComCB.RowW = width;
            }
        }

        /// <summary>
        /// メニュー画面のスクロールバーを初期化
        /// </summary>
        protected void InitializeMenuScrollBar()
        {
            //位置変更
            DC.MenuvScrollBar.Visible = true;
            // The bar overlays the right edge of the menu box and spans its full height.
            DC.MenuvScrollBar.Left = DC.PictMenu.Left + DC.PictMenu.Width - DC.MenuvScrollBar.Width;
            DC.MenuvScrollBar.Top = DC.PictMenu.Top;
            DC.MenuvScrollBar.Height = DC.PictMenu.Height;

            //値初期化
            DC.MenuvScrollBar.Value = 0;
            DC.MenuvScrollBar.Minimum = 0;

            //スクロールバープロパティ
            DC.MenuvScrollBar.LargeChange = DC.MenuCanvas.Height / 10;
            DC.MenuvScrollBar.SmallChange = DC.MenuCanvas.Height / 20;
            DC.MenuvScrollBar.Maximum = DC.MenuCanvas.Height - DC.PictMenu.Height + DC.MenuvScrollBar.LargeChange;

            // Removing before adding keeps repeated calls to a single subscription; removing a
            // handler that is not attached does nothing.
            DC.MenuvScrollBar.Scroll -= new ScrollEventHandler(MenuvScrollBar_Scroll);
            DC.MenuvScrollBar.Scroll += new ScrollEventHandler(MenuvScrollBar_Scroll);
        }

        /// <summary>
        /// メイン画面のスクロールバーを初期化
        /// </summary>
        protected virtual void InitializeMainScrollBar(Point cp)
        {
            // Only a negative coordinate, meaning the pointer is left of or above the box, falls
            // back to the box centre.
            if (cp.X < 0 || cp.Y < 0)
            {
                cp = new Point(DC.PictMain.Width / 2, DC.PictMain.Height / 2);
            }

            // スクロールバー位置の計算（表示領域の中心を維持）
            double scrollX = DC.MainCanvas.Width * (double)(cp.X + DC.HscrollMain.Value) / (double)DC.HscrollMain.CanvasWidth - DC.PictMain.Width / 2;
            // Worked through horizontally: old width 800, scroll 0, pointer 600, new bitmap 1600,
            // box 800 gives 1600·600/800 − 400 = 800. The cap below is 1600 − 800 = 800, so Value
            // becomes 800.
            double scrollY = DC.MainCanvas.Height * (double)(cp.Y + DC.VscrollMain.Value) / (double)DC.VscrollMain.CanvasHeight - DC.PictMain.Height / 2;

            //-- 縦スクロールバー設定

            //位置変更
            DC.VscrollMain.Visible = true;
            DC.VscrollMain.Left = DC.PictMain.Left + DC.PictMain.Width - DC.VscrollMain.Width;
            DC.VscrollMain.Top = DC.PictMain.Top;
            DC.VscrollMain.Height = DC.PictMain.Height;

            //最大最小
            DC.VscrollMain.Minimum = 0;

            // スクロールバープロパティ
            DC.VscrollMain.LargeChange = DC.MainCanvas.Height / 10;
            DC.VscrollMain.SmallChange = DC.MainCanvas.Height / 20;
            // As with the menu bar, Maximum − LargeChange equals bitmap height minus box height,
            // the largest offset that still fills the view.
            DC.VscrollMain.Maximum = DC.MainCanvas.Height - DC.PictMain.Height + DC.VscrollMain.LargeChange;

            //キャンパスの大きさ格納
            DC.VscrollMain.CanvasHeight = DC.MainCanvas.Height;

            // Values outside 0 to Maximum − LargeChange are clamped, because the bar cannot hold a
            // value past its range.
            if (scrollY < 0)
            {
                DC.VscrollMain.Value = 0;
            }
            else if (scrollY > DC.VscrollMain.Maximum - DC.VscrollMain.LargeChange)
            {
                DC.VscrollMain.Value = DC.VscrollMain.Maximum - DC.VscrollMain.LargeChange;
            }
            else
            {
                DC.VscrollMain.Value = (int)scrollY;
            }

            //スクロール動作情報登録
            DC.VscrollMain.Scroll -= new ScrollEventHandler(ScrollMain_Scroll);
            DC.VscrollMain.Scroll += new ScrollEventHandler(ScrollMain_Scroll);

            //-- 横スクロールバー設定

            //位置変更
            DC.HscrollMain.Visible = true;
            // The horizontal bar lies along the bottom edge of the picture box, across its full
            // width.
            DC.HscrollMain.Top = DC.PictMain.Top + DC.PictMain.Height - DC.HscrollMain.Height;
            DC.HscrollMain.Left = DC.PictMain.Left;
            DC.HscrollMain.Width = DC.PictMain.Width;

            //最大最小
            DC.HscrollMain.Minimum = 0;

            //スクロールバープロパティ
            DC.HscrollMain.LargeChange = DC.MainCanvas.Width / 10;
            DC.HscrollMain.SmallChange = DC.MainCanvas.Width / 20;
            DC.HscrollMain.Maximum = DC.MainCanvas.Width - DC.PictMain.Width + DC.HscrollMain.LargeChange;

            //キャンパスの大きさ格納
            DC.HscrollMain.CanvasWidth = DC.MainCanvas.Width;

            if (scrollX < 0)
            {
                DC.HscrollMain.Value = 0;
            }
            else if (scrollX > DC.HscrollMain.Maximum - DC.HscrollMain.LargeChange)
            {
                DC.HscrollMain.Value = DC.HscrollMain.Maximum - DC.HscrollMain.LargeChange;
            }
            else
            {
                DC.HscrollMain.Value = (int)scrollX;
            }

            //動作情報登録
            DC.HscrollMain.Scroll -= new ScrollEventHandler(ScrollMain_Scroll);
            DC.HscrollMain.Scroll += new ScrollEventHandler(ScrollMain_Scroll);
        }

        /// <summary>
        /// メニュー画面のスクロールバーの削除
        /// </summary>
        protected void UnloadMenuScrollBar()
        {
            // Hides the bar, resets its value and detaches the refresh handler.
            DC.MenuvScrollBar.Visible = false;
            DC.MenuvScrollBar.Value = 0;
            DC.MenuvScrollBar.Scroll -= new ScrollEventHandler(MenuvScrollBar_Scroll);
        }

        /// <summary>
        /// メイン画面のスクロールバーの削除
        /// </summary>
        protected virtual void UnloadMainScrollBar()
        {
            DC.HscrollMain.Visible = false;
            DC.VscrollMain.Visible = false;
            DC.HscrollMain.Value = 0;
            DC.VscrollMain.Value = 0;
            // Resets the stored canvas size to the unzoomed box size, so the next zoom-in computes
            // its centre from a 1:1 canvas with zero scroll.
            DC.HscrollMain.CanvasWidth = DC.PictMain.Width;
            DC.VscrollMain.CanvasHeight = DC.PictMain.Height;
            DC.HscrollMain.Scroll -= new ScrollEventHandler(ScrollMain_Scroll);
            DC.VscrollMain.Scroll -= new ScrollEventHandler(ScrollMain_Scroll);

        }

        /// <summary>
        /// メニュー画面の描画
        /// </summary>
        private void DrawMenu()
        {
            // キャンパスの空白化処理
            DC.MenuG.Clear(Color.White);

            // メニュー画面のオブジェクトの配置
            DC.MenuObjects.ForEach(c => c.Draw(DC.MenuG));

            // メニュー画面の回線の配置
            DC.MenuLines.ForEach(c => c.Draw(DC.MenuG));

            //作成した図を表示
            DC.PictMenu.Image = DC.MenuCanvas;
        }

        /// <summary>
        /// コピーと同時のペーストの定義
        /// </summary>
        protected virtual bool ActionCopyAndPaste(int x, int y)
        {
            // Pastes at the release point; returns false when the clipboard holds no hosts.
            CopyAction();
            return PasteObjects(new Pixel(x, y));
        }



        /// <summary>
        /// エディットボックスを閉じる処理
        /// </summary>
        protected void CloseEditBox()
        {
            // The box is disposed and the reference cleared, so a second call does nothing.
            if (DC.FmObjectEditBox != null)
            {
                DC.FmObjectEditBox.Dispose();
                DC.FmObjectEditBox = null;
            }
        }

        /// <summary>
        /// 複数選択の範囲の表示
        /// </summary>
        protected void DisplayMultiSelectRange(int x, int y, Graphics grap = null)
        {
            // When no Graphics is passed, it draws onto the main canvas.
            if (grap == null) grap = DC.mainG;

            //複数オブジェクト用の線を一回分書き込む
            int pLeft;
            int pTop;
            int pWidth = 0;
            int pHegit = 0;

            // Normalizes the rectangle so any drag direction works. For example, a start X of 300
            // and a current X of 100 give Left 100 and Width 200.
            if (x < DC.bX)
            {
                pLeft = x;
                pWidth = DC.bX - x;
            }
            else
            {
                pLeft = DC.bX;
                pWidth = x - DC.bX;
            }

            if (y < DC.bY)
            {
                pTop = y;
                pHegit = DC.bY - y;
            }
            else
            {
                pTop = DC.bY;
                pHegit = y - DC.bY;
            }

            //複数オブジェクト選択中を示す薄線を書く
            grap.FillRectangle(CRB.MultiSelect, pLeft, pTop, pWidth, pHegit);
        }

        /// <summary>
        /// ドラッグ or クリック時：オブジェクト動作
        /// </summary>
        protected virtual bool ClickorDragObject(int x, int y)
        {
            // Acts only when an object is being dragged and no object is Catched.
            BsItemsObject dragging = MDB.DB.ObjectList.Where(c => c.Dragging).FirstOrDefault();
            BsItemsObject catched = MDB.DB.ObjectList.Where(c => c.Catched).FirstOrDefault();

            // Dragが終わったとき
            if (dragging != null && catched == null)
            {
                // クリック時もしくは移動距離がない時
                if (DC.IsClick || (dragging.X == dragging.PreX && dragging.Y == dragging.PreY))
                {
                    //オブジェクトの状態を初期化
                    InitializeObject();

                    //Dragging中だったオブジェクトのみドロップ
                    dragging.Dragging = false;
                    dragging.Catched = true;
                    return true;
                }
                else
                {
                    //オブジェクト初期化はせず移動させる
                    CFM.MoveObjectWithDrag();
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 行った操作の解除
        /// </summary>
        protected void ClearMovedMultiSelectedObject()
        {
            // With any multi-selection present, this sets DC.IsStoppingAddObject, which makes
            // AddObjectWithPixel add nothing.
            if (MDB.DB.ObjectList.Any(c => c.MultiSelected))
            {
                DC.IsStoppingAddObject = true;
            }

            // Moveしたオブジェクトを選択状態解除
            MDB.DB.ObjectList.Where(c => c.IsMoved).ForEach(c => c.MultiSelected = false);

            MDB.DB.ObjectList.ForEach(c => c.IsMoved = false);
        }

        /// <summary>
        /// 選択しているオブジェクト描画
        /// </summary>
        private bool AddObjectWithPixel(Pixel pixel)
        {
            // 複数オブジェクトがMove中ならばオブジェクト作成を止める
            if (DC.IsStoppingAddObject)
            {
                return false;
            }

            //オブジェクトが選択されているならば解除
            if (MDB.DB.ObjectList.Any(c => c.Dragging || c.Focus || c.Catched || c.MultiSelected))
            {
                return false;
            }

            if (MDB.DB.LineList.Any(c => c.Selected || c.Focus || c.Catched || c.MultiSelected))
            {
                return false;
            }

            //選択中のオブジェクトを梱包
            if(DC.StateMenu == 0)
            {
                BsItMenuObj menuObj = DC.MenuObjects.Where(c => c.Selected).FirstOrDefault();

                if (menuObj == null)
                {
                    return false;
                }

                AddObject(pixel, menuObj);
            }
            else if (DC.StateMenu == 1)
            {
                // State 1 adds the device whose name equals the text of the device grid's current
                // cell.
                ItemsDevice device = MDB.DB.DeviceDL.Where(c => c.DeviceName == DC.DeviceDGV.CurrentCell.ValStr()).FirstOrDefault();

                if (device == null)
                {
                    return false;
                }

                AddObject(pixel, device);
            }
            else if (DC.StateMenu == 2)
            {
                if (DC.MenuHostDGV.CurrentCell == null)
                {
                    return false;
                }

                if (DC.MenuHostDGV.CurrentCell.RowIndex < 0)
                {
                    return false;
                }

                // State 2 scans every cell. In each row, the first selected cell adds one host or
                // VRF, all at the same pixel. The name or ID is read from PhyHostDGV or LogHostDGV
                // at the same row index, so those grids' rows must line up with MenuHostDGV.
                for (int i = 0; i < DC.MenuHostDGV.Rows.Count; i++)
                {
                    for (int j = 0; j < DC.MenuHostDGV.Columns.Count; j++)
                    {
                        if (DC.MenuHostDGV[j, i].Selected)
                        {
                            if (SVM.TopologyType == GLN.TYPE_PHY)
                            {
                                ItemsHostDL host = MDB.DB.HostDL.Where(c => c.HostName == DC.PhyHostDGV[DC.PhyHostDGV.ILhostName, i].ValStr()).FirstOrDefault();
                                if (host == null)
                                {
                                    break;
                                }

                                AddObject(pixel, host);
                            }
                            else
                            {
                                ItemsVRF vrf = MDB.DB.VRFDL.Where(c => c.ID == DC.LogHostDGV[DC.LogHostDGV.ILid, i].ValStr().ParseEx(0)).FirstOrDefault();
                                if (vrf == null)
                                {
                                    break;
                                }

                                AddObject(pixel, vrf);
                            }
                            break;
                        }
                    }
                }
            }
            else if (DC.StateMenu == 3)
            {
                if (DC.LogSegDGV.CurrentCell == null)
                {
                    return false;
                }

                if (DC.LogSegDGV.CurrentCell.RowIndex < 0)
                {
                    return false;
                }

                // State 3 adds only the segment for the current cell's row, matched by network
                // address.
                int i = DC.LogSegDGV.CurrentCell.RowIndex;

                ItemsSegDL segment = MDB.DB.SegDL.Where(c => c.NetAddress == DC.LogSegDGV[DC.LogSegDGV.ILseg, i].ValStr()).FirstOrDefault();
                if (segment == null) return false;

                AddObject(pixel, segment);

            }

            // Reached after any of the branches above that does not return false, including state
            // 2 when no row yields an object.
            return true;
        }

        /// <summary>
        /// コピーした図の貼り付け
        /// </summary>
        protected virtual bool PasteObjects(Pixel pixel)
        {
            //コピーされたホストがなければ抜ける
            if (DCB.Hosts.Count == 0)
            {
                return false;
            }

            // Filled by PasteHostObjects and read by PasteLineObjects, which ties pasted lines to
            // pasted hosts. The two calls must stay in this order.
            var OriginListDic = new Dictionary<string, string>();

            PasteHostObjects(OriginListDic, pixel);

            // 回線の作成
            PasteLineObjects(OriginListDic);

            // The hosts added by this paste are passed on to the summarizing step.
            DC.FcSummarize.ActionSummarizing(DCB.AddedHosts);

            return true;
        }

        /// <summary>
        /// メニュー画面とメイン画面の非表示のように、どちらかの画面を見えるようにして、どちからの画面を見えないようにするメソッド
        /// メニュー画面は左に、メイン画面は右に設定
        /// </summary>
        /// <param name="openDGV">メイン画面右に見せたいDGV</param>
        /// <param name="closeDGV">見せずにメニュー画面に移したいDGV</param>
        protected void CommonDisplaySelection(BsDataGridView openDGV, BsDataGridView closeDGV)
        {
            if (openDGV == null || closeDGV == null)
            {
                throw new ArgumentNullException();
            }

            //メインへ持ってきたいDGV
            openDGV.Initialize();
            // The opened grid is re-initialized before it is shown, filling its panel.
            openDGV.Dock = DockStyle.Fill;
            openDGV.Visible = true;

            //移したいDGV
            closeDGV.Visible = false;

            //DGV移動
            DC.SplitMain.IsSplitterFixed = false;
            DC.SplitMain.Panel1MinSize = 25;
            // IsStopEvent is raised around the splitter change. The new distance is one eighth of
            // the width, for example 100 for an 800 px split.
            DC.SplitMain.IsStopEvent = true;
            DC.SplitMain.SplitterDistance = DC.SplitMain.Width / 8;
            DC.SplitMain.IsStopEvent = false;
        }

        /// <summary>
        /// 渦形選択時のActionの定義
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        protected virtual bool ActionMultiSelect(int x, int y)
        {
            // Ends the rubber band. isChanged records whether a multi-selection existed before, so
            // clearing it still counts as a change that needs a redraw.
            DC.IsDragging = false;
            bool isChanged = false;

            if (MDB.DB.ObjectList.Any(c => c.MultiSelected) || MDB.DB.LineList.Any(c => c.MultiSelected))
            {
                isChanged = true;
            }


            // 選択状態の切り替え
            if (SelectedMultiObject(DC.bX, DC.bY, x, y))
            {
                //オブジェクトの描画
                DrawCanvas(false, 0);
                // Returning true makes ActionMouseUP stop, so the release is not also treated as a
                // click.
                return true;
            }
            else
            {
                if (isChanged)
                {
                    //オブジェクトの描画
                    DrawCanvas(false, 0);
                }

                return isChanged;
            }
        }

        protected async Task<bool> WaitObjAction()
        {
            // 対象なし
            if (focusObject == null)
            {
                return false;
            }

            // The ID is stored because focusObject is re-queried after the wait. A different ID
            // means the pointer moved to another object.
            int myObjID = focusObject.ID;
            
            // 一定時間待つ
            if (SVM.TopologyType == GLN.TYPE_VLAN)
            {
                // The VLAN topology waits 1500 ms before a hint; other topologies wait 500 ms.
                await Task.Delay(1500);
            }
            else
            {
                await Task.Delay(500);
            }

            // 対象なし
            if (focusObject == null)
            {
                return false;
            }

            // オブジェクトが一定
            if (myObjID == focusObject.ID)
            {
                return true;
            }

            // 対象が途中で切り替わった
            return false;
        }

        protected async Task<bool> WaitLineAction()
        {
            // 対象なし
            if (focusLine == null)
            {
                return false;
            }

            // Lines always wait 1000 ms, whatever the topology.
            int myLineID = focusLine.ID;

            // 1000ms間待つ
            await Task.Delay(1000);


            // 対象なし
            if (focusLine == null)
            {
                return false;
            }

            // オブジェクトが一定
            if (myLineID == focusLine.ID)
            {
                return true;
            }

            // 対象が途中で切り替わった
            return false;
        }

        /// <summary>
        /// 四角のグリッドの描画
        /// </summary>
        protected void DrawPadding()
        {
            // 有効時は縁に四角の罫線を引く
            if (cfg.data.IsDisplayPadding)
            {
                // When padding is enabled, four grey bands are drawn along the edges, each 1/Size
                // of the width or height. For example, W 1000 and Size 10 give 100 px side bands.
                DC.mainG.FillRectangle(Brushes.LightGray, 0, 0, SVM.ComCB.W / SVM.ComCB.Size, SVM.ComCB.H);
                DC.mainG.FillRectangle(Brushes.LightGray, 0, 0, SVM.ComCB.W, SVM.ComCB.H / SVM.ComCB.Size);
                DC.mainG.FillRectangle(Brushes.LightGray, SVM.ComCB.W - SVM.ComCB.W / SVM.ComCB.Size, 0, SVM.ComCB.W / SVM.ComCB.Size, SVM.ComCB.H);
                DC.mainG.FillRectangle(Brushes.LightGray, 0, SVM.ComCB.H - SVM.ComCB.H / SVM.ComCB.Size, SVM.ComCB.W, SVM.ComCB.H / SVM.ComCB.Size);
            }
        }

        /// <summary>
        /// 矢印キーでオブジェクトを移動するメソッド
        /// </summary>
        /// <param name="grid"></param>
        protected virtual bool MoveObjectWithArrow(Grid grid)
        {
            if (grid == null)
            {
                throw new ArgumentNullException();
            }

            // 移動無効化のタグを解除
            MDB.DB.ObjectList.ForEach(c => c.Strength = 0);

            // 矢印キーで移動するオブジェクトを指定
            if (MDB.DB.ObjectList.Any(c => c.IsVisible && c.Focus))
            {
                // Focused visible objects take precedence. All multi-selection and catches are
                // cleared first, so only the focused objects end up selected and moved.
                MDB.DB.ObjectList.ForEach(c => c.MultiSelected = false);
                MDB.DB.ObjectList.ForEach(c => c.Catched = false);

                //Focusしているオブジェクトを移動
                foreach (BsItemsObject obj in MDB.DB.ObjectList.Where(c => c.IsVisible && c.Focus))
                {
                    obj.Y += grid.gY;
                    obj.X += grid.gX;
                    obj.Strength = 2;
                    obj.MultiSelected = true;
                    obj.IsMoved = true;
                }
            }
            else if (MDB.DB.ObjectList.Any(c => c.IsVisible && (c.Catched || c.MultiSelected)))
            {

                // Focusしてではないオブジェクトを移動
                foreach (BsItemsObject obj in MDB.DB.ObjectList.Where(c => c.IsVisible && (c.Catched || c.MultiSelected)))
                {
                    obj.Y += grid.gY;
                    obj.X += grid.gX;
                    obj.Strength = 2;
                    obj.MultiSelected = true;
                    obj.IsMoved = true;
                }
            }
            else
            {
                return false;
            }


            // グリッド
            grid.gX *= -1;
            grid.gY *= -1;

            // 他のオブジェクトを移動
            MoveOtherObject(grid);

            // 移動無効化のタグを元に戻す
            MDB.DB.ObjectList.ForEach(c => c.Strength = 0);

            return true;
        }

        #endregion

        #region >> メソッド

        /// <summary>
        /// キー操作に合わせてCanvasを移動させるメソッド
        /// </summary>
        /// <param name="keyData">矢印キー</param>
        private void MoveCanvas(Keys keyData)
        {
            // Maps an arrow key to a one-step scroll. Any other key does nothing.
            if (keyData == Keys.Up)
            {
                MoveCanvasToUp();
            }
            else if (keyData == Keys.Down)
            {
                MoveCanvasToDown();
            }
            else if (keyData == Keys.Left)
            {
                MoveCanvasToLeft();
            }
            else if (keyData == Keys.Right)
            {
                MoveCanvasToRight();
            }
        }

        /// <summary>
        /// メイン画面に促成する四角形の罫線を描くメソッド
        /// </summary>
        /// <param name="mainG">描きたいグラフィック</param>
        protected void DrawGrid(Graphics mainG)
        {
            if (mainG == null)
            {
                throw new ArgumentNullException();
            }

            // The pen is disposed at the end of the method.
            Pen g = new Pen(Color.FromArgb(191, 191, 191), 0.75f);

            //罫線を引く
            for (int i = 0; i <= SVM.ComCB.Size; i++)
            {
                // Draws Size + 1 lines in each direction, at the centres of Size + 1 equal cells.
                // For example, W 1000 and Size 4 give x = 100, 300, 500, 700, 900.
                var x = SVM.ComCB.W * (2f * i + 1f) / (2f * (SVM.ComCB.Size + 1f));
                mainG.DrawLine(g, x, 0, x, SVM.ComCB.H);
            }

            for (int i = 0; i <= SVM.ComCB.Size; i++)
            {
                var y = SVM.ComCB.H * (2f * i + 1f) / (2f * (SVM.ComCB.Size + 1f));
                mainG.DrawLine(g, 0, y, SVM.ComCB.W, y);
            }

            g.Dispose();
        }

        /// <summary>
        /// 簡易図面ようメイン画面に促成する四角形の罫線を描くメソッド
        /// </summary>
        /// <param name="mainG">描きたいグラフィック</param>
        protected void SiDrawGrid(Graphics mainG)
        {
            if (mainG == null)
            {
                throw new ArgumentNullException();
            }

            Pen g = new Pen(Color.FromArgb(191, 191, 191), 0.75f);

            //罫線を引く
            for (int i = 0; i <= SVM.ComCB.Size; i++)
            {
                // Same formula as DrawGrid but with integer literals, so if W, H and Size are
                // integers, each position is truncated to a whole pixel.
                var x = SVM.ComCB.W * (2 * i + 1) / (2 * (SVM.ComCB.Size + 1));
                mainG.DrawLine(g, x, 0, x, SVM.ComCB.H);
            }

            for (int i = 0; i <= SVM.ComCB.Size; i++)
            {
                var y = SVM.ComCB.H * (2 * i + 1) / (2 * (SVM.ComCB.Size + 1));
                mainG.DrawLine(g, 0, y, SVM.ComCB.W, y);
            }

            g.Dispose();
        }

        /// <summary>
        /// ドラッグアンドドロップ中の画像表示
        /// </summary>
        /// <param name="pixcel"></param>
        private void DrawPreObject(Pixel pixcel)
        {
            // The canvas is redrawn first, which erases the previous preview before the new one is
            // painted.
            DrawCanvas(false, 0);

            //マウスの左ボタンを押しているときのみ描画を行う
            if ((Control.MouseButtons & MouseButtons.Left) != MouseButtons.Left)
            {
                return;
            }

            // Canvas状態で範囲を超えていたら抜ける
            if (pixcel.pX <= 0 || pixcel.pY <= 0)
            {
                return;
            }

            // Scales the grab offset from menu item size to canvas object size. For example, an
            // offset of 30 with ObjW 120 and INI_WIDTH 60 gives 60, keeping the preview under the
            // same point of the object.
            var x = DC.DragPosition.X * SVM.ComCB.ObjW / BsItMenu.INI_WIDTH;
            var y = DC.DragPosition.Y * SVM.ComCB.ObjH / BsItMenu.INI_HEIGHT;

            // 描画情報格納
            RectangleF rtA = new RectangleF(pixcel.pX - x, pixcel.pY - y, SVM.ComCB.ObjW, SVM.ComCB.ObjH);
            var corner = cfg.GetCorner(DC.DragStartMenuObj.ObjType);

            // 描画
            CFD.DrawObject(Pens.Yellow, DC.mainG, rtA, Brushes.LightGoldenrodYellow, corner);
            DC.PictMain.Image = DC.MainCanvas;
        }

        /// <summary>
        /// Empty default; subclasses that support channels override these.
        /// </summary>
        public virtual void DeleteChannel() { }
        public virtual void AddChannel() { }

        #endregion

        /// <summary>
        /// Called from ActionMouseUP in state 4 after a rubber-band drag. The default does nothing.
        /// </summary>
        protected virtual void AddorDeleteRoutingMulti(int x, int y)
        {
            // 継承先で作成
        }

        /// <summary>
        /// Called from ActionMouseUP in state 4 for a plain click. The default does nothing.
        /// </summary>
        protected virtual void AddorDeleteRouting()
        {
            // 継承先で作成
        }
    }
}
