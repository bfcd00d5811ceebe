/*
 * Device grid that keeps no spare vacant rows: with the target at zero, the vacant-row check
 * removes every vacant row.
 */
using CommonClass;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Common;
using System.Windows.Forms;

namespace NetworkDesignAutomation.Device
{
	public class SpDeviceDgvForCanvas : SpDeviceDGV
	{
		public SpDeviceDgvForCanvas() : base()
		{
			this.MAX_VACANT_CNT = 0;
		}

	}//SpDeviceDgvForCanvas
}
