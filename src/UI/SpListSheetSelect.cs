/*
 * A small pop-up list that offers to add a sheet for the selected SI item or to select an object.
 * ActionVisible must be called first. It stores the redraw and initialize callbacks, fills the two
 * entries and shows the list. Any choice redraws with false, false and hides the list; the add
 * entry runs Initialize before the redraw.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using CommonClass;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.Common;

namespace NetworkDesignAutomation.UI
{
    public class SpListSheetSelect : ListBox
    {
        private Action<bool, bool> Draw;
        private Action Initialize;

        /// <summary>
        /// Rebuilt from the database on every read, so the handler compares against the currently
        /// selected SI.
        /// </summary>
        private string textAddSheet => GetAddSheet();

        private string textSelect => Resources.Str_SelectObj;
        public SpListSheetSelect()
        {
            this.SelectedIndexChanged += List_SelectedIndexChanged;
        }
        public void ActionVisible(Action<bool, bool> Draw, Action Initialize)
        {
            this.Draw = Draw;
            this.Initialize = Initialize;
            base.Items.Clear();
            base.Items.AddRange(new string[] { textAddSheet, textSelect, });
            base.Visible = true;
        }

        private void List_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.Text == textAddSheet)
            {
                // Null-conditional calls make a selection before ActionVisible harmless.
                Initialize?.Invoke();
            }
            Draw?.Invoke(false, false);
            base.Visible = false;
        }
        private string GetAddSheet()
        {
            ItemsSI item = MDB.DB.SIDL.FirstOrDefault(c => c.ID == SVM.SelectedSiID);
            if (item == null)
            {
                // Returns an empty string when no SI matches the selected ID.
                return "";
            }
            return Resources.Str_AddOnSheet1 + item.SmallItem + Resources.Str_AddOnSheet1;
        }
    }
}
