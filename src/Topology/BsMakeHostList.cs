/*
 * Builds the host list a canvas draws from, working in grid units first and canvas floats last.
 * MakeHostList runs a fixed pipeline. The subclass fills the base list, assigns each host a grid
 * cell (vPlace row, sPlace column) and initialises ports. Sizing then turns per-side port counts
 * and text lengths into width and height, and the grid walk turns cells into top and left.
 * ChangeToFloat scales the result to canvas floats, and DefinePortPoint puts port begin and end
 * points on host edges. The static DefinePortDirection and DefinePortPlace count a host's ports
 * per side and number them, which are the values the sizing and port-point stages read.
 */
using System;
using System.Linq;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.Property;
using CommonClass;
using System.Collections.Generic;

namespace NetworkDesignAutomation.Topology
{

    /// <summary>
    /// The subclass supplies the three abstract stages and fills the hostList field, which
    /// MakeHostList returns.
    /// </summary>
    public abstract class BsMakeHostList
    {
        protected CShostList hostList = new CShostList();
        
        /// <summary>
        /// Compared with "P" in the grid walk to widen the gap after hosts with right-side ports.
        /// </summary>
        protected string TopoType;

        protected abstract void DefineObjectPlaceFromOutline(CShostList hostList);  

        protected abstract void MakeBaseHostList();

        protected abstract void PortInitialize();

        /// <summary>
        /// Grid multipliers for SizeReInitializeForHost: minWidthScale is doubled by objX, and port
        /// counts are taken once by objY.
        /// </summary>
        private int objX = 2;
        private int objY = 1;
        /// <summary>
        /// Sizing needs the per-side port counts and lengths from port initialisation, the grid
        /// walk needs the sizes, and DefinePortPoint needs the float geometry from ChangeToFloat,
        /// so each call depends on the one before it.
        /// </summary>
        public CShostList MakeHostList()
        {
            MakeBaseHostList();
            DefineObjectPlaceFromOutline(hostList);  //XYの座標を求める
            PortInitialize();
            SizeReInitialize();
            DefineObjectTopandLeftForOutline();  //XYの座標から装置座標°を決める
            ChangeToFloat();
            DefinePortPoint();

            return hostList;
        }
        /// <summary>
        /// Sizes every host, then gives each row (same vPlace) the height of its tallest member;
        /// heights 3, 5 and 4 in one row all become 5. NetmaskResize comes after, so the row
        /// equalisation does not undo the flattening of net objects.
        /// </summary>
        void SizeReInitialize()
        {
            hostList.list.ForEach(c =>
            {
                SizeReInitializeForHost(c);
            });
            foreach (var i in hostList.list.Select(c => c.vPlace).Distinct())
            {
                var MAX = hostList.list.Where(c => c.vPlace == i).Max(c => c.height);
                hostList.list.Where(c => c.vPlace == i).ForEach(c =>
                {
                    c.height = MAX;
                });
            }
            NetmaskResize();
        }
        /// <summary>
        /// Converts one item into a host entry. ObjType is always 0 here, and only an ItemsHostDL
        /// carries a stackID across. A null item throws ArgumentNullException.
        /// </summary>
        protected internal static CShostList.HostObjectCS MakeHostCS(BsItemsObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException();
            }
            var hostObject = new CShostList.HostObjectCS();
            hostObject.hostName = obj.HostName;
            hostObject.FreeName = obj.FreeName;
            hostObject.VRF = obj.VrfName;
            hostObject.Device = obj.Device;
            hostObject.ID = obj.ID;
            hostObject.Type = obj.ObjType;
            if (obj is ItemsHostDL)
            {
                hostObject.stackID = ((ItemsHostDL)obj).StackID;
            }
            hostObject.ObjType = 0;
            return hostObject;
        }
        CShostList.HostObjectCS SizeReInitializeForHost(CShostList.HostObjectCS host)
        {
            // The size setting adds a flat offset in grid units: -1 for small, +2 for big and 0
            // for anything else.
            int sizeAdd = 0;
            if (cfg.data.ObjSize == Resources.Cfg_Small)
            {
                sizeAdd = -1;
            }
            else if (cfg.data.ObjSize == Resources.Cfg_Big)
            {
                sizeAdd = 2;
            }

            // The axes swap with layout. In vertical mode, width comes from the longest up or down
            // port text and height from the larger left or right port count. In horizontal mode,
            // width uses the up/down counts and height the left/right text lengths. Vertical
            // example: upPortLength 5, downPortLength 3 and minWidthScale 2 give width max(5, 3,
            // 4) = 5; leftPortCnt 3, rightPortCnt 1 and minHeightScale 2 give height 3; the big
            // setting makes them 7 and 5.
            if (cfg.data.IsVirtical)
            {
                host.width = Math.Max(host.upPortLength, Math.Max(host.downPortLength, host.minWidthScale * objX));
                host.height = Math.Max(host.leftPortCnt, Math.Max(host.rightPortCnt, host.minHeightScale)) * objY;
            }
            else
            {
                host.width = Math.Max(host.upPortCnt, Math.Max(host.downPortCnt, host.minHeightScale)) * objY;
                host.height = Math.Max(host.leftPortLength, Math.Max(host.rightPortLength, host.minWidthScale * objX));
                // Net objects get double width in horizontal layout only.
                if (host.ObjType == 1)
                {
                    host.width *= 2;
                }
            }
            host.width += sizeAdd;
            host.height += sizeAdd;
            return host;
        }

        /// <summary>
        /// Collapses each ObjType 1 entry to a line: zero width when it has ports on both left and
        /// right, otherwise zero height. Other hosts are left alone.
        /// </summary>
        void NetmaskResize()
        {
            //ネットオブジェクトサイズフィッティング  リサイズ後に実施する必要あり
            foreach (var host in hostList.list)
            {
                if (host.ObjType != 1)
                {
                    continue;
                }
                if (host.leftPortCnt > 0 && host.rightPortCnt > 0)
                {
                    host.width = 0;
                }
                else
                {
                    host.height = 0;
                }
            }
        }

        /// <summary>
        /// Classifies one port by the grid cell of its destination and adds it to that side's count
        /// and text length on Host. A row difference wins over a column difference. A destination
        /// with a smaller vPlace makes the port go up (1), and a larger one down (2). In the same
        /// row, a smaller destination sPlace means left (3), and anything else, including the same
        /// column, means right (4). Any null argument throws.
        /// </summary>
        protected internal static void DefinePortDirection(CShostList.HostObjectCS Host, CShostList.HostObjectCS dstHost, CShostList.PortObjectCS targetPort)
        {
            if (Host == null || dstHost == null || targetPort == null)
            {
                throw new ArgumentNullException();
            }
            var vDiff = Host.vPlace - dstHost.vPlace;  //差分がプラスで上、マイナスで下になる
            if (vDiff > 0)
            {
                targetPort.oldPlace = 1;
                Host.upPortCnt++;
                Host.upPortLength += COM.GetPortLength(targetPort.srcPortText);
                return;
            }
            else if (vDiff < 0)
            {
                targetPort.oldPlace = 2;
                Host.downPortLength += COM.GetPortLength( targetPort.srcPortText);
                Host.downPortCnt++;
                return;
            }
            else if (vDiff == 0)
            {
                var dHorizon = Host.sPlace - dstHost.sPlace;
                if (dHorizon > 0)
                {
                    //変数aのX軸の間隔が広い＝dからは左から来るべき
                    targetPort.oldPlace = 3;
                    Host.leftPortLength += COM.GetPortLength(targetPort.srcPortText);
                    Host.leftPortCnt++;
                    return;
                }
                targetPort.oldPlace = 4;
                Host.rightPortLength += COM.GetPortLength(targetPort.srcPortText);
                Host.rightPortCnt++;
                return;
            }
        }
        /// <summary>
        /// Numbers a host's ports along each side with a 1-based placeIndex, the factor
        /// DefinePortPoint spaces them by. Left (3) and right (4) ports are numbered in PortDetail
        /// order. Up (1) and down (2) ports are grouped by destination host and numbered in order
        /// of that host's sPlace. Example: up ports to C (sPlace 1) and two to B (sPlace 3) get C
        /// 1, then B 2 and 3.
        /// </summary>
        protected internal static void DefinePortPlace(CShostList hostList, CShostList.HostObjectCS Host)
        {
            if (Host == null)
            {
                throw new ArgumentNullException();
            }
            //接続先の装置のレイアウトを見てからポートの配置先を決める。
            var leftNextHostPlace = new Dictionary<string, int>();
            var rightNextHostPlace = new Dictionary<string, int>();
            int leftCnt = 1, rightCnt = 1;
            // Each destination's column is looked up with First, which throws if port.dstHost
            // matches no HostID in the list.
            foreach (var port in Host.PortDetail)
            {
                if (port.oldPlace == 1)
                {
                    //上に行くポート
                    leftNextHostPlace[port.dstHost] = hostList.list.First(c => c.HostID == port.dstHost).sPlace;
                }
                else if (port.oldPlace == 2)
                {
                    //下に行くポート
                    rightNextHostPlace[port.dstHost] = hostList.list.First(c => c.HostID == port.dstHost).sPlace;
                }
                else if (port.oldPlace == 3)
                {
                    //左方向
                    port.placeIndex = leftCnt;
                    leftCnt++;
                }
                else if (port.oldPlace == 4)
                {
                    //右方向
                    port.placeIndex = rightCnt;
                    rightCnt++;
                }
            }
            // Destinations are sorted by their column, smallest sPlace first, before the ports
            // reaching them are renumbered.
            var leftQ = leftNextHostPlace.OrderBy(z => z.Value);
            var rightQ = rightNextHostPlace.OrderBy(z => z.Value);
            var leftCnt2 = 1;
            foreach (var dst in leftQ)
            {
                foreach (var port in Host.PortDetail)
                {
                    if (dst.Key == port.dstHost)
                    {
                        port.placeIndex = leftCnt2;
                        leftCnt2++;
                    }
                }
            }
            var rightCnt2 = 1;
            foreach (var dst in rightQ)
            {
                foreach (var port in Host.PortDetail)
                {
                    if (dst.Key == port.dstHost)
                    {
                        port.placeIndex = rightCnt2;
                        rightCnt2++;
                    }
                }
            }
        }
        /// <summary>
        /// Walks the grid row by row. MAX_H takes the tallest item's height in the row, since net
        /// objects flattened by NetmaskResize can be shorter than the rest of their row.
        /// </summary>
        void DefineObjectTopandLeftForOutline()
        {
            var vAry = hostList.list.OrderBy(c => c.vPlace).ThenBy(c => c.sPlace).ToList();
            // Leaves the list untouched when vAry.Null() holds; the Max calls below would throw on
            // an empty sequence.
            if (vAry.Null()) return;
            var top = cfg.data.initY;
            // Every row and column index up to the largest in use is visited. Cells with no item
            // are skipped without moving left, so gaps in the grid take no space.
            for (int y = 0; y <= vAry.Max(c => c.vPlace); y++)
            {
                var left = cfg.data.initX;
                int MAX_H = -1;
                for (int x = 0; x <= vAry.Max(c => c.sPlace); x++)
                {
                    var item = vAry.FirstOrDefault(c => c.vPlace == y && c.sPlace == x);
                    if (item == null) continue;
                    if (MAX_H == -1 || item.height > MAX_H)
                    {
                        //PortObjectsだけのときは、装置オブジェクトがないので、MAX_Hがー１になっているのためここで初期化
                        MAX_H = item.height;
                    }
                    //XYの個数から座標と大きさを出す
                    if (item.top == 0)
                    {
                        //出力シートControlでオブジェクトの配置を登録していない場合はここで作られる
                        item.top = top;
                    }
                    else
                    {
                        //ユーザー定義がある場合はY座標を引き継ぐ
                        top = item.top;
                    }
                    // A zero left means no stored position, so the running left is used. A stored
                    // value instead resets the running left, so the items after it in the row
                    // continue from there.
                    if (item.left == 0)
                    {
                        item.left = left;
                    }
                    else
                    {
                        left = item.left;
                    }
                    // leftItem is the first item in the same row with a larger sPlace, which is
                    // the one laid out right after this item, since vAry is sorted by sPlace.
                    var leftItem = vAry.FirstOrDefault(c => c.vPlace == item.vPlace && ( item.sPlace < c.sPlace));
                    // Two neighbours sharing a stackID above -1 are packed with a gap of 2 instead
                    // of gapX. Otherwise, a host with right-side ports in "P" mode with VLAN or
                    // channel display on gets gapX + 5. Example: left 10, width 8 and gapX 4 give
                    // the next left 22, or 20 when stacked.
                    if (item.stackID > -1 && 
                        leftItem != null && leftItem.stackID == item.stackID
                        )
                    {
                        left += item.width + 2;
                    }
                    else if (item.rightPortCnt > 0 && TopoType == "P" && ( cfg.data.isDisplaiedVlan || cfg.data.isDisplaiedChannel ))  //物理モードの場合違う。 
                    {
                        //抱っこしてるやつら（ポートチャネルとかVPC）があると、引かれた線の上にラベルが印字されるので、
                        //ラベルが機器被らないように、機器横幅を広げる
                        left += item.width + cfg.data.gapX + 5;
                    }
                    else
                    {
                        left += item.width + cfg.data.gapX;
                    }
                }
                // A row with no items leaves top unchanged, so empty rows take no vertical space.
                if (MAX_H != -1)
                {
                    //１行を下した時に、一番高さが大きいものがYPositionになる
                    top += MAX_H + cfg.data.gapY;
                }
            }
        }
        /// <summary>
        /// The tables give no port coordinates here, so each port's begin point is put on its
        /// side of the host (oldPlace) at placeIndex steps of side length / (side count + 1), the
        /// spacing the canvases use; Position is the same side as 0-3. The end point is the begin
        /// point of the same link's port on the far host.
        /// </summary>
        void DefinePortPoint()
        {
            foreach (var host in hostList.list)
            {
                foreach (var port in host.PortDetail)
                {
                    // Position maps the sides 1 to 4 (up, down, left, right) to 0 to 3.
                    port.Position = port.oldPlace - 1;
                    // Example: an up port with fleft 30, fwidth 60 and upPortCnt 2 gets bX 30 +
                    // 60/3 = 50 at index 1 and 70 at index 2; bY is the host's top edge. A
                    // placeIndex of 0 would land on the corner.
                    if (port.oldPlace == 1 || port.oldPlace == 2)
                    {
                        var cnt = port.oldPlace == 1 ? host.upPortCnt : host.downPortCnt;
                        port.bX = host.fleft + host.fwidth / (cnt + 1) * port.placeIndex;
                        port.bY = port.oldPlace == 1 ? host.ftop : host.ftop + host.fheight;
                    }
                    else
                    {
                        var cnt = port.oldPlace == 3 ? host.leftPortCnt : host.rightPortCnt;
                        port.bX = port.oldPlace == 3 ? host.fleft : host.fleft + host.fwidth;
                        port.bY = host.ftop + host.fheight / (cnt + 1) * port.placeIndex;
                    }
                }
            }
            // End points are read in a second pass so that every far port already has its begin
            // point. When dstHostObj is null, or no port there has a SrcPortName equal to this
            // DstPortName, eX and eY keep their earlier values.
            foreach (var port in hostList.list.SelectMany(c => c.PortDetail))
            {
                var far = port.dstHostObj?.PortDetail.FirstOrDefault(c => c.SrcPortName == port.DstPortName);
                if (far != null)
                {
                    port.eX = far.bX;
                    port.eY = far.bY;
                }
            }
        }
        /// <summary>
        /// Virtual. PPT mode scales host boxes by 12 across and 16 down and leaves port values as
        /// they are. Every other mode scales hosts and ports by 3 on both axes, so left 10 becomes
        /// 30. Port Width and Height keep this scaling, while DefinePortPoint afterwards overwrites
        /// the begin points.
        /// </summary>
        protected virtual void ChangeToFloat()
        {
            if (cfg.data.TopologyType == cfg._PPT)
            {
                //ppにコピーした場合の比率に、表示上ざっくり合わせる。
                //これを動かすとVISIOで出るオブジェクト位置が斜めになるので注意
                foreach (var item in hostList.list)
                {
                    item.ftop = (float)item.top * 16;
                    item.fleft = (float)item.left * 12;
                    item.fwidth = (float)item.width * 12;
                    item.fheight = (float)item.height * 16;
                }

            }
            else
            {
                foreach (var item in hostList.list)
                {
                    item.ftop = (float)item.top * 3;
                    item.fleft = (float)item.left * 3;
                    item.fwidth = (float)item.width * 3;
                    item.fheight = (float)item.height * 3;
                    foreach (var port in item.PortDetail)
                    {
                        port.bX *= 3;
                        port.bY *= 3;
                        port.eX *= 3;
                        port.eY *= 3;
                        port.Width *= 3;
                        port.Height *= 3;
                    }
                }
            }
        }
    }
}
