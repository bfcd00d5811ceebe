/*
 * Static helpers for the topology editor. They read and change the shared object, line, host,
 * port, segment and IP lists in MDB.DB, and the board state on SVM, then turn that data into host
 * lists for export. A drag runs in stages. A ...ChangeSelectedState call records the grab cell and
 * pointer offset and sets Dragging. A ...Predict method copies committed positions into the Pre
 * fields, shifts the moved objects and pushes overlapping ones aside. MoveObjectWithDrag or its Si
 * form then commits the Pre values. MakeHostList and MakeSiHostList reset geometry, scale each
 * visible object and its links by a shrink factor for the chosen output application, and shift the
 * result so the smallest left and top sit at 50.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Topology;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;
using Visio = Microsoft.Office.Interop.Visio;
using ppt = Microsoft.Office.Interop.PowerPoint;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// Declares no fields. Every method works on shared state reached through MDB.DB, SVM, cfg, WIN
    /// and FCB, so results depend on what earlier calls left in those places.
    /// </summary>
    public static class CFM
    {
        #region Public

        /// <summary>
        /// 複製操作でCtrl+Cをした際に_ObjectかLineのどちらかをセットします。
        /// </summary>
        public static void ActionFormatCopy()
        {
            // Segment objects are skipped, so a caught or focused segment falls through to the
            // line search. When an object and a line are both marked, the object always wins.
            BsItemsObject tmpObj = MDB.DB.ObjectList.FirstOrDefault(c => (c.Catched || c.Focus) && c.ObjType != GLN.Segment);
            if (tmpObj != null)
            {
                FCB.Obj = tmpObj;
            }
            else
            {
                // Reached only when no non-segment object is caught or focused. If no line is
                // either, neither FCB field is written, so the previous copy source stays in
                // place.
                BsItemsLine tmpLine = MDB.DB.LineList.FirstOrDefault(c => c.Catched || c.Focus);
                if (tmpLine != null)
                {
                    FCB.Line = tmpLine;
                }
            }
        }

        /// <summary>
        /// 重複しないホスト名を取得します。(貼り付け用)
        /// </summary>
        /// <param name="baseHostName">元のホスト名</param>
        /// <returns>新しいホスト名</returns>
        public static string GetObjectHostForPaste(string baseHostName)
        {
            // A base name that counts as Null for the project's extension gets a fixed first name,
            // returned without checking HostDL for a clash.
            if (baseHostName.Null())
            {
                return "host1";
            }
            // Names without a trailing digit get a 0 appended, so Increment always works on a name
            // ending in a digit. For example, "core" becomes "core0" before the candidates
            // Increment(1), Increment(2) and so on are tried.
            if (!Regex.IsMatch(baseHostName, @"\d$"))
            {
                baseHostName += "0";
            }

            // Tries offsets 1 through 98 only. The first candidate whose text matches no HostName
            // in HostDL is returned.
            for (int i = 1; i < 99; i++)
            {
                string tmpObjText = baseHostName.Increment(i);
                if (!MDB.DB.HostDL.Any(c => c.HostName == tmpObjText))
                {
                    return tmpObjText;
                }
            }

            // After 98 taken candidates, the base name comes back unchecked, including any 0
            // appended above.
            return baseHostName;
        }

        /// <summary>
        /// 重複しないFreeNameを取得します。(貼り付け用)
        /// </summary>
        /// <param name="baseFreeName">元のFreeName</param>
        /// <returns>新しいFreeName</returns>
        public static string GetObjectFreeForPaste(string baseFreeName)
        {
            // Unlike the host-name helper, a Null base free name gives an empty string rather than
            // a default.
            if (baseFreeName.Null())
            {
                return "";
            }
            if (!Regex.IsMatch(baseFreeName, @"\d$"))
            {
                baseFreeName += "0";
            }

            // Uses the same trailing-digit rule and the same 98-candidate limit as
            // GetObjectHostForPaste.
            for (int i = 1; i < 99; i++)
            {
                string tmpObjText = baseFreeName.Increment(i);
                // Uniqueness is tested only against the FreeName of HostDL entries, not against
                // host names.
                if (!MDB.DB.HostDL.Any(c => c.FreeName == tmpObjText))
                {
                    return tmpObjText;
                }
            }

            // After 98 taken candidates, the base free name, possibly with an appended 0, is
            // returned without a check.
            return baseFreeName;
        }

        /// <summary>
        /// 使用可能なポートを取得します。
        /// </summary>
        /// <param name="host">対象となるオブジェクト</param>
        /// <param name="lineType1">LineType1情報</param>
        /// <param name="lineType2">LineType2情報</param>
        /// <param name="speed">速度情報</param>
        /// <returns>ポート情報</returns>
        public static ItemsPorts GetNotConnectedPort(ItemsHostDL host, string lineType1, string lineType2, string speed)
        {
            // The host's Ports list may grow, and SVM.AnswerPortAdd may change, as side effects of
            // this call.
            if (host == null) { throw new ArgumentNullException(); }

            // First choice is any unconnected port with the same LineType1. LineType2 and speed
            // are not compared in this step.
            var tmpport = host.NotNullPorts.FirstOrDefault(c => !c.IsConnected && c.LineType1 == lineType1);
            if (tmpport != null) { return tmpport; }

            // Second choice is an unconnected blank port whose LineType1, LineType2 and Speed are
            // all unset, so it can take any link.
            tmpport = host.NotNullPorts.FirstOrDefault(c => !c.IsConnected && c.LineType1.Null() && c.LineType2.Null() && c.Speed.Null());
            if (tmpport != null) { return tmpport; }

            // The new name is worked out before any prompt, because the non-summary question shows
            // it to the user.
            string portName = SetNewPortName(host.NotNullPorts, lineType1, lineType2, speed);
            // Hosts without IsFixPort get the new port with no question. Fixed-port hosts need
            // consent first.
            if(host.IsFixPort)
            {
                // A stored answer of 2 means an earlier refusal. While it stays 2, every call that
                // reaches this point on a fixed-port host returns null without asking.
                if(SVM.AnswerPortAdd == 2)
                {
                    return null;
                }

                // For a host in the current summary target, the user is asked at most once: 0
                // means not yet asked. Yes stores 1, so later ports for that summary are added
                // silently. No stores 2 and returns null.
                if (SVM.TargetSumObject != null && SVM.TargetSumObject.HostIDs.Contains(host.ID))
                {
                    //このHostは集約化対象です。
                    if (SVM.AnswerPortAdd == 0)
                    {
                        if (CEM.Q(CEM.AskCanAddNewPortForSummary, "") == DialogResult.No)
                        {
                            SVM.AnswerPortAdd = 2;
                            return null;
                        }
                        else
                        {
                            SVM.AnswerPortAdd = 1;
                        }
                    }
                }
                else
                {
                    // Fixed-port hosts outside the summary target are asked on every call, with
                    // host, port name, line type and speed in the message. Only a No is stored, as
                    // 2.
                    if (CEM.Q(CEM.AskCanAddNewPort,
                        Resources.Str_Host + ":" + host.HostName + " " +
                        Resources.Str_port + ":" + portName + " " +
                        Resources.Str_LineType + ":" + CCF.GetLineType(lineType1, lineType2, "") + " " +
                        Resources.Str_Speed + ":" + speed) == DialogResult.No)
                    {
                        SVM.AnswerPortAdd = 2;
                        return null;
                    }
                }
            }

            // The new port gets a fresh ID from CDF, the owner host ID and the computed name. Line
            // types and speed are left unset in this method.
            var newPort = new ItemsPorts
            {
                ID = DataBase.CDF.GetUniquePortID(),
                MyHostID = host.ID,
                PortName = portName
            };
            // The port is added to the host before it is returned, so the caller holds the same
            // instance that the host lists.
            host.Ports.Add(newPort);

            return newPort;
        }

        /// <summary>
        /// 集約対象のポートを追加します。
        /// </summary>
        /// <param name="host">対象Host</param>
        /// <returns>集約対象ポート</returns>
        public static ItemsPorts AddSummarizePort(ItemsHostDL host)
        {
            if (host == null) { throw new ArgumentNullException(); }

            // Unlike GetNotConnectedPort, no free port is reused, no user is asked and no ID is
            // assigned. The name comes from the summary prefix sequence, and IsSummaryPort is set
            // to 2.
            var newPort = new ItemsPorts
            {
                MyHostID = host.ID,
                PortName = GetNewSummarizePortName(host.NotNullPorts),
                IsSummaryPort = 2
            };
            host.Ports.Add(newPort);

            return newPort;
        }

        /// <summary>
        /// 2つの座標から選択範囲を取得します。
        /// </summary>
        /// <param name="bX"></param>
        /// <param name="bY"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static P4 GetSquare(int bX, int bY, int x, int y)
        {
            // Normalises two corners into low and high bounds whatever the drag direction. For
            // example, bX=50, bY=10, x=20, y=40 gives wX=20, eX=50, wY=10, eY=40. Equal
            // coordinates take the else branch, which gives the same result.
            int wY, eY;
            int wX, eX;

            if (bX - x > 0)
            {
                wX = x;
                eX = bX;
            }
            else
            {
                wX = bX;
                eX = x;
            }

            if (bY - y > 0)
            {
                wY = y;
                eY = bY;
            }
            else
            {
                wY = bY;
                eY = y;
            }
            // The bounds are passed to P4 in the order wY, eY, wX, eX, with the vertical pair
            // first.
            return new P4(wY, eY, wX, eX);
        }
        /// <summary>
        /// Drag中、Catch状態を解除する
        /// </summary>
        public static void InitDragAndCatchedState()
        {
            // Clears Dragging and Catched on every object, and Selected and Catched on every line.
            // Focus, MultiSelected and IsExpanding are left as they are.
            MDB.DB.ObjectList.ForEach(c => { c.Dragging = false; c.Catched = false; });
            MDB.DB.LineList.ForEach(c => { c.Selected = false; c.Catched = false; });
        }
        /// <summary>
        /// 入力された座標からGrid座標を取得
        /// </summary>
        /// <param name="pixel"></param>
        /// <returns></returns>
        public static Grid GetGrid(Pixel pixel)
        {
            if (pixel == null) { throw new ArgumentNullException(); }

            // The board width is split into (Size+1)*2 half-cells, and column i ends after 2i+1
            // half-cells. For example, W 800 and Size 9 give cellW 40 and boundaries 40, 120, 200
            // and so on, so pX 30 maps to column 0 and pX 100 maps to column 1.
            float cellW = SVM.ComCB.W / ((SVM.ComCB.Size + 1) * 2);
            int X = 0;
            float mX = cellW;
            // The loop checks Size+2 boundaries. A pixel past every boundary never triggers the
            // break, so X keeps its starting value of 0.
            for (int i = 0; i <= SVM.ComCB.Size + 1; i++)
            {
                if (pixel.pX < mX) { X = i; break; }
                mX += cellW * 2;
            }

            // Rows follow the same half-cell scheme using H, with the same 0 result for a pixel
            // below the last boundary.
            float cellH = SVM.ComCB.H / ((SVM.ComCB.Size + 1) * 2);
            int Y = 0;
            float mY = cellH;
            for (int i = 0; i <= SVM.ComCB.Size + 1; i++)
            {
                if (pixel.pY < mY) { Y = i; break; }
                mY += cellH * 2;
            }

            return new Grid(X, Y);
        }

        /// <summary>
        /// 対象の動き
        /// </summary>
        public static void MoveObjectWithDrag()
        {
            // Commits the prediction. Each visible object still flagged CanShowPredict takes its
            // Pre position and scale as real values, and the flag is cleared so a later call does
            // not commit stale Pre values.
            foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.IsVisible && c.CanShowPredict))
            {
                tmpObj.X = tmpObj.PreX;
                tmpObj.Y = tmpObj.PreY;
                tmpObj.WidthScale = tmpObj.PreWidthScale;
                tmpObj.HeightScale = tmpObj.PreHeightScale;
                tmpObj.CanShowPredict = false;
            }
        }
        /// <summary>
        /// Detail-sheet counterpart: for objects visible on that sheet, it commits the PreSi
        /// position and scale and clears CanShowPredict.
        /// </summary>
        public static void SiMoveObjectWithDrag()
        {
            foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.IsSiVisible && c.CanShowPredict))
            {
                tmpObj.SiX = tmpObj.PreSiX;
                tmpObj.SiY = tmpObj.PreSiY;
                tmpObj.SiWidthScale = tmpObj.PreSiWidthScale;
                tmpObj.SiHeightScale = tmpObj.PreSiHeightScale;
                tmpObj.CanShowPredict = false;
            }
        }

        /// <summary>
        /// Makes the focused line the only caught item. All lines and objects lose Catched first,
        /// then this line gains Catched and loses Selected. Returns false and changes nothing when
        /// no line has focus.
        /// </summary>
        public static bool ClickLine()
        {
            var selectedLine = MDB.DB.LineList.FirstOrDefault(c => c.Focus);
            if (selectedLine != null)
            {
                MDB.DB.LineList.ForEach(c => c.Catched = false);
                MDB.DB.ObjectList.ForEach(c => c.Catched = false);
                selectedLine.Selected = false;
                selectedLine.Catched = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 拡張時Catch状態を変化
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static bool ChangeSelectedState(int x, int y)
        {
            // Starts a drag of the first focused object. Returns false, with no state changed,
            // when no object has focus.
            var targetObj = MDB.DB.ObjectList.FirstOrDefault(c => c.Focus);
            if (targetObj == null) { return false; }
            // CatchPX becomes i-1 for the first i in 1..WidthScale where x < Left + GetWidth(i).
            // When no i qualifies, it keeps its previous value. The predict step adds it to PreX
            // to get the grabbed cell.
            for (int i = 1; i <= targetObj.WidthScale; i++)
            {
                if (x < targetObj.Left + targetObj.GetWidth(i))
                {
                    targetObj.CatchPX = i - 1;
                    break;
                }
            }
            // CatchPY is found the same way along the height, using Top and GetHeight.
            for (int i = 1; i <= targetObj.HeightScale; i++)
            {
                if (y < targetObj.Top + targetObj.GetHeight(i))
                {
                    targetObj.CatchPY = i - 1;
                    break;
                }
            }
            targetObj.PreX = targetObj.X;
            targetObj.PreY = targetObj.Y;
            // CatchMove is the pointer offset from the object's left and top in pixels. The
            // predict step sets moveX = pointer - offset, so the same grab point stays under the
            // cursor.
            targetObj.CatchMoveX = x - (int)targetObj.Left;
            targetObj.CatchMoveY = y - (int)targetObj.Top;
            // Each multi-selected object gets its own offset from the same pointer, so the whole
            // selection keeps its relative pixel layout while moving.
            foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.MultiSelected))
            {
                tmpObj.CatchMoveX = x - (int)tmpObj.Left;
                tmpObj.CatchMoveY = y - (int)tmpObj.Top;
            }
            // Focus is swapped for Dragging. The predict methods find the drag target by the
            // Dragging flag.
            targetObj.Focus = false;
            targetObj.Dragging = true;
            return true;
        }

        /// <summary>
        /// Detail-sheet version using Si geometry. It considers only objects visible on that sheet
        /// and records no offsets for multi-selected objects.
        /// </summary>
        public static bool SiChangeSelectedState(int x, int y)
        {
            var targetObj = MDB.DB.ObjectList.FirstOrDefault(c => c.IsSiVisible && c.Focus);
            if (targetObj == null) { return false; }
            for (int i = 1; i <= targetObj.SiWidthScale; i++)
            {
                if (x < targetObj.SiLeft + targetObj.GetSiWidth(i))
                {
                    targetObj.CatchPX = i - 1;
                    break;
                }
            }
            for (int i = 1; i <= targetObj.SiHeightScale; i++)
            {
                if (y < targetObj.SiTop + targetObj.GetSiHeight(i))
                {
                    targetObj.CatchPY = i - 1;
                    break;
                }
            }
            targetObj.PreSiX = targetObj.SiX;
            targetObj.PreSiY = targetObj.SiY;
            targetObj.CatchMoveX = x - (int)targetObj.SiLeft;
            targetObj.CatchMoveY = y - (int)targetObj.SiTop;
            targetObj.Focus = false;
            targetObj.Dragging = true;
            return true;
        }

        /// <summary>
        /// 拡張時Catch状態を変化
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static bool RackChangeSelectedState(int x, int y)
        {
            // The rack view searches HostDL rather than ObjectList. It saves MP into PreMP before
            // swapping Focus for Dragging, and records no grab cell or offset.
            var targetObj = MDB.DB.HostDL.FirstOrDefault(c => c.Focus);
            if (targetObj != null)
            {
                targetObj.PreMP = targetObj.MP;
                targetObj.Focus = false;
                targetObj.Dragging = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 対象が動いた時の移動候補座標を求め、予測線を表示させる
        /// </summary>
        public static void MoveObjectWithDragPredict(Pixel pixel)
        {
            if (pixel == null) { throw new ArgumentNullException(); }

            // Each prediction starts over from the committed layout, so repeated mouse moves do
            // not add up shifts from earlier predictions.
            foreach (var tmpObj in MDB.DB.ObjectList)
            {
                tmpObj.PreX = tmpObj.X;
                tmpObj.PreY = tmpObj.Y;
                tmpObj.PreWidthScale = tmpObj.WidthScale;
                tmpObj.PreHeightScale = tmpObj.HeightScale;
                tmpObj.CanShowPredict = true;

                // Strength ranks who yields in a collision: 2 for objects being moved, 0 for the
                // rest. The collision pass pushes the weaker object and raises a 0 to 1.
                if (tmpObj.Dragging || tmpObj.MultiSelected)
                {
                    tmpObj.Strength = 2;
                }
                else
                {
                    tmpObj.Strength = 0;
                }
            }

            // Some object must have Dragging set, normally by ChangeSelectedState. Its grab cell,
            // PreX+CatchPX and PreY+CatchPY, is compared with the pointer's cell to get the grid
            // shift.
            var targetObj = MDB.DB.ObjectList.FirstOrDefault(c => c.Dragging);
            var currentGrid = SVM.ComCB.GetGrid(pixel);
            var grid = SVM.ComCB.GetDiffGrid(new Grid(targetObj.PreX + targetObj.CatchPX, targetObj.PreY + targetObj.CatchPY), currentGrid);
            // The same grid shift applies to the dragged object and all multi-selected ones. moveX
            // and moveY follow the raw pointer minus each object's grab offset.
            foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.Dragging || c.MultiSelected))
            {
                tmpObj.PreX = tmpObj.PreX + grid.gX;
                tmpObj.PreY = tmpObj.PreY + grid.gY;
                tmpObj.moveX = pixel.pX - tmpObj.CatchMoveX;
                tmpObj.moveY = pixel.pY - tmpObj.CatchMoveY;
                tmpObj.IsMoved = true;
            }

            // The push direction comes from comparing the dragged object's BeforePreX/Y with its
            // new PreX/Y.
            MoveOtherObjectPredict(SVM.ComCB.GetDirection(new Grid(targetObj.BeforePreX, targetObj.BeforePreY), new Grid(targetObj.PreX, targetObj.PreY)));

            // Strengths are reset so ranks from this prediction do not affect the next one.
            MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
        }

        public static void SiMoveObjectWithDragPredict(Pixel pixel)
        {
            if (pixel == null) { throw new ArgumentNullException(); }

            foreach (var tmpObj in MDB.DB.ObjectList)
            {
                tmpObj.PreSiX = tmpObj.SiX;
                tmpObj.PreSiY = tmpObj.SiY;
                tmpObj.PreSiWidthScale = tmpObj.SiWidthScale;
                tmpObj.PreSiHeightScale = tmpObj.SiHeightScale;
                tmpObj.CanShowPredict = true;

                if (tmpObj.Dragging || tmpObj.MultiSelected)
                {
                    tmpObj.Strength = 2;
                }
                else
                {
                    tmpObj.Strength = 0;
                }
            }

            var targetObj = MDB.DB.ObjectList.FirstOrDefault(c => c.Dragging);
            Grid currentGrid, grid, direction;
            // The physical and logical detail boards are separate. The logical diff uses only
            // CatchPX, not CatchPY, and on both boards the push direction comes from the pointer
            // and its cell rather than from earlier positions.
            if (SVM.TopologyType == GLN.TYPE_PHY)
            {
                currentGrid = SVM.SiPhyCB.GetGrid(pixel);
                grid = SVM.SiPhyCB.GetDiffGrid(new Grid(targetObj.PreSiX + targetObj.CatchPX, targetObj.PreSiY + targetObj.CatchPY), currentGrid);
                direction = SVM.SiPhyCB.GetDirection(pixel, currentGrid);
            }
            else
            {
                currentGrid = SVM.SiLogCB.GetGrid(pixel);
                grid = SVM.SiLogCB.GetDiffGrid(new Grid(targetObj.PreSiX + targetObj.CatchPX, targetObj.PreSiY), currentGrid);
                direction = SVM.SiLogCB.GetDirection(pixel, currentGrid);
            }
            foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.Dragging || c.MultiSelected))
            {
                tmpObj.PreSiX = tmpObj.PreSiX + grid.gX;
                tmpObj.PreSiY = tmpObj.PreSiY + grid.gY;
                tmpObj.moveX = pixel.pX - tmpObj.CatchMoveX;
                tmpObj.moveY = pixel.pY - tmpObj.CatchMoveY;
                tmpObj.IsMoved = true;
            }
            // Neighbours are pushed on the detail sheet only, through the PreSi fields.
            SiMoveOtherObjectPredict(direction);

            MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
        }

        /// <summary>
        /// セグメント情報をコピーから貼り付けする際、空いているセグメントを探します
        /// </summary>
        /// <param name="network">取得したいネットワーク</param>
        /// <param name="len">ホスト長</param>
        /// <returns>新しく生成されたネットワーク</returns>
        public static CSSeg GetSegmentForPaste(string network, string len)
        {
            // The requested network and length are tried first. Only a clash leads to the search
            // below.
            CSSeg newSeg = new CSSeg(network, len);

            // A candidate counts as taken when any part of its Min..Max range overlaps an existing
            // segment.
            if (!MDB.DB.SegDL.Any(c => c.Min <= newSeg.Max && newSeg.Min <= c.Max))
            {
                return newSeg;
            }
            // ループで抜け出せない場合が存在するようなので、最大65536回まわすように制限します。
            for (int i = 0; i < 65536; i++)
            {
                // Candidates advance with GetNextNetwork. After 65536 tries, the last candidate is
                // returned whether or not it still overlaps.
                newSeg = newSeg.GetNextNetwork();
                if (!MDB.DB.SegDL.Any(c => c.Min <= newSeg.Max && newSeg.Min <= c.Max))
                {
                    return newSeg;
                }
            }
            return newSeg;
        }

        /// <summary>
        ///  画像に注意書きを加えます(表示オブジェクト欄)
        /// </summary>
        /// <param name="grap"></param>
        /// <param name="canvasWidth"></param>
        public static void DrawExplanatoryNotes(Graphics grap, int canvasWidth)
        {
            if (grap == null) { throw new ArgumentNullException(); }

            // Draws a legend at the top-right: a pink box, then the title text. For example,
            // canvasWidth 800 and text width 100 give ii = 800-100-20-2 = 678, a box from 678 to
            // 698, and text starting at 698.
            string I18n = Resources.Title_DisplayObject;
            int size = 20;
            int padding = 2;
            Font font = new Font("メイリオ", 9);
            Pen p = new Pen(Color.Pink, 2);
            SizeF length = grap.MeasureString(I18n, font);
            int ii = (int)(canvasWidth - length.Width - size - padding);
            Rectangle square = new Rectangle(ii, padding, size, (int)length.Height);

            grap.DrawRectangle(p, square);
            grap.DrawString(I18n, font, Brushes.Black, ii + size , padding);

            // The pen and font are created on each call and disposed here. The caller keeps
            // ownership of the Graphics.
            p.Dispose();
            font.Dispose();

        }

        /// <summary>
        /// 画像に注意事項を加えます(物理VLAN)
        /// </summary>
        /// <param name="grap"></param>
        /// <param name="canvasWidth"></param>
        public static void DrawExplanatoryNotesForPhyVlan(Graphics grap, int canvasWidth)
        {
            // Three-row legend, each row a short coloured line followed by its label. The x
            // position is sized by the first label only. Line rows sit at h/2+p, 3h/2+2p and
            // 5h/2+4p, with text rows at p, 2p+h and 4p+2h, where h is the first label's height.
            if (grap == null) { throw new ArgumentNullException(); }

            string Port = Resources.Str_PortVlan;
            string Tag = Resources.Str_TagVlan;
            string NotCri = Resources.Str_NotDefaultVlan;

            int size = 20;
            int padding = 1;
            Font font = new Font("メイリオ", 8);
            Pen p1 = new Pen(Color.Red, 2);
            Pen p2 = new Pen(Color.LightGreen, 2);
            Pen p3 = new Pen(Color.Orange, 1);

            SizeF length = grap.MeasureString(Port, font);
            int ii = (int)(canvasWidth - length.Width - size - padding);

            grap.DrawLine(p1, ii, (length.Height / 2 + padding), ii + size, (length.Height / 2) + padding);
            grap.DrawString(Port, font, Brushes.Black, ii + size, padding);

            grap.DrawLine(p2, ii, ((length.Height * 3 / 2) + padding * 2), ii + size, (length.Height * 3 / 2) + padding * 2);
            grap.DrawString(Tag, font, Brushes.Black, ii + size, padding * 2 + length.Height);

            grap.DrawLine(p3, ii, ((length.Height * 5 / 2) + padding * 4), ii + size, (length.Height * 5 / 2) + padding * 4);
            grap.DrawString(NotCri, font, Brushes.Black, ii + size, padding * 4 + length.Height * 2);

            p1.Dispose();
            p2.Dispose();
            p3.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// 画像に注意事項を加えます(論理VLAN)
        /// </summary>
        /// <param name="grap"></param>
        /// <param name="canvasWidth"></param>
        public static void DrawExplanatoryNotesForLogVlan(Graphics grap, int canvasWidth)
        {
            if (grap == null) { throw new ArgumentNullException(); }

            int size = 20;
            int padding = 2;
            Font font = new Font("メイリオ", 9);
            Pen p = new Pen(Color.Red, 2);

            // Single-row legend: a red line and a fixed label, placed the same way as the other
            // legends.
            SizeF length = grap.MeasureString("Vlan", font);
            int ii = (int)(canvasWidth - length.Width - size - padding);

            grap.DrawLine(p, ii, (length.Height / 2 + padding), ii + size, (length.Height / 2) + padding);
            grap.DrawString("Vlan", font, Brushes.Black, ii + size, padding);

            p.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// 座標を更新し、BordのSizeを調整します。
        /// </summary>
        /// <param name="CB">物理CanvasBord or 論理CanvasBord</param>
        /// <param name="canDisplayPad">余白ありのサイズの場合に利用</param>
        /// <returns></returns>
        public static bool SetCellBoard(CsCanvasBoard CB, bool canDisplayPad = false)
        {
            if (CB == null) { throw new ArgumentNullException(); }

            // pad is counted in cells. With padding on, objects keep one free cell from each edge
            // and the board grows by two cells.
            var pad = 0;
            if (canDisplayPad && cfg.data.IsDisplayPadding)
            {
                // 余白の幅は1 Cell分
                pad = 1;
            }
            // The old size is kept so the return value can report whether the board changed.
            int size = CB.Size;

            // With no visible object, returns false before touching the board or any object.
            if (!MDB.DB.ObjectList.Any(c => c.IsVisible)) { return false; }
            float minX = MDB.DB.ObjectList.Where(c => c.IsVisible).Min(c => c.X);
            float minY = MDB.DB.ObjectList.Where(c => c.IsVisible).Min(c => c.Y);
            float maxX = MDB.DB.ObjectList.Where(c => c.IsVisible).Max(c => c.X + c.WidthScale - 1);
            float maxY = MDB.DB.ObjectList.Where(c => c.IsVisible).Max(c => c.Y + c.HeightScale - 1);
            float mapW = (maxX - minX) + 1;
            float mapH = (maxY - minY) + 1;
            // The board is square: its side is the largest of the layout width, the layout height
            // and INI_SIZE, in cells. For example, objects spanning X 3..10 and Y 2..5 give mapW 8
            // and mapH 4, so with INI_SIZE 10 the side stays 10.
            CB.Size = Math.Max((int)Math.Ceiling(mapW), Math.Max((int)Math.Ceiling(mapH), CB.INI_SIZE));
            if (canDisplayPad && cfg.data.IsDisplayPadding)
            {
                // サイズに余白分を追加する
                CB.Size += 2;
            }

            // Grid coordinates start at 1. When the smallest X is at most pad, every visible
            // object shifts so it becomes pad+1. For example, minX -2 with pad 1 gives X -= -4, so
            // -2 becomes 2.
            if (minX <= pad) //いろいろ引いて0になる場合にもずらしたいため、0も含む
            {
                foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.IsVisible))
                {
                    tmpObj.X -= (minX - 1 - pad);
                }
            }
            if (minY <= pad)
            {
                foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.IsVisible))
                {
                    tmpObj.Y -= (minY - 1 - pad);
                }
            }
            // Extents are measured again after the left and top shift. If the right or bottom edge
            // plus pad passes Size, everything shifts back so that edge lands on Size-pad.
            maxX = MDB.DB.ObjectList.Where(c => c.IsVisible).Max(c => c.X + c.WidthScale - 1);
            maxY = MDB.DB.ObjectList.Where(c => c.IsVisible).Max(c => c.Y + c.HeightScale - 1);
            if (CB.Size < maxX + pad)
            {
                foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.IsVisible))
                {
                    tmpObj.X -= (maxX - CB.Size + pad);
                }
            }
            if (CB.Size < maxY + pad)
            {
                foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.IsVisible))
                {
                    tmpObj.Y -= (maxY - CB.Size + pad);
                }
            }

            // True only when Size differs from its value on entry.
            return size != CB.Size;
        }

        /// <summary>
        /// Same fitting for the detail sheet using Si coordinates and IsSiVisible, with no padding
        /// option.
        /// </summary>
        public static bool SetSiCellBoard(CsCanvasBoard CB)
        {
            if (CB == null) { throw new ArgumentNullException(); }

            int size = CB.Size;

            if (!MDB.DB.ObjectList.Any(c => c.IsSiVisible)) { return false; }
            float minX = MDB.DB.ObjectList.Where(c => c.IsSiVisible).Min(c => c.SiX);
            float minY = MDB.DB.ObjectList.Where(c => c.IsSiVisible).Min(c => c.SiY);
            float maxX = MDB.DB.ObjectList.Where(c => c.IsSiVisible).Max(c => c.SiX + c.SiWidthScale - 1);
            float maxY = MDB.DB.ObjectList.Where(c => c.IsSiVisible).Max(c => c.SiY + c.SiHeightScale - 1);
            float mapW = (maxX - minX) + 1;
            float mapH = (maxY - minY) + 1;
            CB.Size = Math.Max((int)Math.Ceiling(mapW), Math.Max((int)Math.Ceiling(mapH), CB.INI_SIZE));

            if (minX <= 0) //いろいろ引いて0になる場合にもずらしたいため、0も含む
            {
                foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.IsSiVisible))
                {
                    tmpObj.SiX -= (minX - 1);
                }
            }
            if (minY <= 0)
            {
                foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.IsSiVisible))
                {
                    tmpObj.SiY -= (minY - 1);
                }
            }
            maxX = MDB.DB.ObjectList.Where(c => c.IsSiVisible).Max(c => c.SiX + c.SiWidthScale - 1);
            maxY = MDB.DB.ObjectList.Where(c => c.IsSiVisible).Max(c => c.SiY + c.SiHeightScale - 1);
            if (CB.Size < maxX)
            {
                foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.IsSiVisible))
                {
                    tmpObj.SiX -= (maxX - CB.Size);
                }
            }
            if (CB.Size < maxY)
            {
                foreach (var tmpObj in MDB.DB.ObjectList.Where(c => c.IsSiVisible))
                {
                    tmpObj.SiY -= (maxY - CB.Size);
                }
            }

            return size != CB.Size;
        }

        /// <summary>
        /// Pushes apart overlapping visible hosts on committed coordinates. Hosts holding any Areas
        /// value that appears more than once form one group. The method repeats as long as such a
        /// group has two or more members.
        /// </summary>
        public static void MoveOtherObjectPhy(Grid grid)
        {
            // With fewer than two visible hosts no value can be shared, so nothing moves.
            if (MDB.DB.HostDL.Count(c => c.IsVisible) < 2)
            {
                return;
            }

            List<float> areaList = new List<float>();
            MDB.DB.HostDL.Where(c => c.IsVisible).ForEach(c => areaList.AddRange(c.Areas));
            if (areaList.Null())
            {
                return;
            }
            // duplicates and _group are deferred LINQ queries, so they are evaluated again on
            // every enumeration inside MoveCommon.
            var duplicates = areaList.GroupBy(d => d).Where(d => d.Count() > 1).Select(e => e.Key);
            var _group = MDB.DB.HostDL.Where(c => c.IsVisible && c.Areas.Any(d => duplicates.Contains(d)));
            if (MoveCommon(_group))
            {
                MoveOtherObjectPhy(grid);
            }
            // Moving is cleared on every host after each level of the recursion returns.
            MDB.DB.HostDL.ForEach(c => c.Moving = false);

            // 被るオブジェクトを移動方向へずらす
            bool MoveCommon(IEnumerable<ItemsHostDL> group)
            {
                // Walks the group in order with a running anchor. When the next object is
                // stronger, the anchor is pushed and the stronger object becomes the new anchor;
                // otherwise the next object is pushed. Each push makes the step one cell longer,
                // so with grid (1,0) the pushes are 1, 2, 3 cells.
                if (group.Count() < 2) { return false; }
                var preFirstObj = group.First();
                var moveGrid = new Grid(grid.gX, grid.gY);
                foreach (var tmpObj in group.Skip(1))
                {
                    if (preFirstObj.Strength < tmpObj.Strength)
                    {
                        preFirstObj.X += moveGrid.gX;
                        preFirstObj.Y += moveGrid.gY;
                        // A pushed object of strength 0 becomes 1: above untouched objects, below
                        // moved ones at 2. With equal strengths, the later object is the one
                        // pushed.
                        if (preFirstObj.Strength == 0)
                        {
                            preFirstObj.Strength = 1;
                        }
                        preFirstObj = tmpObj;
                    }
                    else
                    {
                        tmpObj.X += moveGrid.gX;
                        tmpObj.Y += moveGrid.gY;
                        if (tmpObj.Strength == 0)
                        {
                            tmpObj.Strength = 1;
                        }
                    }
                    // Only one axis of the step grows, X before Y, in the sign of its current
                    // value. A zero step stays zero.
                    if (moveGrid.gX < 0) { moveGrid.gX--; }
                    else if (moveGrid.gX > 0) { moveGrid.gX++; }
                    else if (moveGrid.gY < 0) { moveGrid.gY--; }
                    else if (moveGrid.gY > 0) { moveGrid.gY++; }
                }
                return true;
            }
        }

        /// <summary>
        /// Logical-sheet version over VrfSegDL. The list argument, VrfSegDL by default, is used
        /// only to clear Moving and is passed on in the recursion. Detection and shifting use
        /// VrfSegDL.
        /// </summary>
        public static void MoveOtherObjectLog(Grid grid, List<BsItemsObject> list = null)
        {
            if (list == null)
            {
                list = MDB.DB.VrfSegDL;
            }
            if (MDB.DB.VrfSegDL.Count(c => c.IsVisible) < 2)
            {
                return;
            }

            List<float> areaList = new List<float>();
            MDB.DB.VrfSegDL.Where(c => c.IsVisible).ForEach(c => areaList.AddRange(c.Areas));
            if (areaList.Null())
            {
                return;
            }
            var duplicates = areaList.GroupBy(d => d).Where(d => d.Count() > 1).Select(e => e.Key);
            var _group = MDB.DB.VrfSegDL.Where(c => c.IsVisible && c.Areas.Any(d => duplicates.Contains(d)));
            if (MoveCommon(_group))
            {
                MoveOtherObjectLog(grid, list);
            }
            list.ForEach(c => c.Moving = false);

            // 被るオブジェクトを移動方向へずらす
            bool MoveCommon(IEnumerable<BsItemsObject> group)
            {
                if (group.Count() < 2) { return false; }
                var preFirstObj = group.First();
                var moveGrid = new Grid(grid.gX, grid.gY);
                foreach (var tmpObj in group.Skip(1))
                {
                    if (preFirstObj.Strength < tmpObj.Strength)
                    {
                        preFirstObj.X += moveGrid.gX;
                        preFirstObj.Y += moveGrid.gY;
                        if (preFirstObj.Strength == 0)
                        {
                            preFirstObj.Strength = 1;
                        }
                        preFirstObj = tmpObj;
                    }
                    else
                    {
                        tmpObj.X += moveGrid.gX;
                        tmpObj.Y += moveGrid.gY;
                        if (tmpObj.Strength == 0)
                        {
                            tmpObj.Strength = 1;
                        }
                    }
                    if (moveGrid.gX < 0) { moveGrid.gX--; }
                    else if (moveGrid.gX > 0) { moveGrid.gX++; }
                    else if (moveGrid.gY < 0) { moveGrid.gY--; }
                    else if (moveGrid.gY > 0) { moveGrid.gY++; }
                }
                return true;
            }
        }

        /// <summary>
        /// Creates the four working folders whose paths come from cfg.
        /// </summary>
        public static void MakeSaveFolders()
        {
            COM.MakeFolder(cfg.tmpSaveFolder);
            COM.MakeFolder(cfg.manualDir);
            COM.MakeFolder(cfg.LoginDir);
            COM.MakeFolder(cfg.PartManualDir);
        }
        /// <summary>
        /// CSappSetting.Read runs before appdata is read, so the returned path reflects what Read
        /// loads on this call.
        /// </summary>
        public static string GetPreviousFile()
        {
            CSappSetting.Read();

            return CSappSetting.appdata.OldDataPath;
        }

        public static string GetLanguage()
        {
            CSappSetting.Read();

            return CSappSetting.appdata.Lang;
        }
        /// <summary>
        /// Chooses the output canvas by cfg TopologyType: Excel, Visio, and PowerPoint for any
        /// other value. Any exception thrown while building the canvas gives null, so callers must
        /// handle a null result.
        /// </summary>
        public static BsOutlineCanvas FactoryCanvas(CShostList HostList)
        {
            try
            {
                if (cfg.data.TopologyType == Property.cfg._EXCEL)
                {
                    return new SPcanvasExcel(HostList);
                }
                else if (cfg.data.TopologyType == Property.cfg._VISIO)
                {
                    return new SPcanvasVisio(HostList);
                }
                return new SpCanvasPpt(HostList);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public static CShostList MakeHostList()
        {
            var hostList = new CShostList();
            // shrink depends on the overview board size and the selected output application, and
            // is fixed for the whole list.
            float shrink = GetShrinkForOutputTopology();
            // All object and line geometry is reset before Left, Top and the link end points are
            // read below.
            MDB.DB.ObjectList.ForEach(c => c.SetInitializeCanvas());
            MDB.DB.LineList.ForEach(c => c.SetInitializeCanvas());
            foreach (BsItemsObject obj in MDB.DB.ObjectList.Where(c => c.IsVisible))
            {
                var tmpHost = MakeCSHostForTopologyPicture(obj, shrink);
                // On the physical sheet each visible object is cast to ItemsHostDL to collect its
                // links. The logical path takes any object.
                if (SVM.TopologyType == GLN.TYPE_PHY)
                {
                    tmpHost.PortDetail = MakePortDetailForPhyTopologyPicture((ItemsHostDL)obj, shrink);
                }
                else
                {
                    //Logical Topology生成処理
                    tmpHost.PortDetail = MakePortDetailForLogTopologyPicture(obj, shrink);
                }

                hostList.list.Add(tmpHost);
            }
            // The last step moves every host and port so the layout starts 50 units from the
            // top-left.
            return AdjustHostList(hostList);
        }

        /// <summary>
        /// 詳細Topology生成用潜在基板の作成
        /// </summary>
        /// <returns></returns>
        public static CShostList MakeSiHostList()
        {
            // Builds the detail export in order: refit the overview board, take the detail shrink,
            // reset detail geometry and stack IDs, build hosts and ports, group ports (by channel
            // for physical, by VIP for logical), then shift to the 50-unit origin.
            var hostList = new CShostList();
            //本来の確保位置を算出する処理

            SetCellBoard(SVM.ComCB, false);

            float shrink = GetShrinkForDetailTopology();

            MDB.DB.ObjectList.ForEach(c => c.SetSiInitialize(false));
            MDB.DB.LineList.ForEach(c => c.SetSiInitialize());
            // Stack IDs are recomputed before hosts are built, because
            // MakeCSHostForSiTopologyPicture copies StackID and MakePortGroup groups by stackID.
            COM.SetStackID(false);
            foreach (BsItemsObject obj in MDB.DB.ObjectList.Where(c => c.IsSiVisible))
            {
                var tmpHost = MakeCSHostForSiTopologyPicture(obj, shrink);
                if (SVM.TopologyType == GLN.TYPE_PHY)
                {
                    tmpHost.PortDetail = MakePortDetailForSiPhyTopologyPicture((ItemsHostDL)obj, shrink);
                }
                else
                {
                    //Logical Topology生成処理
                    tmpHost.PortDetail = MakePortDetailForSiLogTopologyPicture(obj, shrink);
                }

                hostList.list.Add(tmpHost);
            }

            if (SVM.TopologyType == GLN.TYPE_PHY)
            {
                MakePortGroup(hostList);
            }
            else
            {
                GroupingPortWithVIP(hostList);
            }

            //hostListの詳細線の座標を微調整する

            return AdjustHostList(hostList);
        }

        public static void ExpandingObjectPredict(Pixel pixel)
        {
            if (pixel == null) { throw new ArgumentNullException(); }

            // As with dragging, the prediction restarts from the committed layout. The object
            // being resized gets strength 2, so neighbours yield to it.
            foreach (var tmpObj in MDB.DB.ObjectList)
            {
                tmpObj.PreX = tmpObj.X;
                tmpObj.PreY = tmpObj.Y;
                tmpObj.PreWidthScale = tmpObj.WidthScale;
                tmpObj.PreHeightScale = tmpObj.HeightScale;
                tmpObj.CanShowPredict = true;

                if (tmpObj.IsExpanding)
                {
                    tmpObj.Strength = 2;
                }
                else
                {
                    tmpObj.Strength = 0;
                }
            }

            // When no object is expanding, returns after the reset, leaving CanShowPredict set and
            // strengths as assigned above.
            var targetObj = MDB.DB.ObjectList.FirstOrDefault(c => c.IsExpanding);
            if (targetObj == null)
            {
                return;
            }

            SVM.ComCB.GetGrid(pixel);

            Grid grid = null;

            // ExpandingPosition picks the edge, judging by which side stays fixed: 1 left, 2
            // right, 3 top, 4 bottom. Neighbours are pushed in the direction of growth.
            if (targetObj.ExpandingPosition == 1)
            {
                // The new width in cells is the pixel distance from the pointer to the fixed right
                // edge, minus one object width, scaled by Size/W and rounded, plus one. Values
                // below 1 become 1. For example, Right 500, pX 300, ObjW 40, Size 10, W 800 gives
                // 160*10/800 = 2, so ss = 3.
                int ss = (int)Math.Round((double)(targetObj.Right - pixel.pX - SVM.ComCB.ObjW) * SVM.ComCB.Size / SVM.ComCB.W) + 1;
                if (ss <= 0)
                {
                    ss = 1;
                }
                int diff = ss - targetObj.WidthScale;
                targetObj.PreWidthScale = ss;
                // Growing leftward moves X back by the added cells so the right edge stays put.
                // For example, WidthScale 2 growing to 3 gives diff 1 and PreX = X-1. Shrinking
                // gives a negative diff and moves X right.
                targetObj.PreX = targetObj.X - diff;
                grid = new Grid(-1, 0);
            }
            else if (targetObj.ExpandingPosition == 2)
            {
                // For the right edge, the distance runs from Left to the pointer, and X is not
                // changed.
                int ss = (int)Math.Round((double)(pixel.pX - targetObj.Left - SVM.ComCB.ObjW) * SVM.ComCB.Size / SVM.ComCB.W) + 1;
                if (ss <= 0)
                {
                    ss = 1;
                }

                targetObj.PreWidthScale = ss;
                grid = new Grid(1, 0);
            }
            else if (targetObj.ExpandingPosition == 3)
            {
                // The top edge mirrors the left one on the vertical axis: the height is measured
                // from the fixed Bottom, and PreY moves by the change.
                int ss = (int)Math.Round((double)(targetObj.Bottom - pixel.pY - SVM.ComCB.ObjH) * SVM.ComCB.Size / SVM.ComCB.H) + 1;
                if (ss <= 0)
                {
                    ss = 1;
                }

                int diff = ss - targetObj.HeightScale;
                targetObj.PreHeightScale = ss;
                targetObj.PreY = targetObj.Y - diff;
                grid = new Grid(0, -1);
            }
            else if (targetObj.ExpandingPosition == 4)
            {
                // For the bottom edge, the height is measured from Top to the pointer, and Y stays
                // fixed.
                int ss = (int)Math.Round((double)(pixel.pY - targetObj.Top - SVM.ComCB.ObjH) * SVM.ComCB.Size / SVM.ComCB.H) + 1;
                if (ss <= 0)
                {
                    ss = 1;
                }

                targetObj.PreHeightScale = ss;
                grid = new Grid(0, 1);
            }
            // Neighbours that now share area with the resized object are pushed away from the
            // moved edge.
            MoveOtherObjectPredict(grid);

            MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
        }

        /// <summary>
        /// Detail-sheet counterpart. It writes the PreSi fields, measures from SiLeft, SiRight,
        /// SiTop and SiBottom, and pushes neighbours with SiMoveOtherObjectPredict.
        /// </summary>
        public static void SiExpandingObjectPredict(Pixel pixel)
        {
            if (pixel == null) { throw new ArgumentNullException(); }

            foreach (var tmpObj in MDB.DB.ObjectList)
            {
                tmpObj.PreSiX = tmpObj.SiX;
                tmpObj.PreSiY = tmpObj.SiY;
                tmpObj.PreSiWidthScale = tmpObj.SiWidthScale;
                tmpObj.PreSiHeightScale = tmpObj.SiHeightScale;
                tmpObj.CanShowPredict = true;

                if (tmpObj.IsExpanding)
                {
                    tmpObj.Strength = 2;
                }
                else
                {
                    tmpObj.Strength = 0;
                }
            }

            var targetObj = MDB.DB.ObjectList.FirstOrDefault(c => c.IsExpanding);
            if (targetObj == null)
            {
                return;
            }

            SVM.ComCB.GetGrid(pixel);

            Grid grid = null;

            if (targetObj.ExpandingPosition == 1)
            {
                int ss = (int)Math.Round((double)(targetObj.SiRight - pixel.pX - SVM.ComCB.ObjW) * SVM.ComCB.Size / SVM.ComCB.W) + 1;
                if (ss <= 0)
                {
                    ss = 1;
                }
                int diff = ss - targetObj.SiWidthScale;
                targetObj.PreSiWidthScale = ss;
                targetObj.PreSiX = targetObj.SiX - diff;
                grid = new Grid(-1, 0);
            }
            else if (targetObj.ExpandingPosition == 2)
            {
                int ss = (int)Math.Round((double)(pixel.pX - targetObj.SiLeft - SVM.ComCB.ObjW) * SVM.ComCB.Size / SVM.ComCB.W) + 1;
                if (ss <= 0)
                {
                    ss = 1;
                }

                targetObj.PreSiWidthScale = ss;
                grid = new Grid(1, 0);
            }
            else if (targetObj.ExpandingPosition == 3)
            {
                int ss = (int)Math.Round((double)(targetObj.SiBottom - pixel.pY - SVM.ComCB.ObjH) * SVM.ComCB.Size / SVM.ComCB.H) + 1;
                if (ss <= 0)
                {
                    ss = 1;
                }

                int diff = ss - targetObj.SiHeightScale;
                targetObj.PreSiHeightScale = ss;
                targetObj.PreSiY = targetObj.SiY - diff;
                grid = new Grid(0, -1);
            }
            else if (targetObj.ExpandingPosition == 4)
            {
                int ss = (int)Math.Round((double)(pixel.pY - targetObj.SiTop - SVM.ComCB.ObjH) * SVM.ComCB.Size / SVM.ComCB.H) + 1;
                if (ss <= 0)
                {
                    ss = 1;
                }

                targetObj.PreSiHeightScale = ss;
                grid = new Grid(0, 1);
            }
            SiMoveOtherObjectPredict(grid);

            MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
        }

        /// <summary>
        /// 重複しているポートからチャネルを調べて
        /// 代表ポートを確定させる(詳細配置図)
        /// </summary>
        /// <param name="hostlist"></param>
        public static void MakePortGroup(CShostList hostlist)
        {
            // Each port's portGroup collects every port sharing its Channel. A port with a channel
            // always matches itself, so it is a member of its own group.
            if (hostlist == null) { throw new ArgumentNullException(); }

            foreach (var host in hostlist.list)
            {
                foreach (var port in host.PortDetail)
                {
                    // A port without a channel forms a group of one.
                    if (port.Channel.Null()) //このポートはポートチャネル指定されていない。
                    {
                        port.portGroup.Add(port);
                    }
                    else if (host.stackID < 0) //このシャーシはスタッド指定されていない
                    {
                        // Without a stack (stackID below 0), only ports on the same host with the
                        // same channel join.
                        port.portGroup.AddRange(host.PortDetail.Where(c => c.Channel == port.Channel));
                    }
                    else //このシャーシはスタッド指定されている
                    {
                        // With a stack, ports with that channel on every host of the same stackID
                        // join. This host is included, because its own stackID matches.
                        foreach (var hHost in hostlist.list.Where(c => c.stackID == host.stackID))
                        {
                            port.portGroup.AddRange(hHost.PortDetail.Where(c => c.Channel == port.Channel));
                        }
                    }
                    port.portGroup.Distinct().ToList();
                }
            }
        }

        /// <summary>
        /// 全ての生成したデータを表示
        /// </summary>
        public static void DisplayAllData()
        {
            foreach (var h in MDB.DB.HostDL)
            {
                //host
                foreach (var v in h.VRFs)
                {
                    //vrf
                }
            }
            MDB.DB.PortDL.ForEach(c =>
            {
                //port
            }
            );
            MDB.DB.IPDL.ForEach(c =>
            {
                //ip
            }
            );

            foreach (var p in MDB.DB.HostPortDic.Keys)//ポート - ホストのID
            {

            }
            foreach (var p in MDB.DB.HostVRFDic.Keys)//VRF - ホストのID
            {

            }
        }

        public static void GetInstallApplication(BackgroundWorker worker)
        {
            if (worker == null) { throw new ArgumentNullException(); }

            // AppChekking stays true until ChangeConfigAlongWithInstalledApp sets it back to
            // false.
            WIN.AppChekking = true;

            // Each application is probed by creating its application object. Only a failure writes the
            // installed flag; success leaves it as it was.
            try
            {
                // An application counts as present when its automation object can be created. The
                // objects are kept on WIN until ReleaseOffice runs.
                WIN.ExcelApp = new Excel.Application();
            }
            catch (Exception)
            {
                WIN.ExcelInstalled = false;
            }
            // Cancellation is checked between probes, and ReleaseOffice is called before every
            // return, including these early ones.
            if (worker.CancellationPending) { COM.ReleaseOffice(); return; }

            try
            {
                WIN.VisioApp = new Visio.InvisibleApp();
            }
            catch (Exception)
            {
                WIN.VisioInstalled = false;
            }

            if (worker.CancellationPending) { COM.ReleaseOffice(); return; }

            try
            {
                WIN.PptApp = new ppt.Application();
            }
            catch (Exception)
            {
                WIN.PPTInstalled = false;
            }
            COM.ReleaseOffice();
        }

        public static void ChangeConfigAlongWithInstalledApp()
        {
            // Only the output type currently selected is checked. If its application is missing,
            // the first installed alternative is chosen: Excel, then PowerPoint for Visio; Excel,
            // then Visio for PowerPoint; Visio, then PowerPoint for Excel. With none installed,
            // the setting stays.
            if (!WIN.VisioInstalled && Property.cfg.data.TopologyType == Property.cfg._VISIO) //選択中のアプリケーションがインストールされていない場合。
            {
                if (WIN.ExcelInstalled)
                {
                    Property.cfg.data.TopologyType = Property.cfg._EXCEL;
                }
                else if (WIN.PPTInstalled)
                {
                    Property.cfg.data.TopologyType = Property.cfg._PPT;
                }
            }
            else if (!WIN.PPTInstalled && Property.cfg.data.TopologyType == Property.cfg._PPT)
            {
                if (WIN.ExcelInstalled)
                {
                    Property.cfg.data.TopologyType = Property.cfg._EXCEL;
                }
                else if (WIN.VisioInstalled)
                {
                    Property.cfg.data.TopologyType = Property.cfg._VISIO;
                }
            }
            else if (!WIN.ExcelInstalled && Property.cfg.data.TopologyType == Property.cfg._EXCEL)
            {
                if (WIN.VisioInstalled)
                {
                    Property.cfg.data.TopologyType = Property.cfg._VISIO;
                }
                else if (WIN.PPTInstalled)
                {
                    Property.cfg.data.TopologyType = Property.cfg._PPT;
                }
            }
            bool isCOMObjectExist = WIN.ExcelInstalled || WIN.VisioInstalled || WIN.PPTInstalled;
            // Ends the checking phase that GetInstallApplication started.
            WIN.AppChekking = false;

        }

        /// <summary>
        /// 回線情報からチャネルを取得します。
        /// </summary>
        /// <param name="line">ポート情報</param>
        /// <returns></returns>
        public static string SetNewLineChannel(ItemsPortDL line)
        {
            if (line == null) { throw new ArgumentNullException(); }
            if (line.IsStack) { return ""; } //スタック情報のポートはチャネルを求めません。

            // Stack IDs are recomputed before the same-host-or-stack checks below.
            COM.SetStackID(false);
            // If any link between the same hosts or stacks already has a channel number, the line
            // reuses that channel text without changing anything.
            ItemsPortDL firstLine = MDB.DB.PortDL.FirstOrDefault(c => c.ChannelNumber > 0 && COM.CheckIsSameHostorStack(c, line));
            if (firstLine != null) { return firstLine.Channel; }

            // Otherwise, unnumbered links between the same hosts or stacks are counted. With
            // exactly one, it and its pair get the next number, which is also returned. With zero
            // or several, nothing is set and an empty string comes back.
            var sameCategoryLines = MDB.DB.PortDL.Where(c => c.ChannelNumber < 1 && COM.CheckIsSameHostorStack(c, line));
            if (sameCategoryLines.Count() == 1)
            {
                string nextChannelNumber = GetNextChannelNumber(line);
                foreach (var sameline in sameCategoryLines)
                {
                    sameline.Channel = nextChannelNumber;
                    sameline.PairPortDL.Channel = nextChannelNumber;
                }
                return nextChannelNumber;
            }

            return "";
        }

        public static string GetNextChannelNumber(ItemsPortDL line)
        {
            // Numbered links count when their source matches the line's source by name or stack,
            // or their destination matches its destination by name or stack. Sources are never
            // compared with destinations.
            var lines = MDB.DB.PortDL.Where(c => c.ChannelNumber > 0 &&
                    (c.SrcHostName == line.SrcHostName || COM.CheckIsMatchStackID(c.SrcHostCS, line.SrcHostCS) ||
                        c.DstHostName == line.DstHostName || COM.CheckIsMatchStackID(c.DstHostCS, line.DstHostCS)));
            // With no such link, the first channel is "1". Otherwise it is the highest
            // ChannelNumber plus one, so channels 1 and 3 give "4".
            if (lines.Null()) { return "1"; }
            return (lines.Max(c => c.ChannelNumber) + 1).ToString();
        }
        #endregion

        #region Private

        /// <summary>
        /// 論理Topology用Port情報を生成
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="shrink"></param>
        /// <returns></returns>
        private static List<CShostList.PortObjectCS> MakePortDetailForLogTopologyPicture(BsItemsObject obj, float shrink)
        {
            List<CShostList.PortObjectCS> result = new List<CShostList.PortObjectCS>();

            // For a VRF, each enabled IP it owns becomes a port running from the VRF to its
            // segment. Any other object is treated as a segment, and its IPs become ports from the
            // segment to the VRF.
            if (obj is ItemsVRF)
            {
                foreach (var ip in MDB.DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == obj.ID))
                {
                    var tmpPort = new CShostList.PortObjectCS();

                    // Endpoint names join the text and the object ID with an underscore, so two
                    // objects with the same text stay apart.
                    tmpPort.srcHost = ip.HostVR + "_" + ip.ObjectID;
                    tmpPort.srcPortText = ip.SVI;
                    tmpPort.dstHost = ip.NetAddress + "_" + ip.SegmentID;
                    // Summarized IPs show their internal ID in place of a host address.
                    if (ip is ItemsSummarizedIPDL) //集約情報は内部IDをHostとして出力する
                    {
                        tmpPort.dstPortText = ip.ID.ToString();
                    }
                    else
                    {
                        tmpPort.dstPortText = ip.HostIpText;
                    }
                    tmpPort.placeIndex = ip.BeginOrder;
                    tmpPort.oldPlace = ip.BeginPosition + 1;
                    tmpPort.Count = 1;
                    tmpPort.RoutingIDs = ip.RoutingIDs;

                    // Pixel coordinates are divided by shrink to convert them into output units.
                    tmpPort.bX = ip.bX / shrink;
                    tmpPort.bY = ip.bY / shrink;
                    tmpPort.eX = ip.eX / shrink;
                    tmpPort.eY = ip.eY / shrink;

                    result.Add(tmpPort);
                }
                return result;
            }
            // Segment side: begin and end coordinates, and order and position, are taken from the
            // IP's end, so the port starts at this segment.
            foreach (var ip in MDB.DB.IPDL.Where(c => c.IsEnabled && c.SegmentID == obj.ID))
            {
                var tmpPort = new CShostList.PortObjectCS();

                tmpPort.srcHost = ip.NetAddress + "_" + ip.SegmentID;
                if (ip is ItemsSummarizedIPDL) //集約情報は内部IDをHostとして出力する
                {
                    tmpPort.srcPortText = ip.ID.ToString();
                }
                else
                {
                    tmpPort.srcPortText = ip.HostIpText;
                }
                tmpPort.dstHost = ip.HostVR + "_" + ip.ObjectID;
                tmpPort.dstPortText = ip.SVI;
                tmpPort.placeIndex = ip.EndOrder;
                tmpPort.oldPlace = ip.EndPosition + 1;
                tmpPort.Count = 1;
                tmpPort.RoutingIDs = ip.RoutingIDs;

                tmpPort.bX = ip.eX / shrink;
                tmpPort.bY = ip.eY / shrink;
                tmpPort.eX = ip.bX / shrink;
                tmpPort.eY = ip.bY / shrink;

                result.Add(tmpPort);

            }
            return result;
        }

        /// <summary>
        /// 詳細論理Topology用Port情報を生成
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="shrink"></param>
        /// <returns></returns>
        private static List<CShostList.PortObjectCS> MakePortDetailForSiLogTopologyPicture(BsItemsObject obj, float shrink)
        {
            List<CShostList.PortObjectCS> result = new List<CShostList.PortObjectCS>();

            if (obj is ItemsVRF)
            {
                // Detail variant. Only IPs enabled on the detail sheet and belonging to the
                // current cfg LiID count, and names carry no ID suffix.
                foreach (var ip in MDB.DB.IPDL.Where(c => c.IsSiEnabled && c.ObjectID == obj.ID && c.LiID == cfg.data.LiID))
                {
                    var tmpPort = new CShostList.PortObjectCS();

                    tmpPort.srcHost = ip.HostVR;
                    tmpPort.srcPortText = ip.SVI;
                    tmpPort.dstHost = ip.NetAddress;
                    tmpPort.dstPortText = ip.HostIpText;
                    tmpPort.HostIP = ip.HostIpText;
                    // VIP data is set only on VRF-side ports, which GroupingPortWithVIP reads.
                    tmpPort.VIP = ip.VipText;
                    tmpPort.VIPIP = ip.VipIpText;
                    tmpPort.placeIndex = ip.SiBeginOrder;
                    tmpPort.oldPlace = ip.SiBeginPosition + 1;
                    tmpPort.Position = ip.SiBeginPosition;
                    tmpPort.RoutingIDs = ip.RoutingIDs;

                    tmpPort.bX = ip.SibX / shrink;
                    tmpPort.bY = ip.SibY / shrink;
                    tmpPort.eY = ip.SieY / shrink;
                    tmpPort.eX = ip.SieX / shrink;

                    result.Add(tmpPort);
                }
                return result;
            }
            foreach (var ip in MDB.DB.IPDL.Where(c => c.IsSiEnabled && c.SegmentID == obj.ID && c.LiID == cfg.data.LiID))
            {
                var tmpPort = new CShostList.PortObjectCS();

                tmpPort.dstHost = ip.HostVR;
                tmpPort.dstPortText = ip.SVI;
                tmpPort.srcHost = ip.NetAddress;
                tmpPort.srcPortText = ip.HostIpText;
                tmpPort.HostIP = ip.HostIpText;
                tmpPort.placeIndex = ip.SiEndOrder;
                tmpPort.oldPlace = ip.SiEndPosition + 1;
                tmpPort.RoutingIDs = ip.RoutingIDs;

                tmpPort.bX = ip.SieX / shrink;
                tmpPort.bY = ip.SieY / shrink;
                tmpPort.eX = ip.SibX / shrink;
                tmpPort.eY = ip.SibY / shrink;

                result.Add(tmpPort);
            }
            return result;
        }

        /// <summary>
        /// positionの値を加算
        /// </summary>
        /// <param name="hostlist"></param>
        /// <returns></returns>
        private static CShostList AdjustHostList(CShostList hostlist)
        {
            //hostlistのfleft,ftopを調整し、PortListのbX、BYも調査しておく -> 全移動オブジェクトの左と上端を取得し、それを50伸ばした座標がfleftとする。

            float minLeft = 0;
            float minTop = 0;
            // With an empty list, both minima stay 0 and the loop below has nothing to move.
            if (!hostlist.list.Null())
            {
                minLeft = hostlist.list.Select(c => c.fleft).Min();
                minTop = hostlist.list.Select(c => c.ftop).Min();
            }
            // Offsets that put the smallest left and top at 50. For example, minLeft 120 gives
            // wide 70, so every x value, including inner boxes and port ends, drops by 70. Port
            // ends do not affect the minima.
            float wide = minLeft - 50;
            float vertical = minTop - 50;
            foreach (var host in hostlist.list)
            {
                host.fleft = host.fleft - wide;
                host.fInLeft = host.fInLeft - wide;
                host.ftop = host.ftop - vertical;
                host.fInTop = host.fInTop - vertical;
                foreach (var port in host.PortDetail)
                {
                    port.bX = port.bX - wide;
                    port.eX = port.eX - wide;
                    port.bY = port.bY - vertical;
                    port.eY = port.eY - vertical;
                }
            }

            return hostlist;
        }

        /// <summary>
        /// 物理Topology用Port情報を生成
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="shrink"></param>
        /// <returns></returns>
        private static List<CShostList.PortObjectCS> MakePortDetailForPhyTopologyPicture(ItemsHostDL obj, float shrink)
        {
            List<CShostList.PortObjectCS> result = new List<CShostList.PortObjectCS>();

            // Takes every enabled link touching obj. When obj is the destination, the link is
            // reversed: names, order, position, coordinates and crowded flags. As a result,
            // srcHost and bX/bY always belong to obj.
            foreach (ItemsPortDL line in MDB.DB.PortDL.Where(c => c.IsEnabled && (c.SrcHostCS.ID == obj.ID || c.DstHostCS.ID == obj.ID)))
            {
                var tmpPort = new CShostList.PortObjectCS();

                if (line.SrcHostCS.ID == obj.ID)
                {
                    tmpPort.srcHost = line.SrcHostName + "_" + line.SrcHostCS.ID;
                    tmpPort.srcPortText = line.SrcPortName;
                    tmpPort.dstHost = line.DstHostName + "_" + line.DstHostCS.ID;
                    tmpPort.dstPortText = line.DstPortName;
                    tmpPort.placeIndex = line.BeginOrder;
                    tmpPort.Position = line.BeginPosition;
                    tmpPort.oldPlace = line.BeginPosition + 1;
                    tmpPort.bX = line.bX / shrink;
                    tmpPort.bY = line.bY / shrink;
                    tmpPort.eX = line.eX / shrink;
                    tmpPort.eY = line.eY / shrink;
                    tmpPort.IsBeginCrowded = line.IsBeginCrowded;
                    tmpPort.IsEndCrowded = line.IsEndCrowded;
                }
                else
                {
                    tmpPort.srcHost = line.DstHostName + "_" + line.DstHostCS.ID;
                    tmpPort.srcPortText = line.DstPortName;
                    tmpPort.dstHost = line.SrcHostName + "_" + line.SrcHostCS.ID;
                    tmpPort.dstPortText = line.SrcPortName;
                    tmpPort.placeIndex = line.EndOrder;
                    tmpPort.Position = line.EndPosition;
                    tmpPort.oldPlace = line.EndPosition + 1;
                    tmpPort.bX = line.eX / shrink;
                    tmpPort.bY = line.eY / shrink;
                    tmpPort.eX = line.bX / shrink;
                    tmpPort.eY = line.bY / shrink;
                    tmpPort.IsBeginCrowded = line.IsEndCrowded;
                    tmpPort.IsEndCrowded = line.IsBeginCrowded;
                }
                tmpPort.Speed = line.Speed;
                tmpPort.Category1 = line.LineType1;
                tmpPort.Category2 = line.LineType2;
                tmpPort.Count = 1;
                tmpPort.IsDetour = line.IsDetour;
                // DetourH is a length in canvas units, so it is divided by shrink like the
                // coordinates.
                tmpPort.DetourH = line.DetourH / shrink;

                result.Add(tmpPort);
            }
            return result;
        }

        /// <summary>
        /// 詳細物理Topology用Port情報を生成
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="shrink"></param>
        /// <returns></returns>
        private static List<CShostList.PortObjectCS> MakePortDetailForSiPhyTopologyPicture(ItemsHostDL obj, float shrink)
        {
            List<CShostList.PortObjectCS> result = new List<CShostList.PortObjectCS>();

            // Detail variant using the Si fields. It adds port size, VLANs and channel, and names
            // carry no ID suffix, so MakePortGroup matches on channel text.
            foreach (ItemsPortDL line in MDB.DB.PortDL.Where(c => c.IsSiEnabled && (c.SrcHostCS.ID == obj.ID || c.DstHostCS.ID == obj.ID)))
            {
                var tmpPort = new CShostList.PortObjectCS();

                if (line.SrcHostCS.ID == obj.ID)
                {
                    tmpPort.srcHost = line.SrcHostName;
                    tmpPort.srcPortText = line.SrcPortName;
                    tmpPort.dstHost = line.DstHostName;
                    tmpPort.dstPortText = line.DstPortName;
                    tmpPort.placeIndex = line.SiBeginOrder;
                    tmpPort.Position = line.SiBeginPosition;
                    tmpPort.oldPlace = line.SiBeginPosition + 1;
                    tmpPort.bX = line.SibX / shrink;
                    tmpPort.bY = line.SibY / shrink;
                    tmpPort.eX = line.SieX / shrink;
                    tmpPort.eY = line.SieY / shrink;
                    // Port box size is taken from whichever end of the link is obj.
                    tmpPort.Width = line.SrcPortWidth / shrink;
                    tmpPort.Height = line.SrcPortHeight / shrink;
                    tmpPort.IsBeginCrowded = line.IsSiBeginCrowded;
                    tmpPort.IsEndCrowded = line.IsSiEndCrowded;
                }
                else
                {
                    tmpPort.srcHost = line.DstHostName;
                    tmpPort.srcPortText = line.DstPortName;
                    tmpPort.dstHost = line.SrcHostName;
                    tmpPort.dstPortText = line.SrcPortName;
                    tmpPort.placeIndex = line.SiEndOrder;
                    tmpPort.Position = line.SiEndPosition;
                    tmpPort.oldPlace = line.SiEndPosition + 1;
                    tmpPort.bX = line.SieX / shrink;
                    tmpPort.bY = line.SieY / shrink;
                    tmpPort.eY = line.SibY / shrink; //線を引く加工をするプログラム向けにひっくり返して出力
                    tmpPort.eX = line.SibX / shrink;
                    tmpPort.Width = line.DstPortWidth / shrink;
                    tmpPort.Height = line.DstPortHeight / shrink;
                    tmpPort.IsBeginCrowded = line.IsSiEndCrowded;
                    tmpPort.IsEndCrowded = line.IsSiBeginCrowded;
                }
                tmpPort.Speed = line.Speed;
                tmpPort.Category1 = line.LineType1;
                tmpPort.Category2 = line.LineType2;
                // AVlan and TVlan are copied to the untagged and tagged fields as they are.
                tmpPort.UntagVlan = line.AVlan;
                tmpPort.TaggedVlan = line.TVlan;
                tmpPort.Channel = line.Channel;
                tmpPort.IsDetour = line.IsSiDetour;
                tmpPort.DetourH = line.DetourSiH / shrink;

                result.Add(tmpPort);
            }
            return result;
        }

        /// <summary>
        /// 物理Topology用Host情報を生成
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="shrink">描写対象に合わせて生成したCanvasの大きさ</param>
        /// <returns></returns>
        private static CShostList.HostObjectCS MakeCSHostForTopologyPicture(BsItemsObject obj, float shrink)
        {
            obj.SetInitializeCanvas();
            // Copies overview geometry divided by shrink, the port count on each side, and
            // CrowdedGap, which is one grid step along the sheet's main axis in output units.
            var tmpHost = new CShostList.HostObjectCS();

            tmpHost.hostName = obj.Text;
            tmpHost.count = obj.ObjectCnt;
            tmpHost.fleft = obj.Left / shrink;
            tmpHost.ftop = obj.Top / shrink;
            tmpHost.fwidth = obj.Width / shrink;
            tmpHost.fheight = obj.Height / shrink;
            tmpHost.fInLeft = obj.InLeft / shrink;
            tmpHost.fInTop = obj.InTop / shrink;
            tmpHost.fInHeight = obj.InHeight / shrink;
            tmpHost.fInWidth = obj.InWidth / shrink;
            tmpHost.Type = obj.ObjType;
            tmpHost.upPortCnt = obj.TopCnt;
            tmpHost.downPortCnt = obj.UnderCnt;
            tmpHost.leftPortCnt = obj.LeftCnt;
            tmpHost.rightPortCnt = obj.RightCnt;
            // CrowdedGap uses the board height when vertical and the width otherwise. For example,
            // W 800, Size 9 and shrink 2 give 800/10/2 = 40.
            if (cfg.data.IsVirtical == true)
            {
                tmpHost.CrowdedGap = SVM.PhyCB.H / (SVM.PhyCB.Size + 1) / shrink; //線と線の間隔 - CanvasSize//入力された値に対して整合性を取る
            }
            else
            {
                tmpHost.CrowdedGap = SVM.PhyCB.W / (SVM.PhyCB.Size + 1) / shrink; //線と線の間隔 - CanvasSize
            }
            // ObjType 1 marks segments. Every other object, including VRFs, gets 0.
            if (obj is ItemsSegDL) //より詳細な情報が必要な場合はobjType = 0のcase文を書き換える。
            {
                tmpHost.ObjType = 1; //Segment
                tmpHost.IsVirtical = ((ItemsSegDL)obj).IsVirtical;
            }
            else
            {
                tmpHost.ObjType = 0; //Host
            }

            return tmpHost;
        }

        /// <summary>
        /// 詳細物理Topology用Host情報を生成
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="shrink">描写対象に合わせて生成したCanvasの大きさ</param>
        /// <returns></returns>
        private static CShostList.HostObjectCS MakeCSHostForSiTopologyPicture(BsItemsObject obj, float shrink)
        {
            // The detail host carries identifying fields (names, VRF, device, ID) and detail
            // geometry. Hosts also get stackID, and segments also get network address and length.
            var tmpHost = new CShostList.HostObjectCS();

            tmpHost.hostName = obj.HostName;
            tmpHost.FreeName = obj.FreeName;
            tmpHost.VRF = obj.VrfName;
            tmpHost.Device = obj.Device;
            tmpHost.ID = obj.ID;
            tmpHost.ftop = obj.SiTop / shrink;
            tmpHost.fheight = obj.SiHeight / shrink;
            tmpHost.Type = obj.ObjType;
            tmpHost.upPortCnt = obj.SiTopCnt;
            tmpHost.downPortCnt = obj.SiUnderCnt;
            tmpHost.leftPortCnt = obj.SiLeftCnt;
            tmpHost.rightPortCnt = obj.SiRightCnt;
            tmpHost.fwidth = obj.SiWidth / shrink;
            tmpHost.fleft = obj.SiLeft / shrink;
            tmpHost.fInLeft = obj.InSiLeft / shrink;
            tmpHost.fInTop = obj.InSiTop / shrink;
            tmpHost.fInHeight = obj.InSiHeight / shrink;
            tmpHost.fInWidth = obj.InSiWidth / shrink;
            if (cfg.data.IsVirtical == true)
            {
                tmpHost.CrowdedGap = SVM.SiPhyCB.H / (SVM.SiPhyCB.Size + 1) / shrink; //線と線の間隔 - CanvasSize//入力された値に対して整合性を取る
            }
            else
            {
                tmpHost.CrowdedGap = SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1) / shrink; //線と線の間隔 - CanvasSize
            }
            // MakePortGroup reads stackID. For other objects it keeps whatever HostObjectCS starts
            // with.
            if (obj is ItemsHostDL)
            {
                tmpHost.stackID = ((ItemsHostDL)obj).StackID;
            }
            if (obj is ItemsSegDL) //より詳細な情報が必要な場合はobjType = 0のcase文を書き換える。
            {
                tmpHost.ObjType = 1; //Segment
                tmpHost.IsVirtical = ((ItemsSegDL)obj).IsSiVirtical;
                tmpHost.NetAddress = ((ItemsSegDL)obj).NetAddress;
                tmpHost.Len = ((ItemsSegDL)obj).Len;
            }
            else
            {
                tmpHost.ObjType = 0; //Host
            }

            return tmpHost;
        }

        private static void GroupingPortWithVIP(CShostList hostlist)
        {
            // Runs after all hosts and their PortDetail lists are built, so VIP partners on any
            // host in the list can be found.
            foreach (var host in hostlist.list)
            {
                //先にすべてのポートを取得
                foreach (var port in host.PortDetail)
                {
                    //ポートに記載されたVIPでGroupを形成する。
                    if (!port.VIP.Null())
                    {
                        // For each IP with the same VIP, the ports carrying that VIP on the host
                        // named by its HostVR join the group, if that host is on the sheet. The
                        // port itself is included when its own host matches.
                        foreach (var hostVR in MDB.DB.IPDL.Where(c => c.VIP.Comp(port.VIP)).Select(c => c.HostVR))
                        {
                            var h = hostlist.list.FirstOrDefault(c => c.HostID == hostVR);
                            if (h == null) { continue; }
                            port.VipGroup.AddRange(h.PortDetail.Where(c => c.VIP == port.VIP).ToList());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// コンフィグサイズに依存しない為のshrinkを計算
        /// </summary>
        /// <returns></returns>
        private static float GetShrinkForOutputTopology()
        {
            // Shrink is the output application's fixed factor times INI_SIZE/Size. For example, a
            // factor of 2 with INI_SIZE 10 and Size 20 gives 1. PowerPoint always gets 1, with no
            // zoom applied.
            float result = 0;
            float zoomScale = SVM.ComCB.INI_SIZE / (float)(SVM.ComCB.Size);

            if (cfg.data.TopologyType == Property.cfg._EXCEL)
            {
                result = SPcanvasExcel.Shrink * zoomScale;
            }
            else if (cfg.data.TopologyType == Property.cfg._VISIO)
            {
                result = SPcanvasVisio.Shrink * zoomScale;
            }
            else
            {
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// Detail version: the zoom comes from the physical or logical detail board, and the
        /// factors come from the Topology canvas classes.
        /// </summary>
        private static float GetShrinkForDetailTopology()
        {
            float result = 0;
            float zoomScale;
            if (SVM.TopologyType == GLN.TYPE_PHY)
            {
                zoomScale = SVM.SiPhyCB.INI_SIZE / (float)(SVM.SiPhyCB.Size);
            }
            else
            {
                zoomScale = SVM.SiLogCB.INI_SIZE / (float)(SVM.SiLogCB.Size);
            }

            if (cfg.data.TopologyType == Property.cfg._EXCEL)
            {
                result = Topology.CanvasExcel.Shrink * zoomScale;
            }
            else if (cfg.data.TopologyType == Property.cfg._VISIO)
            {
                result = Topology.CanvasVisio.Shrink * zoomScale;
            }
            else
            {
                result = 1;
            }

            return result;
        }
        private static string SetNewPortName(List<ItemsPorts> ports, string lineType1, string lineType2, string speed)
        {
            // With no ports, the first name is the stack or the default prefix plus 1, as decided
            // by cfg.GetIsStack for the line type.
            if (ports.Null())
            {
                if (cfg.GetIsStack(lineType1, lineType2, speed))
                {
                    return GLN.STACK + "1";
                }
                return GLN.DefaultPort + "1";
            }

            // When a port of the same combined line type exists, the name is the first free one after
            // the first such port after sorting by PortStr and then by PortNum descending. That port
            // has the highest number within the alphabetically first prefix.
            if (ports.Any(c => CommonClass.CCF.GetLineType(c.LineType1, c.LineType2, c.Speed) == CommonClass.CCF.GetLineType(lineType1, lineType2, speed))) //PortがこのLanType01のいずれかにあてはまる場合
            {
                var maxPort = ports.Where(c => CommonClass.CCF.GetLineType(c.LineType1, c.LineType2, c.Speed) == CommonClass.CCF.GetLineType(lineType1, lineType2, speed)).OrderBy(c => c.PortStr).ThenByDescending(c => c.PortNum).FirstOrDefault();
                //未接続のポートを取得
                var newPort = maxPort.PortName;
                // Steps forward with GetNextPort up to 1000 times and returns the first name no
                // port on the host uses.
                for (int i = 0; i < 1000; i++)
                {
                    newPort = COM.GetNextPort(newPort);

                    if (!ports.Any(c => c.PortName == newPort))
                    {
                        return newPort;
                    }
                }
            }
            else //Portが一つもないか,追加するポートと一致するLineTypeのポートがない場合
            {
                // With no port of this combined type, a stack line continues after the
                // highest-numbered stack port, or starts at stack 1.
                if (lineType1 == GLN.STACK) //LineTypeがスタックの場合
                {
                    if (ports.Any(c => c.PortName.StartsWith(GLN.STACK))) //スタックが見つかった場合
                    {
                        return COM.GetNextPort(ports.Where(c => c.PortName.StartsWith(GLN.STACK)).OrderByDescending(c => c.PortNum).First().PortName);
                    }
                    return GLN.STACK + "1";
                }
                // Other types continue from the highest-numbered default-prefix port, whatever its
                // type, or start at the default prefix with 1.
                if (ports.Any(c => c.PortName.StartsWith(GLN.DefaultPort))) //0/が見つかった場合 -- LineTypeにかかわらないケースも存在するため、まずはじめに見つかった0/ポートを抜き出して、空いているポート名を探す
                {
                    var maxPort = ports.Where(c => c.PortName.StartsWith(GLN.DefaultPort)).OrderByDescending(c => c.PortNum).First();
                    var newPort = maxPort.PortName;
                    for (int i = 0; i < 1000; i++)
                    {
                        newPort = COM.GetNextPort(newPort);

                        if (!ports.Any(c => c.PortName == newPort))
                        {
                            return newPort;
                        }
                    }
                }
                else //スタックも0/ポートも見つからなかった場合
                { //次のポートを0/で開始
                    return GLN.DefaultPort + "1";
                }
            }

            // Reached only when 1000 candidates in a search loop above were all taken.
            return GLN.DefaultPort + "1";
        }

        /// <summary>
        /// Summary ports use their own prefix: number 1 when none exists, otherwise the name after
        /// the highest PortNum among ports with that prefix. The result is not checked against
        /// existing names.
        /// </summary>
        private static string GetNewSummarizePortName(List<ItemsPorts> ports)
        {
            if (ports.Null())
            {
                return SVD.SUMMARIZE_PORT_CROWN_NAME + "1";
            }
            else
            {
                if (!ports.Any(c => c.PortName.StartsWith(SVD.SUMMARIZE_PORT_CROWN_NAME)))
                {
                    return SVD.SUMMARIZE_PORT_CROWN_NAME + "1";
                }
                else
                {
                    return COM.GetNextPort(ports.Where(c => c.PortName.StartsWith(SVD.SUMMARIZE_PORT_CROWN_NAME)).OrderByDescending(c => c.PortNum).FirstOrDefault().PortName);
                }
            }
        }

        /// <summary>
        /// オブジェクトとオブジェクトが重なった時に動かすオブジェクトの動きを予測(ポジション変更時)
        /// </summary>
        /// <param name="grid"></param>
        private static void MoveOtherObjectPredict(Grid grid)
        {
            // Same collision pass as MoveOtherObjectPhy, but over all visible objects, using
            // PreAreas and moving PreX and PreY. Only the prediction changes, so
            // MoveObjectWithDrag can commit or drop it later.
            if (MDB.DB.ObjectList.Count(c => c.IsVisible) < 2)
            {
                return;
            }

            List<float> areaList = new List<float>();
            MDB.DB.ObjectList.Where(c => c.IsVisible).ForEach(c => areaList.AddRange(c.PreAreas));
            if (areaList.Null())
            {
                return;
            }
            // Any PreAreas value held by two or more visible objects marks every object that holds
            // it as part of one collision group.
            var duplicates = areaList.GroupBy(d => d).Where(d => d.Count() > 1).Select(e => e.Key);
            var _group = MDB.DB.ObjectList.Where(c => c.IsVisible && c.PreAreas.Any(d => duplicates.Contains(d)));
            if (MoveCommonObjectPredict(_group))
            {
                MoveOtherObjectPredict(grid);
            }
            // Moving is cleared on every object after each level of the recursion returns.
            MDB.DB.ObjectList.ForEach(c => c.Moving = false);

            // 被るオブジェクトがまだ存在する場合は再起的に使用する(ポジション変更時)
            bool MoveCommonObjectPredict(IEnumerable<BsItemsObject> group)
            {
                if (group.Count() < 2) { return false; }
                var preFirstObj = group.First();
                var moveGrid = new Grid(grid.gX, grid.gY);
                foreach (var tmpObj in group.Skip(1))
                {
                    if (preFirstObj.Strength < tmpObj.Strength)
                    {
                        preFirstObj.PreX += moveGrid.gX;
                        preFirstObj.PreY += moveGrid.gY;
                        if (preFirstObj.Strength == 0)
                        {
                            preFirstObj.Strength = 1;
                        }
                        preFirstObj = tmpObj;
                    }
                    else
                    {
                        tmpObj.PreX += moveGrid.gX;
                        tmpObj.PreY += moveGrid.gY;
                        if (tmpObj.Strength == 0)
                        {
                            tmpObj.Strength = 1;
                        }
                    }
                    if (moveGrid.gX < 0) { moveGrid.gX--; }
                    else if (moveGrid.gX > 0) { moveGrid.gX++; }
                    else if (moveGrid.gY < 0) { moveGrid.gY--; }
                    else if (moveGrid.gY > 0) { moveGrid.gY++; }
                }
                return true;
            }
        }

        /// <summary>
        /// 詳細配置図上のオブジェクトとオブジェクトが重なった時に動かすオブジェクトの動きを予測
        /// </summary>
        /// <param name="grid"></param>
        private static void SiMoveOtherObjectPredict(Grid grid)
        {
            // Detail-sheet variant using PreSiAreas and moving PreSiX and PreSiY. Unlike the
            // overview version, it leaves Moving untouched.
            if (MDB.DB.ObjectList.Where(c => c.IsSiVisible).Count() < 2)
            {
                return;
            }

            List<float> areaList = new List<float>();
            MDB.DB.ObjectList.Where(c => c.IsSiVisible).ForEach(c => areaList.AddRange(c.PreSiAreas));
            if (areaList.Null())
            {
                return;
            }
            var duplicates = areaList.GroupBy(d => d).Where(d => d.Count() > 1).Select(e => e.Key);
            var _group = MDB.DB.ObjectList.Where(c => c.IsSiVisible && c.PreSiAreas.Any(d => duplicates.Contains(d)));
            // Repeats as long as at least two detail-visible objects still share an area value
            // after the shifts.
            if (MoveCommonObjectPredict(_group))
            {
                SiMoveOtherObjectPredict(grid);
            }

            // 被るオブジェクトがまだ存在する場合は再起的に使用する(詳細ポジション変更時)
            bool MoveCommonObjectPredict(IEnumerable<BsItemsObject> group)
            {
                if (group.Count() < 2) { return false; }
                var preFirstObj = group.First();
                var moveGrid = new Grid(grid.gX, grid.gY);
                foreach (var tmpObj in group.Skip(1))
                {
                    if (preFirstObj.Strength < tmpObj.Strength)
                    {
                        preFirstObj.PreSiX += moveGrid.gX;
                        preFirstObj.PreSiY += moveGrid.gY;
                        if (preFirstObj.Strength == 0)
                        {
                            preFirstObj.Strength = 1;
                        }
                        preFirstObj = tmpObj;
                    }
                    else
                    {
                        tmpObj.PreSiX += moveGrid.gX;
                        tmpObj.PreSiY += moveGrid.gY;
                        if (tmpObj.Strength == 0)
                        {
                            tmpObj.Strength = 1;
                        }
                    }
                    if (moveGrid.gX < 0) { moveGrid.gX--; }
                    else if (moveGrid.gX > 0) { moveGrid.gX++; }
                    else if (moveGrid.gY < 0) { moveGrid.gY--; }
                    else if (moveGrid.gY > 0) { moveGrid.gY++; }
                }
                return true;
            }
        }
        #endregion
    }
}
