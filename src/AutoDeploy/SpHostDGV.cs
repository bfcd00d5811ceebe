/*
 * Shows host rows bound to the host list in ADB.DB, and keeps that list in step with another host
 * list, matching rows by host name. The merge adds hosts it lacks, checked, and drops hosts the
 * other list no longer has. The checked rows feed host selection lists that end with an all entry.
 * Editing actions are turned off, leaving only a copy menu.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
namespace NetworkDesignAutomation.AutoDeploy
{
    public class SpHostDGV : CcDataGridView<DataBase.ItemsHostDL>
    {
        /// <summary>
        /// Column indexes, filled by SetIL from the grid's property names.
        /// </summary>
        public int ILhostName;
        public int ILfreeName;
        public int ILmgmt;
        public int ILcheck;

        public SpHostDGV() : base(true) { }

        /// <summary>
        /// Rows are matched only by HostName, so a host in both lists keeps its current values. For
        /// example, incoming A, B, C against grid rows B, D adds A and C and removes D.
        /// </summary>
        public void MergeDataTable(SortableBindingList<DataBase.ItemsHostDL> DL)
        {
            var srcDL = this.GetDataList();
            if (DL == null) return;
            var cDLHost = DL.Select(c => c.HostName).ToList();
            var sDLHost = srcDL.Select(c => c.HostName).ToList();

            // Except works as a set, so a repeated incoming host name adds only one row, built
            // from its first match.
            IEnumerable<string> addedHost = cDLHost.Except(sDLHost);
            // The flag is raised only while rows are added; the removals below run after it is
            // cleared.
            SVM.IsInternalDoing = true;
            foreach (string Host in addedHost)
            {
                var ins = DL.Where(c => c.HostName == Host).FirstOrDefault();
                var hostItem = new DataBase.ItemsHostDL()
                {
                    HostName = ins.HostName,
                    FreeName = ins.FreeName,
                    MgmtIP = ins.MgmtIP,
                    LoginType = ins.LoginType,
                    Check = 1
                };
                srcDL.Add(hostItem);
            }

            SVM.IsInternalDoing = false;
             
            var deletedHost = sDLHost.Except(cDLHost);
            foreach (string Host in deletedHost)
            {
                var del = srcDL.Where(c => c.HostName == Host).FirstOrDefault();
                if(del != null)
                    srcDL.Remove(del);
            }
        }

        public List<string> MakeHostList()
        {
            // Only rows with Check == 1 are listed, and the literal "ALL" is always appended last,
            // even when nothing is checked.
            var hostList = this.GetDataList().Where(c => c.Check == 1).Select(c => c.HostName).ToList();
            hostList.Add("ALL");
            return hostList;
        }

        public string[] MakeHostAndFreeArray()
        {
            var hostList = this.GetDataList().Where(c => c.Check == 1).Select(c => c.HostName + " : " + c.FreeName).ToList();
            hostList.Add(GLN.ALL_COMBO);
            return hostList.ToArray();
        }

        public override void Initialize()
        {
            Initialize(ADB.DB.HostDL, true, true, true);
        }

        protected override void SetIL()
        {
            ILhostName = this.GetIndex("HostName");
            ILfreeName = this.GetIndex("FreeName");
            ILmgmt = this.GetIndex("MgmtIP");
            ILcheck = this.GetIndex("Check");
        }


        #region ------------[ Context Menu ]------------
        protected override void SetupContextMenu()
        {
            var menuCopy = new ToolStripMenuItem
            {
                Text = Properties.Resources.Menu_Copy
            };
            menuCopy.Click += CopyItem_Click;

            myContextMenu = new ContextMenuStrip();
            myContextMenu.Items.AddRange(new ToolStripItem[] {
                menuCopy
            });
            myContextMenu.Name = "ContextMenuForMenuBar";
            myContextMenu.Size = new System.Drawing.Size(168, 26);
            ContextMenuStrip = myContextMenu;
        }
        #endregion


        /// <summary>
        /// These overrides turn off trimming, paste, delete and Ctrl+D, and report the data as
        /// unchanged for both database types.
        /// </summary>
        public override void ActionTrim() { }

        public override bool CheckIsNotChangedData(DBnetData currentDB) { return true; }

        protected override void DeleteNullData() { }

        protected override int ActionCtrlD(bool canAddRow = false) { return 0; }

        protected override void ActionDelete() { }

        public override void ActionPaste() { }

        public override bool CheckIsNotChangedData(DBmanual currentDB) { return true; }
    }
}
