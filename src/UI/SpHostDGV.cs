/*
 * Provides an editable grid over the host list MDB.DB.HostDL, bound through the CcDataGridView
 * base class. SetIL looks up each column's index by its property name. Formatting, validation,
 * double-click, autocomplete and delete handlers then branch on those stored indexes. Initialize
 * resets row filter values, binds the list and hides the environment columns when config useEnv is
 * off. After edits, ActionCheckInputDataIndividual flags rows with duplicate host names or unknown
 * login types, then clears every row's Update mark. Work outside the grid, such as opening
 * editors, collecting information or redrawing, goes through public delegates that do nothing
 * until a caller replaces them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Extensions;
using CommonClass;

namespace NetworkDesignAutomation.UI
{
    public class SpHostDGV : CustomControl.CcDataGridView<DataBase.ItemsHostDL>
    {
        /// <summary>
        /// Column indexes set in SetIL from property names. Every handler below compares
        /// e.ColumnIndex or CurrentCell.ColumnIndex against these fields.
        /// </summary>
        public int ILhostName;
        int ILobjType;
        int ILfreeName;
        int ILmgmtIP;
        public int ILloginType;
        int ILsummarizeID;
        int ILdevice;
        int ILrack;
        int ILmountPosition;
		int ILloginPass;
        int ILenPass;
		int ILplace;
        int ILloginID;
        int ILusedEnv;
        int ILusedVrfEnv;

        /// <summary>
        /// Calls COM.GetValidLoginTypes on each read, so the login-type autocomplete list reflects
        /// the valid types at the moment editing starts.
        /// </summary>
        protected IEnumerable<string> loginTypes { get { return COM.GetValidLoginTypes(); } }

        /// <summary>
        /// Called by ActionCheckInputDataIndividual after a refresh, only when at least one row had
        /// Update == 1.
        /// </summary>
        public Action ActionDraw = () => { };

        /// <summary>
        /// Keys of MDB.RDB whose first TypeDL entry has UseInfoInHost set. Login ID and password
        /// cells are editable only for these login types. It stays null until Initialize runs,
        /// which is why DGV_CellFormatting checks NotNull before using it.
        /// </summary>
        List<string> CanInputPassloginTypes;
        public Action OpenLoginTypeEdit = () => { };
        public Action<DataBase.BsItemsObject> OpenHostEdit = (a) => { };
        public Action<string> OpenDeviceEdit = (a) => { };
        public Action<string> ActionOpenRackTab = s => { };
        /// <summary>
        /// The int this delegate returns is ignored by both callers in this class.
        /// </summary>
        public Func<string, int> ActionCollectInformation = a => { return 0; };

        /// <summary>
        /// Wires the editing, double-click and validation hooks into the base grid, then adds two
        /// items to the ContextMenuStrip the base already provides.
        /// </summary>
        public SpHostDGV() : base(true)
        {
            this.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DGV_EditingControlShowing);
            CellDoubleClick += SpHostDGV_CellDoubleClick;
            CheckDataIsValid = this.ActionCheckDataIsValid;
            CheckInputDataIndividual = this.ActionCheckInputDataIndividual;

            AddContextMenu();
        }

        public override void ActionTrim()
        {
            // Forwards to the base overload with false.
            base.ActionTrim(false);
        }

        /// <summary>
        /// Returns false as soon as currentDB.HostDL and the live MDB.DB.HostDL fail
        /// COM.CheckIsMatchBindLists; otherwise returns true. A null argument throws instead of
        /// being treated as changed.
        /// </summary>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (currentDB == null)
            {
                throw new ArgumentNullException();
            }

            if (!COM.CheckIsMatchBindLists(currentDB.HostDL, MDB.DB.HostDL))
            {
                return false;
            }

            return true;
        }

        public override void Initialize()
        {
            // Built before binding so that the formatting pass that runs during binding can
            // already use the list.
            CanInputPassloginTypes = (from c in MDB.RDB where c.Value.TypeDL.NotNull() && c.Value.TypeDL[0].UseInfoInHost select c.Key).ToList();
            // Every row starts at filter value 0, and ItemsSummarizedHost rows are then set to 2.
            // Because the second step depends on the reset, the order matters.
            MDB.DB.HostDL.ForEach(c => c.Filter = 0);
            foreach (var item in MDB.DB.HostDL.Where(c => c is DataBase.ItemsSummarizedHost))
            {
                item.Filter = 2;
            }
            base.Initialize(MDB.DB.HostDL, true, true, false);
            // Hides the two environment columns when config useEnv is off. This runs after
            // binding, so the columns and their stored indexes exist.
            if (!Property.cfg.data.useEnv)
            {
                this.Columns[ILusedEnv].Visible = false;
                this.Columns[ILusedVrfEnv].Visible = false;
            }
        }


        /// <summary>
        /// Context-menu handler that reads the host name from the current row. The menu's Opening
        /// handler enables this item only when a current cell exists.
        /// </summary>
        private void CollectInformation(object sender, EventArgs e)
        {
            string host = this[ILhostName, this.CurrentCell.RowIndex].ValStr();
            ActionCollectInformation(host);
        }


        /// <summary>
        /// Chooses an action by the clicked column. Login type opens the login-type editor, device
        /// opens the device editor, and rack opens the rack tab. Management IP may start
        /// information collection; any other column opens the host editor. Header clicks (index -1)
        /// are ignored.
        /// </summary>
        private void SpHostDGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex == ILloginType)
            {
                OpenLoginTypeEdit();
                return;
            }
            if (e.ColumnIndex == ILdevice)
            {
                string dev = this[ILdevice, e.RowIndex].ValStr();
                OpenDeviceEdit(dev);
                return;
            }
            if (e.ColumnIndex == ILmgmtIP)
            {
                // Collection is offered only when the IP and login type are both filled and the
                // flag is Normal. If any of these fails, control falls through past the rack check
                // to the host-editor block. For example, double-clicking an empty IP cell opens
                // the host editor.
                if (this[ILmgmtIP, e.RowIndex].ValStr().NotNull()
                    && this[ILloginType, e.RowIndex].ValStr().NotNull()
                    && this[ILflag, e.RowIndex].ValStr().Comp(Common.TF.Normal))
                {
                    string host = this[ILhostName, e.RowIndex].ValStr();
                    if (Common.CEM.Q(Common.CEM.CollectInfo, host) == DialogResult.Yes)
                    {
                        ActionCollectInformation(host);
                        return;
                    }
                    return;
                }
            }
            if (e.ColumnIndex == ILrack)
            {
                string rack = this[ILrack, e.RowIndex].ValStr();
                ActionOpenRackTab(rack);
                return;
            }

            {
                string host = this[ILhostName, e.RowIndex].ValStr();
                // The host is looked up by name, so when names are duplicated the first matching
                // entry is edited. If there is no match, the method returns early and the Refresh
                // below is skipped.
                DataBase.ItemsHostDL h = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == host);
                if (h == null)
                {
                    return;
                }
                OpenHostEdit(h);
            }
            this.Refresh();
        }

        /// <summary>
        /// Sets up autocomplete on the TextBox editing control for the cell being edited. The grid
        /// reuses that control across cells, so the final line turns autocomplete off for every
        /// other column.
        /// </summary>
        private void DGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox)
            {
                TextBox tb = (TextBox)e.Control;

                if (this.CurrentCell.ColumnIndex == ILobjType)
                {
					tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tb.AutoCompleteCustomSource = Property.cfg.data.DB.ObjDL.Select(c => c.ObjType).ToAutoCompleteSource();
                    return;
                }
                if (this.CurrentCell.ColumnIndex == ILdevice)
                {
					tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tb.AutoCompleteCustomSource = MDB.DB.DeviceDL.Select(c => c.DeviceName).ToAutoCompleteSource();
                    return;
                }
                if (this.CurrentCell.ColumnIndex == ILloginType)
                {
					tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tb.AutoCompleteCustomSource = loginTypes.ToAutoCompleteSource();
                    return;
                }
                if (this.CurrentCell.ColumnIndex == ILrack)
                {
					tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tb.AutoCompleteCustomSource = MDB.DB.RackDL.Select(c => c.RackName).ToAutoCompleteSource();
                    return;
                }
                if (this.CurrentCell.ColumnIndex == ILfreeName)
                {
					tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    // Trailing digits are stripped from existing free names, so a stored "edge12"
                    // is suggested as "edge".
                    tb.AutoCompleteCustomSource = MDB.DB.HostDL.Where(c => c.FreeName.NotNull()).Select(c => Regex.Replace(c.FreeName, @"\d+$", "")).ToAutoCompleteSource();
                    return;
                }
                tb.AutoCompleteMode = AutoCompleteMode.None;
            }
        }

        /// <summary>
        /// Columns handled here return early and never reach base.DGV_CellFormatting. Only columns
        /// that fall through get the base styling.
        /// </summary>
        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException();
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // Colours the login-type cell pink and adds the ErrLogin hint when the row's flag is
            // ErrLogin, as set by ActionCheckInputDataIndividual.
            if (e.ColumnIndex == ILloginType && base[ILflag, e.RowIndex].Value.CompInt(Common.TF.ErrLogin))
            {
                base[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightPink;
                base[e.ColumnIndex, e.RowIndex].ToolTipText = Common.DGVinfo.hint[Common.TF.ErrLogin];
                return;
            }
            // Shows non-empty passwords as "*****" and puts the stored text in the tooltip.
            // Because this branch returns early, the read-only rule below runs only for empty
            // password cells and for LoginID.
            if (e.ColumnIndex == ILloginPass || e.ColumnIndex == ILenPass)
            {
                if ((e.Value.ValStr()).NotNull())
                {
                    base[e.ColumnIndex, e.RowIndex].ToolTipText = e.Value.ValStr();
                    e.Value = "*****";
                    return;
                }
            }
            if (e.ColumnIndex == ILloginPass || e.ColumnIndex == ILenPass || e.ColumnIndex == ILloginID)
            {
                string logintype = base[ILloginType, e.RowIndex].ValStr();
                // The three login fields become editable only when the row's login type is in
                // CanInputPassloginTypes. Otherwise they are made read-only, greyed and given the
                // login hint.
                if (logintype.NotNull() && CanInputPassloginTypes.NotNull() && CanInputPassloginTypes.Contains(logintype))
                {
                    base[e.ColumnIndex, e.RowIndex].ReadOnly = false;
                    base[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                    base[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                }
                else
                {
                    base[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    base[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.FromArgb(235, 235, 235);
                    base[e.ColumnIndex, e.RowIndex].ToolTipText = Properties.Resources.Hint_loginInfo;
                }
                return;
            }
            if (e.ColumnIndex == ILsummarizeID)
            {
                // SummarizeID is editable only when the config reports that the row's device can
                // be summarized; otherwise it is locked and greyed like the login fields.
                if (!Property.cfg.GetCanSummarize(base[ILdevice, e.RowIndex].ValStr()))
                {
                    base[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    base[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.FromArgb(235, 235, 235);
                    base[e.ColumnIndex, e.RowIndex].ToolTipText = Properties.Resources.Hint_SummarizeID;
                }
                else
                {
                    base[e.ColumnIndex, e.RowIndex].ReadOnly = false;
                    base[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                    base[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                }
                return;
            }
            base.DGV_CellFormatting(sender, e);
        }

        void ActionAddorDelColumns(object sender, EventArgs e)
        {
            // Opens the column editor modally, and the using block disposes it after the dialog
            // closes.
            using (var form = new FormColumnDefine(this))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Hooked into the base class as CheckDataIsValid. Empty input and columns without a rule
        /// return 0; other columns return the code from the matching CFV check. The host-name check
        /// also receives the cell's current value alongside the new text.
        /// </summary>
        int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            string s = e.FormattedValue?.ToString() ?? "";
            if (s.Null())
            {
                return 0;
            }
            if (e.ColumnIndex == ILhostName)
            {
                string now = base[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                return Common.CFV.CheckIsValidHost(s, now);
            }
            if (e.ColumnIndex == ILobjType)
            {
                return Common.CFV.CheckIsValidObjType(s);
            }
            if (e.ColumnIndex == ILfreeName)
            {
                return Common.CFV.CheckIsValidFreeName(s);
            }
            if (e.ColumnIndex == ILmgmtIP)
            {
                return Common.CFV.CheckIsValidMgmtIP(s);
            }
            if (e.ColumnIndex == ILloginType)
            {
                return Common.CFV.CheckIsValidLoginType(s);
            }
            if (e.ColumnIndex == ILsummarizeID)
            {
                return Common.CFV.CheckSummarizeID(s);
            }
            if (e.ColumnIndex == ILmountPosition)
            {
                // An unchanged mount position returns 0 without a check. A changed one is checked
                // against the rack in the same row.
                if (s == this[e.ColumnIndex, e.RowIndex].ValStr())
                {
                    return 0;
                }
                string rack = this[ILrack, e.RowIndex].ValStr();
                return Common.CFV.CheckIsValidMountPosition(s, rack);
            }
            return 0;
        }


        /// <summary>
        /// Hooked into the base class as CheckInputDataIndividual. Every row sharing a HostName
        /// with another row gets NotUnique, whether or not it was updated. Duplicates are flagged
        /// first, so those rows are no longer Normal and skip the login check. For example, two
        /// "sw1" rows both become NotUnique and neither gets ErrLogin.
        /// </summary>
        protected virtual int ActionCheckInputDataIndividual()
        {
            MDB.DB.HostDL.ForEach(c => c.FlagToUpdate());
            foreach (var item in MDB.DB.HostDL.GroupBy(c => c.HostName).Where(c => c.Count() >= 2))
            {
                foreach (var oneHost in item)
                {
                    oneHost.Flag = Common.TF.NotUnique;
                }
            }
            // An updated row that is still Normal gets ErrLogin when its non-empty login type is
            // not a key of MDB.RDB.
            MDB.DB.HostDL.Where(c => c.Update == 1 && c.Flag == Common.TF.Normal && c.LoginType.NotNull() && !MDB.RDB.Keys.Contains(c.LoginType)).ForEach(c => c.Flag = Common.TF.ErrLogin);


            if (MDB.DB.HostDL.Any(c => c.Update == 1))
            {
                this.Refresh();
                ActionDraw();
            }
            // Clears Update on every row, so the next call reacts only to rows changed after this
            // point.
            MDB.DB.HostDL.ForEach(c => c.Update = 0);
            return 0;
        }


        protected override void ActionDelete()
        {
            // Tries row deletion first. Selected cells are cleared one by one only when no whole
            // row was selected and marked.
            if (!DeleteRowAction())
            {
                foreach (DataGridViewCell cell in SelectedCells)
                {
                    DeleteCellAction(cell);
                }
            }
        }

        /// <summary>
        /// Returns true when at least one selected row was marked Del. It also returns true when
        /// the user declines the confirmation, so no cell clearing follows. Rows already marked
        /// earlier in that pass stay marked.
        /// </summary>
        bool DeleteRowAction()
        {
            bool hasGiveAttension = false;
            bool hasUsedRow = false;
            for (int i = 0; i < Rows.Count; i++)
            {
                if (Rows[i].Selected)
                {
                    // Rows whose flag compares equal to 1 are marked Del without asking and
                    // without calling CFC.DeleteRelateRow.
                    if (this[ILflag, i].Value.CompInt(1))
                    {
                        this[ILflag, i].Value = Common.TF.Del;
                        hasUsedRow = true;
                        continue;
                    }
                    // The confirmation is asked at most once per call. After a Yes, every later
                    // selected row in the same pass is deleted without another prompt.
                    if (!hasGiveAttension && Common.CEM.Q(Common.CEM.DeleteASKMultiLine, "") != DialogResult.Yes)
                    {
                        return true;
                    }
                    hasGiveAttension = true;
                    this[ILflag, i].Value = Common.TF.Del;
                    CFC.DeleteRelateRow(this[ILhostName, i].Value?.ToString());
                    hasUsedRow = true;
                }
            }
            return hasUsedRow;
        }

        /// <summary>
        /// Checkbox cells are reset to 0 and ordinary cells to empty text. Each cleared cell marks
        /// its row with ILupdate = 1.
        /// </summary>
        void DeleteCellAction(DataGridViewCell cell)
        {
            // A new local on each call, so the confirmation is asked again for every host-name
            // cell deleted.
            bool hasGiveAttension = false;
            if (cell.OwningColumn.CellType == typeof(DataGridViewCheckBoxCell))
            {
                cell.Value = 0;
                this[ILupdate, cell.RowIndex].Value = 1;
                return;
            }
            if (cell.ColumnIndex != ILhostName)
            {
                cell.Value = "";
                this[ILupdate, cell.RowIndex].Value = 1;
                return;
            }

            // Related rows are removed, after a Yes, only when the row's GLN.F column compares
            // equal to 0. Otherwise the host name is just cleared.
            if (this[this.GetName(Common.GLN.F), cell.RowIndex].Value.CompInt(0))
            {
                if (!hasGiveAttension && Common.CEM.Q(Common.CEM.DeleteASKMultiLine, "") != DialogResult.Yes)
                {
                    return;
                }

                hasGiveAttension = true;
                CFC.DeleteRelateRow(cell.Value?.ToString());
                cell.Value = "";
            }
            else
            {
                cell.Value = "";
            }

            this[ILupdate, cell.RowIndex].Value = 1;
        }


        /// <summary>
        /// Each click alternates the sort direction. A None or Ascending glyph sorts with the (a,
        /// b) comparison and sets the glyph to Descending; otherwise it sorts reversed and sets it
        /// to Ascending. IsStoppingFilter stays true during the sort, and FiltedDGV then reapplies
        /// the filter to the new order.
        /// </summary>
        protected override void SortWithProgram(int colIndex)
        {
            DataGridViewColumn col = Columns[colIndex];
            if (col.SortMode == DataGridViewColumnSortMode.Programmatic)
            {
                IsStoppingFilter = true;
                CustomControl.SortableBindingList<DataBase.ItemsHostDL> dl = this.GetDataList<DataBase.ItemsHostDL>();
                if (col.HeaderCell.SortGlyphDirection == SortOrder.None || col.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                {
                    // Management IPs are compared as the unsigned integers from COM.GetIP10, not
                    // as text.
                    if (colIndex == ILmgmtIP)
                    {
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
        }

        void CustomSortRevWithIP(CustomControl.SortableBindingList<DataBase.ItemsHostDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithIP(b, a));
        }
        void CustomSortWithIP(CustomControl.SortableBindingList<DataBase.ItemsHostDL> dl)
        {
            dl.Sort((a, b) => CompareCustomWithIP(a, b));
        }
        int CompareCustomWithIP(DataBase.ItemsHostDL a, DataBase.ItemsHostDL b)
        {
            // Compares the two uint values with CompareTo. Swapping the arguments in
            // CustomSortRevWithIP reverses the order.
            uint aip = COM.GetIP10(a.MgmtIP);
            uint bip = COM.GetIP10(b.MgmtIP);
            return aip.CompareTo(bip);
        }


        /// <summary>
        /// Adds the collect-information and column-editor items to the context menu. Their Enabled
        /// and Visible states are recalculated each time the menu opens.
        /// </summary>
        private void AddContextMenu()
        {
            var collectInfoConItem = new ToolStripMenuItem()
            {
                Text = Properties.Resources.Str_Collect
            };
            collectInfoConItem.Click += CollectInformation;


            var AddorDelColumns = new ToolStripMenuItem()
            {
                Text = Properties.Resources.Str_ColAddDel,
            };
            AddorDelColumns.Click += ActionAddorDelColumns;

            this.ContextMenuStrip.Items.AddRange(new ToolStripItem[]
            {
                collectInfoConItem,
                AddorDelColumns
            });


            // The column editor item is shown only when HasUserCol is set. Collect is enabled only
            // when there is a current cell, the row has a management IP and login type, and the
            // flag is Normal, which is the same rule the double-click handler uses.
            this.ContextMenuStrip.Opening += (object sender, System.ComponentModel.CancelEventArgs e) =>
            {
                collectInfoConItem.Enabled = false;
                AddorDelColumns.Visible = false;
                if (HasUserCol)
                {
                    AddorDelColumns.Visible = true;
                }
                if (this.CurrentCell == null || this.CurrentCell.ColumnIndex < 0 || this.CurrentCell.RowIndex < 0)
                {
                    return;
                }

                string mgmtIP = this[ILmgmtIP, this.CurrentCell.RowIndex].ValStr();
                string login = this[ILloginType, this.CurrentCell.RowIndex].ValStr();
                string flag = this[ILflag, this.CurrentCell.RowIndex].ValStr();

                if (mgmtIP.Null() || login.Null() || !flag.CompInt(Common.TF.Normal))
                {
                    return;
                }

                collectInfoConItem.Enabled = true;
                return;
            };

        }

        /// <summary>
        /// Resolves each stored index with GetIndex by property name. A renamed property stops the
        /// matching column from being found here.
        /// </summary>
        protected override void SetIL()
        {
            ILrack = this.GetIndex("Rack");
            ILmountPosition = this.GetIndex("MountPosition");
            ILhostName = this.GetIndex("HostName");
            ILobjType = this.GetIndex("ObjType");
            ILfreeName = this.GetIndex("FreeName");
            ILmgmtIP = this.GetIndex("MgmtIP");
            ILloginType = this.GetIndex("LoginType");
            ILdevice = this.GetIndex("Device");
            ILenPass=this.GetIndex("EnPass");
			ILloginPass=this.GetIndex("LoginPass");
            ILplace=this.GetIndex("Place");
            ILloginID=this.GetIndex("LoginID");
            ILsummarizeID=this.GetIndex("SummarizeID");
            ILusedEnv = this.GetIndex("UsedEnvironment");
            ILusedVrfEnv = this.GetIndex("UsedVrfEnvironment");
        }

        /// <summary>
        /// This overload always reports the data as unchanged.
        /// </summary>
        public override bool CheckIsNotChangedData(AutoDeploy.DBmanual currentDB)
        {
            return true;
        }
    }
}
