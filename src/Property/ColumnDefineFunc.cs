/*
 * Edits the user-defined extra columns of one DataGridView and keeps three things in step: the
 * CScolumnDefine in cfg.data.ColList whose DGVname matches the grid name, the grid's columns, and
 * the list box of header texts. Each public method returns 0 or a CEM error code. Each changes the
 * definition first, then the grid and its bound data, and finally the list box. Callers name
 * columns by header text, while the grid column and data property use the internal name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
namespace NetworkDesignAutomation.Property
{
    public class ColumnDefineFunc
    {
        private ColumnDefineData DC;
        public ColumnDefineFunc(ColumnDefineData DC)
        {
            this.DC = DC;
        }
        /// <summary>
        /// 列リストに列を追加
        /// </summary>
        /// <param name="columnText"></param>
        /// <returns></returns>
        public int AddColumn(string columnText)
        {
            int result = 0;
            // The definition for this grid is created and registered on first use, so later
            // lookups find it.
            var cols = cfg.data.ColList.FirstOrDefault(c => c.DGVname == DC.dgv.Name);
            if (cols == null)
            {
                cols = new CScolumnDefine(DC.dgv.Name);
                cfg.data.ColList.Add(cols);
            }
            if (cols.columns.Any(c => c.text == columnText))
            {
                return CEM.CannotDuplicateColDefine;
            }
            else if (cols.columns.Count == max.colMax)
            {
                return CEM.ExceedMaxColDefine;
            }
            // Takes the first unused internal name; with U1 and U3 taken, this gives U2.
            var name = GetColumnName(cols);
            var newCol = new CScolumnDefine.ColInfo(columnText, name);
            cols.columns.Add(newCol);
            // Blanks that property on every row so the new column starts empty even if the name
            // was used before.
            InitializeDL(name);
            // DataPropertyName binds the cells to the row property with the internal name, while
            // only HeaderText shows the user's text.
            var column = new DataGridViewTextBoxColumn()
            {
                DataPropertyName = name,
                Name = name,
                HeaderText = columnText,
            };
            DC.dgv.Columns.Add(column);
            UpdateColListBox();
            return result;
        }
        /// <summary>
        /// TextBox(lbColList)を最新の情報に更新する
        /// </summary>
        internal void UpdateColListBox()
        {
            var cols = cfg.data.ColList.FirstOrDefault(c => c.DGVname == DC.dgv.Name);
            if (cols == null)
            {
                DC.ColListBox.Items.Clear();
                return;
            }
            // The selected index is kept across the rebuild when it is still in range; otherwise
            // the first item is selected. For example, with index 2 selected and one of three
            // entries deleted, two remain and index 0 is chosen.
            int index = DC.ColListBox.SelectedIndex;
            DC.ColListBox.Items.Clear();
            DC.ColListBox.Items.AddRange(
                cols.columns.Select(c => c.text)
                .ToArray());
            if (index >= 0 && DC.ColListBox.Items.Count > index)
            {
                DC.ColListBox.SelectedIndex = index;
            }
            else if (DC.ColListBox.Items.Count > 0)
            {
                DC.ColListBox.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 列リストから列を削除
        /// </summary>
        /// <param name="columnText"></param>
        /// <returns></returns>
        public int DeleteColumn(string columnText)
        {
            var result = 0;
            var cols = cfg.data.ColList.FirstOrDefault(c => c.DGVname == DC.dgv.Name);
            if (cols == null)
            {
                return CEM.CannotFindColumnDefine;
            }
            var colInfo = cols.columns.FirstOrDefault(c => c.text == columnText);
            if (colInfo != null)
            {
                cols.columns.Remove(colInfo);
            }
            else
            {
                return CEM.CannotFindColumnDefine;
            }
            if (DC.dgv.Columns.Contains(colInfo.name))
            {
                DC.dgv.Columns.Remove(colInfo.name);
            }
            InitializeDL(colInfo.name);
            UpdateColListBox();
            return result;
        }

        /// <summary>
        /// 列リストの列名を変更
        /// </summary>
        /// <param name="orgStr"></param>
        /// <param name="newStr"></param>
        /// <returns></returns>
        public int ChangeName(string orgStr, string newStr)
        {
            int result = 0;
            var cols = cfg.data.ColList.FirstOrDefault(c => c.DGVname == DC.dgv.Name);
            if (cols == null)
            {
                return CEM.CannotFindColumnDefine;
            }
            //変更後の列名が被ってはいけない
            if (cols.columns.Any(c => c.text == newStr))
            {
                return CEM.CannotDuplicateColDefine;
            }
            var org = cols.columns.FirstOrDefault(c => c.text == orgStr);
            if (org == null)
            {
                return CEM.CannotFindColumnDefine;
            }
            if (DC.dgv.Columns.Contains(org.name) == false)
            {
                return CEM.CannotFindColumnDefine;
            }
            // Only the display text changes; the internal name, and with it the binding and stored
            // values, stay the same.
            org.text = newStr;
            DC.dgv.Columns[org.name].HeaderText = newStr;
            UpdateColListBox();
            return result;
        }
        /// <summary>
        /// 使用されていないDBnameリストから番号を１つ引き出す
        /// </summary>
        /// <param name="colDefine"></param>
        /// <returns></returns>
        private string GetColumnName(CScolumnDefine colDefine)
        {
            foreach (var name in CScolumnDefine.DBnameList)
            {
                if (colDefine.columns.Any(c => c.name == name) == false)
                {
                    return name;
                }
            }
            // Reached when all five names in DBnameList are already used by this definition.
            throw new Exception("cannot get unique ID.");
        }
        private void InitializeDL(string colName)
        {
            var DL = DC.dgv.GetDataList();
            if (DL.Null() == false)
            {
                // ToList forces the deferred Select to run, and that run is what applies
                // SetValueWithProperty to each item.
                DL.Select(c => c.SetValueWithProperty(colName, ""))
                    .ToList();
            }
            DC.dgv.Refresh();
        }
    }

}
