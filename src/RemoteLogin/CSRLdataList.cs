/*
 * Builds the per-device connection records that the remote login code reads. MakeData walks the
 * checked rows of the host list given to the constructor. For each row, GetLoginData copies the
 * host name, address and login type, and ReadType fills in commands, credentials, port, connection
 * type and logout rules from the first rows of the database keyed by that login type. A host may
 * name a bastion host, whose record is built by the same path and attached to it. Once the list is
 * filled, MakeData fixes the log folder, either from its argument or from a folder picker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.RemoteLogin
{
    /// <summary>
    /// Groups a remote-operation database with the grid controls of the login, config and write
    /// screens; in this file only DB is used, as working storage for ReadType.
    /// </summary>
    public class EditData
    {
        /// <summary>
        /// Replaced on every ReadType call, so after MakeData it holds the database of the last
        /// login type read.
        /// </summary>
        public DBremote DB;
        public SpLoginDGV LoginDGV { set; get; }
        //コンフィグ操作画面用
        public SpConfDGV ConfDGV { set; get; }
        //書き込み操作画面用
        public SpWriteDGV WriteDGV { set; get; }
    }

    /// <summary>
    /// 遠隔操作コンフィグ・ファイル取得に伴い、接続に関するデータ集
    /// </summary>
    public class CSRLdataList
    {
        /// <summary>
        /// One connection record per device; CSlogin reads it to pick the transport, drive the
        /// login, command and logout sequences, and optionally go through a bastion host first.
        /// </summary>
        public class TelnetData
        {
            int _ConnectType;
            /// <summary>
            /// TELNET操作データベース
            /// </summary>
            public DBremote DB;
            /// <summary>
            /// 装置名
            /// </summary>
            public string Host { set; get; }
            /// <summary>
            /// 装置種別名
            /// </summary>
            public string Type { set; get; }
            /// <summary>
            /// IPアドレス
            /// </summary>
            public string IP { set; get; }
            /// <summary>
            /// TCP
            /// </summary>
            public int Port { set; get; }
            /// <summary>
            /// 接続先種別
            /// </summary>
            public int ConnectType
            {
                // A value other than SecureShell, Telnet or Serial is stored as Telnet, so the
                // getter only ever returns one of those three.
                set 
                {
                    if (value == (int)CESubscriber.ConnectType.SecureShell || value == (int)CESubscriber.ConnectType.Telnet || value == (int)CESubscriber.ConnectType.Serial)
                        _ConnectType = value;
                    else
                        _ConnectType = (int)CESubscriber.ConnectType.Telnet;
                }
                get { return _ConnectType; }
            }
            /// <summary>
            /// シリアルポート
            /// </summary>
            public string SerialPort { set; get; } = "";                        //シリアルポート番号

            /// <summary>
            /// PORTレート
            /// </summary>
            public int BandRate { set; get; } = 9600;                           //PORTレート

            /// <summary>
            /// ログインID
            /// </summary>
            public string ID { set; get; }
            /// <summary>
            /// ログインパスワード
            /// </summary>
            public string Pass { set; get; }
            /// <summary>
            /// 特権ログインパスワード
            /// </summary>
            public string EnablePass { set; get; }
            /// <summary>
            /// 入力コマンド
            /// </summary>
            public string Command { set; get; }
            /// <summary>
            /// 入力コマンド(リスト)
            /// </summary>
            public List<string> CmdList { set; get; }
            /// <summary>
            /// ログファイル(リスト)
            /// </summary>
            public List<string> LogList { set; get; }
            /// <summary>
            /// ログアウトコマンド
            /// </summary>
            public string ExitSend { set; get; }
            /// <summary>
            /// 限定ログアウト成功条件文言
            /// </summary>
            public string JudgeLogout { set; get; }
            /// <summary>
            /// ログアウト失敗した際の対象文言の含有判定区分
            /// </summary>
            public int ExceptFlag { set; get; }
            /// <summary>
            /// ログアウト失敗した際の対象文言
            /// </summary>
            public string ExceptWait { set; get; }
            /// <summary>
            /// ログアウト失敗した際の対象文言発見時のログアウトコマンド
            /// </summary>
            public string ExceptSend { set; get; }
            /// <summary>
            /// TELNET情報読込失敗区分
            /// </summary>
            public bool ErrFlag { set; get; }
            /// <summary>
            /// ログイン後の装置の表示行数制限回避のためのコマンド
            /// </summary>
            public string TermStop { set; get; }
            /// <summary>
            /// 認証情報を登録から取得するか
            /// </summary>
            public bool UseLoginInfoInHost { set; get; }
            /// <summary>
            /// 踏み台サーバを利用して接続するか
            /// </summary>
            public bool UseBastionServer { set; get; }
            /// <summary>
            /// Record of the bastion host, built by GetLoginData; stays null when no bastion is
            /// used or when the bastion's host row fails the host table check.
            /// </summary>
            public TelnetData bastionData{ set; get; }
            /// <summary>
            /// 踏み台サーバ経由とさせる場合にどの装置経由とするのか
            /// </summary>
            public string BastionName { set; get; } = "";
            /// <summary>
            /// 踏み台サーバに接続後ログインするためのコマンド
            /// </summary>
            public string BasionStringForLogin { set; get; } = "";
        }

        /// <summary>
        /// ログフォルダ(Out/YYYYMMDDhhmi(x))
        /// </summary>
        public string SaveFolder { set; get; }
        /// <summary>
        /// Filled by MakeData; records are appended, and hosts that fail the host table check are
        /// left out.
        /// </summary>
        public List<TelnetData> list = new List<TelnetData>();
        /// <summary>
        /// Host rows supplied by the caller; only rows whose Check equals the Check status become
        /// records.
        /// </summary>
        private SortableBindingList<ItemsHostDL> HostDB;
        /// <summary>
        /// Created with an empty database in the constructor; ReadType swaps that database for the
        /// one of each login type it reads.
        /// </summary>
        protected EditData DC;
        /// <summary>
        /// Reset before each checked host, so each host gets at most one bastion lookup; the
        /// recursive call for the bastion finds it set and drops any bastion of its own.
        /// </summary>
        private bool usedBasion;

        public CSRLdataList(SortableBindingList<ItemsHostDL> HostDB)
        {
            this.HostDB = HostDB;
            DC = new EditData();
            DC.DB = new DBremote();
        }

        /// <summary>
        /// CSRLdataListのlistのみの初期化も兼ねる
        /// 装置リストから、装置種別に対応したコマンドとログイン認証情報を取得して
        /// リストに登録する
        /// </summary>
        /// <param name="Folder"></param>
        public int MakeData(string Folder = "",bool isSerial = false)
        {
            foreach (ItemsHostDL host in HostDB.Where(c => c.Check == (int)CESubscriber.CheckStatus.Check)) {
                usedBasion = false;
                TelnetData loginData = GetLoginData(host, isSerial);
                if (loginData != null) list.Add(loginData);
            }

            // If no host is checked, or every checked host failed the check, the method ends here
            // with NoCheckData before any folder prompt.
            if (list.Count() == 0) return CEM.NoCheckData;       //ログインするデータがない場合は終了

            //Folder未指定の場合は項目選択してフォルダを求める
            if (String.IsNullOrEmpty(Folder))
            {
                SaveFolder = CCF.GetSaveFolder(Resources.Title_SelectLogFolder);
            }
            else SaveFolder = Folder;
            // When the picker yields an empty string the call returns NdCancelAction with list
            // already filled; 0 means both list and SaveFolder are ready.
            if (SaveFolder == "")
            {
                return CEM.NdCancelAction;
            }
            return 0;
        }

        /// <summary>
        /// Returns null when the host fails the check, so MakeData skips it; otherwise returns a
        /// record whose ErrFlag is set if ReadType found no type or logout rows.
        /// </summary>
        private TelnetData GetLoginData(ItemsHostDL host,bool isSerial)
        {
            //接続に関するデータチェック
            if (COM.CheckHostTableForRemoteLogin(host) > 0) return null;
            TelnetData tmp = new TelnetData();
            tmp.Host = host.HostName;
            tmp.IP = host.MgmtIP;
            tmp.Type = host.LoginType;
            // ReadType must run first because it sets UseLoginInfoInHost, which decides whether
            // the host row's own ID and passwords replace the type's.
            ReadType(tmp, isSerial);
            //認証情報を登録から取得する場合
            if (tmp.UseLoginInfoInHost)
            {
                // Host-level credentials are copied without passing through GetDecryptText, unlike
                // the type-level passwords in ReadType.
                tmp.ID = host.LoginID;
                tmp.Pass = host.LoginPass;
                tmp.EnablePass = host.EnPass;
            }

            if (tmp.UseBastionServer)
            {
                // Reached only in the recursive call for a bastion, since usedBasion is already
                // set; clearing the flag limits the chain to a single hop.
                if (usedBasion) tmp.UseBastionServer = false;
                else
                {
                    //このAPI中で初のBastionServer経由
                    usedBasion = true;
                    // Searched in MDB.DB.HostDL rather than in HostDB, so the bastion host does
                    // not have to be checked in the list.
                    var basionData = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == tmp.BastionName);
                    if(basionData == null) { tmp.UseBastionServer = false; }
                    else
                    {
                        // Builds the bastion's record with the same isSerial value; if the bastion
                        // fails the host check this is null while UseBastionServer stays true.
                        tmp.bastionData = GetLoginData(basionData, isSerial);
                        // The target takes the bastion's connection type because the first link
                        // opened from this record goes to the bastion; for example, a Telnet
                        // target behind an SSH bastion becomes SecureShell here.
                        if (tmp.bastionData != null) tmp.ConnectType = tmp.bastionData.ConnectType;
                    }
                }
            }

            return tmp;
        }

        /// <summary>
        /// 装置種別毎のコマンド、ログイン認証情報を取得して
        /// 接続データに登録する
        /// </summary>
        /// <returns></returns>
        private int ReadType(TelnetData data, bool isSerial = false)
        {
            //接続型と対象
            DC.DB = MDB.RDB[data.Type];
            // Only the first TypeDL row is read; any further rows are ignored.
            if (DC.DB.TypeDL.Count > 0)
            {
                data.UseLoginInfoInHost = DC.DB.TypeDL[0].UseInfoInHost;
                if (!data.UseLoginInfoInHost)
                {
                    data.ID = DC.DB.TypeDL[0].ID;
                    // Type-level passwords are decrypted with the configured key, and a null
                    // result becomes an empty string.
                    data.Pass = COM.GetDecryptText(DC.DB.TypeDL[0].LoginPass, cfg.data.key) ?? "";
                    data.EnablePass = COM.GetDecryptText(DC.DB.TypeDL[0].EnablePass, cfg.data.key) ?? "";
                }
                data.Command = DC.DB.TypeDL[0].Command ?? "";
                data.TermStop = DC.DB.TypeDL[0].TerminalStop ?? "";
                data.Port = DC.DB.TypeDL[0].TCPPort;
                // isSerial forces Serial over the connection type stored for the type.
                if (isSerial) {
                    data.ConnectType = (int)CESubscriber.ConnectType.Serial;
                } else
                {
                    data.ConnectType = DC.DB.TypeDL[0].ConnectType;
                }
                // The serial port name always comes from the configuration, not from the type row.
                data.SerialPort = cfg.data.SerialPortName;
                data.BandRate = DC.DB.TypeDL[0].BaudRate;                       //ボーレートを追加
                data.JudgeLogout = DC.DB.TypeDL[0].JudgeLogout;
                data.UseBastionServer = DC.DB.TypeDL[0].UseBastion;
                data.BastionName = DC.DB.TypeDL[0].BastionHost;
                data.BasionStringForLogin = DC.DB.TypeDL[0].BastionStringForLogin;
            }
            else
            {
                // ErrFlag makes CommonAction in CSlogin stop before connecting; on this path
                // data.DB is left unset.
                data.ErrFlag = true;
                return CEM.FailDataLoad;    //無ければ終了
            }
            // Attaching the type database lets Login, ChangeConfigMode and ConfSave read the
            // type's step lists.
            data.DB = DC.DB;  

            //ログアウトコマンドの取得
            if (DC.DB.ExitDL.Count > 0)
            {
                data.ExitSend = DC.DB.ExitDL[0].ExitSend;
                data.ExceptFlag = DC.DB.ExitDL[0].Flag;
                data.ExceptSend = DC.DB.ExitDL[0].ExceptSend;
                data.ExceptWait = DC.DB.ExitDL[0].ExceptWait;
            }
            else
            {
                // Missing logout rows also flag the record, although by this point DB is already
                // attached.
                data.ErrFlag = true;
                return CEM.FailDataLoad;    //無ければ終了
            }
            return 0;
        }
    }
}
