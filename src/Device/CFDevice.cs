/*
 * Copies a device's object type and login type onto every host row in DB.HostDL whose Device
 * equals that device's name, then refreshes each host's ports from the device. A null device does
 * nothing.
 */
using System.Linq;
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using static NetworkDesignAutomation.UI.MDB;

namespace NetworkDesignAutomation.Device
{
    public static class CFDevice
    {
        public static void UpdateHostDeviceInfo(ItemsDevice currentDeviceCS)
        {
            if (currentDeviceCS == null)
                return;
            foreach (var item in DB.HostDL.Where(c => c.Device == currentDeviceCS.DeviceName))
            {
                item.ObjType = currentDeviceCS.ObjType;
                item.LoginType = currentDeviceCS.LoginType;
                COM.UpdateHostPorts(item, currentDeviceCS);
                // IsFixPort is only ever set to true here, never cleared, so a host that once had
                // ports stays marked fixed.
                if (item.NotNullPorts.NotNull())
                {
                    item.IsFixPort = true;
                }
            }
        }
    }
}
