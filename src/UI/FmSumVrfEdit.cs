/*
 * Edits one summarized VRF object in a three-tab dialog: the hosts in the summary, a two-column
 * property grid, and the IP list. On load and on every tab switch, ActionTabChange refills
 * whichever tab is selected from sumVRF and the shared database lists. Property-grid edits are
 * checked per row while validating, written into sumVRF when the edit ends, and the grid is then
 * re-read from the object. On closing, if no visible member VRF remains, the summary and any
 * emptied hosts are removed before the owner redraws.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.CustomControl;

namespace NetworkDesignAutomation.UI
{
	public partial class FmSumVrfEdit : BsEditBox
	{
		private ItemsSummarizedVRF sumVRF;
		protected override string Title { get => $"{Properties.Resources.Title_ObjectInfo} - {sumVRF.Text}"; }
		/// <summary>
		/// Row indices of the property grid; they must match the order in which InitializeHostDGV
		/// adds its five rows.
		/// </summary>
		private readonly int rowHostName = 0;
		private readonly int rowFree = 1;
		private readonly int rowType = 2;
		private readonly int rowVrfName = 3;
		private readonly int rowNote = 4;
		public FmSumVrfEdit(ItemsSummarizedVRF obj, PictureBox pict, Action<bool, int> drawAction) : base(obj, pict, drawAction)
		{
			InitializeComponent();
			sumVRF = obj;
			InHostsTab.Initialize(InHostsDGV.Export);
		}
		private void FmEdit_Load(object sender, EventArgs e)
		{
			ActionTabChange();
		}
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			ActionTabChange();
		}
		private void HostDGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			UpdateHostDGV(e.RowIndex);
		}
		protected void DGV_KeyDown(object sender, KeyEventArgs e)
		{
			var dgv = (BsDataGridView)sender;

			if (e.Control && e.KeyCode == Keys.C) dgv.ActionCopy();
			else if (e.Control && e.KeyCode == Keys.V) dgv.ActionPaste();
		}

		private void HostDGV_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// A positive value is a message id: it is shown and the edit is discarded.
			int errId = ActionCheckDataIsValid(e);
			if (errId > 0)
			{
				CEM.Msg(errId);
				HostDGV.CancelEdit();
			}
		}
		private void DGV_SelectionChanged(object sender, EventArgs e)
		{
			if (HostDGV.CurrentCell == null
				|| HostDGV.CurrentCell.RowIndex < 0
				|| HostDGV.CurrentCell.ColumnIndex < 0)
			{ return; }
			// Keeps the cursor on the value column; selecting a label cell moves it to column 1 of
			// the same row.
			if (HostDGV.CurrentCell.ColumnIndex == 1) return;
			HostDGV.CurrentCell = HostDGV[1, HostDGV.CurrentCell.RowIndex];
		}
		private void FmSumVrfEdit_Shown(object sender, EventArgs e)
		{
			InHostsDGV.Focus();
		}
		protected override void FmObjectEdit_FormClosing(object sender, FormClosingEventArgs e)
		{
			var tabControl = Controls.GetCcTabcontrol();
			// Closing is cancelled before anything is reset if the tab control refuses to be left.
			if (tabControl != null && !tabControl.ActionLeave()) { e.Cancel = true; return; }

			sumVRF.SetInitialize(true);
			sumVRF.SetSiInitialize(true);
			// Only runs the removal when no member VRF is visible apart from the summary.
			if (sumVRF.NotNullVrfs.Where(c => c.IsVisibleWithoutSum).Count() == 0)
			{
				sumVRF.Flag = TF.Del;
				foreach (var host in MDB.DB.HostDL.Where(c => c.VRFs.NotNull()))
				{
					host.VRFs.Where(c => c.Flag == TF.Del).ForEach(c => c.SetInitialize(true));
					host.VRFs.RemoveAll(c => c.Flag == TF.Del);
				}
				// Hosts with no visible grid entry and no VRFs left are flagged and removed, then
				// IP entries that point at this summary are dropped.
				MDB.DB.HostDL.Where(c => c.GridDic.All(d => !d.IsVisible) && c.VRFs.Null()).ForEach(c => c.Flag = TF.Del);
				MDB.DB.HostDL.RemoveAll(c => c.Flag == TF.Del);
				MDB.DB.IPDL.RemoveAll(c => c.ObjectCS.ID == sumVRF.ID);
			}
			InitializeObjects();
			drawAction.Invoke(true, 0);
		}
		private void ActionTabChange()
		{
			if (tabControl.SelectedTab == InHostsTab)
			{
				InHostsDGV.Initialize(sumVRF);
			}
			else if (tabControl.SelectedTab == HostTab)
			{
				InitializeHostDGV();
				// Relies on InitializeHostDGV having just added rows, so the value cell of row 0
				// exists.
				HostDGV.CurrentCell = HostDGV[1, 0];
			}
			else if (tabControl.SelectedTab == IpTab)
			{
				// Every IP entry is first given Filter 2, then the entries whose ObjectID is one
				// of the summary's VRF IDs are set back to 0.
				MDB.DB.IPDL.ForEach(c => c.Filter = 2);
				MDB.DB.IPDL.Where(c => sumVRF.VrfIDs.Contains(c.ObjectID)).ForEach(c => c.Filter = 0);
				IpDGV.Initialize(MDB.DB.IPDL, true, true, true);
			}
		}
		private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex != 1) return 0;

			var newValue = e.FormattedValue?.ToString() ?? "";
			// Empty or null input passes without a check.
			if (newValue.Null()) return 0;
			if (e.RowIndex == rowType)
			{
				return CFV.CheckIsValidObjType(newValue);
			}
			else if (e.RowIndex == rowVrfName)
			{
				// Assumes sumVRF.VRFs has at least one entry, since First() throws on an empty
				// list.
				return CFV.CheckIsValidVrfName(newValue, sumVRF.VrfName, sumVRF.VRFs.First().HostName);
			}
			return 0;
		}
		private void InitializeHostDGV()
		{
			HostDGV.Rows.Clear();
			HostDGV.Rows.Add(new object[] { Properties.Resources.Label_Host, sumVRF.HostName });
			HostDGV.Rows.Add(new object[] { Properties.Resources.Label_Free, sumVRF.MyHost.FreeName });
			HostDGV.Rows.Add(new object[] { Properties.Resources.Label_Objtype, sumVRF.ObjType });
			HostDGV.Rows.Add(new object[] { "VRF", sumVRF.VrfName });
			HostDGV.Rows.Add(new object[] { Properties.Resources.Label_Note, sumVRF.Note });

			// Labels and the host and free-name rows are read-only, so only type, VRF name and
			// note reach UpdateHostDGV as edits.
			HostDGV.Columns[0].ReadOnly = true;
			HostDGV.Rows[rowHostName].ReadOnly = true;
			HostDGV.Rows[rowFree].ReadOnly = true;
		}
		private void UpdateHostDGV(int rowIndex)
		{
			if (rowIndex == rowType)
			{
				sumVRF.ObjType = HostDGV[1, rowType].Value?.ToString();
			}
			else if (rowIndex == rowVrfName)
			{
				sumVRF.VrfName = HostDGV[1, rowVrfName].Value?.ToString();
			}
			else if (rowIndex == rowNote)
			{
				sumVRF.Note = HostDGV[1, rowNote].Value?.ToString();
			}
			// Every row is rewritten from sumVRF, so the grid shows what the object holds after
			// the assignment.
			HostDGV[1, rowHostName].Value = sumVRF.HostName;
			HostDGV[1, rowFree].Value = sumVRF.MyHost.FreeName;
			HostDGV[1, rowType].Value = sumVRF.ObjType;
			HostDGV[1, rowVrfName].Value = sumVRF.VrfName;
			HostDGV[1, rowNote].Value = sumVRF.Note;
		}
	}
}
