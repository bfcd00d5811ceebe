/*
 * Implements a telnet client over a raw TcpClient stream. Open connects with a three-second wait
 * and resets the option table in the static TelCom, which every instance shares. Read and
 * ReadLines take chunks of up to 2048 bytes with NUL bytes removed. A chunk holding an IAC byte
 * goes through TelnetComRead, which parses commands and updates option states, then TelnetComSend,
 * which writes the replies, and TelnetText, which strips commands to leave the text. Write sends
 * each line in UTF-8 ending with a carriage return.
 */
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace NetworkDesignAutomation.RemoteLogin
{
	internal class Telnetclass : BSremoteCom
	{
		/// <summary>
		/// One negotiable option: name is passed to COM.StringtoCmd and compared with
		/// COM.CmdToString output; state 0 means nothing sent yet, 1 that the server sent DO first,
		/// 2 that negotiation was sent; SB holds the subnegotiation payload, empty for options
		/// without one.
		/// </summary>
		private class TelnetCommunicationData
		{
			public byte[] SB;

			public string name
			{
				get;
				set;
			}

			public int state
			{
				get;
				set;
			}

			public TelnetCommunicationData(string name)
			{
				this.name = name;
				state = 0;
				if (name == "terminal_type")
				{
					SB = new byte[6]
					{
						0,
						118,
						116,
						49,
						48,
						48
					};
				}
				else if (name == "window_size")
				{
					SB = new byte[4]
					{
						0,
						80,
						0,
						24
					};
				}
				else if (name == "terminal_speed")
				{
					SB = new byte[12]
					{
						0,
						51,
						56,
						52,
						48,
						48,
						44,
						51,
						56,
						52,
						48,
						48
					};
				}
				else
				{
					SB = new byte[0];
				}
			}
		}

		private static class TelCom
		{
			public static TelnetCommunicationData[] list;

			/// <summary>
			/// Option names the server raised that are not in list; each is refused with WONT on
			/// the next send and then cleared.
			/// </summary>
			public static List<string> RetStr = new List<string>();

			public static void Init()
			{
				list = new TelnetCommunicationData[5]
				{
					new TelnetCommunicationData("terminal_type"),
					new TelnetCommunicationData("terminal_speed"),
					new TelnetCommunicationData("suppress_go_ahead"),
					new TelnetCommunicationData("window_size"),
					new TelnetCommunicationData("echo")
				};
			}
		}

		private const byte cmdIAC = byte.MaxValue;

		private const byte ESC = 27;

		private const byte BEL = 7;

		private int MAX_BUFFER_SIZE = 2048;

		private CSLogMulti log;

		private NetworkStream ns;

		private TcpClient tcp;

		internal override int Open(string tcpIP, int tcpPort, string tcpID, string tcpPass, CSLogMulti log)
		{
			this.log = log;
			tcp = new TcpClient();
			TelCom.Init();
			try
			{
				// A refused connection also completes the wait handle, so it surfaces at GetStream
				// as FailToGetStream; only a wait beyond 3 s returns FailToConnect here.
				bool flag = tcp.BeginConnect(tcpIP, tcpPort, null, null).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(3.0));
				if (!flag)
				{
					return CEM.FailToConnect;
				}
			}
			catch (Exception ex)
			{
				if (UI.MDB.DebugFlag)
				{
					MessageBox.Show(ex.StackTrace);
				}
				return CEM.FailToConnect;
			}
			try
			{
				ns = tcp.GetStream();
				ns.ReadTimeout = 3000;
				ns.WriteTimeout = 3000;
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
			for (int i = 0; i < waitCount; i++)
			{
				Thread.Sleep(100);
				if (!tcp.Connected)
				{
					return false;
				}
			}
			return true;
		}

		internal override void Close()
		{
			// Nothing is closed once the socket reports it is no longer connected.
			if (!tcp.Connected)
			{
				return;
			}
			try
			{
				ns.Close();
				tcp.Close();
			}
			catch (Exception)
			{
			}
		}

		internal override int Write(string SendMsg = "")
		{
			byte[] data;

			data = Encoding.UTF8.GetBytes(SendMsg + "\r");
			try
			{
				ns.Write(data, 0, data.Length);
				return 0;
			}
			catch (Exception)
			{
				return CEM.FailToWrite;
			}
		}

		internal override string Read()
		{
			byte[] array;
			string text = "";
			// The first read waits the full configured Timeout (5 s gives 5000 ms); after data
			// arrives the timeout drops to a sixth (833 ms).
			int num = Property.cfg.data.Timeout * 1000;
			int readTimeout = num / 6;
			ns.ReadTimeout = num;
			array = new byte[MAX_BUFFER_SIZE];
			try
			{
				int num2 = ns.Read(array, 0, array.Length);
				if (num2 == 0)
				{
					return text;
				}
				ns.ReadTimeout = readTimeout;
				// Removing zero bytes also drops the unused tail of the freshly allocated buffer.
				List<byte> list = (from c in array
					where c != 0
					select c).ToList();
				// A single 255 (IAC) anywhere in the chunk sends the whole chunk to option
				// handling. The trace is returned only in DebugMode, followed by the chunk's text.
				if (list.Contains(byte.MaxValue))
				{
					string str = TelnetComRead(list);
					string str2 = TelnetComSend();
					if (Property.cfg.data.DebugMode)
					{
						text += str;
						text += str2;
					}
					text += TelnetText(list);
				}
				else
				{
					text += Encoding.UTF8.GetString(list.ToArray());
				}
				return text;
			}
			catch (Exception)
			{
				return text;
			}
		}

		internal override string ReadLines(bool LogFlag)
		{
			byte[] array;
			string text = "";
			string text2 = "";
			int num = Property.cfg.data.Timeout * 1000;
			int readTimeout = num / 6;
			ns.ReadTimeout = num;
			// Loops until the server closes (0 bytes) or a read times out; NetworkStream throws
			// IOException on timeout and the catch ends the loop.
			while (true)
			{
				array = new byte[MAX_BUFFER_SIZE];
				try
				{
					int num2 = ns.Read(array, 0, array.Length);
					if (num2 == 0)
					{
						break;
					}
					ns.ReadTimeout = readTimeout;
					List<byte> list = (from c in array
						where c != 0
						select c).ToList();
					if (list.Contains(byte.MaxValue))
					{
						text2 = TelnetComRead(list);
						if (LogFlag)
						{
							log.Write(text2);
						}
						text += text2;
						text2 = TelnetComSend();
						if (LogFlag)
						{
							log.Write(text2);
						}
						text += text2;
						text2 = TelnetText(list);
						if (LogFlag)
						{
							log.Write(text2);
						}
						text += text2;
					}
					else
					{
						text2 = Encoding.UTF8.GetString(list.ToArray());
						if (LogFlag)
						{
							log.Write(text2);
						}
						text += text2;
					}
					continue;
				}
				catch (Exception)
				{
					break;
				}
			}
			return text;
		}

		private string WriteByte(byte[] data)
		{
			ns.Write(data, 0, data.Length);
			return COM.DataToString(data, 2048);
		}

		/// <summary>
		/// Returns the nonzero bytes of a single read; a closed connection or an error yields
		/// whatever nonzero bytes are in the buffer, empty if none.
		/// </summary>
		private byte[] ReadByte()
		{
			byte[] array = new byte[MAX_BUFFER_SIZE];
			try
			{
				int num = ns.Read(array, 0, array.Length);
				if (num == 0)
				{
					return (from c in array
						where c != 0
						select c).ToArray();
				}
				return (from c in array
					where c != 0
					select c).ToArray();
			}
			catch (Exception)
			{
				return (from c in array
					where c != 0
					select c).ToArray();
			}
		}

		private string TelnetComSend()
		{
			List<byte> list = new List<byte>();
			list = new List<byte>();
			TelnetCommunicationData[] array = TelCom.list;
			foreach (TelnetCommunicationData telnetCommunicationData in array)
			{
				// State 0 sends WILL and DO, state 1 only WILL, both moving to 2 and skipping the
				// payload this time; state 2 sends IAC SB name, the payload and IAC SE when it has
				// one, so every later call sends it again.
				switch (telnetCommunicationData.state)
				{
				case 0:
					list.AddRange(COM.StringtoCmd("IAC", "WILL", telnetCommunicationData.name));
					list.AddRange(COM.StringtoCmd("IAC", "DO", telnetCommunicationData.name));
					telnetCommunicationData.state = 2;
					continue;
				case 1:
					list.AddRange(COM.StringtoCmd("IAC", "WILL", telnetCommunicationData.name));
					telnetCommunicationData.state = 2;
					continue;
				case 2:
					break;
				default:
					continue;
				}
				if (telnetCommunicationData.SB.Length != 0)
				{
					list.AddRange(COM.StringtoCmd("IAC", "SB", telnetCommunicationData.name));
					list.AddRange(telnetCommunicationData.SB.ToList());
					list.AddRange(COM.StringtoCmd("IAC", "SE"));
				}
			}
			foreach (string item in TelCom.RetStr)
			{
				list.AddRange(COM.StringtoCmd("IAC", "WONT", item));
			}
			TelCom.RetStr.Clear();
			return "Send\r\n" + WriteByte(list.ToArray()) + "\r\n";
		}

		private string TelnetComRead(List<byte> resBytes)
		{
			string text = "";
			string text2 = "";
			string text3 = "";
			// text2 is a trace of every byte as its COM name.
			foreach (byte b in resBytes)
			{
				text2 = text2 + COM.CmdToString(b) + " ";
			}
			for (int i = 0; i < resBytes.Count; i++)
			{
				if (!(COM.CmdToString(resBytes[i]) == "IAC"))
				{
					continue;
				}
				// An IAC in the last two bytes has no complete command and ends parsing.
				if (i + 2 >= resBytes.Count)
				{
					break;
				}
				text3 = COM.CmdToString(resBytes[i + 1]);
				text = COM.CmdToString(resBytes[i + 2]);
				if (text3 == "SB")
				{
					// For SB, i is advanced until the SE name is read, so the subnegotiation body
					// is not parsed as commands.
					while (text3 != "SE")
					{
						i++;
						if (i >= resBytes.Count)
						{
							break;
						}
						text3 = COM.CmdToString(resBytes[i]);
					}
					continue;
				}
				bool flag = false;
				for (int j = 0; j < TelCom.list.Length; j++)
				{
					if (text == TelCom.list[j].name)
					{
						flag = true;
						// Only DO on an option still at state 0 moves it to 1, so the next send
						// answers with WILL alone; other commands on known options change nothing.
						// Example: IAC DO echo with echo at 0 sets it to 1.
						if (!(text3 == "DO") || TelCom.list[j].state != 0)
						{
							break;
						}
						TelCom.list[j].state = 1;
						break;
					}
				}
				if (!flag)
				{
					// Unknown names are added each time they appear, so one option raised twice is
					// refused twice.
					TelCom.RetStr.Add(text);
				}
			}
			return "Received\r\n" + text2 + "\r\n";
		}

		private static string TelnetText(List<byte> resBytes)
		{
			List<byte> data = new List<byte>();
			for (int i = 0; i < resBytes.Count; i++)
			{
				// Example: bytes IAC DO x A B keep A and B, since the else branch skips IAC and
				// two more (i += 2 plus the loop step); for IAC SB ... SE the inner loop stops on
				// SE and the loop step passes it.
				if (resBytes[i] != cmdIAC)
				{
					data.Add(resBytes[i]);
				}
				else if (i + 1 < resBytes.Count && COM.CmdToString(resBytes[i + 1]) == "SB")
				{
					while (i < resBytes.Count && COM.CmdToString(resBytes[i]) != "SE")
					{
						i++;
					}
				}
				else
				{
					i += 2;
				}
			}
			return Encoding.UTF8.GetString(data.ToArray());
		}

		protected virtual void Dispose(bool disposing)
		{
			// Guarded by disposedValue so a second call does nothing.
			if (disposedValue)
			{
				return;
			}

			if (ns != null)
			{
				ns.Dispose();
			}
			if (tcp != null)
			{
				tcp.Dispose();
			}
			disposedValue = true;
		}
	}
}
