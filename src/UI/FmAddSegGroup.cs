/*
 * Adds a range of IP segments to a named group. LeaveCheck validates the form: the four fields
 * must be filled in, the mask length must be between 0 and 32, both addresses must parse with that
 * length, start must come before end, and the range must not overlap any entry already in
 * MDB.DB.SegDL. The check runs when the form loads, when any field loses focus, and again on OK.
 * Only after it passes does the OK handler write one ItemsSegDL per segment into that shared list
 * and close with IsNormalEnd set.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.UI
{
    public partial class FmAddSegGroup : Form
    {
        /// <summary>
        /// 是否正常結束
        /// </summary>
        public bool          IsNormalEnd { get; private set; }

        public FmAddSegGroup()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so it replaces the Font scaling set there with DPI
            // scaling.
            AutoScaleMode = AutoScaleMode.Dpi;

            // OK and Load are wired here. Cancel's click is wired in InitializeComponent.
            BtnOK.Click     += BtnOK_Click;
            Load            += FmAddSegGroup_Load;

            TextGroup     .Leave +=Text_Leave;
            TextStartSeg  .Leave +=Text_Leave;
            TextEndSeg    .Leave +=Text_Leave;
            TextLength    .Leave +=Text_Leave;
            TextGroup     .Enter +=Text_Enter;
            TextStartSeg  .Enter +=Text_Enter;
            TextEndSeg    .Enter +=Text_Enter;
            TextLength    .Enter +=Text_Enter;
        }

        /// <summary>
        /// Clears the red mark while the user edits a field. Its tooltip stays until LeaveCheck
        /// runs again.
        /// </summary>
        private void Text_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = Color.White;
        }

        private void Text_Leave(object sender, EventArgs e)
        {
            LeaveCheck();
        }

        /// <summary>
        /// Checking at load marks the empty fields red with their hints before the user types
        /// anything.
        /// </summary>
        private void FmAddSegGroup_Load(object sender, EventArgs e)
        {
            LeaveCheck();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Validation runs again because pressing Enter triggers OK through AcceptButton, and
            // that does not raise Leave on the field being edited.
            if (!LeaveCheck())
            {
                CEM.Msg(CEM.CheckEnter,"",true);
                return;
            }
            // The same "address/length" strings that LeaveCheck parsed successfully, so neither
            // result is null here.
            CSSeg starSeg = CCF.GetCSSeg(TextStartSeg.Text + "/" + TextLength.Text);
            CSSeg endSeg  = CCF.GetCSSeg(TextEndSeg.Text + "/" + TextLength.Text);

            // Walks the start and end Net10 values inclusively in steps of StepForNextNet. With
            // start a, end b and step s, it adds segments a, a+s, a+2s and so on while the value
            // stays at most b.
            for (uint i = starSeg.Net10; i <= endSeg.Net10; i += starSeg.StepForNextNet)
            {
                CSSeg seg= new CSSeg(i,starSeg.Len);
                // Each entry goes into the shared SegDL list that the overlap check reads, so a
                // later add sees these segments as taken.
                MDB.DB.SegDL.Add(new ItemsSegDL()
                {
                    SegCS = seg,
                    Group = TextGroup.Text
                });
                // Stops before the counter would wrap past the top of the address space.
                if (i > uint.MaxValue - starSeg.StepForNextNet) break;
            }

            // Set only here. Closing through Cancel or the window frame leaves it false.
            IsNormalEnd = true;
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns true only when every check passes. All four emptiness checks run before the
        /// first return, so every blank field is marked at once. After that, the first failing
        /// check returns, and later fields keep whatever color they already had.
        /// </summary>
        private bool LeaveCheck()
        {
            var hasError = false;
            if (TextGroup.Text.Null())
            {
                TextGroup.BackColor = Color.Red;
                this.toolTip1.SetToolTip(this.TextGroup, Resources.Hint_Group);
                hasError            = true;
            }
            else
            {
                TextGroup.BackColor = Color.White;
                this.toolTip1.SetToolTip(this.TextGroup, "");
            }

            if (TextStartSeg.Text.Null())
            {
                TextStartSeg.BackColor = Color.Red;
                this.toolTip1.SetToolTip(this.TextStartSeg, Resources.Hint_StartSeg);
                hasError               = true;
            }
            if (TextEndSeg.Text.Null())
            {
                TextEndSeg.BackColor = Color.Red;
                this.toolTip1.SetToolTip(this.TextEndSeg,Resources.Hint_EndSeg);
                hasError             = true;
            }

            if (TextLength.Text.Null())
            {
                TextLength.BackColor = Color.Red;
                this.toolTip1.SetToolTip(this.TextLength, Resources.Hint_Length);
                hasError             = true;
            }
            else
            {
                TextLength.BackColor = Color.White;
                this.toolTip1.SetToolTip(this.TextLength, "");
            }

            // The checks below parse the field texts, so they are skipped while any field is
            // blank.
            if (hasError) return false;

            //掩碼
            var maskValue = TextLength.Text.ParseEx(-1);
            // The -1 passed to ParseEx is outside 0..32, so when ParseEx returns it the check
            // fails like any out-of-range length.
            if (maskValue < 0 || maskValue > 32)
            {
                TextLength.BackColor = Color.Red;
                this.toolTip1.SetToolTip(this.TextLength, Resources.Hint_Length2);
                return false;
            }

            //起始網段
            var startSeg          = CCF.GetCSSeg(TextStartSeg.Text + "/" + TextLength.Text);
            if (startSeg == null)
            {
                TextStartSeg.BackColor = Color.Red;
                this.toolTip1.SetToolTip(this.TextStartSeg, Resources.Hint_StartSeg2);
                return false;
            }
            
            //結束網段
            var endSeg            = CCF.GetCSSeg(TextEndSeg.Text + "/" + TextLength.Text);
            if (endSeg == null)
            {
                TextEndSeg.BackColor = Color.Red;
                this.toolTip1.SetToolTip(this.TextEndSeg, Resources.Hint_EndSeg2);
                return false;
            }
            
            //檢查起訖網段位置
            if (startSeg.Max > endSeg.Min)
            {
                // Reached when startSeg.Max is above endSeg.Min. Both fields turn red and share
                // one tooltip, because the problem lies in how the two values pair up, not in
                // either text alone.
                TextStartSeg.BackColor = Color.Red;
                TextEndSeg.BackColor = Color.Red;
                this.toolTip1.SetToolTip(this.TextStartSeg, Resources.Hint_Seg);
                this.toolTip1.SetToolTip(this.TextEndSeg, Resources.Hint_Seg);
                return false;
            }

            //檢查與已有的網段是否重疊
            if (MDB.DB.SegDL.Any(c=> c.Min<=endSeg.Max && startSeg.Min<=c.Max))
            {
                // Rejects the range when an existing segment overlaps start.Min..end.Max.
                TextStartSeg.BackColor = Color.Red;
                TextEndSeg.BackColor = Color.Red;
                this.toolTip1.SetToolTip(this.TextStartSeg, Resources.Hint_Seg2);
                this.toolTip1.SetToolTip(this.TextEndSeg, Resources.Hint_Seg2);
                return false;
            }

            // Start and end fields are set back to white only at this point, because their
            // non-empty branches above never reset them.
            TextStartSeg.BackColor = Color.White;
            TextEndSeg.BackColor = Color.White;
            this.toolTip1.SetToolTip(this.TextStartSeg, "");
            this.toolTip1.SetToolTip(this.TextEndSeg, "");
            return true;
        }
    }
}
