using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;

namespace NetworkDesignAutomation.Topology
{
    /// <summary>
    /// Outer box (fleft, ftop, fwidth, fheight) and, for U-shapes, the inner hollow (fIn...) of a
    /// shape to draw. Under Visio the y axis points up, so bottoms lie below the tops.
    /// </summary>
    public class Place
    {
        public float fleft { get; set; }
        public float ftop { get; set; }
        public float fwidth { get; set; }
        public float fheight { get; set; }
        public float fInLeft { get; set; }
        public float fInTop { get; set; }
        public float fInWidth { get; set; }
        public float fInHeight { get; set; }

        public Place()
        {
        }

        public Place(CShostList.HostObjectCS host)
        {
            fleft = host.fleft;
            ftop = host.ftop;
            fwidth = host.fwidth;
            fheight = host.fheight;
            fInLeft = host.fInLeft;
            fInTop = host.fInTop;
            fInWidth = host.fInWidth;
            fInHeight = host.fInHeight;
        }

        public Place(float ftop, float fleft, float fheight, float fwidth)
        {
            this.ftop = ftop;
            this.fleft = fleft;
            this.fheight = fheight;
            this.fwidth = fwidth;
        }

        public float fRight
        {
            get { return fleft + fwidth; }
        }

        public float fBottom
        {
            get { return cfg.data.TopologyType == cfg._VISIO ? ftop - fheight : ftop + fheight; }
        }

        public float fInRight
        {
            get { return fInLeft + fInWidth; }
        }

        public float fInBottom
        {
            get { return cfg.data.TopologyType == cfg._VISIO ? fInTop - fInHeight : fInTop + fInHeight; }
        }

        /// <summary>
        /// Sets the hollow of a U-shape sample with walls a third of the box thick, open on the
        /// same side as the canvas objects (BsItemsObject InLeft/InTop/InWidth/InHeight).
        /// </summary>
        public void SetInitInSize(string objType)
        {
            var corner = cfg.GetCorner(objType);
            var wallW = fwidth / 3;
            var wallH = cfg.data.TopologyType == cfg._VISIO ? -fheight / 3 : fheight / 3;
            fInLeft = cfg.data.IsVirtical && corner == GLN.RevUshape ? fleft : fleft + wallW;
            fInTop = !cfg.data.IsVirtical && corner == GLN.Ushape ? ftop : ftop + wallH;
            fInWidth = cfg.data.IsVirtical ? fwidth - wallW : fwidth - wallW * 2;
            fInHeight = cfg.data.IsVirtical ? fheight - fheight / 3 * 2 : fheight - fheight / 3;
        }
    }
}
