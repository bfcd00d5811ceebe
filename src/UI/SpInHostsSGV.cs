/*
 * Edits the member hosts of one summarized host in a grid and writes the edits back to that host
 * and to the shared host database. Initialize(sumHost) must run first: it stores the summarized
 * host and binds rows built from its non-null hosts. While rows are edited, cell validation and a
 * whole-list check flag duplicate names and keep ten empty rows at the bottom. Export then updates
 * matching hosts, creates new ones with ports and links copied from the first member, and hides
 * hosts whose rows were removed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Common;

namespace NetworkDesignAutomation.UI
{
    public class SpInHostsSGV : CcDataGridView<ItemsHostinSum>
    {
        private ItemsSummarizedHost             sumHost;
        /// <summary>
        /// Reads through GetHosts, so the rows depend on sumHost and must not be read before
        /// Initialize(sumHost) stores it.
        /// </summary>
        private SortableBindingList<ItemsHostinSum>  hosts
        {
            get
            {
                return GetHosts();
            }
        }
        private SortableBindingList<ItemsHostinSum> _hosts = new SortableBindingList<ItemsHostinSum>();
        /// <summary>
        /// Column indexes filled by SetIL; ActionCheckDataIsValid compares the edited cell's column
        /// against them to pick a check.
        /// </summary>
        private int                 ILhostName,
                                    ILfreeName,
                                    ILsummarizeID;
        /// <summary>
        /// Return code meaning the check passed.
        /// </summary>
        private const int           NoErr = 0;
        public SpInHostsSGV() : base(true)
        {
            // SetVacantHost pads or trims the empty rows to this count.
            MAX_VACANT_CNT = 10;

            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
        }
        public override void ActionTrim() => ActionTrim(false);
        /// <summary>
        /// Returns false as soon as the given database's host list and the live one do not match
        /// according to COM, and true otherwise.
        /// </summary>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            if (currentDB == null) {
                throw new ArgumentNullException();
            }
            if (!COM.CheckIsMatchBindLists(currentDB.HostDL, MDB.DB.HostDL)) {
                return false;
            }
            return true;
        }

        public void Initialize(ItemsSummarizedHost sumHost)
        {
            // Must be set before the next line, because binding reads hosts, which builds the rows
            // from sumHost.
            this.sumHost = sumHost;

            Initialize(hosts, false, false, true);
        }
        public void Export()
        {
            var hostInSums = this.GetDataList();
            if (hostInSums == null) {
                return;
            }
            // If no row has a name, the error is shown and nothing is written, so the summarized
            // host keeps its old members.
            if (!hostInSums.Any(c => c.HostName.NotNull())) {
                CEM.Msg(CEM.ErrNullHost, "", true);
                return;
            }

            // Every current member starts flagged for deletion; the loop below clears the flag on
            // each one still named in a row.
            var hostDLs = sumHost.NotNullHosts;
            hostDLs.ForEach(c => c.Flag = TF.Del);

            // A new name already visible as a host elsewhere in the database is skipped silently,
            // so it joins neither list.
            foreach (var host in hostInSums.Where(c => c.HostName != null)) {
                if (hostDLs.Any(c => c.HostName == host.HostName)) {
                    //編集
                    var hostDL = hostDLs.First(c => c.HostName == host.HostName);
                    hostDL.Flag        = TF.Normal;
                    hostDL.FreeName    = host.FreeName;
                    hostDL.SummarizeID = host.SummarizeID;
                    hostDL.Note        = host.Note;
                } else if (!MDB.DB.HostDL.Any(c => c.HostName == host.HostName && c.IsVisibleWoOfSummary)) {
                    //新規ホスト
                    var newHostDL = AddHostDL(host.HostName);
                    if (newHostDL != null) {
                        newHostDL.FreeName    = host.FreeName;
                        newHostDL.SummarizeID = host.SummarizeID;
                        newHostDL.Note        = host.Note;
                        hostDLs.Add(newHostDL);
                    }
                }
            }
            // Members still flagged were removed from the grid: their related rows are deleted and
            // the host is hidden, not removed from the database.
            foreach (var host in hostDLs.Where(c => c.Flag == TF.Del)) {
                CFC.DeleteRelateRow(host.HostName);
                host.IsVisible = false;
            }

            // Only members that were kept or added remain in the summarized host.
            sumHost.Hosts = new SortableBindingList<ItemsHostDL>(hostDLs.Where(c => c.Flag != TF.Del).ToList());
        }
        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            var formattedValue = e.FormattedValue?.ToString() ?? "";
            // An empty cell always passes, so clearing a row is allowed.
            if (formattedValue.Null()) {
                return NoErr;
            }

            else if (e.ColumnIndex == ILhostName) {
                var preHName   = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
                // The cell's old value goes along so the host can be told apart from its own
                // previous name; the first member is the reference for the summary check.
                return CFV.CheckIsValidHostForSum(formattedValue, preHName, sumHost.Hosts.First());
            }
            else if (e.ColumnIndex == ILfreeName) {
                return CFV.CheckIsValidFreeName(formattedValue);
            }
            else if (e.ColumnIndex == ILsummarizeID) {
                return CFV.CheckSummarizeID(formattedValue);
            }
            else {
                return NoErr;
            }
        }
        private int ActionCheckInputDataIndividual()
        {
            var hosts = this.GetDataList();
            // Duplicate names are flagged together: rows A, A and B give two rows flagged
            // NotUnique and leave B alone.
            hosts.ForEach(c => c.FlagToUpdate());
            //チェック
            //名前重複    
            foreach (var hs in hosts.Where(c => c.HostName.NotNull()).GroupBy(c => c.HostName).Where(c => c.Count() >= 2)) {
                hs.ForEach(c => c.Flag = TF.NotUnique);
            }
            //作成済機器との重複
            foreach (var host in hosts.Where(c => c.HostName.NotNull())) {
                // A name that is already a member is no conflict, even though it exists in the
                // database.
                if (sumHost.NotNullHosts.Any(c => c.HostName == host.HostName)) {
                    continue;
                }

                if (MDB.DB.HostDL.Any(c => c.HostName == host.HostName && c.IsVisibleWoOfSummary)) {
                    host.Flag = TF.NotUnique;
                    continue;
                }
            }
            //空ホスト数
            SetVacantHost();

            //リセット
            MDB.DB.HostDL.ForEach(c => c.Update = 0);
            // Conflicts are shown through row flags, so this check itself always returns NoErr.
            return NoErr;
        }
        private void CheckErrorHost()
        {
            // The first member is the reference; each named member whose CrownName differs from it
            // is flagged Invalid. With no members there is nothing to compare.
            var masterHost = sumHost.Hosts.FirstOrDefault();
            if (masterHost == null) {
                return;
            }
            //クラウン名
            if (sumHost.Hosts.Any(c => c.HostName.NotNull() && c.CrownName != masterHost.CrownName)) {
                foreach (var host in sumHost.Hosts.Where(c => c.HostName.NotNull() && c.CrownName != masterHost.CrownName)) {
                    host.Flag = TF.Invalid;
                }
            }
        }
        /// <summary>
        /// Reuses the database host with the same name if there is one, else adds a new one, then
        /// copies the summarized host's type, login, ID and device onto it and adds it to the
        /// members.
        /// </summary>
        private ItemsHostDL AddHostDL(string hostName)
        {
            ItemsHostDL newHost = new ItemsHostDL();
            //既存ホストの確認 
            if (!MDB.DB.HostDL.Any(c => c.HostName == hostName)) {
                newHost.HostName = hostName;
                MDB.DB.HostDL.Add(newHost);
            }
            else {
                newHost = MDB.DB.HostDL.First(c => c.HostName == hostName);
            }
            newHost.IsVisible    = true;
            newHost.IsSummarized = true;
            newHost.ObjType      = sumHost.ObjType;
            newHost.LoginType    = sumHost.LoginType;
            newHost.SummarizeID  = sumHost.SummarizeID;
            newHost.Device       = sumHost.Device;
            //サマリ済機器に追加
            sumHost.Hosts.Add(newHost);
            //ポート追加
            foreach (var port in sumHost.NotNullHosts.First().NotNullPorts) {
                if (!newHost.Ports.Any(c => c.PortName == port.PortName)) {
                    newHost.Ports.Add(new ItemsPorts {
                        MyHostID  = newHost.ID,
                        PortName  = port.PortName,
                        LineType1 = port.LineType1,
                        LineType2 = port.LineType2,
                        Speed     = port.Speed
                    });
                }
            }

            //回線
            SVM.IsInternalDoing = true;
            // Each link from the first member is copied to the new host: a free matching port on
            // the new host is paired with a free one on the same destination host.
            foreach (var portDL in MDB.DB.PortDL.Where(c => c.SrcHostName == sumHost.Hosts.First().HostName).ToList()) {
                // A fixed-port host with no free port of the type gives no port, and the link is skipped.
                var srcPort = CFM.GetNotConnectedPort(newHost,     portDL.LineType1, portDL.LineType2, portDL.Speed);
                var dstPort = CFM.GetNotConnectedPort(portDL.DstHostCS, portDL.LineType1, portDL.LineType2, portDL.Speed);
                if (srcPort == null || dstPort == null) { continue; }
                ItemsPortDL line = new ItemsPortDL() {
                    LineType1  = portDL.LineType1,
                    LineType2  = portDL.LineType2,
                    Speed      = portDL.Speed,
                    SrcPortID  = srcPort.ID,
                    DstPortID  = dstPort.ID,
                    LiID       = portDL.LiID,
                    AVlan      = portDL.AVlan,
                    TVlan      = portDL.TVlan,
                    LineState  = (int)eLineState.Normal,

                };
                // A new channel is made only when the source link has one.
                if (portDL.Channel.NotNull()) {
                    line.Channel = CFM.SetNewLineChannel(line);
                }
                MDB.DB.PortDL.AddDualPort(line);
            }
            // The internal-operation flag is held only while the links are created.
            SVM.IsInternalDoing = false;

            return newHost;
        }
        private SortableBindingList<ItemsHostinSum> GetHosts()
        {
            // The row list is filled from the members only when Null() reports it; later calls
            // return the same list, so the grid's edits stay in it.
            if (_hosts.Null()) {
                foreach (var host in sumHost.NotNullHosts) {
                    _hosts.Add(new ItemsHostinSum()
                    {
                        HostName      = host.HostName,
                        FreeName      = host.FreeName,
                        SummarizeID   = host.SummarizeID,
                        TopologyType  = (int)eTopologyType.Star,
                        Note          = host.Note,
                    });
                }
            }

            return _hosts;
        }
        private void SetVacantHost()
        {
            var hosts = this.GetDataList();
            // Example: 13 empty rows removes the first 3 empty ones; 7 empty rows appends 3 new
            // Star rows; exactly 10 returns at once.
            var vacantCnt = hosts.Where(c => c.HostName.Null()).Count();
            if (vacantCnt == MAX_VACANT_CNT) {
                return;
            }

            if (vacantCnt > MAX_VACANT_CNT) {
                for (int i = MAX_VACANT_CNT; i < vacantCnt; i++) {
                    var vacantRow = hosts.First(c => c.HostName.Null());
                    hosts.Remove(vacantRow);
                }
            }
            else {
                for (int i = vacantCnt; i < MAX_VACANT_CNT; i++) {
                    hosts.Add(new ItemsHostinSum() {
                        TopologyType = (int)eTopologyType.Star,
                    });
                }
            }

            return;
        }

        /// <summary>
        /// Only Programmatic columns are sorted here. Each click flips the order, and filtering is
        /// paused during the sort and reapplied after it.
        /// </summary>
        protected override void SortWithProgram(int colIndex)
        {
            var col = Columns[colIndex];
            var hosts = this.GetDataList();
            if (col.SortMode == DataGridViewColumnSortMode.Programmatic) {
                IsStoppingFilter = true;
                if (col.HeaderCell.SortGlyphDirection == SortOrder.None || col.HeaderCell.SortGlyphDirection == SortOrder.Ascending) {
                    hosts.Sort((a, b) => SortNormal(a, b, col.DataPropertyName));

                    col.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                else {
                    hosts.Sort((a, b) => SortRevNormal(a, b, col.DataPropertyName));

                    col.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                this.FiltedDGV();
                IsStoppingFilter = false;
            }
        }
        /// <summary>
        /// Rows without a name sort after named rows, and the named rows are compared by the
        /// column's property through COM.
        /// </summary>
        private int SortNormal(ItemsHostinSum a, ItemsHostinSum b, string DpName)
        {
            if (a.HostName.Null() && b.HostName.Null()) {
                return 0;
            }
            else if (a.HostName.Null()) {
                return 1;
            }
            else if (b.HostName.Null()) {
                return -1;
            }

            return COM.GetSort<ItemsHostinSum>(a, b, DpName);
        }
        /// <summary>
        /// Same as SortNormal but with the two rows swapped for COM, so empty rows still sort last
        /// in the reversed order.
        /// </summary>
        private int SortRevNormal(ItemsHostinSum a, ItemsHostinSum b, string DpName)
        {
            if (a.HostName.Null() && b.HostName.Null()) {
                return 0;
            }
            else if (a.HostName.Null()) {
                return 1;
            }
            else if (b.HostName.Null()) {
                return -1;
            }

            return COM.GetSort(b, a, DpName);
        }
        protected override void SetIL()
        {
            ILhostName    = this.GetIndex(nameof(ItemsHostinSum.HostName));
            ILfreeName    = this.GetIndex(nameof(ItemsHostinSum.FreeName));
            // nameof yields only SummarizeID, which is also the row property's name, so this finds
            // the row's column.
            ILsummarizeID = this.GetIndex(nameof(sumHost.SummarizeID));
        }
        /// <summary>
        /// Does nothing; the grid is set up through Initialize(sumHost) instead.
        /// </summary>
        public override void Initialize()
        {
        }
    }
}
