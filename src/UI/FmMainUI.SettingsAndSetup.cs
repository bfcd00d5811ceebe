/*
 * Handles the settings tab and the setup of the main form's toolbars, buttons and helper objects.
 * Settings move between the controls and Property.cfg.data in both directions: ActionSettingLoad
 * fills the controls, and ActionSettingSave writes them back with range checks and fallbacks.
 * SetMethodAndData builds the DC container and hands the same instance to each Fc* helper.
 * SetToolStripOperation reads DC's toolbar items, so it relies on DC being created first. Each
 * toolbar checkbox handler saves its flag into the config and redraws whichever canvas tab is
 * active. Resize requests go through WaitAction, so only the last request in a burst runs.
 */
using System;
using System.Linq;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using CommonClass;
using ClosedXML.Excel;

using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Device;
using NetworkDesignAutomation.Extensions;

using MDB = NetworkDesignAutomation.UI.MDB;

namespace NetworkDesignAutomation.UI
{
  public partial class FmMainUI : Form
	{
		/// <summary>
		/// シンプル図面（物理）右クリックメニュー前の表示スイッチ処理
		/// </summary>
		void ActionSiContextMenuOpen()
    {
			//シンプル図面でのDELETEキー
			if(MDB.DB.ObjectList.Any(c => c.Focus || c.Catched || c.MultiSelected))
      {
				// Both items are enabled when at least one object in MDB.DB.ObjectList is focused,
				// caught or multi-selected. An empty list, or no selected object, disables both.
				SiDeleteConItem.Enabled = true;
				SiEditConItem.Enabled   = true;
			}
			else
      {
				SiDeleteConItem.Enabled = false;
				SiEditConItem.Enabled   = false;
			}
		}

		/// <summary>
		/// 右クリックメニュー後の表示スイッチ処理
		/// </summary>
		void ActionEditMenuDropDownClosed()
    {
			//メインの編集タブ
			UndoItem.Enabled  = true;
			// Every edit item is re-enabled once the dropdown closes, whatever state the
			// menu-opening logic left it in.
			RedoItem.Enabled  = true;
			TrimItem.Enabled  = true;
			CopyItem.Enabled  = true;
			PasteItem.Enabled = true;
		}

		/// <summary>
		/// 表示サイズが変わったとき発火（キータイピング後）
		/// </summary>
		async void ActionChangeScaleSize()
    {
			// Returns early when a newer request arrived within the 500 ms wait. For example,
			// typing "1", "5", "0" quickly gives IDs 1, 2 and 3, and only the call holding ID 3
			// resizes.
			if(!await WaitAction()) { return; }
			if(IsCanvasTab)        { FC.ActionMainPictSizeChange(); }
			else if(tabControl.SelectedTab == VlanTab)
			{
				VF.ActionPhyPictSizeChange();
				VF.ActionLogPictSizeChange();
			}
			else if(IsSiCanvasTab) { FSI.ActionSizeChange(); }
			// Resets the shared counter after a resize has run, so the next burst starts again at
			// ID 1.
			CanDoActionID = 0;
		}

		/// <summary>
		/// チャタリングみたいなのを防ぐ処理
		/// </summary>
		async Task<bool> WaitAction()
    {
			// The shared counter is bumped before the wait; each caller keeps its own snapshot to
			// compare afterwards.
			CanDoActionID++;
			var myID = CanDoActionID;
			// ConfigureAwait(true) resumes on the captured UI context, so the caller can touch
			// controls after the await.
			await Task.Delay(500).ConfigureAwait(true);
			// Any call made during the delay has changed CanDoActionID, which marks this call as
			// superseded.
			if(myID != CanDoActionID)
			{
				return false;
			}
			return true;
		}

		//*******************
		//*Setting Function**
		//*******************

		/// <summary>
		/// 設定画面初期化
		/// </summary>
		private void ActionSettingLoad()
		{
			// Loading is split into three lambdas that run in a fixed order further down, followed
			// by the two grid initializations.
			Action loadDrawing = () =>
			{
				ObjSizeCombo.Items.Clear();
				// The items are cleared first so that calling the load again does not add the
				// three sizes twice.
				ObjSizeCombo.Items.AddRange(new object[] { Properties.Resources.Cfg_Small, Properties.Resources.Cfg_Middle, Properties.Resources.Cfg_Big });

				CheckNewVersion.Checked = Property.cfg.data.CheckNewVer;
				CheckRowColor.Checked   = Property.cfg.data.isChangedRowColorInInterval;
				ChkUseEnv.Checked       = Property.cfg.data.useEnv;
        // This is an exact string comparison, so a culture such as "ja-JP" does not match and
        // selects the English radio.
        if (Thread.CurrentThread.CurrentUICulture.ToString() == "ja")
        {
					RadioJapan.Checked = true;
				}
				else
				{
					RadioEnglish.Checked = true;
				}
				TextDbServer.Text = Property.cfg.data.DbServer;
				TextDbUserID.Text = Property.cfg.data.DbUserID;
				TextDbPass.Text = Property.cfg.data.DbPass;
				TextDbName.Text = Property.cfg.data.DbName;
				CheckUseDB.Checked = Property.cfg.data.UseDB;
				// The label only changes when the box is checked. When unchecked, the text already
				// on the control stays.
				if(CheckUseDB.Checked)
				{
					CheckUseDB.Text = Properties.Resources.Msg_ConnectedDB;
				}

				// SVM.DisplayDelay is set from the config here, and the save writes
				// SVM.DisplayDelay back rather than the combo text. The chain matches the stored
				// value exactly. Any value that is not one of the four named constants shows the
				// fast label, while DisplayDelay keeps the stored number.
				SVM.DisplayDelay = Property.cfg.data.DisplaySpeed;
				if(SVM.DisplayDelay == GLN.SLOW_VALUE) { ComboDisplaySpeed.Text = GLN.DISPLAY_SLOW; }
				else if(SVM.DisplayDelay == GLN.MEDIUM_VALUE) { ComboDisplaySpeed.Text = GLN.DISPLAY_MEDIUM; }
				else if(SVM.DisplayDelay == GLN.MFAST_VALUE) { ComboDisplaySpeed.Text = GLN.DISPLAY_MFAST; }
				else if(SVM.DisplayDelay == GLN.SUPER_SLOW_VALUE) { ComboDisplaySpeed.Text = GLN.DISPLAY_SUPER_SLOW; }
				else { ComboDisplaySpeed.Text = GLN.DISPLAY_FAST; }
			};

			Action loadTopology = () =>
			{
				// "V" checks the Visio radio and "E" the Excel radio. Any other stored value,
				// including null, checks the PowerPoint radio.
				if (Property.cfg.data.TopologyType == "V") { VisioRbtn.Checked = true; }
				else if (Property.cfg.data.TopologyType == "E") { ExcelRbtn.Checked = true; }
				else { RadioPPT.Checked = true; }
				// A radio whose application is not installed is disabled, but it can still be the
				// checked one set just above.
				if (!WIN.VisioInstalled) { VisioRbtn.Enabled = false; }
				if (!WIN.ExcelInstalled) { ExcelRbtn.Enabled = false; }
				if (!WIN.PPTInstalled  ) { RadioPPT.Enabled = false; }

				ObjSizeCombo.SelectedItem = Property.cfg.data.ObjSize;

				colorDialog1.CustomColors = Property.cfg.data.CustomColors;
				MaxThreadCombo.Text = Property.cfg.data.MaxThread.ToString();
				ComboTimeout.Text = Property.cfg.data.Timeout.ToString();
				ChannelCheck.Checked = Property.cfg.data.isDisplaiedChannel;
				VlanCheck.Checked = Property.cfg.data.isDisplaiedVlan;
				CheckOneClick.Checked = Property.cfg.data.CanAddOneClick;
			};

			Action loadConfig = () =>
			{
				DebugCheck.Checked = Property.cfg.data.DebugMode;
				EditorText.Text    = Property.cfg.data.notepad;
				DiffText.Text      = Property.cfg.data.Diff;
				DiffOptionText.Text = Property.cfg.data.DiffOption;
				TryCountCombo.Text = Property.cfg.data.TryCount.ToString();
				// Only 0, 1 and 2 check a radio. Any other stored value leaves the radios as they
				// already were.
				switch(Property.cfg.data.StopWay)
				{
					case 0:
						{
							AllStopRadio.Checked = true;
							break;
						}
					case 1:
						{
							PromptChangeStopRadio.Checked = true;
							break;
						}
					case 2:
						{
							NonStopRadio.Checked = true;
							break;
						}
				}
				switch(Property.cfg.data.NoStopWay)
				{
					case 0:
						{
							NoStopWithManualRadio.Checked = true;
							break;
						}
					case 1:
						{
							NoStopWithOutlineRadio.Checked = true;
							break;
						}
					case 2:
						{
							NoNonStopRadio.Checked = true;
							break;
						}
				}
				// Port names are read fresh from the system on each load.
				ComboSerial.Items.Clear();
				ComboSerial.Items.AddRange(SerialPort.GetPortNames().ToArray());
				// The saved port is used only if it is present right now. Otherwise the first
				// listed port is selected, and with no ports the text is left as it is.
				if(Property.cfg.data.SerialPortName.NotNull() && ComboSerial.Items.Contains(Property.cfg.data.SerialPortName))
        {
					ComboSerial.Text = Property.cfg.data.SerialPortName;
				}
				else if(ComboSerial.Items.Count > 0) { ComboSerial.SelectedIndex = 0; }
			};

			loadDrawing.Invoke();
			loadTopology.Invoke();
			loadConfig.Invoke();
			// The grids are initialized after the plain fields.
			ObjDGV.Initialize();
			CableDGV.Initialize();
		}

		/// <summary>
		/// 設定画面保存
		/// </summary>
		private void ActionSettingSave()
		{
			Action saveDrawing = () =>
			{
				Property.cfg.data.isChangedRowColorInInterval = CheckRowColor.Checked;
				Property.cfg.data.useEnv = ChkUseEnv.Checked;
				Property.cfg.data.DbServer = TextDbServer.Text;
				Property.cfg.data.DbUserID = TextDbUserID.Text;
				Property.cfg.data.DbPass = TextDbPass.Text;
				Property.cfg.data.DbName = TextDbName.Text;
				Property.cfg.data.UseDB = CheckUseDB.Checked;
				// The speed comes from SVM.DisplayDelay, not from ComboDisplaySpeed's text.
				Property.cfg.data.DisplaySpeed = SVM.DisplayDelay;
			};

			Action saveTopology = () =>
			{
				// Mirrors the load mapping. When neither Visio nor Excel is checked, "P" is
				// stored.
				if (VisioRbtn.Checked) { Property.cfg.data.TopologyType = "V"; }
				else if (ExcelRbtn.Checked) { Property.cfg.data.TopologyType = "E"; }
				else { Property.cfg.data.TopologyType = "P"; }
				// SelectedItem must be non-null here, since ToString is called on it directly.
				Property.cfg.data.ObjSize = ObjSizeCombo.SelectedItem.ToString();
				Property.cfg.data.CustomColors = colorDialog1.CustomColors;

				// MaxThread changes only for integers from 1 to 9. Input such as "12" or "abc"
				// leaves the previously stored value in place.
				if(int.TryParse(MaxThreadCombo.Text,out int maxThreadTmp) && 0 < maxThreadTmp && maxThreadTmp <= 9)
				{
					Property.cfg.data.MaxThread = maxThreadTmp;
				}

				Property.cfg.data.isDisplaiedChannel = ChannelCheck.Checked;
				Property.cfg.data.isDisplaiedVlan = VlanCheck.Checked;

				// Each grid writes its own rows to the config.
				CableDGV.SaveData();
				ObjDGV.SaveData();
			};

			Action saveConfig = () =>
			{
				Property.cfg.data.DebugMode = DebugCheck.Checked;
				Property.cfg.data.notepad   = EditorText.Text;
				Property.cfg.data.Diff      = DiffText.Text;
				Property.cfg.data.DiffOption = DiffOptionText.Text;
				int tryCountTmp;
				// Any integer is accepted, including zero or a negative number. Non-numeric text
				// falls back to 5.
				if (int.TryParse(TryCountCombo.Text, out tryCountTmp))
				{
					Property.cfg.data.TryCount = tryCountTmp;
				}
				else
				{
					Property.cfg.data.TryCount = 5;
				}
				int timeOutTmp;
				// Unlike MaxThread, an out-of-range or non-numeric timeout is reset rather than
				// kept. For example, "0" or "15" stores 3.
				if (int.TryParse(ComboTimeout.Text, out timeOutTmp) && 0 < timeOutTmp && timeOutTmp <= 9)
				{
					Property.cfg.data.Timeout = timeOutTmp;
				}
				else
				{
					Property.cfg.data.Timeout = 3;
				}
				// The radios are tested in order. If neither of the first two is checked, 2 is
				// stored, matching the load's case 2.
				if (AllStopRadio.Checked) { Property.cfg.data.StopWay = 0; }
				else if (PromptChangeStopRadio.Checked) { Property.cfg.data.StopWay = 1; }
				else { Property.cfg.data.StopWay = 2; }

				if (NoStopWithManualRadio.Checked) { Property.cfg.data.NoStopWay = 0; }
				else if (NoStopWithOutlineRadio.Checked) { Property.cfg.data.NoStopWay = 1; }
				else { Property.cfg.data.NoStopWay = 2; }
				// Whatever text the combo shows is stored, including an empty string when no ports
				// were found.
				Property.cfg.data.SerialPortName = ComboSerial.Text;
			};

			saveDrawing.Invoke();
			saveTopology.Invoke();
			saveConfig.Invoke();
		}

		/// <summary>
		/// ツールストリップを初期化｜メソッドを読み込み
		/// </summary>
		private void SetToolStripOperation()
		{
			// The separator has 5 px margins on each side and splits the display checkboxes from
			// the direction radios in the toolbar.
			var sp = new ToolStripSeparator { Margin = new Padding(5, 0, 5, 0) };
			// Each checkbox gets a callback that copies its Checked state into the config and
			// redraws the current canvas.
			DC.ChkDisplayPadding.ActionCheckStateChange = DisplayPaddingCheckStateChange;
			DC.ChkDisplayPadding.ToolTipText = Properties.Resources.Tool_Pad;
			DC.ChkDisplayPadding.Text = Properties.Resources.Btn_Pad;
			DC.ChkDisplayChannel.ActionCheckStateChange = ChannelDisplayCheckStateChange;
			DC.ChkDisplayChannel.ToolTipText = Properties.Resources.Tool_Channel;
			DC.ChkDisplayChannel.Text = Properties.Resources.Btn_Channel;
			DC.ChkEasyMode.ActionCheckStateChange = EasyModeCheckStateChange;
			DC.ChkEasyMode.ToolTipText = Properties.Resources.Tool_EasyMode;
			DC.ChkEasyMode.Text = Properties.Resources.Btn_EasyMode;
			DC.ChkFree.ActionCheckStateChange = FreeDisplayCheckStateChange;
			DC.ChkFree.ToolTipText = Properties.Resources.Tool_Discription;
			DC.ChkFree.Text = Properties.Resources.Btn_Free;
			DC.ChkDevice.ActionCheckStateChange = DeviceDisplayCheckStateChange;
			DC.ChkDevice.ToolTipText = Properties.Resources.Tool_Device;
			DC.ChkDevice.Text = Properties.Resources.Btn_DisDevice;

			DC.TrackZoomBar.ToolTipText = Properties.Resources.Tool_Zoom;
			DC.TextZoom.ToolTipText = Properties.Resources.Tool_Zoom;
			DC.TextZoom.AutoSize = true;
			// Right alignment places the zoom text and bar at the far end of the status bar.
			DC.TrackZoomBar.Alignment = ToolStripItemAlignment.Right;
			DC.TextZoom.Alignment = ToolStripItemAlignment.Right;

			DC.ChkGrid.ActionCheckStateChange = GridCheckStateChange;
			DC.ChkGrid.ToolTipText = Properties.Resources.Tool_Grid;
			DC.ChkGrid.Text = Properties.Resources.Btn_Grid;

			// Both direction radios share one handler, which redraws whichever canvas tab is
			// active.
			DC.HorizontalRadio.actionDraw = DirectionCheckChange;
			DC.HorizontalRadio.ToolTipText = Properties.Resources.Tool_Horizontal;
			DC.VirticalRadio.actionDraw = DirectionCheckChange;
			DC.VirticalRadio.ToolTipText = Properties.Resources.Tool_Virtical;

			ToolBtnSummarize.Initialize(SVM.TYPE_SUMMARIZE);
			ToolBtnForceSum.Initialize(SVM.TYPE_FORCE);
			ToolBtnDeSum.Initialize(SVM.TYPE_RELEASE);

			// This array sets the left-to-right order of the toolbar items.
			toolStripOperation.Items.AddRange(new ToolStripItem[] { DC.ChkDisplayChannel, DC.ChkFree, DC.ChkDevice, DC.ChkEasyMode, DC.ChkGrid, DC.ChkDisplayPadding, sp, DC.VirticalRadio, DC.HorizontalRadio });

			statusBar.Items.AddRange(new ToolStripItem[] { DC.TextZoom, DC.TrackZoomBar });
		}

		/// <summary>
		/// 認識するホスト表示の有無 CheckStateChange
		/// </summary>
		void DisplayPaddingCheckStateChange()
    {
			// Only the main canvas tab and the Whole tab are redrawn immediately.
			Property.cfg.data.IsDisplayPadding = DC.ChkDisplayPadding.Checked;
			if(IsCanvasTab)     { FC.DrawCanvas(false, 2); }
			else if(tabControl.SelectedTab == WholeTab) { FW.DrawCanvas(false, 2); }
		}

		/// <summary>
		/// チャンネル名表示の可否 CheckStateChange
		/// </summary>
		void ChannelDisplayCheckStateChange()
    {
			// Only the main canvas tab is redrawn on this change.
			Property.cfg.data.isDisplaiedChannel = DC.ChkDisplayChannel.Checked;
			if(IsCanvasTab)    { FC.DrawCanvas(true, 0); }
		}

		/// <summary>
		/// シンプル表示モードに関する CheckStateChange
		/// </summary>
		void EasyModeCheckStateChange()
    {
			// Only the main canvas tab is redrawn; other tabs are left untouched.
			Property.cfg.data.IsEasyMode = DC.ChkEasyMode.Checked;
			if(IsCanvasTab)
      {
				FC.DrawCanvas(true, 1);
			}
		}

		/// <summary>
		/// フリー記述の表示 CheckStateChange
		/// </summary>
		void FreeDisplayCheckStateChange()
    {
			Property.cfg.data.IsDisplaiedFreeName = DC.ChkFree.Checked;
			// Text held by every host and VRF entry is cleared before the redraw, after the new
			// flag is saved.
			MDB.DB.HostDL.ForEach(c => c.TextClear());
			MDB.DB.VRFDL.ForEach(c => c.TextClear());
			if(IsCanvasTab) { FC.DrawCanvas(true, 0); }
		}

		/// <summary>
		/// ホストデバイス名表示の有無 CheckStateChange
		/// </summary>
		void DeviceDisplayCheckStateChange()
    {
			// Same clearing as the free-text handler, so host and VRF text is rebuilt with the new
			// device flag.
			Property.cfg.data.IsDisplaiedDevice = DC.ChkDevice.Checked;
			MDB.DB.HostDL.ForEach(c => c.TextClear());
			MDB.DB.VRFDL.ForEach(c => c.TextClear());
			if(IsCanvasTab) { FC.DrawCanvas(true, 0); }
		}

		/// <summary>
		/// キャンバスのグリッド表示の有無 CheckStateChange
		/// </summary>
		void GridCheckStateChange()
    {
			// The grid is redrawn on the main, simple or Whole canvas, whichever one is active.
			Property.cfg.data.IsDisplayedGrid = DC.ChkGrid.Checked;
			if(IsCanvasTab)     { FC.DrawCanvas(false, 0); }
			else if(IsSiCanvasTab) { FSI.DrawCanvas(false, 0); }
			else if(tabControl.SelectedTab == WholeTab) { FW.DrawCanvas(false, 0); }
		}

		/// <summary>
		/// Wholemapにおける向きが変わったとき発火
		/// </summary>
		void DirectionCheckChange()
    {
			// The first matching tab is redrawn. When none of the four is active, nothing is
			// redrawn.
			if(IsCanvasTab)     { FC.DrawCanvas(true, 1); }
			else if(IsSiCanvasTab) { FSI.DrawCanvas(true, 1); }
			else if(IsVlanTab)     { VF.DrawCanvas(true, 1); }
			else if(tabControl.SelectedTab == WholeTab) { FW.DrawCanvas(true, 1); }
		}

		/// <summary>
		/// クラスと外部に渡すアクション、タブ制御に使用するアイテムの設定
		/// </summary>
		void SetMethodAndData()
		{
			// DC is one shared container of form controls, and the same instance is passed to
			// every Fc* helper built below.
			DC = new DtMainUI
			{
				form = this,
				StatusLabel = StatusLabel,
				SplitMain = SplitMain,
				LiDGV = LiDGV,
				SiDGV = SiDGV,
				ComboLI = ComboLI,
				tabControl = tabControl,
				SiPhyTab = SIPhyTab,
				SiLogTab = SILogTab,
				VlanTab = VlanTab,
				HostTab = HostTab,
				PortTab = PortTab,
				IPTab = IPTab,
				HostDGV = HostDGV,
				PortDGV = PortDGV,
				IpDGV = IPDGV,
				SegDGV = SegDGV,
				VlanDGV = VlanDGV,
				BWgetApp = BWgetApp,
				BtnEnv = BtnLI,
				LabelLI = LabelLI,
				LogSegDGV = LogSegDGV,
				PhyTab = PhyTab,
				LogTab = LogTab,
				BtnSI = BtnSI,
				LogHostDGV = LogHostDGV,
				PhyHostDGV = PhyHostDGV,
				SiContextMenu = SiContextMenu,
				ConfTab = ConfTab,
				RichHostConf = RichHostConf,
				RichPortConf = RichPortConf,
				RichIPConf = RichIPConf,
				ConfDeviceDGV = ConfDeviceDGV,
				RackTab = RackTab,
        PictRack = PictRack,
				RackHostDGV = RackHostDGV,
				RackDGV = RackDGV,
				PortDicDGV = PortDicDGV,
				ConfTabControl = tabControlConf,
				SegTab = SegTab,
				ChkVlanGroup = ChkVlanGroup,
        RoutingDGV = RoutingDGV,
				BtnAddVlanGroup = BtnAddVlanGroup,
				ChkSegGroup = ChkUseGroupSeg,
				BtnAddSegGroup = BtnAddSegGroup,
        SplitConfig = SplitConfig,
        WholeTab = WholeTab
			};

			// All eight helpers are given the same DC object.
			FF = new FcMainUIFile(DC);
			FT = new FcMainUITable(DC);
			Ftopo = new FcMainUItopology(DC);
			FM = new FcMainUIManual(DC);
			FCC = new FcMainUIConf(DC);
			FRM = new FcMainUIRack(DC);
			FSEG = new FcMainUISegment(DC);
			FW = new FcMainUIWhole(DC);

			VDC = new DtMainUIVlan
			{
				VlanDGV = VlanDGV,
				SplitVlan = SplitVlan,
				SplitVlanCanvas = SplitVlanCanvas,
				BtnVlanBoth = BtnVlanBoth,
				VlanLogTabControl = VlanLogTabControl,
				VlanPhyTabControl = VlanPhyTabControl,
				WholePhyVlanTab = WholePhyVlanTab,
				WholeLogVlanTab = WholeLogVlanTab
			};

			// The VLAN helper takes both the shared DC and its own VDC container.
			VF = new FcMainUIVlan(DC,VDC);

			FDC = new DtDeviceFormat
			{
				DeviceDGV = DeviceDGV,
				PortDGV = DevicePortDGV,
				ComboObjType = ComboObjType,
				ComboLoginType = ComboLoginType,
				TextUnitSize = TextUnitSize,
				DeviceTab = DeviceTab,
				form = this
			};
			// The device-format helper takes FDC along with the shared DC.
			FD = new FcDeviceFormat(FDC, DC);

			PDC = new DtMainUISetting
			{
				Corner = Corner,
				LineStyle = CableDGV_LineStyleSave,
				Weight = Weight,
				LineDGV = CableDGV,
				ObjectDGV = ObjDGV,
				TryCountCombo = TryCountCombo,
				SettingTab = SettingTab,
				MaxThreadCombo = MaxThreadCombo,
				ComboTimeout = ComboTimeout,
				colorDiag = colorDialog1,
				ColObjColor = ObjColor,
				ColFontColor = FontColor,
				ColLineColor = LineDGV_Color,
				PanelSetting = SettingPanel,
				TextDbServer = TextDbServer,
				TextDbUserID = TextDbUserID,
				TextDbPass = TextDbPass,
				TextDbName = TextDbName,
				CheckUseDb = CheckUseDB
			};

			// The settings helper holds PDC, which includes the DB text boxes and the grids that
			// the load and save methods also use.
			FP = new FcMainUISetting(PDC,DC);

			RDC = new DtMainUIRemote
			{
				LoginDGV = LoginDGV,
				WriteDGV = WriteDGV,
				ConfDGV = ConfDGV,
				ConsoleLoginDGV = ConsoleLoginDGV,
				TypeCombo = TypeCombo,
				LoginBOX = TextID,
				cmdText = cmdText,
				EnablePass = TextEnablePass,
				ExceptFlag = ExceptFlag,
				Exceptlabel1 = Exceptlabel1,
				Exceptlabel2 = Exceptlabel2,
				ExceptSend = TextExceptSend,
				ExceptWait = TextExceptWait,
				ExitSend = TextExit,
				LoginPass = TextLoginPass,
				sshRadio = sshRadio,
				TCPPort = TextPort,
				TelnetRadio = TelnetRadio,
				TerminalText = TextTerminal,
				RemoteParamTab = RemoteParamTab,
				ChkUseConsole = ChkUseConsole,
				GroupConsole = GrpConsoleLogin,
				GroupConsoleSetting = GroupConsole,
				panel = remotePanel,
				ComboBaudrate = ComboConsoleRate,
				TextLogoutJudge = TextLogoutJudge,
				CheckUseInfoInHost = CheckUseLoginInfoEachHost,
				CheckBastionServer = CheckBastion,
				BastionHost = ComboBastion,
				BastionString = TextLoginString,
				GrpLogin = GrpLoginDGV,
				GrpBastion = GrpBastion,
				GrpConfig = GrpConfDGV,
				GrpWrite = GrpSaveDGV
			};

			// The remote helper takes the connection, console and bastion controls gathered in
			// RDC.
			FR = new FcMainUIRemote(DC, RDC);

			SDC = new DtMainUISI
			{
				HostTab = HostTab,
				IPTab = IPTab,
				LogTab = LogTab,
				PhyTab = PhyTab,
				PortTab = PortTab,
				SegTab = SegTab,
				SILogTab = SILogTab,
				SIPhyTab = SIPhyTab,
				VlanTab = VlanTab,
				PictSiLogMenu = PictSiLogMenu,
				PictSiPhyMenu = PictSiPhyMenu,
				SiLogHostDGV = SiLogHostDGV,
				SiPhyHostDGV = SiPhyHostDGV,
				SiSegDGV = SiSegDGV,
				SplitSiLog = SplitSiLog,
				SplitSiPhy = SplitSIPhy,
				PanelPhyMenu = PanelSiPhyMenu,
				PanelLogMenu = PanelSiLogMenu
			};

			// The simple-view helper takes SDC, whose tab references overlap with those in DC.
			FSI = new FcMainUISI(DC, SDC);

			//ホストごとのタブの表示を行うアクションを登録
			DC.ShowRack     = FRM.ShowTab;
			// These delegates bind to methods on FRM, FD and FT, so they can only be assigned
			// after those objects exist above.
			DC.ShowDevice   = FD.ShowTab;
			DC.ShowSeg      = FT.ShowSegTab;
			DC.ShowVlan     = FT.ShowVlanTab;
		}

		/// <summary>
		/// Buttonが別のタブとリンクしているかの切り替えセットなど
		/// </summary>
		void BtnInitialize()
		{
			// Each button gets a resource label and three more values. Within a group the last
			// value counts up per button, for example the Phy menu 0, host 1 and device 2.
			BtnLI.Initialize(Properties.Resources.Btn_LI, 1, false, -1);
			BtnDebug.Initialize(Properties.Resources.Btn_Debug, 1, false, -1);
			BtnSI.Initialize(Properties.Resources.Btn_SI, 1, false, -1);

			BtnPhyMenu.Initialize(Properties.Resources.Btn_Menu, 2, false, 0);
			BtnPhyHost.Initialize(Properties.Resources.Btn_Host, 2, false, 1);
			BtnPhyDevice.Initialize(Properties.Resources.Btn_Device, 2, false, 2);
			
			BtnLogMenu.Initialize(Properties.Resources.Btn_Menu, 2, false, 0);
			BtnLogHost.Initialize(Properties.Resources.Btn_Host, 2, false, 1);
			BtnLogDevice.Initialize(Properties.Resources.Btn_Device, 2, false, 2);
			BtnLogSeg.Initialize(Properties.Resources.Btn_Segment, 2, false, 3);
			BtnRouting.Initialize(Properties.Resources.Btn_Routing, 2, false, 4);

			BtnSIPhyHost.Initialize(Properties.Resources.Btn_Host, 2, false, 0);
			BtnSILogHost.Initialize(Properties.Resources.Btn_Host, 2, false, 0);
			BtnSiRoute.Initialize(Properties.Resources.Btn_Routing, 2, false, 4);

			BtnWholeLog.Initialize(Properties.Resources.Btn_WholeTopology, 2, false, 1);
			BtnWholePhy.Initialize(Properties.Resources.Btn_WholeTopology, 2, false, 1);

			BtnSiLogSeg.Initialize(Properties.Resources.Btn_Segment, 2, false, 2);

			BtnRackList.Initialize(Properties.Resources.Btn_RackList, 2, false, 0);
			BtnRackHost.Initialize(Properties.Resources.Btn_HostList, 2, false, 1);

			// The three VLAN buttons share the same split container and tab controls and differ
			// only in the last value: 0, 1 or 2.
			BtnVlanBoth.Initialize(SplitVlanCanvas, VlanPhyTabControl, VlanLogTabControl, 0);
			BtnVlanPhy.Initialize(SplitVlanCanvas, VlanPhyTabControl, VlanLogTabControl, 1);
			BtnVlanLog.Initialize(SplitVlanCanvas, VlanPhyTabControl, VlanLogTabControl, 2);

			// FP is read when the button is clicked, so it only needs to be assigned before the
			// first click.
			BtnMakeTable.Click += (h, e) => { FP.MakeAndUploadTable(); };

			//デバッグオプション
			if (!MDB.DebugFlag) { BtnDebug.Visible = false; }
			// Both debug buttons are hidden unless MDB.DebugFlag is set.
			if (!MDB.DebugFlag) { BtnSaveDB.Visible = false; }

			// BtnSI is hidden whatever the debug flag says.
			BtnSI.Visible = false;
		}

		/// <summary>
		/// 左上のスプリットバーのパネルを整える
		/// </summary>
		void PanelMenuInitialize()
		{
			// Controls.Remove detaches these grids from the menu panels without disposing them,
			// and the form's fields still reference them.
			PanelPhyMenu.Controls.Remove(PhyDeviceDGV);
			PanelPhyMenu.Controls.Remove(PhyHostDGV);

			PanelLogMenu.Controls.Remove(LogDeviceDGV);
			PanelLogMenu.Controls.Remove(LogHostDGV);
			PanelLogMenu.Controls.Remove(LogSegDGV);
		}

	}
}
