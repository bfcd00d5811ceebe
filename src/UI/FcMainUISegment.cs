/*
 * Wires the segment grid's optional grouping feature into the main window. The constructor hooks
 * the add-group button. Initialize registers ActionSegUseGroup with the group checkbox and sets
 * the checkbox from the stored setting. ActionSegUseGroup saves the checkbox state and shows or
 * hides the group column and button together.
 */
using System;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
namespace NetworkDesignAutomation.UI
{
	public class FcMainUISegment
	{
		private DtMainUI DC;

		public FcMainUISegment(DtMainUI DC)
		{
			this.DC = DC;
			DC.BtnAddSegGroup.Click += BtnAddSegGroup_Click;
		}

		public void Initialize()
		{
			DC.ChkSegGroup.Initialize(ActionSegUseGroup);
			DC.ChkSegGroup.Checked = cfg.data.UsingSegGroup;
		}

		private void BtnAddSegGroup_Click(object sender, EventArgs e)
		{
			using (FmAddSegGroup fmAddSegGroup = new FmAddSegGroup())
			{
				fmAddSegGroup.ShowDialog();
				if (fmAddSegGroup.IsNormalEnd)
				{
					// The segment list is re-sorted only when the dialog reports a normal end.
					MDB.DB.SegDL.NormalSort();
				}
			}
		}

		private void ActionSegUseGroup()
		{
			cfg.data.UsingSegGroup = DC.ChkSegGroup.Checked;
			if (cfg.data.UsingSegGroup)
			{
				DC.SegDGV.Columns[DC.SegDGV.ILgroup].Visible = true;
				DC.BtnAddSegGroup.Enabled = true;
			}
			else
			{
				DC.SegDGV.Columns[DC.SegDGV.ILgroup].Visible = false;
				DC.BtnAddSegGroup.Enabled = false;
			}
		}
	}
}
