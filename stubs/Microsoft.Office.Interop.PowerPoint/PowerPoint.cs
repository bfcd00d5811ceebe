// Stand-in for Microsoft.Office.Interop.PowerPoint (the PowerPoint COM interop assembly) with only the
// types, members and enum values NetworkDesignAutomation uses. It keeps in memory what the code draws
// (presentations, slides, shapes with kind/name/text/position/size/colours, connectors with both ends,
// groups) and on Save/SaveAs writes that as a plain text file, one line per item (see
// stubs/Shared/StubText.cs; the shapes are in StubShapes.cs); Open reads such a file back. No drawing engine: AutoSize does not measure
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
			var shapes = new ShapeReader<Shape, GroupShapes, ConnectorFormat>();
			foreach (var line in StubText.Read(FileName, "PowerPoint presentation"))
			{
				var d = StubText.Parse(line);
				switch (d[""])
				{
					case "slide": slide = p.Slides.Add(p.Slides.Count + 1, PpSlideLayout.ppLayoutBlank); slide.Name = d.Get("name"); break;
					case "shape": shapes.Add(slide.Shapes, d); break;
				}
			}
			shapes.Finish();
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

	public class Shapes : ShapesBase<Shape, GroupShapes, ConnectorFormat>
	{
		internal override Shape Make(string kind) => new Shape(this, kind);

		/// <summary>Range(names): the shapes with the given names (first match for each).</summary>
		public ShapeRange Range(object Index = null) => new ShapeRange(this, Named(Index));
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
		public PpAutoSize AutoSize { get; set; }
		public float MarginBottom { get; set; } = 3.6f;
		public float MarginLeft { get; set; } = 7.2f;
		public float MarginRight { get; set; } = 7.2f;
		public float MarginTop { get; set; } = 3.6f;
		public MsoTriState WordWrap { get; set; } = MsoTriState.msoTrue;
	}
}
