/*
 * A borderless popup that lists ports as "host port" strings and hands the chosen one back through
 * SelectedPort. The list passed to the constructor is read at Load, sized to fit, and shown at
 * SVM.InputBoxPoint. A click, Tab or Enter takes the selected entry and closes; Escape closes
 * without choosing. A 10 ms timer polls the left mouse button and closes the popup when a click
 * lands outside it.
 */
using CommonClass;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.UI;
using System;
using System.Linq;
using System.Windows.Forms;

namespace NetworkDesignAutomation.DataBase
{
    public class FmPortsSelect : Form
    {
        System.Collections.Generic.List<ItemsPorts> portsList;
        /// <summary>
        /// Stays null when the form closes without a selection or without a matching port.
        /// </summary>
        public ItemsPorts SelectedPort;

        private System.ComponentModel.IContainer components = null;
        private ListBox listBox;

        /// <summary>
        /// カーソルの押下状態等の状態を取得するAPI
        /// </summary>
        /// <param name="nVirtKey">仮想キー</param>
        /// <returns>押下状態等の状態</returns>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern short GetKeyState(System.Int32 nVirtKey);

        /// <summary>
        /// Virtual-key code of the left mouse button, passed to GetKeyState.
        /// </summary>
        private System.Int32 VK_LBUTTON = 1;

        private Timer timer = new Timer();

        public FmPortsSelect()
        {
            InitializeComponent();

            // リストボックス外のクリックを拡知するタイマー
            this.timer.Enabled = true;
            this.timer.Start();
            // The timer already runs from construction, before Load, and the interval is set only
            // after Start.
            this.timer.Interval = 10;
            this.timer.Tick += new System.EventHandler(this.Timer_Tick);
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls and the timer exist before the
        /// list is stored.
        /// </summary>
        public FmPortsSelect(System.Collections.Generic.List<ItemsPorts> portsList) : this()
        {
            this.portsList = portsList;
        }

        private void FmPortsSelect_Load(object sender, EventArgs e)
        {
            // listBox のアイテムをクリアする
            listBox.Items.Clear();

            // 表用情報
            listBox.Items.AddRange(this.portsList.Select(c => c.MyHostName + " " + c.PortName).ToArray());

            // Width follows the list's preferred width, while height can only shrink below the
            // designer's 145, never grow.
            this.Width = listBox.PreferredSize.Width;

            if (this.Height > listBox.PreferredSize.Height)
            {
                this.Height = listBox.PreferredSize.Height;
            }


            // 画面の左上表示
            this.StartPosition = FormStartPosition.Manual;
            this.Location = SVM.InputBoxPoint;

        }

        private void listBox_MouseClick(object sender, MouseEventArgs e)
        {
            this.ActionSelect();
        }

        private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                this.ActionSelect();
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.ActionSelect();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Polls the left button on each tick; the form is left open while the cursor is inside
            // its client area.
            if (this.IsLButtonDown())
            {
                // クライアント領域の中なら左クリックを無視する
                if (!(this.ClientRectangle.Contains(this.PointToClient(Cursor.Position))))
                {
                    this.Close();
                }
            }
        }

        private void FmPortsSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.timer.Stop();
        }

        /// <summary>
        /// カーソルの押下状態
        /// </summary>
        /// <returns>マウスのクリック状態</returns>
        private System.Boolean IsLButtonDown()
        {
            // GetKeyState sets the high bit while the key is down, so a negative short means
            // pressed.
            return 0 > GetKeyState(VK_LBUTTON);
        }

        private void ActionSelect()
        {
            // With nothing selected, SelectedPort keeps its value but the form still closes.
            if(!listBox.SelectedItem.isNull())
            {
                var selectStr = listBox.SelectedItem.ToString();

                // Matches by rebuilding the same "host port" text used at Load, so both formats
                // must agree; duplicate strings resolve to the first port.
                this.SelectedPort = portsList.FirstOrDefault(c => c.MyHostName + " " + c.PortName == selectStr);
            }

            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listBox = new ListBox();
            this.SuspendLayout();
            // 
            // listBox
            // 
            this.listBox.Dock = DockStyle.Fill;
            this.listBox.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listBox.FormattingEnabled = true;
            this.listBox.ItemHeight = 15;
            this.listBox.Location = new System.Drawing.Point(0, 0);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(287, 145);
            this.listBox.TabIndex = 0;
            this.listBox.MouseClick += new MouseEventHandler(this.listBox_MouseClick);
            this.listBox.PreviewKeyDown += new PreviewKeyDownEventHandler(this.listBox_PreviewKeyDown);
            // 
            // FmPortsSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 145);
            this.Controls.Add(this.listBox);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FmPortsSelect";
            this.Text = "FmPortsSelect";
            this.FormClosing += new FormClosingEventHandler(this.FmPortsSelect_FormClosing);
            this.Load += new System.EventHandler(this.FmPortsSelect_Load);
            this.ResumeLayout(false);
        }
    }
}
