/*
 * Draws a network outline diagram onto a Visio page: host and WAN shapes, network bars, port
 * anchors, links between ports and semi-transparent routing overlays. The constructor starts a
 * hidden Visio instance and loads connector masters. OpenBook binds the document to WB and the
 * page to WS, clearing or creating the named page. PlaceObject creates one shape per host and per
 * port, named after host and port names; ConnectObject, MakeReGroup and SetZorder later find those
 * shapes again by name with SearchShape or by scanning WS.Shapes. Open leaves Visio running for
 * the user, while Dispose saves the document and releases the COM objects.
 */
using CommonClass;
using Microsoft.Office.Interop.Visio;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Topology;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using static NetworkDesignAutomation.Topology.CShostList;
using Color = System.Drawing.Color;

namespace NetworkDesignAutomation.Outline
{
    // スイッチ描写一式を担当するクラス Visio版
    internal class SPcanvasVisio : BsOutlineCanvas
    {
        #region インスタンス変数
        //Visioのコントロールオブジェクト
        Microsoft.Office.Interop.Visio.InvisibleApp visioApp;
        //Visio bookオブジェクト
        Document WB;
        //Visio sheetオブジェクト
        Page WS;
        //スイッチ接続線用Stencil
        Master ConnectMaster { get; }
        //スイッチ間折返し線用Stencil
        Master ConnectDetour { get; }
        #endregion

        public static int Shrink = 4;

        #region coonstructor

        //コンストラクタ
        public SPcanvasVisio(CShostList HostList) : base(HostList)
        {
            // Visio is started as an invisible instance. Redraw is suppressed until Visible
            // turns ShowChanges back on.
            visioApp = new Microsoft.Office.Interop.Visio.InvisibleApp();
            // Screen updates stay off while shapes are drawn; Visible sets ShowChanges back to
            // true before showing the window.
            visioApp.Application.ShowChanges = false;
            // The stencil is opened docked so its masters can be dropped; the two masters below
            // are looked up by their display names in this stencil.
            Document visioDoc = visioApp.Documents.OpenEx("connec_m.vssx", (short)VisOpenSaveArgs.visOpenDocked);
            ConnectMaster = visioDoc.Masters["Angled connector"];
            // Detour links leave a shape from its top or bottom in a vertical layout and from its
            // sides otherwise, so the detour master is picked here. The early return keeps the
            // "Sides" assignment from overwriting it.
            if (cfg.data.IsVirtical)
            {
                ConnectDetour = visioDoc.Masters["Tops or bottoms"];
                return;
            }
            ConnectDetour = visioDoc.Masters["Sides"];
        }
        #endregion

        #region implement BsOutlineCanvas

        //作成済みの図を開く
        public override void Open()
        {
            // CanDispose is cleared after the window is shown, so a later Dispose returns at once
            // and leaves the document and the Visio instance open for the user.
            WB.Save();
            Visible();
            CanDispose = false;
        }

        //COMオブジェクトの解放
        public override void Dispose()
        {
            // When Open has run, nothing is released or closed here.
            if (!CanDispose) return;
            ActionDispose();
        }
        #endregion

        #region implement SPaddOBJ

        /// <summary>
        /// Returns 0 on success or a CEM error code, and sets WB and WS for every later drawing
        /// step.
        /// </summary>
        protected override int OpenBook()
        {
            //WorkBookの取得
            WB = visioApp.GetWorkBook(fileName);
            if (WB == null) return CEM.CannotOpenFile;

            //WorkSheetの取得、必要ならば作成
            WS = GetSheet();
            if (WS == null) return CEM.FailAction;
            return 0;
        }

        //指定した名前のsheetを取得する
        private Page GetSheet()
        {
            // This initial value is replaced in both branches below before it is read.
            Shape shp = visioApp.ActivePage.PageSheet;
            foreach (Page sheet in WB.Pages)
            {
                // A page with the same name is reused rather than added. Only its shapes whose
                // names start with GCN.ALL are removed, so anything else on that page survives a
                // redraw.
                if (sheetName == sheet.Name)
                {
                    //同名シートがあったら消してから挿入する
                    //各々のシェイプにはGCN.ALLが付くので簡易判定
                    List<Shape> soonDelete = new List<Shape>();
                    // Shapes are collected first and deleted afterwards, so the Shapes collection
                    // is not changed while it is being enumerated.
                    foreach (Shape item in sheet.Shapes)
                    {
                        if (item.Name.StartsWith(GCN.ALL)) soonDelete.Add(item);
                    }
                    soonDelete.ForEach(c => c.Delete());

                    shp = sheet.PageSheet;
                    //横置きになっていなければ設定しなおす
                    if (shp["PrintPageOrientation"].FormulaU != "2") SetPageSheet(shp);
                    return sheet;
                }
            }
            //同名のシート見つからず
            Page newsheet;
            // A new page gets the requested name and A4 landscape settings before it is returned.
            newsheet = WB.Pages.Add();
            newsheet.Name = sheetName;
            shp = newsheet.PageSheet;
            SetPageSheet(shp);
            return newsheet;
        }

        //core functions
        protected override void PlaceObject()
        {
            #region 座標の調整
            // Runs before any shape is drawn; every placement below reads the host and port
            // coordinates held in hostList.
            COM.SetReverseCanvasForVisio(hostList, WS);
            #endregion

            foreach (CShostList.HostObjectCS Host in hostList.list)
            {
                // Hosts of type GLN.HostObject get box shapes; every other entry is drawn as a
                // network bar by PutNetObject.
                if (Host.ObjType == GLN.HostObject)
                {
                    //put host and wan and rectangle
                    PutHostObject(Host);
                }
                else
                {
                    //put net
                    PutNetObject(Host);
                }

                //put port, line
                foreach (CShostList.PortObjectCS port in Host.PortDetail)
                {
                    // A port that starts at a crowded end gets a pair of small anchors instead of
                    // a single port shape, so that ConnectCrowdedPort can route its link through a
                    // middle point.
                    if (port.IsBeginCrowded)
                    {
                        PutCrowdedPort(Host, port);
                    }
                    else
                    {
                        PutPortObject(Host, port);
                    }
                }
            }
        }

        /// <summary>
        /// ホストオブジェクト（と回線オブジェクト）を出力する
        /// </summary>
        /// <param name="host">出力する図のデータ</param>
        protected void PutHostObject(CShostList.HostObjectCS host)
        {
            // plc is built before SetWanTypeSize changes host, and wanPlc is built after it. The
            // rectangle named HOST+name uses wanPlc and the oval named WAN+name uses plc, and
            // MakeReGroup later groups these two shapes by those names.
            Place plc = new Place(host);

            if (cfg.GetIsWAN(host.Type))
            {
                COM.SetWanTypeSize(host);
                Place wanPlc = new Place(host);
                //wanの出力
                Extensions.ExVisio.MakeObject(WS, (double i, double j, double k, double l) => WS.DrawRectangle(i, j, k, l), GCN.HOST + host.hostName, host.OutlineDisplayName, host.Type, wanPlc);
                Extensions.ExVisio.MakeObject(WS, (double i, double j, double k, double l) => WS.DrawOval(i, j, k, l), GCN.WAN + host.hostName, host.OutlineDisplayName, host.Type, plc);
                return;
            }

            // Ushape and RevUshape corner types are drawn by MakeUshape instead of a plain
            // rectangle.
            if (cfg.GetCorner(host.Type) == GLN.Ushape || cfg.GetCorner(host.Type) == GLN.RevUshape)
            {
                //Ushape object
                Extensions.ExVisio.MakeUshape(WS, GCN.HOST + host.hostName, host.OutlineDisplayName, host.Type, plc);
                return;
            }


            Extensions.ExVisio.MakeObject(WS, (double a, double b, double c, double d) => WS.DrawRectangle(a, b, c, d), GCN.HOST + host.hostName, host.OutlineDisplayName, host.Type, plc);
        }

        /// <summary>
        /// ネットワーク線を出力する
        /// </summary>
        /// <param name="Host">出力する図のデータ</param>
        private void PutNetObject(CShostList.HostObjectCS Host)
        {
            // Two 3x3 end blocks are drawn. DefineNetObject moves them to the ends of the network,
            // and SetNetBar joins them with a thick line.
            Shape netShape1 = WS.DrawRectangle(1, 1, 1, 1);
            Shape netShape2 = WS.DrawRectangle(1, 1, 1, 1);

            netShape1.SetHeight(3);
            netShape1.SetWidth(3);
            netShape2.SetHeight(3);
            netShape2.SetWidth(3);

            //initial の記述
            this.DefineNetObject(Host, netShape1, netShape2);
            // The NETR and NETL suffixes keep the two end blocks apart from the bar itself, which
            // SetNetBar names HOST+name with no suffix.
            netShape1.Name = GCN.HOST + Host.hostName + GCN.NETR;
            netShape2.Name = GCN.HOST + Host.hostName + GCN.NETL;
            netShape1.SetFillColor(Color.White);
            netShape2.SetFillColor(Color.White);

            // DefineNetObject may move host.ftop, and SetSegmentName reads the new value in the
            // vertical layout, so these calls must stay in this order.
            this.SetNetBar(Host, netShape1, netShape2);
            this.SetSegmentName(Host, netShape1, netShape2);
        }

        /// <summary>
        /// Draws an invisible, text-only anchor named after the source port; ConnectNormalPort
        /// later finds it by that name and glues a connector to it.
        /// </summary>
        private void PutPortObject(HostObjectCS Host, PortObjectCS port)
        {
            Shape pShape = WS.DrawRectangle(1, 1, 1, 1);
            pShape.Text = "";
            pShape.Name = port.SrcPortName;
            pShape.SetOnlyText();
            pShape.SetWidth(1);
            pShape.SetHeight(1);

            // A detour port is pinned to the host's bottom edge in a vertical layout, or to its
            // right edge otherwise, so that the detour connector can loop around the outside of
            // the host.
            if (port.IsDetour)
            {
                //折り返しポートは・・・
                if (cfg.data.IsVirtical)
                {
                    //縦置きならポート位置を下辺に持ってくる
                    pShape.SetCenterY(Host.fbottom);
                    pShape.SetCenterX(port.bX);
                }
                else
                {
                    pShape.SetCenterY(port.bY);
                    pShape.SetCenterX(Host.fright);
                }
            }
            else
            {
                pShape.SetCenterY(port.bY);
                pShape.SetCenterX(port.bX);
            }
        }

        /// <summary>
        /// Two 0.1-sized anchors are made: pShape, named after the port, sits on the host, and
        /// crowdedShape, named CROWDED_PORT plus the port name, is the midpoint through which the
        /// link is bent.
        /// </summary>
        private void PutCrowdedPort(HostObjectCS host, PortObjectCS port)
        {
            Shape pShape = Extensions.ExVisio.MakePort(WS, port.SrcPortName);
            Shape crowdedShape = Extensions.ExVisio.MakePort(WS, GCN.CROWDED_PORT + port.SrcPortName);
            pShape.SetOnlyText();
            pShape.SetWidth(0.1f);
            pShape.SetHeight(0.1f);
            crowdedShape.SetOnlyText();
            crowdedShape.SetWidth(0.1f);
            crowdedShape.SetHeight(0.1f);

            // On a network bar only the on-bar anchor is positioned, by edge and index. Otherwise
            // the midpoint goes to the port's (bX, bY) and the anchor is snapped to the matching
            // host edge.
            if (host.ObjType == GLN.NetworkObject)
            {
                DefineNetPortPlace(pShape, host, port);

            }
            else
            {
                crowdedShape.SetCenterX(port.bX);
                crowdedShape.SetCenterY(port.bY);
                DefineCrowdedPortPlace(pShape, host, port);
            }
        }

        //後段のグループ操作のため，新規Objを摘出する
        protected override void MakeReGroup()
        {
            // For each WAN host, its rectangle and oval are found by name and grouped as
            // WANG+name. The scan stops once both are found, and the group is skipped if either
            // shape is missing.
            foreach (CShostList.HostObjectCS wan in hostList.list.Where(c => cfg.GetIsWAN(c.Type)))
            {
                Shape wanShape = null;
                Shape hostShape = null;
                foreach (Shape shp in WS.Shapes)
                {
                    if (shp.Name == GCN.HOST + wan.hostName)
                    {
                        hostShape = shp;
                    }
                    else if (shp.Name == GCN.WAN + wan.hostName)
                    {
                        wanShape = shp;
                    }
                    if (hostShape != null && wanShape != null) break;
                }
                if (hostShape != null && wanShape != null)
                {
                    WS.Grouping(GCN.WANG + wan.hostName, new Shape[] { hostShape, wanShape });
                }
            }
        }

        //図の作成後にZオーダーを変更する
        protected override void SetZorder()
        {
            // Expects the WANG+name groups made by MakeReGroup, and brings each one in front of
            // the shapes drawn before it.
            foreach (CShostList.HostObjectCS wan in hostList.list.Where(c => cfg.GetIsWAN(c.Type)))
            {
                WS.SearchShape(GCN.WANG + wan.hostName).BringToFront();
            }
        }

        //Visio図をアプリケーションで開く
        public void Visible()
        {
            visioApp.Application.ShowChanges = true;
            visioApp.Visible = true;
        }
        #endregion

        #region private functions

        #region 今回書いてる場所

        //クラウド端折り
        private void DefineCrowdedPortPlace(Shape shp, HostObjectCS host, PortObjectCS port)
        {
            // Position codes map to a host edge. 0 and 11 mean top, 1 and 10 bottom, 2 and 13
            // left, 3 and 12 right. Codes 20 to 23 depend on the layout: horizontal puts 21 and 23
            // on top and 20 and 22 at the bottom, while vertical puts 22 and 23 on the left and 20
            // and 21 on the right. For example, vertical with Position 21 places the shape
            // centered at bY with its right side on fright.
            if (port.Position == 0 || port.Position == 11 || (!cfg.data.IsVirtical && (port.Position == 21 || port.Position == 23)))
            {
                shp.SetTop(host.ftop);
                shp.SetCenterX(port.bX);
                return;
            }
            if (port.Position == 1 || port.Position == 10 || (!cfg.data.IsVirtical && (port.Position == 20 || port.Position == 22)))
            {
                shp.SetBottom(host.fbottom);
                shp.SetCenterX(port.bX);
                return;
            }
            if (port.Position == 2 || port.Position == 13 || (cfg.data.IsVirtical && (port.Position == 22 || port.Position == 23)))
            {
                shp.SetCenterY(port.bY);
                shp.SetLeft(host.fleft);
                return;
            }
            if (port.Position == 3 || port.Position == 12 || (cfg.data.IsVirtical && (port.Position == 20 || port.Position == 21)))
            {
                shp.SetCenterY(port.bY);
                shp.SetRight(host.fright);
                return;
            }
            // Any other position code is rejected with an exception rather than being left
            // unplaced.
            throw new ArgumentException($"error on {port.Position}");
        }
        //クラウド端折り
        private void DefineNetPortPlace(Shape pShape, HostObjectCS Host, PortObjectCS port)
        {
            // Each edge is split into count+1 equal gaps, so ports sit strictly inside the edge.
            // For example, fwidth 12 with 3 up ports gives an interval of 3, and placeIndex 2 puts
            // the port at fleft+6.
            float upInterval = Host.fwidth / (Host.upPortCnt + 1);
            float downInterval = Host.fwidth / (Host.downPortCnt + 1);
            float leftInterval = Host.fheight / (Host.leftPortCnt + 1);
            float rightInterval = Host.fheight / (Host.rightPortCnt + 1);

            // oldPlace 1 and 2 both put the port on the ftop line, using the up or down spacing
            // for X. Any other value puts it at the horizontal center, stepping down from ftop by
            // the left or right spacing.
            if (port.oldPlace == 1)
            {
                pShape.SetCenterY(Host.ftop);
                pShape.SetCenterX(Host.fleft + upInterval * port.placeIndex);
            }
            else if (port.oldPlace == 2)
            {
                pShape.SetCenterY(Host.ftop);
                pShape.SetCenterX(Host.fleft + downInterval * port.placeIndex);
            }
            else if (port.oldPlace == 3)
            {
                pShape.SetCenterY(Host.ftop - leftInterval * port.placeIndex);
                pShape.SetCenterX(Host.fleft + Host.fwidth / 2);
            }
            else
            {
                pShape.SetCenterY(Host.ftop - rightInterval * port.placeIndex);
                pShape.SetCenterX(Host.fleft + Host.fwidth / 2);
            }
        }

        protected override void ConnectObject()
        {
            // cnt numbers each link taken and becomes part of connector names. It advances even
            // when a connect call finds a shape missing and draws nothing, so the numbers can have
            // gaps.
            int cnt = 0;
            List<string> use = new List<string>();
            foreach (CShostList.HostObjectCS host in hostList.list)
            {
                foreach (CShostList.PortObjectCS port in host.PortDetail)
                {
                    //双方向にポートが存在するので，未対応の2要素をListに記録し対応済みとする
                    if (use.Contains(port.SrcPortName) || use.Contains(port.DstPortName)) continue;
                    // Each link is listed as a port on both of its hosts. Recording both end names
                    // makes the second sighting match in either direction, so the link is drawn
                    // once.
                    use.Add(port.SrcPortName);
                    use.Add(port.DstPortName);
                    if (port.IsBeginCrowded || port.IsEndCrowded)
                    {
                        //begin か endがクラウド
                        ConnectCrowdedPort(port, cnt);
                    }
                    else
                    {
                        //通常のポート間を繋げるだけ
                        ConnectNormalPort(port, cnt);
                    }
                    cnt++;
                }
            }
        }
        //クラウド端折り
        private void ConnectCrowdedPort(PortObjectCS port, int cnt)
        {
            // The midpoint is looked up under the crowded end's name, the source name if the begin
            // side is crowded and the destination name otherwise. If any of the three shapes is
            // missing, nothing is drawn.
            Shape beginSh = WS.SearchShape(port.SrcPortName);
            Shape endSh = WS.SearchShape(port.DstPortName);
            Shape crowdedsh;
            if (port.IsBeginCrowded)
            {
                crowdedsh = WS.SearchShape(GCN.CROWDED_PORT + port.SrcPortName);
            }
            else
            {
                crowdedsh = WS.SearchShape(GCN.CROWDED_PORT + port.DstPortName);
            }
            if (endSh == null || beginSh == null || crowdedsh == null) return;
            // The link is split into two connectors, destination to midpoint and midpoint to
            // source, named LINE+cnt with "_1" and "_2".
            Shape conS1 = MakeConnectShape(endSh, crowdedsh, port);
            Shape conS2 = MakeConnectShape(crowdedsh, beginSh, port);
            conS1.Name = GCN.LINE + cnt.ToString() + "_1";
            conS2.Name = GCN.LINE + cnt.ToString() + "_2";

            int lineweight = cfg.GetLineWeight(port.Category1, port.Category2, port.Speed);
            conS1.SetLineWeight(lineweight);
            conS2.SetLineWeight(lineweight);
            conS1.SetLineColor(cfg.GetLineColor(port.Category1, port.Category2, port.Speed));
            conS2.SetLineColor(cfg.GetLineColor(port.Category, port.Category2, port.Speed));
            conS1.SetLineStyle(cfg.GetStyle(port.Category1, port.Category2, port.Speed));
            conS2.SetLineStyle(cfg.GetStyle(port.Category1, port.Category2, port.Speed));

            //ルーティング線の処理
            ConnectCrowdedRouting(port, endSh, beginSh, crowdedsh, cnt);
        }

        //have to wait routing
        private void ConnectNormalPort(PortObjectCS port, int cnt)
        {
            // Draws one connector from the destination anchor to the source anchor, named
            // LINE+cnt. If either anchor is missing it returns before drawing anything, routing
            // overlays included.
            Shape beginSh = WS.SearchShape(port.SrcPortName);
            Shape endSh = WS.SearchShape(port.DstPortName);
            if (endSh == null || beginSh == null) { return; }
            Shape conS = MakeConnectShape(endSh, beginSh, port);
            conS.Name = GCN.LINE + cnt.ToString();

            int lineweight = cfg.GetLineWeight(port.Category1, port.Category2, port.Speed);
            conS.SetLineWeight(lineweight);
            conS.SetLineColor(cfg.GetLineColor(port.Category1, port.Category2, port.Speed));
            conS.SetLineStyle(cfg.GetStyle(port.Category1, port.Category2, port.Speed));


            ConnectRouting(port, endSh, beginSh, cnt);
        }

        #region ルーティング線
        //クラウド端折り
        private void ConnectCrowdedRouting(PortObjectCS port, Shape beginSh, Shape endSh, Shape crowdedsh, int cnt)
        {
            // Each routing ID gets its own pair of connectors along the same path. Integer
            // division sets how see-through they are: 3 IDs give 100/3 = 33 and a transparency of
            // 67, and 1 ID gives 0.
            if (ExtensionsList.NotNull(port.RoutingIDs))
            {
                float drawPercentage = 100 / port.RoutingIDs.Count;
                foreach (int id in port.RoutingIDs)
                {
                    Shape conS1 = MakeConnectShape(beginSh, crowdedsh, port);
                    Shape conS2 = MakeConnectShape(crowdedsh, endSh, port);
                    conS1.Name = $"{GCN.ROUTE}{cnt.ToString()}_{id}_1";
                    conS2.Name = $"{GCN.ROUTE}{cnt.ToString()}_{id}_2";
                    conS1.SetLineWeight(routeWeight);
                    conS2.SetLineWeight(routeWeight);
                    conS1.SetLineColor(GetRouteColor(id));
                    conS2.SetLineColor(GetRouteColor(id));
                    conS1.SetTransparency(100 - drawPercentage);
                    conS2.SetTransparency(100 - drawPercentage);
                    // Overlays are sent behind the other shapes so the main link lines stay on
                    // top.
                    conS1.SendToBack();
                    conS2.SendToBack();

                }
            }
        }
        private void ConnectRouting(PortObjectCS port, Shape beginSh, Shape endSh, int cnt)
        {
            if (ExtensionsList.NotNull(port.RoutingIDs))
            {
                // One overlay connector is drawn per routing ID, with the same transparency rule
                // as the crowded case: 2 IDs give 50 each.
                float drawPercentage = 100 / port.RoutingIDs.Count;
                foreach (int id in port.RoutingIDs)
                {
                    Shape conS = MakeConnectShape(beginSh, endSh, port);
                    conS.Name = $"{GCN.ROUTE}{cnt.ToString()}_{id}";
                    conS.SetLineWeight(routeWeight);
                    conS.SetLineColor(GetRouteColor(id));
                    conS.SetTransparency(100 - drawPercentage);
                    conS.SendToBack();

                }
            }
        }

        private Color GetRouteColor(int id)
        {
            // Uses the first routing entry with a matching ID and reads its colorInt as a packed
            // ARGB value. An unknown ID falls back to light gray.
            ItemsRouting tmp = MDB.DB.RoutingDL.FirstOrDefault(c => c.ID == id);
            if (tmp == null) return Color.LightGray;
            return Color.FromArgb(tmp.colorInt);
        }
        #endregion

        private Shape MakeConnectShape(Shape beginShape, Shape endShape, PortObjectCS port)
        {
            double beginX = 0d;
            double beginY = 0d;
            double endX = 0d;
            double endY = 0d;
            Shape ConS = null;

            // A detour link is dropped from the orientation-specific master, and its offset goes
            // to height or width to match that layout. Any other link is a plain line.
            if (port.IsDetour)
            {
                ConS = WS.Drop(ConnectDetour, 1, 1);
                if (cfg.data.IsVirtical)
                {
                    ConS.SetDetourH(port.DetourH);
                }
                else
                {
                    ConS.SetDetourW(port.DetourH);
                }
            }
            else
            {
                ConS = WS.DrawLine(1, 1, 1, 1);
            }
            ConS.SetLineFlat();

            // The glue sides are chosen from the vertical overlap. If the shapes' vertical spans
            // overlap, the line joins the facing side midpoints. Otherwise it runs between top and
            // bottom midpoints. For example, begin spanning Y 2 to 3 and end spanning Y 5 to 6 do
            // not overlap, and 3 < 5, so the line goes from begin's top center (0.5, 1) to end's
            // bottom center (0.5, 0).
            if (beginShape.GetTop() > endShape.GetBottom() && beginShape.GetBottom() < endShape.GetTop())
            {
                if (beginShape.GetRight() < endShape.GetLeft())
                {
                    //横置き、左から右へ
                    beginX = 1;
                    beginY = 0.5;
                    endX = 0;
                    endY = 0.5;
                }
                else
                {
                    //横置き、右から左へ
                    beginX = 0;
                    beginY = 0.5;
                    endX = 1;
                    endY = 0.5;
                }
            }
            else if (beginShape.GetTop() < endShape.GetBottom())
            {
                //縦置き、上から下へ
                beginX = 0.5;
                beginY = 1;
                endX = 0.5;
                endY = 0;
            }
            else
            {
                //縦置き、下から上へ
                beginX = 0.5;
                beginY = 0;
                endX = 0.5;
                endY = 1;
            }

            // Gluing BeginX and EndX with GlueToPos attaches the line ends at fractions of each
            // shape's width and height, so the line follows the shapes if they are moved.
            Cell beginCell = ConS.get_Cells("BeginX");
            Cell endCell = ConS.get_Cells("EndX");


            beginCell.GlueToPos(beginShape, beginX, beginY);
            endCell.GlueToPos(endShape, endX, endY);
            return ConS;
        }

        private void DefineNetObject(HostObjectCS host, Shape shape1, Shape shape2)
        {
            // In the vertical case both blocks share the host's middle Y and sit at its left and
            // right edges. Otherwise they share the center X and sit at ftop and ftop-fheight.
            if (host.IsVirtical)
            {
                shape1.SetCenterY(host.ftop - host.fheight / 2);
                shape1.SetLeft(host.fleft);
                shape2.SetCenterY(host.ftop - host.fheight / 2);
                shape2.SetLeft(host.fleft + host.fwidth);
            }
            else
            {
                shape1.SetCenterY(host.ftop);
                shape1.SetCenterX(host.fleft + host.fwidth / 2);
                shape2.SetCenterY(host.ftop - host.fheight);
                shape2.SetCenterX(host.fleft + host.fwidth / 2);
            }

            // host.ftop becomes the Y of block 1's center: unchanged in the horizontal case, and
            // in the vertical case ftop 100 with fheight 40 becomes 80.
            host.ftop = (float)(shape1.GetTop() - shape1.GetHeight() / 2);
        }

        private void SetNetBar(HostObjectCS host, Shape shape1, Shape shape2)
        {
            //接続する辺を決定し座標を引っ張ってくる
            Shape connector = WS.DrawLine(1, 1, 1, 1);
            Cell beginCell = connector.get_Cells("BeginX");
            Cell endCell = connector.get_Cells("EndX");
            // The glue points come from the two blocks' relative positions, so the bar joins their
            // facing sides.
            P4 place = GetConnectorPlace(shape1, shape2);

            beginCell.GlueToPos(shape1, place.bX, place.bY);
            endCell.GlueToPos(shape2, place.eX, place.eY);
            // The bar takes the plain HOST+name name, the one host shapes use, while the end
            // blocks carry suffixes.
            connector.Name = GCN.HOST + host.hostName;
            connector.SetLineWeight(3);
            connector.SetLineColor(Color.Black);
            connector.get_CellsSRC(1, 2, 7).FormulaU = "1";
        }

        private P4 GetConnectorPlace(Shape shape1, Shape shape2)
        {
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            // Touching spans count as overlapping here because of the <= tests. shape1 glues at
            // its right middle and shape2 at its left middle when shape1's left is left of
            // shape2's right. If shape1 lies wholly above, its bottom center joins shape2's top
            // center, and otherwise the reverse.
            if (shape2.GetBottom() <= shape1.GetTop() && shape1.GetBottom() <= shape2.GetTop())
            {
                if (shape1.GetLeft() < shape2.GetRight())
                {
                    x1 = 1;
                    y1 = 0.5;
                    x2 = 0;
                    y2 = 0.5;
                }
                else
                {
                    x1 = 0;
                    y1 = 0.5;
                    x2 = 1;
                    y2 = 0.5;
                }
            }
            else if (shape1.GetBottom() > shape2.GetTop())
            {
                x1 = 0.5;
                y1 = 0;
                x2 = 0.5;
                y2 = 1;
            }
            else
            {
                x1 = 0.5;
                y1 = 1;
                x2 = 0.5;
                y2 = 0;
            }
            return new P4(x1, y1, x2, y2);
        }

        private void SetSegmentName(HostObjectCS host, Shape shape1, Shape shape2)
        {
            Shape plate = WS.DrawRectangle(1, 1, 1, 1);
            plate.Text = host.hostName;
            plate.Name = GCN.HOST + host.hostName + GCN.NETN;
            // Guarded TEXTWIDTH and TEXTHEIGHT formulas make the label box fit its text and keep
            // later size changes from overriding them.
            plate.get_Cells("Width").Formula = "Guard(TEXTWIDTH(TheText))";
            plate.get_Cells("Height").Formula = "Guard(TEXTHEIGHT(TheText,Width))";
            // Writes ObjFontSize+5 as a point size, so the segment name is drawn larger than the
            // object text.
            plate.get_CellsSRC(3, 0, 7).Formula = (cfg.data.ObjFontSize + 5).ToString() + "pt";
            plate.get_CellsSRC(1, 2, 2).FormulaU = "0";
            plate.get_CellsSRC(1, 3, 2).FormulaU = "0";

            //中央にくるように右の辺に合わせて配置
            if (cfg.data.IsVirtical)
            {
                // In the vertical case the label is centered on the host's width with its bottom
                // on the adjusted ftop line.
                plate.SetLeft(host.fleft + host.fwidth / 2 - plate.GetWidth() / 2);
                plate.SetTop(host.ftop + plate.GetHeight());
            }
            else
            {
                // In the horizontal case the label hangs below block 2 and is centered halfway
                // between the blocks' left sides. For example, lefts of 10 and 30 with a label
                // width of 4 give a left of 10+10-2 = 18.
                plate.SetTop(shape2.GetBottom());
                plate.SetLeft(shape2.GetLeft() + (shape1.GetLeft() - shape2.GetLeft()) / 2 - plate.GetWidth() / 2);
            }
        }

        #endregion

        #region other

        //Visioオブジェクトの解放
        private void ActionDispose()
        {
            // The page, the document and then the application are released in that order. Each
            // step catches its own exception, which is rethrown only under the test or debug
            // flags, and nulls its field in finally so a second call does nothing.
            if (WS != null)
            {
                try
                {
                    if (Marshal.IsComObject(WS)) Marshal.ReleaseComObject(WS);
                }
                catch (Exception)
                {
                    if (MDB.testFlag || MDB.DebugFlag) throw;
                }
                finally
                {
                    WS = null;
                }
            }

            if (WB != null)
            {
                try
                {
                    // The document is saved and closed before its COM reference is released.
                    WB.Save();
                    WB.Close();
                    if (Marshal.IsComObject(WB)) Marshal.ReleaseComObject(WB);
                }
                catch (Exception)
                {
                    if (MDB.testFlag || MDB.DebugFlag) throw;
                }
                finally
                {
                    WB = null;
                }
            }

            if (visioApp != null)
            {
                try
                {
                    visioApp.Quit();
                    if (Marshal.IsComObject(visioApp)) Marshal.ReleaseComObject(visioApp);
                }
                catch (Exception)
                {
                    if (MDB.testFlag || MDB.DebugFlag) throw;
                }
                finally
                {
                    visioApp = null;
                }
            }
            // Forces a collection so that runtime wrappers for the COM objects that remain can be
            // finalized.
            GC.Collect();
        }

        private void SetPageSheet(Shape pageSheet)
        {
            // Sets an A4 landscape page, 297 by 210 mm, with print orientation "2"; GetSheet
            // checks that value on reused pages.
            pageSheet["PageWidth"].FormulaU = "297 mm";
            pageSheet["PageHeight"].FormulaU = "210 mm";
            pageSheet["PrintPageOrientation"].FormulaU = "2";
        }
        #endregion
        #endregion

        //ネットワーク回線線のデータ保持と描画のための命令クラス
        private class P4
        {
            /// <summary>
            /// bX and bY are the begin end's glue fractions on the first shape, and eX and eY are
            /// the end's fractions on the second, each from 0 to 1.
            /// </summary>
            public double bX;
            public double bY;
            public double eX;
            public double eY;
            public P4(double bX, double bY, double eX, double eY)
            {
                this.bX = bX;
                this.bY = bY;
                this.eX = eX;
                this.eY = eY;
            }
        }
    }
}
