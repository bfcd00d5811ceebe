/*
 * Provides WinForms controls for the remote-login setup screens. SpComboBox marks an unselected
 * box with a red hint label below it and a red BorderColor, which SpTabPage draws as a frame on
 * its next paint. SpCommonRemoteLoginDGV is a grid of ItemsLoginComDL rows that keeps three vacant
 * rows, lets the send-prompt cell be edited only when the row's type is free text, and shows a
 * hint label and sample-load button beside itself while focused. SpConfDGV and SpLoginDGV supply
 * their own hint text and sample rows.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static NetworkDesignAutomation.UI.MDB;

namespace NetworkDesignAutomation.RemoteLogin
{
    public class SpComboBox : ComboBox
    {
        /// <summary>
        /// Read by SpTabPage.Tab_Paint to frame the box.
        /// </summary>
        public Color BorderColor { get; set; } = Color.Black;

        LabelCustom hintLabel = new LabelCustom();

        public SpComboBox()
        {
            hintLabel.Visible = false;
            hintLabel.ForeColor = Color.Red;
        }

        /// <summary>
        /// Needs Parent set, since the check adds the label to the parent and refreshes it; the
        /// hint shows at once if nothing is selected yet.
        /// </summary>
        public void Initialize(string hint)
        {
            hintLabel.Text = hint;
            SelectedIndexChanged += SpComboBox_SelectedIndexChanged;
            DisplayHintInVacantComboBox();
        }
        private void SpComboBox_SelectedIndexChanged(object sender, EventArgs e)
        { 
            DisplayHintInVacantComboBox();
        }

        private void DisplayHintInVacantComboBox()
        {
            if(SelectedItem.ValStr().Null())
            {
                SetHintLabel();
                BorderColor = Color.Red;
            }
            else
            {
                HideHintLabe();
                BorderColor = Color.Black;
            }
            // Repainting the container lets the tab page redraw the frame in the new color.
            Parent.Refresh();
        }

        private void SetHintLabel()
        {
            Parent.Controls.Add(hintLabel);
            // With Bottom 120 and a bottom margin of 3, the label's top lands at 126.
            hintLabel.Top = Bottom + Margin.Bottom * 2;
            hintLabel.Left = Left;
            hintLabel.AutoSize = true;
            hintLabel.Visible = true;
        }

        private void HideHintLabe()
        {
            // Guarded so hiding a hint that was never added does nothing.
            if (Parent.Controls.Contains(hintLabel))
            {
                Parent.Controls.Remove(hintLabel);
            }
            hintLabel.Visible = false;
        }        
    }

    public class SpCommonRemoteLoginDGV : CcDataGridView<ItemsLoginComDL>
    {
        protected int ILsendProm => this.GetIndex(ItemsLoginComDL.DpSendProm);
        protected int ILsendType => this.GetIndex(ItemsLoginComDL.DpType);

        protected virtual string hint => "";
        protected Label hintLabel = new LabelCustom();
        protected ButtonCustom BtnHint = new ButtonCustom();
        /// <summary>
        /// Token that lets a newer Enter or Leave cancel a pending delayed hide.
        /// </summary>
        private int hintRequest;
        public SpCommonRemoteLoginDGV() : base(false)
        {
            MAX_VACANT_CNT = 3;
            // The vacant rows take new entries, so no new-row line (Mono's grid loops adding one when rows are added).
            AllowUserToAddRows = false;
            CheckInputDataIndividual = InputDataIndividual;
            EditingControlShowing += DGV_EditingControlShowing;
            Enter += SpWriteDGV_Enter;
            Leave += SpWriteDGV_Leave;

            // The virtual hint is read here in the base constructor, so a subclass override that
            // returns a resource string supplies this text.
            hintLabel.Text = hint;
            hintLabel.ForeColor = Color.Red;
            BtnHint.Text = Resources.Btn_SampleLoad;
            BtnHint.BackColor = Color.LightGreen;
            BtnHint.Click += BtnHint_Click;
        }
        public override void ActionTrim()
        {
            ActionTrim(true);
        }
        protected override void DGV_CellFormatting(Object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // Runs as each cell is formatted, so the send-prompt cell's lock and grey color follow
            // the row's type even for rows loaded without editing.
            if (e.ColumnIndex == ILsendProm)
            {
                if (this[ILsendType, e.RowIndex].ValStr() == GLN.SENDMSG_FREE)
                {
                    this[e.ColumnIndex, e.RowIndex].ReadOnly = false;
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
                }
                else
                {
                    this[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightGray;
                }
            }
        }

        protected override void DGV_CellEndEdit(Object sender, DataGridViewCellEventArgs e)
        {
            // Drops the combo handler before the base ends the edit, so it is not left attached to
            // the editing control.
            ReleaseComboboxEvents();
            base.DGV_CellEndEdit(sender, e);
        }
        protected DataGridViewComboBoxEditingControl targetComboBoxCell;
        private void ReleaseComboboxEvents()
        {
            if (targetComboBoxCell == null)
                return;
            targetComboBoxCell.SelectedIndexChanged -= ComboBox_SelectedIndexChanged;
            targetComboBoxCell = null;
        }

        private void ComboBox_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Unsubscribes first, so later index changes of this editing control do not run the
            // handler again.
            ReleaseComboboxEvents();

            DataGridViewComboBoxEditingControl comboBox = (DataGridViewComboBoxEditingControl)sender;
            if (CurrentCell == null || CurrentCell.RowIndex < 0)
                return;
            int r = CurrentCell.RowIndex;
            string SelectedValue = comboBox.SelectedItem.ValStr();

            // Free text unlocks the prompt cell; any other non-empty type locks it and clears its
            // value, and an empty selection leaves it as it is.
            if (SelectedValue == GLN.SENDMSG_FREE)
            {
                this[ILsendProm, r].ReadOnly = false;
                this[ILsendProm, r].Style.BackColor = Color.White;
            }
            else if (SelectedValue != "")
            {
                this[ILsendProm, r].ReadOnly = true;
                this[ILsendProm, r].Style.BackColor = Color.LightGray;
                this[ILsendProm, r].Value = "";
            }
            // The choice is written to the cell directly and ESC is then sent to leave edit mode.
            CurrentCell.Value = SelectedValue;
            SendKeys.Send("{ESC}");
        }

        private void DGV_EditingControlShowing(Object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the combo editor in the column whose display position equals ILsendType gets
            // the handler.
            if (e.Control is DataGridViewComboBoxEditingControl &&
                CurrentCell.OwningColumn.DisplayIndex == ILsendType)
            {
                targetComboBoxCell = (DataGridViewComboBoxEditingControl)e.Control;
                targetComboBoxCell.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            }
        }
        private void SpWriteDGV_Leave(Object sender, EventArgs e)
        {
            HideHintLabel();
        }
        private void SpWriteDGV_Enter(Object sender, EventArgs e)
        {
            // Raising the token makes any hide still waiting from a recent Leave give up.
            hintRequest++;
            SetHintLabel();
        }

        private void SetHintLabel()
        {
            // maxHeight is the room from the grid's top to the parent's bottom.
            int maxHeight = Parent.Height - Top;
            int maxWidth = Parent.Width - hintLabel.Left - Parent.Margin.Right;

            Parent.Controls.Add(hintLabel);
            hintLabel.Top = Top;
            hintLabel.Left = Right + Margin.Right * 2;
            hintLabel.AutoSize = true;
            if (hintLabel.Width > maxWidth) hintLabel.Width = maxWidth;
            // A label taller than that room is moved up so its bottom meets the parent's bottom:
            // room 300, label 350 and Top 100 give a new top of 50.
            if (hintLabel.Height > maxHeight) hintLabel.Top = Top - hintLabel.Height + maxHeight;
            hintLabel.Visible = true;

            BtnHint.AutoSize = true;
            Parent.Controls.Add(BtnHint);
            // The button sits below the label with a gap of twice the label's bottom margin plus
            // one button height: label top 50, height 350, margin 3 and button 23 give 429.
            BtnHint.Top = hintLabel.Top + hintLabel.Height + hintLabel.Margin.Bottom * 2 + BtnHint.Height;
            BtnHint.Left = hintLabel.Left;
            BtnHint.Visible = true;
        }        

        private async void HideHintLabel()
        {
            // Waits one second on the UI context and hides only if no Enter or Leave changed the
            // token meanwhile; e.g. Leave takes 5, Enter within the second makes it 6, and the
            // wake-up holding 5 returns without hiding.
            int request = ++hintRequest;
            await Task.Delay(1000);
            if (request != hintRequest) return;
            if (hintLabel.Parent != null)
            {
                hintLabel.Parent.Controls.Remove(hintLabel);
            }
            hintLabel.Visible = false;

            if (BtnHint.Parent != null)
            {
                BtnHint.Parent.Controls.Remove(BtnHint);
            }
            BtnHint.Visible = false;

        }

        /// <summary>
        /// Keeps exactly MAX_VACANT_CNT vacant rows in the data list: with 5 vacant and a limit of
        /// 3, the last vacant row is removed twice; with 1 vacant, two new empty items are added.
        /// Returns 0 in every case.
        /// </summary>
        private int InputDataIndividual()
        {
            var list = this.GetDataList();
            int vacantCount = list.Where(c => c.IsVacant == true).Count();
            if (vacantCount >= MAX_VACANT_CNT)
            {
                for (int i = MAX_VACANT_CNT; i < vacantCount; i++)
                {
                    var v = list.Where(c => c.IsVacant == true).Last();
                    list.Remove(v);
                }
            }
            else
            {
                for (int i = vacantCount; i < MAX_VACANT_CNT; i++)
                {
                    list.Add(new ItemsLoginComDL());
                }
            }
            return 0;
        }
        public override void Initialize()
        {
        }
        /// <summary>
        /// Reports the data as unchanged for any given DB.
        /// </summary>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            return true;
        }

        protected virtual void BtnHint_Click(object sender, EventArgs e)
        {
        }

        public override bool CheckIsNotChangedData(AutoDeploy.DBmanual currentDB)
        {
            return true;
        }

        protected override void SetIL()
        {
        }
    }



    public class SpConfDGV : SpCommonRemoteLoginDGV
    {
        private int ILwaitProm => this.GetIndex(ItemsLoginComDL.DpWaitProm);

        protected override string hint => Resources.Hint_ConfDGV;

        protected override void DGV_CellFormatting(Object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // Row 0's wait-prompt cell is locked, grey and emptied; every other cell falls back to
            // the base class's send-prompt rule.
            if(e.ColumnIndex == ILwaitProm && e.RowIndex == 0)
            {
                this[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                // Clears only when there is text, so formatting does not write an empty value
                // again.
                if (this[e.ColumnIndex, e.RowIndex].ValStr().NotNull())
                    this[e.ColumnIndex, e.RowIndex].Value = "";
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightGray;
            }
            else
                base.DGV_CellFormatting(sender, e);
        }
        /// <summary>
        /// Replaces all rows with a two-step sample: send configure terminal as free text, then
        /// wait for the configuration prompt. Does nothing when the grid has no data list.
        /// </summary>
        protected override void BtnHint_Click(object sender, EventArgs e)
        {
            var data = this.GetDataList();
            if (data == null) return;
            data.Clear();
            data.Add(new ItemsLoginComDL() { Type = COM.SendStrFree, SendProm = "configure terminal" });
            data.Add(new ItemsLoginComDL() { WaitProm = "(conf)#" });
            this.Refresh();
        }
    }

    public class SpLoginDGV : SpCommonRemoteLoginDGV
    {
        protected override string hint => Resources.Hint_LoginDGV;

        /// <summary>
        /// Replaces all rows with a four-step sample: answer the password prompt with the login
        /// password, send enable at the user prompt, answer the next password prompt with the
        /// enable password, then wait for #.
        /// </summary>
        protected override void BtnHint_Click(object sender, EventArgs e)
        {
            var data = this.GetDataList();
            if (data == null) return;
            data.Clear();
            data.Add(new ItemsLoginComDL() { WaitProm = "Password:", Type = COM.SendStrLoginPass });
            data.Add(new ItemsLoginComDL() { WaitProm = ">", Type = COM.SendStrFree, SendProm = "enable" });
            data.Add(new ItemsLoginComDL() { WaitProm = "Password:", Type = COM.SendStrEnPass });
            data.Add(new ItemsLoginComDL() { WaitProm = "#" });
            this.Refresh();
        }
    }

    public class SpTabPage : CcTabPage
    {
        /// <summary>
        /// Draws a one-pixel frame just outside each SpComboBox in its BorderColor: top at Top-1,
        /// bottom at Top+Height, left at Left-1, right at Left+Width; boxes with the Standard flat
        /// style are skipped.
        /// </summary>
        protected override void Tab_Paint(object sender, PaintEventArgs e)
        {
            foreach (Control ctrl in Controls)
            {
                if (ctrl is SpComboBox cb)
                {
                    if (cb.FlatStyle == FlatStyle.Standard) continue;
                    Pen p = new Pen(cb.BorderColor);
                    e.Graphics.DrawLine(p, cb.Left, cb.Top - 1, cb.Left + cb.Width, cb.Top - 1);
                    e.Graphics.DrawLine(p, cb.Left, cb.Top + cb.Height, cb.Left + cb.Width, cb.Top + cb.Height);
                    e.Graphics.DrawLine(p, cb.Left - 1, cb.Top, cb.Left - 1, cb.Top + cb.Height);
                    e.Graphics.DrawLine(p, cb.Left + cb.Width, cb.Top, cb.Left + cb.Width, cb.Top + cb.Height);

                    p.Dispose();
                }
            }
        }

    }
}
