/*
 * Merges several ItemsHostDL rows into one summarized row, and stores only their IDs in HostIDs
 * because Hosts is not serialized. Hosts resolves those IDs against MDB.DB.HostDL into a shared
 * cache. NotNullHosts narrows that cache to hosts that have a name. Most overridden getters read
 * the first named host, and the setters write to every named host. HostName and FreeName are built
 * from the group: a consecutive run of numbers becomes a "first-last" range, and anything else
 * becomes a common prefix padded to the longest name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CommonClass;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.DataBase
{
    [Serializable]
    public class ItemsSummarizedHost : ItemsHostDL
    {
        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public SortableBindingList<ItemsHostDL> Hosts { get { return GetHosts(); } set { SetHosts(value); } }

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public SortableBindingList<ItemsHostDL> NotNullHosts { get { return GetNotNullHosts(); } }

        [IgnoreDiff]
        public List<int> HostIDs { get; set; } = new List<int>();



        /// <summary>
        /// Counts the hosts whose HostName passes isNotNull. CheckHostsIsSequential uses this count
        /// as the length of the run it expects.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public override int ObjectCnt { get => Hosts.Count(c => c.HostName.isNotNull()); }

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public override string HostName { get { return GetSummarizeText(); } }

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public override string FreeName { get { return GetFreeName(); } }

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public override string SummarizeKey { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public override string Device { get => GetDevice(); set => SetDevice(value); }

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public override string ObjType { get => GetObjType(); set => SetObjType(value); }

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public override string LoginType { get => GetLoginType(); set => SetLoginType(value); }

        /// <summary>
        /// Cache shared by Hosts and NotNullHosts. It starts empty, SetHosts replaces it, and it is
        /// rebuilt from HostIDs whenever Null() holds for it.
        /// </summary>
        private SortableBindingList<ItemsHostDL> _Hosts = new SortableBindingList<ItemsHostDL>();

        public void SetSummarizeKey()
        {
            // Takes the key from the first named host. When there is none, SummarizeKey keeps its
            // previous value.
            ItemsHostDL base1 = NotNullHosts.FirstOrDefault();
            if (base1 == null) return;
            SummarizeKey = base1.SummarizeKey;
        }

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public override bool IsSiVisible { get { return false; } }

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public override int CheckSiVisible { get { return GetCheckIsSiVisible(); } set { SetCheckIsSiVisible(value); } }

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDiff]
        public override int Filter
        {
            get { return 2; }
        }


        private SortableBindingList<ItemsHostDL> GetNotNullHosts()
        {
            if (_Hosts.Null())
                _Hosts = new SortableBindingList<ItemsHostDL>(MDB.DB.HostDL.Where(c => HostIDs.Contains(c.ID)).ToList());

            // Every call returns a new list. Property writes through it reach the shared host
            // objects, but adding or removing entries does not change _Hosts.
            return new SortableBindingList<ItemsHostDL>(_Hosts.Where(c => c.HostName.NotNull()).ToList());
        }

        private void SetLoginType(string value)
        {
            // Writes the same login type to every named host, while the getter reports only the
            // first host's value.
            if (NotNullHosts.NotNull())
                NotNullHosts.ForEach(c => c.LoginType = value);
        }

        private string GetLoginType()
        {
            if (NotNullHosts.NotNull())
            {
                var x = NotNullHosts.First();
                return x.LoginType;
            }

            return "";
        }

        private void SetDevice(string value) {
            if (NotNullHosts.NotNull())
                NotNullHosts.ForEach(c => c.Device = value);
        }

        private string GetDevice() {
            if (NotNullHosts.NotNull()) { 

                ItemsHostDL base1 = NotNullHosts.First();
                return base1.Device;
            }
            return "";
        }

        private void SetObjType(string value) {
            // The type is applied only when the configured ObjDL has an entry with this ObjType
            // and Grouping 1; otherwise the call changes nothing.
            if(Property.cfg.data.DB.ObjDL.Any(c=>c.ObjType==value && c.Grouping==1))
            if (NotNullHosts.NotNull())
            NotNullHosts.ForEach(c => c.ObjType = value);
        
        }

        private string GetObjType() {
            if (NotNullHosts.NotNull())
            {
                ItemsHostDL base1 = NotNullHosts.First();
                return base1.ObjType;
            }
            return "";
        }

        private SortableBindingList<ItemsHostDL> GetHosts()
        {
            if (_Hosts.Null())
                _Hosts = new SortableBindingList <ItemsHostDL>(MDB.DB.HostDL.Where(c => HostIDs.Contains(c.ID)).ToList());

            return _Hosts;
        }

        private void SetHosts(SortableBindingList<ItemsHostDL> value)
        {
            if (value.Null()) return;
            _Hosts = value;
            // Keeps HostIDs, the serialized form of the group, in step with the new list so the
            // group can be rebuilt from HostDL later.
            HostIDs = value.Select(c => c.ID).ToList();
            SetSummarizeKey();
        }


        private string GetSummarizeText()
        {
            if (NotNullHosts.Null()) return "";

            // Example: hosts numbered 4, 5 and 6 give the lowest host's full HostName, then a
            // dash, then the highest host's SummaryID.
            if (CheckHostsIsSequential())
            {
                var sortedHosts = NotNullHosts.OrderBy(c => c.SummaryIDNum);
                return sortedHosts.First().HostName + "-" + sortedHosts.Last().SummaryID;
            }
            else
            {
                // For a run that is not consecutive, the shared prefix is padded with uppercase X
                // to the length of the longest name, so prefix "sw" with a longest name of 5
                // characters gives "swXXX".
                string Key = GetLonggestCrownName();
                int Length = NotNullHosts.Max(c => c.HostName.Length);
                return Key.PadRight(Length,'X');
            }
        }

        /// <summary>
        /// Grows a prefix of the first host's name one character at a time, starting at its
        /// CrownName length, and returns the last prefix that every named host contains somewhere.
        /// Example: "abc1" and "abd2" with a CrownName of length 2 pass at "ab", fail at "abc", and
        /// return "ab".
        /// </summary>
        private string GetLonggestCrownName()
        {
            if (NotNullHosts.Null()) return null;
            ItemsHostDL baseHost = NotNullHosts.First();
            int Start = baseHost.CrownName.Length;
            int Length = baseHost.HostName.Length;
            for (int i = Start; i <= Length; i++)
            {
                
                if (!NotNullHosts.All(c => c.HostName.Contains(baseHost.HostName.Substring(0, i))))
                {
                    return baseHost.HostName.Substring(0, i-1);
                }
            }

            return baseHost.HostName;
        }

        private bool CheckHostsIsSequential()
        {
            if (NotNullHosts.Null()) return false;
            // A lowest SummaryIDNum of -1 rules out a range outright.
            if (NotNullHosts.Min(c => c.SummaryIDNum) == -1) return false;
            var x = NotNullHosts.Min(c => c.SummaryIDNum);
            // Starting from the lowest number, checks that each of ObjectCnt consecutive values
            // belongs to some named host. For example, 4, 5, 6 with a count of 3 passes, while 4,
            // 6, 7 fails at 5.
            for (int i = 0; i < ObjectCnt; i++)
            {
                if (NotNullHosts.All(c => c.SummaryIDNum != x))
                {
                    return false;
                }
                x++;
            }
            return true;
        }

        /// <summary>
        /// Shortens the first string from the end until every string contains it, then strips
        /// trailing digits. Example: "srv01" and "srv02" first share "srv0", which becomes "srv".
        /// The result is null when no shortened form is shared.
        /// </summary>
        private string GetCommonKeyWord(List<string> strings)
        {
            if (strings.Null()) return null;

            string str = strings.First();
            string commonStr = str;
            for (int i = 0; i < str.Length; i++)
            {
                if (strings.All(c => c.Contains(commonStr)))
                {
                    return System.Text.RegularExpressions.Regex.Replace(commonStr, @"\d+$", ""); ;
                }
                commonStr = commonStr.Substring(0, commonStr.Length - 1);
            }

            return null;
        }

        protected string GetSummarizeString(string key, List<string> strings)
        {
            string str = "";
            // Fewer than two strings give null. Duplicates are dropped before the check.
            if (strings.Count < 2) return null;
            if (key == null) key = "";

            var x = strings.Distinct().Select(c => c).OrderBy(c => c);
            if (CheckSequential(key, x.ToList()))
            {
                if (key.Null())
                {
                    var sorted = x.OrderBy(c => int.Parse(c));
                    str = sorted.First() + ("-") + sorted.Last();
                }
                else
                {
                    // Example: "srv01", "srv02", "srv03" with key "srv" leave 1, 2 and 3, so the
                    // result is "srv01-03".
                    var sorted = x.OrderBy(c => int.Parse(c.Replace(key, "")));
                    str = sorted.First() + ("-") + sorted.Last().Replace(key, "");
                }
            }
            else
            {
                // A set that is not consecutive becomes the key padded with lowercase x to the
                // longest string's length.
                int Length = x.Max(c => c.Length) - key.Length;
                str = key.PadRight(key.Length + Length, 'x');
            }

            return str;
        }

        /// <summary>
        /// Removes the key from every string, requires each remainder to parse as an int, and then
        /// requires the sorted numbers to rise by exactly one each step.
        /// </summary>
        private bool CheckSequential(string key, List<string> sortedStrings)
        {
            if (sortedStrings.Null()) return false;
            List<string> Temp;
            if (key.Null())
            {
                Temp = sortedStrings.ToList();
            }
            else
            {
                Temp = sortedStrings.Select(c => c.Replace(key, "")).ToList();
            }

            if (!Temp.All(c => int.TryParse(c, out int x))) return false;
            var nums = Temp.Select(c => int.Parse(c)).ToList().OrderBy(c => c).ToList();

            int t = nums.First();
            for (int i = 0; i < nums.Count(); i++)
            {
                if (t != nums[i])
                {
                    return false;
                }
                t++;
            }

            return true;
        }

        private string GetFreeName()
        {
            if (NotNullHosts.Null()) return "";
            // With no free names the result is empty, with exactly one it is that name, and
            // otherwise the names are merged through a common keyword.
            if (NotNullHosts.Where(c=>c.FreeName.NotNull()).Count() == 0) return "";
            if (NotNullHosts.Count(c => c.FreeName.NotNull()) == 1) return NotNullHosts.First(c => c.FreeName.NotNull()).FreeName;
            List<string> strs = NotNullHosts.Where(c => c.FreeName.NotNull()).Select(c => c.FreeName).ToList();
            string Key = GetCommonKeyWord(strs);
            return GetSummarizeString(Key, strs);
        }

        private void SetCheckIsSiVisible(int value) {
            // Uses Hosts rather than NotNullHosts, so hosts without a name are updated too.
            Hosts.ForEach(c => c.CheckSiVisible = value);
        }

        private int GetCheckIsSiVisible(){

            var base1 = Hosts.FirstOrDefault();
            if (base1 == null) return 0;
            return base1.CheckSiVisible;
        }


        protected override string GetHintText()
        {
            List<string> Mes = new List<string>();
            // Each label is padded to 12 characters so the colons line up in the multi-line hint.
            Mes.Add(Resources.Label_Host.PadRight(12) + " : " + HostName);
            Mes.Add(Resources.Label_Free.PadRight(12) + " : " + FreeName);
            Mes.Add(Resources.Label_Device.PadRight(12) + " : " + Device);
            Mes.Add(Resources.Label_Objtype.PadRight(12) + " : " + ObjType);
            return string.Join("\r\n", Mes);
        }
    }
}
