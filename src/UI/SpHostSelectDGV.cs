/*
 * Grid editor for the shared host list MDB.DB.HostDL. Initialize hides summarized-host entries and
 * then binds the grid to the list. SetIL looks up column indexes by property name, and cell
 * formatting, cell validation and sorting all compare against those indexes; until SetIL runs,
 * every index is 0 and so matches the first column. Single cells are checked per column through
 * CFV, while the whole-list check flags duplicate host names. Sorting alternates direction on each
 * request and orders management IPs by the value COM.GetIP10 returns for them.
 */
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using System;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;


namespace NetworkDesignAutomation.UI
{
    class SpHostSelectDGV : CcDataGridView<ItemsHostDL>
    {

        /// <summary>
        /// 列要素選択
        /// 「選択」列の、IndexChangedが変更される都度再設定する
        /// </summary>
        public int ILcheck;
        /// <summary>
        /// Each of these is 0 until SetIL assigns it.
        /// </summary>
        int ILobjType, ILfreeName, ILmgmtIP, ILloginType, ILhostname;

        public SpHostSelectDGV() : base(true)
        {
            // Assigns the two check methods to the base class's delegate properties.
            this.CheckDataIsValid = ActionCheckDataIsValid;
            this.CheckInputDataIndividual = ActionCheckInputDataIndividual;
        }

        public override void ActionTrim()
        {
        }

        public override bool CheckIsNotChangedData(UI.DBnetData currentDB)
        {
            // Returns false as soon as COM.CheckIsMatchBindLists reports that the given snapshot's
            // HostDL differs from the live list.
            if (!COM.CheckIsMatchBindLists(currentDB.HostDL, MDB.DB.HostDL))
            {
                return false;
            }
            return true;
        }

        public override void Initialize()
        {
            //概略摘要に関係するところはにしておく
            MDB.DB.HostDL
                .Where(c => c is ItemsSummarizedHost)
                .ToList().ForEach(c => c.Filter = TF.False);
  
            this.Initialize(MDB.DB.HostDL, true, true, true);

        }

        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A negative row or column index refers to a header cell, which keeps its default
            // style.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            else if (e.ColumnIndex == this.ILcheck)
            {
                e.CellStyle.BackColor = System.Drawing.Color.LightBlue;
            }
            else
            {
                e.CellStyle.BackColor = System.Drawing.Color.White;
            }
        }

        //書式設定のチェックをすることもできる
        int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // A null value is treated as an empty string, so every check receives a non-null
            // string.
            var newWord = e.FormattedValue?.ToString() ?? "";

            if (e.ColumnIndex == ILhostname)
            {
                // The host-name check also receives the cell's current value, so CFV can compare
                // the old name with the new one.
                var oldWord = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                return CFV.CheckIsValidHost(newWord, oldWord);
            }
            else if (e.ColumnIndex == ILobjType)
            {
                return CFV.CheckIsValidObjType(newWord);
            }
            else if (e.ColumnIndex == ILfreeName)
            {
                return CFV.CheckIsValidFreeName(newWord);
            }
            else if (e.ColumnIndex == ILmgmtIP)
            {
                return CFV.CheckIsValidMgmtIP(newWord);
            }
            else if (e.ColumnIndex == ILloginType)
            {
                return CFV.CheckIsValidLoginType(newWord);
            }
            else
            {
                // Any column other than these five is accepted without a check.
                return CFV.Allow;
            }
        }

        //データベースそのものと比較するときにしか使われない
        int ActionCheckInputDataIndividual()
        {
            //FlagをNoneに
            MDB.DB.HostDL.ForEach(c => { c.FlagToUpdate(); });

            // Grouping uses ordinary case-sensitive string equality. For example, if three hosts
            // are named R1, all three are flagged NotUnique, while a host named r1 is not.
            foreach (var iList in MDB.DB.HostDL.GroupBy(c => c.HostName).Where(c => c.Count() >= 2))
            {
                foreach (var item in iList)
                {
                    item.Flag = TF.NotUnique;
                }
            }

            MDB.DB.HostDL.ForEach(c => c.Update = TF.Action);

            // The result is Allow even when duplicates exist, so duplicates are recorded in the
            // flags rather than rejected.
            return CFV.Allow;
        }

        protected override void ActionDelete()
        {
        }

        protected override void SortWithProgram(int colIndex)
        {
            var col = this.Columns[colIndex];
            // Only columns whose SortMode is Programmatic are sorted here.
            if (col.SortMode != DataGridViewColumnSortMode.Programmatic) return;

            // Filtering is held off while the list is re-sorted and reapplied once by FiltedDGV at
            // the end.
            IsStoppingFilter = true;
            var dl = this.GetDataList();
            // When the glyph shows None or Ascending, the list is sorted ascending and the glyph
            // is then set to Descending. On the next request the list is sorted descending and the
            // glyph goes back to Ascending.
            if (col.HeaderCell.SortGlyphDirection == SortOrder.None
               || col.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
            {
                if (colIndex == ILmgmtIP)
                {
                    //IPは自作
                    CustomSortWithIP(dl);
                }
                else
                {
                    dl.Sort((a, b) => COM.GetSort(a, b, col.DataPropertyName));
                }
                col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }
            else
            {
                if (colIndex == ILmgmtIP)
                {
                    //IPは自作
                    CustomSortRevWithIP(dl);
                }
                else
                {
                    dl.Sort((a, b) => COM.GetSort(b, a, col.DataPropertyName));
                }
                col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }

            this.FiltedDGV();
            IsStoppingFilter = false;
        }

        void CustomSortRevWithIP(SortableBindingList<ItemsHostDL> dl)
        {
            // Sorts descending by passing the two items to the ascending comparer in reverse
            // order.
            dl.Sort((a, b) => CompareCustomWithIP(b, a));
        }

        void CustomSortWithIP(SortableBindingList<ItemsHostDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithIP(a, b));
        }

        int CompareCustomWithIP(ItemsHostDL a, ItemsHostDL b)
        {
            // Each item is ordered by the CompareTo result of the values COM.GetIP10 returns for
            // its MgmtIP.
            var aIP = COM.GetIP10(a.MgmtIP);
            var bIP = COM.GetIP10(b.MgmtIP);
            return aIP.CompareTo(bIP);
        }

        protected override void SetIL()
        {
            //これはコントロールを使う内容
            //選択
            ILobjType = this.GetIndex("ObjType");
            ILfreeName = this.GetIndex("FreeName");
            ILmgmtIP = this.GetIndex("MgmtIP");
            ILloginType = this.GetIndex("LoginType");
            ILcheck = this.GetIndex("Check");
            ILhostname = this.GetIndex("HostName");

        }

        protected override void DeleteNullData()
        {
        }

        /// <summary>
        /// This overload always reports the host data as unchanged when compared with a DBmanual
        /// snapshot.
        /// </summary>
        public override bool CheckIsNotChangedData(AutoDeploy.DBmanual currentDB)
        {
            //何もさせない
            return true;
        }
    }

}
