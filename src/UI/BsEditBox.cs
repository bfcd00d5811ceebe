/*
 * Serves as a base window for editing one diagram object, holding that object, the picture box it
 * is drawn in and a redraw callback. On load it scales its size by SVM.DpiScale and places itself
 * at the object's screen position, using the Si coordinates when SVM.IsSIsheet is set, or at the
 * cursor when there is no picture box. On closing it first asks any tab control whether leaving is
 * allowed and cancels the close if not. Otherwise it sets both initialize flags on the object,
 * clears interaction flags on every object and line in MDB.DB, and calls the callback with (true,
 * 0).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// Define Base Form of Object Editing
    /// </summary>
    public partial class BsEditBox : Form
    {
        /// <summary>
        /// Each Paint event copies this into the caption, so an override changes the window text.
        /// </summary>
        protected virtual String Title { get; } = Resources.Title_ObjInfo;

        private PictureBox pict;
        protected BsItemsObject obj;
        /// <summary>
        /// The single-object constructor supplies a no-op here, so the closing handler can call it
        /// without a null check.
        /// </summary>
        protected Action<Boolean, Int32> drawAction;

        /// <summary>
        /// Standard Constructor
        /// (Needed for developing UI in design mode only)
        /// </summary>
        public BsEditBox() => InitializeComponent();

        /// <summary>
        /// Real Constructor
        /// </summary>
        public BsEditBox(BsItemsObject obj, PictureBox pict, Action<Boolean, Int32> drawAction)
        {
            InitializeComponent();
            this.obj = obj;
            this.pict = pict;
            this.drawAction = drawAction;
        }



        /// <summary>
        /// Object Info Form
        /// Inherited Form can run "action before closing"
        /// Do Not Delete FormClosing Method
        /// 
        /// Response when form closed.
        /// </summary>
        protected virtual void FmObjectEdit_FormClosing(Object sender, FormClosingEventArgs e)
        {
            if (e is null)
                throw new ArgumentNullException();

            CcTabControl tabcontrol = this.Controls.GetCcTabcontrol();
            if (tabcontrol != null)
            {
                // A false result keeps the form open and skips the flag reset and the redraw call.
                if (!tabcontrol.ActionLeave())
                {
                    e.Cancel = true;
                    return;
                }
            }

            obj.SetInitialize(true);
            obj.SetSiInitialize(true);

            // Clearing runs before drawAction, so the callback is invoked after no item is left
            // focused, caught, dragging or selected.
            InitializeObjects();
            drawAction(true, 0);
        }

        /// <summary>
        /// The base ignores startPortTab and shows the form modelessly.
        /// </summary>
        public virtual void Show(Boolean startPortTab)
        {
            Show();
        }

        /// <summary>
        ///  Do initialize
        /// Do Not Delete Load Method
        /// </summary>
        protected virtual void BsEditBox_Load(Object sender, EventArgs e)
        {
            // The cast truncates, so with a DpiScale of 1.5 a width of 201 becomes 301.
            Width = (Int32)(Width * SVM.DpiScale);
            Height = (Int32)(Height * SVM.DpiScale);

            if (pict != null)
            {
                if (SVM.IsSIsheet)
                    SetSiLocation();

                else
                    SetLocation();
            }
            else
            {
                // Only the single-object constructor leaves pict null.
                Location = Cursor.Position;
            }
        }

        public BsEditBox(BsItemsObject obj)
        {
            InitializeComponent();
            this.obj = obj;
            this.pict = null;
            this.drawAction = (a, b) => { };
        }

        private void BsEdit_Paint(Object sender, PaintEventArgs e) => Text = Title;

        /// <summary>
        /// Set Window Position
        /// Set Top Left Position
        /// 
        /// Inherited Form can override SetLocation Method
        /// </summary>
        protected virtual void SetLocation()
        {
            // The object's coordinates are truncated to integers and converted from picture-box
            // client space to screen space.
            Point point_for_SetUp_Location = pict.PointToScreen(new Point((Int32)obj.Left, (Int32)obj.Top));
            Location = point_for_SetUp_Location;

            Point pictureBox_BottomRight = pict.PointToScreen(new Point(pict.Right, pict.Bottom));
            // Example: with a screen limit of 1000, a form 300 wide placed at 800 would end at
            // 1100, so Left becomes 690, leaving 10 pixels of margin.
            if (Right > pictureBox_BottomRight.X)
                Left = pictureBox_BottomRight.X - Width - 10;
            if (Bottom > pictureBox_BottomRight.Y)
                Top = pictureBox_BottomRight.Y - Height - 10;

            StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// Same placement as SetLocation, but it uses SiLeft and SiTop.
        /// </summary>
        protected virtual void SetSiLocation()
        {
            Point point_for_SetUp_Location = pict.PointToScreen(new Point((Int32)obj.SiLeft, (Int32)obj.SiTop));
            Location = point_for_SetUp_Location;

            Point pictureBox_BottomRight = pict.PointToScreen(new Point(pict.Right, pict.Bottom));
            if (Right > pictureBox_BottomRight.X)
                Left = pictureBox_BottomRight.X - Width - 10;
            if (Bottom > pictureBox_BottomRight.Y)
                Top = pictureBox_BottomRight.Y - Height - 10;

            StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// Initialize Objects on form to escape double-click action
        /// </summary>
        protected void InitializeObjects()
        {
            // The loop variable shadows the obj field, so this loop resets every object in the
            // list, not only the edited one.
            foreach (BsItemsObject obj in MDB.DB.ObjectList)
            {
                obj.CanShowPredict = false;
                obj.Focus = false;
                obj.Catched = false;
                obj.IsExpanding = false;
                obj.MultiSelected = false;
                obj.Dragging = false;
            }
            foreach (BsItemsLine line in MDB.DB.LineList)
            {
                line.Catched = false;
                line.Selected = false;
                line.MultiSelected = false;
            }
        }
    }
}
