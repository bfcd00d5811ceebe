/*
 * A dialog that creates or edits one ItemsObjectDL entry: its type name, corner shape, fill and
 * font colors, grouping flag and L1 flag. The constructor receives the entry, or null for a new
 * one. Load copies the entry's values into the controls. FormClosing writes the values back only
 * when OK was pressed, the type text is present and validation returns 0. With a null entry, it
 * adds a new object to cfg.data.DB.ObjDL instead of changing one in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
namespace NetworkDesignAutomation.UI
{
    public partial class FmObjectMenuEdit : Form
    {
        /// <summary>
        /// The entry being edited; null means a new entry is created on save.
        /// </summary>
        private ItemsObjectDL myObj;
        /// <summary>
        /// Only BtnOK sets this to false, so closing by the cancel button, Esc or the window frame
        /// leaves it true and FormClosing saves nothing.
        /// </summary>
        private bool isCancel { get; set; } = true;

        public FmObjectMenuEdit(ItemsObjectDL MyObj)
        {
            InitializeComponent();

            myObj = MyObj;
            // Index 0 is the default shape for a new entry, which needs GLN.CornArrayAll to hold
            // at least one item.
            ComboShape.Items.AddRange(GLN.CornArrayAll);
            ComboShape.SelectedIndex = 0;
            TextObjType.Initialize(true);
        }

        private void FmObjectMenuEdit_Load(object sender, EventArgs e)
        {
            SetLocation();
            // Resetting here makes every showing of the form start as cancelled.
            isCancel = true;
            if (myObj != null)
            {
                TextObjType.Text = myObj.ObjType;
                // IndexOf gives -1 when the stored corner is not in the list, and the default
                // selection then stays.
                int index = ComboShape.Items.IndexOf(myObj.Corner);
                if (index != -1)
                {
                    ComboShape.SelectedIndex = index;
                }
                BtnColor.BackColor = myObj.ObjColorSave.GetColor();
                BtnFontColor.BackColor = myObj.FontColorSave.GetColor();
                // Grouping is stored as an int; only 1 checks the box.
                if (myObj.Grouping == 1)
                {
                    CheckSum.Checked = true;
                }
                else
                {
                    CheckSum.Checked = false;
                }
                if (myObj.IsL1Device)
                {
                    ChkL1.Checked = true;
                }
                else
                {
                    ChkL1.Checked = false;
                }
            }
        }

        private void ComboShape_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            ComboBox comboTmp = (ComboBox)sender;
            // Index is -1 when drawing with no item, so the combo's own text is used.
            string str = e.Index > -1 ? comboTmp.Items[e.Index].ToString() : comboTmp.Text;
            // The item text is passed as the font family name.
            var fontToUse = new System.Drawing.Font(str, comboTmp.Font.Size);
            Brush brushToUse = new SolidBrush(e.ForeColor);
            // Vertical centring: a 20 px row with 14 px text gives y = (20 - 14) / 2 = 3. The text
            // starts 25 px in to leave room for the 16×16 icon at X+2.
            float y = e.Bounds.Height - e.Graphics.MeasureString(str, fontToUse).Height;
            y /= 2;
            e.Graphics.DrawString(str, fontToUse, brushToUse, e.Bounds.X + 25, e.Bounds.Y+y);
            if (this.Text.NotNull())
            {
                var rt = new System.Drawing.Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 16, 16);
                // The preview shape is filled with the current fill color, so it follows BtnColor.
                CFD.DrawObject(Pens.Black, e.Graphics, rt, new SolidBrush(this.BtnColor.BackColor), str);
            }

            fontToUse.Dispose();
            brushToUse.Dispose();
            e.DrawFocusRectangle();

        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            isCancel = false;
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            isCancel = true;
            Close();
        }

        private void BtnColor_Click(object sender, EventArgs e)
        {
            ButtonCustom btnColor = (ButtonCustom)sender;
            // Both color buttons share this handler; the sender decides which button's BackColor
            // is edited and later saved.
            colorDialog.Color = btnColor.BackColor;
            colorDialog.ShowDialog();
            btnColor.BackColor = colorDialog.Color;
        }

        private void FmObjectMenuEdit_Shown(object sender, EventArgs e)
        {
            TextObjType.Focus();
        }

        private void FmObjectMenuEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isCancel)
            {
                return;
            }
            if (TextObjType.Text.Null())
            {
                return;
            }
            // A nonzero code means the type is rejected, and the form closes without saving.
            if (CFV.CheckIsValidObjTypeInObjDL(TextObjType.Text, myObj?.ObjType ?? "") != 0)
            {
                return;
            }
            if(myObj == null)
            {
                var v = new ItemsObjectDL()
                {
                    ObjType = TextObjType.Text,
                    Corner = ComboShape.Text,
                    ObjColorSave = BtnColor.BackColor.ToArgb(),
                    FontColorSave = BtnFontColor.BackColor.ToArgb(),
                    Grouping = CheckSum.Checked ? 1 : 0,
                    IsL1Device = ChkL1.Checked
                };
                // A new entry is appended to the shared list.
                cfg.data.DB.ObjDL.Add(v);
            }
            else
            {
                // The existing object is changed in place, so any holder of the same reference
                // sees the new values.
                myObj.ObjType = TextObjType.Text;
                myObj.Corner = ComboShape.Text;
                // Colors are kept as ARGB ints and turned back into colors with GetColor in Load.
                myObj.ObjColorSave = BtnColor.BackColor.ToArgb();
                myObj.FontColorSave = BtnFontColor.BackColor.ToArgb();
                myObj.Grouping = CheckSum.Checked ? 1 : 0;
                myObj.IsL1Device = ChkL1.Checked;
            }
        }

        private void ComboShape_DropDown(object sender, EventArgs e)
        {
            string str = ComboShape.Text;
            // The list is rebuilt each time it opens. The previous text is reselected only if it
            // is still in GLN.CornArrayAll.
            ComboShape.Items.Clear();
            ComboShape.Items.AddRange(GLN.CornArrayAll);
            if(GLN.CornArrayAll.Contains(str))
            {
                ComboShape.SelectedIndex = ComboShape.Items.IndexOf(str);
            }
        }

        private void TextObjType_Leave(object sender, EventArgs e)
        {
            int iError = CFV.CheckIsValidObjTypeInObjDL(TextObjType.Text, myObj?.ObjType ?? "");
            if (iError != 0)
            {
                TextObjType.Text = "";
                // An invalid type is cleared and its error code shown, so FormClosing later finds
                // the text empty.
                CEM.Msg(iError, "", true);
            }
        }
        #region SetLocation
        /// <summary>
        /// マウスカーソルの位置に表示
        /// </summary>
        protected void SetLocation()
        {

            Point pos = Cursor.Position;
            // The right edge lands 20 px right of the cursor: cursor X 500 with Width 300 gives
            // Left 220 and a right edge at 520.
            Left = pos.X - Width+20;
            Top = pos.Y;
        }
        #endregion
    }
}
