/*
 * Lets the user pick a serial port and saves the chosen port name to the shared config. The list
 * comes from COM.GetDeviceNames when the form loads and again each time the dropdown opens, and
 * the dropdown is widened to fit its items. On load, the item that contains the remembered port
 * name as a whole word is preselected. OK finds the real port name inside the combo text, stores
 * it, and sets CanExecuted before closing.
 */
using CommonClass;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Property;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NetworkDesignAutomation.RemoteLogin
{
    public partial class FmSerialConnect : Form
    {
        /// <summary>
        /// Stays false unless OK found a port, so the caller can read it after the dialog closes to
        /// decide whether to go on. Cancel and other ways of closing leave it false.
        /// </summary>
        public bool CanExecuted { get; set; }

        #region 初期化
        public FmSerialConnect()
        {
            this.InitializeComponent();
            // Set after InitializeComponent, so it replaces the Font scaling mode the designer
            // assigns.
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Load += new EventHandler(this.FmSerialConnect_Load);
            this.ComboSerialPort.DropDown += new EventHandler(this.ComboSerialPort_DropDown);
            this.ComboSerialPort.DropDownClosed += new EventHandler(this.ComboSerialPort_DropDownClosed);
            this.BtnOK.Click += new EventHandler(this.BtnOK_Click);
            this.BtnCancel.Click += new EventHandler(this.BtnCancel_Click);
        }
        #endregion//初期化

        /// <summary>
        /// Chains to the default constructor so the controls and handlers exist before the label
        /// text is set.
        /// </summary>
        public FmSerialConnect(string description) : this()
        {
            this.LabelDescription.Text = description;
        }

        #region イベントリスナー
        /// <summary>
        /// フォーム起動時イベントリスナー
        /// </summary>
        private void FmSerialConnect_Load(object sender, EventArgs e)
        {
            this.ComboSerialPort.Items.Clear();
            this.ComboSerialPort.Items.AddRange(
                COM.GetDeviceNames().ToArray()
            );

            //デバイス番号が記憶されている場合
            if (Property.cfg.data.SerialPortName.NotNull())
            {
                // The first matching item wins, and the return skips the default selection below.
                foreach (string item in this.ComboSerialPort.Items)
                {
                    // The lookarounds keep a remembered "COM1" from matching an item containing "COM10", and
                    // Escape makes the stored name match literally.
                    if (Regex.IsMatch(item, $@"(?<!\w)({Regex.Escape(Property.cfg.data.SerialPortName)})(?!\w)"))
                    {
                        this.ComboSerialPort.Text = item;
                        return;
                    }

                }
            }

            //記憶されていない場合は先頭を選択
            //シリアルポートが見つからなければOKボタンを無効にする
            if (this.ComboSerialPort.Items.Count != 0)
            {
                // Reached when nothing is remembered or the remembered port matches no item.
                this.ComboSerialPort.SelectedIndex = 0;
            }
            else
            {
                this.BtnOK.Enabled = false;
            }
        }

        /// <summary>
        /// ドロップダウンを広げた際にシリアルポートをチェック
        /// </summary>
        private void ComboSerialPort_DropDown(object sender, EventArgs e)
        {
            // The list is rebuilt on every open, so it reflects the device names at that moment,
            // not those from Load.
            this.ComboSerialPort.Items.Clear();
            this.ComboSerialPort.Items.AddRange(
                COM.GetDeviceNames().ToArray()
            );

            this.UpdateDropDownWidth();
        }

        //OKボタン
        private void BtnOK_Click(object sender, EventArgs e)
        {
            //ユーザーが入力したポート名から、正規のポート名を取り出す。
            string val = SerialPort.GetPortNames()
                .FirstOrDefault(f => Regex.IsMatch(this.ComboSerialPort.Text, $@"(?<!\w)({Regex.Escape(f)})(?!\w)"));

            // Each name from GetPortNames is tried as a whole word inside the combo text, for
            // example text "Adapter (COM3)" yields "COM3". If none match, the dialog stays open
            // and CanExecuted stays false.
            if (val == null) return;

            //変数に代入
            Property.cfg.data.SerialPortName = val;

            this.CanExecuted = true;
            this.Close();
        }

        /// <summary>
        /// 選択ドロップダウンを閉じた際のイベントリスナー
        /// </summary>
        private void ComboSerialPort_DropDownClosed(object sender, EventArgs e)
        {
            // This is the only handler that turns OK back on after Load disabled it for an empty
            // list.
            if (this.ComboSerialPort.Text.NotNull())
            {
                this.BtnOK.Enabled = true;
            }
            else
            {
                this.BtnOK.Enabled = false;
            }
        }

        //Cancelボタン
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion//イベントリスナー

        #region ドロップダウンリストの横幅自動調整処理
        //ドロップダウンリスト横幅補正
        private void UpdateDropDownWidth()
        {
            Graphics objGraphics = this.CreateGraphics();
            float FlagWidth = 0;
            int ListWidth = this.ComboSerialPort.DropDownWidth;
            foreach (object obj in this.ComboSerialPort.Items)
            {
                FlagWidth = Math.Max(FlagWidth, objGraphics.MeasureString(obj.ToString(), this.Font).Width);
            }
            // Adds a 30-pixel margin to the widest measured text, for example 120.4 becomes 150.4
            // and then rounds to 150.
            FlagWidth = FlagWidth + 30;
            int FixWidth = (int)decimal.Round((decimal)FlagWidth, 0);

            //最大幅が画面の作業領域の横幅を超過する場合は作業領域の横幅に合わせる
            if (FixWidth > Screen.GetWorkingArea(this).Width)
            {
                // Limits the width to the working area of the screen that shows this form.
                FixWidth = Screen.GetWorkingArea(this).Width;
            }

            //ドロップダウンリストの現在の横幅より大きい場合
            if (FixWidth > ListWidth)
            {
                // Only widens the list and never shrinks it, so the width can only grow over
                // repeated opens.
                this.ComboSerialPort.DropDownWidth = FixWidth;
            }

            // The Graphics is created on each call and released here.
            objGraphics.Dispose();
        }
        #endregion//ドロップダウンリストの横幅自動調整処理
    }
}
