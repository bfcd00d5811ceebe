/*
 * Depth-first searches of a control tree for custom tab and grid controls. Only Panel-derived
 * containers and both halves of a SplitContainer are entered, Panel1 before Panel2, so controls
 * inside other container types are not found. GetCcTabcontrol and GetDGV return the first match in
 * collection order, and GetDGVs collects every visible grid. GetForcusDGV combines a direct match
 * at the top level with GetDGV for nested containers.
 */
using NetworkDesignAutomation.CustomControl;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NetworkDesignAutomation.Extensions
{
    public static class ExtensionControls
    {
        /// <summary>
        /// CCタブを再起で探して取得する
        /// </summary>
        /// <param name="controls"></param>
        /// <returns></returns>
        public static CcTabControl GetCcTabcontrol(this Control.ControlCollection controls)
        {
            // ret holds the last nested result, which is null whenever the loop ends without a
            // match, so null means none was found.
            CcTabControl ret = null;
            foreach (var item in controls)
            {
                // A match at this level is returned before any later sibling container is
                // searched.
                if (item is CcTabControl)
                {
                    return item as CcTabControl;
                }
                else if (item is Panel)
                {
                    // A match inside a nested Panel ends the search; otherwise the scan goes on
                    // with the next sibling.
                    ret = ((Panel)item).Controls.GetCcTabcontrol();
                    if (ret != null) { return ret; }
                }
                else if (item is SplitContainer)
                {
                    // 左側
                    ret = ((SplitContainer)item).Panel1.Controls.GetCcTabcontrol();
                    if (ret != null) { return ret; }

                    // 右側
                    ret = ((SplitContainer)item).Panel2.Controls.GetCcTabcontrol();
                    if (ret != null) { return ret; }
                }
            }
            return ret;
        }

        /// <summary>
        /// 再起的にBsDatagridViewを取得する。
        /// </summary>
        /// <param name="controls"></param>
        /// <returns></returns>
        public static BsDataGridView GetDGV(this Control.ControlCollection controls)
        {
            // Same search as GetCcTabcontrol, for BsDataGridView; visibility and focus are not
            // checked.
            BsDataGridView ret = null;
            foreach (var item in controls)
            {
                if (item is BsDataGridView)
                {
                    return item as BsDataGridView;
                }
                else if (item is Panel)
                {
                    ret = ((Panel)item).Controls.GetDGV();
                    if (ret != null) { return ret; }
                }
                else if (item is SplitContainer)
                {
                    // 左側
                    ret = ((SplitContainer)item).Panel1.Controls.GetDGV();
                    if (ret != null) { return ret; }

                    // 右側
                    ret = ((SplitContainer)item).Panel2.Controls.GetDGV();
                    if (ret != null) { return ret; }
                }
            }
            return ret;
        }

        /// <summary>
        /// 表示のBsDatagridViewを取得する。
        /// </summary>
        /// <param name="controls"></param>
        /// <returns></returns>
        public static List<BsDataGridView> GetDGVs(this Control.ControlCollection controls)
        {
            List<BsDataGridView> ret = new List<BsDataGridView>();
            foreach (var item in controls)
            {
                if (item is BsDataGridView)
                {
                    BsDataGridView dgv = item as BsDataGridView;
                    // Only grids whose Visible is true are collected, but containers are descended
                    // whatever their own state; order follows the tree walk, with Panel1 grids
                    // before Panel2 grids.
                    if (dgv.Visible)
                    {
                        ret.Add(dgv);
                    }
                }
                else if (item is Panel)
                {
                    ret.AddRange(((Panel)item).Controls.GetDGVs());
                }
                else if (item is SplitContainer)
                {
                    // 左側
                    ret.AddRange(((SplitContainer)item).Panel1.Controls.GetDGVs());

                    // 右側
                    ret.AddRange(((SplitContainer)item).Panel2.Controls.GetDGVs());
                }
            }
            return ret;
        }

        /// <summary>
        /// フォーカスのあるBsDatagridViewを取得する。
        /// </summary>
        /// <param name="controls"></param>
        /// <returns></returns>
        public static BsDataGridView GetForcusDGV(this Control.ControlCollection controls)
        {
            BsDataGridView ret = null;
            foreach (var item in controls)
            {
                if (item is BsDataGridView)
                {
                    // A grid directly in this collection is returned without checking Focused.
                    return item as BsDataGridView;
                }
                else if (item is Panel)
                {
                    // In nested containers only the first grid GetDGV finds is tested for focus; a
                    // focused grid later in the same container is not reached.
                    ret = ((Panel)item).Controls.GetDGV();
                    if (ret != null && ret.Focused)
                    {
                        return ret;
                    }
                }
                else if (item is SplitContainer)
                {
                    // 左側
                    ret = ((SplitContainer)item).Panel1.Controls.GetDGV();
                    if (ret != null && ret.Focused)
                    {
                        return ret;
                    }

                    // 右側
                    ret = ((SplitContainer)item).Panel2.Controls.GetDGV();
                    if (ret != null && ret.Focused)
                    {
                        return ret;
                    }
                }
            }
            // Null when no grid sits directly in the collection and no first-found nested grid has
            // focus.
            return null;
        }

    }
}
