/*
 * Draws a topology onto a canvas from a prepared host list. MakeTopology stores the list and sheet
 * name and lets the subclass open its drawing target. It then runs a fixed sequence: scaling,
 * sizing, placing, connecting, optional VLAN and channel overlays, z-order, notes and a final
 * canvas adjustment. The drawing itself lives in abstract members that each subclass implements;
 * this base only decides the order and which hook each host or port goes to. The scaling helpers
 * change host and port values in place, so a second MakeTopology in PHY mode on the same list
 * stretches the already stretched coordinates again.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Extensions;
using System;
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Property;
using System.Collections.Generic;

namespace NetworkDesignAutomation.Topology
{
    /// <summary>
    /// MakeTopology drives the abstract hooks in a fixed order; Visible, Save and Dispose are
    /// public abstract members the caller invokes separately.
    /// </summary>
    public abstract class BsCanvas : IDisposable
    {

        /// <summary>
        /// Set by MakeTopology before Open runs, so every hook can read the list and the target
        /// sheet name.
        /// </summary>
        protected CShostList hostList;
        protected string sheetName;
        protected string fileName;

        protected bool disposable = true;

        protected float OneCellWidth = 7.0f;
        protected float OneCellHeight = 7.0f;

        protected abstract int Open();
        protected abstract void PutVIPPortObject();

        protected int tryCnt = 3;
        protected int routeWeight = 10;
        protected abstract void AdjustCanvas();

        protected abstract void MakeNotes();

        protected abstract void PutChannel();

        protected abstract void PutVlan();

        protected abstract void SetWidthAndHeightawText();

        protected abstract void PutNetPortObject(CShostList.HostObjectCS host, CShostList.PortObjectCS port);

        protected abstract void PutNetObject(CShostList.HostObjectCS host);

        protected abstract void MakeGroup();

        protected abstract void SetZorder();

        protected abstract void PutPortObject(CShostList.HostObjectCS host, CShostList.PortObjectCS port);

        protected abstract void PutCrowdedPort(CShostList.HostObjectCS host, CShostList.PortObjectCS port);

        protected abstract void PutHostObject(CShostList.HostObjectCS Host);

        protected abstract void ConnectCrowded(CShostList.PortObjectCS port, int cnt);

        protected abstract void ConnectNormalPort(CShostList.PortObjectCS port, int cnt);

        public abstract void Dispose();

        public abstract void Visible();

        protected int notePlace;

        public abstract void Save();

        protected abstract void CheckNetPortObj(CShostList.HostObjectCS host);
        /// <summary>
        /// Only keeps the file name; the host list and sheet arrive later through MakeTopology, so
        /// no hook should rely on them before that call.
        /// </summary>
        public BsCanvas(string fileName)
        {
            this.fileName = fileName;
        }
        public int MakeTopology(CShostList hostList, string sheetName)
        {
            this.hostList = hostList;
            this.sheetName = sheetName;
            var rc = Open();  //Drawing Viisoのオブジェクトを作るtry
            // A positive code from Open aborts the whole build and is handed back unchanged; zero
            // or a negative value lets drawing continue, and a finished build returns 0.
            if (rc > 0)
            {
                return rc;
            }
            // The PHY stretch must come before SetWidthAndHeightawText and placement, because both
            // read the host and port coordinates this step enlarges.
            SetHostListToAdjustCanvas();
            SetWidthAndHeightawText();  //X,Y座標から幅・高さを算出
            PlaceObject();  //各装置のオブジェクトとポートのオブジェクトの作成とZをセット
            ConnectObject();  //オブジェクト同士をつなげる

            // VLAN and channel overlays run only after every link is connected, and each is
            // skipped entirely when its display flag in cfg is off.
            if (cfg.data.isDisplaiedVlan)
            {
                PutVlan();
            }
            if (cfg.data.isDisplaiedChannel)
            {
                PutChannel();
            }
            PutVIPPortObject();  //VIPポートのオブジェクトをつなげる
            SetZorder();  //ネット機器作ってると、そのあと入れた機器が上に出てくるので、レイヤー順を調整
            // Notes and the final AdjustCanvas run last, after every shape and the z-order are
            // settled.
            MakeNotes();
            AdjustCanvas();
            return 0;
        }
        /// <summary>
        /// Draws every host, then its ports, and groups everything at the end. Sorting by ObjType
        /// puts ObjType 0 hosts ahead of the rest; OrderBy is stable, so hosts of one type keep
        /// their list order.
        /// </summary>
        void PlaceObject()
        {
            var ary = hostList.list.OrderBy(c => c.ObjType).ToArray();
            foreach (var h in ary)
            {
                if (h.ObjType == 0)
                {
                    PutHostObject(h);
                }
                else
                {
                    PutNetObject(h);
                }
                // Only ObjType 1 gets CheckNetPortObj, after its shape and before its ports; any
                // other non-zero type is drawn as a net object without it.
                if (h.ObjType == 1)
                {
                    CheckNetPortObj(h);
                }
                // Ports go out in placeIndex order, so index 1 on each side is placed first. A
                // port that begins a crowded bundle takes PutCrowdedPort whatever the host type.
                foreach (var port in h.PortDetail.OrderBy(c => c.placeIndex))
                {
                    if (port.IsBeginCrowded)
                    {
                        PutCrowdedPort(h, port);
                    }
                    else
                    {
                        if (h.ObjType == 0)
                        {
                            PutPortObject(h, port);
                        }
                        else
                        {
                            PutNetPortObject(h, port);
                        }
                    }
                }
            }
            // MakeGroup runs once, after all hosts and ports of the whole list exist.
            MakeGroup();
        }
        /// <summary>
        /// Virtual so a subclass can change or drop the stretch.
        /// </summary>
        protected virtual void SetHostListToAdjustCanvas()
        {
            //PHYの場合、線上のポート名を見やすくするためにX幅を1.5倍、装置間のギャップも1.5倍にして、ハシゴも長くなるようにしている
            if (SVM.TopologyType == GLN.TYPE_PHY)
            {             
                // Only x-axis values grow: fleft 40 and fwidth 20 become 60 and 30, while ftop
                // stays. CrowdedGap is stretched only when the layout is not vertical, the same
                // axis rule SetAdjustPlaceAndSizeToHostlist uses for it.
                foreach (var host in hostList.list)
                {
                    host.fleft *= 1.5f;
                    host.fwidth *= 1.5f;
                    host.fInLeft *= 1.5f;
                    host.fInWidth *= 1.5f;
                    foreach (var port in host.PortDetail)
                    {
                        port.bX *= 1.5f;
                        port.eX *= 1.5f;
                        port.Width *= 1.5f;
                    }
                    if (!cfg.data.IsVirtical)
                    {
                        host.CrowdedGap *= 1.5f;
                    }
                }
            }
        }
        /// <summary>
        /// Draws each link once. When a port's source and destination names are recorded, any later
        /// port naming either of them is skipped. cnt counts only the links actually drawn and
        /// gives each one its index.
        /// </summary>
        protected void ConnectObject()
        {
            int cnt = 0;
            var connectedPorts = new List<string>();
            foreach (var front in hostList.list)
            {
                foreach (var port in front.PortDetail)
                {
                    if (connectedPorts.Contains(port.SrcPortName) || connectedPorts.Contains(port.DstPortName))
                    {
                        continue;
                    }
                    connectedPorts.Add(port.SrcPortName);
                    connectedPorts.Add(port.DstPortName);
                    // A link counts as crowded if either end belongs to a bundle, so one crowded
                    // end is enough to route it through ConnectCrowded.
                    if (port.IsBeginCrowded || port.IsEndCrowded)
                    {
                        ConnectCrowded(port, cnt);
                    }
                    else
                    {
                        ConnectNormalPort(port, cnt);
                    }
                    cnt++;
                }
            }
        }

        /// <summary>
        /// Only enlarges: a rate of 1 or below leaves that axis untouched. rateH scales all
        /// vertical values and rateW all horizontal ones; for example, rateH 1.2 turns ftop 100
        /// into 120. CrowdedGap follows rateH in vertical layout and rateW otherwise, so it is
        /// scaled on exactly one axis.
        /// </summary>
        protected void SetAdjustPlaceAndSizeToHostlist(float rateH, float rateW)
        {
            if (rateH > 1)
            {
                foreach (var host in hostList.list)
                {
                    host.ftop *= rateH;
                    host.fheight *= rateH;
                    host.fInTop *= rateH;
                    host.fInHeight *= rateH;
                    if (cfg.data.IsVirtical)
                    {
                        host.CrowdedGap *= rateH;
                    }
                    foreach (var port in host.PortDetail)
                    {
                        port.bY *= rateH;
                        port.eY *= rateH;
                        port.Height *= rateH;
                    }
                }
            }
            if (rateW > 1)
            {
                foreach (var host in hostList.list)
                {
                    host.fleft *= rateW;
                    host.fwidth *= rateW;
                    host.fInWidth *= rateW;
                    host.fInLeft *= rateW;
                    if (!cfg.data.IsVirtical)
                    {
                        host.CrowdedGap *= rateW;
                    }
                    foreach (var port in host.PortDetail)
                    {
                        port.bX *= rateW;
                        port.eX *= rateW;
                        port.Width *= rateW;
                    }
                }
            }
        }
        /// <summary>
        /// Plain holder for one rectangle's four edges, filled in by the caller.
        /// </summary>
        protected class P4
        {
            public P4(float left, float right, float top, float bottom)
            {
                this.left = left;
                this.right = right;
                this.top = top;
                this.bottom = bottom;
            }
            public float left;
            public float right;
            public float top;
            public float bottom;
        }
        /// <summary>
        /// Bounds gathered with Math.Min/Max over shapes: left, top... of everything, left1... of
        /// the first port bundle and left2... of the second. Each starts beyond the far end so the
        /// first shape sets it; with "V" (Visio, y up) top is a maximum and bottom a minimum.
        /// </summary>
        protected class Range
        {
            /// <summary>
            /// The default uses a non-"V" orientation, where top starts at MaxValue and collects
            /// minima.
            /// </summary>
            public Range() : this("")
            {
            }
            public Range(string type)
            {
                left = left1 = left2 = float.MaxValue;
                right = right1 = right2 = float.MinValue;
                top = top1 = top2 = type == "V" ? float.MinValue : float.MaxValue;
                bottom = bottom1 = bottom2 = type == "V" ? float.MaxValue : float.MinValue;
            }
            public float left, left1, left2;
            public float right, right1, right2;
            public float top, top1, top2;
            public float bottom, bottom1, bottom2;
        }
    }
}
