/*
 * Opens an SSH session with password authentication through SSH.NET and wraps an interactive shell
 * stream in a reader and an auto-flushing writer. Open must return 0 before GetState, Write, Read
 * or ReadLines run, since they all use the client and streams it creates; Close disposes them.
 */
using NetworkDesignAutomation.Common;
using Renci.SshNet;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace NetworkDesignAutomation.RemoteLogin
{
	internal class CSssh : BSremoteCom
	{
		private SshClient ssh;

		private ShellStream shellStream;

		private StreamReader streamReader;

		private StreamWriter streamWriter;

		private CSLogMulti log;

		internal override int Open(string tcpIP, int tcpPort, string tcpID, string tcpPass, CSLogMulti log)
		{
			this.log = log;
			// An empty user ID is refused with its own code before any network work.
			if (tcpID == "")
			{
				return CEM.NeedToIDForSSH;
			}
			ConnectionInfo connectionInfo;
			try
			{
				connectionInfo = new ConnectionInfo(tcpIP, tcpPort, tcpID, new AuthenticationMethod[1]
				{
					new PasswordAuthenticationMethod(tcpID, tcpPass)
				});
			}
			catch (Exception)
			{
				return CEM.FailToConnect;
			}
			ssh = new SshClient(connectionInfo);
			// The 3-second timeout bounds the Connect call below.
			ssh.ConnectionInfo.Timeout = TimeSpan.FromSeconds(3.0);
			try
			{
				ssh.Connect();
				if (!ssh.IsConnected)
				{
					return CEM.FailToConnect;
				}
			}
			catch (Exception)
			{
				return CEM.FailToConnect;
			}
			try
			{
				// Empty terminal name, 80 columns by 24 rows, 800 by 600 pixels, 1024-byte buffer.
				shellStream = ssh.CreateShellStream(string.Empty, 80u, 24u, 800u, 600u, 1024);
				streamReader = new StreamReader(shellStream);
				// AutoFlush pushes each WriteLine to the shell at once, with no separate Flush.
				streamWriter = new StreamWriter(shellStream)
				{
					AutoFlush = true
				};
			}
			catch (Exception ex)
			{
				if (UI.MDB.DebugFlag)
				{
					MessageBox.Show(ex.StackTrace);
				}
				return CEM.FailToGetStream;
			}
			return 0;
		}

		internal override bool GetState(int waitCount)
		{
			// Checks every 100 ms and stops at the first disconnect; with waitCount 10 a live
			// session returns true after about one second, and 0 returns true at once.
			for (int i = 0; i < waitCount; i++)
			{
				Thread.Sleep(100);
				if (!ssh.IsConnected)
				{
					return false;
				}
			}
			return true;
		}

		internal override void Close()
		{
			try
			{
				streamWriter.Dispose();
				streamReader.Dispose();
				shellStream.Dispose();
				ssh.Dispose();
			}
			catch (Exception)
			{
			}
		}

		internal override int Write(string SendMsg = "")
		{
			try
			{
				streamWriter.WriteLine(SendMsg);
				return 0;
			}
			catch (Exception)
			{
				return CEM.FailToWrite;
			}
		}

		internal override string Read()
		{
			string text = "";
			// Polls every 50 ms; Timeout 5 gives 100 polls, about 5 seconds, before an empty
			// result.
			int num = Property.cfg.data.Timeout * 1000 / 50;
			int num2 = num / 6;
			try
			{
				for (int i = 0; i < num; i++)
				{
					if (shellStream.Length > 0)
					{
						break;
					}
					Thread.Sleep(50);
				}
				if (shellStream.Length == 0)
				{
					return text;
				}
				text += streamReader.ReadToEnd();
				num = num2;
				return text;
			}
			catch (Exception)
			{
				return text;
			}
		}

		internal override string ReadLines(bool LogFlag)
		{
			string text = "";
			string text2 = "";
			int num = Property.cfg.data.Timeout * 1000 / 50;
			int num2 = num / 6;
			// After each chunk the wait drops to a sixth, e.g. 100 to 16 polls (about 0.8 s), and
			// the loop ends at the first wait that finds nothing or at any exception.
			while (true)
			{
				try
				{
					int num3;
					for (num3 = 0; num3 < num; num3++)
					{
						if (shellStream.Length > 0)
						{
							break;
						}
						Thread.Sleep(50);
					}
					if (shellStream.Length == 0)
					{
						break;
					}
					text2 = streamReader.ReadToEnd();
					text += text2;
					if (LogFlag)
					{
						log.Write(text2);
					}
					num = num2;
					continue;
				}
				catch (Exception)
				{
					break;
				}
			}
			return text;
		}
	}
}
