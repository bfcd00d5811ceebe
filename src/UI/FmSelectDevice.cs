/*
 * Lets the user pick or type a device name in a small dialog that opens near the mouse cursor.
 * When it is shown, the list is filled with the device names whose ObjType matches the given type.
 * OK stores the combo box text in deviceName, and Cancel sets it to null.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using CommonClass;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.UI {
  public partial class FmSelectDevice : Form {
    /// <summary>
    /// Offset scaled for DPI; at 1.5 scaling it is 60 pixels.
    /// </summary>
    private static readonly Int32 movePoint = (Int32)(40 * SVM.DpiScale);
    private String objType;
    public String deviceName { get; private set; }

    public FmSelectDevice() {
      objType = "";

      InitializeComponent();
      Shown += FmSelectDevice_Shown;
      BtnOK.Click += BtnOK_Click;
      BtnCancel.Click += BtnCancel_Click;

      // Opens up and to the left of the cursor, or right at the cursor when it is too close to the
      // top or left edge, so the window never lands at negative coordinates.
      if (Cursor.Position.X > movePoint && Cursor.Position.Y > movePoint) {
        Location = new Point(Cursor.Position.X - movePoint, Cursor.Position.Y - movePoint);
      } else {
        Location = Cursor.Position;
      }
    }

    public FmSelectDevice(String objType) : this() {
      this.objType = objType;
    }

    /// <summary>
    /// The query runs here rather than in the constructor because objType is only assigned after
    /// this() has finished.
    /// </summary>
    private void FmSelectDevice_Shown(Object sender, EventArgs e) {
      var items = CmbDevice.Items;
      var datas = MDB.DB.DeviceDL.Where(c => c.ObjType == objType).Select(c => c.DeviceName).ToArray();
      items.AddRange(datas);
      CmbDevice.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
      CmbDevice.AutoCompleteSource = AutoCompleteSource.ListItems;
    }

    private void BtnCancel_Click(Object sender, EventArgs e) {
      deviceName = null;
      Close();
    }

    private void BtnOK_Click(Object sender, EventArgs e) {
      // An empty combo box leaves deviceName as it was, which is null unless it was set earlier.
      if (CmbDevice.Text.NotNull()) {
        deviceName = CmbDevice.Text;
      }
      Close();
    }
  }
}
