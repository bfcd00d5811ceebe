/*
 * Runs a rack-elevation tab: it loads the rack and host grids, draws the selected rack's units and
 * its hosts onto a shared Graphics, and turns mouse and keyboard input into moving, resizing,
 * selecting, hiding and editing those hosts. State lives in the DC context, the static SVM and
 * MDB.DB, and in per-host flags (Focus, Dragging, Catched, MultiSelected, IsExpanding,
 * CanShowPredict, IsMoved) that the handlers set and Draw reads. During a drag or resize the
 * proposed placement is kept in PreMP and PreUnitSize, and it is copied into MP and UnitSize only
 * on mouse-up. Draw(true) also runs the backup worker before painting, while Draw(false) only
 * repaints. ShowTab must run first, because it prepares the canvas and attaches the context menu.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class FcMainUIRack : IDisposable
    {
        /// <summary>
        /// Shared context passed in by the caller; every method reads and writes controls, canvas
        /// and interaction state through it.
        /// </summary>
        private DtMainUI DC;
        /// <summary>
        /// Guards ActionDispose so RackGraphics is disposed at most once, whether through Dispose
        /// or the finalizer.
        /// </summary>
        private bool canDispose = true;
        /// <summary>
        /// Unit number under the pointer when the context menu opened; AddHost_Click assigns it as
        /// the MP of the host it adds.
        /// </summary>
        int ContextMenuOpeningPosition = 0;
        Font fnt = new Font("メイリオ", 9);

        /// <summary>
        /// Only stores the context; the tab, canvas and menu are set up later by ShowTab.
        /// </summary>
        public FcMainUIRack(DtMainUI DC)
        {
            this.DC = DC;
        }

        // ************************タブ表示
        /// <summary>
        /// タブ内容の描画更新
        /// </summary>
        public void ShowTab()
        {
            // The setup in this block runs only while the tab is absent, so the canvas, context
            // menu and host-grid redraw callback are attached again each time the tab is added
            // back.
            if (!DC.tabControl.TabPages.Contains(DC.RackTab))
            {
                DC.PictRack.Initialize(DC);
                DC.tabControl.TabPages.Add(DC.RackTab);
                // The name is added only if it is not already listed, so reopening the tab never
                // adds a duplicate entry to the closable list.
                if (!DC.tabControl.CanDeleteTab.Contains(DC.RackTab.Name))

                    DC.tabControl.CanDeleteTab.Add(DC.RackTab.Name);

                SetupContextMenu();

                // Edits in the host grid redraw with canAddStack true, so they also trigger a
                // backup.
                DC.RackHostDGV.ActionDraw = () => Draw(true);

            }
            // DataLoad runs before StopEvent is raised, because DataLoad returns at once while the
            // flag is set; the flag then keeps the tab switch from starting a second load.
            DataLoad();
            SVM.StopEvent = true;
            DC.tabControl.SelectedTab = DC.RackTab;
            SetCanvas();
            SVM.StopEvent = false;
        }

        /// <summary>
        /// If the name fails the Null() check, the tab is only shown. Otherwise the first row whose
        /// rack-name cell matches becomes the current cell, and a name with no match leaves the
        /// selection as it was.
        /// </summary>
        public void ShowTab(string rackName)
        {
            ShowTab();

            if (rackName.Null()) return;

            for (int cnt = 0; cnt < DC.RackDGV.Rows.Count; cnt++)
            {
                if (DC.RackDGV[DC.RackDGV.ILrackName, cnt].ValStr() == rackName)
                {
                    DC.RackDGV.CurrentCell = DC.RackDGV[DC.RackDGV.ILrackName, cnt];
                    return;
                }
            }

        }

        /// <summary>
        /// Makes the rack list fill the area and hides the host grid; each property is assigned
        /// only when it differs from the wanted value.
        /// </summary>
        public void ShowRackDGV()
        {
            if (!DC.RackDGV.Visible)
                DC.RackDGV.Visible = true;

            // ラック一覧を表示
            if (DC.RackHostDGV.Visible)
                DC.RackHostDGV.Visible = false;

            if (DC.RackDGV.Dock != DockStyle.Fill)
                DC.RackDGV.Dock = DockStyle.Fill;

        }

        /// <summary>
        /// Mirror of ShowRackDGV: the host grid fills the area and the rack list is hidden.
        /// </summary>
        public void ShowRackHostDGV()
        {
            if (DC.RackDGV.Visible)
                DC.RackDGV.Visible = false;

            // ラック一覧を表示
            if (!DC.RackHostDGV.Visible)
                DC.RackHostDGV.Visible = true;

            if (DC.RackHostDGV.Dock != DockStyle.Fill)
                DC.RackHostDGV.Dock = DockStyle.Fill;

        }

        // タブデータ更新
        public void DataLoad()
        {
            if (SVM.StopEvent) return;          // 二重ロード阻止

            SVM.TopologyType = GLN.TYPE_PHY;       // タブを切り替えた時に呼ばれるのでその都度反映
            // Each load shows the rack list first, whichever grid was visible before.
            ShowRackDGV();
            DC.RackDGV.Initialize();


            DC.RackHostDGV.Initialize();
            // CheckIsChangedData is handed to the backup worker as its comparison of a saved and
            // an original database.
            DC.BackupBW.Initialize(DC, CheckIsChangedData);
        }


        //// ************************ラック機能
        // リストを描画に起こす
        public void Draw(bool canAddStack)
        {
            // Nothing is drawn until a rack is selected and the canvas exists; a selected name
            // missing from RackDL also stops here.
            if (SVM.SelectedRack.Null() || DC.RackGraphics == null) return;

            ItemsRack itemsRack = MDB.DB.RackDL.FirstOrDefault(c => c.RackName == SVM.SelectedRack);
            if (itemsRack == null) return;

            // Every displayed host in every rack is reset to a single column at index -1, so
            // SetRackIndex can recompute the columns for the selected rack.
            foreach (ItemsHostDL items in MDB.DB.HostDL.Where(c => c.CheckIsDisplayRack == 1))
            {
                items.RackIndex = -1;
                items.RackCnt = 1;
            }


            SetRackIndex(itemsRack);


            DC.RackGraphics.Clear(Color.White);

            // The backup runs before the image is repainted.
            if (canAddStack) // 取消機能用
                DC.BackupBW.Run();

            DC.RackGraphics.DrawRectangle(CRP.RackP, SVM.RackRect);

            // Units are numbered from 1 at the bottom upward. With UnitCnt 3, dotted borders go at
            // Bottom-1H and Bottom-2H, and no line is drawn at j == UnitCnt because the outline
            // already covers the top. Label j fills the cell left of the rack from Bottom-jH to
            // Bottom-(j-1)H.
            for (int j = 1; j <= itemsRack.UnitCnt; j++)
            {
                //ユニットボーダー
                if (j != itemsRack.UnitCnt)
                {
                    DC.RackGraphics.DrawLine(CRP.dotP, SVM.RackRect.Left, SVM.RackRect.Bottom - j * ItemsRack.UNIT_HEIGHT, SVM.RackRect.Right, SVM.RackRect.Bottom - j * ItemsRack.UNIT_HEIGHT);
                }

                //ユニットナンバー
                Rectangle unitRect = new Rectangle(SVM.RackRect.Left - ItemsRack.UNIT_NO_WIDTH, SVM.RackRect.Bottom - j * ItemsRack.UNIT_HEIGHT, ItemsRack.UNIT_NO_WIDTH, ItemsRack.UNIT_HEIGHT);
                DC.RackGraphics.DrawString(j.ToString(), fnt, Brushes.Black, unitRect, CRF.CC);
            }

            // Hosts are picked by rack name alone here, not by CheckIsDisplayRack.
            var ProductList = MDB.DB.HostDL.Where(c => c.Rack == SVM.SelectedRack);
            ProductList.ForEach(c => c.DrawRack(DC.RackGraphics));


            // The finished canvas is assigned to the picture box so the new drawing is shown.
            DC.PictRack.Image = DC.PictRack.Canvas;
        }

        /// <summary>
        /// Handles three modes in priority order: dragging, resizing, then plain hover. The first
        /// two refresh the predicted placement, repaint and return. Hover updates focus and resize
        /// flags and the cursor, repaints, and draws the selection rectangle after Draw so the
        /// repaint does not wipe it.
        /// </summary>
        public void ActionMouseMove(int x, int y)
        {
            // ドラッグ中
            if (MDB.DB.HostDL.Any(c => c.Dragging))
            {
                // 予測表示更新を行うかを判定
                MoveObjectWithDragPredictRack(new Outline.Pixel(x, y));
                // Once any host reports IsPredict, Catched is cleared on every host.
                if (MDB.DB.HostDL.Any(c => c.IsPredict)) { foreach (var items in MDB.DB.HostDL) { items.Catched = false; } }
                Draw(false);
                return;
            }

            // 拡張モードなら範囲指定
            else if (DC.IsExpaindingObj != null)
            {
                ExpandingObjectPredict(new Outline.Pixel(x, y));
                Draw(false);
                return;
            }

            ChangeFocusState(x, y);

            // 拡張可能な範囲なら拡張モードに変更
            ChangeExpandState(x, y);

            ChangeMouseForm();

            Draw(false);

            // 複数選択中はドラッグ範囲を取得
            if (DC.IsDragging) DisplayMultiSelectRange(x, y);
        }


        /// <summary>
        /// A press on a focused host starts a drag. Otherwise a host in its resize zone enters
        /// resize mode, and if there is none a rubber-band selection starts from the recorded point
        /// bX, bY.
        /// </summary>
        public void ActionMouseDown(int x, int y)
        {
            ClearMovedMultiSelectedObject();

            // サーバーを選択
            if (!ChangeSelectedState(x, y))
            {
                DC.IsExpaindingObj = MDB.DB.HostDL.FirstOrDefault(c => c.IsExpanding);

                if (DC.IsExpaindingObj == null)
                {
                    DC.IsDragging = true;
                    DC.bX = x;
                    DC.bY = y;
                }
            }
        }

        /// <summary>
        /// Hover hint: after a 500 ms wait it is shown only if the same host is still focused and
        /// no drag has started. It is anchored 50 px left of the host's right edge and at its
        /// vertical middle, minus the scroll offsets; for example rRight 400 with hBar 100 gives x
        /// 250.
        /// </summary>
        public async void DisplayObjectInformation()
        {
            var obj = MDB.DB.HostDL.FirstOrDefault(c => (c.CheckIsDisplayRack == 1 && c.Focus));
            if (obj != null)
            {
                if (DC.LabelHint.CheckIsVisible(obj)) return; // 情報欄表示中はリターン（非表示にならない）

                bool isAction = await WaitObjAction(obj);
                if (MDB.DB.HostDL.Any(c => c.Dragging))
                    return;

                if (isAction)
                {
                    float x1 = obj.rRight - 50 - DC.PictRack.hBar.Value;
                    float y1 = obj.rTop - DC.PictRack.vBar.Value + obj.rHeight / 2;
                    DC.LabelHint.RackShowHint(obj, DC.PictRack, (int)x1, (int)y1, DC.PictRack.hBar.Value, DC.PictRack.vBar.Value);
                }
            }
            else DC.LabelHint.HideHint();
        }

        /// <summary>
        /// A rubber band that selected something, or that ended while a multi-selection already
        /// existed, ends here. A resize commits its prediction. A drag that was only a click keeps
        /// its host selected, so the reset is skipped. Every other path resets all interaction
        /// flags, and the final Draw(true) records a backup.
        /// </summary>
        public virtual void ActionMouseUP(int x, int y)
        {
            if (DC.IsDragging && ActionMultiSelect(x, y)) { return; }

            // Stays true on every path except the click branch, which sets it to false.
            bool isChangePos = true;
            // Objects Expanding
            if (DC.IsExpaindingObj != null)
            {
                MoveObjectWithDrag();
                DC.IsExpaindingObj = null;
                isChangePos = true;
            }
            else if (MDB.DB.HostDL.Any(c => c.Dragging))
            {
                if (ClickorDragObject(x, y))
                    isChangePos = false;
            }

            if (isChangePos)
                InitializeObject(true);
            Draw(true);
        }

        /// <summary>
        /// Returns CEM.NotNullBuilding when any non-vacant rack lacks a place name. Otherwise it
        /// shows the place dialog modally and returns 0.
        /// </summary>
        public int Export()
        {
            if (MDB.DB.RackDL.Any(c => c.IsVacant == false && c.PlaceName.Null())) return CEM.NotNullBuilding;

            using (FmSelectPlace fmSelect = new FmSelectPlace()) { fmSelect.ShowDialog(); }

            return 0;
        }

        /// <summary>
        /// F2 passes (-1, -1), which skips the hit test and uses the host that is already focused
        /// or caught.
        /// </summary>
        public void ActionObjectEdit(int x, int y)
        {
            var obj = GetCatchedorFocusObject(x, y);

            if (obj != null)
                ShowEditForm(obj);
        }

        /// <summary>
        /// Returns true when the key was handled. Up and Down move selected hosts one unit if any
        /// are selected; Left and Right, or arrows with nothing selected, scroll the canvas
        /// instead.
        /// </summary>
        public bool ActionKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                ActionDeleteObject();
                Draw(true);
            }
            else if (e.KeyData == Keys.F2)
                ActionObjectEdit(-1, -1);

            else if (e.KeyData == Keys.Up || e.KeyData == Keys.Down || e.KeyData == Keys.Left || e.KeyData == Keys.Right)
            {
                if (!ActionArrowKeyDown(e.KeyData)) MoveCanvas(e.KeyData);
            }
            else return false;

            return true;
        }

        /// <summary>
        /// Scrolls up by SmallChange and clamps at 0; for example Value 3 with SmallChange 10
        /// becomes 0.
        /// </summary>
        public void MoveCanvasToUp()
        {
            if (!DC.PictRack.vBar.Visible) return;

            if (DC.PictRack.vBar.Value < DC.PictRack.vBar.SmallChange)
                DC.PictRack.vBar.Value = 0;
            else DC.PictRack.vBar.Value -= DC.PictRack.vBar.SmallChange;

            Draw(false);
        }
        /// <summary>
        /// Clamps at Maximum - LargeChange, the highest value a scrollbar reaches through user
        /// input. For example Maximum 100, LargeChange 20, Value 75 and SmallChange 10 gives 80.
        /// </summary>
        public void MoveCanvasToDown()
        {
            if (!DC.PictRack.vBar.Visible) return;

            if (DC.PictRack.vBar.Value + DC.PictRack.vBar.SmallChange > DC.PictRack.vBar.Maximum - DC.PictRack.vBar.LargeChange)
                DC.PictRack.vBar.Value = DC.PictRack.vBar.Maximum - DC.PictRack.vBar.LargeChange;
            else DC.PictRack.vBar.Value += DC.PictRack.vBar.SmallChange;

            Draw(false);
        }

        public void Dispose()
        {
            ActionDispose(canDispose);
        }

        /// <summary>
        /// Hides the selected hosts from the rack view, as the Delete key does.
        /// </summary>
        private void DeleteItem_Click(object sender, EventArgs e)
        {
            ActionDeleteObject();
        }

        /// <summary>
        /// The clicked item's text is the host name; the first host with that name is shown on the
        /// rack at the unit recorded when the menu opened.
        /// </summary>
        private void AddHost_Click(object sender, EventArgs e)
        {
            var host = ((ToolStripMenuItem)sender).Text;
            var obj = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == host);
            if (obj == null) return;

            obj.CheckIsDisplayRack = 1;
            obj.MP = ContextMenuOpeningPosition;
        }


        private void SetCanvas()
        {
            // A zero-sized picture box gets no canvas.
            if (DC.PictRack.Width == 0 || DC.PictRack.Height == 0) return;
            DC.PictRack.SetCanvas();
        }

        private void ChangeFocusState(int x, int y)
        {
            // Hit tests run in parallel; each lambda writes only its own host's flag.
            Parallel.ForEach(MDB.DB.HostDL.Where(c => c.CheckIsDisplayRack == 1), c => { c.Focus = c.JudgeIsFocusOnRack(x, y); });
        }
        private void ChangeExpandState(int x, int y)
        {
            Parallel.ForEach(MDB.DB.HostDL.Where(c => c.CheckIsDisplayRack == 1), c => { c.IsExpanding = c.JudgeIsExpandingOnRack(x, y); });
        }

        private void ChangeMouseForm()
        {
            // Cursor priority: the resize cursor over the hand cursor over the default.
            if (MDB.DB.HostDL.Any(c => c.CheckIsDisplayRack == 1 && c.IsExpanding)) { DC.form.Cursor = Cursors.SizeNS; return; }
            if (MDB.DB.HostDL.Any(c => c.CheckIsDisplayRack == 1 && c.Focus)) { DC.form.Cursor = Cursors.Hand; return; }
            DC.form.Cursor = Cursors.Default;
        }


        /// <summary>
        /// A null host returns false at once. Otherwise it waits 500 ms and returns true only if
        /// the host is still the first focused displayed host.
        /// </summary>
        private async Task<bool> WaitObjAction(ItemsHostDL obj)
        {
            if (obj == null) return false;

            await Task.Delay(500);

            if (obj == MDB.DB.HostDL.FirstOrDefault(c => c.CheckIsDisplayRack == 1 && c.Focus))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 他のドラッグで動かされたObjectをこちらで解除（or とりあえず解除の処理を追加）
        /// </summary>
        private void ClearMovedMultiSelectedObject()
        {
            // When a multi-selection exists, adding objects is paused. Hosts moved by the last
            // drag then lose their multi-selection, and every IsMoved flag is cleared.
            if (MDB.DB.HostDL.Any(c => c.MultiSelected))
                DC.IsStoppingAddObject = true; // 座標記録のStackを止める（他動かす予定）            

            MDB.DB.HostDL.Where(c => c.IsMoved).ForEach(c => c.MultiSelected = false);
            MDB.DB.HostDL.ForEach(c => c.IsMoved = false);
        }

        /// <summary>
        /// Records whether a multi-selection existed before SelectedMultiObject overwrites the
        /// flags. A rectangle that selects nothing clears the earlier selection, yet still returns
        /// true if one existed, so the mouse-up handler stops.
        /// </summary>
        private bool ActionMultiSelect(int x, int y)
        {
            DC.IsDragging = false; // ドラッグ終了

            // 複数選択中か取得
            bool isHavingmultiObjcs = false; // 複数選択+ドラッグの対象（クリックしただけの場合はfalse）
            if (MDB.DB.HostDL.Any(c => c.MultiSelected))
                isHavingmultiObjcs = true;

            // 複数選択
            if (SelectedMultiObject(DC.bX, DC.bY, x, y))
            {
                Draw(false);
                return true;
            }


            // 複数選択後にどこかをクリックしてる
            if (isHavingmultiObjcs)
                Draw(false);
            return isHavingmultiObjcs;
        }


        /// <summary>
        /// GetSquare orders the two corners. Each displayed host's MultiSelected is overwritten by
        /// the rectangle test, and drag and caught states are reset only when something was
        /// selected.
        /// </summary>
        private bool SelectedMultiObject(int bX, int bY, int x, int y)
        {
            bool anySelect = false;
            var rect = CFM.GetSquare(bX, bY, x, y);

            foreach (var host in MDB.DB.HostDL.Where(c => c.CheckIsDisplayRack == 1))
            {
                host.MultiSelected = host.RackJudgeSquareSelect(rect.left, rect.right, rect.top, rect.bottom);
                if (host.MultiSelected) anySelect = true;
            }
            if (anySelect) CFM.InitDragAndCatchedState();
            return anySelect;
        }

        //　サーバーのクリック機能（ドラッグ終わり）
        private bool ClickorDragObject(int x, int y)
        {
            // Acts only when a host is dragging and none is caught. A click, or a drag that ended
            // where it began, resets everything and then marks the host as caught, in that order
            // because the reset clears the flags. A real move commits the prediction and returns
            // false.
            var objDragging = MDB.DB.HostDL.FirstOrDefault(c => c.Dragging);
            var objDropping = MDB.DB.HostDL.FirstOrDefault(c => c.Catched);

            if (objDragging != null && objDropping == null)
            {
                if (DC.IsClick || objDragging.MP == objDragging.PreMP)
                {
                    InitializeObject(true);
                    objDragging.Dragging = false;
                    objDragging.Catched = true;
                    return true;
                }
                else
                {
                    // 正式に移動
                    MoveObjectWithDrag();
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the predicted unit and size into the real ones for displayed hosts showing a
        /// prediction, then clears the flag.
        /// </summary>
        private void MoveObjectWithDrag()
        {
            foreach (var resModel in MDB.DB.HostDL.Where(c => c.CheckIsDisplayRack == 1 && c.CanShowPredict))
            {
                resModel.MP = resModel.PreMP;
                resModel.UnitSize = resModel.PreUnitSize;
                resModel.CanShowPredict = false;
            }
        }


        /// <summary>
        /// Clears every host's interaction flags. With canCloseEdit it also disposes the edit form
        /// and clears EditObject; the hint is always hidden.
        /// </summary>
        private void InitializeObject(bool canCloseEdit = true)
        {
            // 追加中ならストップ
            DC.IsStoppingAddObject = false;

            // 落とさせて通常化
            MDB.DB.HostDL.ForEach(c =>
            {
                c.Dragging = false;
                c.Catched = false;
                c.MultiSelected = false;

                c.CanShowPredict = false;
                c.IsExpanding = false;
                c.IsMoved = false;
            });

            DC.form.Cursor = Cursors.Default;
            DC.IsDragging = false; // 複数選択終了 選択枠の描画

            if (canCloseEdit)
            {
                CloseEditBox();
                DC.EditObject = null;
            }

            DC.LabelHint.HideHint();
        }


        /// <summary>
        /// The field is nulled after Dispose so later checks see the form as closed.
        /// </summary>
        private void CloseEditBox()
        {
            //開いていたら非表示
            if (DC.FmObjectEditBox != null)
            {
                DC.FmObjectEditBox.Dispose();
                DC.FmObjectEditBox = null;
            }
        }

        /// <summary>
        /// Snapshots every host's placement into Pre*, then shifts the dragging and multi-selected
        /// hosts by the same Diff. Diff puts the grabbed unit (CatchPY counted from the host's top)
        /// under the pointer: pointer unit 6, PreMP 3 and CatchPY 1 give Diff 4 and PreMP 7. A
        /// dragging host must exist.
        /// </summary>
        private void MoveObjectWithDragPredictRack(Outline.Pixel pixel)
        {
            // 予測ドラッグ
            foreach (var rs in MDB.DB.HostDL)
            {
                rs.PreMP = rs.MP;
                rs.PreUnitSize = rs.UnitSize;
                rs.CanShowPredict = true;
            }

            var firstObj = MDB.DB.HostDL.FirstOrDefault(c => c.Dragging);
            int Diff = (int)Math.Ceiling(GetPreMP(pixel)) - firstObj.PreMP + firstObj.CatchPY;

            foreach (var rs in MDB.DB.HostDL.Where(c => c.Dragging || c.MultiSelected)) { rs.PreMP = rs.PreMP + Diff; rs.IsMoved = true; }
        }

        /// <summary>
        /// Converts a y coordinate to a unit number in half-unit steps from the rack bottom. With H
        /// 20 and Bottom 500, y 485 gives 1 and y 475 gives 1.5. A point below the rack gives 1,
        /// and one above its top gives MAX_UNITS.
        /// </summary>
        private float GetPreMP(Outline.Pixel pixel)
        {
            for (float i = 1; i <= ItemsRack.MAX_UNITS; i += 0.5f)
            {
                if (pixel.pY > SVM.RackRect.Bottom - ItemsRack.UNIT_HEIGHT * i)
                {
                    return i;
                }
            }
            return ItemsRack.MAX_UNITS;
        }

        /// <summary>
        /// Builds a rectangle between the press point and the pointer, in either drag direction,
        /// and fills it onto the canvas.
        /// </summary>
        private void DisplayMultiSelectRange(int x, int y)
        {
            int left, width, top, height = 0;

            // Multi select range
            if (x < DC.bX)
            {
                left = x;
                width = DC.bX - x;
            }
            else
            {
                left = DC.bX;
                width = x - DC.bX;
            }
            if (y < DC.bY)
            {
                top = y;
                height = DC.bY - y;
            }
            else
            {
                top = DC.bY;
                height = y - DC.bY;
            }

            DC.RackGraphics.FillRectangle(CRB.MultiSelect, left, top, width, height);
        }

        /// <summary>
        /// Positive coordinates refresh focus first, one host after another. The first focused host
        /// is returned, or else the first caught one, or null.
        /// </summary>
        private ItemsHostDL GetCatchedorFocusObject(int x, int y)
        {
            if (x > 0 && y > 0)
                MDB.DB.HostDL.Where(c => c.CheckIsDisplayRack == 1).ForEach(c => c.Focus = c.JudgeIsFocusOnRack(x, y));

            var obj = MDB.DB.HostDL.FirstOrDefault(c => c.Focus);
            if (obj != null) return obj;

            else
            {
                obj = MDB.DB.HostDL.FirstOrDefault(c => c.Catched);
                return obj;
            }
        }


        /// <summary>
        /// The form is opened modelessly and kept in DC so CloseEditBox can dispose it.
        /// </summary>
        private void ShowEditForm(ItemsHostDL obj)
        {
            // 選択中のコネクタ情報を編集フォームに渡す
            DC.FmObjectEditBox = new FmObjectEdit(obj, DC.ShowRack, DC.ShowDevice);
            DC.FmObjectEditBox.Show();
        }

        /// <summary>
        /// Hosts are hidden by setting CheckIsDisplayRack to 0; they stay in HostDL.
        /// </summary>
        private void ActionDeleteObject()
        {
            // 削除実行
            MDB.DB.HostDL.Where(c => c.CheckIsDisplayRack == 1 && (c.Catched || c.Focus || c.MultiSelected)).ForEach(d => d.CheckIsDisplayRack = 0);
        }

        /// <summary>
        /// The edit box is closed even when the key turns out to be unused. Focused hosts take
        /// priority over caught or multi-selected ones. Up adds 1 to MP and Down subtracts 1; any
        /// other case returns false so the caller scrolls.
        /// </summary>
        private bool ActionArrowKeyDown(Keys keyData)
        {
            CloseEditBox();

            // 1Uの移動
            if (MDB.DB.HostDL.Any(c => c.CheckIsDisplayRack == 1 && c.Focus))
            {
                if (keyData == Keys.Up) MDB.DB.HostDL.Where(c => c.CheckIsDisplayRack == 1 && c.Focus).ForEach(d => d.MP += 1);
                else if (keyData == Keys.Down) MDB.DB.HostDL.Where(c => c.CheckIsDisplayRack == 1 && c.Focus).ForEach(d => d.MP += -1);
                else return false;
            }
            // 1Uの移動（複数選択時）
            else if (MDB.DB.HostDL.Any(c => c.CheckIsDisplayRack == 1 && (c.Catched || c.MultiSelected)))
            {
                if (keyData == Keys.Up) MDB.DB.HostDL.Where(c => c.CheckIsDisplayRack == 1 && (c.Catched || c.MultiSelected)).ForEach(d => d.MP += 1);
                else if (keyData == Keys.Down) MDB.DB.HostDL.Where(c => c.CheckIsDisplayRack == 1 && (c.Catched || c.MultiSelected)).ForEach(d => d.MP += -1);
                else return false;
            }
            else return false;

            Draw(true);
            return true;
        }

        /// <summary>
        /// Sends each arrow key to the matching scroll method.
        /// </summary>
        private void MoveCanvas(Keys keyData)
        {
            if (keyData == Keys.Up) MoveCanvasToUp();
            else if (keyData == Keys.Down) MoveCanvasToDown();
            else if (keyData == Keys.Left) MoveCanvasToLeft();
            else if (keyData == Keys.Right) MoveCanvasToRight();
        }

        /// <summary>
        /// Horizontal version of MoveCanvasToUp, clamped at 0.
        /// </summary>
        private void MoveCanvasToLeft()
        {
            if (!DC.PictRack.hBar.Visible) return;

            if (DC.PictRack.hBar.Value < DC.PictRack.hBar.SmallChange)
                DC.PictRack.hBar.Value = 0;
            else DC.PictRack.hBar.Value -= DC.PictRack.hBar.SmallChange;
            Draw(false);
        }
        /// <summary>
        /// Horizontal version of MoveCanvasToDown, clamped at Maximum - LargeChange.
        /// </summary>
        private void MoveCanvasToRight()
        {
            if (!DC.PictRack.hBar.Visible) return;

            if (DC.PictRack.hBar.Value + DC.PictRack.hBar.SmallChange > DC.PictRack.hBar.Maximum - DC.PictRack.hBar.LargeChange)
                DC.PictRack.hBar.Value = DC.PictRack.hBar.Maximum - DC.PictRack.hBar.LargeChange;
            else DC.PictRack.hBar.Value += DC.PictRack.hBar.SmallChange;

            Draw(false);
        }

        /// <summary>
        /// Lays overlapping hosts side by side. Each pass finds the unit shared by the most
        /// unassigned hosts (the lowest unit on ties) and gives those hosts RackCnt equal to the
        /// count and indices 0..n-1. For example, A on units 1–2, B on 2 and C on 5 give A 0/2, B
        /// 1/2, then C 0/1. It stops when no unit holds an unassigned host.
        /// </summary>
        private void SetRackIndex(ItemsRack rackCS)
        {
            while (MDB.DB.HostDL.Count(c => c.RackIndex == -1 && c.Rack == SVM.SelectedRack) != 0)  // 未整理のラックが0になるまで
            {
                int maxCnt = 0; // 最多機器の数
                int maxPlace = 0; // 最多機器の場所

                for (int i = 1; i <= rackCS.UnitCnt; i++)
                {
                    int Cnt = MDB.DB.HostDL.Count(c => c.Rack == SVM.SelectedRack && c.RackIndex == -1 && c.IsRackOccupy(i));
                    if (Cnt > maxCnt)
                    {
                        maxCnt = Cnt;
                        maxPlace = i;
                    }
                }
                if (maxPlace == 0) return;

                int maxIndex = 0;
                foreach (var items in MDB.DB.HostDL.Where(c => c.Rack == SVM.SelectedRack && c.RackIndex == -1 && c.IsRackOccupy(maxPlace)))
                {
                    items.RackCnt = maxCnt;
                    items.RackIndex = maxIndex; // Rev2：表示機器を使用しているインデックス回避
                    maxIndex += 1;
                }
            }
        }

        /// <summary>
        /// フォーカスを当てている要素を更新
        /// </summary>
        /// <returns>ヒットしたか</returns>
        private bool ChangeSelectedState(int x, int y)
        {
            // The first focused host starts dragging. CatchPY becomes the zero-based unit, counted
            // from the host's top, that holds the pointer: rTop 100, H 20 and y 135 give 1. If no
            // unit matches, CatchPY keeps its old value.
            var obj = MDB.DB.HostDL.FirstOrDefault(c => c.Focus);
            if (obj != null)
            {
                for (int i = 1; i <= Math.Ceiling(obj.UnitSize); i++)
                {
                    if (y < obj.rTop + ItemsRack.UNIT_HEIGHT * i)
                    {
                        obj.CatchPY = i - 1; break;
                    }
                }
                obj.PreX = obj.X;
                obj.PreY = obj.Y;
                obj.Focus = false;
                obj.Dragging = true;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Snapshots all placements, then resizes the host in resize mode. For ExpandingPosition 3,
        /// MP moves by floor(Res) and the size grows by Res: PreMP 5, size 2 and pointer 6.5 give
        /// MP 6 and size 3.5. For 4, MP stays and the size grows by the gap from the bottom unit
        /// down to the pointer: 5 - 2 + 1 - 2 = 2 gives size 4.
        /// </summary>
        private void ExpandingObjectPredict(Outline.Pixel pixel)
        {
            // 予測情報をオブジェクト情報にコピー
            foreach (var rs in MDB.DB.HostDL)
            {
                rs.PreMP = rs.MP;
                rs.PreUnitSize = rs.UnitSize;
                rs.CanShowPredict = true;
            }

            var Obj = (ItemsHostDL)DC.IsExpaindingObj;
            var movmentRange = GetPreMP(pixel);

            if (Obj.ExpandingPosition == 3)
            {
                var Res = movmentRange - Obj.PreMP;
                Obj.PreMP = Obj.PreMP + (int)Math.Floor(Res);
                Obj.PreUnitSize += Res;
            }
            else if (Obj.ExpandingPosition == 4)
            {
                var Res = Obj.PreMP - Obj.PreUnitSize + 1 - movmentRange;
                Obj.PreUnitSize += Res;
            }
        }

        /// <summary>
        /// With any displayed host selected or focused, only Delete is enabled. Otherwise Add is
        /// enabled and rebuilt on every opening from hosts with no rack, and the unit under the
        /// pointer is stored, scroll included and truncated, so 3.5 becomes 3.
        /// </summary>
        protected virtual void SetupContextMenu()
        {
            // コンテキストメニュー
            ToolStripMenuItem DeleteConItem = new ToolStripMenuItem();
            DeleteConItem.Text = Properties.Resources.Menu_DeleteObj;
            DeleteConItem.Click += new System.EventHandler(DeleteItem_Click);


            ToolStripMenuItem AddItem = new ToolStripMenuItem();
            AddItem.Text = Properties.Resources.Menu_AddObj;


            // コンテキストメニュー
            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Items.AddRange(new[] { DeleteConItem, AddItem });
            cms.Name = "ContextMenuForMenuBar";
            cms.Size = new System.Drawing.Size(168, 26);
            DC.PictRack.ContextMenuStrip = cms;
            cms.Opening += (sender, e) =>
            {
                // 右クリックメニュー
                if (MDB.DB.HostDL.Any(c => c.CheckIsDisplayRack == 1 && (c.Focus || c.MultiSelected || c.Catched)))
                {
                    AddItem.Enabled = false;
                    DeleteConItem.Enabled = true;
                }
                else
                {
                    AddItem.Enabled = true;
                    DeleteConItem.Enabled = false;

                    // コンテキストメニューを作成
                    AddItem.DropDownItems.Clear();
                    foreach (var name in MDB.DB.HostDL.Where(c => c.Rack.Null()).Select(c => c.HostName))
                    {
                        ToolStripMenuItem tool = new ToolStripMenuItem();
                        tool.Text = name;
                        tool.Click += new System.EventHandler(AddHost_Click);
                        AddItem.DropDownItems.Add(tool);
                    }

                    // 右クリック位置取得
                    var clientPoint = DC.PictRack.PointToClient(Cursor.Position);
                    ContextMenuOpeningPosition = (int)GetPreMP(new Outline.Pixel(clientPoint.X + DC.PictRack.hBar.Value, clientPoint.Y + DC.PictRack.vBar.Value));
                }
            };
        }

        /// <summary>
        /// Returns true only when the host, rack and device lists all match, and stops at the first
        /// mismatch.
        /// </summary>
        private bool CheckIsChangedData(DBnetData savedDB, DBnetData orgDB)
        {
            // bind hostDL
            if (!COM.CheckIsMatchBindLists(savedDB.HostDL, orgDB.HostDL))
                return false;

            // bind rack
            if (!COM.CheckIsMatchBindLists(savedDB.RackDL, orgDB.RackDL))
                return false;

            // bind device
            if (!COM.CheckIsMatchBindLists(savedDB.DeviceDL, orgDB.DeviceDL))
                return false;

            return true;
        }


        /// <summary>
        /// Disposes RackGraphics once, then clears the flag so later calls do nothing.
        /// </summary>
        private void ActionDispose(bool canDispose)
        {
            if (!canDispose)
                return;
            if (DC.RackGraphics != null)
                DC.RackGraphics.Dispose();
            this.canDispose = false;
        }

        /// <summary>
        /// Runs the same disposal path as Dispose, so a disposed instance does nothing here.
        /// </summary>
        ~FcMainUIRack()
        {
            ActionDispose(canDispose);
        }
    }
}
