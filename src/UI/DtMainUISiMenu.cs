/*
 * Bundles the picture box, bitmap, Graphics and panel used to draw the detail menus.
 */
using CommonClass;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    // 機器詳細、物理詳細、論理詳細のメニューで使用するUIパラメータ類をクラス化
    public class DtMainUISiMenu
    {
        public PictureBox PictMain { get; set; }
        public Bitmap MainCanvas { get; set; }
        public Graphics mainG { get; set; }
        public Panel MainPanel { get; set; }
    }
}
