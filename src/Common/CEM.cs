/*
 * Maps message numbers to user-facing text and dialogs. Callers pass one of the int fields, or the
 * same number as a literal, to Msg or Q. Msg builds a number-to-text table, shows the text in an
 * OK box whose title and icon come from the number's thousands digit via FlagCetegory, and returns
 * the text. Q picks a yes/no prompt by number and returns the DialogResult. Both check
 * MDB.testFlag first: when it is true no dialog opens, Msg still returns its text and Q returns a
 * fixed answer. Each number is both an identifier and a display category, so a new number must be
 * chosen with its thousands digit in mind.
 */
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.Topology;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NetworkDesignAutomation.Common
{
    /// <summary>
    /// Holds no state besides the read-only numbers, and Msg and Q keep nothing between calls, so
    /// they can be called in any order. The thousands digit of a number decides what Msg does with
    /// it: 0 shows an information box, 2 a warning box, 3 an error box, and 4 an information box
    /// with MessageBoxOptions.DefaultDesktopOnly. Any other digit shows nothing, which covers 1
    /// (the questions handled by Q) and 5 (the Nd group).
    /// </summary>
    public static class CEM
    {
        #region メッセージ定義(10000番台)
        /// <summary>
        /// These fields are static readonly rather than const, so C# does not allow them as case
        /// labels. Q therefore matches the same values written as literals, and the Msg table
        /// mostly does too. Changing a value here means changing it in those places as well.
        /// </summary>
        public static readonly int CancelAction = 10001;
        /// <summary>
        /// 10002 has thousands digit 0, so Msg(NormalEnd) opens an OK information box titled
        /// Msg_Inform.
        /// </summary>
        public static readonly int NormalEnd = 10002;
        /// <summary>
        /// Like every entry, its text is read from the resource class each time Msg runs, not
        /// cached here.
        /// </summary>
        public static readonly int ChangeLanguage = 10003;

        // アップデート --------------------------------------------------
        public static readonly int FinUpdateDeviceInfo = 20001;

        // 機器情報取得 --------------------------------------------------
        public static readonly int CompleteLoadFromPhyToLog = 30001;


        // 自動設定実行 --------------------------------------------------
        public static readonly int UpdateWithWizard = 40001;
        /// <summary>
        /// The 4000x numbers all have thousands digit 0, so these completion and progress notices
        /// open information boxes. 40007 is not assigned, so the numbering need not be contiguous.
        /// </summary>
        public static readonly int NormalEndCollectInfo = 40002;
        /// <summary>
        /// NormalEndAutoDeploy wraps addMsg in 「」 ahead of Msg_Autodeploy. With the default empty
        /// addMsg, the text starts with an empty 「」.
        /// </summary>
        public static readonly int NormalEndAutoDeploy = 40003;
        /// <summary>
        /// Connecting returns addMsg framed above and below by a line of = signs, then a blank
        /// line, all with CRLF breaks. Because its thousands digit is 0, Msg also opens an
        /// information box for it unless canDisplay is false.
        /// </summary>
        public static readonly int Connecting = 40004;
        /// <summary>
        /// SuccessConnect embeds addMsg and DateTime.Now.ToString(). Its text therefore changes on
        /// every call and uses the current culture's date format.
        /// </summary>
        public static readonly int SuccessConnect = 40005;
        public static readonly int FinAutoDeployALL = 40006;
        /// <summary>
        /// Returns the same resource text as CancelAction (10001), but under its own number.
        /// </summary>
        public static readonly int FailActionAutoDeploy = 40008;
        public static readonly int CancelConfig = 40009;

        // その他 --------------------------------------------------
        public static readonly int LattestVersion = 50001;

        // 共通エラー --------------------------------------------------
        public static readonly int Duplicate = 13001;
        /// <summary>
        /// Every 13xxx number has thousands digit 3, so Msg shows it as an error box titled
        /// Msg_Error. CannotDeleteDefault puts addMsg inside 「」 before the resource text.
        /// </summary>
        public static readonly int CannotDeleteDefault = 13002;
        public static readonly int CannotTrimRowThisDGV = 13003;
        public static readonly int CAnnotDeleteThisCell = 13004;
        public static readonly int NotNull = 13005;
        public static readonly int CannotEdit = 13006;
        public static readonly int HasError = 13007;
        public static readonly int DontInstallApplication = 13008;
        public static readonly int FailWriteData = 13009;
        public static readonly int CannotOpenDuplicate = 13010;
        /// <summary>
        /// FailAction and NdFailAction (15001) return the same resource text but fall in different
        /// categories: 13011 opens an error box, while 15001 opens nothing.
        /// </summary>
        public static readonly int FailAction = 13011;
        public static readonly int ErrFormat = 13012;
        public static readonly int NoValidData = 13013;
        public static readonly int CannotOpenFile = 13014;
        public static readonly int ErrCloseAgain = 13015;
        public static readonly int CannotUseSameName = 13016;
        public static readonly int ChangeDataOtherUser = 13017;
        public static readonly int FailDataLoad = 13018;
        public static readonly int CannotFindFile = 13019;
        public static readonly int CannotFindSearchStr = 13020;
        public static readonly int InvalidFilePath = 13021;
        public static readonly int NoCheckData = 13022;
        public static readonly int NoFile = 13023;
        public static readonly int HasErrorOnTextbox = 13024;
        /// <summary>
        /// CheckEnter is the last of the common errors. A new common error needs an entry in the
        /// Msg table as well, or Msg throws KeyNotFoundException when it looks the number up.
        /// </summary>
        public static readonly int CheckEnter = 13025;

        // 機器情報一覧登録 --------------------------------------------------
        public static readonly int ErrFormatVlan = 23001;
        /// <summary>
        /// Several 23xxx messages splice a limit between two resource halves. ErrFormatHost reads
        /// max.host; the other limit-based entries read their own member of max or
        /// ItemsRack.MAX_UNITS, each at the moment Msg runs.
        /// </summary>
        public static readonly int ErrFormatHost = 23002;
        public static readonly int ErrFormatObjType = 23003;
        public static readonly int ErrFormatFree = 23004;
        public static readonly int ErrFormatIP = 23005;
        public static readonly int ErrFormatLoginType = 23006;
        public static readonly int ErrFormatLI = 23007;
        public static readonly int ErrFormatSI = 23008;
        /// <summary>
        /// MaxCharPort reads max.Port when the table is built, so a changed limit shows up in the
        /// next message without any change here.
        /// </summary>
        public static readonly int MaxCharPort = 23009;
        public static readonly int ErrFormatLine = 23010;
        public static readonly int DuplicateTvlan = 23011;
        public static readonly int DuplicateAvlan = 23012;
        public static readonly int ErrFormatTvlan = 23013;
        public static readonly int MaxCharVRF = 23014;
        public static readonly int ExceedIPrange = 23015;
        public static readonly int ErrFormatPrefix = 23016;
        public static readonly int ErrFormatSubnet = 23017;
        /// <summary>
        /// DuplicateVRF places addMsg between Msg_DuplicateVRF1 and Msg_DuplicateVRF2.
        /// </summary>
        public static readonly int DuplicateVRF = 23018;
        public static readonly int NotInHostDL = 23019;
        public static readonly int SetHostFirst = 23020;
        public static readonly int NotInVRFDL = 23021;
        public static readonly int CannotChangeSVI = 23022;
        public static readonly int SegBadFormatRange = 23023;
        public static readonly int SegBadFormat = 23024;
        public static readonly int ErrFormatObjTypeInObjDL = 23025;
        /// <summary>
        /// 23026 and 23027 are unassigned; the group jumps from 23025 to 23028.
        /// </summary>
        public static readonly int ErrorFormatForSummaryHost = 23028;
        public static readonly int ErrNullDevice = 23029;
        public static readonly int ExceedLiDL = 23030;
        public static readonly int ErrFormatChannel = 23031;
        public static readonly int CannotEditNotConnect = 23032;
        public static readonly int ErrNullHost = 23033;
        public static readonly int NeedToSelectDevice = 23034;
        public static readonly int CannotUseALL = 23035;
        public static readonly int FailFilter = 23036;
        /// <summary>
        /// ErrFormatUnitCnt and ErrFormatUnitSize both embed ItemsRack.MAX_UNITS between their two
        /// resource halves.
        /// </summary>
        public static readonly int ErrFormatUnitCnt = 23037;
        public static readonly int ErrFormatRackName = 23038;
        public static readonly int RackNameFirst = 23039;
        public static readonly int ErrformatMountPosition = 23040;
        public static readonly int ErrFormatUnitSize = 23041;
        public static readonly int NoValidList = 23042;
        /// <summary>
        /// DuplicateSeg puts addMsg on a new line after the resource text. An empty addMsg leaves a
        /// trailing line break.
        /// </summary>
        public static readonly int DuplicateSeg = 23043;
        public static readonly int NotNullBuilding = 23044;
        public static readonly int SomeoneChangedDB = 23045;
        public static readonly int ErrFillStartPort = 23046;
        public static readonly int ErrFillEndPort = 23047;
        public static readonly int ErrPortsMismatch = 23048;
        /// <summary>
        /// 23049 to 23053 sit among lower numbers in the Msg table. Their position there has no
        /// effect, because lookup is by key.
        /// </summary>
        public static readonly int ErrFormatv6IP = 23049;
        public static readonly int ErrFormatv6Prefix = 23050;
        public static readonly int CannotAssignThisL1portID = 23051;
        public static readonly int InvalidL1portID = 23052;
        public static readonly int ErrNoValidConnectPosition = 23053;

        // 機器情報一覧出力 --------------------------------------------------
        public static readonly int NeedToFillSheetName = 33001;
        /// <summary>
        /// The 33xxx numbers have thousands digit 3 and show as error boxes.
        /// </summary>
        public static readonly int CannotOpenApplication = 33002;
        public static readonly int FailTopologyAction = 33003;
        public static readonly int CannotConnectBwSummarizedHosts = 33004;
        public static readonly int NeedToSelectNotExistingFile = 33005;
        public static readonly int NeedToSelectExistingFile = 33006;
        public static readonly int TooManyData = 33007;
        public static readonly int CannotDeleteAllTab = 33008;
        public static readonly int DataExist = 33009;
        public static readonly int CannotFindPhyData = 33010;
        public static readonly int NeedToSelectSheet = 33011;
        public static readonly int FailRackAction = 33012;
        public static readonly int CannotExecuteDesummarizeBecauseWithoutSummarize = 33013;
        public static readonly int ErrorSummarizeIDFormat = 33014;
        /// <summary>
        /// OKifEditEnd is the only number with thousands digit 4. It is therefore the only one Msg
        /// shows with MessageBoxOptions.DefaultDesktopOnly, which places the box on the active
        /// desktop instead of over an application window.
        /// </summary>
        public static readonly int OKifEditEnd = 34001;

        // 機器情報自動登録 --------------------------------------------------
        public static readonly int CannotFindValidHostDL = 43001;
        /// <summary>
        /// Every 43xxx number shows as an error box, including AllFin (43023), because the category
        /// comes from the digit and not from the wording.
        /// </summary>
        public static readonly int NeedtoFillHostMgmtLogin = 43002;
        public static readonly int FailLogout = 43003;
        /// <summary>
        /// FailToAutoDeploy and FailToConnect put addMsg directly in front of the resource text
        /// with no separator. CannotFindCommand and CannotFindConfigWithNo do the same, while
        /// CannotFindHost and CannotFindManual separate it with two spaces.
        /// </summary>
        public static readonly int FailToAutoDeploy = 43004;
        public static readonly int CannotFindLoginInfo = 43005;
        public static readonly int FailToConnect = 43006;
        public static readonly int FailToLogin = 43007;
        public static readonly int NeedToIDForSSH = 43008;
        public static readonly int FailToWrite = 43009;
        public static readonly int FailToReadLoginParam = 43010;
        public static readonly int CannotFindCommands = 43011;
        public static readonly int FailToGetStream = 43012;
        public static readonly int FailToConfigMode = 43013;
        public static readonly int NeedToFillDate = 43014;
        public static readonly int FailToFindLogfile = 43015;
        public static readonly int NeedToSameCntLogfilesAndCommands = 43016;
        public static readonly int ErrFormatLogFile = 43017;
        public static readonly int CannotFindConfig = 43018;
        public static readonly int CannotFindCommand = 43019;
        public static readonly int CannotFindConfigWithNo = 43020;
        public static readonly int CannotFindHost = 43021;
        public static readonly int CannotFindManual = 43022;
        public static readonly int AllFin = 43023;
        public static readonly int NotDefineSerial = 43024;

        // その他エラー --------------------------------------------------
        public static readonly int CannotAccessWeb = 53001;
        /// <summary>
        /// The 53xxx numbers are errors too. ExceedMaxColDefine inserts max.colMax between its two
        /// resource halves.
        /// </summary>
        public static readonly int SetInvalidPass = 53002;
        public static readonly int ErrFormatDiffOption = 53003;
        public static readonly int CannotFindColumnDefine = 53004;
        public static readonly int CannotDuplicateColDefine = 53005;
        public static readonly int ExceedMaxColDefine = 53006;
        /// <summary>
        /// DbCannotConnect is an error-category number whose text uses no addMsg.
        /// </summary>
        public static readonly int DbCannotConnect = 53007;

        // 質問 --------------------------------------------------
        public static readonly int AskOverride = 11001;
        /// <summary>
        /// Numbers with thousands digit 1 are questions. They have no entry in the Msg table and
        /// are meant for Q. Passing one to Msg shows nothing and then throws KeyNotFoundException
        /// when the text is looked up.
        /// </summary>
        public static readonly int OldversionData = 11002;
        public static readonly int AskReplaceData = 11003;
        public static readonly int AskOpenForced = 11004;
        public static readonly int AskOpenForced2 = 11005;
        public static readonly int AskCanDelete = 11006;
        public static readonly int AskClearData = 11007;
        public static readonly int AskFileExists = 11008;
        public static readonly int UseEnvironment = 11009;
        /// <summary>
        /// DeleteASK, DeleteASKMultiLine, AskClearDB1, AskClearDB2 and AskDownloadDB preselect No
        /// (Button2) in Q; the other 21xxx prompts preselect Yes.
        /// </summary>
        public static readonly int DeleteASK = 21001;
        public static readonly int DeleteASKMultiLine = 21002;
        public static readonly int AskChangeRelateHost = 21003;
        public static readonly int AskExceedSheetCnt = 21004;
        public static readonly int AskCanAddNewPort = 21005;
        public static readonly int AskCanAddNewPortForSummary = 21006;
        public static readonly int AskChangeVlan = 21007;
        public static readonly int AskDeviceUpdate = 21008;
        public static readonly int AskUpdateDevice = 21009;
        public static readonly int AskUpDataAllDeviceInfo = 21010;
        public static readonly int AskDeleteHost = 21011;
        public static readonly int AskClearDB1 = 21012;
        public static readonly int AskClearDB2 = 21013;
        public static readonly int AskDownloadDB = 21014;
        /// <summary>
        /// AskDisplayTopo (31005) is the only question that Q answers No when MDB.testFlag is true;
        /// every other question gets Yes.
        /// </summary>
        public static readonly int AskExecuteManyData = 31001;
        public static readonly int AskLoadDataFromPhyToLog = 31002;
        public static readonly int AskDeleteData = 31003;
        public static readonly int AskEditTopology = 31004;
        public static readonly int AskDisplayTopo = 31005;
        public static readonly int AskStartMakeTopo = 31006;
        public static readonly int AskFillPort = 31007;
        /// <summary>
        /// CollectInfo and AutoDeployFree are handled by Q like the Ask numbers. In Q, 41002 and
        /// 41003 use Msg_StartDeploy as the title, and 41004 uses Msg_ManualDeploy.
        /// </summary>
        public static readonly int CollectInfo = 41001;
        public static readonly int AskStartDeploy = 41002;
        public static readonly int AskStartOneRow = 41003;
        public static readonly int AutoDeployFree = 41004;
        public static readonly int SetWinMergeForDiff = 41005;
        public static readonly int AskClearFinFlag = 41006;
        public static readonly int AskClearAllContents = 41007;
        public static readonly int AskSetCommands = 41008;
        /// <summary>
        /// The 51xxx numbers have thousands digit 1 and are questions as well.
        /// </summary>
        public static readonly int Q_WANTtoAddTable1 = 51001;
        public static readonly int Q_WANTtoAddTable2 = 51002;
        public static readonly int AskTakeOverSetting = 51003;
        /// <summary>
        /// Q has a case for every question number listed from AskOverride down to this one.
        /// </summary>
        public static readonly int Q_WANTtoOpenPreviousFile = 51004;

        // ネットワーク設計システム --------------------------------------------------
        public static readonly int NdFailAction = 15001;
        /// <summary>
        /// The 15xxx numbers have thousands digit 5, which matches no category in Msg. Msg returns
        /// their text without opening any dialog, even when canDisplay is true.
        /// </summary>
        public static readonly int NdCancelAction = 15002;
        /// <summary>
        /// NdNormalEnd returns the same resource text as NormalEnd (10002), but 10002 opens an
        /// information box and 15003 opens none.
        /// </summary>
        public static readonly int NdNormalEnd = 15003;
        #endregion

        #region メッセージ表示関数
        /// <summary>
        /// メッセージメソッド1
        /// </summary>
        /// <param name="msgNum">メッセージ番号</param>
        /// <param name="addMsg">付加情報</param>
        /// <param name="canDisplay">表示可否（アサーション制御用）</param>
        /// <returns>メッセージテキスト</returns>
        public static string Msg(int msgNum, string addMsg = "", bool canDisplay = true) // デフォルト引数
        {
            // The table is rebuilt on each call, so entries built from addMsg, DateTime.Now, max,
            // ItemsRack.MAX_UNITS and the resource strings take their values at that call; entries
            // without addMsg ignore it. Keys are partly the constants and partly the same numbers
            // as literals, so a changed constant must be matched here. A key listed twice makes
            // the initializer throw ArgumentException on every call. Example:
            // Msg(NormalEndAutoDeploy, "SW01") gives 「SW01」 followed by Msg_Autodeploy.
            Dictionary<int, string> msges = new Dictionary<int, string>
            {
                //  情報表示10001 - 12999
                { CancelAction, Resources.Msg_Cancel},
                { NormalEnd, Resources.Msg_NormalEnd},
                { ChangeLanguage, Resources.Msg_ChangeLanguage },

                // アップデート
                { FinUpdateDeviceInfo, Resources.Msg_UpdateDeviceInfo },
                { UpdateWithWizard, Resources.Msg_UpdateWizard },
                { NormalEndCollectInfo, Resources.Msg_CollectInfo },
                { NormalEndAutoDeploy, $"「{addMsg}」{Resources.Msg_Autodeploy}"},
                { Connecting, $"==========================================\r\n{addMsg}\r\n==========================================\r\n\r\n" },
                { SuccessConnect, $"==========================================" +
                    $"\r\nConnection success\r\n" +
                    $"\r\nConnection Host = {addMsg}"+
                    $"\r\nConnection time : {DateTime.Now.ToString()}"+ 
                    $"\r\n==========================================\r\n\r\n"},
                { FinAutoDeployALL, Resources.Msg_FinALL },
                { FailActionAutoDeploy, $"{Resources.Msg_Cancel}" },
                { CancelConfig, $"{Resources.Msg_CancelConfig}" },
                { LattestVersion, $"{Resources.Msg_LattestVersion}" },
                { CompleteLoadFromPhyToLog, Resources.Msg_CompleteLoadFromPhyToLog },
                { 13001, Resources.Msg_Dupplicate },
                { 13002, $"「{addMsg}」{Resources.Msg_Default}" },
                { 13003, Resources.Msg_CannotTrim},
                { 13004, Resources.Msg_CannotDelete},
                { 13005, Resources.Msg_NotNull},
                { 13006, Resources.Msg_CannotEdit},
                { 13007, Resources.Msg_HasError},
                { 13008, Resources.Msg_DontInstall},
                { 13009, Resources.Msg_FailWrite},
                { 13010, Resources.Msg_CannotOpen},
                { 13011, Resources.Msg_FailAction},
                { 13012, Resources.Msg_ErrFormat},
                { 13013, Resources.Msg_NoValidData},
                { 13014, Resources.Msg_CannotOpenFile},
                { 13015, Resources.Msg_FailActionAndClose},
                { 13016, Resources.Msg_CannotUseSameName},
                { 13017, Resources.Msg_ChangeDataOtherUser},
                { 13018, Resources.Msg_FailedDataLoad},
                { 13019, Resources.Msg_CannotFindFile},
                { 13020, Resources.Msg_CannotFindSearch},
                { 13021, Resources.Msg_InvalidFilePath},
                { 13022, Resources.Msg_NoCheckRow},
                { 13023, Resources.Msg_NoFile},
                { 13024, Resources.Msg_HasErrorOnTextbox},
                { 13025, Resources.Msg_CheckEnter},

                // 機器情報一覧登録 23001 - 24999
                { 23001, Resources.Msg_ErrFormatVlan },
                { 23002, Resources.Msg_ErrFormatHost1 + max.host + Resources.Msg_ErrFormatHost2 },
                { 23003, Resources.Msg_ErrFormatType1 + max.ObjType + Resources.Msg_ErrFormatType2 },
                { 23004, Resources.Msg_ErrFormatFree1 + max.FreeName + Resources.Msg_ErrFormatFree2 },
                { 23005, Resources.Msg_ErrFormatIP },
                { 23049, Resources.Msg_ErrFormatv6IP },
                { 23006, Resources.Msg_ErrFormatLoginType1 + max.loginType + Resources.Msg_ErrFormatLoginType2 },
                { 23007, Resources.Msg_ErrFormatLI },
                { 23008, Resources.Msg_ErrFormatSI1 + max.SI + Resources.Msg_ErrFormatSI2 },
                { 23009, Resources.Msg_MaxCharPort1 + max.Port + Resources.Msg_MaxCharPort2 },
                { 23010, Resources.Msg_ErrFormatLine },
                { 23011, Resources.Msg_DuplicateTvlan },
                { 23012, Resources.Msg_DuplicateAvlan },
                { 23013, Resources.Msg_ErrFormatTvlan },
                { 23014, Resources.Msg_MaxCharVRF1 + max.VR + Resources.Msg_MaxCharVRF2 },
                { 23015, Resources.Msg_Exceedaddress },
                { 23016, Resources.Msg_ErrFormatPrefix },
                { 23050, Resources.Msg_ErrFormatv6Prefix },
                { 23051, Resources.Msg_CannotAssignThisL1portID },
                { 23052, Resources.Msg_InvalidL1portID },
                { 23053, Resources.Msg_ErrNoValidConnectPosition },
                { 23017, Resources.Msg_ErrFormatSubnet },
                { 23018, $"{Resources.Msg_DuplicateVRF1}{addMsg}{Resources.Msg_DuplicateVRF2}" },
                { 23019, Resources.Msg_NotInHostDL },
                { 23020, Resources.Msg_SetHostFirst },
                { 23021, Resources.Msg_NotInVRFDL },
                { 23022, Resources.Msg_CannotChangeSVI },
                { 23023, Resources.Msg_SegBadFormatRange },
                { 23024, Resources.Msg_SegBadFormat },
                { 23025, Resources.Msg_ErrFormatObjTypeInObjDL1 + max.ObjType + Resources.Msg_ErrFormatObjTypeInObjDL2 },
                { 23028, Resources.Msg_ErrorFormatForSummaryHost },
                { 23029, Resources.Msg_ErrNullDevice },
                { 23030, Resources.Msg_ExceedLiDL },
                { 23031, Resources.Msg_ErrFormatChannel },
                { 23032, Resources.Msg_CannotEditNotConnect },
                { 23033, Resources.Msg_ErrNullHost },
                { 23034, Resources.Msg_NeedToSelectDevice},
                { 23035, Resources.Msg_CannotUseALL},
                { 23036, Resources.Msg_FailFilter },
                { 23037, Resources.Msg_ErrFormatUnitCnt1 + ItemsRack.MAX_UNITS + Resources.Msg_ErrFormatUnitCnt2 },
                { 23038, Resources.Msg_ErrFormatRackName },
                { 23039, Resources.Msg_RackNameFirst },
                { 23040, Resources.Msg_ErrformatMountPosition },
                { 23041, Resources.Msg_ErrFormatUnitSize1 + ItemsRack.MAX_UNITS + Resources.Msg_ErrFormatUnitSize2 },
                { 23042, Resources.Msg_NoValidList },
                { 23043, $"{Resources.Msg_DuplicateSeg}\r\n{addMsg}"},
                { 23044, Resources.NotNullBuilding},
                { 23045, Resources.Msg_SomeoneChangedDB},
                { 23046, Resources.Msg_ErrFillStartPort},
                { 23047, Resources.Msg_ErrFillEndPort},
                { 23048, Resources.Msg_ErrPortsMismatch},

                // 機器情報一覧出力 33001 - 34999
                {  33001, Resources.Msg_NeedToFillSheetName},
                {  33002, Resources.Msg_CannotOpenApplication},
                {  33003, Resources.Msg_FailTopologyAction},
                {  33004, Resources.Msg_CannotConnectBwSummarizedHosts},
                {  33005, Resources.Msg_NeedToSelectNotExistingFile},
                {  33006, Resources.Msg_NeedToSelectExistingFile},
                {  33007, Resources.Msg_TooManyData},
                {  33008, Resources.Msg_CannotDeleteAllTab},
                {  33009, Resources.Msg_DataExist},
                {  33010, Resources.Msg_CannotFindPhyData},
                {  33011, Resources.Msg_NeedToSelectSheet}, 
                {  33012, Resources.Msg_FailRackAction },
                {  33013, Resources.Msg_CannotExecuteDesummarizeBecauseWithoutSummarize },
                {  33014, Resources.Msg_ErrorSummarizeIDFormat },
                { 34001, Resources.Msg_OKifEditEnd},

                // 機器情報自動登録 43001 - 43999
                { 43001, Resources.Msg_CannotFindValidHostDL},
                { 43002, Resources.Msg_NeedtoFillHostMgmtLogin},
                { 43003, Resources.Msg_FailLogout},
                { 43004, addMsg + Resources.Msg_FailToAutoDeploy},
                { 43005, Resources.Msg_CannotFindLoginInfo},
                { 43006, addMsg + Resources.Msg_FailToConnect},
                { 43007, Resources.Msg_FailToLogin},
                { 43008, Resources.Msg_NeedToIDForSSH},
                { 43009, Resources.Msg_FailToWrite},
                { 43010, Resources.Msg_FailToReadLoginParam},
                { 43011, Resources.Msg_CannotFindCommands},
                { 43012, Resources.Msg_FailToGetStream},
                { 43013, Resources.Msg_FailToConfigMode},
                { 43014, Resources.Msg_NeedToFillDate},
                { 43015, Resources.Msg_FailToFindLogfile },
                { 43016, Resources.Msg_NeedToSameCntLogfilesAndCommands },
                { 43017, Resources.Msg_ErrFormatLogFile},
                { 43018, Resources.Msg_CannotFindConfig},
                { 43019, addMsg + Resources.Msg_CannotFindCommand },
                { 43020, addMsg + Resources.Msg_CannotFindConfigWithNo },
                { 43021, addMsg + "  " + Resources.Msg_CannotFindHost },
                { 43022, addMsg + "  " + Resources.Msg_CannotFindManual },
                { 43023, Resources.Msg_AllFin },
                { 43024, Resources.Msg_NotDefineSerial},


                // その他 53001 - 
                { 53001, Resources.Msg_CannotAccessWeb},
                { 53002, Resources.Msg_SetInvalidPass},
                { 53003, Resources.Msg_ErrFormatDiffOption},
                { 53004, Resources.Msg_CannotFindColumnDefine},
                { 53005, Resources.Msg_CannotDuplicateColDefine},
                { 53006, Resources.Msg_ExceedMaxColDefine1 + max.colMax + Resources.Msg_ExceedMaxColDefine2},
                { 53007, Resources.Msg_DbCannotConnect},

                // ネットワーク設計システム
                { 15001, Resources.Msg_FailAction},
                { 15002, Resources.Msg_Cancel},
                { 15003, Resources.Msg_NormalEnd},

                //ネットワーク設計システム
                { -15001, Resources.Msg_OverWrite },
                { -15002, Resources.Msg_UnEncrypt }
            };

            // The dialog is skipped when MDB.testFlag is true or the caller passes canDisplay
            // false. The return below runs in every case, so the text is produced either way, and
            // an unknown number still throws there.
            if (UI.MDB.testFlag == false && canDisplay == true)
            {
                // FlagCetegory is called again for each else-if; it depends only on msgNum, so
                // every call gives the same result. For example, 23005 gives 3 (error icon,
                // Msg_Error title), 40002 gives 0 (information) and 34001 gives 4. The keys -15001
                // and -15002 give -5 and, like 15xxx and the question numbers, match no branch and
                // show nothing.
                if (FlagCetegory(msgNum) == 3)
                {
                    // MessageBox.Show is modal, so Msg returns only after the user closes the box.
                    MessageBox.Show(msges[msgNum], Resources.Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (FlagCetegory(msgNum) == 2)
                {
                    // Category 2 uses the warning icon and the Msg_Warn title with a single OK
                    // button.
                    MessageBox.Show(msges[msgNum], Resources.Msg_Warn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (FlagCetegory(msgNum) == 0)
                {
                    // Category 0 shows an OK-only information box titled Msg_Inform.
                    MessageBox.Show(msges[msgNum], Resources.Msg_Inform, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (FlagCetegory(msgNum) == 4)
                {
                    // The MessageBox.Show overload that takes MessageBoxOptions also needs a
                    // default button, so Button1 is passed with DefaultDesktopOnly.
                    MessageBox.Show(msges[msgNum], Resources.Msg_Inform, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
            }
            // Returns the text whether or not a box was shown. A number absent from the table
            // throws KeyNotFoundException here, so the display branches above never run for such a
            // number.
            return msges[msgNum];
        }
        #endregion

        /// <summary>
        /// Shows the confirmation prompt for a question number and returns the user's choice.
        /// AddMsg matters only in cases that splice it into the text; for example, 21001 wraps it
        /// in 「」 between two resource halves. A number with no case opens nothing and returns Yes,
        /// because ret starts as Yes.
        /// </summary>
        public static DialogResult Q(int type, string AddMsg = "")
        {
            // The initial Yes is also the result for any type the switch does not list, with no
            // dialog shown.
            DialogResult ret = DialogResult.Yes;
            // msg is filled only by cases that build their text beforehand; the other cases pass
            // the resource string straight to MessageBox.Show.
            string msg = "";

            // Every case has the same shape: with MDB.testFlag true it sets a fixed answer without
            // a dialog, otherwise it shows a modal box and keeps the result of the button clicked.
            switch (type)
            {
                // 11001 is the only prompt with YesNoCancel, so its callers must also handle
                // DialogResult.Cancel. Closing this box with its close button also returns Cancel.
                case 11001:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_AskOverWriten,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNoCancel,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                // 11002 preselects Yes (Button1) with a question icon.
                case 11002:
                    msg = Resources.Q_OldversionData;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                               Resources.Msg_Confirm,
                                               MessageBoxButtons.YesNo,
                                               MessageBoxIcon.Question,
                                               MessageBoxDefaultButton.Button1);
                    break;
                // 11003 to 11005 use a warning icon and preselect No, so pressing Enter declines.
                case 11003:
                    msg = Resources.Q_AskReplaceData;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Warning,
                                              MessageBoxDefaultButton.Button2);
                    break;
                case 11004:
                    msg = Resources.Q_AskOpenForced;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Warning,
                                              MessageBoxDefaultButton.Button2);
                    break;
                case 11005:
                    msg = Resources.Q_AskOpenForced2;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Warning,
                                              MessageBoxDefaultButton.Button2);
                    break;
                // 11006 shows a question icon and preselects No.
                case 11006:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_AskCanDelete,
                                               Resources.Msg_Confirm,
                                               MessageBoxButtons.YesNo,
                                               MessageBoxIcon.Question,
                                               MessageBoxDefaultButton.Button2);
                    break;
                // 11007 to 11009 use a warning icon but preselect Yes.
                case 11007:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_AskDataClear,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Warning,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 11008:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_FileExists,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Warning,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 11009:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_AskUseEnvironment,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Warning,
                                              MessageBoxDefaultButton.Button1);
                    break;
                // ここから情報系二番目のはなしです
                case 21001:
                    // The text is the first half, then AddMsg inside 「」, then the second half.
                    // With AddMsg "A" it reads Q_AskRelateDelete1, 「A」, Q_AskRelateDelete2. No is
                    // preselected.
                    msg = Resources.Q_AskRelateDelete1 + "「" + AddMsg + "」" + Resources.Q_AskRelateDelete2;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button2);
                    break;
                // 21002 uses fixed text with no AddMsg and preselects No.
                case 21002:
                    msg = Resources.Q_AskDelete;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button2);
                    break;
                // 21003 to 21010 insert AddMsg between two resource halves, except 21006, which
                // uses fixed text. All of them preselect Yes.
                case 21003:
                    msg = Resources.Q_AskChangeRelateHost1 + AddMsg + Resources.Q_AskChangeRelateHost2;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 21004:
                    msg = Resources.Q_AskExceedSheetCnt1 + AddMsg + Resources.Q_AskExceedSheetCnt2;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 21005:
                    msg = Resources.Q_AskCanAddNewPort1 + AddMsg + Resources.Q_AskCanAddNewPort2;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 21006:
                    msg = Resources.Q_AskCanAddNewPortForSummary;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 21007:
                    msg = Resources.Q_AskChangeVlan1 + AddMsg + Resources.Q_AskChangeVlan2;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 21008:
                    msg = Resources.Q_AskDeviceUpdate1 + AddMsg + Resources.Q_AskDeviceUpdate2;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 21009:
                    msg = Resources.Q_AskUpdateDevice1 + AddMsg + Resources.Q_AskUpdateDevice2;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 21010:
                    msg = Resources.Q_AskUpDataAllDeviceInfo1 + AddMsg + Resources.Q_AskUpDataAllDeviceInfo2;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;

                // 21011 appends AddMsg directly after Q_AskDeleteHost with no separator, and
                // preselects Yes.
                case 21011:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(
                        Resources.Q_AskDeleteHost + AddMsg,
                        Resources.Msg_Confirm,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);
                    break;

                // 21012 and 21013 are separate prompts with their own text, both with a warning
                // icon and No preselected.
                case 21012:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(
                        Resources.Q_AskClearDB1,
                        Resources.Msg_Confirm,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2);
                    break;

                case 21013:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(
                        Resources.Q_AskClearDB2,
                        Resources.Msg_Confirm,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2);
                    break;

                // 21014 uses a question icon and preselects No.
                case 21014:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(
                        Resources.Q_AskDownloadDB,
                        Resources.Msg_Confirm,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2);
                    break;

                // 機器情報一覧読込系
                case 31001:
                    // 31001 preselects No; 31002 and 31003, below, preselect Yes.
                    msg = Resources.Q_AskExecuteManyData;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button2);
                    break;
                case 31002:
                    msg = Resources.Q_AskLoadDataFromPhyToLog;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 31003:
                    msg = Resources.Q_AskDeleteData;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                // 31004 passes MessageBoxOptions.DefaultDesktopOnly, as category 4 does in Msg,
                // and preselects No.
                case 31004:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_AskEditTopology,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button2,
                                               MessageBoxOptions.DefaultDesktopOnly);
                    break;
                case 31005:
                    // With MDB.testFlag true this is the only case that returns No, so code
                    // running under the flag takes the No path of this prompt. The dialog itself
                    // uses an information icon.
                    if (MDB.testFlag == true) ret = DialogResult.No;
                    else ret = MessageBox.Show(Resources.Q_AskDisplayTopo,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Information,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 31006:
                    // 31006 and 31007 build their text inline from two resource halves around
                    // AddMsg and preselect Yes.
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_AskStartMakeTopo1 + AddMsg + Resources.Q_AskStartMakeTopo2,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 31007:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_AskFillPort1 + AddMsg + Resources.Q_AskFillPort2,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 41001:
                    // 41001 and 41002 put AddMsg between two resource halves; 41003 and 41004 put
                    // it in front of a single resource string.
                    msg = Resources.Q_CollectInfo1 + AddMsg + Resources.Q_CollectInfo2;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 41002:
                    msg = Resources.Q_AskStartDeploy1 + AddMsg + Resources.Q_AskStartDeploy2;
                    // 41002 and 41003 use Msg_StartDeploy as the title instead of Msg_Confirm.
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_StartDeploy,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 41003:
                    msg = AddMsg + Resources.Q_AskStartOneRow;
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_StartDeploy,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 41004:
                    msg = AddMsg + Resources.Q_AutoDeployFree;
                    // 41004 uses Msg_ManualDeploy as the title.
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_ManualDeploy,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 41005:
                    msg = Resources.Q_SetWinMergeForDiff;
                    // 41005 shows fixed text and preselects Yes.
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(msg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 41006:
                    // 41006 and 41007 use fixed text and preselect No.
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_AskClearFinFlag,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button2);
                    break;
                case 41007:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_AskClearAllContents,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button2);
                    break;
                case 41008:
                    // 41008 appends AddMsg directly after Q_AskSetCommands and preselects Yes.
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_AskSetCommands + AddMsg,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 51001:
                    // 51001 and 51002 are separate prompts, both preselecting No.
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_WANTtoAddTable1,
                                               Resources.Msg_Confirm,
                                               MessageBoxButtons.YesNo,
                                               MessageBoxIcon.Question,
                                               MessageBoxDefaultButton.Button2);
                    break;
                case 51002:
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_WANTtoAddTable2,
                                               Resources.Msg_Confirm,
                                               MessageBoxButtons.YesNo,
                                               MessageBoxIcon.Question,
                                               MessageBoxDefaultButton.Button2);
                    break;
                case 51003:
                    // 51003 uses fixed text and preselects Yes.
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_AskTakeOverSetting,
                                              Resources.Msg_Confirm,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1);
                    break;
                case 51004:
                    // 51004 puts AddMsg inside 「」 on a new line after the question text.
                    if (MDB.testFlag == true) ret = DialogResult.Yes;
                    else ret = MessageBox.Show(Resources.Q_WANTtoOpenPreviousFile + "\r\n「" + AddMsg + "」",
                        Resources.Msg_Confirm,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);
                    break;
            }
            // Returns the button clicked, the fixed test-flag answer, or the initial Yes for an
            // unlisted type.
            return ret;
        }

        #region メッセージ詳細関数
        // flagを取得する ver1.17 
        private static int FlagCetegory(int num)
        {
            // Three integer divisions by 10 amount to num / 1000, dropping the last three digits:
            // 23005 becomes 23.
            num /= 10;
            num /= 10;
            num /= 10;

            // The remainder by 10 keeps the original number's thousands digit: 23 % 10 = 3, and 15
            // % 10 = 5. For a negative number, C# division truncates toward zero and the remainder
            // keeps the sign, so -15001 becomes -15 and then -5, which no branch in Msg matches.
            return num % 10;
        }
        #endregion
    }
}
