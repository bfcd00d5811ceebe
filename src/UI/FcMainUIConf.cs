/*
 * Drives the configuration tab: it shows the tab, keeps three rich-text template boxes in step
 * with the device chosen in the device grid, sends clipboard and undo commands to whichever box or
 * grid has focus, and exports one text file per checked host. DC gives access to every control
 * used here. BeforeSelectedDevice holds the device whose templates are on screen, so edits are
 * saved into it before another device is loaded. Export fills placeholders in each device's
 * templates with values from the host, port and IP grids, matched by column header text, and then
 * drops any line that still holds a placeholder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.RemoteLogin;

namespace NetworkDesignAutomation.UI
{
    public class FcMainUIConf
    {
        private DtMainUI DC;
        /// <summary>
        /// The device whose host, port and IP templates are shown in the boxes, and the target
        /// DataSave writes into. It stays null until DataLoad or ChangeSelection picks one.
        /// </summary>
        private ItemsDevice BeforeSelectedDevice;
        public FcMainUIConf(DtMainUI DC)
        {
            this.DC = DC;
        }

        public void ShowConfigTab()
        {
            if (!DC.tabControl.TabPages.Contains(DC.ConfTab))
            {
                DC.tabControl.TabPages.Add(DC.ConfTab);
                if (!(DC.tabControl.CanDeleteTab.Contains(DC.ConfTab.Name)))
                    DC.tabControl.CanDeleteTab.Add(DC.ConfTab.Name);
                // Runs only when the tab is first added, so a splitter the user moved stays put
                // while the tab is open. A width of 900 gives 600.
                DC.SplitConfig.SplitterDistance = DC.SplitConfig.Width * 2 / 3;
            }
            // Re-initialised on every call, so the device grid matches the current device list.
            DC.ConfDeviceDGV.Initialize();
            DC.tabControl.SelectedTab = DC.ConfTab;
        }

        public void ChangeSelection()
        {
            if (DC.ConfDeviceDGV.CurrentCell == null)
                return;
            if (DC.ConfDeviceDGV.CurrentCell.RowIndex < 0)
                return;
            string device = DC.ConfDeviceDGV[DC.ConfDeviceDGV.ILdeviceName, DC.ConfDeviceDGV.CurrentCell.RowIndex].ValStr();
            if (device.Null())
                return;
            ItemsDevice selectedDevice = MDB.DB.DeviceDL.FirstOrDefault(c => c.DeviceName == device);
            if (selectedDevice != null)
            {
                // Saving must come before the reassignment so the boxes' text goes to the
                // previously shown device. Swapping the order would write the old text into the
                // newly chosen device.
                DataSave();
                BeforeSelectedDevice = selectedDevice;
                DataLoad();
            }
        }

        public void DataLoad()
        {
            // With no non-vacant device there is nothing to show, and the boxes are left as they
            // were.
            if (MDB.DB.DeviceDL.Count(c => !c.IsVacant) == 0)
                return;
            // A device removed from the list fails this reference check, so a new one is picked.
            // The first non-vacant device is used when no grid row is current; otherwise the
            // device is found by the row's name and may be null.
            if (BeforeSelectedDevice == null || !MDB.DB.DeviceDL.Any(c => c == BeforeSelectedDevice))
            {
                if (DC.ConfDeviceDGV.CurrentCell == null || DC.ConfDeviceDGV.CurrentCell.RowIndex < 0)
                    BeforeSelectedDevice = MDB.DB.DeviceDL.First(c => !c.IsVacant);
                else
                {
                    string deviceName = DC.ConfDeviceDGV[DC.ConfDeviceDGV.ILdeviceName, DC.ConfDeviceDGV.CurrentCell.RowIndex].ValStr();
                    BeforeSelectedDevice = MDB.DB.DeviceDL.FirstOrDefault(c => c.DeviceName == deviceName);
                }
            }
            if (BeforeSelectedDevice == null)
                return;
            DC.RichHostConf.DataLoad(BeforeSelectedDevice.HostConf);
            DC.RichPortConf.DataLoad(BeforeSelectedDevice.PortConf);
            DC.RichIPConf.DataLoad(BeforeSelectedDevice.IPConf);
            // The port dictionary grid is bound to the same device as the three templates.
            DC.PortDicDGV.Initialize(BeforeSelectedDevice);
        }

        public void DataSave()
        {
            if (BeforeSelectedDevice == null)
                return;
            BeforeSelectedDevice.HostConf = DC.RichHostConf.Text;
            BeforeSelectedDevice.PortConf = DC.RichPortConf.Text;
            BeforeSelectedDevice.IPConf = DC.RichIPConf.Text;
        }
        
        public void ActionPaste()
        {
            var select = GetActiveRichText();
            if (select != null)
            {
                var obj = Clipboard.GetDataObject();
                // Pastes only when the clipboard holds text.
                if (obj != null && obj.GetDataPresent(DataFormats.Text))
                    select.Paste();
            }
            else
            {
                // With no template box focused, the command goes to the port dictionary grid on
                // the selected sub-tab, if there is one.
                var sel = GetActiveDGV();
                if (sel != null) sel.ActionPaste();
            }
        }

        public void ActionCopy()
        {
            var select = GetActiveRichText();
            if (select != null) select.Copy();
            else
            {
                var sel = GetActiveDGV();
                if (sel != null) sel.ActionCopy();
            }
        }

        public void ActionCut()
        {
            var select = GetActiveRichText();
            if (select != null) select.Cut();
            else
            {
                var sel = GetActiveDGV();
                // On the grid, cut is carried out by ActionTrim.
                if (sel != null) sel.ActionTrim();
            }
        }

        public void ActionUndo()
        {
            var select = GetActiveRichText();
            // Undo and redo have no grid fallback and apply only to the template boxes.
            if (select != null) select.MyUndo();
        }

        public void ActionRedo()
        {
            var select = GetActiveRichText();
            if (select == null) return;
            select.MyRedo();
        }

        public void ActionAllSelect()
        {
            var select = GetActiveRichText();
            if (select != null) select.SelectAll();
            else
            {
                var sel = GetActiveDGV();
                if (sel != null) sel.SelectAll();
            }
        }

        public Int32 ActionExportConfig()
        {
            // A cancelled or empty folder choice returns 0 without writing anything. Every path
            // returns 0.
            string toFolder = CCF.GetSaveFolder(Resources.Text_SaveFolder);
            if (toFolder.Null())
                return 0;
            // Only hosts with Check equal to 1 that pass IsValidConfig are exported. Hosts whose
            // Device name matches no device are skipped without notice.
            foreach (var host in MDB.DB.HostDL.Where(c=>c.Check==1&&c.IsValidConfig))
            {
                var device = MDB.DB.DeviceDL.FirstOrDefault(c => c.DeviceName == host.Device);
                if (device != null)
                {
                    string headTx = GetReplacedText(device.HostConf, device.PortDic, host);
                    string bodyTx = "";
                    COM.SetStackID(false);
                    // A port belongs to the host when its source host has the host's ID, or when
                    // either end matches by stack ID according to COM. Each port's filled text
                    // ends with CRLF.
                    foreach (var port in MDB.DB.PortDL.Where(c => c.SrcHostCS.ID == host.ID || COM.CheckIsMatchStackID(host, c.SrcHostCS) || COM.CheckIsMatchStackID(host, c.DstHostCS)))
                    {
                        var tx = GetReplacedText(device.PortConf, device.PortDic, port);
                        bodyTx += tx + "\r\n";
                    }
                    string ipTx = "";
                    foreach (var ip in MDB.DB.IPDL.Where(c => c.HostName == host.HostName))
                    {
                        var tx = GetReplacedText(device.IPConf, device.PortDic, ip);
                        ipTx += tx + "\r\n";
                    }

                    // A placeholder whose label equals the port tab's caption marks where the port
                    // block goes; without one, the block is appended to the end. The IP block
                    // below works the same way.
                    if (headTx.Contains(GLN.HeaderOptionStart + DC.PortTab.Text + GLN.HeaderOptionEnd))
                        headTx = headTx.Replace(GLN.HeaderOptionStart + DC.PortTab.Text + GLN.HeaderOptionEnd, bodyTx);
                    else
                        headTx += bodyTx;

                    if (headTx.Contains(GLN.HeaderOptionStart + DC.IPTab.Text + GLN.HeaderOptionEnd))
                        headTx = headTx.Replace(GLN.HeaderOptionStart + DC.IPTab.Text + GLN.HeaderOptionEnd, ipTx);
                    else
                        headTx += ipTx;

                    // Line endings are normalised before the split. Every line still holding a
                    // placeholder, such as one that had no value, is then removed. The output uses
                    // CRLF and overwrites HostName.txt as UTF-8.
                    string[] lines = headTx.Replace("\r\n", "\n").Split('\n');
                    string result = "";
                    foreach (string line in lines)
                    {
                        if (!Regex.IsMatch(line, GLN.HeaderStart + ".*?" + GLN.HeaderEnd))
                            result += line + "\r\n";
                    }
                    using (var sw = new StreamWriter(Path.Combine(toFolder, host.HostName + ".txt"), false, Encoding.UTF8))
                        sw.Write(result);
                }
            }
            CEM.Msg(CEM.NormalEnd, "", true);
            // Opens the export folder in the shell once all files are written.
            System.Diagnostics.Process.Start(toFolder);
            return 0;
        }

        public void LoadExample()
        {
            // Overwrites the boxes with built-in sample templates. The current device is not
            // changed until DataSave runs.
            DC.RichHostConf.DataLoad(Resources.Text_HostConf);
            DC.RichPortConf.DataLoad(Resources.Text_PortConf);
            DC.RichIPConf.DataLoad(Resources.Text_IPConf);
        }

        private string GetReplacedText<T>(string baseText, SortableBindingList<ItemsPortDic> dic, T host)
        {
            var lbls = GetPortLabelLsts();
            // The lazy pattern makes two placeholders on one line separate matches.
            MatchCollection matches = Regex.Matches(baseText, GLN.HeaderStart + ".*?" + GLN.HeaderEnd);
            var replaceLst = new Dictionary<string, string>();

            foreach (Match match in matches)
            {
                string replaceText = GetReplaceValue(match.Value, host);
                // Placeholders with no value are left in place, so the line filter in
                // ActionExportConfig removes their lines.
                if (replaceText.NotNull())
                {
                    string lbl = match.Value.Replace(GLN.HeaderStart, "").Replace(GLN.HeaderEnd, "").Trim();
                    // Labels that name port-name or SVI columns get short port names expanded
                    // through the device dictionary.
                    if (lbls.Contains(lbl))
                        replaceText = GetValueWithDic(replaceText, dic);
                    // A placeholder that repeats is resolved once, and string.Replace then fills
                    // every occurrence.
                    if (!replaceLst.ContainsKey(match.Value))
                        replaceLst.Add(match.Value, replaceText);
                }
            }

            string result = baseText;
            foreach (var pair in replaceLst)
                result = result.Replace(pair.Key, pair.Value);

            return result;
        }

        private string GetReplaceValue<T>(string value, T item)
        {
            // The label is the text between the markers, trimmed. The item's runtime type picks
            // the grid; any other type yields an empty string.
            string lbl = value.Replace(GLN.HeaderStart, "").Replace(GLN.HeaderEnd, "").Trim();
            DataGridView dgv;
            if (item is ItemsHostDL)
                dgv = DC.HostDGV;
            else if (item is ItemsPortDL)
                dgv = DC.PortDGV;
            else if (item is ItemsIPDL)
                dgv = DC.IpDGV;
            else return "";
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // The first column whose header text equals the label wins. Its DataPropertyName
                // names the item property that is read.
                if (col.HeaderText == lbl)
                    return ((object)item).GetValueWithProperty(col.DataPropertyName).ValStr();
            }
            // For a host, a label that matches no column may name a login field. Those are read
            // from LoginDir/LoginType.xml, using only the first TypeDL entry, and passwords are
            // decrypted with cfg.data.key. A missing file or an empty list gives an empty string.
            if (item is ItemsHostDL)
            {
                var host = (object)item as ItemsHostDL;
                DBremote loginDB = COM.DataLoad<DBremote>(Path.Combine(cfg.LoginDir, host.LoginType + ".xml"));
                if (loginDB == null || loginDB.TypeDL.Null())
                    return "";
                if (lbl == Resources.Label_LoginID)
                    return loginDB.TypeDL[0].ID;
                else if (lbl == Resources.Label_LoginPass)
                    return COM.GetDecryptText(loginDB.TypeDL[0].LoginPass, cfg.data.key);
                else if (lbl == Resources.Label_EnablePass)
                    return COM.GetDecryptText(loginDB.TypeDL[0].EnablePass, cfg.data.key);
            }
            return "";
        }
        
        private SpConfigRichText GetActiveRichText()
        {
            var ctrl = COM.GetRealActiveControl(DC.form);
            // Only a focused template box counts. Any other control returns null.
            if (ctrl is SpConfigRichText)
                return (SpConfigRichText)ctrl;
            return null;
        }

        private SpPortDicDGV GetActiveDGV()
        {
            // Returns the first SpPortDicDGV among the grids on the selected config sub-tab.
            foreach (var dgv in DC.ConfTabControl.SelectedTab.Controls.GetDGVs())
            {
                if (dgv is SpPortDicDGV)
                    return (SpPortDicDGV)dgv;
            }
            return null;
        }

        private string GetValueWithDic(string value, SortableBindingList<ItemsPortDic> portDic)
        {
            // The first non-vacant entry, in list order, whose ShortName is a prefix of the value
            // is used. For ShortName "Gi" and FullName "GigabitEthernet", "Gi0/1" becomes
            // "GigabitEthernet0/1". A value already starting with a non-empty FullName is returned
            // unchanged, so it is not expanded twice.
            var dic = portDic.FirstOrDefault(c=>!c.IsVacant && value.StartsWith(c.ShortName));
            if (dic == null || (!string.IsNullOrEmpty(dic.FullName) && value.StartsWith(dic.FullName)))
                return value;
            return value.Replace(dic.ShortName, dic.FullName);
        }

        private List<string> GetPortLabelLsts()
        {
            // Collects the header texts of the port grid's SrcPortName and DstPortName columns and
            // the IP grid's SVI column. GetReplacedText uses these labels to decide which values
            // get dictionary expansion.
            var lst = new List<string>();
            foreach (DataGridViewColumn col in DC.PortDGV.Columns)
            {
                if (col.DataPropertyName == "SrcPortName" || col.DataPropertyName == "DstPortName")
                    lst.Add(col.HeaderText);
            }
            foreach (DataGridViewColumn col in DC.IpDGV.Columns)
            {
                if (col.DataPropertyName == "SVI")
                    lst.Add(col.HeaderText);
            }
            return lst;
        }

    }
}
