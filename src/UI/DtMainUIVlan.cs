/*
 * Groups the VLAN tab's drawing surfaces and controls as one object: a bitmap and Graphics for the
 * physical view and another pair for the logical view, their picture boxes, scroll bars, split
 * containers and tab controls, and the VLAN grid. Each view has its own members, so drawing one
 * view leaves the other untouched.
 */
using System.Windows.Forms;
using System.Drawing;
using CommonClass;
using NetworkDesignAutomation.CustomControl;

namespace NetworkDesignAutomation.UI
{
	public class DtMainUIVlan
	{
		public Bitmap PhyCanvas { get; set; }
		public Bitmap LogCanvas { get; set; }

		// Vlanタブ
		public SpVlanPhyPicture 	PictPhy 					{ get; set; }
		public SpVlanLogPicture 	PictLog 					{ get; set; }
		public Graphics				PhyG						{ get; set; }
		public Graphics				LogG						{ get; set; }
		public SpVlanDGV 			VlanDGV 					{ get; set; }
		/// <summary>
		/// ListAddVlan is the only member created with the object; every other reference stays null
		/// until assigned.
		/// </summary>
		public SpListAddVlan ListAddVlan { get; set; } = new SpListAddVlan();

		public CcSplitContainer 	SplitVlan 					{ get; set; }
		public CcSplitContainer 	SplitVlanCanvas 			{ get; set; }
		public Button				BtnVlanBoth 				{ get; set; }
		public SpHscrollBar			HscrollVlanPhy				{ get; set; }
		public SpHscrollBar			HscrollVlanLog				{ get; set; }
		public SpVscrollBar			VscrollVlanPhy				{ get; set; }
		public SpVscrollBar			VscrollVlanLog				{ get; set; }

		public SpVlanAndSITabControl 	VlanPhyTabControl 			{ get; set; }
		public SpVlanAndSITabControl 	VlanLogTabControl 			{ get; set; }
		public CcTabPage 				WholePhyVlanTab 			{ get; set; }
		public CcTabPage 				WholeLogVlanTab 			{ get; set; }
	}
}
