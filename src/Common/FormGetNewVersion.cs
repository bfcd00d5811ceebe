/*
 * Downloads a web page, finds a four-part version number in it, and shows this dialog when that
 * version is newer than the running one. CheckNewVersion does this asynchronously and quietly
 * gives up if the download fails. CheckNewVersionNow blocks and returns a status code instead.
 * Both turn version strings into integers with GetVersionInt and set the fields that the Load
 * handler reads to fill the labels. The buttons open a URL, close the dialog, or turn off the
 * version-check setting.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Text.RegularExpressions;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.Common
{
    public class FormGetNewVersion : Form
    {
        /// <summary>
        /// Holds the version text matched on the page, as shown in the dialog. It stays empty until
        /// a match is found.
        /// </summary>
        protected string newVer = "";
        protected int newVerInt = 0;
        protected int oldVerInt = 0;

        private IContainer components = null;
        private LabelCustom labelCustom1;
        private LabelCustom LabelOldVer;
        private LabelCustom LabelNewVer;
        private ButtonCustom BtnOK;
        private ButtonCustom BtnCancel;
        private ButtonCustom BtnNoDisplay;

        public FormGetNewVersion()
        {
            this.InitializeComponent();
            this.AutoScaleMode = AutoScaleMode.Dpi;
        }
        public async void CheckNewVersion()
        {

            string webData = "";
            var wc_ = new WebClient() { Encoding = System.Text.Encoding.GetEncoding("Shift_JIS") };//"Shift_JIS"
            try
            {
                wc_.Proxy = WebRequest.GetSystemWebProxy();
                webData = await wc_.DownloadStringTaskAsync(GLN.VerCheckURL);
            }
            catch (Exception)
            {
                // Any download error ends the check with no dialog and no message.
                return;
            }
            finally
            {
                wc_.Dispose();
            }

            this.oldVerInt = GetVersionInt(MDB.Version);
            this.newVerInt = GetNewVersionFromURL(webData);

            if (newVerInt > oldVerInt)
            {
                this.Show();
            }
        }

        /// <summary>
        /// Returns 0 when the dialog is shown, CEM.CannotAccessWeb when the download fails, and
        /// CEM.LattestVersion otherwise, which includes a page with no recognisable version.
        /// </summary>
        public int CheckNewVersionNow()
        {

            string webData = "";
            var wc_ = new WebClient() { Encoding = System.Text.Encoding.GetEncoding("Shift_JIS") };//"Shift_JIS"
            try
            {
                wc_.Proxy = WebRequest.GetSystemWebProxy();
                webData = wc_.DownloadString(GLN.VerCheckURL);
            }
            catch (Exception)
            {

                return CEM.CannotAccessWeb;
            }
            finally
            {
                wc_.Dispose();
            }

            this.newVerInt = GetNewVersionFromURL(webData);
            this.oldVerInt = GetVersionInt(MDB.Version);

            if (newVerInt > oldVerInt)
            {
                this.Show();
                return 0;
            }
            else
            {
                return CEM.LattestVersion;
            }
        }

        int GetNewVersionFromURL(string urlStr)
        {
            // Only the first match is used. A page without a match yields 0, so no newer version
            // is detected.
            Match match = Regex.Match(urlStr, @"NetEngineer_(\d+\.\d+\.\d+\.\d+)_I");

            if (match.Success)
            {
                this.newVer = match.Groups[1].Value;
                return GetVersionInt(newVer);
            }
            return 0;
        }

        int GetVersionInt(string verStr)
        {
            // The string must contain exactly three dots. Any other string gives 0.
            if (verStr.Length - verStr.Replace(".", "").Length != 3) return 0;

            string[] fieldArray = verStr.Split(new char[] { '.' });
            fieldArray = fieldArray.Select((string c) => { return c.PadLeft(2, '0'); }).ToArray();

            return string.Join("", fieldArray).ParseEx(0);

        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            Process.Start(GLN.MyURL);
            this.Close();

        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BtnNoDisplay_Click(object sender, EventArgs e)
        {
            Property.cfg.data.CheckNewVer = false;
            this.Close();
        }

        private void FormGetNewVersion_Load(object sender, EventArgs e)
        {
            // Runs when Show is first called, so newVer must already be set by the check methods.
            LabelNewVer.Text = Resources.Str_NewVersion + newVer;
            LabelOldVer.Text = Resources.Str_CurrentVersion + MDB.Version;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormGetNewVersion));
            this.labelCustom1 = new LabelCustom();
            this.LabelOldVer = new LabelCustom();
            this.LabelNewVer = new LabelCustom();
            this.BtnOK = new ButtonCustom();
            this.BtnCancel = new ButtonCustom();
            this.BtnNoDisplay = new ButtonCustom();
            this.SuspendLayout();
            // 
            // labelCustom1
            // 
            resources.ApplyResources(this.labelCustom1, "labelCustom1");
            this.labelCustom1.Name = "labelCustom1";
            // 
            // LabelOldVer
            // 
            resources.ApplyResources(this.LabelOldVer, "LabelOldVer");
            this.LabelOldVer.Name = "LabelOldVer";
            // 
            // LabelNewVer
            // 
            resources.ApplyResources(this.LabelNewVer, "LabelNewVer");
            this.LabelNewVer.Name = "LabelNewVer";
            // 
            // BtnOK
            // 
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.UseVisualStyleBackColor = true;
            this.BtnOK.Click += new EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.DialogResult = DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // BtnNoDisplay
            // 
            resources.ApplyResources(this.BtnNoDisplay, "BtnNoDisplay");
            this.BtnNoDisplay.Name = "BtnNoDisplay";
            this.BtnNoDisplay.UseVisualStyleBackColor = true;
            this.BtnNoDisplay.Click += new EventHandler(this.BtnNoDisplay_Click);
            // 
            // FormGetNewVersion
            // 
            this.AcceptButton = this.BtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.BtnNoDisplay);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.LabelNewVer);
            this.Controls.Add(this.LabelOldVer);
            this.Controls.Add(this.labelCustom1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGetNewVersion";
            this.ShowIcon = false;
            this.Load += new EventHandler(this.FormGetNewVersion_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
