/*
 * Abstract base for remote connections: subclasses supply state checks, reads, writes and closing,
 * and override one of the two Open overloads, TCP with credentials or a serial port with baud
 * rate, whose default bodies return 0 without connecting.
 */
using System;
using CommonClass;

namespace NetworkDesignAutomation.RemoteLogin
{
    public abstract class BSremoteCom :IDisposable
    {
        protected bool disposedValue = false; // 重複する呼び出しを検出するには
        internal abstract bool GetState(int waitCount = 10);
        internal abstract void Close();
        internal abstract int Write( string SendMsg = "");
        internal abstract string Read();
        internal abstract string ReadLines(bool canWriteLog = true);
        internal virtual int Open(string tcpIP, int tcpPort, string tcpID, string tcpPass, CSLogMulti log) { return 0; }
        internal virtual int Open(string portName, int bandRate, CSLogMulti log) { return 0; }
        // IDisposable
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Only marks the object disposed, so a repeat call does nothing; subclasses
                // holding resources override this.
                disposedValue = true;
            }
        }

		public void Dispose()
		{
			// このコードは、破棄可能なパターンを正しく実装できるように追加されました。
			Dispose(true);
		}

        protected BSremoteCom() { }
       
    }
}
