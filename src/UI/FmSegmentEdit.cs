/*
 * Edits one segment's fields in a two-column grid of label and value, one row per field, with
 * extra tabs for its IPv4 and IPv6 address lists. Load removes each address tab whose collection
 * on the segment is null. Every tab change refills the selected tab's grid from the segment.
 * Value-column edits are checked per row before commit, then written into the segment, and all
 * value cells are reloaded from it. Double-clicking the network or VLAN row closes the form and
 * passes that value to a callback, and closing runs IpDGV.Export before the base closing logic.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public partial class FmSegmentEdit : BsEditBox
    {
        /// <summary>
        /// Row indices into SegmentDGV. They must match the order in which InitializeHostDGV adds
        /// rows: network, subnet, IPv6 network, description, VLAN, VLAN name, note.
        /// </summary>
        private readonly int rowNetAddress = 0;
        private readonly int rowSubnet = 1;
        private readonly int rowv6NetAddress = 2;
        private readonly int rowDescription = 3;
        private readonly int rowVlan = 4;
        private readonly int rowVlanName = 5;
        private readonly int rowNote = 6;
        /// <summary>
        /// The segment being edited. UpdateHostDGV writes grid edits straight into this object.
        /// </summary>
        private ItemsSegDL seg;

        /// <summary>
        /// Start as no-op lambdas, and both constructors replace them with the callbacks they are
        /// given.
        /// </summary>
        private Action<string> ActionOpenSegment = s => { };
        private Action<string> ActionOpenVlan = s => { };
        /// <summary>
        /// Newlines in seg.Text are replaced with two spaces so the title stays on one line.
        /// </summary>
        protected override string Title => Resources.Title_SegInfo + " - " + seg.Text.Replace(Environment.NewLine, "  ");

        /// <summary>
        /// This overload also passes a picture box and a draw action to the base class. The other
        /// overload passes only the segment.
        /// </summary>
        public FmSegmentEdit(ItemsSegDL seg, PictureBox pict, Action<bool, int> drawAction, Action<string> actionOpenSeg, Action<string> actionOpenVlan)
          : base(seg, pict, drawAction)
        {
            InitializeComponent();
            this.seg = seg;
            ActionOpenSegment = actionOpenSeg;
            ActionOpenVlan = actionOpenVlan;
        }

        public FmSegmentEdit(ItemsSegDL seg, Action<string> actionOpenSeg, Action<string> actionOpenVlan) : base(seg)
        {
            InitializeComponent();
            this.seg = seg;
            ActionOpenSegment = actionOpenSeg;
            ActionOpenVlan = actionOpenVlan;
        }

        /// <summary>
        /// Tabs are removed first, so ActionTabChange fills whichever tab is selected after the
        /// removal.
        /// </summary>
        private void FmObjectEdit_Load(object sender, EventArgs e)
        {
            if (seg.SegCS == null)
            {
                tabControl.TabPages.Remove(IpTab);
            }

            if (seg.v6SegCS == null)
            {
                tabControl.TabPages.Remove(Ipv6Tab);
            }

            ActionTabChange();
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ActionTabChange();
        }

        private void SegmentDGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            UpdateHostDGV(e.RowIndex);
        }

        /// <summary>
        /// Handles Ctrl+C and Ctrl+V by calling the grid's own copy or paste. Only IpDGV's KeyDown
        /// is wired to it.
        /// </summary>
        protected void DGV_KeyDown(object sender, KeyEventArgs e)
        {
            var dgv = sender as BsDataGridView;

            //ctrl+c
            if (e.Control && (e.KeyCode == Keys.C))
            {
                dgv.ActionCopy();
                return;
            }

            //ctrl+v
            if (e.Control && (e.KeyCode == Keys.V))
            {
                dgv.ActionPaste();
            }
        }

        /// <summary>
        /// A nonzero code from ActionCheckDataIsValid is shown by CEM.Msg, and the edit is
        /// cancelled, which discards the typed text. e.Cancel is not set.
        /// </summary>
        private void SegmentDGV_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var ret = ActionCheckDataIsValid(e);
            if (ret > 0)
            {
                CEM.Msg(ret, "", true);
                SegmentDGV.CancelEdit();
            }
        }

        /// <summary>
        /// Export runs on every close, including when the IP tab was removed in Load.
        /// </summary>
        protected override void FmObjectEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            IpDGV.Export();

            base.FmObjectEdit_FormClosing(sender, e);
        }

        /// <summary>
        /// Keeps the current cell in the value column by moving any label-cell selection to column
        /// 1 of the same row. Setting CurrentCell raises this event again, and the column check
        /// ends that second pass.
        /// </summary>
        private void DGV_SelectionChanged(object sender, EventArgs e)
        {
            if (SegmentDGV.CurrentCell == null || SegmentDGV.CurrentCell.RowIndex < 0 || SegmentDGV.CurrentCell.ColumnIndex < 0)
            {
                return;
            }

            if (SegmentDGV.CurrentCell.ColumnIndex == 1)
            {
                return;
            }

            SegmentDGV.CurrentCell = SegmentDGV[1, SegmentDGV.CurrentCell.RowIndex];
        }

        private void FmSegmentEdit_Shown(object sender, EventArgs e)
        {
            SegmentDGV.Focus();
        }

        /// <summary>
        /// Autocomplete is set up for each row.
        /// </summary>
        private void SegmentDGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (!(e.Control is TextBox))
            {
                return;
            }
            TextBox tb = (TextBox)e.Control;

            // 行ごとに設定する
            if (SegmentDGV.CurrentCell.RowIndex == rowNetAddress)
            {
                // For the network row, suggestions are the SegText values of segments whose IsUsed
                // is false.
                tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                tb.AutoCompleteCustomSource = MDB.DB.SegDL.Where(c => !(c.IsUsed)).Select(c => c.SegText).ToAutoCompleteSource();
            }
            else if (SegmentDGV.CurrentCell.RowIndex == rowVlan)
            {
                tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                tb.AutoCompleteSource = AutoCompleteSource.CustomSource;

                // Suggestions are the VLAN numbers that are not vacant in VlanDL and that no
                // segment already has. For example, non-vacant {10, 20, 30} with segments on {20}
                // gives 10 and 30. Except also drops duplicates.
                var v1col = MDB.DB.VlanDL.Where(c => !c.IsVacant).Select(c => c.VlanNo);
                var v2col = MDB.DB.SegDL.Select(c => c.Vlan);
                var col = v1col.Except(v2col);
                tb.AutoCompleteCustomSource = col.ToAutoCompleteSource();
            }
            else
            {
                // DataGridView can reuse the same editing TextBox for different cells, so settings
                // left by an earlier row must be cleared here.
                tb.AutoCompleteMode = AutoCompleteMode.None;
            }
        }

        /// <summary>
        /// Header cells have a negative index and are ignored.
        /// </summary>
        private void SegmentDGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (e.RowIndex == rowNetAddress)
            {
                // The value is read before Close, while the grid still exists. The callback runs
                // after the form is closed.
                var val = SegmentDGV[1, rowNetAddress].ValStr();
                Close();
                ActionOpenSegment(val);
            }
            else if (e.RowIndex == rowVlan)
            {
                var val = SegmentDGV[1, rowVlan].ValStr();
                Close();
                ActionOpenVlan(val);
            }
        }

        /// <summary>
        /// タブの種類ごとに処理を行う
        /// </summary>
        private void ActionTabChange()
        {
            // The segment grid is rebuilt, and the caret is put on the network value cell.
            if (tabControl.SelectedTab == SegTab)
            {
                InitializeHostDGV();
                SegmentDGV.CurrentCell = SegmentDGV[1, 0];
            }
            else if (tabControl.SelectedTab == IpTab)
            {
                IpDGV.Initialize(seg);
            }
            else if (tabControl.SelectedTab == Ipv6Tab)
            {
                Ipv6DGV.Initialize(seg);
            }
        }

        /// <summary>
        /// データが適切か確認
        /// </summary>
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // Returns 0 for valid, otherwise a message code. Only the value column is checked.
            if (e.ColumnIndex != 1)
            {
                return 0;
            }

            var val = e.FormattedValue?.ToString() ?? "";
            // When val.Null() holds, no check is made, so a value can be cleared.
            if (val.Null())
            {
                return 0;
            }

            if (e.RowIndex == rowNetAddress)
            {
                return CFV.CheckIsValidSegText(val);
            }
            else if (e.RowIndex == rowSubnet)
            {
                return CFV.CheckIsValidSubnet(val);
            }
            else if (e.RowIndex == rowVlan)
            {
                // The segment's current VLAN is passed along with the new value. Rows without a
                // branch here accept any text.
                return CFV.CheckIsValidVlan(val, seg.Vlan);
            }

            return 0;
        }

        /// <summary>
        /// HostDGVの初期化
        /// </summary>
        private void InitializeHostDGV()
        {
            // This row order defines the row index fields. Changing it without updating them would
            // make edits go to the wrong segment property.
            SegmentDGV.Rows.Clear();
            SegmentDGV.Rows.Add(new object[] { Resources.Label_Network, seg.SegText });
            SegmentDGV.Rows.Add(new object[] { Resources.Label_Subnet, seg.Subnet });
            SegmentDGV.Rows.Add(new object[] { Resources.Label_v6Network, seg.v6SegText });
            SegmentDGV.Rows.Add(new object[] { Resources.Label_NetDescription, seg.Description });
            SegmentDGV.Rows.Add(new object[] { "Vlan", seg.Vlan });
            SegmentDGV.Rows.Add(new object[] { Resources.Label_VlanDescription, seg.VlanName });
            SegmentDGV.Rows.Add(new object[] { Resources.Label_Note, seg.Note });

            // The label column can't be edited.
            SegmentDGV.Columns[0].ReadOnly = true;
        }

        /// <summary>
        /// 編集された行の値をセグメント情報に反映し、表示を更新する
        /// </summary>
        private void UpdateHostDGV(int rowIndex)
        {
            // Only the edited row's property is written. A null cell value writes null.
            if (rowIndex == rowNetAddress)
            {
                seg.SegText = SegmentDGV[1, rowNetAddress].Value?.ToString();
            }
            else if (rowIndex == rowv6NetAddress)
            {
                seg.v6SegText = SegmentDGV[1, rowv6NetAddress].Value?.ToString();
            }
            else if (rowIndex == rowSubnet)
            {
                seg.Subnet = SegmentDGV[1, rowSubnet].Value?.ToString();
            }
            else if (rowIndex == rowDescription)
            {
                seg.Description = SegmentDGV[1, rowDescription].Value?.ToString();
            }
            else if (rowIndex == rowVlan)
            {
                seg.Vlan = SegmentDGV[1, rowVlan].Value?.ToString();
            }
            else if (rowIndex == rowVlanName)
            {
                seg.VlanName = SegmentDGV[1, rowVlanName].Value?.ToString();
            }
            else if (rowIndex == rowNote)
            {
                seg.Note = SegmentDGV[1, rowNote].Value?.ToString();
            }

            // All seven value cells are reloaded from the segment, so the grid shows what the
            // segment properties return after the write, even if that differs from the typed text.
            SegmentDGV[1, rowNetAddress].Value = seg.SegText;
            SegmentDGV[1, rowv6NetAddress].Value = seg.v6SegText;
            SegmentDGV[1, rowSubnet].Value = seg.Subnet;
            SegmentDGV[1, rowVlan].Value = seg.Vlan;
            SegmentDGV[1, rowVlanName].Value = seg.VlanName;
            SegmentDGV[1, rowDescription].Value = seg.Description;
            SegmentDGV[1, rowNote].Value = seg.Note;
        }
    }
}
