/*
 * Sends log text to two sinks at once: a UTF-8 file through the public StreamWriter and a
 * RichTextBox appended on the UI thread through FormLogConsole.OnUI. ChangeFile redirects writing
 * to another file, overwriting it. ReturnLogFile reopens the constructor's file in append mode, so
 * output resumes there without losing earlier lines. A null writer or console is skipped.
 */
using System.IO;
using System.Windows.Forms;
using System.Text;
using CommonClass;
namespace NetworkDesignAutomation.RemoteLogin
{
	class CSLogMulti
	{
		public StreamWriter sw;
		public RichTextBox console;
		public string masterLogFile = "";
		public CSLogMulti(string FileName, RichTextBox console)//コンストラクタ
		{
			if(sw != null) { Close(); }//新規ファイル作成時ならファイルを閉じておく
			if(CommonClass.ExtensionsString.NotNull(FileName))//ファイル名がNULLでなければ
			{//書き込みファイル名を定義
				// The false argument overwrites any existing file of the same name.
				this.sw = new StreamWriter(FileName, false, Encoding.GetEncoding("utf-8"));
			}
            this.console = console;
			this.masterLogFile = FileName;
		}
        public void ChangeFile(string FileName)
        {
            if (sw != null) {  sw.Close(); }//新規ファイル作成時ならファイルを閉じておく
            this.sw = new StreamWriter(FileName, false, Encoding.GetEncoding("utf-8"));
        }
        public void ReturnLogFile()
        {
            if (CommonClass.ExtensionsString.Null(masterLogFile)) { return; }
            if (sw != null) { Close(); }//新規ファイル作成時ならファイルを閉じておく

            this.sw = new StreamWriter(masterLogFile, true, Encoding.GetEncoding("utf-8"));
        }
        public void Close()
		{
			if(sw == null) { return; }
			sw.Close();
			this.sw = null;
        }
		public void Write(string LogLine)
		{
            if (sw != null) { sw.Write(LogLine.TrimCR()); }
            if (console != null)
            {
                FormLogConsole.OnUI(() => {
                console.Focus();
                // Line breaks in the console copy are reduced to bare newlines.
                console.AppendText(LogLine.TrimCR().Replace("\r\n", "\n"));
                });
            }
        }
		public void WriteLine(string LogLine)
		{
            // Each entry written by this method is preceded by a blank line, in both the file and
            // the console.
            if (sw != null) { sw.WriteLine(""); sw.WriteLine(LogLine.TrimCR()); }
            if (console != null)
            {
                FormLogConsole.OnUI(() => {
                console.Focus();
                console.AppendText("\n");
                console.AppendText(LogLine.TrimCR() + "\n");
                });
            }
        }
	}
}
