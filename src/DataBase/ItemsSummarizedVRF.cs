/*
 * Presents a set of VRF records from DB.VRFDL as one summarized tree node. Membership is stored as
 * VrfIDs and resolved into _VRFs, and most header values are read from NotNullVrfs, a fresh copy
 * of _VRFs filtered to entries that have a HostName. Reads take the first such VRF's value, and
 * setters copy the value onto each of them. HostName and FreeName compress the member names:
 * consecutive numbers become a "first-last" range, otherwise a shared prefix or keyword is padded
 * to the longest length. Setting VRFs updates _VRFs, VrfIDs and SummarizeKey together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

using CommonClass;

using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using static NetworkDesignAutomation.UI.MDB;

namespace NetworkDesignAutomation.DataBase
{
    /// <summary>
    /// サマリ対象となるVRFグループの情報。<see cref="ItemsVRF"/>を継承している。
    /// </summary>
    [Serializable]
    public class ItemsSummarizedVRF : ItemsVRF
    {
        /// <summary>
        /// サマリ元になっているVRFの<see cref="ItemsVRF.ID"/>。
        /// </summary>
        [IgnoreDiff]
        public List<int> VrfIDs { get; set; } = new List<int>();

        /// <summary>
        /// Starts as an empty list. GetVRFs and GetNotNullVrfs rebuild it from VrfIDs only when it
        /// fails the Null() check, so both getters share this one cache.
        /// </summary>
        private SortableBindingList<ItemsVRF> _VRFs = new SortableBindingList<ItemsVRF>();

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public SortableBindingList<ItemsVRF> VRFs
        {
            get { return GetVRFs(); }
            set { SetVRFs(value); }
        }

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public SortableBindingList<ItemsVRF> NotNullVrfs
        {
            // Every read allocates a new filtered list, so getters that touch NotNullVrfs several
            // times repeat the filter on each access.
            get { return GetNotNullVrfs(); }
        }

        #region "ヘッダーに格納する情報"
        //ツリーのヘッダーにセットする値

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string VrfName
        {
            get
            {
                return GetVrfName();
            }

            set
            {
                SetVrfName(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override int ObjectCnt => NotNullVrfs.Count;

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string HostName
        {
            get
            {
                return GetSummarizeText();
            }
        }

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string FreeName => GetSummarizeFree();

        /// <inheritdoc/>
        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string SummarizeKey
        {
            // A plain auto-property; SetSummarizeKey and SetVRFs fill it from the first VRF that
            // has a host name.
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override Brush ObjectColor => GetObjectColor();

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string Corner => GetCorner();

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override string ObjType
        {
            get
            {
                return GetObjtype();
            }

            set
            {
                SetObjType(value);
            }
        }

        /// <summary>
        /// A summary node reports false here regardless of its members.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override bool IsSiVisible => false;

        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override int CheckSiVisible
        {
            get
            {
                return GetCheckIsSiVisible();
            }

            set
            {
                SetCheckIsSiVisible(value);
            }
        }

        #endregion

        #region "Free入力欄のフィルタリングで用いるパラメーター"
        [System.Xml.Serialization.XmlIgnore, IgnoreDiff]
        public override int Filter => 2;
        #endregion

        /// <summary>
        /// 最初のVRFのサマリキーを<see cref="SummarizeKey"/>に設定する。
        /// </summary>
        public void SetSummarizeKey()
        {
            // If no VRF has a host name, the key is left unchanged rather than cleared.
            var vrf = NotNullVrfs.FirstOrDefault();
            if (vrf != null)
            {
                SummarizeKey = vrf.SummarizeKey;
            }
        }

        /// <summary>
        /// <see cref="_VRFs"/>のうち、ホスト名がnullでない要素だけを取得する。
        /// </summary>
        private SortableBindingList<ItemsVRF> GetNotNullVrfs()
        {
            if (_VRFs.Null())
            {
                // Looks members up by ID in the same DB.VRFDL source that GetVRFs uses.
                _VRFs = new SortableBindingList<ItemsVRF>(UI.MDB.DB.VRFDL.Where(c => VrfIDs.Contains(c.ID)).ToList());
            }

            // Entries whose HostName fails NotNull() are dropped, so VRFs and NotNullVrfs can
            // differ in count.
            return new SortableBindingList<ItemsVRF>(_VRFs.Where(c => c.HostName.NotNull()).ToList());
        }

        /// <summary>
        /// すべてのVRFのObjTypeを設定する。
        /// </summary>
        private void SetObjType(string value)
        {
            if (NotNullVrfs.NotNull())
            {
                foreach (var vrf in NotNullVrfs)
                {
                    vrf.ObjType = value;
                }
            }
        }

        /// <summary>
        /// VRF名を設定
        /// </summary>
        private void SetVrfName(string value)
        {
            if (NotNullVrfs.NotNull())
            {
                foreach (var vrf in NotNullVrfs)
                {
                    vrf.VrfName = value;
                }
            }
        }

        /// <summary>
        /// ObjTypeを取得
        /// </summary>
        /// <returns></returns>
        private string GetObjtype()
        {
            if (NotNullVrfs.NotNull())
            {
                // Only the first VRF with a host name supplies the object type.
                return NotNullVrfs.First().ObjType;
            }

            return "";
        }

        /// <summary>
        /// BindingListの1つ目のCornerを使う
        /// </summary>
        private string GetCorner()
        {
            if (NotNullVrfs.NotNull())
            {
                return NotNullVrfs.First().Corner;
            }

            // Falls back to the GLN default corner when the filtered list fails the check.
            return GLN.DEFAULT_CORNER;
        }

        /// <summary>
        /// BindingListの1つ目のObjColorを使う
        /// </summary>
        private Brush GetObjectColor()
        {
            if (NotNullVrfs.NotNull())
            {
                return NotNullVrfs.First().ObjectColor;
            }

            // In this fallback a new brush is created on every call.
            return new SolidBrush(GLN.DEFAULT_OBJECT_COLOR);
        }

        /// <summary>
        /// BindingListの1つ目のVrfNameを使う
        /// </summary>
        private string GetVrfName()
        {
            //BindingListが空なら、既定のVRF名を返す
            if (NotNullVrfs.Null())
            {
                return GLN.DEFAULT_VRF;
            }

            //最初のVRFを返す。nullなら、上で除けているはず…。
            return NotNullVrfs.First().VrfName;
        }

        /// <summary>
        /// <see cref="_VRFs"/>を取得する。
        /// </summary>
        private SortableBindingList<ItemsVRF> GetVRFs()
        {
            if (_VRFs.Null())
            {
                _VRFs = new SortableBindingList<ItemsVRF>(DB.VRFDL.Where(c => VrfIDs.Contains(c.ID)).ToList());
            }

            return _VRFs;
        }

        /// <summary>
        /// <see cref="_VRFs"/>を設定する。
        /// </summary>
        private void SetVRFs(SortableBindingList<ItemsVRF> value)
        {
            if (value.Null())
            {
                return;
            }

            // _VRFs is assigned before SetSummarizeKey runs, because that method reads the members
            // through NotNullVrfs and must see the new list.
            _VRFs = value;
            VrfIDs = value.Select(c => c.ID).ToList();
            SetSummarizeKey();
        }

        /// <summary>
        /// <see cref="HostName"/>に代入すべきサマリ済み文字列を取得する。
        /// 順序立てできるなら "[最初のホスト]-[最後のホスト]"の形式に、
        /// できないなら最長共通名をもとに"[最長共通名]XXXX"に。
        /// </summary>
        private string GetSummarizeText()
        {
            if (NotNullVrfs.Null())
            {
                return "";
            }

            if (CheckHostsIsSequential())
            {
                // Orders the members by their host's SummaryIDNum. The text is the first host's
                // full HostName, a hyphen, then only the last host's SummaryID. With numbers 3, 4
                // and 5, it is the name of host 3 followed by "-" and the SummaryID of host 5.
                var host = NotNullVrfs.OrderBy(c => c.MyHost.SummaryIDNum);
                return host.First().HostName + "-" + host.Last().MyHost.SummaryID;
            }
            else
            {
                // For names that are not consecutive, the shared start is padded with uppercase X
                // up to the longest host name. A 4-character prefix with a longest name of 9 gives
                // the prefix plus five X.
                var str = GetLonggestCrownName();
                var xmax = NotNullVrfs.Max(c => c.HostName.Length);
                return str.PadRight(xmax, 'X');
            }
        }

        /// <summary>
        /// <see cref="FreeName"/>に代入すべき文字列を返す。
        /// </summary>
        private string GetSummarizeFree()
        {
            if (NotNullVrfs.Null())
            {
                return "";
            }

            // No free names gives an empty string, and exactly one is returned unchanged. Two or
            // more go through keyword extraction and range building.
            if (NotNullVrfs.Where(c => c.FreeName.NotNull()).Count() == 0)
            {
                return "";
            }

            if (NotNullVrfs.Where(c => c.FreeName.NotNull()).Count() == 1)
            {
                return NotNullVrfs.Where(c => c.FreeName.NotNull()).First().FreeName;
            }

            // Duplicates are kept here; GetSummarizeString removes them with Distinct.
            var strs = new List<string>(NotNullVrfs.Where(c => c.FreeName.NotNull()).Select(c => c.FreeName));
            var keyword = GetCommonKeyWord(strs);
            return GetSummarizeString(keyword, strs);
        }

        /// <summary>
        /// サマリ対象のホスト名すべてに含まれる、最長の先頭部分を取得する。
        /// </summary>
        /// <returns></returns>
        private string GetLonggestCrownName()
        {
            if (NotNullVrfs.Null())
            {
                return null;
            }

            // The candidate grows one character at a time from the length of the first VRF's
            // CrownName. The test is whether each host name contains the candidate anywhere, not
            // only at its start. At the first length that some name lacks, the string one
            // character shorter is returned: if all names contain the first 4 characters but not
            // the first 5, the result is the first 4.
            var baseVrf = NotNullVrfs.First();

            for (int i = baseVrf.CrownName.Length; i <= baseVrf.HostName.Length; i++)
            {
                if (!NotNullVrfs.All(c => c.HostName.Contains(baseVrf.HostName.Substring(0, i))))
                {
                    return baseVrf.HostName.Substring(0, i - 1);
                }
            }

            // Reached when every host name contains the whole first host name.
            return baseVrf.HostName;
        }

        /// <summary>
        /// サマリ対象のホスト名が連番かどうか調べて、結果を返す。
        /// </summary>
        private bool CheckHostsIsSequential()
        {
            if (NotNullVrfs.Null())
            {
                return false;
            }

            //-1が含まれるなら連番ではない
            if (NotNullVrfs.Min(c => c.MyHost.SummaryIDNum) == -1)
            {
                return false;
            }

            // Walks upward from the smallest SummaryIDNum, once per member, and each step needs
            // some member to hold that number. So {4,5,6} passes, {4,6,7} fails at 5, and {4,4,5}
            // fails at 6 because the duplicate uses up a step.
            var cnt = NotNullVrfs.Min(c => c.MyHost.SummaryIDNum);
            for (int i = 0; i < ObjectCnt; i++)
            {
                if (NotNullVrfs.All(c => c.MyHost.SummaryIDNum != cnt))
                {
                    return false;
                }

                cnt++;
            }

            return true;
        }

        /// <summary>
        /// 一連の文字列の中で、共通する文字を取得する。
        /// </summary>
        private string GetCommonKeyWord(List<string> strings)
        {
            if (strings.Null())
            {
                return null;
            }

            // Shortens the first string from its end until every string contains it, then strips
            // trailing digits. For {"rack12","rack15"}, "rack12" fails, "rack1" passes, and the
            // result is "rack". Lengths down to 1 are tried, so null means not even the first
            // character is shared.
            var str = strings.First();
            var commonStr = str;

            for (int i = 0; i < str.Length; i++)
            {
                if (strings.All(c => c.Contains(commonStr)))
                {
                    return Regex.Replace(commonStr, @"\d+$", "");
                }
                else
                {
                    commonStr = commonStr.Substring(0, commonStr.Length - 1);
                }
            }

            return null;
        }

        /// <summary>
        /// サマリする文字列を取得する。
        /// keyと渡されたstringsが順序立ったものならば、"000-004"のようになる。
        /// 順序立っていない場合、keyの後ろを最長の文字列の長さまで"x"で補完したものになる。
        /// </summary>
        /// <returns></returns>
        protected string GetSummarizeString(string key, List<string> strings)
        {
            string result = "";

            if (strings.Count < 2)
            {
                // Fewer than two strings yields null instead of a range.
                return null;
            }

            if (key == null)
            {
                key = "";
            }

            // Duplicates are removed and the rest sorted as text before the sequence check.
            var sortedStrings = new List<string>(strings.Distinct().OrderBy(c => c));

            //連番かどうか
            if (this.CheckSequential(key, sortedStrings))
            {
                if (key.Null())
                {
                    //keyなしの連番
                    var items = new List<string>(sortedStrings.OrderBy(c => Int32.Parse(c)));
                    // Without a key, the strings themselves are the numbers; the original text of
                    // the smallest and largest is joined with a hyphen.
                    result = items.First() + "-" + items.Last();
                }
                else
                {
                    //keyありの連番
                    var items = new List<string>(sortedStrings.OrderBy(c => Int32.Parse(c.Replace(key, ""))));
                    // Only the last item has the key removed. Key "rack" with
                    // {"rack3","rack1","rack2"} gives "rack1-3".
                    result = items.First() + "-" + items.Last().Replace(key, "");
                }
            }
            else
            {
                //連番ではない
                var diff = sortedStrings.Max(c => c.Length) - key.Length;
                result = key.PadRight(key.Length + diff, 'x');
            }

            return result;
        }

        /// <summary>
        /// 一連の文字列が、共通する文字列keyを含む連番かどうかを返す。
        /// </summary>
        /// <param name="key">共通して各文字列に含まれているかどうか</param>
        /// <param name="sortedStrings">一致を調べる対象の文字列</param>
        /// <returns></returns>
        private bool CheckSequential(string key, List<string> sortedStrings)
        {
            if (sortedStrings.Null())
            {
                return false;
            }

            List<string> dividedStrings;

            if (key.Null())
            {
                //空文字列のとき
                dividedStrings = sortedStrings;
            }
            else
            {
                //各文字列からkeyを除去する
                dividedStrings = new List<string>(sortedStrings.Select(c => c.Replace(key, "")));
            }

            //数値に変換できない文字列が含まれているのなら、連番ではない
            if (!dividedStrings.All(c => Int32.TryParse(c, out int result)))
            {
                return false;
            }

            // After sorting, each number must equal the previous one plus one. Remainders 7, 8, 9
            // pass; 7, 9 fail at 9.
            var numbers = new List<int>(new List<int>(dividedStrings.Select(c => Int32.Parse(c))).OrderBy(c => c));

            //1つずつ比較し、連続していなければ連番ではない
            var firstnum = numbers.First();
            for (int i = 0; i < numbers.Count(); i++)
            {
                if (firstnum != numbers[i])
                {
                    return false;
                }
                else
                {
                    firstnum++;
                }
            }

            return true;
        }

        /// <summary>
        /// すべての<see cref="ItemsVRF"/>の<see cref="ItemsVRF.CheckSiVisible"/>を変更する
        /// </summary>
        private void SetCheckIsSiVisible(int value)
        {
            // Only VRFs that have a host name receive the new state; members filtered out by
            // NotNullVrfs keep theirs.
            NotNullVrfs.ForEach(c =>
            {
                c.CheckSiVisible = value;
            });
        }

        /// <summary>
        /// 1つ目のVRFのチェック状態を返す。VRFがなければ0を返す
        /// </summary>
        private int GetCheckIsSiVisible()
        {
            if (NotNullVrfs.FirstOrDefault() == null)
            {
                return 0;
            }
            else
            {
                return NotNullVrfs.FirstOrDefault().CheckSiVisible;
            }
        }

    }
}
