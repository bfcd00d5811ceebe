/*
 * Shows a scrolled window onto a shared log canvas and turns mouse actions into calls on the
 * controller FC, shifting coordinates by the scroll bars into canvas space. Initialize must run
 * first: it stores FC and DC and builds the context menu, and painting and mouse moves do nothing
 * while FC is null. The context menu sets or clears the VLAN of the segment in the shared database
 * that has Focus, then redraws the canvas and refreshes the VLAN grid. Mouse events are ignored
 * while a tab change or an event stop is flagged.
 */
using CommonClass;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NDA = NetworkDesignAutomation;

namespace NetworkDesignAutomation.UI
{
    public class SpVlanLogPicture : NDA.CustomControl.CcPictureBox
    {
        /// <summary>
        /// Controller and shared data holder, both supplied by Initialize; FC stays null until
        /// then.
        /// </summary>
        private FcMainUILog FC;
        private DtMainUIVlan DC;

        public SpVlanLogPicture()
        {
            Paint += VlanLogPict_Paint;
            MouseMove += PictLogVlan_MouseMove;
            MouseClick += PictLogVlan_MouseClick;
        }

        public void Initialize(FcMainUILog FC, DtMainUIVlan DC)
        {
            this.FC = FC;
            this.DC = DC;

            SetupContextMenu();
        }

        private void VlanLogPict_Paint(object sender, PaintEventArgs e)
        {
            if (null == FC)
            { return; }
            // The source rectangle starts at the scroll positions, so with H=100, V=50 and a
            // 400x300 box the canvas area x 100..500, y 50..350 is drawn at the control's
            // top-left.
            var pictbox = new RectangleF(DC.HscrollVlanLog.Value, DC.VscrollVlanLog.Value, DC.PictLog.Width, DC.PictLog.Height);
            e.Graphics.DrawImage(DC.LogCanvas, 0, 0, pictbox, GraphicsUnit.Pixel);
        }
        private void PictLogVlan_MouseMove(object sender, MouseEventArgs e)
        {
            if (SVM.IsTabChanging) { return; }
            if (SVM.StopEvent) { return; }
            if (null == FC)
            { return; }
            // Control coordinates plus scroll offsets give canvas coordinates: a point at (10, 20)
            // with H=100, V=50 becomes (110, 70).
            FC.ActionMouseMove(e.X + DC.HscrollVlanLog.Value, e.Y + DC.VscrollVlanLog.Value);
            FC.DisplayObjectInformation();
        }

        private void PictLogVlan_MouseClick(object sender, MouseEventArgs e)
        {
            if (SVM.IsTabChanging) { return; }
            if (SVM.StopEvent) { return; }

            // Only left clicks are passed on here; the right button is left to the context menu.
            if (MouseButtons.Left != e.Button) { return; }
            FC.AddorDeleteVlan(e.X + DC.HscrollVlanLog.Value, e.Y + DC.VscrollVlanLog.Value);
        }

        private void ActionDeleteVlan(Object sender, EventArgs e)
        {
            // Acts on the first segment with Focus set; without one nothing changes.
            var GetTargetItem = NDA.UI.MDB.DB.SegDL.FirstOrDefault(c => c.Focus);
            if (null == GetTargetItem) { return; }
            GetTargetItem.Vlan = "";
            FC.DrawCanvas(true);
            DC.VlanDGV.Refresh();
        }

        private void ActionAddVlan(Object sender, EventArgs e)
        {
            var GetTargetItem = NDA.UI.MDB.DB.SegDL.FirstOrDefault(c => c.Focus);
            if (null == GetTargetItem || SVM.SelectedVlan.Null()) { return; }
            // Only the first selected VLAN is stored, as text.
            GetTargetItem.Vlan = SVM.SelectedVlan.First().ToString();
            FC.DrawCanvas(true);
            DC.VlanDGV.Refresh();
        }

        private void SetupContextMenu()
        {
            var AddVlan = new ToolStripMenuItem
            {
                Text = Properties.Resources.Menu_AddVlan
            };
            AddVlan.Click += ActionAddVlan;
            var DeleteVlan = new ToolStripMenuItem
            {
                Text = Properties.Resources.Menu_DelVlan
            };
            DeleteVlan.Click += ActionDeleteVlan;
            this.ContextMenuStrip = new ContextMenuStrip();
            this.ContextMenuStrip.Items.AddRange(new ToolStripItem[] { AddVlan, DeleteVlan });
            this.ContextMenuStrip.Name = "ContextMenuForMenuBar";
            // DpiScale is cast to int before multiplying, so a scale of 1.5 gives 168 x 26, the
            // same as 1.0.
            this.ContextMenuStrip.Size = new Size(168 * (int)SVM.DpiScale, 26 * (int)SVM.DpiScale);
            // Enabled states are recomputed from the focused segment each time the menu opens.
            ContextMenuStrip.Opening += (object sender, System.ComponentModel.CancelEventArgs e) =>
            {
                var GetTargetItem = NDA.UI.MDB.DB.SegDL.FirstOrDefault(c => c.Focus);
                if (null == GetTargetItem)
                {
                    AddVlan.Enabled = false;
                    DeleteVlan.Enabled = false;
                    return;
                }
                AddVlan.Enabled = true;
                DeleteVlan.Enabled = true;
                // Delete needs a VLAN on the segment; Add needs a selected VLAN that differs, per
                // CompInt, from the segment's current one.
                if (GetTargetItem.Vlan.Null()) { DeleteVlan.Enabled = false; }
                if (SVM.SelectedVlan.Null() || GetTargetItem.Vlan.CompInt(SVM.SelectedVlan.First())) { AddVlan.Enabled = false; }

            };
        }
    }
}
