/*
 * A two-entry pop-up list that applies the first selected VLAN to a set of port lines. One entry
 * sets it as the untagged VLAN and the other adds it as a tag VLAN. AddVlanToLine stores the
 * lines, clears the selection and shows the list. Choosing an entry applies the VLAN to every
 * stored line and hides the list again.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

using NetworkDesignAutomation.DataBase;
using CommonClass;
using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.UI
{
    public class SpListAddVlan : ListBox
    {
        private List<ItemsPortDL> lines;
        private static readonly string textAddUntag = Resources.Menu_AddPortVlan;
        private static readonly string textAddTag = Resources.Menu_AddTagVlan;
        public SpListAddVlan()
        {
            base.Items.Clear();
            base.Items.AddRange(new string[] { textAddUntag, textAddTag, });
            this.SelectedIndexChanged += List_SelectedIndexChanged;
            this.ScrollAlwaysVisible = false;
            // Item height follows the DPI scale, and the control height is then fitted to the two
            // entries.
            this.ItemHeight = (int) ((float)15 * SVM.DpiScale);
            this.Height = this.PreferredHeight;
            this.Width = (int)(this.Width * 1.2);
        }
        public void AddVlanToLine(List<ItemsPortDL> lines)
        {
            // A null list leaves the pop-up hidden and keeps the previously stored lines.
            if (lines.Null())
            {
                return;
            }
            // Setting -1 raises the change event, which the handler ignores through its
            // negative-index check, so picking the same entry as last time still fires.
            this.SelectedIndex = -1;
            base.Visible = true;
            this.lines = lines;
        }
        private void List_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Without a selected VLAN nothing is applied and the list stays visible.
            if (SVM.SelectedVlan.Null() || this.SelectedIndex < 0)
            {
                return;
            }
            if (this.Text == textAddUntag)
            {
                lines.ForEach(c => c.AVlan = SVM.SelectedVlan.First().ToString());
            }
            else
            {
                lines.ForEach(c => c.AddTagVlan(SVM.SelectedVlan.First()));
            }
            base.Visible = false;
        }
    }
}
