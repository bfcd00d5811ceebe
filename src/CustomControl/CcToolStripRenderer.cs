/*
 * A tool strip renderer that fills checked ToolStripButtons light blue and paints each label's
 * background in the label's own BackColor. Other buttons keep the default professional rendering.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NetworkDesignAutomation.CustomControl
{
    public class CcToolStripRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item is ToolStripButton toolStripButton && toolStripButton.Checked)
            {
                //ボタンの背景色を変更
                e.Graphics.FillRectangle(Brushes.LightBlue, e.Item.ContentRectangle);
            }
            else
            {
                base.OnRenderButtonBackground(e);
            }
        }

        /// <summary>
        /// ラベルの背景色を変更
        /// </summary>
        protected override void OnRenderLabelBackground(ToolStripItemRenderEventArgs e)
        {
            // The base renderer is not called, so the item's BackColor alone decides the fill.
            using (var b = new SolidBrush(e.Item.BackColor))
                e.Graphics.FillRectangle(b, e.Item.ContentRectangle);
        }
    }
}
