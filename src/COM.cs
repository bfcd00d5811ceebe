/*
 * Static helpers used across the program: validation of host names, IPv4 addresses, subnets,
 * prefixes and VLAN lists; reflection-based comparison of lists and dictionaries by public
 * property; password-based AES file encryption that DataSave and DataLoad wrap around XML
 * serialization; and file, process, Telnet-byte and drawing-geometry utilities. Change checks save
 * the current data to a "_tmp" file beside the saved one and byte-compare the two with DiffFiles.
 * A static constructor seeds the shared random seed and fills the Telnet name table used by
 * CmdToString and StringtoCmd. Error paths return a status code or false, and several rethrow
 * instead, depending on MDB.DebugFlag and MDB.testFlag.
 */
namespace NetworkDesignAutomation
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.Management;
    using System.Globalization;
    using NetworkDesignAutomation;
    using NetworkDesignAutomation.DataBase;
    using System.Diagnostics;
    using NetworkDesignAutomation.Extensions;
    using NetworkDesignAutomation.Topology;
    using NetworkDesignAutomation.Base;
    using NetworkDesignAutomation.UI;
    using NetworkDesignAutomation.CustomControl;
    using NetworkDesignAutomation.RemoteLogin;
    using static NetworkDesignAutomation.Common.GLN;
    using static NetworkDesignAutomation.Common.max;
    using static NetworkDesignAutomation.Common.TF;
    using static NetworkDesignAutomation.Common.DGVinfo;
    using static NetworkDesignAutomation.Common.CEM;
    using NetworkDesignAutomation.Properties;
    using CommonClass;
    using System.Windows.Interop;
    using System.Runtime.InteropServices;
    using NetworkDesignAutomation.Common;

    public static class COM
    {
        /// <summary>
        /// Counter seeded from Environment.TickCount in the static constructor; GetRandomBool and
        /// GetRandom increment it before each new Random, so two calls in quick succession still
        /// get different sequences.
        /// </summary>
        private static int seed;
        /// <summary>
        /// Maps Telnet command bytes (240–255) and option codes to printable names; filled once by
        /// the static constructor and read by CmdToString and StringtoCmd.
        /// </summary>
        private static Dictionary<byte, string> TelnetDataDic;

        /// <summary>
        /// Searches Dir and all its subfolders with a file-name wildcard, the pattern wrapped in *
        /// on both sides so it may appear anywhere in the name; e.g. pattern "cfg" matches
        /// "host_cfg.xml". Null or empty inputs and a missing folder give false.
        /// </summary>
        public static bool CheckExistsRegexFile(string Dir, string FilePattern)
        {
            if (Dir.Null() || FilePattern.Null())
            {
                return false;
            }

            if (!Directory.Exists(Dir))
            {
                return false;
            }

            if (Directory.GetFiles(Dir, "*" + FilePattern + "*", SearchOption.AllDirectories).Any())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares two lists position by position: item i of list1 against item i of list2, over
        /// every public property of T except those marked IgnoreDiff, using the Comp extension. The
        /// same items in a different order therefore do not match. Either list null, or differing
        /// counts, gives false; two empty lists give true.
        /// </summary>
        public static bool CheckIsMatchBindLists<T>(SortableBindingList<T> list1, SortableBindingList<T> list2)
        {
            if (list1 == null || list2 == null)
            {
                return false;
            }

            if (list1.Count != list2.Count)
            {
                return false;
            }

            var pList = typeof(T).GetProperties();
            for (int i = 0; i < list1.Count; i++)
            {
                foreach (var property in pList)
                {
                    if (CheckIsIgnoreDiff(property))
                    {
                        continue;
                    }

                    if (!property.GetValue(list1[i]).Comp(property.GetValue(list2[i])))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Two dictionaries match when they have the same count and every key of dic1 is in dic2
        /// with a matching list; with equal counts this also means dic2 has no extra keys. Values
        /// are compared with CheckIsMatchLists after their elements are boxed into
        /// List&lt;object&gt;.
        /// </summary>
        public static bool CheckIsMatchDics<T1, T2>(Dictionary<T1, T2> dic1, Dictionary<T1, T2> dic2) where T2 : IList
        {
            if (dic1 == null || dic2 == null)
            {
                return false;
            }

            if (dic1.Count != dic2.Count)
            {
                return false;
            }

            foreach (var key1 in dic1.Keys)
            {
                if (!dic2.ContainsKey(key1))
                {
                    return false;
                }

                // The element type is read from the indexer property Item of T2 (for List<X> this
                // is X), so CheckIsMatchLists compares the properties of X rather than those of
                // object. String and int elements pass null, leaving the list's own element type
                // to decide the properties.
                Type itemType = typeof(T2).GetProperty("Item").PropertyType;
                if (itemType == typeof(string) || itemType == typeof(int))
                {
                    itemType = null;
                }
                if (!CheckIsMatchLists(dic1[key1].OfType<object>().ToList(), dic2[key1].OfType<object>().ToList(), itemType))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validates one host row before a remote login and returns 0 or the code of the first
        /// failing check, in this order: null row, missing host name, management IP or login type,
        /// bad IP format, banned characters in the host name, then a login type that is not a key
        /// of MDB.RDB (the same keys GetValidLoginTypes returns).
        /// </summary>
        public static int CheckHostTableForRemoteLogin(ItemsHostDL row)
        {
            if (row == null)
            {
                return NdCancelAction;
            }

            if (row.HostName.IsNull() || row.MgmtIP.IsNull() || row.LoginType.IsNull())
            {   //전부 입력된 값이 아닐 경우
                return NeedtoFillHostMgmtLogin;
            }

            if (!CCF.CheckIsValidIPaddr(row.MgmtIP))
            {
                return ErrFormatIP;
            }

            if (CheckBanCharForHost(row.HostName) > 0)
            {
                return ErrFormatHost;
            }

            if (!MDB.RDB.Keys.Any(c => c == row.LoginType)) {
                return CannotFindLoginInfo;
            }

            return 0;
        }

        /// <summary>
        /// Accepts a path only if its folder exists or can be created and its file name is present
        /// and does not start with a dot. The folder is created as a side effect, even when a later
        /// check rejects the name.
        /// </summary>
        public static bool CheckSaveFileValidation(string file)
        {
            if (file.Null())
            {
                return false;
            }

            var dir = GetFolder(file);

            if (MakeFolder(dir) > 0)
            {
                return false;
            }

            var basefile = GetFile(file);

            // An empty folder part, as for a bare name without separators, is rejected.
            if (dir.Null())
            {
                return false;
            }
            if (basefile.Null())
            {
                return false;
            }
            // Names such as ".xml" that start with a dot are refused.
            if (Regex.IsMatch(basefile, @"^\."))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 時間の書式チェック
        /// </summary>
        /// <param name="str">string型。「1:00」、「19:32」などのフォーマットが正しいか確認する。正しくない場合は空白を返す。</param>
        /// <returns>string</returns>
        public static string CheckDateTime(string str)
        {
            // The "H:m" format accepts one- or two-digit hours and minutes, so "7:5", "1:00" and
            // "19:32" parse; the result is re-rendered with ToShortTimeString in the current
            // culture.
            DateTime dt;
            if (DateTime.TryParseExact(str, "H:m", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
            {
                return dt.ToShortTimeString();
            }

            // A bare hour from 0 to 24 gets ":00" appended, e.g. "9" becomes "9:00" and "24"
            // becomes "24:00", which the first branch would not accept; anything else returns an
            // empty string.
            if (0 <= str.ParseEx(-1) && str.ParseEx(-1) <= 24)
            {
                return str + ":00";
            }

            return @"";
        }

        /// <summary>
        /// Portの番号に数字以外が含まれてないか確認する。
        /// </summary>
        /// <returns></returns>
        public static int CheckPortNum(string str)
        {
            // Empty or null input counts as valid (0); otherwise the whole text must parse as an
            // int, so "22" passes and "22a" or "ssh" returns ErrFormat. The numeric range is not
            // checked here.
            if (!string.IsNullOrEmpty(str))
            {
                if (!int.TryParse(str, out int res))
                {
                    return ErrFormat;
                }
            }
            return 0;
        }

        /// <summary>
        /// Hostの入力チェック
        /// </summary>
        /// <returns>not 0 => error</returns>
        public static int CheckBanCharForHost(object str)
        {
            List<char> banList = Path.GetInvalidFileNameChars().ToList();
            banList.Add('[');
            banList.Add(']');
            banList.Add('<');
            banList.Add('>');
            // Checks run in order and the first failure wins: banned characters as CheckBanChar
            // defines them (null also fails here) give ErrFormat, a length over max.host gives
            // ErrFormatHost, and the exact text "ALL" gives CannotUseALL. The comparison with
            // "ALL" is case-sensitive, so "all" passes.
            if (!CheckBanChar(str?.ToString()))
            {
                return ErrFormat;
            }
            if (str?.ToString().Length > max.host)
            {
                return ErrFormatHost;
            }
            if (str?.ToString() == @"ALL")
            {
                return CannotUseALL;
            }
            return 0;
        }

        /// <summary>
        /// Only a non-empty name of up to max.VR characters passes; the characters themselves are
        /// not checked.
        /// </summary>
        internal static bool CheckisCorrectVRFformat(string text)
        {
            if (text.Null())
            {
                return false;
            }

            if (text.Length > max.VR)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when the text has none of the characters the OS forbids in file names, plus
        /// '[', ']', '&lt;' and '&gt;'; null returns false.
        /// </summary>
        public static bool CheckBanChar(string str)
        {
            if (str == null)
            {
                return false;
            }
            List<char> banList = Path.GetInvalidFileNameChars().ToList();
            banList.Add('[');
            banList.Add(']');
            banList.Add('<');
            banList.Add('>');

            //  OSで使用できない文字を含む場合
            if (str.IndexOfAny(banList.ToArray()) > -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The inverse test of CheckBanChar for non-null text: true as soon as one forbidden
        /// character is present. Null gives false here as well, so both methods return false on
        /// null.
        /// </summary>
        public static bool CheckIsUsedBanChar(string str)
        {
            if (str == null)
            {
                return false;
            }
            List<char> banList = Path.GetInvalidFileNameChars().ToList();
            banList.Add('[');
            banList.Add(']');
            banList.Add('<');
            banList.Add('>');

            //  OSで使用できない文字を含む場合
            if (str.IndexOfAny(banList.ToArray()) > -1)
            {
                return true;
            }

            return false;
        }

        public static string CheckIPaddrIncluding(string IP)
        {
            if (IP == null || IP.Null())
            {
                return null;
            }

            var getIP = Regex.Match(IP.ToString(), @"(([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])");
            if (getIP.Success)
            {
                return getIP.Value;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Accepts an empty mask, or a dotted mask whose 32 bits are a run of ones followed by a
        /// run of zeros; anything else, including a prefix length such as "24", returns
        /// ErrFormatSubnet.
        /// </summary>
        public static int CheckSubnet(object Subnet)
        {
            //subnetは、空白でもokとする。
            if (string.IsNullOrEmpty(Subnet?.ToString()))
            {
                return 0;
            }

            //IPアドレスのフォーマットの場合,連続した2進数かチェックする。
            if (Regex.IsMatch(Subnet.ToString(), @"^(([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$"))
            {
                var spl = Subnet.ToString().Split('.');

                //2進数に変換する。
                for (int i = 0; i < spl.Length; i++)
                {
                    if (int.TryParse(spl[i], out int val))
                    {
                        spl[i] = Convert.ToString(val, 2).PadLeft(8, '0');
                    }
                }

                //1から始まり0で終わる連続した並びでなければ、おかしいSubnetである
                if (Regex.IsMatch(string.Join("", spl), @"^1*0*$"))
                {
                    return 0;
                }
            }

            return ErrFormatSubnet;
        }

        /// <summary>
        /// True when any row that is not in the Add filter state carries a flag whose text is in
        /// ErrList; rows being added are ignored. A list for which Null() holds gives false. The
        /// List overload below applies the same rule.
        /// </summary>
        public static bool HasErrFlag<T>(SortableBindingList<T> dl) where T : BaseItems
        {
            if (dl.Null())
            {
                return false;
            }

            if (dl.Any(c => c.Filter != TFA.Add && ErrList.Contains(c.Flag.ToString())))
            {
                return true;
            }
            return false;
        }

        public static bool HasErrFlag<T>(List<T> dl) where T : BaseItems
        {
            if (dl.Null())
            {
                return false;
            }

            if (dl.Any(c => c.Filter != TFA.Add && ErrList.Contains(c.Flag.ToString())))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whether the data in memory differs from what is saved: it writes ds to file +
        /// "_tmp" with DataSetExtentions.SaveData, byte-compares that with file through DiffFiles,
        /// then deletes the temporary file. True means changed, and is also returned when there is
        /// no file name or the temporary save fails, so an unknown state reads as changed.
        /// </summary>
        public static bool CheckDataChangedOrNot(string file, System.Data.DataSet ds, Action ActionBeforeCheck = null)
        {
            bool ans;
            if (file.Null())
            {
                return true;
            }
            // ActionBeforeCheck runs first so it can bring the data up to date before it is
            // written out.
            ActionBeforeCheck?.Invoke();

            if (DataSetExtentions.SaveData(ds, file + "_tmp") > 0)
            {
                return true;
            }
            if (DiffFiles(file, file + "_tmp"))
            {
                ans = false;
            }
            else
            {
                ans = true;
            }
            DeleteFile(file + "_tmp");

            return ans;
        }

        /// <summary>
        /// Accepts "addr/len" only when it is already in the exact form CSSeg produces: after
        /// CSSeg.CheckIP passes, the text must equal ipSeg.Addr + "/" + ipSeg.Len, so input whose
        /// address part differs from that network address, or is written differently, is refused.
        /// </summary>
        public static bool CheckPassedIPSegmentAndPrefixFormat(string network)
        {
            if (network.Null())
            {
                return false;
            }

            if (!network.Contains("/"))
            {
                return false;
            }

            var ipArr = network.Split('/');
            if (!CSSeg.CheckIP(ipArr[0], ipArr[1]))
            {
                return false;
            }

            CSSeg ipSeg = new CSSeg(ipArr[0], ipArr[1]);

            if (network != ipSeg.Addr + "/" + ipSeg.Len)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Generic form of the change check: DataSave writes the object as encrypted XML to file +
        /// "_tmp". Because the key and IV come only from the password, the same data always
        /// encrypts to the same bytes, so DiffFiles can compare the temporary file with the saved
        /// one byte for byte.
        /// </summary>
        public static bool CheckDataChangedOrNot<Ttype>(string file, Ttype data, Action ActionBeforeCheck = null)
        {
            bool ans;
            if (file.Null())
            {
                return true;
            }

            ActionBeforeCheck?.Invoke();

            if (DataSave(data, file + "_tmp") > 0)
            {
                return true;
            }
            if (DiffFiles(file, file + "_tmp"))
            {
                ans = false;
            }
            else
            {
                ans = true;
            }
            DeleteFile(file + "_tmp");

            return ans;
        }

        /// <summary>
        /// Strips the trailing run of digits from a host name, e.g. "core-sw12" becomes "core-sw";
        /// names without trailing digits are returned as they are.
        /// </summary>
        public static string GetCrownName(string hostName)
        {
            if (hostName == null)
            {
                return null;
            }
            return Regex.Replace(hostName, @"\d+$", "");
        }

        /// <summary>
        /// 元ファイルとシリアル化したファイルが一致するか確認する（元ファイルに変更があるとき一致しない）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        internal static bool IsChangeData<T>(T dB, string saveFile) where T : IBaseDB
        {
            bool ans;
            if (saveFile.Null())
            {
                return true;
            }
            // The same temporary-file comparison as CheckDataChangedOrNot, with the database
            // object writing itself through its own Save; a non-zero Save result counts as
            // changed.
            if (dB.Save(saveFile + "_tmp") > 0)
            {
                return true;
            }
            if (DiffFiles(saveFile, saveFile + "_tmp"))
            {
                ans = false;
            }
            else
            {
                ans = true;
            }
            DeleteFile(saveFile + "_tmp");

            return ans;
        }

        /// <summary>
        /// An empty prefix is accepted; otherwise it must be a number from 0 to 32. -1 is passed to
        /// ParseEx as its fallback, which this range test rejects.
        /// </summary>
        public static bool CheckPrefix(string prefix)
        {
            if (prefix.Null())
            {
                return true;
            }

            if (0 > prefix.ParseEx(-1) || prefix.ParseEx(-1) > 32)
            {
                return false;
            }

            return true;
        }

        public static bool CheckIPSegmentFormat(string text)
        {
            // "192.168.1.0/24"
            if (text == null || text.Null())
            {
                return false;
            }

            if (!text.Contains(@"/"))
            {
                return false;
            }

            string[] arr = text.Split('/');
            if (arr.Length != 2)
            {
                return false;
            }

            if (arr[0].Null())
            {
                return false;
            }
            // The prefix must be non-empty here even though CheckPrefix alone would accept an
            // empty one.
            if (arr[1].Null())
            {
                return false;
            }

            if (!CCF.CheckIsValidIPaddr(arr[0]))
            {
                return false;
            }

            if (!CheckPrefix(arr[1]))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts comma-separated VLAN numbers and ranges without spaces: "1,2,4-6" passes, while
        /// "1,,2", a trailing comma, "1-" or "1 - 3" fail. The order of a range's ends is not
        /// checked here, so "9-3" passes.
        /// </summary>
        public static bool CheckTrunkVlan(string vlans)
        {
            if (vlans.Null())
            {
                return false;
            }

            //1,2,4-6という　フォーマットではない場合はおかしい
            if (!Regex.IsMatch(vlans, @"^(\d+,|\d+-\d+,)*(\d+|\d+-\d+)$"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The same positional, property-by-property comparison as CheckIsMatchBindLists. type,
        /// when given, supplies the properties to compare, which CheckIsMatchDics uses when the
        /// lists are List&lt;object&gt; holding items of a known type.
        /// </summary>
        public static bool CheckIsMatchLists<T>(List<T> list1, List<T> list2, Type type = null)
        {
            if (list1.Null() || list2.Null())
            {
                return false;
            }

            if (list1.Count != list2.Count)
            {
                return false;
            }

            PropertyInfo[] pList;
            if (type == null)
            {
                pList = typeof(T).GetProperties();
            }
            else
            {
                pList = type.GetProperties();
            }
            for (int i = 0; i < list1.Count; i++)
            {
                foreach (var property in pList)
                {
                    if (CheckIsIgnoreDiff(property))
                    {
                        continue;
                    }

                    if (!property.GetValue(list1[i]).Comp(property.GetValue(list2[i])))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Compares two lists, or two dictionaries whose values are lists, by the public properties
        /// of their items. Dictionaries are flattened by appending each list value's items in
        /// enumeration order; values that are not IList are skipped. If only one argument is a
        /// dictionary, both are cast as IList, and the dictionary side, not being an IList, becomes
        /// null.
        /// </summary>
        public static bool CheckIsMatchesData(object a, object b)
        {
            IList aList = new List<object>();
            IList bList = new List<object>();


            IDictionary aDic = a as IDictionary;
            IDictionary bDic = b as IDictionary;

            if (aDic == null || bDic == null)
            {
                aList = a as IList;
                bList = b as IList;
            }
            else
            {
                foreach (var item in aDic.Values)
                {
                    IList list = item as IList;
                    if (list.Null())
                    {
                        continue;
                    }
                    foreach (var i in list)
                    {
                        aList.Add(i);
                    }
                }
                foreach (var item in bDic.Values)
                {
                    IList list = item as IList;
                    if (list.Null())
                    {
                        continue;
                    }
                    foreach (var i in list)
                    {
                        bList.Add(i);
                    }
                }
            }

            if (aList.Null() || bList.Null())
            {
                return false;
            }

            if (aList.Count != bList.Count)
            {
                return false;
            }

            // Properties are taken from the runtime type of the first item of a and applied to
            // every item of both lists.
            var pList = aList[0].GetType().GetProperties();
            for (int i = 0; i < aList.Count; i++)
            {
                foreach (var property in pList)
                {
                    if (CheckIsIgnoreDiff(property))
                    {
                        continue;
                    }
                    if (!property.GetValue(aList[i]).Comp(property.GetValue(bList[i])))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True when the property carries IgnoreDiffAttribute; every comparison helper in this
        /// class skips such properties.
        /// </summary>
        public static bool CheckIsIgnoreDiff(PropertyInfo property)
        {
            var att = Attribute.GetCustomAttributes(property, typeof(IgnoreDiffAttribute));

            if (att == null || att.Count() == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Two hosts share a stack only when both have the same non-negative StackID. SetStackID
        /// uses -1 for unassigned and -2 for not stacked, so those values never match, even between
        /// two unstacked hosts.
        /// </summary>
        public static bool CheckIsMatchStackID(ItemsHostDL host1, ItemsHostDL host2)
        {
            if (host1 == null || host2 == null)
            {
                return false;
            }

            if (host1.StackID < 0)
            {
                return false;
            }

            return host1.StackID == host2.StackID;
        }

        /// <summary>
        /// Two port rows count as the same link when their LiID values are equal and each end is
        /// the same host by name or in the same stack; e.g. links from two members of one stack to
        /// the same core host match.
        /// </summary>
        public static bool CheckIsSameHostorStack(ItemsPortDL line1, ItemsPortDL line2)
        {
            if (line1 == null || line2 == null)
            {
                return false;
            }

            if (line1.LiID != line2.LiID)
            {
                return false;
            }

            return (line1.SrcHostName == line2.SrcHostName || CheckIsMatchStackID(line1.SrcHostCS, line2.SrcHostCS))
                 && (line1.DstHostName == line2.DstHostName || CheckIsMatchStackID(line1.DstHostCS, line2.DstHostCS));
        }


        /// <summary>
        /// ファイルを暗号化、圧縮
        /// </summary>
        /// <param name="FileName">ファイル名（暗号化前のファイルは消えます）</param>
        /// <param name="password">パスワード</param>
        /// <returns></returns>
        public static int GetEncryptFile(string FileName, string password)
        {
            if (FileName == null || !File.Exists(FileName))
            {
                return CannotFindFile;
            }

            // An empty password returns the separate code 13020 instead of encrypting.
            if (password.Null())
            {
                return 13020;
            }

            //処理が失敗したらもとに戻すためのバックアップ
            string basefilename = FileName + "_back";

            // Encryption runs in two stages on the file itself: its UTF-8 text is replaced by the
            // Base64 result of GetEncryptText, then the solt bytes are put in front of the
            // content. The copy FileName + "_back" lets a failure in either stage restore the
            // original before NdFailAction is returned; on success the copy is deleted.
            try
            {
                File.Copy(FileName, basefilename, true);
            }
            catch (Exception)
            {
                // When MDB.DebugFlag is set and MDB.testFlag is not, the exception propagates;
                // otherwise it becomes a return code. The catch blocks below follow the same rule.
                if (!MDB.testFlag && MDB.DebugFlag)
                {
                    throw;
                }
                return CannotFindFile;
            }

            try
            {
                var encString = "";
                using (StreamReader ReadFile = new StreamReader(FileName, Encoding.GetEncoding("utf-8")))
                {

                    //文字列を暗号化する
                    encString = GetEncryptText(ReadFile.ReadToEnd(), password);
                }

                //暗号化した文字列を元のファイルにUpdateして保存
                using (StreamWriter EnStr = new StreamWriter(FileName, false, Encoding.GetEncoding("utf-8")))
                {
                    EnStr.Write(encString);
                }
            }
            catch (Exception)
            {
                if (!MDB.testFlag && MDB.DebugFlag)
                {
                    throw;
                }

                File.Copy(basefilename, FileName, true);
                DeleteFile(basefilename);
                return NdFailAction;
            }

            try
            {
                //byteリストで暗号化された文字列を保存
                List<byte> fileBinary;
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    var fileaccessbinarybyte = new byte[fs.Length];
                    fs.Read(fileaccessbinarybyte, 0, fileaccessbinarybyte.Length);
                    fileBinary = fileaccessbinarybyte.ToList();
                }
                //署名用バイナリを追加
                var fileb = solt.ToList();
                fileb.AddRange(fileBinary);
                //署名用バイナリと暗号化された文字列を元のファイルにUpdateして保存
                using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(fileb.ToArray(), 0, fileb.ToArray().Length);
                }
            }
            catch (Exception)
            {
                if (!MDB.testFlag && MDB.DebugFlag)
                {
                    throw;
                }

                File.Copy(basefilename, FileName, true);
                DeleteFile(basefilename);
                return NdFailAction;
            }

            DeleteFile(basefilename);

            return 0;
        }

        /// <summary>
        /// ファイルを復号化＋解凍
        /// </summary>
        /// <param name="FileName">ファイル名（復号化前のファイルは消えます）</param>
        /// <param name="password">パスワード</param>
        /// <returns></returns>
        public static int GetDecryptFile(string FileName, string password)
        {
            if (FileName == null || !File.Exists(FileName))
            {
                return CannotFindFile;
            }
            if (password.Null())
            {
                return SetInvalidPass;
            }

            // Decryption never alters FileName: it works on a copy named by GetDecryptoFileName,
            // which holds the plain text on success and which the caller must delete, as DataLoad
            // does.
            string decfilename = GetDecryptoFileName(FileName);
            //  復号用の作業ファイルを作成
            File.Copy(FileName, decfilename, true);

            try
            {
                //署名用バイナリを取得
                List<byte> fileb;
                using (FileStream fs2 = new FileStream(decfilename, FileMode.Open, FileAccess.Read))
                {
                    var fileaccessbinarybyte = new byte[fs2.Length];
                    fs2.Read(fileaccessbinarybyte, 0, fileaccessbinarybyte.Length);
                    fileb = fileaccessbinarybyte.ToList();
                }
                var solt2 = solt;
                // A file that does not start with the solt bytes is not in this format; -15002 is
                // returned and the work copy keeps its unchanged bytes.
                if (!fileb.Take(solt2.Count()).SequenceEqual(solt2))
                {
                    return -15002;
                }
                fileb.RemoveRange(0, solt2.Count());
                //署名用バイナリを削除したものを上書き保存
                using (FileStream fs1 = new FileStream(decfilename, FileMode.Create, FileAccess.Write))
                {
                    fs1.Write(fileb.ToArray(), 0, fileb.ToArray().Length);
                }
            }
            catch (Exception)
            {
                if (!MDB.testFlag && MDB.DebugFlag)
                {
                    throw;
                }
                return NdFailAction;
            }

            try
            {
                string decString = "";
                //暗号文を取得
                using (StreamReader fa2 = new StreamReader(decfilename, Encoding.GetEncoding("utf-8")))
                {
                    // GetDecryptText returns its input when it cannot decrypt, so under another
                    // password the Base64 text stays in the work copy and this method still
                    // returns 0.
                    decString = GetDecryptText(fa2.ReadToEnd(), password);
                }
                //復号した文字列を元のファイルにUpdate
                using (StreamWriter fs = new StreamWriter(decfilename, false, Encoding.GetEncoding("utf-8")))
                {
                    fs.Write(decString);
                }
            }
            catch (Exception)
            {
                if (!MDB.testFlag && MDB.DebugFlag)
                {
                    throw;
                }
                return NdFailAction;
            }
            return 0;
        }

        /// <summary>
        /// 文字列をAes暗号化
        /// </summary>
        /// <param name="sourceString"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string GetEncryptText(string sourceString, string password)
        {
            // Null or empty text or password gives null.
            if (sourceString.Null() || password.Null())
            {
                return null;
            }

            //文字列をパスワードを元に暗号化する
            //RijndaelManagedオブジェクトを作成
            byte[] key = MakeHash256(password);
            // Key and IV both come from the password alone: SHA-256 gives the 32 bytes of an
            // AES-256 key and MD5 the 16 bytes that match the 128-bit block. RijndaelManaged
            // defaults to CBC with PKCS7 padding, so equal text under one password always yields
            // equal output, which the change checks rely on.
            byte[] iv = MakeHashMD5(password);
            RijndaelManaged rijndael = new RijndaelManaged
            {
                //パスワードから共有キーと初期化ベクタを作成
                Key = key,
                IV = iv
            };

            //文字列をバイト型配列に変換
            byte[] strBytes = Encoding.UTF8.GetBytes(sourceString);

            //対称暗号化オブジェクトの作成
            ICryptoTransform encryptor = rijndael.CreateEncryptor();
            //バイト型配列を暗号化する
            byte[] encBytes = encryptor.TransformFinalBlock(strBytes, 0, strBytes.Length);
            encryptor.Dispose();

            // The cipher bytes are returned as Base64 so GetEncryptFile can write them as text.
            return Convert.ToBase64String(encBytes);
        }

        /// <summary>
        /// 文字列をAes暗号復号化
        /// </summary>
        /// <param name="sourceString"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string GetDecryptText(string sourceString, string password)
        {
            if (sourceString.Null() || password.Null())
            {
                return null;
            }

            //RijndaelManagedオブジェクトを作成
            byte[] key = MakeHash256(password);
            // Key and IV must be derived exactly as in GetEncryptText, or nothing encrypted there
            // can be read back.
            byte[] iv = MakeHashMD5(password);
            RijndaelManaged rijndael = new RijndaelManaged
            {
                //パスワードから共有キーと初期化ベクタを作成
                Key = key,
                IV = iv
            };

            try
            {

                //文字列をバイト型配列に変換する
                byte[] strBytes = Convert.FromBase64String(sourceString);

                //対称暗号化オブジェクトの作成
                ICryptoTransform decryptor = rijndael.CreateDecryptor();
                //バイト型配列を復号化する
                //復号化に失敗すると例外CryptographicExceptionが発生
                byte[] decBytes = decryptor.TransformFinalBlock(strBytes, 0, strBytes.Length);
                decryptor.Dispose();

                //バイト型配列を文字列に戻す
                return Encoding.UTF8.GetString(decBytes);
            }
            catch (Exception) {
                // Text that is not Base64, or that does not decrypt under this password, is
                // returned unchanged rather than raising an error.
                return sourceString;
            }
        }

        /// <summary>
        /// sha256でハッシュ
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static byte[] MakeHash256(string s)
        {
            //文字列をbyte型配列に変換
            var enc = Encoding.UTF8.GetBytes(s);

            //SHA256CryptoServiceProviderオブジェクトを作成
            var sha256 = new SHA256CryptoServiceProvider();

            //byte型配列を渡し、ハッシュ値を求める
            byte[] hash = sha256.ComputeHash(enc);
            sha256.Clear();

            return hash;
        }

        /// <summary>
        /// md5でハッシュ
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static byte[] MakeHashMD5(string s)
        {
            //文字列をbyte型配列に変換
            var enc = Encoding.UTF8.GetBytes(s);

            //MD5CryptoServiceProviderオブジェクトを作成
            var md5 = new MD5CryptoServiceProvider();

            //byte型配列を渡し、ハッシュ値を求める
            byte[] hash = md5.ComputeHash(enc);
            md5.Clear();

            return hash;
        }

        /// <summary>
        /// 復号化後の名前を取得
        /// </summary>
        /// <returns></returns>
        public static string GetDecryptoFileName(string fileName)
        {
            // The "_dec" suffix names the work copy shared by GetDecryptFile and DataLoad; both
            // take the name from here so they agree on it.
            if (fileName == null)
            {
                return null;
            }
            return fileName = fileName + "_dec";
        }

        /// <summary>
        /// Fingerprints an object as the 32-character lowercase hex MD5 of its BinaryFormatter
        /// serialization, so equal content gives equal strings. The object graph must be
        /// serializable; null returns null.
        /// </summary>
        public static string GetMD5(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            using (var ms = new System.IO.MemoryStream())
            {

                bf.Serialize(ms, obj);

                //MD5CryptoServiceProviderオブジェクトを作成
                var md5 = new MD5CryptoServiceProvider();

                //byte型配列を渡し、ハッシュ値を求める
                byte[] hash = md5.ComputeHash(ms.ToArray());
                md5.Clear();

                //ハッシュ値を文字列に変換
                StringBuilder result = new StringBuilder();
                foreach (byte b in hash)
                {
                    // x2 writes each of the 16 hash bytes as two lowercase hex digits.
                    result.Append(b.ToString("x2"));
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// Splits a search of the form "&lt;Label&gt;filter": "&lt;Host&gt;sw01" yields Label
        /// "Host" and FilterStr "sw01" and returns true. Text before '&lt;' is dropped. Without a
        /// '&lt;' before the first '&gt;', both outputs are empty and it returns false, e.g. for
        /// "a&gt;b&lt;c"; null throws.
        /// </summary>
        public static bool GetSpecificSearch(string SearchStr, out string Label, out string FilterStr)
        {
            if (SearchStr == null)
            {
                throw new ArgumentNullException();
            }

            int TopPos = SearchStr.IndexOf("<");
            int EndPos = SearchStr.IndexOf(">");
            if (TopPos < EndPos && TopPos >= 0 && EndPos >= 0)
            {
                Label = SearchStr.Substring(TopPos + 1, EndPos - TopPos - 1);
                FilterStr = SearchStr.Substring(EndPos + 1);
                return true;
            }
            else
            {
                Label = @"";
                FilterStr = @"";
                return false;
            }
        }


        /// <summary>
        /// デフォルトフォルダにあるcmd流しのxmlデータをリスト化して返す
        /// </summary>
        /// <param name="Dir"></param>
        /// <returns></returns>
        public static List<string> GetXmlList(string Dir)
        {
            if (!Directory.Exists(Dir))
            {
                return new List<string>();
            }

            var cmdList = Directory.GetFiles(Dir, "*.xml", SearchOption.AllDirectories);

            if (!cmdList.isNull())
            {
                // Each path is cut to its last segment by GetFile and every ".xml" text is then
                // removed, so "sub\\show.xml" gives "show"; a missing folder gives an empty list.
                return cmdList.Select(c => GetFile(c).Replace(".xml", @"")).ToList();
            }
            else
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Returns the part after the last '\\' or '/', e.g. "C:\\dir\\a.xml" gives "a.xml"; a
        /// trailing separator gives an empty string, as does an empty input. Being an extension
        /// method, it can also be called as path.GetFile().
        /// </summary>
        public static string GetFile(this string fileFullPath)
        {
            if (fileFullPath.NotNull())
            {
                var buf = fileFullPath.Split('\\', '/');
                if (buf.Length != 0)
                {
                    return buf.Last();
                }
                else
                {
                    return fileFullPath;
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 文字列から日付を取得する
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static DateTime GetDate(string str)
        {
            // Parsing uses the current culture; unreadable text returns default(DateTime), which
            // is DateTime.MinValue.
            if (DateTime.TryParse(str, out DateTime dt))
            {
                return dt;
            }
            return default(DateTime);
        }

        /// <summary>
        /// フォルダ名を取得する
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string GetFolder(string file)
        {
            // Drops the last path segment after trimming trailing backslashes: "C:\\a\\b.xml"
            // gives "C:\\a" and "C:\\a\\" gives "C:". Segments are rejoined with '\\' when the
            // path has any backslash and with '/' otherwise, so a mixed path comes back with
            // backslashes only. A name with no separator gives an empty string.
            if (file.NotNull())
            {
                file = file.TrimEnd('\\');
                // A path from the Linux file dialogs has '/' separators.
                var buf = file.Split('\\', '/');
                if (buf.Length != 0)
                {
                    return string.Join(file.Contains("\\") ? "\\" : "/", buf.Take(buf.Length - 1));
                }
            }
            return "";
        }

        /// <summary>
        /// 押したマウスの位置がX中心の場合、ポート文字列はX上である。
        /// </summary>
        /// <returns></returns>
        public static float GetXfromLine(float x1, float y1, float x2, float y2, float y)
        {
            // 通らない
            if (y1 - y2 == 0)
            {
                return 0;
            }

            // Solves the line through (x1,y1) and (x2,y2) for x at the given y; e.g. points (0,0)
            // and (10,10) with y = 5 give ((0-10)*5 - 0 + 0)/(0-10) = 5. A horizontal line has no
            // single x and returns 0.
            return ((x1 - x2) * y - x1 * y2 + y1 * x2) / (y1 - y2);
        }

        /// <summary>
        /// 押したマウスの位置がY中心の場合、ポート文字列はY上である。
        /// </summary>
        /// <returns></returns>
        public static float GetYfromLine(float x1, float y1, float x2, float y2, float x)
        {
            if (x1 - x2 == 0)
            {
                return 0;
            }

            // Slope-intercept form of the same line solved for y: points (0,0) and (10,20) with x
            // = 5 give 2*5 + 0 = 10. A vertical line returns 0.
            return (y1 - y2) / (x1 - x2) * x + (x1 * y2 - y1 * x2) / (x1 - x2);
        }

        /// <summary>
        /// 任意の確率でTrueを返す
        /// </summary>
        /// <param name="percent">true=100で絶対</param>
        /// <returns></returns>
        public static bool GetRandomBool(int percent)
        {
            //デフォルトのシードは時間によって決まるので,順番にシードの値を変える。
            seed += 1;
            // System.Random(seed)に引数を渡し,同じの引数ならば同じの値が返すようなっている
            Random r = new Random(seed);

            // r.Next(100) yields 0 to 99, so percent 30 is true for 30 of the 100 values; 100 is
            // always true, 0 never, and values outside 0–100 always false.
            if (0 <= percent && percent <= 100 && r.Next(100) < percent)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows an open-file dialog and returns the chosen path, or "" when it is cancelled.
        /// </summary>
        public static string GetOpenFile(string IniFile = "", string InitialDirectory = "", string Filter = "")
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.FileName = IniFile;
                dialog.InitialDirectory = InitialDirectory;
                dialog.Filter = Filter;
                dialog.FilterIndex = 1;
                dialog.Title = Resources.Com_SelectFile;
                dialog.RestoreDirectory = true;

                // In test mode the dialog is never shown and a fixed path is returned.
                if (MDB.testFlag)
                {
                    return "C:\\Users\\devuser\\Documents\\test\\tmptest";
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.FileName;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 2点からなす角度を数値で返す
        /// </summary>
        /// <param name="x1">team1のx</param>
        /// <param name="y1">team1のy</param>
        /// <param name="x2">team2のx</param>
        /// <param name="y2">team2のy</param>
        /// <returns></returns>
        public static float GetAngle(float x1, float y1, float x2, float y2)
        {
            // Returns the slope angle in degrees from atan, so results lie between -90 and 90 and
            // the direction between the points is lost: (0,0)-(10,10) and (10,10)-(0,0) both give
            // 45. Equal x values, including two identical points, give 90; equal y values give 0.
            double angle = 0.0;
            //x1 == x2 の時
            if (x1 == x2)
            {
                angle = 90.0;
            }
            else if (y1 == y2)
            {
                angle = 0.0;
            }
            else
            {
                //タンジェント　アークタンジェント　ラジアン　℃
                angle = Math.Atan((y1 - y2) / (x1 - x2)) * 180 / Math.PI;
            }
            return (float)angle;
        }

        /// <summary>
        /// Returns a random permutation of 0 to r_num-1 by a Fisher–Yates shuffle, so every
        /// ordering is equally likely; r_num 0 gives an empty array.
        /// </summary>
        public static int[] GetRandom(int r_num)
        {
            //生成の仕方
            //0から使用する配列を用意する; O(N)
            //0から順にランダムで入れ替える; O(N)
            int n = r_num;

            int[] RandomArray = new int[r_num];

            //0から使用する配列を用意する
            for (int i = 0; i < r_num; i++)
            {
                RandomArray[i] = i;
            }

            //毎回異なるシードを使う
            seed += 1;
            Random r = new Random(seed);

            //0から順にランダムで入れ替える
            for (int i = 0; i < n; i++)
            {
                // k is drawn from i to r_num-1 inclusive; positions before i are already fixed.
                int k = i + r.Next(r_num - i);
                int v = RandomArray[i];
                RandomArray[i] = RandomArray[k];
                RandomArray[k] = v;
            }

            return RandomArray;
        }

        //　ポートラベルの長さを出力する。
        public static int GetPortLength(string str)
        {
            if (str.Null())
            {
                return 0;
            }
            // Label width in units of three characters, rounded up: "Gi1/0/1" has 7 characters and
            // gives ceil(7/3) = 3. Decimal division keeps the fraction that integer division would
            // drop.
            decimal d = new decimal(3);
            return (int)Math.Ceiling(str.Length / d);
        }

        /// <summary>
        /// 指定のディレクトリ内に存在する任意の拡張子ファイルのベースネームを取得
        /// </summary>
        /// <param name="Dir"></param>
        /// <param name="FilePattern"></param>
        /// <returns></returns>
        public static string GetExistsRegexFile(string Dir, string FilePattern)
        {
            // Like CheckExistsRegexFile, but returns the full path of the first file
            // Directory.GetFiles lists, or null.
            if (Dir.Null() || FilePattern.Null())
            {
                return null;
            }

            //指定したfilepathがなかったらにはnullを返す
            if (!Directory.Exists(Dir))
            {
                return null;
            }

            var list = Directory.GetFiles(Dir, "*" + FilePattern + "*", SearchOption.AllDirectories);
            if (list.Any())
            {
                return list.First();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the network address CSSeg computes for the address and prefix, or null when
        /// CSSeg.CheckIP rejects the pair.
        /// </summary>
        public static string GetNetwork(string IP, string len)
        {
            if (!CSSeg.CheckIP(IP, len))
            {
                return null;
            }

            CSSeg octet = new CSSeg(IP, len);

            return octet.Addr;
        }

        public static int GetPortNum(string str)
        {
            if (str.isNull())
            {
                return 0;
            }

            // All digit runs are padded to three digits and joined, so port names rank by each
            // number in turn: "Gi1/0/24" gives "001" + "000" + "024" = 1000024, after "Gi1/0/3" at
            // 1000003. Text with no digits, or four or more numbers whose twelve-plus digits
            // overflow an int, returns 0.
            MatchCollection mc = Regex.Matches(str, @"[0-9]+");
            var numres = "";
            foreach (var m in mc)
            {
                numres += m.ToString().PadLeft(3, '0');
            }
            if (int.TryParse(numres, out int res))
            {
                return res;
            }
            return 0;
        }

        /// <summary>
        /// Addr + “_” + Subnet値 とする。
        /// </summary>
        /// <param name="netAddr"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string GetIPSheetName(string netAddr, int len)
        {
            // Builds a sheet name "network_len" with the length capped at 24, so a smaller subnet
            // such as a /26 is named from the address CSSeg gives for /24, followed by "_24".
            if (!CSSeg.CheckIP(netAddr, len))
            {
                return null;
            }

            if (len > 24)
            {
                len = 24;
            }
            CSSeg octet = new CSSeg(netAddr, len);
            netAddr = octet.Addr;

            return netAddr + @"_" + len;
        }

        /// <summary>
        /// IPアドレスを受け取り、める10進数に変換する。
        /// </summary>
        /// <returns></returns>
        public static uint GetNet10(string Address)
        {
            if (Address == null)
            {
                throw new ArgumentNullException();
            }
            if (!CCF.CheckIsValidIPaddr(Address))
            {
                return 0;
            }

            string[] result = Address.Split('.')
                .Select(c => Convert.ToString(int.Parse(c), 2).PadLeft(8, '0'))
                .ToArray();

            return Convert.ToUInt32(string.Join("", result), 2);
        }

        /// <summary>
        /// Returns the number at the end of the text, e.g. "Gi0/12" gives 12; no trailing digits,
        /// or digits too large for an int, give 0.
        /// </summary>
        public static int GetEndVals(string str)
        {
            if (str == null)
            {
                return 0;
            }

            if (int.TryParse(Regex.Match(str, @"\d+$").ToString(), out int val))
            {
                return val;
            }
            return 0;
        }

        /// <summary>
        /// sort（aは空白で最下部のため、-1を返す）して返す。
        /// a が空白時は-1を返し、 staのvalueがnullの場合は,空白として扱う
        /// </summary>
        public static int GetSort<T>(T a, T b, string propertyName) where T : BaseItems
        {
            // Comparison for ascending sorts by one property: vacant rows go after all others,
            // then rows whose value isNull reports go after rows with a value, and the rest
            // compare by ToString with string.CompareTo, a culture-aware text order in which "10"
            // sorts before "9".
            if (a == null || b == null)
            {
                throw new ArgumentNullException();
            }
            //空欄だった場合、最後にならべる。
            if (a.IsVacant && b.IsVacant)
            {
                return 0;
            }

            if (a.IsVacant)
            {
                return 1;
            }

            if (b.IsVacant)
            {
                return -1;
            }

            if (a.GetValueWithProperty(propertyName).isNull())
            {
                return 1;
            }

            if (b.GetValueWithProperty(propertyName).isNull())
            {
                return -1;
            }

            //　csv上で数字に数字をあてはめる。
            return a.GetValueWithProperty(propertyName).ToString().CompareTo(b.GetValueWithProperty(propertyName).ToString());
        }

        /// <summary>
        /// Descending counterpart of GetSort: values compare in reverse and rows with a null value
        /// come first, but vacant rows still go last.
        /// </summary>
        public static int GetSortRev<T>(T a, T b, string propertyName) where T : BaseItems
        {
            if (a == null || b == null)
            {
                throw new ArgumentNullException();
            }
            //空欄だった場合、最後にならべる。
            if (a.IsVacant && b.IsVacant)
            {
                return 0;
            }

            if (a.IsVacant)
            {
                return 1;
            }

            if (b.IsVacant)
            {
                return -1;
            }

            if (a.GetValueWithProperty(propertyName).isNull())
            {
                return -1;
            }

            if (b.GetValueWithProperty(propertyName).isNull())
            {
                return 1;
            }

            //　csv上で数字に数字をあてはめる。
            return b.GetValueWithProperty(propertyName).ToString().CompareTo(a.GetValueWithProperty(propertyName).ToString());
        }

        /// <summary>
        /// Expands only %APPDATA%, to the current user's roaming application data folder, so
        /// "%APPDATA%\\x" becomes that folder followed by "\\x"; other environment variables are
        /// left as written.
        /// </summary>
        public static string GetFilePathWithoutSPString(string filePath)
        {
            if (filePath == null)
            {
                return null;
            }

            var envPath = new Dictionary<string, string>();
            envPath.Add("%APPDATA%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));


            foreach (var item in envPath)
            {
                if (filePath.Contains(item.Key))
                {
                    filePath = filePath.Replace(item.Key, item.Value);
                }
            }

            return filePath;
        }

        /// <summary>
        /// デフォルト192.168.1.0/24を返す
        /// </summary>
        /// <param name="currentSeg"></param>
        /// <returns></returns>
        public static string GetNextSegment(string currentSeg)
        {
            if (currentSeg == null)
            {
                throw new ArgumentNullException();
            }
            // Text that is not a valid segment restarts at the fixed default instead of raising an
            // error.
            if (!CheckIPSegmentFormat(currentSeg))
            {
                return "192.168.1.0/24";
            }

            var ipArr = currentSeg.Split('/');
            CSSeg ipSeg = new CSSeg(ipArr[0], ipArr[1]);

            // Adds CSSeg's StepForNextNet to the network as a number and converts it back, keeping
            // the original prefix, so the result is the next block of the same size as CSSeg
            // defines it.
            return ipSeg.GetAddrFromUint(ipSeg.Net10 + ipSeg.StepForNextNet) + "/" + ipArr[1];
        }

        /// <summary>
        /// IPアドレスを受け取り、める10進数に変換する。
        /// </summary>
        /// <returns></returns>
        public static uint GetIP10(string iPAddress)
        {
            // Same conversion as GetNet10, except that null or empty text returns 0 instead of
            // throwing.
            if (iPAddress.Null())
            {
                return 0;
            }

            if (!CCF.CheckIsValidIPaddr(iPAddress))
            {
                return 0;
            }

            string[] result = iPAddress.Split('.')
                .Select(c => Convert.ToString(int.Parse(c), 2).PadLeft(8, '0'))
                .ToArray();

            return Convert.ToUInt32(string.Join("", result), 2);
        }

        public static uint GetMaxNet10(string ipText)
        {
            //	//IPv4 と Prefix に分離
            if (ipText == null)
            {
                throw new ArgumentNullException();
            }
            if (!CheckIPSegmentFormat(ipText))
            {
                return 0;
            }

            var ipArr = ipText.Split('/');
            CSSeg ipSeg = new CSSeg(ipArr[0], ipArr[1]);

            // The segment's broadcast address as a number, the top of its range; invalid text
            // gives 0.
            return GetIP10(ipSeg.BroadCast);

        }

        public static uint GetMinNet10(string ipText)
        {
            //	//IPv4 と Prefix に分離
            if (ipText == null)
            {
                throw new ArgumentNullException();
            }
            if (!CheckIPSegmentFormat(ipText))
            {

                return 0;
            }

            var ipArr = ipText.Split('/');
            CSSeg ipSeg = new CSSeg(ipArr[0], ipArr[1]);

            // The network address as a number, the bottom of the segment's range that GetMaxNet10
            // closes at the top.
            return GetIP10(ipSeg.Addr);

        }

        /// <summary>
        /// Expands a trunk VLAN list into numbers, "1,2,4-6" giving 1, 2, 4, 5, 6. Text that fails
        /// CheckTrunkVlan gives an empty list; duplicates are removed in first-seen order and
        /// values below 0 dropped.
        /// </summary>
        public static List<int> GetVlans(string vlans)
        {
            if (vlans == null)
            {
                throw new ArgumentNullException();
            }

            List<int> number = new List<int>();
            if (!CheckTrunkVlan(vlans))
            {
                return number;
            }

            foreach (var str in vlans.Split(','))
            {
                if (str.Contains("-"))
                {
                    number.AddRange(GetSequentialNumber(str));
                }
                else
                {
                    number.Add(str.ParseEx(-1));
                }
            }

            return number.Where(c => c >= 0).Distinct().ToList();
        }

        /// <summary>
        /// 0-5という連数字から配列を作る
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static List<int> GetSequentialNumber(string str)
        {
            List<int> res = new List<int>();
            if (str.Null())
            {
                return res;
            }

            //「1-2-3」「a-b」「1-b」などは全てエラー
            if (!Regex.IsMatch(str, @"^\d+-\d+$"))
            {
                return res;
            }

            var values = str.Split('-');

            // Inclusive on both ends: "4-6" gives 4, 5, 6 and "5-5" gives 5; a reversed range such
            // as "6-4" gives an empty list.
            for (int i = values[0].ParseEx(-1); i <= values[1].ParseEx(-1); i++)
            {
                res.Add(i);
            }
            return res;
        }

        public static string GetPortStr(string portName)
        {
            if (portName.Null())
            {
                return "";
            }

            // Returns the leading ASCII letters of a port name: "GigabitEthernet1/0/1" gives
            // "GigabitEthernet", and a name starting with a digit or symbol gives "".
            var str = Regex.Match(portName, @"^([a-z]|[A-Z])+");
            if (str.Success)
            {
                return str.Value;
            }
            return "";
        }

        /// <summary>
        /// 末尾の数字を1つ進めたポート名を返す
        /// </summary>
        /// <param name="portName"></param>
        /// <returns></returns>
        public static string GetNextPort(string portName)
        {
            if (portName.Null())
            {
                return DefaultPort + @"1";
            }

            // Group 1 takes everything up to the last non-digit and group 2 the trailing digits:
            // "Gi1/0/9" gives "Gi1/0/" and "9", so the result is "Gi1/0/10". A name without
            // trailing digits, such as "mgmt", gets "1" appended, and an empty one becomes
            // DefaultPort + "1".
            var result = Regex.Match(portName, @"^(.*\D)(\d+)$");
            if (!result.Success)
            {
                return portName + @"1";
            }



            if (result.Groups.Count != 3)
            {
                return portName + @"1";
            }
            return result.Groups[1].Value + (result.Groups[2].ParseEx(0) + 1).ToString();
        }

        /// <summary>
        /// スイッチの大分類を文字列型で返す,空白だった場合は「OTHERS」を返す。
        /// </summary>
        /// <param name="largeItemID"></param>
        /// <returns></returns>
        public static string GetLargeItem(int largeItemID)
        {
            // Looks up the large-item name by ID in MDB.DB.LIDL; an unknown ID gives DEFAULT_LI.
            var li = MDB.DB.LIDL.FirstOrDefault(c => c.ID == largeItemID);
            if (li == null)
            {
                return DEFAULT_LI;
            }
            return li.LargeItem;
        }

        /// <summary>
        /// 末尾が数字ならば、結果が出る
        /// </summary>
        /// <param name="hostName"></param>
        /// <returns></returns>
        public static int GetSummaryID(string hostName)
        {
            // Returns the trailing number of a host name, "sw03" giving 3, or -1 when there is
            // none.
            if (hostName.Null())
            {
                return -1;
            }
            var result = Regex.Match(hostName, @"\d+$");

            if (!result.Success)
            {
                return -1;
            }

            return result.Value.ParseEx(-1);
        }

        /// <summary>
        /// スイッチの中分類をてIDから入手、ない場合は空白時のための文字を返す
        /// </summary>
        /// <param name="siID"></param>
        /// <returns></returns>
        public static string GetSI(int siID)
        {
            // The same lookup for small items in MDB.DB.SIDL, falling back to DEFAULT_SI.
            var si = MDB.DB.SIDL.FirstOrDefault(c => c.ID == siID);
            if (si != null)
            {
                return si.SmallItem;
            }
            return DEFAULT_SI;
        }

        /// <summary>
        /// Splits text into lines for "\r\n", "\r" or "\n" endings; "\r\n" is replaced first so it
        /// counts as one break, not two. All trailing breaks are removed, so "a\r\nb\r\n\r\n" gives
        /// ["a","b"], while blank lines in the middle stay.
        /// </summary>
        public static List<string> GetLinesFromText(string text)
        {
            if (text.Null())
            {
                return new List<string>();
            }

            //プラットフォームの改行に合わせる
            text = text.Replace("\r\n", "\n");

            //　改行が'\r'で置いた場合、'\n'に入れ替える
            text = text.Replace('\r', '\n');

            // 行の後ろで改行があったら削除
            text = text.TrimEnd('\n');
            return text.Split('\n').ToList();
        }

        /// <summary>
        /// Depth-first search for the focused control: it descends only into children whose
        /// ContainsFocus is true and returns null when none is found.
        /// </summary>
        public static Control GetForcusedControl(Control parentControl)
        {
            if (parentControl == null)
            {
                throw new ArgumentNullException();
            }

            foreach (Control ctrl in parentControl.Controls)
            {
                //フォーカスのあったコントロールが見つかった場合はそれを返す
                if (ctrl.Focused)
                {
                    return ctrl;
                }
                //子コントロールを持っている場合は再帰する
                if (ctrl.ContainsFocus)
                {
                    Control focusedControl = GetForcusedControl(ctrl);
                    if (focusedControl != null)
                    {
                        return focusedControl;
                    }
                }
            }

            //見つからなかった場合はnullを返す
            return null;
        }

        /// <summary>
        /// Finds a free name for .xlsx and .vsdx files by replacing any digits just before the
        /// extension with 1 to 99: if "plan.xlsx" exists it tries "plan1.xlsx", "plan2.xlsx" and so
        /// on, and "plan3.xlsx" starts again at "plan1.xlsx". Other extensions, and the case where
        /// all 99 exist, return the name unchanged.
        /// </summary>
        public static string GetUniqueFile(string fileName)
        {
            if (fileName.Null())
            {
                return null;
            }

            if (!File.Exists(fileName))
            {
                return fileName;
            }

            for (int num = 1; num < 100; num++)
            {
                var reg = Regex.Match(fileName, @"\d*(\.(xlsx|vsdx)$)");
                if (!reg.Success)
                {
                    return fileName;
                }

                var file = fileName.Replace(reg.Value, "") + num.ToString() + reg.Groups[1];
                if (!File.Exists(file))
                {
                    return file;
                }
            }
            return fileName;
        }

        /// <summary>
        /// Returns a free folder name, not a path, inside TopfolderName by replacing trailing
        /// digits with 1 to 99: "data" becomes "data1" if free, and "data5" also starts at "data1".
        /// A missing top folder gives null; after 99 taken names the input comes back unchanged.
        /// </summary>
        public static string GetUniqueFolder(string TopfolderName, string folderName)
        {
            if (folderName.Null())
            {
                return null;
            }

            if (TopfolderName.Null() || !Directory.Exists(TopfolderName))
            {
                return null;
            }


            if (!Directory.Exists(Path.Combine(TopfolderName, folderName)))
            {
                return folderName;
            }

            for (int num = 1; num < 100; num++)
            {
                var reg = Regex.Match(folderName, @"\d*$");
                string folder = "";
                if (!reg.Success || reg.Value.Length == 0)
                {
                    folder = folderName + num.ToString();
                }
                else
                {
                    folder = folderName.Replace(reg.Value, "") + num.ToString();
                }
                if (!Directory.Exists(Path.Combine(TopfolderName, folder)))
                {
                    return folder;
                }
            }
            return folderName;
        }

        /// <summary>
        /// 選択状態のコントロールを取得
        /// </summary>
        /// <param name="parentControl"></param>
        /// <returns></returns>
        public static Control GetRealActiveControl(ContainerControl parentControl)
        {
            // Follows ActiveControl down through nested ContainerControls, such as a UserControl
            // on a form, to the innermost selected control; a container with nothing active
            // returns itself.
            if (parentControl == null)
            {
                throw new ArgumentNullException();
            }
            Control ctrl = parentControl.ActiveControl;
            //選択状態のコントロールがない場合は終了
            if (ctrl == null)
            {
                return parentControl;
            }
            //選択状態のコントロールもContainerControlだった場合
            if (ctrl is ContainerControl)
            {
                return GetRealActiveControl((ContainerControl)ctrl);
            }
            return ctrl;
        }

        /// <summary>
        /// ローカルマシンにインストールされているアプリケーションの一覧を取得する。
        /// 全ユーザーの一覧だが、削除できるユーザーはAdminユーザー権限の場合のみ
        /// </summary>
        /// <returns></returns>
        public static List<string> GetUninstallList()
        {
            // Only the LocalMachine uninstall key is read; each subkey contributes its
            // DisplayName, or its key name when DisplayName is absent.
            const string UNINSTALL_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            var list = new List<string>();

            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(UNINSTALL_KEY))
            {
                if (key != null)
                {
                    foreach (var subKeyName in key.GetSubKeyNames())
                    {
                        //除去対象のキー名（アプリケーション名の取得に使用）
                        string appName = null;
                        using (var subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(UNINSTALL_KEY + @"\" + subKeyName))
                        {
                            if (subKey.GetValue(@"DisplayName") != null)
                            {
                                appName = subKey.GetValue(@"DisplayName").ToString();
                            }
                            else
                            {
                                appName = subKeyName;
                            }
                        }
                        list.Add(appName);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// commandファイルの入力可能なロジックのリストを受け取る
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> GetValidLoginTypes()
        {
            // The names accepted as LoginType are the keys of MDB.RDB;
            // CheckHostTableForRemoteLogin checks against the same set.
            return MDB.RDB.Keys;
        }

        /// <summary>
        /// ホストの情報をもとに、loginTypeファイルを取得してくる
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public static List<string> GetCommandList(ItemsHostDL host)
        {
            //hostがnullの場合は、空白を返す
            var res = new List<string>();
            if (host == null)
            {
                return res;
            }

            //cmdの状態に依存するためdataの状態は記憶しないCmdRemoteDataのリストで引っ張ってくる
            string loginFile = Path.Combine(Property.cfg.LoginDir, host.LoginType + @".xml");
            //ファイルがない場合は空白を返す
            if (!File.Exists(loginFile))
            {
                return res;
            }
            //データ取得
            var db = DataLoad<DBremote>(loginFile);

            if (db == null || db.TypeDL.Null())
            {
                return res;
            }

            // Only the first TypeDL entry's Command text is used, split into one command per line
            // after "\r\n" is normalized. The login file is read through DataLoad, so it is stored
            // in the encrypted format DataSave writes.
            res.AddRange(db.TypeDL[0].Command.Replace("\r\n", "\n").Split('\n'));

            return res;
        }

        /// <summary>
        /// テキストを引数にとってそれが入る幅をintで返す
        /// </summary>
        /// <returns></returns>
        public static int GetWidthAdjustFont(string str, Font font)
        {
            if (str.Null())
            {
                return 0;
            }

            // A small scratch bitmap only supplies a Graphics to measure with; the string's width
            // in that font is rounded up to whole pixels.
            using (Bitmap MapBitmap = new Bitmap(100, 100))
            using (Graphics MapGraphics = Graphics.FromImage(MapBitmap))
            {
                SizeF sf = MapGraphics.MeasureString(str, font);
                return (int)Math.Ceiling(sf.Width);
            }
        }

        /// <summary>
        /// リターンコードを含んだ文をSQLで使える形に変換する。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetSqlStr(object obj)
        {
            // Builds a SQL string literal: single quotes are doubled, "it's" giving 'it''s'. Text
            // with line breaks loses its leading whitespace and has each break spliced in with
            // CHAR(13)/CHAR(10), so "a\r\nb" becomes 'a'+ CHAR(13) + CHAR(10) + 'b'. Null becomes
            // ''.
            var a = (obj?.ToString() ?? "").Replace("'", "''");
            if (a.Contains('\r') || a.Contains('\n'))
            {
                return "'" + Regex.Replace(a, @"^\s+", "").Replace("\r\n", "'+ CHAR(13) + CHAR(10) + '").Replace("\r", "'+ CHAR(13) + '").Replace("\n", "'+ CHAR(10) + '") + "'";
            }
            return "'" + a + "'";
        }

        /// <summary>
        /// Shrinks a host box to the rectangle inside its ellipse whose sides lie one third of the
        /// width from the center, keeping that center. With a = w/2, b = h/2 and x2 = w/3, the
        /// half-height is r = b*sqrt(1 - x2²/a²); for w = 90, h = 60 this gives r ≈ 22.36, so the
        /// box becomes 60 wide and about 44.7 high, its left edge moving right by 15.
        /// </summary>
        public static void SetWanTypeSize(CShostList.HostObjectCS host)
        {
            if (host == null)
            {
                throw new ArgumentNullException();
            }

            var a = (double)host.fwidth / 2; double b = (double)host.fheight / 2;
            //r = √{(a2*b2-b2*x2)/a2}を変形したもの
            float x2 = (float)host.fwidth / 3;
            var r = Math.Sqrt((Math.Pow(a, 2) * Math.Pow(b, 2) - Math.Pow(b, 2) * Math.Pow(x2, 2)) / Math.Pow(a, 2));
            host.fleft = (float)(host.fleft + ((float)host.fwidth / 2) - x2);
            host.fwidth = x2 * 2;

            // In the V layout ftop is the larger y value, as the port clamping below also assumes,
            // so the top moves the other way; both branches keep the vertical center.
            if (Property.cfg.data.TopologyType == @"V")
            {
                host.ftop = (float)(host.ftop - ((float)host.fheight / 2) + r);
            }
            else
            {
                host.ftop = (float)(host.ftop + ((float)host.fheight / 2) - r);
            }
            host.fheight = (float)(r * 2);

            // Port end points are then clamped into the new box, using its fright and fbottom, so
            // lines still meet its edge.
            foreach (var port in host.PortDetail)
            {
                if (port.bX < host.fleft)
                {
                    port.bX = host.fleft;
                }
                else if (port.bX > host.fright)
                {
                    port.bX = host.fright;
                }
                if (Property.cfg.data.TopologyType == @"V")
                {
                    if (port.bY < host.fbottom)
                    {
                        port.bY = host.fbottom;
                    }
                    else if (port.bY > host.ftop)
                    {
                        port.bY = host.ftop;
                    }
                }
                else
                {
                    if (port.bY > host.fbottom)
                    {
                        port.bY = host.fbottom;
                    }
                    else if (port.bY < host.ftop)
                    {
                        port.bY = host.ftop;
                    }
                }
            }
        }
        #region 　リテラル ////////////////////

        // TelnetString用：転送定数へのディクショナリ
        static COM()
        {
            // Seeding from the tick count gives a different random sequence on each run;
            // GetRandomBool and GetRandom then step it.
            seed = Environment.TickCount;
            // Byte values 240–255 are Telnet command codes and the smaller keys Telnet option
            // codes, kept in one table: CmdToString prints any byte that has an entry by its name,
            // so a plain data byte 1 or 24 is also shown as "echo" or "terminal_type".
            Dictionary<byte, string> tmplist = new Dictionary<byte, string>();
            // 情報: https://www.nic.ad.jp/ja/newsletter/No33/0800.html
            // 概要：240-255 telnetコマンド

            tmplist.Add(240, "SE");// Sub-option（SBとIAC SE間の部分ネゴシエーションを確認する。） End 
            tmplist.Add(241, "NOP");// No operation（制御文字） No Operation 
            tmplist.Add(242, "DM");// Data mark（データストリームにおける同期割り込みを示す。） Data Mark 
            tmplist.Add(243, "BRK");// Break（"Break"または"Attention"とも呼ばれる。） PBreak 
            tmplist.Add(244, "IP");// Interrupt process（機能）（同上）（一般的に、ユーザーキー入力（コントロールキー入力等）のために使われる） 中断 
            tmplist.Add(245, "AO");// Abort output（出力トランザクションに割り込みつつ、TCPステートを同期させる。） ストップ 
            tmplist.Add(246, "AYT");// Are you there（AYT）（通信のアクターD間のTCPコネクション接続の有無を確認する。）（接続の停止および切離しは行わない） 
            tmplist.Add(247, "EC");// Erase character（プロセスが受信中の最新の文字列を消去する。） 
            tmplist.Add(248, "EL");// Erase line（プロセスによる現在の受信バッファに蓄積された文字列を削除する。） 
            tmplist.Add(249, "GA");// Go ahead（ハーフ・デュプレックス コネクションにおいて受信側に送信要求を提示する。） Go Ahead 
            tmplist.Add(250, "SB");// Sub-option（SE にて終了する。残りの1オクテットは部分ネゴシエーションのオプションのコードを含む。） Subnegotiation 
            tmplist.Add(251, "WILL");// 勧告要求（I will） Willtelnet 
            tmplist.Add(252, "WONT");//勧告拒否（I won't） Wonttelnet 
            tmplist.Add(253, "DO");// 勧告要求（You are asked to I. Are you willing?） Dotelnet 
            tmplist.Add(254, "DONT");// 勧告拒否（I don't wish you to use I.） 
            tmplist.Add(255, "IAC");// データバイト255 
                                    // 情報：https://ja.wikipedia.org/wiki/Telnet


            tmplist.Add(3, "suppress_go_ahead");// 受信側に送信要求を提示しない。
            tmplist.Add(5, "status");// 接続A-B間での、自身が送った各制御コードが相手に正しく反映されているかどうか確認する。
            tmplist.Add(1, "echo");// 相手から送られた文字を表示するかしないか。(1ならパスワード非表示)
            tmplist.Add(6, "timing_mark");// 同期を行う。
            tmplist.Add(24, "terminal_type");// 末端機の情報を表す2文字以上8文字以下のASCIIコードを用いて末端機の端末形態を示す。
            tmplist.Add(31, "window_size");// クライアントの端末の表示領域の大きさ
            tmplist.Add(32, "terminal_speed");// 端末端末の回線速度（ボーレイト） 
            tmplist.Add(33, "remote_flow_control");// Telnetでの信号線を使用したフロー制御要求
            tmplist.Add(34, "linemode");// 行単位の入力
            tmplist.Add(36, "environment_variables");// 末端機の環境変数を通知
            tmplist.Add(35, "X Display Location");// Xクライアントで指定したXサーバのディスプレイ抽出語 
            tmplist.Add(39, "New Environment Option ");// 新しい 末端機の環境変数を通知 
            // 概要：こちらはTelnetクライアントとサーバの取り決めにより動的に送ることができます。

            TelnetDataDic = tmplist;
        }//リテラルMTDS：2進転送定数（byte）をキーにリテラル置換文字列へのディクショナリー

        /// <summary>
        /// Telnet接続するための一連の流れをカンマ区切りの文字列で説明する
        /// </summary>
        public static string SendStrFree { get { return Resources.Com_Free; } }
        public static string SendStrID { get { return Resources.Com_LoginID; } }
        public static string SendStrLoginPass { get { return Resources.Com_LoginPass; } }
        public static string SendStrEnPass { get { return Resources.Com_EnablePass; } }
        /// <summary>
        /// Fixed English and Japanese labels, unlike the properties above, which follow the current
        /// resource language.
        /// </summary>
        public static readonly string SendStrFree_en = @"Free";
        public static readonly string SendStrID_en = @"Login ID";
        public static readonly string SendStrLoginPass_en = @"Login password";
        public static readonly string SendStrEnPass_en = @"enable password";
        public static readonly string SendStrFree_ja = @"フリー";
        public static readonly string SendStrID_ja = @"ログインID";
        public static readonly string SendStrLoginPass_ja = @"ログインパスワード";
        public static readonly string SendStrEnPass_ja = @"enableパスワード"; 
        #endregion

        #region 　リテラルconstの置き換え ///////////////////

        /// <summary>
        /// Maps each step label to a code: "" to 0, then free text, login ID, login password and
        /// enable password to 1 to 4. The labels come from resources, so the keys follow the UI
        /// language; a new dictionary is built on every read, so changes to it are not kept.
        /// </summary>
        public static Dictionary<string, int> sendStr
        {
            get
            {
                var res = new Dictionary<string, int>();
                res.Add("", 0);
                res.Add(SendStrFree, 1);
                res.Add(SendStrID, 2);
                res.Add(SendStrLoginPass, 3);
                res.Add(SendStrEnPass, 4);
                return res;
            }
        }
        #endregion


        #region　正式関数 //////// ////////

        /// <summary>
        /// 場合によって２つのファイルを比較して一致しているか調べる
        /// </summary>
        /// <returns></returns>
        public static bool DiffFiles(string File1, string File2)
        {
            // Missing files count as different; the same path counts as equal without being
            // opened.
            if (!File.Exists(File1) || !File.Exists(File2))
            {
                return false;
            }

            if (File1 == File2)
            {
                return true;
            }

            FileStream stFileInfo1 = new FileStream(File1, FileMode.Open);
            FileStream stFileInfo2 = new FileStream(File2, FileMode.Open);

            int nFile1;
            int nFile2;
            bool iLenCheck = false;

            try
            {
                // ファイルサイズを比較する
                if (stFileInfo1.Length == stFileInfo2.Length)
                {
                    // バイナリデータを1バイトずつ読み込み比較する
                    do
                    {
                        // The loop stops at the first differing byte or when both streams return
                        // -1 at the end; equal lengths make them end together, so nFile1 == nFile2
                        // afterwards means identical content.
                        nFile1 = stFileInfo1.ReadByte();
                        nFile2 = stFileInfo2.ReadByte();
                    } while ((nFile1 == nFile2) && (nFile1 != -1));

                    if (nFile1 == nFile2)
                    {
                        iLenCheck = true;
                    }
                }
            }
            catch (Exception)
            {
                // Unlike most methods here, this rethrows when either test or debug mode is on;
                // otherwise a read error leaves the result false.
                if (MDB.testFlag || MDB.DebugFlag)
                {
                    throw;
                }
            }
            finally
            {
                stFileInfo1.Close();
                stFileInfo2.Close();
            }

            return iLenCheck;
        }

        /// <summary>
        /// フォルダ作成 0で正常値
        /// </summary>
        /// <param name="path"></param>
        public static int MakeFolder(string path)
        {
            // Returns 0 when the folder exists or was created, including any missing parents, and
            // FailAction for an empty path or a creation error.
            if (path.Null())
            {
                return FailAction;
            }

            if (Directory.Exists(path))
            {
                return 0;
            }
            try
            {

                Directory.CreateDirectory(path);
                return 0;
            }
            catch (Exception)
            {
                if (!MDB.testFlag && MDB.DebugFlag)
                {
                    throw;
                }
                return FailAction;
            }
        }

        /// <summary>
        /// オブジェクトの複製を返す
        /// </summary>
        /// <typeparam name="Type"></typeparam>
        /// <param name="target"></param>
        /// <returns></returns>
        public static Type MakeClone<Type>(this Type target)
        {
            // （.NetFramework　4.7）.NET Framework 4.8ではSerializableを使わない方法もある
            try
            {
                // Deep copy by a BinaryFormatter round trip, so the whole object graph must be
                // marked Serializable; the stream is rewound before reading back. On failure the
                // result is default(Type) in normal runs, and the exception propagates in test or
                // debug mode.
                using (var ms = new MemoryStream())
                {
                    var bf = new BinaryFormatter();
                    //参照オブジェクトをシリアル化・逆シリアル化する,メモリストリームに対して
                    bf.Serialize(ms, target);

                    //ここから逆シリアル化されたオブジェクト
                    ms.Position = 0;

                    return (Type)bf.Deserialize(ms);
                }
            }
            catch (Exception)
            {
                if (!(MDB.testFlag || MDB.DebugFlag))
                {
                    return default(Type);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// ファイル削除
        /// </summary>
        /// <param name="stFilePath"></param>
        public static int DeleteFile(string stFilePath)
        {
            // An empty path or a missing file is not an error and returns 0.
            if (stFilePath.Null())
            {
                return 0;
            }

            FileInfo fileInfo = new FileInfo(stFilePath);
            if (fileInfo.Exists)
            {
                //	ファイル属性を標準属性に設定

                if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    //読み取り専用属性になっていたらreadonly属性を解除
                    fileInfo.Attributes = FileAttributes.Normal;
                }

                // ファイル削除
                try
                {
                    // The read-only attribute was cleared first because FileInfo.Delete refuses
                    // read-only files; setting Normal also removes any other attributes.
                    fileInfo.Delete();
                }
                catch (Exception)
                {
                    if (MDB.testFlag || MDB.DebugFlag)
                    {
                        throw;
                    }
                    return FailAction;
                }
            }
            return 0;
        }
        /// <summary>
        /// ファイル作成 0で成功
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static int MakeFile(string FilePath)
        {
            // Creates the parent folder and an empty file and returns 0; an existing file is left
            // as it is. A non-zero MakeFolder code is passed through.
            if (FilePath.Null())
            {
                return NdCancelAction;
            }

            var rtn = MakeFolder(GetFolder(FilePath));
            if (rtn > 0)
            {
                return rtn;
            }

            if (!File.Exists(FilePath))
            {
                // File.Create returns an open stream, which must be disposed so the new file is
                // not held open.
                File.Create(FilePath).Dispose();
            }

            return 0;
        }


        /// <summary>
        /// Turns text into a log-file name piece: characters invalid in file names, and spaces,
        /// become '_', a '_' is prefixed, and runs of '_' collapse to one, so "show  run" gives
        /// "_show_run".
        /// </summary>
        public static string MakeCmdLogFile(string str)
        {
            if (str.Null())
            {
                return "";
            }

            List<char> invalidChars = Path.GetInvalidFileNameChars().ToList();
            invalidChars.Add(' ');

            string safeString = string.Join("", str
                .Select(c =>
                {
                    if (invalidChars.Contains(c))
                    {
                        c = '_';
                    }
                    return c;
                }).ToList());

            return Regex.Replace(@"_" + safeString, @"(_)\1+", "$1");
        }

        /// <summary>
        /// Counts running processes that the Contains extension matches against the given text.
        /// </summary>
        public static int ProcessChk(string process)
        {
            return Process.GetProcesses()
                .ToList()
                .AsEnumerable()
                .Where(c => c.Contains(process))
                .Count();
        }

        /// <summary>
        /// Kills every process the same match finds, waiting up to five seconds for each to exit; a
        /// process that cannot be killed is skipped unless debug mode rethrows.
        /// </summary>
        public static void ProcessKill(string process)
        {
            foreach (var item in Process.GetProcesses()
                .ToList()
                .AsEnumerable()
                .Where(c => c.Contains(process))
                .Select(c => c)
                .ToList())
            {
                try
                {
                    item.Kill();
                    item.WaitForExit(5000);
                }
                catch (Exception)
                {
                    if (!MDB.testFlag && MDB.DebugFlag)
                    {
                        throw;
                    }
                    continue;
                }
            }
        }

        /// <summary>
        /// プロセス直列実行
        /// </summary>
        /// <param name="app"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static int ExecuteApplication(string app, int timeout = 0, string option = "", bool WithDoubleQuote = true)
        {
            if (app.Null())
            {
                return FailAction;
            }

            // The option text is by default wrapped in double quotes so a path with spaces reaches
            // the process as one argument; with WithDoubleQuote false it is passed as written,
            // e.g. for several arguments.
            Func<Process> run;
            if (option.Null())
            {
                run = () => Process.Start(app);
            }
            else if (WithDoubleQuote)
            {
                run = () => Process.Start(app, "\"" + option + "\"");

            }
            else
            {
                run = () => Process.Start(app, option);

            }
            Process p;
            try
            {
                p = run();
            }
            catch (Exception)
            {
                if (!MDB.testFlag && MDB.DebugFlag)
                {
                    throw;
                }
                return FailAction;
            }

            // WaitForExit()はプロセスが終了するまでブロックされる
            if (timeout > 0)
            {
                // timeout is in seconds: the process gets timeout*1000 ms and is then killed. If
                // Kill throws, for example because the process has already ended, 0 is returned at
                // once. A timeout of 0 or less waits with no limit.
                p.WaitForExit(timeout * 1000);
                try
                {
                    p.Kill();
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            else
            {
                p.WaitForExit();
            }
            p.Dispose();
            return 0;
        }

        /// <summary>
        /// Telnetのリテラル実行
        /// </summary>
        /// <returns></returns>
        public static string DataToString(byte[] data, int dataBytes = 2048)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            // Renders at most dataBytes bytes (2048 by default) as names separated by spaces, with
            // a trailing space: bytes 255, 251, 1 give "IAC WILL echo ".
            var p = "";
            // 受信してからデータを表示する部分 
            for (var i = 0; i < Math.Min(data.Length, dataBytes); i++)
            {
                p += CmdToString(data[i]) + " ";
            }
            return p;
        }

        /// <summary>
        /// [telnetの実行] リテラルの2進置換を実装（byte型配列を送信前データの文字列型配列に置換）
        /// </summary>
        /// <returns></returns>
        public static string CmdToString(byte data)
        {
            //2進転送定数はリテラルで返す
            if (TelnetDataDic.ContainsKey(data))
            {
                return TelnetDataDic[data];
            }
            else
            {
                // Bytes without a name are decoded one at a time as Shift_JIS, so ASCII bytes
                // print as their characters, 65 giving "A"; a single byte of a two-byte character
                // cannot form that character on its own.
                return Encoding.GetEncoding(@"shift_jis").GetString(new[] { data });
            }
        }

        /// <summary>
        /// リテラルを２進データに置換
        /// </summary>
        /// <returns></returns>
        public static byte[] StringtoCmd(params string[] strs)
        {
            if (strs == null)
            {
                throw new ArgumentNullException();
            }

            // The reverse table is rebuilt from TelnetDataDic on every call; the names in the
            // table are all distinct, so no key repeats.
            Dictionary<string, byte> txDic = new Dictionary<string, byte>();
            foreach (byte key in TelnetDataDic.Keys)
            {
                txDic.Add(TelnetDataDic[key], key);
            }

            List<byte> ssl = new List<byte>();
            // Each word is either a name from the table, matched exactly including case and
            // spacing, or an integer whose lowest-order byte is sent on little-endian hardware:
            // ("IAC", "DO", "24") gives 255, 253, 24 and "256" gives 0. Other words are dropped.
            foreach (string word in strs)
            {
                if (txDic.ContainsKey(word)) { ssl.Add(txDic[word]); }
                else
                {
                    if (int.TryParse(word, out int val))
                    {
                        ssl.Add(BitConverter.GetBytes(val)[0]);
                    }
                }
            }
            return ssl.ToArray();
        }

        /// <summary>
        /// クラスの状態をシリアル化して保存する
        ///そのオブジェクトのクラスがXMLシリアル変換できない型のメンバ変数を持っていると正常に保存できません
        ///SerializableAttributeクラスを付けるとバイナリファイルに保存
        /// </summary>
        /// <param name="SaveClass"></param>
        /// <param name="SaveFile"></param>
        /// <returns>0 => 正常, 1 => 保存失敗</returns>
        public static int DataSave<Type>(Type SaveClass, string SaveFile)
        {
            //1. XmlSerializer オブジェクトの作成
            XmlSerializer serializer = new XmlSerializer(typeof(Type));

            // The folder is created if needed; its result is not checked here, so a write failure
            // surfaces from the StreamWriter instead.
            MakeFolder(GetFolder(SaveFile));

            var word = GLN.word;

            try
            {
                using (StreamWriter sw = new StreamWriter(SaveFile, false, Encoding.UTF8))
                {
                    serializer.Serialize(sw, SaveClass);

                    sw.Flush();
                }

                // The XML is then encrypted in place under GLN.word, so the file is read back
                // through DataLoad, which decrypts with the same value.
                GetEncryptFile(SaveFile, word);
                return 0;
            }
            catch (Exception)
            {
                if (!MDB.testFlag && MDB.DebugFlag)
                {
                    throw;
                }
                return FailWriteData;
            }
        }

        public static string MakeHostIP(string IP, string prefix)
        {
            if (string.IsNullOrEmpty(prefix))
            {
                return "";
            }
            if (string.IsNullOrEmpty(IP))
            {
                return "";
            }
            if (!CCF.CheckIsValidIPaddr(IP))
            {
                return "";
            }

            var ipArr = IP.Split('.');

            if (!int.TryParse(prefix, out int prefVal))
            {
                return "";
            }
            if (0 < prefVal && prefVal < 8)
            {
                return IP;
            }
            else if (8 <= prefVal && prefVal < 16)
            {
                return ipArr[1] + @"." + ipArr[2] + @"." + ipArr[3];
            }
            else if (16 <= prefVal && prefVal < 24)
            {
                return ipArr[2] + @"." + ipArr[3];
            }
            else
            {
                return ipArr[3];
            }
        }

        /// <summary>
        /// IPv6 counterpart: returns "::" followed by the interface part CsIPv6seg derives for the
        /// prefix, or "" for missing or invalid input.
        /// </summary>
        public static string Makev6HostIP(string IP, string prefix)
        {
            if (string.IsNullOrEmpty(prefix))
            {
                return "";
            }
            if (string.IsNullOrEmpty(IP))
            {
                return "";
            }
            if (!CCF.CheckIsValidIPv6(IP))
            {
                return "";
            }
            var ipArr = new CsIPv6seg(IP, prefix);

            return "::" + ipArr.InterfaceIP;

        }

        /// <summary>
        /// ファイルが見つからないか、データを復号できない場合は、デフォルト引数を返します。
        /// </summary>
        /// <typeparam name="Type"></typeparam>
        /// <param name="SaveFile"></param>
        /// <returns></returns>
        public static Type DataLoad<Type>(string SaveFile)
        {
            //1. XmlSerializer のオブジェクトの作成
            XmlSerializer serializer = new XmlSerializer(typeof(Type));

            // A missing file gives default(Type), which is null for reference types.
            if (!File.Exists(SaveFile))
            {
                return default(Type);
            }

            var word = GLN.word;

            // The encrypted file is decrypted into a "_dec" work copy, which is read and then
            // deleted in the finally block whatever the outcome; the existence check below catches
            // a work copy that was never made.
            var tmpfile = GetDecryptoFileName(SaveFile);
            GetDecryptFile(SaveFile, word);

            if (!File.Exists(tmpfile))
            {
                return default(Type);
            }
            try
            {
                //3. ファイルを開く
                using (StreamReader sr = new StreamReader(tmpfile, new UTF8Encoding(false))) //上書きしていい文字コード
                {
                    //4. XMLファイルを読み込んでデシリアライズ
                    return (Type)serializer.Deserialize(sr);
                }
            }
            catch (Exception)
            {
                if (!MDB.testFlag && MDB.DebugFlag)
                {
                    throw;
                }
                return default(Type);
            }
            finally
            {
                DeleteFile(tmpfile);
            }
        }

        /// <summary>
        /// フォルダを削除する。
        /// </summary>
        /// <param name="folder"></param>
        public static void DeleteFolder(string folder)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }

            // Up to ten attempts, with errors ignored and no pause between them, so a folder held
            // briefly by another handle may still be removed; the method gives no sign if it
            // remains.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    Directory.Delete(folder, true);
                }
                catch (Exception)
                {
                }
                if (!Directory.Exists(folder))
                {
                    return;
                }
            }

            return;
        }

        /// <summary>
        /// The serial ports this machine has, as the serial-connect dialog lists them.
        /// </summary>
        public static List<string> GetDeviceNames()
        {
            return System.IO.Ports.SerialPort.GetPortNames().ToList();
        }

        public static void OpenHelpContents(string Page)
        {
            // An empty page opens Index.html. The help file's folder is GLN.HelpF in debug or test
            // mode and the program's base directory otherwise, followed by the Resources.File_Help
            // name.
            if (CommonClass.ExtensionsObject.isNull(Page))
            {
                Page = "Index.html";
            }

            string file;
            if (MDB.DebugFlag || MDB.testFlag)
            {
                file = GLN.HelpF;
            }
            else
            {
                file = System.AppDomain.CurrentDomain.BaseDirectory;
                if (file.EndsWith("\\"))
                {
                    file += @"\";
                }
            }
            file += Resources.File_Help;

            Process.Start(new System.Diagnostics.ProcessStartInfo()
            {
                FileName = "hh.exe",
                Arguments = @"ms-its:" + file + "::" + Page,
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized,
            });

        }

        /// <summary>
        /// Refills toDL with new T items whose public property values are copied from orgDL; values
        /// are copied by reference, so nested objects are shared. Every public property of T must
        /// be writable. If either list is null, neither is touched.
        /// </summary>
        public static void CopyDataList<T>(SortableBindingList<T> orgDL, SortableBindingList<T> toDL) where T : class, new()
        {
            if (orgDL == null || toDL == null)
            {
                return;
            }

            toDL.Clear();

            var propaties = typeof(T).GetProperties();

            foreach (var item in orgDL)
            {
                var copyItem = new T();
                foreach (var p in propaties)
                {
                    p.SetValue(copyItem, p.GetValue(item));
                }
                toDL.Add(copyItem);
            }
        }

        /// <summary>
        /// Compresses VLAN numbers into trunk form, the reverse of GetVlans: only values from 1 to
        /// VlanNum-1 are kept, sorted and without duplicates, and each run of consecutive numbers
        /// becomes "a-b". For 1, 2, 3, 5 the loop writes "1", then "1-" at 2, passes over 3 while
        /// the run continues, and at 5 closes the run as "1-3,5".
        /// </summary>
        public static string MakeVlansStr(List<int> vlans)
        {
            if (vlans.Null())
            {
                return "";
            }

            string str = "";
            bool IsTop = true;
            bool IsSequential = false;
            int tmpVlan = -1;
            foreach (var num in vlans.Where(c => 0 < c && c < VlanNum).Distinct().OrderBy(c => c))
            {
                if (IsTop)
                {
                    str = num.ToString();
                    IsTop = false;
                    tmpVlan = num;
                }
                else if (num == tmpVlan + 1 && IsSequential)
                {
                    tmpVlan = num;
                }
                else if (num == tmpVlan + 1 && !IsSequential)
                {
                    str += "-";
                    IsSequential = true;
                    tmpVlan = num;
                }
                else if ((num != tmpVlan + 1) && IsSequential)
                {
                    str += tmpVlan + "," + num;
                    IsSequential = false;
                    tmpVlan = num;
                }
                else
                {
                    str += "," + num;
                    tmpVlan = num;
                }
            }

            // A run still open at the end has no closing number yet: 4, 5 leave "4-", completed
            // here to "4-5". When only one number was written, str equals it and nothing is added.
            if (tmpVlan != -1)
            {
                if (str != tmpVlan.ToString())
                {
                    if (IsSequential)
                    {
                        str += tmpVlan.ToString();
                    }
                }
            }

            return str;
        }

        /// <summary>
        /// 起動中のOfficeアプリを終了して解放する
        /// </summary>
        public static void ReleaseOffice()
        {
            // Each Office instance is quit and its COM reference released on its own, errors
            // ignored, and its field set to null even on failure, so one broken instance does not
            // keep the others open. GC.Collect at the end lets remaining runtime-callable wrappers
            // be finalized so the Office processes can exit.
            if (WIN.VisioApp != null)
            {
                try
                {
                    WIN.VisioApp.Quit();
                    Marshal.ReleaseComObject(WIN.VisioApp);
                }
                catch (Exception)
                {
                }
                finally
                {
                    WIN.VisioApp = null;
                }
            }
            if (WIN.ExcelApp != null)
            {
                try
                {
                    WIN.ExcelApp.Quit();
                    Marshal.ReleaseComObject(WIN.ExcelApp);
                }
                catch (Exception)
                {
                }
                finally
                {
                    WIN.ExcelApp = null;
                }
            }
            if (WIN.PptApp != null)
            {
                try
                {
                    WIN.PptApp.Quit();
                    Marshal.ReleaseComObject(WIN.PptApp);
                }
                catch (Exception)
                {
                }
                finally
                {
                    WIN.PptApp = null;
                }
            }

            GC.Collect();
        }

        /// <summary>
        /// Groups hosts into stacks by their connected stack ports. canClear first resets every
        /// StackID to -1. Each visible host still at -1 takes its own ID as stack ID and pulls in
        /// the peer host of each stack port, together with all hosts already sharing that peer's
        /// stack; a host with no stack port gets -2.
        /// </summary>
        public static void SetStackID(bool canClear = false)
        {
            if (canClear)
            {
                MDB.DB.HostDL.ForEach(c => c.StackID = -1);
            }
            // The Where is evaluated lazily, so a host whose StackID was set while an earlier host
            // was handled no longer matches and is skipped: with A (ID 1) linked by a stack port
            // to B (ID 2), A sets both to 1 and B is not processed again.
            foreach (var host in MDB.DB.HostDL.Where(c => c.StackID == -1 && c.IsVisibleWoOfSummary))
            {
                bool IsStacked = false;
                foreach (var port in host.Ports.Where(c => c.IsConnected && c.IsStack == true))
                {
                    // The other members of the peer's stack join this one too.
                    var oldStackID = port.DstPort.MyHost.StackID;
                    if (oldStackID >= 0) MDB.DB.HostDL.Where(c => c.StackID == oldStackID).ForEach(c => c.StackID = host.ID);
                    port.DstPort.MyHost.StackID = host.ID;
                    IsStacked = true;
                }
                if (IsStacked)
                {
                    host.StackID = host.ID;
                }
                else
                {
                    host.StackID = -2;
                }
            }
        }

        /// <summary>
        /// セグメント情報が無いか削除済みのアドレス情報を削除する
        /// </summary>
        public static void DeleteIPDL()
        {
            // Removes address rows whose segment is missing or flagged Del, so no address outlives
            // its segment.
            MDB.DB.IPDL.RemoveAll(c => (c.SegmentCS == null || c.SegmentCS.Flag == Del));
        }

        /// <summary>
        /// 引数に受け取ったポート情報に合わせて、ポートのリストを更新する。
        /// </summary>
        /// <param name="host"></param>
        /// <param name="device"></param>
        public static void UpdateHostPorts(ItemsHostDL host, ItemsDevice device)
        {
            if (device == null || host == null)
            {
                throw new ArgumentNullException();
            }

            // Update marks which device ports are already matched; it starts at 0 for all of them
            // and is reset at the end so the device is left as it was found.
            device.Ports.ForEach(c => c.Update = 0);

            //ホストのポート情報を取得
            host.Ports.Where(c => c.IsSummaryPort != 2 && !c.IsConnected).ForEach(c => c.Flag = Del);

            //接続情報があるポートに対して 実行
            using (var hostPorts = host.Ports.Where(c => c.IsConnected && c.IsSummaryPort != 2).GetEnumerator())
            {
                // Unconnected non-summary ports were marked Del just above. Connected ports keep
                // their link but take, in order, the first unused device port of the same
                // LineType1, copying its name and, for L1 devices, its L1 port ID. Ports with
                // IsSummaryPort 2 are left out of both steps.
                while (hostPorts.MoveNext())
                {
                    var hostP = hostPorts.Current;
                    var deviceP = device.NotNullPorts.FirstOrDefault(c => c.LineType1 == hostP.LineType1 && c.Update == 0);
                    if (deviceP != null)
                    {
                        if (device.IsL1device)
                        {
                            hostP.L1portID = deviceP.L1portID;
                        }
                        hostP.PortName = deviceP.PortName;
                        deviceP.Update = 1;
                    }
                }
            }

            //ホストのポート情報を削除された場合にSummaryポート以外では復活する処理
            using (var devicePorts = device.NotNullPorts.Where(c => c.Update == 0).GetEnumerator())
            {
                // Device ports still unused either revive a Del port of the same LineType1,
                // keeping that port object, or are added as new ports; whatever is still Del is
                // removed afterwards. E.g. a host with two unconnected ports on a device with
                // three ports of one type ends with three ports named after the device.
                while (devicePorts.MoveNext())
                {
                    var deviceP = devicePorts.Current;
                    deviceP.Update = 1;
                    var hostP = host.Ports.FirstOrDefault(c => c.Flag == Del && c.LineType1 == deviceP.LineType1);
                    if (hostP == null)
                    {
                        host.Ports.Add(
                            new ItemsPorts()
                            {
                                MyHostID = host.ID,
                                PortName = deviceP.PortName,
                                L1portID = deviceP.L1portID,
                                LineType1 = deviceP.LineType1,
                            });
                    }
                    else
                    {
                        hostP.PortName = deviceP.PortName;
                        if (device.IsL1device)
                        {
                            hostP.L1portID = deviceP.L1portID;
                        }
                        hostP.Flag = 0;
                    }
                }
            }
            host.Ports.RemoveAll(c => (c.Flag == Del));

            device.Ports.ForEach(c => c.Update = 0);
        }

        /// <summary>
        /// 与えられた文字列を全て表示できるフォントのサイズを返す
        /// </summary>
        public static float CalcFontSize(string str, Size size, float iniSize = 9f)
        {
            // Null or empty text returns 9 whatever iniSize is; a zero width or height returns
            // iniSize unchanged.
            if (str.Null())
            {
                return 9f;
            }
            if (size.Width == 0 || size.Height == 0)
            {
                return iniSize;
            }

            var bmp = new Bitmap(size.Width, size.Height);
            var gp = Graphics.FromImage(bmp);

            var font = new Font(@"メイリオ", iniSize);
            float fs = iniSize;

            // 幅一杯になるフォントのサイズを計算する
            using (Font tmpFont = new Font(@"メイリオ", 1.2f))
            {
                // The first guess caps the start size at the box width divided by the text width
                // measured at 1.2 points, so long text does not begin the search at a size far too
                // large.
                var sizef = gp.MeasureString(str, tmpFont);
                var ratio = size.Width / sizef.Width;
                if (iniSize > ratio)
                {
                    iniSize = ratio;
                }
            }

            fs = iniSize;
            // 自分より大きな箱に入れられたらおしまい
            for (; fs > 5; fs = fs - 0.5f)
            {
                font = new Font(@"メイリオ", fs);
                var sizef = gp.MeasureString(str, font);
                // Sizes step down by 0.5 until the text fits inside both width and height; if
                // nothing above 5 fits, the loop ends and the first size at or below 5 is
                // returned.
                if (sizef.Width < size.Width && sizef.Height < size.Height)
                {
                    break;
                }
            }

            bmp.Dispose();
            font.Dispose();
            gp.Dispose();

            return fs;
        }

        /// <summary>
        /// Depth-first search for a file matching the Directory.GetFiles wildcard stPattern: a
        /// match directly in stRootPath is returned before any subfolder is searched, and
        /// subfolders are tried in the order GetDirectories lists them. No match, a missing folder
        /// or empty arguments give null.
        /// </summary>
        public static string SearchFile(string stRootPath, string stPattern)
        {
            if (stRootPath.Null() || stPattern.Null())
            {
                return null;
            }

            if (!Directory.Exists(stRootPath))
            {
                return null;
            }

            // 対象フォルダに存在するファイル/サブフォルダを列挙する
            string[] listDir = Directory.GetFiles(stRootPath, stPattern);
            // ファイルチェック
            for (int i = 0; i < listDir.Length; i++)
            {
                // ファイルが見つかった場合は終了
                return listDir[i];

            }
            // サブフォルダチェック
            string[] stSubFolderArray = Directory.GetDirectories(stRootPath);
            for (int i = 0; i < stSubFolderArray.Length; i++)
            {
                string stSubFolderFileName = SearchFile(stSubFolderArray[i], stPattern);
                if (stSubFolderFileName != null)
                {
                    // ファイルが見つかった場合は終了
                    return stSubFolderFileName;
                }
            }

            return null;
        }

        /// <summary>
        /// ファイル名に「_コピー」を付け足して返す
        /// </summary>
        /// <param name="oldFile"></param>
        /// <returns></returns>
        public static string DuplicateFile(string oldFile)
        {
            if (oldFile.Null())
            {
                return "";
            }

            // A folder part is required, so a bare file name returns "".
            var folder = Path.GetDirectoryName(oldFile);
            if (folder.Null())
            {
                return "";
            }

            var donloadName = Path.GetFileNameWithoutExtension(oldFile);
            if (donloadName.Null())
            {
                return "";
            }

            var extension = Path.GetExtension(oldFile);

            // The copy is named "<name>_<Str_Copy><ext>"; if that exists, 0 to 99 are tried after
            // it, e.g. "<name>_<Str_Copy>0<ext>". File.Copy does not overwrite, so it throws if
            // all of these names exist.
            var nameWithCopy = donloadName + "_" + Resources.Str_Copy;
            var newFileName = nameWithCopy + extension;
            if (File.Exists(Path.Combine(folder, newFileName)))
            {
                //存在していたら_コピー後ろに数字が付け足されていく
                for (int i = 0; i < 100; i++)
                {
                    newFileName = $"{nameWithCopy}{i}{extension}";
                    //存在しない名前にできたらループ抜け
                    if (!File.Exists(Path.Combine(folder, newFileName)))
                    {
                        break;
                    }
                    //存在していた場合forループの終わりで+1される
                }
            }

            var newFile = Path.Combine(folder, newFileName);
            File.Copy(oldFile, newFile);

            return newFile;
        }

        /// <summary>
        /// トポロジー上にあるhostを下で折り返す
        /// </summary>
        public static void SetReverseCanvasForVisio(CShostList hostList, Microsoft.Office.Interop.Visio.Page WS)
        {
            if (hostList == null || WS == null)
            {
                throw new ArgumentNullException();
            }

            // Sizes the Visio page to A4 landscape, 297 by 210 mm, scaled up to fit the drawing
            // plus a margin of 10, then mirrors every y value within the page height, since Visio
            // measures y upward from the bottom of the page.
            float maxX = 0f;
            float maxY = 0f;

            if (!hostList.list.Null())
            {
                maxX = hostList.list.Select(c => c.fleft + c.fwidth).Max();
                maxY = hostList.list.Select(c => c.ftop + c.fheight).Max();
            }

            //tate
            float heightRatio = (maxY + 10f) / 210f;
            //yoko
            float widthRatio = (maxX + 10f) / 297f;

            // The larger ratio wins so both extents fit: extents 400 by 150 give 410/297 ≈ 1.38
            // and 160/210 ≈ 0.76, so the page becomes about 410 by 290 mm. Ratios below 1 keep
            // plain A4, as does an empty host list.
            var magnific = Math.Max(heightRatio, widthRatio);

            Microsoft.Office.Interop.Visio.Shape PageSheet = WS.PageSheet;
            if (magnific < 1)
            {
                magnific = 1;
            }
            PageSheet["PageWidth"].FormulaU = (297f * magnific).ToString() + "mm";
            PageSheet["PageHeight"].FormulaU = (210f * magnific).ToString() + "mm";

            foreach (var host in hostList.list)
            {
                // Each y becomes page height minus y, e.g. ftop 20 on a 290 mm page becomes 270;
                // host tops, inner tops and both ends of each port line are flipped together.
                host.ftop = 210 * magnific - host.ftop;
                host.fInTop = 210 * magnific - host.fInTop;
                foreach (var port in host.PortDetail)
                {
                    port.bY = 210 * magnific - port.bY;
                    port.eY = 210 * magnific - port.eY;
                }
            }
        }

        #endregion

    }
}
