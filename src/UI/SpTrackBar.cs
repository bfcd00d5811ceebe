/*
 * Two toolbar and grid controls. SpTrackBar hosts a TrackBar in a tool strip, turns its position
 * into a zoom percentage written to SVM.Scale, and shows that percentage in a read-only text box.
 * The step per tick comes from measuring sample text against the canvas's ObjWwoRate. SpVlanDGV
 * edits MDB.DB.VlanDL. It collapses rows of a group when the user clicks a group cell while the
 * grid is sorted by the group column. Deleting a VLAN also clears its references in PortDL and
 * SegDL. Sorting always keeps vacant rows at the end, and validation flags duplicate VLAN numbers
 * and keeps the number of vacant rows at MAX_VACANT_CNT.
 */
namespace NetworkDesignAutomation.UI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using CommonClass;
    using NetworkDesignAutomation.Common;
    using NetworkDesignAutomation.Extensions;

    /// <summary>
    /// Call Initialize before the track value can change: ShowTrackValue writes to textBox and
    /// reads canvasBoard, and the ValueChanged handler invokes ActionValueChanged, all of which are
    /// null until then.
    /// </summary>
    public class SpTrackBar : ToolStripControlHost
    {
        public TrackBar trackBar { get; set; }

        private ToolStripTextBox textBox;
        private CsCanvasBoard canvasBoard;
        private Action ActionValueChanged;

        private int _rate;
        private int _canvasWidth;
        private int _objWidth;

        /// <summary>
        /// Computed on every read, but GetRate returns a cached value unless the canvas sizes
        /// changed.
        /// </summary>
        private int rate
        {
            get
            {
                return this.GetRate();
            }
        }

        public SpTrackBar()
            : base(new TrackBar())
        {
            this.trackBar = (TrackBar)this.Control;
            this.trackBar.TickFrequency = 5;
            this.trackBar.AutoSize = false;
            this.trackBar.Height = 25;
            // Value is set before ValueChanged is subscribed, so construction fires no handler
            // while textBox and canvasBoard are still null.
            this.trackBar.Value = 0;
            this.trackBar.ValueChanged += new EventHandler(this.TrackBar_ValueChanged);
            this.trackBar.Width = (int)(120f * SVM.DpiScale);
        }

        public void Initialize(ToolStripTextBox textBox, CsCanvasBoard canvasBoard, Action ActionValueChanged)
        {
            this.textBox = textBox;
            this.canvasBoard = canvasBoard;
            this.ActionValueChanged = ActionValueChanged;
            this.textBox.AutoSize = false;
            this.textBox.Width = (int)(40f * SVM.DpiScale);
            this.textBox.BackColor = Color.White;
            this.textBox.BorderStyle = BorderStyle.FixedSingle;
            this.textBox.ReadOnly = true;
            this.textBox.TextBoxTextAlign = HorizontalAlignment.Center;
            // Shows the starting percentage and sets SVM.Scale without waiting for the first value
            // change.
            this.ShowTrackValue();
        }

        public void SetCanvasBoard(CsCanvasBoard canvasBoard)
        {
            this.canvasBoard = canvasBoard;
            // Recomputes the percentage, because a board with different RowW or ObjWwoRate gives a
            // different rate.
            this.ShowTrackValue();
        }

        public void SetDefaultValue()
        {
            // Setting Value fires ValueChanged only when it actually changes, so Scale is also set
            // directly to cover a track already at 0.
            this.trackBar.Value = 0;
            SVM.Scale = 100;
        }

        private void TrackBar_ValueChanged(object sender, EventArgs e)
        {
            this.ShowTrackValue();
            this.ActionValueChanged();
        }

        public void ActionZoom()
        {
            // The bounds check matters because TrackBar.Value throws for a value outside
            // Minimum..Maximum; at the limit the call does nothing and no event fires.
            if (this.trackBar.Value < this.trackBar.Maximum)
            {
                this.trackBar.Value = this.trackBar.Value + 1;
            }
        }

        public void ActionShrink()
        {
            if (this.trackBar.Value > this.trackBar.Minimum)
            {
                this.trackBar.Value = this.trackBar.Value - 1;
            }
        }

        /// <summary>
        /// Scale is 100 plus value times rate, e.g. value 2 with rate 75 gives 250 and the text
        /// "250%"; value 0 always gives 100%.
        /// </summary>
        private void ShowTrackValue()
        {
            SVM.Scale = (this.trackBar.Value * this.rate) + 100;
            this.textBox.Text = ((this.trackBar.Value * this.rate) + 100).ToString() + "%";
        }

        /// <summary>
        /// Returns the percentage added per tick, recomputed only when RowW or ObjWwoRate differs
        /// from the values cached on the previous call.
        /// </summary>
        private int GetRate()
        {
            if (this._canvasWidth == this.canvasBoard.RowW)
            {
                if (this._objWidth == this.canvasBoard.ObjWwoRate)
                {
                    return this._rate;
                }
            }

            this._canvasWidth = this.canvasBoard.RowW;
            this._objWidth = this.canvasBoard.ObjWwoRate;

            // The bitmap exists only to obtain a Graphics for MeasureString and is disposed right
            // after measuring.
            var bmp = new Bitmap(
                this.canvasBoard.RowW,
                this.canvasBoard.RowH);
            var grp = Graphics.FromImage(bmp);
            var str = "あああああ";
            var fnt = new Font("メイリオ", 9);
            var sz = grp.MeasureString(str, fnt);
            fnt.Dispose();
            bmp.Dispose();
            grp.Dispose();

            // The rate is the measured text width divided by ObjWwoRate, rounded up and times 25:
            // a width of 70 over 30 gives ceil(2.33)=3, so 75. It is capped at 200.
            this._rate = ((int)Math.Ceiling(sz.Width / this.canvasBoard.ObjWwoRate)) * 25;
            if (this._rate > 200)
            {
                this._rate = 200;
            }

            return this._rate;
        }
    }

    public class SpVlanDGV : CustomControl.CcDataGridView<DataBase.ItemsVlan>
    {
        /// <summary>
        /// Column indexes are filled by SetIL from data property names and used by the painting,
        /// click and delete logic.
        /// </summary>
        public int ILvlan;
        private int ILnetwork;
        private int ILportCnt;
        public int ILgroup;
        /// <summary>
        /// Group values the user has collapsed by clicking; CellPainting marks their rows and
        /// CellClick toggles entries.
        /// </summary>
        private List<string> FiltedGroup = new List<string>();

        public SpVlanDGV()
            : base(true)
        {
            // AddVacantRows trims or pads the list to exactly this many vacant rows.
            this.MAX_VACANT_CNT = 10;
            // The vacant rows take new entries, so no new-row line (Mono's grid loops adding one when rows are added).
            this.AllowUserToAddRows = false;
            this.CheckDataIsValid = new Func<DataGridViewCellValidatingEventArgs, int>(this.ActionCheckDataIsValid);
            this.CheckInputDataIndividual = new Func<int>(this.ActionCheckInputDataIndividual);

            this.AddContextMenu();

            this.isDisableInsertRow = true;
            this.CellClick += this.SpVlanDGV_CellClick;
        }

        public override void ActionTrim()
        {
            this.ActionTrim(false);
            this.CheckInputData();
        }

        /// <summary>
        /// SegDL is compared as well because deleting a VLAN here writes VlanID = 0 into matching
        /// segments.
        /// </summary>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (currentDB == null)
            {
                throw new ArgumentNullException();
            }

            if (!COM.CheckIsMatchBindLists(currentDB.VlanDL, MDB.DB.VlanDL)) return false;
            if (!COM.CheckIsMatchBindLists(currentDB.SegDL, MDB.DB.SegDL)) return false;
            return true;
        }

        public override void Initialize()
        {
            // Any collapsed groups are cleared before rebinding, so no row keeps a group filter
            // from an earlier view.
            this.ReleaseGroupFilter();
            this.Initialize(MDB.DB.VlanDL, true, false, true);
        }

        private void ActionAddorDelColumns(object sender, EventArgs e)
        {
            using (var form = new Property.FormColumnDefine(this))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Draws a double inset bottom border under rows of a collapsed group. When the grid is
        /// sorted by group, it removes the borders between equal group cells so a run of equal
        /// groups reads as one merged cell.
        /// </summary>
        protected override void DGV_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e == null) throw new ArgumentNullException();
            base.DGV_CellPainting(sender, e);

            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // Group borders are drawn only when VLAN groups are enabled in the configuration.
            if (!Property.cfg.data.UsingVlanGroup) return;

            if (this.FiltedGroup.Contains(base[this.ILgroup, e.RowIndex].ValStr()))
            {
                e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.InsetDouble;
                if (e.ColumnIndex == this.ILgroup)
                {
                    e.AdvancedBorderStyle.Top = base.AdvancedCellBorderStyle.Top;
                }
            }
            else
            {
                if (e.ColumnIndex == this.ILgroup && this.Columns[this.ILgroup].HeaderCell.SortGlyphDirection != SortOrder.None)
                {
                    e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                    // The top border is dropped only when this row's group equals the row above,
                    // which joins the run visually.
                    if (this.IsTheSameCellValue(e.ColumnIndex, e.RowIndex))
                    {
                        e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                    }
                    else
                    {
                        e.AdvancedBorderStyle.Top = base.AdvancedCellBorderStyle.Top;
                    }
                }
            }
        }

        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e == null) throw new ArgumentNullException();
            base.DGV_CellFormatting(sender, e);

            // Row 0 is skipped because it has no row above to repeat, and IsTheSameCellValue
            // returns false there anyway.
            if (e.RowIndex <= 0 || e.ColumnIndex < 0) return;
            if (!Property.cfg.data.UsingVlanGroup) return;

            if (e.ColumnIndex == this.ILgroup && this.Columns[this.ILgroup].HeaderCell.SortGlyphDirection != SortOrder.None)
            {
                // A group value repeated from the row above is shown blank, so only the first row
                // of each run shows the name.
                if (this.IsTheSameCellValue(e.ColumnIndex, e.RowIndex))
                {
                    e.Value = "";
                    e.FormattingApplied = true;
                }
            }
        }

        private void SpVlanDGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (!Property.cfg.data.UsingVlanGroup) return;

            if (e.ColumnIndex == this.ILgroup && this.Columns[this.ILgroup].HeaderCell.SortGlyphDirection != SortOrder.None)
            {
                // FormattedValue is read, so clicking a blanked repeated cell yields an empty
                // string and returns; only the first row of a run toggles the group.
                var group = this[e.ColumnIndex, e.RowIndex].FormattedValue.ValStr();
                if (group.Null()) return;
                if (this.FiltedGroup.Contains(group))
                {
                    this.FiltedGroup.Remove(group);
                    MDB.DB.VlanDL
                        .Where(c=>c.Group == group)
                        .ForEach(c =>
                        {
                            c.Filter = FF.Normal;
                        });
                }
                else
                {
                    // Skip(1) leaves the first row of the group at its normal filter, so that row
                    // stays as the one to click to expand the group again.
                    this.FiltedGroup.Add(group);
                    MDB.DB.VlanDL
                        .Where(
                            c => c.Group == group)
                        .Skip(1)
                        .ForEach(
                        c =>
                        {
                            c.Filter = FF.Group;
                        });
                }
                this.FiltedDGV();
            }
        }

        /// <summary>
        /// Returns 0 when the cell is acceptable, otherwise an error code. Only the VlanNo column
        /// is checked.
        /// </summary>
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == this.GetIndex("VlanNo"))
            {
                if (e.FormattedValue.isNull()) return 0;
                var vlan = e.FormattedValue.ToString();

                var oldVlan = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";

                // An unchanged value returns early, so a row is not reported as a duplicate of its
                // own existing VLAN number.
                if (vlan == oldVlan) return 0;
                if (!CFV.CheckIsValidVlan(vlan))
                {
                    return CEM.ErrFormatVlan;
                }
                if (MDB.DB.VlanDL.Any(c => c.VlanNo == vlan))
                {
                    return CEM.Duplicate;
                }
            }
            return 0;
        }

        /// <summary>
        /// Flags rows and marks duplicates. For VLAN numbers "10", "10", "20", both non-vacant "10"
        /// rows get TF.NotUnique. The vacant rows are then rebalanced and every Update is reset to
        /// 0.
        /// </summary>
        private int ActionCheckInputDataIndividual()
        {
            MDB.DB.VlanDL.ForEach(c => c.FlagToUpdate());

            MDB.DB.VlanDL
                .Where(c => c.IsVacant == false)
                .GroupBy(c => c.VlanNo)
                .Where(c => c.Count() >= 2)
                .ForEach(c =>
                {
                    c.ForEach(d => d.Flag = TF.NotUnique);
                });

            this.AddVacantRows();

            MDB.DB.VlanDL.ForEach(c => c.Update = 0);
            return 0;
        }

        /// <summary>
        /// Whole selected rows are deleted first. Only when no row is selected are individual cells
        /// handled, and a cell in the VLAN column deletes its row.
        /// </summary>
        protected override void ActionDelete()
        {
            var isSelectedRow = false;
            var isAsked = false;

            for (var i = 0; i < this.RowCount; i++)
            {
                if (this.Rows[i].Selected)
                {
                    isSelectedRow = true;
                    // A row with no network and a port count that parses to 0 is deleted without a
                    // question.
                    if (this[this.ILnetwork, i].ValStr().Null() && this[this.ILportCnt, i].ValStr().ParseEx(-1) == 0)
                    {
                        this.DeleteRow(i, true);
                    }
                    else
                    {
                        var wasNormal = this[ILflag, i].Value.CompInt(TF.Normal);
                        if (!this.DeleteRow(i, isAsked))
                        {
                            return;
                        }
                        // After the first in-use row is confirmed, isAsked stays true, so the user
                        // is asked at most once per delete action. A "No" answer stops the whole
                        // loop.
                        isAsked = isAsked || wasNormal;
                    }
                }
            }

            if (isSelectedRow)
            {
                return;
            }

            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (cell.ReadOnly)
                {
                    // The read-only check stops at the first such cell, and cells earlier in
                    // SelectedCells are already cleared by then.
                    CEM.Msg(CEM.CAnnotDeleteThisCell, "", true);
                    return;
                }

                if (cell.ColumnIndex == ILvlan)
                {
                    if (this[this.ILnetwork, cell.RowIndex].ValStr().Null() && this[this.ILportCnt, cell.RowIndex].ValStr().ParseEx(-1) == 0)
                    {
                        this.DeleteRow(cell.RowIndex, true);
                    }
                    else
                    {
                        var wasNormal = this[ILflag, cell.RowIndex].Value.CompInt(TF.Normal);
                        if (!this.DeleteRow(cell.RowIndex, isAsked))
                        {
                            return;
                        }
                        isAsked = isAsked || wasNormal;
                    }
                }

                // The row is marked as updated before the cell is cleared, with 0 for check box
                // cells and an empty string for others.
                this[this.GetName(GLN.U), cell.RowIndex].Value = 1;

                if (cell.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell))
                {
                    cell.Value = 0;
                }
                else
                {
                    cell.Value = "";
                }
            }
        }

        /// <summary>
        /// Marks the row with TF.Del instead of removing it from the list, then removes the VLAN
        /// from every port and unlinks segments that use it. Returns false only when the user
        /// declines the question.
        /// </summary>
        private bool DeleteRow(int rowIndex, bool isAnswerd)
        {
            if (this[ILflag, rowIndex].Value.CompInt(TF.Normal) &&
                isAnswerd == false &&
                CEM.Q(CEM.DeleteASKMultiLine, "") == DialogResult.No)
            {
                return false;
            }

            this[this.GetName(GLN.F), rowIndex].Value = TF.Del;

            this.DeleteVlanFromPortDL(this[ILvlan, rowIndex].Value?.ToString());
            this.DeleteVlanFromSegDL(this[ILvlan, rowIndex].Value?.ToString());
            return true;
        }

        private void DeleteVlanFromSegDL(string vlan)
        {
            // Rows with an empty VLAN number have nothing to unlink.
            if (vlan.Null()) return;

            MDB.DB.SegDL
                .Where(c => c.Vlan == vlan)
                .ForEach(c =>
                {
                    c.VlanID = 0;
                });
        }

        private void DeleteVlanFromPortDL(string vlan)
        {
            if (vlan.Null()) return;

            MDB.DB.PortDL
                .ForEach(c =>
                {
                    c.RemoveVlan(vlan.ParseEx(0));
                });
        }

        /// <summary>
        /// Clicking toggles the sort. When the glyph is None or Ascending the list is sorted in
        /// increasing order and the glyph becomes Descending, so the next click takes the other
        /// branch. Group filters are released afterwards because collapsing depends on the row
        /// order.
        /// </summary>
        protected override void SortWithProgram(int colIndex)
        {
            var col = this.Columns[colIndex];
            if (col.SortMode == DataGridViewColumnSortMode.Programmatic)
            {
                this.IsStoppingFilter = true;
                var dl = MDB.DB.VlanDL;
                if (col.HeaderCell.SortGlyphDirection == SortOrder.None
                    || col.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                {
                    if (colIndex == this.ILvlan)
                    {
                        // The VLAN column sorts numerically, so "9" comes before "10"; numbers
                        // that fail to parse sort as 0.
                        this.CustomSortWithVlan(dl);
                    }
                    else
                    {
                        dl.Sort((a, b) =>
                        {
                            return SortNormal(a, b, col.DataPropertyName);
                        });
                    }
                    col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                else
                {
                    if (colIndex == this.ILvlan)
                    {
                        this.CustomSortRevWithVlan(dl);
                    }
                    else
                    {
                        dl.Sort((a, b) =>
                        {
                            return this.SortRevNormal(a, b, col.DataPropertyName);
                        });
                    }
                    col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                this.ReleaseGroupFilter();
                this.FiltedDGV();
                this.IsStoppingFilter = false;
            }
        }

        private void CustomSortRevWithVlan(CustomControl.SortableBindingList<DataBase.ItemsVlan> dl)
        {
            dl.Sort((a, b) =>
            {
                return this.CompareRevCustomVlan(a, b);
            });
        }

        private void CustomSortWithVlan(CustomControl.SortableBindingList<DataBase.ItemsVlan> dl)
        {
            dl.Sort((a,b) =>
            {
                return this.CompareCustomVlan(a, b);
            });
        }

        /// <summary>
        /// Vacant rows compare greater than filled ones, so they stay at the end in both sort
        /// directions. Only the filled rows are ordered by number.
        /// </summary>
        private int CompareCustomVlan(DataBase.ItemsVlan a, DataBase.ItemsVlan b)
        {
            if (a.IsVacant && b.IsVacant)
            {
                return 0;
            }
            else if (a.IsVacant)
            {
                return 1;
            }
            else if (b.IsVacant)
            {
                return -1;
            }

            var ret = 0;
            ret = a.VlanNo.ParseEx(0).CompareTo(b.VlanNo.ParseEx(0));
            return ret;
        }

        /// <summary>
        /// Only the numeric comparison is swapped, not the vacant-row rule, so vacant rows still
        /// sort last.
        /// </summary>
        private int CompareRevCustomVlan(DataBase.ItemsVlan a, DataBase.ItemsVlan b)
        {
            if (a.IsVacant && b.IsVacant)
            {
                return 0;
            }
            else if (a.IsVacant)
            {
                return 1;
            }
            else if (b.IsVacant)
            {
                return -1;
            }
            var ret = 0;
            ret = b.VlanNo.ParseEx(0).CompareTo(a.VlanNo.ParseEx(0));
            return ret;
        }

        private int SortNormal(DataBase.ItemsVlan a, DataBase.ItemsVlan b, string DpName)
        {
            if (a.IsVacant && b.IsVacant)
            {
                return 0;
            }
            else if (a.IsVacant)
            {
                return 1;
            }
            else if (b.IsVacant)
            {
                return -1;
            }

            return COM.GetSort(a, b, DpName);

        }
        /// <summary>
        /// COM.GetSort is called with the arguments reversed, while vacant rows still go last.
        /// </summary>
        private int SortRevNormal(DataBase.ItemsVlan a, DataBase.ItemsVlan b, string DpName)
        {
            if (a.IsVacant && b.IsVacant)
            {
                return 0;
            }
            else if (a.IsVacant)
            {
                return 1;
            }
            else if (b.IsVacant)
            {
                return -1;
            }

            return COM.GetSort(b, a, DpName);
        }


        private void AddContextMenu()
        {
            var AddorDelColumns = new ToolStripMenuItem();
            AddorDelColumns.Text = Properties.Resources.Str_ColAddDel;
            AddorDelColumns.Click += new EventHandler(this.ActionAddorDelColumns);
            this.ContextMenuStrip.Items.Add(AddorDelColumns);

            // Visibility is evaluated each time the menu opens, so the item follows the current
            // HasUserCol value.
            this.ContextMenuStrip.Opening += (object sender, System.ComponentModel.CancelEventArgs e)=>
            {
                AddorDelColumns.Visible = false;
                if (this.HasUserCol) AddorDelColumns.Visible = true;
            };

        }

        /// <summary>
        /// Keeps the vacant rows at exactly MAX_VACANT_CNT. With 13 vacant rows, the loop runs for
        /// i = 10 to 12 and removes the first vacant row three times. With 4, it adds 6 new empty
        /// items.
        /// </summary>
        private void AddVacantRows()
        {
            var list = this.GetDataList();
            var cnt = list.Where(c => c.IsVacant == true).Count();
            if (cnt >= this.MAX_VACANT_CNT)
            {
                for (int i = this.MAX_VACANT_CNT; i < cnt; i++)
                {
                    var item = list.First(c => c.IsVacant);
                    list.Remove(item);
                }
            }
            else
            {
                for (int i = cnt; i < this.MAX_VACANT_CNT; i++)
                {
                    list.Add(new DataBase.ItemsVlan());
                }
            }
        }

        protected override void SetIL()
        {
            this.ILvlan = this.GetIndex("VlanNo");
            this.ILnetwork = this.GetIndex("Network");
            this.ILportCnt = this.GetIndex("HasVlanPortCnt");
            this.ILgroup = this.GetIndex("Group");
        }

        /// <summary>
        /// Clears the collapsed groups and returns every row hidden by a group filter to FF.Normal.
        /// Rows with other filter values are left as they are.
        /// </summary>
        private void ReleaseGroupFilter()
        {
            this.FiltedGroup.Clear();
            MDB.DB.VlanDL.Where(c => c.Filter == FF.Group).ForEach(c =>
            {
                c.Filter = FF.Normal;
            });
        }

        /// <summary>
        /// Compares the displayed text with the row directly above. Row 0 always returns false, so
        /// the first row is never merged or blanked.
        /// </summary>
        private bool IsTheSameCellValue(int column, int row)
        {
            if (row == 0) return false;

            var v1 = this[column, row].ValStr();
            var v2 = this[column, row - 1].ValStr();

            if (v1 == v2)
            {
                return true;
            }
            return false;
        }
    }
}
