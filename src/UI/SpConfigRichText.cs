/*
 * A rich text box for editing text in which the column headers of a DataGridView can be inserted
 * as marked placeholders. Typing a three-character start marker, or double-clicking, opens a
 * ListBox of candidates just under the caret. Arrow keys move through it; Enter, Tab, Space or a
 * click insert the choice, while other keys, clicks and leaving the control close it. Every other
 * text change recolours the placeholders by rewriting the RTF and pushes a snapshot onto a bounded
 * undo list, which MyUndo and MyRedo walk. Initialize must run first: it builds the header lists,
 * sizes the list and wires every event.
 */
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class SpConfigRichText : RichTextBox
    {
        /// <summary>
        /// 対象のDataGridView
        /// </summary>
        private DataGridView dgv;

        /// <summary>
        /// undoスタックへの追加を中断するかどうか
        /// </summary>
        private bool isStopAddStack;

        /// <summary>
        /// ヘッダーリスト
        /// </summary>
        private List<string> headers = new List<string>();

        /// <summary>
        /// オプションヘッダーリスト
        /// </summary>
        private List<string> headersOption = new List<string>();

        /// <summary>
        /// ヘッダーの候補表示用リストボックス
        /// </summary>
        private ListBox inputList = new ListBox();

        /// <summary>
        /// ヘッダー入力処理を中断する場合にいらないテキストを削除するための候補表示用リストボックスの表示開始点
        /// </summary>
        private int inputBoxStartPosition = -1;

        /// <summary>
        /// undo用リスト
        /// </summary>
        private List<ItemsStack> undoStack = new List<ItemsStack>();

        /// <summary>
        /// redo用リスト
        /// </summary>
        private List<ItemsStack> redoStack = new List<ItemsStack>();

        /// <summary>
        /// リストボタンの最大値
        /// </summary>
        private int MAX_STACK = 50;

        /// <summary>
        /// カーソルからの表示ポイント
        /// </summary>
        private Point ClientPoint => GetClientPoint();

        /// <summary>
        /// スクロール位置の取得・設定で使用
        /// </summary>
        /// <param name="hWnd">Handle</param>
        /// <param name="Msg">ID</param>
        /// <param name="wParam">パラメーター</param>
        /// <param name="lParam">パラメーター</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("USER32.DLL", CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, ref Point lParam);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpConfigRichText()
        {

        }

        /// <summary>
        /// RichTextBox設定
        /// </summary>
        /// <param name="dgv">セットするDataGridView</param>
        public void Initialize(DataGridView dgv, DtMainUI DC)
        {
            this.dgv = dgv;

            // The candidate list is a child of the text box, so positions from
            // GetPositionFromCharIndex can be used as its Location directly.
            Controls.Add(inputList);
            inputList.Visible = false;

            //ヘッダーリスト作成
            foreach (DataGridViewColumn dc in dgv.Columns)
            {
                // Only visible columns are offered. Each one becomes start marker + header text +
                // end marker.
                if (dc.Visible)
                {
                    headers.Add(GLN.HeaderStart + dc.HeaderText + GLN.HeaderEnd);
                }
            }

            //通常考慮
            if (DC.HostDGV.Name == dgv.Name)
            {
                //通常文字列

                headers.Add(GLN.HeaderStart + Resources.Label_LoginID + GLN.HeaderEnd);
                headers.Add(GLN.HeaderStart + Resources.Label_LoginPass + GLN.HeaderEnd);
                headers.Add(GLN.HeaderStart + Resources.Label_EnablePass + GLN.HeaderEnd);
            }

            //通常考慮
            if (DC.HostDGV.Name == dgv.Name)
            {
                //オプション

                headersOption.Add(GLN.HeaderOptionStart + DC.PortTab.Text + GLN.HeaderOptionEnd);
                // Option placeholders use their own markers and the caption text of two tabs from
                // DC. Like the login placeholders above, they exist only when dgv is the host
                // grid; for any other grid headersOption stays empty.
                headersOption.Add(GLN.HeaderOptionStart + DC.IPTab.Text + GLN.HeaderOptionEnd);
            }

            // The first header of maximum length sets the list width, plus a 20-pixel margin.
            // headers must not be empty here, so the grid needs a visible column or must be the
            // host grid.
            int maxLength = headers.Max(d => d.Length);
            string find = headers.First(c => c.Length == maxLength);
            inputList.Width = COM.GetWidthAdjustFont(find, inputList.Font) + 20;


            // The same KeyDown handler is attached to the text box and to the list, so navigation
            // keys work whichever of them has focus.
            TextChanged += SpRichTextBox_TextChanged;
            DoubleClick += SpRichTextBox_DoubleClick;
            KeyDown += SpRichTextBox_KeyDown;
            inputList.KeyDown += SpRichTextBox_KeyDown;
            inputList.Click += InputList_Click;
            Click += SpConfigRichText_Click;
            MouseLeave += SpConfigRichText_MouseLeave;
        }

        /// <summary>
        /// データのロード
        /// </summary>
        /// <param name="text">ロードするテキスト</param>
        public void DataLoad(string text)
        {
            // Coloring and AddStack are called directly rather than left to TextChanged, because
            // that handler skips them whenever the caret is within the first three characters.
            Text = text;
            Coloring();
            AddStack();
        }

        /// <summary>
        /// undo処理
        /// </summary>
        public void MyUndo()
        {
            // The newest undo entry is the current state, so undo needs at least two entries. The
            // last one moves to redo and the one below it is restored; for example A,B,C becomes
            // A,B with the text of B. isStopAddStack makes the resulting TextChanged recolour
            // without recording an entry or clearing redo.
            if (undoStack.Count > 1)
            {
                //TextChanged時のstack操作を中断
                isStopAddStack = true;

                //取り出し
                var stackItems = undoStack.Last();

                //redoへ移動
                redoStack.Add(stackItems);
                undoStack.Remove(stackItems);

                //取り出したundoから復元
                Text = undoStack.Last().Text;
                SelectionStart = undoStack.Last().Position;

                //TextChangedの通知を再開
                isStopAddStack = false;
            }
        }

        /// <summary>
        /// redo処理
        /// </summary>
        public void MyRedo()
        {
            // Redo restores the newest redo entry and pushes it back onto undo, so undo followed
            // by redo returns to the same top entry. Any new edit clears redo in AddStack.
            if (redoStack.Count > 0)
            {
                //TextChanged時のstack操作を中断
                isStopAddStack = true;

                //取り出し
                var stackItems = redoStack.Last();

                //取り出したundoから復元
                Text = stackItems.Text;
                SelectionStart = stackItems.Position;

                //undoへ移動
                undoStack.Add(stackItems);
                redoStack.Remove(stackItems);

                //TextChangedの通知を再開
                isStopAddStack = false;
            }
        }

        /// <summary>
        /// コントロールからマウスが抜けた時の処理
        /// </summary>
        /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        private async void SpConfigRichText_MouseLeave(object sender, EventArgs e)
        {
            // The pointer is checked 300 ms after leaving. Only if it is then outside the
            // control's Width by Height area is the list cancelled, together with the typed
            // marker.
            await Task.Delay(300);
            var mp = PointToClient(Control.MousePosition);
            if (mp.X < 0 || Width < mp.X ||
                mp.Y < 0 || Height < mp.Y)
            {
                //入力一覧が表示されている場合で中にカーソルがない場合は入力一覧を削除する。
                ActionCancelInputList(true);
            }
        }

        /// <summary>
        /// コントロールがクリックされた時の処理
        /// </summary>
        /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        private void SpConfigRichText_Click(object sender, EventArgs e)
        {
            //入力一覧が表示されている場合は入力一覧を削除する。
            ActionCancelInputList(true);
        }

        /// <summary>
        /// 入力一覧がクリックされた処理
        /// </summary>
        /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        private void InputList_Click(object sender, EventArgs e)
        {
            //入力一覧から選択項目を反映
            ActionCloseInputList();
        }

        /// <summary>
        /// キーの入力イベントの処理
        /// </summary>
        /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        private void SpRichTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            //入力一覧が表示されていなかったら処理しない
            if (!inputList.Visible)
            {
                return;
            }

            //↓機能
            if (e.KeyData == Keys.Down)
            {
                // With nothing selected, Down picks the first item and Up picks the last.
                // Otherwise each moves one step and stops at the ends without wrapping.
                // SuppressKeyPress keeps the key from acting on the text.
                if (inputList.SelectedIndex < 0)
                {
                    inputList.SelectedIndex = 0;
                    e.SuppressKeyPress = true;
                    return;
                }
                if (inputList.Items.Count > inputList.SelectedIndex + 1)
                {
                    inputList.SelectedIndex++;
                }
                e.SuppressKeyPress = true;
                return;
            }
            //↑機能
            if (e.KeyData == Keys.Up)
            {
                if (inputList.SelectedIndex < 0)
                {
                    inputList.SelectedIndex = inputList.Items.Count - 1;
                    e.SuppressKeyPress = true;
                    return;
                }
                if (inputList.SelectedIndex > 0)
                {
                    inputList.SelectedIndex--;
                }
                e.SuppressKeyPress = true;
                return;
            }

            // These keys accept the highlighted item and are suppressed, so no newline, tab or
            // space is typed. Tab only gets here because OnPreviewKeyDown marks it as an input
            // key.
            if (e.KeyData == Keys.Enter ||
                e.KeyData == Keys.Tab ||
                e.KeyData == Keys.Space)
            {
                ActionCloseInputList();
                e.SuppressKeyPress = true;
                return;
            }


            // These keys cancel the list and also delete the marker that opened it. The key is
            // suppressed, so Back or Delete removes nothing beyond the marker.
            if (e.KeyData == Keys.Back ||
                e.KeyData == Keys.Escape ||
                e.KeyData == Keys.Delete ||
                e.KeyData == Keys.Left ||
                e.KeyData == Keys.Right)
            {

                ActionCancelInputList(true);
                e.SuppressKeyPress = true;
                return;
            }

            // Any other key moves the caret start past the selected marker, closes the list with
            // the marker kept, and is not suppressed, so it goes on to the text.
            SelectionStart += SelectedText.Length;
            ActionCancelInputList(false);
            return;
        }

        /// <summary>
        /// ダブルクリックされたイベント処理
        /// </summary>
        /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        private void SpRichTextBox_DoubleClick(object sender, EventArgs e)
        {
            // Double-click offers normal and option headers together. Accepting one replaces
            // whatever text is selected at that moment.
            List<string> stBufList = new List<string>();
            stBufList.AddRange(headers);
            stBufList.AddRange(headersOption);
            ShowList(stBufList.ToArray());
        }

        /// <summary>
        /// テキストが変更された処理
        /// </summary>
        /// <param name="sender">送信側</param>
        /// <param name="e">付加情報</param>
        private void SpRichTextBox_TextChanged(object sender, EventArgs e)
        {
            // pos is the caret after the edit, and the three characters just before it are
            // compared with the start markers. With the caret at 10, for example, characters 7 to
            // 9 are checked, so typing the last character of a marker opens the list.
            int pos = SelectionStart;
            if (pos < 3)
            {
                //1行目から3文字以下の場合は、何もしない
                return;
            }
            string strXXX = Text.Substring(pos - 3, 3);

            // The typed marker is selected so that accepting a header replaces it through
            // SelectedText. Its start is saved so that cancelling can delete it.
            if (strXXX == GLN.HeaderStart)
            {
                //開始記号を含むヘッダー(通常)

                Select(pos - 3, 3);

                //入力一覧を削除するために開始点座標を保存する
                inputBoxStartPosition = SelectionStart;

                //入力一覧の表示作成
                inputList.Items.Clear();
                ShowList(headers.ToArray());
                return;
            }
            if (strXXX == GLN.HeaderOptionStart)
            {
                //開始記号を含むオプションヘッダー

                Select(pos - 3, 3);

                //入力一覧を削除するために開始点座標を保存する
                inputBoxStartPosition = SelectionStart;

                //Coloring()を行うと入力リストが消える

                ShowList(headersOption.ToArray());
                return;
            }

            // Coloring and AddStack run only when no marker was just typed, so a bare marker never
            // becomes an undo entry. Inserting a header raises TextChanged again and records the
            // finished text.
            Coloring();
            AddStack();
        }

        /// <summary>
        /// Tabで不要な機能を省くイベント処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Tab is treated as an input key only while the list is open. It then reaches KeyDown
            // to accept a candidate instead of moving focus to another control.
            if (inputList.Visible && e.KeyData == Keys.Tab)
            {
                //追加表示欄がアクティブでTabが押された場合は、イベントを丸投げしない
                e.IsInputKey = true;
            }
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Cursorからの候補表示の座標を返す
        /// </summary>
        /// <returns></returns>
        private Point GetClientPoint()
        {
            // The list is placed one row below the top of the character at the caret.
            var point = GetPositionFromCharIndex(SelectionStart);
            point.Y += GetRowHeight();
            return point;
        }

        /// <summary>
        /// 入力領域の高さを返す。
        /// </summary>
        /// <returns>入力領域の高さ</returns>
        private int GetRowHeight()
        {
            // Row height is the Y difference between the first characters of the second and first
            // lines. When that difference is 0, the font height rounded up is used instead.
            int height = GetPositionFromCharIndex(GetFirstCharIndexFromLine(1 + 1)).Y - GetPositionFromCharIndex(GetFirstCharIndexFromLine(1)).Y;
            if (height == 0)
            {
                height = (int)Math.Ceiling(Font.GetHeight());
            }
            return height;
        }

        /// <summary>
        /// 選択された項目の文字の挿入(Enter、Space、Tabが入力された場合)
        /// </summary>
        private void ActionCloseInputList()
        {
            // The chosen header replaces the current selection, which is the typed marker when the
            // list was opened by typing. With no item selected, the selection is simply removed.
            SelectedText = inputList.SelectedItem != null ?
                inputList.SelectedItem.ToString() : "";

            inputList.Visible = false;
            Focus();
            // Resetting to -1 keeps a later cancel from deleting text at an old marker position.
            inputBoxStartPosition = -1;
        }

        /// <summary>
        /// 表示している項目の削除
        /// </summary>
        /// <param name="canClearHeader">ヘッダーも削除するかどうか</param>
        private void ActionCancelInputList(bool canClearHeader)
        {
            // Cancelling does nothing unless the list is visible, so the click and mouse-leave
            // handlers can call it whether or not the list is open.
            if (inputList.Visible)
            {
                inputList.Visible = false;
                Focus();

                if (canClearHeader)
                {
                    // The marker is deleted only if the three characters at the saved position
                    // still equal a start marker; the saved position is reset either way. The
                    // deletion raises TextChanged, which recolours and records the state.
                    if (inputBoxStartPosition >= 0)
                    {
                        string ch = Text.Substring(inputBoxStartPosition, 3);
                        if (ch == GLN.HeaderStart || ch == GLN.HeaderOptionStart)
                        {
                            Select(inputBoxStartPosition, 3);
                            SelectedText = "";
                        }
                        inputBoxStartPosition = -1;
                    }
                }
            }
        }

        /// <summary>
        /// カラーリング処理
        /// </summary>
        private void Coloring()
        {
            //スクロールバーの位置
            var pt = new Point();
            // This call and the one after Rtf is replaced read the scroll position into pt and
            // write it back, so the view stays where it was.
            SendMessage(Handle, 0x4DD, 0, ref pt);

            // If the RTF has no colour table, one is inserted after the font table, with entry 1
            // at (0,77,187) and entry 2 at (255,0,0). All cf0, cf1 and cf2 switches are then
            // stripped and reapplied: cf1 around each normal header, cf2 around each option
            // header, then cf0. The lazy .*? ends each span at the nearest end marker.
            string str = Rtf;//RTF文字列の取得
            // Selection start and length are saved here and set back after Rtf is replaced.
            int selStart = SelectionStart;
            int selLen = SelectionLength;

            //色作成の文が未作成の場合
            if (!Regex.IsMatch(str, @"\\colortbl"))
            {
                //文字色の変更命令の文字列を追加する文字列 ※\redは赤、\greenは緑、\blueは青
                str = Regex.Replace(str, @"\\fonttbl\{.*?\}\}", "$0{\\colortbl ;\\red0\\green77\\blue187;\\red255\\green0\\blue0;}");
            }

            //色を黒に戻す
            str = Regex.Replace(str, @"\\cf1 |\\cf2 |\\cf0 ", "");//元の書式(不要色の消去)


            //開始記号を含むヘッダー(通常)
            str = Regex.Replace(str, GLN.HeaderStart + ".*?" + GLN.HeaderEnd, "\\cf1 $0\\cf0 ");

            //開始記号を含むオプションヘッダー
            str = Regex.Replace(str, GLN.HeaderOptionStartForRegex + ".*?" + GLN.HeaderOptionEndForRegex, "\\cf2 $0\\cf0 ");


            Rtf = str;
            SelectionStart = selStart;
            SelectionLength = selLen;

            SendMessage(Handle, 0x4DE, 0, ref pt);
        }

        /// <summary>
        /// 入力一覧を開く
        /// </summary>
        /// <param name="Array">表示する配列</param>
        private void ShowList(string[] Array)
        {
            // The items are replaced, the list is placed one row below the caret, and the first
            // item is preselected, so an immediate Enter accepts it.
            inputList.Items.Clear();
            inputList.Items.AddRange(Array);

            inputList.Location = ClientPoint;
            inputList.Visible = true;
            inputList.SelectedIndex = 0;
        }

        /// <summary>
        /// undoTop処理
        /// </summary>
        private void AddStack()
        {
            // Recording is off during MyUndo and MyRedo, so restoring a snapshot neither adds an
            // entry nor clears redo.
            if (isStopAddStack)
            {
                return;
            }

            undoStack.Add(new ItemsStack()
            {
                Text = this.Text,
                Position = base.SelectionStart
            });
            redoStack.Clear();


            // Each push stores the full text and caret and clears redo. Only the oldest entry is
            // dropped, one per push, which keeps the count at MAX_STACK; the 51st push, for
            // example, removes the first entry.
            if (undoStack.Count() > MAX_STACK)
            {
                undoStack.Remove(undoStack.First());
            }
        }
        /// <summary>
        /// 登録アイテム
        /// </summary>
        private class ItemsStack
        {
            public string Text { get; set; }
            public int Position { get; set; }
        }
    }
}
