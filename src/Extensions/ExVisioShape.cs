/*
 * Extension methods over Visio interop shapes and pages that read and write geometry in
 * millimetres and build labels, channels, VIP ovals, notes and connecting lines. Getters take a
 * cell's ResultIU, which Visio reports in inches, and multiply it by 25.4; setters write formulas
 * with an "mm" suffix so Visio converts back. A shape whose Height cell is zero is measured as a
 * line from its begin and end points; any other shape is measured from its pin and size, with the
 * pin taken as the centre. A shape with more than one sub-shape is treated as a group by the
 * colour setters, AddGroup and SearchShape. Every public method throws ArgumentNullException on a
 * null shape or page, either directly or through SetWidth.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Topology;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;
using IVisio = Microsoft.Office.Interop.Visio;

namespace NetworkDesignAutomation.Extensions
{
    public static class ExVisioShape
    {
        static Regex re = new Regex("[^0-9\\.]");
        /// <summary>
        /// Width and height are written before left and top because SetLeft and SetTop read the
        /// current size to place the pin. In the other order the shape would be placed using its
        /// old size.
        /// </summary>
        public static void SetPosition(this IVisio.Shape shp, float left, float top, float width, float height)
        {
            shp.SetWidth(width);
            shp.SetHeight(height);
            shp.SetLeft(left);
            shp.SetTop(top);
        }

        /// <summary>
        /// For a line this is the lower of BeginY and EndY. Otherwise it is PinY minus half the
        /// height: PinY 2 in and Height 1 in give 50.8 - 12.7 = 38.1 mm.
        /// </summary>
        public static float GetBottom(this IVisio.Shape shp)
        {
            if (shp == null)
                throw new ArgumentNullException();
            if (shp.Cells["Height"].ResultIU == 0)
            {
                return (float)Math.Min(shp.Cells["BeginY"].ResultIU * 25.4, shp.Cells["EndY"].ResultIU * 25.4);
            }
            else
                return (float)(shp.Cells["PinY"].ResultIU * 25.4) - shp.GetHeight() / 2;
        }
        /// <summary>
        /// Mirrors GetLeft: the larger end X for a line, otherwise PinX plus half the width.
        /// </summary>
        public static float GetRight(this IVisio.Shape shp)
        {
            if (shp == null)
                throw new ArgumentNullException();
            if (shp.Cells["Height"].ResultIU == 0)
            {
                return (float)Math.Max(shp.Cells["BeginX"].ResultIU * 25.4, shp.Cells["EndX"].ResultIU * 25.4);
            }
            else
                return (float)(shp.Cells["PinX"].ResultIU * 25.4) + shp.GetWidth() / 2;
        }
        /// <summary>
        /// Visio's Y axis grows upward, so the top is the larger end Y for a line, or PinY plus
        /// half the height.
        /// </summary>
        public static float GetTop(this IVisio.Shape shp)
        {
            if (shp == null)
                throw new ArgumentNullException();
            if (shp.Cells["Height"].ResultIU == 0)
            {
                return (float)Math.Max(shp.Cells["BeginY"].ResultIU * 25.4, shp.Cells["EndY"].ResultIU * 25.4);
            }
            else
                return (float)(shp.Cells["PinY"].ResultIU * 25.4) + shp.GetHeight() / 2;
        }
        /// <summary>
        /// The Min makes the line's direction irrelevant: BeginX 3 in and EndX 1 in give min(76.2,
        /// 25.4) = 25.4 mm.
        /// </summary>
        public static float GetLeft(this IVisio.Shape shp)
        {
            if (shp == null)
                throw new ArgumentNullException();
            if (shp.Cells["Height"].ResultIU == 0)
            {
                return (float)Math.Min(shp.Cells["BeginX"].ResultIU * 25.4, shp.Cells["EndX"].ResultIU * 25.4);
            }
            else
                return (float)(shp.Cells["PinX"].ResultIU * 25.4) - shp.GetWidth() / 2;
        }
        /// <summary>
        /// Unlike the edge getters there is no line case; it always returns PinX converted to mm.
        /// </summary>
        public static float GetCenterX(this IVisio.Shape shp)
        {
            if (shp == null)
                throw new ArgumentNullException();
            return (float)(shp.Cells["PinX"].ResultIU * 25.4);
        }
        public static float GetCenterY(this IVisio.Shape shp)
        {
            if (shp == null)
                throw new ArgumentNullException();
            return (float)(shp.Cells["PinY"].ResultIU * 25.4);
        }
        //Width
        public static float GetWidth(this IVisio.Shape shp)
        {
            // For a line this is the horizontal distance between its ends, so BeginX 1 in and EndX
            // 3 in give 50.8 mm, and a vertical line reports 0.
            if (shp == null)
                throw new ArgumentNullException();
            if (shp.Cells["Height"].ResultIU == 0)
            {
                return (float)Math.Abs(shp.Cells["BeginX"].ResultIU * 25.4 - shp.Cells["EndX"].ResultIU * 25.4);
            }
            else
                return (float)(shp.Cells["Width"].ResultIU * 25.4);
        }
        public static float GetHeight(this IVisio.Shape shp)
        {
            // The Height cell is both the line test and, for ordinary shapes, the result.
            if (shp == null)
                throw new ArgumentNullException();
            if (shp.Cells["Height"].ResultIU == 0)
            {
                return (float)Math.Abs(shp.Cells["BeginY"].ResultIU * 25.4 - shp.Cells["EndY"].ResultIU * 25.4);
            }
            else
                return (float)(shp.Cells["Height"].ResultIU * 25.4);
        }

        public static void SetHeight(this IVisio.Shape shp, float height)
        {
            if (shp == null)
                throw new ArgumentNullException();
            // Writing Formula replaces any existing formula in the cell, such as the text-driven
            // height that MakeTaggedVlan sets.
            shp.Cells["Height"].Formula = height.ToString() + "mm";
        }
        public static void SetWidth(this IVisio.Shape shp, float w)
        {
            if (shp == null)
                throw new ArgumentNullException();
            shp.Cells["Width"].Formula = w.ToString() + "mm";
        }
        public static void SetTop(this IVisio.Shape shp, float top)
        {
            if (shp == null)
                throw new ArgumentNullException();
            shp.Cells["PinY"].Formula = (top - shp.GetHeight() / 2).ToString() + "mm";
        }
        public static void SetCenterX(this IVisio.Shape shp, float centerX)
        {
            if (shp == null)
                throw new ArgumentNullException();
            shp.Cells["PinX"].Formula = centerX.ToString() + "mm";
        }
        public static void SetCenterY(this IVisio.Shape shp, float centerY)
        {
            if (shp == null)
                throw new ArgumentNullException();
            shp.Cells["PinY"].Formula = centerY.ToString() + "mm";
        }
        public static void SetRight(this IVisio.Shape shp, float value)
        {
            if (shp == null)
                throw new ArgumentNullException();
            // Puts the pin half the current width to the left of the given edge: right 50 mm with
            // width 20 mm gives PinX 40 mm. Call it after the width is final.
            shp.Cells["PinX"].Formula = (value - shp.GetWidth() / 2).ToString() + "mm";
        }
        public static void SetBottom(this IVisio.Shape shp, float value)
        {
            if (shp == null)
                throw new ArgumentNullException();
            shp.Cells["PinY"].Formula = (value + shp.GetHeight() / 2).ToString() + "mm";
        }
        public static void SetLeft(this IVisio.Shape shp, float left)
        {
            if (shp == null)
                throw new ArgumentNullException();
            // Puts the pin half the current width to the right of the edge: left 10 mm with width
            // 20 mm gives PinX 20 mm.
            shp.Cells["PinX"].Formula = (left + shp.GetWidth() / 2).ToString() + "mm";
        }
        public static void SetLinePoint(this IVisio.Shape shp, float bx, float by, float ex, float ey)
        {
            if (shp == null)
                throw new ArgumentNullException();
            // These are the cells the getters read when Height is zero.
            shp.Cells["BeginX"].Formula = (bx).ToString() + "mm";
            shp.Cells["BeginY"].Formula = (by).ToString() + "mm";
            shp.Cells["EndX"].Formula = (ex).ToString() + "mm";
            shp.Cells["EndY"].Formula = (ey).ToString() + "mm";
        }
        //Create shape
        public static IVisio.Shape MakeTaggedVlan(this IVisio.Page WS, string Name, string Text)
        {
            if (WS == null)
                throw new ArgumentNullException();
            // The shape is drawn at a placeholder size and named and styled here; callers position
            // it afterwards.
            var shp = WS.DrawRectangle(1, 1, 1, 1);
            shp.Text = Text;
            shp.Name = Name;

            shp.SetFont(cfg.data.PortFontSize);
            shp.CellsSRC[1, 11, 2].Formula = "0pt";
            shp.CellsSRC[1, 11, 3].Formula = "0pt";
            shp.CellsSRC[1, 2, 2].FormulaU = "1";
            shp.CellsSRC[1, 2, 1].FormulaU = Color.Black.VisioArgb();
            shp.SetFillColor(Color.White);

            // TEXTWIDTH and TEXTHEIGHT bind the box size to its text, so it grows and shrinks when
            // Text changes. The height is computed for the current width.
            shp.Cells["Width"].Formula = "TEXTWIDTH(TheText)";
            shp.Cells["Height"].Formula = "TEXTHEIGHT(TheText,Width)";
            return shp;
        }

        public static IVisio.Shape MakeChannel(this IVisio.Page WS, string Name, string Text)
        {
            if (WS == null)
                throw new ArgumentNullException();
            // An oval whose height follows its text at the current width. It gets no SetFillColor
            // call, unlike the tagged box and VIP shapes.
            var shp = WS.DrawOval(1, 1, 1, 1);
            shp.Text = Text;
            shp.Name = Name;

            shp.SetFont(cfg.data.PortFontSize);
            shp.CellsSRC[1, 12, 2].Formula = "MAX(TEXTWIDTH(TheText),8*Char.Size)";
            shp.CellsSRC[1, 11, 2].Formula = "0pt";
            shp.CellsSRC[1, 11, 3].Formula = "0pt";
            shp.CellsSRC[1, 2, 2].FormulaU = "1";
            shp.CellsSRC[1, 2, 1].FormulaU = Color.Black.VisioArgb();

            shp.CellsSRC[1, 3, 2].FormulaU = "0";
            shp.Cells["Height"].Formula = "TEXTHEIGHT(TheText,Width)";
            return shp;
        }

        public static IVisio.Shape MakeVIP(this IVisio.Page WS, string Name, string Text)
        {
            if (WS == null)
                throw new ArgumentNullException();
            var shp = WS.DrawOval(1, 1, 1, 1);
            shp.Text = Text;
            shp.Name = Name;
            // The font is 10 points larger than the port font.
            shp.SetFont(cfg.data.PortFontSize + 10);
            shp.CellsSRC[1, 11, 2].Formula = "0pt";
            shp.CellsSRC[1, 11, 3].Formula = "0pt";
            shp.CellsSRC[1, 2, 2].FormulaU = "1";
            shp.CellsSRC[1, 2, 1].FormulaU = Color.Black.VisioArgb();
            shp.SetFillColor(Color.White);

            // GUARD keeps these text-driven size formulas from being replaced when the shape is
            // resized in the Visio window.
            shp.Cells["Width"].Formula = "Guard(TEXTWIDTH(TheText))";
            shp.Cells["Height"].Formula = "Guard(TEXTHEIGHT(TheText,Width))";
            return shp;
        }
  
        public static IVisio.Shape Grouping(this IVisio.Page WS, string name, params IVisio.Shape[] shapes)
        {
            if (WS == null)
                throw new ArgumentNullException();
            // This works through the active window's selection. Clearing it first keeps previously
            // selected shapes out of the group, and as a side effect the user's selection is
            // replaced.
            WS.Application.ActiveWindow.DeselectAll();
            var sels = WS.Application.ActiveWindow.Selection;
            foreach (var shp in shapes)
            {
                sels.Select(shp, (short)IVisio.VisSelectArgs.visSelect);
            }
            // The new group is named so SearchShape can find it later.
            IVisio.Shape group = sels.Group();
            group.Name = name;
            return group;
        }

        public static void AddGroup(this IVisio.Page WS, params IVisio.Shape[] shapes)
        {
            if (WS == null)
                throw new ArgumentNullException();
            // The shapes are added to the group among them, which is detected by the Shapes.Count
            // > 1 test. If no passed shape has more than one sub-shape, nothing is grouped and the
            // shapes are left selected.
            bool isGroup = false;
            WS.Application.ActiveWindow.DeselectAll();
            var sels = WS.Application.ActiveWindow.Selection;
            foreach (var shp in shapes)
            {
                if (shp.Shapes.Count > 1)
                    isGroup = true;
                sels.Select(shp, (short)IVisio.VisSelectArgs.visSelect);
            }
            if (!isGroup)
                return;
            sels.AddToGroup();
        }

        public static IVisio.Shape SearchShape(this IVisio.Page WS, string name)
        {
            if (WS == null)
                throw new ArgumentNullException();
            // Checks each top-level shape and, for shapes with more than one sub-shape, their
            // direct children. The first name match wins, deeper nesting is not searched, and null
            // means no match.
            foreach (IVisio.Shape shp in WS.Shapes)
            {
                if (shp.Name == name)
                    return shp;
                if (shp.Shapes.Count > 1)
                {
                    foreach (IVisio.Shape item in shp.Shapes)
                    {
                        if (item.Name == name)
                            return item;
                    }
                }
            }
            return null;
        }

        //Background
        public static IVisio.Shape MakeNote(this IVisio.Page WS, Place p)
        {
            if (WS == null || p == null)
                throw new ArgumentNullException();
            // The note is sized before it is placed because SetLeft and SetTop read the current
            // size.
            var shp = WS.DrawRectangle(1, 1, 1, 1);
            shp.SetHeight(p.fheight);
            shp.SetWidth(p.fwidth);
            shp.SetLeft(p.fleft);
            shp.SetTop(p.ftop);
            shp.Name = GCN.NOTE_BORDER;
            shp.Text = Properties.Resources.Msg_Notes;

            shp.SetFont(9);
            shp.SetFillColor(Color.White);
            shp.CellsSRC[1, 11, 4].Formula = "0";
            shp.CellsSRC[3, 0, 1].Formula = Color.Black.VisioArgb();
            return shp;
        }
        //Line
        public static IVisio.Shape MakeLine(this IVisio.Page WS, string category1,string category2,string  speed, Line l = null)
        {
            if (WS == null)
                throw new ArgumentNullException();
            // Without a Line argument, a default Line supplies the endpoints.
            if (l == null)
                l = new Line();
            IVisio.Shape line = WS.DrawLine(l.x1, l.y1, l.x2, l.y2);
            // The name joins GCN.NOTE_LINE with the line type for the two categories and speed.
            // Style, weight and colour are looked up in cfg with the same three keys.
            line.Name = GCN.NOTE_LINE + CCF.GetLineType(category1, category2, speed);

            // Only a dotted style changes the pattern; any other style keeps the line's default
            // pattern.
            if (cfg.GetStyle(category1, category2, speed) == DashStyle.Dot)
            {
                line.CellsSRC[1, 2, 2].FormulaU = "10";
            }
            line.CellsSRC[1, 2, 0].FormulaU = cfg.GetLineWeight(category1, category2, speed).ToString() + "pt";
            line.CellsSRC[1, 2, 1].FormulaU = cfg.GetLineColor(category1, category2, speed).VisioArgb();
            line.CellsSRC[1, 2, 7].FormulaU = "2";
            return line;
        }
        public static bool CheckShapeDuplicate(this IVisio.Page WS,IVisio.Shape TargetShp)
        {
            if (WS == null || TargetShp == null)
                throw new ArgumentNullException();
            // Returns true at the first other shape whose bounding box overlaps the target's. The
            // edge checks use <= and >=, so boxes that only touch count: target right 10 mm
            // against another shape's left 10 mm is a duplicate.
            foreach (IVisio.Shape shp in WS.Shapes)
            {
                // Shapes whose names start with GCN.LINE are ignored, and so is any shape carrying
                // the target's own name.
                if (shp.Name.StartsWith(GCN.LINE))
                    continue;
                if (shp.Name != TargetShp.Name && TargetShp.GetLeft() <= shp.GetRight() && TargetShp.GetRight() >= shp.GetLeft() && TargetShp.GetTop() >= shp.GetBottom() && TargetShp.GetBottom() <= shp.GetTop())
                {
                    return true;
                }
            }
            return false;
        }
        public static void SetFillColor(this IVisio.Shape shp, Color color)
        {
            if (shp == null)
                throw new ArgumentNullException();
            string colorText = "";
            // Color.Empty is written as 0 rather than converted.
            if (color == Color.Empty)
                colorText = "0";
            else
                colorText = color.VisioArgb();
            // For a group the colour goes on each direct child, not on the group shape itself.
            if (shp.Shapes.Count > 1)
            {
                foreach (IVisio.Shape item in shp.Shapes)
                {
                    item.CellsSRC[1, 3, 0].Formula = colorText;
                }
            }
            else
                shp.CellsSRC[1, 3, 0].Formula = colorText;
        }
        public static void SetFont(this IVisio.Shape shp, float fontsize)
        {
            if (shp == null)
                throw new ArgumentNullException();
            shp.CellsSRC[3, 0, 7].Formula = fontsize.ToString() + "pt";
        }
        public static void SetNoMargin(this IVisio.Shape shp)
        {
            if (shp == null)
                throw new ArgumentNullException();
            shp.CellsSRC[1, 2, 2].FormulaU = "0";
            shp.CellsSRC[1, 3, 2].FormulaU = "0";
        }
        /// <summary>
        /// Angle
        /// </summary>
        public static int GetAngle(this IVisio.Shape shp)
        {
            if (shp == null)
                throw new ArgumentNullException();
            // Angle is read in radians, converted to degrees and truncated by the int cast, so π/2
            // gives 90.
            return (int)(shp.Cells["Angle"].ResultIU * 180 / Math.PI);
        }
        #region 

        public static void SetLineColor(this IVisio.Shape shp, Color color)
        {
            if (shp == null)
                throw new ArgumentNullException();
            string colorText = "";
            // Follows the same Empty and group rules as SetFillColor, but writes the line colour
            // cell.
            if (color == Color.Empty)
                colorText = "0";
            else
                colorText = color.VisioArgb();
            if (shp.Shapes.Count > 1)
            {
                foreach (IVisio.Shape item in shp.Shapes)
                {
                    item.CellsSRC[1, 2, 1].FormulaU = colorText;
                }
            }
            else
                shp.CellsSRC[1, 2, 1].FormulaU = colorText;
        }
        public static void SetLineFlat(this IVisio.Shape shp)
        {
            if (shp == null)
                throw new ArgumentNullException();
            shp.CellsSRC[1, 2, 7].FormulaU = "1";
        }
        public static void SetDetourH(this IVisio.Shape shp, float height)
        {
            if (shp == null)
                throw new ArgumentNullException();
            // Writes the negated value into the first row of the Controls section, so a height of
            // 5 becomes -5mm.
            shp.CellsSRC[(short)IVisio.VisSectionIndices.visSectionControl, 0, 1].FormulaU = "-" + height.ToString() + "mm";
        }
        public static void SetDetourW(this IVisio.Shape shp, float height)
        {
            if (shp == null)
                throw new ArgumentNullException();
            // Writes to the other cell of the same control row, without negation.
            shp.CellsSRC[(short)IVisio.VisSectionIndices.visSectionControl, 0, 0].FormulaU = height.ToString() + "mm";
        }
        public static void SetLineWeight(this IVisio.Shape shp, double weight)
        {
            if (shp == null)
                throw new ArgumentNullException();
            // The unit is written with a leading space, as " pt".
            shp.CellsSRC[1, 2, 0].FormulaU = weight.ToString() + " pt";
        }
        public static void SetOnlyText(this IVisio.Shape shp)
        {
            if (shp == null)
                throw new ArgumentNullException();
            // Writes the same two cells and values as SetNoMargin, in the opposite order.
            shp.CellsSRC[1, 3, 2].FormulaU = "0";
            shp.CellsSRC[1, 2, 2].FormulaU = "0";
        }
        public static void SetTransparency(this IVisio.Shape shp, float trans)
        {
            if (shp == null)
                throw new ArgumentNullException();
            shp.CellsSRC[1, 2, 9].FormulaU = trans.ToString() + "%";
        }
        #endregion
  
        public static void SetFontColor(this IVisio.Shape shp, string type)
        {
            if (shp == null)
                throw new ArgumentNullException();
            // The colour is looked up in cfg by type. For a group only the direct children are
            // coloured.
            if (shp.Shapes.Count > 1)
            {
                foreach (IVisio.Shape item in shp.Shapes)
                {
                    item.CellsSRC[3, 0, 1].Formula = cfg.GetObjTypeFontColor(type).VisioArgb(); 
                }
            }
            else
                shp.CellsSRC[3, 0, 1].Formula = cfg.GetObjTypeFontColor(type).VisioArgb(); 
        }
        public static void SetLineColor(this IVisio.Shape shp, string type)
        {
            if (shp == null)
                throw new ArgumentNullException();
            // This overload takes a type key instead of a Color. It writes the value from
            // cfg.GetObjConnerVisio into a different cell than the Color overload does, and has no
            // group handling.
            shp.CellsSRC[1, 2, 3].Formula = cfg.GetObjConnerVisio(type);
        }
        public static void SetLineStyle(this IVisio.Shape shp, DashStyle dashStyle)
        {
            if (shp == null)
                throw new ArgumentNullException();
            // Only Dot changes the pattern, so this cannot turn a dotted line back to solid.
            if (dashStyle == DashStyle.Dot)
            {
                shp.CellsSRC[1, 2, 2].FormulaU = "10";
            }
        }
    }
}
