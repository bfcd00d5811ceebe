/*
 * Defines a tool strip radio labelled horizontal, checked at start when the stored layout is not
 * vertical. When it becomes checked, it clears cfg.data.IsVirtical, calls
 * CFC.ChangeVirticalAndHorizontal and then runs actionDraw, which does nothing until assigned.
 */
using System;
using System.Windows.Forms;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Property;

namespace NetworkDesignAutomation.UI
{

    public class SpHorizontalRadio:CcToolStripRadio
    {

        public Action actionDraw = () => { };


        public SpHorizontalRadio()
        {
            this.Text = Properties.Resources.Str_Horizontal;
            if(cfg.data.IsVirtical==false)
            {
                this.myRadio.Checked = true;
            }
        }

        protected override void MyRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            // Ignores unchecking and any change made during a tab switch or internal operation, so
            // those changes neither write the setting nor redraw.
            if(myRadio.Checked==false || SVM.IsTabChanging==true || SVM.IsInternalDoing==true)
            {
                return;
            }
            cfg.data.IsVirtical = false;
            CFC.ChangeVirticalAndHorizontal();
            actionDraw();
        }

    }

}
