// Stand-in helper shared (as linked source, internal) by the Office interop stand-ins in stubs/:
// writes and reads the plain text record the stand-ins save instead of .xlsx/.pptx/.vsdx files.
// A header line, then one line per item, tab-separated: the item kind first, then key=value fields
// (tabs, newlines and backslashes in values are escaped as \t, \n, \r, \\).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace OfficeStandIn
{
	internal static class StubText
	{
		public static string Num(double v) => v.ToString("0.###", CultureInfo.InvariantCulture);

		public static float ParseNum(string s) => s == null ? 0f : float.Parse(s, CultureInfo.InvariantCulture);

		public static string Hex(int rgb) => "0x" + rgb.ToString("X6");

		public static int ParseHex(string s) => s == null ? 0 : int.Parse(s.Substring(2), NumberStyles.HexNumber);

		/// <summary>Builds one record line from the kind and key/value pairs; null values are left out.</summary>
		public static string Line(string kind, params string[] kv)
		{
			var sb = new StringBuilder(kind);
			for (int i = 0; i + 1 < kv.Length; i += 2)
			{
				if (kv[i + 1] == null) continue;
				sb.Append('\t').Append(kv[i]).Append('=').Append(Esc(kv[i + 1]));
			}
			return sb.ToString();
		}

		/// <summary>Splits a record line; the kind is returned under the key "".</summary>
		public static Dictionary<string, string> Parse(string line)
		{
			var d = new Dictionary<string, string>();
			var parts = line.Split('\t');
			d[""] = parts[0];
			for (int i = 1; i < parts.Length; i++)
			{
				int eq = parts[i].IndexOf('=');
				if (eq > 0) d[parts[i].Substring(0, eq)] = Unesc(parts[i].Substring(eq + 1));
			}
			return d;
		}

		public static string Get(this Dictionary<string, string> d, string key) => d.TryGetValue(key, out var v) ? v : null;

		/// <summary>Writes the record; its first line names what it records, e.g. "# Office stand-in record: Excel workbook".</summary>
		public static void Write(string file, string what, IEnumerable<string> lines) =>
			File.WriteAllLines(file, new[] { Header + what }.Concat(lines), new UTF8Encoding(false));

		/// <summary>Reads a record written by Write; any other file (a real Office file) cannot be opened, as Office would fail on a file it does not know.</summary>
		public static string[] Read(string file, string what)
		{
			var lines = File.ReadAllLines(file, Encoding.UTF8);
			if (lines.Length == 0 || lines[0] != Header + what) throw new IOException(file + " is not an Office stand-in record of a " + what);
			return lines.Skip(1).ToArray();
		}

		const string Header = "# Office stand-in record: ";

		static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");

		static string Unesc(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}
}
