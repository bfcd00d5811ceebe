/*
 * Lets the user edit which hosts belong to one summarized VRF, checks those rows and writes the
 * result back into the shared database MDB.DB. Initialize stores the summary VRF and binds a row
 * list that GetVrfs builds from its non-null VRFs. The constructor hooks the cell check and row
 * check into the base grid. ActionCheckInputDataIndividual flags duplicate or already-used hosts
 * and pads blank rows. Export reconciles the rows with the summary's VRFs, creating VRFs and IP
 * rows through AddVrfDL or deleting related rows through DeleteRelateRow.
 * Initialize(ItemsSummarizedVRF) must run first, since the other methods dereference sumVRF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetworkDesignAutomation.Extensions;
using CommonClass;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.CustomControl;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// このクラスはSpVrfパネル上のDGVの入力値をチェックします．
    /// </summary>
    public class SpInVrfsDGV : CcDataGridView<ItemsHostinSum>
    {
        /// <summary>
        /// vrfsを参照するとき，このフィールドを介してアクセスされます．
        /// </summary>
        private SortableBindingList<ItemsHostinSum> vrfs => GetVrfs();

        /// <summary>
        /// このフィールドは，まとめられるホストを保持します．
        /// </summary>
        private SortableBindingList<ItemsHostinSum> _vrfs = new SortableBindingList<ItemsHostinSum>();

        /// <summary>
        /// このフィールドは，サマり対象VRFを保持するインスタンスを格納します．
        /// </summary>
        private ItemsSummarizedVRF sumVRF;

        /// <summary>
        /// このCsbCellの列番号です．
        /// </summary>
        private int ILhostname, ILfreeName;
        
        /// <summary>
        /// このコンストラクタは，SpInVrfsDGVオブジェクトを初期化します．
        /// </summary>
        public SpInVrfsDGV() : base(false)
        {
            // SetVacantHost keeps exactly this many rows with an empty host name at the end of
            // each input check.
            MAX_VACANT_CNT = 10;
            // The base grid calls these delegates: the first on each cell validation, the second
            // when the whole data set is checked.
            CheckDataIsValid = ActionCheckDataIsValid;
            CheckInputDataIndividual = ActionCheckInputDataIndividual;
        }

        /// <summary>
        /// このメソッドは，DataGridViewに描画されたコンテンツの整理をします．
        /// </summary>
        public override void ActionTrim() { ActionTrim(false); }

        /// <summary>
        /// このメソッドは，インスタンスを初期化した直後の状態と現在の状態を比較して，
        /// 内容が変わったどうかコアメソッドを基に確認します．
        /// </summary>
        /// <param name="currentDB">通知された最新の状態</param>
        /// <returns>内容はDB以前のデータと同じならtrue，違う場合はfalse</returns>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            // Thrown with no parameter name.
            if (currentDB == null) { throw new ArgumentNullException(); }

            // Only HostVRFDic is compared, so changes elsewhere in currentDB still count as
            // unchanged.
            if (!COM.CheckIsMatchDics(MDB.DB.HostVRFDic, currentDB.HostVRFDic)) { return false; }
            return true;
        }

        /// <summary>
        /// このメソッドは，DataGriewに表示するデータセットを代入します．
        /// </summary>
        /// <param name="sumVRF">サマリVRF</param>
        public void Initialize(ItemsSummarizedVRF sumVRF)
        {
            // Must be stored before the next call, because the vrfs property reaches GetVrfs,
            // which reads sumVRF.
            this.sumVRF = sumVRF;
            Initialize(vrfs, false, false,true);
        }
        
        /// <summary>
        /// このメソッドは，まとめ対象になっているVRFのデータベースをDLにセーブします．
        /// </summary>
        public void Export()
        {
            // This local shadows the vrfs property and works on the list currently bound to the
            // grid.
            var vrfs = this.GetDataList();
            if (vrfs == null)
            {
                return;
            }
            else if (!vrfs.Any(c => c.HostName.NotNull()))
            {
                // When no row has a host name, a message is shown and nothing in the summary
                // changes.
                CEM.Msg(CEM.ErrNullHost);
                return;
            }

            // VRFを整理する．
            var oldVrfs = this.sumVRF.NotNullVrfs;
            // Every existing VRF starts as Del, and the loop below resets matched ones to Normal.
            // For example, a summary with A and B and rows B and C gives: B updated, C added, A
            // deleted.
            oldVrfs.ForEach(c => c.Flag = TF.Del);

            foreach (var vrf in vrfs.Where(c => c.HostName != null))
            {                
                // Rows are matched to existing VRFs by host name only.
                if (oldVrfs.Any(c => c.HostName == vrf.HostName))  //ホストが存在しているか判断
                {
                    // 存在の場合はアップデート
                    var x = oldVrfs.First(c => c.HostName == vrf.HostName);
                    // Only FreeName and Note are copied from the row, and other fields of the VRF
                    // stay as they were.
                    x.Flag = TF.Normal;
                    x.FreeName = vrf.FreeName;
                    x.Note = vrf.Note;
                }
                else
                {
                    //ホストDLの申請フラグがオフに設定されているが，
                    //サマリのVRFにデータが存在しないことで異常が発生する．
                    if (MDB.DB.VRFDL.Any(c => c.HostName == vrf.HostName && c.VrfName == sumVRF.VrfName 
                        && c.IsVisibleWithoutSum == true))
                    {
                        // Returns from Export at once, so later rows are not processed, and the
                        // deletion loop and the assignment to sumVRF.VRFs below do not run.
                        return;
                    }

                    // 存在しないなら新しいVRFを追加する．
                    var newVrf = AddVrfDL(vrf.HostName);
                    if (newVrf == null)
                    {
                        return;
                    }

                    newVrf.FreeName = vrf.FreeName;
                    newVrf.Note = vrf.Note;
                    oldVrfs.Add(newVrf);
                }
            }

            //削除の処理
            foreach (var x in oldVrfs.Where(c => c.Flag == TF.Del))
            {
                // Removes the IP rows keyed by the host/VRF name and the VRF from every HostDL
                // entry with that host name.
                DeleteRelateRow(x.HostName, x.VrfName);
                // The VRF object is kept but hidden.
                x.IsVisible = false;
            }

            // The reconciled list, including new VRFs, becomes the summary's VRF list.
            this.sumVRF.VRFs = oldVrfs;
        }

        /// <summary>
        /// このメソッドは，申請にならないエラーデータをデータセットから削除します．
        /// </summary>
        public override void DeleteErrData()
        {
            var vrfs = this.GetDataList();

            // A row counts as an error when Filter is not 2 and Flag is from 1 to 19.
            if (vrfs.Any(c => c.Filter != 2 && 0 < c.Flag && c.Flag < 20))
            {
                // One row is removed per pass. The last match is marked Del and purged from every
                // HostVRFDic list, the checks re-run to refresh the flags, and the method recurses
                // until no error row is left, so the recursion depth equals the number of error
                // rows.
                vrfs.LastOrDefault(c => c.Filter != 2 && 0 < c.Flag && c.Flag < 20).Flag = TF.Del;
                MDB.DB.HostVRFDic.Values.ForEach(c => c.RemoveAll(d => d.Flag == TF.Del));

                CheckInputData();
                DeleteErrData();
            }
        }
                
        /// <summary>
        /// このメソッドは，ホストのVRFを削除するとき，
        /// 紐づくIPデータとホスト一覧に残存するVRFを削除します．
        /// </summary>
        /// <param name="host">ホスト名</param>
        /// <param name="vrf">VRF名</param>
        void DeleteRelateRow(string host, string vrf)
        {
            string hostVRF;
            // Builds the IP key: the host name alone for an empty or default VRF, otherwise host
            // and VRF joined by an underscore, so host sw1 with VRF v10 gives sw1_v10.
            if (vrf.Null() || vrf == GLN.DEFAULT_VRF) { hostVRF = host; }
            else { hostVRF = host + "_" + vrf; }

            // Each IPDL entry whose HostVR equals that key is removed.
            if (hostVRF.NotNull()) { MDB.DB.IPDL.RemoveAll(c => c.HostVR == hostVRF); }
            MDB.DB.HostDL.Where(c => c.HostName == host).ForEach(c => c.VRFs.RemoveAll(d => d.VrfName == vrf));
        }
        
        #region IL

        /// <summary>
        /// このメソッドは，セルの検証時に呼ばれ，入力値が有効か確認します．
        /// </summary>
        /// <param name="e">イベント情報を含んでいるDataGridViewCellValidatingEventArgs</param>
        /// <returns>0はエラーなし，それ以外はエラー</returns>
        int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            // 入力値を読み取る．
            var value = e.FormattedValue?.ToString() ?? "";
            // Empty input is accepted.
            if (value.Null()) { return 0; }

            if (e.ColumnIndex == ILhostname)
            {
                var currentValue = this[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";

                // Passes the new text, the cell's current value and the summary's first VRF, which
                // is null when the summary is empty.
                return CFV.CheckIsValidHostForSum(value, currentValue, sumVRF.VRFs.FirstOrDefault());
            }
            else if (e.ColumnIndex == ILfreeName)
            {
                // Only the host name and free-name columns are checked, and other columns always
                // return 0.
                return CFV.CheckIsValidFreeName(value);
            }

            return 0;
        }

        /// <summary>
        /// このメソッドは，入力データが規定に従って正しく入力されているか確認します．
        /// </summary>
        /// <returns>0はエラーなし，1以上はエラー</returns>
        int ActionCheckInputDataIndividual()
        {
            var vrfs = this.GetDataList();
            vrfs.ForEach(c =>
            {
                // FlagToUpdate runs on every row before the checks below set their own flags.
                c.FlagToUpdate();
            });
            // This check flags VRFs in the summary, not grid rows.
            CheckErrorHost();


            // ホスト名の重複を洗い出す．
            var invHosts = vrfs
                .Where(c => c.HostName.NotNull())
                .GroupBy(c => c.HostName)
                .Where(c => c.Count() >= 2);

            foreach (var hosts in invHosts)
            {
                hosts.ForEach(c => c.Flag = TF.NotUnique);
            }

            foreach (var host in vrfs.Where(c => c.HostName.NotNull()))
            {
                // Hosts already in the summary are accepted. Other hosts are flagged when VRFDL
                // already holds this VRF for them as visible outside the summary, which is the
                // same condition that stops Export.
                if (sumVRF.NotNullVrfs.Any(c => c.HostName == host.HostName))
                {
                    //filter
                }
                else if (MDB.DB.VRFDL.Any(c => c.HostName == host.HostName && c.VrfName == sumVRF.VrfName
                    && c.IsVisibleWithoutSum == true))
                {
                    host.Flag = TF.NotUnique;
                }
            }

            // Runs after the flagging so the blank rows added here carry no flags.
            SetVacantHost();

            vrfs.ForEach(c => { c.Update = 0; });

            // Always returns 0, and errors are reported only through the row flags.
            return 0;
        }

        void CheckErrorHost()
        {
            // The summary's first VRF serves as the reference crown, and an empty summary skips
            // the check.
            var masterHost = sumVRF.VRFs.FirstOrDefault();
            if (masterHost == null) { return; }

            //异常情况：host不属于这台crown
            sumVRF.NotNullVrfs
                .Where(c => c.CrownName != masterHost.CrownName)
                .ForEach(c => { c.Flag = TF.Invalid; });
        }

        /// <summary>
        /// このメソッドは，データベースにホストのVRFが存在しないとき作成し，
        /// 紐づくIPデータも追加します．
        /// </summary>
        /// <param name="hostName">ホスト名</param>
        /// <returns>追加または取得したVRF</returns>
        ItemsVRF AddVrfDL(string hostName)
        {
            // This object is replaced when VRFDL already has the host with this VRF name.
            var newVRF = new ItemsVRF();
            // ホストがそもそも存在しないか確認する．
            if (!MDB.DB.VRFDL.Any(c => c.HostName == hostName && c.VrfName == sumVRF.VrfName))
            {
                // リンクとともにVRFを追加する．
                var host = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == hostName);
                if (host == null)
                {
                    // A missing host is created hidden, with the summary's ObjType, so it is not
                    // listed as an ordinary host.
                    host = new ItemsHostDL { HostName = hostName, ObjType = sumVRF.ObjType, IsVisible = false };
                    MDB.DB.HostDL.Add(host);
                }

                // The host's ID links the new VRF to its host.
                newVRF.MyHostID = host.ID;
                newVRF.HostName = hostName;
                newVRF.VrfName = sumVRF.VrfName;
                newVRF.VrfFreeName = sumVRF.VrfFreeName;
                newVRF.IsVisible = true;
                newVRF.IsSummarized = true;
                // The new VRF is added to the host's VRF list, keeping its other VRFs.
                host.VRFs.Add(newVRF);
            }
            else
            {
                newVRF = MDB.DB.VRFDL.First(c => c.HostName == hostName && c.VrfName == sumVRF.VrfName);
            }

            // Both branches mark the VRF visible and summarized and append it to sumVRF.VRFs.
            newVRF.IsVisible = true;
            newVRF.IsSummarized = true;
            sumVRF.VRFs.Add(newVRF);

            // vrfを操作していると，VRFリストも変わってしまうので一時的な変数に保存する．
            var ipdl = new List<ItemsIPDL>();

            // vrfと同時に紐づくIPデータベースも作成する．
            foreach (var item in MDB.DB.IPDL.Where(c => c.ObjectID == sumVRF.VRFs.First().ID))
            {
                // The summary's first VRF supplies the IP template, and a segment gets a new IP
                // row only if newVRF has none there yet.
                if (!MDB.DB.IPDL.Any(c => c.ObjectID == newVRF.ID && c.SegmentID == item.SegmentID))
                {
                    var newIP = new ItemsIPDL
                    {
                        ObjectID = newVRF.ID,
                        SegmentID = item.SegmentID,
                        IPAddress = CDF.GetUniqueIP(item.SegmentCS),
                        LiID = item.LiID
                    };

                    // When GetUniqueIP returns null, that segment is skipped and no IP row is
                    // created.
                    if (newIP.IPAddress != null)
                    {
                        ipdl.Add(newIP);
                    }
                }
            }

            ipdl.ForEach(c => MDB.DB.IPDL.Add(c));

            return newVRF;
        }

        /// <summary>
        /// このメソッドは，_vrfsを取得します．
        /// </summary>
        /// <returns>_vrfsを返却</returns>
        SortableBindingList<ItemsHostinSum> GetVrfs()
        {
            // The rows are built from the summary only when the Null extension reports _vrfs as
            // null, and the same list is reused afterwards.
            if (_vrfs.Null())
            {
                foreach (var host in sumVRF.NotNullVrfs)
                {
                    // Each row copies the host name, free name and note, with TopologyType fixed
                    // at 1.
                    _vrfs.Add
                        (
                            new ItemsHostinSum
                            {
                                HostName = host.HostName,
                                FreeName = host.FreeName,
                                TopologyType = 1,
                                Note = host.Note
                            }
                        );
                }
            }
            
            return _vrfs;
        }

        /// <summary>
        /// このメソッドは，VacantHostで構成することで何も入力されていない状態を作り，
        /// ユーザの入力をスムーズにします．
        /// </summary>
        void SetVacantHost()
        {
            // 最低でもMAX_VACANT_CNT行は表示したいので，設定値とくらべて足りない行を追加する．
            SortableBindingList<ItemsHostinSum> vrfs = this.GetDataList();
            // Rows without a host name count as blank.
            int cnt = vrfs.Where(c => c.HostName.Null()).Count();

            // For example, 13 blank rows lose the 3 earliest ones, and 4 blank rows get 6 new rows
            // appended at the end.
            if (cnt == MAX_VACANT_CNT) { return; }
            if (cnt > MAX_VACANT_CNT)
            {
                var i = MAX_VACANT_CNT;
                while (i < cnt)
                {
                    var x = vrfs.First(c => c.HostName.Null());
                    vrfs.Remove(x);
                    i++;
                }
            }
            else
            {
                var i = cnt;
                while (i < MAX_VACANT_CNT)
                {
                    vrfs.Add(new ItemsHostinSum { TopologyType = 1 });
                    i++;
                }
            }
        }

        #endregion

        #region SortComp

        /// <summary>
        /// このメソッドは，プログラムでソートします．
        /// </summary>
        /// <param name="colIndex">カラムID</param>
        protected override void SortWithProgram(int colIndex)
        {
            var col = Columns[colIndex];
            var data = this.GetDataList();

            if (col.SortMode == DataGridViewColumnSortMode.Programmatic)
            {
                // Filtering is paused while the list is sorted, then reapplied once with
                // FiltedDGV.
                IsStoppingFilter = true;

                // A column that is unsorted or ascending is sorted with SortNormal and its glyph
                // set to Descending. Otherwise SortRevNormal is used and the glyph is set to
                // Ascending.
                if (col.HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.None ||
                    col.HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.Ascending)
                {
                    data.Sort((a, b) => SortNormal(a, b, col.DataPropertyName));
                    col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    data.Sort((a, b) => SortRevNormal(a, b, col.DataPropertyName));
                    col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                }

                this.FiltedDGV();
                IsStoppingFilter = false;
            }
        }

        /// <summary>
        /// このメソッドは，HostNameが空の行を後ろにして大小を比較します．
        /// </summary>
        /// <param name="a">比較A</param>
        /// <param name="b">比較B</param>
        /// <returns>Aが大きければ-1，同値は0，Bが大きければ1</returns>
        int SortNormal(ItemsHostinSum a, ItemsHostinSum b, string DpName)
        {
            // Blank host rows sort after filled ones in both directions, and the filled ones are
            // ordered by COM.GetSort on the column's property.
            if (a.HostName.Null() && b.HostName.Null()) { return 0; }
            if (a.HostName.Null()) { return 1; }
            else if (b.HostName.Null()) { return -1; }

            return COM.GetSort(a, b, DpName);
        }

        /// <summary>
        /// このメソッドは，SortNormalの逆 
        /// </summary>
        /// <param name="a">比較A</param>
        /// <param name="b">比較B</param>
        /// <returns>Bが大きければ-1，同値は0，Aが大きければ1</returns>
        int SortRevNormal(ItemsHostinSum a, ItemsHostinSum b, string DpName)
        {
            if (a.HostName.Null() && b.HostName.Null()) { return 0; }
            if (a.HostName.Null()) { return 1; }
            else if (b.HostName.Null()) { return -1; }

            // The arguments are swapped, so only the order of filled rows reverses and blanks stay
            // last.
            return COM.GetSort(b, a, DpName);
        }

        #endregion

        #region Extension

        /// <summary>
        /// このメソッドは，何も入力していない状態の行を削除します．
        /// </summary>
        protected override void DeleteNullData()
        {
            var vrfs = this.GetDataList();
            if (vrfs == null) { return; }

            // すべての行を確認する．
            foreach (var host in vrfs)
            {
                var needDel = false;
                // A row is kept as soon as one non-ignored column holds a non-null value. A row
                // whose non-ignored columns are all null is marked Del.
                for (int i = 0; i < ColumnCount; i++)
                {
                    if (this.GetIgnoreCol(i)) { continue; }
                    if (host.GetValueWithProperty(Columns[i].DataPropertyName).isNull()) { continue; }

                    needDel = true;
                    break;
                }

                if (needDel == false)
                {
                    host.Flag = TF.Del;
                }
            }

            // 削除対象があれば削除する．
            if (vrfs.Any(c => c.Flag == TF.Del))
            {
                IsStoppingFilter = true;
                // Del rows are removed from the grid list, and also from every HostVRFDic list.
                vrfs.RemoveAll(c => c.Flag == TF.Del);
                MDB.DB.HostVRFDic.Values.ForEach(c => c.RemoveAll(d => d.Flag == TF.Del));

                // Reapplied only when filtering is available.
                if (CanUseFilter) { this.FiltedDGV(); }
                IsStoppingFilter = false;
            }
        }

        /// <summary>
        /// このメソッドは，ILを設定します．
        /// </summary>
        protected override void SetIL()
        {
            // Column indices are looked up by property name and used by ActionCheckDataIsValid to
            // pick the right check.
            ILhostname = this.GetIndex("HostName");
            ILfreeName = this.GetIndex("FreeName");
        }

        /// <summary>
        /// このメソッドは，初期化：　インターフェースの実装のため．
        /// </summary>
        public override void Initialize() { }
        #endregion
    }
}
