/*
 * Shows outline items that are not vacant, have OpType 1 and for which FinFlag.Null() holds, and
 * lets the user pick one. The constructor fills list from the given source. Load lists each
 * Display text and selects the first. Execute or a double-click finds the chosen No in the source
 * list, stores it in SwitchBackItem and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.AutoDeploy
{
    public partial class FormSelectSwitchBack : Form
    {
        /// <summary>
        /// Read by the caller after closing; Cancel sets it to null.
        /// </summary>
        public ItemsOutlineDL SwitchBackItem;

        private SortableBindingList<ItemsOutlineDL> dl;

        public FormSelectSwitchBack(SortableBindingList<ItemsOutlineDL> dl)
        {
            InitializeComponent();
            // Must follow InitializeComponent, whose Font scaling this replaces.
            AutoScaleMode = AutoScaleMode.Dpi;
            this.dl = dl;
            foreach (var i in dl.Where(c => !c.IsVacant && c.OpType == 1 && c.FinFlag.Null()).ToList())
            {
                list.Add(new CSlist(i));
            }
        }

        /// <summary>
        /// Indexes match BackNoList rows because Load adds them in this order, and ActionExecute
        /// relies on that.
        /// </summary>
        public List<CSlist> list = new List<CSlist>();
        
        public class CSlist
        {
            private ItemsOutlineDL item;
            public string No { get; }
            public string Display {get;}
            public string OutLine { get; }
            public CSlist(ItemsOutlineDL item)
            {
                this.item = item;
                No = item.No;
                OutLine = item.OutLine;
                Display = $"{No} {OutLine}";
            }
        }

        private void FormSelectSwitchBack_Load(object sender, EventArgs e)
        {
            BackNoList.Items.AddRange(list.Select(c => c.Display).ToArray());
            if (BackNoList.Items.Count > 0)
                BackNoList.SelectedIndex = 0;
        }

        private void ExecuteBtn_Click(object sender, EventArgs e)
        {
            ActionExecute();
        }

        private void ChancelBtn_Click(object sender, EventArgs e)
        {
            SwitchBackItem = null;
            Close();
        }

        private void BackNoList_DoubleClick(object sender, EventArgs e)
        {
            ActionExecute();
        }

        private void ActionExecute()
        {
            if (BackNoList.SelectedIndex > -1)
            {
                // Takes the first source item whose No matches by Comp, or null if none does.
                SwitchBackItem =dl.Where(c => c.No.Comp(list[BackNoList.SelectedIndex].No)).FirstOrDefault();
            }
            Close();
        }
    }
}
