/*
 * Collects a port range, written as a shared text prefix plus trailing numbers, together with a
 * line type and speed taken from cfg.data.DB.CableDL. Editing the start box copies its prefix into
 * the end box, and every text change reruns CheckTextBoxState to recolor both boxes and set their
 * tooltips. CheckTextBoxState also fills PortText, StartPortNo and EndPortNo, so callers should
 * read them only when IsNormalEnd is true. The two combo handlers clear whichever choice no longer
 * matches any CableDL row.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Property;
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public partial class FmAddPortRange : Form
    {
        public string PortText { get; private set; }
        public int StartPortNo { get; private set; }
        public int EndPortNo { get; private set; }
        public string LineType => CmbLinetype.Text;
        public string Speed => CmbSpeed.Text;

        /// <summary>
        /// Only BtnOK_Click sets this to true, so Cancel, Escape and closing the window all leave
        /// it false.
        /// </summary>
        public bool IsNormalEnd { get; private set; } = false;

        public FmAddPortRange()
        {
            InitializeComponent();
            // Manual positioning lets the Load handler place the dialog at the mouse cursor.
            StartPosition = FormStartPosition.Manual;
            BtnOK.Click += BtnOK_Click;
            BtnCancel.Click += BtnCancel_Click;
            TextStartPort.TextChanged += TextStartPort_TextChanged;
            TextEndPort.TextChanged += TextEndPort_TextChanged;
            this.Load += FmAddPortRange_Load;
            CmbLinetype.SelectedIndexChanged += CmbLinetype_SelectedIndexChanged;
            CmbSpeed.SelectedIndexChanged += CmbSpeed_SelectedIndexChanged;
        }
        /// <summary>
        /// Chaining to the parameterless constructor attaches the handlers first, so setting
        /// TextStartPort.Text here already fires TextStartPort_TextChanged and fills the end box
        /// with the same prefix.
        /// </summary>
        public FmAddPortRange(string startPort, string portType, string speed) : this()
        {
            TextStartPort.Text = startPort;
            CmbLinetype.Text = portType;
            CmbSpeed.Text = speed;
        }

        private void FmAddPortRange_Load(object sender, EventArgs e)
        {
            this.Location = Cursor.Position;

            CmbLinetype.Items.AddRange(cfg.data.DB.CableDL.Select(c => c.Category1).Distinct().ToArray());
            CmbLinetype.AutoCompleteMode = AutoCompleteMode.Suggest;
            CmbLinetype.AutoCompleteSource = AutoCompleteSource.ListItems;

            // A preset line type limits the speed list to that type's rows; otherwise every
            // distinct speed is offered.
            if (CmbLinetype.Text.NotNull())
            {
                CmbSpeed.Items.AddRange(cfg.data.DB.CableDL.Where(c => c.Category1 == CmbLinetype.Text).Select(c => c.Speed).Distinct().ToArray());
            }
            else
            {
                CmbSpeed.Items.AddRange(cfg.data.DB.CableDL.Select(c => c.Speed).Distinct().ToArray());
            }
            CmbSpeed.AutoCompleteMode = AutoCompleteMode.Suggest;
            CmbSpeed.AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        private void CmbLinetype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A line type with no CableDL row is cleared. The speed list is then rebuilt, and the
            // speed is cleared when no row matches both the line type and the speed.
            if (CmbLinetype.Text.NotNull() && !cfg.data.DB.CableDL.Any(c => c.Category1 == CmbLinetype.Text))
            {
                CmbLinetype.Text = "";
            }

            CmbSpeed.Items.Clear();
            if (CmbLinetype.Text.NotNull())
                CmbSpeed.Items.AddRange(cfg.data.DB.CableDL.Where(c => c.Category1 == CmbLinetype.Text).Select(c => c.Speed).Distinct().ToArray());
            else
                CmbSpeed.Items.AddRange(cfg.data.DB.CableDL.Select(c => c.Speed).Distinct().ToArray());

            if (CmbSpeed.Text.NotNull() && !cfg.data.DB.CableDL.Any(c => c.Category1 == CmbLinetype.Text && c.Speed == CmbSpeed.Text))
            {
                CmbSpeed.Text = "";
            }
        }

        private void CmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmbSpeed.Text.Null())
                return;

            // A speed unknown to every row is cleared. A speed that exists but conflicts with the
            // line type clears the line type instead, so the most recent choice wins.
            if (!cfg.data.DB.CableDL.Any(c => c.Speed == CmbSpeed.Text))
            {
                CmbSpeed.Text = "";
                return;
            }

            if (CmbLinetype.Text.NotNull() && !cfg.data.DB.CableDL.Any(c => c.Category1 == CmbLinetype.Text && c.Speed == CmbSpeed.Text))
            {
                CmbLinetype.Text = "";
            }
        }

        private void TextStartPort_TextChanged(object sender, EventArgs e)
        {
            // For example, start "Gi0/5" and end "Gi0/12" give head "Gi0/" and num "12". Changing
            // the start to "Te1/5" then turns the end into "Te1/12". A start made only of digits
            // leaves head empty and returns early.
            string head = Regex.Replace(TextStartPort.Text, @"\d+$", "");
            string num = Regex.Match(TextEndPort.Text, @"\d+$").Value;

            if (head.Null()) return;

            TextEndPort.Text = head + num;
            ChangeTextBoxColorandTips();
        }

        private void TextEndPort_TextChanged(object sender, EventArgs e)
        {
            ChangeTextBoxColorandTips();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // A nonzero code shows the message and keeps the dialog open with IsNormalEnd still
            // false.
            int errState = CheckTextBoxState();

            if (errState > 0)
            {
                CEM.Msg(errState, "", true);
                return;
            }

            IsNormalEnd = true;
            Close();
        }
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns 0 when the range is valid, otherwise a CEM error code, checked in this order:
        /// empty start, empty end, different prefix, end below start. For example, "Gi0/3" to
        /// "Gi0/8" sets "Gi0/", 3, 8 and returns 0. The three properties are written before the
        /// last check, so they keep the parsed values even when the order check fails.
        /// </summary>
        private int CheckTextBoxState()
        {
            if (TextStartPort.Text.Null()) return CEM.ErrFillStartPort;
            if (TextEndPort.Text.Null()) return CEM.ErrFillEndPort;

            if (Regex.Replace(TextStartPort.Text, @"\d+$", "") != Regex.Replace(TextEndPort.Text, @"\d+$", "")) return CEM.ErrPortsMismatch;

            PortText = Regex.Replace(TextStartPort.Text, @"\d+$", "");
            StartPortNo = Regex.Match(TextStartPort.Text, @"\d+$").Value.ParseEx(0);
            EndPortNo = Regex.Match(TextEndPort.Text, @"\d+$").Value.ParseEx(-1);
            if (EndPortNo < StartPortNo) return CEM.ErrPortsMismatch;

            return 0;
        }
        private void ChangeTextBoxColorandTips()
        {
            int errState = CheckTextBoxState();

            // LightCyan marks the faulty box. A missing start or a missing end marks only that
            // box, and any other error marks both.
            if (errState == CEM.ErrFillStartPort)
            {
                TextStartPort.BackColor = Color.LightCyan;
                TextEndPort.BackColor = Color.White;

                ToolTip.SetToolTip(TextStartPort, CEM.Msg(errState, "", false));
                ToolTip.SetToolTip(TextEndPort, "");
            }
            else if (errState == CEM.ErrFillEndPort)
            {
                TextEndPort.BackColor = Color.LightCyan;
                TextStartPort.BackColor = Color.White;

                ToolTip.SetToolTip(TextEndPort, CEM.Msg(errState, "", false));
                ToolTip.SetToolTip(TextStartPort, "");
            }
            else if (errState > 0)
            {
                TextEndPort.BackColor = Color.LightCyan;
                TextStartPort.BackColor = Color.LightCyan;

                ToolTip.SetToolTip(TextStartPort, CEM.Msg(errState, "", false));
                ToolTip.SetToolTip(TextEndPort, CEM.Msg(errState, "", false));
            }
            else
            {
                TextEndPort.BackColor = Color.White;
                TextStartPort.BackColor = Color.White;

                ToolTip.SetToolTip(TextStartPort, "");
                ToolTip.SetToolTip(TextEndPort, "");
            }
        }
    }
}
