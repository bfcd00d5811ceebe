// Stand-in for Microsoft.Office.Interop.Visio (the Visio COM interop assembly) with only the types,
// members and enum values NetworkDesignAutomation uses. It keeps in memory what the code draws
// (documents, pages, shapes with kind/name/text, their ShapeSheet cells, connectors glued at both ends,
// groups) and on Save/SaveAs writes that as a plain text file, one line per item (see
// stubs/Shared/StubText.cs); Open reads such a file back. Cell formulas that are a number with a unit
// ("12mm", "9pt", "30deg", "1.5 in") are turned into ResultIU (inches, radians); other formulas
// (TEXTWIDTH, GUARD, colours) are kept as text and leave the value as it was. Positions stay page
// coordinates, also inside groups; glued connector ends follow their shapes. No drawing engine: text
// is not measured.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using OfficeStandIn;

namespace Microsoft.Office.Interop.Visio
{
	public enum VisCellIndices
	{
		visCharacterColor = 1, visCharacterSize = 7, visFillForegnd = 0, visFillPattern = 2, visLinePattern = 2, visLineRounding = 3,
		visTxtBlkLeftMargin = 0, visTxtBlkRightMargin = 1, visTxtBlkTopMargin = 2, visTxtBlkBottomMargin = 3
	}

	public enum VisOpenSaveArgs { visOpenDocked = 4 }

	public enum VisRowIndices { visRowCharacter = 0, visRowLine = 2, visRowFill = 3, visRowText = 11 }

	public enum VisSectionIndices { visSectionObject = 1, visSectionCharacter = 3, visSectionControl = 9 }

	public enum VisSelectArgs { visSelect = 2 }

	public class InvisibleApp
	{
		readonly Window window = new Window();

		public InvisibleApp() { Documents = new Documents(this); }

		public Page ActivePage { get => window.Page; internal set => window.Page = value; }
		public Window ActiveWindow => window;
		public InvisibleApp Application => this;
		public Documents Documents { get; }
		public bool ShowChanges { get; set; } = true;
		public bool Visible { get; set; }

		/// <summary>
		/// Quit does nothing in this stub, whereas Visio's Quit ends the invisible application
		/// instance.
		/// </summary>
		public void Quit() { }
	}

	public class Window
	{
		public Page Page { get; internal set; }
		public Selection Selection { get; } = new Selection();

		public void DeselectAll() => Selection.Items.Clear();
	}

	public class Selection
	{
		internal readonly List<Shape> Items = new List<Shape>();

		/// <summary>
		/// SelectAction is ignored here and the shape is always added. In Visio the action decides
		/// the result, so visDeselect would take the shape out of the selection.
		/// </summary>
		public void Select(Shape SheetObject, short SelectAction) { if (!Items.Contains(SheetObject)) Items.Add(SheetObject); }

		/// <summary>Makes the selected shapes one group shape spanning them, in place of the first one.</summary>
		public Shape Group()
		{
			var list = Items[0].Parent.List;
			var g = new Shape(Items[0].Page, "group");
			list.Insert(list.IndexOf(Items[0]), g);
			g.Parent = Items[0].Parent;
			foreach (var s in Items.ToList()) s.MoveInto(g);
			g.FitToMembers();
			Items.Clear();
			Items.Add(g);
			return g;
		}

		/// <summary>Adds the other selected shapes to the selected group.</summary>
		public void AddToGroup()
		{
			var g = Items.First(s => s.Shapes.Count > 1);
			foreach (var s in Items.Where(s => s != g).ToList()) s.MoveInto(g);
			g.FitToMembers();
		}
	}

	public class Documents
	{
		readonly InvisibleApp app;

		internal Documents(InvisibleApp app) { this.app = app; }

		/// <summary>A new drawing with one page, which becomes the active page.</summary>
		public Document Add(string FileName)
		{
			var d = new Document(app);
			d.Pages.Add();
			return d;
		}

		public Document Open(string FileName)
		{
			var doc = new Document(app) { FullName = FileName };
			Page page = null;
			var byName = new Dictionary<string, Shape>();
			var lines = StubText.Read(FileName, "Visio drawing").Select(StubText.Parse).ToList();
			foreach (var d in lines)
			{
				if (d[""] == "page")
				{
					page = doc.Pages.Add();
					page.Name = d.Get("name");
					page.PageSheet.RestoreCells(d);
				}
				else if (d[""] == "shape")
				{
					var s = new Shape(page, d.Get("kind")) { Name = d.Get("name"), Text = d.Get("text") ?? "" };
					var parent = d.Get("group") != null && byName.TryGetValue(d.Get("group"), out var g) ? g.Shapes : page.Shapes;
					s.Parent = parent;
					parent.List.Add(s);
					s.RestoreCells(d);
					byName[s.Name] = s;
				}
			}
			foreach (var d in lines.Where(d => d[""] == "shape")) byName[d.Get("name")].RestoreGlue(d, byName);
			return doc;
		}

		/// <summary>Opens a stencil; its masters are found by name.</summary>
		public Document OpenEx(string FileName, short Flags) => new Document(app) { FullName = FileName };
	}

	public class Document
	{
		internal string FullName;

		internal Document(InvisibleApp app) { Pages = new Pages(app); }

		public Masters Masters { get; } = new Masters();
		public Pages Pages { get; }

		/// <summary>
		/// Close does nothing in this stub. Visio closes the document and its windows.
		/// </summary>
		public void Close() { }

		public void Save() => StubText.Write(FullName, "Visio drawing", Pages.List.SelectMany(p => p.Record()));

		public void SaveAs(string FileName)
		{
			FullName = FileName;
			Save();
		}
	}

	public class Masters
	{
		readonly Dictionary<string, Master> items = new Dictionary<string, Master>();

		public Master this[object NameUIDOrIndex]
		{
			get
			{
				var name = NameUIDOrIndex.ToString();
				// A name that is not known yet gives a new, empty master here. Visio raises an
				// error when the name is not a master of the stencil.
				return items.TryGetValue(name, out var m) ? m : items[name] = new Master { Name = name };
			}
		}
	}

	public class Master
	{
		internal string Name;
	}

	public class Pages : IEnumerable
	{
		readonly InvisibleApp app;
		internal readonly List<Page> List = new List<Page>();

		internal Pages(InvisibleApp app) { this.app = app; }

		/// <summary>Adds a page named Page-N; it becomes the active page.</summary>
		public Page Add()
		{
			var p = new Page(app) { Name = "Page-" + (List.Count + 1) };
			List.Add(p);
			app.ActivePage = p;
			return p;
		}

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
	}

	public class Page
	{
		int lastId;

		internal Page(InvisibleApp app)
		{
			Application = app;
			Shapes = new Shapes();
			PageSheet = new Shape(this, "pagesheet");
			PageSheet.Cells["PageWidth"].FormulaU = "210 mm";
			PageSheet.Cells["PageHeight"].FormulaU = "297 mm";
			PageSheet.Cells["PrintPageOrientation"].FormulaU = "1";
		}

		public InvisibleApp Application { get; }
		public bool AutoSize { get; set; }
		public string Name { get; set; }
		public Shape PageSheet { get; }
		public Shapes Shapes { get; }

		internal int NextId() => ++lastId;

		/// <summary>Grows the page to take in every shape.</summary>
		public void AutoSizeDrawing()
		{
			if (Shapes.List.Count == 0) return;
			// Here the page only grows, using the larger of its size and the shapes' right and top
			// edges, and no shape is moved. Visio's AutoSizeDrawing fits the page to the drawing
			// and can also make it smaller.
			PageSheet.Cells["PageWidth"].Formula = StubText.Num(Math.Max(PageSheet.Cells["PageWidth"].ResultIU, Shapes.List.Max(s => s.Right)) * 25.4) + " mm";
			PageSheet.Cells["PageHeight"].Formula = StubText.Num(Math.Max(PageSheet.Cells["PageHeight"].ResultIU, Shapes.List.Max(s => s.Top)) * 25.4) + " mm";
		}

		Shape Add(string kind)
		{
			var s = new Shape(this, kind) { Parent = Shapes };
			Shapes.List.Add(s);
			return s;
		}

		Shape Box(string kind, double x1, double y1, double x2, double y2)
		{
			var s = Add(kind);
			s.SetIn("PinX", (x1 + x2) / 2); s.SetIn("PinY", (y1 + y2) / 2);
			s.SetIn("Width", Math.Abs(x2 - x1)); s.SetIn("Height", Math.Abs(y2 - y1));
			return s;
		}

		public Shape DrawRectangle(double x1, double y1, double x2, double y2) => Box("rectangle", x1, y1, x2, y2);

		public Shape DrawOval(double x1, double y1, double x2, double y2) => Box("oval", x1, y1, x2, y2);

		public Shape DrawLine(double xBegin, double yBegin, double xEnd, double yEnd) => Add("line").Ends(xBegin, yBegin, xEnd, yEnd);

		/// <summary>Drops a connector master at (x, y); its ends are placed by gluing them.</summary>
		public Shape Drop(object ObjectToDrop, double xPos, double yPos) => Add("connector:" + (ObjectToDrop as Master)?.Name).Ends(xPos, yPos, xPos, yPos);

		internal IEnumerable<string> Record()
		{
			yield return StubText.Line("page", new[] { "name", Name }.Concat(PageSheet.CellFields()).ToArray());
			foreach (var s in Shapes.List) foreach (var l in s.Record(null)) yield return l;
		}
	}

	public class Shapes : IEnumerable
	{
		internal readonly List<Shape> List = new List<Shape>();

		public int Count => List.Count;

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
	}

	public class CellsAccessor
	{
		readonly Shape shape;

		internal CellsAccessor(Shape shape) { this.shape = shape; }

		public Cell this[string localeSpecificCellName] => shape.get_Cells(localeSpecificCellName);
	}

	public class CellsSRCAccessor
	{
		readonly Shape shape;

		internal CellsSRCAccessor(Shape shape) { this.shape = shape; }

		public Cell this[short Section, short Row, short Column] => shape.get_CellsSRC(Section, Row, Column);
	}

	public class Shape
	{
		/// <summary>ShapeSheet names of the section/row/cell triples the code writes.</summary>
		static readonly Dictionary<string, string> SrcNames = new Dictionary<string, string>
		{
			["1,2,0"] = "LineWeight", ["1,2,1"] = "LineColor", ["1,2,2"] = "LinePattern", ["1,2,3"] = "Rounding", ["1,2,7"] = "LineCap",
			["1,2,9"] = "LineColorTrans", ["1,3,0"] = "FillForegnd", ["1,3,2"] = "FillPattern", ["1,11,0"] = "LeftMargin",
			["1,11,1"] = "RightMargin", ["1,11,2"] = "TopMargin", ["1,11,3"] = "BottomMargin", ["1,11,4"] = "VerticalAlign",
			["1,12,2"] = "TxtWidth", ["3,0,1"] = "Char.Color", ["3,0,7"] = "Char.Size", ["9,0,0"] = "Controls.X", ["9,0,1"] = "Controls.Y"
		};

		internal readonly Page Page;
		internal readonly string Kind;
		internal Shapes Parent;
		readonly Dictionary<string, Cell> cells = new Dictionary<string, Cell>();
		internal Shape GlueBegin, GlueEnd;
		internal double GlueBeginX, GlueBeginY, GlueEndX, GlueEndY;
		/// <summary>Connectors glued to this shape; they follow it when it moves or is resized.</summary>
		internal readonly List<Shape> GluedBy = new List<Shape>();

		internal Shape(Page page, string kind)
		{
			Page = page;
			Kind = kind;
			Cells = new CellsAccessor(this);
			CellsSRC = new CellsSRCAccessor(this);
			if (page != null && kind != "pagesheet") Name = "Sheet." + page.NextId();
		}

		public string Name { get; set; }
		public string Text { get; set; } = "";
		public Shapes Shapes { get; } = new Shapes();
		public CellsAccessor Cells { get; }
		public CellsSRCAccessor CellsSRC { get; }

		public Cell this[string localeSpecificCellName] => get_Cells(localeSpecificCellName);

		public Cell get_Cells(string localeSpecificCellName) =>
			cells.TryGetValue(localeSpecificCellName, out var c) ? c : cells[localeSpecificCellName] = new Cell(this, localeSpecificCellName);

		public Cell get_CellsSRC(short Section, short Row, short Column)
		{
			var key = Section + "," + Row + "," + Column;
			return get_Cells(SrcNames.TryGetValue(key, out var n) ? n : "S" + key.Replace(",", "."));
		}

		public void Delete()
		{
			Parent?.List.Remove(this);
			foreach (var c in GluedBy) { if (c.GlueBegin == this) c.GlueBegin = null; if (c.GlueEnd == this) c.GlueEnd = null; }
		}

		public void BringToFront() { if (Parent.List.Remove(this)) Parent.List.Add(this); }

		public void SendToBack() { if (Parent.List.Remove(this)) Parent.List.Insert(0, this); }

		internal double In(string cell) => cells.TryGetValue(cell, out var c) ? c.ResultIU : 0;

		internal void SetIn(string cell, double inches) => get_Cells(cell).Formula = StubText.Num(inches * 25.4) + "mm";

		internal bool IsOneD => Kind == "line" || Kind.StartsWith("connector:");
		internal double Left => IsOneD ? Math.Min(In("BeginX"), In("EndX")) : In("PinX") - In("Width") / 2;
		internal double Right => IsOneD ? Math.Max(In("BeginX"), In("EndX")) : In("PinX") + In("Width") / 2;
		internal double Bottom => IsOneD ? Math.Min(In("BeginY"), In("EndY")) : In("PinY") - In("Height") / 2;
		internal double Top => IsOneD ? Math.Max(In("BeginY"), In("EndY")) : In("PinY") + In("Height") / 2;

		/// <summary>A 1-D shape between two points: Width is its length, Height 0, the pin in the middle.</summary>
		internal Shape Ends(double bx, double by, double ex, double ey)
		{
			SetIn("BeginX", bx); SetIn("BeginY", by); SetIn("EndX", ex); SetIn("EndY", ey);
			SetIn("PinX", (bx + ex) / 2); SetIn("PinY", (by + ey) / 2);
			SetIn("Width", Math.Sqrt((ex - bx) * (ex - bx) + (ey - by) * (ey - by)));
			SetIn("Height", 0);
			return this;
		}

		internal void Glue(bool begin, Shape target, double x, double y)
		{
			if (begin) { GlueBegin = target; GlueBeginX = x; GlueBeginY = y; }
			else { GlueEnd = target; GlueEndX = x; GlueEndY = y; }
			target.GluedBy.Add(this);
			Reglue();
		}

		/// <summary>Puts the glued ends back on the points of the shapes they are glued to.</summary>
		internal void Reglue()
		{
			double bx = In("BeginX"), by = In("BeginY"), ex = In("EndX"), ey = In("EndY");
			if (GlueBegin != null) { bx = GlueBegin.Left + (GlueBegin.Right - GlueBegin.Left) * GlueBeginX; by = GlueBegin.Bottom + (GlueBegin.Top - GlueBegin.Bottom) * GlueBeginY; }
			if (GlueEnd != null) { ex = GlueEnd.Left + (GlueEnd.Right - GlueEnd.Left) * GlueEndX; ey = GlueEnd.Bottom + (GlueEnd.Top - GlueEnd.Bottom) * GlueEndY; }
			Ends(bx, by, ex, ey);
		}

		internal void MoveInto(Shape group)
		{
			Parent.List.Remove(this);
			Parent = group.Shapes;
			group.Shapes.List.Add(this);
		}

		internal void FitToMembers()
		{
			double l = Shapes.List.Min(s => s.Left), r = Shapes.List.Max(s => s.Right);
			double b = Shapes.List.Min(s => s.Bottom), t = Shapes.List.Max(s => s.Top);
			var keep = Shapes.List.ToList();
			Shapes.List.Clear();   // the members stay where they are while the group box is set
			SetIn("PinX", (l + r) / 2); SetIn("PinY", (b + t) / 2); SetIn("Width", r - l); SetIn("Height", t - b);
			Shapes.List.AddRange(keep);
		}

		/// <summary>Moving a group's pin moves its members by the same amount.</summary>
		internal void Moved(string cell, double delta)
		{
			var axis = cell == "PinX" ? "X" : "Y";
			foreach (var s in Shapes.List)
				foreach (var name in new[] { "Pin" + axis, "Begin" + axis, "End" + axis })
					if (s.cells.ContainsKey(name)) s.SetIn(name, s.In(name) + delta);
		}

		internal IEnumerable<string> CellFields() => cells.Values.Where(c => c.Formula != null).SelectMany(c => new[] { "c." + c.Name, c.Formula });

		internal IEnumerable<string> Record(string group)
		{
			var f = new List<string> { "kind", Kind, "name", Name, "group", group, "text", Text };
			if (GlueBegin != null) f.AddRange(new[] { "from", GlueBegin.Name + ":" + StubText.Num(GlueBeginX) + "," + StubText.Num(GlueBeginY) });
			if (GlueEnd != null) f.AddRange(new[] { "to", GlueEnd.Name + ":" + StubText.Num(GlueEndX) + "," + StubText.Num(GlueEndY) });
			f.AddRange(CellFields());
			yield return StubText.Line("shape", f.ToArray());
			foreach (var s in Shapes.List) foreach (var l in s.Record(Name)) yield return l;
		}

		internal void RestoreCells(Dictionary<string, string> d)
		{
			foreach (var kv in d.Where(kv => kv.Key.StartsWith("c."))) get_Cells(kv.Key.Substring(2)).Formula = kv.Value;
		}

		internal void RestoreGlue(Dictionary<string, string> d, Dictionary<string, Shape> byName)
		{
			foreach (var end in new[] { "from", "to" })
			{
				var v = d.Get(end);
				if (v == null) continue;
				int colon = v.LastIndexOf(':');
				var xy = v.Substring(colon + 1).Split(',');
				if (!byName.TryGetValue(v.Substring(0, colon), out var target)) continue;
				if (end == "from") { GlueBegin = target; GlueBeginX = StubText.ParseNum(xy[0]); GlueBeginY = StubText.ParseNum(xy[1]); }
				else { GlueEnd = target; GlueEndX = StubText.ParseNum(xy[0]); GlueEndY = StubText.ParseNum(xy[1]); }
				target.GluedBy.Add(this);
			}
		}
	}

	public class Cell
	{
		static readonly Regex Measure = new Regex(@"^\s*([-+]?(?:\d+\.?\d*|\.\d+)(?:[eE][-+]?\d+)?)\s*(mm|cm|pt|in|deg|rad|%)?\s*$");
		readonly Shape shape;
		internal readonly string Name;
		string formula;

		internal Cell(Shape shape, string name)
		{
			this.shape = shape;
			Name = name;
		}

		public string Formula
		{
			get => formula;
			set
			{
				formula = value;
				var m = Measure.Match(value ?? "");
				// Visio evaluates formulas such as TEXTWIDTH or GUARD and raises an error for a
				// formula it cannot parse. This stub accepts any text and changes ResultIU only
				// for a plain number with one of the listed units.
				if (!m.Success) return;
				double v = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
				switch (m.Groups[2].Value)
				{
					case "mm": v /= 25.4; break;
					case "cm": v /= 2.54; break;
					case "pt": v /= 72; break;
					case "deg": v *= Math.PI / 180; break;
					case "%": v /= 100; break;
				}
				double old = ResultIU;
				ResultIU = v;
				if (v == old) return;
				if (Name == "PinX" || Name == "PinY") shape.Moved(Name, v - old);
				if (Name == "PinX" || Name == "PinY" || Name == "Width" || Name == "Height") foreach (var c in shape.GluedBy) c.Reglue();
			}
		}

		public string FormulaU { get => Formula; set => Formula = value; }

		/// <summary>The value in internal units: inches for lengths, radians for angles.</summary>
		public double ResultIU { get; private set; }

		/// <summary>Glues this end (BeginX or EndX) of a 1-D shape to a point of another shape, given as fractions of its width and height.</summary>
		public void GlueToPos(Shape SheetObject, double xPercent, double yPercent) => shape.Glue(Name.StartsWith("Begin"), SheetObject, xPercent, yPercent);
	}
}
