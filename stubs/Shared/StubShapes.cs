// Stand-in logic shared (as linked source) by the Excel and PowerPoint interop stand-ins in stubs/: the
// shapes of a sheet or slide (Shapes, ShapeRange, GroupShapes, Shape, ConnectorFormat) behave the same in
// both, so each assembly's public types derive from these bases with its own types as the arguments.
// It keeps what the code draws (kind/name/text/position/size/colours, connectors with both ends, groups)
// and writes/reads it as "shape" lines of the record (see StubText.cs). No drawing engine: AutoSize does
// not measure text; glued connector ends follow their shapes, and RerouteConnections re-reads them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace OfficeStandIn
{
	/// <summary>The shapes of a sheet, slide or group, in z-order.</summary>
	public abstract class ShapeListBase<S> : IEnumerable
	{
		internal readonly List<S> List = new List<S>();

		public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
	}

	public abstract class ShapesBase<S, G, C> : ShapeListBase<S>
		where S : ShapeBase<S, G, C>
		where G : ShapeListBase<S>, new()
		where C : ConnectorFormatBase<S, G, C>
	{
		internal abstract S Make(string kind);

		S New(string kind, float left, float top, float width, float height)
		{
			var s = Make(kind);
			// The name is the kind plus the shape count, so a third shape added as a rectangle
			// gets "msoShapeRectangle 3"; Office instead builds the name from a readable type name
			// and a running ID.
			s.Name = kind + " " + (List.Count + 1);
			s.SetBox(left, top, width, height);
			List.Add(s);
			return s;
		}

		public S AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height) => New(Type.ToString(), Left, Top, Width, Height);

		/// <summary>
		/// Orientation is ignored in this stub, whereas Office applies it to the label's text.
		/// </summary>
		public S AddLabel(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height) => New("label", Left, Top, Width, Height);

		public S AddLine(float BeginX, float BeginY, float EndX, float EndY) => New("line", 0, 0, 0, 0).Ends(BeginX, BeginY, EndX, EndY);

		public S AddConnector(MsoConnectorType Type, float BeginX, float BeginY, float EndX, float EndY) => New(Type.ToString(), 0, 0, 0, 0).Ends(BeginX, BeginY, EndX, EndY);

		/// <summary>The shapes with the given names (first match for each), for Range.</summary>
		internal List<S> Named(object Index)
		{
			var names = Index is object[] a ? a : new[] { Index };
			return names.Select(n => List.First(s => s.Name == (string)n)).ToList();
		}

		internal S Restore(Dictionary<string, string> d, Dictionary<string, S> byName)
		{
			var s = Make(d.Get("kind"));
			s.Name = d.Get("name");
			s.SetBox(StubText.ParseNum(d.Get("left")), StubText.ParseNum(d.Get("top")), StubText.ParseNum(d.Get("width")), StubText.ParseNum(d.Get("height")));
			s.Restore(d);
			if (d.Get("group") != null && byName.TryGetValue(d.Get("group"), out var g)) g.GroupItems.List.Add(s);
			else List.Add(s);
			return s;
		}
	}

	/// <summary>Reads the "shape" lines of a record back on Open; connector ends are glued once all shapes are read.</summary>
	internal class ShapeReader<S, G, C>
		where S : ShapeBase<S, G, C>
		where G : ShapeListBase<S>, new()
		where C : ConnectorFormatBase<S, G, C>
	{
		readonly Dictionary<string, S> byName = new Dictionary<string, S>();
		readonly List<KeyValuePair<S, Dictionary<string, string>>> pending = new List<KeyValuePair<S, Dictionary<string, string>>>();

		internal void Add(ShapesBase<S, G, C> shapes, Dictionary<string, string> d)
		{
			var s = shapes.Restore(d, byName);
			byName[s.Name ?? ""] = s;
			pending.Add(new KeyValuePair<S, Dictionary<string, string>>(s, d));
		}

		internal void Finish()
		{
			foreach (var p in pending) p.Key.ConnectorFormat.Restore(p.Value, byName);
		}
	}

	public abstract class ShapeRangeBase<S, G, C>
		where S : ShapeBase<S, G, C>
		where G : ShapeListBase<S>, new()
		where C : ConnectorFormatBase<S, G, C>
	{
		readonly ShapesBase<S, G, C> shapes;
		readonly List<S> items;

		internal ShapeRangeBase(ShapesBase<S, G, C> shapes, List<S> items) { this.shapes = shapes; this.items = items; }

		/// <summary>Makes the shapes one group shape spanning them; the group takes the place of the first one.</summary>
		public S Group()
		{
			// Grouping a single shape succeeds in this stub, whereas Office requires at least two
			// shapes to form a group.
			var g = shapes.Make("group");
			g.Name = "Group " + (shapes.List.Count + 1);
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

	public abstract class ShapeBase<S, G, C>
		where S : ShapeBase<S, G, C>
		where G : ShapeListBase<S>, new()
		where C : ConnectorFormatBase<S, G, C>
	{
		readonly ShapeListBase<S> owner;
		internal readonly string Kind;
		float left, top, width, height;
		internal float Rotation;
		/// <summary>Connectors glued to this shape; they follow it when it moves or is resized.</summary>
		internal readonly List<C> GluedBy = new List<C>();

		internal ShapeBase(ShapeListBase<S> owner, string kind)
		{
			this.owner = owner;
			Kind = kind;
			ConnectorFormat = NewConnector();
		}

		internal abstract C NewConnector();

		public string Name { get; set; }
		/// <summary>
		/// Every shape other than a group reports type 1 (msoAutoShape) in this stub; Office
		/// reports msoLine for lines and msoTextBox for labels.
		/// </summary>
		public MsoShapeType Type => Kind == "group" ? MsoShapeType.msoGroup : (MsoShapeType)1;
		public G GroupItems { get; } = new G();
		public FillFormat Fill { get; } = new FillFormat();
		public LineFormat Line { get; } = new LineFormat();
		public TextFrame2 TextFrame2 { get; } = new TextFrame2();
		public C ConnectorFormat { get; }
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

		internal S Ends(float bx, float by, float ex, float ey)
		{
			ConnectorFormat.BeginX = bx; ConnectorFormat.BeginY = by; ConnectorFormat.EndX = ex; ConnectorFormat.EndY = ey;
			SetBox(System.Math.Min(bx, ex), System.Math.Min(by, ey), System.Math.Abs(ex - bx), System.Math.Abs(ey - by));
			return (S)this;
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
			owner.List.Remove((S)this);
			foreach (var c in GluedBy) { if (c.BeginShape == this) c.BeginShape = null; if (c.EndShape == this) c.EndShape = null; }
			foreach (var s in owner.List) s.GroupItems.List.Remove((S)this);
		}

		public void ZOrder(MsoZOrderCmd ZOrderCmd)
		{
			if (!owner.List.Remove((S)this)) return;
			// Any command other than msoBringToFront sends the shape to the very back in this
			// stub; Office moves it only one step for msoBringForward and msoSendBackward.
			if (ZOrderCmd == MsoZOrderCmd.msoBringToFront) owner.List.Add((S)this);
			else owner.List.Insert(0, (S)this);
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
			// Any saved dash style is read back as msoLineSysDot, so a reopened file keeps the
			// line dashed but loses which dash it had; Office keeps the exact dash style.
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

	public abstract class ConnectorFormatBase<S, G, C>
		where S : ShapeBase<S, G, C>
		where G : ShapeListBase<S>, new()
		where C : ConnectorFormatBase<S, G, C>
	{
		readonly S shape;
		internal float BeginX, BeginY, EndX, EndY;
		internal S BeginShape, EndShape;
		internal int BeginSite, EndSite;

		internal ConnectorFormatBase(S shape) { this.shape = shape; }

		internal bool IsLine => shape.Kind == "line" || shape.Kind.StartsWith("msoConnector");

		public void BeginConnect(S ConnectedShape, int ConnectionSite)
		{
			BeginShape = ConnectedShape; BeginSite = ConnectionSite;
			ConnectedShape.GluedBy.Add((C)this);
			Update();
		}

		public void EndConnect(S ConnectedShape, int ConnectionSite)
		{
			EndShape = ConnectedShape; EndSite = ConnectionSite;
			ConnectedShape.GluedBy.Add((C)this);
			Update();
		}

		/// <summary>Connection sites of a rectangle or oval, counter-clockwise from the top: 1 top, 2 left, 3 bottom, 4 right.</summary>
		static void Site(S s, int site, out float x, out float y)
		{
			// These four sites are used for every shape kind, and the shape's rotation is not
			// applied; in Office, site positions follow each shape's geometry and turn with the
			// shape.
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

		internal void Restore(Dictionary<string, string> d, Dictionary<string, S> byName)
		{
			foreach (var end in new[] { "from", "to" })
			{
				var v = d.Get(end);
				if (v == null) continue;
				int colon = v.LastIndexOf(':');
				if (!byName.TryGetValue(v.Substring(0, colon), out var target)) continue;
				if (end == "from") { BeginShape = target; BeginSite = int.Parse(v.Substring(colon + 1)); }
				else { EndShape = target; EndSite = int.Parse(v.Substring(colon + 1)); }
				target.GluedBy.Add((C)this);
			}
		}
	}
}
