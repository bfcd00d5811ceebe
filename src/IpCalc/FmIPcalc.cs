using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;

namespace IpCalc
{
    /// <summary>
    /// IPv4/IPv6 calculator. It shows the entered network and the segments it splits into at the
    /// new prefix length (or the segment that holds it, for a shorter one). Ticked IPv4 segments
    /// are handed to the callback, which adds them to the segment list.
    /// </summary>
    public partial class FmIPcalc : Form
    {
        /// <summary>At most this many segments are listed.</summary>
        private const int MAX_ROWS = 4096;

        private readonly Func<List<string>, bool> addSegments;

        public FmIPcalc(Func<List<string>, bool> addSegments)
        {
            InitializeComponent();

            this.addSegments = addSegments;
        }

        private void BtnCalc_Click(object sender, EventArgs e)
        {
            string addr = TextNetwork.Text.Trim();
            string len = TextPrefix.Text.Trim();
            string newLen = TextNewPrefix.Text.Trim();
            // An empty new prefix lists the network itself.
            if (newLen.Null()) newLen = len;

            ListSeg.Items.Clear();
            LabelInfo.Text = "";
            BtnAdd.Enabled = false;

            if (CSSeg.CheckIP(addr, len))
            {
                if (!CSSeg.CheckIP(addr, newLen))
                {
                    CEM.Msg(CEM.ErrFormatPrefix);
                    return;
                }
                CalcV4(new CSSeg(addr, len), newLen.ParseEx(0));
            }
            else if (CsIPv6seg.CheckIP(addr, len))
            {
                if (!CsIPv6seg.CheckIP(addr, newLen))
                {
                    CEM.Msg(CEM.ErrFormatv6Prefix);
                    return;
                }
                CalcV6(new CsIPv6seg(addr, len), newLen.ParseEx(0));
            }
            else
            {
                CEM.Msg(CEM.SegBadFormat);
            }
        }

        private void CalcV4(CSSeg seg, int newLen)
        {
            LabelInfo.Text = seg.Addr + "/" + seg.Len
                + "   mask " + CCF.GetSubnetFromPrefix(seg.Len.ParseEx(0))
                + "\r\n" + seg.Addr + " - " + seg.BroadCast + "   (" + ((ulong)seg.Max - seg.Min + 1) + " addresses)";

            var sub = new CSSeg(seg.Min, newLen);
            int diff = newLen - seg.Len.ParseEx(0);
            ulong count = diff > 0 ? 1UL << diff : 1;
            var rows = new List<string>();
            for (ulong i = 0; i < count && i < MAX_ROWS; i++)
            {
                rows.Add(sub.Addr + "/" + sub.Len);
                sub = sub.GetNextNetwork();
            }
            SetList(rows, diff, count);
            // Only IPv4 segments can be added to the segment list.
            BtnAdd.Enabled = true;
        }

        private void CalcV6(CsIPv6seg seg, int newLen)
        {
            LabelInfo.Text = seg.ShortNetwork + "/" + seg.PrefixStr
                + "\r\n" + seg.ShortNetwork + " - " + CsIPv6seg.GetBinToShortenv6Address(seg.MaxBinAddr);

            var sub = new CsIPv6seg(seg.ShortNetwork, newLen.ToString());
            int diff = newLen - seg.PrefixStr.ParseEx(0);
            // Beyond 2^62 segments the exact count is not needed: the list stops at MAX_ROWS.
            ulong count = diff > 0 ? 1UL << Math.Min(diff, 62) : 1;
            var rows = new List<string>();
            for (ulong i = 0; i < count && i < MAX_ROWS; i++)
            {
                rows.Add(sub.ShortNetwork + "/" + sub.PrefixStr);
                sub = sub.GetNextNetwork();
            }
            SetList(rows, diff, count);
        }

        private void SetList(List<string> rows, int diff, ulong count)
        {
            ListSeg.Items.AddRange(rows.ToArray());
            LabelCount.Text = count > MAX_ROWS
                ? rows.Count + " of 2^" + diff + " segments listed"
                : count + " segment(s)";
        }

        private void CheckAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < ListSeg.Items.Count; i++)
            {
                ListSeg.SetItemChecked(i, CheckAll.Checked);
            }
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            addSegments(ListSeg.CheckedItems.Cast<string>().ToList());
        }

        private void BtnClose_Click(object sender, EventArgs e) => Close();
    }
}
