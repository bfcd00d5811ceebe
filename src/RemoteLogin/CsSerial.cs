/*
 * Drives a serial console connection for remote login. Open builds and opens the port, Write sends
 * one command line, and Read or ReadLines poll for the device's reply. Close and Dispose release
 * the port. After Open, each operation checks that the port object exists and is still open, and
 * returns a failure code or an empty string instead of throwing. Both reading methods poll in 50
 * ms steps, with the number of steps taken from the configured timeout, so a slow device is waited
 * for without blocking on the port itself.
 */
using System;
using System.Text;
using System.IO.Ports;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;
using System.Threading;
using CommonClass;

namespace NetworkDesignAutomation.RemoteLogin
{
    class CsSerial : BSremoteCom
    {
        /// <summary>
        /// Open creates this object even when opening fails, so the other members test it both for
        /// null and for IsOpen.
        /// </summary>
        private SerialPort serialPort;
        /// <summary>
        /// Kept from Open so that ReadLines can echo received text to the log.
        /// </summary>
        private CSLogMulti log;

        //-------------------------------------------------------------------------
        // Function   :Open
        //-------------------------------------------------------------------------
        internal override int Open(string portName, int bandRate, CSLogMulti log)
        {
            this.log = log;

            // ポート名,ボーレート,パリティビット,データビット,ストップビットを指定してシリアルポートの
            // インスタンスを生成
            serialPort = new System.IO.Ports.SerialPort(portName, bandRate, Parity.None, 8, StopBits.One);
            // 通信時の相手機器側の制御設定を無効化
            serialPort.Handshake = Handshake.None;
            // エンコードをUTF-8に指定。
            serialPort.Encoding = Encoding.UTF8;

            // ポートをオープンする。
            try
            {
                serialPort.Open();
            }
            catch (Exception)
            {
                // Any exception from opening is returned as the FailToConnect code rather than
                // thrown; 0 means the port is open.
                return (CEM.FailToConnect);
            }

            return (0);
        }
        //-------------------------------------------------------------------------
        // Function   :Close
        //-------------------------------------------------------------------------
        internal override void Close()
        {
            //オープン中の場合クローズする
            if ((serialPort != null) && (serialPort.IsOpen))
            {
                //ポートをクローズする。
                serialPort.Close();
            }
        }

        /// <summary>
        /// Checks the port waitCount times at 100 ms intervals and returns false as soon as it is
        /// found closed. For example, waitCount 30 keeps the caller for 3 seconds on a port that
        /// stays open, and waitCount 0 returns true at once if the port object exists.
        /// </summary>
        internal override bool GetState(int waitCount)
        {
            if (serialPort == null)
            {
                return (false);
            }

            for (int i = 0; i < waitCount; i++)
            {
                Thread.Sleep(100);
                if (!serialPort.IsOpen)
                {
                    return (false);
                }
            }

            return (true);
        }

        internal override int Write(string SendMsg = "")
        {
            if ((serialPort == null) || (!serialPort.IsOpen))
            {
                return (CEM.FailToWrite);
            }

            try
            {
                // A CR LF pair is appended so the device receives the text as one complete command
                // line; an empty SendMsg sends only the line ending.
                serialPort.Write(SendMsg + "\r\n");
            }
            catch (Exception)
            {
                return (CEM.FailToWrite);
            }

            return (0);
        }

        internal override string Read()
        {
            if ((serialPort == null) || (!serialPort.IsOpen))
            {
                return ("");
            }

            // Timeout is taken as seconds and split into 50 ms polls, so a Timeout of 10 gives 10
            // * 1000 / 50 = 200 polls.
            int waitCount = cfg.data.Timeout * 1000 / 50;
            string readData = "";

            try
            {
                for (int i = 0; i < waitCount; i++)
                {
                    // Mono blocks in ReadExisting while nothing has arrived, so it is called only with bytes waiting.
                    readData = serialPort.BytesToRead > 0 ? serialPort.ReadExisting() : "";
                    if (readData.Length > 0)
                    {
                        // Only the first non-empty chunk is returned, which may be just part of a
                        // longer reply; ReadLines keeps collecting instead.
                        break;
                    }
                    Thread.Sleep(50);
                }
                return (readData);
            }
            catch (Exception)
            {
                return (readData);
            }
        }

        internal override string ReadLines(bool LogFlag)
        {
            if ((serialPort == null) || (!serialPort.IsOpen))
            {
                return ("");
            }

            string ret = "";
            string readData = "";
            int waitCount = cfg.data.Timeout * 1000 / 50;
            // The first wait uses the full timeout and later waits use a sixth of it. With Timeout
            // 6, the first chunk gets 120 polls (6 s), and after that 20 polls (1 s) of silence
            // ends the reply.
            int waitCount2 = waitCount / 6;

            int i;
            while (true)
            {
                try
                {
                    for (i = 0; i < waitCount; i++)
                    {
                        // Mono blocks in ReadExisting while nothing has arrived, so it is called only with bytes waiting.
                        readData = serialPort.BytesToRead > 0 ? serialPort.ReadExisting() : "";
                        if (readData.Length > 0)
                        {
                            break;
                        }
                        Thread.Sleep(50);
                    }

                    //Return for TimeOut Error
                    if (readData.Length == 0)
                    {
                        // Reached once a whole wait passes with no data, which is the normal end
                        // of a reply, so everything gathered so far is returned.
                        return (ret);
                    }

                    ret += readData;
                    if (LogFlag)
                    {
                        log.Write(readData);
                    }

                    // Once the first chunk has arrived, the rest of the output is expected to
                    // follow quickly, so a shorter silence is enough to treat the reply as
                    // complete.
                    waitCount = waitCount2;
                }
                catch (Exception)
                {
                    // A port error ends reading but still returns the text collected before it.
                    return (ret);
                }
            }
        }

        #region IDisposable Support

        // 重複する呼び出しを検出するには
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls harmless, so the port is disposed only once.
            if (disposedValue)
                return;

            if (serialPort != null)
            {
                serialPort.Dispose();
            }
            disposedValue = true;
        }

        #endregion
    }
}
