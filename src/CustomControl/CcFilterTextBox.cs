/*
 * A text box that filters the rows of a BsDataGridView by regular expression, using either the
 * grid on a TabControl's selected tab or one grid given directly. Matching rows get Filter 0,
 * rejected rows get 1, and FiltedDGV then applies the flags. Both modes wait through WaitAction
 * until input has paused for 500 ms before filtering. Text that COM.GetSpecificSearch accepts is
 * split into a column label and a pattern searched in that column only; otherwise the whole text
 * is searched across all columns not excluded by GetIgnoreColWithoutReadOnly. Null cell values
 * never match, and only rows flagged 0 are reset to 1, so rows with any other flag keep it.
 */
using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class CcFilterTextBox : TextBox
    {
        TabControl tabControl;
        BsDataGridView dgv;
        /// <summary>
        /// Counter behind the debounce: it is increased on every change and reset to 0 after a
        /// filter run.
        /// </summary>
        int CanDoActionID;

        /// <summary>初期化</summary>
        public CcFilterTextBox()
        {
            Font = new Font("Meiryo UI", 9, FontStyle.Regular, GraphicsUnit.Point, 128);
        }

        /// <summary>初期化(タブ方式)</summary>
        /// <param name="tabC">タブコントロール</param>
        public void Initialize(TabControl tabC)
        {
            TextChanged += SearchBar_TextChanged;
            tabControl = tabC;
        }

        /// <summary>初期化(DGV指定方式)</summary>
        /// <param name="dgv">DGV</param>
        public void Initialize(BsDataGridView dgv)
        {
            this.dgv = dgv;
            TextChanged += SearchBarForDGV_TextChanged;
        }

        /// <summary>
        /// 初期化(タブ方式)
        /// </summary>
        public CcFilterTextBox(TabControl tabC) : this()
        {
            TextChanged += SearchBar_TextChanged;
            tabControl = tabC;
        }

        /// <summary>
        /// フィルター文字入力イベント(DGV)
        /// </summary>
        private async void SearchBarForDGV_TextChanged(object sender, EventArgs e)
        {
            // Grid mode is debounced too, so the filter runs once per pause in typing rather than
            // once per keystroke.
            if (await WaitAction())
            {
                SearchBarActionForDGV(dgv);
                CanDoActionID = 0;
            }
        }

        /// <summary>
        /// フィルター文字入力イベント(Tab)
        /// </summary>
        private async void SearchBar_TextChanged(object sender, EventArgs e)
        {
            if (await WaitAction())
            {
                this.SearchBarActionWithTab();
                CanDoActionID = 0;
            }
        }

        /// <summary>
        /// フィルター文字でタブフィルター
        /// </summary>
        public int SearchBarActionWithTab()
        {
            // The grid is looked up through the tab page itself. A page without one returns
            // CEM.FailFilter, and nothing is filtered.
            BsDataGridView dgv = tabControl.SelectedTab.GetDGV();

            if(dgv == null) { return CEM.FailFilter; }
            SearchBarActionForDGV(dgv);

            return 0;
        }

        /// <summary>
        /// フィルター文字でDGV指定フィルター
        /// </summary>
        public void SearchBarActionForDGV(BsDataGridView dgv)
        {
            List<BaseItems> baseItems = dgv.GetDataList();

            if (COM.GetSpecificSearch(Text, out string label, out string filterStr))
            {
                FilterWithSpecificColumns(dgv, label, filterStr);
            }
            else
            {
                FilterWithAllColumns(dgv, Text);
            }
            // Applies the flags even if a filter step returned early on a bad pattern.
            dgv.FiltedDGV();
        }

        /// <summary>
        /// 特定列でのフィルター返却
        /// </summary>
        private void FilterWithSpecificColumns(BsDataGridView dgv, string label, string filterStr)
        {
            List<BaseItems> baseItems = dgv.GetDataList();
            if (baseItems == null) { return; }

            string pLabel = dgv.GetPropertyNameWithHeaderText(label);
            // An unknown column label clears this filter: rows flagged 1 go back to 0.
            if (pLabel == null)
            {
                baseItems.Where(c => c.Filter == 1).ForEach(c => c.Filter = 0);
            }
            else
            {

                Regex reg;
                // A pattern that is not yet valid while the user is typing throws here; returning
                // leaves every flag as it was.
                try { reg = new Regex(filterStr, RegexOptions.IgnoreCase); }
                catch (ArgumentException) { return; }
                // Rows flagged 0 become 1. Rows whose value in the chosen column is non-null and
                // matches then return to 0.
                baseItems.Where(c => c.Filter == 0).ForEach(c => c.Filter = 1);

                baseItems.Where(c => c.Filter == 1 && c.GetValueWithProperty(pLabel) != null && reg.IsMatch(c.GetValueWithProperty(pLabel).ToString())).ForEach(c => c.Filter = 0);
            }
        } 

        /// <summary>
        /// 全列フィルター返却
        /// </summary>
        private void FilterWithAllColumns(BsDataGridView dgv, string filterStr)
        {
            List<BaseItems> baseItems = dgv.GetDataList();
            if (baseItems == null) { return; }

            if (filterStr.Null())
            {
                // Empty text undoes only this filter's rejections.
                baseItems.Where(c => c.Filter == 1).ForEach(c => c.Filter = 0);
            }
            else
            {
                Regex reg;
                try { reg = new Regex(filterStr, RegexOptions.IgnoreCase); }
                catch (ArgumentException) { return; }

                baseItems.Where(c => c.Filter == 0).ForEach(c => c.Filter = 1);

                for (int i = 0; i < dgv.Columns.Count; i++)
                {
                    if (!dgv.GetIgnoreColWithoutReadOnly(i))
                    {
                        baseItems.Where(c => c.Filter == 1 && c.GetValueWithProperty(dgv.Columns[i].DataPropertyName) != null && reg.IsMatch(c.GetValueWithProperty(dgv.Columns[i].DataPropertyName).ToString())).ForEach(c => c.Filter = 0);
                    }
                }
            }
        }

        /// <summary>
        /// テキスト入力を受付者、0.5秒以上入力していなかったら反映
        /// </summary>
        private async Task<bool> WaitAction()
        {
            // Each call takes a new number and waits 500 ms; only the call whose number is still
            // current afterwards returns true. Example: changes at 0, 200 and 400 ms get IDs 1, 2
            // and 3, and only the third returns true, at 900 ms.
            CanDoActionID++;
            var myID = CanDoActionID;

            //まてまて(0.5秒後に再判断）
            await Task.Delay(500);

            if (myID == CanDoActionID)
            {
                return true;
            }

            return false;
        }
    }
}
