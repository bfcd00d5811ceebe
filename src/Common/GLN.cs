/*
 * Holds the application-wide constants and display strings that the rest of the program reads
 * through this static class. Fixed values are readonly fields, set once when the type is
 * initialized. Localized labels are get-only properties that read Resources on every access, so
 * they follow the current UI culture instead of being cached. The list and array properties build
 * a new collection on each read, so a caller can change its copy without affecting anyone else. A
 * few members (DefinedFile, word, solt, bpp, LI) are mutable statics that are not assigned here
 * and are shared across the whole process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using NetworkDesignAutomation.Properties;
using System.IO;

namespace NetworkDesignAutomation.Common
{
    public static class GLN
    {
        // A string corresponding to Mutexname
        // Changes must also be made to GenericSetupBundleCompressed2.iss
        public static readonly string MutexName = "49252GenericSetupBundleCompressed2";
        /// <summary>
        /// The path is rebuilt on every read by joining WIN.AppDir and the file name directly, with
        /// no separator added, so it is only well formed if that directory value already ends in
        /// one.
        /// </summary>
        public static string errLogFile { get { return WIN.AppDir + "errlog.log"; } }
        public static string DefinedFile;

        public static readonly string STACK = "STACK";
        public static readonly string DefaultPort = "0/";
        public static readonly string Filter = "IOS (show|ip route vrf|ios)";         //|その他コマンド
        /// <summary>
        /// The _en and _ja names are fixed literals that do not change with culture. The Square,
        /// Round and similar properties further down return the localized resource text instead.
        /// </summary>
        public static string Square_en = "SQUARE";
        public static string Round_en = "ROUND";
        public static string Small_en = "SMALL";
        public static string Ellipse_en = "ELLIPSE";
        public static string Ushape_en = "#U-Shape";
        public static string RevUshape_en = "Rev-Ushape";
        public static string Square_ja = "四角";
        public static string Round_ja = "角丸";
        public static string Ellipse_ja = "楕円";
        public static string Small_ja = "小";
        public static string Ushape_ja = "U字";
        public static string RevUshape_ja = "Rev-U字";
        public static string VerCheckURL = "http://vendor.example/products/nda/version/ndaversion.txt";
        public static string STATIC = "static";
        public static string ALL = "all";
        public static string COLLECT_EN = "Backup";
        public static string DEPLOY_EN = "Restore";
        public static string CHECK_EN = "Check";
        public static string SAVE_EN = "Save";
        public static string TEXT_EN = "Text";
        public static string FREE_EN = "ManualOP";
        public static string COLLECT_JA = "バックアップ";
        public static string DEPLOY_JA = "リストア";
        public static string CHECK_JA = "チェック";
        public static string SAVE_JA = "保存";
        public static string TEXT_JA = "出力";
        public static string FREE_JA = "手動操作";
        public static string TestF = "NetworkDesignAutomation";
        internal static string word;
        public static byte[] solt;
        public static int bpp;


        //描写字の指標　倉庫
        public static readonly int TYPE_PHY = 1;
        public static readonly int TYPE_LOG = 2;
        public static readonly int TYPE_VLAN = 3;
        public static readonly int TYPE_TABLE = 4;
        public static readonly int TYPE_WHOLE = 0;
        public static readonly int TYPE_OUTLINE_PHY = 5;
        public static readonly int TYPE_OUTLINE_LOG = 6;
        public static readonly int TYPE_DETAIL_PHY = 7;
        public static readonly int TYPE_DETAIL_LOG = 8;

        // Office図のオブジェクト種別(HostObjectCS.ObjType)
        public static readonly int HostObject = 0;
        public static readonly int NetworkObject = 1;

        public static readonly string DEFAULT_JA = "default";
        public static readonly string DEFAULT_EN = "default";
        public static readonly Color DEFAULT_OBJECT_COLOR = Color.Blue;
        public static readonly Brush DEFAULT_OBJECT_BRUSH = Brushes.Blue;
        /// <summary>
        /// Static field initializers run in textual order, and Square_en is declared above this
        /// line, so this field gets "SQUARE". If Square_en is reassigned later, this copy does not
        /// change.
        /// </summary>
        public static readonly string DEFAULT_CORNER = Square_en;
        /// <summary>
        /// F and U are read from Strings only once, when the type is initialized. Unlike the
        /// Resources getters below, they do not change if the UI culture changes later.
        /// </summary>
        public static string F { get; } = Strings.F;
        public static string U { get; } = Strings.U;
        public static string Solid { get { return Resources.GLN_Solid; } }
        public static string Dot { get { return Resources.GLN_Dot; } }
        public static string Square { get { return Resources.GLN_Square; } }
        public static string Round { get { return Resources.GLN_Round; } }
        public static string Ellipse { get { return Resources.GLN_Ellipse; } }
        public static string Small { get { return Resources.GLN_Small; } }
        public static string Ushape { get { return Resources.GLN_Ushape; } }
        public static string RevUshape { get { return Resources.GLN_RevUshape; } }
        public static string WHOLE_TOPOLOGY { get { return Resources.Btn_WholeTopology; } }     //ボタンで使う文字
        public static string Segment { get { return "Segment"; } }
        public static string MyURL { get { return Resources.Str_MyURL; } }

        public static readonly string EXTENSION_EXCEL = ".xls";
        public static readonly string EXTENSION_VISIO = ".vdx";
        public static readonly string EXTENSION_PPT = ".pptx";
        /// <summary>
        /// 32767 is Int16.MaxValue, that is 2^15 - 1.
        /// </summary>
        public static readonly int MAX_SIZE = 32767; //固定長のGridviewTexTBoxの最大経を制限する
        /// <summary>
        /// Recomputed on every read. A trailing backslash is appended if the path lacks one, so a
        /// path such as C:\Users\name\Desktop becomes C:\Users\name\Desktop\ and a file name can be
        /// appended to it directly.
        /// </summary>
        public static string DeskF
        {
            get
            {
                var newWord = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                if (!newWord.EndsWith("\\"))
                {
                    newWord += "\\";
                }
                return newWord;
            }

        }
        // The names FormADmain's designer gives its fixed tabs, which the step-tab rebuild keeps.
        public static readonly string OutlineTabName = "OutLineTab";                      //設定内容のぶろっくID
        public static readonly string HostTabName = "HostTab";                           //設定内容のぶろっくID
        public static string SENDMSG_FREE { get { return Resources.GLN_Free; } }        //メッセージ送信欄のデフォルトメッセージ
        public static readonly string OutlineCrown = "OUTLINE";
        public static string ALL_COMBO { get { return Resources.GLN_ALL_COMBO; } }
        public static string COLLECT { get { return Resources.GLN_COLLECT; } }          //Auto_deploy（定形）の操作　Backup
        public static string DEPLOY { get { return Resources.GLN_DEPLOY; } }            //Auto_deploy（定形）の操作　Restore
        public static string CHECK { get { return Resources.GLN_CHECK; } }              //Auto_deploy（定形）の操作　Check
        public static string SAVE { get { return Resources.GLN_SAVE; } }                //Auto_deploy（定形）の操作　Save 
        public static string TEXT { get { return Resources.GLN_TEXT; } }                //Auto_deploy（定形）の操作　Text
        public static string DIFF { get { return "Diff"; } }                            //Auto_deploy（定形）の操作　Diff
        public static string NONE { get { return "-"; } }                               //Auto_deploy（定形）の操作　Configなし
        public static string FREE { get { return Resources.GLN_ManualOP; } }            //Auto_deploy（定形）の操作　手動
        /// <summary>
        /// A new list is built on each read, in the fixed order collect, deploy, check, save, free.
        /// </summary>
        public static List<string> OUTLINE_LIST { get { return new List<string>() { COLLECT, DEPLOY, CHECK, SAVE, FREE }; } }    //作業概略リスト
        /// <summary>
        /// Only TEXT comes from resources. DIFF and NONE are fixed literals, "Diff" and "-", in
        /// every culture.
        /// </summary>
        public static List<string> WAY_LIST { get { return new List<string>() { TEXT, DIFF, NONE }; } }    //比較方法のリスト
        /// <summary>
        /// There is no initializer and the setter is internal, so this is null until code in this
        /// assembly assigns it.
        /// </summary>
        public static string LI { get; internal set; }                                 //VRF-LIを隣接させて表す時に使う区切り文字
        public static string HelpF { get { return Resources.File_HelpF; } }
        /// <summary>
        /// DEFAULT_LI, DEFAULT_VRF and DEFAULT_SI all read the same resource entry, so they always
        /// return equal strings.
        /// </summary>
        public static string DEFAULT_LI { get { return Resources.GLN_DEFAULT; } }      //Seg-LIのデフォルト値
        public static string DEFAULT_VRF { get { return Resources.GLN_DEFAULT; } }     //VRFのデフォルト値
        public static string DEFAULT_SI { get { return Resources.GLN_DEFAULT; } }      //SIのデフォルト値
        /// <summary>
        /// Calls GetInvalidChars on every read, so each caller receives a fresh list it is free to
        /// change.
        /// </summary>
        public static List<char> InvalidChars { get { return GetInvalidChars(); } }
        public static string NETWORK { get { return Resources.GLN_Network; } }
        public static string BROADCAST { get { return Resources.GLN_Broadcast; } }
        public static readonly string DEFAULT_DIFF = "";                     //ConfigDiff比較の初期設定値
        /// <summary>
        /// These are diff flags: -c gives context output, -B ignores blank-line changes, -b ignores
        /// changes in the amount of whitespace, and --strip-trailing-cr drops carriage returns at
        /// line ends before comparing.
        /// </summary>
        public static readonly string DEFAULT_DIFF_OPTION = "diff -c -Bb --strip-trailing-cr";                      //ConfigDiff比較のオプション初期設定値
        /// <summary>
        /// The rates are in ascending order. readonly only stops the array from being replaced; its
        /// elements can still be changed through this reference.
        /// </summary>
        public static readonly string[] BAUDRATE_LIST = {
                                                "300", "600", "1200", "1800", "2400", "3600",
                                                "4800", "7200", "9600", "14400", "19200",
                                                "57600", "115200", "128000", "256000"
                                                        };     //コンソールポートのボーレート

        public static string EXPORT_DATA_NAME { get { return Resources.GLN_DataExport; } }     //データのエクスポート名
        public static string EXCEL_FOR_INPORT { get { return Resources.GLN_Import; } }        //インポート時に出力するエクセルのファイル名
        public static string EXPORT_OUTLINE_PHY { get { return Resources.File_OutlinePhy; } }    //出力するExcel:物理概要のファイル名
        public static string EXPORT_OUTLINE_LOG { get { return Resources.File_OutlineLog; } }    //出力するExcel:論理概要のファイル名

        public static
            readonly string HeaderStart = "<<<"; //ヘッダー
        public static readonly string HeaderEnd = ">>>"; //ヘッダー
        #region ConfigDiff 比較オプション
        public static readonly string HeaderOptionStart = "[<<<"; //ヘッダーのオプションスタート
        public static readonly string HeaderOptionEnd = ">>>]"; //ヘッダーのオプションエンド
        /// <summary>
        /// The regex forms escape '[' and ']' with a backslash so that they match literally. '&lt;'
        /// and '&gt;' have no special meaning in a regular expression, so they are left as they
        /// are.
        /// </summary>
        public static readonly string HeaderOptionStartForRegex = "\\[<<<"; //ヘッダーのオプションスタート
        public static readonly string HeaderOptionEndForRegex = ">>>\\]"; //ヘッダーのオプションエンド
        #endregion

        //Excel出力用のFilter Csharpで使うため
        public static string EXCEL_FILTER { get { return Resources.GLN_ExcelFilter; } }
        public static string VISIO_FILTER { get { return Resources.GLN_VisioFilter; } }
        public static string PPT_FILTER { get { return Resources.Filter_PPT; } }
        public static string NDA_FILTER { get { return Resources.GLN_NdaFilter; } }
        public static string NDB_FILTER { get { return Resources.GLN_NdbFilter; } }
        public static string NDA_NDB_FILTER { get { return Resources.GLN_NdaNdbFilter; } }

        /// <summary>
        /// A new array of localized corner names is returned on each read, in the order Square,
        /// Round, Ellipse, Small, Ushape, RevUshape. This order differs from the order in which the
        /// _en fields are declared.
        /// </summary>
        public static string[] CornArrayAll
        {
            get
            {
                return new string[] {
                     Square
                    ,Round
                    ,Ellipse
                    ,Small
                    ,Ushape
                    ,RevUshape };
            }
        }

        /// <summary>
        /// Returns a new two-element array of localized line styles on each read: solid first, then
        /// dotted.
        /// </summary>
        public static string[] LineArrayAll
        {
            get
            {
                return new string[] {
                     Solid
                    ,Dot};
            }

        }

        public static readonly int ROUTING_WEIGHT = 500; //トポロジの意味付けで使用するハードウェアにならないもの
        public static readonly string ParentID = "FROM_ID"; //整列で使用

        public static readonly string SqlItem = "WAVEvue";
        //見出し
        public static readonly string SUM_HOST = "Host";
        public static readonly string SUM_IP = "IP Address";
        public static readonly string SUM_VRF = "VRF";
        public static readonly string SUM_Port = "Interface";
        /// <summary>
        /// The keys repeat the SUM_ header texts as separate literals, so renaming a header also
        /// needs the matching key changed here. VRF maps to string and the other three map to uint.
        /// The dictionary is a public, non-readonly static field that any code can modify.
        /// </summary>
        public static Dictionary<string, Type> SUM_TYPES = new Dictionary<string, Type>() {
                        { "Host",typeof(uint)},
                        { "IP Address",typeof(uint)},
                       { "VRF",typeof(string)},
                       { "Interface",typeof(uint)}};

        /// <summary>
        /// Read from Resources on each use, like the getter properties above, so they follow the UI culture.
        /// </summary>
        public static string DISPLAY_SUPER_SLOW { get { return Resources.Btn_SuperSlow; } }
        public static string DISPLAY_SLOW { get { return Resources.Btn_Slow; } }
        public static string DISPLAY_MEDIUM { get { return Resources.Btn_Medium; } }
        public static string DISPLAY_MFAST { get { return Resources.Btn_Rapid; } }
        public static string DISPLAY_FAST { get { return Resources.Btn_Fast; } }

        /// <summary>
        /// The values fall as the speed rises, from 200 for SUPER_SLOW down to 50 for FAST. They
        /// pair with the DISPLAY_ labels above, in the same order.
        /// </summary>
        public static readonly int SUPER_SLOW_VALUE = 200;
        public static readonly int SLOW_VALUE = 150;
        public static readonly int MEDIUM_VALUE = 100;
        public static readonly int MFAST_VALUE = 70;
        public static readonly int FAST_VALUE = 50;

        /// <summary>
        /// Starts from the platform's invalid file-name characters and adds the square and angle
        /// brackets. On Windows, '&lt;' and '&gt;' are already in the platform list, so they appear
        /// twice; a membership test gives the same result either way.
        /// </summary>
        static List<char> GetInvalidChars()
        {
            var invalidChars = Path.GetInvalidFileNameChars().ToList();
            invalidChars.Add('[');
            invalidChars.Add(']');
            invalidChars.Add('<');
            invalidChars.Add('>');
            return invalidChars;
        }

        /// <summary>
        /// Office図のポート位置(PortObjectCS.Position)
        /// </summary>
        public enum qst
        {
            Top = 0,
            Bottom = 1,
            Right = 2,
            Left = 3,
            /// <summary>
            /// The values come in three groups: 0 to 3 for the plain sides, 10 to 13, and 20 to 23.
            /// Because of the gaps, any code converting an int to this enum must use exactly these
            /// numbers.
            /// </summary>
            BotL = 10,
            TopL = 11,
            DotL = 12,
            RTopL = 13,
            DotTopH = 20,
            RTopH = 21,
            DotTopV = 22,
            RTopV = 23,
        }

        /// <summary>
        /// Office図のネットワークオブジェクトの辺(PortObjectCS.oldPlace)
        /// </summary>
        public enum eNet
        {
            /// <summary>
            /// These sides start at 1 and put LEFT before RIGHT, whereas qst starts at 0 and puts
            /// Right before Left. For example, TOP is 1 but qst.Top is 0, so a direct cast between
            /// the two enums gives the wrong side.
            /// </summary>
            TOP = 1,
            BOTTOM = 2,
            LEFT = 3,
            RIGHT = 4,
        }

        /// <summary>
        /// Office図のオブジェクト種別(HostObjectCS.ObjType)
        /// </summary>
        public enum iObj
        {
            Pc = 0,
        }


    }

    /// <summary>
    /// Can be applied only to properties, may appear more than once on the same property, and is
    /// not inherited by overriding properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public class IgnoreDiffAttribute : Attribute
    {
        /// <summary>
        /// Always returns true, so only the presence of the attribute on a property carries any
        /// information.
        /// </summary>
        public bool IsIgnoreDiff
        {
            get { return true; }
        }

    }
}
