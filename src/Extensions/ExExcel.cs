/*
 * Extension methods that build a network diagram out of Excel shapes through Office interop.
 * GetWorkBook opens or creates the target workbook. The Make* methods add labels, small port
 * squares, coloured host boxes, U-shaped groups and WAN ovals, taking colours and font sizes from
 * cfg. Routing and CrowdedRouting add one connector per routing ID between shapes already placed,
 * coloured through GetRouteColor from the routing list in MDB.DB. Shapes are found again later by
 * the names given here, so those names must stay unique per sheet.
 */
using System.Linq;
using StringExtend = CommonClass.ExtensionsString;

using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Topology;
using CSPort = NetworkDesignAutomation.Topology.CShostList.PortObjectCS;
using CSHost = NetworkDesignAutomation.Topology.CShostList.HostObjectCS;

using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

using CommonClass;
using NetworkDesignAutomation.Property;
using Point = System.Drawing.Point;
using _cfg = NetworkDesignAutomation.Property.cfg;

using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Common;

namespace NetworkDesignAutomation.Extensions
{
    public static class ExExcel
    {
        /// <summary>
        /// An existing file is opened; a missing one gets a new workbook that is saved at once
        /// under that path. A failed open or save returns null rather than throwing, so callers
        /// must check the result.
        /// </summary>
        public static Excel.Workbook GetWorkBook(this Excel.Application app, string file)
        {
            if (app == null) { throw new System.ArgumentNullException(); }
            Excel.Workbook WB = null;
            app.ScreenUpdating = false;
            if (System.IO.File.Exists(file))
            {
                try
                {
                    WB = app.Workbooks.Open(file);
                }
                catch (System.Exception)
                {
                    WB = null;
                }
            }
            else
            {
                WB = app.Workbooks.Add();
                try
                {
                    WB.SaveAs(file);
                }
                catch (System.Exception)
                {
                    WB = null;
                }
            }
            return WB;
        }

        /// <summary>
        /// Returns the first shape whose name equals ShapeName exactly (case-sensitive string
        /// equality), or null when no shape matches.
        /// </summary>
        public static Excel.Shape SearchShapeName(this Excel.Worksheet WS, string ShapeName)
        {
            if (WS == null) { throw new System.ArgumentNullException(); }
            foreach (Excel.Shape sh in WS.Shapes)
            {
                if (sh.Name == ShapeName)
                {
                    return sh;
                }
            }
            return null;
        }


        /// <summary>
        /// Builds a text label that autosizes to its text without wrapping. The font is shrunk in
        /// 0.5 pt steps from cfg.data.PortFontSize until the label is narrower than width. With the
        /// default int.MaxValue the first size is kept. If no size fits, the loop ends at the last
        /// size tried at or above 1. When p is null, a default Place gives the position.
        /// </summary>
        public static Excel.Shape MakePort(this Excel.Worksheet WS, string Name, string Text = "", Place p = null, float width = int.MaxValue)
        {
            if (WS == null) { throw new System.ArgumentNullException(); }
            if (p == null) { p = new Place(); }
            Excel.Shape label = WS.Shapes.AddLabel(Office.MsoTextOrientation.msoTextOrientationHorizontal, p.fleft, p.ftop, p.fwidth, p.fheight);
            label.TextFrame2.TextRange[-1, -1].Text = Text; //mid text input
            label.Name = Name;
            label.TextFrame2.AutoSize = Office.MsoAutoSize.msoAutoSizeShapeToFitText;
            label.TextFrame2.WordWrap = Office.MsoTriState.msoFalse;
            label.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI"; //font type
            label.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.Black.ToArgb();
            // font size can not be set 0
            for (float i = cfg.data.PortFontSize; i >= 1; i = i - 0.5f)
            {
                label.TextFrame2.TextRange.Font.Size = i;
                if (label.Width < width) { break; }
            }
            label.TextFrame2.MarginLeft = 2;
            label.TextFrame2.MarginRight = 2;
            label.TextFrame2.MarginTop = 0;
            label.TextFrame2.MarginBottom = 0;
            return label;
        }

        /// <summary>
        /// Adds a 7 x 7 white square with a black outline at (1, 1). The caller moves it into place
        /// afterwards.
        /// </summary>
        public static Excel.Shape MakeNetPort(this Excel.Worksheet WS, string Name)
        {
            if (WS == null) { throw new System.ArgumentNullException(); }
            Excel.Shape shape = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, 1, 1, 7, 7);
            shape.Name = Name;
            shape.Fill.ForeColor.RGB = Color.White.ToArgb();
            shape.Line.ForeColor.RGB = Color.Black.ToArgb();

            return shape;
        }
        
        /// <summary>
        /// Unlike MakePort, a null Place is rejected here, because the size of the box comes
        /// entirely from p. The fill colour depends on objType.
        /// </summary>
        public static Excel.Shape MakeObject(this Excel.Worksheet WS, string Name, string Text, Office.MsoAutoShapeType shType, string objType, Place p)
        {
            if (WS == null || p == null) { throw new System.ArgumentNullException(); }
            Excel.Shape shape = WS.Shapes.AddShape(shType, p.fleft, p.ftop, p.fwidth, p.fheight);
            shape.Name = Name;
            shape.SetText(Text, objType);
            shape.Fill.ForeColor.RGB = _cfg.GetObjTypeColor(objType).ExcelArgb();
            shape.Line.ForeColor.RGB = Color.Black.ToArgb();
            return shape;
        }
        
        /// <summary>
        /// Builds a U made of three rectangles and two joint lines, then groups them under Name.
        /// GetCorner(objType) and IsVirtical choose the opening. Horizontal Ushape opens upward
        /// (two side bars plus a bottom bar). Horizontal RevUshape opens downward (a top bar).
        /// Vertical Ushape opens to the right (top, bottom and left bars). Vertical RevUshape opens
        /// to the left (a right bar). Any other corner type throws ArgumentException.
        /// </summary>
        public static Excel.Shape MakeUshape(this Excel.Worksheet WS, string Name, string Text, string objType, Place p)
        {
            if (WS == null || p == null) { throw new System.ArgumentNullException(); }
            Excel.Shape shape1 = null;
            Excel.Shape shape2 = null;
            Excel.Shape shape3 = null;
            Excel.Shape shape4 = null;
            Excel.Shape shape5 = null;

            if (_cfg.GetCorner(objType) == GLN.Ushape && !_cfg.data.IsVirtical)
            {
                shape1 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fInLeft - p.fleft, p.fInHeight);
                shape2 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fInRight, p.ftop, p.fRight - p.fInRight, p.fInHeight);
                shape3 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.fInBottom, p.fwidth, p.fBottom - p.fInBottom);
                shape4 = WS.Shapes.AddLine(p.fleft, p.fInBottom, p.fInLeft, p.fInBottom);
                shape5 = WS.Shapes.AddLine(p.fInRight, p.fInBottom, p.fRight, p.fInBottom);
            }
            else if (_cfg.GetCorner(objType) == GLN.RevUshape && !_cfg.data.IsVirtical)
            {
                shape1 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fInLeft - p.fleft, p.fheight);
                shape2 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fInRight, p.ftop, p.fRight - p.fInRight, p.fheight);
                shape3 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fwidth, p.fInTop - p.ftop);
                shape4 = WS.Shapes.AddLine(p.fleft, p.fInTop, p.fInLeft, p.fInTop);
                shape5 = WS.Shapes.AddLine(p.fInRight, p.fInTop, p.fRight, p.fInTop);
            }
            else if (_cfg.GetCorner(objType) == GLN.Ushape && _cfg.data.IsVirtical)
            {
                shape1 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fwidth, p.fInTop - p.ftop);
                shape2 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.fInBottom, p.fwidth, p.fBottom - p.fInBottom);
                shape3 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fInLeft - p.fleft, p.fheight);
                shape4 = WS.Shapes.AddLine(p.fInLeft, p.ftop, p.fInLeft, p.fInTop);
                shape5 = WS.Shapes.AddLine(p.fInLeft, p.fInBottom, p.fInLeft, p.fBottom);
            }
            else if (_cfg.GetCorner(objType) == GLN.RevUshape && _cfg.data.IsVirtical)
            {
                shape1 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.ftop, p.fwidth, p.fInTop - p.ftop);
                shape2 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft, p.fInBottom, p.fwidth, p.fBottom - p.fInBottom);
                shape3 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fInRight, p.ftop, p.fRight - p.fInRight, p.fheight);
                shape4 = WS.Shapes.AddLine(p.fInRight, p.ftop, p.fInRight, p.fInTop);
                shape5 = WS.Shapes.AddLine(p.fInRight, p.fInBottom, p.fInRight, p.fBottom);
            }
            else
            {
                throw new System.ArgumentException();
            }

            // The suffixes _1 to _5 keep the member names unique inside the group and derivable
            // from Name.
            shape1.Name = Name + "_1";
            shape2.Name = Name + "_2";
            shape3.Name = Name + "_3";
            shape4.Name = Name + "_4";
            shape5.Name = Name + "_5";

            shape4.Line.Weight = 2;
            shape5.Line.Weight = 2;

            // Only the connecting bar (shape3) carries the text.
            shape3.SetText(Text, objType);

            Excel.Shape shapeG1 = WS.Grouping(Name, shape1, shape2, shape3, shape4, shape5);

            // The group's black outline also reaches the two joint lines. They are therefore
            // recoloured to the fill colour afterwards, so that, at weight 2, they cover the edge
            // where the bars meet. Swapping these steps would leave the seams black.
            shapeG1.Fill.ForeColor.RGB = _cfg.GetObjTypeColor(objType).ExcelArgb();
            shapeG1.Line.ForeColor.RGB = Color.Black.ToArgb();
            shape4.Line.ForeColor.RGB = _cfg.GetObjTypeColor(objType).ExcelArgb();
            shape5.Line.ForeColor.RGB = _cfg.GetObjTypeColor(objType).ExcelArgb();

            return shapeG1;
        }

        /// <summary>
        /// The rectangle at p is only named, with the GCN.HOST prefix, and is not returned. The
        /// oval at Wp, named with the GCN.WAN prefix, is the shape the caller gets.
        /// </summary>
        public  static Excel.Shape MakeWAN(this Excel.Worksheet WS, string Name,  string Text, string objType,  Place Wp, Place p)
        {
            if (WS == null || p == null || Wp == null) { throw new System.ArgumentNullException(); }
            Excel.Shape shapef0 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, p.fleft , p.ftop, p.fwidth, p.fheight);
            Excel.Shape shape1 = WS.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeOval, Wp.fleft, Wp.ftop, Wp.fwidth, Wp.fheight); //wan position

            shapef0.Name = GCN.HOST + Name; // host shape・・・not use
            shape1.Name = GCN.WAN + Name; // wan shape

            shape1.TextFrame2.TextRange[-1, -1].Text = Text;
            shape1.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI"; //font type
            shape1.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = cfg.GetObjTypeFontColor(objType).ExcelArgb();

            // When there is text, the font shrinks from ObjFontSize in 0.5 steps while the oval
            // autosizes to its text. The loop stops once both the width and the height fit inside
            // Wp. The loop condition keeps the size above 0.5.
            if (Text.NotNull()) 
            {
                for (float i = cfg.data.ObjFontSize; i > 0.5f; i = i - 0.5f)
                {
                    // this uniquely can not be set 0. cause shrinked and not appeared
                    shape1.TextFrame2.TextRange.Font.Size = i;
                    shape1.TextFrame.AutoSize = true;
                    if (shape1.Width < Wp.fwidth && shape1.Height < Wp.fheight) // width height constraint
                    {
                        break;
                    }
                }
                // Autosize is switched off again so the fixed Wp size set next is not overridden
                // by the text.
                shape1.TextFrame.AutoSize = false;
            }
            shape1.Width = Wp.fwidth;
            shape1.Height = Wp.fheight;
            shape1.TextFrame2.TextRange.ParagraphFormat.Alignment = Office.MsoParagraphAlignment.msoAlignCenter;
            shape1.TextFrame2.VerticalAnchor = Office.MsoVerticalAnchor.msoAnchorMiddle;

            shape1.Fill.ForeColor.RGB = _cfg.GetObjTypeColor(objType).ExcelArgb();
            shape1.Line.ForeColor.RGB = Color.Black.ToArgb();

            return shape1;

        }

        /// <summary>
        /// Draws one straight connector per routing ID between the two shapes. site.X and site.Y
        /// are used as connection-site indexes, not coordinates. Each line is named ROUTE + cnt +
        /// "_" + ID and is sent behind the other shapes.
        /// </summary>
        public static void Routing(this Excel.Worksheet WS, CSPort port, Excel.Shape beginSh, Excel.Shape endSh, Point site, int cnt)
        {
            if (port == null || WS == null) { throw new System.ArgumentNullException(); }
            if (port.RoutingIDs.NotNull())
            {
                // Transparency is 1 - 1/count. One route is drawn opaque (0), while four
                // overlapping routes are each 0.75 transparent.
                float num = 1 / (float)port.RoutingIDs.Count;
                foreach (var i in port.RoutingIDs)
                {
                    Excel.Shape shapeLine = WS.Shapes.AddConnector(Office.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
                    shapeLine.ConnectorFormat.EndConnect(beginSh, site.X);
                    shapeLine.ConnectorFormat.BeginConnect(endSh, site.Y);
                    shapeLine.Name = $"{GCN.ROUTE}{cnt.ToString()}_{i}";
                    shapeLine.Line.Weight = GCN.ROUTE_WEIGHT;
                    shapeLine.Line.ForeColor.RGB = GetRouteColor(i);
                    shapeLine.Line.Transparency = 1 - num;
                    shapeLine.ZOrder(Office.MsoZOrderCmd.msoSendToBack);
                }
            }
        }
        /// <summary>
        /// Same as Routing, but each route is split into two connectors that pass through
        /// crowededSh. site1 holds the connection-site indexes for the first leg and site2 those
        /// for the second. The legs are named with the suffixes _1 and _2.
        /// </summary>
        public static void CrowdedRouting(this Excel.Worksheet WS, CSPort port, Excel.Shape beginSh, Excel.Shape endSh, Excel.Shape crowededSh, Point site1, Point site2, int cnt)
        {

            if (port == null || WS == null) { throw new System.ArgumentNullException(); }
            if (port.RoutingIDs.NotNull())
            {
                float num = 1 / (float)port.RoutingIDs.Count;
                foreach (var i in port.RoutingIDs)
                {
                    Excel.Shape shapeLine1 = WS.Shapes.AddConnector(Office.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
                    Excel.Shape shapeLine2 = WS.Shapes.AddConnector(Office.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);

                    // site arrived
                    shapeLine1.ConnectorFormat.EndConnect(beginSh, site1.X);
                    shapeLine1.ConnectorFormat.BeginConnect(crowededSh, site1.Y);
                    shapeLine2.ConnectorFormat.EndConnect(crowededSh, site2.X);
                    shapeLine2.ConnectorFormat.BeginConnect(endSh, site2.Y);


                    shapeLine1.Name = $"{GCN.ROUTE}{cnt.ToString()}_{i}_1";
                    shapeLine2.Name = $"{GCN.ROUTE}{cnt.ToString()}_{i}_2";

                    shapeLine1.Line.Weight = GCN.ROUTE_WEIGHT;
                    shapeLine1.Line.ForeColor.RGB = GetRouteColor(i);
                    shapeLine1.Line.Transparency = 1 - num;
                    shapeLine1.ZOrder(Office.MsoZOrderCmd.msoSendToBack);

                    shapeLine2.Line.Weight = GCN.ROUTE_WEIGHT;
                    shapeLine2.Line.ForeColor.RGB = GetRouteColor(i);
                    shapeLine2.Line.Transparency = 1 - num;
                    shapeLine2.ZOrder(Office.MsoZOrderCmd.msoSendToBack);
                }
            }
        }

        /// <summary>
        /// Looks up the routing entry by ID in MDB.DB.RoutingDL and converts its stored colour. An
        /// unknown ID falls back to light gray instead of failing.
        /// </summary>
        private static int GetRouteColor(int id)
        {
            var net = MDB.DB.RoutingDL.FirstOrDefault(c => c.ID == id);

            if (net == null)
            {
                return Color.LightGray.ExcelArgb();
            }

            return Color.FromArgb(net.colorInt).ExcelArgb();
        }
    }
}
