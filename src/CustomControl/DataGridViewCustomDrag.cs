/*
 * Lets the user fill a column by right-dragging from the bottom-right corner of an editable text
 * cell to another row of the same column. CellMouseMove shows a cross cursor over that corner.
 * MouseDown records the start cell in BeginRow and BeginCol when a right press lands there.
 * MouseUp, on release over another row, writes values derived from the start cell into each
 * visible row between and then calls CheckInputData.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class DataGridViewCustomDrag
    {
        private DataGridView DGV;
        private int BeginRow = -1;
        private int EndRow = -1;
        private int BeginCol = -1;
        /// <summary>
        /// Half-width in pixels of the corner hot zone. The bounds are strict, so with Right 100
        /// and Bottom 40 the zone is X 93 to 107 and Y 33 to 47.
        /// </summary>
        private int gap = 8;
        Action CheckInputData;
        public DataGridViewCustomDrag(DataGridView DGV, Action CheckInputData)
        {
            this.DGV = DGV;
            this.DGV.MouseDown += DGV_MouseDown;
            this.DGV.MouseUp += DGV_MouseUp;
            this.DGV.CellMouseMove += DGV_CellMouseMove;
            this.CheckInputData = CheckInputData;
        }

        private void DGV_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells (index -1), read-only cells and cells that are not text boxes never
            // show the cross.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || DGV[e.ColumnIndex, e.RowIndex].ReadOnly || !(DGV[e.ColumnIndex, e.RowIndex] is DataGridViewTextBoxCell))
            {
                DGV.Cursor = Cursors.Default;
                return;
            }

            // The event's own location is relative to the cell, so the screen cursor is converted
            // to grid client coordinates, the same ones the display rectangle uses.
            Point pnt = Cursor.Position;
            Point p = DGV.PointToClient(pnt);
            var rec = DGV.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            if (rec.Right - gap < p.X && p.X < rec.Right + gap
                && rec.Bottom - gap < p.Y && p.Y < rec.Bottom + gap)
            {
                DGV.Cursor = Cursors.Cross;
                return;
            }
            DGV.Cursor = Cursors.Default;
        }

        private void DGV_MouseDown(object sender, MouseEventArgs e)
        {
            // Cleared on every press, so a drag counts only when this press starts on a corner.
            BeginRow = -1;
            if ((e.Button & MouseButtons.Right) != MouseButtons.Right)
            {
                return;
            }
            DataGridView.HitTestInfo hit = DGV.HitTest(e.X, e.Y);
            if (hit.RowIndex < 0 || hit.ColumnIndex < 0)
            {
                return;
            }
            if (DGV[hit.ColumnIndex, hit.RowIndex].ReadOnly || !(DGV[hit.ColumnIndex, hit.RowIndex] is DataGridViewTextBoxCell))
            {
                return;
            }

            var rec = DGV.GetCellDisplayRectangle(hit.ColumnIndex, hit.RowIndex, false);
            if (rec.Right - gap < e.X && e.X < rec.Right + gap
                && rec.Bottom - gap < e.Y && e.Y < rec.Bottom + gap)
            {
                this.BeginRow = hit.RowIndex;
                this.BeginCol = hit.ColumnIndex;
            }
        }

        private void DGV_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Right) != MouseButtons.Right)
            {
                BeginRow = -1;
                return;
            }
            if (this.BeginCol < 0)
            {
                BeginRow = -1;
                return;
            }

            DataGridView.HitTestInfo hit = DGV.HitTest(e.X, e.Y);
            // The fill needs a release over a data row other than the start row, in the start
            // column, and a column GetIgnoreCol does not report.
            if (hit.RowIndex > -1 && this.BeginRow > -1
                && hit.RowIndex != this.BeginRow
                && hit.ColumnIndex == this.BeginCol
                && !DGV.GetIgnoreCol(this.BeginCol))
            {
                EndRow = hit.RowIndex;
                InputDataMatchToRow(this.BeginCol, this.BeginRow, this.EndRow);
                CheckInputData();
            }
            this.BeginRow = -1;
        }

        private void InputDataMatchToRow(int beginCol, int beginRow, int endRow)
        {
            string str = DGV[this.BeginCol, this.BeginRow].Value?.ToString();
            if (str.isNull())
            {
                return;
            }

            // i advances only on visible rows, so hidden rows use no offset. From row 2 to row 5
            // with row 3 hidden, rows 2, 4 and 5 get offsets 0, 1 and 2, and the start row is
            // rewritten with offset 0.
            int i;
            if (this.BeginRow < endRow)
            {
                i = beginRow;
                for (int j = this.BeginRow; j <= endRow; j++)
                {
                    if (DGV.Rows[j].Visible)
                    {
                        DGV[beginCol, j].Value = str.Increment(i - this.BeginRow);
                        DGV[DGV.GetName(GLN.U), j].Value = 1;
                        i++;
                    }
                }
            }
            else
            {
                // Going upward the offset turns negative: from row 5 to row 2, rows 5, 4, 3 and 2
                // get 0, -1, -2 and -3.
                i = beginRow;
                for (int j = this.BeginRow; j >= endRow; j--)
                {
                    if (DGV.Rows[j].Visible)
                    {
                        DGV[beginCol, j].Value = str.Increment(i - this.BeginRow);
                        DGV[DGV.GetName(GLN.U), j].Value = 1;
                        i--;
                    }
                }
            }
        }
    }
}
