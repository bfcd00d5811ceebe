// Stand-in for Microsoft.Office.Interop.PowerPoint (the PowerPoint COM interop assembly) with only the
// types, members and enum values NetworkDesignAutomation uses. It keeps in memory what the code draws
// (presentations, slides, shapes with kind/name/text/position/size/colours, connectors with both ends,
// groups) and on Save/SaveAs writes that as a plain text file, one line per item (see
// stubs/Shared/StubText.cs); Open reads such a file back. No drawing engine: AutoSize does not measure
// text; glued connector ends follow their shapes, and RerouteConnections re-reads them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using OfficeStandIn;

namespace Microsoft.Office.Interop.PowerPoint
{
	public enum PpAutoSize { ppAutoSizeNone = 0, ppAutoSizeShapeToFitText = 1 }

	public enum PpSaveAsFileType { ppSaveAsDefault = 11 }

	public enum PpSlideLayout { ppLayoutBlank = 12 }

	public class Application
	{
		public Presentations Presentations { get; } = new Presentations();
		public MsoTriState Visible { get; set; }

		public void Quit() { }
	}

	public class Presentations
	{
		public Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue) => new Presentation();

		public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue)
		{
			var p = new Presentation { FullName = FileName };
			Slide slide = null;
			var byName = new Dictionary<string, Shape>();
			var pending = new List<KeyValuePair<Shape, Dictionary<string, string>>>();
			foreach (var line in StubText.Read(FileName, "PowerPoint presentation"))
			{
				var d = StubText.Parse(line);
				switch (d[""])
				{
					case "slide": slide = p.Slides.Add(p.Slides.Count + 1, PpSlideLayout.ppLayoutBlank); slide.Name = d.Get("name"); break;
					case "shape":
						var s = slide.Shapes.Restore(d, byName);
						byName[s.Name ?? ""] = s;
						pending.Add(new KeyValuePair<Shape, Dictionary<string, string>>(s, d));
						break;
				}
			}
			foreach (var x in pending) x.Key.ConnectorFormat.Restore(x.Value, byName);
			return p;
		}
	}

	public class Presentation
	{
		internal string FullName;

		public Slides Slides { get; } = new Slides();

		public void Close() { }

		public void Save() => StubText.Write(FullName, "PowerPoint presentation", Slides.List.SelectMany(s => s.Record()));

		public void SaveAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoFalse)
		{
			FullName = FileName;
			Save();
		}
	}

	public class Slides : IEnumerable
	{
		internal readonly List<Slide> List = new List<Slide>();
		int lastId;

		public int Count => List.Count;

		/// <summary>Inserts a slide at the 1-based Index; it is named SlideN like PowerPoint names new slides.</summary>
		public Slide Add(int Index, PpSlideLayout Layout)
		{
			var s = new Slide { Name = "Slide" + ++lastId };
			List.Insert(Index - 1, s);
			return s;
		}

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
	}

	public class Slide
	{
		public Slide() { Shapes = new Shapes(); }

		public string Name { get; set; }
		public Shapes Shapes { get; }

		public void Select() { }

		internal IEnumerable<string> Record()
		{
			yield return StubText.Line("slide", "name", Name);
			foreach (var s in Shapes.List) foreach (var l in s.Record(null)) yield return l;
		}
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

		/// <summary>Range(names): the shapes with the given names (first match for each).</summary>
		public ShapeRange Range(object Index = null)
		{
			var names = Index is object[] a ? a : new[] { Index };
			return new ShapeRange(this, names.Select(n => List.First(s => s.Name == (string)n)).ToList());
		}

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
		public PpAutoSize AutoSize { get; set; }
		public float MarginBottom { get; set; } = 3.6f;
		public float MarginLeft { get; set; } = 7.2f;
		public float MarginRight { get; set; } = 7.2f;
		public float MarginTop { get; set; } = 3.6f;
		public MsoTriState WordWrap { get; set; } = MsoTriState.msoTrue;
	}
}
