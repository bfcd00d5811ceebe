/*
 * A tool-strip text box that filters the rows of a BsDataGridView by regular expression, using
 * either the grid on a TabControl's selected tab or one grid given directly. It filters by setting
 * each row item's Filter flag and then calling FiltedDGV on the grid. Rows that match get 0, rows
 * this filter rejects get 1, and items flagged 2 are left as they are. Text that
 * COM.GetSpecificSearch accepts searches one column chosen by header text; any other text is
 * matched against every column that GetIgnoreColWithoutReadOnly does not exclude. In tab mode,
 * text changes are debounced by 500 ms through WaitAction; in grid mode the filter runs on every
 * change.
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
    public class CcFIlterToolTextBox : ToolStripTextBox
    {
        /// <summary>
        /// Tab whose selected page supplies the grid in tab mode. The Paint handler also reads it,
        /// and only Initialize(TabControl), which sets it, hooks that handler.
        /// </summary>
        TabControl tabControl;
        BsDataGridView dgv;
        /// <summary>
        /// Sequence number of pending text changes: WaitAction increments it, and the tab handler
        /// resets it to 0 after filtering runs.
        /// </summary>
        int CanDoActionID;

        /// <summary>
        /// 初期化
        /// </summary>
        public CcFIlterToolTextBox()
        {
            Font = new Font("Meiryo UI", 9, FontStyle.Regular, GraphicsUnit.Point, 128);
        }

        /// <summary>
        /// 初期化(タブ方式)
        /// </summary>
        public CcFIlterToolTextBox(TabControl tabC):this()
        {
            tabControl = tabC;
            // This constructor hooks only TextChanged; the read-only toggle on Paint is added only
            // by Initialize(TabControl).
            TextChanged += SearchBar_TextChanged;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(TabControl tabControl)
        {
            this.tabControl = tabControl;
            TextChanged += SearchBar_TextChanged;
            Paint += TextBox_Paint;
        }

        /// <summary>
        /// 初期化(DGV直接指定方式)
        /// </summary>
        public void Initialize(BsDataGridView dgv)
        {
            this.dgv = dgv;
            TextChanged += SearchBarForDGV_TextChanged;
        }

        /// <summary>
        /// フィルター文字でタブフィルター
        /// </summary>
        public int SearchBarActionWithTab()
        {
            // Without a tab control there is nothing to filter, and 0 is returned as for success.
            // A selected page without a grid returns CEM.FailFilter instead.
            if (tabControl == null) { return 0; }

            BsDataGridView dgv = tabControl.SelectedTab.Controls.GetDGV();

            if (dgv == null) { return CEM.FailFilter; }
            // The grid found is kept in the field, so it always refers to the last grid filtered
            // through a tab.
            this.dgv = dgv;

            SearchBarActionForDGV(dgv);

            return 0;
        }

        /// <summary>
        /// フィルター文字でDGV指定フィルター
        /// </summary>
        public void SearchBarActionForDGV(BsDataGridView dgv)
        {
            // Stops when the grid's data list fails the Null() check, leaving the grid untouched.
            if (dgv.GetDataList().Null()) { return; }
            
            if (COM.GetSpecificSearch(Text, out string label, out string filterStr))
            {
                FilterWithSpecificColumns(dgv, label, filterStr);
            }
            else
            {
                FilterWithAllColumns(dgv, Text);
            }
            // FiltedDGV runs even when a filter method returned early, for example on an invalid
            // pattern, so the grid is refreshed from the flags as they were left.
            dgv.FiltedDGV();
        }

        /// <summary>
        /// テキストボックスの色をフィルターの実行可不可で変更する
        /// </summary>
        private void TextBox_Paint(object sender, PaintEventArgs e)
        {
            BsDataGridView dgv = tabControl.SelectedTab.Controls.GetDGV();
            // Re-evaluated on each paint, so the box becomes read-only whenever the current tab
            // has no grid or its grid has CanUseFilter false.
            if (dgv == null || dgv.CanUseFilter == false)
            {
                ReadOnly = true;
            }
            else
            {
                ReadOnly = false;
            }
        }

        /// <summary>
        /// フィルター文字入力イベント(DGV)
        /// </summary>
        private void SearchBarForDGV_TextChanged(object sender, EventArgs e)
        {
            // Runs at once on each change, without the WaitAction delay that the tab handler uses.
            SearchBarActionForDGV(dgv);
        }

        /// <summary>
        /// フィルター文字入力イベント(Tab)
        /// </summary>
        private async void SearchBar_TextChanged(object sender, EventArgs e)
        {
            // Only the last change in a burst passes WaitAction; earlier ones return false and do
            // nothing.
            if (await WaitAction())
            {
                this.SearchBarActionWithTab();
                CanDoActionID = 0;
            }
        }


        /// <summary>
        /// 特定列でのフィルター
        /// </summary>
        private void FilterWithSpecificColumns(BsDataGridView dgv, string label, string filterStr)
        {
            List<BaseItems> baseItems = dgv.GetDataList();
            if (baseItems == null) { return; }

            string pLabel = dgv.GetPropertyNameWithHeaderText(label);
            // A label that matches no column header gives no filter at all, so every row this
            // filter had rejected (flag 1) is shown again.
            if (pLabel == null)
            {
                foreach (BaseItems item in baseItems.Where(c => c.Filter == 1))
                {
                    item.Filter = 0;
                }
            }
            else
            {
                Regex reg;
                // An incomplete pattern such as "ab(" throws ArgumentException. Returning here
                // keeps the previous flags while the user is still typing.
                try { reg = new Regex(filterStr, RegexOptions.IgnoreCase); }
                catch (ArgumentException) { return; }

                // Works in two passes: first every row except those flagged 2 is marked rejected,
                // then rows whose column value matches are cleared. A null value is matched as an
                // empty string.
                foreach (BaseItems item in baseItems.Where(c => c.Filter != 2))
                {
                    item.Filter = 1;
                }

                foreach (BaseItems item in baseItems.Where(c => c.Filter == 1))
                {
                    if (reg.IsMatch(item.GetValueWithProperty(pLabel)?.ToString() ?? ""))
                    {
                        item.Filter = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 全列フィルター返却
        /// </summary>
        private void FilterWithAllColumns(BsDataGridView dgv, string filterStr)
        {
            List<BaseItems> baseItems = dgv.GetDataList();
            if (baseItems == null) { return; }

            // Empty filter text undoes only this filter's rejections; rows flagged 2 stay as they
            // are.
            if (filterStr.Null())
            {
                foreach (BaseItems item in baseItems.Where(c => c.Filter == 1))
                {
                    item.Filter = 0;
                }
            }
            else
            {
                Regex reg;
                try { reg = new Regex(filterStr, RegexOptions.IgnoreCase); }
                catch (ArgumentException) { return; }

                foreach(BaseItems item in baseItems.Where(c => c.Filter != 2))
                {
                    item.Filter = 1;
                }

                // A row is cleared once any included column matches, and later columns only test
                // rows still flagged 1. For example, with pattern "sw" and rows {Name=sw01} and
                // {Name=rt01, Note=swap}, the first row clears on Name and the second on Note.
                for (int i = 0; i < dgv.Columns.Count; i++)
                {
                    if (!dgv.GetIgnoreColWithoutReadOnly(i))
                    {
                        foreach (BaseItems item in baseItems.Where(c => c.Filter == 1))
                            {
                            if (reg.IsMatch(item.GetValueWithProperty(dgv.Columns[i].DataPropertyName)?.ToString() ?? ""))
                            {
                                item.Filter = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// テキスト入力を受付者、0.5秒以上入力していなかったら反映
        /// </summary>
        private async Task<bool> WaitAction()
        {
            // Example: changes at 0 ms and 300 ms take IDs 1 and 2. At 500 ms the first call sees
            // 2 and returns false; at 800 ms the second sees 2 and returns true. Under WinForms
            // the await resumes on the UI thread, so the counter is not touched concurrently.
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
