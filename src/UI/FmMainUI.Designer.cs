namespace NetworkDesignAutomation.UI
{
    partial class FmMainUI
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmMainUI));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.MakeNewItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.OverWriteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveWithNameItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.UndoItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RedoItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TrimItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.AllSelectItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.SearchItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SearchDownItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SearchUPItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DataMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.DataExportItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DataImportItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportNullDataItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.ColAddAndDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TopologyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.PhysicalItems = new System.Windows.Forms.ToolStripMenuItem();
            this.PhyWithSheetItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PhyWithCheckItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LogicalItems = new System.Windows.Forms.ToolStripMenuItem();
            this.LogWithSheetItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LogWithCheckItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ManualItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CollectInfoItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoginParamItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VersionItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.LoginParamTool = new System.Windows.Forms.ToolStripButton();
            this.ManualTool = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingTool = new System.Windows.Forms.ToolStripButton();
            this.tabControl = new NetworkDesignAutomation.UI.SpMainTabControl();
            this.HostTab = new System.Windows.Forms.TabPage();
            this.HostDGV = new NetworkDesignAutomation.UI.SpHostDGV();
            this.PortTab = new System.Windows.Forms.TabPage();
            this.PortDGV = new NetworkDesignAutomation.UI.SpPortDLDGV();
            this.IPTab = new System.Windows.Forms.TabPage();
            this.IPDGV = new NetworkDesignAutomation.UI.SpIpDGV();
            this.PhyTab = new NetworkDesignAutomation.CustomControl.CcTabPage();
            this.statusBar = new System.Windows.Forms.ToolStrip();
            this.PictPhyMain = new NetworkDesignAutomation.UI.SpMainPicture();
            this.MenuPhyvScrollBar = new System.Windows.Forms.VScrollBar();
            this.PictPhyMenu = new NetworkDesignAutomation.UI.SpMenuPicture();
            this.MainContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TrimConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.EditConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.ChangeObjConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangeLineConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.EnableChannelConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DisableChannelConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuForMenuBar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SettingItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LogTab = new NetworkDesignAutomation.CustomControl.CcTabPage();
            this.MenuLogvScrollBar = new System.Windows.Forms.VScrollBar();
            this.PictLogMain = new NetworkDesignAutomation.UI.SpMainPicture();
            this.PictLogMenu = new NetworkDesignAutomation.UI.SpMenuPicture();
            this.BtnLI = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.SplitMain = new NetworkDesignAutomation.CustomControl.CcSplitContainer();
            this.PanelSelection = new System.Windows.Forms.Panel();
            this.LiDGV = new NetworkDesignAutomation.UI.SpLiDGV();
            this.SiDGV = new NetworkDesignAutomation.UI.SpSiDGV();
            this.itemsLIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.BtnDebug = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.VlanTab = new System.Windows.Forms.TabPage();
            this.SplitVlan = new NetworkDesignAutomation.CustomControl.CcSplitContainer();
            this.SplitVlanCanvas = new NetworkDesignAutomation.CustomControl.CcSplitContainer();
            this.VlanDGV = new NetworkDesignAutomation.UI.SpVlanDGV();
            this.itemsVlanBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.itemsHostDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.itemsPortDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.itemsSIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ListSheetSelectForPhy = new NetworkDesignAutomation.UI.SpListSheetSelect();
            this.ListSheetSelectForLog = new NetworkDesignAutomation.UI.SpListSheetSelect();
            this.SIPhyTab = new NetworkDesignAutomation.CustomControl.CcTabPage();
            this.SILogTab = new NetworkDesignAutomation.CustomControl.CcTabPage();
            this.itemsIPDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ChangePhyConnectConItem = new NetworkDesignAutomation.UI.SpItemHostChange();
            this.SegTab = new System.Windows.Forms.TabPage();
            this.SegDGV = new NetworkDesignAutomation.UI.SpSegDGV();
            this.itemsSegDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.AddText = new NetworkDesignAutomation.UI.SpSegmentTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripOperation = new System.Windows.Forms.ToolStrip();
            this.LabelLI = new System.Windows.Forms.ToolStripLabel();
            this.HscrollPhyMain = new NetworkDesignAutomation.UI.SpHscrollBar();
            this.VscrollPhyMain = new NetworkDesignAutomation.UI.SpVscrollBar();
            this.HscrollLogMain = new NetworkDesignAutomation.UI.SpHscrollBar();
            this.VscrollLogMain = new NetworkDesignAutomation.UI.SpVscrollBar();
            this.DeviceTab = new NetworkDesignAutomation.CustomControl.CcTabPage();
            this.DeviceDGV = new NetworkDesignAutomation.Device.SpDeviceDGV();
            this.labelCustom1 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.DevicePortDGV = new NetworkDesignAutomation.Device.SpDevicePortDGV();
            this.ComboObjType = new System.Windows.Forms.ComboBox();
            this.labelCustom3 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.ComboLoginType = new System.Windows.Forms.ComboBox();
            this.labelCustom4 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.labelCustom2 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.itemsPortInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.itemsDeviceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ExportItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingTab = new NetworkDesignAutomation.CustomControl.CcTabPage();
            this.SettingPanel = new System.Windows.Forms.Panel();
            this.groupBoxCustom2 = new NetworkDesignAutomation.CustomControl.CcGroupBox();
            this.NoNonStopRadio = new System.Windows.Forms.RadioButton();
            this.NoStopWithManualRadio = new System.Windows.Forms.RadioButton();
            this.NoStopWithOutlineRadio = new System.Windows.Forms.RadioButton();
            this.groupBoxCustom3 = new NetworkDesignAutomation.CustomControl.CcGroupBox();
            this.NonStopRadio = new System.Windows.Forms.RadioButton();
            this.PromptChangeStopRadio = new System.Windows.Forms.RadioButton();
            this.AllStopRadio = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new NetworkDesignAutomation.CustomControl.CcGroupBox();
            this.VisioRbtn = new System.Windows.Forms.RadioButton();
            this.ExcelRbtn = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new NetworkDesignAutomation.CustomControl.CcGroupBox();
            this.ChannelCheck = new System.Windows.Forms.CheckBox();
            this.VlanCheck = new System.Windows.Forms.CheckBox();
            this.ObjSizeCombo = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DiffTestBtn = new System.Windows.Forms.Button();
            this.TextTestBtn = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.DiffOptionText = new NetworkDesignAutomation.Property.SPdiffOptionText();
            this.label13 = new System.Windows.Forms.Label();
            this.SelectBtn2 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.DiffText = new NetworkDesignAutomation.UI.SpDiffTextBox();
            this.SelectBtn1 = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.EditorText = new NetworkDesignAutomation.UI.SpEditorTextBox();
            this.TryCountCombo = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.MaxThreadCombo = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.DebugCheck = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ObjDGV = new NetworkDesignAutomation.Property.SpObjectDGV();
            this.label12 = new System.Windows.Forms.Label();
            this.CableDGV = new NetworkDesignAutomation.Property.SpLineDGV();
            this.CheckRowColor = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.BtnCheck = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.CheckNewVersion = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.itemsObjectDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.itemsCableDLBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.BWgetApp = new System.ComponentModel.BackgroundWorker();
            this.OutlineItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FromPhyToLogItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoteParamTab = new NetworkDesignAutomation.CustomControl.CcTabPage();
            this.remotePanel = new System.Windows.Forms.Panel();
            this.WizardBtn = new System.Windows.Forms.Button();
            this.TypeCombo = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.TextEnablePass = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.TextID = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.TextLoginPass = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.label8 = new System.Windows.Forms.Label();
            this.TextTerminal = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.sshRadio = new NetworkDesignAutomation.UI.SpProtocolRadio();
            this.TelnetRadio = new NetworkDesignAutomation.UI.SpProtocolRadio();
            this.TextPort = new NetworkDesignAutomation.UI.SpPortTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.GrpLoginDGV = new NetworkDesignAutomation.CustomControl.CcGroupBox();
            this.BS_LoginDGV = new System.Windows.Forms.BindingSource(this.components);
            this.GrpConfDGV = new System.Windows.Forms.GroupBox();
            this.GrpSaveDGV = new System.Windows.Forms.GroupBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.Exceptlabel2 = new System.Windows.Forms.Label();
            this.Exceptlabel1 = new System.Windows.Forms.Label();
            this.TextExceptSend = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.TextExceptWait = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.ExceptFlag = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.TextExit = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.cmdText = new NetworkDesignAutomation.UI.SpCmdRichTextBox();
            this.PhyOutPictureItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LogOutPictureItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WriteDGV = new NetworkDesignAutomation.RemoteLogin.SpWriteDGV();
            this.BS_WriteDGV = new System.Windows.Forms.BindingSource(this.components);
            this.ConfDGV = new NetworkDesignAutomation.RemoteLogin.SpConfDGV();
            this.BS_ConfDGV = new System.Windows.Forms.BindingSource(this.components);
            this.LoginDGV = new NetworkDesignAutomation.RemoteLogin.SpLoginDGV();
            this.ChkUseEnv = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.labelCustom5 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.SplitPhy = new NetworkDesignAutomation.CustomControl.CcSplitContainer();
            this.BtnPhyHost = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnPhyDevice = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnPhyMenu = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.PanelPhyMenu = new System.Windows.Forms.Panel();
            this.PhyDeviceDGV = new NetworkDesignAutomation.Device.SpDeviceDgvForCanvas();
            this.SplitLog = new NetworkDesignAutomation.CustomControl.CcSplitContainer();
            this.BtnLogHost = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnLogMenu = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.PanelLogMenu = new System.Windows.Forms.Panel();
            this.LogDeviceDGV = new NetworkDesignAutomation.Device.SpDeviceDgvForCanvas();
            this.PhyHostDGV = new NetworkDesignAutomation.UI.SpMenuHostDGV();
            this.LogHostDGV = new NetworkDesignAutomation.UI.SpMenuVrfDGV();
            this.BtnLogSeg = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.LogSegDGV = new NetworkDesignAutomation.UI.SpMenuSegDGV();
            this.SummarizingConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SplitSIPhy = new NetworkDesignAutomation.CustomControl.CcSplitContainer();
            this.BtnSIPhyHost = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.SiPhyHostDGV = new NetworkDesignAutomation.UI.SpSiHostDGV();
            this.BtnWholePhy = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.PictSiPhyMenu = new System.Windows.Forms.PictureBox();
            this.SplitSiLog = new NetworkDesignAutomation.CustomControl.CcSplitContainer();
            this.BtnWholeLog = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnSILogHost = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.PanelSiPhyMenu = new System.Windows.Forms.Panel();
            this.PanelSiLogMenu = new System.Windows.Forms.Panel();
            this.SiLogHostDGV = new NetworkDesignAutomation.UI.SpSiVrfDGV();
            this.PictSiLogMenu = new System.Windows.Forms.PictureBox();
            this.tabControlSiPhy = new NetworkDesignAutomation.UI.SpDetailTabControl();
            this.tabControlSiLog = new NetworkDesignAutomation.UI.SpDetailTabControl();
            this.itemsVRFBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.SettingGroup8 = new System.Windows.Forms.GroupBox();
            this.SettingGroup7 = new System.Windows.Forms.GroupBox();
            this.SettingGroup6 = new NetworkDesignAutomation.CustomControl.CcGroupBox();
            this.SettingGroup5 = new System.Windows.Forms.GroupBox();
            this.SettingGroup4 = new System.Windows.Forms.GroupBox();
            this.SettingGroup3 = new System.Windows.Forms.GroupBox();
            this.SettingGroup2 = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.BtnSaveDB = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnLoadDefault = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.ToolDevice = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.AddrCalcTool = new System.Windows.Forms.ToolStripButton();
            this.VlanPhyTabControl = new NetworkDesignAutomation.UI.SpVlanAndSITabControl();
            this.VlanLogTabControl = new NetworkDesignAutomation.UI.SpVlanAndSITabControl();
            this.WholeLogVlanTab = new NetworkDesignAutomation.UI.SpLogVlanTabPage();
            this.WholePhyVlanTab = new NetworkDesignAutomation.UI.SpPhyVlanTabPage();
            this.MenuDelComItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolExportItem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.BtnSI = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.FromSiPhyToSiLogItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CurrentSheetLoadItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolTopology = new System.Windows.Forms.ToolStripButton();
            this.BtnSiLogSeg = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.SiSegDGV = new NetworkDesignAutomation.UI.SpSiSegDGV();
            this.SiContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SiDeleteConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SiEditConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BtnUpdate = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.ToolCollect = new System.Windows.Forms.ToolStripButton();
            this.ComboTimeout = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.ConfigMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.MakeTemplateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MakeConfigItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportDiffDataItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PropertyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeviceFormatItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.IPcalcItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RackItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ConfTab = new NetworkDesignAutomation.CustomControl.CcTabPage();
            this.SplitConfig = new System.Windows.Forms.SplitContainer();
            this.tabControlConf = new NetworkDesignAutomation.CustomControl.CcTabControl();
            this.ConfHostTab = new System.Windows.Forms.TabPage();
            this.ConfPortTab = new System.Windows.Forms.TabPage();
            this.ConfIPTab = new System.Windows.Forms.TabPage();
            this.ConfDicTab = new System.Windows.Forms.TabPage();
            this.RichHostConf = new NetworkDesignAutomation.UI.SpConfigRichText();
            this.RichPortConf = new NetworkDesignAutomation.UI.SpConfigRichText();
            this.RichIPConf = new NetworkDesignAutomation.UI.SpConfigRichText();
            this.PortDicDGV = new NetworkDesignAutomation.UI.SpPortDicDGV();
            this.ConfDeviceDGV = new NetworkDesignAutomation.Device.SpDeviceDGV();
            this.RackTab = new NetworkDesignAutomation.CustomControl.CcTabPage();
            this.SplitRack = new System.Windows.Forms.SplitContainer();
            this.PictRack = new NetworkDesignAutomation.UI.SpRackPicture();
            this.RackHostDGV = new NetworkDesignAutomation.UI.SpRackHostDGV();
            this.RackDGV = new NetworkDesignAutomation.UI.SpRackDGV();
            this.BtnRackHost = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.BtnRackList = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.PanelRack = new System.Windows.Forms.Panel();
            this.DeviceName_PhyDeviceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhyDeviceDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhyDeviceDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhyDeviceDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemsRackBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.RadioPPT = new System.Windows.Forms.RadioButton();
            this.deviceName_ConfDeviceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.note_ConfDeviceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID_ConfDeviceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.update_ConfDeviceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flag_ConfDeviceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filter_ConfDeviceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CheckIsDisplayRack_RakHostDGV = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.hostName_RackHostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.freeName_RackHostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.device_RackHostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mountPosition_RackHostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.note_RackHostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iD_RackHostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.update_RackHostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flag_RackHostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filter_RackHostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Rack = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemsPortDicBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.shortName_PortDicDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullName_PortDicDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.update_PortDicDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flag_PortDicDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filter_PortDicDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.note_PortDicDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjDGV_ObjType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Corner = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ObjColor = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ObjDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjColorSave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjDGV_FontColorSave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FontColor = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Grouping = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.BtnRackExport = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.WriteDGV_WaitProm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WriteDGV_Type = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.WriteDGV_SendProm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WriteDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WriteDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WriteDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConfDGV_WaitProm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConfDGV_Type = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ConfDGV_SendProm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConfDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConfDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConfDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoginDGV_WaitProm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoginDGV_Type = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.LoginDGV_SendProm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoginDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoginDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoginDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnLoadExample1 = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.TextUnitSize = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.DeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SettingGroup9 = new System.Windows.Forms.GroupBox();
            this.RadioEnglish = new System.Windows.Forms.RadioButton();
            this.RadioJapan = new System.Windows.Forms.RadioButton();
            this.SmallItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiDGV_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LargeItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LiDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LiDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LiDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogDeviceDGV_DeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogDeviceDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogDeviceDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogDeviceDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiPhyHostDGV_Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SiPhyHostDGV_HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiPhyHostDGV_FreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiPhyHostDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiPhyHostDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiPhyHostDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiSegDGV_CheckSiVisible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SiSegDGV_NetAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiSegDGV_Len = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiSegDGV_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiSegDGV_Vlan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiSegDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiSegDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiSegDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiSegDGV_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiLogDGV_CheckVisible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SiLogHostDGV_HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiLogHostDGV_FreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiLogHostDGV_VrfName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiLogHostDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiLogHostDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiLogHostDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToolRack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolConfig = new System.Windows.Forms.ToolStripButton();
            this.BtnVlanLog = new NetworkDesignAutomation.UI.SpVlanButton();
            this.BtnVlanPhy = new NetworkDesignAutomation.UI.SpVlanButton();
            this.BtnVlanBoth = new NetworkDesignAutomation.UI.SpVlanButton();
            this.rackName_RackDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zipCode_RackDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.address_RackDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.building_RackDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.floor_RackDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitCntForDGV_RackDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.update_RackDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flag_RackDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filter_RackDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.note_RackDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnRouting = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.SettingGroup10 = new NetworkDesignAutomation.CustomControl.CcGroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.ComboSerial = new System.Windows.Forms.ComboBox();
            this.ChkVlanGroup = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.BtnLogDevice = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.RoutingDGV = new NetworkDesignAutomation.UI.SpRoutingDGV();
            this.ItemsRoutingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.GroupConsole = new NetworkDesignAutomation.CustomControl.CcGroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.ComboConsoleRate = new System.Windows.Forms.ComboBox();
            this.GrpConsoleLogin = new System.Windows.Forms.GroupBox();
            this.ConsoleLoginDGV = new NetworkDesignAutomation.RemoteLogin.SpConsoleLoginDGV();
            this.ChkUseConsole = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.display_RoutingDGV = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.protocol_RoutingDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aD_RoutingDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Color_RoutingDGV = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colorInt_RoutingDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.update_RoutingDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flag_RoutingDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filter_RoutingDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID_RoutingDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.waitProm_ConsoleDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type_ConsoleDGV = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.sendProm_ConsoleDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.updateDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flagDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filterDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BS_ConsoleLogin = new System.Windows.Forms.BindingSource(this.components);
            this.BtnConnectTest = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.TextLogoutJudge = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.label21 = new System.Windows.Forms.Label();
            this.BtnAddVlanGroup = new System.Windows.Forms.Button();
            this.ComboBastion = new System.Windows.Forms.ComboBox();
            this.CheckBastion = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.CheckUseLoginInfoEachHost = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.labelCustom26 = new NetworkDesignAutomation.CustomControl.LabelCustom();
            this.TextLoginString = new NetworkDesignAutomation.CustomControl.TextBoxCustom();
            this.BtnAddSegGroup = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.ChkUseGroupSeg = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.GrpBastion = new NetworkDesignAutomation.CustomControl.CcGroupBox();
            this.Group_VlanDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VlanNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VlanName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Network = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HasVlanPortCnt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VlanDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VlanDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VlanDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VlanDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnSiRoute = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.SiRouteDGV = new NetworkDesignAutomation.UI.SpRoutingDGV();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.CheckOneClick = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.iD_SiRouteDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Display_SiRouteDGV = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.protocol_SiRouteDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aD_SiRouteDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colorInt_SiRouteDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.update_SiRouteDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flag_SiRouteDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filter_SiRouteDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Color_SiRouteDGV = new System.Windows.Forms.DataGridViewButtonColumn();
            this.WholeTab = new System.Windows.Forms.TabPage();
            this.SplitWhole = new NetworkDesignAutomation.CustomControl.CcSplitContainer();
            this.PictWholeMain = new NetworkDesignAutomation.UI.SpMainPicture();
            this.panel8 = new System.Windows.Forms.Panel();
            this.PictWholeMenu = new NetworkDesignAutomation.CustomControl.CcPictureBox();
            this.SettingGroup11 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.CheckUseDB = new NetworkDesignAutomation.CustomControl.CcCheckBox();
            this.TextDbServer = new System.Windows.Forms.TextBox();
            this.TextDbName = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.TextDbPass = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.TextDbUserID = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.BtnMakeTable = new NetworkDesignAutomation.CustomControl.ButtonCustom();
            this.IPDGV_LI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPDGV_HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPDGV_FreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VRFname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VrfFree = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SVI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prefix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subnet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v6IPAddress_ipdgv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v6Prefix_ipdgv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v6VIP_ipdgv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsNotDisplayDiagram = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.RoutingStr_IPDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HostVR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPDL_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Group_SegDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NetAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Len = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SegDGV_Subnet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v6NetAddress_segdgv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v6Len_segdgv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Vlan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SegDGV_VlanName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SegDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SegDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SegDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SegDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuSegDGV_CheckVisible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.LogSegDGV_NetAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogSegDGV_Len = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogSegDGV_v6NetAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogSegDGV_v6Len = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogSegDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogSegDGV_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogSegDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogSegDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ComboLI = new NetworkDesignAutomation.UI.SpComboLI();
            this.ChangeLineNumConItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PhyHostDGV_CheckVisible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PhyHostDGV_HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhyHostDGV_FreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhyHostDGV_Device = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhyHostDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Note_phyhostdgv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhyHostDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhyHostDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhyHostDGV_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox7 = new NetworkDesignAutomation.CustomControl.CcGroupBox();
            this.ComboDisplaySpeed = new System.Windows.Forms.ComboBox();
            this.ToolBtnSummarize = new NetworkDesignAutomation.UI.SpSummarizeToolBtn();
            this.ToolBtnForceSum = new NetworkDesignAutomation.UI.SpSummarizeToolBtn();
            this.ToolBtnDeSum = new NetworkDesignAutomation.UI.SpSummarizeToolBtn();
            this.BackSeparetorSum = new System.Windows.Forms.ToolStripSeparator();
            this.PortDL_LI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SrcRackPlace_portDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SrcRack_portDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SrcHostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SrcFreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SrcPortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DstRackPlace_portDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DstRack_portDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DstHostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DstFreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DstPortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineType1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineType2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Speed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AVlan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TVlan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDL_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDL_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDL_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID_PortDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevicePortDGV_LineType1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevicePortDGV_Speed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.L1portID_deviceDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevicePortDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevicePortDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevicePortDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevicePortDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Category1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Category2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineDGV_Speed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Weight = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CableDGV_LineStyleSave = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.LineDGV_IsStack = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.LineDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineDGV_Color = new System.Windows.Forms.DataGridViewButtonColumn();
            this.LineDGV_ColorSave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TextSearch = new NetworkDesignAutomation.CustomControl.CcFIlterToolTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.Place_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Rack_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MountPosition_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Device = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SummaryID_hostdgv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MgmtIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoginType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoginID_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoginPass_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnPass_HostDGV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HostDGV_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HostDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HostDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HostDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hostdgv_UsedEnvironment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hostdgv_UsedVrfEnvironment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuVrfDGV_CheckVisible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.LogHostDGV_HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogHostDGV_FreeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuVrfDGV_VrfName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogHostDGV_Update = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.log_menuhostdgv_IsInPhycalTopology = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.logmenudgv_Note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogHostDGV_Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogHostDGV_Filter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogHostDGV_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.StatusLabel = new System.Windows.Forms.ToolStripLabel();
            this.FileMergeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatCopyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatPasteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UpSideDownItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PhyNewMakeTool = new System.Windows.Forms.ToolStripButton();
            this.LogNewMakeTool = new System.Windows.Forms.ToolStripButton();
            this.ToolWhole = new System.Windows.Forms.ToolStripButton();
            this.PhyHostDGV_UsedEnvironment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhyHostDGV_UsedVrfEnvironment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemsHostDLBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.itemsHostDLBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.itemsHostDLBindingSource3 = new System.Windows.Forms.BindingSource(this.components);
            this.itemsVRFBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.itemsSegDLBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.itemsSegDLBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.itemsDeviceBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.itemsDeviceBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.itemsDeviceBindingSource3 = new System.Windows.Forms.BindingSource(this.components);
            this.ItemsRoutingBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.menuStrip.SuspendLayout();
            this.toolStripMenu.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.HostTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HostDGV)).BeginInit();
            this.PortTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PortDGV)).BeginInit();
            this.IPTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IPDGV)).BeginInit();
            this.PhyTab.SuspendLayout();
            this.statusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictPhyMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictPhyMenu)).BeginInit();
            this.MainContextMenu.SuspendLayout();
            this.ContextMenuForMenuBar.SuspendLayout();
            this.LogTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictLogMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictLogMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitMain)).BeginInit();
            this.SplitMain.Panel1.SuspendLayout();
            this.SplitMain.Panel2.SuspendLayout();
            this.SplitMain.SuspendLayout();
            this.PanelSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LiDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SiDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsLIBindingSource)).BeginInit();
            this.VlanTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitVlan)).BeginInit();
            this.SplitVlan.Panel1.SuspendLayout();
            this.SplitVlan.Panel2.SuspendLayout();
            this.SplitVlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitVlanCanvas)).BeginInit();
            this.SplitVlanCanvas.Panel1.SuspendLayout();
            this.SplitVlanCanvas.Panel2.SuspendLayout();
            this.SplitVlanCanvas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VlanDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsVlanBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsHostDLBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsPortDLBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsSIBindingSource)).BeginInit();
            this.SIPhyTab.SuspendLayout();
            this.SILogTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsIPDLBindingSource)).BeginInit();
            this.SegTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SegDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsSegDLBindingSource)).BeginInit();
            this.panel5.SuspendLayout();
            this.toolStripOperation.SuspendLayout();
            this.DeviceTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeviceDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevicePortDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsPortInfoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDeviceBindingSource)).BeginInit();
            this.SettingTab.SuspendLayout();
            this.SettingPanel.SuspendLayout();
            this.groupBoxCustom2.SuspendLayout();
            this.groupBoxCustom3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ObjDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CableDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsObjectDLBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsCableDLBindingSource)).BeginInit();
            this.RemoteParamTab.SuspendLayout();
            this.remotePanel.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.GrpLoginDGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BS_LoginDGV)).BeginInit();
            this.GrpConfDGV.SuspendLayout();
            this.GrpSaveDGV.SuspendLayout();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WriteDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BS_WriteDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BS_ConfDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoginDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitPhy)).BeginInit();
            this.SplitPhy.Panel1.SuspendLayout();
            this.SplitPhy.Panel2.SuspendLayout();
            this.SplitPhy.SuspendLayout();
            this.PanelPhyMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PhyDeviceDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitLog)).BeginInit();
            this.SplitLog.Panel1.SuspendLayout();
            this.SplitLog.Panel2.SuspendLayout();
            this.SplitLog.SuspendLayout();
            this.PanelLogMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogDeviceDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhyHostDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogHostDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogSegDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitSIPhy)).BeginInit();
            this.SplitSIPhy.Panel1.SuspendLayout();
            this.SplitSIPhy.Panel2.SuspendLayout();
            this.SplitSIPhy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SiPhyHostDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictSiPhyMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitSiLog)).BeginInit();
            this.SplitSiLog.Panel1.SuspendLayout();
            this.SplitSiLog.Panel2.SuspendLayout();
            this.SplitSiLog.SuspendLayout();
            this.PanelSiPhyMenu.SuspendLayout();
            this.PanelSiLogMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SiLogHostDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictSiLogMenu)).BeginInit();
            this.tabControlSiPhy.SuspendLayout();
            this.tabControlSiLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsVRFBindingSource)).BeginInit();
            this.SettingGroup8.SuspendLayout();
            this.SettingGroup7.SuspendLayout();
            this.SettingGroup6.SuspendLayout();
            this.SettingGroup5.SuspendLayout();
            this.SettingGroup4.SuspendLayout();
            this.SettingGroup3.SuspendLayout();
            this.SettingGroup2.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.VlanPhyTabControl.SuspendLayout();
            this.VlanLogTabControl.SuspendLayout();
            this.WholeLogVlanTab.SuspendLayout();
            this.WholePhyVlanTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SiSegDGV)).BeginInit();
            this.SiContextMenu.SuspendLayout();
            this.ConfTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitConfig)).BeginInit();
            this.SplitConfig.Panel1.SuspendLayout();
            this.SplitConfig.Panel2.SuspendLayout();
            this.SplitConfig.SuspendLayout();
            this.tabControlConf.SuspendLayout();
            this.ConfHostTab.SuspendLayout();
            this.ConfPortTab.SuspendLayout();
            this.ConfIPTab.SuspendLayout();
            this.ConfDicTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PortDicDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfDeviceDGV)).BeginInit();
            this.RackTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitRack)).BeginInit();
            this.SplitRack.Panel1.SuspendLayout();
            this.SplitRack.Panel2.SuspendLayout();
            this.SplitRack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictRack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RackHostDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RackDGV)).BeginInit();
            this.PanelRack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsRackBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsPortDicBindingSource)).BeginInit();
            this.SettingGroup9.SuspendLayout();
            this.SettingGroup10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RoutingDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsRoutingBindingSource)).BeginInit();
            this.GroupConsole.SuspendLayout();
            this.GrpConsoleLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConsoleLoginDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BS_ConsoleLogin)).BeginInit();
            this.GrpBastion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SiRouteDGV)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.WholeTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitWhole)).BeginInit();
            this.SplitWhole.Panel1.SuspendLayout();
            this.SplitWhole.Panel2.SuspendLayout();
            this.SplitWhole.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictWholeMain)).BeginInit();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictWholeMenu)).BeginInit();
            this.SettingGroup11.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsHostDLBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsHostDLBindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsHostDLBindingSource3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsVRFBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsSegDLBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsSegDLBindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDeviceBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDeviceBindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDeviceBindingSource3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsRoutingBindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // FileMenu
            // 
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.MakeNewItem,
                        this.OpenItem,
                        this.toolStripSeparator,
                        this.OverWriteItem,
                        this.SaveWithNameItem,
                        this.FileMergeItem,
                        this.ExitItem});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.FileMenu, "FileMenu");
            // 
            // MakeNewItem
            // 
            this.MakeNewItem.Name = "MakeNewItem";
            this.MakeNewItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.MakeNewItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.MakeNewItem, "MakeNewItem");
            this.MakeNewItem.Click += new System.EventHandler(this.MakeNewItem_Click);
            // 
            // OpenItem
            // 
            this.OpenItem.Name = "OpenItem";
            this.OpenItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.OpenItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.OpenItem, "OpenItem");
            this.OpenItem.Click += new System.EventHandler(this.OpenItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(217, 6);
            // 
            // OverWriteItem
            // 
            this.OverWriteItem.Name = "OverWriteItem";
            this.OverWriteItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.OverWriteItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.OverWriteItem, "OverWriteItem");
            this.OverWriteItem.Click += new System.EventHandler(this.OverWriteItem_Click);
            // 
            // SaveWithNameItem
            // 
            this.SaveWithNameItem.Name = "SaveWithNameItem";
            this.SaveWithNameItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.S)));
            this.SaveWithNameItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.SaveWithNameItem, "SaveWithNameItem");
            this.SaveWithNameItem.Click += new System.EventHandler(this.SaveWithNameItem_Click);
            // 
            // FileMergeItem
            // 
            this.FileMergeItem.Name = "FileMergeItem";
            this.FileMergeItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.FileMergeItem, "FileMergeItem");
            this.FileMergeItem.Click += new System.EventHandler(this.FileMergeItem_Click);
            // 
            // ExitItem
            // 
            this.ExitItem.Name = "ExitItem";
            this.ExitItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.ExitItem, "ExitItem");
            this.ExitItem.Click += new System.EventHandler(this.ExitItem_Click);
            // 
            // EditMenu
            // 
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.UndoItem,
                        this.RedoItem,
                        this.toolStripSeparator3,
                        this.TrimItem,
                        this.CopyItem,
                        this.PasteItem,
                        this.toolStripSeparator4,
                        this.AllSelectItem,
                        this.FormatCopyItem,
                        this.FormatPasteItem,
                        this.UpSideDownItem,
                        this.toolStripSeparator6,
                        this.SearchItem,
                        this.SearchDownItem,
                        this.SearchUPItem});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.EditMenu, "EditMenu");
            this.EditMenu.DropDownOpening += new System.EventHandler(this.EditMenu_DropDownOpening);
            this.EditMenu.DropDownClosed += new System.EventHandler(this.EditToolMenu_DropDownClosed);
            // 
            // UndoItem
            // 
            this.UndoItem.Name = "UndoItem";
            this.UndoItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.UndoItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.UndoItem, "UndoItem");
            this.UndoItem.Click += new System.EventHandler(this.UndoItem_Click);
            // 
            // RedoItem
            // 
            this.RedoItem.Name = "RedoItem";
            this.RedoItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.RedoItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.RedoItem, "RedoItem");
            this.RedoItem.Click += new System.EventHandler(this.RedoItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(217, 6);
            // 
            // TrimItem
            // 
            this.TrimItem.Name = "TrimItem";
            this.TrimItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.TrimItem.Size = new System.Drawing.Size(220, 22);
            this.TrimItem.Text = global::NetworkDesignAutomation.Properties.Resources.Menu_Cut;
            this.TrimItem.Click += new System.EventHandler(this.TrimItem_Click);
            // 
            // CopyItem
            // 
            this.CopyItem.Name = "CopyItem";
            this.CopyItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.CopyItem.Size = new System.Drawing.Size(220, 22);
            this.CopyItem.Text = global::NetworkDesignAutomation.Properties.Resources.Menu_Copy;
            this.CopyItem.Click += new System.EventHandler(this.CopyToolItem_Click);
            // 
            // PasteItem
            // 
            this.PasteItem.Name = "PasteItem";
            this.PasteItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.PasteItem.Size = new System.Drawing.Size(220, 22);
            this.PasteItem.Text = global::NetworkDesignAutomation.Properties.Resources.Menu_Paste;
            this.PasteItem.Click += new System.EventHandler(this.PasteToolItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(217, 6);
            // 
            // AllSelectItem
            // 
            this.AllSelectItem.Name = "AllSelectItem";
            this.AllSelectItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.AllSelectItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.AllSelectItem, "AllSelectItem");
            this.AllSelectItem.Click += new System.EventHandler(this.AllSelectItem_Click);
            // 
            // FormatCopyItem
            // 
            this.FormatCopyItem.Name = "FormatCopyItem";
            this.FormatCopyItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.FormatCopyItem, "FormatCopyItem");
            this.FormatCopyItem.Click += new System.EventHandler(this.FormatCopyItem_Click);
            // 
            // FormatPasteItem
            // 
            this.FormatPasteItem.Name = "FormatPasteItem";
            this.FormatPasteItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.FormatPasteItem, "FormatPasteItem");
            this.FormatPasteItem.Click += new System.EventHandler(this.FormatPasteItem_Click);
            // 
            // UpSideDownItem
            // 
            this.UpSideDownItem.Name = "UpSideDownItem";
            this.UpSideDownItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.UpSideDownItem, "UpSideDownItem");
            this.UpSideDownItem.Click += new System.EventHandler(this.UpSideDownItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(217, 6);
            // 
            // SearchItem
            // 
            this.SearchItem.Name = "SearchItem";
            this.SearchItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.SearchItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.SearchItem, "SearchItem");
            this.SearchItem.Click += new System.EventHandler(this.SearchItem_Click);
            // 
            // SearchDownItem
            // 
            this.SearchDownItem.Name = "SearchDownItem";
            this.SearchDownItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.SearchDownItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.SearchDownItem, "SearchDownItem");
            this.SearchDownItem.Click += new System.EventHandler(this.SearchDownItem_Click);
            // 
            // SearchUPItem
            // 
            this.SearchUPItem.Name = "SearchUPItem";
            this.SearchUPItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F3)));
            this.SearchUPItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.SearchUPItem, "SearchUPItem");
            this.SearchUPItem.Click += new System.EventHandler(this.SearchUPItem_Click);
            // 
            // DataMenu
            // 
            this.DataMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.DataExportItem,
                        this.DataImportItem,
                        this.ImportDiffDataItem,
                        this.ExportNullDataItem,
                        this.toolStripSeparator13,
                        this.ColAddAndDeleteItem,
                        this.toolStripSeparator12,
                        this.FromPhyToLogItem,
                        this.FromSiPhyToSiLogItem,
                        this.CurrentSheetLoadItem});
            this.DataMenu.Name = "DataMenu";
            this.DataMenu.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.DataMenu, "DataMenu");
            this.DataMenu.DropDownOpening += new System.EventHandler(this.DataMenu_DropDownOpening);
            // 
            // DataExportItem
            // 
            this.DataExportItem.Name = "DataExportItem";
            this.DataExportItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.DataExportItem, "DataExportItem");
            this.DataExportItem.Click += new System.EventHandler(this.DataExportItem_Click);
            // 
            // DataImportItem
            // 
            this.DataImportItem.Name = "DataImportItem";
            this.DataImportItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.DataImportItem, "DataImportItem");
            this.DataImportItem.Click += new System.EventHandler(this.DataImportItem_Click);
            // 
            // ImportDiffDataItem
            // 
            this.ImportDiffDataItem.Name = "ImportDiffDataItem";
            this.ImportDiffDataItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.ImportDiffDataItem, "ImportDiffDataItem");
            this.ImportDiffDataItem.Click += new System.EventHandler(this.ImportDiffDataItem_Click);
            // 
            // ExportNullDataItem
            // 
            this.ExportNullDataItem.Name = "ExportNullDataItem";
            this.ExportNullDataItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.ExportNullDataItem, "ExportNullDataItem");
            this.ExportNullDataItem.Click += new System.EventHandler(this.ExportNullDataItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(217, 6);
            // 
            // ColAddAndDeleteItem
            // 
            this.ColAddAndDeleteItem.Name = "ColAddAndDeleteItem";
            this.ColAddAndDeleteItem.Size = new System.Drawing.Size(220, 22);
            this.ColAddAndDeleteItem.Text = global::NetworkDesignAutomation.Properties.Resources.Str_ColAddDel;
            this.ColAddAndDeleteItem.Click += new System.EventHandler(this.ColAddAndDeleteItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(217, 6);
            // 
            // FromPhyToLogItem
            // 
            this.FromPhyToLogItem.Name = "FromPhyToLogItem";
            this.FromPhyToLogItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.FromPhyToLogItem, "FromPhyToLogItem");
            this.FromPhyToLogItem.Click += new System.EventHandler(this.FromPhyToLogItem_Click);
            // 
            // FromSiPhyToSiLogItem
            // 
            this.FromSiPhyToSiLogItem.Name = "FromSiPhyToSiLogItem";
            this.FromSiPhyToSiLogItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.FromSiPhyToSiLogItem, "FromSiPhyToSiLogItem");
            this.FromSiPhyToSiLogItem.Click += new System.EventHandler(this.FromSiPhyToSiLogItem_Click);
            // 
            // CurrentSheetLoadItem
            // 
            this.CurrentSheetLoadItem.Name = "CurrentSheetLoadItem";
            this.CurrentSheetLoadItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.CurrentSheetLoadItem, "CurrentSheetLoadItem");
            this.CurrentSheetLoadItem.Click += new System.EventHandler(this.CurrentSheetLoadItem_Click);
            // 
            // TopologyMenu
            // 
            this.TopologyMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.PhysicalItems,
                        this.LogicalItems,
                        this.OutlineItem});
            this.TopologyMenu.Name = "TopologyMenu";
            this.TopologyMenu.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.TopologyMenu, "TopologyMenu");
            // 
            // PhysicalItems
            // 
            this.PhysicalItems.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.PhyWithSheetItem,
                        this.PhyWithCheckItem});
            this.PhysicalItems.Name = "PhysicalItems";
            this.PhysicalItems.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.PhysicalItems, "PhysicalItems");
            // 
            // PhyWithSheetItem
            // 
            this.PhyWithSheetItem.Name = "PhyWithSheetItem";
            this.PhyWithSheetItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.PhyWithSheetItem, "PhyWithSheetItem");
            this.PhyWithSheetItem.Click += new System.EventHandler(this.PhyWithSheetItem_Click);
            // 
            // PhyWithCheckItem
            // 
            this.PhyWithCheckItem.Name = "PhyWithCheckItem";
            this.PhyWithCheckItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.PhyWithCheckItem, "PhyWithCheckItem");
            this.PhyWithCheckItem.Click += new System.EventHandler(this.PhyWithCheckItem_Click);
            // 
            // LogicalItems
            // 
            this.LogicalItems.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.LogWithSheetItem,
                        this.LogWithCheckItem});
            this.LogicalItems.Name = "LogicalItems";
            this.LogicalItems.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.LogicalItems, "LogicalItems");
            // 
            // LogWithSheetItem
            // 
            this.LogWithSheetItem.Name = "LogWithSheetItem";
            this.LogWithSheetItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.LogWithSheetItem, "LogWithSheetItem");
            this.LogWithSheetItem.Click += new System.EventHandler(this.LogWithSheetItem_Click);
            // 
            // LogWithCheckItem
            // 
            this.LogWithCheckItem.Name = "LogWithCheckItem";
            this.LogWithCheckItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.LogWithCheckItem, "LogWithCheckItem");
            this.LogWithCheckItem.Click += new System.EventHandler(this.LogWithCheckItem_Click);
            // 
            // OutlineItem
            // 
            this.OutlineItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.PhyOutPictureItem,
                        this.LogOutPictureItem});
            this.OutlineItem.Name = "OutlineItem";
            this.OutlineItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.OutlineItem, "OutlineItem");
            // 
            // PhyOutPictureItem
            // 
            this.PhyOutPictureItem.Name = "PhyOutPictureItem";
            this.PhyOutPictureItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.PhyOutPictureItem, "PhyOutPictureItem");
            this.PhyOutPictureItem.Click += new System.EventHandler(this.PhyOutPictureItem_Click);
            // 
            // LogOutPictureItem
            // 
            this.LogOutPictureItem.Name = "LogOutPictureItem";
            this.LogOutPictureItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.LogOutPictureItem, "LogOutPictureItem");
            this.LogOutPictureItem.Click += new System.EventHandler(this.LogOutPictureItem_Click);
            // 
            // OperationMenu
            // 
            this.OperationMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.ManualItem,
                        this.CollectInfoItem,
                        this.LoginParamItem,
                        this.ExportItem,
                        this.ImportItem});
            this.OperationMenu.Name = "OperationMenu";
            this.OperationMenu.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.OperationMenu, "OperationMenu");
            // 
            // ManualItem
            // 
            this.ManualItem.Name = "ManualItem";
            this.ManualItem.Size = new System.Drawing.Size(220, 22);
            this.ManualItem.Text = global::NetworkDesignAutomation.Properties.Resources.Str_Manual;
            this.ManualItem.Click += new System.EventHandler(this.ManualItem_Click);
            // 
            // CollectInfoItem
            // 
            this.CollectInfoItem.Name = "CollectInfoItem";
            this.CollectInfoItem.Size = new System.Drawing.Size(220, 22);
            this.CollectInfoItem.Text = global::NetworkDesignAutomation.Properties.Resources.Str_Collect;
            this.CollectInfoItem.Click += new System.EventHandler(this.CollectInfoItem_Click);
            // 
            // LoginParamItem
            // 
            this.LoginParamItem.Name = "LoginParamItem";
            this.LoginParamItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.LoginParamItem, "LoginParamItem");
            this.LoginParamItem.Click += new System.EventHandler(this.LoginParamItem_Click);
            // 
            // ExportItem
            // 
            this.ExportItem.Name = "ExportItem";
            this.ExportItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.ExportItem, "ExportItem");
            this.ExportItem.Click += new System.EventHandler(this.ExportItem_Click);
            // 
            // ImportItem
            // 
            this.ImportItem.Name = "ImportItem";
            this.ImportItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.ImportItem, "ImportItem");
            this.ImportItem.Click += new System.EventHandler(this.ImportItem_Click);
            // 
            // ConfigMenu
            // 
            this.ConfigMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.MakeTemplateItem,
                        this.MakeConfigItem});
            this.ConfigMenu.Name = "ConfigMenu";
            this.ConfigMenu.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.ConfigMenu, "ConfigMenu");
            // 
            // MakeTemplateItem
            // 
            this.MakeTemplateItem.Name = "MakeTemplateItem";
            this.MakeTemplateItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.MakeTemplateItem, "MakeTemplateItem");
            this.MakeTemplateItem.Click += new System.EventHandler(this.MakeTemplateItem_Click);
            // 
            // MakeConfigItem
            // 
            this.MakeConfigItem.Name = "MakeConfigItem";
            this.MakeConfigItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.MakeConfigItem, "MakeConfigItem");
            this.MakeConfigItem.Click += new System.EventHandler(this.MakeConfigItem_Click);
            // 
            // ToolMenu
            // 
            this.ToolMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.DeviceFormatItem,
                        this.toolStripSeparator7,
                        this.IPcalcItem,
                        this.RackItem,
                        this.PropertyItem});
            this.ToolMenu.Name = "ToolMenu";
            this.ToolMenu.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.ToolMenu, "ToolMenu");
            // 
            // DeviceFormatItem
            // 
            this.DeviceFormatItem.Name = "DeviceFormatItem";
            this.DeviceFormatItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.DeviceFormatItem, "DeviceFormatItem");
            this.DeviceFormatItem.Click += new System.EventHandler(this.DeviceFormatItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(217, 6);
            // 
            // IPcalcItem
            // 
            this.IPcalcItem.Name = "IPcalcItem";
            this.IPcalcItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.IPcalcItem, "IPcalcItem");
            this.IPcalcItem.Click += new System.EventHandler(this.IPcalcItem_Click);
            // 
            // RackItem
            // 
            this.RackItem.Name = "RackItem";
            this.RackItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.RackItem, "RackItem");
            this.RackItem.Click += new System.EventHandler(this.RackItem_Click);
            // 
            // PropertyItem
            // 
            this.PropertyItem.Name = "PropertyItem";
            this.PropertyItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.PropertyItem, "PropertyItem");
            this.PropertyItem.Click += new System.EventHandler(this.SettingTool_Click);
            // 
            // HelpMenu
            // 
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.HelpItem,
                        this.VersionItem});
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.HelpMenu, "HelpMenu");
            // 
            // HelpItem
            // 
            this.HelpItem.Name = "HelpItem";
            this.HelpItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.HelpItem, "HelpItem");
            this.HelpItem.Click += new System.EventHandler(this.ContentsItem_Click);
            // 
            // VersionItem
            // 
            this.VersionItem.Name = "VersionItem";
            this.VersionItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.VersionItem, "VersionItem");
            this.VersionItem.Click += new System.EventHandler(this.VersionItem_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.FileMenu,
                        this.EditMenu,
                        this.DataMenu,
                        this.TopologyMenu,
                        this.OperationMenu,
                        this.ConfigMenu,
                        this.ToolMenu,
                        this.HelpMenu});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1264, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.ToolTopology,
                        this.ToolExportItem,
                        this.toolStripSeparator11,
                        this.ToolCollect,
                        this.ManualTool,
                        this.LoginParamTool,
                        this.toolStripSeparator10,
                        this.ToolDevice,
                        this.AddrCalcTool,
                        this.ToolRack,
                        this.ToolConfig,
                        this.toolStripSeparator9,
                        this.PhyNewMakeTool,
                        this.LogNewMakeTool,
                        this.ToolWhole,
                        this.toolStripSeparator16,
                        this.SettingTool,
                        this.toolStripSeparator18,
                        this.toolStripLabel1,
                        this.TextSearch});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 24);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(1264, 25);
            this.toolStripMenu.TabIndex = 1;
            // 
            // ToolTopology
            // 
            this.ToolTopology.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolTopology.Name = "ToolTopology";
            this.ToolTopology.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.ToolTopology, "ToolTopology");
            this.ToolTopology.Click += new System.EventHandler(this.ToolTopology_Click);
            // 
            // ToolExportItem
            // 
            this.ToolExportItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolExportItem.Name = "ToolExportItem";
            this.ToolExportItem.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.ToolExportItem, "ToolExportItem");
            this.ToolExportItem.Click += new System.EventHandler(this.DataExportItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // ToolCollect
            // 
            this.ToolCollect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolCollect.Name = "ToolCollect";
            this.ToolCollect.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.ToolCollect, "ToolCollect");
            this.ToolCollect.Click += new System.EventHandler(this.CollectInfoItem_Click);
            // 
            // ManualTool
            // 
            this.ManualTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ManualTool.Name = "ManualTool";
            this.ManualTool.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.ManualTool, "ManualTool");
            this.ManualTool.Click += new System.EventHandler(this.ManualItem_Click);
            // 
            // LoginParamTool
            // 
            this.LoginParamTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.LoginParamTool.Name = "LoginParamTool";
            this.LoginParamTool.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.LoginParamTool, "LoginParamTool");
            this.LoginParamTool.Click += new System.EventHandler(this.LoginParamItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // ToolDevice
            // 
            this.ToolDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolDevice.Name = "ToolDevice";
            this.ToolDevice.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.ToolDevice, "ToolDevice");
            this.ToolDevice.Click += new System.EventHandler(this.DeviceFormatItem_Click);
            // 
            // AddrCalcTool
            // 
            this.AddrCalcTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.AddrCalcTool.Name = "AddrCalcTool";
            this.AddrCalcTool.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.AddrCalcTool, "AddrCalcTool");
            this.AddrCalcTool.Click += new System.EventHandler(this.IPcalcItem_Click);
            // 
            // ToolRack
            // 
            this.ToolRack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolRack.Name = "ToolRack";
            this.ToolRack.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.ToolRack, "ToolRack");
            this.ToolRack.Click += new System.EventHandler(this.RackItem_Click);
            // 
            // ToolConfig
            // 
            this.ToolConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolConfig.Name = "ToolConfig";
            this.ToolConfig.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.ToolConfig, "ToolConfig");
            this.ToolConfig.Click += new System.EventHandler(this.MakeConfigItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // PhyNewMakeTool
            // 
            this.PhyNewMakeTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PhyNewMakeTool.Name = "PhyNewMakeTool";
            this.PhyNewMakeTool.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.PhyNewMakeTool, "PhyNewMakeTool");
            this.PhyNewMakeTool.Click += new System.EventHandler(this.PhyNewMakeTool_Click);
            // 
            // LogNewMakeTool
            // 
            this.LogNewMakeTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.LogNewMakeTool.Name = "LogNewMakeTool";
            this.LogNewMakeTool.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.LogNewMakeTool, "LogNewMakeTool");
            this.LogNewMakeTool.Click += new System.EventHandler(this.LogNewMakeTool_Click);
            // 
            // ToolWhole
            // 
            this.ToolWhole.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolWhole.Name = "ToolWhole";
            this.ToolWhole.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.ToolWhole, "ToolWhole");
            this.ToolWhole.Click += new System.EventHandler(this.ToolWhole_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(6, 25);
            // 
            // SettingTool
            // 
            this.SettingTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SettingTool.Name = "SettingTool";
            this.SettingTool.Size = new System.Drawing.Size(60, 22);
            resources.ApplyResources(this.SettingTool, "SettingTool");
            this.SettingTool.Click += new System.EventHandler(this.SettingTool_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(33, 22);
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // TextSearch
            // 
            this.TextSearch.Name = "TextSearch";
            this.TextSearch.Size = new System.Drawing.Size(150, 25);
            // Mono sizes a tool strip's text box to its text; the minimum keeps the width set here.
            this.TextSearch.TextBox.MinimumSize = new System.Drawing.Size(this.TextSearch.Width, 0);
            // 
            // toolStripOperation
            // 
            this.toolStripOperation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.LabelLI,
                        this.ComboLI,
                        this.toolStripSeparator15,
                        this.ToolBtnSummarize,
                        this.ToolBtnForceSum,
                        this.ToolBtnDeSum,
                        this.BackSeparetorSum});
            this.toolStripOperation.Location = new System.Drawing.Point(0, 49);
            this.toolStripOperation.Name = "toolStripOperation";
            this.toolStripOperation.Size = new System.Drawing.Size(1264, 25);
            this.toolStripOperation.TabIndex = 2;
            // 
            // LabelLI
            // 
            this.LabelLI.Name = "LabelLI";
            this.LabelLI.Size = new System.Drawing.Size(80, 22);
            resources.ApplyResources(this.LabelLI, "LabelLI");
            this.LabelLI.Visible = false;
            // 
            // ComboLI
            // 
            this.ComboLI.Name = "ComboLI";
            this.ComboLI.Size = new System.Drawing.Size(160, 25);
            this.ComboLI.Visible = false;
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(6, 25);
            // 
            // ToolBtnSummarize
            // 
            this.ToolBtnSummarize.Name = "ToolBtnSummarize";
            this.ToolBtnSummarize.Size = new System.Drawing.Size(80, 22);
            resources.ApplyResources(this.ToolBtnSummarize, "ToolBtnSummarize");
            // 
            // ToolBtnForceSum
            // 
            this.ToolBtnForceSum.Name = "ToolBtnForceSum";
            this.ToolBtnForceSum.Size = new System.Drawing.Size(80, 22);
            resources.ApplyResources(this.ToolBtnForceSum, "ToolBtnForceSum");
            // 
            // ToolBtnDeSum
            // 
            this.ToolBtnDeSum.Name = "ToolBtnDeSum";
            this.ToolBtnDeSum.Size = new System.Drawing.Size(80, 22);
            resources.ApplyResources(this.ToolBtnDeSum, "ToolBtnDeSum");
            // 
            // BackSeparetorSum
            // 
            this.BackSeparetorSum.Name = "BackSeparetorSum";
            this.BackSeparetorSum.Size = new System.Drawing.Size(6, 25);
            // 
            // statusBar
            // 
            this.statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.StatusLabel});
            this.statusBar.Location = new System.Drawing.Point(0, 736);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(1264, 25);
            this.statusBar.TabIndex = 4;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(0, 22);
            // 
            // MainContextMenu
            // 
            this.MainContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.TrimConItem,
                        this.CopyConItem,
                        this.PasteConItem,
                        this.DeleteConItem,
                        this.toolStripSeparator5,
                        this.EditConItem,
                        this.toolStripSeparator8,
                        this.ChangeObjConItem,
                        this.ChangeLineConItem,
                        this.ChangeLineNumConItem,
                        this.ChangePhyConnectConItem,
                        this.toolStripSeparator14,
                        this.EnableChannelConItem,
                        this.DisableChannelConItem,
                        this.SummarizingConItem});
            this.MainContextMenu.Name = "MainContextMenu";
            this.MainContextMenu.Size = new System.Drawing.Size(200, 300);
            this.MainContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MainContextMenu_Opening);
            this.MainContextMenu.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.ContextMenu_Closing);
            // 
            // TrimConItem
            // 
            this.TrimConItem.Name = "TrimConItem";
            this.TrimConItem.Size = new System.Drawing.Size(220, 22);
            this.TrimConItem.Text = global::NetworkDesignAutomation.Properties.Resources.Menu_Cut;
            this.TrimConItem.Click += new System.EventHandler(this.TrimItem_Click);
            // 
            // CopyConItem
            // 
            this.CopyConItem.Name = "CopyConItem";
            this.CopyConItem.Size = new System.Drawing.Size(220, 22);
            this.CopyConItem.Text = global::NetworkDesignAutomation.Properties.Resources.Menu_Copy;
            this.CopyConItem.Click += new System.EventHandler(this.CopyToolItem_Click);
            // 
            // PasteConItem
            // 
            this.PasteConItem.Name = "PasteConItem";
            this.PasteConItem.Size = new System.Drawing.Size(220, 22);
            this.PasteConItem.Text = global::NetworkDesignAutomation.Properties.Resources.Menu_Paste;
            this.PasteConItem.Click += new System.EventHandler(this.PasteToolItem_Click);
            // 
            // DeleteConItem
            // 
            this.DeleteConItem.Name = "DeleteConItem";
            this.DeleteConItem.Size = new System.Drawing.Size(220, 22);
            this.DeleteConItem.Text = global::NetworkDesignAutomation.Properties.Resources.Menu_Delete;
            this.DeleteConItem.Click += new System.EventHandler(this.DeleteMenu_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(217, 6);
            // 
            // EditConItem
            // 
            this.EditConItem.Name = "EditConItem";
            this.EditConItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.EditConItem, "EditConItem");
            this.EditConItem.Click += new System.EventHandler(this.EditConItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(217, 6);
            // 
            // ChangeObjConItem
            // 
            this.ChangeObjConItem.Name = "ChangeObjConItem";
            this.ChangeObjConItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.ChangeObjConItem, "ChangeObjConItem");
            // 
            // ChangeLineConItem
            // 
            this.ChangeLineConItem.Name = "ChangeLineConItem";
            this.ChangeLineConItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.ChangeLineConItem, "ChangeLineConItem");
            // 
            // ChangeLineNumConItem
            // 
            this.ChangeLineNumConItem.Name = "ChangeLineNumConItem";
            this.ChangeLineNumConItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.ChangeLineNumConItem, "ChangeLineNumConItem");
            // 
            // ChangePhyConnectConItem
            // 
            this.ChangePhyConnectConItem.Name = "ChangePhyConnectConItem";
            this.ChangePhyConnectConItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.ChangePhyConnectConItem, "ChangePhyConnectConItem");
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(217, 6);
            // 
            // EnableChannelConItem
            // 
            this.EnableChannelConItem.Name = "EnableChannelConItem";
            this.EnableChannelConItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.EnableChannelConItem, "EnableChannelConItem");
            this.EnableChannelConItem.Click += new System.EventHandler(this.EnableChannelConItem_Click);
            // 
            // DisableChannelConItem
            // 
            this.DisableChannelConItem.Name = "DisableChannelConItem";
            this.DisableChannelConItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.DisableChannelConItem, "DisableChannelConItem");
            this.DisableChannelConItem.Click += new System.EventHandler(this.DisableChannelConItem_Click);
            // 
            // SummarizingConItem
            // 
            this.SummarizingConItem.Name = "SummarizingConItem";
            this.SummarizingConItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.SummarizingConItem, "SummarizingConItem");
            this.SummarizingConItem.Click += new System.EventHandler(this.SummarizingConItem_Click);
            // 
            // ContextMenuForMenuBar
            // 
            this.ContextMenuForMenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.SettingItem,
                        this.MenuDelComItem});
            this.ContextMenuForMenuBar.Name = "ContextMenuForMenuBar";
            this.ContextMenuForMenuBar.Size = new System.Drawing.Size(200, 48);
            this.ContextMenuForMenuBar.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuForMenuBar_Opening);
            // 
            // SettingItem
            // 
            this.SettingItem.Name = "SettingItem";
            this.SettingItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.SettingItem, "SettingItem");
            this.SettingItem.Click += new System.EventHandler(this.SettingItem_Click);
            // 
            // MenuDelComItem
            // 
            this.MenuDelComItem.Name = "MenuDelComItem";
            this.MenuDelComItem.Size = new System.Drawing.Size(220, 22);
            this.MenuDelComItem.Text = global::NetworkDesignAutomation.Properties.Resources.Menu_Delete;
            this.MenuDelComItem.Click += new System.EventHandler(this.MenuDelComItem_Click);
            // 
            // SiContextMenu
            // 
            this.SiContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.SiDeleteConItem,
                        this.SiEditConItem});
            this.SiContextMenu.Name = "SiContextMenu";
            this.SiContextMenu.Size = new System.Drawing.Size(200, 48);
            this.SiContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.SiContextMenu_Opening);
            this.SiContextMenu.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.ContextMenu_Closing);
            // 
            // SiDeleteConItem
            // 
            this.SiDeleteConItem.Name = "SiDeleteConItem";
            this.SiDeleteConItem.Size = new System.Drawing.Size(220, 22);
            this.SiDeleteConItem.Text = global::NetworkDesignAutomation.Properties.Resources.Menu_Delete;
            this.SiDeleteConItem.Click += new System.EventHandler(this.DeleteMenu_Click);
            // 
            // SiEditConItem
            // 
            this.SiEditConItem.Name = "SiEditConItem";
            this.SiEditConItem.Size = new System.Drawing.Size(220, 22);
            resources.ApplyResources(this.SiEditConItem, "SiEditConItem");
            this.SiEditConItem.Click += new System.EventHandler(this.EditConItem_Click);
            // 
            // BWgetApp
            // 
            this.BWgetApp.WorkerSupportsCancellation = true;
            this.BWgetApp.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BWgetApp_DoWork);
            this.BWgetApp.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BWgetApp_RunWorkerCompleted);
            // 
            // Place_HostDGV
            // 
            this.Place_HostDGV.DataPropertyName = "Place";
            this.Place_HostDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Place_HostDGV, "Place_HostDGV");
            this.Place_HostDGV.Name = "Place_HostDGV";
            // 
            // Rack_HostDGV
            // 
            this.Rack_HostDGV.DataPropertyName = "Rack";
            this.Rack_HostDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Rack_HostDGV, "Rack_HostDGV");
            this.Rack_HostDGV.Name = "Rack_HostDGV";
            // 
            // MountPosition_HostDGV
            // 
            this.MountPosition_HostDGV.DataPropertyName = "MountPosition";
            this.MountPosition_HostDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.MountPosition_HostDGV, "MountPosition_HostDGV");
            this.MountPosition_HostDGV.Name = "MountPosition_HostDGV";
            // 
            // HostName
            // 
            this.HostName.DataPropertyName = "HostName";
            this.HostName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.HostName, "HostName");
            this.HostName.Name = "HostName";
            // 
            // Device
            // 
            this.Device.DataPropertyName = "Device";
            this.Device.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Device, "Device");
            this.Device.Name = "Device";
            // 
            // ObjType
            // 
            this.ObjType.DataPropertyName = "ObjType";
            this.ObjType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.ObjType, "ObjType");
            this.ObjType.Name = "ObjType";
            // 
            // FreeName
            // 
            this.FreeName.DataPropertyName = "FreeName";
            this.FreeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.FreeName, "FreeName");
            this.FreeName.Name = "FreeName";
            // 
            // SummaryID_hostdgv
            // 
            this.SummaryID_hostdgv.DataPropertyName = "SummarizeID";
            this.SummaryID_hostdgv.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.SummaryID_hostdgv, "SummaryID_hostdgv");
            this.SummaryID_hostdgv.Name = "SummaryID_hostdgv";
            // 
            // MgmtIP
            // 
            this.MgmtIP.DataPropertyName = "MgmtIP";
            this.MgmtIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.MgmtIP, "MgmtIP");
            this.MgmtIP.Name = "MgmtIP";
            // 
            // LoginType
            // 
            this.LoginType.DataPropertyName = "LoginType";
            this.LoginType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.LoginType, "LoginType");
            this.LoginType.Name = "LoginType";
            // 
            // LoginID_HostDGV
            // 
            this.LoginID_HostDGV.DataPropertyName = "LoginID";
            this.LoginID_HostDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.LoginID_HostDGV, "LoginID_HostDGV");
            this.LoginID_HostDGV.Name = "LoginID_HostDGV";
            // 
            // LoginPass_HostDGV
            // 
            this.LoginPass_HostDGV.DataPropertyName = "LoginPass";
            this.LoginPass_HostDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.LoginPass_HostDGV, "LoginPass_HostDGV");
            this.LoginPass_HostDGV.Name = "LoginPass_HostDGV";
            // 
            // EnPass_HostDGV
            // 
            this.EnPass_HostDGV.DataPropertyName = "EnPass";
            this.EnPass_HostDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.EnPass_HostDGV, "EnPass_HostDGV");
            this.EnPass_HostDGV.Name = "EnPass_HostDGV";
            // 
            // hostdgv_UsedEnvironment
            // 
            this.hostdgv_UsedEnvironment.DataPropertyName = "UsedEnvironment";
            this.hostdgv_UsedEnvironment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.hostdgv_UsedEnvironment, "hostdgv_UsedEnvironment");
            this.hostdgv_UsedEnvironment.Name = "hostdgv_UsedEnvironment";
            // 
            // hostdgv_UsedVrfEnvironment
            // 
            this.hostdgv_UsedVrfEnvironment.DataPropertyName = "UsedVrfEnvironment";
            this.hostdgv_UsedVrfEnvironment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.hostdgv_UsedVrfEnvironment, "hostdgv_UsedVrfEnvironment");
            this.hostdgv_UsedVrfEnvironment.Name = "hostdgv_UsedVrfEnvironment";
            // 
            // HostDGV_Note
            // 
            this.HostDGV_Note.DataPropertyName = "Note";
            this.HostDGV_Note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.HostDGV_Note, "HostDGV_Note");
            this.HostDGV_Note.Name = "HostDGV_Note";
            // 
            // HostDGV_Update
            // 
            this.HostDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.HostDGV_Update, "HostDGV_Update");
            this.HostDGV_Update.Name = "HostDGV_Update";
            this.HostDGV_Update.Visible = false;
            // 
            // HostDGV_Filter
            // 
            this.HostDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.HostDGV_Filter, "HostDGV_Filter");
            this.HostDGV_Filter.Name = "HostDGV_Filter";
            this.HostDGV_Filter.Visible = false;
            // 
            // HostDGV_Flag
            // 
            this.HostDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.HostDGV_Flag, "HostDGV_Flag");
            this.HostDGV_Flag.Name = "HostDGV_Flag";
            this.HostDGV_Flag.Visible = false;
            // 
            // HostDGV
            // 
            this.HostDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.Place_HostDGV,
                        this.Rack_HostDGV,
                        this.MountPosition_HostDGV,
                        this.HostName,
                        this.Device,
                        this.ObjType,
                        this.FreeName,
                        this.SummaryID_hostdgv,
                        this.MgmtIP,
                        this.LoginType,
                        this.LoginID_HostDGV,
                        this.LoginPass_HostDGV,
                        this.EnPass_HostDGV,
                        this.hostdgv_UsedEnvironment,
                        this.hostdgv_UsedVrfEnvironment,
                        this.HostDGV_Note,
                        this.HostDGV_Update,
                        this.HostDGV_Filter,
                        this.HostDGV_Flag});
            this.HostDGV.DataSource = this.itemsHostDLBindingSource;
            this.HostDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HostDGV.Name = "HostDGV";
            this.HostDGV.Size = new System.Drawing.Size(400, 300);
            // 
            // PortDL_LI
            // 
            this.PortDL_LI.DataPropertyName = "LI";
            this.PortDL_LI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.PortDL_LI, "PortDL_LI");
            this.PortDL_LI.Name = "PortDL_LI";
            // 
            // SrcRackPlace_portDGV
            // 
            this.SrcRackPlace_portDGV.DataPropertyName = "SrcRackPlace";
            this.SrcRackPlace_portDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.SrcRackPlace_portDGV, "SrcRackPlace_portDGV");
            this.SrcRackPlace_portDGV.Name = "SrcRackPlace_portDGV";
            // 
            // SrcRack_portDGV
            // 
            this.SrcRack_portDGV.DataPropertyName = "SrcRack";
            this.SrcRack_portDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.SrcRack_portDGV, "SrcRack_portDGV");
            this.SrcRack_portDGV.Name = "SrcRack_portDGV";
            // 
            // SrcHostName
            // 
            this.SrcHostName.DataPropertyName = "SrcHostName";
            this.SrcHostName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.SrcHostName, "SrcHostName");
            this.SrcHostName.Name = "SrcHostName";
            // 
            // SrcFreeName
            // 
            this.SrcFreeName.DataPropertyName = "SrcFreeName";
            this.SrcFreeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.SrcFreeName, "SrcFreeName");
            this.SrcFreeName.Name = "SrcFreeName";
            // 
            // SrcPortName
            // 
            this.SrcPortName.DataPropertyName = "SrcPortName";
            this.SrcPortName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.SrcPortName, "SrcPortName");
            this.SrcPortName.Name = "SrcPortName";
            // 
            // DstRackPlace_portDGV
            // 
            this.DstRackPlace_portDGV.DataPropertyName = "DstRackPlace";
            this.DstRackPlace_portDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.DstRackPlace_portDGV, "DstRackPlace_portDGV");
            this.DstRackPlace_portDGV.Name = "DstRackPlace_portDGV";
            // 
            // DstRack_portDGV
            // 
            this.DstRack_portDGV.DataPropertyName = "DstRack";
            this.DstRack_portDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.DstRack_portDGV, "DstRack_portDGV");
            this.DstRack_portDGV.Name = "DstRack_portDGV";
            // 
            // DstHostName
            // 
            this.DstHostName.DataPropertyName = "DstHostName";
            this.DstHostName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.DstHostName, "DstHostName");
            this.DstHostName.Name = "DstHostName";
            // 
            // DstFreeName
            // 
            this.DstFreeName.DataPropertyName = "DstFreeName";
            this.DstFreeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.DstFreeName, "DstFreeName");
            this.DstFreeName.Name = "DstFreeName";
            // 
            // DstPortName
            // 
            this.DstPortName.DataPropertyName = "DstPortName";
            this.DstPortName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.DstPortName, "DstPortName");
            this.DstPortName.Name = "DstPortName";
            // 
            // LineType1
            // 
            this.LineType1.DataPropertyName = "LineType1";
            this.LineType1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.LineType1, "LineType1");
            this.LineType1.Name = "LineType1";
            // 
            // LineType2
            // 
            this.LineType2.DataPropertyName = "LineType2";
            this.LineType2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.LineType2, "LineType2");
            this.LineType2.Name = "LineType2";
            // 
            // Speed
            // 
            this.Speed.DataPropertyName = "Speed";
            this.Speed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Speed, "Speed");
            this.Speed.Name = "Speed";
            // 
            // AVlan
            // 
            this.AVlan.DataPropertyName = "AVlan";
            this.AVlan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.AVlan, "AVlan");
            this.AVlan.Name = "AVlan";
            // 
            // TVlan
            // 
            this.TVlan.DataPropertyName = "TVlan";
            this.TVlan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.TVlan, "TVlan");
            this.TVlan.Name = "TVlan";
            // 
            // Channel
            // 
            this.Channel.DataPropertyName = "Channel";
            this.Channel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Channel, "Channel");
            this.Channel.Name = "Channel";
            // 
            // PortDGV_Note
            // 
            this.PortDGV_Note.DataPropertyName = "Note";
            this.PortDGV_Note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.PortDGV_Note, "PortDGV_Note");
            this.PortDGV_Note.Name = "PortDGV_Note";
            // 
            // PortDL_Filter
            // 
            this.PortDL_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.PortDL_Filter, "PortDL_Filter");
            this.PortDL_Filter.Name = "PortDL_Filter";
            this.PortDL_Filter.Visible = false;
            // 
            // PortDL_Update
            // 
            this.PortDL_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.PortDL_Update, "PortDL_Update");
            this.PortDL_Update.Name = "PortDL_Update";
            this.PortDL_Update.Visible = false;
            // 
            // PortDL_Flag
            // 
            this.PortDL_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.PortDL_Flag, "PortDL_Flag");
            this.PortDL_Flag.Name = "PortDL_Flag";
            this.PortDL_Flag.Visible = false;
            // 
            // ID_PortDGV
            // 
            this.ID_PortDGV.DataPropertyName = "ID";
            resources.ApplyResources(this.ID_PortDGV, "ID_PortDGV");
            this.ID_PortDGV.Name = "ID_PortDGV";
            this.ID_PortDGV.Visible = false;
            // 
            // PortDGV
            // 
            this.PortDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.PortDL_LI,
                        this.SrcRackPlace_portDGV,
                        this.SrcRack_portDGV,
                        this.SrcHostName,
                        this.SrcFreeName,
                        this.SrcPortName,
                        this.DstRackPlace_portDGV,
                        this.DstRack_portDGV,
                        this.DstHostName,
                        this.DstFreeName,
                        this.DstPortName,
                        this.LineType1,
                        this.LineType2,
                        this.Speed,
                        this.AVlan,
                        this.TVlan,
                        this.Channel,
                        this.PortDGV_Note,
                        this.PortDL_Filter,
                        this.PortDL_Update,
                        this.PortDL_Flag,
                        this.ID_PortDGV});
            this.PortDGV.DataSource = this.itemsPortDLBindingSource;
            this.PortDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PortDGV.Name = "PortDGV";
            this.PortDGV.Size = new System.Drawing.Size(400, 300);
            // 
            // IPDGV_LI
            // 
            this.IPDGV_LI.DataPropertyName = "LI";
            this.IPDGV_LI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.IPDGV_LI, "IPDGV_LI");
            this.IPDGV_LI.Name = "IPDGV_LI";
            // 
            // IPDGV_HostName
            // 
            this.IPDGV_HostName.DataPropertyName = "HostName";
            this.IPDGV_HostName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.IPDGV_HostName, "IPDGV_HostName");
            this.IPDGV_HostName.Name = "IPDGV_HostName";
            // 
            // IPDGV_FreeName
            // 
            this.IPDGV_FreeName.DataPropertyName = "FreeName";
            this.IPDGV_FreeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.IPDGV_FreeName, "IPDGV_FreeName");
            this.IPDGV_FreeName.Name = "IPDGV_FreeName";
            // 
            // VRFname
            // 
            this.VRFname.DataPropertyName = "VRFname";
            this.VRFname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.VRFname, "VRFname");
            this.VRFname.Name = "VRFname";
            // 
            // VrfFree
            // 
            this.VrfFree.DataPropertyName = "VrfFree";
            this.VrfFree.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.VrfFree, "VrfFree");
            this.VrfFree.Name = "VrfFree";
            // 
            // SVI
            // 
            this.SVI.DataPropertyName = "SVI";
            this.SVI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.SVI, "SVI");
            this.SVI.Name = "SVI";
            // 
            // IPAddress
            // 
            this.IPAddress.DataPropertyName = "IPAddress";
            this.IPAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.IPAddress, "IPAddress");
            this.IPAddress.Name = "IPAddress";
            // 
            // Prefix
            // 
            this.Prefix.DataPropertyName = "Prefix";
            this.Prefix.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Prefix, "Prefix");
            this.Prefix.Name = "Prefix";
            // 
            // Subnet
            // 
            this.Subnet.DataPropertyName = "Subnet";
            this.Subnet.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Subnet, "Subnet");
            this.Subnet.Name = "Subnet";
            // 
            // VIP
            // 
            this.VIP.DataPropertyName = "VIP";
            this.VIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.VIP, "VIP");
            this.VIP.Name = "VIP";
            // 
            // v6IPAddress_ipdgv
            // 
            this.v6IPAddress_ipdgv.DataPropertyName = "v6IPAddress";
            this.v6IPAddress_ipdgv.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.v6IPAddress_ipdgv, "v6IPAddress_ipdgv");
            this.v6IPAddress_ipdgv.Name = "v6IPAddress_ipdgv";
            // 
            // v6Prefix_ipdgv
            // 
            this.v6Prefix_ipdgv.DataPropertyName = "v6Prefix";
            this.v6Prefix_ipdgv.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.v6Prefix_ipdgv, "v6Prefix_ipdgv");
            this.v6Prefix_ipdgv.Name = "v6Prefix_ipdgv";
            // 
            // v6VIP_ipdgv
            // 
            this.v6VIP_ipdgv.DataPropertyName = "v6VIP";
            this.v6VIP_ipdgv.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.v6VIP_ipdgv, "v6VIP_ipdgv");
            this.v6VIP_ipdgv.Name = "v6VIP_ipdgv";
            // 
            // IsNotDisplayDiagram
            // 
            this.IsNotDisplayDiagram.DataPropertyName = "IsNotDisplayDiagram";
            this.IsNotDisplayDiagram.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.IsNotDisplayDiagram, "IsNotDisplayDiagram");
            this.IsNotDisplayDiagram.Name = "IsNotDisplayDiagram";
            // 
            // RoutingStr_IPDGV
            // 
            this.RoutingStr_IPDGV.DataPropertyName = "RoutingStr";
            this.RoutingStr_IPDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.RoutingStr_IPDGV, "RoutingStr_IPDGV");
            this.RoutingStr_IPDGV.Name = "RoutingStr_IPDGV";
            // 
            // IpDGV_Note
            // 
            this.IpDGV_Note.DataPropertyName = "Note";
            this.IpDGV_Note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.IpDGV_Note, "IpDGV_Note");
            this.IpDGV_Note.Name = "IpDGV_Note";
            // 
            // IPDGV_Flag
            // 
            this.IPDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.IPDGV_Flag, "IPDGV_Flag");
            this.IPDGV_Flag.Name = "IPDGV_Flag";
            this.IPDGV_Flag.Visible = false;
            // 
            // IPDGV_Update
            // 
            this.IPDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.IPDGV_Update, "IPDGV_Update");
            this.IPDGV_Update.Name = "IPDGV_Update";
            this.IPDGV_Update.Visible = false;
            // 
            // IPDGV_Filter
            // 
            this.IPDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.IPDGV_Filter, "IPDGV_Filter");
            this.IPDGV_Filter.Name = "IPDGV_Filter";
            this.IPDGV_Filter.Visible = false;
            // 
            // HostVR
            // 
            this.HostVR.DataPropertyName = "HostVR";
            this.HostVR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.HostVR, "HostVR");
            this.HostVR.Name = "HostVR";
            // 
            // IPDL_ID
            // 
            this.IPDL_ID.DataPropertyName = "ID";
            resources.ApplyResources(this.IPDL_ID, "IPDL_ID");
            this.IPDL_ID.Name = "IPDL_ID";
            this.IPDL_ID.Visible = false;
            // 
            // IPDGV
            // 
            this.IPDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.IPDGV_LI,
                        this.IPDGV_HostName,
                        this.IPDGV_FreeName,
                        this.VRFname,
                        this.VrfFree,
                        this.SVI,
                        this.IPAddress,
                        this.Prefix,
                        this.Subnet,
                        this.VIP,
                        this.v6IPAddress_ipdgv,
                        this.v6Prefix_ipdgv,
                        this.v6VIP_ipdgv,
                        this.IsNotDisplayDiagram,
                        this.RoutingStr_IPDGV,
                        this.IpDGV_Note,
                        this.IPDGV_Flag,
                        this.IPDGV_Update,
                        this.IPDGV_Filter,
                        this.HostVR,
                        this.IPDL_ID});
            this.IPDGV.DataSource = this.itemsIPDLBindingSource;
            this.IPDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IPDGV.Name = "IPDGV";
            this.IPDGV.Size = new System.Drawing.Size(400, 300);
            // 
            // Group_SegDGV
            // 
            this.Group_SegDGV.DataPropertyName = "Group";
            this.Group_SegDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Group_SegDGV, "Group_SegDGV");
            this.Group_SegDGV.Name = "Group_SegDGV";
            // 
            // NetAddress
            // 
            this.NetAddress.DataPropertyName = "NetAddress";
            this.NetAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.NetAddress, "NetAddress");
            this.NetAddress.Name = "NetAddress";
            // 
            // Len
            // 
            this.Len.DataPropertyName = "Len";
            this.Len.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Len, "Len");
            this.Len.Name = "Len";
            // 
            // SegDGV_Subnet
            // 
            this.SegDGV_Subnet.DataPropertyName = "Subnet";
            this.SegDGV_Subnet.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.SegDGV_Subnet, "SegDGV_Subnet");
            this.SegDGV_Subnet.Name = "SegDGV_Subnet";
            // 
            // v6NetAddress_segdgv
            // 
            this.v6NetAddress_segdgv.DataPropertyName = "v6NetAddress";
            this.v6NetAddress_segdgv.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.v6NetAddress_segdgv, "v6NetAddress_segdgv");
            this.v6NetAddress_segdgv.Name = "v6NetAddress_segdgv";
            // 
            // v6Len_segdgv
            // 
            this.v6Len_segdgv.DataPropertyName = "v6Len";
            this.v6Len_segdgv.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.v6Len_segdgv, "v6Len_segdgv");
            this.v6Len_segdgv.Name = "v6Len_segdgv";
            // 
            // Description
            // 
            this.Description.DataPropertyName = "Description";
            this.Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Description, "Description");
            this.Description.Name = "Description";
            // 
            // Vlan
            // 
            this.Vlan.DataPropertyName = "Vlan";
            this.Vlan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Vlan, "Vlan");
            this.Vlan.Name = "Vlan";
            // 
            // SegDGV_VlanName
            // 
            this.SegDGV_VlanName.DataPropertyName = "VlanName";
            this.SegDGV_VlanName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.SegDGV_VlanName, "SegDGV_VlanName");
            this.SegDGV_VlanName.Name = "SegDGV_VlanName";
            // 
            // SegDGV_Note
            // 
            this.SegDGV_Note.DataPropertyName = "Note";
            this.SegDGV_Note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.SegDGV_Note, "SegDGV_Note");
            this.SegDGV_Note.Name = "SegDGV_Note";
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            resources.ApplyResources(this.ID, "ID");
            this.ID.Name = "ID";
            this.ID.Visible = false;
            // 
            // SegDGV_Update
            // 
            this.SegDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.SegDGV_Update, "SegDGV_Update");
            this.SegDGV_Update.Name = "SegDGV_Update";
            this.SegDGV_Update.Visible = false;
            // 
            // SegDGV_Flag
            // 
            this.SegDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.SegDGV_Flag, "SegDGV_Flag");
            this.SegDGV_Flag.Name = "SegDGV_Flag";
            this.SegDGV_Flag.Visible = false;
            // 
            // SegDGV_Filter
            // 
            this.SegDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.SegDGV_Filter, "SegDGV_Filter");
            this.SegDGV_Filter.Name = "SegDGV_Filter";
            this.SegDGV_Filter.Visible = false;
            // 
            // SegDGV
            // 
            this.SegDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.Group_SegDGV,
                        this.NetAddress,
                        this.Len,
                        this.SegDGV_Subnet,
                        this.v6NetAddress_segdgv,
                        this.v6Len_segdgv,
                        this.Description,
                        this.Vlan,
                        this.SegDGV_VlanName,
                        this.SegDGV_Note,
                        this.ID,
                        this.SegDGV_Update,
                        this.SegDGV_Flag,
                        this.SegDGV_Filter});
            this.SegDGV.DataSource = this.itemsSegDLBindingSource;
            this.SegDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SegDGV.Name = "SegDGV";
            this.SegDGV.Size = new System.Drawing.Size(400, 300);
            this.SegDGV.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.SegDGV_CellMouseDoubleClick);
            // 
            // Group_VlanDGV
            // 
            this.Group_VlanDGV.DataPropertyName = "Group";
            this.Group_VlanDGV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Group_VlanDGV, "Group_VlanDGV");
            this.Group_VlanDGV.Name = "Group_VlanDGV";
            // 
            // VlanNo
            // 
            this.VlanNo.DataPropertyName = "VlanNo";
            this.VlanNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.VlanNo, "VlanNo");
            this.VlanNo.Name = "VlanNo";
            // 
            // VlanName
            // 
            this.VlanName.DataPropertyName = "VlanName";
            this.VlanName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.VlanName, "VlanName");
            this.VlanName.Name = "VlanName";
            // 
            // Network
            // 
            this.Network.DataPropertyName = "Network";
            this.Network.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.Network, "Network");
            this.Network.Name = "Network";
            // 
            // HasVlanPortCnt
            // 
            this.HasVlanPortCnt.DataPropertyName = "HasVlanPortCnt";
            this.HasVlanPortCnt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.HasVlanPortCnt, "HasVlanPortCnt");
            this.HasVlanPortCnt.Name = "HasVlanPortCnt";
            // 
            // VlanDGV_Note
            // 
            this.VlanDGV_Note.DataPropertyName = "Note";
            this.VlanDGV_Note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            resources.ApplyResources(this.VlanDGV_Note, "VlanDGV_Note");
            this.VlanDGV_Note.Name = "VlanDGV_Note";
            // 
            // VlanDGV_Update
            // 
            this.VlanDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.VlanDGV_Update, "VlanDGV_Update");
            this.VlanDGV_Update.Name = "VlanDGV_Update";
            this.VlanDGV_Update.Visible = false;
            // 
            // VlanDGV_Flag
            // 
            this.VlanDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.VlanDGV_Flag, "VlanDGV_Flag");
            this.VlanDGV_Flag.Name = "VlanDGV_Flag";
            this.VlanDGV_Flag.Visible = false;
            // 
            // VlanDGV_Filter
            // 
            this.VlanDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.VlanDGV_Filter, "VlanDGV_Filter");
            this.VlanDGV_Filter.Name = "VlanDGV_Filter";
            this.VlanDGV_Filter.Visible = false;
            // 
            // VlanDGV
            // 
            this.VlanDGV.AllowUserToAddRows = false;
            this.VlanDGV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.VlanDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.Group_VlanDGV,
                        this.VlanNo,
                        this.VlanName,
                        this.Network,
                        this.HasVlanPortCnt,
                        this.VlanDGV_Note,
                        this.VlanDGV_Update,
                        this.VlanDGV_Flag,
                        this.VlanDGV_Filter});
            this.VlanDGV.DataSource = this.itemsVlanBindingSource;
            this.VlanDGV.Location = new System.Drawing.Point(0, 30);
            this.VlanDGV.Name = "VlanDGV";
            this.VlanDGV.Size = new System.Drawing.Size(441, 600);
            this.VlanDGV.TabIndex = 2;
            this.VlanDGV.SelectionChanged += new System.EventHandler(this.VlanDGV_SelectionChanged);
            // 
            // LargeItem
            // 
            this.LargeItem.DataPropertyName = "LargeItem";
            resources.ApplyResources(this.LargeItem, "LargeItem");
            this.LargeItem.Name = "LargeItem";
            // 
            // LiDGV_Update
            // 
            this.LiDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.LiDGV_Update, "LiDGV_Update");
            this.LiDGV_Update.Name = "LiDGV_Update";
            this.LiDGV_Update.Visible = false;
            // 
            // LiDGV_Flag
            // 
            this.LiDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.LiDGV_Flag, "LiDGV_Flag");
            this.LiDGV_Flag.Name = "LiDGV_Flag";
            this.LiDGV_Flag.Visible = false;
            // 
            // LiDGV_Filter
            // 
            this.LiDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.LiDGV_Filter, "LiDGV_Filter");
            this.LiDGV_Filter.Name = "LiDGV_Filter";
            this.LiDGV_Filter.Visible = false;
            // 
            // LiDGV
            // 
            this.LiDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.LargeItem,
                        this.LiDGV_Update,
                        this.LiDGV_Flag,
                        this.LiDGV_Filter});
            this.LiDGV.DataSource = this.itemsLIBindingSource;
            this.LiDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LiDGV.Name = "LiDGV";
            this.LiDGV.Size = new System.Drawing.Size(400, 300);
            this.LiDGV.MouseLeave += new System.EventHandler(this.SelectionDGV_MouseLeave);
            // 
            // SmallItem
            // 
            this.SmallItem.DataPropertyName = "SmallItem";
            resources.ApplyResources(this.SmallItem, "SmallItem");
            this.SmallItem.Name = "SmallItem";
            // 
            // SiDGV_ID
            // 
            this.SiDGV_ID.DataPropertyName = "ID";
            resources.ApplyResources(this.SiDGV_ID, "SiDGV_ID");
            this.SiDGV_ID.Name = "SiDGV_ID";
            this.SiDGV_ID.Visible = false;
            // 
            // SiDGV_Update
            // 
            this.SiDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.SiDGV_Update, "SiDGV_Update");
            this.SiDGV_Update.Name = "SiDGV_Update";
            this.SiDGV_Update.Visible = false;
            // 
            // SiDGV_Flag
            // 
            this.SiDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.SiDGV_Flag, "SiDGV_Flag");
            this.SiDGV_Flag.Name = "SiDGV_Flag";
            this.SiDGV_Flag.Visible = false;
            // 
            // SiDGV_Filter
            // 
            this.SiDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.SiDGV_Filter, "SiDGV_Filter");
            this.SiDGV_Filter.Name = "SiDGV_Filter";
            this.SiDGV_Filter.Visible = false;
            // 
            // SiDGV
            // 
            this.SiDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.SmallItem,
                        this.SiDGV_ID,
                        this.SiDGV_Update,
                        this.SiDGV_Flag,
                        this.SiDGV_Filter});
            this.SiDGV.DataSource = this.itemsSIBindingSource;
            this.SiDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SiDGV.Name = "SiDGV";
            this.SiDGV.Size = new System.Drawing.Size(400, 300);
            this.SiDGV.Visible = false;
            this.SiDGV.MouseLeave += new System.EventHandler(this.SelectionDGV_MouseLeave);
            // 
            // PhyHostDGV_CheckVisible
            // 
            this.PhyHostDGV_CheckVisible.DataPropertyName = "CheckVisible";
            resources.ApplyResources(this.PhyHostDGV_CheckVisible, "PhyHostDGV_CheckVisible");
            this.PhyHostDGV_CheckVisible.Name = "PhyHostDGV_CheckVisible";
            // 
            // PhyHostDGV_HostName
            // 
            this.PhyHostDGV_HostName.DataPropertyName = "HostName";
            resources.ApplyResources(this.PhyHostDGV_HostName, "PhyHostDGV_HostName");
            this.PhyHostDGV_HostName.Name = "PhyHostDGV_HostName";
            // 
            // PhyHostDGV_FreeName
            // 
            this.PhyHostDGV_FreeName.DataPropertyName = "FreeName";
            resources.ApplyResources(this.PhyHostDGV_FreeName, "PhyHostDGV_FreeName");
            this.PhyHostDGV_FreeName.Name = "PhyHostDGV_FreeName";
            // 
            // PhyHostDGV_Device
            // 
            this.PhyHostDGV_Device.DataPropertyName = "Device";
            resources.ApplyResources(this.PhyHostDGV_Device, "PhyHostDGV_Device");
            this.PhyHostDGV_Device.Name = "PhyHostDGV_Device";
            // 
            // PhyHostDGV_UsedEnvironment
            // 
            this.PhyHostDGV_UsedEnvironment.DataPropertyName = "UsedEnvironment";
            resources.ApplyResources(this.PhyHostDGV_UsedEnvironment, "PhyHostDGV_UsedEnvironment");
            this.PhyHostDGV_UsedEnvironment.Name = "PhyHostDGV_UsedEnvironment";
            // 
            // PhyHostDGV_UsedVrfEnvironment
            // 
            this.PhyHostDGV_UsedVrfEnvironment.DataPropertyName = "UsedVrfEnvironment";
            resources.ApplyResources(this.PhyHostDGV_UsedVrfEnvironment, "PhyHostDGV_UsedVrfEnvironment");
            this.PhyHostDGV_UsedVrfEnvironment.Name = "PhyHostDGV_UsedVrfEnvironment";
            // 
            // Note_phyhostdgv
            // 
            this.Note_phyhostdgv.DataPropertyName = "Note";
            resources.ApplyResources(this.Note_phyhostdgv, "Note_phyhostdgv");
            this.Note_phyhostdgv.Name = "Note_phyhostdgv";
            // 
            // PhyHostDGV_ID
            // 
            this.PhyHostDGV_ID.DataPropertyName = "ID";
            resources.ApplyResources(this.PhyHostDGV_ID, "PhyHostDGV_ID");
            this.PhyHostDGV_ID.Name = "PhyHostDGV_ID";
            this.PhyHostDGV_ID.Visible = false;
            // 
            // PhyHostDGV_Update
            // 
            this.PhyHostDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.PhyHostDGV_Update, "PhyHostDGV_Update");
            this.PhyHostDGV_Update.Name = "PhyHostDGV_Update";
            this.PhyHostDGV_Update.Visible = false;
            // 
            // PhyHostDGV_Flag
            // 
            this.PhyHostDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.PhyHostDGV_Flag, "PhyHostDGV_Flag");
            this.PhyHostDGV_Flag.Name = "PhyHostDGV_Flag";
            this.PhyHostDGV_Flag.Visible = false;
            // 
            // PhyHostDGV_Filter
            // 
            this.PhyHostDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.PhyHostDGV_Filter, "PhyHostDGV_Filter");
            this.PhyHostDGV_Filter.Name = "PhyHostDGV_Filter";
            this.PhyHostDGV_Filter.Visible = false;
            // 
            // PhyHostDGV
            // 
            this.PhyHostDGV.AllowUserToAddRows = false;
            this.PhyHostDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.PhyHostDGV_CheckVisible,
                        this.PhyHostDGV_HostName,
                        this.PhyHostDGV_FreeName,
                        this.PhyHostDGV_Device,
                        this.PhyHostDGV_UsedEnvironment,
                        this.PhyHostDGV_UsedVrfEnvironment,
                        this.Note_phyhostdgv,
                        this.PhyHostDGV_ID,
                        this.PhyHostDGV_Update,
                        this.PhyHostDGV_Flag,
                        this.PhyHostDGV_Filter});
            this.PhyHostDGV.DataSource = this.itemsHostDLBindingSource1;
            this.PhyHostDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PhyHostDGV.Name = "PhyHostDGV";
            this.PhyHostDGV.Size = new System.Drawing.Size(400, 300);
            this.PhyHostDGV.Visible = false;
            this.PhyHostDGV.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DGV_MouseUp);
            // 
            // DeviceName_PhyDeviceDGV
            // 
            this.DeviceName_PhyDeviceDGV.DataPropertyName = "DeviceName";
            resources.ApplyResources(this.DeviceName_PhyDeviceDGV, "DeviceName_PhyDeviceDGV");
            this.DeviceName_PhyDeviceDGV.Name = "DeviceName_PhyDeviceDGV";
            // 
            // PhyDeviceDGV_Update
            // 
            this.PhyDeviceDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.PhyDeviceDGV_Update, "PhyDeviceDGV_Update");
            this.PhyDeviceDGV_Update.Name = "PhyDeviceDGV_Update";
            this.PhyDeviceDGV_Update.Visible = false;
            // 
            // PhyDeviceDGV_Flag
            // 
            this.PhyDeviceDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.PhyDeviceDGV_Flag, "PhyDeviceDGV_Flag");
            this.PhyDeviceDGV_Flag.Name = "PhyDeviceDGV_Flag";
            this.PhyDeviceDGV_Flag.Visible = false;
            // 
            // PhyDeviceDGV_Filter
            // 
            this.PhyDeviceDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.PhyDeviceDGV_Filter, "PhyDeviceDGV_Filter");
            this.PhyDeviceDGV_Filter.Name = "PhyDeviceDGV_Filter";
            this.PhyDeviceDGV_Filter.Visible = false;
            // 
            // PhyDeviceDGV
            // 
            this.PhyDeviceDGV.AllowUserToAddRows = false;
            this.PhyDeviceDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.DeviceName_PhyDeviceDGV,
                        this.PhyDeviceDGV_Update,
                        this.PhyDeviceDGV_Flag,
                        this.PhyDeviceDGV_Filter});
            this.PhyDeviceDGV.DataSource = this.itemsDeviceBindingSource1;
            this.PhyDeviceDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PhyDeviceDGV.Name = "PhyDeviceDGV";
            this.PhyDeviceDGV.Size = new System.Drawing.Size(400, 300);
            this.PhyDeviceDGV.Visible = false;
            this.PhyDeviceDGV.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DGV_MouseUp);
            // 
            // MenuVrfDGV_CheckVisible
            // 
            this.MenuVrfDGV_CheckVisible.DataPropertyName = "CheckVisible";
            resources.ApplyResources(this.MenuVrfDGV_CheckVisible, "MenuVrfDGV_CheckVisible");
            this.MenuVrfDGV_CheckVisible.Name = "MenuVrfDGV_CheckVisible";
            // 
            // LogHostDGV_HostName
            // 
            this.LogHostDGV_HostName.DataPropertyName = "HostName";
            resources.ApplyResources(this.LogHostDGV_HostName, "LogHostDGV_HostName");
            this.LogHostDGV_HostName.Name = "LogHostDGV_HostName";
            // 
            // LogHostDGV_FreeName
            // 
            this.LogHostDGV_FreeName.DataPropertyName = "FreeName";
            resources.ApplyResources(this.LogHostDGV_FreeName, "LogHostDGV_FreeName");
            this.LogHostDGV_FreeName.Name = "LogHostDGV_FreeName";
            // 
            // MenuVrfDGV_VrfName
            // 
            this.MenuVrfDGV_VrfName.DataPropertyName = "VrfName";
            resources.ApplyResources(this.MenuVrfDGV_VrfName, "MenuVrfDGV_VrfName");
            this.MenuVrfDGV_VrfName.Name = "MenuVrfDGV_VrfName";
            // 
            // log_menuhostdgv_IsInPhycalTopology
            // 
            this.log_menuhostdgv_IsInPhycalTopology.DataPropertyName = "IsInPhycalTopology";
            resources.ApplyResources(this.log_menuhostdgv_IsInPhycalTopology, "log_menuhostdgv_IsInPhycalTopology");
            this.log_menuhostdgv_IsInPhycalTopology.Name = "log_menuhostdgv_IsInPhycalTopology";
            // 
            // logmenudgv_Note
            // 
            this.logmenudgv_Note.DataPropertyName = "Note";
            resources.ApplyResources(this.logmenudgv_Note, "logmenudgv_Note");
            this.logmenudgv_Note.Name = "logmenudgv_Note";
            // 
            // LogHostDGV_ID
            // 
            this.LogHostDGV_ID.DataPropertyName = "ID";
            resources.ApplyResources(this.LogHostDGV_ID, "LogHostDGV_ID");
            this.LogHostDGV_ID.Name = "LogHostDGV_ID";
            this.LogHostDGV_ID.Visible = false;
            // 
            // LogHostDGV_Update
            // 
            this.LogHostDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.LogHostDGV_Update, "LogHostDGV_Update");
            this.LogHostDGV_Update.Name = "LogHostDGV_Update";
            this.LogHostDGV_Update.Visible = false;
            // 
            // LogHostDGV_Flag
            // 
            this.LogHostDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.LogHostDGV_Flag, "LogHostDGV_Flag");
            this.LogHostDGV_Flag.Name = "LogHostDGV_Flag";
            this.LogHostDGV_Flag.Visible = false;
            // 
            // LogHostDGV_Filter
            // 
            this.LogHostDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.LogHostDGV_Filter, "LogHostDGV_Filter");
            this.LogHostDGV_Filter.Name = "LogHostDGV_Filter";
            this.LogHostDGV_Filter.Visible = false;
            // 
            // LogHostDGV
            // 
            this.LogHostDGV.AllowUserToAddRows = false;
            this.LogHostDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.MenuVrfDGV_CheckVisible,
                        this.LogHostDGV_HostName,
                        this.LogHostDGV_FreeName,
                        this.MenuVrfDGV_VrfName,
                        this.log_menuhostdgv_IsInPhycalTopology,
                        this.logmenudgv_Note,
                        this.LogHostDGV_ID,
                        this.LogHostDGV_Update,
                        this.LogHostDGV_Flag,
                        this.LogHostDGV_Filter});
            this.LogHostDGV.DataSource = this.itemsVRFBindingSource;
            this.LogHostDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogHostDGV.Name = "LogHostDGV";
            this.LogHostDGV.Size = new System.Drawing.Size(400, 300);
            this.LogHostDGV.Visible = false;
            this.LogHostDGV.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DGV_MouseUp);
            // 
            // LogDeviceDGV_DeviceName
            // 
            this.LogDeviceDGV_DeviceName.DataPropertyName = "DeviceName";
            resources.ApplyResources(this.LogDeviceDGV_DeviceName, "LogDeviceDGV_DeviceName");
            this.LogDeviceDGV_DeviceName.Name = "LogDeviceDGV_DeviceName";
            // 
            // LogDeviceDGV_Update
            // 
            this.LogDeviceDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.LogDeviceDGV_Update, "LogDeviceDGV_Update");
            this.LogDeviceDGV_Update.Name = "LogDeviceDGV_Update";
            this.LogDeviceDGV_Update.Visible = false;
            // 
            // LogDeviceDGV_Flag
            // 
            this.LogDeviceDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.LogDeviceDGV_Flag, "LogDeviceDGV_Flag");
            this.LogDeviceDGV_Flag.Name = "LogDeviceDGV_Flag";
            this.LogDeviceDGV_Flag.Visible = false;
            // 
            // LogDeviceDGV_Filter
            // 
            this.LogDeviceDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.LogDeviceDGV_Filter, "LogDeviceDGV_Filter");
            this.LogDeviceDGV_Filter.Name = "LogDeviceDGV_Filter";
            this.LogDeviceDGV_Filter.Visible = false;
            // 
            // LogDeviceDGV
            // 
            this.LogDeviceDGV.AllowUserToAddRows = false;
            this.LogDeviceDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.LogDeviceDGV_DeviceName,
                        this.LogDeviceDGV_Update,
                        this.LogDeviceDGV_Flag,
                        this.LogDeviceDGV_Filter});
            this.LogDeviceDGV.DataSource = this.itemsDeviceBindingSource2;
            this.LogDeviceDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogDeviceDGV.Name = "LogDeviceDGV";
            this.LogDeviceDGV.Size = new System.Drawing.Size(400, 300);
            this.LogDeviceDGV.Visible = false;
            this.LogDeviceDGV.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DGV_MouseUp);
            // 
            // MenuSegDGV_CheckVisible
            // 
            this.MenuSegDGV_CheckVisible.DataPropertyName = "CheckVisible";
            resources.ApplyResources(this.MenuSegDGV_CheckVisible, "MenuSegDGV_CheckVisible");
            this.MenuSegDGV_CheckVisible.Name = "MenuSegDGV_CheckVisible";
            // 
            // LogSegDGV_NetAddress
            // 
            this.LogSegDGV_NetAddress.DataPropertyName = "NetAddress";
            resources.ApplyResources(this.LogSegDGV_NetAddress, "LogSegDGV_NetAddress");
            this.LogSegDGV_NetAddress.Name = "LogSegDGV_NetAddress";
            // 
            // LogSegDGV_Len
            // 
            this.LogSegDGV_Len.DataPropertyName = "Len";
            resources.ApplyResources(this.LogSegDGV_Len, "LogSegDGV_Len");
            this.LogSegDGV_Len.Name = "LogSegDGV_Len";
            // 
            // LogSegDGV_v6NetAddress
            // 
            this.LogSegDGV_v6NetAddress.DataPropertyName = "v6NetAddress";
            resources.ApplyResources(this.LogSegDGV_v6NetAddress, "LogSegDGV_v6NetAddress");
            this.LogSegDGV_v6NetAddress.Name = "LogSegDGV_v6NetAddress";
            // 
            // LogSegDGV_v6Len
            // 
            this.LogSegDGV_v6Len.DataPropertyName = "v6Len";
            resources.ApplyResources(this.LogSegDGV_v6Len, "LogSegDGV_v6Len");
            this.LogSegDGV_v6Len.Name = "LogSegDGV_v6Len";
            // 
            // LogSegDGV_ID
            // 
            this.LogSegDGV_ID.DataPropertyName = "ID";
            resources.ApplyResources(this.LogSegDGV_ID, "LogSegDGV_ID");
            this.LogSegDGV_ID.Name = "LogSegDGV_ID";
            this.LogSegDGV_ID.Visible = false;
            // 
            // LogSegDGV_Update
            // 
            this.LogSegDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.LogSegDGV_Update, "LogSegDGV_Update");
            this.LogSegDGV_Update.Name = "LogSegDGV_Update";
            this.LogSegDGV_Update.Visible = false;
            // 
            // LogSegDGV_Flag
            // 
            this.LogSegDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.LogSegDGV_Flag, "LogSegDGV_Flag");
            this.LogSegDGV_Flag.Name = "LogSegDGV_Flag";
            this.LogSegDGV_Flag.Visible = false;
            // 
            // LogSegDGV_Filter
            // 
            this.LogSegDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.LogSegDGV_Filter, "LogSegDGV_Filter");
            this.LogSegDGV_Filter.Name = "LogSegDGV_Filter";
            this.LogSegDGV_Filter.Visible = false;
            // 
            // LogSegDGV
            // 
            this.LogSegDGV.AllowUserToAddRows = false;
            this.LogSegDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.MenuSegDGV_CheckVisible,
                        this.LogSegDGV_NetAddress,
                        this.LogSegDGV_Len,
                        this.LogSegDGV_v6NetAddress,
                        this.LogSegDGV_v6Len,
                        this.LogSegDGV_ID,
                        this.LogSegDGV_Update,
                        this.LogSegDGV_Flag,
                        this.LogSegDGV_Filter});
            this.LogSegDGV.DataSource = this.itemsSegDLBindingSource1;
            this.LogSegDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogSegDGV.Name = "LogSegDGV";
            this.LogSegDGV.Size = new System.Drawing.Size(400, 300);
            this.LogSegDGV.Visible = false;
            // 
            // display_RoutingDGV
            // 
            this.display_RoutingDGV.DataPropertyName = "Display";
            resources.ApplyResources(this.display_RoutingDGV, "display_RoutingDGV");
            this.display_RoutingDGV.Name = "display_RoutingDGV";
            // 
            // protocol_RoutingDGV
            // 
            this.protocol_RoutingDGV.DataPropertyName = "Protocol";
            resources.ApplyResources(this.protocol_RoutingDGV, "protocol_RoutingDGV");
            this.protocol_RoutingDGV.Name = "protocol_RoutingDGV";
            // 
            // aD_RoutingDGV
            // 
            this.aD_RoutingDGV.DataPropertyName = "AD";
            resources.ApplyResources(this.aD_RoutingDGV, "aD_RoutingDGV");
            this.aD_RoutingDGV.Name = "aD_RoutingDGV";
            // 
            // Color_RoutingDGV
            // 
            this.Color_RoutingDGV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.Color_RoutingDGV, "Color_RoutingDGV");
            this.Color_RoutingDGV.Name = "Color_RoutingDGV";
            // 
            // colorInt_RoutingDGV
            // 
            this.colorInt_RoutingDGV.DataPropertyName = "colorInt";
            resources.ApplyResources(this.colorInt_RoutingDGV, "colorInt_RoutingDGV");
            this.colorInt_RoutingDGV.Name = "colorInt_RoutingDGV";
            this.colorInt_RoutingDGV.Visible = false;
            // 
            // ID_RoutingDGV
            // 
            this.ID_RoutingDGV.DataPropertyName = "ID";
            resources.ApplyResources(this.ID_RoutingDGV, "ID_RoutingDGV");
            this.ID_RoutingDGV.Name = "ID_RoutingDGV";
            this.ID_RoutingDGV.Visible = false;
            // 
            // update_RoutingDGV
            // 
            this.update_RoutingDGV.DataPropertyName = "Update";
            resources.ApplyResources(this.update_RoutingDGV, "update_RoutingDGV");
            this.update_RoutingDGV.Name = "update_RoutingDGV";
            this.update_RoutingDGV.Visible = false;
            // 
            // flag_RoutingDGV
            // 
            this.flag_RoutingDGV.DataPropertyName = "Flag";
            resources.ApplyResources(this.flag_RoutingDGV, "flag_RoutingDGV");
            this.flag_RoutingDGV.Name = "flag_RoutingDGV";
            this.flag_RoutingDGV.Visible = false;
            // 
            // filter_RoutingDGV
            // 
            this.filter_RoutingDGV.DataPropertyName = "Filter";
            resources.ApplyResources(this.filter_RoutingDGV, "filter_RoutingDGV");
            this.filter_RoutingDGV.Name = "filter_RoutingDGV";
            this.filter_RoutingDGV.Visible = false;
            // 
            // RoutingDGV
            // 
            this.RoutingDGV.AllowUserToAddRows = false;
            this.RoutingDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.display_RoutingDGV,
                        this.protocol_RoutingDGV,
                        this.aD_RoutingDGV,
                        this.Color_RoutingDGV,
                        this.colorInt_RoutingDGV,
                        this.ID_RoutingDGV,
                        this.update_RoutingDGV,
                        this.flag_RoutingDGV,
                        this.filter_RoutingDGV});
            this.RoutingDGV.DataSource = this.ItemsRoutingBindingSource;
            this.RoutingDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RoutingDGV.Name = "RoutingDGV";
            this.RoutingDGV.Size = new System.Drawing.Size(400, 300);
            this.RoutingDGV.Visible = false;
            // 
            // SiPhyHostDGV_Check
            // 
            this.SiPhyHostDGV_Check.DataPropertyName = "CheckSiVisible";
            resources.ApplyResources(this.SiPhyHostDGV_Check, "SiPhyHostDGV_Check");
            this.SiPhyHostDGV_Check.Name = "SiPhyHostDGV_Check";
            // 
            // SiPhyHostDGV_HostName
            // 
            this.SiPhyHostDGV_HostName.DataPropertyName = "HostName";
            resources.ApplyResources(this.SiPhyHostDGV_HostName, "SiPhyHostDGV_HostName");
            this.SiPhyHostDGV_HostName.Name = "SiPhyHostDGV_HostName";
            // 
            // SiPhyHostDGV_FreeName
            // 
            this.SiPhyHostDGV_FreeName.DataPropertyName = "FreeName";
            resources.ApplyResources(this.SiPhyHostDGV_FreeName, "SiPhyHostDGV_FreeName");
            this.SiPhyHostDGV_FreeName.Name = "SiPhyHostDGV_FreeName";
            // 
            // SiPhyHostDGV_Update
            // 
            this.SiPhyHostDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.SiPhyHostDGV_Update, "SiPhyHostDGV_Update");
            this.SiPhyHostDGV_Update.Name = "SiPhyHostDGV_Update";
            this.SiPhyHostDGV_Update.Visible = false;
            // 
            // SiPhyHostDGV_Flag
            // 
            this.SiPhyHostDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.SiPhyHostDGV_Flag, "SiPhyHostDGV_Flag");
            this.SiPhyHostDGV_Flag.Name = "SiPhyHostDGV_Flag";
            this.SiPhyHostDGV_Flag.Visible = false;
            // 
            // SiPhyHostDGV_Filter
            // 
            this.SiPhyHostDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.SiPhyHostDGV_Filter, "SiPhyHostDGV_Filter");
            this.SiPhyHostDGV_Filter.Name = "SiPhyHostDGV_Filter";
            this.SiPhyHostDGV_Filter.Visible = false;
            // 
            // SiPhyHostDGV
            // 
            this.SiPhyHostDGV.AllowUserToAddRows = false;
            this.SiPhyHostDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.SiPhyHostDGV_Check,
                        this.SiPhyHostDGV_HostName,
                        this.SiPhyHostDGV_FreeName,
                        this.SiPhyHostDGV_Update,
                        this.SiPhyHostDGV_Flag,
                        this.SiPhyHostDGV_Filter});
            this.SiPhyHostDGV.DataSource = this.itemsHostDLBindingSource2;
            this.SiPhyHostDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SiPhyHostDGV.Name = "SiPhyHostDGV";
            this.SiPhyHostDGV.Size = new System.Drawing.Size(400, 300);
            this.SiPhyHostDGV.Visible = false;
            // 
            // SiLogDGV_CheckVisible
            // 
            this.SiLogDGV_CheckVisible.DataPropertyName = "CheckSiVisible";
            resources.ApplyResources(this.SiLogDGV_CheckVisible, "SiLogDGV_CheckVisible");
            this.SiLogDGV_CheckVisible.Name = "SiLogDGV_CheckVisible";
            // 
            // SiLogHostDGV_HostName
            // 
            this.SiLogHostDGV_HostName.DataPropertyName = "HostName";
            resources.ApplyResources(this.SiLogHostDGV_HostName, "SiLogHostDGV_HostName");
            this.SiLogHostDGV_HostName.Name = "SiLogHostDGV_HostName";
            // 
            // SiLogHostDGV_FreeName
            // 
            this.SiLogHostDGV_FreeName.DataPropertyName = "FreeName";
            resources.ApplyResources(this.SiLogHostDGV_FreeName, "SiLogHostDGV_FreeName");
            this.SiLogHostDGV_FreeName.Name = "SiLogHostDGV_FreeName";
            // 
            // SiLogHostDGV_VrfName
            // 
            this.SiLogHostDGV_VrfName.DataPropertyName = "VrfName";
            resources.ApplyResources(this.SiLogHostDGV_VrfName, "SiLogHostDGV_VrfName");
            this.SiLogHostDGV_VrfName.Name = "SiLogHostDGV_VrfName";
            // 
            // SiLogHostDGV_Update
            // 
            this.SiLogHostDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.SiLogHostDGV_Update, "SiLogHostDGV_Update");
            this.SiLogHostDGV_Update.Name = "SiLogHostDGV_Update";
            this.SiLogHostDGV_Update.Visible = false;
            // 
            // SiLogHostDGV_Flag
            // 
            this.SiLogHostDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.SiLogHostDGV_Flag, "SiLogHostDGV_Flag");
            this.SiLogHostDGV_Flag.Name = "SiLogHostDGV_Flag";
            this.SiLogHostDGV_Flag.Visible = false;
            // 
            // SiLogHostDGV_Filter
            // 
            this.SiLogHostDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.SiLogHostDGV_Filter, "SiLogHostDGV_Filter");
            this.SiLogHostDGV_Filter.Name = "SiLogHostDGV_Filter";
            this.SiLogHostDGV_Filter.Visible = false;
            // 
            // SiLogHostDGV
            // 
            this.SiLogHostDGV.AllowUserToAddRows = false;
            this.SiLogHostDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.SiLogDGV_CheckVisible,
                        this.SiLogHostDGV_HostName,
                        this.SiLogHostDGV_FreeName,
                        this.SiLogHostDGV_VrfName,
                        this.SiLogHostDGV_Update,
                        this.SiLogHostDGV_Flag,
                        this.SiLogHostDGV_Filter});
            this.SiLogHostDGV.DataSource = this.itemsVRFBindingSource1;
            this.SiLogHostDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SiLogHostDGV.Name = "SiLogHostDGV";
            this.SiLogHostDGV.Size = new System.Drawing.Size(400, 300);
            this.SiLogHostDGV.Visible = false;
            // 
            // SiSegDGV_CheckSiVisible
            // 
            this.SiSegDGV_CheckSiVisible.DataPropertyName = "CheckSiVisible";
            resources.ApplyResources(this.SiSegDGV_CheckSiVisible, "SiSegDGV_CheckSiVisible");
            this.SiSegDGV_CheckSiVisible.Name = "SiSegDGV_CheckSiVisible";
            // 
            // SiSegDGV_NetAddress
            // 
            this.SiSegDGV_NetAddress.DataPropertyName = "NetAddress";
            resources.ApplyResources(this.SiSegDGV_NetAddress, "SiSegDGV_NetAddress");
            this.SiSegDGV_NetAddress.Name = "SiSegDGV_NetAddress";
            // 
            // SiSegDGV_Len
            // 
            this.SiSegDGV_Len.DataPropertyName = "Len";
            resources.ApplyResources(this.SiSegDGV_Len, "SiSegDGV_Len");
            this.SiSegDGV_Len.Name = "SiSegDGV_Len";
            // 
            // SiSegDGV_Description
            // 
            this.SiSegDGV_Description.DataPropertyName = "Description";
            resources.ApplyResources(this.SiSegDGV_Description, "SiSegDGV_Description");
            this.SiSegDGV_Description.Name = "SiSegDGV_Description";
            // 
            // SiSegDGV_Vlan
            // 
            this.SiSegDGV_Vlan.DataPropertyName = "Vlan";
            resources.ApplyResources(this.SiSegDGV_Vlan, "SiSegDGV_Vlan");
            this.SiSegDGV_Vlan.Name = "SiSegDGV_Vlan";
            // 
            // SiSegDGV_ID
            // 
            this.SiSegDGV_ID.DataPropertyName = "ID";
            resources.ApplyResources(this.SiSegDGV_ID, "SiSegDGV_ID");
            this.SiSegDGV_ID.Name = "SiSegDGV_ID";
            this.SiSegDGV_ID.Visible = false;
            // 
            // SiSegDGV_Update
            // 
            this.SiSegDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.SiSegDGV_Update, "SiSegDGV_Update");
            this.SiSegDGV_Update.Name = "SiSegDGV_Update";
            this.SiSegDGV_Update.Visible = false;
            // 
            // SiSegDGV_Flag
            // 
            this.SiSegDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.SiSegDGV_Flag, "SiSegDGV_Flag");
            this.SiSegDGV_Flag.Name = "SiSegDGV_Flag";
            this.SiSegDGV_Flag.Visible = false;
            // 
            // SiSegDGV_Filter
            // 
            this.SiSegDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.SiSegDGV_Filter, "SiSegDGV_Filter");
            this.SiSegDGV_Filter.Name = "SiSegDGV_Filter";
            this.SiSegDGV_Filter.Visible = false;
            // 
            // SiSegDGV
            // 
            this.SiSegDGV.AllowUserToAddRows = false;
            this.SiSegDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.SiSegDGV_CheckSiVisible,
                        this.SiSegDGV_NetAddress,
                        this.SiSegDGV_Len,
                        this.SiSegDGV_Description,
                        this.SiSegDGV_Vlan,
                        this.SiSegDGV_ID,
                        this.SiSegDGV_Update,
                        this.SiSegDGV_Flag,
                        this.SiSegDGV_Filter});
            this.SiSegDGV.DataSource = this.itemsSegDLBindingSource2;
            this.SiSegDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SiSegDGV.Name = "SiSegDGV";
            this.SiSegDGV.Size = new System.Drawing.Size(400, 300);
            this.SiSegDGV.Visible = false;
            // 
            // Display_SiRouteDGV
            // 
            this.Display_SiRouteDGV.DataPropertyName = "Display";
            resources.ApplyResources(this.Display_SiRouteDGV, "Display_SiRouteDGV");
            this.Display_SiRouteDGV.Name = "Display_SiRouteDGV";
            // 
            // protocol_SiRouteDGV
            // 
            this.protocol_SiRouteDGV.DataPropertyName = "Protocol";
            resources.ApplyResources(this.protocol_SiRouteDGV, "protocol_SiRouteDGV");
            this.protocol_SiRouteDGV.Name = "protocol_SiRouteDGV";
            // 
            // aD_SiRouteDGV
            // 
            this.aD_SiRouteDGV.DataPropertyName = "AD";
            resources.ApplyResources(this.aD_SiRouteDGV, "aD_SiRouteDGV");
            this.aD_SiRouteDGV.Name = "aD_SiRouteDGV";
            // 
            // Color_SiRouteDGV
            // 
            this.Color_SiRouteDGV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.Color_SiRouteDGV, "Color_SiRouteDGV");
            this.Color_SiRouteDGV.Name = "Color_SiRouteDGV";
            // 
            // colorInt_SiRouteDGV
            // 
            this.colorInt_SiRouteDGV.DataPropertyName = "colorInt";
            resources.ApplyResources(this.colorInt_SiRouteDGV, "colorInt_SiRouteDGV");
            this.colorInt_SiRouteDGV.Name = "colorInt_SiRouteDGV";
            this.colorInt_SiRouteDGV.Visible = false;
            // 
            // iD_SiRouteDGV
            // 
            this.iD_SiRouteDGV.DataPropertyName = "ID";
            resources.ApplyResources(this.iD_SiRouteDGV, "iD_SiRouteDGV");
            this.iD_SiRouteDGV.Name = "iD_SiRouteDGV";
            this.iD_SiRouteDGV.Visible = false;
            // 
            // update_SiRouteDGV
            // 
            this.update_SiRouteDGV.DataPropertyName = "Update";
            resources.ApplyResources(this.update_SiRouteDGV, "update_SiRouteDGV");
            this.update_SiRouteDGV.Name = "update_SiRouteDGV";
            this.update_SiRouteDGV.Visible = false;
            // 
            // flag_SiRouteDGV
            // 
            this.flag_SiRouteDGV.DataPropertyName = "Flag";
            resources.ApplyResources(this.flag_SiRouteDGV, "flag_SiRouteDGV");
            this.flag_SiRouteDGV.Name = "flag_SiRouteDGV";
            this.flag_SiRouteDGV.Visible = false;
            // 
            // filter_SiRouteDGV
            // 
            this.filter_SiRouteDGV.DataPropertyName = "Filter";
            resources.ApplyResources(this.filter_SiRouteDGV, "filter_SiRouteDGV");
            this.filter_SiRouteDGV.Name = "filter_SiRouteDGV";
            this.filter_SiRouteDGV.Visible = false;
            // 
            // SiRouteDGV
            // 
            this.SiRouteDGV.AllowUserToAddRows = false;
            this.SiRouteDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.Display_SiRouteDGV,
                        this.protocol_SiRouteDGV,
                        this.aD_SiRouteDGV,
                        this.Color_SiRouteDGV,
                        this.colorInt_SiRouteDGV,
                        this.iD_SiRouteDGV,
                        this.update_SiRouteDGV,
                        this.flag_SiRouteDGV,
                        this.filter_SiRouteDGV});
            this.SiRouteDGV.DataSource = this.ItemsRoutingBindingSource1;
            this.SiRouteDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SiRouteDGV.Name = "SiRouteDGV";
            this.SiRouteDGV.Size = new System.Drawing.Size(400, 300);
            this.SiRouteDGV.Visible = false;
            // 
            // DeviceName
            // 
            this.DeviceName.DataPropertyName = "DeviceName";
            resources.ApplyResources(this.DeviceName, "DeviceName");
            this.DeviceName.Name = "DeviceName";
            // 
            // DeviceDGV_Update
            // 
            this.DeviceDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.DeviceDGV_Update, "DeviceDGV_Update");
            this.DeviceDGV_Update.Name = "DeviceDGV_Update";
            this.DeviceDGV_Update.Visible = false;
            // 
            // DeviceDGV_Flag
            // 
            this.DeviceDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.DeviceDGV_Flag, "DeviceDGV_Flag");
            this.DeviceDGV_Flag.Name = "DeviceDGV_Flag";
            this.DeviceDGV_Flag.Visible = false;
            // 
            // DeviceDGV_Filter
            // 
            this.DeviceDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.DeviceDGV_Filter, "DeviceDGV_Filter");
            this.DeviceDGV_Filter.Name = "DeviceDGV_Filter";
            this.DeviceDGV_Filter.Visible = false;
            // 
            // DeviceDGV
            // 
            this.DeviceDGV.AllowUserToAddRows = false;
            this.DeviceDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.DeviceName,
                        this.DeviceDGV_Update,
                        this.DeviceDGV_Flag,
                        this.DeviceDGV_Filter});
            this.DeviceDGV.DataSource = this.itemsDeviceBindingSource;
            this.DeviceDGV.Dock = System.Windows.Forms.DockStyle.Left;
            this.DeviceDGV.Name = "DeviceDGV";
            this.DeviceDGV.Size = new System.Drawing.Size(400, 300);
            this.DeviceDGV.Width = 300;
            // 
            // PortName
            // 
            this.PortName.DataPropertyName = "PortName";
            resources.ApplyResources(this.PortName, "PortName");
            this.PortName.Name = "PortName";
            // 
            // DevicePortDGV_LineType1
            // 
            this.DevicePortDGV_LineType1.DataPropertyName = "LineType1";
            resources.ApplyResources(this.DevicePortDGV_LineType1, "DevicePortDGV_LineType1");
            this.DevicePortDGV_LineType1.Name = "DevicePortDGV_LineType1";
            // 
            // DevicePortDGV_Speed
            // 
            this.DevicePortDGV_Speed.DataPropertyName = "Speed";
            resources.ApplyResources(this.DevicePortDGV_Speed, "DevicePortDGV_Speed");
            this.DevicePortDGV_Speed.Name = "DevicePortDGV_Speed";
            // 
            // L1portID_deviceDGV
            // 
            this.L1portID_deviceDGV.DataPropertyName = "L1portID";
            resources.ApplyResources(this.L1portID_deviceDGV, "L1portID_deviceDGV");
            this.L1portID_deviceDGV.Name = "L1portID_deviceDGV";
            // 
            // DevicePortDGV_Note
            // 
            this.DevicePortDGV_Note.DataPropertyName = "Note";
            resources.ApplyResources(this.DevicePortDGV_Note, "DevicePortDGV_Note");
            this.DevicePortDGV_Note.Name = "DevicePortDGV_Note";
            // 
            // DeviceID
            // 
            this.DeviceID.DataPropertyName = "DeviceID";
            resources.ApplyResources(this.DeviceID, "DeviceID");
            this.DeviceID.Name = "DeviceID";
            this.DeviceID.Visible = false;
            // 
            // DevicePortDGV_Update
            // 
            this.DevicePortDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.DevicePortDGV_Update, "DevicePortDGV_Update");
            this.DevicePortDGV_Update.Name = "DevicePortDGV_Update";
            this.DevicePortDGV_Update.Visible = false;
            // 
            // DevicePortDGV_Flag
            // 
            this.DevicePortDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.DevicePortDGV_Flag, "DevicePortDGV_Flag");
            this.DevicePortDGV_Flag.Name = "DevicePortDGV_Flag";
            this.DevicePortDGV_Flag.Visible = false;
            // 
            // DevicePortDGV_Filter
            // 
            this.DevicePortDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.DevicePortDGV_Filter, "DevicePortDGV_Filter");
            this.DevicePortDGV_Filter.Name = "DevicePortDGV_Filter";
            this.DevicePortDGV_Filter.Visible = false;
            // 
            // DevicePortDGV
            // 
            this.DevicePortDGV.AllowUserToAddRows = false;
            this.DevicePortDGV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DevicePortDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.PortName,
                        this.DevicePortDGV_LineType1,
                        this.DevicePortDGV_Speed,
                        this.L1portID_deviceDGV,
                        this.DevicePortDGV_Note,
                        this.DeviceID,
                        this.DevicePortDGV_Update,
                        this.DevicePortDGV_Flag,
                        this.DevicePortDGV_Filter});
            this.DevicePortDGV.DataSource = this.itemsPortInfoBindingSource;
            this.DevicePortDGV.Location = new System.Drawing.Point(310, 110);
            this.DevicePortDGV.Name = "DevicePortDGV";
            this.DevicePortDGV.Size = new System.Drawing.Size(935, 520);
            this.DevicePortDGV.TabIndex = 5;
            // 
            // deviceName_ConfDeviceDGV
            // 
            this.deviceName_ConfDeviceDGV.DataPropertyName = "DeviceName";
            resources.ApplyResources(this.deviceName_ConfDeviceDGV, "deviceName_ConfDeviceDGV");
            this.deviceName_ConfDeviceDGV.Name = "deviceName_ConfDeviceDGV";
            // 
            // note_ConfDeviceDGV
            // 
            this.note_ConfDeviceDGV.DataPropertyName = "Note";
            resources.ApplyResources(this.note_ConfDeviceDGV, "note_ConfDeviceDGV");
            this.note_ConfDeviceDGV.Name = "note_ConfDeviceDGV";
            // 
            // ID_ConfDeviceDGV
            // 
            this.ID_ConfDeviceDGV.DataPropertyName = "ID";
            resources.ApplyResources(this.ID_ConfDeviceDGV, "ID_ConfDeviceDGV");
            this.ID_ConfDeviceDGV.Name = "ID_ConfDeviceDGV";
            this.ID_ConfDeviceDGV.Visible = false;
            // 
            // update_ConfDeviceDGV
            // 
            this.update_ConfDeviceDGV.DataPropertyName = "Update";
            resources.ApplyResources(this.update_ConfDeviceDGV, "update_ConfDeviceDGV");
            this.update_ConfDeviceDGV.Name = "update_ConfDeviceDGV";
            this.update_ConfDeviceDGV.Visible = false;
            // 
            // flag_ConfDeviceDGV
            // 
            this.flag_ConfDeviceDGV.DataPropertyName = "Flag";
            resources.ApplyResources(this.flag_ConfDeviceDGV, "flag_ConfDeviceDGV");
            this.flag_ConfDeviceDGV.Name = "flag_ConfDeviceDGV";
            this.flag_ConfDeviceDGV.Visible = false;
            // 
            // filter_ConfDeviceDGV
            // 
            this.filter_ConfDeviceDGV.DataPropertyName = "Filter";
            resources.ApplyResources(this.filter_ConfDeviceDGV, "filter_ConfDeviceDGV");
            this.filter_ConfDeviceDGV.Name = "filter_ConfDeviceDGV";
            this.filter_ConfDeviceDGV.Visible = false;
            // 
            // ConfDeviceDGV
            // 
            this.ConfDeviceDGV.AllowUserToAddRows = false;
            this.ConfDeviceDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.deviceName_ConfDeviceDGV,
                        this.note_ConfDeviceDGV,
                        this.ID_ConfDeviceDGV,
                        this.update_ConfDeviceDGV,
                        this.flag_ConfDeviceDGV,
                        this.filter_ConfDeviceDGV});
            this.ConfDeviceDGV.DataSource = this.itemsDeviceBindingSource3;
            this.ConfDeviceDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfDeviceDGV.Name = "ConfDeviceDGV";
            this.ConfDeviceDGV.Size = new System.Drawing.Size(400, 300);
            // 
            // shortName_PortDicDGV
            // 
            this.shortName_PortDicDGV.DataPropertyName = "ShortName";
            resources.ApplyResources(this.shortName_PortDicDGV, "shortName_PortDicDGV");
            this.shortName_PortDicDGV.Name = "shortName_PortDicDGV";
            // 
            // fullName_PortDicDGV
            // 
            this.fullName_PortDicDGV.DataPropertyName = "FullName";
            resources.ApplyResources(this.fullName_PortDicDGV, "fullName_PortDicDGV");
            this.fullName_PortDicDGV.Name = "fullName_PortDicDGV";
            // 
            // note_PortDicDGV
            // 
            this.note_PortDicDGV.DataPropertyName = "Note";
            resources.ApplyResources(this.note_PortDicDGV, "note_PortDicDGV");
            this.note_PortDicDGV.Name = "note_PortDicDGV";
            // 
            // update_PortDicDGV
            // 
            this.update_PortDicDGV.DataPropertyName = "Update";
            resources.ApplyResources(this.update_PortDicDGV, "update_PortDicDGV");
            this.update_PortDicDGV.Name = "update_PortDicDGV";
            this.update_PortDicDGV.Visible = false;
            // 
            // flag_PortDicDGV
            // 
            this.flag_PortDicDGV.DataPropertyName = "Flag";
            resources.ApplyResources(this.flag_PortDicDGV, "flag_PortDicDGV");
            this.flag_PortDicDGV.Name = "flag_PortDicDGV";
            this.flag_PortDicDGV.Visible = false;
            // 
            // filter_PortDicDGV
            // 
            this.filter_PortDicDGV.DataPropertyName = "Filter";
            resources.ApplyResources(this.filter_PortDicDGV, "filter_PortDicDGV");
            this.filter_PortDicDGV.Name = "filter_PortDicDGV";
            this.filter_PortDicDGV.Visible = false;
            // 
            // PortDicDGV
            // 
            this.PortDicDGV.AllowUserToAddRows = false;
            this.PortDicDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.shortName_PortDicDGV,
                        this.fullName_PortDicDGV,
                        this.note_PortDicDGV,
                        this.update_PortDicDGV,
                        this.flag_PortDicDGV,
                        this.filter_PortDicDGV});
            this.PortDicDGV.DataSource = this.itemsPortDicBindingSource;
            this.PortDicDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PortDicDGV.Name = "PortDicDGV";
            this.PortDicDGV.Size = new System.Drawing.Size(400, 300);
            // 
            // rackName_RackDGV
            // 
            this.rackName_RackDGV.DataPropertyName = "RackName";
            resources.ApplyResources(this.rackName_RackDGV, "rackName_RackDGV");
            this.rackName_RackDGV.Name = "rackName_RackDGV";
            // 
            // zipCode_RackDGV
            // 
            this.zipCode_RackDGV.DataPropertyName = "ZipCode";
            resources.ApplyResources(this.zipCode_RackDGV, "zipCode_RackDGV");
            this.zipCode_RackDGV.Name = "zipCode_RackDGV";
            // 
            // address_RackDGV
            // 
            this.address_RackDGV.DataPropertyName = "Address";
            resources.ApplyResources(this.address_RackDGV, "address_RackDGV");
            this.address_RackDGV.Name = "address_RackDGV";
            // 
            // building_RackDGV
            // 
            this.building_RackDGV.DataPropertyName = "Building";
            resources.ApplyResources(this.building_RackDGV, "building_RackDGV");
            this.building_RackDGV.Name = "building_RackDGV";
            // 
            // floor_RackDGV
            // 
            this.floor_RackDGV.DataPropertyName = "Floor";
            resources.ApplyResources(this.floor_RackDGV, "floor_RackDGV");
            this.floor_RackDGV.Name = "floor_RackDGV";
            // 
            // UnitCntForDGV_RackDGV
            // 
            this.UnitCntForDGV_RackDGV.DataPropertyName = "UnitCntForDGV";
            resources.ApplyResources(this.UnitCntForDGV_RackDGV, "UnitCntForDGV_RackDGV");
            this.UnitCntForDGV_RackDGV.Name = "UnitCntForDGV_RackDGV";
            // 
            // note_RackDGV
            // 
            this.note_RackDGV.DataPropertyName = "Note";
            resources.ApplyResources(this.note_RackDGV, "note_RackDGV");
            this.note_RackDGV.Name = "note_RackDGV";
            // 
            // update_RackDGV
            // 
            this.update_RackDGV.DataPropertyName = "Update";
            resources.ApplyResources(this.update_RackDGV, "update_RackDGV");
            this.update_RackDGV.Name = "update_RackDGV";
            this.update_RackDGV.Visible = false;
            // 
            // flag_RackDGV
            // 
            this.flag_RackDGV.DataPropertyName = "Flag";
            resources.ApplyResources(this.flag_RackDGV, "flag_RackDGV");
            this.flag_RackDGV.Name = "flag_RackDGV";
            this.flag_RackDGV.Visible = false;
            // 
            // filter_RackDGV
            // 
            this.filter_RackDGV.DataPropertyName = "Filter";
            resources.ApplyResources(this.filter_RackDGV, "filter_RackDGV");
            this.filter_RackDGV.Name = "filter_RackDGV";
            this.filter_RackDGV.Visible = false;
            // 
            // RackDGV
            // 
            this.RackDGV.AllowUserToAddRows = false;
            this.RackDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.rackName_RackDGV,
                        this.zipCode_RackDGV,
                        this.address_RackDGV,
                        this.building_RackDGV,
                        this.floor_RackDGV,
                        this.UnitCntForDGV_RackDGV,
                        this.note_RackDGV,
                        this.update_RackDGV,
                        this.flag_RackDGV,
                        this.filter_RackDGV});
            this.RackDGV.DataSource = this.itemsRackBindingSource;
            this.RackDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RackDGV.Name = "RackDGV";
            this.RackDGV.Size = new System.Drawing.Size(400, 300);
            // 
            // CheckIsDisplayRack_RakHostDGV
            // 
            this.CheckIsDisplayRack_RakHostDGV.DataPropertyName = "CheckIsDisplayRack";
            resources.ApplyResources(this.CheckIsDisplayRack_RakHostDGV, "CheckIsDisplayRack_RakHostDGV");
            this.CheckIsDisplayRack_RakHostDGV.Name = "CheckIsDisplayRack_RakHostDGV";
            // 
            // hostName_RackHostDGV
            // 
            this.hostName_RackHostDGV.DataPropertyName = "HostName";
            resources.ApplyResources(this.hostName_RackHostDGV, "hostName_RackHostDGV");
            this.hostName_RackHostDGV.Name = "hostName_RackHostDGV";
            // 
            // freeName_RackHostDGV
            // 
            this.freeName_RackHostDGV.DataPropertyName = "FreeName";
            resources.ApplyResources(this.freeName_RackHostDGV, "freeName_RackHostDGV");
            this.freeName_RackHostDGV.Name = "freeName_RackHostDGV";
            // 
            // device_RackHostDGV
            // 
            this.device_RackHostDGV.DataPropertyName = "Device";
            resources.ApplyResources(this.device_RackHostDGV, "device_RackHostDGV");
            this.device_RackHostDGV.Name = "device_RackHostDGV";
            // 
            // Rack
            // 
            this.Rack.DataPropertyName = "Rack";
            resources.ApplyResources(this.Rack, "Rack");
            this.Rack.Name = "Rack";
            // 
            // mountPosition_RackHostDGV
            // 
            this.mountPosition_RackHostDGV.DataPropertyName = "MountPosition";
            resources.ApplyResources(this.mountPosition_RackHostDGV, "mountPosition_RackHostDGV");
            this.mountPosition_RackHostDGV.Name = "mountPosition_RackHostDGV";
            // 
            // note_RackHostDGV
            // 
            this.note_RackHostDGV.DataPropertyName = "Note";
            resources.ApplyResources(this.note_RackHostDGV, "note_RackHostDGV");
            this.note_RackHostDGV.Name = "note_RackHostDGV";
            // 
            // iD_RackHostDGV
            // 
            this.iD_RackHostDGV.DataPropertyName = "ID";
            resources.ApplyResources(this.iD_RackHostDGV, "iD_RackHostDGV");
            this.iD_RackHostDGV.Name = "iD_RackHostDGV";
            this.iD_RackHostDGV.Visible = false;
            // 
            // update_RackHostDGV
            // 
            this.update_RackHostDGV.DataPropertyName = "Update";
            resources.ApplyResources(this.update_RackHostDGV, "update_RackHostDGV");
            this.update_RackHostDGV.Name = "update_RackHostDGV";
            this.update_RackHostDGV.Visible = false;
            // 
            // flag_RackHostDGV
            // 
            this.flag_RackHostDGV.DataPropertyName = "Flag";
            resources.ApplyResources(this.flag_RackHostDGV, "flag_RackHostDGV");
            this.flag_RackHostDGV.Name = "flag_RackHostDGV";
            this.flag_RackHostDGV.Visible = false;
            // 
            // filter_RackHostDGV
            // 
            this.filter_RackHostDGV.DataPropertyName = "Filter";
            resources.ApplyResources(this.filter_RackHostDGV, "filter_RackHostDGV");
            this.filter_RackHostDGV.Name = "filter_RackHostDGV";
            this.filter_RackHostDGV.Visible = false;
            // 
            // RackHostDGV
            // 
            this.RackHostDGV.AllowUserToAddRows = false;
            this.RackHostDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.CheckIsDisplayRack_RakHostDGV,
                        this.hostName_RackHostDGV,
                        this.freeName_RackHostDGV,
                        this.device_RackHostDGV,
                        this.Rack,
                        this.mountPosition_RackHostDGV,
                        this.note_RackHostDGV,
                        this.iD_RackHostDGV,
                        this.update_RackHostDGV,
                        this.flag_RackHostDGV,
                        this.filter_RackHostDGV});
            this.RackHostDGV.DataSource = this.itemsHostDLBindingSource3;
            this.RackHostDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RackHostDGV.Name = "RackHostDGV";
            this.RackHostDGV.Size = new System.Drawing.Size(400, 300);
            this.RackHostDGV.Visible = false;
            // 
            // ObjDGV_ObjType
            // 
            this.ObjDGV_ObjType.DataPropertyName = "ObjType";
            resources.ApplyResources(this.ObjDGV_ObjType, "ObjDGV_ObjType");
            this.ObjDGV_ObjType.Name = "ObjDGV_ObjType";
            // 
            // Corner
            // 
            this.Corner.DataPropertyName = "Corner";
            resources.ApplyResources(this.Corner, "Corner");
            this.Corner.Name = "Corner";
            // 
            // ObjColor
            // 
            this.ObjColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.ObjColor, "ObjColor");
            this.ObjColor.Name = "ObjColor";
            // 
            // FontColor
            // 
            this.FontColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.FontColor, "FontColor");
            this.FontColor.Name = "FontColor";
            // 
            // Grouping
            // 
            this.Grouping.DataPropertyName = "Grouping";
            resources.ApplyResources(this.Grouping, "Grouping");
            this.Grouping.Name = "Grouping";
            // 
            // ObjColorSave
            // 
            this.ObjColorSave.DataPropertyName = "ObjColorSave";
            resources.ApplyResources(this.ObjColorSave, "ObjColorSave");
            this.ObjColorSave.Name = "ObjColorSave";
            this.ObjColorSave.Visible = false;
            // 
            // ObjDGV_FontColorSave
            // 
            this.ObjDGV_FontColorSave.DataPropertyName = "FontColorSave";
            resources.ApplyResources(this.ObjDGV_FontColorSave, "ObjDGV_FontColorSave");
            this.ObjDGV_FontColorSave.Name = "ObjDGV_FontColorSave";
            this.ObjDGV_FontColorSave.Visible = false;
            // 
            // ObjDGV_Update
            // 
            this.ObjDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.ObjDGV_Update, "ObjDGV_Update");
            this.ObjDGV_Update.Name = "ObjDGV_Update";
            this.ObjDGV_Update.Visible = false;
            // 
            // ObjDGV_Flag
            // 
            this.ObjDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.ObjDGV_Flag, "ObjDGV_Flag");
            this.ObjDGV_Flag.Name = "ObjDGV_Flag";
            this.ObjDGV_Flag.Visible = false;
            // 
            // ObjDGV_Filter
            // 
            this.ObjDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.ObjDGV_Filter, "ObjDGV_Filter");
            this.ObjDGV_Filter.Name = "ObjDGV_Filter";
            this.ObjDGV_Filter.Visible = false;
            // 
            // ObjDGV
            // 
            this.ObjDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.ObjDGV_ObjType,
                        this.Corner,
                        this.ObjColor,
                        this.FontColor,
                        this.Grouping,
                        this.ObjColorSave,
                        this.ObjDGV_FontColorSave,
                        this.ObjDGV_Update,
                        this.ObjDGV_Flag,
                        this.ObjDGV_Filter});
            this.ObjDGV.DataSource = this.itemsObjectDLBindingSource;
            this.ObjDGV.Location = new System.Drawing.Point(6, 36);
            this.ObjDGV.Name = "ObjDGV";
            this.ObjDGV.Size = new System.Drawing.Size(1000, 215);
            this.ObjDGV.TabIndex = 1;
            this.ObjDGV.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellContentClick);
            // 
            // Category1
            // 
            this.Category1.DataPropertyName = "Category1";
            resources.ApplyResources(this.Category1, "Category1");
            this.Category1.Name = "Category1";
            // 
            // Category2
            // 
            this.Category2.DataPropertyName = "Category2";
            resources.ApplyResources(this.Category2, "Category2");
            this.Category2.Name = "Category2";
            // 
            // LineDGV_Speed
            // 
            this.LineDGV_Speed.DataPropertyName = "Speed";
            resources.ApplyResources(this.LineDGV_Speed, "LineDGV_Speed");
            this.LineDGV_Speed.Name = "LineDGV_Speed";
            // 
            // Weight
            // 
            this.Weight.DataPropertyName = "Weight";
            resources.ApplyResources(this.Weight, "Weight");
            this.Weight.Name = "Weight";
            // 
            // CableDGV_LineStyleSave
            // 
            this.CableDGV_LineStyleSave.DataPropertyName = "LineStyleSave";
            resources.ApplyResources(this.CableDGV_LineStyleSave, "CableDGV_LineStyleSave");
            this.CableDGV_LineStyleSave.Name = "CableDGV_LineStyleSave";
            // 
            // LineDGV_IsStack
            // 
            this.LineDGV_IsStack.DataPropertyName = "IsStack";
            resources.ApplyResources(this.LineDGV_IsStack, "LineDGV_IsStack");
            this.LineDGV_IsStack.Name = "LineDGV_IsStack";
            // 
            // LineDGV_Color
            // 
            this.LineDGV_Color.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.LineDGV_Color, "LineDGV_Color");
            this.LineDGV_Color.Name = "LineDGV_Color";
            // 
            // LineDGV_ColorSave
            // 
            this.LineDGV_ColorSave.DataPropertyName = "ColorSave";
            resources.ApplyResources(this.LineDGV_ColorSave, "LineDGV_ColorSave");
            this.LineDGV_ColorSave.Name = "LineDGV_ColorSave";
            this.LineDGV_ColorSave.Visible = false;
            // 
            // LineDGV_Update
            // 
            this.LineDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.LineDGV_Update, "LineDGV_Update");
            this.LineDGV_Update.Name = "LineDGV_Update";
            this.LineDGV_Update.Visible = false;
            // 
            // LineDGV_Flag
            // 
            this.LineDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.LineDGV_Flag, "LineDGV_Flag");
            this.LineDGV_Flag.Name = "LineDGV_Flag";
            this.LineDGV_Flag.Visible = false;
            // 
            // LineDGV_Filter
            // 
            this.LineDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.LineDGV_Filter, "LineDGV_Filter");
            this.LineDGV_Filter.Name = "LineDGV_Filter";
            this.LineDGV_Filter.Visible = false;
            // 
            // CableDGV
            // 
            this.CableDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.Category1,
                        this.Category2,
                        this.LineDGV_Speed,
                        this.Weight,
                        this.CableDGV_LineStyleSave,
                        this.LineDGV_IsStack,
                        this.LineDGV_Color,
                        this.LineDGV_ColorSave,
                        this.LineDGV_Update,
                        this.LineDGV_Flag,
                        this.LineDGV_Filter});
            this.CableDGV.DataSource = this.itemsCableDLBindingSource;
            this.CableDGV.Location = new System.Drawing.Point(6, 36);
            this.CableDGV.Name = "CableDGV";
            this.CableDGV.Size = new System.Drawing.Size(1000, 215);
            this.CableDGV.TabIndex = 1;
            this.CableDGV.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellContentClick);
            // 
            // LoginDGV_WaitProm
            // 
            this.LoginDGV_WaitProm.DataPropertyName = "WaitProm";
            resources.ApplyResources(this.LoginDGV_WaitProm, "LoginDGV_WaitProm");
            this.LoginDGV_WaitProm.Name = "LoginDGV_WaitProm";
            // 
            // LoginDGV_Type
            // 
            this.LoginDGV_Type.DataPropertyName = "Type";
            resources.ApplyResources(this.LoginDGV_Type, "LoginDGV_Type");
            this.LoginDGV_Type.Name = "LoginDGV_Type";
            // 
            // LoginDGV_SendProm
            // 
            this.LoginDGV_SendProm.DataPropertyName = "SendProm";
            resources.ApplyResources(this.LoginDGV_SendProm, "LoginDGV_SendProm");
            this.LoginDGV_SendProm.Name = "LoginDGV_SendProm";
            // 
            // LoginDGV_Update
            // 
            this.LoginDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.LoginDGV_Update, "LoginDGV_Update");
            this.LoginDGV_Update.Name = "LoginDGV_Update";
            this.LoginDGV_Update.Visible = false;
            // 
            // LoginDGV_Flag
            // 
            this.LoginDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.LoginDGV_Flag, "LoginDGV_Flag");
            this.LoginDGV_Flag.Name = "LoginDGV_Flag";
            this.LoginDGV_Flag.Visible = false;
            // 
            // LoginDGV_Filter
            // 
            this.LoginDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.LoginDGV_Filter, "LoginDGV_Filter");
            this.LoginDGV_Filter.Name = "LoginDGV_Filter";
            this.LoginDGV_Filter.Visible = false;
            // 
            // LoginDGV
            // 
            this.LoginDGV.AllowUserToAddRows = false;
            this.LoginDGV.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.LoginDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.LoginDGV_WaitProm,
                        this.LoginDGV_Type,
                        this.LoginDGV_SendProm,
                        this.LoginDGV_Update,
                        this.LoginDGV_Flag,
                        this.LoginDGV_Filter});
            this.LoginDGV.DataSource = this.BS_LoginDGV;
            this.LoginDGV.Location = new System.Drawing.Point(6, 18);
            this.LoginDGV.Name = "LoginDGV";
            this.LoginDGV.Size = new System.Drawing.Size(500, 120);
            this.LoginDGV.TabIndex = 0;
            // 
            // ConfDGV_WaitProm
            // 
            this.ConfDGV_WaitProm.DataPropertyName = "WaitProm";
            resources.ApplyResources(this.ConfDGV_WaitProm, "ConfDGV_WaitProm");
            this.ConfDGV_WaitProm.Name = "ConfDGV_WaitProm";
            // 
            // ConfDGV_Type
            // 
            this.ConfDGV_Type.DataPropertyName = "Type";
            resources.ApplyResources(this.ConfDGV_Type, "ConfDGV_Type");
            this.ConfDGV_Type.Name = "ConfDGV_Type";
            // 
            // ConfDGV_SendProm
            // 
            this.ConfDGV_SendProm.DataPropertyName = "SendProm";
            resources.ApplyResources(this.ConfDGV_SendProm, "ConfDGV_SendProm");
            this.ConfDGV_SendProm.Name = "ConfDGV_SendProm";
            // 
            // ConfDGV_Update
            // 
            this.ConfDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.ConfDGV_Update, "ConfDGV_Update");
            this.ConfDGV_Update.Name = "ConfDGV_Update";
            this.ConfDGV_Update.Visible = false;
            // 
            // ConfDGV_Flag
            // 
            this.ConfDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.ConfDGV_Flag, "ConfDGV_Flag");
            this.ConfDGV_Flag.Name = "ConfDGV_Flag";
            this.ConfDGV_Flag.Visible = false;
            // 
            // ConfDGV_Filter
            // 
            this.ConfDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.ConfDGV_Filter, "ConfDGV_Filter");
            this.ConfDGV_Filter.Name = "ConfDGV_Filter";
            this.ConfDGV_Filter.Visible = false;
            // 
            // ConfDGV
            // 
            this.ConfDGV.AllowUserToAddRows = false;
            this.ConfDGV.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ConfDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.ConfDGV_WaitProm,
                        this.ConfDGV_Type,
                        this.ConfDGV_SendProm,
                        this.ConfDGV_Update,
                        this.ConfDGV_Flag,
                        this.ConfDGV_Filter});
            this.ConfDGV.DataSource = this.BS_ConfDGV;
            this.ConfDGV.Location = new System.Drawing.Point(6, 18);
            this.ConfDGV.Name = "ConfDGV";
            this.ConfDGV.Size = new System.Drawing.Size(500, 120);
            this.ConfDGV.TabIndex = 0;
            // 
            // WriteDGV_WaitProm
            // 
            this.WriteDGV_WaitProm.DataPropertyName = "WaitProm";
            resources.ApplyResources(this.WriteDGV_WaitProm, "WriteDGV_WaitProm");
            this.WriteDGV_WaitProm.Name = "WriteDGV_WaitProm";
            // 
            // WriteDGV_Type
            // 
            this.WriteDGV_Type.DataPropertyName = "Type";
            resources.ApplyResources(this.WriteDGV_Type, "WriteDGV_Type");
            this.WriteDGV_Type.Name = "WriteDGV_Type";
            // 
            // WriteDGV_SendProm
            // 
            this.WriteDGV_SendProm.DataPropertyName = "SendProm";
            resources.ApplyResources(this.WriteDGV_SendProm, "WriteDGV_SendProm");
            this.WriteDGV_SendProm.Name = "WriteDGV_SendProm";
            // 
            // WriteDGV_Update
            // 
            this.WriteDGV_Update.DataPropertyName = "Update";
            resources.ApplyResources(this.WriteDGV_Update, "WriteDGV_Update");
            this.WriteDGV_Update.Name = "WriteDGV_Update";
            this.WriteDGV_Update.Visible = false;
            // 
            // WriteDGV_Flag
            // 
            this.WriteDGV_Flag.DataPropertyName = "Flag";
            resources.ApplyResources(this.WriteDGV_Flag, "WriteDGV_Flag");
            this.WriteDGV_Flag.Name = "WriteDGV_Flag";
            this.WriteDGV_Flag.Visible = false;
            // 
            // WriteDGV_Filter
            // 
            this.WriteDGV_Filter.DataPropertyName = "Filter";
            resources.ApplyResources(this.WriteDGV_Filter, "WriteDGV_Filter");
            this.WriteDGV_Filter.Name = "WriteDGV_Filter";
            this.WriteDGV_Filter.Visible = false;
            // 
            // WriteDGV
            // 
            this.WriteDGV.AllowUserToAddRows = false;
            this.WriteDGV.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.WriteDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.WriteDGV_WaitProm,
                        this.WriteDGV_Type,
                        this.WriteDGV_SendProm,
                        this.WriteDGV_Update,
                        this.WriteDGV_Flag,
                        this.WriteDGV_Filter});
            this.WriteDGV.DataSource = this.BS_WriteDGV;
            this.WriteDGV.Location = new System.Drawing.Point(6, 18);
            this.WriteDGV.Name = "WriteDGV";
            this.WriteDGV.Size = new System.Drawing.Size(500, 120);
            this.WriteDGV.TabIndex = 0;
            // 
            // waitProm_ConsoleDGV
            // 
            this.waitProm_ConsoleDGV.DataPropertyName = "WaitProm";
            resources.ApplyResources(this.waitProm_ConsoleDGV, "waitProm_ConsoleDGV");
            this.waitProm_ConsoleDGV.Name = "waitProm_ConsoleDGV";
            // 
            // type_ConsoleDGV
            // 
            this.type_ConsoleDGV.DataPropertyName = "Type";
            resources.ApplyResources(this.type_ConsoleDGV, "type_ConsoleDGV");
            this.type_ConsoleDGV.Name = "type_ConsoleDGV";
            // 
            // sendProm_ConsoleDGV
            // 
            this.sendProm_ConsoleDGV.DataPropertyName = "SendProm";
            resources.ApplyResources(this.sendProm_ConsoleDGV, "sendProm_ConsoleDGV");
            this.sendProm_ConsoleDGV.Name = "sendProm_ConsoleDGV";
            // 
            // updateDataGridViewTextBoxColumn1
            // 
            this.updateDataGridViewTextBoxColumn1.DataPropertyName = "Update";
            resources.ApplyResources(this.updateDataGridViewTextBoxColumn1, "updateDataGridViewTextBoxColumn1");
            this.updateDataGridViewTextBoxColumn1.Name = "updateDataGridViewTextBoxColumn1";
            this.updateDataGridViewTextBoxColumn1.Visible = false;
            // 
            // flagDataGridViewTextBoxColumn1
            // 
            this.flagDataGridViewTextBoxColumn1.DataPropertyName = "Flag";
            resources.ApplyResources(this.flagDataGridViewTextBoxColumn1, "flagDataGridViewTextBoxColumn1");
            this.flagDataGridViewTextBoxColumn1.Name = "flagDataGridViewTextBoxColumn1";
            this.flagDataGridViewTextBoxColumn1.Visible = false;
            // 
            // filterDataGridViewTextBoxColumn1
            // 
            this.filterDataGridViewTextBoxColumn1.DataPropertyName = "Filter";
            resources.ApplyResources(this.filterDataGridViewTextBoxColumn1, "filterDataGridViewTextBoxColumn1");
            this.filterDataGridViewTextBoxColumn1.Name = "filterDataGridViewTextBoxColumn1";
            this.filterDataGridViewTextBoxColumn1.Visible = false;
            // 
            // ConsoleLoginDGV
            // 
            this.ConsoleLoginDGV.AllowUserToAddRows = false;
            this.ConsoleLoginDGV.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ConsoleLoginDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.waitProm_ConsoleDGV,
                        this.type_ConsoleDGV,
                        this.sendProm_ConsoleDGV,
                        this.updateDataGridViewTextBoxColumn1,
                        this.flagDataGridViewTextBoxColumn1,
                        this.filterDataGridViewTextBoxColumn1});
            this.ConsoleLoginDGV.DataSource = this.BS_ConsoleLogin;
            this.ConsoleLoginDGV.Location = new System.Drawing.Point(6, 18);
            this.ConsoleLoginDGV.Name = "ConsoleLoginDGV";
            this.ConsoleLoginDGV.Size = new System.Drawing.Size(500, 120);
            this.ConsoleLoginDGV.TabIndex = 0;
            // 
            // itemsHostDLBindingSource
            // 
            this.itemsHostDLBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsHostDL);
            // 
            // itemsPortDLBindingSource
            // 
            this.itemsPortDLBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsPortDL);
            // 
            // itemsIPDLBindingSource
            // 
            this.itemsIPDLBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsIPDL);
            // 
            // itemsSegDLBindingSource
            // 
            this.itemsSegDLBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsSegDL);
            // 
            // itemsVlanBindingSource
            // 
            this.itemsVlanBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsVlan);
            // 
            // itemsLIBindingSource
            // 
            this.itemsLIBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsLI);
            // 
            // itemsSIBindingSource
            // 
            this.itemsSIBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsSI);
            // 
            // itemsDeviceBindingSource
            // 
            this.itemsDeviceBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsDevice);
            // 
            // itemsPortInfoBindingSource
            // 
            this.itemsPortInfoBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsPortInfo);
            // 
            // itemsObjectDLBindingSource
            // 
            this.itemsObjectDLBindingSource.DataSource = typeof(NetworkDesignAutomation.Property.ItemsObjectDL);
            // 
            // itemsCableDLBindingSource
            // 
            this.itemsCableDLBindingSource.DataSource = typeof(NetworkDesignAutomation.Property.ItemsCableDL);
            // 
            // BS_LoginDGV
            // 
            this.BS_LoginDGV.DataSource = typeof(NetworkDesignAutomation.RemoteLogin.ItemsLoginComDL);
            // 
            // BS_WriteDGV
            // 
            this.BS_WriteDGV.DataSource = typeof(NetworkDesignAutomation.RemoteLogin.ItemsLoginComDL);
            // 
            // BS_ConfDGV
            // 
            this.BS_ConfDGV.DataSource = typeof(NetworkDesignAutomation.RemoteLogin.ItemsLoginComDL);
            // 
            // BS_ConsoleLogin
            // 
            this.BS_ConsoleLogin.DataSource = typeof(NetworkDesignAutomation.RemoteLogin.ItemsLoginComDL);
            // 
            // itemsVRFBindingSource
            // 
            this.itemsVRFBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsVRF);
            // 
            // itemsRackBindingSource
            // 
            this.itemsRackBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsRack);
            // 
            // itemsPortDicBindingSource
            // 
            this.itemsPortDicBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsPortDic);
            // 
            // ItemsRoutingBindingSource
            // 
            this.ItemsRoutingBindingSource.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsRouting);
            // 
            // itemsHostDLBindingSource1
            // 
            this.itemsHostDLBindingSource1.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsHostDL);
            // 
            // itemsHostDLBindingSource2
            // 
            this.itemsHostDLBindingSource2.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsHostDL);
            // 
            // itemsHostDLBindingSource3
            // 
            this.itemsHostDLBindingSource3.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsHostDL);
            // 
            // itemsVRFBindingSource1
            // 
            this.itemsVRFBindingSource1.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsVRF);
            // 
            // itemsSegDLBindingSource1
            // 
            this.itemsSegDLBindingSource1.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsSegDL);
            // 
            // itemsSegDLBindingSource2
            // 
            this.itemsSegDLBindingSource2.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsSegDL);
            // 
            // itemsDeviceBindingSource1
            // 
            this.itemsDeviceBindingSource1.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsDevice);
            // 
            // itemsDeviceBindingSource2
            // 
            this.itemsDeviceBindingSource2.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsDevice);
            // 
            // itemsDeviceBindingSource3
            // 
            this.itemsDeviceBindingSource3.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsDevice);
            // 
            // ItemsRoutingBindingSource1
            // 
            this.ItemsRoutingBindingSource1.DataSource = typeof(NetworkDesignAutomation.DataBase.ItemsRouting);
            // 
            // SplitMain
            // 
            this.SplitMain.Panel1.Controls.Add(this.PanelSelection);
            this.SplitMain.Panel2.Controls.Add(this.tabControl);
            this.SplitMain.Panel2.Controls.Add(this.BtnDebug);
            this.SplitMain.Panel2.Controls.Add(this.BtnSI);
            this.SplitMain.Panel2.Controls.Add(this.BtnLI);
            this.SplitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitMain.IsSplitterFixed = true;
            this.SplitMain.Location = new System.Drawing.Point(0, 74);
            this.SplitMain.Name = "SplitMain";
            this.SplitMain.Panel1MinSize = 0;
            this.SplitMain.Size = new System.Drawing.Size(1264, 662);
            this.SplitMain.SplitterDistance = 0;
            this.SplitMain.TabIndex = 0;
            // 
            // PanelSelection
            // 
            this.PanelSelection.Controls.Add(this.LiDGV);
            this.PanelSelection.Controls.Add(this.SiDGV);
            this.PanelSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelSelection.Location = new System.Drawing.Point(0, 0);
            this.PanelSelection.Name = "PanelSelection";
            this.PanelSelection.Size = new System.Drawing.Size(0, 662);
            this.PanelSelection.TabIndex = 0;
            // 
            // BtnLI
            // 
            this.BtnLI.Dock = System.Windows.Forms.DockStyle.Left;
            this.BtnLI.Location = new System.Drawing.Point(0, 0);
            this.BtnLI.Name = "BtnLI";
            this.BtnLI.Size = new System.Drawing.Size(22, 662);
            this.BtnLI.TabIndex = 1;
            this.BtnLI.Text = global::NetworkDesignAutomation.Properties.Resources.Btn_LI;
            this.BtnLI.UseVisualStyleBackColor = true;
            this.BtnLI.Visible = false;
            this.BtnLI.Click += new System.EventHandler(this.BtnLI_Click);
            // 
            // BtnSI
            // 
            this.BtnSI.Dock = System.Windows.Forms.DockStyle.Left;
            this.BtnSI.Location = new System.Drawing.Point(0, 0);
            this.BtnSI.Name = "BtnSI";
            this.BtnSI.Size = new System.Drawing.Size(22, 662);
            this.BtnSI.TabIndex = 2;
            this.BtnSI.Text = global::NetworkDesignAutomation.Properties.Resources.Btn_SI;
            this.BtnSI.UseVisualStyleBackColor = true;
            this.BtnSI.Click += new System.EventHandler(this.BtnSI_Click);
            // 
            // BtnDebug
            // 
            this.BtnDebug.Dock = System.Windows.Forms.DockStyle.Left;
            this.BtnDebug.Location = new System.Drawing.Point(0, 0);
            this.BtnDebug.Name = "BtnDebug";
            this.BtnDebug.Size = new System.Drawing.Size(22, 662);
            this.BtnDebug.TabIndex = 3;
            this.BtnDebug.Text = global::NetworkDesignAutomation.Properties.Resources.Btn_Debug;
            this.BtnDebug.UseVisualStyleBackColor = true;
            this.BtnDebug.Click += new System.EventHandler(this.BtnDebug_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.PhyTab);
            this.tabControl.Controls.Add(this.LogTab);
            this.tabControl.Controls.Add(this.SIPhyTab);
            this.tabControl.Controls.Add(this.SILogTab);
            this.tabControl.Controls.Add(this.VlanTab);
            this.tabControl.Controls.Add(this.HostTab);
            this.tabControl.Controls.Add(this.PortTab);
            this.tabControl.Controls.Add(this.IPTab);
            this.tabControl.Controls.Add(this.SegTab);
            this.tabControl.Controls.Add(this.DeviceTab);
            this.tabControl.Controls.Add(this.RemoteParamTab);
            this.tabControl.Controls.Add(this.SettingTab);
            this.tabControl.Controls.Add(this.ConfTab);
            this.tabControl.Controls.Add(this.RackTab);
            this.tabControl.Controls.Add(this.WholeTab);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1259, 662);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // PhyTab
            // 
            this.PhyTab.Controls.Add(this.SplitPhy);
            this.PhyTab.Location = new System.Drawing.Point(4, 22);
            this.PhyTab.Name = "PhyTab";
            this.PhyTab.Padding = new System.Windows.Forms.Padding(3);
            this.PhyTab.Size = new System.Drawing.Size(1251, 636);
            this.PhyTab.TabIndex = 0;
            resources.ApplyResources(this.PhyTab, "PhyTab");
            this.PhyTab.UseVisualStyleBackColor = true;
            // 
            // LogTab
            // 
            this.LogTab.Controls.Add(this.SplitLog);
            this.LogTab.Location = new System.Drawing.Point(4, 22);
            this.LogTab.Name = "LogTab";
            this.LogTab.Padding = new System.Windows.Forms.Padding(3);
            this.LogTab.Size = new System.Drawing.Size(1251, 636);
            this.LogTab.TabIndex = 1;
            resources.ApplyResources(this.LogTab, "LogTab");
            this.LogTab.UseVisualStyleBackColor = true;
            // 
            // SIPhyTab
            // 
            this.SIPhyTab.Controls.Add(this.SplitSIPhy);
            this.SIPhyTab.Location = new System.Drawing.Point(4, 22);
            this.SIPhyTab.Name = "SIPhyTab";
            this.SIPhyTab.Padding = new System.Windows.Forms.Padding(3);
            this.SIPhyTab.Size = new System.Drawing.Size(1251, 636);
            this.SIPhyTab.TabIndex = 2;
            resources.ApplyResources(this.SIPhyTab, "SIPhyTab");
            this.SIPhyTab.UseVisualStyleBackColor = true;
            // 
            // SILogTab
            // 
            this.SILogTab.Controls.Add(this.SplitSiLog);
            this.SILogTab.Location = new System.Drawing.Point(4, 22);
            this.SILogTab.Name = "SILogTab";
            this.SILogTab.Padding = new System.Windows.Forms.Padding(3);
            this.SILogTab.Size = new System.Drawing.Size(1251, 636);
            this.SILogTab.TabIndex = 3;
            resources.ApplyResources(this.SILogTab, "SILogTab");
            this.SILogTab.UseVisualStyleBackColor = true;
            // 
            // VlanTab
            // 
            this.VlanTab.Controls.Add(this.SplitVlan);
            this.VlanTab.Location = new System.Drawing.Point(4, 22);
            this.VlanTab.Name = "VlanTab";
            this.VlanTab.Padding = new System.Windows.Forms.Padding(3);
            this.VlanTab.Size = new System.Drawing.Size(1251, 636);
            this.VlanTab.TabIndex = 4;
            resources.ApplyResources(this.VlanTab, "VlanTab");
            this.VlanTab.UseVisualStyleBackColor = true;
            // 
            // HostTab
            // 
            this.HostTab.Controls.Add(this.HostDGV);
            this.HostTab.Location = new System.Drawing.Point(4, 22);
            this.HostTab.Name = "HostTab";
            this.HostTab.Padding = new System.Windows.Forms.Padding(3);
            this.HostTab.Size = new System.Drawing.Size(1251, 636);
            this.HostTab.TabIndex = 5;
            resources.ApplyResources(this.HostTab, "HostTab");
            this.HostTab.UseVisualStyleBackColor = true;
            // 
            // PortTab
            // 
            this.PortTab.Controls.Add(this.PortDGV);
            this.PortTab.Location = new System.Drawing.Point(4, 22);
            this.PortTab.Name = "PortTab";
            this.PortTab.Padding = new System.Windows.Forms.Padding(3);
            this.PortTab.Size = new System.Drawing.Size(1251, 636);
            this.PortTab.TabIndex = 6;
            resources.ApplyResources(this.PortTab, "PortTab");
            this.PortTab.UseVisualStyleBackColor = true;
            // 
            // IPTab
            // 
            this.IPTab.Controls.Add(this.IPDGV);
            this.IPTab.Location = new System.Drawing.Point(4, 22);
            this.IPTab.Name = "IPTab";
            this.IPTab.Padding = new System.Windows.Forms.Padding(3);
            this.IPTab.Size = new System.Drawing.Size(1251, 636);
            this.IPTab.TabIndex = 7;
            resources.ApplyResources(this.IPTab, "IPTab");
            this.IPTab.UseVisualStyleBackColor = true;
            // 
            // SegTab
            // 
            this.SegTab.Controls.Add(this.SegDGV);
            this.SegTab.Controls.Add(this.panel5);
            this.SegTab.Location = new System.Drawing.Point(4, 22);
            this.SegTab.Name = "SegTab";
            this.SegTab.Padding = new System.Windows.Forms.Padding(3);
            this.SegTab.Size = new System.Drawing.Size(1251, 636);
            this.SegTab.TabIndex = 8;
            resources.ApplyResources(this.SegTab, "SegTab");
            this.SegTab.UseVisualStyleBackColor = true;
            // 
            // DeviceTab
            // 
            this.DeviceTab.Controls.Add(this.DeviceDGV);
            this.DeviceTab.Controls.Add(this.labelCustom1);
            this.DeviceTab.Controls.Add(this.ComboObjType);
            this.DeviceTab.Controls.Add(this.labelCustom3);
            this.DeviceTab.Controls.Add(this.ComboLoginType);
            this.DeviceTab.Controls.Add(this.labelCustom4);
            this.DeviceTab.Controls.Add(this.TextUnitSize);
            this.DeviceTab.Controls.Add(this.BtnUpdate);
            this.DeviceTab.Controls.Add(this.labelCustom2);
            this.DeviceTab.Controls.Add(this.DevicePortDGV);
            this.DeviceTab.Location = new System.Drawing.Point(4, 22);
            this.DeviceTab.Name = "DeviceTab";
            this.DeviceTab.Padding = new System.Windows.Forms.Padding(3);
            this.DeviceTab.Size = new System.Drawing.Size(1251, 636);
            this.DeviceTab.TabIndex = 9;
            resources.ApplyResources(this.DeviceTab, "DeviceTab");
            this.DeviceTab.UseVisualStyleBackColor = true;
            // 
            // RemoteParamTab
            // 
            this.RemoteParamTab.Controls.Add(this.remotePanel);
            this.RemoteParamTab.AutoScroll = true;
            this.RemoteParamTab.Location = new System.Drawing.Point(4, 22);
            this.RemoteParamTab.Name = "RemoteParamTab";
            this.RemoteParamTab.Name = "RemoteParamTab";
            this.RemoteParamTab.Padding = new System.Windows.Forms.Padding(3);
            this.RemoteParamTab.Size = new System.Drawing.Size(1251, 636);
            this.RemoteParamTab.TabIndex = 10;
            resources.ApplyResources(this.RemoteParamTab, "RemoteParamTab");
            this.RemoteParamTab.UseVisualStyleBackColor = true;
            // 
            // SettingTab
            // 
            this.SettingTab.Controls.Add(this.SettingPanel);
            this.SettingTab.Location = new System.Drawing.Point(4, 22);
            this.SettingTab.Name = "SettingTab";
            this.SettingTab.Padding = new System.Windows.Forms.Padding(3);
            this.SettingTab.Size = new System.Drawing.Size(1251, 636);
            this.SettingTab.TabIndex = 11;
            resources.ApplyResources(this.SettingTab, "SettingTab");
            this.SettingTab.UseVisualStyleBackColor = true;
            // 
            // ConfTab
            // 
            this.ConfTab.Controls.Add(this.SplitConfig);
            this.ConfTab.Location = new System.Drawing.Point(4, 22);
            this.ConfTab.Name = "ConfTab";
            this.ConfTab.Padding = new System.Windows.Forms.Padding(3);
            this.ConfTab.Size = new System.Drawing.Size(1251, 636);
            this.ConfTab.TabIndex = 12;
            resources.ApplyResources(this.ConfTab, "ConfTab");
            this.ConfTab.UseVisualStyleBackColor = true;
            // 
            // RackTab
            // 
            this.RackTab.Controls.Add(this.SplitRack);
            this.RackTab.Location = new System.Drawing.Point(4, 22);
            this.RackTab.Name = "RackTab";
            this.RackTab.Padding = new System.Windows.Forms.Padding(3);
            this.RackTab.Size = new System.Drawing.Size(1251, 636);
            this.RackTab.TabIndex = 13;
            resources.ApplyResources(this.RackTab, "RackTab");
            this.RackTab.UseVisualStyleBackColor = true;
            // 
            // WholeTab
            // 
            this.WholeTab.Controls.Add(this.SplitWhole);
            this.WholeTab.Location = new System.Drawing.Point(4, 22);
            this.WholeTab.Name = "WholeTab";
            this.WholeTab.Padding = new System.Windows.Forms.Padding(3);
            this.WholeTab.Size = new System.Drawing.Size(1251, 636);
            this.WholeTab.TabIndex = 14;
            resources.ApplyResources(this.WholeTab, "WholeTab");
            this.WholeTab.UseVisualStyleBackColor = true;
            // 
            // SplitPhy
            // 
            this.SplitPhy.Panel1.Controls.Add(this.ListSheetSelectForPhy);
            this.SplitPhy.Panel1.Controls.Add(this.VscrollPhyMain);
            this.SplitPhy.Panel1.Controls.Add(this.HscrollPhyMain);
            this.SplitPhy.Panel1.Controls.Add(this.PictPhyMain);
            this.SplitPhy.Panel2.Controls.Add(this.PanelPhyMenu);
            this.SplitPhy.Panel2.Controls.Add(this.BtnPhyMenu);
            this.SplitPhy.Panel2.Controls.Add(this.BtnPhyHost);
            this.SplitPhy.Panel2.Controls.Add(this.BtnPhyDevice);
            this.SplitPhy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitPhy.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SplitPhy.IsSplitterFixed = true;
            this.SplitPhy.Location = new System.Drawing.Point(0, 0);
            this.SplitPhy.Name = "SplitPhy";
            this.SplitPhy.Size = new System.Drawing.Size(1245, 630);
            this.SplitPhy.SplitterDistance = 1076;
            this.SplitPhy.TabIndex = 0;
            this.SplitPhy.SizeChanged += new System.EventHandler(this.Split_SizeChanged);
            // 
            // PictPhyMain
            // 
            this.PictPhyMain.ContextMenuStrip = this.MainContextMenu;
            this.PictPhyMain.Location = new System.Drawing.Point(0, 0);
            this.PictPhyMain.Name = "PictPhyMain";
            this.PictPhyMain.Size = new System.Drawing.Size(1076, 630);
            this.PictPhyMain.TabIndex = 0;
            this.PictPhyMain.TabStop = false;
            // 
            // VscrollPhyMain
            // 
            this.VscrollPhyMain.Location = new System.Drawing.Point(1059, 0);
            this.VscrollPhyMain.Name = "VscrollPhyMain";
            this.VscrollPhyMain.Size = new System.Drawing.Size(17, 613);
            this.VscrollPhyMain.TabIndex = 1;
            this.VscrollPhyMain.Visible = false;
            // 
            // HscrollPhyMain
            // 
            this.HscrollPhyMain.Location = new System.Drawing.Point(0, 613);
            this.HscrollPhyMain.Name = "HscrollPhyMain";
            this.HscrollPhyMain.Size = new System.Drawing.Size(1059, 17);
            this.HscrollPhyMain.TabIndex = 2;
            this.HscrollPhyMain.Visible = false;
            // 
            // ListSheetSelectForPhy
            // 
            this.ListSheetSelectForPhy.Location = new System.Drawing.Point(0, 0);
            this.ListSheetSelectForPhy.Name = "ListSheetSelectForPhy";
            this.ListSheetSelectForPhy.Size = new System.Drawing.Size(200, 300);
            this.ListSheetSelectForPhy.TabIndex = 3;
            this.ListSheetSelectForPhy.Visible = false;
            // 
            // PanelPhyMenu
            // 
            this.PanelPhyMenu.Controls.Add(this.PictPhyMenu);
            this.PanelPhyMenu.Controls.Add(this.MenuPhyvScrollBar);
            this.PanelPhyMenu.Controls.Add(this.PhyHostDGV);
            this.PanelPhyMenu.Controls.Add(this.PhyDeviceDGV);
            this.PanelPhyMenu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.PanelPhyMenu.Location = new System.Drawing.Point(0, 0);
            this.PanelPhyMenu.Name = "PanelPhyMenu";
            this.PanelPhyMenu.Size = new System.Drawing.Size(141, 630);
            this.PanelPhyMenu.TabIndex = 0;
            // 
            // PictPhyMenu
            // 
            this.PictPhyMenu.ContextMenuStrip = this.ContextMenuForMenuBar;
            this.PictPhyMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictPhyMenu.Location = new System.Drawing.Point(0, 0);
            this.PictPhyMenu.Name = "PictPhyMenu";
            this.PictPhyMenu.Size = new System.Drawing.Size(141, 630);
            this.PictPhyMenu.TabIndex = 0;
            this.PictPhyMenu.TabStop = false;
            // 
            // MenuPhyvScrollBar
            // 
            this.MenuPhyvScrollBar.Location = new System.Drawing.Point(124, 0);
            this.MenuPhyvScrollBar.Name = "MenuPhyvScrollBar";
            this.MenuPhyvScrollBar.Size = new System.Drawing.Size(17, 630);
            this.MenuPhyvScrollBar.TabIndex = 1;
            this.MenuPhyvScrollBar.Visible = false;
            // 
            // BtnPhyMenu
            // 
            this.BtnPhyMenu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnPhyMenu.Location = new System.Drawing.Point(0, 0);
            this.BtnPhyMenu.Name = "BtnPhyMenu";
            this.BtnPhyMenu.Size = new System.Drawing.Size(24, 80);
            this.BtnPhyMenu.TabIndex = 1;
            this.BtnPhyMenu.UseVisualStyleBackColor = true;
            this.BtnPhyMenu.Click += new System.EventHandler(this.BtnMenu_Click);
            // 
            // BtnPhyHost
            // 
            this.BtnPhyHost.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnPhyHost.Location = new System.Drawing.Point(0, 80);
            this.BtnPhyHost.Name = "BtnPhyHost";
            this.BtnPhyHost.Size = new System.Drawing.Size(24, 80);
            this.BtnPhyHost.TabIndex = 2;
            this.BtnPhyHost.UseVisualStyleBackColor = true;
            this.BtnPhyHost.Click += new System.EventHandler(this.BtnHost_Click);
            // 
            // BtnPhyDevice
            // 
            this.BtnPhyDevice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnPhyDevice.Location = new System.Drawing.Point(0, 160);
            this.BtnPhyDevice.Name = "BtnPhyDevice";
            this.BtnPhyDevice.Size = new System.Drawing.Size(24, 80);
            this.BtnPhyDevice.TabIndex = 3;
            this.BtnPhyDevice.UseVisualStyleBackColor = true;
            this.BtnPhyDevice.Click += new System.EventHandler(this.BtnDevice_Click);
            // 
            // SplitLog
            // 
            this.SplitLog.Panel1.Controls.Add(this.ListSheetSelectForLog);
            this.SplitLog.Panel1.Controls.Add(this.VscrollLogMain);
            this.SplitLog.Panel1.Controls.Add(this.HscrollLogMain);
            this.SplitLog.Panel1.Controls.Add(this.PictLogMain);
            this.SplitLog.Panel2.Controls.Add(this.PanelLogMenu);
            this.SplitLog.Panel2.Controls.Add(this.BtnLogMenu);
            this.SplitLog.Panel2.Controls.Add(this.BtnLogHost);
            this.SplitLog.Panel2.Controls.Add(this.BtnLogDevice);
            this.SplitLog.Panel2.Controls.Add(this.BtnLogSeg);
            this.SplitLog.Panel2.Controls.Add(this.BtnRouting);
            this.SplitLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitLog.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SplitLog.IsSplitterFixed = true;
            this.SplitLog.Location = new System.Drawing.Point(0, 0);
            this.SplitLog.Name = "SplitLog";
            this.SplitLog.Size = new System.Drawing.Size(1245, 630);
            this.SplitLog.SplitterDistance = 1076;
            this.SplitLog.TabIndex = 0;
            this.SplitLog.SizeChanged += new System.EventHandler(this.Split_SizeChanged);
            // 
            // PictLogMain
            // 
            this.PictLogMain.ContextMenuStrip = this.MainContextMenu;
            this.PictLogMain.Location = new System.Drawing.Point(0, 0);
            this.PictLogMain.Name = "PictLogMain";
            this.PictLogMain.Size = new System.Drawing.Size(1076, 630);
            this.PictLogMain.TabIndex = 0;
            this.PictLogMain.TabStop = false;
            // 
            // VscrollLogMain
            // 
            this.VscrollLogMain.Location = new System.Drawing.Point(1059, 0);
            this.VscrollLogMain.Name = "VscrollLogMain";
            this.VscrollLogMain.Size = new System.Drawing.Size(17, 613);
            this.VscrollLogMain.TabIndex = 1;
            this.VscrollLogMain.Visible = false;
            // 
            // HscrollLogMain
            // 
            this.HscrollLogMain.Location = new System.Drawing.Point(0, 613);
            this.HscrollLogMain.Name = "HscrollLogMain";
            this.HscrollLogMain.Size = new System.Drawing.Size(1059, 17);
            this.HscrollLogMain.TabIndex = 2;
            this.HscrollLogMain.Visible = false;
            // 
            // ListSheetSelectForLog
            // 
            this.ListSheetSelectForLog.Location = new System.Drawing.Point(0, 0);
            this.ListSheetSelectForLog.Name = "ListSheetSelectForLog";
            this.ListSheetSelectForLog.Size = new System.Drawing.Size(200, 300);
            this.ListSheetSelectForLog.TabIndex = 3;
            this.ListSheetSelectForLog.Visible = false;
            // 
            // PanelLogMenu
            // 
            this.PanelLogMenu.Controls.Add(this.PictLogMenu);
            this.PanelLogMenu.Controls.Add(this.MenuLogvScrollBar);
            this.PanelLogMenu.Controls.Add(this.LogHostDGV);
            this.PanelLogMenu.Controls.Add(this.LogDeviceDGV);
            this.PanelLogMenu.Controls.Add(this.LogSegDGV);
            this.PanelLogMenu.Controls.Add(this.RoutingDGV);
            this.PanelLogMenu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.PanelLogMenu.Location = new System.Drawing.Point(0, 0);
            this.PanelLogMenu.Name = "PanelLogMenu";
            this.PanelLogMenu.Size = new System.Drawing.Size(141, 630);
            this.PanelLogMenu.TabIndex = 0;
            // 
            // PictLogMenu
            // 
            this.PictLogMenu.ContextMenuStrip = this.ContextMenuForMenuBar;
            this.PictLogMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictLogMenu.Location = new System.Drawing.Point(0, 0);
            this.PictLogMenu.Name = "PictLogMenu";
            this.PictLogMenu.Size = new System.Drawing.Size(141, 630);
            this.PictLogMenu.TabIndex = 0;
            this.PictLogMenu.TabStop = false;
            // 
            // MenuLogvScrollBar
            // 
            this.MenuLogvScrollBar.Location = new System.Drawing.Point(124, 0);
            this.MenuLogvScrollBar.Name = "MenuLogvScrollBar";
            this.MenuLogvScrollBar.Size = new System.Drawing.Size(17, 630);
            this.MenuLogvScrollBar.TabIndex = 1;
            this.MenuLogvScrollBar.Visible = false;
            // 
            // BtnLogMenu
            // 
            this.BtnLogMenu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnLogMenu.Location = new System.Drawing.Point(0, 0);
            this.BtnLogMenu.Name = "BtnLogMenu";
            this.BtnLogMenu.Size = new System.Drawing.Size(24, 80);
            this.BtnLogMenu.TabIndex = 1;
            this.BtnLogMenu.UseVisualStyleBackColor = true;
            this.BtnLogMenu.Click += new System.EventHandler(this.BtnMenu_Click);
            // 
            // BtnLogHost
            // 
            this.BtnLogHost.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnLogHost.Location = new System.Drawing.Point(0, 80);
            this.BtnLogHost.Name = "BtnLogHost";
            this.BtnLogHost.Size = new System.Drawing.Size(24, 80);
            this.BtnLogHost.TabIndex = 2;
            this.BtnLogHost.UseVisualStyleBackColor = true;
            this.BtnLogHost.Click += new System.EventHandler(this.BtnHost_Click);
            // 
            // BtnLogDevice
            // 
            this.BtnLogDevice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnLogDevice.Location = new System.Drawing.Point(0, 160);
            this.BtnLogDevice.Name = "BtnLogDevice";
            this.BtnLogDevice.Size = new System.Drawing.Size(24, 80);
            this.BtnLogDevice.TabIndex = 3;
            this.BtnLogDevice.UseVisualStyleBackColor = true;
            this.BtnLogDevice.Click += new System.EventHandler(this.BtnDevice_Click);
            // 
            // BtnLogSeg
            // 
            this.BtnLogSeg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnLogSeg.Location = new System.Drawing.Point(0, 240);
            this.BtnLogSeg.Name = "BtnLogSeg";
            this.BtnLogSeg.Size = new System.Drawing.Size(24, 80);
            this.BtnLogSeg.TabIndex = 4;
            this.BtnLogSeg.UseVisualStyleBackColor = true;
            this.BtnLogSeg.Click += new System.EventHandler(this.BtnLogSeg_Click);
            // 
            // BtnRouting
            // 
            this.BtnRouting.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnRouting.Location = new System.Drawing.Point(0, 320);
            this.BtnRouting.Name = "BtnRouting";
            this.BtnRouting.Size = new System.Drawing.Size(24, 80);
            this.BtnRouting.TabIndex = 5;
            this.BtnRouting.UseVisualStyleBackColor = true;
            this.BtnRouting.Click += new System.EventHandler(this.BtnRouting_Click);
            // 
            // SplitSIPhy
            // 
            this.SplitSIPhy.Panel1.Controls.Add(this.tabControlSiPhy);
            this.SplitSIPhy.Panel2.Controls.Add(this.PanelSiPhyMenu);
            this.SplitSIPhy.Panel2.Controls.Add(this.BtnSIPhyHost);
            this.SplitSIPhy.Panel2.Controls.Add(this.BtnWholePhy);
            this.SplitSIPhy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitSIPhy.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SplitSIPhy.Location = new System.Drawing.Point(0, 0);
            this.SplitSIPhy.Name = "SplitSIPhy";
            this.SplitSIPhy.Size = new System.Drawing.Size(1245, 630);
            this.SplitSIPhy.SplitterDistance = 1076;
            this.SplitSIPhy.TabIndex = 0;
            // 
            // tabControlSiPhy
            // 
            this.tabControlSiPhy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSiPhy.Location = new System.Drawing.Point(0, 0);
            this.tabControlSiPhy.Name = "tabControlSiPhy";
            this.tabControlSiPhy.Size = new System.Drawing.Size(1076, 630);
            this.tabControlSiPhy.TabIndex = 0;
            // 
            // PanelSiPhyMenu
            // 
            this.PanelSiPhyMenu.Controls.Add(this.PictSiPhyMenu);
            this.PanelSiPhyMenu.Controls.Add(this.SiPhyHostDGV);
            this.PanelSiPhyMenu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.PanelSiPhyMenu.Location = new System.Drawing.Point(0, 0);
            this.PanelSiPhyMenu.Name = "PanelSiPhyMenu";
            this.PanelSiPhyMenu.Size = new System.Drawing.Size(141, 630);
            this.PanelSiPhyMenu.TabIndex = 0;
            // 
            // PictSiPhyMenu
            // 
            this.PictSiPhyMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictSiPhyMenu.Location = new System.Drawing.Point(0, 0);
            this.PictSiPhyMenu.Name = "PictSiPhyMenu";
            this.PictSiPhyMenu.Size = new System.Drawing.Size(141, 630);
            this.PictSiPhyMenu.TabIndex = 0;
            this.PictSiPhyMenu.TabStop = false;
            // 
            // BtnSIPhyHost
            // 
            this.BtnSIPhyHost.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnSIPhyHost.Location = new System.Drawing.Point(0, 0);
            this.BtnSIPhyHost.Name = "BtnSIPhyHost";
            this.BtnSIPhyHost.Size = new System.Drawing.Size(24, 80);
            this.BtnSIPhyHost.TabIndex = 1;
            this.BtnSIPhyHost.UseVisualStyleBackColor = true;
            this.BtnSIPhyHost.Click += new System.EventHandler(this.BtnSIHost_Click);
            // 
            // BtnWholePhy
            // 
            this.BtnWholePhy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnWholePhy.Location = new System.Drawing.Point(0, 80);
            this.BtnWholePhy.Name = "BtnWholePhy";
            this.BtnWholePhy.Size = new System.Drawing.Size(24, 110);
            this.BtnWholePhy.TabIndex = 2;
            this.BtnWholePhy.UseVisualStyleBackColor = true;
            this.BtnWholePhy.Click += new System.EventHandler(this.BtnWholePhy_Click);
            // 
            // SplitSiLog
            // 
            this.SplitSiLog.Panel1.Controls.Add(this.tabControlSiLog);
            this.SplitSiLog.Panel2.Controls.Add(this.PanelSiLogMenu);
            this.SplitSiLog.Panel2.Controls.Add(this.BtnSILogHost);
            this.SplitSiLog.Panel2.Controls.Add(this.BtnSiLogSeg);
            this.SplitSiLog.Panel2.Controls.Add(this.BtnSiRoute);
            this.SplitSiLog.Panel2.Controls.Add(this.BtnWholeLog);
            this.SplitSiLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitSiLog.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SplitSiLog.Location = new System.Drawing.Point(0, 0);
            this.SplitSiLog.Name = "SplitSiLog";
            this.SplitSiLog.Size = new System.Drawing.Size(1245, 630);
            this.SplitSiLog.SplitterDistance = 1076;
            this.SplitSiLog.TabIndex = 0;
            // 
            // tabControlSiLog
            // 
            this.tabControlSiLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSiLog.Location = new System.Drawing.Point(0, 0);
            this.tabControlSiLog.Name = "tabControlSiLog";
            this.tabControlSiLog.Size = new System.Drawing.Size(1076, 630);
            this.tabControlSiLog.TabIndex = 0;
            // 
            // PanelSiLogMenu
            // 
            this.PanelSiLogMenu.Controls.Add(this.PictSiLogMenu);
            this.PanelSiLogMenu.Controls.Add(this.SiLogHostDGV);
            this.PanelSiLogMenu.Controls.Add(this.SiSegDGV);
            this.PanelSiLogMenu.Controls.Add(this.SiRouteDGV);
            this.PanelSiLogMenu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.PanelSiLogMenu.Location = new System.Drawing.Point(0, 0);
            this.PanelSiLogMenu.Name = "PanelSiLogMenu";
            this.PanelSiLogMenu.Size = new System.Drawing.Size(141, 630);
            this.PanelSiLogMenu.TabIndex = 0;
            // 
            // PictSiLogMenu
            // 
            this.PictSiLogMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictSiLogMenu.Location = new System.Drawing.Point(0, 0);
            this.PictSiLogMenu.Name = "PictSiLogMenu";
            this.PictSiLogMenu.Size = new System.Drawing.Size(141, 630);
            this.PictSiLogMenu.TabIndex = 0;
            this.PictSiLogMenu.TabStop = false;
            // 
            // BtnSILogHost
            // 
            this.BtnSILogHost.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnSILogHost.Location = new System.Drawing.Point(0, 0);
            this.BtnSILogHost.Name = "BtnSILogHost";
            this.BtnSILogHost.Size = new System.Drawing.Size(24, 80);
            this.BtnSILogHost.TabIndex = 1;
            this.BtnSILogHost.UseVisualStyleBackColor = true;
            this.BtnSILogHost.Click += new System.EventHandler(this.BtnSIHost_Click);
            // 
            // BtnSiLogSeg
            // 
            this.BtnSiLogSeg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnSiLogSeg.Location = new System.Drawing.Point(0, 80);
            this.BtnSiLogSeg.Name = "BtnSiLogSeg";
            this.BtnSiLogSeg.Size = new System.Drawing.Size(24, 80);
            this.BtnSiLogSeg.TabIndex = 2;
            this.BtnSiLogSeg.UseVisualStyleBackColor = true;
            this.BtnSiLogSeg.Click += new System.EventHandler(this.BtnSiLogSeg_Click);
            // 
            // BtnSiRoute
            // 
            this.BtnSiRoute.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnSiRoute.Location = new System.Drawing.Point(0, 160);
            this.BtnSiRoute.Name = "BtnSiRoute";
            this.BtnSiRoute.Size = new System.Drawing.Size(24, 80);
            this.BtnSiRoute.TabIndex = 3;
            this.BtnSiRoute.UseVisualStyleBackColor = true;
            this.BtnSiRoute.Click += new System.EventHandler(this.BtnSiRoute_Click);
            // 
            // BtnWholeLog
            // 
            this.BtnWholeLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnWholeLog.Location = new System.Drawing.Point(0, 240);
            this.BtnWholeLog.Name = "BtnWholeLog";
            this.BtnWholeLog.Size = new System.Drawing.Size(24, 110);
            this.BtnWholeLog.TabIndex = 4;
            this.BtnWholeLog.UseVisualStyleBackColor = true;
            this.BtnWholeLog.Click += new System.EventHandler(this.BtnWholeLog_Click);
            // 
            // SplitVlan
            // 
            this.SplitVlan.Panel1.Controls.Add(this.BtnVlanBoth);
            this.SplitVlan.Panel1.Controls.Add(this.BtnVlanPhy);
            this.SplitVlan.Panel1.Controls.Add(this.BtnVlanLog);
            this.SplitVlan.Panel1.Controls.Add(this.SplitVlanCanvas);
            this.SplitVlan.Panel2.Controls.Add(this.ChkVlanGroup);
            this.SplitVlan.Panel2.Controls.Add(this.BtnAddVlanGroup);
            this.SplitVlan.Panel2.Controls.Add(this.VlanDGV);
            this.SplitVlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitVlan.Location = new System.Drawing.Point(0, 0);
            this.SplitVlan.Name = "SplitVlan";
            this.SplitVlan.Size = new System.Drawing.Size(1245, 630);
            this.SplitVlan.SplitterDistance = 800;
            this.SplitVlan.TabIndex = 0;
            // 
            // BtnVlanBoth
            // 
            this.BtnVlanBoth.Location = new System.Drawing.Point(0, 0);
            this.BtnVlanBoth.Name = "BtnVlanBoth";
            this.BtnVlanBoth.Size = new System.Drawing.Size(80, 24);
            this.BtnVlanBoth.TabIndex = 0;
            resources.ApplyResources(this.BtnVlanBoth, "BtnVlanBoth");
            this.BtnVlanBoth.UseVisualStyleBackColor = true;
            // 
            // BtnVlanPhy
            // 
            this.BtnVlanPhy.Location = new System.Drawing.Point(80, 0);
            this.BtnVlanPhy.Name = "BtnVlanPhy";
            this.BtnVlanPhy.Size = new System.Drawing.Size(80, 24);
            this.BtnVlanPhy.TabIndex = 1;
            resources.ApplyResources(this.BtnVlanPhy, "BtnVlanPhy");
            this.BtnVlanPhy.UseVisualStyleBackColor = true;
            // 
            // BtnVlanLog
            // 
            this.BtnVlanLog.Location = new System.Drawing.Point(160, 0);
            this.BtnVlanLog.Name = "BtnVlanLog";
            this.BtnVlanLog.Size = new System.Drawing.Size(80, 24);
            this.BtnVlanLog.TabIndex = 2;
            resources.ApplyResources(this.BtnVlanLog, "BtnVlanLog");
            this.BtnVlanLog.UseVisualStyleBackColor = true;
            // 
            // SplitVlanCanvas
            // 
            this.SplitVlanCanvas.Panel1.Controls.Add(this.VlanPhyTabControl);
            this.SplitVlanCanvas.Panel2.Controls.Add(this.VlanLogTabControl);
            this.SplitVlanCanvas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SplitVlanCanvas.Location = new System.Drawing.Point(0, 24);
            this.SplitVlanCanvas.Name = "SplitVlanCanvas";
            this.SplitVlanCanvas.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.SplitVlanCanvas.Size = new System.Drawing.Size(800, 606);
            this.SplitVlanCanvas.SplitterDistance = 300;
            this.SplitVlanCanvas.TabIndex = 3;
            // 
            // VlanPhyTabControl
            // 
            this.VlanPhyTabControl.Controls.Add(this.WholePhyVlanTab);
            this.VlanPhyTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VlanPhyTabControl.Location = new System.Drawing.Point(0, 0);
            this.VlanPhyTabControl.Name = "VlanPhyTabControl";
            this.VlanPhyTabControl.SelectedIndex = 0;
            this.VlanPhyTabControl.Size = new System.Drawing.Size(800, 300);
            this.VlanPhyTabControl.TabIndex = 0;
            // 
            // WholePhyVlanTab
            // 
            this.WholePhyVlanTab.Location = new System.Drawing.Point(4, 22);
            this.WholePhyVlanTab.Name = "WholePhyVlanTab";
            this.WholePhyVlanTab.Size = new System.Drawing.Size(792, 274);
            this.WholePhyVlanTab.TabIndex = 0;
            resources.ApplyResources(this.WholePhyVlanTab, "WholePhyVlanTab");
            this.WholePhyVlanTab.UseVisualStyleBackColor = true;
            // 
            // VlanLogTabControl
            // 
            this.VlanLogTabControl.Controls.Add(this.WholeLogVlanTab);
            this.VlanLogTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VlanLogTabControl.Location = new System.Drawing.Point(0, 0);
            this.VlanLogTabControl.Name = "VlanLogTabControl";
            this.VlanLogTabControl.SelectedIndex = 0;
            this.VlanLogTabControl.Size = new System.Drawing.Size(800, 300);
            this.VlanLogTabControl.TabIndex = 0;
            // 
            // WholeLogVlanTab
            // 
            this.WholeLogVlanTab.Location = new System.Drawing.Point(4, 22);
            this.WholeLogVlanTab.Name = "WholeLogVlanTab";
            this.WholeLogVlanTab.Size = new System.Drawing.Size(792, 274);
            this.WholeLogVlanTab.TabIndex = 0;
            resources.ApplyResources(this.WholeLogVlanTab, "WholeLogVlanTab");
            this.WholeLogVlanTab.UseVisualStyleBackColor = true;
            // 
            // ChkVlanGroup
            // 
            this.ChkVlanGroup.AutoSize = true;
            this.ChkVlanGroup.Location = new System.Drawing.Point(3, 5);
            this.ChkVlanGroup.Name = "ChkVlanGroup";
            this.ChkVlanGroup.Size = new System.Drawing.Size(120, 19);
            this.ChkVlanGroup.TabIndex = 0;
            resources.ApplyResources(this.ChkVlanGroup, "ChkVlanGroup");
            this.ChkVlanGroup.UseVisualStyleBackColor = true;
            // 
            // BtnAddVlanGroup
            // 
            this.BtnAddVlanGroup.Location = new System.Drawing.Point(130, 2);
            this.BtnAddVlanGroup.Name = "BtnAddVlanGroup";
            this.BtnAddVlanGroup.Size = new System.Drawing.Size(120, 25);
            this.BtnAddVlanGroup.TabIndex = 1;
            resources.ApplyResources(this.BtnAddVlanGroup, "BtnAddVlanGroup");
            this.BtnAddVlanGroup.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label2);
            this.panel5.Controls.Add(this.AddText);
            this.panel5.Controls.Add(this.ChkUseGroupSeg);
            this.panel5.Controls.Add(this.BtnAddSegGroup);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1245, 30);
            this.panel5.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 8);
            this.label2.Name = "label2";
            resources.ApplyResources(this.label2, "label2");
            // 
            // AddText
            // 
            this.AddText.Location = new System.Drawing.Point(90, 4);
            this.AddText.Name = "AddText";
            this.AddText.Size = new System.Drawing.Size(200, 19);
            this.AddText.TabIndex = 0;
            // 
            // ChkUseGroupSeg
            // 
            this.ChkUseGroupSeg.AutoSize = true;
            this.ChkUseGroupSeg.Location = new System.Drawing.Point(300, 6);
            this.ChkUseGroupSeg.Name = "ChkUseGroupSeg";
            this.ChkUseGroupSeg.Size = new System.Drawing.Size(130, 19);
            this.ChkUseGroupSeg.TabIndex = 1;
            resources.ApplyResources(this.ChkUseGroupSeg, "ChkUseGroupSeg");
            this.ChkUseGroupSeg.UseVisualStyleBackColor = true;
            // 
            // BtnAddSegGroup
            // 
            this.BtnAddSegGroup.Location = new System.Drawing.Point(440, 2);
            this.BtnAddSegGroup.Name = "BtnAddSegGroup";
            this.BtnAddSegGroup.Size = new System.Drawing.Size(130, 25);
            this.BtnAddSegGroup.TabIndex = 2;
            resources.ApplyResources(this.BtnAddSegGroup, "BtnAddSegGroup");
            this.BtnAddSegGroup.UseVisualStyleBackColor = true;
            // 
            // labelCustom1
            // 
            this.labelCustom1.AutoSize = true;
            this.labelCustom1.Location = new System.Drawing.Point(310, 9);
            this.labelCustom1.Name = "labelCustom1";
            resources.ApplyResources(this.labelCustom1, "labelCustom1");
            // 
            // ComboObjType
            // 
            this.ComboObjType.FormattingEnabled = true;
            this.ComboObjType.Location = new System.Drawing.Point(400, 6);
            this.ComboObjType.Name = "ComboObjType";
            this.ComboObjType.Size = new System.Drawing.Size(160, 20);
            this.ComboObjType.TabIndex = 1;
            this.ComboObjType.SelectedIndexChanged += new System.EventHandler(this.Combo_SelectedIndexChanged);
            // 
            // labelCustom3
            // 
            this.labelCustom3.AutoSize = true;
            this.labelCustom3.Location = new System.Drawing.Point(310, 37);
            this.labelCustom3.Name = "labelCustom3";
            resources.ApplyResources(this.labelCustom3, "labelCustom3");
            // 
            // ComboLoginType
            // 
            this.ComboLoginType.FormattingEnabled = true;
            this.ComboLoginType.Location = new System.Drawing.Point(400, 34);
            this.ComboLoginType.Name = "ComboLoginType";
            this.ComboLoginType.Size = new System.Drawing.Size(160, 20);
            this.ComboLoginType.TabIndex = 2;
            this.ComboLoginType.Leave += new System.EventHandler(this.ComboLoginType_Leave);
            this.ComboLoginType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboLoginType_KeyDown);
            // 
            // labelCustom4
            // 
            this.labelCustom4.AutoSize = true;
            this.labelCustom4.Location = new System.Drawing.Point(310, 65);
            this.labelCustom4.Name = "labelCustom4";
            resources.ApplyResources(this.labelCustom4, "labelCustom4");
            // 
            // TextUnitSize
            // 
            this.TextUnitSize.Location = new System.Drawing.Point(400, 62);
            this.TextUnitSize.Name = "TextUnitSize";
            this.TextUnitSize.Size = new System.Drawing.Size(60, 19);
            this.TextUnitSize.TabIndex = 3;
            this.TextUnitSize.Validating += new System.ComponentModel.CancelEventHandler(this.TextUnitSize_Validating);
            this.TextUnitSize.Validated += new System.EventHandler(this.TextUnitSize_Validated);
            // 
            // BtnUpdate
            // 
            this.BtnUpdate.Location = new System.Drawing.Point(580, 6);
            this.BtnUpdate.Name = "BtnUpdate";
            this.BtnUpdate.Size = new System.Drawing.Size(130, 25);
            this.BtnUpdate.TabIndex = 4;
            resources.ApplyResources(this.BtnUpdate, "BtnUpdate");
            this.BtnUpdate.UseVisualStyleBackColor = true;
            this.BtnUpdate.Click += new System.EventHandler(this.BtnUpdate_Click);
            // 
            // labelCustom2
            // 
            this.labelCustom2.AutoSize = true;
            this.labelCustom2.Location = new System.Drawing.Point(310, 92);
            this.labelCustom2.Name = "labelCustom2";
            resources.ApplyResources(this.labelCustom2, "labelCustom2");
            // 
            // SplitConfig
            // 
            this.SplitConfig.Panel1.Controls.Add(this.ConfDeviceDGV);
            this.SplitConfig.Panel1.Controls.Add(this.BtnLoadExample1);
            this.SplitConfig.Panel2.Controls.Add(this.tabControlConf);
            this.SplitConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitConfig.Location = new System.Drawing.Point(0, 0);
            this.SplitConfig.Name = "SplitConfig";
            this.SplitConfig.Size = new System.Drawing.Size(1245, 630);
            this.SplitConfig.SplitterDistance = 260;
            this.SplitConfig.TabIndex = 0;
            // 
            // BtnLoadExample1
            // 
            this.BtnLoadExample1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BtnLoadExample1.Location = new System.Drawing.Point(0, 605);
            this.BtnLoadExample1.Name = "BtnLoadExample1";
            this.BtnLoadExample1.Size = new System.Drawing.Size(260, 25);
            this.BtnLoadExample1.TabIndex = 1;
            resources.ApplyResources(this.BtnLoadExample1, "BtnLoadExample1");
            this.BtnLoadExample1.UseVisualStyleBackColor = true;
            this.BtnLoadExample1.Click += new System.EventHandler(this.BtnLoadExample1_Click);
            // 
            // tabControlConf
            // 
            this.tabControlConf.Controls.Add(this.ConfHostTab);
            this.tabControlConf.Controls.Add(this.ConfPortTab);
            this.tabControlConf.Controls.Add(this.ConfIPTab);
            this.tabControlConf.Controls.Add(this.ConfDicTab);
            this.tabControlConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlConf.Location = new System.Drawing.Point(0, 0);
            this.tabControlConf.Name = "tabControlConf";
            this.tabControlConf.SelectedIndex = 0;
            this.tabControlConf.Size = new System.Drawing.Size(981, 630);
            this.tabControlConf.TabIndex = 0;
            // 
            // ConfHostTab
            // 
            this.ConfHostTab.Controls.Add(this.RichHostConf);
            this.ConfHostTab.Location = new System.Drawing.Point(4, 22);
            this.ConfHostTab.Name = "ConfHostTab";
            this.ConfHostTab.Padding = new System.Windows.Forms.Padding(3);
            this.ConfHostTab.Size = new System.Drawing.Size(973, 604);
            this.ConfHostTab.TabIndex = 0;
            resources.ApplyResources(this.ConfHostTab, "ConfHostTab");
            this.ConfHostTab.UseVisualStyleBackColor = true;
            // 
            // RichHostConf
            // 
            this.RichHostConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichHostConf.Location = new System.Drawing.Point(3, 3);
            this.RichHostConf.Name = "RichHostConf";
            this.RichHostConf.Size = new System.Drawing.Size(967, 598);
            this.RichHostConf.TabIndex = 0;
            this.RichHostConf.Text = "";
            // 
            // ConfPortTab
            // 
            this.ConfPortTab.Controls.Add(this.RichPortConf);
            this.ConfPortTab.Location = new System.Drawing.Point(4, 22);
            this.ConfPortTab.Name = "ConfPortTab";
            this.ConfPortTab.Padding = new System.Windows.Forms.Padding(3);
            this.ConfPortTab.Size = new System.Drawing.Size(973, 604);
            this.ConfPortTab.TabIndex = 1;
            resources.ApplyResources(this.ConfPortTab, "ConfPortTab");
            this.ConfPortTab.UseVisualStyleBackColor = true;
            // 
            // RichPortConf
            // 
            this.RichPortConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichPortConf.Location = new System.Drawing.Point(3, 3);
            this.RichPortConf.Name = "RichPortConf";
            this.RichPortConf.Size = new System.Drawing.Size(967, 598);
            this.RichPortConf.TabIndex = 0;
            this.RichPortConf.Text = "";
            // 
            // ConfIPTab
            // 
            this.ConfIPTab.Controls.Add(this.RichIPConf);
            this.ConfIPTab.Location = new System.Drawing.Point(4, 22);
            this.ConfIPTab.Name = "ConfIPTab";
            this.ConfIPTab.Padding = new System.Windows.Forms.Padding(3);
            this.ConfIPTab.Size = new System.Drawing.Size(973, 604);
            this.ConfIPTab.TabIndex = 2;
            resources.ApplyResources(this.ConfIPTab, "ConfIPTab");
            this.ConfIPTab.UseVisualStyleBackColor = true;
            // 
            // RichIPConf
            // 
            this.RichIPConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichIPConf.Location = new System.Drawing.Point(3, 3);
            this.RichIPConf.Name = "RichIPConf";
            this.RichIPConf.Size = new System.Drawing.Size(967, 598);
            this.RichIPConf.TabIndex = 0;
            this.RichIPConf.Text = "";
            // 
            // ConfDicTab
            // 
            this.ConfDicTab.Controls.Add(this.PortDicDGV);
            this.ConfDicTab.Location = new System.Drawing.Point(4, 22);
            this.ConfDicTab.Name = "ConfDicTab";
            this.ConfDicTab.Padding = new System.Windows.Forms.Padding(3);
            this.ConfDicTab.Size = new System.Drawing.Size(973, 604);
            this.ConfDicTab.TabIndex = 3;
            resources.ApplyResources(this.ConfDicTab, "ConfDicTab");
            this.ConfDicTab.UseVisualStyleBackColor = true;
            // 
            // SplitRack
            // 
            this.SplitRack.Panel1.Controls.Add(this.PictRack);
            this.SplitRack.Panel2.Controls.Add(this.PanelRack);
            this.SplitRack.Panel2.Controls.Add(this.BtnRackList);
            this.SplitRack.Panel2.Controls.Add(this.BtnRackHost);
            this.SplitRack.Panel2.Controls.Add(this.BtnRackExport);
            this.SplitRack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitRack.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SplitRack.Location = new System.Drawing.Point(0, 0);
            this.SplitRack.Name = "SplitRack";
            this.SplitRack.Size = new System.Drawing.Size(1245, 630);
            this.SplitRack.SplitterDistance = 845;
            this.SplitRack.TabIndex = 0;
            // 
            // PictRack
            // 
            this.PictRack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictRack.Location = new System.Drawing.Point(0, 0);
            this.PictRack.Name = "PictRack";
            this.PictRack.Size = new System.Drawing.Size(845, 630);
            this.PictRack.TabIndex = 0;
            this.PictRack.TabStop = false;
            // 
            // PanelRack
            // 
            this.PanelRack.Controls.Add(this.RackDGV);
            this.PanelRack.Controls.Add(this.RackHostDGV);
            this.PanelRack.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.PanelRack.Location = new System.Drawing.Point(0, 0);
            this.PanelRack.Name = "PanelRack";
            this.PanelRack.Size = new System.Drawing.Size(372, 630);
            this.PanelRack.TabIndex = 0;
            // 
            // BtnRackList
            // 
            this.BtnRackList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnRackList.Location = new System.Drawing.Point(372, 0);
            this.BtnRackList.Name = "BtnRackList";
            this.BtnRackList.Size = new System.Drawing.Size(24, 80);
            this.BtnRackList.TabIndex = 1;
            this.BtnRackList.UseVisualStyleBackColor = true;
            this.BtnRackList.Click += new System.EventHandler(this.BtnRackList_Click);
            // 
            // BtnRackHost
            // 
            this.BtnRackHost.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnRackHost.Location = new System.Drawing.Point(372, 80);
            this.BtnRackHost.Name = "BtnRackHost";
            this.BtnRackHost.Size = new System.Drawing.Size(24, 80);
            this.BtnRackHost.TabIndex = 2;
            this.BtnRackHost.UseVisualStyleBackColor = true;
            this.BtnRackHost.Click += new System.EventHandler(this.BtnRackHost_Click);
            // 
            // BtnRackExport
            // 
            this.BtnRackExport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnRackExport.Location = new System.Drawing.Point(372, 160);
            this.BtnRackExport.Name = "BtnRackExport";
            this.BtnRackExport.Size = new System.Drawing.Size(24, 80);
            this.BtnRackExport.TabIndex = 3;
            this.BtnRackExport.DisplayRotate(resources.GetString("BtnRackExport.Text"), 2);
            this.BtnRackExport.UseVisualStyleBackColor = true;
            this.BtnRackExport.Click += new System.EventHandler(this.BtnRackExport_Click);
            // 
            // SplitWhole
            // 
            this.SplitWhole.Panel1.Controls.Add(this.PictWholeMain);
            this.SplitWhole.Panel2.Controls.Add(this.panel8);
            this.SplitWhole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitWhole.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SplitWhole.Location = new System.Drawing.Point(0, 0);
            this.SplitWhole.Name = "SplitWhole";
            this.SplitWhole.Size = new System.Drawing.Size(1245, 630);
            this.SplitWhole.SplitterDistance = 1076;
            this.SplitWhole.TabIndex = 0;
            // 
            // PictWholeMain
            // 
            this.PictWholeMain.Location = new System.Drawing.Point(0, 0);
            this.PictWholeMain.Name = "PictWholeMain";
            this.PictWholeMain.Size = new System.Drawing.Size(1076, 630);
            this.PictWholeMain.TabIndex = 0;
            this.PictWholeMain.TabStop = false;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.PictWholeMenu);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(165, 630);
            this.panel8.TabIndex = 0;
            // 
            // PictWholeMenu
            // 
            this.PictWholeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictWholeMenu.Location = new System.Drawing.Point(0, 0);
            this.PictWholeMenu.Name = "PictWholeMenu";
            this.PictWholeMenu.Size = new System.Drawing.Size(165, 630);
            this.PictWholeMenu.TabIndex = 0;
            this.PictWholeMenu.TabStop = false;
            // 
            // SettingPanel
            // 
            this.SettingPanel.Controls.Add(this.SettingGroup11);
            this.SettingPanel.Controls.Add(this.SettingGroup10);
            this.SettingPanel.Controls.Add(this.SettingGroup9);
            this.SettingPanel.Controls.Add(this.SettingGroup8);
            this.SettingPanel.Controls.Add(this.SettingGroup7);
            this.SettingPanel.Controls.Add(this.SettingGroup6);
            this.SettingPanel.Controls.Add(this.SettingGroup5);
            this.SettingPanel.Controls.Add(this.SettingGroup4);
            this.SettingPanel.Controls.Add(this.SettingGroup3);
            this.SettingPanel.Controls.Add(this.SettingGroup2);
            this.SettingPanel.AutoScroll = true;
            this.SettingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SettingPanel.Location = new System.Drawing.Point(3, 3);
            this.SettingPanel.Name = "SettingPanel";
            this.SettingPanel.Size = new System.Drawing.Size(1245, 630);
            this.SettingPanel.TabIndex = 0;
            // 
            // SettingGroup2
            // 
            this.SettingGroup2.Controls.Add(this.label1);
            this.SettingGroup2.Controls.Add(this.ObjDGV);
            this.SettingGroup2.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingGroup2.Name = "SettingGroup2";
            this.SettingGroup2.Size = new System.Drawing.Size(1228, 260);
            this.SettingGroup2.TabIndex = 0;
            resources.ApplyResources(this.SettingGroup2, "SettingGroup2");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            resources.ApplyResources(this.label1, "label1");
            // 
            // SettingGroup3
            // 
            this.SettingGroup3.Controls.Add(this.label12);
            this.SettingGroup3.Controls.Add(this.CableDGV);
            this.SettingGroup3.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingGroup3.Name = "SettingGroup3";
            this.SettingGroup3.Size = new System.Drawing.Size(1228, 260);
            this.SettingGroup3.TabIndex = 1;
            resources.ApplyResources(this.SettingGroup3, "SettingGroup3");
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 18);
            this.label12.Name = "label12";
            resources.ApplyResources(this.label12, "label12");
            // 
            // SettingGroup4
            // 
            this.SettingGroup4.Controls.Add(this.groupBox1);
            this.SettingGroup4.Controls.Add(this.groupBox2);
            this.SettingGroup4.Controls.Add(this.label4);
            this.SettingGroup4.Controls.Add(this.ObjSizeCombo);
            this.SettingGroup4.Controls.Add(this.groupBox7);
            this.SettingGroup4.Controls.Add(this.groupBox6);
            this.SettingGroup4.Controls.Add(this.CheckRowColor);
            this.SettingGroup4.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingGroup4.Name = "SettingGroup4";
            this.SettingGroup4.Size = new System.Drawing.Size(1228, 130);
            this.SettingGroup4.TabIndex = 2;
            resources.ApplyResources(this.SettingGroup4, "SettingGroup4");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ExcelRbtn);
            this.groupBox1.Controls.Add(this.VisioRbtn);
            this.groupBox1.Controls.Add(this.RadioPPT);
            this.groupBox1.Location = new System.Drawing.Point(6, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 100);
            this.groupBox1.TabIndex = 0;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            // 
            // ExcelRbtn
            // 
            this.ExcelRbtn.Location = new System.Drawing.Point(10, 20);
            this.ExcelRbtn.Name = "ExcelRbtn";
            this.ExcelRbtn.Size = new System.Drawing.Size(170, 19);
            this.ExcelRbtn.TabIndex = 0;
            resources.ApplyResources(this.ExcelRbtn, "ExcelRbtn");
            this.ExcelRbtn.UseVisualStyleBackColor = true;
            this.ExcelRbtn.CheckedChanged += new System.EventHandler(this.FileTypeRbtn_CheckedChanged);
            // 
            // VisioRbtn
            // 
            this.VisioRbtn.Location = new System.Drawing.Point(10, 45);
            this.VisioRbtn.Name = "VisioRbtn";
            this.VisioRbtn.Size = new System.Drawing.Size(170, 19);
            this.VisioRbtn.TabIndex = 1;
            resources.ApplyResources(this.VisioRbtn, "VisioRbtn");
            this.VisioRbtn.UseVisualStyleBackColor = true;
            this.VisioRbtn.CheckedChanged += new System.EventHandler(this.FileTypeRbtn_CheckedChanged);
            // 
            // RadioPPT
            // 
            this.RadioPPT.Location = new System.Drawing.Point(10, 70);
            this.RadioPPT.Name = "RadioPPT";
            this.RadioPPT.Size = new System.Drawing.Size(170, 19);
            this.RadioPPT.TabIndex = 2;
            resources.ApplyResources(this.RadioPPT, "RadioPPT");
            this.RadioPPT.UseVisualStyleBackColor = true;
            this.RadioPPT.CheckedChanged += new System.EventHandler(this.FileTypeRbtn_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ChannelCheck);
            this.groupBox2.Controls.Add(this.VlanCheck);
            this.groupBox2.Location = new System.Drawing.Point(215, 18);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 75);
            this.groupBox2.TabIndex = 1;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            // 
            // ChannelCheck
            // 
            this.ChannelCheck.Location = new System.Drawing.Point(10, 20);
            this.ChannelCheck.Name = "ChannelCheck";
            this.ChannelCheck.Size = new System.Drawing.Size(180, 19);
            this.ChannelCheck.TabIndex = 0;
            resources.ApplyResources(this.ChannelCheck, "ChannelCheck");
            this.ChannelCheck.UseVisualStyleBackColor = true;
            // 
            // VlanCheck
            // 
            this.VlanCheck.Location = new System.Drawing.Point(10, 45);
            this.VlanCheck.Name = "VlanCheck";
            this.VlanCheck.Size = new System.Drawing.Size(180, 19);
            this.VlanCheck.TabIndex = 1;
            resources.ApplyResources(this.VlanCheck, "VlanCheck");
            this.VlanCheck.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(425, 24);
            this.label4.Name = "label4";
            resources.ApplyResources(this.label4, "label4");
            // 
            // ObjSizeCombo
            // 
            this.ObjSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ObjSizeCombo.FormattingEnabled = true;
            this.ObjSizeCombo.Location = new System.Drawing.Point(510, 20);
            this.ObjSizeCombo.Name = "ObjSizeCombo";
            this.ObjSizeCombo.Size = new System.Drawing.Size(100, 20);
            this.ObjSizeCombo.TabIndex = 2;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.ComboDisplaySpeed);
            this.groupBox7.Location = new System.Drawing.Point(620, 18);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(160, 50);
            this.groupBox7.TabIndex = 3;
            resources.ApplyResources(this.groupBox7, "groupBox7");
            // 
            // ComboDisplaySpeed
            // 
            this.ComboDisplaySpeed.FormattingEnabled = true;
            this.ComboDisplaySpeed.Location = new System.Drawing.Point(10, 20);
            this.ComboDisplaySpeed.Name = "ComboDisplaySpeed";
            this.ComboDisplaySpeed.Size = new System.Drawing.Size(130, 20);
            this.ComboDisplaySpeed.TabIndex = 0;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.CheckOneClick);
            this.groupBox6.Location = new System.Drawing.Point(790, 18);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(200, 50);
            this.groupBox6.TabIndex = 4;
            resources.ApplyResources(this.groupBox6, "groupBox6");
            // 
            // CheckOneClick
            // 
            this.CheckOneClick.Location = new System.Drawing.Point(10, 20);
            this.CheckOneClick.Name = "CheckOneClick";
            this.CheckOneClick.Size = new System.Drawing.Size(180, 19);
            this.CheckOneClick.TabIndex = 0;
            resources.ApplyResources(this.CheckOneClick, "CheckOneClick");
            this.CheckOneClick.UseVisualStyleBackColor = true;
            // 
            // CheckRowColor
            // 
            this.CheckRowColor.Location = new System.Drawing.Point(425, 50);
            this.CheckRowColor.Name = "CheckRowColor";
            this.CheckRowColor.Size = new System.Drawing.Size(180, 19);
            this.CheckRowColor.TabIndex = 5;
            resources.ApplyResources(this.CheckRowColor, "CheckRowColor");
            this.CheckRowColor.UseVisualStyleBackColor = true;
            // 
            // SettingGroup5
            // 
            this.SettingGroup5.Controls.Add(this.label5);
            this.SettingGroup5.Controls.Add(this.TryCountCombo);
            this.SettingGroup5.Controls.Add(this.label11);
            this.SettingGroup5.Controls.Add(this.MaxThreadCombo);
            this.SettingGroup5.Controls.Add(this.label18);
            this.SettingGroup5.Controls.Add(this.ComboTimeout);
            this.SettingGroup5.Controls.Add(this.groupBoxCustom3);
            this.SettingGroup5.Controls.Add(this.groupBoxCustom2);
            this.SettingGroup5.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingGroup5.Name = "SettingGroup5";
            this.SettingGroup5.Size = new System.Drawing.Size(1228, 130);
            this.SettingGroup5.TabIndex = 3;
            resources.ApplyResources(this.SettingGroup5, "SettingGroup5");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 24);
            this.label5.Name = "label5";
            resources.ApplyResources(this.label5, "label5");
            // 
            // TryCountCombo
            // 
            this.TryCountCombo.FormattingEnabled = true;
            this.TryCountCombo.Location = new System.Drawing.Point(110, 20);
            this.TryCountCombo.Name = "TryCountCombo";
            this.TryCountCombo.Size = new System.Drawing.Size(60, 20);
            this.TryCountCombo.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 52);
            this.label11.Name = "label11";
            resources.ApplyResources(this.label11, "label11");
            // 
            // MaxThreadCombo
            // 
            this.MaxThreadCombo.FormattingEnabled = true;
            this.MaxThreadCombo.Location = new System.Drawing.Point(110, 48);
            this.MaxThreadCombo.Name = "MaxThreadCombo";
            this.MaxThreadCombo.Size = new System.Drawing.Size(60, 20);
            this.MaxThreadCombo.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 80);
            this.label18.Name = "label18";
            resources.ApplyResources(this.label18, "label18");
            // 
            // ComboTimeout
            // 
            this.ComboTimeout.FormattingEnabled = true;
            this.ComboTimeout.Location = new System.Drawing.Point(110, 76);
            this.ComboTimeout.Name = "ComboTimeout";
            this.ComboTimeout.Size = new System.Drawing.Size(60, 20);
            this.ComboTimeout.TabIndex = 2;
            // 
            // groupBoxCustom3
            // 
            this.groupBoxCustom3.Controls.Add(this.AllStopRadio);
            this.groupBoxCustom3.Controls.Add(this.PromptChangeStopRadio);
            this.groupBoxCustom3.Controls.Add(this.NonStopRadio);
            this.groupBoxCustom3.Location = new System.Drawing.Point(190, 18);
            this.groupBoxCustom3.Name = "groupBoxCustom3";
            this.groupBoxCustom3.Size = new System.Drawing.Size(220, 100);
            this.groupBoxCustom3.TabIndex = 3;
            resources.ApplyResources(this.groupBoxCustom3, "groupBoxCustom3");
            // 
            // AllStopRadio
            // 
            this.AllStopRadio.Location = new System.Drawing.Point(10, 20);
            this.AllStopRadio.Name = "AllStopRadio";
            this.AllStopRadio.Size = new System.Drawing.Size(170, 19);
            this.AllStopRadio.TabIndex = 0;
            resources.ApplyResources(this.AllStopRadio, "AllStopRadio");
            this.AllStopRadio.UseVisualStyleBackColor = true;
            // 
            // PromptChangeStopRadio
            // 
            this.PromptChangeStopRadio.Location = new System.Drawing.Point(10, 45);
            this.PromptChangeStopRadio.Name = "PromptChangeStopRadio";
            this.PromptChangeStopRadio.Size = new System.Drawing.Size(170, 19);
            this.PromptChangeStopRadio.TabIndex = 1;
            resources.ApplyResources(this.PromptChangeStopRadio, "PromptChangeStopRadio");
            this.PromptChangeStopRadio.UseVisualStyleBackColor = true;
            // 
            // NonStopRadio
            // 
            this.NonStopRadio.Location = new System.Drawing.Point(10, 70);
            this.NonStopRadio.Name = "NonStopRadio";
            this.NonStopRadio.Size = new System.Drawing.Size(170, 19);
            this.NonStopRadio.TabIndex = 2;
            resources.ApplyResources(this.NonStopRadio, "NonStopRadio");
            this.NonStopRadio.UseVisualStyleBackColor = true;
            // 
            // groupBoxCustom2
            // 
            this.groupBoxCustom2.Controls.Add(this.NoStopWithManualRadio);
            this.groupBoxCustom2.Controls.Add(this.NoStopWithOutlineRadio);
            this.groupBoxCustom2.Controls.Add(this.NoNonStopRadio);
            this.groupBoxCustom2.Location = new System.Drawing.Point(420, 18);
            this.groupBoxCustom2.Name = "groupBoxCustom2";
            this.groupBoxCustom2.Size = new System.Drawing.Size(220, 100);
            this.groupBoxCustom2.TabIndex = 4;
            resources.ApplyResources(this.groupBoxCustom2, "groupBoxCustom2");
            // 
            // NoStopWithManualRadio
            // 
            this.NoStopWithManualRadio.Location = new System.Drawing.Point(10, 20);
            this.NoStopWithManualRadio.Name = "NoStopWithManualRadio";
            this.NoStopWithManualRadio.Size = new System.Drawing.Size(170, 19);
            this.NoStopWithManualRadio.TabIndex = 0;
            resources.ApplyResources(this.NoStopWithManualRadio, "NoStopWithManualRadio");
            this.NoStopWithManualRadio.UseVisualStyleBackColor = true;
            // 
            // NoStopWithOutlineRadio
            // 
            this.NoStopWithOutlineRadio.Location = new System.Drawing.Point(10, 45);
            this.NoStopWithOutlineRadio.Name = "NoStopWithOutlineRadio";
            this.NoStopWithOutlineRadio.Size = new System.Drawing.Size(170, 19);
            this.NoStopWithOutlineRadio.TabIndex = 1;
            resources.ApplyResources(this.NoStopWithOutlineRadio, "NoStopWithOutlineRadio");
            this.NoStopWithOutlineRadio.UseVisualStyleBackColor = true;
            // 
            // NoNonStopRadio
            // 
            this.NoNonStopRadio.Location = new System.Drawing.Point(10, 70);
            this.NoNonStopRadio.Name = "NoNonStopRadio";
            this.NoNonStopRadio.Size = new System.Drawing.Size(170, 19);
            this.NoNonStopRadio.TabIndex = 2;
            resources.ApplyResources(this.NoNonStopRadio, "NoNonStopRadio");
            this.NoNonStopRadio.UseVisualStyleBackColor = true;
            // 
            // SettingGroup6
            // 
            this.SettingGroup6.Controls.Add(this.label13);
            this.SettingGroup6.Controls.Add(this.EditorText);
            this.SettingGroup6.Controls.Add(this.SelectBtn1);
            this.SettingGroup6.Controls.Add(this.TextTestBtn);
            this.SettingGroup6.Controls.Add(this.label14);
            this.SettingGroup6.Controls.Add(this.DiffText);
            this.SettingGroup6.Controls.Add(this.SelectBtn2);
            this.SettingGroup6.Controls.Add(this.DiffTestBtn);
            this.SettingGroup6.Controls.Add(this.label3);
            this.SettingGroup6.Controls.Add(this.DiffOptionText);
            this.SettingGroup6.Controls.Add(this.label15);
            this.SettingGroup6.Controls.Add(this.DebugCheck);
            this.SettingGroup6.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingGroup6.Name = "SettingGroup6";
            this.SettingGroup6.Size = new System.Drawing.Size(1228, 130);
            this.SettingGroup6.TabIndex = 4;
            resources.ApplyResources(this.SettingGroup6, "SettingGroup6");
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 24);
            this.label13.Name = "label13";
            resources.ApplyResources(this.label13, "label13");
            // 
            // EditorText
            // 
            this.EditorText.Location = new System.Drawing.Point(110, 20);
            this.EditorText.Name = "EditorText";
            this.EditorText.Size = new System.Drawing.Size(400, 19);
            this.EditorText.TabIndex = 0;
            // 
            // SelectBtn1
            // 
            this.SelectBtn1.Location = new System.Drawing.Point(515, 18);
            this.SelectBtn1.Name = "SelectBtn1";
            this.SelectBtn1.Size = new System.Drawing.Size(30, 23);
            this.SelectBtn1.TabIndex = 1;
            resources.ApplyResources(this.SelectBtn1, "SelectBtn1");
            this.SelectBtn1.UseVisualStyleBackColor = true;
            this.SelectBtn1.Click += new System.EventHandler(this.SelectBtn1_Click);
            // 
            // TextTestBtn
            // 
            this.TextTestBtn.Location = new System.Drawing.Point(550, 18);
            this.TextTestBtn.Name = "TextTestBtn";
            this.TextTestBtn.Size = new System.Drawing.Size(60, 23);
            this.TextTestBtn.TabIndex = 2;
            resources.ApplyResources(this.TextTestBtn, "TextTestBtn");
            this.TextTestBtn.UseVisualStyleBackColor = true;
            this.TextTestBtn.Click += new System.EventHandler(this.TextTestBtn_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 52);
            this.label14.Name = "label14";
            resources.ApplyResources(this.label14, "label14");
            // 
            // DiffText
            // 
            this.DiffText.Location = new System.Drawing.Point(110, 48);
            this.DiffText.Name = "DiffText";
            this.DiffText.Size = new System.Drawing.Size(400, 19);
            this.DiffText.TabIndex = 3;
            // 
            // SelectBtn2
            // 
            this.SelectBtn2.Location = new System.Drawing.Point(515, 46);
            this.SelectBtn2.Name = "SelectBtn2";
            this.SelectBtn2.Size = new System.Drawing.Size(30, 23);
            this.SelectBtn2.TabIndex = 4;
            resources.ApplyResources(this.SelectBtn2, "SelectBtn2");
            this.SelectBtn2.UseVisualStyleBackColor = true;
            this.SelectBtn2.Click += new System.EventHandler(this.SelectBtn2_Click);
            // 
            // DiffTestBtn
            // 
            this.DiffTestBtn.Location = new System.Drawing.Point(550, 46);
            this.DiffTestBtn.Name = "DiffTestBtn";
            this.DiffTestBtn.Size = new System.Drawing.Size(60, 23);
            this.DiffTestBtn.TabIndex = 5;
            resources.ApplyResources(this.DiffTestBtn, "DiffTestBtn");
            this.DiffTestBtn.UseVisualStyleBackColor = true;
            this.DiffTestBtn.Click += new System.EventHandler(this.DiffTestBtn_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 80);
            this.label3.Name = "label3";
            resources.ApplyResources(this.label3, "label3");
            // 
            // DiffOptionText
            // 
            this.DiffOptionText.Location = new System.Drawing.Point(110, 76);
            this.DiffOptionText.Name = "DiffOptionText";
            this.DiffOptionText.Size = new System.Drawing.Size(400, 19);
            this.DiffOptionText.TabIndex = 6;
            this.DiffOptionText.Leave += new System.EventHandler(this.DiffOptionText_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 106);
            this.label15.Name = "label15";
            resources.ApplyResources(this.label15, "label15");
            // 
            // DebugCheck
            // 
            this.DebugCheck.Location = new System.Drawing.Point(110, 104);
            this.DebugCheck.Name = "DebugCheck";
            this.DebugCheck.Size = new System.Drawing.Size(180, 19);
            this.DebugCheck.TabIndex = 7;
            resources.ApplyResources(this.DebugCheck, "DebugCheck");
            this.DebugCheck.UseVisualStyleBackColor = true;
            // 
            // SettingGroup7
            // 
            this.SettingGroup7.Controls.Add(this.CheckNewVersion);
            this.SettingGroup7.Controls.Add(this.BtnCheck);
            this.SettingGroup7.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingGroup7.Name = "SettingGroup7";
            this.SettingGroup7.Size = new System.Drawing.Size(1228, 50);
            this.SettingGroup7.TabIndex = 5;
            resources.ApplyResources(this.SettingGroup7, "SettingGroup7");
            // 
            // CheckNewVersion
            // 
            this.CheckNewVersion.Location = new System.Drawing.Point(6, 20);
            this.CheckNewVersion.Name = "CheckNewVersion";
            this.CheckNewVersion.Size = new System.Drawing.Size(250, 19);
            this.CheckNewVersion.TabIndex = 0;
            resources.ApplyResources(this.CheckNewVersion, "CheckNewVersion");
            this.CheckNewVersion.UseVisualStyleBackColor = true;
            // 
            // BtnCheck
            // 
            this.BtnCheck.Location = new System.Drawing.Point(260, 16);
            this.BtnCheck.Name = "BtnCheck";
            this.BtnCheck.Size = new System.Drawing.Size(100, 25);
            this.BtnCheck.TabIndex = 1;
            resources.ApplyResources(this.BtnCheck, "BtnCheck");
            this.BtnCheck.UseVisualStyleBackColor = true;
            this.BtnCheck.Click += new System.EventHandler(this.BtnCheck_Click);
            // 
            // SettingGroup8
            // 
            this.SettingGroup8.Controls.Add(this.ChkUseEnv);
            this.SettingGroup8.Controls.Add(this.labelCustom5);
            this.SettingGroup8.Controls.Add(this.groupBox10);
            this.SettingGroup8.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingGroup8.Name = "SettingGroup8";
            this.SettingGroup8.Size = new System.Drawing.Size(1228, 80);
            this.SettingGroup8.TabIndex = 6;
            resources.ApplyResources(this.SettingGroup8, "SettingGroup8");
            // 
            // ChkUseEnv
            // 
            this.ChkUseEnv.Location = new System.Drawing.Point(6, 20);
            this.ChkUseEnv.Name = "ChkUseEnv";
            this.ChkUseEnv.Size = new System.Drawing.Size(180, 19);
            this.ChkUseEnv.TabIndex = 0;
            resources.ApplyResources(this.ChkUseEnv, "ChkUseEnv");
            this.ChkUseEnv.UseVisualStyleBackColor = true;
            // 
            // labelCustom5
            // 
            this.labelCustom5.AutoSize = true;
            this.labelCustom5.Location = new System.Drawing.Point(6, 45);
            this.labelCustom5.Name = "labelCustom5";
            resources.ApplyResources(this.labelCustom5, "labelCustom5");
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.BtnLoadDefault);
            this.groupBox10.Controls.Add(this.BtnSaveDB);
            this.groupBox10.Location = new System.Drawing.Point(420, 12);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(300, 55);
            this.groupBox10.TabIndex = 1;
            resources.ApplyResources(this.groupBox10, "groupBox10");
            // 
            // BtnLoadDefault
            // 
            this.BtnLoadDefault.Location = new System.Drawing.Point(10, 20);
            this.BtnLoadDefault.Name = "BtnLoadDefault";
            this.BtnLoadDefault.Size = new System.Drawing.Size(120, 25);
            this.BtnLoadDefault.TabIndex = 0;
            resources.ApplyResources(this.BtnLoadDefault, "BtnLoadDefault");
            this.BtnLoadDefault.UseVisualStyleBackColor = true;
            this.BtnLoadDefault.Click += new System.EventHandler(this.ReturnDefaultBtn_Click);
            // 
            // BtnSaveDB
            // 
            this.BtnSaveDB.Location = new System.Drawing.Point(140, 20);
            this.BtnSaveDB.Name = "BtnSaveDB";
            this.BtnSaveDB.Size = new System.Drawing.Size(120, 25);
            this.BtnSaveDB.TabIndex = 1;
            resources.ApplyResources(this.BtnSaveDB, "BtnSaveDB");
            this.BtnSaveDB.UseVisualStyleBackColor = true;
            this.BtnSaveDB.Click += new System.EventHandler(this.BaseOutputBtn_Click);
            // 
            // SettingGroup9
            // 
            this.SettingGroup9.Controls.Add(this.RadioJapan);
            this.SettingGroup9.Controls.Add(this.RadioEnglish);
            this.SettingGroup9.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingGroup9.Name = "SettingGroup9";
            this.SettingGroup9.Size = new System.Drawing.Size(1228, 50);
            this.SettingGroup9.TabIndex = 7;
            resources.ApplyResources(this.SettingGroup9, "SettingGroup9");
            // 
            // RadioJapan
            // 
            this.RadioJapan.Location = new System.Drawing.Point(6, 20);
            this.RadioJapan.Name = "RadioJapan";
            this.RadioJapan.Size = new System.Drawing.Size(170, 19);
            this.RadioJapan.TabIndex = 0;
            resources.ApplyResources(this.RadioJapan, "RadioJapan");
            this.RadioJapan.UseVisualStyleBackColor = true;
            this.RadioJapan.CheckedChanged += new System.EventHandler(this.RadioLangage_CheckedChanged);
            // 
            // RadioEnglish
            // 
            this.RadioEnglish.Location = new System.Drawing.Point(190, 20);
            this.RadioEnglish.Name = "RadioEnglish";
            this.RadioEnglish.Size = new System.Drawing.Size(170, 19);
            this.RadioEnglish.TabIndex = 1;
            resources.ApplyResources(this.RadioEnglish, "RadioEnglish");
            this.RadioEnglish.UseVisualStyleBackColor = true;
            this.RadioEnglish.CheckedChanged += new System.EventHandler(this.RadioLangage_CheckedChanged);
            // 
            // SettingGroup10
            // 
            this.SettingGroup10.Controls.Add(this.label19);
            this.SettingGroup10.Controls.Add(this.ComboSerial);
            this.SettingGroup10.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingGroup10.Name = "SettingGroup10";
            this.SettingGroup10.Size = new System.Drawing.Size(1228, 50);
            this.SettingGroup10.TabIndex = 8;
            resources.ApplyResources(this.SettingGroup10, "SettingGroup10");
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 24);
            this.label19.Name = "label19";
            resources.ApplyResources(this.label19, "label19");
            // 
            // ComboSerial
            // 
            this.ComboSerial.FormattingEnabled = true;
            this.ComboSerial.Location = new System.Drawing.Point(110, 20);
            this.ComboSerial.Name = "ComboSerial";
            this.ComboSerial.Size = new System.Drawing.Size(120, 20);
            this.ComboSerial.TabIndex = 0;
            // 
            // SettingGroup11
            // 
            this.SettingGroup11.Controls.Add(this.CheckUseDB);
            this.SettingGroup11.Controls.Add(this.label22);
            this.SettingGroup11.Controls.Add(this.TextDbServer);
            this.SettingGroup11.Controls.Add(this.label23);
            this.SettingGroup11.Controls.Add(this.TextDbName);
            this.SettingGroup11.Controls.Add(this.label24);
            this.SettingGroup11.Controls.Add(this.TextDbUserID);
            this.SettingGroup11.Controls.Add(this.label25);
            this.SettingGroup11.Controls.Add(this.TextDbPass);
            this.SettingGroup11.Controls.Add(this.BtnMakeTable);
            this.SettingGroup11.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingGroup11.Name = "SettingGroup11";
            this.SettingGroup11.Size = new System.Drawing.Size(1228, 130);
            this.SettingGroup11.TabIndex = 9;
            resources.ApplyResources(this.SettingGroup11, "SettingGroup11");
            // 
            // CheckUseDB
            // 
            this.CheckUseDB.Location = new System.Drawing.Point(6, 20);
            this.CheckUseDB.Name = "CheckUseDB";
            this.CheckUseDB.Size = new System.Drawing.Size(180, 19);
            this.CheckUseDB.TabIndex = 0;
            resources.ApplyResources(this.CheckUseDB, "CheckUseDB");
            this.CheckUseDB.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 48);
            this.label22.Name = "label22";
            resources.ApplyResources(this.label22, "label22");
            // 
            // TextDbServer
            // 
            this.TextDbServer.Location = new System.Drawing.Point(110, 44);
            this.TextDbServer.Name = "TextDbServer";
            this.TextDbServer.Size = new System.Drawing.Size(200, 19);
            this.TextDbServer.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(320, 48);
            this.label23.Name = "label23";
            resources.ApplyResources(this.label23, "label23");
            // 
            // TextDbName
            // 
            this.TextDbName.Location = new System.Drawing.Point(400, 44);
            this.TextDbName.Name = "TextDbName";
            this.TextDbName.Size = new System.Drawing.Size(200, 19);
            this.TextDbName.TabIndex = 2;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 76);
            this.label24.Name = "label24";
            resources.ApplyResources(this.label24, "label24");
            // 
            // TextDbUserID
            // 
            this.TextDbUserID.Location = new System.Drawing.Point(110, 72);
            this.TextDbUserID.Name = "TextDbUserID";
            this.TextDbUserID.Size = new System.Drawing.Size(200, 19);
            this.TextDbUserID.TabIndex = 3;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(320, 76);
            this.label25.Name = "label25";
            resources.ApplyResources(this.label25, "label25");
            // 
            // TextDbPass
            // 
            this.TextDbPass.Location = new System.Drawing.Point(400, 72);
            this.TextDbPass.Name = "TextDbPass";
            this.TextDbPass.Size = new System.Drawing.Size(200, 19);
            this.TextDbPass.TabIndex = 4;
            this.TextDbPass.UseSystemPasswordChar = true;
            // 
            // BtnMakeTable
            // 
            this.BtnMakeTable.Location = new System.Drawing.Point(620, 70);
            this.BtnMakeTable.Name = "BtnMakeTable";
            this.BtnMakeTable.Size = new System.Drawing.Size(100, 25);
            this.BtnMakeTable.TabIndex = 5;
            resources.ApplyResources(this.BtnMakeTable, "BtnMakeTable");
            this.BtnMakeTable.UseVisualStyleBackColor = true;
            // 
            // remotePanel
            // 
            this.remotePanel.Controls.Add(this.groupBox3);
            this.remotePanel.Controls.Add(this.groupBox5);
            this.remotePanel.Controls.Add(this.groupBox4);
            this.remotePanel.Controls.Add(this.groupBox13);
            this.remotePanel.Controls.Add(this.GrpLoginDGV);
            this.remotePanel.Controls.Add(this.GrpConfDGV);
            this.remotePanel.Controls.Add(this.GrpSaveDGV);
            this.remotePanel.Controls.Add(this.cmdText);
            this.remotePanel.Controls.Add(this.ChkUseConsole);
            this.remotePanel.Controls.Add(this.GrpConsoleLogin);
            this.remotePanel.Controls.Add(this.GroupConsole);
            this.remotePanel.Location = new System.Drawing.Point(3, 3);
            this.remotePanel.Name = "remotePanel";
            this.remotePanel.Size = new System.Drawing.Size(1239, 1400);
            this.remotePanel.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.TypeCombo);
            this.groupBox3.Controls.Add(this.WizardBtn);
            this.groupBox3.Controls.Add(this.BtnConnectTest);
            this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1233, 50);
            this.groupBox3.TabIndex = 0;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 22);
            this.label6.Name = "label6";
            resources.ApplyResources(this.label6, "label6");
            // 
            // TypeCombo
            // 
            this.TypeCombo.FormattingEnabled = true;
            this.TypeCombo.Location = new System.Drawing.Point(130, 18);
            this.TypeCombo.Name = "TypeCombo";
            this.TypeCombo.Size = new System.Drawing.Size(200, 20);
            this.TypeCombo.TabIndex = 0;
            this.TypeCombo.SelectedIndexChanged += new System.EventHandler(this.TypeCombo_SelectedIndexChanged);
            this.TypeCombo.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TypeCombo_PreviewKeyDown);
            // 
            // WizardBtn
            // 
            this.WizardBtn.Location = new System.Drawing.Point(340, 16);
            this.WizardBtn.Name = "WizardBtn";
            this.WizardBtn.Size = new System.Drawing.Size(110, 25);
            this.WizardBtn.TabIndex = 1;
            resources.ApplyResources(this.WizardBtn, "WizardBtn");
            this.WizardBtn.UseVisualStyleBackColor = true;
            this.WizardBtn.Click += new System.EventHandler(this.WizardBtn_Click);
            // 
            // BtnConnectTest
            // 
            this.BtnConnectTest.Location = new System.Drawing.Point(460, 16);
            this.BtnConnectTest.Name = "BtnConnectTest";
            this.BtnConnectTest.Size = new System.Drawing.Size(140, 25);
            this.BtnConnectTest.TabIndex = 2;
            resources.ApplyResources(this.BtnConnectTest, "BtnConnectTest");
            this.BtnConnectTest.UseVisualStyleBackColor = true;
            this.BtnConnectTest.Click += new System.EventHandler(this.BtnConnectTest_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.sshRadio);
            this.groupBox5.Controls.Add(this.TelnetRadio);
            this.groupBox5.Controls.Add(this.label16);
            this.groupBox5.Controls.Add(this.TextPort);
            this.groupBox5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox5.Location = new System.Drawing.Point(3, 59);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(1233, 50);
            this.groupBox5.TabIndex = 1;
            resources.ApplyResources(this.groupBox5, "groupBox5");
            // 
            // sshRadio
            // 
            this.sshRadio.Location = new System.Drawing.Point(10, 20);
            this.sshRadio.Name = "sshRadio";
            this.sshRadio.Size = new System.Drawing.Size(70, 19);
            this.sshRadio.TabIndex = 0;
            resources.ApplyResources(this.sshRadio, "sshRadio");
            this.sshRadio.UseVisualStyleBackColor = true;
            // 
            // TelnetRadio
            // 
            this.TelnetRadio.Location = new System.Drawing.Point(90, 20);
            this.TelnetRadio.Name = "TelnetRadio";
            this.TelnetRadio.Size = new System.Drawing.Size(80, 19);
            this.TelnetRadio.TabIndex = 1;
            resources.ApplyResources(this.TelnetRadio, "TelnetRadio");
            this.TelnetRadio.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(190, 22);
            this.label16.Name = "label16";
            resources.ApplyResources(this.label16, "label16");
            // 
            // TextPort
            // 
            this.TextPort.Location = new System.Drawing.Point(240, 18);
            this.TextPort.Name = "TextPort";
            this.TextPort.Size = new System.Drawing.Size(80, 19);
            this.TextPort.TabIndex = 2;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.TextID);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.TextLoginPass);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.TextEnablePass);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.TextTerminal);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.TextExit);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.TextLogoutJudge);
            this.groupBox4.Controls.Add(this.CheckUseLoginInfoEachHost);
            this.groupBox4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox4.Location = new System.Drawing.Point(3, 115);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(1233, 215);
            this.groupBox4.TabIndex = 2;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 22);
            this.label7.Name = "label7";
            resources.ApplyResources(this.label7, "label7");
            // 
            // TextID
            // 
            this.TextID.Location = new System.Drawing.Point(130, 18);
            this.TextID.Name = "TextID";
            this.TextID.Size = new System.Drawing.Size(300, 19);
            this.TextID.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 50);
            this.label8.Name = "label8";
            resources.ApplyResources(this.label8, "label8");
            // 
            // TextLoginPass
            // 
            this.TextLoginPass.Location = new System.Drawing.Point(130, 46);
            this.TextLoginPass.Name = "TextLoginPass";
            this.TextLoginPass.Size = new System.Drawing.Size(300, 19);
            this.TextLoginPass.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 78);
            this.label9.Name = "label9";
            resources.ApplyResources(this.label9, "label9");
            // 
            // TextEnablePass
            // 
            this.TextEnablePass.Location = new System.Drawing.Point(130, 74);
            this.TextEnablePass.Name = "TextEnablePass";
            this.TextEnablePass.Size = new System.Drawing.Size(300, 19);
            this.TextEnablePass.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 106);
            this.label10.Name = "label10";
            resources.ApplyResources(this.label10, "label10");
            // 
            // TextTerminal
            // 
            this.TextTerminal.Location = new System.Drawing.Point(130, 102);
            this.TextTerminal.Name = "TextTerminal";
            this.TextTerminal.Size = new System.Drawing.Size(300, 19);
            this.TextTerminal.TabIndex = 3;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 134);
            this.label17.Name = "label17";
            resources.ApplyResources(this.label17, "label17");
            // 
            // TextExit
            // 
            this.TextExit.Location = new System.Drawing.Point(130, 130);
            this.TextExit.Name = "TextExit";
            this.TextExit.Size = new System.Drawing.Size(300, 19);
            this.TextExit.TabIndex = 4;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 162);
            this.label21.Name = "label21";
            resources.ApplyResources(this.label21, "label21");
            // 
            // TextLogoutJudge
            // 
            this.TextLogoutJudge.Location = new System.Drawing.Point(130, 158);
            this.TextLogoutJudge.Name = "TextLogoutJudge";
            this.TextLogoutJudge.Size = new System.Drawing.Size(300, 19);
            this.TextLogoutJudge.TabIndex = 5;
            // 
            // CheckUseLoginInfoEachHost
            // 
            this.CheckUseLoginInfoEachHost.Location = new System.Drawing.Point(6, 188);
            this.CheckUseLoginInfoEachHost.Name = "CheckUseLoginInfoEachHost";
            this.CheckUseLoginInfoEachHost.Size = new System.Drawing.Size(300, 19);
            this.CheckUseLoginInfoEachHost.TabIndex = 6;
            resources.ApplyResources(this.CheckUseLoginInfoEachHost, "CheckUseLoginInfoEachHost");
            this.CheckUseLoginInfoEachHost.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.ExceptFlag);
            this.groupBox13.Controls.Add(this.Exceptlabel1);
            this.groupBox13.Controls.Add(this.TextExceptWait);
            this.groupBox13.Controls.Add(this.Exceptlabel2);
            this.groupBox13.Controls.Add(this.TextExceptSend);
            this.groupBox13.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox13.Location = new System.Drawing.Point(3, 336);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(1233, 75);
            this.groupBox13.TabIndex = 3;
            resources.ApplyResources(this.groupBox13, "groupBox13");
            // 
            // ExceptFlag
            // 
            this.ExceptFlag.Location = new System.Drawing.Point(6, 20);
            this.ExceptFlag.Name = "ExceptFlag";
            this.ExceptFlag.Size = new System.Drawing.Size(250, 19);
            this.ExceptFlag.TabIndex = 0;
            resources.ApplyResources(this.ExceptFlag, "ExceptFlag");
            this.ExceptFlag.UseVisualStyleBackColor = true;
            this.ExceptFlag.CheckedChanged += new System.EventHandler(this.ExceptFlag_CheckedChanged);
            // 
            // Exceptlabel1
            // 
            this.Exceptlabel1.AutoSize = true;
            this.Exceptlabel1.Location = new System.Drawing.Point(6, 48);
            this.Exceptlabel1.Name = "Exceptlabel1";
            resources.ApplyResources(this.Exceptlabel1, "Exceptlabel1");
            // 
            // TextExceptWait
            // 
            this.TextExceptWait.Location = new System.Drawing.Point(130, 44);
            this.TextExceptWait.Name = "TextExceptWait";
            this.TextExceptWait.Size = new System.Drawing.Size(200, 19);
            this.TextExceptWait.TabIndex = 1;
            // 
            // Exceptlabel2
            // 
            this.Exceptlabel2.AutoSize = true;
            this.Exceptlabel2.Location = new System.Drawing.Point(350, 48);
            this.Exceptlabel2.Name = "Exceptlabel2";
            resources.ApplyResources(this.Exceptlabel2, "Exceptlabel2");
            // 
            // TextExceptSend
            // 
            this.TextExceptSend.Location = new System.Drawing.Point(400, 44);
            this.TextExceptSend.Name = "TextExceptSend";
            this.TextExceptSend.Size = new System.Drawing.Size(200, 19);
            this.TextExceptSend.TabIndex = 2;
            // 
            // GrpLoginDGV
            // 
            this.GrpLoginDGV.Controls.Add(this.LoginDGV);
            this.GrpLoginDGV.Controls.Add(this.GrpBastion);
            this.GrpLoginDGV.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GrpLoginDGV.Location = new System.Drawing.Point(3, 417);
            this.GrpLoginDGV.Name = "GrpLoginDGV";
            this.GrpLoginDGV.Size = new System.Drawing.Size(1233, 235);
            this.GrpLoginDGV.TabIndex = 4;
            resources.ApplyResources(this.GrpLoginDGV, "GrpLoginDGV");
            // 
            // GrpConfDGV
            // 
            this.GrpConfDGV.Controls.Add(this.ConfDGV);
            this.GrpConfDGV.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GrpConfDGV.Location = new System.Drawing.Point(3, 658);
            this.GrpConfDGV.Name = "GrpConfDGV";
            this.GrpConfDGV.Size = new System.Drawing.Size(1233, 150);
            this.GrpConfDGV.TabIndex = 5;
            resources.ApplyResources(this.GrpConfDGV, "GrpConfDGV");
            // 
            // GrpSaveDGV
            // 
            this.GrpSaveDGV.Controls.Add(this.WriteDGV);
            this.GrpSaveDGV.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GrpSaveDGV.Location = new System.Drawing.Point(3, 814);
            this.GrpSaveDGV.Name = "GrpSaveDGV";
            this.GrpSaveDGV.Size = new System.Drawing.Size(1233, 150);
            this.GrpSaveDGV.TabIndex = 6;
            resources.ApplyResources(this.GrpSaveDGV, "GrpSaveDGV");
            // 
            // GrpConsoleLogin
            // 
            this.GrpConsoleLogin.Controls.Add(this.ConsoleLoginDGV);
            this.GrpConsoleLogin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GrpConsoleLogin.Location = new System.Drawing.Point(3, 1151);
            this.GrpConsoleLogin.Name = "GrpConsoleLogin";
            this.GrpConsoleLogin.Size = new System.Drawing.Size(1233, 150);
            this.GrpConsoleLogin.TabIndex = 9;
            resources.ApplyResources(this.GrpConsoleLogin, "GrpConsoleLogin");
            // 
            // GrpBastion
            // 
            this.GrpBastion.Controls.Add(this.CheckBastion);
            this.GrpBastion.Controls.Add(this.ComboBastion);
            this.GrpBastion.Controls.Add(this.labelCustom26);
            this.GrpBastion.Controls.Add(this.TextLoginString);
            this.GrpBastion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GrpBastion.Location = new System.Drawing.Point(6, 144);
            this.GrpBastion.Name = "GrpBastion";
            this.GrpBastion.Size = new System.Drawing.Size(1221, 80);
            this.GrpBastion.TabIndex = 1;
            resources.ApplyResources(this.GrpBastion, "GrpBastion");
            // 
            // CheckBastion
            // 
            this.CheckBastion.Location = new System.Drawing.Point(6, 20);
            this.CheckBastion.Name = "CheckBastion";
            this.CheckBastion.Size = new System.Drawing.Size(230, 19);
            this.CheckBastion.TabIndex = 0;
            resources.ApplyResources(this.CheckBastion, "CheckBastion");
            this.CheckBastion.UseVisualStyleBackColor = true;
            // 
            // ComboBastion
            // 
            this.ComboBastion.FormattingEnabled = true;
            this.ComboBastion.Location = new System.Drawing.Point(250, 18);
            this.ComboBastion.Name = "ComboBastion";
            this.ComboBastion.Size = new System.Drawing.Size(200, 20);
            this.ComboBastion.TabIndex = 1;
            // 
            // labelCustom26
            // 
            this.labelCustom26.AutoSize = true;
            this.labelCustom26.Location = new System.Drawing.Point(6, 50);
            this.labelCustom26.Name = "labelCustom26";
            resources.ApplyResources(this.labelCustom26, "labelCustom26");
            // 
            // TextLoginString
            // 
            this.TextLoginString.Location = new System.Drawing.Point(130, 46);
            this.TextLoginString.Name = "TextLoginString";
            this.TextLoginString.Size = new System.Drawing.Size(320, 19);
            this.TextLoginString.TabIndex = 2;
            // 
            // cmdText
            // 
            this.cmdText.Location = new System.Drawing.Point(3, 970);
            this.cmdText.Name = "cmdText";
            this.cmdText.Size = new System.Drawing.Size(616, 150);
            this.cmdText.TabIndex = 7;
            this.cmdText.Text = "";
            // 
            // ChkUseConsole
            // 
            this.ChkUseConsole.Location = new System.Drawing.Point(6, 1126);
            this.ChkUseConsole.Name = "ChkUseConsole";
            this.ChkUseConsole.Size = new System.Drawing.Size(250, 19);
            this.ChkUseConsole.TabIndex = 8;
            resources.ApplyResources(this.ChkUseConsole, "ChkUseConsole");
            this.ChkUseConsole.UseVisualStyleBackColor = true;
            // 
            // GroupConsole
            // 
            this.GroupConsole.Controls.Add(this.label20);
            this.GroupConsole.Controls.Add(this.ComboConsoleRate);
            this.GroupConsole.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GroupConsole.Location = new System.Drawing.Point(3, 1307);
            this.GroupConsole.Name = "GroupConsole";
            this.GroupConsole.Size = new System.Drawing.Size(1233, 50);
            this.GroupConsole.TabIndex = 10;
            resources.ApplyResources(this.GroupConsole, "GroupConsole");
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 22);
            this.label20.Name = "label20";
            resources.ApplyResources(this.label20, "label20");
            // 
            // ComboConsoleRate
            // 
            this.ComboConsoleRate.FormattingEnabled = true;
            this.ComboConsoleRate.Items.AddRange(new object[] {
                        "9600",
                        "19200",
                        "38400",
                        "57600",
                        "115200"});
            this.ComboConsoleRate.Location = new System.Drawing.Point(130, 18);
            this.ComboConsoleRate.Name = "ComboConsoleRate";
            this.ComboConsoleRate.Size = new System.Drawing.Size(120, 20);
            this.ComboConsoleRate.TabIndex = 0;
            // 
            // FmMainUI
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1264, 761);
            this.Controls.Add(this.SplitMain);
            this.Controls.Add(this.toolStripOperation);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.menuStrip);
            // The BindingContext is made here, before LiDGV.SelectionChanged is hooked: under Mono the first
            // BindingContext lookup (a combo box column filling its Items) rebinds every grid and selects a cell,
            // which would run LiDGV_SelectionChanged from the constructor before FC exists.
            this.BindingContext = new System.Windows.Forms.BindingContext();
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FmMainUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.FmMainUI_Load);
            this.Shown += new System.EventHandler(this.FmMainUI_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FmMainUI_FormClosing);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FmMainUI_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FmMainUI_DragEnter);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormMainUI_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.FmMainUI_PreviewKeyDown);
            this.LiDGV.SelectionChanged += new System.EventHandler(this.LiDGV_SelectionChanged);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.HostTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HostDGV)).EndInit();
            this.PortTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PortDGV)).EndInit();
            this.IPTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IPDGV)).EndInit();
            this.PhyTab.ResumeLayout(false);
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictPhyMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictPhyMenu)).EndInit();
            this.MainContextMenu.ResumeLayout(false);
            this.MainContextMenu.PerformLayout();
            this.ContextMenuForMenuBar.ResumeLayout(false);
            this.ContextMenuForMenuBar.PerformLayout();
            this.LogTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictLogMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictLogMenu)).EndInit();
            this.SplitMain.Panel1.ResumeLayout(false);
            this.SplitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitMain)).EndInit();
            this.SplitMain.ResumeLayout(false);
            this.PanelSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LiDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SiDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsLIBindingSource)).EndInit();
            this.VlanTab.ResumeLayout(false);
            this.SplitVlan.Panel1.ResumeLayout(false);
            this.SplitVlan.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitVlan)).EndInit();
            this.SplitVlan.ResumeLayout(false);
            this.SplitVlanCanvas.Panel1.ResumeLayout(false);
            this.SplitVlanCanvas.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitVlanCanvas)).EndInit();
            this.SplitVlanCanvas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VlanDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsVlanBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsHostDLBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsPortDLBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsSIBindingSource)).EndInit();
            this.SIPhyTab.ResumeLayout(false);
            this.SILogTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.itemsIPDLBindingSource)).EndInit();
            this.SegTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SegDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsSegDLBindingSource)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.toolStripOperation.ResumeLayout(false);
            this.toolStripOperation.PerformLayout();
            this.DeviceTab.ResumeLayout(false);
            this.DeviceTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeviceDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DevicePortDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsPortInfoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDeviceBindingSource)).EndInit();
            this.SettingTab.ResumeLayout(false);
            this.SettingPanel.ResumeLayout(false);
            this.groupBoxCustom2.ResumeLayout(false);
            this.groupBoxCustom2.PerformLayout();
            this.groupBoxCustom3.ResumeLayout(false);
            this.groupBoxCustom3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ObjDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CableDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsObjectDLBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsCableDLBindingSource)).EndInit();
            this.RemoteParamTab.ResumeLayout(false);
            this.remotePanel.ResumeLayout(false);
            this.remotePanel.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.GrpLoginDGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BS_LoginDGV)).EndInit();
            this.GrpConfDGV.ResumeLayout(false);
            this.GrpSaveDGV.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WriteDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BS_WriteDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BS_ConfDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoginDGV)).EndInit();
            this.SplitPhy.Panel1.ResumeLayout(false);
            this.SplitPhy.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitPhy)).EndInit();
            this.SplitPhy.ResumeLayout(false);
            this.PanelPhyMenu.ResumeLayout(false);
            this.PanelPhyMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PhyDeviceDGV)).EndInit();
            this.SplitLog.Panel1.ResumeLayout(false);
            this.SplitLog.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitLog)).EndInit();
            this.SplitLog.ResumeLayout(false);
            this.PanelLogMenu.ResumeLayout(false);
            this.PanelLogMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogDeviceDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhyHostDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogHostDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogSegDGV)).EndInit();
            this.SplitSIPhy.Panel1.ResumeLayout(false);
            this.SplitSIPhy.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitSIPhy)).EndInit();
            this.SplitSIPhy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SiPhyHostDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictSiPhyMenu)).EndInit();
            this.SplitSiLog.Panel1.ResumeLayout(false);
            this.SplitSiLog.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitSiLog)).EndInit();
            this.SplitSiLog.ResumeLayout(false);
            this.PanelSiPhyMenu.ResumeLayout(false);
            this.PanelSiLogMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SiLogHostDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictSiLogMenu)).EndInit();
            this.tabControlSiPhy.ResumeLayout(false);
            this.tabControlSiLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.itemsVRFBindingSource)).EndInit();
            this.SettingGroup8.ResumeLayout(false);
            this.SettingGroup8.PerformLayout();
            this.SettingGroup7.ResumeLayout(false);
            this.SettingGroup7.PerformLayout();
            this.SettingGroup6.ResumeLayout(false);
            this.SettingGroup6.PerformLayout();
            this.SettingGroup5.ResumeLayout(false);
            this.SettingGroup5.PerformLayout();
            this.SettingGroup4.ResumeLayout(false);
            this.SettingGroup4.PerformLayout();
            this.SettingGroup3.ResumeLayout(false);
            this.SettingGroup3.PerformLayout();
            this.SettingGroup2.ResumeLayout(false);
            this.SettingGroup2.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.VlanPhyTabControl.ResumeLayout(false);
            this.VlanLogTabControl.ResumeLayout(false);
            this.WholeLogVlanTab.ResumeLayout(false);
            this.WholePhyVlanTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SiSegDGV)).EndInit();
            this.SiContextMenu.ResumeLayout(false);
            this.SiContextMenu.PerformLayout();
            this.ConfTab.ResumeLayout(false);
            this.SplitConfig.Panel1.ResumeLayout(false);
            this.SplitConfig.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitConfig)).EndInit();
            this.SplitConfig.ResumeLayout(false);
            this.tabControlConf.ResumeLayout(false);
            this.ConfHostTab.ResumeLayout(false);
            this.ConfHostTab.PerformLayout();
            this.ConfPortTab.ResumeLayout(false);
            this.ConfPortTab.PerformLayout();
            this.ConfIPTab.ResumeLayout(false);
            this.ConfIPTab.PerformLayout();
            this.ConfDicTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PortDicDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfDeviceDGV)).EndInit();
            this.RackTab.ResumeLayout(false);
            this.SplitRack.Panel1.ResumeLayout(false);
            this.SplitRack.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitRack)).EndInit();
            this.SplitRack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictRack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RackHostDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RackDGV)).EndInit();
            this.PanelRack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.itemsRackBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsPortDicBindingSource)).EndInit();
            this.SettingGroup9.ResumeLayout(false);
            this.SettingGroup9.PerformLayout();
            this.SettingGroup10.ResumeLayout(false);
            this.SettingGroup10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RoutingDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsRoutingBindingSource)).EndInit();
            this.GroupConsole.ResumeLayout(false);
            this.GroupConsole.PerformLayout();
            this.GrpConsoleLogin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ConsoleLoginDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BS_ConsoleLogin)).EndInit();
            this.GrpBastion.ResumeLayout(false);
            this.GrpBastion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SiRouteDGV)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.WholeTab.ResumeLayout(false);
            this.SplitWhole.Panel1.ResumeLayout(false);
            this.SplitWhole.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitWhole)).EndInit();
            this.SplitWhole.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictWholeMain)).EndInit();
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictWholeMenu)).EndInit();
            this.SettingGroup11.ResumeLayout(false);
            this.SettingGroup11.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsHostDLBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsHostDLBindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsHostDLBindingSource3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsVRFBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsSegDLBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsSegDLBindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDeviceBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDeviceBindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDeviceBindingSource3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsRoutingBindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem FileMergeItem;
        private System.Windows.Forms.ToolStripMenuItem ExitItem;
        private System.Windows.Forms.ToolStripMenuItem FormatCopyItem;
        private System.Windows.Forms.ToolStripMenuItem FormatPasteItem;
        private System.Windows.Forms.ToolStripMenuItem UpSideDownItem;
        private System.Windows.Forms.ToolStripButton PhyNewMakeTool;
        private System.Windows.Forms.ToolStripButton LogNewMakeTool;
        private System.Windows.Forms.ToolStripButton ToolWhole;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhyHostDGV_UsedEnvironment;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhyHostDGV_UsedVrfEnvironment;
        private System.Windows.Forms.BindingSource itemsHostDLBindingSource1;
        private System.Windows.Forms.BindingSource itemsHostDLBindingSource2;
        private System.Windows.Forms.BindingSource itemsHostDLBindingSource3;
        private System.Windows.Forms.BindingSource itemsVRFBindingSource1;
        private System.Windows.Forms.BindingSource itemsSegDLBindingSource1;
        private System.Windows.Forms.BindingSource itemsSegDLBindingSource2;
        private System.Windows.Forms.BindingSource itemsDeviceBindingSource1;
        private System.Windows.Forms.BindingSource itemsDeviceBindingSource2;
        private System.Windows.Forms.BindingSource itemsDeviceBindingSource3;
        private System.Windows.Forms.BindingSource ItemsRoutingBindingSource1;
    }
}
