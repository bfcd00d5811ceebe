// Stand-in for Microsoft.Office.Core (office.dll, the Office shared COM interop types) with only the
// types, members and enum values NetworkDesignAutomation uses. The format objects keep the values the
// code sets, so the Excel and PowerPoint stand-ins can write them out on Save. Enum values are those
// of the real type library. No drawing engine: nothing is measured or rendered.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Microsoft.Office.Interop.Excel")]
[assembly: InternalsVisibleTo("Microsoft.Office.Interop.PowerPoint")]

namespace Microsoft.Office.Core
{
	public enum MsoAutoShapeType { msoShapeRectangle = 1, msoShapeRoundedRectangle = 5, msoShapeOval = 9 }

	public enum MsoAutoSize { msoAutoSizeNone = 0, msoAutoSizeShapeToFitText = 1 }

	public enum MsoConnectorType { msoConnectorStraight = 1, msoConnectorElbow = 2 }

	public enum MsoLineDashStyle { msoLineSysDot = 3 }

	public enum MsoParagraphAlignment { msoAlignCenter = 2 }

	public enum MsoShapeType { msoGroup = 6 }

	public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }

	public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1 }

	public enum MsoVerticalAnchor { msoAnchorTop = 1, msoAnchorMiddle = 3 }

	public enum MsoZOrderCmd { msoBringToFront = 0, msoSendToBack = 1 }

	public class ColorFormat
	{
		int rgb;
		/// <summary>Colours of group members: a colour set on a group reaches every member, as in Office.</summary>
		internal List<ColorFormat> Members = new List<ColorFormat>();

		public int RGB
		{
			get => rgb;
			set { rgb = value; foreach (var m in Members) m.RGB = value; }
		}
	}

	public class FillFormat
	{
		public ColorFormat ForeColor { get; } = new ColorFormat();
		public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
	}

	public class LineFormat
	{
		public ColorFormat ForeColor { get; } = new ColorFormat();
		public MsoLineDashStyle DashStyle { get; set; }
		public float Transparency { get; set; }
		public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
		public float Weight { get; set; } = 0.75f;
	}

	public class Font2
	{
		public FillFormat Fill { get; } = new FillFormat();
		public string NameComplexScript { get; set; }
		public float Size { get; set; } = 11f;
	}

	public class ParagraphFormat2
	{
		public MsoParagraphAlignment Alignment { get; set; }
	}

	public class TextRange2
	{
		public Font2 Font { get; } = new Font2();
		public ParagraphFormat2 ParagraphFormat { get; } = new ParagraphFormat2();
		public string Text { get; set; } = "";

		/// <summary>Characters(Start, Length); the code only asks for -1 (all), so it is the whole text.</summary>
		public TextRange2 this[int Start, int Length = -1] => this;
	}

	public class TextFrame2
	{
		public MsoAutoSize AutoSize { get; set; }
		public float MarginBottom { get; set; } = 3.6f;
		public float MarginLeft { get; set; } = 7.2f;
		public float MarginRight { get; set; } = 7.2f;
		public float MarginTop { get; set; } = 3.6f;
		public TextRange2 TextRange { get; } = new TextRange2();
		public MsoVerticalAnchor VerticalAnchor { get; set; } = MsoVerticalAnchor.msoAnchorTop;
		public MsoTriState WordWrap { get; set; } = MsoTriState.msoTrue;
	}

	public class Adjustments
	{
		readonly Dictionary<int, float> values = new Dictionary<int, float>();

		public float this[int Index]
		{
			get => values.TryGetValue(Index, out var v) ? v : 0f;
			set => values[Index] = value;
		}

		internal IEnumerable<KeyValuePair<int, float>> All => values;
	}
}
