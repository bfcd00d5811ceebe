/*
 * Provides two grid controls for predefined display settings: one for cables and one for objects,
 * each bound through the base Initialize to a table in cfg.data.DB. When a cell is formatted, each
 * grid paints its colour column with the ARGB integer stored in that row. During validation, it
 * passes the typed text, the cell's committed value and a related column's value in the same row
 * to a CFV check. While the grid is unfocused or has no vertical scrollbar, mouse-wheel messages
 * go to DefWindowProc instead of the base grid. Column indexes come from properties that call
 * GetIndex on each read, so SetIL has nothing to do.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.Property
{
    /// <summary>
    /// Cable DataGridView
    /// </summary>
    public class SpLineDGV : CcDataGridView<ItemsCableDL>
    {
        #region prevent flickering
        /// <summary>
        /// Win32 mouse-wheel message identifier, compared against m.Msg in WndProc.
        /// </summary>
        private const int WM_MOUSEWHEEL = 0x20a;

        /// <summary>
        /// Default window procedure from user32, used to handle a message without the grid's own
        /// processing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern System.IntPtr DefWindowProc(System.IntPtr hWnd, int msg, System.IntPtr wParam, System.IntPtr lParam);
        #endregion prevent flickering

        #region property
        /// <summary>
        /// Looked up by data property name on every access, so a reordered column still resolves to
        /// the right index.
        /// </summary>
        private int ILlineColor => DataGridViewExtentions.GetIndex(this, ItemsCableDL.DpLineColor);
        private int ILlineType => DataGridViewExtentions.GetIndex(this, ItemsCableDL.DpLineType);
        private int ILspeed => DataGridViewExtentions.GetIndex(this, ItemsCableDL.DpSpeed);
        #endregion property

        /// <inheritdoc />
        public SpLineDGV() : base(false)
        {
            // Hooks this grid's rule into the base class's CheckDataIsValid delegate and sets the
            // base flag isDisableInsertRow.
            CheckDataIsValid = ActionCheckDataIsValid;
            isDisableInsertRow = true;
        }

        /// <inheritdoc />
        public override void Initialize()
        {
            // Binds the grid to the cable table, with the base Initialize overload taking three
            // flags.
            Initialize(cfg.data.DB.CableDL, true, false, false);
        }

        /// <inheritdoc />
        public override void ActionTrim()
        {
            ActionTrim(false);
        }

        /// <inheritdoc />
        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Rejects a null argument before any index is read from it.
            if (e == null) { throw new ArgumentNullException(); }

            // Header cells report negative indexes and are skipped.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }

            if (Columns[e.ColumnIndex].Name == "LineDGV_Color")
            {
                // The swatch colour comes from the ILlineColor column of the same row, with
                // black's ARGB passed to ParseEx as the fallback; a stored Color.Red.ToArgb()
                // renders a red background.
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = System.Drawing.Color.FromArgb(this[ILlineColor, e.RowIndex].Value.ParseEx(System.Drawing.Color.Black.ToArgb()));
            }
        }

        #region validations
        /// <inheritdoc />
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Wheel messages are passed to DefWindowProc and base.WndProc is skipped when either
            // the grid lacks focus or no vertical scrollbar shows; if it is focused and
            // scrollable, the base handles them.
            if (this.Focused == false || IsdisplayedScroll == false)
            {
                // avoid flickering
                if (m.Msg == WM_MOUSEWHEEL)
                {
                    m.Result = DefWindowProc(m.HWnd, m.Msg, m.WParam, m.LParam);
                    return;
                }
            }

            base.WndProc(ref m);
        }

        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // if the entered value is null, no need to check it
            string newFormattedVal = e.FormattedValue?.ToString() ?? "";
            // Empty input is not checked and yields 0, the same result as a column with no rule.
            if (newFormattedVal.Null()) { return 0; }

            // variables which are updated in this save cycle
            if (e.ColumnIndex == ILlineType)
            {
                // lineType is the value committed before this edit, while newFormattedVal is the
                // edited text; speed is read from the same row so the pair can be checked
                // together.
                string lineType = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                string speed = this[ILspeed, e.RowIndex].ValStr();

                return CFV.CheckIsValidLineType(newFormattedVal, lineType, speed);
            }

            // Mirrors the line-type branch with the roles swapped: the speed edit is checked
            // against the row's line type.
            if (e.ColumnIndex == ILspeed)
            {
                string speed = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                string lineType = this[ILlineType, e.RowIndex].ValStr();

                return CFV.CheckIsValidSpeed(newFormattedVal, speed, lineType);
            }

            // Any other column passes without a check.
            return 0;
        }

        private bool IsdisplayedScroll => GetIsDisplayedScroll();

        private bool GetIsDisplayedScroll()
        {
            // The scrollbar is visible only when rows overflow the grid, which decides whether
            // wheel scrolling is handed to the base.
            return this.VerticalScrollBar.Visible;
        }

        /// <inheritdoc />
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            // Reports no change for any database passed in.
            return true;
        }

        /// <inheritdoc />
        public override bool CheckIsNotChangedData(DBmanual currentDB)
        {
            return true;
        }

        /// <inheritdoc />
        protected override void SetIL()
        {
            // Intentionally empty, because the IL properties compute indexes on demand.
            return;
        }
        #endregion validations
    }

    /// <inheritdoc />
    public class SpObjectDGV : CcDataGridView<ItemsObjectDL>
    {
        /// <summary>
        /// Resolved by data property name on each read, like the cable grid's indexes.
        /// </summary>
        private int ILobjColor => DataGridViewExtentions.GetIndex(this, ItemsObjectDL.DpObjColor);
        private int ILfontColor => DataGridViewExtentions.GetIndex(this, ItemsObjectDL.DpFontColor);
        private int ILobjType => DataGridViewExtentions.GetIndex(this, ItemsObjectDL.DpObjType);
        private int ILcorner => DataGridViewExtentions.GetIndex(this, ItemsObjectDL.DpCorner);

        /// <inheritdoc />
        public SpObjectDGV() : base(false)
        {
            // Subscribes the corner drop-down refill before validation is hooked in.
            CellBeginEdit += DGV_CellBeginEdit;
            CheckDataIsValid = ActionCheckDataIsValid;
            isDisableInsertRow = true;
        }

        /// <inheritdoc />
        public override void Initialize()
        {
            // Binds the grid to the object table with the same flags as the cable grid.
            Initialize(cfg.data.DB.ObjDL, true, false, false);
        }

        /// <inheritdoc />
        public override void ActionTrim()
        {
            ActionTrim(false);
        }

        /// <inheritdoc />
        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }

            if (Columns[e.ColumnIndex].Name == "ObjColor")
            {
                // The object colour falls back to light gray, whereas the font colour below falls
                // back to black.
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = System.Drawing.Color.FromArgb(this[ILobjColor, e.RowIndex].Value.ParseEx(System.Drawing.Color.LightGray.ToArgb()));
            }
            else if (Columns[e.ColumnIndex].Name == "FontColor")
            {
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = System.Drawing.Color.FromArgb(this[ILfontColor, e.RowIndex].Value.ParseEx(System.Drawing.Color.Black.ToArgb()));
            }
        }

        private void DGV_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The cast assumes the corner column's current cell is a combo box cell.
            if (Columns[e.ColumnIndex].DataPropertyName == ItemsObjectDL.DpCorner)
            {
                var cbCell = (DataGridViewComboBoxCell)CurrentCell;
                // Clearing first keeps repeated edits from appending the full corner list again.
                cbCell.Items.Clear();
                cbCell.Items.AddRange(GLN.CornArrayAll);
            }
        }

        #region validations
        #region prevent flickering
        private const int WM_MOUSEWHEEL = 0x20a;

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern System.IntPtr DefWindowProc(System.IntPtr hWnd, int msg, System.IntPtr wParam, System.IntPtr lParam);
        #endregion prevent flickering

        /// <inheritdoc />
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Same wheel routing as the cable grid.
            if (this.Focused == false || IsdisplayedScroll == false)
            {
                // avoid flickering
                if (m.Msg == WM_MOUSEWHEEL)
                {
                    m.Result = DefWindowProc(m.HWnd, m.Msg, m.WParam, m.LParam);
                    return;
                }
            }

            base.WndProc(ref m);
        }

        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // if the entered value is null, no need to check it
            string newFormattedVal = e.FormattedValue?.ToString() ?? "";
            if (newFormattedVal.Null()) { return 0; }

            // variables which are updated in this save cycle
            if (e.ColumnIndex == ILobjType)
            {
                // The committed object type is passed along with the new text for comparison.
                string objType = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                return CFV.CheckIsValidObjTypeInObjDL(newFormattedVal, objType);
            }

            if (e.ColumnIndex == ILcorner)
            {
                // A corner is valid only relative to the object type already in this row.
                string objType = this[ILobjType, e.RowIndex].ValStr();
                return CFV.CheckIsValidCorner(newFormattedVal, objType);
            }

            // Columns other than object type and corner always pass.
            return 0;
        }

        private bool IsdisplayedScroll => GetIsDisplayedScroll();

        private bool GetIsDisplayedScroll()
        {
            return this.VerticalScrollBar.Visible;
        }

        /// <inheritdoc />
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            // Reports no change for any database passed in.
            return true;
        }

        /// <inheritdoc />
        public override bool CheckIsNotChangedData(DBmanual currentDB)
        {
            return true;
        }

        /// <inheritdoc />
        protected override void SetIL()
        {
            // Intentionally empty, because the index properties resolve on each read.
            return;
        }
        #endregion validations
    }
}
