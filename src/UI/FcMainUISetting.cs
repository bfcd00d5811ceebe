/*
 * Drives the settings tab of the main window. The constructor fills its combo boxes with fixed
 * choices, and ShowTab adds the tab once, adjusts its group boxes and selects it. Other methods
 * pick cell colours in the object and line grids, and edit or delete the focused menu entry, whose
 * kind GetMenuType chooses. They also change the stored language and check for a new version. The
 * last two connect to an SQL database through SVM.Sql, record the result in cfg.data.UseDB and
 * either download into it or clear and re-upload it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;

namespace NetworkDesignAutomation.UI
{
	public class FcMainUISetting
	{
		private DtMainUI DC;

		private DtMainUISetting PDC;

		public FcMainUISetting(DtMainUISetting PDC, DtMainUI DC)
		{
			this.PDC = PDC;
			this.DC = DC;
			//
			// Init ComboBoxes
			//
			PDC.Corner.Items.AddRange(GLN.CornArrayAll);
			PDC.LineStyle.Items.AddRange(GLN.LineArrayAll);
			List<string> list;
			list = new List<string>();
			// Choices are strings: TryCountCombo gets "1" to "10", Weight "1" to "6" and
			// MaxThreadCombo "1" to "9".
			for (int i = 1; i <= 10; i++)
			{
				list.Add(i.ToString());
			}
			PDC.TryCountCombo.Items.AddRange(list.ToArray());
			list = new List<string>();
			for (int j = 1; j <= 6; j++)
			{
				list.Add(j.ToString());
			}
			PDC.Weight.Items.AddRange(list.ToArray());
			list = new List<string>();
			for (int k = 1; k <= 9; k++)
			{
				list.Add(k.ToString());
			}
			PDC.MaxThreadCombo.Items.AddRange(list.ToArray());
            //
            // Init Timeout ComboBox
            //
            list = new List<string>( new string[] { "3", "5", "7", "9" } );
            PDC.ComboTimeout.Items.AddRange( list.ToArray() );
        }

		public void ShowTab()
		{
			// The Contains check keeps repeated calls from adding the tab twice, and registering
			// its name in CanDeleteTab lets the tab be closed again.
			if (!DC.tabControl.TabPages.Contains(PDC.SettingTab))
			{
				DC.tabControl.TabPages.Add(PDC.SettingTab);
				DC.tabControl.CanDeleteTab.Add(PDC.SettingTab.Name);
			}
			AdjustGroupBox();
			DC.tabControl.SelectedTab = PDC.SettingTab;
		}

        public int GetMenuType()
        {
            // Returns the menuType that ShowObjectEdit expects: 0 selects the object menu and
            // anything else the line menu. Logical topology always gives 0; otherwise the cursor's
            // side of PictMenu decides, so with Width 200 an X of 99 gives 0 and an X of 100 gives
            // 1.
            if (SVM.TopologyType == GLN.TYPE_LOG)
            {
                return 0;
            }
            if (DC.PictMenu.PointToClient(Cursor.Position).X < DC.PictMenu.Width / 2)
            {
                return 0;
            }
            return 1;
        }

        public void CheckNewVersion()
        {
			Cursor.Current = Cursors.WaitCursor;
			FormGetNewVersion formGetNewVersion = new FormGetNewVersion();
			int num = formGetNewVersion.CheckNewVersionNow();
			// A positive result is used as a message code for CEM.Msg; zero or less shows nothing.
			if (num > 0)
			{
				CEM.Msg(num, "", true);
			}
			Cursor.Current = Cursors.Default;
		}

		public void LoadDefaultObjectAndLineData()
		{
			try
			{
				// When the file is missing or cannot be read, the current tables and grids stay unchanged.
				if (System.IO.File.Exists(cfg.BaseLineObjTablePath))
				{
					cfg.ReadDefaultDB();
					PDC.ObjectDGV.Initialize();
					PDC.LineDGV.Initialize();
				}
			}
			catch (Exception)
			{
				// Read errors are swallowed in normal runs and rethrown only in debug or test
				// mode.
				if (MDB.DebugFlag || MDB.testFlag)
				{
					throw;
				}
			}
		}

		public void ActionTextTest()
		{
			string program = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "readme.txt");
			COM.ExecuteApplication(cfg.data.notepad, 0, program, true);
		}

		public void ActionDiffTest()
		{
			string text = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "readme.txt");
			// Both placeholders get the same quoted readme path, so "<Text1> <Text2>" becomes
			// "\"path\" \"path\"" and the configured diff tool compares the file with itself.
			string arguments = cfg.data.DiffOption.Replace("<Text1>", "\"" + text + "\"");
			arguments = arguments.Replace("<Text2>", "\"" + text + "\"");
			COM.ExecuteApplication(cfg.data.Diff, 0, arguments, false);
		}

		public void SetColor(DataGridView dgv, DataGridViewCellEventArgs e)
		{
			// Header clicks give an index of -1, and these are ignored.
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			Action action;
			// The dialog starts from the cell's current colour, and Cancel leaves that colour as
			// it is.
			action = () =>
			{
				PDC.colorDiag.Color = dgv[e.ColumnIndex, e.RowIndex].Style.BackColor;
				if (PDC.colorDiag.ShowDialog() == DialogResult.OK)
				{
					dgv[e.ColumnIndex, e.RowIndex].Style.BackColor = PDC.colorDiag.Color;
				}
			};
			if (dgv.Name == PDC.LineDGV.Name)
			{
				if (dgv.Columns[e.ColumnIndex].Name == PDC.ColLineColor.Name)
				{
					action();
					// The chosen colour is also written as an ARGB integer into the data column
					// that GetName finds, so the stored value follows the displayed colour.
					dgv[dgv.GetName(ItemsCableDL.DpLineColor), e.RowIndex].Value = dgv[e.ColumnIndex, e.RowIndex].Style.BackColor.ToArgb();
				}
				return;
			}
			if (!(dgv.Name == PDC.ObjectDGV.Name))
			{
				return;
			}
			if (dgv.Columns[e.ColumnIndex].Name == PDC.ColObjColor.Name)
			{
				action();
				dgv[dgv.GetName(ItemsObjectDL.DpObjColor), e.RowIndex].Value = dgv[e.ColumnIndex, e.RowIndex].Style.BackColor.ToArgb();
			}
			else if (dgv.Columns[e.ColumnIndex].Name == PDC.ColFontColor.Name)
			{
				action();
				dgv[dgv.GetName(ItemsObjectDL.DpFontColor), e.RowIndex].Value = dgv[e.ColumnIndex, e.RowIndex].Style.BackColor.ToArgb();
			}
		}

		public void ShowObjectEdit(int menuType)
		{
			if (menuType == 0)
			{
				ItemsObjectDL objDL = null;
				// When no menu item has focus, null is passed to the edit dialog.
				BsItMenuObj bsItMenuObj = DC.MenuObjects.FirstOrDefault((BsItMenuObj c) => c.Focus);
				if (bsItMenuObj != null)
				{
					objDL = cfg.data.DB.ObjDL.FirstOrDefault((ItemsObjectDL c) => c.ObjType == bsItMenuObj.ObjType);
				}
				using (FmObjectMenuEdit fmObjectMenuEdit = new FmObjectMenuEdit(objDL))
				{
					fmObjectMenuEdit.ShowDialog();
				}
			}
			else
			{
				ItemsCableDL cableDL = null;
				ItMenuLine itMenuLine = DC.MenuLines.FirstOrDefault((ItMenuLine c) => c.Focus);
				if (itMenuLine != null)
				{
					// A cable entry matches only when both categories and the speed agree, and the
					// first match is used.
					cableDL = cfg.data.DB.CableDL.FirstOrDefault((ItemsCableDL c) => c.Category1 == itMenuLine.LineType1 && c.Category2 == itMenuLine.LineType2 && c.Speed == itMenuLine.Speed);
				}
				using (FmLineMenuEdit fmLineMenuEdit = new FmLineMenuEdit(cableDL))
				{
					fmLineMenuEdit.ShowDialog();
				}
			}
		}

        public void DeleteMenuItem()
        {
            // Focused object entries take precedence over focused line entries, and RemoveAll
            // drops every matching entry, not just one.
            if (DC.MenuObjects.Any( c => c.Focus ))
            {
                BsItMenuObj menu = DC.MenuObjects.First( c => c.Focus );
                cfg.data.DB.ObjDL.RemoveAll( c => c.ObjType == menu.ObjType );
            }
            else if (DC.MenuLines.Any( c => c.Focus ))
            {
                ItMenuLine menu = DC.MenuLines.First( c => c.Focus );
                cfg.data.DB.CableDL.RemoveAll( c => c.Category1 == menu.LineType1 && c.Category2 == menu.LineType2 && c.Speed == menu.Speed );
            }
        }

		public void ChangeLanguage(string lang)
        {
            // Any code other than "ja" is stored as "en".
            if (lang == "ja")
            {
                CSappSetting.appdata.Lang = "ja";
            }
            else
            {
                CSappSetting.appdata.Lang = "en";
            }
            CSappSetting.Save();
            // The message appears only when the requested code differs from the current UI culture
            // name.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() != lang)
			{
				CEM.Msg(CEM.ChangeLanguage, "", true);
			}
		}

		public void CheckChangeUseDb()
		{
			// Answering No aborts before anything else is checked.
			if (CEM.Q(CEM.AskDownloadDB, "") == DialogResult.No)
			{
				return;
			}
			if (PDC.CheckUseDb.Checked == cfg.data.UseDB)
			{
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			if (PDC.CheckUseDb.Checked)
			{
				SVM.Sql = new CmDbConnect(PDC.TextDbServer.Text, PDC.TextDbUserID.Text, PDC.TextDbPass.Text, PDC.TextDbName.Text);
				// MakeTables runs only after Open succeeds, and data is downloaded only when both
				// succeed. On failure the checkbox is unchecked again so it matches
				// cfg.data.UseDB.
				if (SVM.Sql.Open() && SVM.Sql.MakeTables())
				{
					SVM.Sql.DownloadData();
					cfg.data.UseDB = true;
					PDC.CheckUseDb.Text = Properties.Resources.Msg_ConnectedDB;
					CEM.Msg(CEM.NormalEnd, "", true);
				}
				else
				{
					cfg.data.UseDB = false;
					PDC.CheckUseDb.Checked = false;
					PDC.CheckUseDb.Text = Properties.Resources.Msg_NoConnectDB;
					CEM.Msg(CEM.DbCannotConnect, "", true);
				}
			}
			else
			{
				cfg.data.UseDB = false;
				PDC.CheckUseDb.Text = Properties.Resources.Msg_NoConnectDB;
			}
		}

		public void MakeAndUploadTable()
		{
			// Two separate confirmations are required before the database tables are cleared.
			if (CEM.Q(CEM.AskClearDB1, "") == DialogResult.No)
			{
				return;
			}
			if (CEM.Q(CEM.AskClearDB2, "") == DialogResult.No)
			{
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			SVM.Sql = new CmDbConnect(PDC.TextDbServer.Text, PDC.TextDbUserID.Text, PDC.TextDbPass.Text, PDC.TextDbName.Text);
			if (SVM.Sql.Open())
			{
				// The steps run in a fixed order: clear, recreate, then upload. A failed step
				// throws and skips the steps after it.
				if (!SVM.Sql.ClearTables())
				{
					throw new Exception("Fail to clear tables");
				}
				if (!SVM.Sql.MakeTables())
				{
					throw new Exception("Fail to make tables");
				}
				if (!SVM.Sql.UploadData())
				{
					throw new Exception("Fail to upload data");
				}
				CEM.Msg(CEM.NormalEnd, "", true);
			}
			else
			{
				CEM.Msg(CEM.DbCannotConnect, "", true);
			}
		}

		private void AdjustGroupBox()
		{
			int num = 0;
            foreach (Control item in PDC.PanelSetting.Controls)
            {
                // Each GroupBox is adjusted before its Bottom is read, so the value seen is the
                // adjusted size.
                if (item is GroupBox)
                {
                    ((GroupBox)item).Adjust();
                }

                if ( item.Bottom > num )
                {
                    num = item.Bottom;
                }
            }
		}
	}
}
