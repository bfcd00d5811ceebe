/*
 * Grid of the device list, bound to ItemsDevice objects and built on the shared CcDataGridView
 * base. It keeps a set number of vacant rows for new entries, rejects a device name already in the
 * database, sorts on header clicks with vacant rows kept at the bottom, and marks rows for
 * deletion by flag. Selection changes are passed on through the ChangeSelection callback, and
 * SetIL records the device-name column index used by validation and by the settings form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.AutoDeploy;

namespace NetworkDesignAutomation.Device
{
    public class SpDeviceDGV : CcDataGridView<ItemsDevice>
    {
        public int ILdeviceName;

        /// <summary>
        /// Invoked on each selection change except during a search. It does nothing until an owner
        /// assigns it.
        /// </summary>
        public System.Action ChangeSelection = () => { };

        public SpDeviceDGV() : base(false)
        {
            // Target count of vacant rows that ActionCheckInputDataIndividual keeps.
            this.MAX_VACANT_CNT = 10;
            // The vacant rows take new entries, so no new-row line (Mono's grid loops adding one when rows are added).
            this.AllowUserToAddRows = false;

            this.CellDoubleClick += new DataGridViewCellEventHandler(DGV_CellDoubleClick);
            this.SelectionChanged += new EventHandler(SpDeviceDGV_SelectionChanged);

            // Hooks this grid's own checks into the base class's validation delegates.
            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;

            this.isDisableInsertRow = true;
        }

        #region DataGridViewのイベント

        //***************データグリッドビューの操作
        public override void ActionTrim()
        {
            this.ActionTrim(false);
        }

        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            // Reports no change only when the given database's device list matches the live one,
            // as judged by COM.CheckIsMatchBindLists.
            if (!COM.CheckIsMatchBindLists(currentDB.DeviceDL, MDB.DB.DeviceDL)) return false;

            return true;
        }

        public override void Initialize()
        {
            Initialize(MDB.DB.DeviceDL);
        }

        private void DGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void SpDeviceDGV_SelectionChanged(object sender, EventArgs e)
        {
            // Returns while WIN.IsSearching is set, so ChangeSelection is not invoked during a
            // search.
            if (WIN.IsSearching) { return; }
            ChangeSelection();
        }
        #endregion


        #region check系
        /// <summary>空行の数をMAX_VACANT_CNTに合わせる
        /// </summary>

        private int ActionCheckInputDataIndividual()
        {
            SortableBindingList<ItemsDevice> list = this.GetDataList();
            // With MAX_VACANT_CNT at 10: 13 vacant rows lose their first three vacant entries (i
            // runs from 10 to 12), 4 vacant rows gain six new ItemsDevice entries, and exactly 10
            // leaves the list unchanged.
            int cnt = list.Where(c => c.IsVacant).Count();

            if (cnt >= MAX_VACANT_CNT)
            {
                for (int i = MAX_VACANT_CNT; i < cnt; i++)
                {
                    ItemsDevice l = list.First(c => c.IsVacant);
                    list.Remove(l);
                }
            }
            else
            {
                for (int i = cnt; i < MAX_VACANT_CNT; i++)
                {
                    list.Add(new ItemsDevice());
                }
            }


            return 0;
        }



        /// <summary>機器名の重複を確認する
        /// </summary>
        /// <returns></returns>
        int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            string target = (e.FormattedValue.ToString() ?? "");
            // An empty value passes at once, so clearing a name is never reported as a duplicate.
            if (target.Null()) { return 0; }

            switch (e.ColumnIndex)
            {
                case int n when n == ILdeviceName:
                    // Leaving a name as it was passes, since otherwise the row's own device would
                    // match itself. Any other device with the same name, such as typing SW2 when
                    // SW2 exists, returns CEM.Duplicate.
                    if (this[e.ColumnIndex, e.RowIndex].ValStr() == target) { break; }

                    if (MDB.DB.DeviceDL.Any(c => c.DeviceName == target))
                    {
                        return CEM.Duplicate;
                    }
                    break;
            }

            return 0;
        }
        #endregion

        #region 再描画系

        /// <summary>ヘッダークリックした時に対象のデータグリッドビューを昇順または降順に行を組み替えるプログラムソートを行う
        /// この場合は、コンボボックスセルかテキストセルであること。
        /// ヘッダーテキストクリックの場合の修正プログラム
        /// </summary>
        protected override void SortWithProgram(int colIndex)
        {
            var col = Columns[colIndex];

            SortableBindingList<ItemsDevice> dataList = this.GetDataList();
            if (col.SortMode == DataGridViewColumnSortMode.Programmatic)  //プログラムからのみソートをかける
            {

                // Filtering is paused while the list is reordered, and then FiltedDGV reapplies it
                // to the sorted list.
                IsStoppingFilter = true;
                // A glyph of None or Ascending sorts with SortNormal and sets Descending;
                // otherwise the list is sorted with SortRevNormal and the glyph set to Ascending,
                // so repeated clicks alternate the order.
                if (col.HeaderCell.SortGlyphDirection == SortOrder.Ascending | col.HeaderCell.SortGlyphDirection == SortOrder.None)
                {
                    dataList.Sort((a, b) => SortNormal(a, b, col.DataPropertyName));
                    col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                else
                {
                    dataList.Sort((a, b) => SortRevNormal(a, b, col.DataPropertyName));
                    col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                this.FiltedDGV();//フィルター適用(ソート後は  フィルター外のデータがあるため)
                IsStoppingFilter = false;
            }
        }

        int SortNormal(ItemsDevice a, ItemsDevice b, string DpName)
        {
            // Vacant rows compare as larger in both directions, so they stay at the bottom
            // whichever way the column is sorted. Only filled rows go through COM.GetSort.
            if (a.IsVacant && b.IsVacant)
            {
                return 0;
            }

            if (a.IsVacant) { return 1; }
            else if (b.IsVacant) { return -1; }

            return COM.GetSort<ItemsDevice>(a, b, DpName);
        }

        int SortRevNormal(ItemsDevice a, ItemsDevice b, string DpName)
        {
            if (a.IsVacant && b.IsVacant)
            {
                return 0;
            }

            if (a.IsVacant) { return 1; }
            else if (b.IsVacant) { return -1; }

            // Same as SortNormal but with the arguments to COM.GetSort swapped, which reverses
            // only the filled rows.
            return COM.GetSort<ItemsDevice>(b, a, DpName);
        }
        #endregion


        /// <summary> 選択行があれば行ごと、なければ選択セルの行を削除対象にする
        /// </summary>
        protected override void ActionDelete()
        {
            // f records that whole rows were selected, and r makes the read-only warning appear at
            // most once.
            bool f = false;
            bool r = false;

            //行削除
            foreach (DataGridViewRow rw in Rows)
            {
                if (rw.Selected)
                {
                    f = true;
                    // Rows are marked by setting their flag column to TF.Del rather than being
                    // removed here.
                    rw.Cells[this.GetName(GLN.F)].Value = TF.Del;
                }
            }

            if (f) { return; }

            foreach (DataGridViewCell c in this.SelectedCells)
            {
                // A read-only cell triggers the warning, but its row is still marked for deletion
                // like the others.
                if (c.ReadOnly && !r)
                {
                    CEM.Msg(CEM.CAnnotDeleteThisCell);
                    r = true;
                }
                this[this.GetName(GLN.F), c.RowIndex].Value = TF.Del;
            }
        }

        /// <summary>インデックスを選択、セットしていく（全セル名をプロパティに持つ）
        /// </summary>
        protected override void SetIL()
        {
            ILdeviceName = this.GetIndex("DeviceName");

        }


        /// <summary>
        /// For a DBmanual database, the device grid always reports no change.
        /// </summary>
        public override bool CheckIsNotChangedData(DBmanual currentDB)
        {
            return true;
        }
    }
}
