/*
 * Draws a network topology onto one page of a Visio document through COM interop, filling in the
 * drawing steps that BsCanvas declares. The constructor starts a hidden application and loads
 * three connector masters; Open then finds or creates the page named sheetName, and the drawing
 * steps draw on that page. Shapes get names built from GCN prefixes plus host IDs or port names,
 * and later steps find earlier shapes by those names through SearchShape, so the order of the
 * steps matters. Some steps also set flags on port objects (CanStraight, TVwritten, Chwritten,
 * WrittenVIP) that later steps read to place labels or to skip ports already handled.
 */
using CommonClass;
using static NetworkDesignAutomation.Topology.CShostList;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

namespace NetworkDesignAutomation.Topology
{
   public class CanvasVisio : BsCanvas
    {
        static public float Shrink = 2;
        /// <summary>
        /// Hidden application owned by this canvas; Dispose quits and releases it unless Visible
        /// has handed it to the user.
        /// </summary>
        Microsoft.Office.Interop.Visio.InvisibleApp visioApp;
        /// <summary>
        /// Document that Open gets from fileName; Save and Dispose save it, so Open must succeed
        /// before either is called.
        /// </summary>
        Microsoft.Office.Interop.Visio.Document wBook;
        /// <summary>
        /// Page the drawing steps draw on, chosen or created by GetSheet during Open; the drawing
        /// methods use it without a null check, so Open has to run first.
        /// </summary>
        Microsoft.Office.Interop.Visio.Page wSheet;
        /// <summary>
        /// Masters loaded once in the constructor and dropped by PutConnector: ConnectMaster for
        /// top and bottom links, ConnectDetourV for detour links in a vertical layout and
        /// ConnectDetourH for detour links otherwise.
        /// </summary>
        Microsoft.Office.Interop.Visio.Master ConnectMaster { get; }
        Microsoft.Office.Interop.Visio.Master ConnectDetourV { get; }
        Microsoft.Office.Interop.Visio.Master ConnectDetourH { get; }
        public CanvasVisio(string fileName) : base(fileName)
        {
            // ShowChanges is turned off so shapes are drawn without screen updates; Visible turns
            // it back on before showing the application.
            visioApp = new Microsoft.Office.Interop.Visio.InvisibleApp();
            visioApp.Application.ShowChanges = false;
            // The stencil is opened docked by its file name and its masters are fetched by name,
            // so the stencil has to contain masters with exactly these three names.
            Microsoft.Office.Interop.Visio.Document doc = visioApp.Documents.OpenEx("connec_m.vssx", (short)Microsoft.Office.Interop.Visio.VisOpenSaveArgs.visOpenDocked);
            ConnectMaster = doc.Masters["Angled connector"];
            ConnectDetourV = doc.Masters["Tops or bottoms"];
            ConnectDetourH = doc.Masters["Sides"];

        }
        /// <summary>
        /// The finalizer calls the same Dispose, so a canvas that is never disposed explicitly
        /// still saves the document and quits the application when collected, unless Visible or an
        /// earlier Dispose has cleared disposable.
        /// </summary>
        ~CanvasVisio()
        {
            Dispose();
        }
        public override void Dispose()
        {
            // disposable is cleared by a previous Dispose and by Visible, so a second call,
            // including the finalizer's, returns here and leaves the application running for the
            // user.
            if (!disposable) return;
            // Objects are released page first, then document, then application, each in its own
            // try block, so a COM failure on one still lets the others be released; any exception
            // is discarded.
            if (wSheet != null)
            {
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(wSheet);
                    wSheet = null;
                }
                catch (Exception)
                {

                }
            }
            if (wBook != null)
            {
                try
                {
                    // Saving comes before Close so the drawn page is written to fileName before
                    // the document goes away.
                    wBook.Save();
                    wBook.Close();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(wBook);
                    wBook = null;
                }
                catch (Exception)
                {

                }
            }
            if (visioApp != null)
            {
                try
                {
                    // Quit runs only after the document has been closed above; the reference is
                    // then released and cleared.
                    visioApp.Quit();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(visioApp);
                    visioApp = null;
                }
                catch (Exception)
                {

                }
            }
            // A collection is forced once the COM references are dropped, and disposable is
            // cleared so later calls return at once.
            GC.Collect();
            disposable = false;
        }
        /// <summary>
        /// Hands the drawing to the user: saves, clears disposable so neither Dispose nor the
        /// finalizer quits the application, then turns screen updates back on and shows the window.
        /// After this call the canvas no longer owns the application's lifetime.
        /// </summary>
        public override void Visible()
        {
            Save();
            disposable = false;
            visioApp.Application.ShowChanges = true;
            visioApp.Visible = true;
        }
        /// <summary>
        /// Saves the open document; wBook is assigned only in Open, so Open has to come first.
        /// </summary>
        public override void Save()
        {
            wBook.Save();
        }
        /// <summary>
        /// Measures how large a text-fitted box would be for one large PC host and hands the ratio
        /// of that size to the host's stored size to SetAdjustPlaceAndSizeToHostlist. Only hosts
        /// that are not IsSmall and whose ObjType is Pc count; if there are none, nothing is
        /// measured or adjusted.
        /// </summary>
        protected override void SetWidthAndHeightawText()
        {
            if (hostList.list.Any(c => !c.IsSmall && c.ObjType == (int)GLN.iObj.Pc))
            {
                // The sample host is the one with the smallest fwidth and, among those, the
                // longest DisplayText. For example, with fwidths 4 ('sw1'), 4 ('core-sw') and 6
                // ('x'), min is 4, max is 7 and the chosen host is 'core-sw'.
                var min = hostList.list.Where(c => !c.IsSmall && c.ObjType == (int)GLN.iObj.Pc).Min(c => c.fwidth);
                var max = hostList.list.Where(c => !c.IsSmall && c.ObjType == (int)GLN.iObj.Pc && c.fwidth == min).Max(c => c.DisplayText.Length);
                var host = hostList.list.FirstOrDefault(c => !c.IsSmall && c.ObjType == (int)GLN.iObj.Pc && c.fwidth == min && c.DisplayText.Length == max);

                if (host == null) return;

                // A temporary rectangle carries the host's text with 30pt side margins and 15pt
                // top and bottom margins at the configured object font size; the TEXTWIDTH and
                // TEXTHEIGHT formulas then make the box fit that text, and its size is read only
                // after font and formulas are set.
                Microsoft.Office.Interop.Visio.Shape shape = wSheet.DrawRectangle(1, 1, 1, 1);
                shape.Text = host.DisplayText;
                shape.get_CellsSRC((short)Microsoft.Office.Interop.Visio.VisSectionIndices.visSectionObject, (short)Microsoft.Office.Interop.Visio.VisRowIndices.visRowText, (short)Microsoft.Office.Interop.Visio.VisCellIndices.visTxtBlkLeftMargin).FormulaU = "30pt";
                shape.get_CellsSRC((short)Microsoft.Office.Interop.Visio.VisSectionIndices.visSectionObject, (short)Microsoft.Office.Interop.Visio.VisRowIndices.visRowText, (short)Microsoft.Office.Interop.Visio.VisCellIndices.visTxtBlkRightMargin).FormulaU = "30pt";
                shape.get_CellsSRC((short)Microsoft.Office.Interop.Visio.VisSectionIndices.visSectionObject, (short)Microsoft.Office.Interop.Visio.VisRowIndices.visRowText, (short)Microsoft.Office.Interop.Visio.VisCellIndices.visTxtBlkTopMargin).FormulaU = "15pt";
                shape.get_CellsSRC((short)Microsoft.Office.Interop.Visio.VisSectionIndices.visSectionObject, (short)Microsoft.Office.Interop.Visio.VisRowIndices.visRowText, (short)Microsoft.Office.Interop.Visio.VisCellIndices.visTxtBlkBottomMargin).FormulaU = "15pt";
                shape.SetFont(cfg.data.ObjFontSize);
                shape["Width"].Formula = "TEXTWIDTH(TheText)";
                shape["Height"].Formula = "TEXTHEIGHT(TheText,Width)";

                // Each ratio is measured size over stored size: a measured height of 1.2 against
                // an fheight of 0.8 gives 1.5. The rectangle is deleted before the adjustment so
                // it never stays on the page.
                var This_height = shape.GetHeight() / host.fheight;
                var This_width = shape.GetWidth() / host.fwidth;
                shape.Delete();

                SetAdjustPlaceAndSizeToHostlist(This_height, This_width);
            }
        }
        /// <summary>
        /// Gets the document into wBook unless it is already set, then selects the page. Returns 0
        /// on success, CEM.CannotOpenFile when GetWorkBook yields no document and CEM.FailAction
        /// when no page comes back.
        /// </summary>
        protected override int Open()
        {
            if (wBook == null) wBook = visioApp.GetWorkBook(fileName);
            if (wBook == null) return CEM.CannotOpenFile;

            wSheet = GetSheet();
            if (wSheet == null) return CEM.FailAction;

            return 0;
        }
        /// <summary>
        /// Returns the page named sheetName. An existing page is reused after its shapes whose
        /// names start with GCN.ALL are removed, so a redraw replaces earlier output while other
        /// shapes stay; otherwise a new page is added and named. A new page always gets the page
        /// settings, an existing one only when its PrintPageOrientation differs from the value
        /// SetPageSheet writes.
        /// </summary>
        Microsoft.Office.Interop.Visio.Page GetSheet()
        {
            Microsoft.Office.Interop.Visio.Shape pageSheet = visioApp.ActivePage.PageSheet;

            foreach (Microsoft.Office.Interop.Visio.Page page in wBook.Pages)
            {
                // Names are compared with ==, so the match is exact and case-sensitive.
                if (sheetName == page.Name)
                {
                    // Matching shapes are gathered first and deleted afterwards, so the page's
                    // Shapes collection is not changed while it is being enumerated.
                    var shapes = new List<Microsoft.Office.Interop.Visio.Shape>();

                    foreach (Microsoft.Office.Interop.Visio.Shape shape in page.Shapes)
                    {
                        if (shape.Name.StartsWith(GCN.ALL)) shapes.Add(shape);
                    }

                    shapes.ForEach(c => c.Delete());

                    pageSheet = page.PageSheet;
                    // Only the orientation cell is checked; a page already holding "2" there keeps
                    // whatever width and height it has.
                    if (pageSheet["PrintPageOrientation"].FormulaU != "2")
                    {
                        SetPageSheet(pageSheet);
                    }

                    return page;
                }
            }

            // No page has the name, so a new one is added, named and set up.
            Microsoft.Office.Interop.Visio.Page p = wBook.Pages.Add();
            p.Name = sheetName;
            pageSheet = p.PageSheet;
            SetPageSheet(pageSheet);
            return p;
        }
        /// <summary>
        /// Sets a 297 mm by 210 mm page and writes "2" to PrintPageOrientation, the value GetSheet
        /// checks; SetRightBottom compares the drawing against the same 29.7 to 21 ratio.
        /// </summary>
        void SetPageSheet(Microsoft.Office.Interop.Visio.Shape pageSheet)
        {
            pageSheet["PageWidth"].FormulaU = "297 mm";
            pageSheet["PageHeight"].FormulaU = "210 mm";
            pageSheet["PrintPageOrientation"].FormulaU = "2";
        }
        /// <summary>
        /// Draws one host box in one of three forms: types cfg marks as WAN go through MakeWAN,
        /// types whose corner style is Ushape or RevUshape go through MakeUshape, and the rest
        /// become rectangles through MakeObject. The non-WAN forms are named GCN.HOST + HostID, the
        /// name GroupingWAN, CheckNetPortObjSpecificPlace and the net port methods look up. A null
        /// host throws ArgumentNullException.
        /// </summary>
        protected override void PutHostObject(HostObjectCS host)
        {
            if (host == null) throw new ArgumentNullException();

            Place p = new Place(host);

            if (cfg.GetIsWAN(host.Type))
            {
                // p is built before COM.SetWanTypeSize and wp after it, so wp is taken from the
                // host as that call leaves it; MakeWAN gets both places and the bare HostID.
                COM.SetWanTypeSize(host);
                Place wp = new Place(host);
                wSheet.MakeWAN(host.HostID, host.DisplayText, host.Type, p, wp);
           }
            else if(cfg.GetCorner(host.Type) == GLN.Ushape || cfg.GetCorner(host.Type) == GLN.RevUshape)
            {
                wSheet.MakeUshape(GCN.HOST + host.HostID, host.DisplayText, host.Type, p);
            }
            else
            {
                // The rectangle is drawn through a delegate; MakeObjectNotes uses the same
                // MakeObject and passes DrawOval for WAN types.
                wSheet.MakeObject((a, b, c, d) => wSheet.DrawRectangle(a, b, c, d), GCN.HOST + host.HostID, host.DisplayText, host.Type, p);
            }
        }
        /// <summary>
        /// Runs the base adjustment first and then COM.SetReverseCanvasForVisio on the host list
        /// and page, so that pass works on the coordinates the base step produced.
        /// </summary>
        protected override void SetHostListToAdjustCanvas()
        {
            base.SetHostListToAdjustCanvas();
            COM.SetReverseCanvasForVisio(hostList, wSheet);
        }
        /// <summary>
        /// Creates the port label named SrcPortName and positions it from port.bX and port.bY.
        /// Detour ports go on the host's bottom edge in a vertical layout and on its right edge
        /// otherwise; other ports are sorted by Position into four groups, where RTopH, RTopV,
        /// DotTopH and DotTopV land in different groups depending on cfg.data.IsVirtical. An IP
        /// label follows when the port has a HostIP.
        /// </summary>
        protected override void PutPortObject(HostObjectCS host, PortObjectCS port)
        {
            if (host == null || port == null) throw new ArgumentNullException();

            Microsoft.Office.Interop.Visio.Shape portshape = wSheet.MakePort(port.SrcPortName, port.srcPortText);

            // An IsSmall host gets the label's top edge on fbottom, so the label lies below that
            // edge, while other hosts get its bottom edge there so it lies above; the horizontal
            // branch does the same with left and right edges on fright.
            if (port.IsDetour && cfg.data.IsVirtical)
            {
                if (host.IsSmall)
                {
                    portshape.SetTop(host.fbottom);
                    portshape.SetCenterX(port.bX);
                }
                else
                {
                    portshape.SetBottom(host.fbottom);
                    portshape.SetCenterX(port.bX);
                }
            }
            else if (port.IsDetour && !cfg.data.IsVirtical)
            {
                if (host.IsSmall)
                {
                    portshape.SetCenterY(port.bY);
                    portshape.SetLeft(host.fright);
                }
                else
                {
                    portshape.SetCenterY(port.bY);
                    portshape.SetRight(host.fright);
                }
            }
            else if (port.Position == (int)GLN.qst.Top || port.Position == (int)GLN.qst.TopL || (!cfg.data.IsVirtical && (port.Position == (int)GLN.qst.RTopH || port.Position == (int)GLN.qst.RTopV)))
            {
                if (host.IsSmall)
                {
                    portshape.SetBottom(port.bY);
                    portshape.SetCenterX(port.bX);
                }
                else
                {
                    portshape.SetTop(port.bY);
                    portshape.SetCenterX(port.bX);
                }
            }
            else if (port.Position == (int)GLN.qst.Bottom || port.Position == (int)GLN.qst.BotL || (!cfg.data.IsVirtical && (port.Position == (int)GLN.qst.DotTopH || port.Position == (int)GLN.qst.DotTopV)))
            {
                if (host.IsSmall)
                {
                    portshape.SetTop(port.bY);
                    portshape.SetCenterX(port.bX);
                }
                else
                {
                    portshape.SetBottom(port.bY);
                    portshape.SetCenterX(port.bX);
                }
            }
            else if (port.Position == (int)GLN.qst.Right || port.Position == (int)GLN.qst.RTopL || (cfg.data.IsVirtical && (port.Position == (int)GLN.qst.DotTopV || port.Position == (int)GLN.qst.RTopV)))
            {
                if (host.IsSmall)
                {
                    portshape.SetCenterY(port.bY);
                    portshape.SetRight(port.bX);
                }
                else
                {
                    portshape.SetCenterY(port.bY);
                    portshape.SetLeft(port.bX);
                }
            }
            else if (port.Position == (int)GLN.qst.Left || port.Position == (int)GLN.qst.DotL || (cfg.data.IsVirtical && (port.Position == (int)GLN.qst.DotTopH || port.Position == (int)GLN.qst.RTopH)))
            {
                if (host.IsSmall)
                {
                    portshape.SetCenterY(port.bY);
                    portshape.SetLeft(port.bX);
                }
                else
                {
                    portshape.SetCenterY(port.bY);
                    portshape.SetRight(port.bX);
                }
            }
            else
            {
                // Reached only for Position values outside all four groups; RTopH, RTopV, DotTopH
                // and DotTopV are each covered in both layouts, by different groups.
                throw new Exception((string.Format("error on {0}", port.Position)));
            }

            // The IP label is made only when HostIP is non-empty, and after the port label because
            // SetIPPortshapePlace measures from that label's edges.
            if (!string.IsNullOrEmpty(port.HostIP))
            {
                Microsoft.Office.Interop.Visio.Shape ipshape = wSheet.MakeIpPort(port.IpName, port.HostIP);
                SetIPPortshapePlace(host, ipshape, portshape, port.Position);
            }
        }
        /// <summary>
        /// Like PutPortObject, but for a port that shares its point with others: a small shape
        /// named CrowdedSrcPort is centred on (bX, bY) as the meeting point ConnectCrowded glues
        /// its two connectors to, and the text label is pushed against a host edge. There is no
        /// detour branch, so the Position has to fall into one of the four groups or an Exception
        /// is thrown.
        /// </summary>
        protected override void PutCrowdedPort(HostObjectCS host, PortObjectCS port)
        {
            if (host == null || port == null) throw new ArgumentNullException();

            Microsoft.Office.Interop.Visio.Shape portshape = wSheet.MakePort(port.SrcPortName, port.srcPortText);
            Microsoft.Office.Interop.Visio.Shape tinyshape = wSheet.MakePort(port.CrowdedSrcPort, "");
            // At 0.1 on each side the meeting point is a tiny square, so connectors glued to its
            // edges nearly meet at (bX, bY).
            tinyshape.SetHeight(0.1f);
            tinyshape.SetWidth(0.1f);
            tinyshape.SetCenterX(port.bX);
            tinyshape.SetCenterY(port.bY);

            // The label still follows bX or bY along the edge, but the edge it touches comes from
            // the host box (ftop, fbottom, fleft or fright) rather than from the port point.
            if (port.Position == (int)GLN.qst.Top || port.Position == (int)GLN.qst.TopL || (!cfg.data.IsVirtical && (port.Position == (int)GLN.qst.RTopH || port.Position == (int)GLN.qst.RTopV)))
            {
                if (host.IsSmall)
                {
                    portshape.SetBottom(host.ftop);
                    portshape.SetCenterX(port.bX);
                }
                else
                {
                    portshape.SetTop(host.ftop);
                    portshape.SetCenterX(port.bX);
                }
            }
            else if (port.Position == (int)GLN.qst.Bottom || port.Position == (int)GLN.qst.BotL || (!cfg.data.IsVirtical && (port.Position == (int)GLN.qst.DotTopH || port.Position == (int)GLN.qst.DotTopV)))
            {
                if (host.IsSmall)
                {
                    portshape.SetTop(host.fbottom);
                    portshape.SetCenterX(port.bX);
                }
                else
                {
                    portshape.SetBottom(host.fbottom);
                    portshape.SetCenterX(port.bX);
                }
            }
            else if (port.Position == (int)GLN.qst.Right || port.Position == (int)GLN.qst.RTopL || (cfg.data.IsVirtical && (port.Position == (int)GLN.qst.DotTopV || port.Position == (int)GLN.qst.RTopV)))
            {
                if (host.IsSmall)
                {
                    portshape.SetCenterY(port.bY);
                    portshape.SetRight(host.fleft);
                }
                else
                {
                    portshape.SetCenterY(port.bY);
                    portshape.SetLeft(host.fleft);
                }
            }
            else if (port.Position == (int)GLN.qst.Left || port.Position == (int)GLN.qst.DotL || (cfg.data.IsVirtical && (port.Position == (int)GLN.qst.DotTopH || port.Position == (int)GLN.qst.RTopH)))
            {
                if (host.IsSmall)
                {
                    portshape.SetCenterY(port.bY);
                    portshape.SetLeft(host.fright);
                }
                else
                {
                    portshape.SetCenterY(port.bY);
                    portshape.SetRight(host.fright);
                }
            }
            else
            {
                throw new Exception((string.Format("error on {0}", port.Position)));
            }
        }
        /// <summary>
        /// Draws the main link for a port: finds the shapes named SrcPortName and DstPortName, and
        /// if either is missing draws nothing. The destination shape is passed to PutConnector as
        /// the begin shape, and ConnectRouting receives the pair in the same swapped order, so
        /// route overlays follow the same path as the main line.
        /// </summary>
        protected override void ConnectNormalPort(PortObjectCS port, int cnt)
        {
            if (port == null) throw new ArgumentNullException();

            Microsoft.Office.Interop.Visio.Shape beginSh = wSheet.SearchShape(port.SrcPortName);
            Microsoft.Office.Interop.Visio.Shape endSh = wSheet.SearchShape(port.DstPortName);
            if (endSh == null || beginSh == null) return;

            Microsoft.Office.Interop.Visio.Shape markL = null;
            markL = PutConnector(endSh, beginSh, port);
            // Lines are named GCN.LINE plus the caller's counter cnt, and width, colour and dash
            // style all come from cfg keyed by the port's two categories and speed, the same three
            // values MakeCableNotes passes for each legend row.
            markL.Name = GCN.LINE + cnt;
            markL.SetLineWeight(cfg.GetLineWeight(port.Category1, port.Category2, port.Speed));
            markL.SetLineColor(cfg.GetLineColor(port.Category1, port.Category2, port.Speed));
            markL.SetLineStyle(cfg.GetStyle(port.Category1, port.Category2, port.Speed));

            // Overlays are drawn after the main line and sent to the back, so they sit beneath it.
            ConnectRouting(port, endSh, beginSh, cnt);
        }
        /// <summary>
        /// Draws a link through a crowded meeting point: the tiny shape named CrowdedSrcPort when
        /// IsBeginCrowded is true, CrowdedDstPort otherwise. Two connectors are drawn, destination
        /// to meeting point and meeting point to source, named with _1 and _2 suffixes and styled
        /// identically; nothing is drawn if any of the three shapes is missing.
        /// </summary>
        protected override void ConnectCrowded(PortObjectCS port, int cnt)
        {
            if (port == null) throw new ArgumentNullException();

            Microsoft.Office.Interop.Visio.Shape beginSh = wSheet.SearchShape(port.SrcPortName);
            Microsoft.Office.Interop.Visio.Shape endSh = wSheet.SearchShape(port.DstPortName);

            Microsoft.Office.Interop.Visio.Shape crowdedsh;
            if (port.IsBeginCrowded)
            {
                crowdedsh = wSheet.SearchShape(port.CrowdedSrcPort);
            }
            else
            {
                crowdedsh = wSheet.SearchShape(port.CrowdedDstPort);
            }

            if (endSh == null || beginSh == null || crowdedsh == null) return;

            Microsoft.Office.Interop.Visio.Shape markL1 = PutConnector(endSh, crowdedsh, port);
            Microsoft.Office.Interop.Visio.Shape markL2 = PutConnector(crowdedsh, beginSh, port);
            markL1.Name = GCN.LINE + cnt + "_1";
            markL2.Name = GCN.LINE + cnt + "_2";
            markL1.SetLineWeight(cfg.GetLineWeight(port.Category1, port.Category2, port.Speed));
            markL1.SetLineColor(cfg.GetLineColor(port.Category1, port.Category2, port.Speed));
            markL1.SetLineStyle(cfg.GetStyle(port.Category1, port.Category2, port.Speed));
            markL2.SetLineWeight(cfg.GetLineWeight(port.Category1, port.Category2, port.Speed));
            markL2.SetLineColor(cfg.GetLineColor(port.Category1, port.Category2, port.Speed));
            markL2.SetLineStyle(cfg.GetStyle(port.Category1, port.Category2, port.Speed));

            // The routing overlays get the same three shapes, again with the destination shape
            // first.
            ConnectCrowdedRouting(port, endSh, beginSh, crowdedsh, cnt);
        }
        /// <summary>
        /// Drops or draws one connector and glues its ends to BeginSh and Endsh. Glue positions are
        /// fractions of each shape's width and height, so (0.5, 0) is bottom centre, (0.5, 1) top
        /// centre, (0, 0.5) left middle and (1, 0.5) right middle. The connector kind and glue
        /// points follow from port.IsDetour, the layout direction and the same Position groups
        /// PutPortObject uses; the caller names and styles the result.
        /// </summary>
        Microsoft.Office.Interop.Visio.Shape PutConnector(Microsoft.Office.Interop.Visio.Shape BeginSh, Microsoft.Office.Interop.Visio.Shape Endsh, PortObjectCS port)
        {
            Microsoft.Office.Interop.Visio.Shape markL = null;

            double EndBeginX = 0;
            double EndBeginY = 0;
            double EndEndX = 0;
            double EndEndY = 0;

            // Detour links glue both ends to the same side of their shapes, the bottom centres in
            // a vertical layout and the right middles otherwise, and SetDetourH or SetDetourW sets
            // how far the connector loops out, taking port.DetourH in both cases.
            if (port.IsDetour)
            {
                if (cfg.data.IsVirtical)
                {
                    EndBeginX = 0.5;
                    EndBeginY = 0;
                    EndEndX = 0.5;
                    EndEndY = 0;
                    markL = wSheet.Drop(ConnectDetourV, 1, 1);
                    markL.SetDetourH(port.DetourH);
                }
                else
                {
                    EndBeginX = 1;
                    EndBeginY = 0.5;
                    EndEndX = 1;
                    EndEndY = 0.5;

                    markL = wSheet.Drop(ConnectDetourH, 1, 1);
                    markL.SetDetourW(port.DetourH);
                }

            }
            else if (port.Position == (int)GLN.qst.Right || port.Position == (int)GLN.qst.RTopL || (cfg.data.IsVirtical && (port.Position == (int)GLN.qst.DotTopV || port.Position == (int)GLN.qst.RTopV)))
            {
                // Right-group links are plain lines from the begin shape's right middle to the end
                // shape's left middle; the Left group below glues the opposite sides.
                EndBeginX = 1;
                EndBeginY = 0.5;
                EndEndX = 0;
                EndEndY = 0.5;

                markL = wSheet.DrawLine(1, 1, 1, 1);
            }
            else if (port.Position == (int)GLN.qst.Left || port.Position == (int)GLN.qst.DotL || (cfg.data.IsVirtical && (port.Position == (int)GLN.qst.DotTopH || port.Position == (int)GLN.qst.RTopH)))
            {
                EndBeginX = 0;
                EndBeginY = 0.5;
                EndEndX = 1;
                EndEndY = 0.5;

                markL = wSheet.DrawLine(1, 1, 1, 1);
            }
            else if (port.Position == (int)GLN.qst.Top || port.Position == (int)GLN.qst.TopL || (!cfg.data.IsVirtical && (port.Position == (int)GLN.qst.RTopH || port.Position == (int)GLN.qst.RTopV)))
            {
                if (JudgeNetMask(BeginSh.Name))
                {
                    var temp = Endsh;
                    Endsh = BeginSh;
                    BeginSh = temp;

                    EndBeginX = 0.5;
                    EndBeginY = 1;
                    EndEndX = 0.5;
                    EndEndY = 0;
                }
                else
                {
                    EndBeginX = 0.5;
                    EndBeginY = 0;
                    EndEndX = 0.5;
                    EndEndY = 1;
                }
                markL = wSheet.Drop(ConnectMaster, 1, 1);
            }
            else
            {
                // Bottom group and any other position: the ends swap when Endsh does not pass
                // JudgeNetMask, and then the new begin (the old Endsh) is glued at its bottom
                // centre and the new end at its top centre; when Endsh does pass, the ends stay
                // and Endsh is glued at its bottom centre.
                if (!JudgeNetMask(Endsh.Name))
                {
                    var temp = Endsh;
                    Endsh = BeginSh;
                    BeginSh = temp;

                    EndBeginX = 0.5;
                    EndBeginY = 0;
                    EndEndX = 0.5;
                    EndEndY = 1;
                }
                else
                {
                    EndBeginX = 0.5;
                    EndBeginY = 1;
                    EndEndX = 0.5;
                    EndEndY = 0;
                }
                markL = wSheet.Drop(ConnectMaster, 1, 1);
            }

            // Gluing the BeginX and EndX cells attaches each end to its shape at the chosen
            // fraction, so the connector follows the shapes and its final position comes from the
            // glue rather than from the coordinates given to Drop or DrawLine.
            Microsoft.Office.Interop.Visio.Cell cellB = markL["BeginX"];
            Microsoft.Office.Interop.Visio.Cell cellE = markL["EndX"];
            cellB.GlueToPos(BeginSh, EndBeginX, EndBeginY);
            cellE.GlueToPos(Endsh, EndEndX, EndEndY);

            return markL;
        }
        bool JudgeNetMask(string str)
        {
            if (Regex.IsMatch(str, @"^P_(([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Raises each WAN host's group named GCN.WANG + HostID to the front, then raises port
        /// shapes whose names start with GCN.PORT and contain an address pattern according to
        /// COM.CheckIPaddrIncluding, so those ports end up above the WAN groups. The WAN groups
        /// come from GroupingWAN, so MakeGroup has to have run before this.
        /// </summary>
        protected override void SetZorder()
        {
            foreach (var host in hostList.list)
            {
                if (cfg.GetIsWAN(host.Type))
                {
                    Microsoft.Office.Interop.Visio.Shape shape = wSheet.SearchShape(GCN.WANG + host.HostID);
                    shape.BringToFront();
                }
            }
            // Port shapes are collected before any is moved, so no shape is reordered while the
            // page's Shapes collection is being enumerated.
            var portshapes = new List<Microsoft.Office.Interop.Visio.Shape>();
            foreach (Microsoft.Office.Interop.Visio.Shape shape in wSheet.Shapes)
            {
                if (shape.Name.StartsWith(GCN.PORT) && !COM.CheckIPaddrIncluding(shape.Name).isNull())
                {
                    portshapes.Add(shape);
                }
            }
            foreach(var shape in portshapes)
            {
                shape.BringToFront();
            }
        }
        /// <summary>
        /// Groups shapes per host: network segments first, then WAN hosts. Each helper groups only
        /// when it finds all of its parts, so hosts of other kinds are left as they are.
        /// </summary>
        protected override void MakeGroup()
        {
            foreach (var host in hostList.list)
            {
                GroupingNet(host);
                GroupingWAN(host);
            }
        }
        /// <summary>
        /// For a WAN host, finds the shapes named exactly GCN.HOST + HostID and GCN.WAN + HostID
        /// and groups them as GCN.WANG + HostID, the name SetZorder and the untagged VLAN placement
        /// look up. The scan stops as soon as both are found; if either is missing, no group is
        /// made. Exact comparison keeps host 1 from matching host 12.
        /// </summary>
        void GroupingWAN(HostObjectCS host)
        {
            Microsoft.Office.Interop.Visio.Shape W = null;
            Microsoft.Office.Interop.Visio.Shape H = null;
            if (!cfg.GetIsWAN(host.Type)) return;
            foreach (Microsoft.Office.Interop.Visio.Shape shape in wSheet.Shapes)
            {
                if (shape.Name == GCN.HOST + host.HostID) H = shape;
                else if (shape.Name == GCN.WAN + host.HostID) W = shape;
                if (W != null && H != null) break;
            }

            if (W != null && H != null) wSheet.Grouping(GCN.WANG + host.HostID, H, W);
        }
        /// <summary>
        /// Groups the four parts PutNetObject draws for a segment: the squares with GCN.NETL and
        /// GCN.NETR suffixes, the name label with GCN.NETN and the remaining shape starting with
        /// GCN.HOST. Shapes are selected by whether their names contain the address pattern
        /// COM.CheckIPaddrIncluding finds in hostName; a hostName without one skips the host. The
        /// group, named GCN.NETG + HostID, is made only when all four parts are found.
        /// </summary>
        void GroupingNet(HostObjectCS host)
        {
            Microsoft.Office.Interop.Visio.Shape HostL = null;
            Microsoft.Office.Interop.Visio.Shape HostR = null;
            Microsoft.Office.Interop.Visio.Shape HostN = null;
            Microsoft.Office.Interop.Visio.Shape Object = null;

            string pattern = COM.CheckIPaddrIncluding(host.hostName);
            if (pattern.Null()) return;

            foreach (Microsoft.Office.Interop.Visio.Shape shape in wSheet.Shapes)
            {
                if (shape.Name.Contains(pattern))
                {
                    // Suffix tests come before the GCN.HOST prefix test because the square and
                    // label names also start with GCN.HOST; in the reverse order every part would
                    // be taken as the bar.
                    if (shape.Name.EndsWith(GCN.NETL)) HostL = shape;
                    else if (shape.Name.EndsWith(GCN.NETR)) HostR = shape;
                    else if (shape.Name.EndsWith(GCN.NETN)) HostN = shape;
                    else if (shape.Name.StartsWith(GCN.HOST)) Object = shape;
                }
                if (HostL != null && HostR != null && HostN != null && Object != null) break;
            }

            if (HostL != null && HostR != null && HostN != null && Object != null) wSheet.Grouping(GCN.NETG + host.HostID, HostL, HostR, HostN, Object);

        }
        /// <summary>
        /// Draws a network segment as two 3 by 3 white squares on opposite sides of the host box, a
        /// black bar between them and a name label. When host.IsVirtical is set the squares sit on
        /// the left and right edges at the box's centre height; otherwise on the top and bottom
        /// edges at its centre X. A null host throws.
        /// </summary>
        protected override void PutNetObject(HostObjectCS host)
        {
            if (host == null) throw new ArgumentNullException();

            Microsoft.Office.Interop.Visio.Shape Lshape = wSheet.DrawRectangle(1, 1, 1, 1);
            Microsoft.Office.Interop.Visio.Shape Rshape = wSheet.DrawRectangle(1, 1, 1, 1);
            Lshape.SetHeight(3f);
            Lshape.SetWidth(3f);
            Rshape.SetHeight(3f);
            Rshape.SetWidth(3f);

            if (host.IsVirtical)
            {
                Lshape.SetCenterY(host.fCenterY);
                Lshape.SetLeft(host.fleft);
                Rshape.SetCenterY(host.fCenterY);
                Rshape.SetRight(host.fright);
            }
            else
            {
                Lshape.SetTop(host.ftop);
                Lshape.SetCenterX(host.fCenterX);
                Rshape.SetBottom(host.fbottom);
                Rshape.SetCenterX(host.fCenterX);
            }

            // The squares take GCN.HOST + HostID plus a side suffix, while SetNetBar gives the bar
            // the plain GCN.HOST + HostID name that the net port methods and
            // CheckNetPortObjSpecificPlace search for.
            Lshape.Name = GCN.HOST + host.HostID + GCN.NETL;
            Rshape.Name = GCN.HOST + host.HostID + GCN.NETR;

            Lshape.SetFillColor(Color.White);
            Rshape.SetFillColor(Color.White);

            // SetSegmentName receives Rshape, so the label's top goes on the bottom of that
            // square.
            SetNetBar(Lshape, Rshape, host);
            SetSegmentName(host, Rshape);
        }
        /// <summary>
        /// Draws the bar between the two squares and picks glue points from where they sit. If
        /// their height ranges overlap they are side by side and the bar joins facing sides;
        /// otherwise it runs between the upper one's bottom centre and the lower one's top centre.
        /// Trace for a horizontal host from ftop 20 to fbottom 4: shape1 spans 20 to 17, shape2 7
        /// to 4; the ranges don't overlap and 17 &gt; 7, so shape1's bottom centre joins shape2's
        /// top centre.
        /// </summary>
        void SetNetBar(Microsoft.Office.Interop.Visio.Shape shape1, Microsoft.Office.Interop.Visio.Shape shape2, HostObjectCS host)
        {
            Microsoft.Office.Interop.Visio.Shape markL = wSheet.DrawLine(1, 1, 1, 1);
            double EndBeginX = 0;
            double EndBeginY = 0;
            double EndEndX = 0;
            double EndEndY = 0;
            // Each bottom at or below the other's top means the height ranges overlap. For a
            // vertical host both squares are centred on fCenterY, so this branch is taken, and
            // with shape1's left on fleft being less than shape2's right on fright, shape1's right
            // middle joins shape2's left middle.
            if (shape2.GetBottom() <= shape1.GetTop() && shape1.GetBottom() <= shape2.GetTop())
            {
                if (shape1.GetLeft() < shape2.GetRight())
                {
                    EndBeginX = 1;
                    EndBeginY = 0.5;
                    EndEndX = 0;
                    EndEndY = 0.5;
                }
                else
                {
                    EndBeginX = 0;
                    EndBeginY = 0.5;
                    EndEndX = 1;
                    EndEndY = 0.5;
                }
            }
            else if (shape1.GetBottom() > shape2.GetTop())
            {
                EndBeginX = 0.5;
                EndBeginY = 0;
                EndEndX = 0.5;
                EndEndY = 1;
            }
            else
            {
                EndBeginX = 0.5;
                EndBeginY = 1;
                EndEndX = 0.5;
                EndEndY = 0;
            }
            Microsoft.Office.Interop.Visio.Cell cellB = markL["BeginX"];
            Microsoft.Office.Interop.Visio.Cell cellE = markL["EndX"];
            cellB.GlueToPos(shape1, EndBeginX, EndBeginY);
            cellE.GlueToPos(shape2, EndEndX, EndEndY);
            // The bar carries the plain host name with weight 3 and a black line.
            markL.Name = GCN.HOST + host.HostID;
            markL.SetLineWeight(3d);
            markL.SetLineColor(Color.Black);
            markL.SetLineFlat();
        }
        /// <summary>
        /// Adds the segment's DisplayText as a text box named GCN.HOST + HostID + GCN.NETN, sized
        /// to its text by formulas wrapped in Guard so the sizes stay formula-driven, with a font
        /// 10 points above the object size and no margins. It is centred on the host's centre X
        /// with its top on the given shape's bottom. A null host throws.
        /// </summary>
        protected void SetSegmentName(HostObjectCS host, Microsoft.Office.Interop.Visio.Shape shape)
        {
            if (host == null) throw new ArgumentNullException();

            Microsoft.Office.Interop.Visio.Shape t = wSheet.DrawRectangle(1, 1, 1, 1);
            t.Text = host.DisplayText;
            t.Name = GCN.HOST + host.HostID + GCN.NETN;
            t["Width"].Formula = "Guard(TEXTWIDTH(TheText))";
            t["Height"].Formula = "Guard(TEXTHEIGHT(TheText,Width))";

            t.SetFont(cfg.data.ObjFontSize + 10);
            t.SetNoMargin();
            t.SetCenterX(host.fCenterX);
            t.SetTop(shape.GetBottom());
        }
        /// <summary>
        /// Places an IP label beside its port label with the same Position groups as PutPortObject:
        /// above or below the port for the Top and Bottom groups, starting at the port's centre X;
        /// left or right of it for the Right and Left groups, with its top at the port's centre Y.
        /// For a WAN host the shape named GCN.WAN + HostID gives the edge instead, so the label
        /// lies outside that shape. Other positions throw ArgumentException.
        /// </summary>
        void SetIPPortshapePlace(HostObjectCS Host, Microsoft.Office.Interop.Visio.Shape ipShape, Microsoft.Office.Interop.Visio.Shape pShape, int portPlaceIndex)
        {
            if (portPlaceIndex == (int)GLN.qst.Top || portPlaceIndex == (int)GLN.qst.TopL || (!cfg.data.IsVirtical && (portPlaceIndex == (int)GLN.qst.RTopH || portPlaceIndex == (int)GLN.qst.RTopV)))
            {
                if (cfg.GetIsWAN(Host.Type))
                {
                    Microsoft.Office.Interop.Visio.Shape wanShape = wSheet.SearchShape(GCN.WAN + Host.HostID);
                    ipShape.SetBottom(wanShape.GetTop());
                    ipShape.SetLeft(pShape.GetCenterX());
                }
                else
                {
                    ipShape.SetBottom(pShape.GetTop());
                    ipShape.SetLeft(pShape.GetCenterX());
                }
            }
            else if (portPlaceIndex == (int)GLN.qst.Bottom || portPlaceIndex == (int)GLN.qst.BotL || (!cfg.data.IsVirtical && (portPlaceIndex == (int)GLN.qst.DotTopH || portPlaceIndex == (int)GLN.qst.DotTopV)))
            {
                if (cfg.GetIsWAN(Host.Type))
                {
                    Microsoft.Office.Interop.Visio.Shape wanShape = wSheet.SearchShape(GCN.WAN + Host.HostID);
                    ipShape.SetTop(wanShape.GetBottom());
                    ipShape.SetLeft(pShape.GetCenterX());
                }
                else
                {
                    ipShape.SetTop(pShape.GetBottom());
                    ipShape.SetLeft(pShape.GetCenterX());
                }
            }
            else if (portPlaceIndex == (int)GLN.qst.Right || portPlaceIndex == (int)GLN.qst.RTopL || (cfg.data.IsVirtical && (portPlaceIndex == (int)GLN.qst.DotTopV || portPlaceIndex == (int)GLN.qst.RTopV)))
            {
                if (cfg.GetIsWAN(Host.Type))
                {
                    Microsoft.Office.Interop.Visio.Shape wanShape = wSheet.SearchShape(GCN.WAN + Host.HostID);
                    ipShape.SetTop(pShape.GetCenterY());
                    ipShape.SetRight(wanShape.GetLeft());
                }
                else
                {
                    ipShape.SetTop(pShape.GetCenterY());
                    ipShape.SetRight(pShape.GetLeft());
                }
            }
            else if (portPlaceIndex == (int)GLN.qst.Left || portPlaceIndex == (int)GLN.qst.DotL || (cfg.data.IsVirtical && (portPlaceIndex == (int)GLN.qst.DotTopH || portPlaceIndex == (int)GLN.qst.RTopH)))
            {
                if (cfg.GetIsWAN(Host.Type))
                {
                    Microsoft.Office.Interop.Visio.Shape wanShape = wSheet.SearchShape(GCN.WAN + Host.HostID);
                    ipShape.SetTop(pShape.GetCenterY());
                    ipShape.SetLeft(wanShape.GetRight());
                }
                else
                {
                    ipShape.SetTop(pShape.GetCenterY());
                    ipShape.SetLeft(pShape.GetRight());
                }
            }
            else
            {
                throw new ArgumentException(string.Format("error on {0}", portPlaceIndex));
            }
        }
        /// <summary>
        /// Marks sides whose ports can run straight: top and bottom in a vertical layout, left and
        /// right in a horizontal one, the same sides on which DefineNetPortVirtical and
        /// DefineNetPortHorizontal read CanStraight, so this has to run before PutNetPortObject for
        /// the flags to matter.
        /// </summary>
        protected override void CheckNetPortObj(HostObjectCS host)
        {
            if (cfg.data.IsVirtical)
            {
                CheckNetPortObjSpecificPlace(host, (int)GLN.eNet.TOP);
                CheckNetPortObjSpecificPlace(host, (int)GLN.eNet.BOTTOM);
            }
            else
            {
                CheckNetPortObjSpecificPlace(host, (int)GLN.eNet.LEFT);
                CheckNetPortObjSpecificPlace(host, (int)GLN.eNet.RIGHT);
            }
        }
        /// <summary>
        /// Takes the ports whose oldPlace is the given side, ordered by placeIndex; with fewer than
        /// two nothing changes. If the peer shapes (DstPortName) of the first and last port both
        /// lie strictly between the host shape's edges along that side, every port on the side gets
        /// CanStraight set. Example: a host shape from 10 to 50 with peers centred at 15 and 45
        /// sets the flag; a peer at exactly 50 does not. This method only ever sets the flag to
        /// true.
        /// </summary>
        void CheckNetPortObjSpecificPlace(HostObjectCS host, int index)
        {
            if (host == null) throw new ArgumentNullException();
            // portgroup is a deferred query, so Count, First, Last and ForEach each enumerate
            // PortDetail again.
            var portgroup = host.PortDetail.Where<PortObjectCS>(c => c.oldPlace == index).OrderBy(c => c.placeIndex);

            if (portgroup.Count() < 2) return;

            PortObjectCS from = portgroup.First();
            PortObjectCS to = portgroup.Last();
            var fromShape = wSheet.SearchShape(from.DstPortName);
            var toShape = wSheet.SearchShape(to.DstPortName);
            var hostShape = wSheet.SearchShape(GCN.HOST + host.HostID);

            float fromPion = 0, toPion = 0;
            float Border1 = 0, Border2 = 0;

            // Top and bottom sides compare peer X centres with the host's left and right; left and
            // right sides compare peer Y centres with its bottom and top.
            if (index == (int)GLN.eNet.TOP || index == (int)GLN.eNet.BOTTOM)
            {
                fromPion = fromShape.GetCenterX();
                toPion = toShape.GetCenterX();
                Border1 = hostShape.GetLeft();
                Border2 = hostShape.GetRight();
            }
            else
            {
                fromPion = fromShape.GetCenterY();
                toPion = toShape.GetCenterY();
                Border1 = hostShape.GetBottom();
                Border2 = hostShape.GetTop();
            }

            if (Border1 < fromPion && fromPion < Border2 && Border1 < toPion && toPion < Border2)
            {
                portgroup.ForEach(c => c.CanStraight = true);
            }
        }
        /// <summary>
        /// Creates the net port shape named SrcPortName and positions it for the layout direction;
        /// the host shape GCN.HOST + HostID and, for CanStraight ports, the peer shape must already
        /// exist on the page. Null arguments throw.
        /// </summary>
        protected override void PutNetPortObject(HostObjectCS Host, PortObjectCS port)
        {
            if (Host == null || port == null) throw new ArgumentNullException();

            Microsoft.Office.Interop.Visio.Shape pShape = wSheet.MakeNetPort(port.SrcPortName);

            if (cfg.data.IsVirtical) DefineNetPortVirtical(Host, pShape, port);
            else DefineNetPortHorizontal(Host, pShape, port);

        }
        /// <summary>
        /// Positions a net port in a vertical layout. On the top and bottom sides the port sits at
        /// the host's centre height; its X is copied from the peer shape when CanStraight is set,
        /// so the link runs straight, and otherwise ports are spread evenly across the width.
        /// Spacing is width over count plus one: fwidth 40 with upPortCnt 3 gives 10, putting
        /// placeIndex 1 to 3 at fleft + 10, 20 and 30. Left and right ports sit at centre X and
        /// step down from ftop the same way.
        /// </summary>
        void DefineNetPortVirtical(HostObjectCS Host, Microsoft.Office.Interop.Visio.Shape pShape, PortObjectCS port)
        {
            float H_per = Host.fwidth / (Host.upPortCnt + 1);
            float H_perB = Host.fwidth / (Host.downPortCnt + 1);
            float W_per = Host.fheight / (Host.leftPortCnt + 1);
            float W_perR = Host.fheight / (Host.rightPortCnt + 1);

            var hostShape = wSheet.SearchShape(GCN.HOST + Host.HostID);
            float L = hostShape.GetLeft();
            float R = hostShape.GetRight();
            if (port.oldPlace == (int)GLN.eNet.TOP)
            {
                pShape.SetCenterY(Host.fCenterY);
                if (port.CanStraight)
                {
                    var striaghtShape = wSheet.SearchShape(port.DstPortName);
                    float straightPlace = striaghtShape.GetCenterX();
                    pShape.SetCenterX(straightPlace);
                }
                else
                {
                    pShape.SetCenterX(Host.fleft + H_per * port.placeIndex);
                }
            }
            else if (port.oldPlace == (int)GLN.eNet.BOTTOM)
            {
                pShape.SetCenterY(Host.fCenterY);
                if (port.CanStraight)
                {
                    var striaghtShape = wSheet.SearchShape(port.DstPortName);
                    float straightPlace = striaghtShape.GetCenterX();
                    pShape.SetCenterX(straightPlace);
                }
                else
                {
                    pShape.SetCenterX(Host.fleft + H_perB * port.placeIndex);
                }
            }
            else if (port.oldPlace == (int)GLN.eNet.LEFT)
            {
                pShape.SetCenterY(Host.ftop - W_per * port.placeIndex);
                pShape.SetCenterX(Host.fCenterX);
            }
            else
            {
                pShape.SetCenterY(Host.ftop - W_perR * port.placeIndex);
                pShape.SetCenterX(Host.fCenterX);
            }
        }

        /// <summary>
        /// Horizontal counterpart of DefineNetPortVirtical: left and right ports sit at the host's
        /// centre X and copy the peer's centre Y when CanStraight is set, while top and bottom
        /// ports are spread across the width at the centre height. With fheight 30 and leftPortCnt
        /// 2 the step is 10, so placeIndex 1 and 2 go to ftop - 10 and ftop - 20.
        /// </summary>
        internal void DefineNetPortHorizontal(HostObjectCS Host, Microsoft.Office.Interop.Visio.Shape pShape, PortObjectCS port)
        {
            float H_per = Host.fwidth / (Host.upPortCnt + 1);
            float H_perB = Host.fwidth / (Host.downPortCnt + 1);
            float W_per = Host.fheight / (Host.leftPortCnt + 1);
            float W_perR = Host.fheight / (Host.rightPortCnt + 1);

            var hostShape = wSheet.SearchShape(GCN.HOST + Host.HostID);
            float B = hostShape.GetBottom();
            float T = hostShape.GetTop();
            if (port.oldPlace == (int)GLN.eNet.LEFT)
            {
                pShape.SetCenterX(Host.fCenterX);
                if (port.CanStraight)
                {
                    var striaghtShape = wSheet.SearchShape(port.DstPortName);
                    float straightPlace = striaghtShape.GetCenterY();
                    pShape.SetCenterY(straightPlace);
                }
                else
                {
                    pShape.SetCenterY(Host.ftop - W_per * port.placeIndex);
                }
            }
            else if (port.oldPlace == (int)GLN.eNet.RIGHT)
            {
                pShape.SetCenterX(Host.fCenterX);
                if (port.CanStraight)
                {
                    var striaghtShape = wSheet.SearchShape(port.DstPortName);
                    float straightPlace = striaghtShape.GetCenterY();
                    pShape.SetCenterY(straightPlace);
                }
                else
                {
                    pShape.SetCenterY(Host.ftop - W_perR * port.placeIndex);
                }
            }
            else if (port.oldPlace == (int)GLN.eNet.TOP)
            {
                pShape.SetCenterX(Host.fleft + H_per * port.placeIndex);
                pShape.SetCenterY(Host.fCenterY);
            }
            else
            {
                pShape.SetCenterX(Host.fleft + H_perB * port.placeIndex);
                pShape.SetCenterY(Host.fCenterY);
            }
        }
        /// <summary>
        /// Adds VLAN labels for every port of every host. Each port with an UntagVlan gets its own
        /// untagged label. Tagged labels are skipped once TVwritten is set; Get2PortRange sets it
        /// on every member of both ends' port groups, so one tagged label covers a whole group and
        /// its peer group.
        /// </summary>
        protected override void PutVlan()
        {
            foreach (var host in hostList.list)
            {
                foreach (var port in host.PortDetail)
                {
                    if (!port.UntagVlan.isNull())
                    {
                        if (cfg.data.IsVirtical) PutUVlanVirtical(host, port);
                        else PutUVlanHorizontal(host, port);
                    }
                    if (!port.TaggedVlan.isNull() && !port.TVwritten)
                    {
                        if (cfg.data.IsVirtical) PutTagVlanVirtical(host, port);
                        else PutTagVlanHorizontal(host, port);
                    }
                }
            }
        }
        /// <summary>
        /// Puts the label 'v' plus UntagVlan, named GCN.UVLAN + SrcPortName, beside the port label
        /// on the side given by oldPlace; for a WAN host the group GCN.WANG + HostID gives the edge
        /// instead, so MakeGroup must have made that group. For a TOP port on a non-WAN host, the
        /// label's bottom goes on the port label's top and its left edge on the port's centre X.
        /// Other oldPlace values leave the label where MakePort put it.
        /// </summary>
        private void PutUVlanVirtical(HostObjectCS host, PortObjectCS port)
        {
            Microsoft.Office.Interop.Visio.Shape vlanshape = wSheet.MakePort(GCN.UVLAN + port.SrcPortName, "v" + port.UntagVlan);
            vlanshape.SetFont(cfg.data.PortFontSize + 5);
            var porshape = wSheet.SearchShape(port.SrcPortName);
            Microsoft.Office.Interop.Visio.Shape wanshape = null;
            if (cfg.GetIsWAN(host.Type)) wanshape = wSheet.SearchShape(GCN.WANG + host.HostID);
            switch (port.oldPlace)
            {

                case (int)GLN.eNet.TOP:
                    if(cfg.GetIsWAN(host.Type)) vlanshape.SetBottom(wanshape.GetTop());
                    else vlanshape.SetBottom(porshape.GetTop());
                    vlanshape.SetLeft(porshape.GetCenterX());
                    break;
                case (int)GLN.eNet.BOTTOM:
                    if (cfg.GetIsWAN(host.Type)) vlanshape.SetTop(wanshape.GetBottom());
                    else vlanshape.SetTop(porshape.GetBottom());
                    vlanshape.SetLeft(porshape.GetCenterX());
                    break;
                case (int)GLN.eNet.LEFT:
                    vlanshape.SetBottom(porshape.GetCenterY());
                    if(cfg.GetIsWAN(host.Type)) vlanshape.SetRight(wanshape.GetLeft());
                    else vlanshape.SetRight(porshape.GetLeft());
                    break;
                case (int)GLN.eNet.RIGHT:
                    vlanshape.SetBottom(porshape.GetCenterY());
                    if (cfg.GetIsWAN(host.Type)) vlanshape.SetLeft(wanshape.GetRight());
                    else vlanshape.SetLeft(porshape.GetRight());
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Same placement as PutUVlanVirtical; the layout direction does not change where untagged
        /// labels go.
        /// </summary>
        private void PutUVlanHorizontal(HostObjectCS host, PortObjectCS port)
        {
            Microsoft.Office.Interop.Visio.Shape vlanshape = wSheet.MakePort(GCN.UVLAN + port.SrcPortName, "v" + port.UntagVlan);
            vlanshape.SetFont(cfg.data.PortFontSize + 5);
            var porshape = wSheet.SearchShape(port.SrcPortName);
            Microsoft.Office.Interop.Visio.Shape wanshape = null;
            if (cfg.GetIsWAN(host.Type)) wanshape = wSheet.SearchShape(GCN.WANG + host.HostID);
            switch (port.oldPlace)
            {

                case (int)GLN.eNet.TOP:
                    if (cfg.GetIsWAN(host.Type)) vlanshape.SetBottom(wanshape.GetTop());
                    else vlanshape.SetBottom(porshape.GetTop());
                    vlanshape.SetLeft(porshape.GetCenterX());
                    break;
                case (int)GLN.eNet.BOTTOM:
                    if (cfg.GetIsWAN(host.Type)) vlanshape.SetTop(wanshape.GetBottom());
                    else vlanshape.SetTop(porshape.GetBottom());
                    vlanshape.SetLeft(porshape.GetCenterX());
                    break;
                case (int)GLN.eNet.LEFT:
                    vlanshape.SetBottom(porshape.GetCenterY());
                    if (cfg.GetIsWAN(host.Type)) vlanshape.SetRight(wanshape.GetLeft());
                    else vlanshape.SetRight(porshape.GetLeft());
                    break;
                case (int)GLN.eNet.RIGHT:
                    vlanshape.SetBottom(porshape.GetCenterY());
                    if (cfg.GetIsWAN(host.Type)) vlanshape.SetLeft(wanshape.GetRight());
                    else vlanshape.SetLeft(porshape.GetRight());
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Puts one tagged VLAN label across the bundle of links between two port groups in a
        /// horizontal layout. Get2PortRange supplies bounding boxes for both ends and marks the
        /// members as written. The label is moved through candidate positions one cell apart,
        /// starting one step from near the midpoint of the two ports, and stops at the first where
        /// CheckShapeDuplicate returns false; if none does, it stays at the last one tried.
        /// </summary>
        void PutTagVlanHorizontal(HostObjectCS host, PortObjectCS port)
        {
            Microsoft.Office.Interop.Visio.Shape vlanshape = wSheet.MakeTaggedVlan(GCN.TVLAN + port.SrcPortName, "v" + port.TaggedVlan);
            var porshape = wSheet.SearchShape(port.SrcPortName);
            var endshape = wSheet.SearchShape(port.DstPortName);
            Range all = Get2PortRange(host.hostName, port.srcPortText, port.dstHost, port.dstPortText, "V");
            if (port.IsDetour)
            {
                // tryCnt is half the distance between the two ends in cells, rounded up: a
                // vertical distance of 12 with OneCellHeight 2 gives ceil(12 / 2 / 2) = 3 tries.
                // If both ends share the same Y, tryCnt is 0 and the label is not moved.
                tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterY() - endshape.GetCenterY()) / OneCellHeight / 2);
                for (int i = 1; i <= tryCnt; i++)
                {
                    vlanshape.SetCenterY((porshape.GetCenterY() + endshape.GetCenterY()) / 2 + OneCellHeight * i);
                    // For a detour the width spans the group's smallest to largest DetourH plus
                    // one cell on each side, and the left edge is the source port's right plus the
                    // smallest DetourH less one cell.
                    vlanshape.SetWidth(port.portGroup.Max(c => c.DetourH) - port.portGroup.Min(c => c.DetourH) + OneCellWidth * 2);
                    vlanshape.SetLeft(port.portGroup.Min(c => c.DetourH) + porshape.GetRight() - OneCellWidth);
                    if (!wSheet.CheckShapeDuplicate(vlanshape))
                    {
                        break;
                    }
                }
                // Detour labels return here, so they never get the text fit and rotation applied
                // below to single links.
                return;
            }
            else
            {
                switch (port.oldPlace)
                {
                    case (int)GLN.eNet.TOP:
                        tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterY() - endshape.GetCenterY()) / OneCellHeight / 2);
                        for (int i = 1; i <= tryCnt; i++)
                        {
                            vlanshape.SetCenterY((porshape.GetCenterY() + endshape.GetCenterY() - 5) / 2 + OneCellHeight * i);
                            // Width and left edge come from COM.GetXfromLine evaluated at the
                            // label's centre Y on lines running between corners of the two ends'
                            // boxes, so the span changes with the height being tried.
                            vlanshape.SetWidth(COM.GetXfromLine(all.right1, all.top1, all.right2, all.bottom2, vlanshape.GetCenterY()) - COM.GetXfromLine(all.left1, all.top1 - 5, all.left2, all.bottom2, vlanshape.GetCenterY()));
                            vlanshape.SetLeft(COM.GetXfromLine(all.left1, all.top1 - 5, all.left2, all.bottom2, vlanshape.GetCenterY()));
                            if (!wSheet.CheckShapeDuplicate(vlanshape)) { break; }
                        }
                        break;
                    case (int)GLN.eNet.BOTTOM:
                        tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterY() - endshape.GetCenterY()) / OneCellHeight / 2);
                        for (int i = 1; i <= tryCnt; i++)
                        {
                            vlanshape.SetCenterY((porshape.GetCenterY() + endshape.GetCenterY() - 5) / 2 + OneCellHeight * i);
                            vlanshape.SetWidth(COM.GetXfromLine(all.right1, all.bottom1, all.right2, all.top2, vlanshape.GetCenterY()) - COM.GetXfromLine(all.left1, all.bottom1, all.left2, all.top2 - 5, vlanshape.GetCenterY()));
                            vlanshape.SetLeft(COM.GetXfromLine(all.left1, all.bottom1, all.left2, all.top2 - 5, vlanshape.GetCenterY()));
                            if (!wSheet.CheckShapeDuplicate(vlanshape)) { break; }
                        }
                        break;
                    case (int)GLN.eNet.LEFT:
                        // Side links use a label two cells wide that moves along X instead, with
                        // its height and top taken from COM.GetYfromLine at its centre X.
                        vlanshape.SetWidth(OneCellWidth * 2);
                        tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterX() - endshape.GetCenterX()) / OneCellWidth / 2);
                        for (int i = 1; i <= tryCnt; i++)
                        {
                            vlanshape.SetCenterX((porshape.GetCenterX() + endshape.GetCenterX()) / 2 + OneCellWidth * i);
                            vlanshape.SetHeight(COM.GetYfromLine(all.left1, all.top1, all.right2, all.top2, vlanshape.GetCenterX()) - COM.GetYfromLine(all.left1, all.bottom1, all.right2, all.bottom2, vlanshape.GetCenterX()));
                            vlanshape.SetTop(COM.GetYfromLine(all.left1, all.top1, all.right2, all.top2, vlanshape.GetCenterX()));
                            if (!wSheet.CheckShapeDuplicate(vlanshape)) { break; }
                        }
                        break;
                    case (int)GLN.eNet.RIGHT:
                        vlanshape.SetWidth(OneCellWidth * 2);
                        tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterX() - endshape.GetCenterX()) / OneCellWidth / 2);
                        for (int i = 1; i <= tryCnt; i++)
                        {
                            vlanshape.SetCenterX((porshape.GetCenterX() + endshape.GetCenterX()) / 2 + OneCellWidth * i);
                            vlanshape.SetHeight(COM.GetYfromLine(all.right1, all.top1, all.left2, all.top2, vlanshape.GetCenterX()) - COM.GetYfromLine(all.right1, all.bottom1, all.left2, all.bottom2, vlanshape.GetCenterX()));
                            vlanshape.SetTop(COM.GetYfromLine(all.right1, all.top1, all.left2, all.top2, vlanshape.GetCenterX()));
                            if (!wSheet.CheckShapeDuplicate(vlanshape)) { break; }
                        }
                        break;
                    default:
                        break;
                }
            }
            // A group with a single link gets a label fitted to its text and turned by
            // COM.GetAngle between the two port centres, written as a degree formula.
            if(port.portGroup.Count == 1) {
                vlanshape["Width"].Formula = "TEXTWIDTH(TheText)";
                vlanshape["Height"].Formula = "TEXTHEIGHT(TheText,Width)";

                if(port.oldPlace == (int)GLN.eNet.TOP)
                {
                    vlanshape["Angle"].Formula = COM.GetAngle(porshape.GetCenterX(), porshape.GetCenterY(), endshape.GetCenterX(), endshape.GetCenterY() - 5) + "deg";
                }
                else if (port.oldPlace == (int)GLN.eNet.BOTTOM)
                {
                    vlanshape["Angle"].Formula = COM.GetAngle(porshape.GetCenterX(), porshape.GetCenterY() - 5, endshape.GetCenterX(), endshape.GetCenterY()) + "deg";
                }
                else
                {
                    vlanshape["Angle"].Formula = COM.GetAngle(porshape.GetCenterX(), porshape.GetCenterY(), endshape.GetCenterX(), endshape.GetCenterY()) + "deg";
                }
            }
        }
        /// <summary>
        /// Vertical-layout counterpart of PutTagVlanHorizontal with the same candidate search; here
        /// a detour label is two cells wide, moves along X from the midpoint, and takes its height
        /// from the group's DetourH spread plus two cells, with its top at the source port's bottom
        /// minus the smallest DetourH plus one cell.
        /// </summary>
        void PutTagVlanVirtical(HostObjectCS host, PortObjectCS port)
        {
            Microsoft.Office.Interop.Visio.Shape vlanshape = wSheet.MakeTaggedVlan(GCN.TVLAN + port.SrcPortName, "v" + port.TaggedVlan);
            var porshape = wSheet.SearchShape(port.SrcPortName);
            var endshape = wSheet.SearchShape(port.DstPortName);
            Range all = Get2PortRange(host.hostName, port.srcPortText, port.dstHost, port.dstPortText, "V");
            if (port.IsDetour)
            {
                vlanshape.SetWidth(OneCellWidth * 2);
                tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterX() - endshape.GetCenterX()) / OneCellWidth / 2);
                for (int i = 1; i <= tryCnt; i++)
                {
                    vlanshape.SetCenterX((porshape.GetCenterX() + endshape.GetCenterX()) / 2 + OneCellWidth * i);
                    vlanshape.SetHeight(port.portGroup.Max(c => c.DetourH) - port.portGroup.Min(c => c.DetourH) + OneCellHeight * 2);
                    vlanshape.SetTop(porshape.GetBottom() - port.portGroup.Min(c => c.DetourH) + OneCellHeight);
                    if (!wSheet.CheckShapeDuplicate(vlanshape))
                    {
                        break;
                    }
                }
                return;
            }
            else
            {
                switch (port.oldPlace)
                {
                    case (int)GLN.eNet.TOP:
                        tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterY() - endshape.GetCenterY()) / OneCellHeight / 2);
                        for (int i = 1; i <= tryCnt; i++)
                        {
                            vlanshape.SetCenterY((porshape.GetCenterY() + endshape.GetCenterY() - 5) / 2 + OneCellHeight * i);
                            vlanshape.SetWidth(COM.GetXfromLine(all.right1, all.top1, all.right2, all.bottom2, vlanshape.GetCenterY()) - COM.GetXfromLine(all.left1, all.top1, all.left2, all.bottom2, vlanshape.GetCenterY()));
                            vlanshape.SetLeft(COM.GetXfromLine(all.left1, all.top1 - 5, all.left2, all.bottom2, vlanshape.GetCenterY()));
                            if (!wSheet.CheckShapeDuplicate(vlanshape)) { break; }
                        }
                        break;
                    case (int)GLN.eNet.BOTTOM:
                        tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterY() - endshape.GetCenterY()) / OneCellHeight);
                        for (int i = 1; i <= tryCnt; i++)
                        {
                            vlanshape.SetCenterY((porshape.GetCenterY() - 5 + endshape.GetCenterY()) / 2 + OneCellHeight * i);
                            vlanshape.SetWidth(COM.GetXfromLine(all.right1, all.bottom1, all.right2, all.top2, vlanshape.GetCenterY()) - COM.GetXfromLine(all.left1, all.bottom1, all.left2, all.top2, vlanshape.GetCenterY()));
                            vlanshape.SetLeft(COM.GetXfromLine(all.left1, all.bottom1, all.left2, all.top2 - 5, vlanshape.GetCenterY()));
                            if (!wSheet.CheckShapeDuplicate(vlanshape)) { break; }
                        }
                        break;
                    case (int)GLN.eNet.LEFT:
                        vlanshape.SetWidth(OneCellWidth * 2);
                        tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterX() - endshape.GetCenterX()) / OneCellWidth / 2);
                        for (int i = 1; i <= tryCnt; i++)
                        {
                            vlanshape.SetCenterX((porshape.GetCenterX() + endshape.GetCenterX()) / 2 + OneCellWidth * i);
                            vlanshape.SetHeight(COM.GetYfromLine(all.left1, all.top1, all.right2, all.top2, vlanshape.GetCenterX()) - COM.GetYfromLine(all.left1, all.bottom1, all.right2, all.bottom2, vlanshape.GetCenterX()));
                            vlanshape.SetTop(COM.GetYfromLine(all.left1, all.top1, all.right2, all.top2, vlanshape.GetCenterX()));
                            if (!wSheet.CheckShapeDuplicate(vlanshape)) { break; }
                        }
                        break;
                    case (int)GLN.eNet.RIGHT:
                        vlanshape.SetWidth(OneCellWidth * 2);
                        tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterX() - endshape.GetCenterX()) / OneCellWidth / 2);
                        for (int i = 1; i <= tryCnt; i++)
                        {
                            vlanshape.SetCenterX((porshape.GetCenterX() + endshape.GetCenterX()) / 2 + OneCellWidth * i);
                            vlanshape.SetHeight(COM.GetYfromLine(all.right1, all.top1, all.left2, all.top2, vlanshape.GetCenterX()) - COM.GetYfromLine(all.right1, all.bottom1, all.left2, all.bottom2, vlanshape.GetCenterX()));
                            vlanshape.SetTop(COM.GetYfromLine(all.right1, all.top1, all.left2, all.top2, vlanshape.GetCenterX()));
                            if (!wSheet.CheckShapeDuplicate(vlanshape)) { break; }
                        }
                        break;
                    default:
                        break;
                }
            }
            if(port.portGroup.Count == 1) {
                vlanshape["Width"].Formula = "TEXTWIDTH(TheText)";
                vlanshape["Height"].Formula = "TEXTHEIGHT(TheText,Width)";
                if(port.oldPlace == (int)GLN.eNet.TOP)
                {
                    vlanshape["Angle"].Formula = COM.GetAngle(porshape.GetCenterX(), porshape.GetCenterY(), endshape.GetCenterX(), endshape.GetCenterY() - 5) + "deg";
                }
                else if (port.oldPlace == (int)GLN.eNet.BOTTOM)
                {
                    vlanshape["Angle"].Formula = COM.GetAngle(porshape.GetCenterX(), porshape.GetCenterY() - 5, endshape.GetCenterX(), endshape.GetCenterY()) + "deg";
                }
                else
                {
                    vlanshape["Angle"].Formula = COM.GetAngle(porshape.GetCenterX(), porshape.GetCenterY(), endshape.GetCenterX(), endshape.GetCenterY()) + "deg";
                }
            }
        }
        /// <summary>
        /// Builds bounding boxes for the two ends of a link bundle. It takes the first host named
        /// Host1 and its first port with srcPortText port1, and widens left1, right1, top1 and
        /// bottom1 over the shapes named by each group member's DstPortName; likewise for Host2 and
        /// port2 into the *2 fields. Written 'V' sets TVwritten on each member and any other value
        /// sets Chwritten. First throws when no host or port matches.
        /// </summary>
        Range Get2PortRange(string Host1, string port1, string Host2, string port2, string Written)
        {
            Range all = new Range("V");

            foreach (var port in hostList.list.Where(c => c.hostName == Host1).First().PortDetail.Where(c => c.srcPortText == port1).First().portGroup)
            {
                if (Written == "V")
                {
                    port.TVwritten = true;
                }
                else
                {
                    port.Chwritten = true;
                }
                Microsoft.Office.Interop.Visio.Shape endshape1 = wSheet.SearchShape(port.DstPortName);

                // Each peer shape widens the box, so shapes spanning X 10 to 12 and 20 to 22 leave
                // left1 no greater than 10 and right1 no less than 22.
                all.left1 = Math.Min(all.left1, endshape1.GetLeft());
                all.right1 = Math.Max(all.right1, endshape1.GetRight());
                all.top1 = Math.Max(all.top1, endshape1.GetTop());
                all.bottom1 = Math.Min(all.bottom1, endshape1.GetBottom());
            }
            foreach (var port in hostList.list.Where(c => c.hostName == Host2).First().PortDetail.Where(c => c.srcPortText == port2).First().portGroup)
            {
                if (Written == "V")
                {
                    port.TVwritten = true;
                }
                else
                {
                    port.Chwritten = true;
                }
                Microsoft.Office.Interop.Visio.Shape endshape1 = wSheet.SearchShape(port.DstPortName);

                all.left2 = Math.Min(all.left2, endshape1.GetLeft());
                all.right2 = Math.Max(all.right2, endshape1.GetRight());
                all.top2 = Math.Max(all.top2, endshape1.GetTop());
                all.bottom2 = Math.Min(all.bottom2, endshape1.GetBottom());


                // The combined box is refreshed inside the second loop, so it reflects both ends
                // only once a member of the second group has been processed.
                all.left = Math.Min(all.left1, all.left2);
                all.right = Math.Max(all.right1, all.right2);
                all.top = Math.Max(all.top1, all.top2);
                all.bottom = Math.Min(all.bottom1, all.bottom2);
            }

            return all;
        }
        /// <summary>
        /// Adds channel labels for ports that have a Channel and are not yet marked Chwritten;
        /// Get2PortRange marks both groups of a bundle, so each bundle gets one label.
        /// </summary>
        protected override void PutChannel()
        {
            foreach (var host in hostList.list)
            {
                foreach (var port in host.PortDetail)
                {
                    if (!port.Channel.isNull() && !port.Chwritten)
                    {
                        if (cfg.data.IsVirtical) PutChVirtical(host, port);
                        else PutChHorizontal(host, port);
                    }
                }
            }
        }
        /// <summary>
        /// Puts the channel label across a link bundle in a horizontal layout with the same
        /// candidate search as the tagged VLAN label, but starting at i = 0, exactly at the
        /// midpoint, and moving down or left one cell per try. It thus makes tryCnt + 1 attempts
        /// and searches on the side opposite the VLAN label, which moves up or right.
        /// </summary>
        void PutChHorizontal(HostObjectCS host, PortObjectCS port)
        {
            Microsoft.Office.Interop.Visio.Shape chshape = wSheet.MakeChannel(GCN.CH + port.SrcPortName, port.Channel);
            var porshape = wSheet.SearchShape(port.SrcPortName);
            var endshape = wSheet.SearchShape(port.DstPortName);
            Range all = Get2PortRange(host.hostName, port.srcPortText, port.dstHost, port.dstPortText, "C");
            if (port.IsDetour)
            {
                // Detour, top and bottom channel labels are one cell high; their width follows the
                // DetourH spread or the COM.GetXfromLine span as for VLAN labels.
                chshape.SetHeight(OneCellHeight);
                tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterY() - endshape.GetCenterY()) / OneCellHeight / 2);
                for (int i = 0; i <= tryCnt; i++)
                {
                    chshape.SetCenterY((porshape.GetCenterY() + endshape.GetCenterY()) / 2 - OneCellHeight * i);
                    chshape.SetWidth(port.portGroup.Max(c => c.DetourH) - port.portGroup.Min(c => c.DetourH) + OneCellWidth * 2);
                    chshape.SetLeft(port.portGroup.Min(c => c.DetourH) + porshape.GetRight() - OneCellWidth);
                    if (!wSheet.CheckShapeDuplicate(chshape))
                    {
                        break;
                    }

                }
            }
            else if (port.oldPlace == (int)GLN.eNet.TOP)
            {
                chshape.SetHeight(OneCellHeight);
                tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterY() - endshape.GetCenterY()) / OneCellHeight / 2);
                for (int i = 0; i <= tryCnt; i++)
                {
                    chshape.SetCenterY((porshape.GetCenterY() + endshape.GetCenterY()) / 2 - OneCellHeight * i);
                    chshape.SetWidth(COM.GetXfromLine(all.right1, all.top1, all.right2, all.bottom2, chshape.GetCenterY()) - COM.GetXfromLine(all.left1, all.top1, all.left2, all.bottom2, chshape.GetCenterY()));
                    chshape.SetLeft(COM.GetXfromLine(all.left1, all.top1, all.left2, all.bottom2, chshape.GetCenterY()));
                    if (!wSheet.CheckShapeDuplicate(chshape))
                    {
                        break;
                    }
                }
            }
            else if (port.oldPlace == (int)GLN.eNet.BOTTOM)
            {
                chshape.SetHeight(OneCellHeight);
                tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterY() - endshape.GetCenterY()) / OneCellHeight / 2);
                for (int i = 0; i <= tryCnt; i++)
                {
                    chshape.SetCenterY((porshape.GetCenterY() + endshape.GetCenterY()) / 2 - OneCellHeight * i);
                    chshape.SetWidth(COM.GetXfromLine(all.right1, all.bottom1, all.right2, all.top2, chshape.GetCenterY()) - COM.GetXfromLine(all.left1, all.bottom1, all.left2, all.top2, chshape.GetCenterY()));
                    chshape.SetLeft(COM.GetXfromLine(all.left1, all.bottom1, all.left2, all.top2, chshape.GetCenterY()));
                    if (!wSheet.CheckShapeDuplicate(chshape))
                    {
                        break;
                    }
                }
            }
            else if (port.oldPlace == (int)GLN.eNet.LEFT)
            {
                // Side links use a one-cell-wide label whose height and top come from
                // COM.GetYfromLine at its centre X.
                chshape.SetWidth(OneCellWidth);
                tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterX() - endshape.GetCenterX()) / OneCellWidth / 2);
                for (int i = 0; i <= tryCnt; i++)
                {
                    chshape.SetCenterX((porshape.GetCenterX() + endshape.GetCenterX()) / 2 - OneCellWidth * i);
                    chshape.SetHeight(COM.GetYfromLine(all.left1, all.top1, all.right2, all.top2, chshape.GetCenterX()) - COM.GetYfromLine(all.left1, all.bottom1, all.right2, all.bottom2, chshape.GetCenterX()));
                    chshape.SetTop(COM.GetYfromLine(all.left1, all.top1, all.right2, all.top2, chshape.GetCenterX()));
                    if (!wSheet.CheckShapeDuplicate(chshape))
                    {
                        break;
                    }
                }
            }
            else if (port.oldPlace == (int)GLN.eNet.RIGHT)
            {
                chshape.SetWidth(OneCellWidth);
                tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterX() - endshape.GetCenterX()) / OneCellWidth / 2);
                for (int i = 0; i <= tryCnt; i++)
                {
                    chshape.SetCenterX((porshape.GetCenterX() + endshape.GetCenterX()) / 2 - OneCellWidth * i);
                    chshape.SetHeight(COM.GetYfromLine(all.right1, all.top1, all.left2, all.top2, chshape.GetCenterX()) - COM.GetYfromLine(all.right1, all.bottom1, all.left2, all.bottom2, chshape.GetCenterX()));
                    chshape.SetTop(COM.GetYfromLine(all.right1, all.top1, all.left2, all.top2, chshape.GetCenterX()));
                    if (!wSheet.CheckShapeDuplicate(chshape))
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Vertical-layout counterpart of PutChHorizontal; a detour label is one cell wide, moves
        /// left from the midpoint, and takes its height from the DetourH spread plus two cells.
        /// </summary>
        void PutChVirtical(HostObjectCS host, PortObjectCS port)
        {
            Microsoft.Office.Interop.Visio.Shape chshape = wSheet.MakeChannel(GCN.CH + port.SrcPortName, port.Channel);
            var porshape = wSheet.SearchShape(port.SrcPortName);
            var endshape = wSheet.SearchShape(port.DstPortName);
            Range all = Get2PortRange(host.hostName, port.srcPortText, port.dstHost, port.dstPortText, "C");
            if (port.IsDetour)
            {
                tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterX() - endshape.GetCenterX()) / OneCellWidth / 2);
                chshape.SetWidth(OneCellWidth);
                for (int i = 0; i <= tryCnt; i++)
                {
                    chshape.SetCenterX((porshape.GetCenterX() + endshape.GetCenterX()) / 2 - OneCellWidth * i);
                    chshape.SetHeight(port.portGroup.Max(c => c.DetourH) - port.portGroup.Min(c => c.DetourH) + OneCellHeight * 2);
                    chshape.SetTop(porshape.GetBottom() - port.portGroup.Min(c => c.DetourH) + OneCellHeight);
                    if (!wSheet.CheckShapeDuplicate(chshape))
                    {
                        break;
                    }

                }
            }
            else if (port.oldPlace == (int)GLN.eNet.TOP)
            {
                chshape.SetHeight(OneCellHeight);
                tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterY() - endshape.GetCenterY()) / OneCellHeight / 2);
                for (int i = 0; i <= tryCnt; i++)
                {
                    chshape.SetCenterY((porshape.GetCenterY() + endshape.GetCenterY()) / 2 - OneCellHeight * i);
                    chshape.SetWidth(COM.GetXfromLine(all.right1, all.top1, all.right2, all.bottom2, chshape.GetCenterY()) - COM.GetXfromLine(all.left1, all.top1, all.left2, all.bottom2, chshape.GetCenterY()));
                    chshape.SetLeft(COM.GetXfromLine(all.left1, all.top1, all.left2, all.bottom2, chshape.GetCenterY()));
                    if (!wSheet.CheckShapeDuplicate(chshape))
                    {
                        break;
                    }
                }
            }
            else if (port.oldPlace == (int)GLN.eNet.BOTTOM)
            {
                chshape.SetHeight(OneCellHeight);
                tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterY() - endshape.GetCenterY()) / OneCellHeight / 2);
                for (int i = 0; i <= tryCnt; i++)
                {
                    chshape.SetCenterY((porshape.GetCenterY() + endshape.GetCenterY()) / 2 - OneCellHeight * i);
                    chshape.SetWidth(COM.GetXfromLine(all.right1, all.bottom1, all.right2, all.top2, chshape.GetCenterY()) - COM.GetXfromLine(all.left1, all.bottom1, all.left2, all.top2, chshape.GetCenterY()));
                    chshape.SetLeft(COM.GetXfromLine(all.left1, all.bottom1, all.left2, all.top2, chshape.GetCenterY()));
                    if (!wSheet.CheckShapeDuplicate(chshape))
                    {
                        break;
                    }
                }
            }
            else if (port.oldPlace == (int)GLN.eNet.LEFT)
            {
                chshape.SetWidth(OneCellWidth);
                tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterX() - endshape.GetCenterX()) / OneCellWidth / 2);
                for (int i = 0; i <= tryCnt; i++)
                {
                    chshape.SetCenterX((porshape.GetCenterX() + endshape.GetCenterX()) / 2 - OneCellWidth * i);
                    chshape.SetHeight(COM.GetYfromLine(all.left1, all.top1, all.right2, all.top2, chshape.GetCenterX()) - COM.GetYfromLine(all.left1, all.bottom1, all.right2, all.bottom2, chshape.GetCenterX()));
                    chshape.SetTop(COM.GetYfromLine(all.left1, all.top1, all.right2, all.top2, chshape.GetCenterX()));
                    if (!wSheet.CheckShapeDuplicate(chshape))
                    {
                        break;
                    }
                }
            }
            else if (port.oldPlace == (int)GLN.eNet.RIGHT)
            {
                chshape.SetWidth(OneCellWidth);
                tryCnt = (int)Math.Ceiling(Math.Abs(porshape.GetCenterX() - endshape.GetCenterX()) / OneCellWidth / 2);
                for (int i = 0; i <= tryCnt; i++)
                {
                    chshape.SetCenterX((porshape.GetCenterX() + endshape.GetCenterX()) / 2 - OneCellWidth * i);
                    chshape.SetHeight(COM.GetYfromLine(all.right1, all.top1, all.left2, all.top2, chshape.GetCenterX()) - COM.GetYfromLine(all.right1, all.bottom1, all.left2, all.bottom2, chshape.GetCenterX()));
                    chshape.SetTop(COM.GetYfromLine(all.right1, all.top1, all.left2, all.top2, chshape.GetCenterX()));
                    if (!wSheet.CheckShapeDuplicate(chshape))
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the legend. SetRightBottom picks an anchor and sets notePlace, MakeNotes draws
        /// the frame, and columns are laid out to the right of the anchor: object types, then for
        /// physical topologies channel and VLAN symbols and cable types. The frame is widened to
        /// cover the cable column, all legend shapes are grouped, and when notePlace is 1 the group
        /// is moved so its right edge meets the drawing's.
        /// </summary>
        protected override void MakeNotes()
        {
            // wrt starts at zero and SetRightBottom fills right and bottom; left and top are set
            // below before each column is drawn.
            BsCanvas.P4 wrt = new BsCanvas.P4(0, 0, 0, 0);
            wrt = SetRightBottom(wrt);

            Microsoft.Office.Interop.Visio.Shape noteShape = MakeNotes(wrt);

            // && binds tighter than ||, so this reads (no channels and no VLANs shown) or logical
            // topology. Then the object column starts 2 cells right of the anchor; otherwise at 8
            // cells, leaving room for the channel and VLAN rows placed at 2 cells below.
            if(!cfg.data.isDisplaiedChannel &&  !cfg.data.isDisplaiedVlan || SVM.TopologyType == GLN.TYPE_LOG)
            {
                wrt.left = wrt.right + OneCellWidth * 2;
                wrt.top = wrt.bottom - OneCellHeight * 2;
            }
            else
            {
                wrt.left = wrt.right + OneCellWidth * 8;
                wrt.top = wrt.bottom - OneCellHeight * 2;
            }
            MakeObjectNotes(wrt);

            if(SVM.TopologyType == GLN.TYPE_PHY)
            {
                wrt.left = wrt.right + OneCellWidth * 2;
                wrt.top = wrt.bottom - OneCellHeight * 2;
                // Channel, untagged and tagged rows stack downward one cell apart in the column 2
                // cells right of the anchor.
                if (cfg.data.isDisplaiedChannel)
                {
                    MakeChannelNotes(wrt);
                    wrt.top -= OneCellHeight;
                }

                if (cfg.data.isDisplaiedVlan)
                {
                    MakeUntagNotes(wrt);
                    wrt.top -= OneCellHeight;
                    MakeTagVlanNotes(wrt);
                    wrt.top -= OneCellHeight;
                }
                // The cable column starts 7 cells right of the anchor when neither channels nor
                // VLANs are shown and 12 cells right otherwise, past the object column.
                if(!cfg.data.isDisplaiedChannel &&  !cfg.data.isDisplaiedVlan)
                {
                    wrt.left = wrt.right + OneCellWidth * 7;
                    wrt.top = wrt.bottom - OneCellHeight * 2;
                }
                else
                {
                    wrt.left = wrt.right + OneCellWidth * 12;
                    wrt.top = wrt.bottom - OneCellHeight * 2;
                }
                var cablerightPlace = MakeCableNotes(wrt);

                // If the cable text runs past the frame's right edge, the frame is widened to
                // reach it; the left edge is read before and set again after the width change so
                // the frame grows only to the right.
                if(noteShape.GetRight() < cablerightPlace)
                {
                    var left = noteShape.GetLeft();
                    noteShape.SetWidth(cablerightPlace - left);
                    noteShape.SetLeft(left);
                }
            }
            
            // Grouping comes after every legend shape exists, and AdjustNotePlace moves that
            // group.
            GroupingNotes();
            if (notePlace == 1) AdjustNotePlace();
        }
        /// <summary>
        /// Chooses where the legend goes from the extent of shapes whose names start with GCN.ALL.
        /// If top scaled by 29.7 / 21, the page ratio SetPageSheet uses, is less than right, the
        /// anchor goes noteW cells left of the right edge at the bottom and notePlace is 1;
        /// otherwise it sits at the right edge noteH cells above the bottom and notePlace is 0.
        /// Example: top 21 and right 40 give 29.7 &lt; 40, so notePlace is 1; right 25 gives 0.
        /// </summary>
        BsCanvas.P4 SetRightBottom(BsCanvas.P4 p)
        {
            // With no hosts the point comes back unchanged and notePlace keeps its earlier value.
            if (hostList.list.Null()) return p;

            // right and top start at 0 and bottom at int.MaxValue so the first matching shape sets
            // them.
            float bottom = 2147483647, right = 0, top = 0;
            foreach (Microsoft.Office.Interop.Visio.Shape shape in wSheet.Shapes)
            {
                if (shape.Name.StartsWith(GCN.ALL))
                {
                    if (right < shape.GetRight()) right = shape.GetRight();
                    if (top < shape.GetTop()) top = shape.GetTop();
                    if (bottom > shape.GetBottom()) bottom = shape.GetBottom();
                }
            }

            if (top * 29.7f / 21f < right)
            {
                p.right = right - cfg.data.noteW * OneCellWidth;
                p.bottom = bottom;
                notePlace = 1;
            }
            else
            {
                p.right = right;
                p.bottom = bottom + cfg.data.noteH * OneCellHeight;
                notePlace = 0;
            }

            return p;
        }
        /// <summary>
        /// Draws the legend frame noteH cells high and noteW cells wide, half as wide for a logical
        /// topology, with its top one cell below p.bottom and its left one cell right of p.right.
        /// </summary>
        Microsoft.Office.Interop.Visio.Shape MakeNotes(BsCanvas.P4 p)
        {
            float noteW;
            if(SVM.TopologyType == GLN.TYPE_LOG)
            {
                noteW = cfg.data.noteW / 2;
            }
            else
            {
                noteW = cfg.data.noteW;
            }
            Place noteinfo = new Place()
            {
                fheight = cfg.data.noteH * OneCellHeight,
                fwidth = noteW * OneCellWidth,
                ftop = (p.bottom - OneCellHeight),
                fleft = (p.right + OneCellWidth)
            };

            return wSheet.MakeNote(noteinfo);
        }
        /// <summary>
        /// Adds the channel legend row: a channel symbol one cell wide and half a cell high, its
        /// top a quarter cell below the row top, then the resource text label one cell to the right
        /// at 9pt.
        /// </summary>
        void MakeChannelNotes(BsCanvas.P4 p)
        {
            Place noteStandard = new Place()
            {
                fheight = OneCellHeight,
                fwidth = OneCellWidth,
                ftop = (p.top),
                fleft = (p.left)
            };

            Microsoft.Office.Interop.Visio.Shape img = wSheet.MakeChannel(GCN.NOTE_CH, "");
            img.SetHeight(noteStandard.fheight / 2);
            img.SetWidth(noteStandard.fwidth);
            img.SetTop(noteStandard.ftop - OneCellHeight / 4);
            img.SetLeft(noteStandard.fleft);
            Microsoft.Office.Interop.Visio.Shape snote = wSheet.MakePort(GCN.NOTE_CH_TEXT, Properties.Resources.Btn_Channel);
            snote.SetTop(noteStandard.ftop);
            snote.SetLeft(noteStandard.fleft + OneCellWidth);
            snote.CellsSRC[(int)Microsoft.Office.Interop.Visio.VisSectionIndices.visSectionCharacter, (int)Microsoft.Office.Interop.Visio.VisRowIndices.visRowCharacter, (int)Microsoft.Office.Interop.Visio.VisCellIndices.visCharacterSize].Formula = "9pt";
        }
        /// <summary>
        /// Adds the untagged VLAN legend row: a port-style shape with the Note_Vlan resource text
        /// at the row's top-left, then its explanation one cell to the right at 9pt.
        /// </summary>
        void MakeUntagNotes(BsCanvas.P4 p)
        {
            Place noteStandard = new Place()
            {
                fheight = OneCellHeight,
                fwidth = OneCellWidth,
                ftop = (p.top),
                fleft = (p.left)
            };

            Microsoft.Office.Interop.Visio.Shape img = wSheet.MakePort(GCN.NOTE_AV, Properties.Resources.Note_Vlan);

            img.SetTop(noteStandard.ftop);
            img.SetLeft(noteStandard.fleft);
            Microsoft.Office.Interop.Visio.Shape snote = wSheet.MakePort(GCN.NOTE_AV_TEXT, Properties.Resources.Topo_NoteAVlan);
            snote.SetTop(noteStandard.ftop);
            snote.SetLeft(noteStandard.fleft + OneCellWidth);
            snote.CellsSRC[(int)Microsoft.Office.Interop.Visio.VisSectionIndices.visSectionCharacter, (int)Microsoft.Office.Interop.Visio.VisRowIndices.visRowCharacter, (int)Microsoft.Office.Interop.Visio.VisCellIndices.visCharacterSize].Formula = "9pt";
        }
        /// <summary>
        /// Adds the tagged VLAN legend row: a tagged VLAN symbol sized to one cell at the row's
        /// top-left, then its explanation one cell to the right at 9pt.
        /// </summary>
        void MakeTagVlanNotes(BsCanvas.P4 p)
        {
            Place noteStandard = new Place()
            {
                fheight = OneCellHeight,
                fwidth = OneCellWidth,
                ftop = (p.top),
                fleft = (p.left)
            };

            Microsoft.Office.Interop.Visio.Shape img = wSheet.MakeTaggedVlan(GCN.NOTE_TV, Properties.Resources.Note_Vlan);
            img.SetHeight(noteStandard.fheight);
            img.SetWidth(noteStandard.fwidth);
            img.SetLeft(noteStandard.fleft);
            img.SetTop(noteStandard.ftop);

            Microsoft.Office.Interop.Visio.Shape snote = wSheet.MakePort(GCN.NOTE_TV_TEXT, Properties.Resources.Topo_NoteTVlan, noteStandard);
            snote.SetTop(noteStandard.ftop);
            snote.SetLeft(noteStandard.fleft + OneCellWidth);
            snote.CellsSRC[(int)Microsoft.Office.Interop.Visio.VisSectionIndices.visSectionCharacter, (int)Microsoft.Office.Interop.Visio.VisRowIndices.visRowCharacter, (int)Microsoft.Office.Interop.Visio.VisCellIndices.visCharacterSize].Formula = "9pt";
        }
        /// <summary>
        /// Adds one legend row per entry in cfg.data.DB.ObjDL, row i being i cells below p.top,
        /// with a symbol chosen from the type's settings and the text '・・・' plus the type one cell
        /// to the right. Nothing is drawn when the list reports Null.
        /// </summary>
        private void MakeObjectNotes(BsCanvas.P4 p)
        {
            if( cfg.data.DB.ObjDL.Null<Property.ItemsObjectDL>()) return;

            for (int i = 0; i < cfg.data.DB.ObjDL.Count; i++)
            {
                Place noteStandard = new Place()
                {
                    fheight = OneCellHeight,
                    fwidth = OneCellWidth,
                    ftop = (p.top - i * OneCellHeight),
                    fleft = (p.left)
                };
                string objType = cfg.data.DB.ObjDL[i].ObjType;

                Microsoft.Office.Interop.Visio.Shape snote = wSheet.MakePort(GCN.NOTE_TV_TEXT + objType, "・・・" + objType);
                snote.SetTop(noteStandard.ftop);
                snote.SetLeft(noteStandard.fleft + OneCellWidth);
                snote.CellsSRC[(int)Microsoft.Office.Interop.Visio.VisSectionIndices.visSectionCharacter, (int)Microsoft.Office.Interop.Visio.VisRowIndices.visRowCharacter, (int)Microsoft.Office.Interop.Visio.VisCellIndices.visCharacterSize].Formula = "9pt";

                // WAN types get an oval, Small types a rectangle a third of the cell each way in
                // its middle third, U-shaped types go through MakeUshape after SetInitInSize is
                // applied to the place, and the rest get a full-cell rectangle. Small example: a 3
                // by 3 cell at top 30 and left 10 gives a 1 by 1 box with top 29 and left 11.
                if (cfg.GetIsWAN(objType))
                {
                    wSheet.MakeObject((a, b, c, d) => wSheet.DrawOval(a, b, c, d), GCN.NOTE_OBJ + objType, "", objType, noteStandard);
                }
                else if (cfg.GetCorner(objType) == GLN.Small)
                {
                    Place smallPlace = new Place()
                    {
                        fheight = noteStandard.fheight / 3,
                        fwidth = noteStandard.fwidth / 3,
                        ftop = noteStandard.ftop - noteStandard.fheight/3,
                        fleft = noteStandard.fleft + noteStandard.fwidth/3,
                    };
                    wSheet.MakeObject((a, b, c, d) => wSheet.DrawRectangle(a, b, c, d), GCN.NOTE_OBJ + objType, "", objType, smallPlace);
                }
                else if (cfg.GetCorner(objType) == GLN.Ushape || cfg.GetCorner(objType) == GLN.RevUshape)
                {
                    noteStandard.SetInitInSize(objType);
                    wSheet.MakeUshape(GCN.NOTE_OBJ + objType, "", objType, noteStandard);
                }
                else
                {
                    wSheet.MakeObject((a, b, c, d) => wSheet.DrawRectangle(a, b, c, d), GCN.NOTE_OBJ + objType, "", objType, noteStandard);
                }
            }
        }
        /// <summary>
        /// Adds one legend row per CableDL entry: a one-cell line styled by MakeLine from the
        /// entry's categories and speed, and the line type name from CCF.GetLineType one cell to
        /// the right. Returns the rightmost text edge, or 0 when the list reports Null, which
        /// MakeNotes uses to widen the frame.
        /// </summary>
        float MakeCableNotes(BsCanvas.P4 p)
        {
            float rightMost = 0;
            if(cfg.data.DB.CableDL.Null<Property.ItemsCableDL>()) return 0;

            for(int i = 0; i < cfg.data.DB.CableDL.Count; i++)
            {

                string c1 = cfg.data.DB.CableDL[i].Category1;
                string c2 = cfg.data.DB.CableDL[i].Category2;
                string speed = cfg.data.DB.CableDL[i].Speed;

                Microsoft.Office.Interop.Visio.Shape line = wSheet.MakeLine(c1, c2, speed);
                line.SetLinePoint(p.left, p.top -OneCellHeight * i, p.left + OneCellWidth, p.top - OneCellHeight * i);
                Microsoft.Office.Interop.Visio.Shape snote = wSheet.MakePort(GCN.NOTE_LINE_TEXT + CCF.GetLineType(c1, c2, speed), "・・・" + CCF.GetLineType(c1, c2, speed));
                snote.SetTop(p.top - OneCellHeight * i);
                snote.SetLeft(p.left + OneCellWidth);
                snote.CellsSRC[(int)Microsoft.Office.Interop.Visio.VisSectionIndices.visSectionCharacter, (int)Microsoft.Office.Interop.Visio.VisRowIndices.visRowCharacter, (int)Microsoft.Office.Interop.Visio.VisCellIndices.visCharacterSize].Formula = "9pt";

                if(rightMost < snote.GetRight())
                {
                    rightMost = snote.GetRight();
                }
            }

            return rightMost;
        }
        /// <summary>
        /// Collects every shape whose name starts with GCN.ALL_NOTE and groups them as
        /// GCN.NOTE_GROUP, the name AdjustNotePlace looks up; with fewer than two such shapes no
        /// group is made.
        /// </summary>
        void GroupingNotes()
        {
            var notelist = new List<Microsoft.Office.Interop.Visio.Shape>();

            foreach (Microsoft.Office.Interop.Visio.Shape shape in wSheet.Shapes)
            {
                if (shape.Name.StartsWith(GCN.ALL_NOTE))
                {
                    notelist.Add(shape);
                }
            }

            if (notelist.Count < 2) return;

            wSheet.Grouping(GCN.NOTE_GROUP, notelist.ToArray());
        }

        /// <summary>
        /// Turns on automatic page sizing for the active window's page and fits the page to the
        /// drawing.
        /// </summary>
        protected override void AdjustCanvas()
        {
            Microsoft.Office.Interop.Visio.Page page = visioApp.ActiveWindow.Page;
            page.AutoSize = true;
            page.AutoSizeDrawing();
        }
        /// <summary>
        /// Adds one VIP label per VIP group: a port with VIP set that is not yet WrittenVIP starts
        /// a label, and GetVIPRange marks the group's members so they are skipped afterwards.
        /// </summary>
        protected override void PutVIPPortObject()
        {
            Range range = null;

            foreach (var host in hostList.list)
            {
                foreach (var port in host.PortDetail)
                {
                    if (!port.VIP.Null() && !port.WrittenVIP)
                    {
                        range = GetVIPRange(port);
                        PutVIP(host, port, range);
                    }
                }
            }
        }
        /// <summary>
        /// Bounding box of the port shapes of each member of port.VipGroup, found by SrcPortName.
        /// Only members whose shape exists are included and marked WrittenVIP; a member without a
        /// shape stays unmarked and can start its own label later.
        /// </summary>
        private Range GetVIPRange(PortObjectCS port)
        {
            Range range = new Range("V");
            foreach (var ports in port.VipGroup)
            {
                Microsoft.Office.Interop.Visio.Shape Portshape = wSheet.SearchShape(ports.SrcPortName);
                if (!Portshape.isNull())
                {
                    range.left = Math.Min(range.left, Portshape.GetLeft());
                    range.right = Math.Max(range.right, Portshape.GetRight());
                    range.top = Math.Max(range.top, Portshape.GetTop());
                    range.bottom = Math.Min(range.bottom, Portshape.GetBottom());
                    ports.WrittenVIP = true;
                }
            }
            return range;
        }
        /// <summary>
        /// Places the label 'VIP: ' plus VIPIP one cell outside the group's box on the side given
        /// by oldPlace, centred along that side. For TOP with a box from left 10 to right 20 and
        /// top 30, the label's bottom sits at 30 plus one cell and its centre X at 15. Other
        /// oldPlace values leave it where MakeVIP put it.
        /// </summary>
        private void PutVIP(HostObjectCS host, PortObjectCS port, Range range)
        {
            Microsoft.Office.Interop.Visio.Shape vipshape = wSheet.MakeVIP(GCN.VIP + port.SrcPortName, "VIP: " + port.VIPIP);

            switch (port.oldPlace)
            {
                case (int)GLN.eNet.TOP:
                    vipshape.SetBottom(range.top + OneCellHeight);
                    vipshape.SetCenterX((range.left + range.right) / 2);
                    break;
                case (int)GLN.eNet.BOTTOM:
                    vipshape.SetTop(range.bottom - OneCellHeight);
                    vipshape.SetCenterX((range.left + range.right) / 2);
                    break;
                case (int)GLN.eNet.LEFT:
                    vipshape.SetRight(range.left - OneCellWidth);
                    vipshape.SetCenterY((range.top + range.bottom) / 2);
                    break;
                case (int)GLN.eNet.RIGHT:
                    vipshape.SetLeft(range.right + OneCellWidth);
                    vipshape.SetCenterY((range.top + range.bottom) / 2);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Moves the note group so its right edge matches the rightmost non-note shape whose name
        /// starts with GCN.ALL. Called only when notePlace is 1, that is when SetRightBottom
        /// anchored the legend inside the drawing's right side.
        /// </summary>
        private void AdjustNotePlace()
        {
            Microsoft.Office.Interop.Visio.Shape noteshape = wSheet.SearchShape(GCN.NOTE_GROUP);
            float right = 0;
            foreach (Microsoft.Office.Interop.Visio.Shape shape in wSheet.Shapes)
            {
                if (!shape.Name.StartsWith(GCN.ALL_NOTE) && shape.Name.StartsWith(GCN.ALL) && right < shape.GetRight())
                {
                    right = shape.GetRight();
                }
            }
            noteshape.SetRight(right);
        }
        /// <summary>
        /// Draws one extra two-segment connector per routing ID over the crowded path, named
        /// GCN.ROUTE + cnt + ID with _1 and _2 suffixes, in the route's colour and sent behind
        /// other shapes. The caller passes the destination shape as beginSh, so the segments match
        /// those ConnectCrowded draws.
        /// </summary>
        void ConnectCrowdedRouting(PortObjectCS port, Microsoft.Office.Interop.Visio.Shape beginSh, Microsoft.Office.Interop.Visio.Shape endSh, Microsoft.Office.Interop.Visio.Shape crowdedsh, int cnt)
        {
            if (port.RoutingIDs.NotNull())
            {
                // 100 / Count is integer division before the result becomes float: 3 routes give
                // 33, so each overlay is 67 percent transparent; a single route gives 100, an
                // opaque line.
                float per = 100 / port.RoutingIDs.Count;
                foreach (var id in port.RoutingIDs)
                {
                    Microsoft.Office.Interop.Visio.Shape markL1 = PutConnector(beginSh, crowdedsh, port);
                    Microsoft.Office.Interop.Visio.Shape markL2 = PutConnector(crowdedsh, endSh, port);
                    markL1.Name = string.Format("{0}{1}_{2}_1", GCN.ROUTE, cnt, id);
                    markL2.Name = string.Format("{0}{1}_{2}_2", GCN.ROUTE, cnt, id);
                    markL1.SetLineWeight(routeWeight);
                    markL2.SetLineWeight(routeWeight);
                    markL1.SetLineColor(GetRouteColor(id));
                    markL2.SetLineColor(GetRouteColor(id));
                    markL1.SetTransparency(100f - per);
                    markL1.SendToBack();
                    markL2.SetTransparency(100f - per);
                    markL2.SendToBack();
                }
            }
        }
        /// <summary>
        /// Single-connector version of ConnectCrowdedRouting: one overlay per routing ID along the
        /// main line's path, named GCN.ROUTE + cnt + '_' + ID, with the same transparency rule and
        /// sent behind other shapes.
        /// </summary>
        void ConnectRouting(PortObjectCS port, Microsoft.Office.Interop.Visio.Shape beginSh, Microsoft.Office.Interop.Visio.Shape endSh, int cnt)
        {
            if (port.RoutingIDs.NotNull())
            {
                float per = 100 / port.RoutingIDs.Count;
                foreach (var id in port.RoutingIDs)
                {
                    Microsoft.Office.Interop.Visio.Shape markL1 = PutConnector(beginSh, endSh, port);
                    markL1.Name = string.Format("{0}{1}_{2}", GCN.ROUTE, cnt, id);
                    markL1.SetLineWeight(routeWeight);
                    markL1.SetLineColor(GetRouteColor(id));
                    markL1.SetTransparency(100f - per);
                    markL1.SendToBack();
                }
            }
        }
        /// <summary>
        /// Colour for a routing ID from MDB.DB.RoutingDL; an unknown ID gets LightGray. colorInt is
        /// read as a packed 32-bit ARGB value, alpha included.
        /// </summary>
        Color GetRouteColor(int id)
        {
            var info = MDB.DB.RoutingDL.Where(c => c.ID == id).FirstOrDefault();
            if (info == null) return Color.LightGray;
            return Color.FromArgb(info.colorInt);
        }
    }
}
