/*
 * Holds one outline (work step) row stored in ADB.DB.OutlineDL. The planned start, planned end and
 * planned span are kept consistent: setting one of them works out another from the remaining two,
 * and the getters fill gaps on first read. A new planned end is carried into the planned start of
 * the next non-empty row with the same OpType. While ADB.IsLoading is set, the time setters store
 * values unchecked so saved data loads as it is. The row number is taken from the row's position
 * among rows of the same OpType.
 */
using System;
using System.Linq;
using CommonClass;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.AutoDeploy
{
    [Serializable]
    public class ItemsOutlineDL : BaseItems
    {
        #region private members
        private string _PlanStartTime = "";        // 作業予定開始時刻の入力値
        private string _PlanEndTime = "";          // 作業予定完了時刻の入力値
        private string _PlanTimeSpan = "";      // 作業予定経過時間の入力値
        private string _StartTime = "";           // 作業開始時刻の入力値
        private string _EndTime = "";             // 作業完了時刻の入力値
        private string _Outline = "";
        public string OutLineDetail { get; set; } = "";
        private int _OpType = 0;            //0:本作業 1:前後作業
        #endregion
        #region public members
        [System.Xml.Serialization.XmlIgnore,IgnoreDiff]
        public string No
        {
            // IDによって、作業No.(整数値)、前後作業No.の(R＋整数値)を返す
            get { return GetNo(); }
        }
        [System.Xml.Serialization.XmlIgnore,IgnoreDiff]
        public string FinFlag
        {
            // 終了時刻が設定されていれば、完了フラグをONにする
            get
            {
                return EndTime.NotNull() ? Properties.Resources.Val_Fin : "";
            }
            set { SetFinFlag(value); }
        }

        public string PlanStartTime
        {
            // 作業予定開始時刻(hh：mm)を設定する
            // 値が設定されておらず(未入力)、前の行に作業予定完了時刻の入力値があればそれを開始時刻とし
            // なければ空白を返す
            get { return GetPlanStartTime(); }
            set  { SetPlanStartTime(value); }
        }

        public string PlanEndTime
        {
            // 作業予定完了時刻(hh：mm)を設定する
            // 値が設定されておらず(未入力)、作業予定開始時刻と作業予定時間があればそれらから算出する
            get { return GetPlanEndTime(); }
            set { SetPlanEndTime(value); }
        }

        public string PlanTimeSpan
        {
            // 作業予定時間を設定する
            get { return GetPlanTimeSpan(); }
            set { SetPlanTimeSpan(value); }
        }

        public string StartTime
        {
            // 作業開始時刻
            get { return _StartTime; }
            set { SetStartTime(value); }
        }
        public string EndTime
        {
            // 作業完了時刻
            get { return _EndTime; }
            set { SetEndTime(value); }
        }
        public string OutLine
        {
            // アウトライン
            get { return _Outline; }
            set {SetOutline(value); }
        }
        public int OpType
        {
            // 操作種別
            get { return _OpType; }
            set { SetOpType(value); }
        }
        /// <summary>
        /// Each new instance draws a fresh number from CDF.GetUniqueOperationID(), and the string
        /// ID reads and writes this same value.
        /// </summary>
        public int iID { get; set; } = CDF.GetUniqueOperationID();
        public string ID
        {
            // Opration変数.iID と対になるプロパティ
            get { return iID.ToString(); }
            set { iID = value.ParseEx(-1); }
        }
        public int FixTime { get; set; } = 0;
        public override bool IsVacant { get { return GetIsVacant(); } }
        #endregion
        #region Getter,Setter
        /// <summary>
        /// アウトライン登録時チェック
        /// </summary>
        /// <param name="value"></param>
        private void SetOutline(string value)
        {
            // A value rejected by COM.CheckBanChar is ignored without error, and the previous
            // outline is kept.
            if (COM.CheckBanChar(value))
            {
                _Outline = value;
            }
        }
        /// <summary>
        /// 空白行判定 （アウトラインのみで判定している。下の作業予定開始時刻等は空白行でも設定される)
        /// </summary>
        /// <returns></returns>
        private bool GetIsVacant() 
        {
            if (OutLine.Null()) { return true; }
            return false;
        }
        /// <summary>
        /// 作業開始予定時刻登録時チェック
        /// </summary>
        /// <param name="value"></param>
        private void SetPlanStartTime(string value)
        {
            // During loading the value is stored without the COM.CheckDateTime format check or any
            // recalculation.
            if (ADB.IsLoading)
            {
                _PlanStartTime = value; return;
            }
            if (value.Null())
            {
                _PlanStartTime = "";
            }
            else
            {
                _PlanStartTime = COM.CheckDateTime(value);
                // The end is assigned through the PlanEndTime setter, which also updates the next
                // row. Example: a start of 9:00 with a span of 1:30 sets the end to 10:30. With no
                // span but an end of 11:00, the span becomes "02:00:00", the TimeSpan text form.
                if (_PlanTimeSpan.NotNull())
                {
                    // 作業予定時間が入力されていればそれで計算
                    PlanEndTime = (DateTime.Parse(_PlanStartTime) + TimeSpan.Parse(_PlanTimeSpan)).ToShortTimeString();
                }
                else if (_PlanEndTime.NotNull())
                {
                    // 終了予定時間が入力されていなければ
                    _PlanTimeSpan = (DateTime.Parse(_PlanEndTime) - DateTime.Parse(_PlanStartTime)).ToString();
                }
            }
        }
        /// <summary>
        /// 作業完了予定時刻登録時チェック
        /// </summary>
        /// <param name="value"></param>
        private void SetPlanEndTime(string value)
        {
            if (ADB.IsLoading)
            {
                _PlanEndTime = value; return;
            }
            // The old end is saved before it is overwritten so the next row can tell whether its
            // start was chained to it.
            var stTime = _PlanEndTime;

            if (value.Null())
            {
                // Clearing the end returns at once and leaves the next row untouched.
                _PlanEndTime = ""; return;
            }
            else
            {
                _PlanEndTime = COM.CheckDateTime(value);
                // 作業予定時間が入力されていればそれで計算
                if (_PlanTimeSpan.NotNull())
                {
                    // Here the start is written to the field directly, so the change never flows
                    // back up to earlier rows.
                    _PlanStartTime = (DateTime.Parse(_PlanEndTime) - TimeSpan.Parse(_PlanTimeSpan)).ToShortTimeString();
                }
                else if (_PlanStartTime.NotNull())
                {
                    // 作業予定時間が入力されていなければ
                    _PlanTimeSpan = (DateTime.Parse(_PlanEndTime) - DateTime.Parse(_PlanStartTime)).ToString();
                }
            }

            var Next = GetNextRow();
            if (Next == null) { return; }

            // The next row's start is replaced only when it is empty or still equals this row's
            // old end; a start typed in by hand is kept.
            if(Next.PlanStartTime == stTime || Next.PlanStartTime.Null())
            {
                // This goes through the next row's setter, which can in turn work out that row's
                // end and pass it on, so one change can flow down several rows that each have a
                // span.
                Next.PlanStartTime = _PlanEndTime;
            }
        }
        /// <summary>
        /// 作業開始時刻の時刻チェック　
        /// </summary>
        /// <param name="value"></param>
        private void SetStartTime(string value)
        {
            if (ADB.IsLoading)
            {
                _StartTime = value; return;
            }
            if (value.Null())
            {
                _StartTime = ""; return;
            }
            _StartTime = COM.CheckDateTime(value);

        }
        /// <summary>
        /// 作業完了時刻の時刻チェック
        /// </summary>
        /// <param name="value"></param>
        private void SetEndTime(string value)
        {
            if (ADB.IsLoading)
            {
                _EndTime = value; return;
            }
            if (value.Null())
            {
                _EndTime = "";return;
            }
            _EndTime = COM.CheckDateTime(value);
        }
        /// <summary>
        /// 作業予定時間
        /// 1つでも入ってないと計算できないので不完全。編集してないときに(xx:xx)形式で表示されるのもデータベースに書き込まれてしまう
        /// </summary>
        /// <param name="value"></param>
        private void SetPlanTimeSpan(string value)
        {
            if (ADB.IsLoading)
            {
                _PlanTimeSpan = value; return;
            }
            if (value.Null())
            {
                _PlanTimeSpan = ""; return;
            }

            // The span is checked with the same date/time check as the times, and its result must
            // still parse as a TimeSpan below.
            _PlanTimeSpan = COM.CheckDateTime(value);

            // With a start present the end is worked out and passed to the next row; with only an
            // end present the start is worked back from it without passing anything on.
            if (_PlanStartTime.NotNull())
            {
                // 作業予定開始/終了入力されていればそれで計算
                PlanEndTime = (DateTime.Parse(_PlanStartTime) + TimeSpan.Parse(_PlanTimeSpan)).ToShortTimeString();
            }
            else if (_PlanEndTime.NotNull())
            {
                // 作業予定開始時間が入力されていなければ
                _PlanStartTime = (DateTime.Parse(_PlanEndTime) - TimeSpan.Parse(_PlanTimeSpan)).ToShortTimeString();
            }
        }
        /// <summary>
        /// 作業予定開始値 の　get
        /// </summary>
        /// <returns></returns>
        private string GetPlanStartTime()
        {
            // An empty row always shows no planned times, and its stored values are cleared as
            // they are read.
            if (IsVacant)
            {
                _PlanStartTime = "";
                return _PlanStartTime;
            }
            if (_PlanStartTime.Null())
            {
                var Before = GetPreviousRow();
                if (Before != null)
                {
                    // The previous row's stored end field is copied, not its getter, so a derived
                    // end on that row is used only once it has been stored. The copied value stays
                    // stored on this row.
                    _PlanStartTime = Before._PlanEndTime;
                }
            }
            // 開始予定も他の項目と同じように、入力された値が返る様にしたいが
            // 空白行で入力値を返すと時刻が入力されるので、今の処理は必用
            return _PlanStartTime;
        }
        /// <summary>
        ///  作業予定完了時刻 の　get
        /// </summary>
        /// <returns></returns>
        private string GetPlanEndTime()
        {
            if (IsVacant)
            {
                _PlanEndTime = "";
            }
            else if (_PlanEndTime.Null() && _PlanStartTime.NotNull() && _PlanTimeSpan.NotNull())
            {
                // The derived end is stored, so later changes to the start or span no longer
                // affect it unless the end is cleared. Example: 9:00 plus 1:30 gives 10:30.
                _PlanEndTime = (DateTime.Parse(_PlanStartTime) + TimeSpan.Parse(_PlanTimeSpan)).ToShortTimeString();
            }
            return _PlanEndTime;
        }
        /// <summary>
        /// 作業予定時間 の　get
        /// </summary>
        /// <returns></returns>
        private string GetPlanTimeSpan()
        {
            if (IsVacant)
            {
                _PlanTimeSpan = "";
            }
            else if (_PlanTimeSpan.Null() && _PlanStartTime.NotNull() && _PlanEndTime.NotNull())
            {
                // Both times are parsed as times on the same day, and their difference is stored
                // in TimeSpan text form.
                _PlanTimeSpan = (DateTime.Parse(_PlanEndTime) - DateTime.Parse(_PlanStartTime)).ToString();
            }
            else if (_PlanTimeSpan.Null() )
            {
                // With no span and not enough times to derive one, "0:00" is shown but not stored.
                return "0:00";
            }
            return _PlanTimeSpan;
        }
        /// <summary>
        /// 操作番号取得
        /// </summary>
        /// <returns></returns>
        private string GetNo()
        {
            // A row that is not in ADB.DB.OutlineDL (matched by iID) has no number.
            if (IsVacant) { return ""; }
            if (!ADB.DB.OutlineDL.Any(c => c.iID == iID)) { return ""; }
            var i = 1;
            // Rows of the same OpType are counted in list order, including empty ones, so an empty
            // row still uses up a number.
            foreach (ItemsOutlineDL row in ADB.DB.OutlineDL.Where(c => c.OpType == OpType))
            {
                // Example: the third OpType 1 row gets "R3", and the third OpType 0 row gets "3".
                if (row.iID == iID) { return (OpType==0?"":"R") + i.ToString(); }
                i++;
            }
            return "";
        }
        /// <summary>
        /// 次の有効な行を返す
        /// </summary>
        /// <returns></returns>
        private ItemsOutlineDL GetNextRow()
        {
            // A row that is not in the list has no next row.
            if (ADB.DB.OutlineDL.IndexOf(this) == -1) { return null; }
            var index = ADB.DB.OutlineDL.IndexOf(this) + 1;
            // Empty rows and rows of a different OpType are skipped, so the time chain only links
            // rows of the same type.
            for (var i = index; i < ADB.DB.OutlineDL.Count; i++)
            {
                if (!ADB.DB.OutlineDL[i].IsVacant && ADB.DB.OutlineDL[i].OpType == OpType) { return ADB.DB.OutlineDL[i]; }
            }
            return null;
        }
        /// <summary>
        /// 前の有効な行を返す
        /// </summary>
        /// <returns></returns>
        private ItemsOutlineDL GetPreviousRow()
        {
            // When the row is not in the list, IndexOf gives -1, the start index is -2 and the
            // loop never runs, so null is returned.
            var index = ADB.DB.OutlineDL.IndexOf(this) -1;
            for (var i = index; i >= 0; i--)
            {
                if (!ADB.DB.OutlineDL[i].IsVacant && ADB.DB.OutlineDL[i].OpType == OpType) { return ADB.DB.OutlineDL[i]; }
            }
            return null;
        }
        /// <summary>
        /// OpType値設定
        /// </summary>
        /// <param name="value"></param>
        private void SetOpType(int value)
        {
            _OpType = value;
        }
        /// <summary>
        /// 完了フラグが空なら完了時刻削除、それ以外で完了時刻が空なら現在時刻
        /// </summary>
        /// <param name="value"></param>
        private void SetFinFlag(string value)
        {
            // Unlike the manual row's flag setter, this leaves StartTime and any other rows
            // untouched.
            if (value.Null()) { EndTime = ""; return; }
            if (EndTime.Null()) { EndTime = DateTime.Now.ToShortTimeString(); }
        }
        #endregion
    }
}
