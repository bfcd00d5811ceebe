/*
 * Abstract base for line items on a drawing canvas: it hit-tests a line against a point or a
 * rectangle and picks the pen it is drawn with. Subclasses supply two sets of geometry, the plain
 * endpoints and bounding box and an Si-prefixed set, and each hit test has a twin for each set.
 * The four state flags drive the highlight colour in DefinePen, and StateReset clears them.
 */
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;


namespace NetworkDesignAutomation.DataBase
{
    [System.Serializable]
    public abstract class BsItemsLine : BaseItems
    {
        /// <summary>
        /// Clears every flag DefinePen checks for the blue highlight, so the line falls back to its
        /// normal pen.
        /// </summary>
        public void StateReset()
        {
            Focus = false;
            Selected = false;
            Catched = false;
            MultiSelected = false;
        }

        [XmlIgnore, IgnoreDiff]
        public abstract int ID { get; set; }
        /// <summary>
        /// Right/Left/Top/Under form the bounding box and bX/bY, eX/eY the two endpoints; the hit
        /// tests assume Left &lt;= Right and Top &lt;= Under.
        /// </summary>
        [XmlIgnore, IgnoreDiff]
        public abstract float Right { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float Left { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float Top { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float Under { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float bX { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float bY { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float eX { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float eY { get; }

        /// <summary>
        /// Si-prefixed twins of the geometry above, read only by the Si hit-test methods.
        /// </summary>
        [XmlIgnore, IgnoreDiff]
        public abstract float SiRight { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float SiLeft { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float SiTop { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float SiUnder { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float SibX { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float SibY { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float SieX { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract float SieY { get; }

        /// <summary>
        /// If any of these four flags is true, DefinePen draws the line blue and one unit wider,
        /// unless the Si sheet branch or canvasState 2 takes precedence.
        /// </summary>
        [XmlIgnore, IgnoreDiff]
        public bool Focus { get; set; } = false;
        [XmlIgnore, IgnoreDiff]
        public bool Selected { get; set; } = false;
        [XmlIgnore, IgnoreDiff]
        public bool Catched { get; set; } = false;
        [XmlIgnore, IgnoreDiff]
        public bool MultiSelected { get; set; } = false;
        [XmlIgnore, IgnoreDiff]
        public abstract int Weight { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract Color LineColor { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract string LineType1 { get; set; }
        [XmlIgnore, IgnoreDiff]
        public abstract string LineType2 { get; set; }
        [XmlIgnore, IgnoreDiff]
        public abstract string LineType { get; set; }
        [XmlIgnore, IgnoreDiff]
        public abstract string Speed { get; set; }
        [XmlIgnore, IgnoreDiff]
        public abstract bool IsEnabled { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract bool IsSiEnabled { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract bool IsSummarized { get; set; }
        [XmlIgnore, IgnoreDiff]
        public abstract string HintText { get; }
        [XmlIgnore, IgnoreDiff]
        public abstract string UshapeConnectID { get; set; }
        [XmlIgnore, IgnoreDiff]
        public abstract string SiUshapeConnectID { get; set; }

        public abstract void SetInitialize();
        public abstract void DoInitialize();
        public abstract void SetSiInitialize();
        public abstract void DoSiInitialize();

        public abstract void SetInitializeCanvas();

        /// <summary>
        /// Returns true when (x, y) lies within noise pixels of the segment. The bounding box,
        /// grown by noise on every side, rejects far points cheaply before any slope maths is done.
        /// </summary>
        protected bool CommonJudgeIsForcus(int x, int y, int noise)
        {
            if (Right < x - noise || Left > x + noise || y + noise < Top || y - noise > Under)
            {
                return false;
            }

            float bx = bX;
            float by = bY;
            float ex = eX;
            float ey = eY;

            // A horizontal or vertical line is fully covered by the grown box, and this early
            // return also keeps bx - ex from being zero in the slope division below.
            if (bx == ex || by == ey)
            {
                return true;
            }

            // Line as y = d*x + c: begin (0,0) and end (10,5) give d = 0.5 and c = 0.
            double d = (double)(by - ey) / (double)(bx - ex);
            double c = by - d * bx;

            // Shallow lines measure the offset vertically and steep ones horizontally. With d =
            // 0.5, c = 0 and noise 2, the point (4,3) lies 1 above y = 2 and is a hit.
            if ((-1) <= d && d <= 1)
            {
                // 水平に近い
                if (d * x + c - noise <= y && y <= d * x + c + noise)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // 垂直に近い
                if ((y - c) / d - noise <= x && x <= (y - c) / d + noise)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Same test as CommonJudgeIsForcus, run on the Si geometry.
        /// </summary>
        protected bool SiCommonJudgeIsForcus(int x, int y, int noise)
        {
            if (SiRight < x - noise || SiLeft > x + noise || y + noise < SiTop || y - noise > SiUnder)
            {
                return false;
            }

            float bx = SibX;
            float by = SibY;
            float ex = SieX;
            float ey = SieY;

            if (bx == ex || by == ey)
            {
                return true;
            }

            double d = (double)(by - ey) / (double)(bx - ex);
            double c = by - d * bx;

            if ((-1) <= d && d <= 1)
            {
                // 水平に近い
                if (d * x + c - noise <= y && y <= d * x + c + noise)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // 垂直に近い
                if ((y - c) / d - noise <= x && x <= (y - c) / d + noise)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Rectangle selection with x1 &lt; x2 and y1 &lt; y2 assumed. All comparisons are strict,
        /// so an endpoint lying exactly on the rectangle's edge does not count as inside.
        /// </summary>
        protected bool CommonJudgeIsSelectWithSquare(int x1, int x2, int y1, int y2)
        {
            // An endpoint strictly inside the rectangle is enough to select the line.
            if (x1 < bX && bX < x2 && y1 < bY && bY < y2)
            {
                return true;
            }
            if (x1 < eX && eX < x2 && y1 < eY && eY < y2)
            {
                return true;
            }
            // Neither endpoint is inside, so the line can only be selected by crossing the
            // rectangle; disjoint bounding boxes rule that out.
            if (this.Right < x1 || this.Left > x2 || this.Under < y1 || this.Top > y2)
            {
                return false;
            }
            // Once the boxes overlap, a horizontal or vertical line must cross the rectangle.
            // These checks also keep judge_k finite and non-zero for the divisions below.
            if (this.Under == this.Top)
            {
                return true;
            }
            if (this.Left == this.Right)
            {
                return true;
            }

            // Slope and intercept of y = judge_k*x + judge_b through the two endpoints.
            double judge_k = (double)(this.bY - this.eY) / (this.bX - this.eX);
            double judge_b = this.bY - judge_k * this.bX;

            // Tests the rectangle's left edge: if the line spans x1, the y it has there must fall
            // strictly between y1 and y2. The next block does the same for the right edge.
            if (Left < x1 && x1 < Right)
            {
                double judge_y = judge_k * x1 + judge_b;
                if (y1 < judge_y && judge_y < y2)
                {
                    return true;
                }
            }
            if (Left < x2 && x2 < Right)
            {
                double judge_y = judge_k * x2 + judge_b;
                if (y1 < judge_y && judge_y < y2)
                {
                    return true;
                }
            }
            // Tests the top and bottom edges by solving the line for x at y1 and at y2.
            if (Top < y1 && y1 < Under)
            {
                double judge_x = (y1 - judge_b) / judge_k;
                if (x1 < judge_x && judge_x < x2)
                {
                    return true;
                }
            }
            if (Top < y2 && y2 < Under)
            {
                double judge_x = (y2 - judge_b) / judge_k;
                if (x1 < judge_x && judge_x < x2)
                {
                    return true;
                }
            }
            // The bounding boxes overlap but the line passes beside the rectangle without touching
            // it.
            return false;
        }
        /// <summary>
        /// Same test as CommonJudgeIsSelectWithSquare, run on the Si geometry.
        /// </summary>
        protected bool CommonJudgeIsSiSelectWithSquare(int x1, int x2, int y1, int y2)
        {
            if (x1 < SibX && SibX < x2 && y1 < SibY && SibY < y2)
            {
                return true;
            }
            if (x1 < SieX && SieX < x2 && y1 < SieY && SieY < y2)
            {
                return true;
            }
            if (this.SiRight < x1 || this.SiLeft > x2 || this.SiUnder < y1 || this.SiTop > y2)
            {
                return false;
            }
            if (this.SiUnder == this.SiTop)
            {
                return true;
            }
            if (this.SiLeft == this.SiRight)
            {
                return true;
            }

            double judge_k = (double)(this.SibY - this.SieY) / (this.SibX - this.SieX);
            double judge_b = this.SibY - judge_k * this.SibX;

            if (SiLeft < x1 && x1 < SiRight)
            {
                double judge_y = judge_k * x1 + judge_b;
                if (y1 < judge_y && judge_y < y2)
                {
                    return true;
                }
            }
            if (SiLeft < x2 && x2 < SiRight)
            {
                double judge_y = judge_k * x2 + judge_b;
                if (y1 < judge_y && judge_y < y2)
                {
                    return true;
                }
            }
            if (SiTop < y1 && y1 < SiUnder)
            {
                double judge_x = (y1 - judge_b) / judge_k;
                if (x1 < judge_x && judge_x < x2)
                {
                    return true;
                }
            }
            if (SiTop < y2 && y2 < SiUnder)
            {
                double judge_x = (y2 - judge_b) / judge_k;
                if (x1 < judge_x && judge_x < x2)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each call returns a new Pen, and the caller must dispose it. On the Si sheet, unless
        /// canvasState is 1, only the Si-enabled pink applies and selection flags are ignored;
        /// otherwise the flags give blue unless canvasState is 2. Both highlights are Weight + 1
        /// wide.
        /// </summary>
        protected Pen DefinePen(int canvasState)
        {
            if (SVM.IsSIsheet && canvasState != 1)
            {
                // Summarized items take the Si state from the first line they wrap, so Lines must
                // not be empty or First throws.
                if (this is ItemsSummarizePortDL SumPortDL)
                {
                    if (SumPortDL.Lines.First().IsSiEnabled)
                    {
                        return new Pen(Color.Pink, Weight + 1);
                    }
                }
                else if (this is ItemsSummarizedIPDL SumIpDL)
                {
                    // Same rule as above for summarized IP items: IPDLs must hold at least one
                    // element.
                    if (SumIpDL.IPDLs.First().IsSiEnabled)
                    {
                        return new Pen(Color.Pink, Weight + 1);
                    }
                }
                else if (IsSiEnabled)
                {
                    return new Pen(Color.Pink, Weight + 1);
                }
            }
            else if (canvasState != 2)
            {
                if (Focus || MultiSelected || Selected || Catched)
                {
                    return new Pen(Color.Blue, Weight + 1);
                }
            }
            // Reached for any line that has no highlight, including an Si-sheet line that is not
            // Si-enabled even when it is selected.
            return new Pen(LineColor, Weight);
        }
    }
}
