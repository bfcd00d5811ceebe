/*
 * Drives the device settings tab. It fills the login-type and object-type combo boxes, binds the
 * device grid to the database's device list, and keeps the combo boxes and unit size box in step
 * with the current device row. Loading the grid or picking a row calls ActionChangeDevice, which
 * loads that device's ports and writes its values into the inputs. The edit handlers copy the
 * inputs back onto that same device object. The IsInternalTask flag is raised whenever code itself
 * fills the grid or inputs, so those handlers return without echoing values back. Clipboard and
 * trim commands go to whichever grid has focus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using CommonClass;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.CustomControl;
using System.Drawing;

namespace NetworkDesignAutomation.Device
{
    public class FcDeviceFormat
    {
        /// <summary>
        /// Holds the controls this class reads and writes: the device and port grids, the two combo
        /// boxes, the unit size text box, the device tab page and the form.
        /// </summary>
        private DtDeviceFormat DDC;
        private DtMainUI DC;
        /// <summary>
        /// The device that the inputs show and edit. It stays null until ActionChangeDevice finds a
        /// matching row, and while it is null the edit methods do nothing and ActionUpdateAllHost
        /// returns an error code.
        /// </summary>
        private ItemsDevice currentDeviceCS;
        /// <summary>
        /// Set while code fills the grid or the inputs. While it is true, ActionChangeDevice,
        /// ChangeComboBox, LeaveComboBox and SaveUnitSize return at once.
        /// </summary>
        private bool IsInternalTask = false;
        /// <summary>
        /// Re-entry guard for SaveUnitSize, which writes back into the same text box it reads.
        /// </summary>
        private bool StopSaveUnitSize = false;

        //--------Function
        public FcDeviceFormat(DtDeviceFormat DDC, DtMainUI DC)
        {
            this.DDC = DDC;
            this.DC = DC;

            DDC.ComboLoginType.Items.Clear();
            DDC.ComboObjType.Items.Clear();

            // Login types come from two sources, the XML entries under cfg.LoginDir and the types
            // already set on hosts, and they are merged and de-duplicated before they go into the
            // list.
            var xmlList = COM.GetXmlList(cfg.LoginDir);
            var HostList = MDB.DB.HostDL.Select(c => c.LoginType);
            List<string> data = new List<string>();
            data.AddRange(xmlList);
            data.AddRange(HostList);

            if (data.NotNull())
            {
                DDC.ComboLoginType.Items.AddRange(data.Distinct().ToArray());
            }
                      
            DDC.ComboObjType.Items.AddRange(cfg.data.DB.ObjDL.Select(c => c.ObjType).ToArray());
            
            // The blank item goes last in both lists so a device can be cleared to no type.
            // ActionChangeDevice and LeaveComboBox rely on it being last when they insert new
            // names at Count - 1.
            DDC.ComboLoginType.Items.Add("");
            DDC.ComboObjType.Items.Add("");
        }

        //--------Function
        /// <summary>（設定）シートへ切り替わった時に設定する
        /// </summary>
        public void ShowTab()
        {
            DDC.ComboLoginType.Items.Clear();
            DDC.ComboObjType.Items.Clear();

            var xmlList = COM.GetXmlList(cfg.LoginDir);
            // Unlike the constructor, this skips hosts without a login type, and it null-checks
            // each source before merging it.
            var HostList = MDB.DB.HostDL.Where(c => c.LoginType.NotNull()).Select(c => c.LoginType).ToList();
            List<string> data = new List<string>();
            if (xmlList.NotNull())
            {
                data.AddRange(xmlList);
            }
            if (HostList.NotNull())
            {
                data.AddRange(HostList);
            }
            if (data.NotNull())
            {
                DDC.ComboLoginType.Items.AddRange(data.Distinct().ToArray());
            }
            DDC.ComboObjType.Items.AddRange(cfg.data.DB.ObjDL.Select(c => c.ObjType).ToArray());
            DDC.ComboLoginType.Items.Add("");
            DDC.ComboObjType.Items.Add("");

            // Rebinds the grid from the sorted device list and reloads the inputs before the tab
            // is shown.
            ActionLoad();

            // The tab page is added only once, but it is brought to the front on every call.
            if (!DC.tabControl.TabPages.Contains(DDC.DeviceTab))
            {
                DC.tabControl.TabPages.Add(DDC.DeviceTab);
            }
            DC.tabControl.SelectedTab = DDC.DeviceTab;
            DC.tabControl.CanDeleteTab.Add(DDC.DeviceTab.Name);
        }

        public void ShowTab(string deviceName)
        {
            ShowTab();

            //該当する機器名を探す
            for (int i = 0; i < DDC.DeviceDGV.Rows.Count; i++)
            {
                // Stops at the first row whose device-name cell matches. ActionChangeDevice is
                // called directly so the inputs show that device. If no row matches, the selection
                // stays where ActionLoad left it.
                if (DDC.DeviceDGV[DDC.DeviceDGV.ILdeviceName, i].Value.Comp(deviceName))
                {
                    DDC.DeviceDGV.CurrentCell = DDC.DeviceDGV[DDC.DeviceDGV.ILdeviceName, i];
                    ActionChangeDevice();
                    return;
                }
            }
        }

        public void ActionLoad()
        {
            // The flag stays up while the list is sorted and rebound, so any ActionChangeDevice
            // call made during the rebuild returns early. The single call at the end loads
            // whatever cell is current afterwards.
            IsInternalTask = true;

            MDB.DB.DeviceDL.NormalSort();
            DDC.DeviceDGV.Initialize(MDB.DB.DeviceDL);
            IsInternalTask = false;

            ActionChangeDevice();

        }

        public void ActionChangeDevice()
        {
            if (IsInternalTask) { return; }
            if (DDC.DeviceDGV.CurrentCell == null) { return; }

            // The device is looked up by the current cell's text. When the cursor is in another
            // column, the lookup succeeds only if that cell's text equals a device name.
            string device = DDC.DeviceDGV.CurrentCell.ValStr();
            if (device.Null()) { return; }

            ItemsDevice d = MDB.DB.DeviceDL.FirstOrDefault(c => c.DeviceName == device);
            if (d == null) { return; }
            currentDeviceCS = d;
            DDC.PortDGV.Initialize(currentDeviceCS);

            IsInternalTask = true;  //　ここから下はコンボボックスのみ操作

            //　もし入っていない場合は、挿入する。空欄の項目は最後尾にあるので、その手前に挿入する
            if (d.LoginType.NotNull())
            {
                if (!DDC.ComboLoginType.Items.Contains(d.LoginType))
                {
                    // For items A, B and the blank, a device with login type C is inserted at
                    // index 2, giving A, B, C, blank, so the Text assignment below can select it.
                    DDC.ComboLoginType.Items.Insert(DDC.ComboLoginType.Items.Count - 1, d.LoginType);
                }
            }

            DDC.ComboLoginType.Text = d.LoginType;
            DDC.ComboObjType.Text = d.ObjType;
            DDC.TextUnitSize.Text = d.UnitSizeText;

            IsInternalTask = false;
        }

        /// <summary>入力したデータをプロパティへ入れていく
        /// </summary>
        public void ChangeComboBox()
        {
            if (IsInternalTask) { return; }
            if (currentDeviceCS != null)
            {
                // Copies all three inputs onto the current device together, so a change in any one
                // input also rewrites the other two from what they show.
                currentDeviceCS.LoginType = DDC.ComboLoginType.Text;
                currentDeviceCS.ObjType = DDC.ComboObjType.Text;
                currentDeviceCS.UnitSizeText = DDC.TextUnitSize.Text;
            }
        }

        /// <summary>コンボボックスは新規の物があれば、追加する
        /// </summary>
        public void LeaveComboBox()
        {
            if (IsInternalTask) { return; }
            if (currentDeviceCS != null)
            {
                if (DDC.ComboLoginType.Text.NotNull())
                {
                    if (!DDC.ComboLoginType.Items.Contains(DDC.ComboLoginType.Text))
                    {
                        // A typed login type that is not yet listed is added before the trailing
                        // blank, so it can be picked for other devices later.
                        DDC.ComboLoginType.Items.Insert(DDC.ComboLoginType.Items.Count - 1, DDC.ComboLoginType.Text);
                    }
                }
                currentDeviceCS.LoginType = DDC.ComboLoginType.Text;
            }
        }

        //　フォーカスアウト
        public bool ValidUnitSize()
        {
            double result;
            // Accepts any number from 1 to ItemsRack.MAX_UNITS inclusive, fractions included: 1.5
            // passes, while 0 and non-numeric text fail. It only checks the text box and never
            // touches the device.
            if (double.TryParse(DDC.TextUnitSize.Text, out result))
            {
                if (1 <= result && result <= ItemsRack.MAX_UNITS)
                {
                    return true;
                }
                else { return false; }
            }
            else { return false; }
        }

        public void SaveUnitSize()
        {
            if (IsInternalTask || StopSaveUnitSize) { return; }
            // Raised before the text box is rewritten below, so if that assignment leads back into
            // this method, the method returns instead of looping.
            StopSaveUnitSize = true;

            if (currentDeviceCS != null)
            {
                // The value goes through the device's UnitSizeText property and is then read back
                // into the box, so the box shows what the property holds after the assignment.
                currentDeviceCS.UnitSizeText = DDC.TextUnitSize.Text;
                DDC.TextUnitSize.Text = currentDeviceCS.UnitSizeText;
            }
            StopSaveUnitSize = false;
        }
        public void ActionTrim()
        {
            // Only the focused grid acts. The device grid is checked first, and nothing happens
            // when neither grid has focus.
            if (DDC.DeviceDGV.Focused)
            {
                DDC.DeviceDGV.ActionTrim();
                return;
            }
            if (DDC.PortDGV.Focused)
            {
                DDC.PortDGV.ActionTrim();
                return;
            }

        }
        /// <summary>Ctrl + V（貼り付け）
        /// </summary>
        public void ActionPaste()
        {
            //対象のデータグリッドビューのActionPasteを起動する
            if (DDC.DeviceDGV.Focused)
            {
                DDC.DeviceDGV.ActionPaste();
                return;
            }
            if (DDC.PortDGV.Focused)
            {
                DDC.PortDGV.ActionPaste();
                return;
            }
        }
        public void ActionCopy()
        {
            //対象のデータグリッドビューのActionCopyを起動する
            if (DDC.DeviceDGV.Focused)
            {
                DDC.DeviceDGV.ActionCopy();
                return;
            }
            if (DDC.PortDGV.Focused)
            {
                DDC.PortDGV.ActionCopy();
                return;
            }
        }
        public void ActionPaint(PaintEventArgs e)
        {
            foreach (Control c in DDC.form.Controls)
            {
                // Only direct children of the form are checked, so combo boxes inside panels or
                // other containers get no border.
                if (c is ComboBox obj && obj.FlatStyle != FlatStyle.Standard)
                {

                    // Draws a one-pixel black frame just outside the box. For Left 10, Top 20,
                    // Width 100 and Height 21, the lines run at y 19 and y 41 and at x 9 and x
                    // 110.
                    e.Graphics.DrawLine(Pens.Black, obj.Left, obj.Top - 1, obj.Left + obj.Width, obj.Top - 1);
                    e.Graphics.DrawLine(Pens.Black, obj.Left, obj.Top + obj.Height, obj.Left + obj.Width, obj.Top + obj.Height);
                    e.Graphics.DrawLine(Pens.Black, obj.Left - 1, obj.Top, obj.Left - 1, obj.Top + obj.Height);
                    e.Graphics.DrawLine(Pens.Black, obj.Left + obj.Width, obj.Top, obj.Left + obj.Width, obj.Top + obj.Height);


                }
            }
        }
        /// <summary> 機器情報を全ホストに反映する
        /// </summary>
        public int ActionUpdateAllHost()
        {
            // Returns a CEM code: NeedToSelectDevice with no current device, 0 if the user does
            // not answer Yes, and NormalEnd after CFDevice.UpdateHostDeviceInfo has run.
            if (currentDeviceCS == null) return CEM.NeedToSelectDevice;
            //　確認メッセージ
            if (CEM.Q(CEM.AskDeviceUpdate, currentDeviceCS.DeviceName) != System.Windows.Forms.DialogResult.Yes)
            {
                return 0;
            }

            CFDevice.UpdateHostDeviceInfo(currentDeviceCS);

            return CEM.NormalEnd;
        }
    }//FcDeviceFormat
}
