/*
 * Holds the controls and state that a device-editing screen shares: the device and port grids,
 * type combo boxes, unit-size box, owning form and tab. It also holds undo and redo lists of
 * device-list snapshots.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.Device
{
    public class DtDeviceFormat
    {
        public SpDeviceDGV DeviceDGV { get; set; }
        public SpDevicePortDGV PortDGV { get; set; }
        public ComboBox ComboObjType { get; set; }
        public ComboBox ComboLoginType { get; set; }

        public TextBox TextUnitSize { get; set; }
        public Form form { get; set; }

        public CcTabPage DeviceTab { get; set; }
        /// <summary>
        /// Each entry is a whole SortableBindingList of devices. STACK_MAX_CNT holds 20 as a
        /// per-instance readonly value; this class does not trim either list to it.
        /// </summary>
        public List<SortableBindingList<ItemsDevice>> UndoStack { get; set; } = new List<SortableBindingList<ItemsDevice>>();
        public List<SortableBindingList<ItemsDevice>> RedoStack { get; set; } =new List<SortableBindingList<ItemsDevice>>();
        public readonly int STACK_MAX_CNT = 20;
    }
}
