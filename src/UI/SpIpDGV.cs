/*
 * Shows the IP assignment rows held in MDB.DB.IPDL in an editable grid built on CcDataGridView,
 * and adds the checks, sorting and navigation specific to those rows. The constructor hooks two
 * check delegates into the base, adds double-click and editing handlers and a context menu item.
 * Every handler finds its columns through indexes that SetIL resolves by property name. Sorting
 * reorders the shared MDB.DB.IPDL list in place and then filters the grid again. Filter is set to
 * 0 for ordinary rows and 2 for summarized rows, both in Initialize and after a double-click.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using System;
using System.Linq;
using System.Windows.Forms;
using GN = NetworkDesignAutomation.Properties.Resources;

namespace NetworkDesignAutomation.UI
{
    public class SpIpDGV : CcDataGridView<ItemsIPDL>
    {
        #region bind info & Action

        /// <summary>
        /// Column indexes, set only in SetIL from each column's data property name; until SetIL has
        /// run they are all 0, so handlers would point at the first column.
        /// </summary>
        int ILli, ILhost, ILvrf, ILsvi, ILhostVR, ILip, ILlen, ILvip, ILv6ip, ILv6len, ILv6vip, ILfree, ILvrfFree, ILid;

        /// <summary>
        /// Starts as an empty delegate so the double-click handler can call it without a null
        /// check; the owner replaces it to open an editor for the segment or VRF object it is
        /// given.
        /// </summary>
        public Action<BsItemsObject> OpenHostEdit = delegate (BsItemsObject a) { };

        #endregion bind info & Action

        public SpIpDGV()
            : base(true)
        {
            // Hooks the per-cell check and the whole-list check into the base class's delegates.
            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
            this.CellDoubleClick += SpIpDGV_CellDoubleClick;
            this.EditingControlShowing += SpIpDGV_EditingControlShowing;
            AddContextMenu();
        }

        private void SpIpDGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox)
            {
                TextBox tb = (TextBox)e.Control;
                // Auto-complete is offered only in the IPv4 address and VIP columns; every other
                // text cell has it turned off, because DataGridView reuses one editing TextBox
                // across cells and would otherwise keep the previous suggestions.
                if (this.CurrentCell.ColumnIndex == ILip || this.CurrentCell.ColumnIndex == ILvip)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    // The hidden ID cell links the grid row back to its ItemsIPDL, whose segment
                    // supplies the address list used for suggestions.
                    string id = this[ILid, this.CurrentCell.RowIndex].ValStr();
                    var seg = MDB.DB.IPDL.First(c => c.ID == id.ParseEx(-1)).SegmentCS;
                    // Skip(1) leaves the first entry of the subnet's address list out of the
                    // suggestions.
                    // A row typed into the new-row line has no segment yet, so nothing to suggest.
                    if (seg?.SegCS != null) tb.AutoCompleteCustomSource = seg.SegCS.IPlist.Skip(1).Drop(1).ToAutoCompleteSource();
                    return;
                }
                tb.AutoCompleteMode = AutoCompleteMode.None;
            }
        }

        public override void ActionTrim()
        {
            ActionTrim(false);
        }

        #region Common Function

        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            // Returns true only when all four collections (IP rows, the host VRF dictionary, VLANs
            // and segments) match between currentDB and MDB.DB, stopping at the first mismatch.
            if (!COM.CheckIsMatchBindLists<ItemsIPDL>(currentDB.IPDL, MDB.DB.IPDL))
            { return false; }

            if (!COM.CheckIsMatchDics<int, SortableBindingList<ItemsVRF>>(currentDB.HostVRFDic, MDB.DB.HostVRFDic))
            { return false; }

            if (!COM.CheckIsMatchBindLists<ItemsVlan>(currentDB.VlanDL, MDB.DB.VlanDL))
            { return false; }

            if (!COM.CheckIsMatchBindLists<ItemsSegDL>(currentDB.SegDL, MDB.DB.SegDL))
            { return false; }

            return true;
        }

        public override void Initialize()
        {
            // Every row's Filter is reset to 0 and then summarized rows are set to 2 before the
            // list is bound, so no value left from an earlier session survives.
            MDB.DB.IPDL.ForEach(c =>
            {
                c.Filter = 0;
            });

            foreach (var item in MDB.DB.IPDL.Where(c => c is ItemsSummarizedIPDL))
            {
                item.Filter = 2;
            }

            base.Initialize(MDB.DB.IPDL, true, true, true);
            // The LI column is shown only when the configuration's useEnv setting is on.
            Columns[ILli].Visible = Property.cfg.data.useEnv;
        }

        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A header cell has index -1, so it is skipped.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }

            // An SVI cell in a row flagged NoVlan gets a green background and the NoVlan hint as
            // its tooltip. The early return keeps the base formatting from overwriting that style.
            if (e.ColumnIndex == ILsvi && this[ILflag, e.RowIndex].Value.CompInt(TF.NoVlan))
            {
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = System.Drawing.Color.LightGreen;
                this[e.ColumnIndex, e.RowIndex].ToolTipText = DGVinfo.hint[TF.NoVlan];
                return;
            }

            base.DGV_CellFormatting(sender, e);
        }

        #endregion Common Function

        #region Event Function

        /// <summary>
        /// Double-clicking an IP, prefix or VIP cell opens the segment whose NetAddress equals the
        /// network computed from the row's IP and prefix. Any other column opens the VRF whose
        /// HostVRF matches the row's HostVR. If nothing matches, the method returns before the
        /// filter reset below.
        /// </summary>
        private void SpIpDGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex<0) { return; }

            if (e.ColumnIndex == ILip || e.ColumnIndex == ILlen || e.ColumnIndex == ILvip)
            {
                var ip = this[ILip, e.RowIndex].ValStr();
                var len = this[ILlen, e.RowIndex].ValStr();
                var net = COM.GetNetwork(ip, len);
                var seg = MDB.DB.SegDL.FirstOrDefault(c => c.NetAddress == net);

                if (seg == null) { return; }
                OpenHostEdit(seg);
            }
            else
            {
                var hVR = this[ILhostVR, e.RowIndex].ValStr();
                var vrf = MDB.DB.VRFDL.FirstOrDefault(c => c.HostVRF == hVR);

                if (vrf == null) { return; }
                OpenHostEdit(vrf);
            }

            // Once OpenHostEdit returns, the same filter marking as in Initialize is applied
            // again, and the grid is repainted.
            MDB.DB.IPDL.Where(c => c.Filter == 2)
                .ForEach(c => c.Filter = 0); // back to 0 state

            foreach (var item in MDB.DB.IPDL.Where(c => c is ItemsSummarizedIPDL))
            {
                item.Filter = 2;
            }

            this.Refresh();
        }

        private void ActionAddorDelColumns(object sender, EventArgs e)
        {
            // The column definition dialog is shown modally, and the using block disposes it after
            // it closes.
            using (var frm = new FormColumnDefine(this))
            {
                frm.ShowDialog();
            }
        }

        #endregion Event Function

        #region Action for DB & edit

        /// <summary>
        /// Runs over the whole list rather than one cell. Each row first gets FlagToUpdate. Then
        /// every row in a group of two or more rows with the same HostSVI is flagged NotUnique.
        /// Then a checkable row whose host has a visible grid entry but lacks the SVI's VLAN is
        /// flagged NoVlan, which overrides NotUnique because it is assigned later. The grid is
        /// repainted only if some row has Update equal to 1, and Update is then cleared on every
        /// row. The method always returns 0.
        /// </summary>
        private int ActionCheckInputDataIndividual()
        {
            MDB.DB.IPDL.ForEach(c => c.FlagToUpdate());

            foreach (var item in MDB.DB.IPDL
                                   .GroupBy(c => c.HostSVI)
                                   .Where(c => c.Count() >= 2))
            {
                foreach (var v in item)
                {
                    v.Flag = TF.NotUnique;
                }
            }

            foreach (var item in MDB.DB.IPDL.Where(c => c.CanCheckVlan))
            {
                if (item.ObjectCS.MyHost.GridDic.Any(c => c.IsVisible)
                    && !item.ObjectCS.MyHost.Vlans.Contains(item.SVI.Replace("v", "")))
                {
                    item.Flag = TF.NoVlan;
                }
            }

            if (MDB.DB.IPDL.Any(c => c.Update == 1))
            {
                this.Refresh();
            }

            MDB.DB.IPDL.ForEach(c => c.Update = 0);

            return 0;
        }

        /// <summary>
        /// Returns 0 to accept the value or a nonzero code from the CFV checks, such as
        /// CEM.ErrFormatLI. A null formatted value and any column not listed below are accepted.
        /// </summary>
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            if (e.FormattedValue.isNull()) { return 0; }

            string s = e.FormattedValue.ToString();

            if (e.ColumnIndex == ILli)
            {
                if (!CFV.CheckIsValidLargeItem(s)) { return CEM.ErrFormatLI; }
            }
            else if (e.ColumnIndex == ILvrf)
            {
                // During CellValidating, Value still holds the value before the edit, so pre is
                // the old value and s is the new input.
                string pre = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                string host = this[ILhost, e.RowIndex].Value?.ToString() ?? "";
                return CFV.CheckIsValidVrfName(s, pre, host);
            }
            else if (e.ColumnIndex == ILsvi)
            {
                string pre = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                string host = this[ILhostVR, e.RowIndex].Value?.ToString() ?? "";
                return CFV.CheckIsValidSVI(s, pre, host);
            }
            else if (e.ColumnIndex == ILip)
            {
                var ip = this[e.ColumnIndex, e.RowIndex].ValStr();
                var len = this[ILlen, e.RowIndex].ValStr();
                // The segment built from the row's current IP and prefix is passed as old, so the
                // check can compare the new address with the existing segment.
                var old = CCF.GetCSSeg(ip, len);
                return CFV.CheckIsValidIP(s, ip, old);
            }
            else if (e.ColumnIndex == ILv6ip)
            {
                var ip = this[e.ColumnIndex, e.RowIndex].ValStr();
                var len = this[ILv6len, e.RowIndex].ValStr();
                var old = CCF.GetCSIPv6Seg(ip, len);
                return CFV.CheckIsValidv6IP(s, ip, old);
            }
            else if (e.ColumnIndex == ILvip)
            {
                var ip = this[ILip, e.RowIndex].ValStr();
                var len = this[ILlen, e.RowIndex].ValStr();
                // A VIP is checked against the segment built from the row's own IP and prefix, not
                // against the VIP cell.
                return CFV.CheckIsValidVIP(s, CCF.GetCSSeg(ip, len));
            }
            else if (e.ColumnIndex == ILv6vip)
            {
                var ip = this[ILv6ip, e.RowIndex].ValStr();
                var len = this[ILv6len, e.RowIndex].ValStr();
                return CFV.CheckIsValidv6VIP(s, CCF.GetCSIPv6Seg(ip, len));
            }
            else if (e.ColumnIndex == ILhost)
            {
                string pre = this[e.ColumnIndex, e.RowIndex].ValStr();
                return CFV.CheckIsValidHost(s, pre);
            }
            else if (e.ColumnIndex == ILfree)
            {
                return CFV.CheckIsValidFreeName(s);
            }
            else if (e.ColumnIndex == ILvrfFree)
            {
                return CFV.CheckIsValidFreeName(s);
            }

            return 0;
        }

        #endregion Action for DB & edit

        #region Sort with IP & SVI

        /// <summary>
        /// Only columns with programmatic sort mode are handled. The header glyph works as a
        /// toggle. When it is None or Ascending, rows are sorted with a before b and the glyph is
        /// set to Descending; otherwise the order is reversed and the glyph is set to Ascending. So
        /// the first click sorts ascending and the next one reverses it.
        /// </summary>
        protected override void SortWithProgram(int colIndex)
        {
            var col = Columns[colIndex];
            if (col.SortMode == DataGridViewColumnSortMode.Programmatic)
            {
                IsStoppingFilter = false;
                // dt is the shared MDB.DB.IPDL list itself, so sorting reorders the data and not
                // only the view. FiltedDGV then applies the filter again to the new order.
                SortableBindingList<ItemsIPDL> dt = MDB.DB.IPDL;
                if (col.HeaderCell.SortGlyphDirection == SortOrder.None
                    || col.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                {
                    if (colIndex == ILhost) { CustomSortWithHost(dt); }
                    else if (colIndex == ILsvi) { CustomSortWithSVI(dt); }
                    else if (colIndex == ILip) { CustomSortWithIP(dt); }
                    else if (colIndex == ILv6ip) { CustomSortWithv6IP(dt); }
                    else if (colIndex == ILvip) { CustomSortWithVIP(dt); }
                    else if (colIndex == ILv6vip) { CustomSortWithv6VIP(dt); }
                    else { dt.Sort((a, b) => COM.GetSort(a, b, col.DataPropertyName)); }

                    col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                else
                {
                    if (colIndex == ILhost) { CustomSortRevWithHost(dt); }
                    else if (colIndex == ILsvi) { CustomSortRevWithSVI(dt); }
                    else if (colIndex == ILip) { CustomSortRevWithIP(dt); }
                    else if (colIndex == ILv6ip) { CustomSortRevWithv6IP(dt); }
                    else if (colIndex == ILvip) { CustomSortRevWithVIP(dt); }
                    else if (colIndex == ILv6vip) { CustomSortRevWithv6VIP(dt); }
                    else { dt.Sort((a, b) => COM.GetSort(b, a, col.DataPropertyName)); }

                    col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                this.FiltedDGV();
                IsStoppingFilter = false;
            }
        }

        #endregion Sort with IP & SVI

        #region Sort function group

        private void CustomSortWithHost(SortableBindingList<ItemsIPDL> dt)
        {
            dt.Sort((a, b) => { return CompareCustomHost(a, b); });
        }

        private void CustomSortRevWithHost(SortableBindingList<ItemsIPDL> dt)
        {
            dt.Sort((a, b) => { return CompareCustomHost(b, a); });
        }

        /// <summary>
        /// Orders rows by host name, then by VRF name, then by port order, so rows of one host and
        /// VRF stay grouped.
        /// </summary>
        private int CompareCustomHost(ItemsIPDL a, ItemsIPDL b)
        {
            int rv = 0;
            rv = a.HostName.CompareTo(b.HostName);
            if (rv != 0) { return rv; }

            rv = a.VRFname.CompareTo(b.VRFname);
            if (rv != 0) { return rv; }

            rv = CompareCustomPortName(a, b);
            return rv;
        }

        private void CustomSortWithSVI(SortableBindingList<ItemsIPDL> dl)
        {
            dl.Sort((a, b) => { return CompareCustomPortName(a, b); });
        }

        private void CustomSortRevWithSVI(SortableBindingList<ItemsIPDL> dl)
        {
            dl.Sort((a, b) => { return CompareCustomPortName(b, a); });
        }

        /// <summary>
        /// Orders by PortStr first, and breaks ties with PortNum.
        /// </summary>
        private int CompareCustomPortName(ItemsIPDL a, ItemsIPDL b)
        {
            int rv = 0;
            rv = a.PortStr.CompareTo(b.PortStr);
            if (rv != 0) { return rv; }
            rv = a.PortNum.CompareTo(b.PortNum);
            return rv;
        }

        private void CustomSortRevWithIP(SortableBindingList<ItemsIPDL> dl)
        {
            dl.Sort((a, b) => { return CompareCustomWithIP(b, a); });
        }

        private void CustomSortRevWithv6IP(SortableBindingList<ItemsIPDL> dl)
        {
            dl.Sort((a, b) => { return CompareCustomWithv6IP(b, a); });
        }

        private void CustomSortWithIP(SortableBindingList<ItemsIPDL> dl)
        {
            dl.Sort((a, b) => { return CompareCustomWithIP(a, b); });
        }

        private void CustomSortWithv6IP(SortableBindingList<ItemsIPDL> dl)
        {
            dl.Sort((a, b) => { return CompareCustomWithv6IP(a, b); });
        }

        private int CompareCustomWithIP(ItemsIPDL a, ItemsIPDL b)
        {
            uint ia = COM.GetIP10(a.IPAddress);
            uint ib = COM.GetIP10(b.IPAddress);
            return ia.CompareTo(ib);
        }

        /// <summary>
        /// IPv6 addresses are compared as CsIPv6seg values built with the row's v6 prefix. When
        /// neither IsLower nor IsUper holds, the rows count as equal.
        /// </summary>
        private int CompareCustomWithv6IP(ItemsIPDL a, ItemsIPDL b)
        {
            CsIPv6seg ia = CCF.GetCSIPv6Seg(a.v6IPAddress, a.v6Prefix);
            CsIPv6seg ib = CCF.GetCSIPv6Seg(b.v6IPAddress, b.v6Prefix);
            if (ia.IsLower(ib)) return -1;
            if (ia.IsUper(ib)) return 1;
            return 0;
        }

        private void CustomSortRevWithVIP(SortableBindingList<ItemsIPDL> dl)
        {
            dl.Sort((a, b) => { return CompareCustomWithVIP(b, a); });
        }

        private void CustomSortRevWithv6VIP(SortableBindingList<ItemsIPDL> dl)
        {
            dl.Sort((a, b) => { return CompareCustomWithv6VIP(b, a); });
        }

        private void CustomSortWithVIP(SortableBindingList<ItemsIPDL> dl)
        {
            dl.Sort((a, b) => { return CompareCustomWithVIP(a, b); });
        }

        private void CustomSortWithv6VIP(SortableBindingList<ItemsIPDL> dl)
        {
            dl.Sort((a, b) => { return CompareCustomWithv6VIP(a, b); });
        }

        private int CompareCustomWithVIP(ItemsIPDL a, ItemsIPDL b)
        {
            uint ia = COM.GetIP10(a.VIP);
            uint ib = COM.GetIP10(b.VIP);
            return ia.CompareTo(ib);
        }

        private int CompareCustomWithv6VIP(ItemsIPDL a, ItemsIPDL b)
        {
            // v6 VIPs are paired with the row's v6Prefix, the same prefix that is used for the v6
            // address.
            CsIPv6seg ia = CCF.GetCSIPv6Seg(a.v6VIP, a.v6Prefix);
            CsIPv6seg ib = CCF.GetCSIPv6Seg(b.v6VIP, b.v6Prefix);
            if (ia.IsLower(ib)) return -1;
            if (ia.IsUper(ib)) return 1;
            return 0;
        }

        #endregion Sort function group

        #region Context menu

        /// <summary>
        /// Visibility is decided again each time the menu opens, so the column item appears only
        /// while HasUserCol is true.
        /// </summary>
        private void AddContextMenu()
        {
            var AddorDelColumns = new ToolStripMenuItem();
            AddorDelColumns.Text = GN.Str_ColAddDel;
            AddorDelColumns.Click += ActionAddorDelColumns;
            this.ContextMenuStrip.Items.Add(AddorDelColumns);
            this.ContextMenuStrip.Opening += (sender, e) =>
            {
                AddorDelColumns.Visible = false;
                if (this.HasUserCol)
                {
                    AddorDelColumns.Visible = true;
                }
            };
        }

        #endregion Context menu

        /// <summary>
        /// Each index comes from GetIndex with the column's data property name. Every handler above
        /// depends on these values being set before it runs.
        /// </summary>
        protected override void SetIL()
        {
            ILli = this.GetIndex("LI");
            ILhost = this.GetIndex("HostName");
            ILvrf = this.GetIndex("VRFname");
            ILsvi = this.GetIndex("SVI");
            ILhostVR = this.GetIndex("HostVR");
            ILip = this.GetIndex("IPAddress");
            ILlen = this.GetIndex("Prefix");
            ILvip = this.GetIndex("VIP");
            ILv6ip = this.GetIndex("v6IPAddress");
            ILv6len = this.GetIndex("v6Prefix");
            ILv6vip = this.GetIndex("v6VIP");
            ILfree = this.GetIndex("FreeName");
            ILvrfFree = this.GetIndex("VrfFree");
            ILid = this.GetIndex("ID");
        }
    }
}
