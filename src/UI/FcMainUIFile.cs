/*
 * Manages the main window's working file: starting up, creating, opening, saving and closing it. A
 * saved file is a zip of cfg.tmpSaveFolder. Loading extracts it there, reads config and data,
 * using the SQL database when configured and the extracted data file otherwise, then removes
 * inconsistent records. While a file is open, a hidden read-only lock file "~<name>_<random>" sits
 * beside it. Close and save paths delete this lock before acting and recreate it afterwards, and a
 * later open that finds such a lock asks before forcing. Actions return 0 or a CEM code, and
 * callers stop on any value above 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.RemoteLogin;

namespace NetworkDesignAutomation.UI
{
	/// <summary>
	/// Keeps only the UI context as instance state; data, config and flags are reached through cfg,
	/// MDB, SVM and WIN.
	/// </summary>
	public class FcMainUIFile
	{
		#region Private Fields

		/// <summary>
		/// UI context: form, controls, tab control, and the save and lock file paths that the
		/// actions read and rewrite.
		/// </summary>
		private readonly DtMainUI DC;

		#endregion Private Fields

		#region Public Constructors

		public FcMainUIFile(DtMainUI DC)
		{
			this.DC = DC;
		}

		#endregion Public Constructors

		#region Public Methods

		#region Action

		/// <summary>
		/// Startup load. With no file named, it offers the previously used file, and debug mode
		/// takes it without asking. A refused foreign lock returns a cancel before anything loads.
		/// Otherwise, success records the path, creates this session's lock and resets tabs, while
		/// no file, a missing file or a failed load start a blank project and still return 0.
		/// </summary>
		public int ActionLoad()
		{
			// コマンドライン指示が無くて直前事象がある場合、確認しスキップされたらキャンセル。

			bool isLoadSucceed = false;
			if (GLN.DefinedFile == null)
			{
				String PathDBnetFirst = CFM.GetPreviousFile();
				if (PathDBnetFirst.NotNull() && File.Exists(PathDBnetFirst))
				{
					if (MDB.DebugFlag || CEM.Q(CEM.Q_WANTtoOpenPreviousFile, Path.GetFileName(PathDBnetFirst)) == DialogResult.Yes)
					{
						GLN.DefinedFile = CFM.GetPreviousFile();
					}
				}
			}

			if (GLN.DefinedFile.NotNull() && File.Exists(GLN.DefinedFile))
			{
				// True means the user declined to open over another session's lock.
				if (CheckOldExclusiveFile(GLN.DefinedFile))
				{
					return CEM.NdCancelAction;
				}

				isLoadSucceed = DataLoad(GLN.DefinedFile);
			}
			if (isLoadSucceed)
			{
				DC.SaveFile = GLN.DefinedFile;
				MakeExclusiveFile();
				InitializeTabControl();
			}
			else
			{
				InitializeApplication();
			}
			return 0;
		}

		/// <summary>
		/// Settles the current file first, and any code above 0 stops here. Yes to the take-over
		/// question keeps cfg.data except LiID; No resets config and user columns. Both temp
		/// folders are deleted so no extracted data carries into the new project.
		/// </summary>
		public int ActionMakeNew()
		{
			int actionResult = ActionBeforeCurrentFileClose();
			if (actionResult > 0) { return actionResult; }

			bool canTakeOverSetting = false;
			if (CEM.Q(CEM.AskTakeOverSetting, "") == DialogResult.Yes)
			{
				canTakeOverSetting = true;
			}

			COM.DeleteFolder(cfg.tmpSaveFolder);
			COM.DeleteFolder(cfg.tmpCompFolder);
			InitializeApplication(canTakeOverSetting);
			InitializeTabControl();

			return 0;
		}

		public int ActionOpenFile()
		{
			int actionResult = ActionBeforeCurrentFileClose();
			if (actionResult > 0) { return actionResult; }

			// An empty path means the dialog was cancelled; the current file stays open, so the
			// lock removed by ActionBeforeCurrentFileClose is recreated.
			string tmpFile = COM.GetOpenFile("", "", GLN.NDB_FILTER);
			if (tmpFile.Null())
			{
				MakeExclusiveFile();
				return CEM.NdCancelAction;
			}

			Cursor.Current = Cursors.WaitCursor;

			COM.DeleteFolder(cfg.tmpSaveFolder);
			COM.DeleteFolder(cfg.tmpCompFolder);
			// A failed load falls back to a blank project; tabs are reset in both cases.
			if (DataLoad(tmpFile))
			{
				DC.SaveFile = tmpFile;
				MakeExclusiveFile();
			}
			else
			{
				InitializeApplication();
			}

			InitializeTabControl();

			Cursor.Current = Cursors.Default;

			return 0;
		}

		/// <summary>
		/// Like ActionOpenFile without the dialog; a missing or broken path makes DataLoad fail (or
		/// throw in test or debug mode), and the app starts blank.
		/// </summary>
		public int ActionOpenFileWithFileName(string fileName)
		{
			int actionResult = ActionBeforeCurrentFileClose();
			if (actionResult > 0) { return actionResult; }

			Cursor.Current = Cursors.WaitCursor;

			COM.DeleteFolder(cfg.tmpSaveFolder);
			COM.DeleteFolder(cfg.tmpCompFolder);
			if (DataLoad(fileName))
			{
				DC.SaveFile = fileName;
				MakeExclusiveFile();
			}
			else
			{
				InitializeApplication();
			}

			InitializeTabControl();

			Cursor.Current = Cursors.Default;

			return 0;
		}

		/// <summary>
		/// Order matters: removing the lock also detects a lock that vanished and aborts with that
		/// code before saving; after the save, a new lock gets a fresh random suffix.
		/// </summary>
		public int ActionOverWrite()
		{
			int actionResult = DeleteExclusiveFile();
			if (actionResult > 0) { return actionResult; }

			actionResult = ActionSaveOverride();
			if (actionResult > 0) { return actionResult; }

			MakeExclusiveFile();
			return 0;
		}

		/// <summary>
		/// Clearing SaveFile makes ActionSaveOverride prompt for a path; on a cancel or failure the
		/// old path is restored, so the lock is recreated beside the file still open.
		/// </summary>
		public int ActionSaveWithName()
		{
			DeleteExclusiveFile();
			string currentSaveFile = DC.SaveFile;
			DC.SaveFile = "";

			int actionResult = ActionSaveOverride();
			if (actionResult > 0)
			{
				DC.SaveFile = currentSaveFile;
			}

			MakeExclusiveFile();
			return actionResult;
		}

		public int ActionClose()
		{
			return ActionBeforeCurrentFileClose();
		}

		#endregion Action

		#region Make Hint

		// ハインツを出力する条件にある時だけ表示する
		public List<ItemsHint> MakeConditionHint()
		{
			// The condition is a delegate, so it reads StateMenu and the selected tab when
			// invoked, not when the list is built.
			Func<bool> routing = () => { return DC.StateMenu == 4 && DC.tabControl.SelectedTab == DC.LogTab; };
			return new List<ItemsHint>() { new ItemsHint(Properties.Resources.Hint_Routing, routing) };
		}

		#endregion Make Hint

		#region Update

		/// <summary>
		/// Starts the background app check that WaitingAppCheck later waits on.
		/// </summary>
		public void ActionShown()
		{
			if (cfg.data.CheckNewVer)
			{
				//アップデートチェック
				var fcn = new FormGetNewVersion();
				// The check finishes in the background and shows the form only for a newer
				// version, so the form must not be disposed here.
				fcn.CheckNewVersion();
			}
			// アプリ立ち上がりチェックを開始
			DC.BWgetApp.RunWorkerAsync();
		}

		/// <summary>
		/// Copies display settings from cfg.data onto the controls, writing only values that
		/// differ.
		/// </summary>
		public void PaintMainUI()
		{
			DC.form.Text = DC.Title;

			if (DC.ChkDisplayChannel.Checked != cfg.data.isDisplaiedChannel)
			{
				DC.ChkDisplayChannel.Checked = cfg.data.isDisplaiedChannel;
			}
			if (DC.ChkDevice.Checked != cfg.data.IsDisplaiedDevice)
			{
				DC.ChkDevice.Checked = cfg.data.IsDisplaiedDevice;
			}
			if (DC.ChkEasyMode.Checked != cfg.data.IsEasyMode)
			{
				DC.ChkEasyMode.Checked = cfg.data.IsEasyMode;
			}
			// The device checkbox is disabled while the topology is the log type and re-enabled
			// otherwise.
			if (SVM.TopologyType == GLN.TYPE_LOG && DC.ChkDevice.Enabled)
			{
				DC.ChkDevice.Enabled = false;
			}
			else if (SVM.TopologyType != GLN.TYPE_LOG && !DC.ChkDevice.Enabled)
			{
				DC.ChkDevice.Enabled = true;
			}

			if (DC.ChkFree.Checked != cfg.data.IsDisplaiedFreeName)
			{
				DC.ChkFree.Checked = cfg.data.IsDisplaiedFreeName;
			}
			if (DC.ChkDisplayPadding.Checked != cfg.data.IsDisplayPadding)
			{
				DC.ChkDisplayPadding.Checked = cfg.data.IsDisplayPadding;
			}
			if (DC.ChkGrid.Checked != cfg.data.IsDisplayedGrid)
			{
				DC.ChkGrid.Checked = cfg.data.IsDisplayedGrid;
			}
			if (DC.BtnEnv.Visible != cfg.data.useEnv)
			{
				DC.BtnEnv.Visible = cfg.data.useEnv;
				DC.LabelLI.Visible = cfg.data.useEnv;
				DC.ComboLI.Visible = cfg.data.useEnv;
			}
			// CheckedChanged runs synchronously during the assignment, so IsInternalDoing is true
			// while the radio's handlers run.
			if (DC.VirticalRadio.Checked != cfg.data.IsVirtical)
			{
				SVM.IsInternalDoing = true;
				DC.VirticalRadio.Checked = cfg.data.IsVirtical;
				SVM.IsInternalDoing = false;
			}
			// Horizontal must be the opposite of IsVirtical, so equality means out of sync:
			// IsVirtical true with Horizontal checked sets Horizontal to false.
			if (DC.HorizontalRadio.Checked == cfg.data.IsVirtical)
			{
				SVM.IsInternalDoing = true;
				DC.HorizontalRadio.Checked = !cfg.data.IsVirtical;
				SVM.IsInternalDoing = false;
			}
		}

		/// <summary>
		/// Requests cancellation, then polls WIN.AppChekking once a second up to 30 times, blocking
		/// the caller for at most about 30 seconds; it returns even if the check is still running.
		/// </summary>
		public void WaitingAppCheck()
		{
			if (!WIN.AppChekking)
			{
				return;
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			DC.BWgetApp.CancelAsync();
			for (int i = 0; i < 30; i++)
			{
				if (!WIN.AppChekking)
				{
					break;
				}
				Thread.Sleep(1000);
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		#endregion Update

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Closes the ADF form, removes this session's lock, then asks about unsaved work unless
		/// CanCloseWithoutSave is set. In DB mode it always asks; Yes uploads only if the DB's last
		/// update still equals the value recorded at load, otherwise it returns SomeoneChangedDB.
		/// In file mode it asks only when CheckIsChangedData reports a difference. No continues
		/// without saving in both modes.
		/// </summary>
		private int ActionBeforeCurrentFileClose()
		{
			if (DC.ADF != null && !DC.ADF.IsDisposed)
			{
				DC.ADF.Close();
			}

			int actionResult = DeleteExclusiveFile();
			if (actionResult > 0) { return actionResult; }

			if (DC.CanCloseWithoutSave) { return 0; }

			// DBをとってきていて最初のデータ取得時との変更があったかどうか
			if (cfg.data.UseDB)
			{
				DialogResult dr = CEM.Q(CEM.AskOverride, "");
				if (dr == DialogResult.Yes)
				{
					if (SVM.Sql.GetLastUpdate() == SVM.LastDBUpdate)
					{
						if (SVM.Sql.ClearAndUploadDB())
						{
							return 0;
						}
						else
						{
							return CEM.FailAction;
						}
					}
					else
					{
						return CEM.SomeoneChangedDB;
					}
				}
				else if (dr == DialogResult.Cancel)
				{
					return CEM.NdCancelAction;
				}
			}
			// DB以外
			else if (CheckIsChangedData())
			{
				DialogResult dr = CEM.Q(CEM.AskOverride, "");
				if (dr == DialogResult.Yes)
				{
					actionResult = ActionSaveOverride();
					if (actionResult > 0) { return actionResult; }
				}
				else if (dr == DialogResult.Cancel)
				{
					MakeExclusiveFile();
					return CEM.NdCancelAction;
				}
			}
			return 0;
		}

		/// <summary>
		/// The temp folder name comes from the default name and is numbered if taken. Taking over
		/// keeps settings and user columns but resets LiID to 0; otherwise config is replaced by
		/// defaults and the default DB is read.
		/// </summary>
		private void InitializeApplication(bool canTakeOver = false)
		{
			// 一時フォルダを削除
			cfg.DirNameTmpSave = GetUniqueTmpFolderName(cfg.DEFAULT_TMP_DIRNAME);
			COM.DeleteFolder(cfg.tmpSaveFolder);
			CFM.MakeSaveFolders();

			DC.SaveFile = "";
			DC.ExclusiveFile = "";

			MDB.DB.Clear();
			if (canTakeOver)
			{
				// 設定は引継ぐ
				cfg.data.LiID = 0;
				return;
			}
			// 設定リセット
			cfg.data = new cfg.Config();
			cfg.ReadDefaultDB();
			UserColumnsClear();
		}

		private void UserColumnsClear()
		{
			DC.HostDGV.ClearUserCol();
			DC.PortDGV.ClearUserCol();
			DC.IpDGV.ClearUserCol();
		}

		/// <summary>
		/// Read-only sessions create no lock, so there is nothing to delete. A missing lock while a
		/// save path is set clears that path and returns ChangeDataOtherUser; with no save path, a
		/// missing lock is not an error.
		/// </summary>
		private int DeleteExclusiveFile()
		{
			if (WIN.ReadOnly) { return 0; }
			if (!File.Exists(DC.ExclusiveFile))
			{
				if (DC.SaveFile.NotNull()) //他人が保存ファイルを勝手に消したケース?
				{
					DC.SaveFile = "";
					return CEM.ChangeDataOtherUser;
				}
			}
			COM.DeleteFile(DC.ExclusiveFile);
			return 0;
		}

		/// <summary>
		/// In read-only mode the path is cleared, so the user must pick a new file, and success
		/// leaves read-only mode. Data, config and remote DBs are written before zipping
		/// cfg.tmpSaveFolder without its base directory and with UTF-8 entry names.
		/// </summary>
		private int ActionSaveOverride()
		{
			// 強制読取専用解除
			if (WIN.ReadOnly)
			{
				DC.SaveFile = "";
			}
			if (DC.SaveFile.Null())
			{
				DC.SaveFile = CCF.GetSaveFile("", "", GLN.NDB_FILTER);
			}
			if (DC.SaveFile.Null())
			{
				return CEM.NdCancelAction;
			}

			CFM.MakeSaveFolders();

			MDB.DB.Save(cfg.DBnetPath);
			cfg.Save(cfg.cfgPath);
			SaveRemoteDB();
			// ZipFile.CreateFromDirectory throws if the destination exists, so the old file is
			// removed first.
			COM.DeleteFile(DC.SaveFile);
			try
			{
				ZipFile.CreateFromDirectory(cfg.tmpSaveFolder, DC.SaveFile, CompressionLevel.Optimal, false, Encoding.UTF8);

				CSappSetting.appdata.OldDataPath = DC.SaveFile;
				CSappSetting.Save();
				DC.StatusLabel.Text = Properties.Resources.Str_Savefin + " " + DC.SaveFile;
				WIN.ReadOnly = false;
			}
			catch (Exception)
			{
				// Rethrows only in debug outside tests; otherwise the failure becomes FailAction.
				if (!MDB.testFlag && MDB.DebugFlag) { throw; }
				return CEM.FailAction;
			}
			return 0;
		}

		/// <summary>
		/// Writes current state to the save folder, extracts the saved zip into tmpCompFolder, and
		/// compares file sets and contents. No save file, an extraction error or a missing folder
		/// all count as changed, so the user is prompted.
		/// </summary>
		private bool CheckIsChangedData()
		{
			MDB.DB.Save(cfg.DBnetPath);
			cfg.Save(cfg.cfgPath);
			SaveRemoteDB();
			if (DC.SaveFile.Null() || !File.Exists(DC.SaveFile))
			{
				return true;
			}

			try
			{
				COM.DeleteFolder(cfg.tmpCompFolder);
				ZipFile.ExtractToDirectory(DC.SaveFile, cfg.tmpCompFolder, Encoding.UTF8);
			}
			catch (Exception)
			{
				if (!MDB.testFlag && MDB.DebugFlag) { throw; }
				return true;
			}
			if (!Directory.Exists(cfg.tmpCompFolder) || !Directory.Exists(cfg.tmpSaveFolder))
			{
				return true;
			}
			var savedFiles = Directory.GetFiles(cfg.tmpCompFolder, "*", SearchOption.AllDirectories);
			var newFiles = Directory.GetFiles(cfg.tmpSaveFolder, "*", SearchOption.AllDirectories);

			if (savedFiles.Length != newFiles.Length)
			{
				return true;
			}

			foreach (string file in savedFiles)
			{
				// Maps a compared path to its counterpart by replacing the compare folder name
				// with the save folder name.
				string sameFile = file.Replace(cfg.DirNameTmpComp, cfg.DirNameTmpSave);
				if (!newFiles.Contains(sameFile))
				{
					return true;
				}
				int index = Array.IndexOf(newFiles, sameFile);
				// DiffFiles returning false counts as a difference.
				if (!COM.DiffFiles(file, newFiles[index]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Extraction errors rethrow in test or debug mode, unlike saving. In DB mode a failed SQL
		/// download falls back to the extracted data file. A null DB after loading fails the load;
		/// user columns, cleanup and settings follow only on success.
		/// </summary>
		private bool DataLoad(string LoadFile)
		{
			cfg.DirNameTmpSave = GetUniqueTmpFolderName(LoadFile);

			// データチェック
			COM.DeleteFolder(cfg.tmpSaveFolder);
			try
			{
				ZipFile.ExtractToDirectory(LoadFile, cfg.tmpSaveFolder, Encoding.UTF8);
				CFM.MakeSaveFolders();
			}
			catch (Exception)
			{
				if (MDB.testFlag || MDB.DebugFlag) { throw; }
				return false;
			}

			SVM.IsInternalDoing = true;
			cfg.Load(cfg.cfgPath);

			// 問題なかったら用意したコレクションに値を入れる。
			if (!cfg.data.UseDB || !LoadDataFromDB())
			{
				MDB.DB.Load(cfg.DBnetPath);
			}
			LoadRemoteData();
			if (MDB.DB.isNull())
			{
				SVM.IsInternalDoing = false;
				return false;
			}

			SVM.IsInternalDoing = false;

			ReadUserColumns();
			DeleteAndCorrectBadData();
			LoadSetting();

			return true;
		}

		/// <summary>
		/// Restores the caller's StopEvent instead of forcing false, so nested suppression
		/// survives.
		/// </summary>
		private void LoadSetting()
		{
			bool stopEvent = SVM.StopEvent;
			SVM.StopEvent = true;
			//ユーザー設定項目を取り込み。

			if (cfg.data.IsVirtical)
			{
				DC.VirticalRadio.Checked = true;
				DC.HorizontalRadio.Checked = false;
			}
			else
			{
				DC.VirticalRadio.Checked = false;
				DC.HorizontalRadio.Checked = true;
			}

			SVM.StopEvent = stopEvent;
		}

		// リスタートする時は一時フォルダ名を変える
		private string GetUniqueTmpFolderName(string loadFile)
		{
			if (loadFile.Null())
			{
				return "";
			}
			string resultName = Path.GetFileNameWithoutExtension(loadFile);
			if (!Directory.Exists(Path.Combine(WIN.AppDir, cfg.SAVE_FOLDER + @"\" + resultName)))
			{
				return resultName;
			}
			for (int i = 1; i < 100; ++i)
			{
				string name = resultName + "-" + i.ToString();
				if (!Directory.Exists(Path.Combine(WIN.AppDir, cfg.SAVE_FOLDER + @"\" + name)))
				{
					return name;
				}
			}
			return resultName;
		}

		// 読取専用
		// 操作中切シートあり -> Yes 読むにOK
		private bool CheckOldExclusiveFile(string loadFile)
		{
			if (WIN.ReadOnly)
			{
				return false;
			}
			// StartWithが存在したら読むOK/NG確認。
			string file = COM.GetExistsRegexFile(COM.GetFolder(loadFile), "~" + COM.GetFile(loadFile) + "_");
			if (file.NotNull())
			{
				if (CEM.Q(CEM.AskOpenForced, "") == DialogResult.No)
				{
					return true;
				}
				if (CEM.Q(CEM.AskOpenForced2, "") == DialogResult.No)
				{
					return true;
				}
				COM.DeleteFile(file);
			}
			return false;
		}

		/// <summary>
		/// Removes ports missing an end, IPs missing a segment or object, VRF entries without a
		/// host and invalid IPs; debug mode announces each removal.
		/// </summary>
		private void DeleteAndCorrectBadData()
		{
			// 不完全なポートデータを削除
			if (MDB.DB.PortDL.Any(c => c.SrcPortCS == null || c.DstPortCS == null))
			{
				if (MDB.DebugFlag)
				{
					MessageBox.Show("ポート一覧の不整合データを削除します。");
				}
			}
			MDB.DB.PortDL.RemoveAll(c => c.SrcPortCS == null || c.DstPortCS == null);

			// VRF問題の解決
			if (MDB.DB.IPDL.Any(c => c.SegmentCS == null || c.ObjectCS == null))
			{
				if (MDB.DebugFlag)
				{
					MessageBox.Show("IP一覧の不整合データを削除します。1");
				}
			}
			MDB.DB.IPDL.RemoveAll(c => c.SegmentCS == null || c.ObjectCS == null);

			foreach (var ipdl in MDB.DB.IPDL)
			{
				if (ipdl.ObjectCS is ItemsSummarizedVRF)
				{
					var summary = ipdl.ObjectCS as ItemsSummarizedVRF;
					if (summary.NotNullVrfs.Any(c => c.MyHost == null))
					{
						if (MDB.DebugFlag)
						{
							MessageBox.Show("IP一覧の不整合データを削除します。2");
						}
						summary.VRFs.RemoveAll(c => c.MyHost == null);
					}
				}
			}
			if (MDB.DB.IPDL.Any(c => !c.IsValidIP))
			{
				if (MDB.DebugFlag)
				{
					MessageBox.Show("IP一覧の不整合データを削除します。3");
				}
				MDB.DB.IPDL.RemoveAll(c => !c.IsValidIP);
			}

			foreach (var line in MDB.DB.PortDL.Where(c => c.LineState == 0))
			{
				line.LineState = 1;
				// ToList forces the lazy Select so its assignments run. Example: line A (state 0,
				// source "h1:p1") becomes 1, and line B with destination "h1:p1" becomes 2;
				// because the Where is lazy, B is then no longer picked as state 0.
				MDB.DB.PortDL.Where(c => c.DstHostPort == line.SrcHostPort).Select(c => c.LineState = 2).ToList();
			}
		}

		// 操作中切具シートの作成
		// 読取専用時はスルー
		private void MakeExclusiveFile()
		{
			// The name matches the "~<name>_" pattern that CheckOldExclusiveFile searches for; the
			// random suffix gives each session a different lock name.
			if (DC.SaveFile.Null()) return;
			if (WIN.ReadOnly) return;
			var rand = new Random();
			DC.ExclusiveFile = Path.Combine(Path.GetDirectoryName(DC.SaveFile), "~" + Path.GetFileName(DC.SaveFile) + "_" + rand.Next(Int32.MaxValue).ToString());
			COM.MakeFile(DC.ExclusiveFile);
			File.SetAttributes(DC.ExclusiveFile, File.GetAttributes(DC.ExclusiveFile) | FileAttributes.ReadOnly | FileAttributes.Hidden);
		}

		/// <summary>
		/// Clears then rereads user columns for all five grids from the loaded data.
		/// </summary>
		private void ReadUserColumns()
		{
			DC.HostDGV.ClearUserCol();
			DC.PortDGV.ClearUserCol();
			DC.IpDGV.ClearUserCol();

			DC.SegDGV.ClearUserCol();
			DC.VlanDGV.ClearUserCol();

			DC.HostDGV.ReadUerCol();
			DC.PortDGV.ReadUerCol();
			DC.IpDGV.ReadUerCol();

			DC.SegDGV.ReadUerCol();
			DC.VlanDGV.ReadUerCol();
		}

		private void InitializeTabControl()
		{
			//タブを消しただけなので、構造とplusはInitializeする
			// Leaves a closable tab first: Mono's TabControl keeps the index of a removed selected tab.
			DC.tabControl.SelectedTab = DC.PhyTab;
			// Removes every tab listed in CanDeleteTab, leaving the fixed tabs.
			foreach (TabPage tb in DC.tabControl.TabPages)
			{
				if (DC.tabControl.CanDeleteTab.Contains(tb.Name))
				{
					DC.tabControl.TabPages.RemoveByKey(tb.Name);
				}
			}
			DC.tabControl.SelectedTab = DC.PhyTab;
		}

		//リモート
		private void LoadRemoteData()
		{
			// Rebuilds RDB from every file in LoginDir, keyed by file name without extension;
			// files that load as null are skipped.
			MDB.RDB.Clear();
			foreach (string item in Directory.GetFiles(cfg.LoginDir))
			{
				var db = COM.DataLoad<DBremote>(item);
				if (db != null)
				{
					MDB.RDB.Add(Path.GetFileNameWithoutExtension(item), db);
				}
			}
		}

		private void SaveRemoteDB()
		{
			// Writes each entry back as "<key>.xml", matching the keys LoadRemoteData derives.
			foreach (var item in MDB.RDB)
			{
				item.Value.Save(Path.Combine(cfg.LoginDir, item.Key + ".xml"));
			}
		}

		/// <summary>
		/// The &amp;&amp; chain stops at the first failing step; any failure turns UseDB off, so
		/// later close and save checks use file mode.
		/// </summary>
		private bool LoadDataFromDB()
		{
			SVM.Sql = new CmDbConnect(cfg.data.DbServer, cfg.data.DbUserID, cfg.data.DbPass, cfg.data.DbName);

			if (SVM.Sql.Open() && // 1
				SVM.Sql.MakeTables() && //2
				SVM.Sql.DownloadData()) //3
			{
				return true;
			}
			else
			{
				cfg.data.UseDB = false;
				return false;
			}
		}

		#endregion Private Methods
	}
}
