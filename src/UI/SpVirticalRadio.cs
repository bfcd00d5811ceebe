/*
 * Defines a tool strip radio labelled vertical, checked at start when the stored layout is
 * vertical. When it becomes checked, it sets cfg.data.IsVirtical, calls
 * CFC.ChangeVirticalAndHorizontal and then runs actionDraw, which does nothing until assigned.
 */
using System;
using System.Windows.Forms;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Property;

namespace NetworkDesignAutomation.UI
{

    public class SpVirticalRadio : CcToolStripRadio
    {
        public Action actionDraw = () => { };
        public SpVirticalRadio()
        {
            this.Text = Properties.Resources.Str_Virtical;
            if(cfg.data.IsVirtical == true)
            {
                this.myRadio.Checked = true;
            }
        }

        protected override void MyRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            // Ignores unchecking and changes made during a tab switch or internal operation, so
            // those neither write the setting nor redraw.
            if (myRadio.Checked == false || SVM.IsTabChanging == true || SVM.IsInternalDoing == true)
            {
                return;
            }
            cfg.data.IsVirtical = true;
            CFC.ChangeVirticalAndHorizontal();
            actionDraw();
        }
    }


}
