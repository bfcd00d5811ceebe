/*
 * Finds the next or previous cell whose text matches a search string and makes it the current
 * cell. SearchFunc searches the grids on a TabControl's pages, and SearchFuncForNonetab searches
 * one grid. Both walk cells row by row, calling CSF.CheckHitSearch for each non-null cell in a
 * column that GetIgnoreColWithoutReadOnly does not exclude. Each search records the current tab
 * and cell as its start, scans from just past that cell to the end, then wraps round to cover what
 * lies before it. Because a hit becomes the current cell, the next call carries on from there.
 */
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Property;
using CommonClass;

using System;
using System.Linq;
using System.Windows.Forms;
using static NetworkDesignAutomation.Extensions.DataGridViewExtentions;

namespace NetworkDesignAutomation.Common.Search
{
    public static class CSF
    {
        /// <summary>
        /// Two cfg.data flags, read on every call, control matching. With WithScale set, the
        /// comparison is case-sensitive and ordinal; otherwise both strings are upper-cased in the
        /// current culture first. With CompleteSearch set, the whole string must match; otherwise a
        /// substring is enough. For example, target "Core-SW1" and search "sw" match only when both
        /// flags are off. In substring mode an empty search string matches every target.
        /// </summary>
        public static bool CheckHitSearch(string TargetStr, string SearchStr)
        {
            if (cfg.data.WithScale)
            {
                if (cfg.data.CompleteSearch)
                {
                    if (TargetStr == SearchStr)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    if (TargetStr.Contains(SearchStr))
                    {
                        return true;
                    }
                    return false;
                }
            }
            else
            {
                if (cfg.data.CompleteSearch)
                {
                    if (TargetStr.ToUpper() == SearchStr.ToUpper())
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    if (TargetStr.ToUpper().Contains(SearchStr.ToUpper())) //ToUpper 大文字に変換して比較　＝大文字小文字区別ないく検索
                    {
                        return true;
                    }
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// Carries what a search works on: the TabControl whose pages SearchFunc walks, the single grid
    /// that SearchFuncForNonetab walks, and a SearchText value.
    /// </summary>
    class SearchData
    {
        public TabControl tabControl { get; set; }
        public DataGridView DGV { get; internal set; }
        public string SearchText { get; set; }
    }

    class SearchFunc : IFunc
    {
        protected SearchData DC;

        /// <summary>
        /// Called for each tab page that holds no grid. The default returns false, so such tabs are
        /// passed over; true ends the current pass with 0, and the caller then moves on to its next
        /// pass.
        /// </summary>
        public Func<TabPage, bool> SearchNotDgvTab = a => false;

        public SearchFunc(SearchData DC)
        {
            this.DC = DC;
        }

        /// <summary>
        /// The start position is set by SetSearchStartPosition at the beginning of each Search or
        /// SearchBack call, then moved by one column; only the grid that is reference-equal to
        /// startDGV begins mid-grid.
        /// </summary>
        private int startTabIndex;
        private DataGridView startDGV;
        private int startX;
        private int startY;
        private string SearcText;

        /// <summary>
        /// Returns CEM.NdCancelAction for null text, CEM.NdNormalEnd for a hit in the two tab
        /// passes, 0 for a hit found by SearchLastIndex, and CEM.CannotFindSearchStr otherwise.
        /// </summary>
        internal virtual int Search(string text)
        {
            if (ExtensionsObject.isNull(text)) { return CEM.NdCancelAction; }

            int ret = 0;

            SetSearchStartPosition();
            // The search starts one column right of the current cell so the same match is not
            // found again. Past the last column the start row is skipped: with 4 columns and
            // current cell (3, 2), startX becomes 4 and scanning begins at row 3, column 0.
            startX++;
            SearcText = text;

            Func<int, int, int> SearchAction = (startIndex, endIndex) =>
            {
                for (int tabIndex = startIndex; tabIndex < endIndex; tabIndex++)
                {
                    var dgv = DC.tabControl.TabPages[tabIndex].Controls.GetDGV();
                    if (ExtensionsObject.isNull(dgv))
                    {
                        if (SearchNotDgvTab(DC.tabControl.TabPages[tabIndex]))
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        int ix;
                        int jy = 0;
                        if (ReferenceEquals(dgv, startDGV))
                        {
                            jy = startY;
                        }
                        // Under Mono a grid reads its cells' values from the list only once it has a
                        // window, which the grids of tabs not shown yet lack; reading Handle makes one.
                        var handle = dgv.Handle;
                        dgv.Initialize();
                        for (int j = jy; j < dgv.Rows.Count; j++)
                        {
                            if (j == jy && ReferenceEquals(dgv, startDGV))
                            {
                                ix = startX;
                            }
                            else
                            {
                                ix = 0;
                            }
                            for (int i = ix; i < dgv.Columns.Count; i++)
                            {
                                // Cells in columns excluded by GetIgnoreColWithoutReadOnly, and
                                // cells with null values, are skipped; all others are compared
                                // through ToString.
                                if (!dgv.GetIgnoreColWithoutReadOnly(i))
                                {
                                    if (!(ExtensionsObject.isNull(dgv[i, j].Value)))
                                    {
                                        if (CSF.CheckHitSearch(dgv[i, j].Value.ToString(), text))
                                        {
                                            // Selecting the tab and making the hit the current
                                            // cell is what moves the next search on, because
                                            // SetSearchStartPosition reads both.
                                            DC.tabControl.SelectedIndex = tabIndex;
                                            dgv.CurrentCell = dgv[i, j];
                                            return CEM.NdNormalEnd;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return 0;

            };
            // The first pass runs from the start tab to the last tab, and the second wraps to the
            // tabs before the start tab. A result counts as a hit only if it is above 0.
            ret = SearchAction(startTabIndex, DC.tabControl.TabCount);
            if (0 < ret) { return ret; }
            ret = SearchAction(0, startTabIndex);
            if (0 < ret) { return ret; }
            // Last, the start grid's own cells before the start point are searched, so each cell
            // is visited once.
            if (SearchLastIndex())
            {
                return 0;
            }
            return CEM.CannotFindSearchStr;
        }
        internal virtual int SearchBack(string text)
        {
            if (ExtensionsObject.isNull(text)) { return CEM.NdCancelAction; }

            int ret = 0;
            SearcText = text;
            SetSearchStartPosition();
            // The search steps one column left of the current cell. At column 0 this gives -1, so
            // the start row is skipped and scanning begins at the last column of the previous row.
            startX--;
            Func<int, int, int> SearchAction = (startIndex, endIndex) =>
            {   //Y　行
                // Walks tabs downward from startIndex to just above endIndex. Each grid is read
                // from its last row and last column backward, except the start grid, which begins
                // at (startX, startY).
                for (int tabIndex = startIndex; tabIndex > endIndex; tabIndex--)
                {
                    var dgv = DC.tabControl.TabPages[tabIndex].Controls.GetDGV();
                    if (ExtensionsObject.isNull(dgv))
                    {
                        if (SearchNotDgvTab(DC.tabControl.TabPages[tabIndex]))
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        // The grid is given its window and filled, as in Search, before its last row is read.
                        var handle = dgv.Handle;
                        dgv.Initialize();
                        int ix = 0;
                        int jy = dgv.Rows.Count - 1;
                        if (ReferenceEquals(dgv, startDGV) && ReferenceEquals(dgv, startDGV))
                        {
                            jy = startY;
                        }
                        for (int j = jy; j >= 0; j--)
                        {
                            if (j == jy && ReferenceEquals(dgv, startDGV))
                            {
                                ix = startX;
                            }
                            else
                            {
                                ix = dgv.Columns.Count - 1;
                            }
                            for (int i = ix; i >= 0; i--)//X　列
                            {
                                if (!dgv.GetIgnoreColWithoutReadOnly(i))
                                {
                                    if (!(ExtensionsObject.isNull(dgv[i, j].Value)))
                                    {
                                        if (CSF.CheckHitSearch(dgv[i, j].Value.ToString(), text))
                                        {
                                            DC.tabControl.SelectedIndex = tabIndex;
                                            dgv.CurrentCell = dgv[i, j];
                                            return CEM.NdNormalEnd;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return 0;
            };
            // Backward wrap-around in the start grid covers rows from the last down to startY, and
            // in row startY only columns from the last down to startX + 1. After the decrement
            // that is the original current column, so that cell is included; a hit here returns
            // CEM.NdNormalEnd.
            Func<int> ActionLast = () =>
            {
                if (ReferenceEquals(startDGV, null))
                {
                    return 0;
                }
                int ix = 0;
                for (int j = startDGV.Rows.Count - 1; j >= startY; j--)
                {
                    if (j == startY)
                    {
                        ix = startX + 1;
                    }
                    else
                    {
                        ix = 0;
                    }
                    for (int i = startDGV.Columns.Count - 1; i >= ix; i--)
                    {
                        if (!startDGV.GetIgnoreColWithoutReadOnly(i))
                        {
                            if (!(ExtensionsObject.isNull(startDGV[i, j].Value)))
                            {
                                if (CSF.CheckHitSearch(startDGV[i, j].Value.ToString(), text))
                                {
                                    DC.tabControl.SelectedIndex = startTabIndex;
                                    startDGV.CurrentCell = startDGV[i, j];
                                    return CEM.NdNormalEnd;
                                }
                            }
                        }
                    }
                }
                return 0;
            };
            // The first pass goes from the start tab down to tab 0, and the second wraps from the
            // last tab down to just after the start tab; ActionLast then covers the rest of the
            // start grid.
            ret = SearchAction(startTabIndex, -1);
            if (0 < ret) { return ret; }
            ret = SearchAction(DC.tabControl.TabCount - 1, startTabIndex);
            if (0 < ret) { return ret; }
            ret = ActionLast();
            if (0 < ret) { return ret; }
            return CEM.CannotFindSearchStr;
        }
        private void SetSearchStartPosition()
        {
            // A negative SelectedIndex means no tab is selected; the search then begins at tab 0
            // and returns before reading any grid.
            startTabIndex = DC.tabControl.SelectedIndex;
            if (startTabIndex < 0)
            {
                startTabIndex = 0; return;
            }
            startDGV = DC.tabControl.SelectedTab.Controls.GetDGV();
            if (!ExtensionsObject.isNull(startDGV))
            {
                // A grid with no current cell is searched whole, like any other grid.
                if (startDGV.CurrentCell == null) { startDGV = null; return; }
                startX = startDGV.CurrentCell.ColumnIndex;
                startY = startDGV.CurrentCell.RowIndex;
                if (startX < 0) { startX = 0; }
                if (startY < 0) { startY = 0; }
            }
        }
        /// <summary>
        /// Returns true after selecting a hit among the start grid's cells before the start point:
        /// rows 0 to startY, and in row startY columns 0 to startX - 1. Since startX has already
        /// moved one right, the original current cell is included.
        /// </summary>
        private bool SearchLastIndex()
        {
            if (ReferenceEquals(startDGV, null))
            {
                return false;
            }
            int ix = 0;
            for (int j = 0; j <= startY; j++)
            {
                if (j == startY)
                {
                    ix = startX;
                }
                else { ix = startDGV.Columns.Count; }
                for (int i = 0; i < ix; i++)
                {
                    if (!startDGV.GetIgnoreColWithoutReadOnly(i))
                    {
                        if (!(ExtensionsObject.isNull(startDGV[i, j].Value)))
                        {
                            if (CSF.CheckHitSearch(startDGV[i, j].Value.ToString(), SearcText))
                            {
                                DC.tabControl.SelectedIndex = startTabIndex;
                                startDGV.CurrentCell = startDGV[i, j];
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        public void ReBinding()
        {
        }
    }
    /// <summary>
    /// Searches DC.DGV alone, with no tab switching, in the same forward and backward order as the
    /// base class. Both of its wrap-around parts return CEM.NdNormalEnd on a hit.
    /// </summary>
    class SearchFuncForNonetab : SearchFunc
    {
        /// <summary>
        /// These start fields are separate from the base class's private ones, and each private
        /// method below receives them as parameters.
        /// </summary>
        private int startX;

        private int startY;
        public SearchFuncForNonetab(SearchData DC) : base(DC)
        {
        }

        internal override int Search(string text)
        {
            if (text.Null()) { return CEM.NdCancelAction; }

            int ret = 0;

            // As in the base class, the search starts one column past the current cell, scans to
            // the end of the grid, then wraps to the cells before the start point.
            SetSearchStartPosition();
            startX++;
            ret = SearchAction(startX, startY, text);
            if (0 < ret)
            {
                return ret;
            }
            ret = SearchLastIndex(startX, startY, text);
            if (0 < ret)
            {
                return ret;
            }

            return CEM.CannotFindSearchStr;
        }
        internal override int SearchBack(string text)
        {
            if (ExtensionsObject.isNull(text)) { return CEM.NdCancelAction; }
            int ret = 0;
            SetSearchStartPosition();
            startX--;
            ret = SearchActionBack(startX, startY, text);
            if (0 < ret)
            {
                return ret;
            }
            ret = SearchLastIndexBack(startX, startY, text);
            if (0 < ret)
            {
                return ret;
            }
            return CEM.CannotFindSearchStr;
        }

        /// <summary>
        /// Backward wrap-around covers rows from the last down to startY, and in row startY only
        /// columns down to startX + 1, which after the decrement is the original current column.
        /// </summary>
        private int SearchLastIndexBack(int startX, int startY, string text)
        {
            int ix = 0;
            for (int j = DC.DGV.Rows.Count - 1; j >= startY; j--)
            {
                if (j == startY)
                {
                    ix = startX + 1;
                }
                else
                {
                    ix = 0;
                }
                for (int i = DC.DGV.Columns.Count - 1; i >= ix; i--)
                {
                    if (!DC.DGV.GetIgnoreColWithoutReadOnly(i))
                    {
                        if (!(ExtensionsObject.isNull(DC.DGV[i, j].Value)))
                        {
                            if (CSF.CheckHitSearch(DC.DGV[i, j].Value.ToString(), text))
                            {
                                DC.DGV.CurrentCell = DC.DGV[i, j];
                                return CEM.NdNormalEnd;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Forward wrap-around covers rows 0 to startY and stops in row startY before startX, which
        /// after the increment includes the original current cell.
        /// </summary>
        private int SearchLastIndex(int startX, int startY, string text)
        {
            int ix = 0;
            for (int j = 0; j <= startY; j++)
            {
                if (j == startY)
                {
                    ix = startX;
                }
                else { ix = DC.DGV.Columns.Count; }
                for (int i = 0; i < ix; i++)
                {
                    if (!DC.DGV.GetIgnoreColWithoutReadOnly(i))
                    {
                        if (!(ExtensionsObject.isNull(DC.DGV[i, j].Value)))
                        {
                            if (CSF.CheckHitSearch(DC.DGV[i, j].Value.ToString(), text))
                            {
                                DC.DGV.CurrentCell = DC.DGV[i, j];
                                return CEM.NdNormalEnd;
                            }
                        }
                    }
                }
            }
            return 0;

        }


        private int SearchActionBack(int startX, int startY, string text)
        {
            int ix = 0;
            for (int j = startY; j >= 0; j--)
            {
                if (j == startY)
                {
                    ix = startX;
                }
                else
                {
                    ix = DC.DGV.Columns.Count - 1;
                }
                for (int i = ix; i >= 0; i--)//X　列
                {
                    if (!DC.DGV.GetIgnoreColWithoutReadOnly(i))
                    {
                        if (!(ExtensionsObject.isNull(DC.DGV[i, j].Value)))
                        {
                            if (CSF.CheckHitSearch(DC.DGV[i, j].Value.ToString(), text))
                            {
                                DC.DGV.CurrentCell = DC.DGV[i, j];
                                return CEM.NdNormalEnd;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        private int SearchAction(int startX, int startY, string text)
        {


            int ix = 0;
            for (int j = startY; j < DC.DGV.Rows.Count; j++)
            {
                if (j == startY)
                {
                    ix = startX;
                }
                else
                {
                    ix = 0;
                }
                for (int i = ix; i < DC.DGV.Columns.Count; i++)
                {
                    if (!DC.DGV.GetIgnoreColWithoutReadOnly(i))
                    {
                        if (!(ExtensionsObject.isNull(DC.DGV[i, j].Value)))
                        {
                            if (CSF.CheckHitSearch(DC.DGV[i, j].Value.ToString(), text))
                            {
                                DC.DGV.CurrentCell = DC.DGV[i, j];
                                return CEM.NdNormalEnd;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Expects DC.DGV to have a current cell; its column and row, each clamped to 0, become the
        /// start.
        /// </summary>
        private void SetSearchStartPosition()
        {
            startX = 0;
            startY = 0;
            startX = DC.DGV.CurrentCell.ColumnIndex;
            startY = DC.DGV.CurrentCell.RowIndex;
            if (startX < 0) { startX = 0; }
            if (startY < 0) { startY = 0; }
        }

    }
}
