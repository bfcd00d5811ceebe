/*
 * Shows a scrolled window onto the shared physical canvas and passes mouse moves and left-button
 * presses and releases to the controller FC in canvas coordinates, that is, control position plus
 * scroll offsets. Initialize stores FC and DC and builds the context menu; painting does nothing
 * while FC is null. The menu edits the first port in the shared database that has Focus: it sets
 * that port's AVlan from the first selected VLAN, adds every selected VLAN as a tag VLAN, or
 * removes every selected VLAN, each followed by a canvas redraw and a VLAN grid refresh. The
 * port's ContainsVlan value, 0, 1 or 2, gates both the actions and which menu items are enabled.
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
    public class SpVlanPhyPicture : NDA.CustomControl.CcPictureBox
    {
        private FcMainUIPhy FC;
        private DtMainUIVlan DC;

        public SpVlanPhyPicture()
        {
            Paint += VlanPhyPict_Paint;
            MouseMove += PictPhyVlan_MouseMove;
            MouseDown += SpVlanPhyPicture_MouseDown;
            MouseUp += SpVlanPhyPicture_MouseUp;
        }

        public void Initialize(FcMainUIPhy FC, DtMainUIVlan DC)
        {
            this.FC = FC;
            this.DC = DC;
            SetupContextMenu();
        }

        private void VlanPhyPict_Paint(object sender, PaintEventArgs e)
        {
            if (null == FC)
            { return; }
            // Scroll positions pick the visible region: H=100, V=50 with a 400x300 box draws
            // canvas x 100..500, y 50..350 at (0, 0).
            var pictbox = new RectangleF(DC.HscrollVlanPhy.Value, DC.VscrollVlanPhy.Value, DC.PictPhy.Width, DC.PictPhy.Height);
            e.Graphics.DrawImage(DC.PhyCanvas, 0, 0, pictbox, GraphicsUnit.Pixel);
        }

        private void PictPhyVlan_MouseMove(object sender, MouseEventArgs e)
        {
            if (SVM.IsTabChanging) { return; }
            if (SVM.StopEvent) { return; }
            FC.ActionMouseMove(e.X + DC.HscrollVlanPhy.Value, e.Y + DC.VscrollVlanPhy.Value);
            FC.DisplayObjectInformation();
        }

        private void SpVlanPhyPicture_MouseUp(object sender, MouseEventArgs e)
        {
            if (SVM.IsTabChanging) { return; }
            if (SVM.StopEvent) { return; }
            if (MouseButtons.Left != e.Button) { return; }
            // Press and release are forwarded separately, each offset by the scroll positions, so
            // FC gets both ends of a left-button gesture in canvas coordinates.
            FC.ActionMouseUP(e.X + DC.HscrollVlanPhy.Value, e.Y + DC.VscrollVlanPhy.Value);
        }

        private void SpVlanPhyPicture_MouseDown(object sender, MouseEventArgs e)
        {
            if (SVM.IsTabChanging) { return; }
            if (SVM.StopEvent) { return; }
            if (MouseButtons.Left != e.Button) { return; }
            FC.ActionMouseDown(e.X + DC.HscrollVlanPhy.Value, e.Y + DC.VscrollVlanPhy.Value);
        }

        private void ActionDeleteVlan(Object sender, EventArgs e)
        {
            var GetTargetItem = NDA.UI.MDB.DB.PortDL.FirstOrDefault(c => c.Focus);
            // A ContainsVlan of 0 leaves nothing to remove; otherwise each selected VLAN is passed
            // to RemoveVlan in turn.
            if (null == GetTargetItem || 0 == GetTargetItem.ContainsVlan) { return; }
            SVM.SelectedVlan.ForEach(c => GetTargetItem.RemoveVlan(c));
            FC.DrawCanvas(true);
            DC.VlanDGV.Refresh();
        }

        private void ActionAddTagVlan(Object sender, EventArgs e)
        {
            var GetTargetItem = NDA.UI.MDB.DB.PortDL.FirstOrDefault(c => c.Focus);
            // A ContainsVlan of 2 blocks tag additions; otherwise every selected VLAN goes through
            // AddTagVlan.
            if (null == GetTargetItem || 2 == GetTargetItem.ContainsVlan) { return; }
            SVM.SelectedVlan.ForEach(c => GetTargetItem.AddTagVlan(c));
            FC.DrawCanvas(true);
            DC.VlanDGV.Refresh();
        }
        private void ActionAddPortVlan(Object sender, EventArgs e)
        {
            var GetTargetItem = NDA.UI.MDB.DB.PortDL.FirstOrDefault(c => c.Focus);
            // A ContainsVlan of 1 blocks this; unlike the tag action, only the first selected VLAN
            // is stored in AVlan.
            if (null == GetTargetItem || 1 == GetTargetItem.ContainsVlan) { return; }
            if (SVM.SelectedVlan.Null()) { return; }
            GetTargetItem.AVlan = SVM.SelectedVlan.First().ToString();
            FC.DrawCanvas(true);
            DC.VlanDGV.Refresh();
        }

        private void SetupContextMenu()
        {
            var AddAVlan = new ToolStripMenuItem
            {
                Text = Properties.Resources.Menu_AddPortVlan
            };
            AddAVlan.Click += ActionAddPortVlan;
            var AddTVlan = new ToolStripMenuItem
            {
                Text = Properties.Resources.Menu_AddTagVlan
            };
            AddTVlan.Click += ActionAddTagVlan;
            var DeleteVlan = new ToolStripMenuItem
            {
                Text = Properties.Resources.Menu_DelVlan
            };
            DeleteVlan.Click += ActionDeleteVlan;
            this.ContextMenuStrip = new ContextMenuStrip();
            this.ContextMenuStrip.Items.AddRange(new ToolStripItem[] { AddAVlan, AddTVlan, DeleteVlan });
            this.ContextMenuStrip.Name = "ContextMenuForMenuBar";
            // The int cast truncates DpiScale first, so 1.5 yields the unscaled 168 x 26.
            this.ContextMenuStrip.Size = new Size(168 * (int)SVM.DpiScale, 26 * (int)SVM.DpiScale);
            // Enabled states are recomputed from the focused port each time the menu opens.
            ContextMenuStrip.Opening += (object sender, System.ComponentModel.CancelEventArgs e) =>
            {
                var GetTargetItem = NDA.UI.MDB.DB.PortDL.FirstOrDefault(c => c.Focus);
                if (null == GetTargetItem)
                {
                    AddAVlan.Enabled = false;
                    AddTVlan.Enabled = false;
                    DeleteVlan.Enabled = false;
                    return;
                }
                AddAVlan.Enabled = true;
                AddTVlan.Enabled = true;
                DeleteVlan.Enabled = true;
                // With ContainsVlan 0 the handler stops here, so both add items stay enabled
                // whatever the selection.
                if (0 == GetTargetItem.ContainsVlan)
                {
                    DeleteVlan.Enabled = false;
                    return;
                }
                // ContainsVlan 1, no selection, or more than one selected VLAN disables the
                // port-VLAN item and returns, skipping the tag check below; ContainsVlan 1
                // therefore leaves tag add and delete enabled.
                if (1 == GetTargetItem.ContainsVlan || SVM.SelectedVlan.Null() || SVM.SelectedVlan.Count() != 1)
                {
                    AddAVlan.Enabled = false;
                    return;
                }
                // Reached only with exactly one selected VLAN, so tag add is disabled here just
                // when ContainsVlan is 2.
                if (2 == GetTargetItem.ContainsVlan || SVM.SelectedVlan.Null())
                {
                    AddTVlan.Enabled = false;
                    return;
                }
            };
        }
    }
}
