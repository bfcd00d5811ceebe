using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.UI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Windows.Forms;
    using CommonClass;
    using NetworkDesignAutomation.Common;
    using NetworkDesignAutomation.DataBase;
    using NetworkDesignAutomation.Property;

    /// <summary>
    /// ndbファイルから環境をマージする画面
    /// </summary>
    /// <seealso cref="NetworkDesignAutomation.UI.FmFileMerge" />
    public partial class FmFileMerge : Form
    {
        private DBnetData tmpDB = new DBnetData();

        private Dictionary<int, int> replaceDic = new Dictionary<int, int>();

        // Map the file's port, VRF and segment IDs to the new IDs their copies take in the project.
        private Dictionary<int, int> portDic = new Dictionary<int, int>();
        private Dictionary<int, int> vrfDic = new Dictionary<int, int>();
        private Dictionary<int, int> segDic = new Dictionary<int, int>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FmFileMerge"/> class.
        /// </summary>
        public FmFileMerge()
        {
            this.InitializeComponent();

            // Set after InitializeComponent, so it replaces the designer's Font scaling.
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Load += this.FmFileMerge_Load;
            this.BtnCancel.Click += this.BtnCancel_Click;
            this.BtnOK.Click += this.BtnOK_Click;
            this.DragEnter += this.FmFileMerge_DragEnter;
            this.DragDrop += this.FmFileMerge_DragDrop;
        }

        /// <summary>
        /// Handles the DragDrop event of the FmFileMerge control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void FmFileMerge_DragDrop(object sender, DragEventArgs e)
        {
            var f = ((string[])e.Data.GetData(DataFormats.FileDrop, false)).FirstOrDefault(c => c.EndsWith(".ndb"));
            if (f == null)
            {
                return;
            }
            this.TextFilename.Text = f;
            this.BtnFileSelect_Click(sender, e);
        }

        /// <summary>
        /// Handles the DragEnter event of the FmFileMerge control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void FmFileMerge_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                if (((string[])e.Data.GetData(DataFormats.FileDrop, false)).Any(c => c.EndsWith(".ndb")))
                {
                    e.Effect = DragDropEffects.Copy;
                    return;
                }
            }
            e.Effect = DragDropEffects.None;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            for (var row = 0; row < this.ImportDGV.RowCount; row++)
            {
                var newLIT = new ItemsLI { LargeItem = ImportDGV[1, row].ValStr() };
                // Column 0 is read-only, so it still holds the name as it appears in the file.
                var lit = tmpDB.LIDL.First(c => c.LargeItem == ImportDGV[0, row].ValStr());
                // Maps each environment ID in the file to the ID of its new copy. Add throws if
                // the same file ID comes up twice.
                this.replaceDic.Add(lit.ID, newLIT.ID);
                MDB.DB.LIDL.Add(newLIT);
            }
            // The merges read replaceDic, so they must run after the loop has filled it. Cables
            // read the port IDs and IPs the VRF and segment IDs that the merges before them give.
            this.MergeHostDL();
            this.MergePortDL();
            this.MergeSegDL();
            this.MergeIPDL();

            CEM.Msg(CEM.NormalEnd, "", true);

            this.Close();
        }

        private void FmFileMerge_Load(object sender, EventArgs e)
        {
            // If the user declines to turn environments on, the dialog closes.
            if (!cfg.data.useEnv)
            {
                if (CEM.Q(CEM.UseEnvironment, "") == DialogResult.Yes)
                {
                    cfg.data.useEnv = true;
                    return;
                }
                this.Close();
            }
        }

        /// <summary>
        /// Handles the Click event of the BtnFileSelect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnFileSelect_Click(object sender, EventArgs e)
        {
            // A dropped file is already in the box; the button asks for one.
            if (!(e is DragEventArgs))
            {
                this.TextFilename.Text = COM.GetOpenFile("", GLN.DeskF, GLN.NDB_FILTER);
            }
            if (this.TextFilename.Text.Null())
            {
                return;
            }

            var folder = this.GetMergeFolder(this.TextFilename.Text);
            try
            {
                ZipFile.ExtractToDirectory(this.TextFilename.Text, folder, System.Text.Encoding.UTF8);
            }
            catch (Exception)
            {
                // Outside test or debug mode, a failed extraction leaves the grid empty and shows
                // no message.
                if (MDB.testFlag || MDB.DebugFlag)
                {
                    throw;
                }
                return;
            }

            SVM.IsInternalDoing = true;
            // The file's items look things up in MDB.DB while they are read, so MDB.DB is the
            // merge's own copy meanwhile. Else reading them changes the open plan: a segment over
            // the same range is deleted, a cable over the same port IDs takes the file's type.
            var openDB = MDB.DB;
            MDB.DB = this.tmpDB;
            this.tmpDB.Load(Path.Combine(folder, "DBnet.xml"));
            MDB.DB = openDB;
            SVM.IsInternalDoing = false;

            // The extracted copy is removed once the data is loaded into tmpDB.
            COM.DeleteFolder(folder);

            // Vacant environments are not offered for merging. A second file replaces the first
            // one's rows.
            this.ImportDGV.Rows.Clear();
            foreach (var li in this.tmpDB.LIDL.Where(c => !c.IsVacant))
            {
                var tmpNewLI = li.LargeItem;
                // Appends 1 to 99 until the name is free, e.g. "Env" taken gives "Env1", then
                // "Env2". After rb 99 the last candidate is kept without a further check.
                for (var rb = 1; rb < 100; rb++)
                {
                    if (!MDB.DB.LIDL.Any(c => c.LargeItem == tmpNewLI))
                    {
                        break;
                    }
                    tmpNewLI = li.LargeItem + rb;
                }
                this.ImportDGV.Rows.Add(li.LargeItem, tmpNewLI);
            }

        }

        /// <summary>
        /// Handles the Click event of the BtnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Gets the merge folder.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        private string GetMergeFolder(string text)
        {
            var wk_folder = Path.GetDirectoryName(text);
            var rn = new Random();
            var tmp_folder = Path.Combine(wk_folder, rn.Next().ToString());
            // Retries until it finds a name that does not exist, so the extraction never writes
            // into an existing folder.
            while (Directory.Exists(tmp_folder))
            {
                tmp_folder = Path.Combine(wk_folder, rn.Next().ToString());
            }

            return tmp_folder;
        }

        /// <summary>
        /// Merges the host dl.
        /// </summary>
        private void MergeHostDL()
        {
            foreach (var host in this.tmpDB.HostDL)
            {
                // Host grid entries that point at an environment ID from the file are re-pointed
                // to the ID of the environment newly added to the project, each entry once, since
                // a new ID can equal another ID of the file.
                host.GridDic.Where(c => this.replaceDic.ContainsKey(c.ID)).ForEach(c => c.ID = this.replaceDic[c.ID]);
                var fileID = host.ID;
                // The host gets a new ID so it cannot clash with hosts already in the project.
                host.ID = CDF.GetUniqueHostID();
                MDB.DB.HostDL.Add(host);

                // The host's ports and VRFs are kept under its ID, so they move to the new one,
                // and each takes a new ID too, as the file numbers them the way the project does.
                if (this.tmpDB.HostPortDic.ContainsKey(fileID))
                {
                    foreach (var port in this.tmpDB.HostPortDic[fileID])
                    {
                        this.portDic.Add(port.ID, CDF.GetUniquePortID());
                        port.ID = this.portDic[port.ID];
                        port.MyHostID = host.ID;
                    }
                    MDB.DB.HostPortDic[host.ID] = this.tmpDB.HostPortDic[fileID];
                }
                if (this.tmpDB.HostVRFDic.ContainsKey(fileID))
                {
                    foreach (var vrf in this.tmpDB.HostVRFDic[fileID])
                    {
                        vrf.GridDic.Where(c => this.replaceDic.ContainsKey(c.ID)).ForEach(c => c.ID = this.replaceDic[c.ID]);
                        this.vrfDic.Add(vrf.ID, CDF.GetUniqueVRFID());
                        vrf.ID = this.vrfDic[vrf.ID];
                        vrf.MyHostID = host.ID;
                    }
                    MDB.DB.HostVRFDic[host.ID] = this.tmpDB.HostVRFDic[fileID];
                }
            }
        }

        private void MergePortDL()
        {
            foreach (var port in this.tmpDB.PortDL)
            {
                // Every port's LiID must be a key that BtnOK_Click put in replaceDic. The indexer
                // throws KeyNotFoundException for any other ID, such as that of a vacant
                // environment, which is never listed in the grid.
                port.LiID = this.replaceDic[port.LiID];
                // Both ends follow their ports to the new IDs (PairID is made from them), and the
                // cable takes a new ID of its own.
                port.SrcPortID = this.portDic[port.SrcPortID];
                port.DstPortID = this.portDic[port.DstPortID];
                port.ID = CDF.GetUniquePortDLID();
                MDB.DB.PortDL.Add(port);
            }
        }

        private void MergeSegDL()
        {
            foreach (var seg in this.tmpDB.SegDL)
            {
                seg.LiID = this.replaceDic[seg.LiID];
                seg.GridDic.Where(c => this.replaceDic.ContainsKey(c.ID)).ForEach(c => c.ID = this.replaceDic[c.ID]);
                this.segDic.Add(seg.ID, CDF.GetUniqueSegID());
                // The segment's address lists are kept under its ID, so they move to the new one.
                if (this.tmpDB.SegIpDic.ContainsKey(seg.ID))
                {
                    MDB.DB.SegIpDic[this.segDic[seg.ID]] = this.tmpDB.SegIpDic[seg.ID];
                }
                if (this.tmpDB.v6SegIpDic.ContainsKey(seg.ID))
                {
                    MDB.DB.v6SegIpDic[this.segDic[seg.ID]] = this.tmpDB.v6SegIpDic[seg.ID];
                }
                seg.ID = this.segDic[seg.ID];
                MDB.DB.SegDL.Add(seg);
            }
        }

        private void MergeIPDL()
        {
            // An IP joins a VRF to a segment, so it comes along only when both of them did, and
            // points at their new IDs.
            foreach (var ip in this.tmpDB.IPDL.Where(c => this.vrfDic.ContainsKey(c.ObjectID) && this.segDic.ContainsKey(c.SegmentID)))
            {
                ip.LiID = this.replaceDic[ip.LiID];
                ip.ObjectID = this.vrfDic[ip.ObjectID];
                ip.SegmentID = this.segDic[ip.SegmentID];
                ip.ID = CDF.GetUniqueIPID();
                MDB.DB.IPDL.Add(ip);
            }
        }
    }
}
