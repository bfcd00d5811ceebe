// Stand-in for Microsoft.Office.Interop.Excel (the Excel COM interop assembly) with only the types,
// members and enum values NetworkDesignAutomation uses. It keeps in memory what the code draws
// (workbooks, sheets, cell values, borders, shapes with kind/name/text/position/size/colours,
// connectors with both ends, groups) and on Save/SaveAs writes that as a plain text file, one line per
// item (see stubs/Shared/StubText.cs; the shapes are in StubShapes.cs); Open reads such a file back. No drawing engine: AutoSize does
// not measure text; glued connector ends follow their shapes, and RerouteConnections re-reads them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using OfficeStandIn;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10, xlInsideHorizontal = 12 }

	public enum XlBorderWeight { xlThin = 2, xlThick = -4138 }

	public enum XlLineStyle { xlContinuous = 1 }

	public enum XlOartHorizontalOverflow { xlOartHorizontalOverflowOverflow = 0 }

	public enum XlOartVerticalOverflow { xlOartVerticalOverflowOverflow = 0 }

	public class Application
	{
		public bool ScreenUpdating { get; set; } = true;
		public bool Visible { get; set; }
		public Workbooks Workbooks { get; } = new Workbooks();

		/// <summary>
		/// Does nothing in this stub, whereas Excel's Quit closes the application.
		/// </summary>
		public void Quit() { }
	}

	public class Workbooks
	{
		public Workbook Add(object Template = null)
		{
			var wb = new Workbook();
			wb.Sheets.Add(); // a new workbook has one sheet
			return wb;
		}

		public Workbook Open(string Filename)
		{
			var wb = new Workbook { FullName = Filename };
			Worksheet ws = null;
			var shapes = new ShapeReader<Shape, GroupShapes, ConnectorFormat>();
			foreach (var line in StubText.Read(Filename, "Excel workbook"))
			{
				var d = StubText.Parse(line);
				switch (d[""])
				{
					case "sheet": ws = (Worksheet)(object)wb.Sheets.Add(); ws.Name = d.Get("name"); break;
					case "column": ws.ColumnWidths[int.Parse(d.Get("col"))] = StubText.ParseNum(d.Get("width")); break;
					case "cell": ws.Values[d.Get("ref")] = d.Get("value"); break;
					case "border": ws.RestoreBorder(d); break;
					case "shape": shapes.Add(ws.Shapes, d); break;
				}
			}
			shapes.Finish();
			return wb;
		}
	}

	public class Workbook
	{
		internal string FullName;

		public Workbook() { Sheets = new Sheets(this); }

		public Sheets Sheets { get; }
		public Sheets Worksheets => Sheets;

		public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
		{
			if (Filename is string f) FullName = f;
			if (SaveChanges is bool b && b) Save();
		}

		public void Save() => StubText.Write(FullName, "Excel workbook", Sheets.Cast<Worksheet>().SelectMany(ws => ws.Record()));

		public void SaveAs(object Filename)
		{
			FullName = (string)Filename;
			Save();
		}
	}

	public class Sheets : IEnumerable
	{
		readonly Workbook book;
		internal readonly List<Worksheet> List = new List<Worksheet>();

		internal Sheets(Workbook book) { this.book = book; }

		/// <summary>Adds a sheet named SheetN after the others and returns it (as object, like the interop).</summary>
		public dynamic Add(object Before = null, object After = null, object Count = null, object Type = null)
		{
			// Before, After, Count and Type are ignored in this stub, so each call adds exactly
			// one sheet at the end; Excel honours those arguments and by default inserts the new
			// sheet before the active one.
			int n = List.Count + 1;
			while (List.Any(s => s.Name == "Sheet" + n)) n++;
			var ws = new Worksheet { Name = "Sheet" + n };
			List.Add(ws);
			return ws;
		}

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
	}

	public class Worksheet
	{
		internal const float DefaultRowHeight = 15f;
		internal float DefaultColumnWidth = 8.43f;
		internal readonly Dictionary<int, float> ColumnWidths = new Dictionary<int, float>();
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
		internal readonly List<Range> BorderedRanges = new List<Range>();

		public Worksheet()
		{
			Shapes = new Shapes();
			Cells = new Range(this, 1, 1, 1048576, 16384);
			Columns = new Range(this, 1, 1, 1048576, 16384) { IsColumns = true };
			Range = new RangeAccessor(this);
		}

		public string Name { get; set; }
		public Range Cells { get; }
		public Range Columns { get; }
		/// <summary>Range[Cell1, Cell2]: the block spanned by two cell ranges.</summary>
		public RangeAccessor Range { get; }
		public Shapes Shapes { get; }

		/// <summary>
		/// Does nothing in this stub, whereas Excel makes this sheet the active one.
		/// </summary>
		public void Activate() { }

		internal float ColumnWidth(int c) => ColumnWidths.TryGetValue(c, out var w) ? w : DefaultColumnWidth;

		/// <summary>Column width in points from the width in characters (7 px per character + 5 px padding, 0.75 pt per px).</summary>
		internal float ColumnPoints(int c) => ((int)(ColumnWidth(c) * 7 + 0.5f) + 5) * 0.75f;

		internal void RestoreBorder(Dictionary<string, string> d)
		{
			var rc = d.Get("range").Replace(":", "").Split('R', 'C').Where(x => x != "").Select(int.Parse).ToArray();
			var r = rc.Length == 2 ? new Range(this, rc[0], rc[1], rc[0], rc[1]) : new Range(this, rc[0], rc[1], rc[2], rc[3]);
			if (d.Get("style") != null) r.Borders.LineStyle = System.Enum.Parse(typeof(XlLineStyle), d.Get("style"));
			if (d.Get("color") != null) r.Borders.Color = StubText.ParseHex(d.Get("color"));
			foreach (var w in d.Get("weights").Split(',').Where(x => x != ""))
				r.Borders[(XlBordersIndex)System.Enum.Parse(typeof(XlBordersIndex), w.Split(':')[0])].Weight = System.Enum.Parse(typeof(XlBorderWeight), w.Split(':')[1]);
		}

		internal IEnumerable<string> Record()
		{
			yield return StubText.Line("sheet", "name", Name);
			foreach (var c in ColumnWidths.OrderBy(c => c.Key)) yield return StubText.Line("column", "col", c.Key.ToString(), "width", StubText.Num(c.Value));
			foreach (var v in Values) yield return StubText.Line("cell", "ref", v.Key, "value", v.Value?.ToString() ?? "");
			foreach (var r in BorderedRanges) yield return r.Borders.Record(r);
			foreach (var s in Shapes.List) foreach (var l in s.Record(null)) yield return l;
		}
	}

	public class RangeAccessor
	{
		readonly Worksheet sheet;

		internal RangeAccessor(Worksheet sheet) { this.sheet = sheet; }

		public Range this[object Cell1, object Cell2 = null]
		{
			get
			{
				var a = (Range)Cell1;
				var b = (Range)(Cell2 ?? Cell1);
				return new Range(sheet, System.Math.Min(a.R1, b.R1), System.Math.Min(a.C1, b.C1), System.Math.Max(a.R2, b.R2), System.Math.Max(a.C2, b.C2));
			}
		}
	}

	/// <summary>A block of cells from row R1/column C1 to R2/C2 (1-based), with Excel's point geometry.</summary>
	public class Range
	{
		readonly Worksheet sheet;
		internal readonly int R1, C1, R2, C2;
		internal bool IsColumns;
		Borders borders;

		internal Range(Worksheet sheet, int r1, int c1, int r2, int c2)
		{
			this.sheet = sheet;
			R1 = r1; C1 = c1; R2 = r2; C2 = c2;
		}

		internal string Ref => "R" + R1 + "C" + C1 + (R1 == R2 && C1 == C2 ? "" : ":R" + R2 + "C" + C2);

		/// <summary>Cells[row, column] relative to this range; on Columns, [n] is the n-th column.</summary>
		public Range this[object Row, object Column = null]
		{
			get
			{
				if (Column == null && IsColumns) return new Range(sheet, R1, C1 + System.Convert.ToInt32(Row) - 1, R2, C1 + System.Convert.ToInt32(Row) - 1);
				int r = R1 + System.Convert.ToInt32(Row) - 1, c = C1 + System.Convert.ToInt32(Column ?? 1) - 1;
				return new Range(sheet, r, c, r, c);
			}
		}

		public Borders Borders
		{
			get
			{
				if (borders == null) { borders = new Borders(); sheet.BorderedRanges.Add(this); }
				return borders;
			}
		}

		public dynamic ColumnWidth
		{
			// Gives the first column's width even when the columns in the range differ; Excel
			// returns null for a range whose columns have different widths.
			get => sheet.ColumnWidth(C1);
			set
			{
				float w = System.Convert.ToSingle((object)value);
				if (C1 == 1 && C2 == 16384) { sheet.DefaultColumnWidth = w; sheet.ColumnWidths.Clear(); }
				else for (int c = C1; c <= C2; c++) sheet.ColumnWidths[c] = w;
			}
		}

		public dynamic Left => Enumerable.Range(1, C1 - 1).Sum(c => sheet.ColumnPoints(c));
		/// <summary>
		/// Every row counts as 15 points in this stub, so Top and Height ignore the row heights
		/// that Excel would take from each row.
		/// </summary>
		public dynamic Top => (R1 - 1) * Worksheet.DefaultRowHeight;
		/// <summary>
		/// Columns past 1000 are left out of the sum in this stub, unlike Excel, which measures the
		/// whole range.
		/// </summary>
		public dynamic Width => Enumerable.Range(C1, System.Math.Min(C2, 1000) - C1 + 1).Sum(c => sheet.ColumnPoints(c));
		public dynamic Height => (R2 - R1 + 1) * Worksheet.DefaultRowHeight;

		public dynamic Value
		{
			// Only the top-left cell is read or written in this stub; Excel gives a
			// two-dimensional array for a multi-cell range and sets every cell on assignment.
			get => sheet.Values.TryGetValue("R" + R1 + "C" + C1, out var v) ? v : null;
			set => sheet.Values["R" + R1 + "C" + C1] = value;
		}

		public dynamic Clear()
		{
			foreach (var key in sheet.Values.Keys.ToList())
			{
				var rc = key.Substring(1).Split('C');
				int r = int.Parse(rc[0]), c = int.Parse(rc[1]);
				if (r >= R1 && r <= R2 && c >= C1 && c <= C2) sheet.Values.Remove(key);
			}
			// Borders are dropped only for recorded ranges that lie wholly inside this one, so a
			// bordered range that merely overlaps keeps its borders; Excel clears the formatting
			// of every cell it clears.
			sheet.BorderedRanges.RemoveAll(b => b.R1 >= R1 && b.R2 <= R2 && b.C1 >= C1 && b.C2 <= C2);
			return true;
		}
	}

	public class Borders
	{
		readonly Dictionary<XlBordersIndex, Border> items = new Dictionary<XlBordersIndex, Border>();

		public dynamic Color { get; set; }
		public dynamic LineStyle { get; set; }

		public Border this[XlBordersIndex Index] => items.TryGetValue(Index, out var b) ? b : items[Index] = new Border();

		internal string Record(Range r) => StubText.Line("border", "range", r.Ref, "style", ((object)LineStyle)?.ToString(), "color", (object)Color is int c ? StubText.Hex(c) : null,
			"weights", string.Join(",", items.Select(i => i.Key + ":" + (object)i.Value.Weight)));
	}

	public class Border
	{
		public dynamic Weight { get; set; }
	}

	public class Shapes : ShapesBase<Shape, GroupShapes, ConnectorFormat>
	{
		internal override Shape Make(string kind) => new Shape(this, kind);

		/// <summary>Range[names]: the shapes with the given names (first match for each).</summary>
		public ShapeRangeAccessor Range => new ShapeRangeAccessor(this);
	}

	public class ShapeRangeAccessor
	{
		readonly Shapes shapes;

		internal ShapeRangeAccessor(Shapes shapes) { this.shapes = shapes; }

		public ShapeRange this[object Index] => new ShapeRange(shapes, shapes.Named(Index));
	}

	public class ShapeRange : ShapeRangeBase<Shape, GroupShapes, ConnectorFormat>
	{
		internal ShapeRange(Shapes shapes, List<Shape> items) : base(shapes, items) { }
	}

	public class GroupShapes : ShapeListBase<Shape> { }

	public class Shape : ShapeBase<Shape, GroupShapes, ConnectorFormat>
	{
		internal Shape(Shapes owner, string kind) : base(owner, kind) { }

		internal override ConnectorFormat NewConnector() => new ConnectorFormat(this);

		public TextFrame TextFrame { get; } = new TextFrame();
	}

	public class ConnectorFormat : ConnectorFormatBase<Shape, GroupShapes, ConnectorFormat>
	{
		internal ConnectorFormat(Shape shape) : base(shape) { }
	}

	public class TextFrame
	{
		public bool AutoSize { get; set; }
		public XlOartHorizontalOverflow HorizontalOverflow { get; set; }
		public float MarginBottom { get; set; } = 3.6f;
		public float MarginLeft { get; set; } = 7.2f;
		public float MarginRight { get; set; } = 7.2f;
		public float MarginTop { get; set; } = 3.6f;
		public XlOartVerticalOverflow VerticalOverflow { get; set; }
	}
}
