/*
 * Builds PowerPoint slide content through extension methods on the interop Application and Slide
 * objects. One method opens a presentation or creates and saves it; the others add named shapes
 * for devices, ports, labels, lines and routes. Position and size come from Place and Line
 * objects, and colours, fonts and styles come from cfg lookups keyed by object type or line
 * category. Shapes are later found again by name, so SearchShape, Grouping, CheckShapeDuplicate
 * and the route connectors all depend on the names and prefixes set here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;

using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Topology;
using Office = Microsoft.Office.Core;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace NetworkDesignAutomation.Extensions {
	public static class ExPowerPoint {
		/// <summary>
		/// Returns an editable presentation for the path, or null when opening or the first save
		/// fails.
		/// </summary>
		public static PP.Presentation GetWorkBook(this PP.Application app, string file) {
			if (app == null) { throw new ArgumentNullException(); }

			PP.Presentation wk = null;
			if (File.Exists(file)) {
				// The three msoFalse arguments open the file editable, under its own name, without
				// a window.
				try { wk = app.Presentations.Open(file, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse); }
				catch (Exception) { wk = null; }
			} else {
				// A missing file gets a new windowless presentation, which is saved to the path
				// straight away so later saves have a target.
				wk = app.Presentations.Add(Office.MsoTriState.msoFalse);
				try { wk.SaveAs(file, PP.PpSaveAsFileType.ppSaveAsDefault); }
				catch (Exception) { wk = null; }
			}
			return wk;
		}
		/// <summary>
		/// Adds one auto shape filling the Place bounds, with its text and fill colour chosen by
		/// objType and a black outline.
		/// </summary>
		public static PP.Shape MakeObject(this PP.Slide WS, string name, string text, Office.MsoAutoShapeType shType,string objType, Place p) {
			if (WS == null || p == null) { throw new ArgumentNullException(); }

			PP.Shape SH = WS.Shapes.AddShape(shType, p.fleft, p.ftop, p.fwidth, p.fheight);
			SH.Name = name;	//	名前を作成
			
			ExPowerPointShape.SetText(SH, text, objType);			//	テキストを挿入
			SH.Fill.ForeColor.RGB = cfg.GetObjTypeColor(objType).ExcelArgb();	//	オブジェクトの色変更
			SH.Line.ForeColor.RGB = System.Drawing.Color.Black.ToArgb();								//	オブジェクトの線色	黒
			
			return SH;
		}
		/// <summary>
		/// 機器をUの字型で作成します。
		/// </summary>
		/// <param name="WS">シートオブジェクト</param>
		/// <param name="Name">オブジェクトの名前</param>
		/// <param name="Text">オブジェクトの文字列</param>
		/// <param name="objType">オブジェクトのPropertyで決めた文字</param>
		/// <param name="p">Placeクラス</param>
		/// <returns></returns>
		public static PP.Shape MakeUshape(this PP.Slide WS, string Name, string Text,string objType, Place p) {
			// Draws the device as three rectangles and two seam lines, grouped under Name. The
			// corner setting and the vertical flag pick which side is left open. Any other corner
			// value throws ArgumentException.
			if(WS == null || p == null) { throw new ArgumentNullException(); }

			PP.Shape[] shape = new PP.Shape[5];
			// Horizontal U: two side posts fInHeight tall from the top and a full-width bar from
			// fInBottom down, so the gap is at the top. For example, with fleft 0 and fInLeft 10
			// the left post is 10 wide.
			if(cfg.GetCorner(objType) == GLN.Ushape && !cfg.data.IsVirtical) {
				shape[0] = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fInLeft - p.fleft, p.fInHeight);
				shape[1] = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fInRight, p.ftop, p.fRight - p.fInRight, p.fInHeight);
				shape[2] = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.fInBottom, p.fwidth, p.fBottom - p.fInBottom);
				shape[3] = WS.Shapes.AddLine(p.fleft, p.fInBottom, p.fInLeft, p.fInBottom);
				shape[4] = WS.Shapes.AddLine(p.fInRight, p.fInBottom, p.fRight, p.fInBottom);
			}
			else if(cfg.GetCorner(objType) == GLN.RevUshape && !cfg.data.IsVirtical) {
				// Reversed horizontal U: full-height posts and a top bar down to fInTop, so the
				// gap is at the bottom.
				shape[0] = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fInLeft - p.fleft, p.fheight);
				shape[1] = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fInRight, p.ftop, p.fRight - p.fInRight, p.fheight);
				shape[2] = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fwidth, p.fInTop - p.ftop);
				shape[3] = WS.Shapes.AddLine(p.fleft, p.fInTop, p.fInLeft, p.fInTop);
				shape[4] = WS.Shapes.AddLine(p.fInRight, p.fInTop, p.fRight, p.fInTop);
			}
			else if(cfg.GetCorner(objType) == GLN.Ushape && cfg.data.IsVirtical) {
				// Vertical U: top and bottom bars across the full width plus a left post, so the
				// gap is on the right.
				shape[0] = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fwidth, p.fInTop - p.ftop);
				shape[1] = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.fInBottom, p.fwidth, p.fBottom - p.fInBottom);
				shape[2] = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fInLeft - p.fleft, p.fheight);
				shape[3] = WS.Shapes.AddLine(p.fInLeft, p.ftop, p.fInLeft, p.fInTop);
				shape[4] = WS.Shapes.AddLine(p.fInLeft, p.fInBottom, p.fInLeft, p.fBottom);
			}
			else if(cfg.GetCorner(objType) == GLN.RevUshape && cfg.data.IsVirtical) {
				// Reversed vertical U: the same bars with a right post, so the gap is on the left.
				shape[0] = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fwidth, p.fInTop - p.ftop);
				shape[1] = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.fInBottom, p.fwidth, p.fBottom - p.fInBottom);
				shape[2] = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fInRight, p.ftop, p.fRight - p.fInRight, p.fheight);
				shape[3] = WS.Shapes.AddLine(p.fInRight, p.ftop, p.fInRight, p.fInTop);
				shape[4] = WS.Shapes.AddLine(p.fInRight, p.fInBottom, p.fInRight, p.fBottom);
			}
			else { throw new ArgumentException(); }
			// Numbered suffixes give the parts distinct names, because Grouping selects shapes by
			// name.
			shape[0].Name = Name + "_" + (1).ToString();
			shape[1].Name = Name + "_" + (2).ToString();
			shape[2].Name = Name + "_" + (3).ToString();
			shape[3].Name = Name + "_" + (4).ToString();
			shape[4].Name = Name + "_" + (5).ToString();
			shape[3].Line.Weight = 2;	//	内側ラインは太く
			shape[4].Line.Weight = 2;

			// Text goes on the third part, which is the bar or post that spans the whole shape.
			ExPowerPointShape.SetText(shape[2], Text, objType);
			PP.Shape SH = WS.Grouping(Name, shape);                             // ポート母体のグループを作成
			SH.Fill.ForeColor.RGB = cfg.GetObjTypeColor(objType).ExcelArgb();	//	オブジェクトの色変更
			// Setting the group outline to black also recolours the two seam lines. The next two
			// lines paint them back in the fill colour, so the seams between parts are covered.
			// This must stay after the group colour is set.
			SH.Line.ForeColor.RGB = System.Drawing.Color.Black.ToArgb();                                //	オブジェクトの線色	黒
			shape[3].Line.ForeColor.RGB = cfg.GetObjTypeColor(objType).ExcelArgb();
			shape[4].Line.ForeColor.RGB = cfg.GetObjTypeColor(objType).ExcelArgb();
			return SH;
		}
		/// <summary>
		/// ラベルを作成ポートを表します
		/// </summary>
		/// <param name="WS">シートのオブジェクト</param>
		/// <param name="Name">名前</param>
		/// <param name="Text">入力したい文字列</param>
		/// <param name="p">ポート</param>
		/// <returns></returns>
		public static PP.Shape MakePort(this PP.Slide WS, string Name, string Text, Place p=null, float width=int.MaxValue) {
			// Adds an unwrapped, auto-sized text label and shrinks its font until it is narrower
			// than width.
			if(WS == null) { throw new ArgumentNullException(); }
			// Without a Place, a default Place supplies the starting position and size.
			if(p == null) { p = new Place(); }	//	処理を簡素化したい

			PP.Shape SH = WS.Shapes.AddLabel(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, p.fleft, p.ftop, p.fwidth, p.fheight);
			SH.TextFrame2.TextRange.Text = Text;
			SH.Name = Name;
			SH.TextFrame2.AutoSize = Office.MsoAutoSize.msoAutoSizeShapeToFitText;
			// Wrapping is off, so auto-size widens the label to fit the text on one line. That
			// width is what the shrink loop measures.
			SH.TextFrame2.WordWrap = Office.MsoTriState.msoFalse;    //    ラベルの幅を指定した時、折り返すか（オートサイズより優先が必要）
			SH.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
			SH.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = System.Drawing.Color.Black.ToArgb();

			//	テキストのサイズを自動調整
			for(float fontSize = cfg.data.PortFontSize; fontSize >= 1; fontSize -= 0.5f) {
				SH.TextFrame2.TextRange.Font.Size = fontSize;
				if(SH.Width < width) { break; }
			}
			SH.TextFrame2.MarginLeft = 2;
			SH.TextFrame2.MarginRight = 2;
			SH.TextFrame2.MarginTop = 0;
			SH.TextFrame2.MarginBottom = 0;
			return SH;
		}
		/// <summary>
		/// 複数のオブジェクトをまとめてグループ化します
		/// </summary>
		/// <param name="WS">シートオブジェクト</param>
		/// <param name="name">グループ名</param>
		/// <param name="shapes">グループ化するオブジェクト</param>
		/// <returns></returns>
		public static PP.Shape Grouping(this PP.Slide WS,string name,params PP.Shape[] shapes) {
			// Groups the given shapes and names the group. Each shape's Name must pick out that
			// shape on the slide, because the range is built from names.
			if(WS == null) { throw new ArgumentNullException(); }

			List<object> list = new List<object>();
			foreach(PP.Shape s in shapes) { list.Add(s.Name); }
			PP.Shape SH = WS.Shapes.Range(list.ToArray()).Group();
			SH.Name = name;

			return SH;
		}
		/// <summary>
		/// 指定したオブジェクトを探します
		/// </summary>
		/// <param name="WS">シートオブジェクト</param>
		/// <param name="name">探したい名前</param>
		/// <returns></returns>
		public static PP.Shape SearchShape(this PP.Slide WS, string name) {
			if(WS == null) { throw new ArgumentNullException(); }

			// Checks top-level shapes first. Inside groups it looks one level down, and a match
			// there returns the group, not the child. Returns null when nothing matches.
			foreach(PP.Shape sh in WS.Shapes) {
				if(sh.Name == name) { return sh; }
				else if(sh.Type == Office.MsoShapeType.msoGroup) {
					foreach(PP.Shape gsh in sh.GroupItems) {
						if(gsh.Name == name) { return sh; }
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Adds a host rectangle at p and an oval at Wp carrying the text. Only the rectangle is
		/// returned; the oval is reached by its GCN.WAN-prefixed name.
		/// </summary>
		public static PP.Shape MakeWAN(this PP.Slide WS, string Name, string Text,string objType, Place Wp, Place p) {
			if(WS == null || p == null || Wp == null) { throw new ArgumentNullException(); }

			PP.Shape SH = WS.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fwidth, p.fheight);
			PP.Shape WAN = WS.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval, Wp.fleft, Wp.ftop, Wp.fwidth, Wp.fheight);
			SH.Name = GCN.HOST + Name;
			WAN.Name = GCN.WAN + Name;
			WAN.TextFrame2.TextRange.Text = Text;
			WAN.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
			WAN.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = cfg.GetObjTypeFontColor(objType).ExcelArgb();
			if(Text.NotNull()) {
				// Each pass turns auto-size on so the oval shrinks or grows around the text at
				// that font size. It stops at the first size whose fitted oval is within Wp, or
				// goes down to 1.
				for(float fsiz = cfg.data.ObjFontSize; fsiz > 0.5f; fsiz -= 0.5f) {
					WAN.TextFrame2.TextRange.Font.Size = fsiz;
					WAN.TextFrame.AutoSize = PP.PpAutoSize.ppAutoSizeShapeToFitText;
					if((WAN.Width <= Wp.fwidth && WAN.Height <= Wp.fheight)) { break; }
				}
				// Auto-size is switched off so the next two lines can reset the oval to exactly
				// the Wp size.
				WAN.TextFrame.AutoSize = PP.PpAutoSize.ppAutoSizeNone;
			}
			WAN.Width = Wp.fwidth;
			WAN.Height = Wp.fheight;
			WAN.TextFrame2.TextRange.ParagraphFormat.Alignment = Office.MsoParagraphAlignment.msoAlignCenter;
			WAN.TextFrame2.VerticalAnchor = Office.MsoVerticalAnchor.msoAnchorMiddle;
			WAN.Fill.ForeColor.RGB = cfg.GetObjTypeColor(objType).ExcelArgb();
			WAN.Line.ForeColor.RGB = System.Drawing.Color.Black.ToArgb();
			return SH;
		}
		/// <summary>
		/// A 7 by 7 point white square at (1,1), with name and colours only.
		/// </summary>
		public static PP.Shape MakeNetPort(this PP.Slide WS, string Name) {
			if(WS == null) { throw new ArgumentNullException(); }

			PP.Shape SH = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, 1, 1, 7, 7);
			SH.Name = Name;
			SH.Fill.ForeColor.RGB = System.Drawing.Color.White.ToArgb();
			SH.Line.ForeColor.RGB = System.Drawing.Color.Black.ToArgb();
			return SH;
		}
		/// <summary>
		/// Adds a bordered, white-filled label that starts at (1,1), 1 point square.
		/// </summary>
		public static PP.Shape MakeTaggedVlan(this PP.Slide WS, string Name, string Text) {
			if(WS == null) { throw new ArgumentNullException(); }

			PP.Shape SH = WS.Shapes.AddLabel(Office.MsoTextOrientation.msoTextOrientationHorizontal, 1 , 1, 1f, 1f);
			SH.TextFrame2.TextRange.Text = Text;
			SH.Name = Name;
			// Wrapping is off while auto-size is applied so the label grows to one line of text.
			// Wrapping is switched back on further down.
			SH.TextFrame2.WordWrap = Office.MsoTriState.msoFalse;
			SH.TextFrame2.AutoSize = Office.MsoAutoSize.msoAutoSizeShapeToFitText;
			SH.TextFrame2.TextRange.ParagraphFormat.Alignment = Office.MsoParagraphAlignment.msoAlignCenter;
			SH.TextFrame2.VerticalAnchor = Microsoft.Office.Core.MsoVerticalAnchor.msoAnchorMiddle;
			SH.Line.Visible = Office.MsoTriState.msoTrue;	//  線を可視か
			SH.Line.ForeColor.RGB = System.Drawing.Color.Black.ExcelArgb();	//	線の色
			SH.Fill.ForeColor.RGB = System.Drawing.Color.White.ExcelArgb();	//	フィールドの色	白
			SH.TextFrame2.WordWrap = Office.MsoTriState.msoTrue;
			SH.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
			SH.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = System.Drawing.Color.Black.ToArgb();
			SH.TextFrame2.TextRange.Font.Size = cfg.data.PortFontSize;
			SH.TextFrame2.MarginLeft = 2;
			SH.TextFrame2.MarginRight = 2;
			SH.TextFrame2.MarginTop = 0;
			SH.TextFrame2.MarginBottom = 0;
			return SH;
		}
		public static bool CheckShapeDuplicate(this PP.Slide WS, PP.Shape TargetShp){
			// Reports whether TargetShp's bounding box meets any other shape's box, skipping
			// line-prefixed shapes and the target's own name.
			if(WS == null || TargetShp == null) { throw new ArgumentNullException(); }
			foreach(PP.Shape sh in WS.Shapes) {
				if(sh.Name.StartsWith(GCN.LINE)) { continue; }
				else if(sh.Name == TargetShp.Name) { continue; }
				else if(ExPowerPointShape.GetLeft(TargetShp) > ExPowerPointShape.GetRight(sh)) { continue; }
				else if(ExPowerPointShape.GetRight(TargetShp) < ExPowerPointShape.GetLeft(sh)) { continue; }
				else if(ExPowerPointShape.GetTop(TargetShp) > ExPowerPointShape.GetBottom(sh)) { continue; }
				else if(ExPowerPointShape.GetBottom(TargetShp) < ExPowerPointShape.GetTop(sh)) { continue; }
				return true;
			}
			return false;
		}
		/// <summary>
		/// Adds an unfilled oval with centred text. Auto-size is off, so it keeps its 1 point size
		/// until resized.
		/// </summary>
		public static PP.Shape MakeChannel(this PP.Slide WS,string Name, string Text) {
			if(WS == null) { throw new ArgumentNullException(); }

			PP.Shape SH = WS.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval, 1f, 1f, 1f, 1f);
			SH.TextFrame2.TextRange.Text = Text;
			SH.Name = Name;
			SH.TextFrame2.WordWrap = Office.MsoTriState.msoFalse;
			SH.TextFrame.WordWrap = Office.MsoTriState.msoFalse;
			SH.TextFrame2.AutoSize = Office.MsoAutoSize.msoAutoSizeNone;
			SH.TextFrame2.TextRange.ParagraphFormat.Alignment = Office.MsoParagraphAlignment.msoAlignCenter;
			SH.TextFrame2.VerticalAnchor = Microsoft.Office.Core.MsoVerticalAnchor.msoAnchorMiddle;
			SH.Line.Visible = Office.MsoTriState.msoTrue;   //   線を可視か
			SH.Line.ForeColor.RGB = System.Drawing.Color.Black.ExcelArgb();   //  線の色
			SH.Fill.Visible = Office.MsoTriState.msoFalse;
			SH.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
			SH.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = System.Drawing.Color.Black.ToArgb();
			SH.TextFrame2.TextRange.Font.Size = cfg.data.PortFontSize;
			SH.TextFrame2.MarginLeft = 2;
			SH.TextFrame2.MarginRight = 2;
			SH.TextFrame2.MarginTop = 0;
			SH.TextFrame2.MarginBottom = 0;
			return SH;
		}
		/// <summary>
		/// Adds the notes box at p with the message from resources, 9-point text anchored to the
		/// top.
		/// </summary>
		public static PP.Shape MakeNote(this PP.Slide WS,Place p) {
			if(WS == null || p==null) { throw new ArgumentNullException(); }

			PP.Shape SH = WS.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop,p.fwidth,p.fheight);
			SH.Name = GCN.NOTE_BORDER;
			SH.TextFrame2.TextRange.Text = Properties.Resources.Msg_Notes;
			SH.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
			SH.TextFrame2.TextRange.Font.Size = 9;
			SH.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = System.Drawing.Color.Black.ExcelArgb();
			SH.TextFrame2.TextRange.ParagraphFormat.Alignment = Office.MsoParagraphAlignment.msoAlignCenter;
			SH.TextFrame2.VerticalAnchor = Office.MsoVerticalAnchor.msoAnchorTop;
			SH.Line.ForeColor.RGB = System.Drawing.Color.Black.ToArgb();
			SH.Fill.ForeColor.RGB = System.Drawing.Color.White.ExcelArgb();
			return SH;
		}
		/// <summary>
		/// Draws a straight connector between the Line's two points. Dash, colour and weight come
		/// from cfg for the category and speed pair.
		/// </summary>
		public static PP.Shape MakeLine(this PP.Slide WS, string category1,string category2,string speed, Line l) {
			if(WS == null || l == null) { throw new ArgumentNullException(); }
			//  光と銅線の例外処理
			PP.Shape SH = WS.Shapes.AddConnector(Microsoft.Office.Core.MsoConnectorType.msoConnectorStraight, l.x1, l.y1, l.x2, l.y2);
			if(cfg.GetStyle(category1, category2, speed) == DashStyle.Dot) {
				SH.Line.DashStyle = Office.MsoLineDashStyle.msoLineSysDot;	//	オフライン回線=点線
			}
			// The name carries the line type after the prefix, so shapes of the same kind can be
			// found by name.
			SH.Name = GCN.NOTE_LINE + CCF.GetLineType(category1, category2, speed);
			SH.Line.ForeColor.RGB = cfg.GetLineColor(category1, category2, speed).ExcelArgb();
			SH.Line.Weight = (float)cfg.GetLineWeight(category1, category2, speed);
			return SH;
		}
		/// <summary>
		/// Like the tagged-VLAN label but as a white oval, with the font 5 points larger than
		/// PortFontSize.
		/// </summary>
		public static PP.Shape MakeVIP(this PP.Slide WS, string Name, string Text) {
			if(WS == null) { throw new ArgumentNullException(); }

			Microsoft.Office.Interop.PowerPoint.Shape SH = WS.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval, 1f, 1f, 1f, 1f);
			SH.TextFrame2.TextRange.Text = Text;
			SH.Name = Name;
			SH.TextFrame2.WordWrap = Office.MsoTriState.msoFalse;
			SH.TextFrame2.AutoSize = Office.MsoAutoSize.msoAutoSizeShapeToFitText;
			SH.TextFrame2.TextRange.ParagraphFormat.Alignment = Office.MsoParagraphAlignment.msoAlignCenter;
			SH.TextFrame2.VerticalAnchor = Microsoft.Office.Core.MsoVerticalAnchor.msoAnchorMiddle;
			SH.Line.Visible = Office.MsoTriState.msoTrue;	//  線を可視か
			SH.Line.ForeColor.RGB = System.Drawing.Color.Black.ExcelArgb();	//	線の色
			SH.Fill.Visible = Office.MsoTriState.msoTrue;
			SH.Fill.ForeColor.RGB = System.Drawing.Color.White.ExcelArgb();
			SH.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
			SH.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = System.Drawing.Color.Black.ToArgb();
			SH.TextFrame2.TextRange.Font.Size = cfg.data.PortFontSize+5;
			SH.TextFrame2.MarginLeft = 2;
			SH.TextFrame2.MarginRight = 2;
			SH.TextFrame2.MarginTop = 0;
			SH.TextFrame2.MarginBottom = 0;
			return SH;
		}
		/// <summary>
		/// Adds one connector per routing ID between the two shapes. site holds the connection-site
		/// indexes: X on beginSh, Y on endSh.
		/// </summary>
		public static void Routing(this PP.Slide WS, CShostList.PortObjectCS port, PP.Shape beginSh,PP.Shape endSh,Point site,int cnt) {
			if(WS == null || port == null) { throw new ArgumentNullException(); }

			if(port.RoutingIDs.NotNull()) {
				// Transparency is 1 - 1/count, so overlapping routes share the opacity. With 4 IDs
				// each line is 0.75 transparent, and with 1 it is opaque. An empty list draws
				// nothing.
				float opa = 1f / port.RoutingIDs.Count;
				foreach(int id in port.RoutingIDs) {
					PP.Shape SH = WS.Shapes.AddConnector(Office.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
					SH.ConnectorFormat.EndConnect(beginSh, site.X);
					SH.ConnectorFormat.BeginConnect(endSh, site.Y);
					SH.Name = string.Format("{0}{1}_{2}", GCN.ROUTE,cnt.ToString(),id);
					SH.Line.Weight = GCN.ROUTE_WEIGHT;
					SH.Line.ForeColor.RGB = GetRouteColor(id);
					SH.Line.Transparency = 1 - opa;
					// Routes go behind every other shape so they do not cover devices or labels.
					SH.ZOrder(Office.MsoZOrderCmd.msoSendToBack);
				}
			}
		}
		/// <summary>
		/// Like Routing, but each route passes through crowededSh as two connectors. site1 joins
		/// beginSh to the crowded shape and site2 joins the crowded shape to endSh.
		/// </summary>
		public static void CrowdedRouting(this PP.Slide WS, CShostList.PortObjectCS port, PP.Shape beginSh, PP.Shape endSh,PP.Shape crowededSh, Point site1, Point site2,int cnt) {
			if(WS == null || port == null) { throw new ArgumentNullException(); }

			if(port.RoutingIDs.NotNull()) {
				float opa = 1f / port.RoutingIDs.Count;
				foreach(int id in port.RoutingIDs) {
					PP.Shape SH1 = WS.Shapes.AddConnector(Office.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);

					PP.Shape SH2 = WS.Shapes.AddConnector(Office.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
					SH1.ConnectorFormat.EndConnect(beginSh, site1.X);
					SH1.ConnectorFormat.BeginConnect(crowededSh, site1.Y);
					SH2.ConnectorFormat.EndConnect(crowededSh, site2.X);
					SH2.ConnectorFormat.BeginConnect(endSh, site2.Y);
					// The _1 and _2 suffixes keep the two legs of one route ID apart in the names.
					SH1.Name = string.Format("{0}{1}_{2}_1", GCN.ROUTE, cnt.ToString(), id);
					SH2.Name = string.Format("{0}{1}_{2}_2", GCN.ROUTE,cnt.ToString(), id);
					SH1.Line.Weight = GCN.ROUTE_WEIGHT;
					SH1.Line.ForeColor.RGB = GetRouteColor(id);
					SH1.Line.Transparency = 1 - opa;
					SH1.ZOrder(Office.MsoZOrderCmd.msoSendToBack);
					SH2.Line.Weight = GCN.ROUTE_WEIGHT;
					SH2.Line.ForeColor.RGB = GetRouteColor(id);
					SH2.Line.Transparency = 1 - opa;
					SH2.ZOrder(Office.MsoZOrderCmd.msoSendToBack);
				}
			}
		}
		/// <summary>
		/// Takes the first routing entry with this ID and uses its stored colour. An unknown ID
		/// falls back to light gray.
		/// </summary>
		private static int GetRouteColor(int id) {
			var item = ((IEnumerable<DataBase.ItemsRouting>)UI.MDB.DB.RoutingDL).FirstOrDefault(c => c.ID == id);
			if(item == null) { return Color.LightGray.ExcelArgb(); }
			return Color.FromArgb(item.colorInt).ExcelArgb();
		}
	}
}
