// Stand-in for Microsoft.Office.Interop.Excel (the Excel COM interop assembly) with only the types,
// members and enum values NetworkDesignAutomation uses. It keeps in memory what the code draws
// (workbooks, sheets, cell values, borders, shapes with kind/name/text/position/size/colours,
// connectors with both ends, groups) and on Save/SaveAs writes that as a plain text file, one line per
// item (see stubs/Shared/StubText.cs); Open reads such a file back. No drawing engine: AutoSize does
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
			var byName = new Dictionary<string, Shape>();
			var pending = new List<KeyValuePair<Shape, Dictionary<string, string>>>();
			foreach (var line in StubText.Read(Filename, "Excel workbook"))
			{
				var d = StubText.Parse(line);
				switch (d[""])
				{
					case "sheet": ws = (Worksheet)(object)wb.Sheets.Add(); ws.Name = d.Get("name"); break;
					case "column": ws.ColumnWidths[int.Parse(d.Get("col"))] = StubText.ParseNum(d.Get("width")); break;
					case "cell": ws.Values[d.Get("ref")] = d.Get("value"); break;
					case "border": ws.RestoreBorder(d); break;
					case "shape":
						var s = ws.Shapes.Restore(d, byName);
						byName[s.Name ?? ""] = s;
						pending.Add(new KeyValuePair<Shape, Dictionary<string, string>>(s, d));
						break;
				}
			}
			foreach (var p in pending) p.Key.ConnectorFormat.Restore(p.Value, byName);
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
			get => sheet.ColumnWidth(C1);
			set
			{
				float w = System.Convert.ToSingle((object)value);
				if (C1 == 1 && C2 == 16384) { sheet.DefaultColumnWidth = w; sheet.ColumnWidths.Clear(); }
				else for (int c = C1; c <= C2; c++) sheet.ColumnWidths[c] = w;
			}
		}

		public dynamic Left => Enumerable.Range(1, C1 - 1).Sum(c => sheet.ColumnPoints(c));
		public dynamic Top => (R1 - 1) * Worksheet.DefaultRowHeight;
		public dynamic Width => Enumerable.Range(C1, System.Math.Min(C2, 1000) - C1 + 1).Sum(c => sheet.ColumnPoints(c));
		public dynamic Height => (R2 - R1 + 1) * Worksheet.DefaultRowHeight;

		public dynamic Value
		{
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

	public class Shapes : IEnumerable
	{
		internal readonly List<Shape> List = new List<Shape>();

		Shape New(string kind, float left, float top, float width, float height)
		{
			var s = new Shape(this, kind) { Name = kind + " " + (List.Count + 1) };
			s.SetBox(left, top, width, height);
			List.Add(s);
			return s;
		}

		public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height) => New(Type.ToString(), Left, Top, Width, Height);

		public Shape AddLabel(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height) => New("label", Left, Top, Width, Height);

		public Shape AddLine(float BeginX, float BeginY, float EndX, float EndY) => New("line", 0, 0, 0, 0).Ends(BeginX, BeginY, EndX, EndY);

		public Shape AddConnector(MsoConnectorType Type, float BeginX, float BeginY, float EndX, float EndY) => New(Type.ToString(), 0, 0, 0, 0).Ends(BeginX, BeginY, EndX, EndY);

		/// <summary>Range[names]: the shapes with the given names (first match for each).</summary>
		public ShapeRangeAccessor Range => new ShapeRangeAccessor(this);

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();

		internal Shape Restore(Dictionary<string, string> d, Dictionary<string, Shape> byName)
		{
			var s = new Shape(this, d.Get("kind")) { Name = d.Get("name") };
			s.SetBox(StubText.ParseNum(d.Get("left")), StubText.ParseNum(d.Get("top")), StubText.ParseNum(d.Get("width")), StubText.ParseNum(d.Get("height")));
			s.Restore(d);
			if (d.Get("group") != null && byName.TryGetValue(d.Get("group"), out var g)) g.GroupItems.List.Add(s);
			else List.Add(s);
			return s;
		}
	}

	public class ShapeRangeAccessor
	{
		readonly Shapes shapes;

		internal ShapeRangeAccessor(Shapes shapes) { this.shapes = shapes; }

		public ShapeRange this[object Index]
		{
			get
			{
				var names = Index is object[] a ? a : new[] { Index };
				return new ShapeRange(shapes, names.Select(n => shapes.List.First(s => s.Name == (string)n)).ToList());
			}
		}
	}

	public class ShapeRange
	{
		readonly Shapes shapes;
		readonly List<Shape> items;

		internal ShapeRange(Shapes shapes, List<Shape> items) { this.shapes = shapes; this.items = items; }

		/// <summary>Makes the shapes one group shape spanning them; the group takes the place of the first one.</summary>
		public Shape Group()
		{
			var g = new Shape(shapes, "group") { Name = "Group " + (shapes.List.Count + 1) };
			float l = items.Min(s => s.Left), t = items.Min(s => s.Top);
			g.SetBox(l, t, items.Max(s => s.Left + s.Width) - l, items.Max(s => s.Top + s.Height) - t);
			shapes.List.Insert(shapes.List.IndexOf(items[0]), g);
			foreach (var s in items)
			{
				shapes.List.Remove(s);
				g.GroupItems.List.Add(s);
			}
			g.LinkMembers();
			return g;
		}
	}

	public class GroupShapes : IEnumerable
	{
		internal readonly List<Shape> List = new List<Shape>();

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
	}

	public class Shape
	{
		readonly Shapes owner;
		internal readonly string Kind;
		float left, top, width, height;
		internal float Rotation;
		/// <summary>Connectors glued to this shape; they follow it when it moves or is resized.</summary>
		internal readonly List<ConnectorFormat> GluedBy = new List<ConnectorFormat>();

		internal Shape(Shapes owner, string kind)
		{
			this.owner = owner;
			Kind = kind;
			ConnectorFormat = new ConnectorFormat(this);
		}

		public string Name { get; set; }
		public MsoShapeType Type => Kind == "group" ? MsoShapeType.msoGroup : (MsoShapeType)1;
		public GroupShapes GroupItems { get; } = new GroupShapes();
		public FillFormat Fill { get; } = new FillFormat();
		public LineFormat Line { get; } = new LineFormat();
		public TextFrame TextFrame { get; } = new TextFrame();
		public TextFrame2 TextFrame2 { get; } = new TextFrame2();
		public ConnectorFormat ConnectorFormat { get; }
		public Adjustments Adjustments { get; } = new Adjustments();

		/// <summary>Moving a group moves its members; resizing it scales them.</summary>
		public float Left { get => left; set { foreach (var s in GroupItems.List) s.Left += value - left; left = value; Follow(); } }
		public float Top { get => top; set { foreach (var s in GroupItems.List) s.Top += value - top; top = value; Follow(); } }
		public float Width
		{
			get => width;
			set
			{
				foreach (var s in GroupItems.List) { s.Left = left + (s.Left - left) * value / width; s.Width = s.Width * value / width; }
				width = value;
				Follow();
			}
		}
		public float Height
		{
			get => height;
			set
			{
				foreach (var s in GroupItems.List) { s.Top = top + (s.Top - top) * value / height; s.Height = s.Height * value / height; }
				height = value;
				Follow();
			}
		}

		internal void SetBox(float l, float t, float w, float h) { left = l; top = t; width = w; height = h; }

		void Follow() { foreach (var c in GluedBy) c.Update(); }

		internal Shape Ends(float bx, float by, float ex, float ey)
		{
			ConnectorFormat.BeginX = bx; ConnectorFormat.BeginY = by; ConnectorFormat.EndX = ex; ConnectorFormat.EndY = ey;
			SetBox(System.Math.Min(bx, ex), System.Math.Min(by, ey), System.Math.Abs(ex - bx), System.Math.Abs(ey - by));
			return this;
		}

		internal void LinkMembers()
		{
			foreach (var s in GroupItems.List)
			{
				Fill.ForeColor.Members.Add(s.Fill.ForeColor);
				Line.ForeColor.Members.Add(s.Line.ForeColor);
			}
		}

		public void Delete()
		{
			owner.List.Remove(this);
			foreach (var c in GluedBy) { if (c.BeginShape == this) c.BeginShape = null; if (c.EndShape == this) c.EndShape = null; }
			foreach (var s in owner.List) s.GroupItems.List.Remove(this);
		}

		public void ZOrder(MsoZOrderCmd ZOrderCmd)
		{
			if (!owner.List.Remove(this)) return;
			if (ZOrderCmd == MsoZOrderCmd.msoBringToFront) owner.List.Add(this);
			else owner.List.Insert(0, this);
		}

		public void IncrementRotation(float Increment) => Rotation = (Rotation + Increment) % 360;

		/// <summary>Puts both ends of a connector back on the connection sites it is glued to.</summary>
		public void RerouteConnections() => ConnectorFormat.Update();

		internal IEnumerable<string> Record(string group)
		{
			var c = ConnectorFormat;
			yield return StubText.Line("shape", "kind", Kind, "name", Name, "group", group, "text", TextFrame2.TextRange.Text,
				"left", StubText.Num(left), "top", StubText.Num(top), "width", StubText.Num(width), "height", StubText.Num(height),
				"rotation", Rotation == 0 ? null : StubText.Num(Rotation),
				"fill", Fill.Visible == MsoTriState.msoFalse ? "none" : StubText.Hex(Fill.ForeColor.RGB),
				"line", Line.Visible == MsoTriState.msoFalse ? "none" : StubText.Hex(Line.ForeColor.RGB),
				"lineWeight", StubText.Num(Line.Weight), "dash", Line.DashStyle == 0 ? null : Line.DashStyle.ToString(),
				"lineTransparency", Line.Transparency == 0 ? null : StubText.Num(Line.Transparency),
				"font", TextFrame2.TextRange.Font.NameComplexScript, "fontSize", StubText.Num(TextFrame2.TextRange.Font.Size),
				"fontColor", StubText.Hex(TextFrame2.TextRange.Font.Fill.ForeColor.RGB),
				"begin", c.IsLine ? StubText.Num(c.BeginX) + "," + StubText.Num(c.BeginY) : null,
				"end", c.IsLine ? StubText.Num(c.EndX) + "," + StubText.Num(c.EndY) : null,
				"from", c.BeginShape == null ? null : c.BeginShape.Name + ":" + c.BeginSite,
				"to", c.EndShape == null ? null : c.EndShape.Name + ":" + c.EndSite,
				"adjust", Adjustments.All.Any() ? string.Join(",", Adjustments.All.Select(a => a.Key + ":" + StubText.Num(a.Value))) : null);
			foreach (var s in GroupItems.List) foreach (var l in s.Record(Name)) yield return l;
		}

		internal void Restore(Dictionary<string, string> d)
		{
			TextFrame2.TextRange.Text = d.Get("text") ?? "";
			if (d.Get("rotation") != null) Rotation = StubText.ParseNum(d.Get("rotation"));
			if (d.Get("fill") == "none") Fill.Visible = MsoTriState.msoFalse; else Fill.ForeColor.RGB = StubText.ParseHex(d.Get("fill"));
			if (d.Get("line") == "none") Line.Visible = MsoTriState.msoFalse; else Line.ForeColor.RGB = StubText.ParseHex(d.Get("line"));
			Line.Weight = StubText.ParseNum(d.Get("lineWeight"));
			if (d.Get("dash") != null) Line.DashStyle = MsoLineDashStyle.msoLineSysDot;
			TextFrame2.TextRange.Font.NameComplexScript = d.Get("font");
			TextFrame2.TextRange.Font.Size = StubText.ParseNum(d.Get("fontSize"));
			TextFrame2.TextRange.Font.Fill.ForeColor.RGB = StubText.ParseHex(d.Get("fontColor"));
			foreach (var a in (d.Get("adjust") ?? "").Split(',').Where(x => x != ""))
				Adjustments[int.Parse(a.Split(':')[0])] = StubText.ParseNum(a.Split(':')[1]);
			if (d.Get("begin") != null)
			{
				var b = d.Get("begin").Split(','); var e = d.Get("end").Split(',');
				ConnectorFormat.BeginX = StubText.ParseNum(b[0]); ConnectorFormat.BeginY = StubText.ParseNum(b[1]);
				ConnectorFormat.EndX = StubText.ParseNum(e[0]); ConnectorFormat.EndY = StubText.ParseNum(e[1]);
			}
		}
	}

	public class ConnectorFormat
	{
		readonly Shape shape;
		internal float BeginX, BeginY, EndX, EndY;
		internal Shape BeginShape, EndShape;
		internal int BeginSite, EndSite;

		internal ConnectorFormat(Shape shape) { this.shape = shape; }

		internal bool IsLine => shape.Kind == "line" || shape.Kind.StartsWith("msoConnector");

		public void BeginConnect(Shape ConnectedShape, int ConnectionSite)
		{
			BeginShape = ConnectedShape; BeginSite = ConnectionSite;
			ConnectedShape.GluedBy.Add(this);
			Update();
		}

		public void EndConnect(Shape ConnectedShape, int ConnectionSite)
		{
			EndShape = ConnectedShape; EndSite = ConnectionSite;
			ConnectedShape.GluedBy.Add(this);
			Update();
		}

		/// <summary>Connection sites of a rectangle or oval, counter-clockwise from the top: 1 top, 2 left, 3 bottom, 4 right.</summary>
		static void Site(Shape s, int site, out float x, out float y)
		{
			x = s.Left + s.Width / 2; y = s.Top + s.Height / 2;
			switch (site)
			{
				case 1: y = s.Top; break;
				case 2: x = s.Left; break;
				case 3: y = s.Top + s.Height; break;
				case 4: x = s.Left + s.Width; break;
			}
		}

		internal void Update()
		{
			if (BeginShape != null) Site(BeginShape, BeginSite, out BeginX, out BeginY);
			if (EndShape != null) Site(EndShape, EndSite, out EndX, out EndY);
			shape.SetBox(System.Math.Min(BeginX, EndX), System.Math.Min(BeginY, EndY), System.Math.Abs(EndX - BeginX), System.Math.Abs(EndY - BeginY));
		}

		internal void Restore(Dictionary<string, string> d, Dictionary<string, Shape> byName)
		{
			foreach (var end in new[] { "from", "to" })
			{
				var v = d.Get(end);
				if (v == null) continue;
				int colon = v.LastIndexOf(':');
				if (!byName.TryGetValue(v.Substring(0, colon), out var target)) continue;
				if (end == "from") { BeginShape = target; BeginSite = int.Parse(v.Substring(colon + 1)); }
				else { EndShape = target; EndSite = int.Parse(v.Substring(colon + 1)); }
				target.GluedBy.Add(this);
			}
		}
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
