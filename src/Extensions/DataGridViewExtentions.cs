/*
 * Extension methods for WinForms grids bound through a BindingSource. They commit edits, map
 * between column names, property names, indexes and header text, and read the bound list. They
 * also export visible columns to a ClosedXML worksheet, add or remove columns listed in
 * configuration, and hide rows by a filter column. Most readers go through GetBindingSource and
 * then GetDataList, so a grid whose DataSource is not a BindingSource yields null, or an exception
 * when MDB.testFlag or MDB.DebugFlag is set. Export and input assistance call SaveData or EndEdit
 * first so the bound data matches what the grid shows, and FiltedDGV relies on HideRow to hide
 * rows at the current binding position.
 */
using ClosedXML.Excel;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Base;

namespace NetworkDesignAutomation.Extensions
{
    public static class DataGridViewExtentions
    {
        /// <summary>
        /// データグリッドビュー内の値を、
        /// Bindingデータに転写、
        /// DataRowViewデータに転写することでデータベースに反映する。
        /// </summary>
        /// <param name="dgv"></param>
        public static void SaveData(this DataGridView dgv)
        {
            //編集データ反映
            dgv.EndEdit();
            // GetDataList goes through GetBindingSource, so a grid not bound via a BindingSource
            // stops here with null, or throws in test or debug mode.
            var bindinglist = dgv.GetDataList();
            if (bindinglist == null) { return; }
            if (dgv.CurrentRow == null) { return; }
            // Only an index above Count returns here; an index equal to Count, e.g. 5 with five
            // bound items, goes on to the commit step.
            if (dgv.CurrentRow.Index > bindinglist.Count) { return; }

            //DBへの変更内容反映
            try
            {
                // Only DataRowView items are committed here; other bound objects get just the
                // grid-level EndEdit above, and any exception from the commit is swallowed so this
                // step never throws out of SaveData.
                var result = dgv.CurrentRow.DataBoundItem as DataRowView;
                if (result != null)
                {
                    result.EndEdit();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// dgvの指定したリストを表示する。
        /// リストからユーザーが選択して値を入力する際に使用する。
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="e"></param>
        /// <param name="list"></param>
        public static void ShowInputAssist(this DataGridView dgv, DataGridViewCellEventArgs e, List<string> list)
        {
            // Header cells report -1 for row or column, so clicks on them open nothing.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }
            if (list == null) { return; }

            // The cell's client rectangle is turned into screen coordinates to tell FormUserInput
            // where to appear; the current cell text is passed as the starting value, or null when
            // the cell value is null.
            Rectangle r = dgv.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            Point p = r.Location;
            var p2 = dgv.PointToScreen(p);

            //フォームを指定する
            using (FormUserInput frmChild = new FormUserInput(list, dgv[e.ColumnIndex, e.RowIndex].Value?.ToString(), p2))
            {
                //子フォームを表示する(モーダル・ダイアログを表示する)
                frmChild.ShowDialog();

                // Only a selection that isNull() rejects is skipped; on a pick, the row's column
                // bound to GLN.U, found through GetName, is also set to 1.
                if (!frmChild.SelectedItem.isNull())
                {
                    dgv[e.ColumnIndex, e.RowIndex].Value = frmChild.SelectedItem;
                    dgv[dgv.GetName(GLN.U), e.RowIndex].Value = 1;
                }
            }
            // EndEdit runs whether or not a value was chosen, committing any pending edit of the
            // grid.
            dgv.EndEdit();
        }

        /// <summary>
        /// 編集を不可にまたは編集出来ない項目名を判定する
        /// </summary>
        /// <param name="dgv">Datagridview</param>
        /// <param name="col">Columns([x].)</param>
        /// <returns></returns>
        public static bool GetIgnoreCol(this DataGridView dgv, int col)
        {
            // -1 is what cell events report for the row-header column, and it is treated as
            // ignorable instead of being used as an index.
            if (col == -1) { return true; }
            // A column is ignored when it shows check boxes, is hidden or is read-only; any one of
            // the three is enough.
            if (dgv.Columns[col].CellType == typeof(DataGridViewCheckBoxCell) || !(dgv.Columns[col].Visible) || dgv.Columns[col].ReadOnly)
            {
                return true;
            }
            return false;
        }

        public static bool GetIgnoreColWithoutReadOnly(this DataGridView dgv, int col)
        {
            // Same test as GetIgnoreCol except that read-only columns count as usable; there is no
            // -1 guard, so col must be a valid column index.
            if (dgv.Columns[col].CellType == typeof(DataGridViewCheckBoxCell) || !(dgv.Columns[col].Visible))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// プロパティ名からuiの列名を取得する
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="dtName"></param>
        public static string GetName(this DataGridView dgv, string dtName)
        {
            // Linear scan in collection order; the first column whose DataPropertyName matches
            // wins, and an empty string comes back when none does.
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.DataPropertyName == dtName)
                {
                    return col.Name;
                }
            }
            return "";
        }

        /// <summary>
        /// プロパティ名からuiの列インデックスを取得する
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="dtName"></param>
        public static int GetIndex(this DataGridView dgv, string dtName)
        {
            // Same scan as GetName but returns the column's Index, or -1 when no column is bound
            // to dtName.
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.DataPropertyName == dtName)
                {
                    return col.Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// uiの列名からプロパティ名を取得する
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="dgvName"></param>
        public static string GetPropertyName(this DataGridView dgv, string dgvName)
        {
            // Reverse of GetName: matches on the column Name and returns its DataPropertyName, or
            // an empty string when no column has that name.
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.Name == dgvName)
                {
                    return col.DataPropertyName;
                }
            }
            return "";
        }

        /// <summary>
        /// DataGridViewのDataSourceをBindingSourceにキャストして返す
        /// </summary>
        public static BindingSource GetBindingSource(this DataGridView dgv)
        {
            // The as cast yields null for any other DataSource type, including a DataTable or list
            // assigned to the grid directly.
            BindingSource bs = dgv.DataSource as BindingSource;

            if (bs == null)
            {
                string msg = string.Format("bindingsourceに変換できませんでした。\r\ntablename={0}, bs={1}", dgv.Name, dgv.DataSource);
                // In test or debug mode the mismatch throws with the grid name and source in the
                // message; otherwise callers receive null and must check for it.
                if (MDB.testFlag || MDB.DebugFlag) { throw new Exception(msg); }
                return null;
            }
            return bs;
        }

        /// <summary>
        /// dgvをNew Sheetをシートで出力する。
        /// </summary>
        /// <param name="WB"></param>
        /// <param name="SheetName"></param>
        /// <param name="WithDataFlag">Trueのときはセルが所有する値を張り付ける。</param>
        public static void Export<T>(this DataGridViewCustom<T> dgv, XLWorkbook WB, string SheetName, bool WithDataFlag = false) where T : BaseItems, new()
        {
            //編集データ反映
            dgv.SaveData();

            //スプレッドシートに出力
            IXLWorksheet ws = WB.Worksheets.Add(SheetName);
            // ColAll is the next free worksheet column, 1-based; after the loop ColAll - 1 is the
            // number of exported columns.
            int ColAll = 1;
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                // Hidden and check-box columns are left out, so sheet column numbers differ from
                // grid indexes; e.g. grid columns 0 (hidden), 1 and 2 become sheet columns 1 and
                // 2.
                if (dgv.Columns[i].Visible && dgv.Columns[i].CellType != typeof(DataGridViewCheckBoxCell))
                {
                    ws.Cell(1, ColAll).Value = dgv.Columns[i].HeaderText;
                    if (WithDataFlag)
                    {
                        // Data starts at sheet row 2 below the header; grid row j goes to row j +
                        // 2, for every row in dgv.Rows.
                        for (int j = 0; j < dgv.Rows.Count; j++)
                        {
                            ws.Cell(j + 2, ColAll).Value = dgv.Rows[j].Cells[i].Value;
                        }
                    }

                    ColAll++;
                }
            }

            // ColAll > 2 means at least two columns were exported; with three exported columns
            // ColAll is 4 and the styled range spans columns 1 to 3. With one or none, no borders
            // or header colours are applied.
            if (ColAll > 2)
            {
                //5000行は枠
                ws.Range(ws.Cell(1, 1), ws.Cell(5000, ColAll - 1)).Style.Border.SetTopBorder(XLBorderStyleValues.Thin)
                                                            .Border.SetBottomBorder(XLBorderStyleValues.Thin)
                                                            .Border.SetLeftBorder(XLBorderStyleValues.Thin)
                                                            .Border.SetRightBorder(XLBorderStyleValues.Thin);

                //1行目は背景色を濃紺
                ws.Range(ws.Cell(1, 1), ws.Cell(1, ColAll - 1)).Style.Fill.BackgroundColor = XLColor.FromArgb(0x0F, 0x24, 0x3E);
                //1行目はフォントを白色
                ws.Range(ws.Cell(1, 1), ws.Cell(1, ColAll - 1)).Style.Font.FontColor = XLColor.White;
            }

            // Widths are fitted after values are written, so header and data text decide each
            // column's width.
            ws.ColumnsUsed().AdjustToContents();
        }

        /// <summary>
        /// ユーザー指定列をDataGridview内のDataGridViewに型とカラム名をセットした列を追加する。
        /// </summary>
        /// <param name="dgv"></param>
        public static void ReadUerCol(this DataGridView dgv)
        {
            // Only the first configuration entry whose DGVname equals the grid's Name is used; a
            // grid with no entry is left unchanged.
            var dgvi = cfg.data.ColList.FirstOrDefault(c => c.DGVname == dgv.Name);
            if (dgvi == null) { return; }

            foreach (var item in dgvi.columns)
            {
                //データベースに列が無い場合
                if (!dgv.Columns.Contains(item.name))
                {
                    // Added columns are plain text columns whose Name and DataPropertyName are
                    // both the configured name, so GetName and GetPropertyName map such a column
                    // to itself.
                    DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                    col.DataPropertyName = item.name;
                    col.Name = item.name;
                    col.HeaderText = item.text;
                    dgv.Columns.Add(col);
                }
            }
        }

        /// <summary>
        /// ユーザー指定列をDataGridview内のDataGridViewに型とカラム名をセットした列を追加する。
        /// </summary>
        /// <param name="dgv"></param>
        public static void ReadUerCol<T>(this DataGridViewCustom<T> dgv) where T : BaseItems, new()
        {
            // Same column addition for DataGridViewCustom grids, keyed by the grid's Name.
            var dgvi = cfg.data.ColList.FirstOrDefault(c => c.DGVname == dgv.Name);
            if (dgvi == null) { return; }

            var list = dgv.GetDataList();

            foreach (var item in dgvi.columns)
            {
                //データベースに列が無い場合
                if (!dgv.Columns.Contains(item.name))
                {
                    DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                    col.DataPropertyName = item.name;
                    col.Name = item.name;
                    col.HeaderText = item.text;
                    dgv.Columns.Add(col);
                }
            }
        }

        /// <summary>
        /// ユーザー指定列をDataGridViewから削除する。
        /// </summary>
        /// <param name="dgv"></param>
        public static void ClearUserCol(this DataGridView dgv)
        {
            // Removes every column whose Name appears in CScolumnDefine.DBnameList; names not
            // present are skipped, so a second call changes nothing.
            foreach (var item in CScolumnDefine.DBnameList)
            {
                if (dgv.Columns.Contains(item))
                {
                    dgv.Columns.Remove(item);
                }
            }
        }

        /// <summary>
        /// ユーザー指定列をDataGridViewから削除する。
        /// </summary>
        /// <param name="dgv"></param>
        public static void ClearUserCol<T>(this DataGridViewCustom<T> dgv) where T : BaseItems, new()
        {
            // Same removal for DataGridViewCustom grids.
            foreach (var item in CScolumnDefine.DBnameList)
            {
                if (dgv.Columns.Contains(item))
                {
                    dgv.Columns.Remove(item);
                }
            }
        }

        /// <summary>
        /// Columns.HeaerTextからDataPropertyNameを取得する
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="headerText"></param>
        /// <returns></returns>
        public static string GetPropertyNameWithHeaderText(this DataGridView dgv, string headerText)
        {
            // A null grid, or a header text that Null() reports, is answered with null, not the
            // empty string GetPropertyName uses.
            if (dgv == null || headerText.Null()) { return null; }
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // The first column whose HeaderText equals headerText exactly wins.
                if (col.HeaderText == headerText)
                {
                    return col.DataPropertyName;
                }
            }
            return null;
        }

        /// <summary>
        /// DataGridViewのDataSourceをBindingSourceにキャストしたうえでstock項目を取得
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public static List<object> GetDataList(this DataGridView dgv)
        {
            var bs = dgv.GetBindingSource();
            if (bs == null) { return null; }

            // The BindingSource's own DataSource must be an IList; otherwise null is returned.
            var stock = bs.DataSource as System.Collections.IList;
            if (stock == null) { return null; }

            // The result is a new List, so adding or removing items in it does not change the
            // bound list; OfType<object> drops null entries, so its Count can be lower than the
            // source's.
            return stock.OfType<object>().ToList();
        }

        /// <summary>
        /// DataGridViewのDataSourceをBindingSourceにキャストし、
        /// さらにSortableBindingListに変換したうえでstock項目を取得
        /// </summary>
        public static SortableBindingList<T> GetDataList<T>(this DataGridViewCustom<T> dgv) where T : BaseItems, new()
        {
            var bs = dgv.GetBindingSource();
            if (bs == null) { return null; }
            // Unlike the non-generic overload this returns the bound SortableBindingList itself,
            // so changes to it reach the grid; it is null when the source has another type.
            return bs.DataSource as SortableBindingList<T>;
        }

        /// <summary>
        /// DataGridViewのDataSourceをBindingSourceにキャストし、
        /// さらにSortableBindingListに変換したうえでstock項目を取得
        /// </summary>
        public static SortableBindingList<T> GetDataList<T>(this CcDataGridView<T> dgv) where T : BaseItems, new()
        {
            var bs = dgv.GetBindingSource();
            if (bs == null) { return null; }
            // Same lookup for CcDataGridView grids.
            return bs.DataSource as SortableBindingList<T>;
        }

        /// <summary>
        /// DataGridViewのDataSourceをBindingSourceにキャストしたうえでstock項目を取得
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public static List<BaseItems> GetDataList(this BsDataGridView dgv)
        {
            var bs = dgv.GetBindingSource();
            if (bs == null) { return null; }

            var stock = bs.DataSource as System.Collections.IList;
            if (stock == null) { return null; }

            // OfType<BaseItems> keeps only entries of that type, in list order, in a new List.
            return stock.OfType<BaseItems>().ToList();
        }

        /// <summary>
        /// フィルタ列の値が0より大きい行を非表示にし、それ以外の行を表示する。
        /// </summary>
        /// <param name="dgv"></param>
        public static void FiltedDGV(this BsDataGridView dgv)
        {
            // A grid with CanUseFilter false is left untouched, including any rows hidden earlier.
            if (!dgv.CanUseFilter) { return; }

            BindingSource bs = dgv.GetBindingSource();
            if (bs == null)
            {
                return;
            }
            if (dgv.GetDataList().Null()) { return; }

            // By index: Mono's grid rebuilds its row collection on ResumeBinding, which ends a foreach.
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                var row = dgv.Rows[i];
                // A row is hidden when its ILfilter cell, read through ValStr and ParseEx with -1,
                // is above 0; e.g. 1 or 3 hides it, 0 or -1 shows it.
                if (row.Cells[dgv.ILfilter].ValStr().ParseEx(-1) > 0)
                {
                    dgv.HideRow(bs, i);
                }
                else
                {
                    // Rows failing the test are set visible again, so a row hidden by an earlier
                    // pass reappears once its filter value drops to 0 or below.
                    row.Visible = true;
                }
            }
            // One repaint after all rows are updated.
            dgv.Refresh();
        }

        /// <summary>
        /// Hides row i. WinForms refuses to hide the row at the currency manager's position while
        /// binding is active; suspending binding around the change allows it. Mono ignores the
        /// suspension, so there the position first moves to the first row the filter shows (with
        /// none, the row at the position stays shown).
        /// </summary>
        public static void HideRow(this BsDataGridView dgv, BindingSource bs, int i)
        {
            // SuspendBinding and ResumeBinding bracket every path through this method, so binding
            // is active again when it returns normally.
            bs.SuspendBinding();
            if (bs.Position == i && WIN.IsMono)
            {
                // The replacement is the first non-new row whose filter value is 0 or below, the
                // same test FiltedDGV uses to show a row, so it is made visible before the
                // position moves to it.
                var shown = dgv.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => !r.IsNewRow && r.Cells[dgv.ILfilter].ValStr().ParseEx(-1) <= 0);
                if (shown != null) { shown.Visible = true; bs.Position = shown.Index; }
            }
            if (bs.Position != i || !WIN.IsMono) dgv.Rows[i].Visible = false;
            bs.ResumeBinding();
        }
    }
}
