/*
 * Builds Visio drawings through an invisible Visio application: GetWorkBook opens or creates the
 * document, and the Make methods draw rectangles, ovals and lines on a page, name them and place
 * them by a Place. Text is fitted by lowering the font in 0.5 steps while Width and Height
 * formulas follow TEXTWIDTH and TEXTHEIGHT, and a step stops once the shape is within a size
 * limit. MakeObject and MakeUshape send their text through SetText, which uses the shape's current
 * box as that limit and restores the box afterwards. Fill, font, line colour and corner style come
 * from Property.cfg, looked up by the object type string.
 */
using MW = Microsoft.Office.Interop.Visio;
using System;
using System.Drawing;
using NetworkDesignAutomation.Topology;
using NetworkDesignAutomation.Common;
using CommonClass;

namespace NetworkDesignAutomation.Extensions
{
	/// <summary>
	/// Class to create Visio file.
	/// visio操作クラス
	/// vs = visio.shape ∈ Microsoft.Office.Interop.Visio.Shape
	/// </summary>
	public static class ExVisio
	{
		//visio.Documentを返す
		public static MW.Document GetWorkBook(this MW.InvisibleApp app, string file) {
			// A file that fails to open, or a new document whose SaveAs fails, yields null, so
			// callers must check the result.
			if (app == null) throw new ArgumentNullException();
			MW.Document B = null;
			app.ShowChanges = false;    //値の変更 
			if (System.IO.File.Exists(file)) {
				try {
					B = app.Documents.Open(file);
				}
				catch (Exception) {
					B = null;
				}
			}
			else {
				// Documents.Add with an empty template name starts a blank drawing, which SaveAs
				// then writes to the requested path.
				B = app.Documents.Add("");
				try {
					B.SaveAs(file);
				}
				catch (Exception) {
					B = null;
				}
			}
			return B;
		}

		/// <summary>
		/// ポート名のビジオシェイプを作成する
		/// width = 幅に合わせてサイズ変更
		/// </summary>
		public static MW.Shape MakePort(this MW.Page WS, string Name, string Text = "", Place p = null, float width = int.MaxValue) {
			if (WS == null) throw new ArgumentNullException();
			if (p == null) p = new Place();
			// Visio's y axis points up, so the second corner at ftop - fheight is the bottom edge.
			MW.Shape V = WS.DrawRectangle(p.fleft, p.ftop, p.fleft + p.fwidth, p.ftop - p.fheight);
			V.Text = Text;
			V.Name = Name;

			V.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowText, (short)MW.VisCellIndices.visTxtBlkTopMargin].Formula = "0pt";
			V.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowText, (short)MW.VisCellIndices.visTxtBlkBottomMargin].Formula = "0pt";
			// Pattern 0 turns off the line and fill, so only the text shows.
			V.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowLine, (short)MW.VisCellIndices.visLinePattern].FormulaU = "0";
			V.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowFill, (short)MW.VisCellIndices.visFillPattern].FormulaU = "0";

			// The font starts at PortFontSize and drops by 0.5 down to 1.0 until the text-driven
			// width is under the limit. Example: if the width is 40 at size 8 and 37 at size 7.5
			// with a limit of 38, the loop stops at 7.5. With the default int.MaxValue limit, the
			// first pass ends the loop.
			for (float i = Property.cfg.data.PortFontSize; i >= 1.0F; i -= 0.5F) {
				V.SetFont(i);
				V.SetWidth(10);
				V["Width"].Formula = "TEXTWIDTH(TheText)";
				V["Height"].Formula = "TEXTHEIGHT(TheText,Width)";
				if (V.GetWidth() < width) break;
			}

			return V;
		}

		/// <summary>
		/// IPアドレスの入ったポート　のビジオシェイプを作成する
		/// </summary>
		public static MW.Shape MakeIpPort(this MW.Page WS, string Name, string Text) {
			if (WS == null) throw new ArgumentNullException();
			// The rectangle is left at the degenerate 1,1 corner because only its size is set from
			// the text here, with a fixed font of PortFontSize + 10 and no shrink loop.
			MW.Shape V = WS.DrawRectangle(1, 1, 1, 1);
			V.Text = Text;
			V.Name = Name;

			V.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowText, (short)MW.VisCellIndices.visTxtBlkTopMargin].Formula = "0pt";
			V.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowText, (short)MW.VisCellIndices.visTxtBlkBottomMargin].Formula = "0pt";
			V.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowLine, (short)MW.VisCellIndices.visLinePattern].FormulaU = "0";
			V.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowFill, (short)MW.VisCellIndices.visFillPattern].FormulaU = "0";
			V.SetFont(Property.cfg.data.PortFontSize + 10);
			V["Width"].Formula = "TEXTWIDTH(TheText)";
			V["Height"].Formula = "TEXTHEIGHT(TheText,Width)";

			return V;
		}
		/// <summary>
		/// ネットワークポートを作成する
		/// </summary>
		public static MW.Shape MakeNetPort(this MW.Page WS, string Name) {
			if (WS == null) throw new ArgumentNullException();

			MW.Shape V = WS.DrawRectangle(1, 1, 1, 1);
			V.Name = Name;
			// A 3 by 3 white square, still at the 1,1 position where it was drawn.
			V.SetHeight(3);
			V.SetWidth(3);
			V.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowFill, (short)MW.VisCellIndices.visFillForegnd].Formula = Common.ColorExtentions.VisioArgb(Color.White);
			return V;
		}

		#region オブジェクト
		/// <summary>
		/// The Draw delegate lets the caller choose the shape kind. Width, height, left and top are
		/// set before SetText because SetText measures the current box as its fitting limit.
		/// </summary>
		public static MW.Shape MakeObject(this MW.Page WS, Func<double, double, double, double, MW.Shape> Draw, string name, string text, string objectShapeType, Place p) {
			if (Draw == null) throw new ArgumentNullException();
			if (p == null) p = new Place();
			MW.Shape V = Draw(1, 1, 1, 1);

			V.Name = name;
			V.SetWidth(p.fwidth);
			V.SetHeight(p.fheight);
			V.SetLeft(p.fleft);
			V.SetTop(p.ftop);

			SetText(V, text, objectShapeType);

			V.SetFillColor(Property.cfg.GetObjTypeColor(objectShapeType));
			V.SetFontColor(objectShapeType);
			V.SetLineColor(objectShapeType);
			return V;
		}

		public static MW.Shape MakeUshape(this MW.Page WS, string Name, string Text, string objectShapeType, Place p) {
			if (WS == null || p == null) throw new ArgumentNullException();

			/*矩形の移動&オブジェクト化*/
			MW.Shape ds = WS.DrawRectangle(1, 1, 1, 1);
			MW.Shape ds1 = WS.DrawRectangle(1, 1, 1, 1);
			MW.Shape ds2 = WS.DrawRectangle(1, 1, 1, 1);
			MW.Shape line1 = WS.DrawLine(1, 1, 1, 1);
			MW.Shape line2 = WS.DrawLine(1, 1, 1, 1);

			// Corner style and orientation choose the layout. Horizontal Ushape places two side
			// pillars down to the inner height with a full-width band below fInBottom, and
			// RevUshape puts the band at the top. The vertical forms use top and bottom bands with
			// a bar on the left (Ushape) or right (RevUshape), and the two lines mark the seams.
			if (Property.cfg.GetCorner(objectShapeType) == GLN.Ushape
				&& !Property.cfg.data.IsVirtical) {
				ds.SetPosition(p.fleft, p.ftop, p.fInLeft - p.fleft, p.fInHeight);
				ds1.SetPosition(p.fInRight, p.ftop, p.fRight - p.fInRight, p.fInHeight);
				ds2.SetPosition(p.fleft, p.fInBottom, p.fwidth, p.fheight - p.fInHeight);
				line1.SetLinePoint(p.fleft, p.fInBottom, p.fInLeft, p.fInBottom);
				line2.SetLinePoint(p.fInRight, p.fInBottom, p.fRight, p.fInBottom);
			}
			else if (Property.cfg.GetCorner(objectShapeType) == GLN.RevUshape
					 && !Property.cfg.data.IsVirtical) {
				ds.SetPosition(p.fleft, p.ftop, p.fInLeft - p.fleft, p.fheight);
				ds1.SetPosition(p.fInRight, p.ftop, p.fRight - p.fInRight, p.fheight);
				ds2.SetPosition(p.fleft, p.ftop, p.fwidth, p.fheight - p.fInHeight);
				line1.SetLinePoint(p.fleft, p.fInTop, p.fInLeft, p.fInTop);
				line2.SetLinePoint(p.fInRight, p.fInTop, p.fRight, p.fInTop);
			}
			else if (Property.cfg.GetCorner(objectShapeType) == GLN.Ushape
					 && Property.cfg.data.IsVirtical) {
				ds.SetPosition(p.fleft, p.ftop, p.fwidth, p.fInTop - p.ftop);
				ds1.SetPosition(p.fleft, p.fInBottom, p.fwidth, p.fheight - p.fInHeight);
				ds2.SetPosition(p.fleft, p.ftop, p.fInLeft - p.fleft, p.fheight);
				line1.SetLinePoint(p.fInLeft, p.ftop, p.fInLeft, p.fInTop);
				line2.SetLinePoint(p.fInLeft, p.fInBottom, p.fInLeft, p.fBottom);
			}
			else if (Property.cfg.GetCorner(objectShapeType) == GLN.RevUshape
					 && Property.cfg.data.IsVirtical) {
				ds.SetPosition(p.fleft, p.ftop, p.fwidth, p.fInTop - p.ftop);
				ds1.SetPosition(p.fleft, p.fInBottom, p.fwidth, p.fheight - p.fInHeight);
				ds2.SetPosition(p.fInRight, p.ftop, p.fRight - p.fInRight, p.fheight);
				line1.SetLinePoint(p.fInRight, p.ftop, p.fInRight, p.fInTop);
				line2.SetLinePoint(p.fInRight, p.fInBottom, p.fInRight, p.fBottom);
			}
			else {
				// An unsupported corner style throws after all five shapes have already been drawn
				// on the page.
				throw new ArgumentException();
			}

			// Suffixes _1 to _5 name the two side pieces, the text piece, and the two seam lines.
			ds.Name = Name + "_1";
			ds1.Name = Name + "_2";
			ds2.Name = Name + "_3";
			line1.Name = Name + "_4";
			line2.Name = Name + "_5";

			line1.SetLineWeight(2.00);
			line2.SetLineWeight(2.00);

			// Only ds2, the band or bar, gets the text, so SetText fits the font to that piece
			// alone.
			SetText(ds2, Text, objectShapeType);

			MW.Shape Grp = WS.Grouping(Name, ds, ds1, ds2, line1, line2);
			Grp.SetFillColor(Property.cfg.GetObjTypeColor(objectShapeType));
			Grp.SetFontColor(objectShapeType);
			Grp.SetLineColor(Color.Black);
			// The seam lines are recoloured after the group's black line colour is applied, so
			// they keep the object colour.
			line1.SetLineColor(Property.cfg.GetObjTypeColor(objectShapeType));
			line2.SetLineColor(Property.cfg.GetObjTypeColor(objectShapeType));
			return Grp;
		}

		public static MW.Shape MakeWAN(this MW.Page WS, string name, string text, string objType, Place Wp, Place p) {
			if (WS == null || p == null || Wp == null) throw new ArgumentNullException();
			MW.Shape ds = WS.DrawRectangle(1, 1, 1, 1);
			MW.Shape dsw = WS.DrawOval(1, 1, 1, 1);

			ds.Name = GCN.HOST + name;
			dsw.Name = GCN.WAN + name;
			dsw.Text = text;
			// Each pass resets the oval to p's size, and the formulas then size it to the text.
			// The loop stops once both dimensions are below Wp, so its only effect is to choose
			// the font size.
			for (float i = Property.cfg.data.ObjFontSize; i > 0.00F; i -= 0.5F) {
				dsw.SetFont(i);
				dsw.SetWidth(p.fwidth);
				dsw.SetHeight(p.fheight);
				dsw["Width"].Formula = "TEXTWIDTH(TheText)";
				dsw["Height"].Formula = "TEXTHEIGHT(TheText,Width)";

				if (dsw.GetWidth() < Wp.fwidth
					&& dsw.GetHeight() < Wp.fheight) break;
			}

			// The oval is then forced to Wp's exact size and position. The returned shape is the
			// oval, not the HOST rectangle.
			dsw.SetWidth(Wp.fwidth);
			dsw.SetHeight(Wp.fheight);
			dsw.SetLeft(Wp.fleft);
			dsw.SetTop(Wp.ftop);

			ds.SetWidth(p.fwidth);
			ds.SetHeight(p.fheight);
			ds.SetLeft(p.fleft);
			ds.SetTop(p.ftop);
			dsw.SetFillColor(Property.cfg.GetObjTypeColor(objType));
			dsw.CellsSRC[(short)MW.VisSectionIndices.visSectionCharacter, (short)MW.VisRowIndices.visRowCharacter, (short)MW.VisCellIndices.visCharacterColor].Formula = Common.ColorExtentions.VisioArgb(Property.cfg.GetObjTypeFontColor(objType));
			dsw.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowLine, (short)MW.VisCellIndices.visLineRounding].Formula = Property.cfg.GetObjConnerVisio(objType);
			return dsw;
		}

		/// <summary>
		/// オブジェクトのテキスト入力
		/// </summary>
		public static void SetText(this MW.Shape shp, string text, string objectShapeType) {
			if (shp == null) throw new ArgumentNullException();
			shp.Text = text;

			// When UI.SVM.IsSIsheet is set and the corner style is not Small, 30pt side and 15pt
			// top and bottom margins leave less room, so the loop below picks a smaller font.
			if (UI.SVM.IsSIsheet && Property.cfg.GetCorner(objectShapeType) != GLN.Small) {
				shp.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowText, (short)MW.VisCellIndices.visTxtBlkLeftMargin].FormulaU = "30pt";
				shp.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowText, (short)MW.VisCellIndices.visTxtBlkRightMargin].FormulaU = "30pt";
				shp.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowText, (short)MW.VisCellIndices.visTxtBlkTopMargin].FormulaU = "15pt";
				shp.CellsSRC[(short)MW.VisSectionIndices.visSectionObject, (short)MW.VisRowIndices.visRowText, (short)MW.VisCellIndices.visTxtBlkBottomMargin].FormulaU = "15pt";
			}

			// Letting the formulas resize the shape can move its edges, so the starting box is
			// recorded and restored at the end.
			float initWidth = shp.GetWidth();
			float initHeight = shp.GetHeight();
			float initTop = shp.GetTop();
			float initLeft = shp.GetLeft();
			// The loop accepts a size equal to the limit (<=). Example: if a 100 by 40 box needs
			// 110 wide at size 12 and 98 at 11.5, the font ends at 11.5.
			for (float i = Property.cfg.data.ObjFontSize; i > 0.00F; i -= 0.5F) {
				shp.SetFont(i);
				shp.SetWidth(initWidth);
				shp.SetHeight(initHeight);
				shp["Width"].Formula = "TEXTWIDTH(TheText)";
				shp["Height"].Formula = "TEXTHEIGHT(TheText,Width)";
				if (shp.GetWidth() <= initWidth && shp.GetHeight() <= initHeight) break;
			}
			// After the loop, the shape returns to its recorded box, so only the chosen font size
			// carries over from the loop.
			shp.SetPosition(initLeft, initTop, initWidth, initHeight);
		}
		#endregion

	}
}
