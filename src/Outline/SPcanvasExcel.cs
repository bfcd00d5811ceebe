/*
 * Draws a network outline as shapes on an Excel worksheet, using a Microsoft Excel Application
 * this object creates and later shuts down. OpenBook must run first, because it sets WB and WS,
 * which every other member uses. PlaceObject then adds host, network and port shapes under fixed
 * name prefixes. ConnectObject, MakeReGroup and SetZorder find those shapes again by name, so they
 * work only after PlaceObject. Open saves the workbook and shows it, and clears CanDispose so
 * Dispose leaves Excel running. ActionDispose releases the worksheet, the workbook and the
 * application, in that order.
 */
namespace NetworkDesignAutomation.Outline
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;

    using static NetworkDesignAutomation.Common.GLN;
    using static NetworkDesignAutomation.Common.CEM;
    using static NetworkDesignAutomation.Extensions.ExExcel;

    using static NetworkDesignAutomation.Property.cfg;
    using static NetworkDesignAutomation.Extensions.ExtensionsExcelShape;
    using static NetworkDesignAutomation.Topology.GCN;
    using static NetworkDesignAutomation.Common.ColorExtentions;

    using static NetworkDesignAutomation.UI.MDB;

    using NetworkDesignAutomation.Extensions;
    using NetworkDesignAutomation.Topology;

    internal class SPcanvasExcel : BsOutlineCanvas
    {
        public static int Shrink = 1;
        private Microsoft.Office.Interop.Excel.Application excelApp;
        private Microsoft.Office.Interop.Excel.Workbook WB;
        private Microsoft.Office.Interop.Excel.Worksheet WS;

        public SPcanvasExcel(CShostList HostList) : base(HostList)
        {
            // This instance is owned by this object and released
            // only in ActionDispose.
            excelApp = new Microsoft.Office.Interop.Excel.Application();

        }

        /// <summary>
        /// Wbの更新、表示はExcel独自の動作なので特に処理は無い
        /// </summary>
        public override void Open()
        {
            // The workbook is saved before Excel is shown, so the drawn outline is already on disk
            // when the user sees it.
            WB.Save();
            Visible();
            // Clearing CanDispose hands the open Excel window to the user: a later Dispose then
            // returns without closing or releasing anything.
            CanDispose = false;
        }

        public override void Dispose()
        {
            // Excel is released only while CanDispose is true; once Open has cleared it, the
            // workbook and the application stay alive.
            if (!CanDispose)
            {
                return;
            }
            ActionDispose();
        }

        /// <summary>
        /// ファイルを開く。既に開かれている場合はそれを取得する。
        /// </summary>
        /// <returns>0=成功, それ以下=失敗</returns>
        protected override int OpenBook()
        {
            // A null result means the file could not be opened, so no sheet is looked for and
            // CannotOpenFile is returned. A null sheet gives FailAction. Only 0 means both WB and
            // WS are ready.
            WB = ExExcel.GetWorkBook(excelApp, fileName);
            if (WB == null)
            {
                return CannotOpenFile;
            }

            WS = GetSheet();
            if (WS == null)
            {
                return FailAction;
            }
            return 0;
        }

        /// <summary>
        /// Wb内でシート名が既に作られているかどうかを確かめる関数
        /// </summary>
        private Microsoft.Office.Interop.Excel.Worksheet GetSheet()
        {
            dynamic sh;
            // A sheet is matched by comparing its name exactly with sheetName. The first match is
            // reused and no new sheet is added.
            foreach (Microsoft.Office.Interop.Excel.Worksheet i in WB.Sheets)
            {
                if (sheetName == i.Name)
                {
                    foreach (Microsoft.Office.Interop.Excel.Shape j in i.Shapes)
                    {
                        // Every shape whose name starts with the GCN.ALL prefix is deleted, so a
                        // rerun on the same sheet starts from an empty drawing instead of adding a
                        // second set of shapes with the same names.
                        if (j.Name.StartsWith(GCN.ALL))
                        {
                            j.Delete();
                        }
                    }
                    AdjustWorkSheet(i);
                    return i;
                }
            }
            // When no sheet has the wanted name, a new one is added and named sheetName, and it
            // gets the same cell sizing as a reused sheet.
            sh = WB.Worksheets.Add();
            sh.Name = sheetName;
            AdjustWorkSheet(sh);
            return sh;
        }

        /// <summary>
        /// Excel特有のシートの大きさを調整
        /// </summary>
        private void AdjustWorkSheet(Microsoft.Office.Interop.Excel.Worksheet sh)
        {
            // All columns are narrowed first, because cell A1 is measured after this line and its
            // width reflects the new column width.
            sh.Cells.ColumnWidth = 2;
            Microsoft.Office.Interop.Excel.Range oneCell = sh.Cells[1, 1];

            // The measured size of one cell, in points, is kept in the inherited OneCellWidth and
            // OneCellHeight.
            this.OneCellWidth = (float)oneCell.Width;
            this.OneCellHeight = (float)oneCell.Height;
        }

        /// <summary>
        /// 実際にbackCanvas上にオブジェクトは配置する関数
        /// </summary>
        protected override void PlaceObject()
        {
            foreach (var i in hostList.list)
            {

                // An ObjType of 0 is drawn as a host. Any other value is drawn as a network bar.
                if (i.ObjType == 0)
                {
                    PutHostObject(i);
                }
                else
                {
                    PutNetObject(i);
                }

                foreach (var port in i.PortDetail)
                {
                    // A port flagged IsBeginCrowded gets two markers (the port and its
                    // CROWDED_PORT twin) so its line can bend through an extra point. Other ports
                    // get a single marker.
                    if (port.IsBeginCrowded == true)
                    {
                        PutCrowdedPort(i, port);
                    }
                    else
                    {

                        PutPortObject(i, port);
                    }
                }
            }
        }
        /// <summary>
        /// ホスト（通常+WAN）オブジェクト配置する関数
        /// </summary>
        private void PutHostObject(CShostList.HostObjectCS host)
        {
            // A WAN host becomes two shapes: a host shape with no text, and an oval named with the
            // WAN prefix that carries the display name. MakeReGroup later groups the two.
            if (GetIsWAN(host.Type))
            {
                // The oval's Place is built before COM.SetWanTypeSize and the host shape's Place
                // after it, so each shape is placed from host data as it stands at that point.
                Topology.Place wanPlace = new Topology.Place(host);
                COM.SetWanTypeSize(host);
                Topology.Place hostPlace = new Topology.Place(host);
                ExExcel.MakeObject(WS, HOST + host.hostName, "", GetObjConnerExcel(host.Type), host.Type, hostPlace);
                ExExcel.MakeObject(WS, WAN + host.hostName, host.OutlineDisplayName, Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval, host.Type, wanPlace);
            }
            else
            {
                Topology.Place place = new Topology.Place(host);
                // Host types whose corner setting is Ushape or RevUshape are drawn by MakeUshape.
                // Every other type gets a single shape whose style comes from GetObjConnerExcel.
                if (NetworkDesignAutomation.Property.cfg.GetCorner(host.Type) == Ushape || NetworkDesignAutomation.Property.cfg.GetCorner(host.Type) == RevUshape)      //U字型グループ
                {
                    ExExcel.MakeUshape(WS, HOST + host.hostName, host.OutlineDisplayName, host.Type, place);
                }
                else
                {
                    ExExcel.MakeObject(WS, HOST + host.hostName, host.OutlineDisplayName, GetObjConnerExcel(host.Type), host.Type, place);

                }
            }
        }

        /// <summary>
        /// backCanvas上にNetworkObjectを配置するための関数
        /// </summary>
        /// <param name="Host">対象のホストデータ</param>
        private void PutNetObject(CShostList.HostObjectCS Host)
        {
            // A network is drawn as two small end squares (names ending in NETL and NETR), a thick
            // straight connector between them named with the bare host name, and a name label
            // (NETN) above.
            Microsoft.Office.Interop.Excel.Shape[] shape = PutNetShape(Host);

            shape[0].Name = HOST + Host.hostName + NETL;
            shape[1].Name = HOST + Host.hostName + NETR;

            shape[0].Fill.ForeColor.RGB = Color.White.ToArgb();        //網掛けを白に塗りつぶし
            shape[0].Line.ForeColor.RGB = Color.Black.ToArgb();
            shape[1].Fill.ForeColor.RGB = Color.White.ToArgb();        //網掛けを白に塗りつぶし
            shape[1].Line.ForeColor.RGB = Color.Black.ToArgb();

            Microsoft.Office.Interop.Excel.Shape cr = WS.Shapes.AddConnector(Microsoft.Office.Core.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
            cr.Name = HOST + Host.hostName;
            // The connector is attached to connection site 1 of both end squares, and
            // RerouteConnections then lets Excel choose the best sites between them.
            cr.ConnectorFormat.EndConnect(shape[0], 1);
            cr.ConnectorFormat.BeginConnect(shape[1], 1);
            cr.RerouteConnections();

            cr.Line.ForeColor.RGB = Color.Black.ToArgb();
            cr.Line.Weight = 3;

            Microsoft.Office.Interop.Excel.Shape label = WS.Shapes.AddLabel(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 1, 1, 1, 1);
            label.TextFrame2.TextRange[-1, -1].Text = Host.hostName;
            label.Name = HOST + Host.hostName + NETN;
            label.TextFrame2.AutoSize = Microsoft.Office.Core.MsoAutoSize.msoAutoSizeShapeToFitText;
            label.TextFrame2.WordWrap = Microsoft.Office.Core.MsoTriState.msoFalse;


            label.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
            label.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.Black.ToArgb();      //文字を黒く
            // The label font is five points larger than the configured object font size.
            label.TextFrame2.TextRange.Font.Size = (float)(NetworkDesignAutomation.Property.cfg.data.ObjFontSize + 5);

            float width = label.Width;
            float height = label.Height;

            // The label is centred over the host. For example, fleft 100, fwidth 60 and a label
            // width of 40 give Left = 100 + 30 - 20 = 110.
            label.Left = Host.fleft + Host.fwidth / 2 - width / 2;           //文字の中心をホストの幅の真ん中に持ってくる
            // The label's bottom sits on the top edge of the first end square.
            label.Top = shape[0].Top - height;                      //真上に表示

        }

        /// <summary>
        /// メッシュ上にPortを配置する関数
        /// </summary>
        /// <param name="host">対象のホストデータ</param>
        /// <param name="port">ポートのデータ</param>
        private void PutPortObject(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
        {
            // Port markers are 1x1 points. They act only as named anchors for the connectors that
            // ConnectObject attaches later.
            Microsoft.Office.Interop.Excel.Shape element = ExExcel.MakePort(WS, port.SrcPortName);
            element.Width = 1;
            element.Height = 1;
            // A detour port is pinned to a host edge rather than to its own coordinates: in
            // vertical layout it goes on the bottom edge at the port's x, otherwise on the right
            // edge at the port's y.
            if (port.IsDetour)
            {
                if (NetworkDesignAutomation.Property.cfg.data.IsVirtical)
                {
                    element.SetCenterY(host.fbottom);
                    element.SetCenterX(port.bX);
                }
                else
                {
                    element.SetCenterY(port.bY);
                    element.SetCenterX(host.fright);
                }
            }
            else
            {
                element.SetCenterY(port.bY);
                element.SetCenterX(port.bX);
            }
        }

        /// <summary>
        /// 混雑したポートを配置する関数
        /// </summary>
        /// <param name="host">対象のホストデータ</param>
        /// <param name="port">ポートのデータ</param>
        private void PutCrowdedPort(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
        {
            Microsoft.Office.Interop.Excel.Shape el1 = ExExcel.MakePort(WS, port.SrcPortName);
            Microsoft.Office.Interop.Excel.Shape el2 = ExExcel.MakePort(WS, CROWDED_PORT + port.SrcPortName);
            el1.Width = 1;
            el1.Height = 1;
            el2.Width = 1;
            el2.Height = 1;
            // On a network (ObjType 1), the first marker is spaced along the side recorded in
            // oldPlace. On a host, the CROWDED_PORT twin takes the port's own coordinates and the
            // first marker is moved onto the host edge chosen by Position.
            if (host.ObjType == 1)
            {
                DefineNetPortPlace(el1, port, host);
            }
            else
            {
                el2.SetCenterX(port.bX);    //一つ目じゃない方を配置
                el2.SetCenterY(port.bY);    //一つ目じゃない方を配置
                DefineCrowdedPortPlace(el1, port, host);
            }
        }

        /// <summary>
        /// ネットワークの見た目を配置する関数
        /// </summary>
        /// <param name="host">対象のホストデータ</param>
        /// <returns></returns>
        private Microsoft.Office.Interop.Excel.Shape[] PutNetShape(CShostList.HostObjectCS host)
        {

            // For a vertical network, the end squares sit on the left and right edges at half
            // height. Otherwise they sit on the top and bottom edges at half width.
            if (host.IsVirtical)
            {
                // Each square is created as 7x7 at (1,1) and then moved, so only its centre is set
                // from host data.
                Microsoft.Office.Interop.Excel.Shape shape1 = WS.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 1, 1, 7, 7);

                shape1.SetCenterX(host.fleft);
                shape1.SetCenterY(host.ftop + host.fheight / 2);      //Controlで決めたポートの横真ん中に配置

                Microsoft.Office.Interop.Excel.Shape shape2 = WS.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 1, 1, 7, 7);

                shape2.SetCenterX(host.fright);
                shape2.SetCenterY(host.ftop + host.fheight / 2);      //Controlで決めたポートの横真ん中に配置

                return new Microsoft.Office.Interop.Excel.Shape[2] { shape1, shape2 };
            }
            else
            {
                Microsoft.Office.Interop.Excel.Shape shape1 = WS.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 1, 1, 7, 7);

                shape1.SetCenterX(host.fleft + host.fwidth / 2);
                shape1.SetCenterY(host.ftop);

                Microsoft.Office.Interop.Excel.Shape shape2 = WS.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 1, 1, 7, 7);
                shape2.SetCenterX(host.fleft + host.fwidth / 2);
                shape2.SetCenterY(host.fbottom);


                return new Microsoft.Office.Interop.Excel.Shape[2] { shape1, shape2 };
            }
        }

        /// <summary>
        /// 値をベースにして最後にオブジェクトグループにする処理
        /// </summary>
        protected override void MakeReGroup()
        {
            // Only WAN hosts are grouped. The scan of the sheet's shapes stops as soon as both
            // named shapes are found, and if either is missing no group is made.
            Action<CShostList.HostObjectCS> makeGrouping = delegate (CShostList.HostObjectCS host)
            {

                if (!GetIsWAN(host.Type))
                {   //WANのみの処理
                    return;
                }
                Microsoft.Office.Interop.Excel.Shape pcShape = null;
                Microsoft.Office.Interop.Excel.Shape wanShape = null;
                foreach (Microsoft.Office.Interop.Excel.Shape i in WS.Shapes)
                {
                    // The shape named with the HOST prefix is kept in wanShape and the one named
                    // with the WAN prefix in pcShape. Both go into a single group named with the
                    // WANG prefix.
                    if (i.Name == (HOST + host.hostName))
                    {
                        wanShape = i;
                    }
                    else if (i.Name == (WAN + host.hostName))
                    {
                        pcShape = i;
                    }
                    if (wanShape != null && pcShape != null)
                    {
                        break;
                    }
                }
                if (wanShape != null && pcShape != null)
                {
                    ExtensionsExcelShape.Grouping(WS, WANG + host.hostName, new Microsoft.Office.Interop.Excel.Shape[] { wanShape, pcShape });
                }
            };
            foreach (var host in hostList.list)
            {
                makeGrouping(host);
            }
        }
        /// <summary>
        /// オブジェクト配置終了後の重ね順を操作したかったらこれを用いる
        /// </summary>
        protected override void SetZorder()
        {
            foreach (var host in hostList.list)
            {
                // For each WAN host, the oval named with the WAN prefix is brought to the front so
                // that it is drawn above its host shape.
                if (GetIsWAN(host.Type))
                {
                    ExtensionsExcelShape.SearchShape(WS, WAN + host.hostName).ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoBringToFront);
                }
            }
        }

        /// <summary>
        /// Excelアプリケーションを表示
        /// </summary>
        private void Visible()
        {
            // ScreenUpdating is turned back on before showing Excel, so the sheet is drawn when
            // the window appears.
            excelApp.ScreenUpdating = true;
            excelApp.Visible = true;
            if (WS != null)
            {
                WS.Activate();
            }
        }

        /// <summary>
        /// ExcelのAppRelease用の関数
        /// </summary>
        private void ActionDispose()
        {
            // Each object is released inside its own try block. An error is swallowed unless
            // testFlag or DebugFlag is set, so a failure on one object does not stop the release
            // of the others.
            if (WS != null)
            {
                try
                {
                    if (Marshal.IsComObject(WS)) Marshal.ReleaseComObject(WS);
                }
                catch (Exception)
                {
                    if (testFlag || DebugFlag)
                    {
                        throw;
                    }
                }
                finally
                {
                    // The field is set to null in finally, so a second call skips an object that
                    // was already handled, even if its release failed.
                    WS = null;
                }
            }

            if (WB != null)
            {
                try
                {
                    // Close(true) saves any pending changes before the workbook reference is
                    // released.
                    WB.Close(true);
                    if (Marshal.IsComObject(WB)) Marshal.ReleaseComObject(WB);
                }
                catch (Exception)
                {
                    if (testFlag || DebugFlag)
                    {
                        throw;
                    }
                }
                finally
                {
                    WB = null;
                }
            }

            if (excelApp != null)
            {
                try
                {
                    // Excel is told to quit before its last reference is released.
                    excelApp.Quit();
                    if (Marshal.IsComObject(excelApp)) Marshal.ReleaseComObject(excelApp);
                }
                catch (Exception)
                {
                    if (testFlag || DebugFlag)
                    {
                        throw;
                    }
                }
                finally
                {
                    excelApp = null;
                }
            }
            // A forced collection finalises any COM wrappers still held by the runtime.
            GC.Collect();
        }


        /// <summary>
        /// オブジェクト同士を結ぶ関数
        /// </summary>
        protected override void ConnectObject()
        {
            // Cnt counts only the links actually drawn, so connector names run without gaps (LINE
            // prefix plus 0, 1, 2 and so on).
            int Cnt = 0;
            System.Collections.Generic.List<string> SrcPortList = new System.Collections.Generic.List<string>();      //繋ぐ線同士をマーキングしておかないと再度繋ぐ線を作るから
            foreach (CShostList.HostObjectCS host in hostList.list)
            {
                foreach (CShostList.PortObjectCS port in host.PortDetail)
                {
                    // Both ends of a link are recorded, so the same link seen from the other host
                    // is skipped. For example, after A->B adds A and B, a later B->A is not drawn
                    // again because B is already in the list.
                    if (!SrcPortList.Contains(port.SrcPortName) && !SrcPortList.Contains(port.DstPortName))
                    {
                        SrcPortList.Add(port.SrcPortName);
                        SrcPortList.Add(port.DstPortName);
                        // A link is routed through a crowded marker when either end is crowded.
                        // Otherwise it is a single connector.
                        if (port.IsBeginCrowded || port.IsEndCrowded)
                        {
                            ConnectCrowdedPort(port, Cnt);
                        }
                        else
                        {
                            ConnectNormalPort(port, Cnt);
                        }
                        Cnt++;
                    }
                }
            }
        }

        /// <summary>
        /// 通常ポートの接続関数
        /// </summary>
        /// <param name="Port">どのPortとどのPortを結ぶか</param>
        private void ConnectNormalPort(CShostList.PortObjectCS Port, int Cnt)
        {
            Microsoft.Office.Interop.Excel.Shape Src = ExtensionsExcelShape.SearchShape(WS, Port.SrcPortName);
            Microsoft.Office.Interop.Excel.Shape Dst = ExtensionsExcelShape.SearchShape(WS, Port.DstPortName);
            // When either port marker is missing, this link is skipped silently and no connector
            // is added.
            if (Src == null || Dst == null)
            {
                return;
            }
            // The X of the returned point is the connection site on Src and the Y is the site on
            // Dst. The connector begins at Dst and ends at Src.
            Point sitePoint = GetConnectionSite(Src, Dst, Port.IsDetour);
            Microsoft.Office.Interop.Excel.Shape Connector;
            if (Port.IsDetour)
            {
                // Detour links use an elbow connector. Its first adjustment is set from DetourH
                // below to move the bend.
                Connector = WS.Shapes.AddConnector(Microsoft.Office.Core.MsoConnectorType.msoConnectorElbow, 1, 1, 1, 1);
            }
            else
            {
                Connector = WS.Shapes.AddConnector(Microsoft.Office.Core.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
            }
            Connector.ConnectorFormat.EndConnect(Src, sitePoint.X);
            Connector.ConnectorFormat.BeginConnect(Dst, sitePoint.Y);
            Connector.Name = LINE + Cnt.ToString();

            //線の太さを変更
            int LineWeight = GetLineWeight(Port.Category1, Port.Category2, Port.Speed);
            Connector.Line.Weight = LineWeight;
            Connector.Line.ForeColor.RGB = GetLineColor(Port.Category1, Port.Category2, Port.Speed).ExcelArgb();
            if (Port.IsDetour)
            {
                Connector.Adjustments[1] = Port.DetourH;
            }

            //線のスタイルを変更
            Connector.SetLineStyle(GetStyle(Port.Category1, Port.Category2, Port.Speed));

            // Final routing of the connector is left to ExExcel.Routing, which gets the chosen
            // sites and the link index.
            ExExcel.Routing(WS, Port, Src, Dst, sitePoint, Cnt);
        }

        /// <summary>
        /// 混雑したポートの接続関数
        /// </summary>
        /// <param name="Port">接続したい２ポートの情報</param>
        private void ConnectCrowdedPort(CShostList.PortObjectCS Port, int Cnt)
        {
            Microsoft.Office.Interop.Excel.Shape Src = ExtensionsExcelShape.SearchShape(WS, Port.SrcPortName);
            Microsoft.Office.Interop.Excel.Shape Dst = ExtensionsExcelShape.SearchShape(WS, Port.DstPortName);
            Microsoft.Office.Interop.Excel.Shape Crd;
            if (Port.IsBeginCrowded)
            {
                // The crowded marker is looked up on whichever end is crowded, with the source end
                // tried first.
                Crd = ExtensionsExcelShape.SearchShape(WS, CROWDED_PORT + Port.SrcPortName);
            }
            else
            {
                Crd = ExtensionsExcelShape.SearchShape(WS, CROWDED_PORT + Port.DstPortName);
            }
            // Unlike a normal link, a missing shape here throws ArgumentException instead of being
            // skipped.
            if (Src == null || Dst == null || Crd == null)
            {
                throw new ArgumentException();
            }
            // The link is split into two straight connectors, Src to Crd and Crd to Dst, each with
            // its own sites. They are named with the "_1" and "_2" suffixes, and both get the same
            // weight, colour and style.
            Point sitePointS = GetConnectionSite(Src, Crd, false);
            Point sitePointD = GetConnectionSite(Crd, Dst, false);
            Microsoft.Office.Interop.Excel.Shape ConnectorS = WS.Shapes.AddConnector(Microsoft.Office.Core.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
            Microsoft.Office.Interop.Excel.Shape ConnectorD = WS.Shapes.AddConnector(Microsoft.Office.Core.MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
            ConnectorS.ConnectorFormat.EndConnect(Src, sitePointS.X);
            ConnectorS.ConnectorFormat.BeginConnect(Crd, sitePointS.Y);
            ConnectorD.ConnectorFormat.EndConnect(Crd, sitePointD.X);
            ConnectorD.ConnectorFormat.BeginConnect(Dst, sitePointD.Y);
            ConnectorS.Name = LINE + Cnt.ToString() + "_1";
            ConnectorD.Name = LINE + Cnt.ToString() + "_2";
            //線の太さを変更
            int LineWeight = GetLineWeight(Port.Category1, Port.Category2, Port.Speed);
            ConnectorS.Line.Weight = LineWeight;
            ConnectorD.Line.Weight = LineWeight;
            //線の色を変更
            ConnectorS.Line.ForeColor.RGB = GetLineColor(Port.Category1, Port.Category2, Port.Speed).ExcelArgb();
            ConnectorD.Line.ForeColor.RGB = GetLineColor(Port.Category1, Port.Category2, Port.Speed).ExcelArgb();
            ConnectorS.SetLineStyle(GetStyle(Port.Category1, Port.Category2, Port.Speed));
            ConnectorD.SetLineStyle(GetStyle(Port.Category1, Port.Category2, Port.Speed));
            ExExcel.CrowdedRouting(WS, Port, Src, Dst, Crd, sitePointS, sitePointD, Cnt);
        }

        /// <summary>
        /// ShapeからShapeの接続位置を検索する関数
        /// </summary>
        /// <param name="shp1">どっちのShapeから</param>
        /// <param name="shp2">どっちのShapeまで</param>
        private Point GetConnectionSite(Microsoft.Office.Interop.Excel.Shape shp1, Microsoft.Office.Interop.Excel.Shape shp2, bool isDetour)
        {
            // The result pairs a site on shp1 (X) with a site on shp2 (Y). Detour links use fixed
            // pairs: (3,3) in vertical layout and (4,4) otherwise.
            Point point = new Point(0, 0);
            //迂回の場合は、
            if (isDetour && NetworkDesignAutomation.Property.cfg.data.IsVirtical)
            {
                point.X = 3;
                point.Y = 3;
            }
            else if (isDetour)
            {
                point.X = 4;
                point.Y = 4;
            }
            else if (ExtensionsExcelShape.GetBottom(shp1) > ExtensionsExcelShape.GetTop(shp2) && ExtensionsExcelShape.GetTop(shp1) < ExtensionsExcelShape.GetBottom(shp2)) //同じ高さかチェック ※同じ高さの時は横接続の左右の形状を上下にも影響させる（横接続の2構成）
            {
                // With vertical overlap, the pair is (4,2) when shp1 lies fully to the left of
                // shp2, and (2,4) otherwise.
                if (ExtensionsExcelShape.GetRight(shp1) < ExtensionsExcelShape.GetLeft(shp2))     //ホストHost1の方が左ならば
                {
                    point.X = 4;
                    point.Y = 2;
                }
                else
                {
                    point.X = 2;
                    point.Y = 4;
                }
            }
            else if (ExtensionsExcelShape.GetTop(shp1) > ExtensionsExcelShape.GetBottom(shp2))   //shp2の方が上にある場合
            {
                point.X = 1;  //Host1は下から
                point.Y = 3;  //Host2は上へ
            }
            else                        //shp2の方が下にある場合
            {
                point.X = 3;
                point.Y = 1;
            }
            return point;
        }

        /// <summary>
        /// 混雑したポートの配置候補を決める一連
        /// </summary>
        private void DefineCrowdedPortPlace(Microsoft.Office.Interop.Excel.Shape shp, CShostList.PortObjectCS port, CShostList.HostObjectCS host)
        {
            //0を上に、1を下に、2を左に、3を右
            if (port.Position == 0 || port.Position == 11 || (!NetworkDesignAutomation.Property.cfg.data.IsVirtical && (port.Position == 21 || port.Position == 23)))   //上に置く
            {
                // The marker is aligned to the inside of the edge (its top on the host top, or its
                // bottom, left or right on that edge) and centred on the port's other coordinate.
                shp.Top = host.ftop;
                shp.SetCenterX(port.bX);
            }
            else if (port.Position == 1 || port.Position == 10 || (!NetworkDesignAutomation.Property.cfg.data.IsVirtical && (port.Position == 20 || port.Position == 22)))    //下に置く
            {
                shp.SetBottom(host.fbottom);
                shp.SetCenterX(port.bX);
            }
            else if (port.Position == 2 || port.Position == 13 || (NetworkDesignAutomation.Property.cfg.data.IsVirtical && (port.Position == 22 || port.Position == 23)))   //左に置く
            {
                shp.SetCenterY(port.bY);
                shp.Left = host.fleft;
            }
            else if (port.Position == 3 || port.Position == 12 || (NetworkDesignAutomation.Property.cfg.data.IsVirtical && (port.Position == 20 || port.Position == 21)))   //右に置く
            {
                shp.SetCenterY(port.bY);
                shp.SetRight(host.fright);
            }
            else
            {
                // Any other Position code throws, with the code in the message.
                throw new ArgumentException(String.Format("error on {0}", port.Position));
            }
        }

        /// <summary>
        /// ネットワークのポートの配置場所とそれがいくつ有るのかを元に配置場所を決める関数
        /// </summary>
        /// <param name="shp">配置するポートのオブジェクト</param>
        /// <param name="port">情報のあるポートデータ</param>
        private void DefineNetPortPlace(Microsoft.Office.Interop.Excel.Shape shp, CShostList.PortObjectCS port, CShostList.HostObjectCS Host)
        {
            // Each spacing divides a host dimension into one more part than there are ports on
            // that side. For example, fwidth 80 with 3 up ports gives a step of 20, so placeIndex
            // 2 is centred at fleft + 40.
            float stepW = Host.fwidth / (Host.upPortCnt + 1);
            float stepH = Host.fwidth / (Host.downPortCnt + 1);

            float stepRH = Host.fheight / (Host.leftPortCnt + 1);

            float stepRW = Host.fheight / (Host.rightPortCnt + 1);
            //0を上に、1を下に、2を左に、3を右

            if (port.oldPlace == 1)        //上に置く
            {
                shp.SetCenterY(Host.ftop);
                shp.SetCenterX(Host.fleft + stepW * (port.placeIndex));
            }
            else if (port.oldPlace == 2)   //下に置く
            {
                shp.SetCenterY(Host.fbottom);
                shp.SetCenterX(Host.fleft + stepH * (port.placeIndex));
            }
            else if (port.oldPlace == 3)   //左に置く
            {
                shp.SetCenterY(Host.ftop + stepRH * (port.placeIndex));   //TopにStepHの値を足して、間隔を調整して開ける
                shp.SetCenterX(Host.fleft + Host.fwidth / 2);
            }
            else   //右に置く
            {
                shp.SetCenterY(Host.ftop + stepRW * (port.placeIndex));
                shp.SetCenterX(Host.fleft + Host.fwidth / 2);
            }
        }
    }
}
