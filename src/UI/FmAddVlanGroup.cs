/*
 * Adds a numbered VLAN range under a new group name. Each field is marked valid by a white
 * background and invalid by red with a tooltip hint. Typing re-checks one field on its own.
 * Leaving a VLAN field runs LeaveCheck, which checks start against end and against existing
 * non-vacant entries. OK re-runs that check, then trusts the three background colors before adding
 * one ItemsVlan per number.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.UI
{
    public partial class FmAddVlanGroup : Form
    {
        /// <summary>
        /// True only after OK has added the range.
        /// </summary>
        public bool IsNormalEnd { get; private set; }

        public FmAddVlanGroup()
        {
            InitializeComponent();
            
            AutoScaleMode= AutoScaleMode.Dpi;

            // Per-field checks run on every keystroke. Checks that involve both fields or the
            // stored list run on Leave.
            TextStartVlan.TextChanged += TextVlan_TextChanged;
            TextEndVlan  .TextChanged += TextVlan_TextChanged;
            TextGroup    .TextChanged += TextGroup_TextChanged;

            TextStartVlan.Leave       += TextVlan_Leave;
            TextEndVlan  .Leave       += TextVlan_Leave;
            
            BtnOK    .Click += BtnOK_Click;
            BtnCancel.Click += BtnCancel_Click;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            LeaveCheck();
            // A field counts as valid only when its BackColor equals Color.White, which the
            // handlers set on success.
            if (TextStartVlan.BackColor != Color.White ||
                TextEndVlan.BackColor   != Color.White ||
                TextGroup.BackColor     != Color.White)
            {
                CEM.Msg(CEM.HasErrorOnTextbox, "", true);
                return;
            }

            var start = TextStartVlan.Text.ParseEx(-1);
            var end   = TextEndVlan.Text.ParseEx(-1);
            // Inclusive range: start 10 and end 12 add VLANs "10", "11" and "12".
            for (int i = start; i <= end; i++)
            {
                MDB.DB.VlanDL.Add(new ItemsVlan()
                {
                    VlanNo = i.ToString(),
                    Group  = TextGroup.Text
                });
            }

            CEM.Msg(CEM.NormalEnd, "", true);
            IsNormalEnd = true;

            Close();
        }


        private void TextVlan_Leave(object sender, EventArgs e)
        {
            LeaveCheck();
        }

        /// <summary>
        /// A group name must be non-empty and must not already appear as the Group of any entry in
        /// VlanDL.
        /// </summary>
        private void TextGroup_TextChanged(object sender, EventArgs e)
        {
            if (TextGroup.Text.Null())
            {
                TextGroup.BackColor = Color.Red;
                this.toolTip1.SetToolTip(TextGroup, Properties.Resources.Tips_EnterGroup);
                return;
            }

            if (MDB.DB.VlanDL.Any(c=> c.Group == TextGroup.Text))
            {
                TextGroup.BackColor = Color.Red;
                this.toolTip1.SetToolTip(TextGroup, Properties.Resources.Tips_DuplicateGroup);
                return;
            }

            TextGroup.BackColor = Color.White;
            this.toolTip1.SetToolTip(TextGroup, null);
        }

        private void TextVlan_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox) sender;
            if (tb.Text.Null())
            {
                tb.BackColor = Color.Red;
                this.toolTip1.SetToolTip(tb, Resources.Tips_EnterVlan);
                return;
            }

            // Accepts 1 up to max.VlanNum inclusive. For example, "0" and any value that ParseEx
            // returns as -1 turn the field red.
            int vlanValue = tb.Text.ValStr().ParseEx(-1);
            if (0 < vlanValue && vlanValue <= max.VlanNum)
             {
                 tb.BackColor = Color.White;
                this.toolTip1.SetToolTip(tb, null);
                 return;
             }

            tb.BackColor = Color.Red;
            this.toolTip1.SetToolTip(tb, Resources.Tips_ErrorVlanFormat);
        }

        /// <summary>
        /// Returns early while either VLAN field fails its own check, so start and end are only
        /// compared once both hold valid numbers.
        /// </summary>
        private void LeaveCheck()
        {
            // A field left red by an earlier cross-field result gets its own check again first.
            if (TextStartVlan.BackColor == Color.Red) TextVlan_TextChanged(TextStartVlan, EventArgs.Empty);
            if (TextEndVlan.BackColor   == Color.Red) TextVlan_TextChanged(TextEndVlan, EventArgs.Empty);
            if (TextStartVlan.BackColor != Color.White ||
                TextEndVlan.BackColor != Color.White)
            {
                return;
            }

            var start = TextStartVlan.Text.ParseEx(-1);
            var end = TextEndVlan.Text.ParseEx(-1);
            // For example, start 20 and end 10 mark both fields red.
            if (end < start)
            {
                TextStartVlan.BackColor = Color.Red;
                TextEndVlan.BackColor   = Color.Red;
                this.toolTip1.SetToolTip(TextStartVlan, Resources.Tips_ErrorVlan);
                this.toolTip1.SetToolTip(TextEndVlan,   Resources.Tips_ErrorVlan);
                return;
            }
            
            

            // Both fields are white here, so start is at least 1. An entry whose VlanNo parses to
            // -1 can never fall inside the range.
            var pick = MDB.DB.VlanDL.FirstOrDefault(c => !c.IsVacant && c.VlanNo.ParseEx(-1) >= start && c.VlanNo.ParseEx(-1) <= end);

            if (pick != null)
            {
                TextStartVlan.BackColor = Color.Red;
                TextEndVlan.BackColor = Color.Red;
                // The tooltip names the first clashing VLAN number found.
                this.toolTip1.SetToolTip(TextStartVlan, Resources.Tips_DuplicateVlan + pick.VlanNo);
                this.toolTip1.SetToolTip(TextEndVlan,   Resources.Tips_DuplicateVlan + pick.VlanNo);
            }
        }
    }
}
