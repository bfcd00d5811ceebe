/*
 * Draws a network topology onto a PowerPoint slide through COM interop, as the PowerPoint version
 * of the BsCanvas drawing steps. Open gets a presentation for fileName and a slide named
 * sheetName, deleting shapes this class generated there earlier; every Put, Connect, grouping and
 * note method then adds shapes to that one slide (wSheet). Each shape is named from a GCN prefix
 * plus a host or port id, and later steps find earlier shapes by those names through
 * ExPowerPoint.SearchShape. Lines, VLAN, channel and VIP labels and groups therefore rely on the
 * host and port shapes they refer to already being on the slide. Numeric port position codes pick
 * the side a label, line end or connection site uses. Dispose saves, closes and quits PowerPoint;
 * Visible instead reopens the file in a window and leaves it open for the user.
 */
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using CommonClass; using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.Topology
{
    /// <summary>
    /// パワーポイントファイルに操作をするためのクラスになります。
    /// </summary>
    public class CanvasPowerPoint : BsCanvas
    {
        /// <summary>
        /// 各オブジェクトの大きさを指定の倍率で乗算していくための変数
        /// </summary>
        public static float Shrink = 1f;

        /// <summary>
        /// プレゼンテーションを動かすための、Applicationになります。
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Application PptApp;
        /// <summary>
        /// プレゼンテーションのインスタンスになります。
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Presentation wBook;
        /// <summary>
        /// スライドのインスタンスになります。
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Slide wSheet;

        /// <summary>
        /// PowerPointの初期化をします。引数には作成・変更したいファイルの名前を入力します。
        /// </summary>
        public CanvasPowerPoint(string fileName) : base(fileName)
        {
            // The PowerPoint Application (on Windows the same COM class as its class id).
            // Every presentation and slide call goes through it.
            PptApp = new Microsoft.Office.Interop.PowerPoint.Application();
            // One cell is 17 wide and 12 high in slide units; label sizes, note offsets and the
            // step of the label-placement search below are all multiples of these two values. For
            // example, the channel legend sample is OneCellHeight / 2 = 6 high.
            OneCellWidth = 17;
            OneCellHeight = 12;
        }
        /// <summary>
        /// PowerPointのインスタンスを開放したいときに使用します。
        /// </summary>
        public override void Dispose()
        {
            // Once disposable is false, every later call returns here. Dispose clears it at its
            // end and Visible clears it too, so the finalizer does nothing after an explicit
            // Dispose or after Visible.
            if (!disposable) return;
            // Each COM object is handled in its own try block with exceptions swallowed. A failure
            // on the slide, presentation or application still sets that field to null in finally,
            // and the next object is still processed.
            if (wSheet != null)
            {
                try
                {
                    // The slide reference is released before its presentation is saved and closed,
                    // child before parent.
                    Marshal.ReleaseComObject(wSheet);
                }
                catch (Exception) { }
                finally
                {
                    wSheet = null;
                }
            }
            if (wBook != null)
            {
                try
                {
                    // Save comes before Close so that the shapes drawn in this session are written
                    // to fileName.
                    wBook.Save();
                    wBook.Close();
                    Marshal.ReleaseComObject(wBook);
                }
                catch (Exception) { }
                finally
                {
                    wBook = null;
                }
            }
            if (PptApp != null)
            {
                try
                {
                    // Quit ends the PowerPoint application the constructor started. Every
                    // reference has to be dropped, and the fields set to null, so the COM server
                    // can exit.
                    PptApp.Quit();
                    Marshal.ReleaseComObject(PptApp);
                }
                catch (Exception) { }
                finally
                {
                    PptApp = null;
                }
            }
            GC.Collect();
            // From here on the guard at the top makes further Dispose calls, including the one
            // from the finalizer, do nothing.
            disposable = false;
        }
        /// <summary>
        /// プレゼンテーションをユーザが見えるようにする。
        /// </summary>
        public override void Visible()
        {
            // Clearing disposable first means Dispose and the finalizer will later leave the
            // reopened presentation and PowerPoint running, so the window shown to the user is not
            // closed under them.
            disposable = false;
            // The current drawing is saved and the presentation closed before it is opened again
            // the way the user will see it.
            wBook.Save();
            wBook.Close();
            // Presentations.Open takes FileName, ReadOnly, Untitled and WithWindow. ReadOnly and
            // Untitled are off, so the file stays editable and tied to fileName, and WithWindow is
            // on, so the presentation gets a window.
            wBook = PptApp.Presentations.Open(fileName, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
            // canDelete is false here. With the default true, GetSheet would delete every
            // generated shape on the slide and wipe the drawing that was just saved.
            wSheet = GetSheet(false);
            // Selecting the slide brings it into view in the new window.
            wSheet.Select();
        }
        /// <summary>
        /// データを上書き保存する
        /// </summary>
        public override void Save()
        {
            // Writes the open presentation back to its file. wBook must already be set by Open (or
            // Visible), or this call fails.
            wBook.Save();
        }

        /// <summary>
        /// Has no body, so for this canvas the step changes nothing and OneCellWidth and
        /// OneCellHeight keep the constructor's values.
        /// </summary>
        protected override void SetWidthAndHeightawText() { }
        /// <summary>
        /// ファイルを開きます。指定したファイルがなかった場合は、作成します。
        /// </summary>
        protected override int Open()
        {
            // An already open presentation is reused. Otherwise ExPowerPoint.GetWorkBook obtains
            // one for fileName through PptApp.
            if (wBook == null)
                wBook = wBook = ExPowerPoint.GetWorkBook(PptApp, fileName);
            // Returns a CEM error code when no presentation could be had, CEM.FailAction when no
            // slide could be had, and 0 on success.
            if (wBook == null)
                return CEM.CannotOpenFile;
            // GetSheet with its default canDelete true clears the shapes this class drew on the
            // slide earlier, so a redraw does not stack on top of the old drawing.
            wSheet = GetSheet();
            if (wSheet == null)
                return CEM.FailAction;
            return 0;
        }
        /// <summary>
        /// 指定したスライドを見出して、見つからなかったらスライドを作成する。その後、スライドを返す。
        /// </summary>
        /// <returns>指定したスライド</returns>
        private Microsoft.Office.Interop.PowerPoint.Slide GetSheet(bool canDelete = true)
        {
            // Slides are matched on Name against sheetName, and the first match is used.
            foreach (Microsoft.Office.Interop.PowerPoint.Slide sheet in wBook.Slides)
            {
                if (sheetName == sheet.Name)
                {
                    if (canDelete)
                    {
                        // Shapes to delete are collected first and deleted afterwards, so the
                        // Shapes collection is not changed while it is being enumerated. Only
                        // names starting with GCN.ALL are removed, so shapes on the slide with
                        // other names survive a redraw.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shapeList = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in sheet.Shapes)
                        {
                            if (shape.Name.StartsWith(GCN.ALL)) shapeList.Add(shape);
                        }
                        shapeList.ForEach(c => c.Delete());
                    }
                    return sheet;
                }
            }
            // When no slide has that name, a blank-layout slide is appended (Slides indexes are
            // one-based, so Count + 1 is after the last) and named sheetName so the next Open
            // finds it.
            var s = wBook.Slides.Add(wBook.Slides.Count + 1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
            s.Name = sheetName;
            return s;
        }
        /// <summary>
        /// 機器の図形をスライドに配置する。
        /// </summary>
        /// <param name="host">配置したい機器のオブジェクト</param>
        protected override void PutHostObject(CShostList.HostObjectCS host)
        {
            if (host is null) throw new ArgumentNullException();
            Place p = new Place(host);//機器を置きたい座標の生成
            // For WAN types, p is built from host before COM.SetWanTypeSize(host) runs and wPlace
            // after it, and MakeWAN gets both. Later code expects a shape named GCN.WAN + HostID
            // for this host (SetZorder, GroupingWAN, SetIPPortshapePlace, the untagged VLAN
            // labels).
            if (cfg.GetIsWAN(host.Type))
            {
                COM.SetWanTypeSize(host);
                Place wPlace = new Place(host);
                ExPowerPoint.MakeWAN(wSheet, host.HostID, host.DisplayText, host.Type, p, wPlace);
            }
            else
            {
                // Ushape and RevUshape corner types go through MakeUshape; every other type gets a
                // regular shape from GetObjConnerExcel. Both are named GCN.HOST + HostID, the name
                // CheckNetPortObjSpecificPlace and GroupingWAN search for.
                if (cfg.GetCorner(host.Type) == GLN.Ushape || cfg.GetCorner(host.Type) == GLN.RevUshape)
                    ExPowerPoint.MakeUshape(wSheet, GCN.HOST + host.HostID, host.DisplayText, host.Type, p);
                else
                    ExPowerPoint.MakeObject(wSheet, GCN.HOST + host.HostID, host.DisplayText, cfg.GetObjConnerExcel(host.Type), host.Type, p);
            }
        }
        /// <summary>
        /// ポートの図形をスライドに配置する。
        /// </summary>
        /// <param name="host">ポートの配置位置を調整したい機器のオブジェクト</param>
        /// <param name="port">配置したいポートのオブジェクト</param>
        protected override void PutPortObject(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
        {
            if (host is null || port is null) throw new ArgumentNullException();
            // MakePort creates the label shape named SrcPortName, which lines and VLAN labels
            // later look up. The rest of this method only moves it so that one edge touches the
            // anchor point (bX, bY) or the host's edge.
            var pShape = ExPowerPoint.MakePort(wSheet, port.SrcPortName, port.srcPortText);

            // Detour ports are not placed by their position code. In the vertical layout they hang
            // at the host's bottom edge at bX: small hosts put the label's top there, other hosts
            // its bottom.
            if (port.IsDetour && cfg.data.IsVirtical)
            {//迂回ポート
                if (host.IsSmall)
                {
                    pShape.SetTop(host.fbottom);
                    pShape.SetCenterX(port.bX);
                }
                else
                {
                    pShape.SetBottom(host.fbottom);
                    pShape.SetCenterX(port.bX);
                }
            }
            else if (port.IsDetour && !cfg.data.IsVirtical)
            {//特殊ポートの場合
                if (host.IsSmall)
                {//小型機器の場合
                    pShape.SetCenterY(port.bY);
                    pShape.SetLeft(host.fright);
                }
                else
                {
                    pShape.SetCenterY(port.bY);
                    pShape.SetRight(host.fright);
                }
            }
            else if (port.Position == 0 || port.Position == 11 || (!cfg.data.IsVirtical && (port.Position == 21 || port.Position == 23)))
                if (host.IsSmall)
                {//小型機器の場合
                    pShape.SetBottom(port.bY);
                    pShape.SetCenterX(port.bX);
                }
                else
                {
                    pShape.SetTop(port.bY);
                    pShape.SetCenterX(port.bX);
                }
            else if (port.Position == 1 || port.Position == 10 || (!cfg.data.IsVirtical && (port.Position == 20 || port.Position == 22)))
                if (host.IsSmall)
                {//小型機器の場合
                    pShape.SetTop(port.bY);
                    pShape.SetCenterX(port.bX);
                }
                else
                {
                    pShape.SetBottom(port.bY);
                    pShape.SetCenterX(port.bX);
                }
            else if (port.Position == 2 || port.Position == 13 || (cfg.data.IsVirtical && (port.Position == 22 || port.Position == 23)))
                if (host.IsSmall)
                {//小型機器の場合
                    pShape.SetCenterY(port.bY);
                    pShape.SetRight(port.bX);
                }
                else
                {
                    pShape.SetCenterY(port.bY);
                    pShape.SetLeft(port.bX);
                }
            else if (port.Position == 3 || port.Position == 12 || (cfg.data.IsVirtical && (port.Position == 20 || port.Position == 21)))
                if (host.IsSmall)
                {//小型機器の場合
                    pShape.SetCenterY(port.bY);
                    pShape.SetLeft(port.bX);
                }
                else
                {
                    pShape.SetCenterY(port.bY);
                    pShape.SetRight(port.bX);
                }
            else throw new Exception(string.Format("error on {0}", port.Position));

            // The IP label is drawn only for a non-empty HostIP. It is named IpName, and its font
            // is five points larger than PortFontSize. SetIPPortshapePlace positions it from
            // pShape, so pShape must be placed first, as it is above.
            if (!string.IsNullOrEmpty(port.HostIP))
            {
                var pipShape = ExPowerPoint.MakePort(wSheet, port.IpName, port.HostIP);
                pipShape.TextFrame2.TextRange.Font.Size = cfg.data.PortFontSize + 5;
                SetIPPortshapePlace(host, pipShape, pShape, port.Position);
            }
        }
        /// <summary>
        /// 混雑ポートをポート左上にポートと対応するように配置する
        /// </summary>
        /// <param name="host">ポートの配置位置を調整したい機器のオブジェクト</param>
        /// <param name="port">配置したい混雑ポートのオブジェクト</param>
        protected override void PutCrowdedPort(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
        {
            if (host is null || port is null) throw new ArgumentNullException();
            // A crowded port draws two shapes: the visible label, and a relay shape named
            // CrowdedSrcPort with empty text. ConnectCrowded later routes the line through the
            // relay.
            Microsoft.Office.Interop.PowerPoint.Shape pShape = ExPowerPoint.MakePort(wSheet, port.SrcPortName, port.srcPortText);
            Microsoft.Office.Interop.PowerPoint.Shape cShape = ExPowerPoint.MakePort(wSheet, port.CrowdedSrcPort, "");
            // The relay is shrunk to 0.1 by 0.1 and centred exactly on (bX, bY). The two line
            // segments glued to it then meet at the anchor point and read as one bent line.
            cShape.SetHeight(0.1f);
            cShape.SetWidth(0.1f);
            cShape.SetCenterX(port.bX);
            cShape.SetCenterY(port.bY);
            // Unlike PutPortObject, the label's edge is set from the host's own edge (ftop,
            // fbottom, fleft, fright) rather than from the anchor, while its centre along the side
            // still follows bX or bY. For example, code 0 on a normal host gives top = host.ftop
            // and centre X = bX, leaving the relay point free for the line.
            if (port.Position == 0 || port.Position == 11 || (!cfg.data.IsVirtical && (port.Position == 21 || port.Position == 23)))
                if (host.IsSmall)
                {//小型機器の場合
                    pShape.SetBottom(host.ftop);
                    pShape.SetCenterX(port.bX);
                }
                else
                {
                    pShape.SetTop(host.ftop);
                    pShape.SetCenterX(port.bX);
                }
            else if (port.Position == 1 || port.Position == 10 || (!cfg.data.IsVirtical && (port.Position == 20 || port.Position == 22)))
                if (host.IsSmall)
                {//小型機器の場合
                    pShape.SetTop(host.fbottom);
                    pShape.SetCenterX(port.bX);
                }
                else
                {
                    pShape.SetBottom(host.fbottom);
                    pShape.SetCenterX(port.bX);
                }
            else if (port.Position == 2 || port.Position == 13 || (cfg.data.IsVirtical && (port.Position == 22 || port.Position == 23)))
                if (host.IsSmall)
                {//小型機器の場合
                    pShape.SetCenterY(port.bY);
                    pShape.SetRight(host.fleft);
                }
                else
                {
                    pShape.SetCenterY(port.bY);
                    pShape.SetLeft(host.fleft);
                }
            else if (port.Position == 3 || port.Position == 12 || (cfg.data.IsVirtical && (port.Position == 20 || port.Position == 21)))
                if (host.IsSmall)
                {//小型機器の場合
                    pShape.SetCenterY(port.bY);
                    pShape.SetLeft(host.fright);
                }
                else
                {
                    pShape.SetCenterY(port.bY);
                    pShape.SetRight(host.fright);
                }
            else throw new Exception(string.Format("error on {0}", port.Position));
        }
        /// <summary>
        /// 通常の線をポート同士でつなげていく。
        /// </summary>
        /// <param name="port">線の端点となるポートのオブジェクト。</param>
        /// <param name="cnt">何行目のインターフェースなのか。</param>
        protected override void ConnectNormalPort(CShostList.PortObjectCS port, int cnt)
        {
            if (port is null) throw new ArgumentNullException();
            Microsoft.Office.Interop.PowerPoint.Shape srcPort = ExPowerPoint.SearchShape(wSheet, port.SrcPortName);
            Microsoft.Office.Interop.PowerPoint.Shape dstPort = ExPowerPoint.SearchShape(wSheet, port.DstPortName);
            // If either end's port shape is not on the slide, no line is drawn and no error is
            // raised.
            if (srcPort == null || dstPort == null) return;
            // lineSite is not a coordinate. Its X is the connection-site index used on the source
            // port shape and its Y the index used on the destination port shape.
            Point lineSite = GetSite(port);
            //----線を生成
            Microsoft.Office.Interop.PowerPoint.Shape connector = null;
            // Detour links get an elbow connector so that its bend can be set through Adjustments
            // below; all others are straight. The 1,1,1,1 geometry is only temporary, because
            // gluing both ends moves the connector onto the shapes.
            if (port.IsDetour)
            {
                connector = wSheet.Shapes.AddConnector(Microsoft.Office.Core.MsoConnectorType.msoConnectorElbow, 1, 1, 1, 1);
            }
            else
            {
                connector = wSheet.Shapes.AddConnector(Microsoft.Office.Core.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
            }
            // The connector's end is glued to the source port and its begin to the destination
            // port, so it runs from destination to source.
            connector.ConnectorFormat.EndConnect(srcPort, lineSite.X);
            connector.ConnectorFormat.BeginConnect(dstPort, lineSite.Y);
            // The GCN.LINE prefix is what SetRightBottom and AdjustNotePlace skip when they
            // measure the drawing. cnt is the interface row, which gives each line its own name.
            connector.Name = GCN.LINE + cnt.ToString();
            // Colour, weight and dash style are all looked up with the same (Category1, Category2,
            // Speed) triple that MakeCableNotes uses for the legend, so a line matches its legend
            // entry.
            connector.Line.ForeColor.RGB = Common.ColorExtentions.ExcelArgb(cfg.GetLineColor(port.Category1, port.Category2, port.Speed));
            connector.Line.Weight = cfg.GetLineWeight(port.Category1, port.Category2, port.Speed);
            ExPowerPointShape.SetLineStyle(connector, cfg.GetStyle(port.Category1, port.Category2, port.Speed));
            // The first adjustment is set only after both ends are glued, so it applies to the
            // connector's final route. The tagged-VLAN and channel label code reads the same
            // DetourH values of the port group to place labels along the detour.
            if (port.IsDetour) connector.Adjustments[1] = port.DetourH;
        }
        /// <summary>
        /// 混雑した線をポート同士でつなげていく。
        /// </summary>
        /// <param name="port">線の端点となるポートのオブジェクト。</param>
        /// <param name="cnt">何行目のインターフェースなのか。</param>
        protected override void ConnectCrowded(CShostList.PortObjectCS port, int cnt)
        {
            if (port is null) throw new ArgumentNullException();
            Microsoft.Office.Interop.PowerPoint.Shape srcPort = ExPowerPoint.SearchShape(wSheet, port.SrcPortName);
            Microsoft.Office.Interop.PowerPoint.Shape dstPort = ExPowerPoint.SearchShape(wSheet, port.DstPortName);
            Microsoft.Office.Interop.PowerPoint.Shape crowdedPort;
            // IsBeginCrowded chooses which end's relay shape the line passes through. If that
            // relay, or either port, is not on the slide, nothing is drawn.
            if (port.IsBeginCrowded)
                crowdedPort = ExPowerPoint.SearchShape(wSheet, port.CrowdedSrcPort);
            else
                crowdedPort = ExPowerPoint.SearchShape(wSheet, port.CrowdedDstPort);
            if (srcPort == null || dstPort == null || crowdedPort == null) return;

            // Both segments use the same site pair as a normal line: segment 1 ends on the source
            // at site X and begins on the relay at site Y, and segment 2 ends on the relay at site
            // X and begins on the destination at site Y.
            Point lineSite = GetSite(port);
            //----線を生成
            Microsoft.Office.Interop.PowerPoint.Shape connector1 = wSheet.Shapes.AddConnector(Microsoft.Office.Core.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
            Microsoft.Office.Interop.PowerPoint.Shape connector2 = wSheet.Shapes.AddConnector(Microsoft.Office.Core.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
            connector1.ConnectorFormat.EndConnect(srcPort, lineSite.X);
            connector1.ConnectorFormat.BeginConnect(crowdedPort, lineSite.Y);
            connector2.ConnectorFormat.EndConnect(crowdedPort, lineSite.X);
            connector2.ConnectorFormat.BeginConnect(dstPort, lineSite.Y);
            // The _1 and _2 suffixes keep both segments under the GCN.LINE prefix, so the
            // measuring code skips them like any other line. Both get the same colour, weight and
            // style from the port's triple.
            connector1.Name = GCN.LINE + cnt.ToString() + "_1";
            connector1.Line.ForeColor.RGB = Common.ColorExtentions.ExcelArgb(cfg.GetLineColor(port.Category1, port.Category2, port.Speed));
            connector1.Line.Weight = cfg.GetLineWeight(port.Category1, port.Category2, port.Speed);
            ExPowerPointShape.SetLineStyle(connector1, cfg.GetStyle(port.Category1, port.Category2, port.Speed));
            connector2.Name = GCN.LINE + cnt.ToString() + "_2";
            connector2.Line.ForeColor.RGB = Common.ColorExtentions.ExcelArgb(cfg.GetLineColor(port.Category1, port.Category2, port.Speed));
            connector2.Line.Weight = cfg.GetLineWeight(port.Category1, port.Category2, port.Speed);
            ExPowerPointShape.SetLineStyle(connector2, cfg.GetStyle(port.Category1, port.Category2, port.Speed));
        }
        /// <summary>
        /// 線を繋げるのに使用します。線の根本の座標を計算して返します。
        /// </summary>
        /// <param name="port">連結線として使用され得る有効なポートのオブジェクト</param>
        /// <returns>連結座標</returns>
        private Point GetSite(CShostList.PortObjectCS port)
        {
            // Detour links use the same site on both ends (3 in the vertical layout, 4 in the
            // horizontal one), so the elbow leaves and re-enters on the same side of its ports.
            Point p = new Point();
            if (port.IsDetour)
            {
                p.X = cfg.data.IsVirtical ? 3 : 4;
                p.Y = cfg.data.IsVirtical ? 3 : 4;
            }
            else if (port.Position == 0 || port.Position == 11 || (!cfg.data.IsVirtical && (port.Position == 21 || port.Position == 23)))
            {
                p.X = 1;
                p.Y = 3;
            }
            else if (port.Position == 1 || port.Position == 10 || (!cfg.data.IsVirtical && (port.Position == 20 || port.Position == 22)))
            {
                p.X = 3;
                p.Y = 1;
            }
            else if (port.Position == 2 || port.Position == 13 || (cfg.data.IsVirtical && (port.Position == 22 || port.Position == 23)))
            {
                p.X = 2;
                p.Y = 4;
            }
            else if (port.Position == 3 || port.Position == 12 || (cfg.data.IsVirtical && (port.Position == 20 || port.Position == 21)))
            {
                p.X = 4;
                p.Y = 2;
            }
            else throw new Exception(string.Format("error on {0}", port.Position));
            return p;
        }
        /// <summary>
        /// WANの図形を最前面に移動します。
        /// </summary>
        protected override void SetZorder()
        {
            // Only WAN-type hosts are handled. Their GCN.WAN + HostID shape is brought to the
            // front so lines and labels drawn after it do not cover it; the lookup expects that
            // shape to exist for every WAN host.
            foreach (var host in hostList.list)
                if (cfg.GetIsWAN(host.Type))
                    ExPowerPoint.SearchShape(wSheet, GCN.WAN + host.HostID).ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoBringToFront);
        }
        /// <summary>
        /// 機器に関わるすべての図形をグループ化する時に使用する。
        /// </summary>
        protected override void MakeGroup()
        {
            // Each host is passed to both groupings. Each one returns without grouping when its
            // member shapes are not all found, so a host normally matches at most one of them.
            foreach (var host in hostList.list)
            {
                GroupingNet(host);
                GroupingWAN(host);
            }
        }
        private void GroupingNet(CShostList.HostObjectCS host)
        {
            Microsoft.Office.Interop.PowerPoint.Shape hostLineL = null;
            Microsoft.Office.Interop.PowerPoint.Shape hostLineR = null;
            Microsoft.Office.Interop.PowerPoint.Shape hostName = null;
            Microsoft.Office.Interop.PowerPoint.Shape hostShape = null;
            // The grouping keyword comes from COM.CheckIPaddrIncluding(hostName). When it returns
            // null, this host is not treated as a network node.
            string keyword = COM.CheckIPaddrIncluding(host.hostName);

            if (keyword.Null()) return;//キーワードが見つからなかった場合、次に進む。

            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in wSheet.Shapes)
            {
                // Shapes are matched by whether their name contains the keyword. The suffix tests
                // come before the GCN.HOST prefix test because the end squares from PutNetObject
                // also start with GCN.HOST; the bar connector named GCN.HOST + HostID is the shape
                // that ends up as hostShape.
                if (item.Name.Contains(keyword))
                {
                    if (item.Name.EndsWith(GCN.NETL)) hostLineL = item;
                    else if (item.Name.EndsWith(GCN.NETR)) hostLineR = item;
                    else if (item.Name.EndsWith(GCN.NETN)) hostName = item;
                    else if (item.Name.StartsWith(GCN.HOST)) hostShape = item;
                }
                // Scanning stops once all four slots are filled. Until then, a later matching
                // shape replaces an earlier one in the same slot.
                if (hostLineL != null && hostLineR != null & hostName != null & hostShape != null) break;
            }
            // The group is made only when the two end squares, the name label and the bar were all
            // found. It is named GCN.NETG + hostName.
            if (hostLineL != null && hostLineR != null & hostName != null & hostShape != null)
                ExPowerPoint.Grouping(wSheet, GCN.NETG + host.hostName, new[] { hostLineL, hostLineR, hostName, hostShape });
        }
        private void GroupingWAN(CShostList.HostObjectCS host)
        {
            Microsoft.Office.Interop.PowerPoint.Shape wanShape = null;
            Microsoft.Office.Interop.PowerPoint.Shape hostShape = null;
            // Non-WAN hosts are skipped. Names must match exactly: GCN.HOST + HostID for the host
            // shape and GCN.WAN + HostID for the WAN figure, grouped as GCN.WANG + hostName.
            if (!cfg.GetIsWAN(host.Type)) return;
            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in wSheet.Shapes)
            {
                if (item.Name == GCN.HOST + host.HostID) hostShape = item;
                else if (item.Name == GCN.WAN + host.HostID) wanShape = item;
                if (hostShape != null && wanShape != null) break;
            }
            if (hostShape != null && wanShape != null)
                ExPowerPoint.Grouping(wSheet, GCN.WANG + host.hostName, new[] { hostShape, wanShape });
        }

        /// <summary>
        /// ポートの中で直線ポートが妥当かを調べるメソッド
        /// </summary>
        /// <param name="host"></param>
        protected override void CheckNetPortObj(CShostList.HostObjectCS host)
        {
            if (host is null) throw new ArgumentNullException();
            // The vertical layout checks sides 1 and 2 and the horizontal layout sides 3 and 4.
            // These are the sides where DefineNetPortPlaceVirtical and
            // DefineNetPortPlaceHorizontal honour CanStraight.
            if (cfg.data.IsVirtical)
            {
                CheckNetPortObjSpecificPlace(host, 1);
                CheckNetPortObjSpecificPlace(host, 2);

            }
            else
            {
                CheckNetPortObjSpecificPlace(host, 3);
                CheckNetPortObjSpecificPlace(host, 4);
            }
        }
        /// <summary>
        /// １つのホストに対しての特定の面に対してストレート線が妥当化
        /// </summary>
        /// <param name="host"></param>
        /// <param name="index"></param>
        private void CheckNetPortObjSpecificPlace(CShostList.HostObjectCS host, int index)
        {
            // Takes the ports whose oldPlace is this side, ordered by placeIndex. With fewer than
            // two, nothing is marked, so a lone port never gets CanStraight here.
            var p = host.PortDetail.Where(c => c.oldPlace == index).OrderBy(c => c.placeIndex);
            if (p.Count() < 2) return;
            CShostList.PortObjectCS port1 = p.First();
            CShostList.PortObjectCS port2 = p.Last();
            // Only the first and last ports by placeIndex are tested. Their destination port
            // shapes and this host's GCN.HOST + HostID shape must already be on the slide, because
            // the results of SearchShape are used directly.
            Microsoft.Office.Interop.PowerPoint.Shape dstPort1 = ExPowerPoint.SearchShape(wSheet, port1.DstPortName);
            Microsoft.Office.Interop.PowerPoint.Shape dstPort2 = ExPowerPoint.SearchShape(wSheet, port2.DstPortName);
            Microsoft.Office.Interop.PowerPoint.Shape tarHost = ExPowerPoint.SearchShape(wSheet, GCN.HOST + host.HostID);
            float dstPortC1 = 0, dstPortC2 = 0, hostL = 0, hostR = 0;
            // Sides 1 and 2 compare X centres with the host's left and right; sides 3 and 4
            // compare Y centres with its top and bottom.
            if (index == 1 || index == 2)
            {
                dstPortC1 = dstPort1.GetCenterX();
                dstPortC2 = dstPort2.GetCenterX();
                hostL = tarHost.GetLeft();
                hostR = tarHost.GetRight();
            }
            else
            {
                dstPortC1 = dstPort1.GetCenterY();
                dstPortC2 = dstPort2.GetCenterY();
                hostL = tarHost.GetTop();
                hostR = tarHost.GetBottom();
            }
            // The bounds are strict. With host left 100 and right 300, destination centres 150 and
            // 280 are both inside, so every port on the side gets CanStraight; a centre of exactly
            // 300 fails and none are marked.
            if (hostL < dstPortC1 && dstPortC1 < hostR
                && hostL < dstPortC2 && dstPortC2 < hostR)
            {
                p.ForEach(c => c.CanStraight = true);
            }
        }
        /// <summary>
        /// ノードを描画します
        /// </summary>
        /// <param name="Host"></param>
        protected override void PutNetObject(CShostList.HostObjectCS Host)
        {
            if (Host is null) throw new ArgumentNullException();
            // A network node is drawn as two 7 by 7 squares joined by a thick bar. Host.IsVirtical
            // of the node, not cfg.data.IsVirtical, decides the orientation: vertical nodes get
            // squares at the left and right ends, centred on the host's middle height, and others
            // get squares at the top and bottom, centred on its middle width.
            Microsoft.Office.Interop.PowerPoint.Shape lineShapeLeft = wSheet.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 1, 1, 7, 7);
            Microsoft.Office.Interop.PowerPoint.Shape lineShapeRight = wSheet.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 1, 1, 7, 7);
            if (Host.IsVirtical)
            {
                lineShapeLeft.SetLeft(Host.fleft);//=== Format ExhostX=mX1	ExhostY=mY2 === 1024*768の時の下地座標
                lineShapeLeft.SetCenterY(Host.fCenterY);

                lineShapeRight.SetRight(Host.fright);
                lineShapeRight.SetCenterY(Host.fCenterY);
            }
            else
            {
                lineShapeLeft.SetCenterX(Host.fCenterX);
                lineShapeLeft.SetTop(Host.ftop);

                lineShapeRight.SetCenterX(Host.fCenterX);
                lineShapeRight.SetBottom(Host.fbottom);
            }
            // The NETL and NETR suffixes are what GroupingNet looks for when it gathers the node's
            // shapes.
            lineShapeLeft.Name = GCN.HOST + Host.HostID + GCN.NETL;
            lineShapeRight.Name = GCN.HOST + Host.HostID + GCN.NETR;

            lineShapeLeft.Fill.ForeColor.RGB = Color.White.ToArgb();
            lineShapeLeft.Line.ForeColor.RGB = Color.Black.ToArgb();
            lineShapeRight.Fill.ForeColor.RGB = Color.White.ToArgb();
            lineShapeRight.Line.ForeColor.RGB = Color.Black.ToArgb();


            // The bar connector gets the name GCN.HOST + HostID, the name other code uses for a
            // host's shape. Both ends are first glued to site 1; RerouteConnections then lets
            // PowerPoint choose the sites that give the shortest path between the two squares.
            Microsoft.Office.Interop.PowerPoint.Shape connector = wSheet.Shapes.AddConnector(Microsoft.Office.Core.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
            connector.Name = GCN.HOST + Host.HostID;
            connector.ConnectorFormat.EndConnect(lineShapeLeft, 1);
            connector.ConnectorFormat.BeginConnect(lineShapeRight, 1);
            connector.RerouteConnections();
            connector.Line.ForeColor.RGB = Color.Black.ToArgb();
            connector.Line.Weight = 3;

            //--横棒下につける名前
            Microsoft.Office.Interop.PowerPoint.Shape hostNameShape = wSheet.Shapes.AddLabel(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 1, 1, 1, 1);// テキストの追加
            // The label under the bar shows DisplayText, but its name uses hostName (not HostID)
            // with the NETN suffix, which GroupingNet matches by keyword and suffix.
            hostNameShape.TextFrame2.TextRange[-1, -1].Text = Host.DisplayText;
            hostNameShape.Name = GCN.HOST + Host.hostName + GCN.NETN;
            // Auto-size to text with no word wrap keeps the name on one line however long it is,
            // so centring it below works on its real width.
            hostNameShape.TextFrame2.AutoSize = Microsoft.Office.Core.MsoAutoSize.msoAutoSizeShapeToFitText;
            hostNameShape.TextFrame2.WordWrap = Microsoft.Office.Core.MsoTriState.msoFalse;
            hostNameShape.TextFrame2.TextRange.Font.NameComplexScript = Resources.Font_Jp;//フォント設定
            hostNameShape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.Black.ToArgb();//フォントの色
            hostNameShape.TextFrame2.TextRange.Font.Size = cfg.data.ObjFontSize + 5;
            // The label is centred on the node and its top set to the bottom of lineShapeRight,
            // which for a horizontal node is the square at the host's bottom.
            hostNameShape.SetCenterX(Host.fCenterX);
            hostNameShape.SetTop(lineShapeRight.GetBottom());
        }
        /// <summary>
        /// インターフェースに付随するIP報アドレスを描画します
        /// </summary>
        /// <param name="Host"></param>
        /// <param name="ipShape"></param>
        /// <param name="pShape"></param>
        /// <param name="portPlaceIndex"></param>
        private void SetIPPortshapePlace(CShostList.HostObjectCS Host, Microsoft.Office.Interop.PowerPoint.Shape ipShape, Microsoft.Office.Interop.PowerPoint.Shape pShape, int portPlaceIndex)
        {
            // The IP label uses the same position-code groups as the port. For codes 0 and 11 (and
            // 21 and 23 in the horizontal layout) it sits above the port, its bottom on the port's
            // top and its left edge at the port's centre X. For a WAN host, the WAN figure's top
            // replaces the port's top, so the label clears the whole WAN shape.
            if (portPlaceIndex == 0 || portPlaceIndex == 11 || (!cfg.data.IsVirtical && (portPlaceIndex == 21 || portPlaceIndex == 23)))
            {
                if (cfg.GetIsWAN(Host.Type))
                {
                    var pw = ExPowerPoint.SearchShape(wSheet, GCN.WAN + Host.HostID);
                    ipShape.SetBottom(pw.GetTop());
                    ipShape.SetLeft(pShape.GetCenterX());
                }
                else
                {
                    ipShape.SetBottom(pShape.GetTop());
                    ipShape.SetLeft(pShape.GetCenterX());
                }
            }
            else if (portPlaceIndex == 1 || portPlaceIndex == 10 || (!cfg.data.IsVirtical && (portPlaceIndex == 20 || portPlaceIndex == 22)))
            {
                if (cfg.GetIsWAN(Host.Type))
                {
                    Microsoft.Office.Interop.PowerPoint.Shape w3 = ExPowerPoint.SearchShape(wSheet, GCN.WAN + Host.HostID);
                    ipShape.SetTop(w3.GetBottom());
                    ipShape.SetLeft(pShape.GetCenterX());
                }
                else
                {
                    ipShape.SetTop(pShape.GetBottom());
                    ipShape.SetLeft(pShape.GetCenterX());
                }
            }
            else if (portPlaceIndex == 2 || portPlaceIndex == 13 || (cfg.data.IsVirtical && (portPlaceIndex == 22 || portPlaceIndex == 23)))
            {
                if (cfg.GetIsWAN(Host.Type))
                {
                    Microsoft.Office.Interop.PowerPoint.Shape w1 = ExPowerPoint.SearchShape(wSheet, GCN.WAN + Host.HostID);
                    ipShape.SetTop(pShape.GetCenterY());
                    ipShape.SetRight(w1.GetLeft());
                }
                else
                {
                    ipShape.SetTop(pShape.GetCenterY());
                    ipShape.SetRight(pShape.GetLeft());
                }

            }
            else if (portPlaceIndex == 3 || portPlaceIndex == 12 || (cfg.data.IsVirtical && (portPlaceIndex == 20 || portPlaceIndex == 21)))
            {
                if (cfg.GetIsWAN(Host.Type))
                {
                    Microsoft.Office.Interop.PowerPoint.Shape w2 = ExPowerPoint.SearchShape(wSheet, GCN.WAN + Host.HostID);
                    ipShape.SetTop(pShape.GetCenterY());
                    ipShape.SetLeft(w2.GetRight());
                }
                else
                {
                    ipShape.SetTop(pShape.GetCenterY());
                    ipShape.SetLeft(pShape.GetRight());
                }

            }
            else throw new Exception(string.Format("error on {0}", portPlaceIndex));
        }
        /// <summary>
        /// ノード用インターフェースを描画します。
        /// </summary>
        /// <param name="Host"></param>
        /// <param name="port"></param>
        protected override void PutNetPortObject(CShostList.HostObjectCS Host, CShostList.PortObjectCS port)
        {
            if (Host is null || port is null) throw new ArgumentNullException();
            // MakeNetPort creates the node's port shape named SrcPortName. Lines and labels find
            // it under that name, and its placement depends on the global layout direction.
            Microsoft.Office.Interop.PowerPoint.Shape pShape = ExPowerPoint.MakeNetPort(wSheet, port.SrcPortName);
            if (cfg.data.IsVirtical)
            {
                DefineNetPortPlaceVirtical(Host, pShape, port);
            }
            else
            {
                DefineNetPortPlaceHorizontal(Host, pShape, port);
            }

        }
        /// <summary>
        /// ノードインターフェースの近接のための垂直版
        /// </summary>
        /// <param name="Host"></param>
        /// <param name="pShape"></param>
        /// <param name="port"></param>
        private void DefineNetPortPlaceVirtical(CShostList.HostObjectCS Host, Microsoft.Office.Interop.PowerPoint.Shape pShape, CShostList.PortObjectCS port)
        {
            // Each side spreads its ports evenly: side length divided by port count plus one. For
            // width 120 and upPortCnt 3 the gap is 30, so placeIndex 1, 2 and 3 put centres at
            // fleft + 30, + 60 and + 90. A count of zero gives the whole length as the gap.
            float upPortGapX = Host.fwidth / (Host.upPortCnt + 1);
            float downPortGapX = Host.fwidth / (Host.downPortCnt + 1);
            float leftPortGapY = Host.fheight / (Host.leftPortCnt + 1);
            float rightPortGapY = Host.fheight / (Host.rightPortCnt + 1);
            if (port.oldPlace == 1)
            {
                pShape.SetCenterY(Host.fCenterY);
                // With CanStraight, the port's centre X is copied from its destination port shape,
                // so the connector between them runs straight. The destination shape must already
                // be on the slide.
                if (port.CanStraight)
                {//宛先がストレート可能なポートのとき
                    float x = ExPowerPoint.SearchShape(wSheet, port.DstPortName).GetCenterX();
                    pShape.SetCenterX(x);
                }
                else
                {
                    pShape.SetCenterX(Host.fleft + upPortGapX * port.placeIndex);
                }
            }
            else if (port.oldPlace == 2)
            {
                pShape.SetCenterY(Host.fCenterY);
                if (port.CanStraight)
                {//宛先がストレート可能なポートのとき
                    float x = ExPowerPoint.SearchShape(wSheet, port.DstPortName).GetCenterX();
                    pShape.SetCenterX(x);
                }
                else
                {
                    pShape.SetCenterX(Host.fleft + downPortGapX * port.placeIndex);
                }
            }
            else if (port.oldPlace == 3)
            {
                // In the vertical layout, sides 3 and 4 are never straightened: ports are stacked
                // down the node at the left or right gap and centred on its width. Any oldPlace
                // other than 1, 2 or 3 takes the last branch.
                pShape.SetCenterY(Host.ftop + leftPortGapY * port.placeIndex);
                pShape.SetCenterX(Host.fCenterX);
            }
            else
            {
                pShape.SetCenterY(Host.ftop + rightPortGapY * port.placeIndex);
                pShape.SetCenterX(Host.fCenterX);
            }
        }
        /// <summary>
        /// ノードインターフェースの近接のための水平版
        /// </summary>
        /// <param name="Host"></param>
        /// <param name="pShape"></param>
        /// <param name="port"></param>
        private void DefineNetPortPlaceHorizontal(CShostList.HostObjectCS Host, Microsoft.Office.Interop.PowerPoint.Shape pShape, CShostList.PortObjectCS port)
        {
            // Mirror of the vertical case: here sides 3 and 4 can be straightened by copying the
            // destination's centre Y, while sides 1 and 2 spread along the width on the node's
            // centre line.
            float upPortGapX = Host.fwidth / (Host.upPortCnt + 1);
            float downPortGapX = Host.fwidth / (Host.downPortCnt + 1);
            float leftPortGapY = Host.fheight / (Host.leftPortCnt + 1);
            float rightPortGapY = Host.fheight / (Host.rightPortCnt + 1);
            if (port.oldPlace == 3)
            {
                pShape.SetCenterX(Host.fCenterX);
                if (port.CanStraight)
                {//宛先がストレート可能なポートのとき
                    float x = ExPowerPoint.SearchShape(wSheet, port.DstPortName).GetCenterY();
                    pShape.SetCenterY(x);
                }
                else
                {
                    pShape.SetCenterY(Host.ftop + leftPortGapY * port.placeIndex);
                }
            }
            else if (port.oldPlace == 4)
            {
                pShape.SetCenterX(Host.fCenterX);
                if (port.CanStraight)
                {//宛先がストレート可能なポートのとき
                    float x = ExPowerPoint.SearchShape(wSheet, port.DstPortName).GetCenterY();
                    pShape.SetCenterY(x);
                }
                else
                {
                    pShape.SetCenterY(Host.ftop + rightPortGapY * port.placeIndex);
                }
            }
            else if (port.oldPlace == 1)
            {
                pShape.SetCenterX(Host.fleft + upPortGapX * port.placeIndex);
                pShape.SetCenterY(Host.fCenterY);
            }
            else
            {
                pShape.SetCenterY(Host.fCenterY);
                pShape.SetCenterX(Host.fleft + downPortGapX * port.placeIndex);
            }
        }
        /// <summary>
        /// Untag vlanとTagged vlanを書きます。
        /// </summary>
        protected override void PutVlan()
        {
            foreach (var host in hostList.list)
            {
                foreach (var port in host.PortDetail)
                {//ポートごとに配線を引いていく
                    // The untagged label is drawn for every port that has an UntagVlan. The tagged
                    // label is also skipped once TVwritten is set, which Get2PortRange sets for
                    // every port of both groups of a link, so a bundle gets one tagged label
                    // rather than one per member.
                    if (!port.UntagVlan.isNull())
                    {//書いていいものかを判別
                        if (cfg.data.IsVirtical)
                            PutUVlanVirtical(host, port);
                        else
                            PutUVlanHorizontal(host, port);
                    }
                    if (!port.TaggedVlan.isNull() && !port.TVwritten)
                    {//書いていいものかを判別
                        if (cfg.data.IsVirtical)
                            PutTagVlanVirtical(host, port);
                        else
                            PutTagVlanHorizontal(host, port);
                    }
                }
            }
        }
        /// <summary>
        /// Untag vlanを垂直的に書いていくメソッド
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        private void PutUVlanVirtical(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
        {
            // The untagged label reads "v" + UntagVlan, is named GCN.UVLAN + SrcPortName, and uses
            // the same font size as IP labels (PortFontSize + 5).
            var newShape = ExPowerPoint.MakePort(wSheet, GCN.UVLAN + port.SrcPortName, "v" + port.UntagVlan);
            newShape.SetFont(cfg.data.PortFontSize + 5);
            Microsoft.Office.Interop.PowerPoint.Shape wanShape = null;
            // For a WAN host the WAN figure's edge replaces the port's edge on the outward side,
            // so the label is not drawn over the WAN shape.
            if (cfg.GetIsWAN(host.Type)) wanShape = ExPowerPoint.SearchShape(wSheet, GCN.WAN + host.HostID);
            Microsoft.Office.Interop.PowerPoint.Shape trgShape = ExPowerPoint.SearchShape(wSheet, port.SrcPortName);
            // By side: 1 puts the label above the port, 2 below it, 3 to its left and 4 to its
            // right, with one corner on the port's centre line. Any other oldPlace leaves the
            // label where MakePort created it.
            switch (port.oldPlace)
            {
                case 1:
                    if (cfg.GetIsWAN(host.Type)) newShape.SetBottom(wanShape.GetTop());
                    else newShape.SetBottom(trgShape.Top);
                    newShape.SetLeft(trgShape.GetCenterX());
                    break;
                case 2:
                    if (cfg.GetIsWAN(host.Type)) newShape.SetTop(wanShape.GetBottom());
                    else newShape.SetTop(trgShape.GetBottom());
                    newShape.SetLeft(trgShape.GetCenterX());
                    break;
                case 3:
                    newShape.SetBottom(trgShape.GetCenterY());
                    if (cfg.GetIsWAN(host.Type)) newShape.SetRight(wanShape.GetLeft());
                    else newShape.SetRight(trgShape.GetLeft());
                    break;
                case 4:
                    newShape.SetBottom(trgShape.GetCenterY());
                    if (cfg.GetIsWAN(host.Type)) newShape.SetLeft(wanShape.GetRight());
                    else newShape.SetLeft(trgShape.GetRight());
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Untag vlanを水平的に書いていくメソッド
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        protected void PutUVlanHorizontal(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
        {
            // Uses the same side-by-side placement rules as the vertical version, and additionally
            // rejects a null host or port.
            if (host is null || port is null) throw new ArgumentNullException();
            var newShape = ExPowerPoint.MakePort(wSheet, GCN.UVLAN + port.SrcPortName, "v" + port.UntagVlan);
            newShape.SetFont(cfg.data.PortFontSize + 5);
            Microsoft.Office.Interop.PowerPoint.Shape trgShape = ExPowerPoint.SearchShape(wSheet, port.SrcPortName);
            Microsoft.Office.Interop.PowerPoint.Shape wanShape = null;
            if (cfg.GetIsWAN(host.Type)) wanShape = ExPowerPoint.SearchShape(wSheet, GCN.WAN + host.HostID);
            switch (port.oldPlace)
            {
                case 1:
                    if (cfg.GetIsWAN(host.Type)) newShape.SetBottom(wanShape.Top);
                    else newShape.SetBottom(trgShape.Top);
                    newShape.SetLeft(trgShape.GetCenterX());
                    break;
                case 2:
                    if (cfg.GetIsWAN(host.Type)) newShape.SetTop(wanShape.GetBottom());
                    else newShape.SetTop(trgShape.GetBottom());
                    newShape.SetLeft(trgShape.GetCenterX());
                    break;
                case 3:
                    newShape.SetBottom(trgShape.GetCenterY());
                    if (cfg.GetIsWAN(host.Type)) newShape.SetRight(wanShape.GetLeft());
                    else newShape.SetRight(trgShape.GetLeft());
                    break;
                case 4:
                    newShape.SetBottom(trgShape.GetCenterY());
                    if (cfg.GetIsWAN(host.Type)) newShape.SetLeft(wanShape.GetRight());
                    else newShape.SetLeft(trgShape.GetRight());
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Tagged vlanを垂直的に書いていくメソッド
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        private void PutTagVlanVirtical(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
        {
            // The tagged label reads "v" + TaggedVlan and is named GCN.TVLAN + SrcPortName.
            var newShape = ExPowerPoint.MakeTaggedVlan(wSheet, GCN.TVLAN + port.SrcPortName, "v" + port.TaggedVlan);
            Microsoft.Office.Interop.PowerPoint.Shape srcPort = ExPowerPoint.SearchShape(wSheet, port.SrcPortName);
            Microsoft.Office.Interop.PowerPoint.Shape dstPort = ExPowerPoint.SearchShape(wSheet, port.DstPortName);
            // Passing "V" makes Get2PortRange mark both port groups TVwritten before anything is
            // drawn, which is what stops PutVlan from drawing the same bundle again. The bounds it
            // returns shape the label below.
            Range range = Get2PortRange(host.hostName, port.srcPortText, port.dstHost, port.dstPortText, "V");
            if (port.IsDetour)
            {//迂回ポート
                // Detour search example: source centre X 100, destination 202, OneCellWidth 17
                // gives 102 / 17 = 6, then 6 / 2 = 3, so tryCnt = 3. The loop tries cnt 0 to 3,
                // centring the label at 151, 168, 185 and 202.
                newShape.Width = OneCellWidth * 2;
                tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterX() - dstPort.GetCenterX()) / OneCellWidth) / 2f);
                for (int cnt = 0; cnt <= tryCnt; cnt++)
                {
                    newShape.SetCenterX((srcPort.GetCenterX() + dstPort.GetCenterX()) / 2 + OneCellWidth * cnt);
                    // Vertically the label covers every DetourH in the port group with one cell of
                    // margin on each side, measured down from the source port's bottom.
                    newShape.Top = port.portGroup.Min(c => c.DetourH) + srcPort.GetBottom() - OneCellHeight;
                    newShape.Height = port.portGroup.Max(c => c.DetourH) - port.portGroup.Min(c => c.DetourH) + OneCellHeight * 2;
                    // The search stops at the first position where CheckShapeDuplicate returns
                    // false. If every try returns true, the label stays at the last position
                    // tried.
                    if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                }
                // Detour labels return here, so the rotation step at the end never applies to
                // them.
                return;
            }
            else
                switch (port.oldPlace)
                {
                    case 1:
                        // Side 1 searches in Y, stepping one cell from the midpoint between the
                        // two port centres. At each try the label's left and right come from
                        // COM.GetXfromLine at its centre Y, between the source bounds' top corners
                        // and the destination bounds' bottom corners.
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterY() - dstPort.GetCenterY()) / OneCellHeight) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterY((srcPort.GetCenterY() + dstPort.GetCenterY()) / 2 + OneCellHeight * cnt);
                            newShape.Left = COM.GetXfromLine(range.left1, range.top1, range.left2, range.bottom2, newShape.GetCenterY());
                            newShape.Width = COM.GetXfromLine(range.right1, range.top1, range.right2, range.bottom2, newShape.GetCenterY()) - newShape.Left;
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    case 2:
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterY() - dstPort.GetCenterY()) / OneCellHeight) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterY((srcPort.GetCenterY() + dstPort.GetCenterY()) / 2 + OneCellHeight * cnt);
                            // Side 2 is the same search with top and bottom swapped in the corner
                            // pairs: the source bounds' bottom and the destination bounds' top.
                            newShape.Left = COM.GetXfromLine(range.left1, range.bottom1, range.left2, range.top2, newShape.GetCenterY());
                            newShape.Width = COM.GetXfromLine(range.right1, range.bottom1, range.right2, range.top2, newShape.GetCenterY()) - newShape.Left;
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    case 3:
                        // Sides 3 and 4 use a fixed width of two cells and search in X. Top and
                        // height come from COM.GetYfromLine at the label's centre X, between the
                        // left-side and right-side corners of the two bounds (reversed for side
                        // 4).
                        newShape.Width = OneCellWidth * 2;
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterX() - dstPort.GetCenterX()) / OneCellWidth) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterX((srcPort.GetCenterX() + dstPort.GetCenterX()) / 2 + OneCellWidth * cnt);
                            newShape.Top = COM.GetYfromLine(range.left1, range.top1, range.right2, range.top2, newShape.GetCenterX());
                            newShape.Height = COM.GetYfromLine(range.left1, range.bottom1, range.right2, range.bottom2, newShape.GetCenterX()) - newShape.GetTop();
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    case 4:
                        newShape.Width = OneCellWidth * 2;
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterX() - dstPort.GetCenterX()) / OneCellWidth) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterX((srcPort.GetCenterX() + dstPort.GetCenterX()) / 2 + OneCellWidth * cnt);
                            newShape.Top = COM.GetYfromLine(range.right1, range.top1, range.left2, range.top2, newShape.GetCenterX());
                            newShape.Height = COM.GetYfromLine(range.right1, range.bottom1, range.left2, range.bottom2, newShape.GetCenterX()) - newShape.GetTop();
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    default:
                        break;
                }
            // A link with a single member gets a label shrunk to its text, with no wrap, and
            // rotated by COM.GetAngle from the source centre to the destination centre so it
            // follows the line. Bundles keep the span-shaped, unrotated label.
            if (port.portGroup.Count == 1)
            {
                newShape.TextFrame2.AutoSize = Microsoft.Office.Core.MsoAutoSize.msoAutoSizeShapeToFitText;
                newShape.TextFrame2.WordWrap = Microsoft.Office.Core.MsoTriState.msoFalse;
                newShape.IncrementRotation(COM.GetAngle(srcPort.GetCenterX(), srcPort.GetCenterY(), dstPort.GetCenterX(), dstPort.GetCenterY()));
            }
        }
        /// <summary>
        /// Tagged vlanを水平的に書いていくメソッド
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        private void PutTagVlanHorizontal(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
        {
            var newShape = ExPowerPoint.MakeTaggedVlan(wSheet, GCN.TVLAN + port.SrcPortName, "v" + port.TaggedVlan);
            Microsoft.Office.Interop.PowerPoint.Shape srcPort = ExPowerPoint.SearchShape(wSheet, port.SrcPortName);
            Microsoft.Office.Interop.PowerPoint.Shape dstPort = ExPowerPoint.SearchShape(wSheet, port.DstPortName);
            // Follows the same rules as PutTagVlanVirtical, with the detour case turned sideways
            // as described below.
            Range range = Get2PortRange(host.hostName, port.srcPortText, port.dstHost, port.dstPortText, "V");
            if (port.IsDetour)
            {//迂回ポート
                // For detours in the horizontal layout the search steps in Y. The label spans the
                // group's DetourH range to the right of the source port's right edge, with one
                // cell of margin on each side.
                tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterY() - dstPort.GetCenterY()) / OneCellHeight) / 2f);
                for (int cnt = 0; cnt <= tryCnt; cnt++)
                {
                    newShape.SetCenterY((srcPort.GetCenterY() + dstPort.GetCenterY()) / 2 + OneCellHeight * cnt);
                    newShape.Left = port.portGroup.Min(c => c.DetourH) + srcPort.GetRight() - OneCellWidth;
                    newShape.Width = port.portGroup.Max(c => c.DetourH) - port.portGroup.Min(c => c.DetourH) + OneCellWidth * 2;
                    if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                }
                return;
            }
            else
                switch (port.oldPlace)
                {
                    case 1:
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterY() - dstPort.GetCenterY()) / OneCellHeight) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterY((srcPort.GetCenterY() + dstPort.GetCenterY()) / 2 + OneCellHeight * cnt);
                            newShape.Left = COM.GetXfromLine(range.left1, range.top1, range.left2, range.bottom2, newShape.GetCenterY());
                            newShape.Width = COM.GetXfromLine(range.right1, range.top1, range.right2, range.bottom2, newShape.GetCenterY()) - newShape.Left;
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    case 2:
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterY() - dstPort.GetCenterY()) / OneCellHeight) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterY((srcPort.GetCenterY() + dstPort.GetCenterY()) / 2 + OneCellHeight * cnt);
                            newShape.Left = COM.GetXfromLine(range.left1, range.bottom1, range.left2, range.top2, newShape.GetCenterY());
                            newShape.Width = COM.GetXfromLine(range.right1, range.bottom1, range.right2, range.top2, newShape.GetCenterY()) - newShape.Left;
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    case 3:
                        newShape.Width = OneCellWidth * 2;
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterX() - dstPort.GetCenterX()) / OneCellWidth) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterX((srcPort.GetCenterX() + dstPort.GetCenterX()) / 2 + OneCellWidth * cnt);
                            newShape.Top = COM.GetYfromLine(range.left1, range.top1, range.right2, range.top2, newShape.GetCenterX());
                            newShape.Height = COM.GetYfromLine(range.left1, range.bottom1, range.right2, range.bottom2, newShape.GetCenterX()) - newShape.GetTop();
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    case 4:
                        newShape.Width = OneCellWidth * 2;
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterX() - dstPort.GetCenterX()) / OneCellWidth) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterX((srcPort.GetCenterX() + dstPort.GetCenterX()) / 2 + OneCellWidth * cnt);
                            newShape.Top = COM.GetYfromLine(range.right1, range.top1, range.left2, range.top2, newShape.GetCenterX());
                            newShape.Height = COM.GetYfromLine(range.right1, range.bottom1, range.left2, range.bottom2, newShape.GetCenterX()) - newShape.GetTop();
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    default:
                        break;
                }
            if (port.portGroup.Count == 1)
            {
                newShape.TextFrame2.AutoSize = Microsoft.Office.Core.MsoAutoSize.msoAutoSizeShapeToFitText;
                newShape.TextFrame2.WordWrap = Microsoft.Office.Core.MsoTriState.msoFalse;
                newShape.IncrementRotation(COM.GetAngle(srcPort.GetCenterX(), srcPort.GetCenterY(), dstPort.GetCenterX(), dstPort.GetCenterY()));
            }
        }
        /// <summary>
        /// 端点から左右端をスライド上で認識して返す
        /// </summary>
        /// <param name="Host1">端点その1のホスト名</param>
        /// <param name="port1">端点その1のポート名</param>
        /// <param name="Host2">端点その2のホスト名</param>
        /// <param name="port2">端点その2のポート名</param>
        /// <returns></returns>
        private Range Get2PortRange(string Host1, string port1, string Host2, string port2, string Written)
        {
            // Each end is found with First, by exact hostName and then srcPortText; no match
            // throws InvalidOperationException. Only the first host or port with that name is
            // used.
            var H1 = hostList.list.Where(c => c.hostName == Host1).First();
            var src1 = H1.PortDetail.Where(c => c.srcPortText == port1).First();
            var srcG = src1.portGroup;
            var H2 = hostList.list.Where(c => c.hostName == Host2).First();
            var src2 = H2.PortDetail.Where(c => c.srcPortText == port2).First();
            var dstG = src2.portGroup;
            Range range = new Range();

            // Written "V" marks ports TVwritten, and any other value (PutChannel passes "C") marks
            // them Chwritten. Both groups are marked in full, which is what stops PutVlan and
            // PutChannel from drawing the same bundle twice.
            foreach (var p in srcG)
            {
                if (Written == "V") p.TVwritten = true;
                else p.Chwritten = true;
                // Bounds are taken over each member's DstPortName shape, for both groups. range1
                // comes from the source port's group and range2 from the destination port's group,
                // each starting from the values of a new Range, and each shape must already be on
                // the slide.
                var srcPort = ExPowerPoint.SearchShape(wSheet, p.DstPortName);
                range.left1 = Math.Min(range.left1, srcPort.Left);
                range.right1 = Math.Max(range.right1, srcPort.GetRight());
                range.top1 = Math.Min(range.top1, srcPort.GetTop());
                range.bottom1 = Math.Max(range.bottom1, srcPort.GetBottom());
            }
            foreach (var p in dstG)
            {
                if (Written == "V") p.TVwritten = true;
                else p.Chwritten = true;
                var dstPort = ExPowerPoint.SearchShape(wSheet, p.DstPortName);
                range.left2 = Math.Min(range.left2, dstPort.Left);
                range.right2 = Math.Max(range.right2, dstPort.GetRight());
                range.top2 = Math.Min(range.top2, dstPort.GetTop());
                range.bottom2 = Math.Max(range.bottom2, dstPort.GetBottom());
            }
            // The overall bounds combine both groups.
            range.left = Math.Min(range.left1, range.left2);
            range.right = Math.Max(range.right1, range.right2);
            range.top = Math.Min(range.top1, range.top2);
            range.bottom = Math.Max(range.bottom1, range.bottom2);
            return range;
        }

        /// <summary>
        /// チャンネルグループをスライド上に書きます
        /// </summary>
        protected override void PutChannel()
        {
            foreach (var host in hostList.list)
            {
                foreach (var port in host.PortDetail)
                {//ポートごとに配線を引いていく
                    // Draws a channel label only for ports with a Channel that has not been
                    // covered yet; Get2PortRange sets Chwritten for both groups of a link.
                    if (!port.Channel.isNull() && !port.Chwritten)
                    {//書いていいものかを判別
                        if (cfg.data.IsVirtical)
                            PutChVirtical(host, port);
                        else
                            PutChHorizontal(host, port);
                    }
                }
            }
        }
        /// <summary>
        /// チャンネルグループを水平に書く
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        private void PutChHorizontal(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
        {
            // The channel label shows port.Channel and is named GCN.CH + SrcPortName. Unlike
            // tagged VLAN labels it is never rotated.
            var newShape = ExPowerPoint.MakeChannel(wSheet, GCN.CH + port.SrcPortName, port.Channel);
            Microsoft.Office.Interop.PowerPoint.Shape srcPort = ExPowerPoint.SearchShape(wSheet, port.SrcPortName);
            Microsoft.Office.Interop.PowerPoint.Shape dstPort = ExPowerPoint.SearchShape(wSheet, port.DstPortName);
            Range range = Get2PortRange(host.hostName, port.srcPortText, port.dstHost, port.dstPortText, "C");
            // Detour channel labels are one cell high. Their search steps the opposite way from
            // tagged VLAN labels (the midpoint minus cnt cells), so the two labels of one link
            // move apart. With a midpoint of 200 and cells of 12, the tries are 200, 188, 176 and
            // so on.
            if (port.IsDetour)
            {//迂回ポート
                newShape.Height = OneCellHeight;
                tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterY() - dstPort.GetCenterY()) / OneCellHeight) / 2f);
                for (int cnt = 0; cnt <= tryCnt; cnt++)
                {
                    newShape.SetCenterY((srcPort.GetCenterY() + dstPort.GetCenterY()) / 2 - OneCellHeight * cnt);
                    newShape.Left = port.portGroup.Min(c => c.DetourH) + srcPort.GetRight() - OneCellWidth;
                    newShape.Width = port.portGroup.Max(c => c.DetourH) - port.portGroup.Min(c => c.DetourH) + OneCellWidth * 2;
                    if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                }
            }
            else
                switch (port.oldPlace)
                {
                    case 1:
                        // Sides 1 and 2 fix the height at one cell. The left edge and width come
                        // from the same corner lines as the tagged VLAN label, while the search
                        // steps upward.
                        newShape.Height = OneCellHeight;
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterY() - dstPort.GetCenterY()) / OneCellHeight) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterY((srcPort.GetCenterY() + dstPort.GetCenterY()) / 2 - OneCellHeight * cnt);
                            newShape.Left = COM.GetXfromLine(range.left1, range.top1, range.left2, range.bottom2, newShape.GetCenterY());
                            newShape.Width = COM.GetXfromLine(range.right1, range.top1, range.right2, range.bottom2, newShape.GetCenterY()) - newShape.Left;
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    case 2:
                        newShape.Height = OneCellHeight;
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterY() - dstPort.GetCenterY()) / OneCellHeight) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterY((srcPort.GetCenterY() + dstPort.GetCenterY()) / 2 - OneCellHeight * cnt);
                            newShape.Left = COM.GetXfromLine(range.left1, range.bottom1, range.left2, range.top2, newShape.GetCenterY());
                            newShape.Width = COM.GetXfromLine(range.right1, range.bottom1, range.right2, range.top2, newShape.GetCenterY()) - newShape.Left;
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    case 3:
                        // Sides 3 and 4 fix the width at one cell, where the tagged VLAN label
                        // uses two. Top and height follow the corner lines, and the search steps
                        // left.
                        newShape.Width = OneCellWidth;
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterX() - dstPort.GetCenterX()) / OneCellWidth) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterX((srcPort.GetCenterX() + dstPort.GetCenterX()) / 2 - OneCellWidth * cnt);
                            newShape.Top = COM.GetYfromLine(range.left1, range.top1, range.right2, range.top2, newShape.GetCenterX());
                            newShape.Height = COM.GetYfromLine(range.left1, range.bottom1, range.right2, range.bottom2, newShape.GetCenterX()) - newShape.GetTop();
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    case 4:
                        newShape.Width = OneCellWidth;
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterX() - dstPort.GetCenterX()) / OneCellWidth) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterX((srcPort.GetCenterX() + dstPort.GetCenterX()) / 2 - OneCellWidth * cnt);
                            newShape.Top = COM.GetYfromLine(range.right1, range.top1, range.left2, range.top2, newShape.GetCenterX());
                            newShape.Height = COM.GetYfromLine(range.right1, range.bottom1, range.left2, range.bottom2, newShape.GetCenterX()) - newShape.GetTop();
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    default:
                        break;
                }
        }
        /// <summary>
        /// チャンネルグループを垂直に書く
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        private void PutChVirtical(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
        {
            // Follows the same per-side rules as PutChHorizontal. Only the detour case differs:
            // here it searches in X and spans the DetourH range below the source port's bottom.
            var newShape = ExPowerPoint.MakeChannel(wSheet, GCN.CH + port.SrcPortName, port.Channel);
            Microsoft.Office.Interop.PowerPoint.Shape srcPort = ExPowerPoint.SearchShape(wSheet, port.SrcPortName);
            Microsoft.Office.Interop.PowerPoint.Shape dstPort = ExPowerPoint.SearchShape(wSheet, port.DstPortName);
            Range range = Get2PortRange(host.hostName, port.srcPortText, port.dstHost, port.dstPortText, "C");
            if (port.IsDetour)
            {//迂回ポート
                newShape.Width = OneCellWidth;
                tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterX() - dstPort.GetCenterX()) / OneCellWidth) / 2f);
                for (int cnt = 0; cnt <= tryCnt; cnt++)
                {
                    newShape.SetCenterX((srcPort.GetCenterX() + dstPort.GetCenterX()) / 2 - OneCellWidth * cnt);
                    newShape.Top = port.portGroup.Min(c => c.DetourH) + srcPort.GetBottom() - OneCellHeight;
                    newShape.Height = port.portGroup.Max(c => c.DetourH) - port.portGroup.Min(c => c.DetourH) + OneCellHeight * 2;
                    if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                }
            }
            else
                switch (port.oldPlace)
                {
                    case 1:
                        newShape.Height = OneCellHeight;
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterY() - dstPort.GetCenterY()) / OneCellHeight) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterY((srcPort.GetCenterY() + dstPort.GetCenterY()) / 2 - OneCellHeight * cnt);
                            newShape.Left = COM.GetXfromLine(range.left1, range.top1, range.left2, range.bottom2, newShape.GetCenterY());
                            newShape.Width = COM.GetXfromLine(range.right1, range.top1, range.right2, range.bottom2, newShape.GetCenterY()) - newShape.Left;
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    case 2:
                        newShape.Height = OneCellHeight;
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterY() - dstPort.GetCenterY()) / OneCellHeight) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterY((srcPort.GetCenterY() + dstPort.GetCenterY()) / 2 - OneCellHeight * cnt);
                            newShape.Left = COM.GetXfromLine(range.left1, range.bottom1, range.left2, range.top2, newShape.GetCenterY());
                            newShape.Width = COM.GetXfromLine(range.right1, range.bottom1, range.right2, range.top2, newShape.GetCenterY()) - newShape.Left;
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    case 3:
                        newShape.Width = OneCellWidth;
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterX() - dstPort.GetCenterX()) / OneCellWidth) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterX((srcPort.GetCenterX() + dstPort.GetCenterX()) / 2 - OneCellWidth * cnt);
                            newShape.Top = COM.GetYfromLine(range.left1, range.top1, range.right2, range.top2, newShape.GetCenterX());
                            newShape.Height = COM.GetYfromLine(range.left1, range.bottom1, range.right2, range.bottom2, newShape.GetCenterX()) - newShape.GetTop();
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    case 4:
                        newShape.Width = OneCellWidth;
                        tryCnt = (int)Math.Ceiling((Math.Abs(srcPort.GetCenterX() - dstPort.GetCenterX()) / OneCellWidth) / 2f);
                        for (int cnt = 0; cnt <= tryCnt; cnt++)
                        {
                            newShape.SetCenterX((srcPort.GetCenterX() + dstPort.GetCenterX()) / 2 - OneCellWidth * cnt);
                            newShape.Top = COM.GetYfromLine(range.right1, range.top1, range.left2, range.top2, newShape.GetCenterX());
                            newShape.Height = COM.GetYfromLine(range.right1, range.bottom1, range.left2, range.bottom2, newShape.GetCenterX()) - newShape.GetTop();
                            if (!ExPowerPoint.CheckShapeDuplicate(wSheet, newShape)) break;
                        }
                        break;
                    default:
                        break;
                }
        }

        /// <summary>
        /// ノートにおける図形の書き込み
        /// </summary>
        protected override void MakeNotes()
        {
            // Legend steps run in a fixed order: find the drawing's extent, draw the note frame,
            // list the object types, and for physical topologies add the channel, VLAN and cable
            // entries, then group every note shape. Each step moves p.left and p.top to where the
            // next block starts.
            P4 p = new P4(0f, 0f, 0f, 0f);
            //１：描画図形の右下の座標を見出して返す。
            p = SetRightBottom(p);
            //２：ノート枠の作成
            var notes = MakeNotes(p);
            //３：小リストの作成
            if (!cfg.data.isDisplaiedChannel && !cfg.data.isDisplaiedVlan || SVM.TopologyType == GLN.TYPE_LOG)
            {
                p.left = p.right + OneCellWidth * 2;
                p.top = p.bottom + OneCellHeight * 2;
            }
            else
            {
                p.left = p.right + OneCellWidth * 8;
                p.top = p.bottom + OneCellHeight * 2;
            }

            MakeObjectNotes(p);
            //４：物理構成図の場合
            if (SVM.TopologyType == GLN.TYPE_PHY)
            {
                p.left = p.right + OneCellWidth * 2;
                p.top = p.bottom + OneCellHeight * 2;
                if (cfg.data.isDisplaiedChannel)
                {//チャンネルノートの作成
                    MakeChannelNotes(p);
                    p.top += OneCellHeight;
                }
                if (cfg.data.isDisplaiedVlan)
                {//Vlanノートの作成
                    MakeUntagNotes(p);
                    p.top += OneCellHeight;
                    MakeTagVlanNotes(p);
                    p.top += OneCellHeight;
                }
                // The cable list starts 7 cells right of p.right when neither channel nor VLAN is
                // shown, and 12 cells right otherwise.
                if (!cfg.data.isDisplaiedChannel && !cfg.data.isDisplaiedVlan)
                {
                    p.left = p.right + OneCellWidth * 7;
                    p.top = p.bottom + OneCellHeight * 2;
                }
                else
                {
                    p.left = p.right + OneCellWidth * 12;
                    p.top = p.bottom + OneCellHeight * 2;
                }
                //５：線ノートの作成
                var x = MakeCableNotes(p);//線ノートの最大幅を取る
                if (notes.GetRight() < x) notes.Width = x - notes.Left;
            }
            // Grouping comes last so every GCN.ALL_NOTE shape made above is included.
            GroupingNotes();
        }
        /// <summary>
        /// 左上のノート書き込みスタート位置
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private
            P4 SetRightBottom(P4 p)
        {
            // With no hosts, p comes back unchanged (all zeros) and notePlace is not set.
            if (hostList.list.Null()) return p;
            float xMax = 0f, yMax = 0f;
            foreach (Microsoft.Office.Interop.PowerPoint.Shape s in wSheet.Shapes)
            {
                // The extent covers every generated shape except lines, so long connectors do not
                // push the legend away.
                if (s.Name.StartsWith(GCN.ALL) && !s.Name.StartsWith(GCN.LINE))
                {
                    if (xMax < s.GetRight()) xMax = s.GetRight();
                    if (yMax < s.GetBottom()) yMax = s.GetBottom();
                }
            }
            // The drawing counts as wide when xMax is more than yMax × 29.7 / 21 (about 1.414 ×
            // yMax). For yMax 400 the limit is 565.7, so xMax 600 gives notePlace 1: the anchor is
            // pulled left by noteW cells and sits at the full height. Otherwise notePlace is 0 and
            // the anchor is pulled up by noteH cells.
            if (yMax * 29.7f / 21f < xMax)
            {//縦ノートの場合
                p.right = xMax - cfg.data.noteW * OneCellWidth;
                p.bottom = yMax;
                notePlace = 1;
            }
            else
            {//横ノートの場合
                p.right = xMax;
                p.bottom = yMax - cfg.data.noteH * OneCellHeight;
                notePlace = 0;
            }
            return p;
        }
        /// <summary>
        /// ノートの枠を作り、図形を返します。
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private
            Microsoft.Office.Interop.PowerPoint.Shape MakeNotes(P4 p)
        {
            float ww;
            // Logical topologies get half the configured note width: noteW 10 gives ww 5, a frame
            // 5 × 17 = 85 wide.
            if (SVM.TopologyType == GLN.TYPE_LOG)
                ww = cfg.data.noteW / 2f;
            else ww = cfg.data.noteW;
            // The frame starts one cell beyond the anchor in both directions, noteH cells high and
            // ww cells wide.
            Place noteFrame = new Place(p.bottom + OneCellHeight, p.right + OneCellWidth, cfg.data.noteH * OneCellHeight, ww * OneCellWidth);
            return ExPowerPoint.MakeNote(wSheet, noteFrame);
        }
        /// <summary>
        /// チャンネルの文字と図形のノートを描画します
        /// </summary>
        /// <param name="p"></param>
        private void MakeChannelNotes(P4 p)
        {//チャンネルノートの作成
            // The channel sample is half a cell high and one cell wide, and its top is moved down
            // a quarter cell so it sits centred in its one-cell row.
            Place c = new Place() { fheight = OneCellHeight / 2, fwidth = OneCellWidth, ftop = p.top, fleft = p.left };
            var newChannel = ExPowerPoint.MakeChannel(wSheet, GCN.NOTE_CH, "");
            newChannel.SetHeight(c.fheight);
            newChannel.SetWidth(c.fwidth);
            newChannel.SetTop(c.ftop + OneCellHeight / 4);
            newChannel.SetLeft(c.fleft);
            // The legend text starts three cells right of p.right, not p.left, and uses a fixed
            // 9-point font like every legend text here.
            c.fleft = p.right + OneCellWidth * 3;
            var newTextChannel = ExPowerPoint.MakePort(wSheet, GCN.NOTE_CH_TEXT, Resources.Topo_NoteChannel, c);
            newTextChannel.TextFrame2.TextRange.Font.Size = 9f;
        }
        /// <summary>
        /// アンタグvlanの文字と図形のノートを描画します
        /// </summary>
        /// <param name="p"></param>
        private void MakeUntagNotes(P4 p)
        {//Vlanノートの作成
            // The untagged VLAN sample is a port-style label with the Note_Vlan text, sized to one
            // cell. Its explanation follows at p.right plus three cells.
            Place c = new Place() { fheight = OneCellHeight, fwidth = OneCellWidth, ftop = p.top, fleft = p.left };
            var newVLAN1 = ExPowerPoint.MakePort(wSheet, GCN.NOTE_AV, Resources.Note_Vlan, c);
            c.fleft = p.right + OneCellWidth * 3;
            var newTextVLAN1 = ExPowerPoint.MakePort(wSheet, GCN.NOTE_AV_TEXT, Resources.Topo_NoteAVlan, c);
            newTextVLAN1.TextFrame2.TextRange.Font.Size = 9f;
        }
        /// <summary>
        /// タグドvlanの文字と図形のノートを描画します
        /// </summary>
        /// <param name="p"></param>
        private void MakeTagVlanNotes(P4 p)
        {//Vlanノートの作成
            Place c = new Place() { fheight = OneCellHeight, fwidth = OneCellWidth, ftop = p.top, fleft = p.left };
            // The tagged sample comes from MakeTaggedVlan, so it matches the drawn tagged labels,
            // and is then forced to one cell.
            var newVLAN2 = ExPowerPoint.MakeTaggedVlan(wSheet, GCN.NOTE_TV, Resources.Note_Vlan);
            newVLAN2.SetHeight(c.fheight);
            newVLAN2.SetWidth(c.fwidth);
            newVLAN2.SetLeft(c.fleft);
            newVLAN2.SetTop(c.ftop);
            c.fleft = p.right + OneCellWidth * 3;
            var newTextVLAN2 = ExPowerPoint.MakePort(wSheet, GCN.NOTE_TV_TEXT, Resources.Topo_NoteTVlan, c);
            newTextVLAN2.TextFrame2.TextRange.Font.Size = 9f;
        }
        /// <summary>
        /// 機器のノートの文字と図形を描画します
        /// </summary>
        /// <param name="p"></param>
        private void MakeObjectNotes(P4 p)
        {
            // Without an object type list the object legend is skipped.
            if (cfg.data.DB.ObjDL.Null()) return;
            for (int i = 0; i < cfg.data.DB.ObjDL.Count; i++)
            {
                string typeName = cfg.data.DB.ObjDL[i].ObjType;
                // Each object type gets its own row, i cells below p.top.
                Place c = new Place() { fheight = OneCellHeight, fwidth = OneCellWidth, ftop = p.top + i * OneCellHeight, fleft = p.left };
                if (cfg.GetIsWAN(typeName))
                {
                    ExPowerPoint.MakeObject(wSheet, GCN.NOTE_OBJ + typeName, "", Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval, typeName, c);
                }
                else if (cfg.GetCorner(typeName) == GLN.Small)//小型の場合
                {
                    // Small types are drawn at a third of the cell and centred in it: with a 17 by
                    // 12 cell that is about 5.67 by 4, offset by 5.67 and 4.
                    Place c2 = new Place() { fheight = c.fheight / 3, fwidth = c.fwidth / 3, ftop = c.ftop + c.fheight / 3, fleft = c.fleft + c.fwidth / 3 };
                    ExPowerPoint.MakeObject(wSheet, GCN.NOTE_OBJ + typeName, "", cfg.GetObjConnerExcel(typeName), typeName, c2);
                }
                else if (cfg.GetCorner(typeName) == GLN.Ushape || cfg.GetCorner(typeName) == GLN.RevUshape)
                {
                    // U-shaped types first resize c with SetInitInSize for their type before
                    // MakeUshape draws them.
                    c.SetInitInSize(typeName);
                    ExPowerPoint.MakeUshape(wSheet, GCN.NOTE_OBJ + typeName, "", typeName, c);
                }
                else
                {
                    ExPowerPoint.MakeObject(wSheet, GCN.NOTE_OBJ + typeName, "", cfg.GetObjConnerExcel(typeName), typeName, c);
                }
                // The type name follows one cell to the right of the sample, prefixed with dots.
                c.fleft = p.left + OneCellWidth;
                var objNoteText = ExPowerPoint.MakePort(wSheet, GCN.NOTE_OBJ_TEXT + typeName, "・・・" + typeName, c);
                objNoteText.TextFrame2.TextRange.Font.Size = 9f;

            }
        }
        /// <summary>
        /// 線のノートの文字と図形を描画します
        /// </summary>
        /// <param name="p"></param>
        private float MakeCableNotes(P4 p)
        {
            float maxWidth = 0;
            // Returns 0 when there is no cable list, which leaves the note frame at its own width.
            if (cfg.data.DB.CableDL.Null()) return 0;
            for (int i = 0; i < cfg.data.DB.CableDL.Count; i++)
            {
                string Category1 = cfg.data.DB.CableDL[i].Category1;
                string Category2 = cfg.data.DB.CableDL[i].Category2;
                string Speed = cfg.data.DB.CableDL[i].Speed;
                Place c = new Place() { fheight = OneCellHeight, fwidth = OneCellWidth, ftop = p.top + i * OneCellHeight, fleft = p.left + OneCellWidth };
                // Each cable sample is a horizontal line one cell long at the middle height of its
                // row. MakeLine gets the same (Category1, Category2, Speed) triple that styles the
                // drawn lines.
                Line line = new Line() { y1 = c.ftop + OneCellHeight / 2, x1 = p.left };
                line.x2 = line.x1 + OneCellWidth;
                line.y2 = line.y1;
                ExPowerPoint.MakeLine(wSheet, Category1, Category2, Speed, line);
                // The text shape's name includes the line type from CCF.GetLineType, so each cable
                // row gets its own name.
                var cText = ExPowerPoint.MakePort(wSheet, GCN.NOTE_LINE_TEXT + CCF.GetLineType(Category1, Category2, Speed), "・・・" + CCF.GetLineType(Category1, Category2, Speed), c);
                cText.TextFrame2.TextRange.Font.Size = 9f;
                // Tracks the rightmost edge of all cable texts for MakeNotes, which widens the
                // frame to it.
                if (maxWidth < cText.GetRight()) maxWidth = cText.GetRight();
            }
            return maxWidth;
        }
        /// <summary>
        /// ノートの図形をグループ化する。
        /// </summary>
        private void GroupingNotes()
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> list = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape s in wSheet.Shapes)
            {
                // Collects every shape whose name starts with GCN.ALL_NOTE. With fewer than two
                // there is nothing to group, and the method returns.
                if (s.Name.StartsWith(GCN.ALL_NOTE)) list.Add(s);
            }
            if (list.Count < 2) return;
            ExPowerPoint.Grouping(wSheet, GCN.NOTE_GROUP, list.ToArray());
        }

        /// <summary>
        /// VIPを描画します
        /// </summary>
        protected override void PutVIPPortObject()
        {
            Range range = null;
            foreach (var host in hostList.list)
            {
                foreach (var port in host.PortDetail)
                {
                    // WrittenVIP is set by GetVIPRange for every member it found, so each VIP
                    // group is labelled once, from its first unwritten port.
                    if (!port.VIP.Null() && !port.WrittenVIP)
                    {
                        range = GetVIPRange(port);
                        PutVIP(host, port, range);

                    }
                }
            }
        }

        /// <summary>
        /// VIPの範囲指定。
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        private Range GetVIPRange(CShostList.PortObjectCS port)
        {
            Range range = new Range();
            // Bounds cover the SrcPortName shapes of the VIP group. Members whose shape is not on
            // the slide are skipped and stay unwritten, so they can start another label later.
            foreach (var p in port.VipGroup)
            {
                var srcPort = ExPowerPoint.SearchShape(wSheet, p.SrcPortName);
                if (!srcPort.isNull())
                {
                    range.left = Math.Min(range.left, srcPort.GetLeft());
                    range.right = Math.Max(range.right, srcPort.GetRight());
                    range.top = Math.Min(range.top, srcPort.GetTop());
                    range.bottom = Math.Max(range.bottom, srcPort.GetBottom());
                    p.WrittenVIP = true;
                }
            }
            return range;
        }

        /// <summary>
        /// VIPを描く。
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        /// <param name="range"></param>
        private void PutVIP(CShostList.HostObjectCS host, CShostList.PortObjectCS port, Range range)
        {
            // The label reads "VIP: " + VIPIP and sits one cell outside the group's bounds on side
            // oldPlace, centred along it. For side 1 with bounds top 200, left 100 and right 300,
            // its bottom goes to 188 and its centre X to 200. Other oldPlace values leave it where
            // MakeVIP created it.
            var newShape = ExPowerPoint.MakeVIP(wSheet, GCN.VIP + port.SrcPortName, "VIP: " + port.VIPIP);
            switch (port.oldPlace)
            {
                case 1:
                    newShape.SetBottom(range.top - OneCellHeight);
                    newShape.SetCenterX((range.left + range.right) / 2);
                    break;
                case 2:
                    newShape.SetTop(range.bottom + OneCellHeight);
                    newShape.SetCenterX((range.left + range.right) / 2);
                    break;
                case 3:
                    newShape.SetRight(range.left - OneCellWidth);
                    newShape.SetCenterY((range.top + range.bottom) / 2);
                    break;
                case 4:
                    newShape.SetLeft(range.right + OneCellWidth);
                    newShape.SetCenterY((range.top + range.bottom) / 2);
                    break;
            }
        }

        /// <summary>
        /// ログアップモードにてかなりの数の線を書くと、線と重なって見づらくなるために。一番右の端にノートまで移動させるメソッド
        /// </summary>
        private void AdjustNotePlace()
        {
            // Expects the GCN.NOTE_GROUP shape that GroupingNotes creates. The legend group is
            // moved so its right edge lines up with the rightmost shape that is neither a line nor
            // part of the legend.
            Microsoft.Office.Interop.PowerPoint.Shape note = ExPowerPoint.SearchShape(wSheet, GCN.NOTE_GROUP);
            float xMax = 0f;
            foreach (Microsoft.Office.Interop.PowerPoint.Shape s in wSheet.Shapes)
            {
                if (!s.Name.StartsWith(GCN.LINE) && !s.Name.StartsWith(GCN.ALL_NOTE))
                    if (s.Name.StartsWith(GCN.ALL))
                        if (xMax < s.GetRight()) xMax = s.GetRight();
            }
            note.SetRight(xMax);
        }

        /// <summary>
        /// Has no body, so for this canvas the adjustment step leaves the slide unchanged.
        /// </summary>
        protected override void AdjustCanvas()
        {
        }

        /// <summary>
        /// オブジェクトが破壊されるときにDisposeを呼び出す。
        /// </summary>
        ~CanvasPowerPoint()
        {
            // Calls Dispose when the object is finalized. Because of the disposable guard, this
            // does nothing after an explicit Dispose or after Visible.
            Dispose();
        }
    }
}
