/*
 * Runs one session against a single device described by a TelnetData record. Each public operation
 * passes a preparation step and a command step to CommonAction. CommonAction creates the
 * transport, connects and logs in (directly or through a bastion host), runs both steps, and once
 * a session exists attempts a logout whatever the steps returned. Login, ChangeConfigMode and
 * ConfSave share one pattern: walk a step list, read until the step's wait text appears, then send
 * a literal, the ID or a password chosen by GetsendData. rc is assigned only in CommonAction, so
 * Connect, Exit and the senders depend on it having run first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.RemoteLogin
{
    /// <summary>
    /// 遠隔ログイン操作
    /// </summary>
    class CSlogin
    {
        private CSRLdataList.TelnetData teldata;   //TELNET接続に関わる情報
        /// <summary>
        /// Created anew in each CommonAction call by FactoryRemoteClass; every read and write of
        /// the session goes through it.
        /// </summary>
        private BSremoteCom rc;                    //遠隔通信配慮
        /// <summary>
        /// When set, raw output received during login and logout is written to log.
        /// </summary>
        private bool DebugMode;
        private CSLogMulti log;
        /// <summary>
        /// Output read right after logging into the bastion; Exit compares logout output with it to
        /// tell that the session has fallen back to the bastion.
        /// </summary>
        string bastionPrompt = "";

        private CSlogin(CSRLdataList.TelnetData teldata)
        {
            this.teldata = teldata;
            // Turned on by the test flag or by the configured debug mode.
            if (MDB.testFlag || cfg.data.DebugMode) { DebugMode = true; }
        }

        public CSlogin(CSRLdataList.TelnetData teldata, CSLogMulti log, bool debug = false) : this(teldata)
        {
            this.log = log;
            DebugMode = true;
        }

        /// <summary>
        /// 情報収集
        /// </summary>
        /// <returns></returns>
        public int CollectInformation()
        {
            // Collection needs no mode change, so the preparation step is a no-op that returns 0.
            return CommonAction(() => { return 0; }, SendCommand);
        }

        /// <summary>
        /// 装置へ複数のコマンドを投入して設定投入
        /// </summary>
        /// <returns></returns>
        public int DeployConfigMulti()
        {
            // Sends the same way as collection, but only after the ConfDL steps have entered
            // configuration mode.
            return CommonAction(ChangeConfigMode, SendCommand);
        }

        /// <summary>
        /// 装置へコマンドを投入して設定投入
        /// </summary>
        /// <returns></returns>
        public int DeployConfig()
        {
            // Uses the line-by-line sender, which may pause for confirmation depending on StopWay.
            return CommonAction(ChangeConfigMode, SendCommandForConfig);
        }

        /// <summary>
        /// 装置にコンフィグ保存指示
        /// </summary>
        /// <returns></returns>
        public int WriteConfig()
        {
            // Runs the WriteDL steps with no preparation step.
            return CommonAction(() => { return 0; }, ConfSave);
        }

        /// <summary>
        /// 情報収集
        /// </summary>
        /// <returns></returns>
        public int CollectWithChangingLogFile()
        {
            // Sends each CmdList entry with its output directed to the matching log file.
            return CommonAction(() => { return 0; }, SendCommandWithChangingLogFile);
        }

        /// <summary>
        /// 装置への接続
        /// </summary>
        public int Connect(CSRLdataList.TelnetData data = null)
        {
            // Defaults to the device's own record; the bastion's record is passed in explicitly.
            if (data == null) data = teldata;
            int rt = 0;
            log.WriteLine(CEM.Msg(CEM.Connecting, data.Host + "(" + data.IP + ")"));
            // ConnectType 3 opens by serial port name and baud rate; other types open by IP, port,
            // ID and password.
            if (data.ConnectType == 3) rt = rc.Open(data.SerialPort, data.BandRate, log);
            else rt = rc.Open(data.IP, data.Port, data.ID, data.Pass, log);
            // A positive code is an error; it is logged with host and address and returned so that
            // the caller's retry loop can try again.
            if (rt > 0) { 
                log.WriteLine(CEM.Msg(rt, data.Host + "(" + data.IP + ")"));
                return rt;
            }
            return 0;
        }

        /// <summary>
        /// 装置からのログアウト
        /// </summary>
        /// <returns></returns>
        public int Exit(CSRLdataList.TelnetData data = null)
        {
            if (data == null) data = teldata;
            // An empty write and read capture the current output, so the first pass can check it
            // for ExceptWait.
            rc.Write("");
            string LastReceiveData = rc.ReadLines();
            string str = "";
            int icode = 0;
            //ログアウトシーケンス リトライ数は10回固定
            for (var retry = 0; retry < 10; retry++) {
                try {
                    //ログアウトすることを前提とするため、失敗した場合は強制切断
                    //コマンドによってはセカンダリにログインするケースがあったり、exitではなくquitがログアウトコマンドということがあるので、それに対応する
                    if (data.ExceptFlag == 1 && LastReceiveData.Contains(data.ExceptWait)) str = data.ExceptSend;
                    else str = data.ExitSend;

                    icode = rc.Write(str);
                    LastReceiveData = rc.ReadLines();
                    if (DebugMode) { log.Write(LastReceiveData); }

                    //ログイン時に確保したPromptの値とログアウト後が一致するときは踏み台サーバからもログアウト
                    if (data.UseBastionServer && LastReceiveData == bastionPrompt)
                    {
                        return Exit(data.bastionData);
                    }
                    else if (icode == CEM.FailToWrite || (String.IsNullOrEmpty(LastReceiveData) && !rc.GetState()))
                    {
                        rc.Close();
                        return 0;
                    }
                    else if(data.ConnectType == (int)CESubscriber.ConnectType.Serial)
                    {
                        // On serial links success is judged by the JudgeLogout text instead;
                        // without it, the loop keeps sending until the attempts run out.
                        if (data.JudgeLogout.NotNull() && LastReceiveData.Contains(data.JudgeLogout))
                        {
                            rc.Close();
                            return 0;
                        }
                    }
                }
                catch (Exception ex) {
                    // Any exception closes the link and is reported as success.
                    rc.Close();
                    return 0;   //明示的なログアウトではなく切断してしまっているのでやり直し
                }
            }
            // Ten passes without a recognised logout close the link and return FailLogout.
            rc.Close();
            return CEM.FailLogout;
        }

        /// <summary>
        /// 設定投入、情報収集処理を行う。
        /// </summary>
        /// <param name="confModeAction">コンフィグモード変更処理or設定投入処理</param>
        /// <param name="CommandAction">コマンド送信処理</param>
        /// <returns></returns>
        private int CommonAction(Func<int> confModeAction, Func<int> CommandAction)
        {
            int rt = 0, icode = 0;
            // The transport is chosen from teldata.ConnectType, which GetLoginData may have
            // replaced with the bastion's type.
            rc = FactoryRemoteClass();

            //読み込み失敗しているかチェック
            if (teldata.ErrFlag) { 
                log.WriteLine(CEM.Msg(CEM.FailToReadLoginParam)); 
                return CEM.FailToReadLoginParam; 
            }
            // A null Command stops even the operations that do not send it, such as WriteConfig.
            if (teldata.Command == null) { 
                log.WriteLine(CEM.Msg(CEM.CannotFindCommands)); 
                return CEM.CannotFindCommands; 
            }

            //セッション確立
            if (teldata.UseBastionServer)
            {
                icode = LoginWithBastionServer();
            }
            else
            {
                // Up to TryCount rounds of connect plus login; a failure in either leaves icode
                // positive and starts the next round.
                for (var retry = 0; retry < cfg.data.TryCount; retry++)
                {
                    icode = Connect();
                    //接続成功したらログイン
                    if (icode == 0)
                    {
                        icode = Login();
                        //ログイン成功したらループ離脱
                        if (icode == 0) break;
                    }
                }
            }
            //失敗した場合は終了
            if (icode > 0) { log.WriteLine(CEM.Msg(icode)); return icode; }

            log.WriteLine(CEM.Msg(CEM.SuccessConnect, teldata.Host + "(" + teldata.IP + ")"));
            //コンフィグモードに
            icode = confModeAction();
            if (icode > 0)
            {
                rt = icode;
                log.WriteLine(CEM.Msg(rt));
            }
            else
            {
                //コマンド入力
                icode = CommandAction();
                if (icode > 0)
                {
                    rt = icode;
                    log.WriteLine(CEM.Msg(rt));
                }
            }
            //ログアウト
            icode = Exit();
            if (icode > 0)
            {
                rt = icode;
                log.WriteLine(CEM.Msg(rt));
                return rt;
            }
            return rt;
        }

        /// <summary>
        /// 多段踏み台サーバを介して接続する場合
        /// </summary>
        /// <returns></returns>
        private int LoginWithBastionServer()
        {
            int icode = 0;
            // Without a bastion record (for example when the bastion failed the host check) the
            // session cannot start.
            if (teldata.bastionData == null)return CEM.FailToConnect;
            for (var retry = 0; retry < cfg.data.TryCount; retry++)
            {
                icode = Connect(teldata.bastionData);
                //接続成功したらログイン
                if (icode == 0)
                {
                    icode = Login(teldata.bastionData);
                    //ログイン成功したらループ離脱
                    if (icode == 0) break;
                }
            }
            if (icode > 0) return icode;
            // Whatever the bastion shows right after its own login is stored as its prompt for the
            // later comparison in Exit.
            bastionPrompt = rc.ReadLines();
            for(var retry = 0; retry < cfg.data.TryCount; retry++)
            {
                // For example, with BasionStringForLogin "telnet" this sends "telnet " followed by
                // the target IP; the target's login steps then run over the same transport.
                rc.Write(teldata.BasionStringForLogin + " " +teldata.IP);
                // Login uses teldata, whose step list is picked by a ConnectType that was set to
                // the bastion's type.
                icode = Login();
                if (icode == 0) break;
            }
            return icode;
        }

        /// <summary>
        /// コマンドラインを1行単位で読み取りながら、保管先と出力先を切替えながら実行する。
        /// </summary>
        /// <returns></returns>
        private int SendCommandWithChangingLogFile()
        {
            //コマンドリストとログファイルリストの不整合チェック
            if (teldata.CmdList == null || teldata.LogList == null || (teldata.CmdList.Count != teldata.LogList.Count)) {
                return CEM.NeedToSameCntLogfilesAndCommands;
            }
            for (int i = 0; i < teldata.CmdList.Count; i++)
            {
                // Output of each command goes to the log file at the same index; ReturnLogFile
                // switches back after the loop.
                log.ChangeFile(teldata.LogList[i]);
                rc.Write(teldata.CmdList[i]); //コマンド送信
                rc.ReadLines();
            }
            log.ReturnLogFile();
            return 0;
        }

        /// <summary>
        /// 装置が受け付けるコマンドを送信する(単サーバ・複数行)
        /// </summary>
        /// <returns></returns>
        private int SendCommand()
        {
            // Splits on CRLF or LF; every line, including empty ones, is sent and its reply read
            // before the next.
            var arr = teldata.Command.Replace("\r\n", "\n").Split('\n');
            foreach (var strcnv in arr)
            {
                rc.Write(strcnv);  //コマンド送信
                rc.ReadLines();
            }
            return 0;
        }

        /// <summary>
        /// 装置が受け付けるコマンドを送信する(複数サーバ・1行毎に確認する)
        /// </summary>
        /// <returns></returns>
        private int SendCommandForConfig()
        {
            string Prompt = "";
            // Refreshes Prompt: sends an empty line, then takes the last line of the reply for
            // which isNull is false, trimmed, or the whole trimmed reply when it has no line
            // break.
            var func = new Action(() => {
                rc.Write("");
                string str = rc.ReadLines();
                if(str.Contains("\r\n") || str.Contains("\n"))
                {
                    string[] arr = str.Replace("\r\n", "\n").Split('\n');
                    Prompt = (arr.Where(c => !c.isNull()).LastOrDefault() ?? "").Trim();
                }
                else
                {
                    Prompt = str.Trim();
                }
            });
            var arr = teldata.Command.Replace("\r\n", "\n").Split('\n');
            // Under SmartStop the prompt is captured once before the first command.
            if(cfg.data.StopWay == (int)CESubscriber.SendConfCommand.SmartStop)
            {
                func();
            }
            string PreString = "";
            string PreCommand = "";
            // Lines for which isNull is true are not sent.
            foreach(var strcnv in arr.Where(c => !c.isNull()))
            {
                // Stop asks about every line, and answering No returns CancelConfig without
                // sending that line.
                if(cfg.data.StopWay == (int)CESubscriber.SendConfCommand.Stop)
                {
                    if (CEM.Q(CEM.AskSetCommands, strcnv.Trim()) == DialogResult.No)
                    {
                        return CEM.CancelConfig;
                    }
                }
                else if (cfg.data.StopWay == (int)CESubscriber.SendConfCommand.SmartStop)
                {
                    // The previous reply is stripped of the prompt and the echoed previous
                    // command, and anything left means the device printed something. For example,
                    // with Prompt "R1(config)#", previous command "interface X" and reply
                    // "interface X\r\nR1(config-if)#", the text "\r\nR1(config-if)#" remains, so
                    // the user is asked and Prompt becomes "R1(config-if)#".
                    if (!PreCommand.isNull() && !(String.IsNullOrWhiteSpace((String.IsNullOrEmpty(Prompt) ? PreString : PreString.Replace(Prompt, "")).Replace(PreCommand, ""))))
                    {
                        if (CEM.Q(CEM.AskSetCommands, strcnv.Trim()) == DialogResult.No)
                        {
                            return CEM.CancelConfig;
                        }
                        func();
                    }
                    // PreCommand is updated only under SmartStop, so the check above never fires
                    // in other modes.
                    PreCommand = strcnv.Trim();
                }
                rc.Write(strcnv);  //コマンド送信
                // This command's reply is kept as PreString for the next line's check.
                PreString = rc.ReadLines();
            }
            return 0;
        }

        /// <summary>
        /// ログイン
        /// </summary>
        /// <returns></returns>
        private int Login(CSRLdataList.TelnetData data = null)
        {
            if (data == null) data = teldata;
            SortableBindingList<ItemsLoginComDL> dl = null;
            // ConnectType 3 uses the console login steps; other types use the network login steps.
            if (data.ConnectType == 3) dl = data.DB.ConsoleLoginDL;
            else dl = data.DB.LoginDL;

            string receiveData = "";
            
            //認証情報の入力
            for (int i = 0; i < dl.Count; i++)
            {
                string readwait = dl[i].WaitProm;
                string send = GetsendData(dl, i, data);
                if (!String.IsNullOrEmpty(readwait))
                {
                    bool readWaitFlag = false;
                    // Waits up to TryCount reads for the step's wait text, sending an empty line
                    // after each miss to prompt more output.
                    for (int j = 0; j < cfg.data.TryCount; j++) {
                        receiveData = rc.ReadLines();
                        if (DebugMode) log.Write(receiveData);

                        if (receiveData.Contains(readwait)) { 
                            readWaitFlag = true;
                            break;
                        }
                        rc.Write("");
                    }
                    // Closes the link and returns FailToLogin; the caller's retry loop reopens it
                    // through Connect.
                    if (!readWaitFlag) {
                        rc.Close();
                        return CEM.FailToLogin;
                    }
                }
                // Steps with an empty WaitProm send without waiting.
                rc.Write(send);
            }
            //装置の表示行数制限を解除
            rc.Write(data.TermStop);
            receiveData = rc.ReadLines();
            return 0;
        }

        /// <summary>
        /// 情報の保管指示
        /// </summary>
        /// <returns></returns>
        private int ConfSave()
        {
            //認証情報の入力
            for (int i = 0; i < teldata.DB.WriteDL.Count; i++)
            {
                string readwait = teldata.DB.WriteDL[i].WaitProm;
                string send = GetsendData(teldata.DB.WriteDL, i);

                if (!String.IsNullOrEmpty(readwait))
                {
                    bool readWaitFlag = false;
                    for (int j = 0; j < cfg.data.TryCount; j++)
                    {
                        // Same wait pattern as Login, but a miss returns FailToWrite without
                        // closing the link.
                        if (rc.ReadLines().Contains(readwait))
                        {
                            readWaitFlag = true;
                            break;
                        }
                        rc.Write("");
                    }
                    if (!readWaitFlag) return CEM.FailToWrite;
                }
                rc.Write(send);
            }
            //読み捨て
            rc.ReadLines();
            rc.Write("");
            rc.ReadLines();
            return 0;
        }

        /// <summary>
        /// コマンドを送信する前に装置にコンフィグモードへの移行指示
        /// </summary>
        /// <returns></returns>
        private int ChangeConfigMode()
        {
            //認証情報の入力
            for (int i = 0; i < teldata.DB.ConfDL.Count; i++)
            {
                string readwait = teldata.DB.ConfDL[i].WaitProm;
                string send = GetsendData(teldata.DB.ConfDL, i);

                if (!String.IsNullOrEmpty(readwait))
                {
                    bool readWaitFlag = false;
                    for (int j = 0; j < cfg.data.TryCount; j++)
                    {
                        // A miss here returns FailToConfigMode, and CommonAction then skips the
                        // command step but still logs out.
                        if (rc.ReadLines().Contains(readwait))
                        {
                            readWaitFlag = true;
                            break;
                        }
                        rc.Write("");
                    }
                    if (!readWaitFlag) return CEM.FailToConfigMode;
                }
                rc.Write(send);
            }
            //読み捨て
            rc.ReadLines();
            rc.Write("");
            rc.ReadLines();
            return 0;
        }

        private string GetsendData(SortableBindingList<ItemsLoginComDL> dl,int index)
        {
            // Uses the session's own record for the ID and passwords.
            return GetsendData(dl, index, teldata);
        }

        private string GetsendData(SortableBindingList<ItemsLoginComDL> dl, int index, CSRLdataList.TelnetData data)
        {
            string send = "";
            // The step's Type is translated through COM.sendStr; a code outside 1 to 4 sends an
            // empty line.
            switch (COM.sendStr[dl[index].Type])
            {
                //文字列で指定された場合は指定の文字を送る
                case 1:
                    send = dl[index].SendProm;
                    break;
                //IDが指定された場合はID
                case 2:
                    send = data.ID;
                    break;
                //パスワードが指定された場合はパスワード
                case 3:
                    send = data.Pass;
                    break;
                // Sends the privileged password.
                case 4:
                    send = data.EnablePass;
                    break;
                //それ以外の場合は空文字
                default:
                    send = "";
                    break;
            }
            return send;
        }

        private BSremoteCom FactoryRemoteClass()
        {
            // SecureShell, and any other value, falls through to CSssh.
            if (teldata.ConnectType == (int)CESubscriber.ConnectType.Serial) { return new CsSerial(); }
            else if (teldata.ConnectType == (int)CESubscriber.ConnectType.Telnet) { return new Telnetclass(); }
            return new CSssh();
        }
    }
}
