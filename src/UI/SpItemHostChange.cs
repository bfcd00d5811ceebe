/*
 * Builds a drop-down submenu of candidate hosts for one VRF and reassigns the VRF to the host the
 * user picks. ActionDrawDownMenu must run first. It rebuilds the items with a free-input entry at
 * the top, then each non-summarized host of the VRF's object type, with the current host checked.
 * It also stores the VRF that the click handler later edits. Picking a listed host only changes
 * the VRF's host name. The input entry opens a dialog and either reuses an existing host name or
 * creates a hidden new host and moves the VRF into it.
 */
using System.Linq;
using System.Windows.Forms;

using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Common.InputBox;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.UI
{
    public class SpItemHostChange : ToolStripMenuItem
    {
        private ItemsVRF targetVRF;
        private string itemInputStr => Resources.Str_NewInput;
        public SpItemHostChange()
        {

        }

        public void ActionDrawDownMenu(ItemsVRF targetVRF)
        {
            this.DropDownItems.Clear();
            // With null the submenu is left empty and the previously stored VRF is not replaced.
            if (targetVRF == null)
            {
                return;
            }
            var inputItem = new ToolStripMenuItem() { Text = itemInputStr };
            inputItem.Click += List_SelectedIndexChanged;
            this.DropDownItems.Add(inputItem);
                
            foreach (var item in MDB.DB.HostDL.Where(c => !(c is ItemsSummarizedHost) && c.ObjType == targetVRF.ObjType))
            {
                var bhost = new ToolStripMenuItem() { Text = item.HostName };
                bhost.Click += List_SelectedIndexChanged;
                if (targetVRF.HostName == item.HostName)
                {
                    bhost.Checked = true;
                }
                this.DropDownItems.Add(bhost);
            }
            // Stored after the items are built, so only a non-null VRF ever replaces the one the
            // click handler edits.
            this.targetVRF = targetVRF;
        }

        private void List_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ToolStripMenuItem b = (ToolStripMenuItem)sender;
            // Entries are told apart only by their text, so a host whose name equals the input
            // label is handled as the input entry.
            if (b.Text == itemInputStr)
            {
                using (FormInputBox UI = new FormInputBox(Resources.Str_InputRelateHost))
                {
                    UI.ShowDialog();
                    if (!UI.isCancel)
                    {
                        // A name found anywhere in the host list, of any object type, only renames
                        // the VRF's host; the VRF stays in its current host's VRF list.
                        if (MDB.DB.HostDL.Any(c => c.HostName == UI.InputStr))
                        {
                            targetVRF.HostName = UI.InputStr;
                        }
                        else
                        {
                            // For an unknown name the VRF leaves its current host, joins a new
                            // hidden host of the same object type, and is linked to it by the new
                            // host's ID.
                            targetVRF.MyHost.VRFs.Remove(targetVRF);
                            var newHost = new ItemsHostDL() { HostName = UI.InputStr, IsVisible = false, ObjType = targetVRF.ObjType};
                            newHost.VRFs.Add(targetVRF);
                            MDB.DB.HostDL.Add(newHost);
                            targetVRF.MyHostID = newHost.ID;
                        }
                    }
                }
            }
            else
            {
                this.targetVRF.HostName = b.Text;
            }
        }
    }
}
