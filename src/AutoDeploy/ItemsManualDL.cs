/*
 * Holds one step row of a manual worksheet. Rows are grouped in ADB.DB.ManualDLs, with each list
 * keyed by the ID of an outline row. The step text (Contents) and check text (Check) are built
 * from OutLine, Host, Command, Way and File the first time they are read while empty, and are then
 * cached. Changing OutLine or Way clears that cache so the text is rebuilt. Changing Host, Command
 * or File instead swaps the old value for the new one inside the cached text, so hand edits are
 * kept. Numbering, the parent lookup and file links are found by searching ADB.DB.ManualDLs and
 * ADB.DB.OutlineDL, so they only give results once the row sits in those lists.
 */
using CommonClass;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace NetworkDesignAutomation.AutoDeploy
{
    /// <summary>
    /// Members marked XmlIgnore are worked out from other state and are not saved; the remaining
    /// public read/write properties hold the row's stored data.
    /// </summary>
    [Serializable]
    public class ItemsManualDL : BaseItems
    {
        #region private members
        private string _ParentID = "";
        private string _Host = "";
        private string _OutLine = "";
        private string _Command = "";
        private string _Way = "";
        private string _File = "";
        private string _Contents = "";
        private string _Check = "";
        private int _UseSerial;
        #endregion
        #region public members
        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public string No { get { return GetNo(); } }
        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public string ParentID { get { return GetParentID(); } }
        /// <summary>
        /// Host, OutLine, Command, Way and File all write through setters that keep the cached
        /// Contents and Check in step with the new value.
        /// </summary>
        public string Host { get { return GetHost(); }set { SetHost(value); } }
        public string OutLine { get { return _OutLine; }set { SetOutLine(value); } }
        public string Command { get { return _Command; }set { SetCommand(value); } }
        public string Way { get { return _Way; }set { SetWay(value); } }
        public string File { get { return _File; }set { SetFile(value); } }
        /// <summary>
        /// Assigning Contents or Check stores the text exactly as given; assigning an empty string
        /// makes the next read build the default text again.
        /// </summary>
        public string Contents { get { return GetContents(); }set { _Contents = value; } }
        public string Check { get { return GetCheck(); }set { _Check = value; } }
        public string StartTime { get; set; } = "";        // 開始時刻
        public string EndTime { get; set; } = "";          // 終了時刻
        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public string FinFlag { get { return GetFinFlag(); }set { SetFinFlag(value); } }
        /// <summary>
        /// Each new instance takes a fresh number from CDF.GetUniqueManualID(); a value loaded
        /// later replaces it, and ID and ConfigID follow from it.
        /// </summary>
        public int iID { get; set; } = CDF.GetUniqueManualID();
        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public string ID { get { return iID.ToString(); } }
        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public string ConfigID { get { return GLN.OutlineCrown + "_" + ParentID + "_" + ID; } }
        private string _Org = "";             //編集前の値
        public string FileID { get; set; } = "";        //添付ファイルのID
        public string Org { get { return GetOrg(); }set { SetOrg(value); } }
        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override bool IsVacant { get { return OutLine.Null(); } }
        public int UseSerial { get { return _UseSerial; } set { SetUseSerial(value); } }
        #endregion
        #region Getter,Setter
        /// <summary>
        /// 編集前のファイル情報
        /// </summary>
        /// <returns></returns>
        private string GetOrg()
        {
            // The file name comes from CFA.GetOrgFile; when that is empty the result is ""
            // whatever _Org holds. A stored _Org that equals the current file is cleared and the
            // file name is returned, so only a differing saved value is kept.
            var File = CFA.GetOrgFile(this, true);
            if (File.Null()) { return ""; }
            if (_Org.NotNull())
            {
                if (_Org == File)
                {
                    _Org="";
                    return File;
                }
                return _Org;
            }

            return File;
        }
        /// <summary>
        /// 全機器指定の場合はHostにALLを入れるが、ReturnALL列は外部アウトラインとの連携のためそのまま
        /// </summary>
        /// <returns></returns>
        private string GetHost()
        {
            // Reading Host while it holds GLN.ALL on a GLN.CHECK row clears the stored field for
            // good, so later reads also give "".
            if(_Host == GLN.ALL && OutLine == GLN.CHECK) { _Host = ""; }
            return _Host;
        }
        /// <summary>
        /// ParentIDはマニュアルワークシートのDBIDの子ではなく、アウトラインのID。1対nの関係
        /// </summary>
        /// <returns></returns>
        private string GetParentID()
        {
            // The owning key is looked up only while _ParentID is empty and is then cached. If no
            // list contains this row's ID, "" is returned and nothing is cached, so the next read
            // searches again.
            if (_ParentID.Null())
            {
                var keyvaluePair = ADB.DB.ManualDLs.FirstOrDefault(c => c.Value.Any(d => d.ID == ID));
                // FirstOrDefault on a dictionary returns a default pair rather than null when
                // nothing matches, so the match is tested against that default pair.
                if (keyvaluePair.Equals(default(KeyValuePair<string, SortableBindingList<ItemsManualDL>>))) { return ""; }
                if (!keyvaluePair.Key.Equals(null)) { _ParentID = keyvaluePair.Key; }
            }
            return _ParentID;
        }
        /// <summary>
        /// No取得
        /// </summary>
        /// <returns></returns>
        private string GetNo()
        {
            if (IsVacant) { return ""; }
            // While the database is loading the lists may be incomplete, so no number is produced.
            if (ADB.IsLoading) { return ""; }
            var keys = ADB.DB.ManualDLs.Keys;
            // Reading ParentID here also fills _ParentID, which the following lines use directly.
            if (!keys.Contains(ParentID)) { return ""; }
            if (!ADB.DB.OutlineDL.Any(c => c.ID == _ParentID)) { return ""; }
            var No = ADB.DB.OutlineDL.First(c => c.ID == _ParentID).No;
            // The position is 1-based within the parent's list. Example: for outline No "3" and
            // the second row of its list this returns "3-2".
            var index = ADB.DB.ManualDLs[_ParentID].IndexOf(this) + 1;
            return No + "-" + index;
        }
        /// <summary>
        /// チェック文言取得
        /// </summary>
        /// <returns></returns>
        private string GetCheck() {
            // The default check text is chosen by OutLine only while _Check is empty. For
            // GLN.CHECK and unknown outlines it stays "", so the choice is made again on each
            // read.
            if (_Check.Null())
            {
                if (OutLine == GLN.COLLECT)
                    _Check = Properties.Resources.Val_ChkCollect;
                else if (OutLine == GLN.CHECK)
                    _Check = "";
                else if (OutLine == GLN.DEPLOY)
                    _Check = Properties.Resources.Val_ChkDeploy;
                else if (OutLine == GLN.SAVE)
                    _Check = Properties.Resources.Val_ChkSave;
                else
                    _Check = "";
            }
            return _Check;
        }
        /// <summary>
        /// OutLine変更時に、Contents,Check,Orgをクリア
        /// </summary>
        /// <param name="value"></param>
        private void SetOutLine(string value)
        {
            // Assigning the same value keeps any edited text. A real change clears Contents, Check
            // and Org so that they are rebuilt for the new outline type.
            if(_OutLine == value) { return; }
            
            _Contents = "";
            _Check = "";
            _Org = "";
            _OutLine = value;
        }
        /// <summary>
        /// Way変更時に、Contents,Checkをクリア
        /// </summary>
        /// <param name="value"></param>
        private void SetWay(string value)
        {
            // Unlike SetOutLine, this keeps _Org and clears only the generated texts.
            if (_Way == value) { return; }

            _Contents = "";
            _Check = "";

            _Way = value;
        }
        /// <summary>
        /// コンテンツ取得（空の場合作成）
        /// </summary>
        /// <returns></returns>
        private string GetContents()
        {
            // The generated text is cached once it is built. Only SetOutLine, SetWay or assigning
            // "" to Contents makes it be built again, while the Host, Command and File setters
            // edit it in place.
            if (_Contents.Null())
            {
                if (OutLine == GLN.COLLECT)
                    _Contents = MakeCollectString();
                else if (OutLine == GLN.CHECK)
                    _Contents = MakeCheckString();
                else if (OutLine == GLN.DEPLOY)
                    _Contents = MakeDeployString();
                else if (OutLine == GLN.SAVE)
                    _Contents = MakeSaveString();
                else
                    _Contents = "";
            }
            return _Contents;
        }
        /// <summary>
        /// 取得手順文言作成
        /// </summary>
        /// <returns></returns>
        private string MakeCollectString()
        {
            if (Host.Null()) { return ""; }
            var Val_Host = "";
            // Example: Host GLN.ALL shows Val_AllDevice, and any other Host such as "R1" is
            // inserted as written.
            if (Host == GLN.ALL) { Val_Host = Properties.Resources.Val_AllDevice; }
            else if (!Host.Null()) { Val_Host = Host; }
            var contents = "";
            contents = Properties.Resources.Val_Collect1 + " " + Val_Host + " " + Properties.Resources.Val_Collect2 + "\r\n";
            return contents;
        }
        /// <summary>
        /// 確認手順文言作成
        /// </summary>
        /// <returns></returns>
        private string MakeCheckString()
        {
            // All three of Host, Command and Way are needed; if any is empty the result is "" and,
            // being empty, is built again on the next read.
            if (Host.Null() || Command.Null() || Way.Null()) { return ""; }
            var contents = "";
            contents =  Properties.Resources.Val_Check1 + " " + Host + " " + Properties.Resources.Val_Check2 + "\r\n" +
                        Command + "\r\n" + "\r\n";
            // A TEXT check adds Val_Check3 and a DIFF check adds the file line; any other Way
            // leaves only the header and the command.
            if (Way.Comp( GLN.TEXT))
            {
                contents +=  Properties.Resources.Val_Check3 + "\r\n";
            }
            else if (Way.Comp( GLN.DIFF))
            {
                // A DIFF check with no File discards the whole text, not just the file line.
                if (File.Null()) { return ""; }
                contents +=  Properties.Resources.Val_Check4 + File + Properties.Resources.Val_Check5 + "\r\n";
            }
            return contents;
        }
        /// <summary>
        /// 投入手順文言作成
        /// </summary>
        /// <returns></returns>
        private string MakeDeployString()
        {
            if (Host.Null() || Command.Null()) { return ""; }
            var Val_Host = "";
            // Here Host is compared with the literal "ALL" through Comp, not with GLN.ALL.
            if (Host.Comp("ALL")) { Val_Host = Properties.Resources.Val_AllDevice; }
            else if (!Host.Null()) { Val_Host = Host; }

            var contents = "";
            contents = Properties.Resources.Val_Deploy1 + Val_Host + Properties.Resources.Val_Deploy2 + Command + 
                       Properties.Resources.Val_Deploy3 + "\r\n";
            return contents;
        }
        /// <summary>
        /// 保存手順文言作成
        /// </summary>
        /// <returns></returns>
        private string MakeSaveString()
        {
            if (Host.Null()) { return ""; }
            var Val_Host = "";
            if (Host.Comp(GLN.ALL)) { Val_Host=Properties.Resources.Val_AllDevice; }
            else if (!Host.Null()) { Val_Host = Host; }
            var contents = "";
            contents = Properties.Resources.Val_Save1 + Val_Host + Properties.Resources.Val_Save2 + "\r\n";
            return contents;
        }
        /// <summary>
        /// 機器名(登録名)変更時、手順文言のも変更する。番号が獲得できない場合想定の動作とは限らない
        /// </summary>
        /// <param name="value"></param>
        private void SetHost(string value)
        {
            if(_Host == value) { return; }
            // Any " : ..." suffix is removed before comparing and replacing. Example: when _Host
            // is "R1" and value is "R2 : x", every "R1" in the cached texts becomes "R2". When
            // value is "R1 : x" the names match after stripping, so only _Host changes.
            if (_Host.NotNull() && value.NotNull() && 
                _Host != Regex.Replace(value, " : .*$",""))
            {
                if (_Contents.NotNull())
                { _Contents = _Contents.Replace(Regex.Replace(_Host, " : .*$",""), Regex.Replace(value, " : .*$","")); }
                if (_Check.NotNull())
                { _Check = _Check.Replace(Regex.Replace(_Host, " : .*$",""), Regex.Replace(value, " : .*$","")); }
            }
            _Host = value;
        }
        /// <summary>
        /// 手順変更時、手順文言のも変更する
        /// </summary>
        /// <param name="value"></param>
        private void SetCommand(string value)
        {
            if(_Command == value) { return; }
            // Every occurrence of the old command in the cached texts is replaced; if either the
            // old or the new value is empty the texts are left as they are.
            if (_Command.NotNull() && value.NotNull())
            {
                if (_Contents.NotNull())
                { _Contents = _Contents.Replace(_Command, value); }
                if (_Check.NotNull())
                { _Check = _Check.Replace(_Command, value); }
            }
            _Command = value;
            // A new command clears the saved pre-edit file value.
            _Org = "";
        }
        /// <summary>
        /// ファイル名変更時、手順文言のも変更する
        /// </summary>
        /// <param name="value"></param>
        private void SetFile(string value)
        {
            if(_File == value) { return; }
            if (_File.NotNull() && value.NotNull())
            {
                if (_Contents.NotNull())
                { _Contents = _Contents.Replace(_File, value); }
                if (_Check.NotNull())
                { _Check = _Check.Replace(_File, value); }
            }
            _File = value;
            // Clearing File also clears FileID. Otherwise FileID becomes the ID of the first row
            // in any list whose Org equals the new file, and it keeps its previous value when no
            // row matches.
            if (_File.Null())
            {
                FileID = "";
                return;
            }
            foreach (var F in ADB.DB.ManualDLs)
            {
                // Reading Org on each row goes through GetOrg, which can clear that row's _Org
                // when it matches its current file.
                var row = F.Value.FirstOrDefault(c => c.Org == _File);
                if (row != null){ FileID = row.ID;return; }
            }
        }
        /// <summary>
        /// 終了時刻が入っていれば完了フラグを戻す
        /// </summary>
        /// <returns></returns>
        private string GetFinFlag() { return EndTime.NotNull() ? Properties.Resources.Val_Fin : ""; }
        /// <summary>
        /// 完了フラグが空なら終了時刻削除、それ以外で終了時刻が空なら現在時刻
        /// </summary>
        /// <param name="value"></param>
        private void SetFinFlag(string value)
        {
            // An empty flag clears both times and, for a non-empty row, also clears the parent
            // outline row's EndTime so it no longer shows as finished. A non-empty flag sets
            // EndTime to the current short time only when it is empty, so an existing end time is
            // kept.
            if (value.Null()) { EndTime =""; StartTime=""; if (IsVacant) { return; } var oRow = ADB.DB.OutlineDL.FirstOrDefault(c => c.ID == ParentID);if (oRow != null && oRow.EndTime.NotNull()) { oRow.EndTime = ""; } }
            else if (EndTime.Null()) { EndTime =DateTime.Now.ToShortTimeString(); }
        }
        /// <summary>
        /// マニュアルワークシートで編集中の値があった場合退避する
        /// </summary>
        /// <param name="value"></param>
        private void SetOrg(string value)
        {
            if(value ==_Org) { return; }        //変化がない場合はスルー
            // An empty value or one equal to the current file from CFA.GetOrgFile is stored as "",
            // so _Org only ever holds a differing value.
            if (value.Null() || value == CFA.GetOrgFile(this, true)) { _Org = ""; return; }           //編集中のもの
            _Org = value;
        }
        /// <summary>
        /// シリアル設定
        /// </summary>
        /// <param name="value"></param>
        private void SetUseSerial(int value)
        {
            // Zero is always accepted. A non-zero value is stored only when Host is found in
            // UI.MDB.DB.HostDL, its LoginType is a key of UI.MDB.RDB, and that entry's first
            // TypeDL item has UseSerial set; otherwise the previous value stays without any error.
            if(value==0){ _UseSerial=value; return; }
            var hRow = UI.MDB.DB.HostDL.FirstOrDefault(c => c.HostName == Host);
            if (hRow == null) { return; }                                       //Host省略があったらスルー(実行前にHostチェックされるので、エラーにならない)
            var Type = hRow.LoginType;
            if (!UI.MDB.RDB.Keys.Contains(Type)) { return; }                    //機器がない場合スルー
            if (UI.MDB.RDB[Type].TypeDL[0].UseSerial) { _UseSerial = value; }
        }
        #endregion
        #region プロパティ/メソッドのエイリアス（Alias）

        #region 共通部：マニュアルのサイズ調整用

        /// <summary>
        /// These sizes have no logic here; each w-prefixed member matches the property of the same
        /// name.
        /// </summary>
        public int height { get; set; }

        public int wNo { get; set; }
        public int wHost { get; set; }
        public int wOutLine { get; set; }
        public int wCommand { get; set; }
        public int wWay { get; set; }
        public int wFile { get; set; }
        public int wContents { get; set; }
        public int wCheck { get; set; }
        public int wFinFlag { get; set; }
        public int wStartTime { get; set; }
        public int wEndTime { get; set; }
        public int wID { get; set; }
        public int wOrg { get; set; }
        public int wFileID { get; set; }

        public int wUseSerial { get; set; }
        #endregion
        #endregion

    }


}
