/*
 * Holds the application's settings in one static Config instance and resolves the working folder
 * paths under the application directory where they are kept. Load deserializes an XML file into
 * that instance, rebuilds the per-item orientation dictionary from its two parallel lists, and
 * rewrites stored corner names when the UI language has changed since the last save. Save flattens
 * that dictionary back into the lists before serializing. The static lookup helpers read the
 * object and cable tables in data.DB to answer per-type questions such as colour, corner shape,
 * line style and weight, falling back to fixed defaults when a table is empty or no row matches.
 * Because data is replaced wholesale on a successful load, callers should read cfg.data afresh
 * rather than keep an earlier reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using NetworkDesignAutomation.Properties;
using System.Threading;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.UI;
using Microsoft.Office.Core;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using static CommonClass.ExtensionsObject;
using static NetworkDesignAutomation.Common.GLN;
using CommonClass;

namespace NetworkDesignAutomation.Property
{

    public static class cfg
    {

        /// <summary>
        /// Default name of the working save folder. DirNameTmpSave starts from it and can be
        /// changed at run time, which moves every path derived from tmpSaveFolder.
        /// </summary>
        public static readonly string DEFAULT_TMP_DIRNAME = "tmpSaveFolder";
        public static string DirNameTmpSave { get; set; } = DEFAULT_TMP_DIRNAME;
        public static readonly string SAVE_FOLDER = "Save";
        /// <summary>
        /// The comparison folder name follows the current save folder name, so tmpSaveFolder
        /// becomes tmpSaveFolder_old and tracks any change to DirNameTmpSave.
        /// </summary>
        public static string DirNameTmpComp => DirNameTmpSave + "_old";
        public static string DirNameTmpExport { get; } = "tmpExportFolder";
        /// <summary>
        /// Built as AppDir, then Save, then DirNameTmpSave, with a trailing backslash, which lets
        /// the paths below append names by plain concatenation.
        /// </summary>
        public static string tmpSaveFolder => Path.Combine(WIN.AppDir, SAVE_FOLDER) + @"\" + DirNameTmpSave + @"\";
        /// <summary>
        /// Unlike the save and comparison folders, the export folder sits directly under the
        /// application directory and has no trailing separator.
        /// </summary>
        public static string tmpExportFolder => Path.Combine(WIN.AppDir, DirNameTmpExport);
        public static string tmpCompFolder => Path.Combine(WIN.AppDir, SAVE_FOLDER) + @"\" + DirNameTmpComp + @"\";
        /// <summary>
        /// Each of these paths is computed on every read, so it always reflects the current
        /// DirNameTmpSave.
        /// </summary>
        public static string DBnetPath => tmpSaveFolder + "DBnet.xml";
        public static string cfgPath => tmpSaveFolder + "Config.xml";
        public static string outlineFolder => tmpSaveFolder + "OutLine" + @"\";
        public static string outlineLogFolder => tmpSaveFolder + "OutLineLog" + @"\";
        public static string OldmanualDir => tmpSaveFolder + "operation" + @"\";
        public static string manualDir => tmpSaveFolder + "manual" + @"\";
        public static string PartManualDir => tmpSaveFolder + "partsmanual" + @"\";
        public static string LoginDir => tmpSaveFolder + "loginInfo" + @"\";
        /// <summary>
        /// Joined to WIN.AppDir by plain concatenation with no separator added, unlike cfgPath,
        /// which lives inside the save folder.
        /// </summary>
        public static string OldxmlPath => WIN.AppDir + "Config.xml";
        public static string IPtableFolder => tmpSaveFolder + @"ipDB\";
        public static string IPtablePath => Path.Combine(tmpSaveFolder, "iptable.xml");
        /// <summary>
        /// The baseline object table is a file in the common application directory whose name comes
        /// from resources; ReadDefaultDB loads it.
        /// </summary>
        public static string BaseLineObjTablePath => Path.Combine(WIN.CommonAppDir, Resources.Str_DefaultTable);

        /// <summary>
        /// Single shared settings instance. ReadCommon replaces it with each successfully
        /// deserialized file, so references taken before a Load keep pointing at the old object.
        /// </summary>
        public static Config data { get; set; } = new Config();

        /// <summary>
        /// One-letter codes for the output targets; TopologyType defaults to the first of these.
        /// </summary>
        public static string _EXCEL { get; } = "E";
        public static string _VISIO { get; } = "V";
        public static string _PPT { get; } = "P";

        /// <summary>
        /// One serializer for Config, built once and reused by both ReadCommon and SaveCommon.
        /// </summary>
        private static XmlSerializer serializer = new XmlSerializer(typeof(Config));

        /// <summary>
        /// Serializable settings record. Public read-write properties and public fields go to the
        /// XML, while members marked XmlIgnore and get-only properties are recomputed or rebuilt
        /// after loading.
        /// </summary>
        public class Config
        {
            // 設定
            public List<CScolumnDefine> ColList { get; set; } = new List<CScolumnDefine>();
            public bool CheckNewVer { get; set; } = true;
            // A new plan's names are made in the current language, so that is the language it records.
            public string PreviousLang { get; set; } = Thread.CurrentThread.CurrentUICulture.ToString();

            public bool isChangedRowColorInInterval { get; set; }

            public int DisplaySpeed { get; set; } = 10;
            
            public bool UsingVlanGroup { get; set; }
            public bool UsingSegGroup { get; set; }
            public string TopologyType { get; set; } = "E";

            /// <summary>
            /// Colours are kept as ARGB integers so the serializer can write them; the
            /// three-argument FromArgb gives alpha 255, and Color.FromArgb(int) turns the integer
            /// back into a colour.
            /// </summary>
            public int _objColor = Color.FromArgb(0xea, 0xea, 0xea).ToArgb();
            public int _FontColor = Color.FromArgb(0x00, 0x00, 0x00).ToArgb();
            public int _LineColor = Color.FromArgb(0x00, 0x00, 0x00).ToArgb();

            [XmlIgnore]
            public float noteW { get; } = 10;
            [XmlIgnore]
            public float noteH
            {
                // Note height reads the static cfg.data tables rather than this instance's DB. It
                // is the larger table's row count plus two, so 7 object rows and 4 cable rows give
                // 9. When Null() holds for either table it is 10.
                get
                {
                    if (data.DB.ObjDL.Null() || data.DB.CableDL.Null())
                    {
                        return 10;
                    }
                    return Math.Max(data.DB.ObjDL.Count, data.DB.CableDL.Count) + 2;
                }
            }

            [XmlIgnore]
            public string ObjSize { get => GetObjSize(); set => SetObjSize(value); }

            [XmlIgnore]
            public string LineSick { get => GetLineSick(); set => SetLineSick(value); }

            /// <summary>
            /// Font size follows _ObjSize: 0 gives 9, 1 gives 12 and 2 gives 16, and any other
            /// stored index falls back to the middle size of 12. Being get-only, it is not written
            /// to XML.
            /// </summary>
            public int ObjFontSize
            {
                get
                {
                    switch (_ObjSize)
                    {
                        case 0:
                            return 9;
                        case 1:
                            return 12;
                        case 2:
                            return 16;
                        default:
                            return 12;
                    }
                }
            }

            /// <summary>
            /// Port labels scale the same way, at 6, 8 and 12, with 8 for unknown indexes, so they
            /// stay smaller than ObjFontSize at every size.
            /// </summary>
            public int PortFontSize
            {
                get
                {
                    switch (_ObjSize)
                    {
                        case 0:
                            return 6;
                        case 1:
                            return 8;
                        case 2:
                            return 12;
                        default:
                            return 8;
                    }
                }
            }

            /// <summary>
            /// Sixteen preset integers, saved and restored along with the rest of the settings.
            /// </summary>
            public int[] CustomColors { get; set; } = new int[] { 51, 102, 153, 204, 13056, 13107, 13158, 13209, 13260, 26112, 26163, 26214, 26265, 26316, 39168, 39219 };

            public bool GroupCheck { get; set; } = true;

            private int _groupCharLength = 2;

            /// <summary>
            /// The setter keeps any value, but every read sees it clamped to 1 through 10.
            /// Serialization also reads through the getter, so 0, -3 or 11 both read and save as 2.
            /// </summary>
            public int GroupCharLength
            {
                get
                {
                    if (0 < _groupCharLength && _groupCharLength <= 10)
                    {
                        return _groupCharLength;
                    }
                    else
                    {
                        return 2;
                    }
                }
                set
                {
                    _groupCharLength = value;
                }
            }

            /// <summary>
            /// Per-item orientation flags keyed by large item name. Dictionaries are not
            /// XML-serializable, so the two lists below carry the contents, and SaveDictData and
            /// LoadDictData convert between the two forms.
            /// </summary>
            [XmlIgnore]
            public Dictionary<string, bool> IsVirticalDict { get; set; } = new Dictionary<string, bool>();

            /// <summary>
            /// Parallel to IsVirticalValues: entry i of each list forms one dictionary pair, so the
            /// two lists must stay the same length.
            /// </summary>
            public List<string> IsVirticalKeys { get; set; } = new List<string>();

            public List<bool> IsVirticalValues { get; set; } = new List<bool>();

            /// <summary>
            /// Orientation of the currently selected large item. Reading it registers the item as
            /// false if it is not yet in the dictionary.
            /// </summary>
            public bool IsVirtical { get => GetIsVirtical(); set => SetIsVirtical(value); }

            public bool isDisplaiedVlan { get; set; } = true;

            public bool isDisplaiedChannel { get; set; } = true;

            public bool IsEasyMode { get; set; } = false;

            public int gapX => initX > 2 ? 3 : 3;
            /// <summary>
            /// The vertical gap starts at 5, then adds 5 for horizontal layout, 2 when VLANs are
            /// shown and 2 when channels are shown. A horizontal layout with both shown gives 14,
            /// and a vertical one with neither gives 5. Reading it goes through IsVirtical and
            /// LargeItem, which may add rows.
            /// </summary>
            public int gapY
            {
                get
                {
                    var gap = 5;
                    if (!IsVirtical)
                    {
                        gap += 5;
                    }
                    if (isDisplaiedVlan)
                    {
                        gap += 2;
                    }
                    if (isDisplaiedChannel)
                    {
                        gap += 2;
                    }
                    return gap;
                }
            }
            /// <summary>
            /// Serialized, encrypted form of key. The key property decrypts it with the instance
            /// password on each read, falls back to a built-in default when ExtensionsObject.isNull
            /// holds for the result, and encrypts again on each write.
            /// </summary>
            public string _key;
            [XmlIgnore]
            internal string key
            {
                get
                {
                    var decrypted = COM.GetDecryptText(_key, en);
                    if (ExtensionsObject.isNull(decrypted))
                    {
                        return "<DEFAULT_KEY>";
                    }
                    return decrypted;
                }
                set => _key = COM.GetEncryptText(value, en);
            }
            private string en = "<ENCRYPTION_PASSWORD>";

            public int initX { get; set; } = 3;
            public int initY { get; set; } = 3;
            public bool useEnv { get; set; } = false;
            public bool FitOutline => true;
            public bool CanAddOneClick { get; set; } = false;
            public int Accuracy { get; set; } = 100;

            public bool DebugMode { get; set; } = false;

            public bool AutoIncrement { get; set; } = true;

            public int MaxThread { get; set; } = 1;

            public string notepad { get; set; } = @"C:\Windows\notepad.exe";

            /// <summary>
            /// Default diff tool path beside the executable; GetDiff expands a bare file name the
            /// same way when the setting is changed.
            /// </summary>
            private string _Diff = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GLN.DEFAULT_DIFF);

            /// <summary>
            /// Stored exactly as assigned, but reads go through GetDiff. Because the serializer
            /// also reads through it, a bare file name is written back to XML already expanded to a
            /// full path.
            /// </summary>
            public string Diff { get => GetDiff(); set => _Diff = value; }

            public string DiffOption { get; set; } = GLN.DEFAULT_DIFF_OPTION;

            public string ManualFilePath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "operation.data");

            public bool TemplateAuto { get; set; } = true;

            public int TryCount { get; set; } = 5;
            public int StopWay { get; set; }
            public int NoStopWay { get; set; }
            public bool CompleteSearch { get; set; }

            public int Timeout { get; set; } = 3;

            public bool SearchClose { get; set; } = true;
            public bool WithScale { get; set; }
            public bool IPDataSync { get; set; } = true;
            public string IPSyncFile { get; set; } = "";
            public int IPCheck { get; set; }

            public bool IsDisplaiedFreeName { get; set; } = true;
            public bool IsDisplaiedDevice { get; set; } = true;

            /// <summary>
            /// Get-only, so never serialized. Each read resolves the current large item's name from
            /// LiID and may add rows to MDB.DB.LIDL.
            /// </summary>
            public string LargeItem { get => GetLargeItem(); }

            /// <summary>
            /// The stored _LiID counts only when useEnv is on; otherwise every read returns 0.
            /// Serialization reads through this getter, so with useEnv off the saved value is 0.
            /// </summary>
            public int LiID { get => GetLiID(); set => _LiID = value; }
            public string SerialPortName { get; set; } = "";
            private int _LiID = 0;
            public bool IsDisplayPadding { get; set; } = false;

            public bool IsDisplayedGrid { get; set; } = false;

            // DB
            public DBconfig DB = new DBconfig();
            public string DbServer { get; set; } = "";
            public string DbUserID { get; set; } = "";
            public string DbPass { get; set; } = "";
            public string DbName { get; set; } = "";
            /// <summary>
            /// Reads are fixed at false and assignments are ignored, so loading a file cannot
            /// switch this on.
            /// </summary>
            public bool UseDB { get => false; set { } }

            /// <summary>
            /// Flattens IsVirticalDict into the parallel lists before saving, keeping only keys
            /// that still name an item in MDB.DB.LIDL; flags for A and B with only A still listed
            /// save just A. Both lists are cleared first, so repeated saves never duplicate
            /// entries.
            /// </summary>
            public void SaveDictData()
            {
                IsVirticalKeys.Clear();
                IsVirticalValues.Clear();
                foreach (var item in IsVirticalDict)
                {
                    if (MDB.DB.LIDL.Any(c => c.LargeItem == item.Key))
                    {
                        IsVirticalKeys.Add(item.Key);
                        IsVirticalValues.Add(item.Value);
                    }
                }
            }

            /// <summary>
            /// Rebuilds the dictionary from the parallel lists after deserialization. The keys must
            /// be unique and the values list at least as long as the keys list: Dictionary.Add
            /// throws on a duplicate key, and indexing a shorter values list throws.
            /// </summary>
            public void LoadDictData()
            {
                IsVirticalDict.Clear();
                for (int i = 0; i < IsVirticalKeys.Count; i++)
                {
                    IsVirticalDict.Add(IsVirticalKeys[i], IsVirticalValues[i]);
                }
            }

            /// <summary>
            /// Returns an empty string while SVM.IsInternalDoing is set. Otherwise it makes sure a
            /// matching row exists before the final First lookup. An empty table gets a default row
            /// with ID 0, and an unmatched LiID either switches to the first row's ID when useEnv
            /// is on or gets its own default row when it is off.
            /// </summary>
            private string GetLargeItem()
            {
                if (SVM.IsInternalDoing)
                {
                    return "";
                }
                // If LargeItemDL empty
                if (MDB.DB.LIDL.Null())
                {
                    MDB.DB.LIDL.Add(new ItemsLI { ID = 0, LargeItem = DEFAULT_LI });
                    // Setting LiID writes _LiID, but GetLiID returns that value only when useEnv
                    // is on.
                    LiID = 0;
                }
                // Set Default EnvID
                if (!MDB.DB.LIDL.Any(c => c.ID == LiID))
                {
                    if (useEnv)
                    {
                        // Reached only with useEnv on, where the setter takes effect, so the
                        // lookup below then finds this row.
                        LiID = MDB.DB.LIDL.First().ID;
                    }
                    else
                    {
                        // With useEnv off LiID reads 0, so this adds a default row with ID 0 when
                        // the table has rows but none with that ID.
                        MDB.DB.LIDL.Add(new ItemsLI { ID = LiID, LargeItem = DEFAULT_LI });
                    }
                }
                // Cannot miss, because the branches above ensured that a row with this ID exists.
                return MDB.DB.LIDL.First(c => c.ID == LiID).LargeItem;
            }

            private int GetLiID()
            {
                return useEnv ? _LiID : 0;
            }

            /// <summary>
            /// Returns empty when Null() holds for the stored path. A value without a backslash,
            /// such as diff.exe, is treated as a file beside the executable, while anything
            /// containing a backslash is returned unchanged.
            /// </summary>
            private string GetDiff()
            {
                if (_Diff.Null())
                {
                    return "";
                }
                else
                {
                    if (!_Diff.Contains(@"\"))
                    {
                        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _Diff);
                    }
                    else
                    {
                        return _Diff;
                    }
                }
            }

            /// <summary>
            /// Maps the localized labels back to indexes 0 to 2; any text that matches none of them
            /// sets the middle size, 1.
            /// </summary>
            private void SetObjSize(string value)
            {
                if (value == Resources.Cfg_Small)
                {
                    _ObjSize = 0;
                }
                else if (value == Resources.Cfg_Middle)
                {
                    _ObjSize = 1;
                }
                else if (value == Resources.Cfg_Big)
                {
                    _ObjSize = 2;
                }
                else _ObjSize = 1;
            }

            /// <summary>
            /// Serialized index behind ObjSize, ObjFontSize and PortFontSize: 0 is small, 1 middle
            /// and 2 big.
            /// </summary>
            public int _ObjSize = 1;

            private string GetObjSize()
            {
                switch (_ObjSize)
                {
                    case 0:
                        return Resources.Cfg_Small;
                    case 1:
                        return Resources.Cfg_Middle;
                    case 2:
                        return Resources.Cfg_Big;
                    default:
                        return Resources.Cfg_Middle;
                }
            }

            /// <summary>
            /// Same label-to-index mapping as SetObjSize, applied to the line thickness index.
            /// </summary>
            private void SetLineSick(string value)
            {
                if (value == Resources.Cfg_Small)
                {
                    _LineSick = 0;
                }
                else if (value == Resources.Cfg_Middle)
                {
                    _LineSick = 1;
                }
                else if (value == Resources.Cfg_Big)
                {
                    _LineSick = 2;
                }
                else _LineSick = 1;
            }

            /// <summary>
            /// Serialized line thickness index behind LineSick, on the same 0 to 2 scale.
            /// </summary>
            public int _LineSick = 1;

            private string GetLineSick()
            {
                switch (_LineSick)
                {
                    case 0:
                        return Resources.Cfg_Small;
                    case 1:
                        return Resources.Cfg_Middle;
                    case 2:
                        return Resources.Cfg_Big;
                    default:
                        return Resources.Cfg_Middle;
                }
            }

            /// <summary>
            /// Looks up the flag for the current LargeItem and adds it as false on first use, so
            /// later reads and SaveDictData see an entry.
            /// </summary>
            private bool GetIsVirtical()
            {
                if (IsVirticalDict == null || !IsVirticalDict.ContainsKey(LargeItem))
                {
                    IsVirticalDict.Add(LargeItem, false);
                    return false;
                }
                else
                {
                    return IsVirticalDict[LargeItem];
                }
            }

            /// <summary>
            /// Inserts the flag for the current LargeItem, or overwrites the existing one.
            /// </summary>
            private void SetIsVirtical(bool value)
            {
                if (IsVirticalDict == null || !IsVirticalDict.ContainsKey(LargeItem))
                {
                    IsVirticalDict.Add(LargeItem, value);
                }
                else
                {
                    IsVirticalDict[LargeItem] = value;
                }
            }
        }

        /// <summary>
        /// Loads settings from FilePath and returns ReadCommon's code, 0 on success. The dictionary
        /// rebuild and the language fix-up run even when reading failed, and then act on the data
        /// that was already loaded.
        /// </summary>
        public static int Load(string FilePath)
        {
            int rt = ReadCommon(FilePath);
            // Load Dict from List
            data.LoadDictData();
            // Stored corner names depend on the language, so when the UI culture differs from the
            // one recorded at save, each of the six known shape names is swapped for its
            // counterpart. A culture string equal to ja gets the Japanese names, and any other
            // culture, ja-JP included, gets the English ones.
            var NowLang = Thread.CurrentThread.CurrentUICulture.ToString();
            if (NowLang != data.PreviousLang)
            {
                if (NowLang == "ja")
                {
                    data.DB.ObjDL.Where(c => c.Corner == Square_en).ForEach(c => c.Corner = Square_ja);
                    data.DB.ObjDL.Where(c => c.Corner == Round_en).ForEach(c => c.Corner = Round_ja);
                    data.DB.ObjDL.Where(c => c.Corner == Ellipse_en).ForEach(c => c.Corner = Ellipse_ja);
                    data.DB.ObjDL.Where(c => c.Corner == Small_en).ForEach(c => c.Corner = Small_ja);
                    data.DB.ObjDL.Where(c => c.Corner == Ushape_en).ForEach(c => c.Corner = Ushape_ja);
                    data.DB.ObjDL.Where(c => c.Corner == RevUshape_en).ForEach(c => c.Corner = RevUshape_ja);
                }
                else
                {
                    data.DB.ObjDL.Where(c => c.Corner == Square_ja).ForEach(c => c.Corner = Square_en);
                    data.DB.ObjDL.Where(c => c.Corner == Round_ja).ForEach(c => c.Corner = Round_en);
                    data.DB.ObjDL.Where(c => c.Corner == Ellipse_ja).ForEach(c => c.Corner = Ellipse_en);
                    data.DB.ObjDL.Where(c => c.Corner == Small_ja).ForEach(c => c.Corner = Small_en);
                    data.DB.ObjDL.Where(c => c.Corner == Ushape_ja).ForEach(c => c.Corner = Ushape_en);
                    data.DB.ObjDL.Where(c => c.Corner == RevUshape_ja).ForEach(c => c.Corner = RevUshape_en);
                }
                // Recording the new language means the conversion runs only once; the value is
                // persisted on the next Save.
                data.PreviousLang = NowLang;
            }
            return rt;
        }

        /// <summary>
        /// Deserializes FilePath into a new Config and, if the result is non-null, clears the old
        /// DB tables and swaps the instance in. Returns 0 on success and CEM.FailDataLoad when the
        /// file is missing or reading fails; in test or debug mode the exception is rethrown
        /// instead.
        /// </summary>
        private static int ReadCommon(string FilePath)
        {
            if (File.Exists(FilePath))
            {
                try
                {
                    // Uses the same BOM-less UTF-8 encoding as SaveCommon.
                    var sr = new StreamReader(FilePath, new System.Text.UTF8Encoding(false));
                    var obj = (Config)serializer.Deserialize(sr);
                    if (obj != null)
                    {
                        // 必ず存在するObj
                        data.DB.Clear();
                        // The old tables were cleared before the reference is replaced, so
                        // anything still holding the previous DB object sees it emptied.
                        data = obj;
                    }
                    sr.Close();
                }
                catch (Exception)
                {
                    if (MDB.testFlag || MDB.DebugFlag)
                    {
                        throw;
                    }
                    return CEM.FailDataLoad;
                }
            }
            else
            {
                return CEM.FailDataLoad;
            }

            return 0;
        }

        /// <summary>
        /// Flattens the orientation dictionary into its lists first, because only the lists are
        /// written to XML, then serializes.
        /// </summary>
        public static int Save(string SaveFile)
        {
            data.SaveDictData();
            return SaveCommon(SaveFile);
        }

        /// <summary>
        /// Writes data to SaveFile as UTF-8 without a byte order mark, overwriting any existing
        /// file. Returns 0 on success or CEM.FailWriteData on failure; the exception is rethrown
        /// only when DebugFlag is set and testFlag is not.
        /// </summary>
        private static int SaveCommon(string SaveFile)
        {

            try
            {
                var sw = new StreamWriter(SaveFile, false, new System.Text.UTF8Encoding(false));
                serializer.Serialize(sw, data);
                sw.Close();
            }
            catch (Exception)
            {
                if (!MDB.testFlag && MDB.DebugFlag)
                {
                    throw;
                }
                return CEM.FailWriteData;
            }

            return 0;
        }

        /// <summary>
        /// Returns false for a null type, an empty object table or a type with no row; otherwise
        /// returns the IsL1Device flag of the first matching row.
        /// </summary>
        public static bool GetIsL1Device(string objType)
        {
            if (objType == null)
            {
                return false;
            }
            if (data.DB.ObjDL.Null())
            {
                return false;
            }
            var flag = data.DB.ObjDL.FirstOrDefault(c => c.ObjType == objType);
            if (flag == null)
            {
                return false;
            }
            else
            {
                return flag.IsL1Device;
            }
        }

        /// <summary>
        /// Finds the cable row whose Text equals CCF.GetLineType for the three values and returns
        /// its line style, or Solid when the table is empty or no row matches. GetLineType sits
        /// inside the predicate, so it runs once for each row checked.
        /// </summary>
        public static DashStyle GetStyle(string category1, string category2, string speed)
        {
            if (data.DB.CableDL.Null())
            {
                return DashStyle.Solid;
            }
            return data.DB.CableDL.FirstOrDefault(
                c => c.Text == CCF.GetLineType(category1, category2, speed))?.LineStyle ?? DashStyle.Solid;
        }

        /// <summary>
        /// A null type or an empty table gives DEFAULT_CORNER, and the Segment type maps to itself
        /// without a table lookup. A type with no row gives GLN.Square rather than the default.
        /// </summary>
        public static string GetCorner(string objType)
        {
            if (objType == null)
            {
                return DEFAULT_CORNER;
            }
            if (data.DB.ObjDL.Null())
            {
                return DEFAULT_CORNER;
            }

            if (objType == Segment)
            {
                return Segment;
            }
            var flag = data.DB.ObjDL.FirstOrDefault(c => c.ObjType == objType);
            if (flag == null)
            {
                return GLN.Square;
            }
            else
            {
                return flag.Corner;
            }
        }

        /// <summary>
        /// グループ化可能かDBを参照して判定
        /// </summary>
        public static bool GetCanSummarize(string objType)
        {
            if (objType == null)
            {
                return false;
            }
            if (data.DB.ObjDL.Null())
            {
                return false;
            }
            var flag = data.DB.ObjDL.FirstOrDefault(c => c.ObjType == objType);
            if (flag == null)
            {
                return false;
            }
            else
            {
                return flag.Grouping == 1;
            }
        }

        /// <summary>
        /// WAN接続オブジェクトか判定
        /// </summary>
        public static bool GetIsWAN(string objType)
        {
            if (objType.Null())
            {
                return false;
            }
            if (data.DB.ObjDL.Null())
            {
                return false;
            }
            return data.DB.ObjDL.Any(c => (c.ObjType == objType && c.Corner == GLN.Ellipse));
        }

        /// <summary>
        /// Takes the first row whose ObjType matches by Comp and uses its saved ARGB value. A value
        /// of 0, which FirstOrDefault also yields when nothing matches, maps to LightGray, whereas
        /// an empty table gives GLN.DEFAULT_OBJECT_COLOR.
        /// </summary>
        public static Color GetObjTypeColor(string ObjType)
        {
            if (data.DB.ObjDL.Null())
            {
                return GLN.DEFAULT_OBJECT_COLOR;
            }
            var colors = cfg.data.DB.ObjDL.Where(c => c.ObjType.Comp(ObjType))
                            .Select(c => c.ObjColorSave);
            int color = colors.FirstOrDefault();
            if (color == 0)
            {
                return Color.LightGray;
            }
            else
            {
                return Color.FromArgb(color);
            }
        }

        /// <summary>
        /// Requires an exact match on both categories and the speed, plus IsStack equal to 1.
        /// Unlike GetStyle, it compares the category fields directly instead of building a line
        /// type text.
        /// </summary>
        public static bool GetIsStack(string lineType1, string lineType2, string speed)
        {
            if (cfg.data.DB.CableDL.Null())
            {
                return false;
            }
            return cfg.data.DB.CableDL.Any(c => c.Category1 == lineType1 && c.Category2 == lineType2 && c.Speed == speed && c.IsStack == 1);
        }

        /// <summary>
        /// Same lookup as GetObjTypeColor but on FontColorSave, giving black for a missing row, a
        /// zero value or an empty table.
        /// </summary>
        public static Color GetObjTypeFontColor(string ObjType)
        {
            if (data.DB.ObjDL.Null())
            {
                return Color.Black;
            }
            var colors = cfg.data.DB.ObjDL.Where(c => c.ObjType.Comp(ObjType))
                            .Select(c => c.FontColorSave);
            int color = colors.FirstOrDefault();
            if (color == 0)
            {
                return Color.Black;
            }
            else
            {
                return Color.FromArgb(color);
            }
        }

        /// <summary>
        /// A zero or missing colour value gives black; any other value is converted by the GetColor
        /// extension.
        /// </summary>
        public static Color GetLineColor(string category1, string category2, string speed)
        {
            if (data.DB.CableDL.Null())
            {
                return Color.Black;
            }
            int intval = data.DB.CableDL
                        .Where(c => c.Text == CCF.GetLineType(category1, category2, speed))
                        .Select(c => c.ColorSave)
                        .FirstOrDefault();
            if (intval == 0)
            {
                return Color.Black;
            }
            return intval.GetColor();
        }

        /// <summary>
        /// Weight is stored as text. A missing row, a Null() value or text that does not parse as
        /// an integer all give 1, so "3" gives 3 and "thick" gives 1.
        /// </summary>
        public static int GetLineWeight(string category1, string category2, string speed)
        {
            if (data.DB.CableDL.Null())
            {
                return 1;
            }
            string weight = cfg.data.DB.CableDL
                        .Where(c => c.Text == CCF.GetLineType(category1, category2, speed))
                        .Select(c => c.Weight)
                        .FirstOrDefault();
            if (weight.Null())
            {
                return 1;
            }
            if (int.TryParse(weight, out int result))
            {
                return result;
            }
            return 1;
        }

        /// <summary>
        /// Only the Round corner name gives a rounded rectangle; any other name, no matching row,
        /// or an empty table gives a plain rectangle.
        /// </summary>
        public static MsoAutoShapeType GetObjConnerExcel(string ObjType)
        {
            if (cfg.data.DB.ObjDL.Null())
            {
                return MsoAutoShapeType.msoShapeRectangle;
            }
            var flag = cfg.data.DB.ObjDL.Where(c => c.ObjType.Comp(ObjType))
                        .Select(c => c.Corner).FirstOrDefault();
            if (flag == Round)
            {
                return MsoAutoShapeType.msoShapeRoundedRectangle;
            }
            else
            {
                return MsoAutoShapeType.msoShapeRectangle;
            }
        }

        /// <summary>
        /// オブジェクトの角丸具合を変更
        /// </summary>
        internal static string GetObjConnerVisio(string ObjType)
        {
            if (cfg.data.DB.ObjDL.Null())
            {
                return "0 pt";
            }
            var flag = cfg.data.DB.ObjDL.Where(c => c.ObjType.Comp(ObjType))
                        .Select(c => c.Corner).FirstOrDefault();
            if (flag == Round)
            {
                return "14 pt";
            }
            else
            {
                return "0 pt";
            }
        }

        /// <summary>
        /// Replaces the object and cable tables with the baseline file. If COM.DataLoad returns
        /// null, the current tables are left untouched; otherwise the old tables are cleared before
        /// the loaded ones take their place.
        /// </summary>
        public static void ReadDefaultDB()
        {
            var loaded = COM.DataLoad<DBconfig>(BaseLineObjTablePath);
            if (loaded == null) return;
            data.DB.Clear();
            data.DB = loaded;
        }
    }
}
