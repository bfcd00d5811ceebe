/*
 * A DataGridView editor for the port link list MDB.DB.PortDL, with validation, autocomplete,
 * sorting, export and cleanup for each link row. SetIL caches the column index of each bound
 * property, and the edit, tooltip, validation and sort handlers use those cached indices. Cell
 * validation and row-level checks are delegates wired to the base grid in the constructor. Several
 * steps change the Filter value on each item and then call FiltedDGV to re-apply visibility.
 * Sorting and row deletion set IsStoppingFilter around their list changes.
 */
using ClosedXML.Excel;

using CommonClass;

using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;


using System;
using System.Linq;
using System.Windows.Forms;




namespace NetworkDesignAutomation.UI
{
    public class SpPortDLDGV : CcDataGridView<ItemsPortDL>
    {
        /// <summary>
        /// Column indices for the bound properties, filled by SetIL. Every handler below reads
        /// cells through them, so they must be set before editing, validation or sorting runs.
        /// </summary>
        int ILli, ILsrcPort, ILdstPort, ILsrcHost, ILdstHost, ILlineType1, ILlineType2;
        int ILspeed, ILavlan, ILtvlan, ILsrcFree, ILdstFree, ILchannel, ILid;

        public SpPortDLDGV():base(true)
        {
            // The base grid calls these delegates during cell validation and per-row input checks.
            this.EditingControlShowing += DGV_EditingControlShowing;
            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
            AddContextMenu();
        }

        

        public override void ActionTrim()
        {
            ActionTrim(false);
        }
        /// <summary>
        /// Returns true only if the given database's PortDL, HostDL and HostPortDic all match
        /// MDB.DB's. It returns false at the first list that differs.
        /// </summary>
        public  override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (currentDB == null) throw new ArgumentNullException();
            if (!COM.CheckIsMatchBindLists(currentDB.PortDL, MDB.DB.PortDL))
            {
                return false;
            }
            if (!COM.CheckIsMatchBindLists(currentDB.HostDL, MDB.DB.HostDL))
            {
                return false;
            }
            if (!COM.CheckIsMatchDics(currentDB.HostPortDic, MDB.DB.HostPortDic))
            {
                return false;
            }
            return true;
        }
        public override void Initialize()
        {
            // Every row's Filter is reset to 0, and then ItemsSummarizePortDL rows are set to 2.
            // Both happen before binding, so the grid sees these values on the first filter pass.
            MDB.DB.PortDL.ForEach(c => c.Filter = 0);
            foreach (var o in MDB.DB.PortDL.Where(c => c is ItemsSummarizePortDL))
            {
                o.Filter = 2;
            }
            Initialize(MDB.DB.PortDL, true, true, true);
            // The LI column is shown only when cfg.data.useEnv is set.
            this.Columns[ILli].Visible = cfg.data.useEnv;
        }

        /// <summary>
        /// Marks each row that is not already at Filter 2: rows with LineState 2 get Filter 2,
        /// others get 0. It then re-filters and exports. Rows already at Filter 2, such as summary
        /// rows, are not touched by either loop.
        /// </summary>
        public void UniqueExport(XLWorkbook wb, string sheetName, bool hasData)
        {
            #region 特制化 Export()
            var dataList = this.GetDataList();
            foreach (var o in dataList.Where(c => c.Filter != 2))
            {
                if (o.LineState == 2)
                {
                    o.Filter = 2;
                    continue;
                }
                o.Filter = 0;
            }
            this.FiltedDGV();
            Export(wb, sheetName, hasData);
            // After the export, rows whose Filter is not 2 are set back to 0 and the grid is
            // filtered again.
            foreach (var o in dataList.Where(c => c.Filter != 2))
            {
                o.Filter = 0;
            }
            this.FiltedDGV();
            #endregion
        }

        /// <summary>
        /// Sets up autocomplete for the TextBox the grid shows while editing. Suggestions for a
        /// line type or speed cell come from cfg.data.DB.CableDL and are narrowed by the other
        /// cable columns in the same row.
        /// </summary>
        private void DGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox)
            {
                var tb = (TextBox)e.Control;
                // Suggestions for line type 1 are the Category1 values of the cables. When the
                // row's Speed cell has a value, only cables with that Speed are used.
                if (CurrentCell.ColumnIndex == ILlineType1)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    var speed = this[ILspeed, CurrentCell.RowIndex].ValStr();
                    if (speed.Null())
                    {
                        tb.AutoCompleteCustomSource = cfg.data.DB.CableDL.Select(c => c.Category1).ToAutoCompleteSource();
                    }
                    else
                    {
                        tb.AutoCompleteCustomSource = cfg.data.DB.CableDL.Where(c => c.Speed == speed).Select(c => c.Category1).ToAutoCompleteSource();
                    }
                }
                else if (CurrentCell.ColumnIndex == ILlineType2)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    var speed = this[ILspeed, CurrentCell.RowIndex].ValStr();
                    if (speed.Null())
                    {
                        tb.AutoCompleteCustomSource = cfg.data.DB.CableDL.Select(c => c.Category2).ToAutoCompleteSource();
                    }
                    else
                    {
                        tb.AutoCompleteCustomSource = cfg.data.DB.CableDL.Where(c => c.Speed == speed).Select(c => c.Category2).ToAutoCompleteSource();
                    }
                }

                else if (CurrentCell.ColumnIndex == ILspeed)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    // Speed suggestions depend on which line types are filled in. For example, if
                    // LineType1 is "X" and LineType2 is empty, only speeds of cables whose
                    // Category1 is "X" are offered.
                    var lineType1 = this[ILlineType1, CurrentCell.RowIndex].ValStr();
                    var lineType2 = this[ILlineType2, CurrentCell.RowIndex].ValStr();
                    if (lineType1.Null() && lineType2.Null())
                    {
                        tb.AutoCompleteCustomSource = cfg.data.DB.CableDL.Select(c => c.Speed).ToAutoCompleteSource();
                    }
                    else if (lineType1.Null())
                    {
                        tb.AutoCompleteCustomSource = cfg.data.DB.CableDL.Where(c => c.Category2 == lineType2).Select(c => c.Speed).ToAutoCompleteSource();
                    }
                    else if (lineType2.Null())
                    {
                        tb.AutoCompleteCustomSource = cfg.data.DB.CableDL.Where(c => c.Category1 == lineType1).Select(c => c.Speed).ToAutoCompleteSource();
                    }
                    else
                    {
                        tb.AutoCompleteCustomSource = cfg.data.DB.CableDL.Where(c => c.Category1 == lineType1 && c.Category2 == lineType2).Select(c => c.Speed).ToAutoCompleteSource();
                    }
                }
                else tb.AutoCompleteMode = AutoCompleteMode.None;
            }
        }

        private void ActionAddorDelColumns(object sender, EventArgs e)
        {
            using (var form = new FormColumnDefine(this))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// For the AVlan and TVlan columns, the tooltip is the PortvlanHint or TagvlanHint of the
        /// PortDL item whose ID equals this row's ID cell. The ID is parsed with -1 as the
        /// fallback. Header cells, and every other column, use the base tooltip.
        /// </summary>
        protected override void OnCellToolTipTextNeeded(DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e == null) throw new ArgumentNullException();
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                base.OnCellToolTipTextNeeded(e);
                return;
            }
            if (e.ColumnIndex == ILavlan)
            {
                // The row's ID must match an item in MDB.DB.PortDL for this lookup to return a
                // hint. A hint that is null or empty leaves the default tooltip in place.
                var theVlanHint = MDB.DB.PortDL.First(c => c.ID == this[ILid, e.RowIndex].ValStr().ParseEx(-1)).PortvlanHint;
                if (theVlanHint.NotNull())
                {
                    e.ToolTipText = theVlanHint;
                }
            }
            else if (e.ColumnIndex == ILtvlan)
            {
                var theVlanHint = MDB.DB.PortDL.First(c => c.ID == this[ILid, e.RowIndex].ValStr().ParseEx(-1)).TagvlanHint;
                if (theVlanHint.NotNull())
                {
                    e.ToolTipText = theVlanHint;
                }
            }
            else
            {
                base.OnCellToolTipTextNeeded(e);
            }
            return;
        }

        /// <summary>
        /// Asks each port to set its Update flag and redraws the grid once if any item set Update
        /// to 1. It then clears every flag so the next check starts from 0. It always returns 0.
        /// </summary>
        private int ActionCheckInputDataIndividual()
        {
            MDB.DB.PortDL.ForEach(c => c.FlagToUpdate());
            if (MDB.DB.PortDL.Any(c => c.Update == 1)) this.Refresh();
            MDB.DB.PortDL.ForEach(c => c.Update = 0);
            return 0;
        }

        /// <summary>
        /// Returns 0 when the proposed value is empty or passes its column's check. Otherwise it
        /// returns the error code from CFV or CEM. Columns without a check also return 0.
        /// </summary>
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            if (e.FormattedValue.isNull()) return 0;
            var str = e.FormattedValue.ToString();
            if (e.ColumnIndex == ILli)
            {
                if (!CFV.CheckIsValidLargeItem(str))
                {
                    return CEM.ErrFormatLI;
                }
            }
            else if (e.ColumnIndex == ILsrcHost)
            {
                // During validation the cell's Value still holds the committed text, so the check
                // gets the new text together with the current host.
                string host = this[e.ColumnIndex, e.RowIndex].ValStr();
                return CFV.CheckIsValidHost(str, host);
            }
            else if (e.ColumnIndex == ILdstHost)
            {
                string host = this[e.ColumnIndex, e.RowIndex].ValStr();
                return CFV.CheckIsValidHost(str, host);

            }
            else if (e.ColumnIndex == ILsrcFree)
            {
                return CFV.CheckIsValidFreeName(str);
            }
            else if (e.ColumnIndex == ILdstFree)
            {
                return CFV.CheckIsValidFreeName(str);
            }
            else if (e.ColumnIndex == ILsrcPort)
            {
                // A port name is checked against the host on its own side, src or dst, and the
                // current port text. A null cell becomes "".
                var host = this[ILsrcHost, e.RowIndex].Value?.ToString() ?? "";
                var port = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                return CFV.CheckIsValidPortName(str, host, port);
            }
            else if (e.ColumnIndex == ILdstPort)
            {
                var host = this[ILdstHost, e.RowIndex].Value?.ToString() ?? "";
                var port = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                return CFV.CheckIsValidPortName(str, host, port);
            }
            else if (e.ColumnIndex == ILlineType1)
            {
                return CFV.CheckIsValidLineType1(str);
            }
            else if (e.ColumnIndex == ILlineType2)
            {
                return CFV.CheckIsValidLineType2(str);
            }
            else if (e.ColumnIndex == ILspeed)
            {
                return CFV.CheckIsValidSpeed(str);
            }
            else if (e.ColumnIndex == ILavlan)
            {
                // The access VLAN is checked against the VLAN list parsed from the row's TVlan
                // cell.
                string vlan = this[ILtvlan, e.RowIndex].Value?.ToString() ?? "";
                return CFV.CheckIsValidAVlan(str, COM.GetVlans(vlan));
            }
            else if (e.ColumnIndex == ILtvlan)
            {
                // The tag VLAN is checked against the row's AVlan, parsed as a number with 0 as
                // the fallback.
                var avlan = this[ILavlan, e.RowIndex].Value?.ToString() ?? "";
                return CFV.CheckIsValidTVlan(str, avlan.ParseEx(0));
            }
            else if (e.ColumnIndex == ILchannel)
            {
                return CFV.CheckIsValidChannel(str);
            }
            return 0;
        }

        /// <summary>
        /// Sorts MDB.DB.PortDL itself, so the new order persists in the bound list. This only
        /// happens for columns whose SortMode is Programmatic.
        /// </summary>
        protected override void SortWithProgram(int colIndex)
        {
            var col = Columns[colIndex];
            if (col.SortMode != DataGridViewColumnSortMode.Programmatic) return;

            IsStoppingFilter = true;
            var dl = MDB.DB.PortDL;
            // A column with no glyph or an Ascending glyph is sorted ascending, and its glyph is
            // then set to Descending. A column showing Descending is sorted in reverse, and its
            // glyph is then set to Ascending. So the next click on the same column flips the
            // order.
            if (col.HeaderCell.SortGlyphDirection == SortOrder.None || col.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
            {
                // The two host columns use a multi-key comparison. Any other column is compared by
                // its DataPropertyName through COM.GetSort.
                if (colIndex == ILsrcHost)
                {
                    CustomSortWithSrcHost(dl);
                }
                else if (colIndex == ILdstHost)
                {
                    CustomSortWithDstHost(dl);
                }
                else
                {
                    dl.Sort((a, b) =>
                    {
                        return COM.GetSort(a, b, col.DataPropertyName);
                    });
                }
                col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }
            else
            {
                if (colIndex == ILsrcHost)
                {
                    CustomSortRevWithSrcHost(dl);
                }
                else if (colIndex == ILdstHost)
                {
                    CustomSortRevWithDstHost(dl);
                }
                else
                {
                    dl.Sort((a, b) =>
                    {
                        // Swapping a and b in the comparison reverses the order.
                        return COM.GetSort(b, a, col.DataPropertyName);
                    });
                }
                col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            }
            // The list is re-filtered while IsStoppingFilter is still true. The flag is cleared
            // only after the grid reflects the new order.
            this.FiltedDGV();
            IsStoppingFilter = false;
        }

        private void CustomSortWithSrcHost(SortableBindingList<ItemsPortDL> dl)
        {
            dl.Sort((a, b) =>
            {
                return CompareCustomSrcHost(a, b);
            });
        }
        private void CustomSortWithDstHost(SortableBindingList<ItemsPortDL> dl)
        {
            dl.Sort((a, b) =>
            {
                return CompareCustomDstHost(a, b);
            });
        }
        /// <summary>
        /// Orders rows by the destination endpoint first: host name, then port string, then port
        /// number. Ties go on to the source host name, port string and port number. The first key
        /// that differs decides the result.
        /// </summary>
        private int CompareCustomDstHost(ItemsPortDL a, ItemsPortDL b)
        {
            int result = 0;
            result = a.DstHostName.CompareTo(b.DstHostName);
            if (result != 0)
            {
                return result;
            }
            result = a.DstPortStr.CompareTo(b.DstPortStr);
            if (result != 0)
            {
                return result;
            }
            result = a.DstPortNum.CompareTo(b.DstPortNum);
            if (result != 0)
            {
                return result;
            }
            result = a.SrcHostName.CompareTo(b.SrcHostName);
            if (result != 0)
            {
                return result;
            }
            result = a.SrcPortStr.CompareTo(b.SrcPortStr);
            if (result != 0)
            {
                return result;
            }
            result = a.SrcPortNum.CompareTo(b.SrcPortNum);
            return result;

        }
        /// <summary>
        /// The mirror of CompareCustomDstHost: the source host name, port string and port number
        /// come first, then the destination fields break ties.
        /// </summary>
        private int CompareCustomSrcHost(ItemsPortDL a, ItemsPortDL b)
        {
            int result = 0;
            result = a.SrcHostName.CompareTo(b.SrcHostName);
            if (result != 0)
            {
                return result;
            }
            result = a.SrcPortStr.CompareTo(b.SrcPortStr);
            if (result != 0)
            {
                return result;
            }
            result = a.SrcPortNum.CompareTo(b.SrcPortNum);
            if (result != 0)
            {
                return result;
            }
            result = a.DstHostName.CompareTo(b.DstHostName);
            if (result != 0)
            {
                return result;
            }
            result = a.DstPortStr.CompareTo(b.DstPortStr);
            if (result != 0)
            {
                return result;
            }
            result = a.DstPortNum.CompareTo(b.DstPortNum);
            return result;

        }

        /// <summary>
        /// The reverse sorts call the same comparers with the arguments swapped, so they keep the
        /// same key order.
        /// </summary>
        private void CustomSortRevWithSrcHost(SortableBindingList<ItemsPortDL> dl)
        {
            dl.Sort((a, b) =>
            {
                return CompareCustomSrcHost(b, a);
            });
        }
        private void CustomSortRevWithDstHost(SortableBindingList<ItemsPortDL> dl)
        {
            dl.Sort((a, b) =>
            {
                return CompareCustomDstHost(b, a);
            });
        }
        /// <summary>
        /// Adds a column add/delete item to the grid's context menu. Its visibility is checked
        /// again each time the menu opens, so it appears only while HasUserCol is true.
        /// </summary>
        private void AddContextMenu()
        {
            var AddorDelColumns = new ToolStripMenuItem();
            AddorDelColumns.Text = Properties.Resources.Str_ColAddDel;
            AddorDelColumns.Click += new EventHandler(ActionAddorDelColumns);
            this.ContextMenuStrip.Items.Add(AddorDelColumns);
            ContextMenuStrip.Opening += (object sender, System.ComponentModel.CancelEventArgs e) =>
            {
                AddorDelColumns.Visible = false;
                if (HasUserCol)
                {
                    AddorDelColumns.Visible = true;
                }
            };
        }

        /// <summary>
        /// Marks each row with TF.Del if every non-ignored column is empty, skipping the kept new
        /// row. It also marks the paired port of each such row. It then removes all marked rows in
        /// one RemoveAll.
        /// </summary>
        protected override void DeleteNullData()
        {
            var items = this.GetDataList();
            if (items == null) return;
            foreach (var o in items)
            {
                if (IsKeptNewRow(items.IndexOf(o))) continue;
                // Despite its name, isNullRow becomes true as soon as one non-ignored column has a
                // value. A row is deleted only when it stays false.
                bool isNullRow = false;
                for (int i = 0; i < this.ColumnCount; i++)
                {
                    if(this.GetIgnoreCol(i)) continue;
                    var value = o.GetValueWithProperty(Columns[i].DataPropertyName);
                    if (!value.isNull())
                    {
                        isNullRow = true;
                        break;
                    }
                }
                if (!isNullRow)
                {
                    o.Flag = TF.Del;
                }
            }
            if (items.Any(c => c.Flag == TF.Del))
            {
                // A link's partner entry is deleted along with it, so no pair is left with only
                // one half.
                foreach (var o in items.Where(c => c.Flag == TF.Del && c.PairPortDL != null))
                {
                    o.PairPortDL.Flag = TF.Del;
                }

                IsStoppingFilter = true;
                // Removal matches the flag read through the GLN.F property name against TF.Del.
                // This catches both the empty rows and their partners. The grid is re-filtered
                // afterwards only when CanUseFilter is set.
                items.RemoveAll(c => c.GetValueWithProperty(GLN.F).CompInt(TF.Del));
                if (CanUseFilter)
                {
                    this.FiltedDGV();
                }
                IsStoppingFilter = false;
            }
        }

        /// <summary>
        /// Maps each cached index to its column by property name. Any column renamed in the bound
        /// type must be renamed here too, or the handlers will read the wrong cells.
        /// </summary>
        protected override void SetIL()
        {
            ILli = this.GetIndex("LI");
            ILsrcPort = this.GetIndex("SrcPortName");
            ILdstPort = this.GetIndex("DstPortName");
            ILsrcHost = this.GetIndex("SrcHostName");
            ILdstHost = this.GetIndex("DstHostName");
            ILlineType1 = this.GetIndex("LineType1");
            ILlineType2 = this.GetIndex("LineType2");
            ILspeed = this.GetIndex("Speed");
            ILavlan = this.GetIndex("AVlan");
            ILtvlan = this.GetIndex("TVlan");
            ILsrcFree = this.GetIndex("SrcFreeName");
            ILdstFree = this.GetIndex("DstFreeName");
            ILchannel = this.GetIndex("Channel");
            ILid = this.GetIndex("ID");
        }



    }
}
