/*
 * A picture box for the object menu. It draws the vertically scrolled menu canvas and passes
 * hover, click, drag and double-click input to the canvas controller. Initialize supplies the
 * controller FC, the settings object FP and the UI state DC. Handlers return early while events
 * are stopped, while a tab is changing or while the control is hidden. Only vertical scrolling
 * applies: hover uses x as is and adds the menu scroll value to y. A drag begins at mouse down
 * with the pressed point. It ends at mouse up, where the raw event goes to
 * AddObjectWithDragAndDrop.
 */
using NetworkDesignAutomation.CustomControl;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public class SpMenuPicture : CcPictureBox
    {
        private BsPhyLogCanvas FC;
        private FcMainUISetting FP;
        private DtMainUI DC;

        public SpMenuPicture()
        {
            base.Paint += new PaintEventHandler(MenuPict_Paint);
            base.SizeChanged += new System.EventHandler(MenuPict_SizeChanged);
            base.MouseUp += new MouseEventHandler(MenuPict_MouseUp);
            base.MouseDown += new MouseEventHandler(MenuPict_MouseDown);
            base.MouseMove += new MouseEventHandler(MenuPict_MouseMove);
            base.MouseClick += new MouseEventHandler(MenuPict_MouseClick);
            base.MouseDoubleClick += new MouseEventHandler(MenuPict_MouseDoubleClick);
        }
        public void Initialize(BsPhyLogCanvas FC, FcMainUISetting FP, DtMainUI DC)
        {
            this.FC = FC;
            this.DC = DC;
            this.FP = FP;
        }

        private void MenuPict_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (SVM.StopEvent)
            {
                return;
            }
            if (SVM.IsTabChanging)
            {
                return;
            }
            if (!this.Visible)
            {
                return;
            }

            // A double click acts only when some menu object or menu line has focus.
            if (!(DC.MenuObjects.Any(c => c.Focus) || DC.MenuLines.Any(c => c.Focus)))
            {
                return;
            }

            // The menu type is read from FP and kept in DC, then the object editor opens for that
            // type and the menu is rebuilt.
            DC.menuType = FP.GetMenuType();
            FP.ShowObjectEdit(DC.menuType);
            FC.SetMenu();
        }

        private void MenuPict_SizeChanged(object sender, System.EventArgs e)
        {
            if (SVM.IsTabChanging)
            {
                return;
            }

            // Size changes are skipped until Initialize has set the controller.
            if (FC == null)
            {
                return;
            }

            if (!this.Visible)
            {
                return;
            }

            FC.ActionMenuPictSizeChange();
        }

        private void MenuPict_Paint(object sender, PaintEventArgs e)
        {
            if (DC == null)
            {
                return;
            }
            if (FC == null)
            {
                return;
            }
            if (!Visible)
            {
                return;
            }
            // The menu canvas may not be built yet, so painting waits until it exists.
            if (DC.MenuCanvas == null)
            {
                return;
            }

            // Only the vertical offset scrolls. The source rectangle starts at x 0 and at the menu
            // scroll value, sized to PictMenu. For example, with a scroll value of 120, canvas row
            // 120 is drawn at the control's top.
            e.Graphics.DrawImage(DC.MenuCanvas, 0, 0,
                                 new RectangleF(0, DC.MenuvScrollBar.Value, DC.PictMenu.Width, DC.PictMenu.Height),
                                 GraphicsUnit.Pixel);
        }

        private void MenuPict_MouseMove(object sender, MouseEventArgs e)
        {
            if (SVM.StopEvent)
            {
                return;
            }
            if (SVM.IsTabChanging)
            {
                return;
            }
            if (!this.Visible)
            {
                return;
            }
            // Hover coordinates are turned into menu-canvas coordinates by adding the scroll value
            // to y.
            FC.ForcusMenuObject(e.X, e.Y + DC.MenuvScrollBar.Value);
        }

        private void MenuPict_MouseUp(object sender, MouseEventArgs e)
        {
            if (SVM.StopEvent)
            {
                return;
            }
            if (SVM.IsTabChanging)
            {
                return;
            }
            if (!this.Visible)
            {
                return;
            }
            // The raw event is passed without the scroll offset applied here.
            FC.AddObjectWithDragAndDrop(e);
        }
        private void MenuPict_MouseDown(object sender, MouseEventArgs e)
        {
            if (SVM.StopEvent)
            {
                return;
            }
            if (SVM.IsTabChanging)
            {
                return;
            }
            if (!Visible)
            {
                return;
            }
            // Unlike hover, the drag start point is passed in control coordinates without the
            // scroll offset.
            FC.SetMenuObjectAtDragStart(new Point(e.X, e.Y));
        }

        private void MenuPict_MouseClick(object sender, MouseEventArgs e)
        {
            if (SVM.StopEvent)
            {
                return;
            }
            if (SVM.IsTabChanging)
            {
                return;
            }
            if (!this.Visible)
            {
                return;
            }
            // Only left clicks select a menu object.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            FC.SelectedMenuObject();
        }
    }
}
