/*
 * Text box for entering one network segment, or a range of same-length segments written as
 * "start-end". Each text change re-parses the text into segList through CheckIsValidText, colours
 * the box, and sets a tooltip with the error message. Pressing Enter adds every parsed segment to
 * MDB.DB.SegDL as a new row. The box also draws a coloured frame on its parent, so Initialize must
 * run after the control has a parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel.Design;

using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;

using CommonClass;

namespace NetworkDesignAutomation.UI
{
    public class SpSegmentTextBox : TextBoxCustom
    {
        private SortableBindingList<ItemsSegDL> segDL;
        ToolTip toolTip;
        /// <summary>
        /// Segments parsed from the current text; rebuilt on every read of IsValidText.
        /// </summary>
        List<CSSeg> segList = new List<CSSeg>();

        /// <summary>
        /// Reading this property re-parses the text and refills segList, so each read has that side
        /// effect.
        /// </summary>
        private int IsValidText{
            get{ return CheckIsValidText(); }
        }

        public SpSegmentTextBox(){
        }

        public void Initialize(SortableBindingList<ItemsSegDL> SegDL, ToolTip toolTip){
            this.segDL = SegDL;
            this.toolTip = toolTip;
            this.TextChanged += new EventHandler(AddText_TextChanged);
            this.KeyDown += new KeyEventHandler(AddText_KeyDown);
            Initialize(false, Resources.Text_AddSegment);
            // Parent must be set before this call, and calling it twice subscribes every handler
            // twice.
            this.Parent.Paint += new PaintEventHandler(this.Parent_Paint);
        }
        private void AddText_TextChanged(object sender, EventArgs e) {
            int checkResult = this.IsValidText;
            if (checkResult == 0) {
                BackColor = Color.White;
                toolTip.SetToolTip(this, "");
            }
            else {
                BackColor = Color.Red;
                toolTip.SetToolTip(this, CEM.Msg(checkResult, "", false));
            }
        }

        /// <summary>
        /// Validity is checked again here so that segList matches the text before rows are added.
        /// Clearing Text afterwards fires TextChanged, which resets the colour and tooltip.
        /// </summary>
        private void AddText_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode != Keys.Return) return;
            if (Text.Null()) return;

            int checkResult = IsValidText;
            if (checkResult > 0) {
                CEM.Msg(checkResult, "", true);
                return;
            }

            foreach (CSSeg seg in segList) {
                MDB.DB.SegDL.Add(new ItemsSegDL() { SegCS = seg });
            }
            Text = "";
        }

        protected override void TextBoxCustom_Leave(object sender, EventArgs e)
        {
            if (this.hintLabel != null)
            {
                this.HideHintLabel();
            }
            // Refreshing the parent redraws the frame in the new focus colour.
            this.Parent.Refresh();
        }

        protected override void TextBoxCustom_Enter(object sender, EventArgs e)
        {
            if (this.hintLabel != null)
            {
                this.SetHintLabel();
            }
            this.Parent.Refresh();
        }

        private void Parent_Paint(object sender, PaintEventArgs e)
        {
            // A frame 3 pixels outside the box: light blue when focused, red when empty, black
            // otherwise.
            Rectangle rec = new Rectangle(Bounds.Left - 3, Bounds.Top - 3, Bounds.Width + 6, Bounds.Height + 6);
            if (Focused)
            {
                e.Graphics.DrawRectangle(Pens.LightBlue, rec);
                return;
            }
            if (Text.Null())
            {
                e.Graphics.DrawRectangle(Pens.Red, rec);
                return;
            }
            e.Graphics.DrawRectangle(Pens.Black, rec);
        }

        /// <summary>
        /// An empty text is valid and yields no segments. A range needs exactly one dash, both ends
        /// parsed, equal Len, start below end, and a gap that is a multiple of StepForNextNet. For
        /// example, starts at 1000 and 1512 with step 256 give segments at 1000, 1256 and 1512.
        /// </summary>
        private int CheckIsValidText() {
            segList.Clear();
            if (this.Text.Null()) {
                return 0;
            }

            if (this.Text.Contains("-")) {
                if (this.Text.Count((c) => c == '-') > 1) {
                    return CEM.SegBadFormatRange;
                }
                string[] strs = this.Text.Split('-');
                CSSeg startSeg = CCF.GetCSSeg(strs[0]);
                CSSeg endSeg = CCF.GetCSSeg(strs[1]);

                if (startSeg == null || endSeg == null || (startSeg.Len != endSeg.Len) || startSeg.Net10 >= endSeg.Net10) {
                    return CEM.SegBadFormatRange;
                }

                if ((endSeg.Net10 - startSeg.Net10) % startSeg.StepForNextNet != 0) {
                    return CEM.SegBadFormatRange;
                }

                for (uint i = startSeg.Net10; i <= endSeg.Net10; i += startSeg.StepForNextNet) {
                    CSSeg seg = new CSSeg(i, startSeg.Len);
                    // A duplicate returns an error with segList partly filled; KeyDown adds
                    // nothing because the result is nonzero.
                    if (!CheckIsNotDuplicateIPSegment(seg)) {
                        return CEM.Duplicate;
                    }
                    else {
                        segList.Add(seg);
                    }
                    // Breaking at the end value keeps i from wrapping past uint's maximum and
                    // looping again.
                    if (i == endSeg.Net10) break;
                }

                return 0;
            }
            else {
                CSSeg seg = CCF.GetCSSeg(this.Text);
                if (seg == null) {
                    return CEM.SegBadFormat;
                }
                if (!CheckIsNotDuplicateIPSegment(seg)) {
                    return CEM.Duplicate;
                }
                segList.Add(seg);
                return 0;
            }
        }


        private bool CheckIsNotDuplicateIPSegment(CSSeg seg)
        {
            // True when the segment overlaps no existing row, or when the list is empty; segments
            // that only touch at Min and Max count as not overlapping.
            return MDB.DB.SegDL.All(c => c.Max <= seg.Min || seg.Max <= c.Min);
        }
    }

}
