/*
 * Provides the editing pieces behind the network menus: two placeholder menu items that draw a
 * gray add box only while focused, two grids bound to a segment's IPv4 or IPv6 address list, and
 * grids that edit the hosts, segments and VRFs held in MDB.DB. The host, segment and VRF grids run
 * a similar check pass: FlagToUpdate marks changed items, those with Update 1 are re-initialized,
 * drawAction fires once if any changed, and Update is cleared. The host and VRF grids also mark
 * duplicates NotUnique. The VRF grid adds its own cell validation, deletion that hides VRFs and
 * drops their IP entries, and cleanup of empty or erroneous rows that also prunes the HostVRFDic
 * lists.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CommonClass;

using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.UI;

using CFV = NetworkDesignAutomation.Common.CFV;
using GLN = NetworkDesignAutomation.Common.GLN;
using TF = NetworkDesignAutomation.Common.TF;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// ItMenu to add new line.
    /// </summary>
    public class ItMenuLineNew : ItMenuLine
    {
        /// <inheritdoc/>
        public override bool Selected => false;

        /// <inheritdoc/>
        public override string OutText => Properties.Resources.Str_AddMenu;

        /// <inheritdoc/>
        public override void Draw(Graphics grap)
        {
            // Returns without drawing when Focus is false, so the add placeholder is visible only
            // on the focused item.
            if (!Focus)
            {
                return;
            }
            // The font and format are created on every call and disposed at the end of the method.
            var font = new System.Drawing.Font("Meiryo UI", 8);
            var format = new System.Drawing.StringFormat();
            format.LineAlignment = System.Drawing.StringAlignment.Center;
            format.Alignment = System.Drawing.StringAlignment.Center;

            // The border and the text use the same Left/Top/Width/Height box, and both alignments
            // are Center, so the label sits in the middle of the outline.
            grap.DrawRectangle(Pens.Black, Left, Top, Width, Height);
            System.Drawing.RectangleF ob = new RectangleF(Left, Top, Width, Height);
            grap.DrawString(OutText, font, Brushes.Gray, ob, format);

            font.Dispose();
            format.Dispose();
        }
    }

    /// <summary>
    /// ItMenu to add new object.
    /// </summary>
    public class ItMenuObjectNew : ItMenuObject
    {
        /// <inheritdoc/>
        public override string OutText => Properties.Resources.Str_AddMenu;

        /// <inheritdoc/>
        public override bool Selected => false;

        /// <inheritdoc/>
        public override void Draw(Graphics grap)
        {
            // Same rule as the line placeholder: nothing is drawn unless the item has focus.
            if (!Focus)
            {
                return;
            }
            var font = new Font("Meiryo UI", 8);
            var format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;

            grap.DrawRectangle(Pens.Black, Left, Top, Width, Height);
            RectangleF ob = new RectangleF(Left, Top, Width, Height);
            grap.DrawString(OutText, font, Brushes.Gray, ob, format);

            font.Dispose();
            format.Dispose();
        }
    }

    /// <summary>
    /// DlgGridView that contains only one IPaddr Column.
    /// Used for InputGrid for IPaddrMenu.
    /// </summary>
    public class SpInEditIPaddrDGV : SpIpaddrDGV
    {
        /// <inheritdoc/>
        public override void Initialize(ItemsSegDL seg)
        {
            // Keeps the segment and binds its IpList as the grid's data; IsInitialized is set only
            // after the base Initialize has returned.
            _seg = seg;
            datalist = _seg.IpList;
            Initialize(datalist, false, false, true);

            IsInitialized = true;
        }
    }

    /// <summary>
    /// DlgGridView that contains only one IPv6addr Column.
    /// Used for InputGrid for IPaddrMenu.
    /// </summary>
    public class SpInEditv6IPaddrDGV : Spv6IpaddrDGV
    {
        /// <inheritdoc/>
        public override void Initialize(ItemsSegDL seg)
        {
            // Same as the IPv4 grid, but the data is the segment's v6IpList.
            _seg = seg;
            datalist = _seg.v6IpList;
            Initialize(datalist, false, false, true);

            IsInitialized = true;
        }
    }

    /// <summary>
    /// HostDGV for NeUma when user click the HostMenu.
    /// </summary>
    public class SpMenuHostDGV : SpHostDGV
    {
        /// <summary>
        /// Draw action.
        /// </summary>
        public Action<bool, int> drawAction = new Action<bool, int>((a, b) => { });

        /// <summary>
        /// Provides data source.
        /// </summary>
        public SpMenuHostDGV()
            : base()
        {
        }

        /// <inheritdoc/>
        protected override int ActionCheckInputDataIndividual()
        {
            // Update=1設定して、さらにInitializaする。
            MDB.DB.HostDL.ForEach(c => c.FlagToUpdate());
            // Only hosts whose Update became 1 through FlagToUpdate are reset with
            // SetInitialize(true).
            MDB.DB.HostDL.Where(c => c.Update == 1).ForEach(c => { c.SetInitialize(true); });

            #region update thing
            // Unique の処理
            foreach (var item in MDB.DB.HostDL.GroupBy(c => c.HostName).Where(c => c.Count() >= 2))
            {
                // Every host in a group sharing one HostName gets NotUnique, not only the later
                // ones; three hosts named alike are all flagged.
                foreach (var c in item)
                {
                    c.Flag = TF.NotUnique;
                }
            }

            // drawAction runs at most once per pass, and only when at least one host still has
            // Update 1; by default it is an empty lambda.
            if (MDB.DB.HostDL.Any(c => c.Update == 1))
            {
                drawAction(true, 0);
            }

            // Update の場合は、Updateフラグを戻して置く
            MDB.DB.HostDL.ForEach(c => c.Update = 0);
            #endregion update thing

            // Always returns 0, so duplicates are reported only through each host's Flag, never
            // through the return code.
            return 0;
        }
    }

    /// <summary>
    /// SegDGV for NeUma when user click the SegMenu.
    /// </summary>
    public class SpMenuSegDGV : SpSegDGV
    {
        /// <summary>
        /// Draw action.
        /// </summary>
        public Action<bool, int> drawAction = new Action<bool, int>((a, b) => { });

        /// <summary>
        /// Provides data source.
        /// </summary>
        public SpMenuSegDGV()
            : base()
        {
        }

        /// <inheritdoc/>
        protected override int ActionCheckInputDataIndividual()
        {
            // Same pass as the host grid, but segments get no uniqueness check here.
            MDB.DB.SegDL.ForEach(c => c.FlagToUpdate());
            MDB.DB.SegDL.Where(c => c.Update == 1).ForEach(c => c.SetInitialize(true));

            if (MDB.DB.SegDL.Any(c => c.Update == 1))
            {
                drawAction(true, 0);
            }

            // Update の場合は、Updateフラグを戻して置く
            MDB.DB.SegDL.ForEach(c => c.Update = 0);

            // Always returns 0.
            return 0;
        }
    }

    /// <summary>
    /// VrfDGV for NeUma when user click the VrfMenu.
    /// </summary>
    public class SpMenuVrfDGV : CcDataGridView<ItemsVRF>
    {
        /// <summary>
        /// Index of HostName column.
        /// </summary>
        public int ILhostName;

        /// <summary>
        /// Index of FreeName column.
        /// </summary>
        private int ILfreeName;

        /// <summary>
        /// Index of VrfName column.
        /// </summary>
        private int ILvrf;

        /// <summary>
        /// Index of ID column.
        /// </summary>
        public int ILid;

        /// <summary>
        /// Index of Note column.
        /// </summary>
        private int ILnote;

        /// <summary>
        /// Index of IsInPhycalTopology column.
        /// </summary>
        private int ILinPhy;

        /// <summary>
        /// Draw action.
        /// </summary>
        public Action<bool, int> drawAction = new Action<bool, int>((a, b) => { });

        /// <summary>
        /// Initializes a new instance of the <see cref="SpMenuVrfDGV"/> class.<br/>
        /// Interlocks check function to each.
        /// </summary>
        public SpMenuVrfDGV()
            : base(true)
        {
            // Hooks this grid's own validation and input check into the base grid's delegates, and
            // its autocomplete handler into editing.
            EditingControlShowing += DGV_EditingControlShowing;
            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
        }

        /// <inheritdoc/>
        public override void ActionTrim()
        {
        }

        /// <summary>
        /// CheckDataIsValid.
        /// </summary>
        /// <param name="e">e is data in input grid.</param>
        /// <returns>Check-Code. 0 means This data is valid.</returns>
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // A null FormattedValue becomes an empty string, so the validators never receive null.
            var str = e.FormattedValue?.ToString() ?? "";

            // Only the host, VRF and free-name columns are validated; every other column returns 0
            // (valid).
            if (e.ColumnIndex == ILhostName)
            {
                return CFV.CheckIsValidHostInVrf(str);
            }
            else if (e.ColumnIndex == ILvrf)
            {
                // During CellValidating the cell's Value still holds the committed name, while str
                // is the newly typed text; both go to CheckIsValidVrfName together with the row's
                // host.
                var host = this[ILhostName, e.RowIndex].ValStr();
                var vrf = this[e.ColumnIndex, e.RowIndex].ValStr();
                // Without a host in the row, SetHostFirst is returned before the name itself is
                // checked.
                if (host.Null())
                {
                    return CEM.SetHostFirst;
                }
                return CFV.CheckIsValidVrfName(str, vrf, host);
            }
            else if (e.ColumnIndex == ILfreeName)
            {
                // The free name has the same precondition: the row's host cell must be filled
                // first.
                if (this[ILhostName, e.RowIndex].ValStr().Null())
                {
                    return CEM.SetHostFirst;
                }
                return CFV.CheckIsValidFreeName(str);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Check the data in input grid.
        /// </summary>
        /// <returns>Check-Code. 0 means ALL data in input grid is valid.</returns>
        private int ActionCheckInputDataIndividual()
        {
            // 「編集」フラグの設定
            var list = this.GetDataList();
            // Flags only the items in this grid's list, while the re-initialization that follows
            // walks all of MDB.DB.VRFDL.
            list.ForEach(t => t.FlagToUpdate());

            // 整合性チェックで対象になったものを初期化。
            MDB.DB.VRFDL.Where(c => c.Update == 1).ForEach(c => { c.SetInitialize(true); });

            #region update thing
            // Unique の処理
            var groups = list.Where(c => c.HostName.NotNull()).GroupBy(c => c.HostVRF);
            // Only items with a HostName take part; any HostVRF value held by two or more of them
            // marks all of those items NotUnique.
            foreach (var vrfs in groups)
            {
                if (vrfs.Count() > 1)
                {
                    vrfs.ForEach(c => c.Flag = TF.NotUnique);
                }
            }

            // drawAction fires once if any item in the grid's list still has Update 1.
            if (list.Any(c => c.Update == 1))
            {
                drawAction(true, 0);
            }

            // Update の場合は、Updateフラグを戻して置く
            list.ForEach(c => c.Update = 0);
            #endregion update thing

            // Always returns 0; errors stay in each item's Flag.
            return 0;
        }

        /// <summary>
        /// CheckIsNotChangedData().
        /// </summary>
        /// <param name="currentDB">currentDB.</param>
        /// <returns>Whether The Original Database(currentDB) is not changed.</returns>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            // A null database throws ArgumentNullException, which carries no parameter name.
            if (currentDB == null)
            {
                throw new ArgumentNullException();
            }

            // Compares the host lists first and then HostVRFDic; a mismatch in either returns
            // false.
            if (!COM.CheckIsMatchBindLists(currentDB.HostDL, MDB.DB.HostDL))
            {
                return false;
            }
            if (!COM.CheckIsMatchDics(currentDB.HostVRFDic, MDB.DB.HostVRFDic))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        public override void Initialize()
        {
            // Clears Filter on every VRF reachable through a host; then VRFs that are summarized,
            // belong to a summarized host or belong to an L1 device get Filter 2.
            MDB.DB.HostDL.ForEach(c => c.VRFs.ForEach(d => d.Filter = 0));
            var filterAct = new Action<ItemsVRF>(c =>
            {
                if (c is ItemsSummarizedVRF || c.MyHost is ItemsSummarizedHost || c.MyHost.IsL1Device)
                {
                    c.Filter = 2;
                }
                else
                {
                    return;
                }
            });

            // Filter 2 is what DeleteErrData later uses to skip these rows.
            MDB.DB.VRFDL.ForEach(c => filterAct(c));

            // The grid gets a new list built from VRFDL's items, so adding or removing rows in the
            // grid changes that list, not VRFDL.
            Initialize(new SortableBindingList<ItemsVRF>(MDB.DB.VRFDL.ToList()), true, true, false);
            // Sorting runs after binding, because InitialSort reads the grid's data list.
            InitialSort();
        }

        /// <summary>
        /// DeleteErrData.
        /// </summary>
        public override void DeleteErrData()
        {
            var list = this.GetDataList();
            // Error flags are values 1 to 19 on rows whose Filter is not 2. Only the last such row
            // is marked Del and removed from each HostVRFDic list, then the checks rerun and the
            // method calls itself. Removing one row can clear its duplicate's NotUnique flag, so
            // rows go one pass at a time; three unrelated error rows take three passes.
            if (list.Any(c => c.Filter != 2 && c.Flag > 0 && c.Flag < 20))
            {
                list.LastOrDefault(c => c.Filter != 2 && c.Flag > 0 && c.Flag < 20).Flag = TF.Del;
                MDB.DB.HostVRFDic.Values.ForEach(c => c.RemoveAll(d => d.Flag == TF.Del));

                CheckInputData();
                DeleteErrData();
            }
        }

        /// <summary>
        /// Sets autocomplete of host names for the editing text box.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void DGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text-box editors are touched. The host column gets suggestions from all host
            // names, and other columns turn autocomplete off, because the grid reuses one editing
            // control across columns.
            if (e.Control is TextBox)
            {
                TextBox tb = (TextBox)e.Control;
                if (CurrentCell.ColumnIndex == ILhostName)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.Suggest;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tb.AutoCompleteCustomSource = MDB.DB.HostDL.Select(c => c.HostName).ToAutoCompleteSource();
                }
                else
                {
                    tb.AutoCompleteMode = AutoCompleteMode.None;
                }
            }
        }

        /// <inheritdoc/>
        protected override void ActionDelete()
        {
            // Clearing single cells happens only when no row was handled; a declined confirmation
            // also returns true, so nothing is cleared then.
            var isDeletedAsRow = DeleteRowAction();
            if (isDeletedAsRow)
            {
                return;
            }
            else
            {
                foreach (DataGridViewCell cell in SelectedCells)
                {
                    DeleteCellAction(cell);
                }
            }
        }

        /// <summary>
        /// DeleteRelateRow.
        /// </summary>
        /// <param name="id">id.</param>
        private void DeleteRelateRow(int id)
        {
            // An unknown id leaves everything unchanged. Otherwise the VRF stays in VRFDL but is
            // hidden, and every IPDL entry whose ObjectID equals its ID is removed.
            var vrf = MDB.DB.VRFDL.FirstOrDefault(c => c.ID == id);
            if (vrf == null)
            {
                return;
            }

            vrf.IsVisible = false;
            MDB.DB.IPDL.RemoveAll(c => c.ObjectID == vrf.ID);
        }

        /// <summary>
        /// DeleteRowAction.
        /// </summary>
        /// <returns>isDeletedAsRow</returns>
        private bool DeleteRowAction()
        {
            // The confirmation is asked once for the whole selection, at the first selected row
            // whose flag cell is not 1. Rows with flag 1 are marked Del without asking and without
            // touching related VRF data.
            var isOtherDevice_Asked = false;
            var isDeletedAsRow = false;

            for (int r = 0; r < Rows.Count; r++)
            {
                if (Rows[r].Selected)
                {
                    if (!this[ILflag, r].Value.CompInt(1))
                    {
                        if (!isOtherDevice_Asked)
                        {
                            // Answering anything but Yes returns at once; rows marked Del earlier
                            // in the loop keep that mark.
                            if (CEM.Q(CEM.DeleteASKMultiLine) != DialogResult.Yes)
                            {
                                return true;
                            }
                        }
                        Rows[r].Cells[ILflag].Value = TF.Del;
                        isOtherDevice_Asked = true;
                        // The row's ID cell identifies the VRF whose visibility and IP entries
                        // DeleteRelateRow changes.
                        var id = this[ILid, r].ValStr().ParseEx(0);
                        DeleteRelateRow(id);
                        isDeletedAsRow = true;
                    }
                    else
                    {
                        Rows[r].Cells[ILflag].Value = TF.Del;
                        isDeletedAsRow = true;
                    }
                }
            }
            return isDeletedAsRow;
        }

        /// <summary>
        /// DeleteCellAction.
        /// </summary>
        /// <param name="cell">cell.</param>
        private void DeleteCellAction(DataGridViewCell cell)
        {
            // This flag is local to each call, so clearing several host cells asks the question
            // once per cell.
            var isOtherDevice_Asked = false;
            // Checkbox cells are reset to 0. Host cells are cleared, asking first when the row's
            // GLN.F column holds 0. All other cells become an empty string.
            if (cell.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell))
            {
                cell.Value = 0;
            }
            else if (cell.ColumnIndex == ILhostName)
            {
                if (this[this.GetName(GLN.F), cell.RowIndex].Value.CompInt(0))
                {
                    if (!isOtherDevice_Asked)
                    {
                        // Declining returns before Update is set, so the cell and row stay
                        // unchanged.
                        if (CEM.Q(CEM.DeleteASKMultiLine) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    isOtherDevice_Asked = true;
                    var id = this[ILid, cell.RowIndex].ValStr().ParseEx(0);
                    DeleteRelateRow(id);
                    cell.Value = "";
                }
                else
                {
                    cell.Value = "";
                }
            }
            else
            {
                cell.Value = "";
            }
            // Each completed clear sets the row's Update to 1, so the next check pass processes
            // that row.
            Rows[cell.RowIndex].Cells[ILupdate].Value = 1;
        }

        /// <inheritdoc/>
        protected override void DeleteNullData()
        {
            // A null data list means there is nothing to remove.
            var list = this.GetDataList();
            if (list == null)
            {
                return;
            }

            // A row counts as empty when every column not ignored by GetIgnoreCol has a bound
            // property that isNull reports as empty; such rows are flagged Del.
            void act(ItemsVRF c)
            {
                var isNull = true;
                for (int i = 0; i < ColumnCount; i++)
                {
                    if (this.GetIgnoreCol(i))
                    {
                        continue;
                    }
                    if (!c.GetValueWithProperty(Columns[i].DataPropertyName).isNull())
                    {
                        isNull = false;
                        break;
                    }
                }
                if (isNull)
                {
                    c.Flag = TF.Del;
                }
            }
            #region まとめて削除
            list.ForEach(act);
            #endregion まとめて削除

            // Filtering is paused while Del rows leave the grid list and every HostVRFDic list,
            // and the filter is reapplied if CanUseFilter, then resumed.
            if (list.Any(c => c.Flag == TF.Del))
            {
                IsStoppingFilter = true;
                list.RemoveAll(c => c.Flag == TF.Del);
                MDB.DB.HostVRFDic.Values.ForEach(c => c.RemoveAll(d => d.Flag == TF.Del));
                if (CanUseFilter)
                {
                    this.FiltedDGV();
                }

                IsStoppingFilter = false;
            }
        }

        /// <summary>
        /// Sorting as InputOrder.
        /// </summary>
        private void InitialSort()
        {
            // Orders rows by the IsInPhycalTopology property through GetSortRev, then refreshes
            // the filtered view while filtering is paused.
            var col = Columns[ILinPhy];
            var list = this.GetDataList();
            IsStoppingFilter = true;
            list.Sort((a, b) => COM.GetSortRev(a, b, col.DataPropertyName));
            this.FiltedDGV();
            IsStoppingFilter = false;
        }

        /// <inheritdoc/>
        protected override void SetIL()
        {
            // Resolves each column index from the ItemsVRF property name. Until SetIL runs, these
            // fields hold 0, the int default, so every check above depends on it having run.
            ILhostName = this.GetIndex(nameof(ItemsVRF.HostName));
            ILfreeName = this.GetIndex(nameof(ItemsVRF.FreeName));
            ILvrf = this.GetIndex(nameof(ItemsVRF.VrfName));
            ILid = this.GetIndex(nameof(ItemsVRF.ID));
            ILinPhy = this.GetIndex(nameof(ItemsVRF.IsInPhycalTopology));
            ILnote = this.GetIndex(nameof(ItemsVRF.Note));
        }
    }
}
