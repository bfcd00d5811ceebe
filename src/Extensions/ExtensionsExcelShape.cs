/*
 * Extension helpers that read and move Excel interop shapes by edge or center, build styled shapes
 * on a worksheet, and query the sheet. The Make methods create a shape, either at a 1×1
 * placeholder or at given coordinates, then style its text, line and fill from the Property.cfg
 * settings; callers then place the placeholder shapes with the Set methods. SearchShape and
 * CheckShapeDuplicate scan the sheet's Shapes collection by name and by bounding box, and Grouping
 * merges named shapes into one named group. SetText fits text into an existing shape by shrinking
 * the font while keeping the shape's size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.Topology;
using CommonClass;
using NetworkDesignAutomation.UI;
using Shape = Microsoft.Office.Interop.Excel.Shape;
using Line = NetworkDesignAutomation.Topology.Line;

namespace NetworkDesignAutomation.Extensions
{
    /// <summary>
    /// Shapeの拡張メソッドクラス
    /// </summary>
    public static class ExtensionsExcelShape
    {
        /// <summary>
        /// Shape拡張
        /// </summary>
        public static float GetBottom(this Shape shp)
        {
            if (shp == null) throw new ArgumentNullException();

            // Excel measures Top downward from the top of the sheet in points, so Top plus Height
            // is the lower edge; e.g. Top 50, Height 20 gives 70.
            return shp.Top + shp.Height;
        }

        public static float GetRight(this Shape shp)
        {
            if (shp == null) throw new ArgumentNullException();

            return shp.Left + shp.Width;
        }

        public static float GetTop(this Shape shp)
        {
            if (shp == null) throw new ArgumentNullException();

            return shp.Top;
        }

        public static float GetLeft(this Shape shp)
        {
            if (shp == null) throw new ArgumentNullException();

            return shp.Left;
        }

        public static float GetWidth(this Shape shp)
        {
            if (shp == null) throw new ArgumentNullException();

            return shp.Width;
        }

        public static float GetHeight(this Shape shp)
        {
            if (shp == null) throw new ArgumentNullException();

            return shp.Height;
        }

        public static float GetCenterX(this Shape shp)
        {
            if (shp == null) throw new ArgumentNullException();

            // Example: Left 100, Width 40 gives a center of 120; GetCenterY does the same with Top
            // and Height.
            return shp.Left + shp.Width / 2;
        }

        public static float GetCenterY(this Shape shp)
        {
            if (shp == null) throw new ArgumentNullException();

            return shp.Top + shp.Height / 2;
        }

        public static void SetHeight(this Shape shp, float value)
        {
            if (shp == null) throw new ArgumentNullException();

            shp.Height = value;
        }

        public static void SetWidth(this Shape shp, float val)
        {
            if (shp == null) throw new ArgumentNullException();

            shp.Width = val;
        }

        public static void SetTop(this Shape shp, float val)
        {
            if (shp == null) throw new ArgumentNullException();

            shp.Top = val;
        }

        public static void SetCenterX(this Shape shp, float centerX)
        {
            if (shp == null) throw new ArgumentNullException();

            // Moves the shape so its midpoint lands on centerX without changing its width; e.g.
            // centerX 120, Width 40 sets Left to 100.
            shp.Left = centerX - shp.Width / 2;
        }

        public static void SetCenterY(this Shape shp, float centerY)
        {
            if (shp == null) throw new ArgumentNullException();

            shp.Top = centerY - shp.Height / 2;
        }

        public static void SetLeft(this Shape shp, float val)
        {
            if (shp == null) throw new ArgumentNullException();

            shp.Left = val;
        }

        public static void SetRight(this Shape shp, float val)
        {
            if (shp == null) throw new ArgumentNullException();

            // Keeps the width and moves Left so the right edge lands on val; e.g. val 200, Width
            // 50 gives Left 150.
            shp.Left = val - shp.Width;
        }

        public static void SetBottom(this Shape shp, float val)
        {
            if (shp == null) throw new ArgumentNullException();

            // Keeps the height and moves Top so the lower edge lands on val; e.g. val 300, Height
            // 30 gives Top 270.
            shp.Top = val - shp.Height;
        }

        /// <summary>
        /// Creates a bordered white text label at a 1×1 placeholder spot; the caller moves it into
        /// place afterwards.
        /// </summary>
        public static Shape MakeTaggedVlan(this Worksheet WS, string Name, string Text)
        {
            if (WS == null) throw new ArgumentNullException();

            Shape shp = WS.Shapes.AddLabel(MsoTextOrientation.msoTextOrientationHorizontal, 1, 1, 1, 1);
            shp.TextFrame2.TextRange[-1, -1].Text = Text;
            shp.Name = Name;
            // Wrapping is off while AutoSize is switched on, so the label is sized to fit the text
            // on one line; wrapping is turned back on further down, after the size is set.
            shp.TextFrame2.WordWrap = MsoTriState.msoFalse;
            shp.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
            shp.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
            shp.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
            shp.Line.Visible = MsoTriState.msoTrue;
            shp.Line.ForeColor.RGB = ColorExtentions.ExcelArgb(Color.Black);
            shp.Fill.ForeColor.RGB = ColorExtentions.ExcelArgb(Color.White);
            shp.TextFrame2.WordWrap = MsoTriState.msoTrue;
            shp.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
            shp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.Black.ToArgb();
            // Font size comes from the PortFontSize setting, the same one MakeChannel uses;
            // MakeVIP adds 5 to it.
            shp.TextFrame2.TextRange.Font.Size = Property.cfg.data.PortFontSize;
            shp.TextFrame2.MarginLeft = 2;
            shp.TextFrame2.MarginRight = 2;
            shp.TextFrame2.MarginTop = 0;
            shp.TextFrame2.MarginBottom = 0;
            return shp;
        }
        public static Shape MakeChannel(this Worksheet WS, string Name, string Text)
        {
            if (WS == null) throw new ArgumentNullException();

            // Unlike the label, this oval keeps its 1×1 size because AutoSize is off, lets text
            // overflow outside it and has no fill, so the caller must size it.
            Shape shp = WS.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 1, 1, 1, 1);
            shp.TextFrame2.TextRange[-1, -1].Text = Text;
            shp.Name = Name;
            shp.TextFrame2.WordWrap = MsoTriState.msoFalse;
            shp.TextFrame.HorizontalOverflow = XlOartHorizontalOverflow.xlOartHorizontalOverflowOverflow;
            shp.TextFrame.VerticalOverflow = XlOartVerticalOverflow.xlOartVerticalOverflowOverflow;
            shp.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeNone;
            shp.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
            shp.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
            shp.Line.Visible = MsoTriState.msoTrue;
            shp.Line.ForeColor.RGB = ColorExtentions.ExcelArgb(Color.Black);
            shp.Fill.Visible = MsoTriState.msoFalse;
            shp.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
            shp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.Black.ToArgb();
            shp.TextFrame2.TextRange.Font.Size = Property.cfg.data.PortFontSize;
            shp.TextFrame2.MarginLeft = 2;
            shp.TextFrame2.MarginRight = 2;
            shp.TextFrame2.MarginTop = 0;
            shp.TextFrame2.MarginBottom = 0;

            return shp;
        }
        public static Shape MakeVIP(this Worksheet WS, string Name, string Text)
        {
            if (WS == null) throw new ArgumentNullException();

            Shape shp = WS.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 1, 1, 1, 1);
            shp.TextFrame2.TextRange[-1, -1].Text = Text;
            shp.Name = Name;
            shp.TextFrame2.WordWrap = MsoTriState.msoFalse;
            shp.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
            shp.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
            shp.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
            shp.Line.Visible = MsoTriState.msoTrue;
            shp.Line.ForeColor.RGB = ColorExtentions.ExcelArgb(Color.Black);
            shp.Fill.Visible = MsoTriState.msoTrue;
            shp.Fill.ForeColor.RGB = ColorExtentions.ExcelArgb(Color.White);
            shp.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
            shp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.Black.ToArgb();
            // Example: a PortFontSize of 8 gives this oval's text a size of 13.
            shp.TextFrame2.TextRange.Font.Size = Property.cfg.data.PortFontSize + 5;
            shp.TextFrame2.MarginLeft = 2;
            shp.TextFrame2.MarginRight = 2;
            shp.TextFrame2.MarginTop = 0;
            shp.TextFrame2.MarginBottom = 0;
            return shp;
        }


        /// <summary>
        /// Shape
        /// </summary>
        public static Shape SearchShape(this Worksheet WS, string name)
        {
            if (WS == null) throw new ArgumentNullException();

            // Only top-level shapes and one level of group members are checked; a match inside a
            // group returns the group itself, not the member, and the first match in collection
            // order wins. Returns null when nothing matches.
            foreach (Shape shp in WS.Shapes)
            {
                if (shp.Name == name) return shp;
                if (shp.Type == MsoShapeType.msoGroup) //グループのなかをチェック
                {
                    foreach (Shape i in shp.GroupItems)
                    {
                        if (i.Name == name) return shp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 指定したオブジェクトをグループ化し、グループに名前を付けます
        /// </summary>
        public static Shape Grouping(this Worksheet WS, string name, params Shape[] shapes)
        {
            if (WS == null) throw new ArgumentNullException();

            // Shapes.Range looks the members up by name, so each shape must have a unique name on
            // the sheet. The group is renamed only after it is built.
            object[] names = Array.ConvertAll(shapes, s => (object)s.Name);
            Shape group = WS.Shapes.Range[names].Group();
            group.Name = name;
            return group;
        }

        /// <summary>
        /// Place
        /// </summary>
        public static Shape MakeNote(this Worksheet WS, Place p)
        {
            if (WS == null || p == null) throw new ArgumentNullException();

            // The note box takes its position and size from the Place's float fields and always
            // gets the fixed NOTE_BORDER name.
            Shape shp = WS.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fwidth, p.fheight);
            shp.Name = GCN.NOTE_BORDER;
            shp.TextFrame2.TextRange[-1, -1].Text = Resources.Msg_Notes;
            shp.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
            shp.TextFrame2.TextRange.Font.Size = 9.0F;
            shp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorExtentions.ExcelArgb(Color.Black);
            shp.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
            shp.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorTop;
            shp.Line.ForeColor.RGB = Color.Black.ToArgb();
            shp.Fill.ForeColor.RGB = ColorExtentions.ExcelArgb(Color.White);
            return shp;
        }

        /// <summary>
        /// Line
        /// </summary>
        public static Shape MakeLine(this Worksheet WS, string category1, string category2, string speed, Line l)
        {
            if (WS == null || l == null) throw new ArgumentNullException();

            // The connector runs straight from (x1, y1) to (x2, y2); its dash style, name suffix,
            // color and weight are each looked up with the same three keys.
            Shape newLine = WS.Shapes.AddConnector(MsoConnectorType.msoConnectorStraight, l.x1, l.y1, l.x2, l.y2);
            // Only a dotted style changes the dash; any other style keeps the connector's default
            // line.
            if (Property.cfg.GetStyle(category1, category2, speed) == DashStyle.Dot) { newLine.Line.DashStyle = MsoLineDashStyle.msoLineSysDot; }
            newLine.Name = GCN.NOTE_LINE + CCF.GetLineType(category1, category2, speed);
            newLine.Line.ForeColor.RGB = ColorExtentions.ExcelArgb(Property.cfg.GetLineColor(category1, category2, speed));
            newLine.Line.Weight = Property.cfg.GetLineWeight(category1, category2, speed);
            return newLine;
        }

        public static bool CheckShapeDuplicate(this Worksheet WS, Shape TargetShp)
        {
            if (WS == null || TargetShp == null) throw new ArgumentNullException();

            // Bounding-box overlap test: an item is skipped when it lies entirely to one side of
            // the target. Shapes whose names start with GCN.LINE, and any shape sharing the
            // target's name (the target included), are ignored. Comparisons are strict, so shapes
            // that only touch count as overlapping: target Left 100 against item Right 100 is not
            // skipped.
            foreach (Shape item in WS.Shapes)
            {
                if (item.Name.StartsWith(GCN.LINE)) continue;
                if (item.Name == TargetShp.Name) continue;
                if (TargetShp.GetLeft() > item.GetRight()) continue;//右寄り
                if (TargetShp.GetRight() < item.GetLeft()) continue;//左寄り
                if (TargetShp.GetTop() > item.GetBottom()) continue;//下寄り
                if (TargetShp.GetBottom() < item.GetTop()) continue;//上寄り
                return true;
            }
            return false;
        }

        /// <summary>
        /// 数字以外を除去
        /// </summary>
        private static Regex re = new Regex("[^0-9\\.]");

        public static void SetFont(this Shape shape, int fontsize)
        {
            if (shape == null) throw new ArgumentNullException();

            shape.TextFrame2.TextRange.Font.Size = fontsize;
        }

        public static void SetText(this Shape shp, string text, string objType)
        {
            if (shp == null) throw new ArgumentNullException();

            shp.TextFrame2.TextRange[-1, -1].Text = text;
            shp.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
            // These margins are applied before fitting, so the AutoSize measurements in the loop
            // below include them and larger margins push the font smaller.
            if (SVM.IsSIsheet && Property.cfg.GetCorner(objType) != GLN.Small)
            {
                shp.TextFrame.MarginBottom = 15;
                shp.TextFrame.MarginTop = 15;
                shp.TextFrame.MarginLeft = 27;
                shp.TextFrame.MarginRight = 27;
            }
            // The current size is the box the text must fit into; it is restored after fitting
            // because AutoSize resizes the shape.
            float OriginalWidth = shp.Width;
            float OriginalHeight = shp.Height;
            shp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Property.cfg.GetObjTypeFontColor(objType).ExcelArgb();
            if (text.NotNull())
            {
                //Shapeのサイズにあわせてフォントサイズを調整
                for (float fsize = Property.cfg.data.ObjFontSize; 0.5F < fsize; fsize -= 0.5F)
                {
                    shp.TextFrame2.TextRange.Font.Size = fsize;
                    shp.TextFrame.AutoSize = true;
                    if (shp.Width <= OriginalWidth && shp.Height <= OriginalHeight)
                    {
                        break;
                    }
                }
                shp.TextFrame.AutoSize = false;
            }
            // Resetting width and height undoes any growth from AutoSize, so the shape's geometry
            // is unchanged and only the font size differs.
            shp.Width = OriginalWidth;
            shp.Height = OriginalHeight;
            shp.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
            shp.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
        }

        public static void SetLineStyle(this Shape shp, DashStyle dashStyle)
        {
            if (shp == null) throw new ArgumentNullException();

            // Styles other than Dot leave the current dash style untouched, so this call never
            // turns a dotted line back to solid.
            if (dashStyle == DashStyle.Dot)
            {
                shp.Line.DashStyle = MsoLineDashStyle.msoLineSysDot;
            }
        }
    }
}
