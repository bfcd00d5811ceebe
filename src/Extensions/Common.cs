/*
 * Extension helpers that save and load a DataSet as XML files, tidy DataTables and Lists, and read
 * or compare loosely typed values. SaveData and LoadData pass the file and Common.GLN.word through
 * COM.GetEncryptFile and COM.GetDecryptFile around the XML step, while the Back variants read and
 * write plain XML; all four return 0 on success or a Common.CEM code otherwise, and rethrow when
 * UI.MDB.testFlag or DebugFlag is set. The List helpers get the F property through
 * GetValueWithProperty and test it with Comp or CompInt, so items without an F property are never
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Topology;

namespace NetworkDesignAutomation.Extensions
{
	public static class DataSetExtentions {
		/// <summary>
		/// Returns NdCancelAction for a null or empty name, deletes any old file, creates the
		/// folder, then serializes the DataSet.
		/// </summary>
		public static int SaveData(this DataSet DS, string filename) {
			System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(DataSet));
			if (string.IsNullOrEmpty(filename)) return Common.CEM.NdCancelAction;
			string key = Common.GLN.word;

			try {
				if (System.IO.File.Exists(filename)) System.IO.File.Delete(filename);
				COM.MakeFolder(COM.GetFolder(filename));

				System.IO.TextWriter tw = new System.IO.StreamWriter(filename);
				ser.Serialize(tw, DS);
				// Close flushes the StreamWriter's buffer, so the XML is complete on disk before
				// COM.GetEncryptFile is called on the same path.
				tw.Close();
				COM.GetEncryptFile(filename, key);

				return 0;
			}
			catch (Exception ex) {
				Console.WriteLine("データ保存が例外処理で失敗しました。\r\n{0}", ex);
				// In test or debug mode the bare throw keeps the original stack trace; otherwise
				// the caller only sees FailWriteData.
				if (UI.MDB.testFlag || UI.MDB.DebugFlag) throw;
				return Common.CEM.FailWriteData;
			}
		}

		/// <summary>
		/// Returns CannotFindFile if the source file is missing, or if no file exists at
		/// COM.GetDecryptoFileName(filename) after COM.GetDecryptFile runs; returns 13005 when
		/// ReadXml throws.
		/// </summary>
		public static int LoadData(this DataSet DS, string filename) {
			int iRC = 0;
			if (!(System.IO.File.Exists(filename))) {
				return Common.CEM.CannotFindFile;
			}
			string key = Common.GLN.word;
			COM.GetDecryptFile(filename, key);
			string file = COM.GetDecryptoFileName(filename);
			if (!System.IO.File.Exists(file)) {
				return Common.CEM.CannotFindFile;
			}

			try {
				// Clear drops the rows of every table but keeps their schema, so ReadXml loads
				// into the existing tables instead of adding to the old rows.
				DS.Clear();
				DS.ReadXml(file);
				iRC = 0;
			}
			catch (Exception) {
				if (UI.MDB.testFlag || UI.MDB.DebugFlag) throw;
				iRC = 13005;
			}
			finally {
				// The finally block runs on success, on the 13005 path and on the rethrow, so the
				// file read by ReadXml is deleted in each case.
				COM.DeleteFile(file);
			}

			return iRC;
		}


		/// <summary>
		/// Same steps as SaveData except that no encryption call follows, so the file stays plain
		/// XML that LoadDataBack can read directly.
		/// </summary>
		public static int SaveDataBack(this DataSet DS, string filename) {
			System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(DataSet));
			if (string.IsNullOrEmpty(filename)) return Common.CEM.NdCancelAction;
			try {
				if (System.IO.File.Exists(filename)) {
					System.IO.File.Delete(filename);
				}
				COM.MakeFolder(COM.GetFolder(filename));
				System.IO.TextWriter tw = new System.IO.StreamWriter(filename);
				ser.Serialize(tw, DS);
				tw.Close();

				return 0;
			}
			catch (Exception ex) {
				Console.WriteLine("データ保存が例外処理で失敗しました。\r\n{0}", ex);
				if (UI.MDB.testFlag || UI.MDB.DebugFlag) throw;
				return Common.CEM.FailWriteData;
			}
		}

		/// <summary>
		/// Reads filename itself with no decrypt step and returns FailDataLoad instead of 13005 on
		/// a read error.
		/// </summary>
		public static int LoadDataBack(this DataSet DS, string filename) {
			if (!System.IO.File.Exists(filename)) {
				return Common.CEM.CannotFindFile;
			}
			try {
				DS.Clear();
				DS.ReadXml(filename);
				return 0;
			}
			catch (Exception) {
				if (UI.MDB.testFlag || UI.MDB.DebugFlag) throw;
				return Common.CEM.FailDataLoad;
			}
		}

		/// <summary>
		/// Linear scan with exact, case-sensitive name matching; returns null when no table
		/// matches.
		/// </summary>
		public static DataTable GetTableWithName(this DataSet ds, string TableName) {
			foreach (DataTable DT in ds.Tables) {
				if (DT.TableName == TableName) {
					return DT;
				}
			}
			return null;
		}
	}

	public static class ExtensionsDataTable
	{
		public static bool DtNull(this DataTable dt) {
			if (dt == null) return true;
			if (dt.Rows.Count == 0) return true;
			return false;
		}

		/// <summary>
		/// Cells are compared as strings, so "10" sorts before "9", and DBNull cells become "" and
		/// come first. The sorted copy's values are then written back into the existing row
		/// objects, so references to rows stay valid but their contents move.
		/// </summary>
		public static void Sort(this DataTable dt, string label) {
			if (DtNull(dt)) return;
			var q = dt.AsEnumerable().AsParallel()
				.OrderBy(c => {
					return c[label]?.ToString();
				}).CopyToDataTable();

			for (int i = 0; i < q.Rows.Count; i++) {
				dt.Rows[i].ItemArray = q.Rows[i].ItemArray;
			}
		}
		/// <summary>
		/// Same as Sort in descending order, so empty cells end up last.
		/// </summary>
		public static void SortRev(this DataTable dt, string label) {
			if (DtNull(dt)) return;
			var q = dt.AsEnumerable().AsParallel()
				.OrderByDescending(c => {
					return c[label]?.ToString();
				}).CopyToDataTable();

			for (int i = 0; i < q.Rows.Count; i++) {
				dt.Rows[i].ItemArray = q.Rows[i].ItemArray;
			}
		}

		/// <summary>
		/// Does nothing if the table is empty or lacks the F column. The query restarts after each
		/// removal because removing rows while enumerating the same table would throw. Rows.Remove
		/// takes rows out entirely rather than marking them Deleted.
		/// </summary>
		public static void DeleteRow(this DataTable dt) {
			if (DtNull(dt)) return;
			if (!dt.Columns.Contains(Common.GLN.F)) return;

			DataRow Row = dt.AsEnumerable()
				.FirstOrDefault(c => { return c[Common.GLN.F].CompInt(Common.TF.Del); });

			while (Row != null) {
				dt.Rows.Remove(Row);
				Row = dt.AsEnumerable()
				.FirstOrDefault(c => { return c[Common.GLN.F].CompInt(Common.TF.Del); });
			}
		}

		public static void DebugAllData(this DataTable dt) {
			foreach (DataRow R in dt.Rows) {
			}
		}
	}

	public static class ExtensionsList
	{
		/// <summary>
		/// Nullあるいは0件はTrue
		/// </summary>
		public static bool Null<T>(this List<T> list) {
			if (list == null) return true;
			if (list.Count == 0) return true;
			return false;
		}

		/// <summary>
		/// Nullあるいは0件はFalse
		/// </summary>
		public static bool NotNull<T>(this List<T> list) {
			return !Null(list);
		}

		public static bool ListNull<T>(this List<T> list) {
			return Null(list);
		}

		/// <summary>
		/// Fプロパティがある場合にDelete = 99の行を削除
		/// </summary>
		public static void RemoveItemsWithDeleteFlag<T>(this List<T> list) {
			if (list.Null()) return;
			int deleteFlag = Common.TF.Del;
			T item = list.FirstOrDefault(c => { return c.GetValueWithProperty(Common.GLN.F).CompInt(deleteFlag); });

			while (item != null) {
				list.Remove(item);
				item = list.FirstOrDefault(c => { return c.GetValueWithProperty(Common.GLN.F).CompInt(deleteFlag); });
			}
		}

		/// <summary>
		/// エラーフラグが立っているデータが、存在したらHasErrorを返す
		/// </summary>
		public static int CheckErrFlag<T>(this List<T> list) {
			if (list.Null()) return Common.CEM.NoValidData;
			if (list.Any(c => { return !c.GetValueWithProperty(Common.GLN.F).Comp(0); })) {
				return Common.CEM.HasError;
			}
			return 0;
		}

		/// <summary>
		/// 双方向のポート追加
		/// </summary>
		public static void AddDualPort(this List<ItemsSummarizePortDL> list, ItemsSummarizePortDL port) {
			if (port == null) return;
			if (list.Any(c => { return c.SrcHostPort == port.SrcHostPort || c.DstHostPort == port.SrcHostPort; })) return;

			var port2 = new ItemsSummarizePortDL() {
				LineState = 2,
				DstPortID = port.SrcPortID,
				SrcPortID = port.DstPortID,
				LiID = port.LiID,
				LineType1 = port.LineType1,
				LineType2 = port.LineType2,
				Speed = port.Speed,
				LineIDs = port.LineIDs
			};
			list.Add(port);
			list.Add(port2);
		}
	}

	public static class ObjectExtentions
	{
		/// <summary>
		/// Two nulls are equal and one null is not. Otherwise values match by ToString, so 1 and
		/// "1" compare equal.
		/// </summary>
		public static bool Comp(this object obj1, object obj2) {
			if (obj1 == null && obj2 == null) return true;
			if (obj1 == null && obj2 != null) return false;
			if (obj1 != null && obj2 == null) return false;
			if (obj1?.ToString() == obj2?.ToString()) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// The text is parsed as a packed 32-bit ARGB int, so "-16777216" (0xFF000000) gives opaque
		/// black. Non-numeric text gives default(Color).
		/// </summary>
		public static Color GetColor(this object obj) {
			if (obj.isNull()) return default(Color);
			if (int.TryParse(obj.ToString(), out int num)) {
				return Color.FromArgb(num);
			}

			return default(Color);
		}

		/// <summary>
		/// objをstringにして包含判定
		/// </summary>
		public static bool Contains(this object obj, string comp) {
			if (obj.isNull()) return false;
			return obj.ToString().Contains(comp);
		}

		/// <summary>
		/// int型で比較判定
		/// </summary>
		public static bool CompInt(this object obj, int num) {
			if (obj.isNull()) return false;
			if (int.TryParse(obj.ToString(), out int n)) {
				if (num == n) {
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// pnameの値をvalに設定し、objを返す
		/// キャストがされているため、set出来ない場合はnullが返る
		/// </summary>
		public static object SetValueWithProperty(this object obj, string pname, object val) {
			PropertyInfo prop = obj.GetType().GetProperty(pname);
			if (prop == null) return null;
			if (!prop.CanWrite) return null;

			if (val.isNull() && prop.PropertyType == typeof(int)) prop.SetValue(obj, 0);
			else prop.SetValue(obj, val);

			return obj;
		}

		/// <summary>
		/// nameに含まれる文字列のプロパティの値を返す。
		/// </summary>
		public static object GetValueWithProperty(this object obj, string pname) {
			// A null result can mean either a missing property or a property whose value is null.
			PropertyInfo prop = obj.GetType().GetProperty(pname);
			if (prop == null) return null;

			return prop.GetValue(obj);
		}

		public static void DebugElements(this object obj) {
			Type type = obj.GetType();
			PropertyInfo[] properties = type.GetProperties();
			if (properties == null) return;
			foreach (var property in properties) {
			}
		}

		public static float ParseEx(this object obj, float defaultVal) {
			if (obj == null) return defaultVal;
			if (float.TryParse(obj.ToString(), out float num)) {
				return num;
			}
			return defaultVal;
		}

		/// <summary>
		/// The overload is picked by the type of defaultVal: ParseEx(0) parses an int and
		/// ParseEx(0f) parses a float.
		/// </summary>
		public static int ParseEx(this object obj, int defaultVal) {
			if (obj == null) return defaultVal;
			if (int.TryParse(obj.ToString(), out int num)) {
				return num;
			}
			return defaultVal;
		}


		/// <summary>
		/// DBNull also yields "" because its ToString is empty.
		/// </summary>
		public static string ValStr(this object obj) {
			if (obj == null) return "";
			return obj.ToString();
		}
	}

	public static class ExtentionsDataGridViewCell
	{

		/// <summary>
		/// Returns "" for a null cell and also for a null Value.
		/// </summary>
		public static string ValStr(this DataGridViewCell cell) {
			if (cell == null) return "";
			return cell.Value?.ToString() ?? "";
		}
	}
}
