/*
 * Draws a network outline onto one PowerPoint slide through COM interop. OpenBook opens the
 * presentation and finds or creates the target slide. PlaceObject turns each host into shapes and
 * each port into a 1x1 point shape, all named from host and port names. ConnectObject then looks
 * those shapes up by name and joins them with connectors, and MakeReGroup and SetZorder also work
 * by name. The PowerPoint application, presentation and slide are held in fields that every step
 * shares, so OpenBook must succeed before any drawing step; Open reopens the file visibly and
 * stops Dispose from releasing anything.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Topology;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;


namespace NetworkDesignAutomation.Outline
{
    /// <summary>
    /// Overrides the BsOutlineCanvas steps with PowerPoint drawing and keeps the COM objects alive
    /// from construction until ActionDispose releases them.
    /// </summary>
    public class SpCanvasPpt : BsOutlineCanvas
    {
        //----------------------------------------------------
        //field-member
        //----------------------------------------------------
        private Microsoft.Office.Interop.PowerPoint.Application PptApp;
        /// <summary>
        /// Set in OpenBook, replaced by the reopened presentation in Visible, and saved, closed and
        /// released in ActionDispose.
        /// </summary>
        private Presentation WB;
        /// <summary>
        /// Slide returned by GetSheet; every shape and connector is added here, so it must be set
        /// before any placing or connecting method runs.
        /// </summary>
        private Slide WS;


        //----------------------------------------------------
        //method-member
        //----------------------------------------------------
        public SpCanvasPpt(CShostList HostList) : base(HostList)
        {
            // The PowerPoint instance starts as soon as the canvas is built and is only quit in
            // ActionDispose, so it stays alive if that never runs.
            PptApp = new Microsoft.Office.Interop.PowerPoint.Application();
        }


        /// <summary>
        /// いつ展開しても、図形選択されていない状態にするために CanDisposeプロパティをfalse
        /// </summary>
        public override void Open()
        {
            // Saves first so that Visible, which closes and reopens the file, shows what was
            // drawn; clearing CanDispose makes later Dispose calls do nothing and leaves
            // PowerPoint open for the user.
            WB.Save();
            Visible();
            CanDispose = false;
        }


        public override void Dispose()
        {
            // After Open has run, nothing is saved, closed or released here.
            if (!CanDispose) return;
            ActionDispose();
        }


        protected override int OpenBook()
        {
            // Returns CEM.CannotOpenFile when no presentation is obtained, CEM.FailAction when no
            // slide is obtained, and 0 on success.
            WB = WB = ExPowerPoint.GetWorkBook(PptApp, fileName);
            if (WB == null) return CEM.CannotOpenFile;
            WS = GetSheet();
            if (WS == null) return CEM.FailAction;
            return 0;
        }


        /// <summary>
        /// Matches slides by Name against sheetName, so a rerun redraws on the same slide after
        /// clearing it; if none match, a blank slide is appended, e.g. index 4 when the
        /// presentation has 3 slides.
        /// </summary>
        private Slide GetSheet()
        {
            // 指定したワークシートを探す
            foreach (Microsoft.Office.Interop.PowerPoint.Slide sheet in WB.Slides)
            {
                // 見つかったら、そのシート
                if (sheetName == sheet.Name)
                {
                    // シート上の無関係の図形を削除
                    List<Microsoft.Office.Interop.PowerPoint.Shape> OList = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    // Only shapes whose names start with GCN.ALL are removed, so anything else a
                    // user put on the slide is kept.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in sheet.Shapes)
                    {
                        if (shape.Name.StartsWith(GCN.ALL)) OList.Add(shape);
                    }
                    // Shapes are collected first and deleted afterwards so the Shapes collection
                    // is not changed while it is being enumerated.
                    OList.ForEach(shape => shape.Delete());
                    return sheet;
                }
            }
            // 見つからなかったら、新規にシートを作る
            var newSheet = WB.Slides.Add(WB.Slides.Count + 1, PpSlideLayout.ppLayoutBlank);
            // Naming the new slide lets the loop above find it on the next run.
            newSheet.Name = sheetName;
            return newSheet;
        }


        protected override void PlaceObject()
        {
            // ObjType 0 becomes a host shape and any other value a label-type net line; then each
            // port becomes two shapes when IsBeginCrowded is set and one shape otherwise.
            foreach (var host in hostList.list)
            {
                if (host.ObjType == 0) { PutHostObject(host); }
                else { PutNetObject(host); }
                foreach (var port in host.PortDetail)
                {
                    if (port.IsBeginCrowded) { PutCrowdedPort(host, port); }
                    else { PutPortObject(host, port); }
                }
            }
        }


        /// <summary>
        /// ホスト、WANを生成する
        /// </summary>
        /// <param name="host"></param>
        private void PutHostObject(CShostList.HostObjectCS host)
        {
            // rect is built before SetWanTypeSize runs and place after it, so in the WAN branch
            // the two shapes come from the host as it stands before and after that call.
            var rect = new Place(host);

            // WAN特別処理
            if (cfg.GetIsWAN(host.Type))
            {
                // WANのサイズ設定を行う
                COM.SetWanTypeSize(host);
                var place = new Place(host);
                // A WAN host gets two shapes: the HOST-named one with no text and the WAN-named
                // oval with the display name. MakeReGroup groups this pair by those names, and
                // SetZorder brings the oval to the front.
                ExPowerPoint.MakeObject(WS, GCN.HOST + host.hostName, "", cfg.GetObjConnerExcel(host.Type), host.Type, place);
                ExPowerPoint.MakeObject(WS, GCN.WAN + host.hostName, host.OutlineDisplayName, MsoAutoShapeType.msoShapeOval, host.Type, rect);
            }
            // 角丸系は特別処理
            else if (cfg.GetCorner(host.Type) == GLN.Ushape || cfg.GetCorner(host.Type) == GLN.RevUshape)
            {
                // Hosts whose corner setting is Ushape or RevUshape are drawn by MakeUshape rather
                // than from a corner shape type.
                ExPowerPoint.MakeUshape(WS, GCN.HOST + host.hostName, host.OutlineDisplayName, host.Type, rect);
            }
            // 普通のsape はここで作る。
            else
            {
                ExPowerPoint.MakeObject(WS, GCN.HOST + host.hostName, host.OutlineDisplayName, cfg.GetObjConnerExcel(host.Type), host.Type, rect);
            }
        }


        /// <summary>
        /// ラベルタイプを生成する
        /// </summary>
        /// <param name="Host"></param>
        private void PutNetObject(CShostList.HostObjectCS Host)
        {
            // Element 0 is the top or left end square and element 1 the bottom or right one, as
            // PutNetShape orders them.
            var ShpArray = PutNetShape(Host);

            // ポート接続用の端点を作る
            ShpArray[0].Name = GCN.HOST + Host.hostName + GCN.NETL;
            ShpArray[1].Name = GCN.HOST + Host.hostName + GCN.NETL;
            ShpArray[0].Fill.ForeColor.RGB = Color.White.ToArgb();
            ShpArray[0].Line.ForeColor.RGB = Color.Black.ToArgb();
            ShpArray[1].Fill.ForeColor.RGB = Color.White.ToArgb();
            ShpArray[1].Line.ForeColor.RGB = Color.Black.ToArgb();

            // ネットワーク接続用のコネクタを配置する
            Microsoft.Office.Interop.PowerPoint.Shape ConnShp = WS.Shapes.AddConnector(MsoConnectorType.msoConnectorStraight, 1, 1, 1, 1);
            ConnShp.Name = GCN.HOST + Host.hostName;
            ConnShp.ConnectorFormat.EndConnect(ShpArray[0], 1);
            ConnShp.ConnectorFormat.BeginConnect(ShpArray[1], 1);
            ConnShp.RerouteConnections();
            ConnShp.Line.ForeColor.RGB = Color.Black.ToArgb();
            ConnShp.Line.Weight = 3f;

            // ラベルを配置する
            Microsoft.Office.Interop.PowerPoint.Shape LblShp = WS.Shapes.AddLabel(MsoTextOrientation.msoTextOrientationHorizontal, 1, 1, 1, 1);
            // The label text is the raw hostName, not OutlineDisplayName as host shapes use.
            LblShp.TextFrame2.TextRange[-1, -1].Text = Host.hostName;
            LblShp.Name = GCN.HOST + Host.hostName + GCN.NETN;
            LblShp.TextFrame2.WordWrap = MsoTriState.msoFalse;
            LblShp.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
            LblShp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.Black.ToArgb();
            // Passes ObjFontSize + 5 together with twice the host width and the host height to
            // SetFitFontSize.
            ExPowerPointShape.SetFitFontSize(LblShp, cfg.data.ObjFontSize + 5, Host.fwidth * 2, Host.fheight);
            LblShp.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
            // Width and height are read only after auto-sizing so the centring below uses the
            // fitted size.
            float wd = LblShp.Width;
            float ht = LblShp.Height;
            // Centres the label on the host, e.g. fleft 100, fwidth 40 and label width 30 give
            // Left 105; its top sits on the bottom of the second end square.
            LblShp.Left = Host.fleft + Host.fwidth / 2 - wd / 2;
            LblShp.Top = ExPowerPointShape.GetBottom(ShpArray[1]);
        }


        /// <summary>
        /// ラベルタイプのNet線を引く。
        /// </summary>
        /// <param name="host"></param>
        private Microsoft.Office.Interop.PowerPoint.Shape[] PutNetShape(CShostList.HostObjectCS host)
        {
            // Vertical: squares on the left and right edges at mid-height, giving a horizontal
            // line. Otherwise: both squares at the horizontal centre on the top and bottom edges,
            // e.g. fleft 100, fwidth 40, ftop 50, fbottom 150 gives (120,50) and (120,150).
            if (host.IsVirtical)
            {
                var shp1 = WS.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 1f, 1f, 7f, 7f);
                shp1.SetCenterX(host.fleft);
                shp1.SetCenterY(host.ftop + host.fheight / 2);
                var shp2 = WS.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 1f, 1f, 7f, 7f);
                shp2.SetCenterX(host.fright);
                shp2.SetCenterY(host.ftop + host.fheight / 2);
                return new Microsoft.Office.Interop.PowerPoint.Shape[] { shp1, shp2 };
            }
            else
            {
                var shp1 = WS.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 1f, 1f, 7f, 7f);
                shp1.SetCenterX(host.fleft + host.fwidth / 2);
                shp1.SetCenterY(host.ftop);
                var shp2 = WS.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 1f, 1f, 7f, 7f);
                shp2.SetCenterX(host.fleft + host.fwidth / 2);
                shp2.SetCenterY(host.fbottom);
                return new Microsoft.Office.Interop.PowerPoint.Shape[] { shp1, shp2 };
            }
        }


        /// <summary>
        /// ポートの作成
        /// </summary>
        /// <param name="port"></param>
        private void PutPortObject(CShostList.HostObjectCS Host, CShostList.PortObjectCS port)
        {
            // ポート用のシェイプを配置する
            var PortShp = ExPowerPoint.MakePort(WS, port.SrcPortName, "");
            // Ports are shrunk to 1x1 so that they act as connection points rather than visible
            // boxes.
            PortShp.Width = 1;
            PortShp.Height = 1;
            // A detour port sits on the host's bottom edge at bX when the layout is vertical, and
            // on its right edge at bY otherwise; other ports sit at (bX, bY).
            if (port.IsDetour)
            {
                if (cfg.data.IsVirtical)
                {
                    PortShp.SetCenterY(Host.fbottom);
                    PortShp.SetCenterX(port.bX);
                }
                else
                {
                    PortShp.SetCenterY(port.bY);
                    PortShp.SetCenterX(Host.fright);
                }
            }
            else
            {
                PortShp.SetCenterY(port.bY);
                PortShp.SetCenterX(port.bX);
            }
        }


        /// <summary>
        /// 密集回避用のPort
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        private void PutCrowdedPort(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
        {
            // Both shapes are always created so ConnectCrowdedPort can find them by name, the
            // detour one under the GCN.CROWDED_PORT prefix.
            var MainShp = ExPowerPoint.MakePort(WS, port.SrcPortName, "");
            var DetourShp = ExPowerPoint.MakePort(WS, GCN.CROWDED_PORT + port.SrcPortName, "");
            MainShp.Width = 1;
            MainShp.Height = 1;
            DetourShp.Width = 1;
            DetourShp.Height = 1;

            // NW(B)側のポート設置
            if (host.ObjType == 1)
            {
                DefineNetPortPlace(MainShp, port, host);
                return;
            }

            // 密集回避先のポート設置
            DetourShp.SetCenterX(port.bX);
            DetourShp.SetCenterY(port.bY);

            // 上下左右で回避先ポートのPutの方法を分ける。これはオブジェクトの配置場所がおおよそ固定なので
            DefineCrowdedPortPlace(MainShp, port, host);
        }


        /// <summary>
        /// 通常接続
        /// </summary>
        /// <param name="port"></param>
        /// <param name="Cnt"></param>
        private void ConnectNormalPort(CShostList.PortObjectCS port, int Cnt)
        {
            var beginShp = ExPowerPoint.SearchShape(WS, port.SrcPortName);
            var endShp = ExPowerPoint.SearchShape(WS, port.DstPortName);
            // With a missing end nothing is drawn, but ConnectObject still advances Cnt, so line
            // numbers can have gaps.
            if (beginShp == null || endShp == null) return;

            // 始終端の図形状の位置を特定し、コネクト元番号を求める
            Point sitePoint = GetConnectionSite(beginShp, endShp, port.IsDetour);

            Microsoft.Office.Interop.PowerPoint.Shape shpConnector = null;
            // Detour links use an elbow connector so that its bend can be set from DetourH; all
            // other links are straight.
            if (port.IsDetour)
            {
                shpConnector = WS.Shapes.AddConnector(MsoConnectorType.msoConnectorElbow, 1f, 1f, 1f, 1f);
            }
            else
            {
                shpConnector = WS.Shapes.AddConnector(MsoConnectorType.msoConnectorStraight, 1f, 1f, 1f, 1f);
            }

            // キャンバスにコネクタを置き、ポートを接続できるように設定する
            shpConnector.ConnectorFormat.EndConnect(beginShp, sitePoint.X);
            shpConnector.ConnectorFormat.BeginConnect(endShp, sitePoint.Y);
            // The connector is named GCN.LINE plus the count, e.g. Cnt 5 gives GCN.LINE + "5".
            shpConnector.Name = GCN.LINE + Cnt.ToString();

            // コネクタの太さ。３，２，１の三段階
            int LineWeight = cfg.GetLineWeight(port.Category1, port.Category2, port.Speed);
            shpConnector.Line.Weight = LineWeight;

            // コネクタのカラー設定
            shpConnector.Line.ForeColor.RGB = cfg.GetLineColor(port.Category1, port.Category2, port.Speed).ExcelArgb();

            // 回避すなわちDetourの値設定
            if (port.IsDetour)
            {
                // Sets the first adjustment of the elbow connector, which controls where it bends,
                // to DetourH; this runs only for elbow connectors.
                shpConnector.Adjustments[1] = port.DetourH;
            }

            // 線スタイル設定
            ExPowerPointShape.SetLineStyle(shpConnector, cfg.GetStyle(port.Category1, port.Category2, port.Speed));

            // ポートを接続し、ルーティングさせる
            ExPowerPoint.Routing(WS, port, beginShp, endShp, sitePoint, Cnt);
        }


        /// <summary>
        /// 密集回避用のポートに対する配線
        /// </summary>
        /// <param name="Port"></param>
        /// <param name="Cnt"></param>
        private void ConnectCrowdedPort(CShostList.PortObjectCS Port, int Cnt)
        {
            var MainShp = ExPowerPoint.SearchShape(WS, Port.SrcPortName);
            var EndShp = ExPowerPoint.SearchShape(WS, Port.DstPortName);
            Microsoft.Office.Interop.PowerPoint.Shape DetourShp = null;
            // A begin-crowded port uses a detour shape named from its source; otherwise, the
            // end-crowded case, the detour shape is named from its destination.
            if (Port.IsBeginCrowded)
                DetourShp = ExPowerPoint.SearchShape(WS, GCN.CROWDED_PORT + Port.SrcPortName);
            else
                DetourShp = ExPowerPoint.SearchShape(WS, GCN.CROWDED_PORT + Port.DstPortName);
            // Returns without drawing if any of the three shapes is missing.
            if (MainShp == null || EndShp == null || DetourShp == null) return;

            // メイン始点が上であれ、密集回避先は常に下からスタートする。
            Point connectSiteObj1 = GetConnectionSite(MainShp, DetourShp, false);
            Point connectSiteObj2 = GetConnectionSite(DetourShp, EndShp, false);

            // Two straight segments, main to detour and detour to end, named with "_1" and "_2"
            // suffixes and given the same weight, colour and style.
            Microsoft.Office.Interop.PowerPoint.Shape shpConnector1 = WS.Shapes.AddConnector(MsoConnectorType.msoConnectorStraight, 1f, 1f, 1f, 1f); ;
            Microsoft.Office.Interop.PowerPoint.Shape shpConnector2 = WS.Shapes.AddConnector(MsoConnectorType.msoConnectorStraight, 1f, 1f, 1f, 1f); ;

            // キャンバスにコネクタを置き、ポートを接続できるように設定する
            shpConnector1.ConnectorFormat.EndConnect(MainShp, connectSiteObj1.X);
            shpConnector1.ConnectorFormat.BeginConnect(DetourShp, connectSiteObj1.Y);
            shpConnector2.ConnectorFormat.EndConnect(DetourShp, connectSiteObj2.X);
            shpConnector2.ConnectorFormat.BeginConnect(EndShp, connectSiteObj2.Y);
            shpConnector1.Name = GCN.LINE + Cnt.ToString() + "_1";
            shpConnector2.Name = GCN.LINE + Cnt.ToString() + "_2";

            // コネクタの太さ。３，２，１の三段階
            int LineWeight = cfg.GetLineWeight(Port.Category1, Port.Category2, Port.Speed);
            shpConnector1.Line.Weight = LineWeight;
            shpConnector2.Line.Weight = LineWeight;

            // コネクタのカラー設定
            shpConnector1.Line.ForeColor.RGB = cfg.GetLineColor(Port.Category1, Port.Category2, Port.Speed).ExcelArgb();
            shpConnector2.Line.ForeColor.RGB = cfg.GetLineColor(Port.Category1, Port.Category2, Port.Speed).ExcelArgb();
            ExPowerPointShape.SetLineStyle(shpConnector1, cfg.GetStyle(Port.Category1, Port.Category2, Port.Speed));
            ExPowerPointShape.SetLineStyle(shpConnector2, cfg.GetStyle(Port.Category1, Port.Category2, Port.Speed));

            // ポートを接続し、ルーティングさせる
            ExPowerPoint.CrowdedRouting(WS, Port, MainShp, EndShp, DetourShp, connectSiteObj1, connectSiteObj2, Cnt);
        }


        /// <summary>
        /// NetTypeのポート設習
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="port"></param>
        private void DefineNetPortPlace(Microsoft.Office.Interop.PowerPoint.Shape shp, CShostList.PortObjectCS port, CShostList.HostObjectCS Host)
        {
            // Each edge is split into count + 1 equal gaps, and placeIndex picks a gap boundary.
            // For example, fwidth 90 with upPortCnt 2 gives slice 30, so index 1 lands at fleft +
            // 30 and index 2 at fleft + 60. A count of 0 gives a slice of the full length.
            float upSlice = Host.fwidth / (Host.upPortCnt + 1);
            float downSlice = Host.fwidth / (Host.downPortCnt + 1);
            float leftSlice = Host.fheight / (Host.leftPortCnt + 1);
            float rightSlice = Host.fheight / (Host.rightPortCnt + 1);
            // oldPlace 1 uses the top edge and 2 the bottom edge. 3 and any other value spread
            // along the height and stay at the horizontal centre, using the left and right counts
            // respectively.
            if (port.oldPlace == 1)
            {
                shp.SetCenterY(Host.ftop);
                shp.SetCenterX(Host.fleft + upSlice * port.placeIndex);
            }
            else if (port.oldPlace == 2)
            {
                shp.SetCenterY(Host.fbottom);
                shp.SetCenterX(Host.fleft + downSlice * port.placeIndex);
            }
            else if (port.oldPlace == 3)
            {
                shp.SetCenterY(Host.ftop + leftSlice * port.placeIndex);
                shp.SetCenterX(Host.fleft + Host.fwidth / 2);
            }
            else
            {
                shp.SetCenterY(Host.ftop + rightSlice * port.placeIndex);
                shp.SetCenterX(Host.fleft + Host.fwidth / 2);
            }
        }


        /// <summary>
        /// 密集回避用Portまでのパス作成
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="port"></param>
        /// <param name="host"></param>
        private void DefineCrowdedPortPlace(Microsoft.Office.Interop.PowerPoint.Shape shp, CShostList.PortObjectCS port, CShostList.HostObjectCS host)
        {
            // Position 0 and 11 put the shape's top on the host top, and 1 and 10 its bottom on
            // the host bottom. 2 and 13 put its left on the host left, and 3 and 12 its right on
            // the host right. 20–23 depend on the layout, e.g. 21 means top when not vertical and
            // right when vertical. Any other value throws ArgumentException.
            if (port.Position == 0 || port.Position == 11 || (!cfg.data.IsVirtical && (port.Position == 21 || port.Position == 23)))
            {
                shp.Top = host.ftop;
                shp.SetCenterX(port.bX);
            }
            else if (port.Position == 1 || port.Position == 10 || (!cfg.data.IsVirtical && (port.Position == 20 || port.Position == 22)))
            {
                shp.SetBottom(host.fbottom);
                shp.SetCenterX(port.bX);
            }
            else if (port.Position == 2 || port.Position == 13 || (cfg.data.IsVirtical && (port.Position == 22 || port.Position == 23)))
            {
                shp.SetCenterY(port.bY);
                shp.Left = host.fleft;
            }
            else if (port.Position == 3 || port.Position == 12 || (cfg.data.IsVirtical && (port.Position == 20 || port.Position == 21)))
            {
                shp.SetCenterY(port.bY);
                shp.SetRight(host.fright);
            }
            else
            {
                throw new ArgumentException(string.Format("error on {0}", port.Position));
            }
        }


        /// <summary>
        /// ホスト、WANタイプはグループ化する。
        /// </summary>
        protected override void MakeReGroup()
        {
            // Only WAN-type hosts are grouped. The scan stops once both the HOST-named and
            // WAN-named shapes are found, and grouping happens only when both exist, under
            // GCN.WANG + hostName.
            Action<CShostList.HostObjectCS> grouping = host =>
            {
                Microsoft.Office.Interop.PowerPoint.Shape HostTypeShp = null;
                Microsoft.Office.Interop.PowerPoint.Shape WanTypeShp = null;
                if (!cfg.GetIsWAN(host.Type)) { return; }
                // グループ化処理
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in WS.Shapes)
                {
                    if (shape.Name == GCN.HOST + host.hostName) { HostTypeShp = shape; }
                    else if (shape.Name == GCN.WAN + host.hostName) { WanTypeShp = shape; }
                    if (HostTypeShp != null && WanTypeShp != null) break;
                }
                if (HostTypeShp != null && WanTypeShp != null)
                    ExPowerPoint.Grouping(WS, GCN.WANG + host.hostName, HostTypeShp, WanTypeShp);
            };

            foreach (var host in hostList.list)
            {
                grouping(host);
            }
        }


        /// <summary>
        /// ＰＰＴのｚ座標の設定
        /// </summary>
        protected override void SetZorder()
        {
            // Raises each WAN oval above the lines and other shapes drawn earlier; non-WAN hosts
            // keep their drawing order.
            foreach (var host in hostList.list)
            {
                if (cfg.GetIsWAN(host.Type))
                {
                    ExPowerPoint.SearchShape(WS, GCN.WAN + host.hostName).ZOrder(MsoZOrderCmd.msoBringToFront);
                }
            }
        }


        private void Visible()
        {
            // Makes PowerPoint visible, closes the presentation, and reopens the same file in a
            // window (not read-only, not untitled); the reopened presentation replaces WB.
            PptApp.Visible = MsoTriState.msoCTrue;
            WB.Close();
            WB = PptApp.Presentations.Open(fileName, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
        }


        /// <summary>
        /// Releases the slide, then the presentation (saved and closed first), then the
        /// application. Each field is nulled in a finally block so a repeat call skips it. Errors
        /// are swallowed unless MDB.testFlag or MDB.DebugFlag is set, in which case they are
        /// rethrown.
        /// </summary>
        private void ActionDispose()
        {
            // シートのリリース
            if (WS != null)
            {
                try { if (Marshal.IsComObject(WS)) Marshal.ReleaseComObject(WS); }
                catch (Exception)
                {
                    if (MDB.testFlag || MDB.DebugFlag) throw;
                }
                finally { WS = null; }
            }

            // ブックのリリース
            if (WB != null)
            {
                try
                {
                    WB.Save();
                    WB.Close();
                    if (Marshal.IsComObject(WB)) Marshal.ReleaseComObject(WB);
                }
                catch (Exception)
                {
                    if (MDB.testFlag || MDB.DebugFlag) throw;
                }
                finally { WB = null; }
            }

            // アプリケーションのリリース
            if (PptApp != null)
            {
                try
                {
                    PptApp.Quit();
                    if (Marshal.IsComObject(PptApp)) Marshal.ReleaseComObject(PptApp);
                }
                catch (Exception)
                {
                    if (MDB.testFlag || MDB.DebugFlag) throw;
                }
                finally { PptApp = null; }
            }

            // 不要になったプロセスの消去
            GC.Collect();
        }


        protected override void ConnectObject()
        {
            // PairName records every source and destination name already drawn. A link listed from
            // both ends, such as A→B and later B→A, is therefore drawn once, and any port whose
            // name was already used by an earlier link is skipped.
            int Cnt = 0;
            List<string> PairName = new List<string>();
            foreach (var host in hostList.list)
            {
                foreach (var port in host.PortDetail)
                {
                    if (!PairName.Contains(port.SrcPortName) && !PairName.Contains(port.DstPortName))
                    {
                        PairName.Add(port.SrcPortName);
                        PairName.Add(port.DstPortName);
                        // A crowded flag on either end sends the link through the detour shape.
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
        /// Returns the connection site for shp1 in X and for shp2 in Y. Detour links use 3/3 in a
        /// vertical layout and 4/4 otherwise. When the shapes overlap vertically the sides are
        /// used: 4/2 if shp1 lies wholly left of shp2, else 2/4. Otherwise shp1 top 200 against
        /// shp2 bottom 60 gives 1/3, and shp1 above shp2 gives 3/1.
        /// </summary>
        private Point GetConnectionSite(Microsoft.Office.Interop.PowerPoint.Shape shp1, Microsoft.Office.Interop.PowerPoint.Shape shp2, bool isDetour)
        {
            Point site = new Point(0, 0);
            // 必ず垂直方向なので弧を描くように設定する
            if (isDetour && cfg.data.IsVirtical)
            {
                site.X = 3; site.Y = 3;
            }
            else if (isDetour)
            {
                site.X = 4; site.Y = 4;
            }
            // 上下が被っているときは横にして斜めに繋がらないようにする
            else if (shp1.GetBottom() > shp2.GetTop() && shp1.GetTop() < shp2.GetBottom())
            {
                // 右側から出る
                if (shp1.GetRight() < shp2.GetLeft()) { site.X = 4; site.Y = 2; }
                // 左から出る
                else { site.X = 2; site.Y = 4; }
            }
            // それ以外は上下そのままの関係で
            else
            {
                // 前段が上にいるとき
                if (shp1.GetTop() > shp2.GetBottom()) { site.X = 1; site.Y = 3; }
                // 前段が下にいるとき
                else { site.X = 3; site.Y = 1; }
            }
            // With isDetour false and no overlap, the choice rests only on shp1's top against
            // shp2's bottom.
            return site;
        }
    }
}
