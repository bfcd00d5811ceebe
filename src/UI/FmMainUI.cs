/*
 * Declares the state of the main window's partial class: helper objects typed Fc... and Dt..., a
 * search form, a counter-like flag for canvas actions, and, inside the region, the menus, tool
 * strips, tab pages, grids, binding sources, split containers, scroll bars and settings controls
 * that the class's handlers work through. Nothing here runs. Apart from the initialized int at the
 * top, each field starts at its language default, so a reference field is null until it is
 * assigned, and reading a member of it before then throws NullReferenceException. Binding sources,
 * grid fields and grid column fields are declared side by side, but how they link is set through
 * their properties, not by declaration order. Most fields are private; some are protected and
 * three (HostDGV, PortDGV, IPDGV) are public, which decides what derived or outside code can
 * reach.
 */
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Common.Search;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Device;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.RemoteLogin;
using System.ComponentModel;
using System.Management;
using System.Windows.Forms;

namespace NetworkDesignAutomation.UI
{
    public partial class FmMainUI : Form
    {
        //キャンバスにアクションしたかどうか
        private int CanDoActionID = 0;

        //ベースキャンバスクラス;
        private BsPhyLogCanvas FC;

        //VLAN関連機能
        private FcMainUIVlan VF;
        //ファイル関連の機能
        private FcMainUIFile FF;
        //テーブル作成機能
        private FcMainUITable FT;

        //トポロジー機能
        private FcMainUItopology Ftopo;

        private FcDeviceFormat FD;

        private FcMainUIManual FM;

        private FcMainUISetting FP;

        private FcMainUIRemote FR;

        /// <summary>
        /// FSI, FCC, FRM and FSEG each hold one helper of a distinct Fc-prefixed type per form
        /// instance. None of them is readonly, so any can be reassigned after construction, and
        /// code that kept the earlier reference goes on using the old object.
        /// </summary>
        private FcMainUISI FSI;

        private FcMainUIConf FCC;

        private FcMainUIRack FRM;

        private FcMainUISegment FSEG;

        private FcMainUIWhole FW;

        //DataTable関連の機能
        //VLANの機能
        private DtMainUIVlan VDC;
        //レイアウト調整、描画、値バインド
        private DtMainUI DC;

        /// <summary>
        /// The Dt-prefixed types declared from here repeat the suffixes of Fc-prefixed types above
        /// (DeviceFormat, Setting, Remote, SI), so each of those areas has one field of each kind.
        /// No initializer is given, so each stays null until set.
        /// </summary>
        private DtDeviceFormat FDC;

        private DtMainUISetting PDC;

        private DtMainUIRemote RDC;

        private DtMainUISI SDC;

        private FormSearch FS;


#region "コンポーネント"

        /// <summary>
        /// Components created with this container are disposed when the container itself is
        /// disposed, so a component that never joins it has to be disposed some other way.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The menu hierarchy comes from each item's DropDownItems collection, not from the order
        /// of these declarations, so moving a field here changes nothing on screen, and an item
        /// declared here appears in no menu until it is added to a collection.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem MakeNewItem;
        private System.Windows.Forms.ToolStripMenuItem OpenItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem OverWriteItem;
        private System.Windows.Forms.ToolStripMenuItem SaveWithNameItem;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        /// <summary>
        /// UndoItem, RedoItem and PasteItem are protected rather than private, so classes derived
        /// from this form can reach them; renaming one or narrowing its access affects those
        /// subclasses as well as this partial class.
        /// </summary>
        protected System.Windows.Forms.ToolStripMenuItem UndoItem;
        protected System.Windows.Forms.ToolStripMenuItem RedoItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem TrimItem;
        private System.Windows.Forms.ToolStripMenuItem CopyItem;
        protected System.Windows.Forms.ToolStripMenuItem PasteItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem AllSelectItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem SearchItem;
        private System.Windows.Forms.ToolStripMenuItem SearchDownItem;
        private System.Windows.Forms.ToolStripMenuItem SearchUPItem;


        /// <summary>
        /// The Data menu fields are plain ToolStripMenuItem instances; each item raises its own
        /// Click event, and a handler attached to one fires for no other item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem DataMenu;
        private System.Windows.Forms.ToolStripMenuItem DataExportItem;
        private System.Windows.Forms.ToolStripMenuItem DataImportItem;
        private System.Windows.Forms.ToolStripMenuItem ExportNullDataItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem ColAddAndDeleteItem;


        /// <summary>
        /// The topology menu items sit at two levels by their names (physical and logical parents
        /// with sheet and check children), but which item is a parent is decided only by the
        /// DropDownItems collections.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem TopologyMenu;
        private System.Windows.Forms.ToolStripMenuItem PhysicalItems;
        private System.Windows.Forms.ToolStripMenuItem PhyWithSheetItem;
        private System.Windows.Forms.ToolStripMenuItem PhyWithCheckItem;
        private System.Windows.Forms.ToolStripMenuItem LogicalItems;
        private System.Windows.Forms.ToolStripMenuItem LogWithSheetItem;
        private System.Windows.Forms.ToolStripMenuItem LogWithCheckItem;

        private System.Windows.Forms.ToolStripMenuItem OperationMenu;
        private System.Windows.Forms.ToolStripMenuItem ManualItem;
        private System.Windows.Forms.ToolStripMenuItem CollectInfoItem;

        private System.Windows.Forms.ToolStripMenuItem LoginParamItem;

        private System.Windows.Forms.ToolStripMenuItem ToolMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpItem;
        private System.Windows.Forms.ToolStripMenuItem VersionItem;
        /// <summary>
        /// toolStripMenu carries ToolStripButton objects that are separate from the menu items
        /// above, so a Click handler attached to a menu item does not fire when a tool button for a
        /// similar action is pressed, and the reverse.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton LoginParamTool;
        private System.Windows.Forms.ToolStripButton ManualTool;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton SettingTool;
        /// <summary>
        /// Tabs appear in the order of the control's TabPages collection, not the order of the
        /// TabPage fields below, and a TabPage that is declared but not in that collection is not
        /// shown.
        /// </summary>
        private SpMainTabControl tabControl;
        private System.Windows.Forms.TabPage HostTab;
        /// <summary>
        /// HostDGV, PortDGV and IPDGV are public fields, so any code holding a reference to the
        /// form can read them and also assign a different object, which would leave the control
        /// actually on the form no longer reachable through the field.
        /// </summary>
        public SpHostDGV HostDGV;
        /// <summary>
        /// PortTab is protected, unlike the other plain TabPage fields, so derived forms can reach
        /// this tab.
        /// </summary>
        protected System.Windows.Forms.TabPage PortTab;
        public SpPortDLDGV PortDGV;
        private System.Windows.Forms.TabPage IPTab;
        public SpIpDGV IPDGV;
        private CcTabPage PhyTab;
        /// <summary>
        /// Declared as a ToolStrip, not a StatusStrip, so it has only ToolStrip behaviour even
        /// though its name says status bar.
        /// </summary>
        private System.Windows.Forms.ToolStrip statusBar;
        private SpMainPicture PictPhyMain;
        /// <summary>
        /// For a VScrollBar the user can only drag Value up to Maximum minus LargeChange plus 1;
        /// with Minimum 0, Maximum 100 and LargeChange 10 the top reachable value is 91, though
        /// code may still set Value anywhere from 0 to 100.
        /// </summary>
        private System.Windows.Forms.VScrollBar MenuPhyvScrollBar;
        private SpMenuPicture PictPhyMenu;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// A ContextMenuStrip opens on right-click only over controls whose ContextMenuStrip
        /// property refers to it, or when its Show method is called; the protected item fields
        /// after it can be reached by derived forms.
        /// </summary>
        protected System.Windows.Forms.ContextMenuStrip MainContextMenu;
        protected System.Windows.Forms.ToolStripMenuItem TrimConItem;
        protected System.Windows.Forms.ToolStripMenuItem CopyConItem;
        protected System.Windows.Forms.ToolStripMenuItem PasteConItem;
        protected System.Windows.Forms.ToolStripMenuItem DeleteConItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        protected System.Windows.Forms.ToolStripMenuItem EditConItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        protected System.Windows.Forms.ToolStripMenuItem ChangeObjConItem;
        protected System.Windows.Forms.ToolStripMenuItem ChangeLineConItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem EnableChannelConItem;
        private System.Windows.Forms.ToolStripMenuItem DisableChannelConItem;
        /// <summary>
        /// A separate ContextMenuStrip instance with its own item collection; an item belongs to
        /// one ToolStrip at a time, so adding it to this menu moves it out of any other.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip ContextMenuForMenuBar;
        private System.Windows.Forms.ToolStripMenuItem SettingItem;
        private CcTabPage LogTab;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.VScrollBar MenuLogvScrollBar;
        private SpMainPicture PictLogMain;
        private SpMenuPicture PictLogMenu;
        private ButtonCustom BtnLI;
        private CcSplitContainer SplitMain;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel PanelSelection;
        private SpLiDGV LiDGV;
        private SpSiDGV SiDGV;
        /// <summary>
        /// A BindingSource keeps one current position for every control bound to the same instance,
        /// so moving the current row in one bound control moves it for all others bound to this
        /// source.
        /// </summary>
        private System.Windows.Forms.BindingSource itemsLIBindingSource;
        private ButtonCustom BtnDebug;
        private System.Windows.Forms.TabPage VlanTab;
        private System.Windows.Forms.Panel panel6;
        private CcSplitContainer SplitVlan;
        private CcSplitContainer SplitVlanCanvas;
        private SpVlanDGV VlanDGV;
        private System.Windows.Forms.BindingSource itemsVlanBindingSource;
        private System.Windows.Forms.BindingSource itemsHostDLBindingSource;
        /// <summary>
        /// The items... binding sources each form an independent position and filter, so grids
        /// bound to different sources keep separate current rows even when the sources point at
        /// related data.
        /// </summary>
        private System.Windows.Forms.BindingSource itemsPortDLBindingSource;
        private System.Windows.Forms.BindingSource itemsSIBindingSource;
        private SpListSheetSelect ListSheetSelectForPhy;
        private SpListSheetSelect ListSheetSelectForLog;
        private CcTabPage SIPhyTab;
        private CcTabPage SILogTab;
        private System.Windows.Forms.BindingSource itemsIPDLBindingSource;
        private SpItemHostChange ChangePhyConnectConItem;
        private System.Windows.Forms.TabPage SegTab;
        private System.Windows.Forms.Panel panel7;
        private SpSegDGV SegDGV;
        private System.Windows.Forms.BindingSource itemsSegDLBindingSource;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// AddText is protected and of a custom text box type; derived forms can reach it.
        /// </summary>
        protected SpSegmentTextBox AddText;
        /// <summary>
        /// One ToolTip component serves any number of controls through SetToolTip, each control
        /// keeping its own text in this single instance.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStrip toolStripOperation;
        private System.Windows.Forms.ToolStripLabel LabelLI;
        private SpHscrollBar HscrollPhyMain;
        private SpVscrollBar VscrollPhyMain;
        private SpHscrollBar HscrollLogMain;
        private SpVscrollBar VscrollLogMain;
        private CcTabPage DeviceTab;
        private SpDeviceDGV DeviceDGV;
        private LabelCustom labelCustom1;
        private SpDevicePortDGV DevicePortDGV;
        private System.Windows.Forms.ComboBox ComboObjType;
        private LabelCustom labelCustom3;
        private System.Windows.Forms.ComboBox ComboLoginType;
        private LabelCustom labelCustom4;
        private LabelCustom labelCustom2;
        private System.Windows.Forms.BindingSource itemsPortInfoBindingSource;
        private System.Windows.Forms.BindingSource itemsDeviceBindingSource;
        private System.Windows.Forms.ToolStripMenuItem ExportItem;
        private System.Windows.Forms.ToolStripMenuItem ImportItem;
        private CcTabPage SettingTab;
        private System.Windows.Forms.Panel SettingPanel;
        private CcGroupBox groupBoxCustom2;
        /// <summary>
        /// RadioButtons that share a parent container exclude one another automatically, so which
        /// group box holds each of these six buttons, not the order of the fields, decides which
        /// choices are exclusive.
        /// </summary>
        private System.Windows.Forms.RadioButton NoNonStopRadio;
        private System.Windows.Forms.RadioButton NoStopWithManualRadio;
        private System.Windows.Forms.RadioButton NoStopWithOutlineRadio;
        private CcGroupBox groupBoxCustom3;
        private System.Windows.Forms.RadioButton NonStopRadio;
        private System.Windows.Forms.RadioButton PromptChangeStopRadio;
        private System.Windows.Forms.RadioButton AllStopRadio;
        private CcGroupBox groupBox1;
        /// <summary>
        /// VisioRbtn, ExcelRbtn and RadioPPT (declared further down) exclude one another only if
        /// they share one parent container; the far declaration of RadioPPT has no effect on that.
        /// </summary>
        private System.Windows.Forms.RadioButton VisioRbtn;
        private System.Windows.Forms.RadioButton ExcelRbtn;
        private CcGroupBox groupBox2;
        /// <summary>
        /// A CheckBox reports Checked as a bool; when ThreeState is set it can also be
        /// Indeterminate, which Checked reports as true, so CheckState is needed to tell the two
        /// apart.
        /// </summary>
        private System.Windows.Forms.CheckBox ChannelCheck;
        private System.Windows.Forms.CheckBox VlanCheck;
        /// <summary>
        /// With nothing chosen a ComboBox has SelectedIndex -1 and SelectedItem null, so code
        /// reading the chosen size has to handle that case.
        /// </summary>
        private System.Windows.Forms.ComboBox ObjSizeCombo;
        private System.Windows.Forms.Label label4;


        private System.Windows.Forms.Button DiffTestBtn;
        private System.Windows.Forms.Button TextTestBtn;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// The fully qualified type names here and on later fields resolve to the same types as the
        /// short names, because NetworkDesignAutomation.Property and the form's own namespace are
        /// already in scope.
        /// </summary>
        private NetworkDesignAutomation.Property.SPdiffOptionText DiffOptionText;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button SelectBtn2;
        private System.Windows.Forms.Label label14;
        private SpDiffTextBox DiffText;
        private System.Windows.Forms.Button SelectBtn1;
        private System.Windows.Forms.Label label15;
        private SpEditorTextBox EditorText;
        /// <summary>
        /// If a ComboBox keeps the editable DropDown style, the user can type text that is not in
        /// Items, leaving SelectedIndex at -1 while Text is non-empty; reading Text and reading
        /// SelectedItem can then disagree.
        /// </summary>
        private System.Windows.Forms.ComboBox TryCountCombo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox MaxThreadCombo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox DebugCheck;
        private System.Windows.Forms.Label label1;
        private NetworkDesignAutomation.Property.SpObjectDGV ObjDGV;
        private System.Windows.Forms.Label label12;
        private NetworkDesignAutomation.Property.SpLineDGV CableDGV;
        private NetworkDesignAutomation.CustomControl.CcCheckBox CheckRowColor;
        private NetworkDesignAutomation.CustomControl.ButtonCustom BtnCheck;
        private CcCheckBox CheckNewVersion;
        /// <summary>
        /// ColorDialog.ShowDialog returns DialogResult.OK only when the user confirms, and only
        /// then does the Color property hold the new choice; on Cancel it keeps its previous value.
        /// </summary>
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.BindingSource itemsObjectDLBindingSource;
        private System.Windows.Forms.BindingSource itemsCableDLBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        /// <summary>
        /// A BackgroundWorker runs its DoWork handler on a thread-pool thread, so that handler must
        /// not touch these controls directly; ProgressChanged and RunWorkerCompleted are raised
        /// through the synchronization context captured when RunWorkerAsync was called, and calling
        /// RunWorkerAsync again while IsBusy is true throws InvalidOperationException.
        /// </summary>
        private System.ComponentModel.BackgroundWorker BWgetApp;
        private System.Windows.Forms.ToolStripMenuItem OutlineItem;
        private System.Windows.Forms.ToolStripMenuItem FromPhyToLogItem;
        private CcTabPage RemoteParamTab;
        private System.Windows.Forms.Panel remotePanel;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Button WizardBtn;
        /// <summary>
        /// TypeCombo, TextEnablePass and TextLoginPass in this group are protected, so derived
        /// forms can reach them, while the neighbouring text boxes are private.
        /// </summary>
        protected System.Windows.Forms.ComboBox TypeCombo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        protected TextBoxCustom TextEnablePass;
        private TextBoxCustom TextID;
        protected TextBoxCustom TextLoginPass;
        private System.Windows.Forms.Label label8;
        private TextBoxCustom TextTerminal;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox5;
        /// <summary>
        /// SpProtocolRadio lives in the form's own namespace, so the full qualification on these
        /// two fields and on cmdText and TextPort resolves to the same types as the short names
        /// would.
        /// </summary>
        private NetworkDesignAutomation.UI.SpProtocolRadio sshRadio;
        private NetworkDesignAutomation.UI.SpProtocolRadio TelnetRadio;
        private NetworkDesignAutomation.UI.SpPortTextBox TextPort;
        private System.Windows.Forms.Label label16;
        private CcGroupBox GrpLoginDGV;
        /// <summary>
        /// BS_LoginDGV, BS_WriteDGV, BS_ConfDGV and BS_ConsoleLogin are ordinary BindingSource
        /// instances despite a naming pattern that differs from the items... sources; each keeps
        /// its own current position.
        /// </summary>
        private System.Windows.Forms.BindingSource BS_LoginDGV;
        private System.Windows.Forms.GroupBox GrpConfDGV;
        private System.Windows.Forms.GroupBox GrpSaveDGV;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Label Exceptlabel2;
        private System.Windows.Forms.Label Exceptlabel1;
        private TextBoxCustom TextExceptSend;
        private TextBoxCustom TextExceptWait;
        private System.Windows.Forms.CheckBox ExceptFlag;
        private System.Windows.Forms.Label label17;
        private TextBoxCustom TextExit;
        private NetworkDesignAutomation.UI.SpCmdRichTextBox cmdText;
        private System.Windows.Forms.ToolStripMenuItem PhyOutPictureItem;
        private System.Windows.Forms.ToolStripMenuItem LogOutPictureItem;
        private NetworkDesignAutomation.RemoteLogin.SpWriteDGV WriteDGV;
        private System.Windows.Forms.BindingSource BS_WriteDGV;
        private NetworkDesignAutomation.RemoteLogin.SpConfDGV ConfDGV;
        private System.Windows.Forms.BindingSource BS_ConfDGV;
        private NetworkDesignAutomation.RemoteLogin.SpLoginDGV LoginDGV;
        private NetworkDesignAutomation.CustomControl.CcCheckBox ChkUseEnv;
        private LabelCustom labelCustom5;
        private CcSplitContainer SplitPhy;
        private ButtonCustom BtnPhyHost;
        private ButtonCustom BtnPhyDevice;
        private ButtonCustom BtnPhyMenu;
        private System.Windows.Forms.Panel PanelPhyMenu;
        private SpDeviceDgvForCanvas PhyDeviceDGV;
        private CcSplitContainer SplitLog;
        private ButtonCustom BtnLogHost;
        private ButtonCustom BtnLogMenu;
        private System.Windows.Forms.Panel PanelLogMenu;
        private SpDeviceDgvForCanvas LogDeviceDGV;
        private SpMenuHostDGV PhyHostDGV;
        private SpMenuVrfDGV LogHostDGV;
        private ButtonCustom BtnLogSeg;
        private SpMenuSegDGV LogSegDGV;
        private System.Windows.Forms.ToolStripMenuItem SummarizingConItem;
        private CcSplitContainer SplitSIPhy;
        private ButtonCustom BtnSIPhyHost;
        private SpSiHostDGV SiPhyHostDGV;
        private ButtonCustom BtnWholePhy;
        private System.Windows.Forms.PictureBox PictSiPhyMenu;
        private CcSplitContainer SplitSiLog;
        private ButtonCustom BtnWholeLog;
        private ButtonCustom BtnSILogHost;
        private System.Windows.Forms.Panel PanelSiPhyMenu;
        private System.Windows.Forms.Panel PanelSiLogMenu;
        private SpSiVrfDGV SiLogHostDGV;
        private System.Windows.Forms.PictureBox PictSiLogMenu;
        private SpDetailTabControl tabControlSiPhy;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private SpDetailTabControl tabControlSiLog;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.BindingSource itemsVRFBindingSource;
        private System.Windows.Forms.GroupBox SettingGroup8;
        private System.Windows.Forms.GroupBox SettingGroup7;
        private CcGroupBox SettingGroup6;
        private System.Windows.Forms.GroupBox SettingGroup5;
        private System.Windows.Forms.GroupBox SettingGroup4;
        private System.Windows.Forms.GroupBox SettingGroup3;
        private System.Windows.Forms.GroupBox SettingGroup2;
        private System.Windows.Forms.GroupBox groupBox10;
        private ButtonCustom BtnSaveDB;
        private ButtonCustom BtnLoadDefault;
        private System.Windows.Forms.ToolStripButton ToolDevice;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton AddrCalcTool;
        private SpVlanAndSITabControl VlanPhyTabControl;
        private SpVlanAndSITabControl VlanLogTabControl;
        private SpLogVlanTabPage WholeLogVlanTab;
        private SpPhyVlanTabPage WholePhyVlanTab;
        private SpListAddVlan ListAddVlan;
        private System.Windows.Forms.ToolStripMenuItem MenuDelComItem;
        private System.Windows.Forms.ToolStripButton ToolExportItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private ButtonCustom BtnSI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem FromSiPhyToSiLogItem;
        private System.Windows.Forms.ToolStripMenuItem CurrentSheetLoadItem;
        private System.Windows.Forms.ToolStripButton ToolTopology;
        /// <summary>
        /// A bound grid column takes its cell values from the property named in its
        /// DataPropertyName, so these field names matter only to code; renaming a field does not
        /// change which property a column shows.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn updateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn flagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn filterDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn u1DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn u2DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn u3DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn u4DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn u5DataGridViewTextBoxColumn;
        private ButtonCustom BtnSiLogSeg;
        private SpSiSegDGV SiSegDGV;
        private System.Windows.Forms.ContextMenuStrip SiContextMenu;
        private System.Windows.Forms.ToolStripMenuItem SiDeleteConItem;
        private System.Windows.Forms.ToolStripMenuItem SiEditConItem;
        private ButtonCustom BtnUpdate;
        /// <summary>
        /// ColorSave and FontColorSave are text columns, so whatever they hold is shown as text
        /// through the column's formatting rather than as a color swatch.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColorSave;
        private System.Windows.Forms.DataGridViewTextBoxColumn FontColorSave;
        private System.Windows.Forms.ToolStripButton ToolCollect;
        private System.Windows.Forms.ComboBox ComboTimeout;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ToolStripMenuItem ConfigMenu;
        private System.Windows.Forms.ToolStripMenuItem MakeTemplateItem;
        private System.Windows.Forms.ToolStripMenuItem MakeConfigItem;
        private System.Windows.Forms.ToolStripMenuItem ImportDiffDataItem;
        private System.Windows.Forms.ToolStripMenuItem PropertyItem;
        private System.Windows.Forms.ToolStripMenuItem DeviceFormatItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem IPcalcItem;
        private System.Windows.Forms.ToolStripMenuItem RackItem;
        private CcTabPage ConfTab;
        private System.Windows.Forms.SplitContainer SplitConfig;
        private CcTabControl tabControlConf;
        private System.Windows.Forms.TabPage ConfHostTab;
        private System.Windows.Forms.TabPage ConfPortTab;
        private System.Windows.Forms.TabPage ConfIPTab;
        private System.Windows.Forms.TabPage ConfDicTab;
        private SpConfigRichText RichHostConf;
        private SpConfigRichText RichPortConf;
        private SpConfigRichText RichIPConf;
        private SpPortDicDGV PortDicDGV;
        private SpDeviceDGV ConfDeviceDGV;
        private CcTabPage RackTab;
        private System.Windows.Forms.SplitContainer SplitRack;
        private SpRackPicture PictRack;
        private SpRackHostDGV RackHostDGV;
        private SpRackDGV RackDGV;
        private ButtonCustom BtnRackHost;
        private ButtonCustom BtnRackList;
        private System.Windows.Forms.Panel PanelRack;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceName_PhyDeviceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhyDeviceDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhyDeviceDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhyDeviceDGV_Filter;
        private System.Windows.Forms.BindingSource itemsRackBindingSource;
        private System.Windows.Forms.RadioButton RadioPPT;
        private System.Windows.Forms.DataGridViewTextBoxColumn deviceName_ConfDeviceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn note_ConfDeviceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID_ConfDeviceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn update_ConfDeviceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn flag_ConfDeviceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn filter_ConfDeviceDGV;
        /// <summary>
        /// A DataGridViewCheckBoxColumn cell holds a bool, or a CheckState or null when
        /// three-state; a click is not pushed to the bound item until the cell leaves edit mode or
        /// CommitEdit is called, so code reacting right after a click can read the old value.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckIsDisplayRack_RakHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn hostName_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn freeName_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn device_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn mountPosition_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn note_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn iD_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn update_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn flag_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn filter_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn u1_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn u2_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn u3_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn u4_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn u5_RackHostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rack;
        private System.Windows.Forms.BindingSource itemsPortDicBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn shortName_PortDicDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullName_PortDicDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn update_PortDicDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn flag_PortDicDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn filter_PortDicDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn note_PortDicDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjDGV_ObjType;
        /// <summary>
        /// A DataGridViewComboBoxColumn cell value must match an entry of its Items or DataSource;
        /// a value that matches none raises the grid's DataError event when the cell is formatted
        /// or committed.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn Corner;
        /// <summary>
        /// Clicking a DataGridViewButtonColumn cell raises CellContentClick on the grid, not a
        /// Click event on the column, so handlers for this column and FontColor below check the
        /// column index on that grid event.
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn ObjColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjColorSave;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjDGV_FontColorSave;
        private System.Windows.Forms.DataGridViewButtonColumn FontColor;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Grouping;
        private ButtonCustom BtnRackExport;
        private System.Windows.Forms.DataGridViewTextBoxColumn WriteDGV_WaitProm;
        /// <summary>
        /// WriteDGV_Type, ConfDGV_Type, LoginDGV_Type and type_ConsoleDGV are combo columns, so
        /// each row's value there must match one of the column's entries or the grid raises
        /// DataError.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn WriteDGV_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn WriteDGV_SendProm;
        private System.Windows.Forms.DataGridViewTextBoxColumn WriteDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn WriteDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn WriteDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConfDGV_WaitProm;
        private System.Windows.Forms.DataGridViewComboBoxColumn ConfDGV_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConfDGV_SendProm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConfDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConfDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConfDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoginDGV_WaitProm;
        private System.Windows.Forms.DataGridViewComboBoxColumn LoginDGV_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoginDGV_SendProm;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoginDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoginDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoginDGV_Filter;
        private LabelCustom labelCustom13;
        private LabelCustom labelCustom10;
        private LabelCustom labelCustom11;
        private LabelCustom labelCustom12;
        private LabelCustom labelCustom9;
        private LabelCustom labelCustom8;
        private ButtonCustom BtnLoadExample1;
        private LabelCustom labelCustom6;
        private LabelCustom labelCustom7;
        private LabelCustom labelCustom14;
        private LabelCustom labelCustom15;
        private LabelCustom labelCustom16;
        private ButtonCustom BtnLoadExample2;
        private LabelCustom labelCustom17;
        private LabelCustom labelCustom19;
        private LabelCustom labelCustom18;
        private LabelCustom labelCustom20;
        private LabelCustom labelCustom21;
        private ButtonCustom BtnLoadExample3;
        private LabelCustom labelCustom22;
        private LabelCustom labelCustom24;
        private TextBoxCustom TextUnitSize;
        private LabelCustom labelCustom23;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceDGV_Filter;
        private System.Windows.Forms.GroupBox SettingGroup9;
        /// <summary>
        /// RadioEnglish and RadioJapan are a two-way choice only if they share a parent container;
        /// set in code, checking one clears the other under that condition.
        /// </summary>
        private System.Windows.Forms.RadioButton RadioEnglish;
        private System.Windows.Forms.RadioButton RadioJapan;
        private System.Windows.Forms.DataGridViewTextBoxColumn SmallItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiDGV_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn LargeItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn LiDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn LiDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn LiDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogDeviceDGV_DeviceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogDeviceDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogDeviceDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogDeviceDGV_Filter;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SiPhyHostDGV_Check;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiPhyHostDGV_HostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiPhyHostDGV_FreeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiPhyHostDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiPhyHostDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiPhyHostDGV_Filter;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SiSegDGV_CheckSiVisible;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiSegDGV_NetAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiSegDGV_Len;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiSegDGV_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiSegDGV_Vlan;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiSegDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiSegDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiSegDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiSegDGV_ID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SiLogDGV_CheckVisible;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiLogHostDGV_HostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiLogHostDGV_FreeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiLogHostDGV_VrfName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiLogHostDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiLogHostDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiLogHostDGV_Filter;
        private System.Windows.Forms.ToolStripButton ToolRack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private ButtonCustom BtnMakeConf1;
        private ButtonCustom BtnMakeConf2;
        private ButtonCustom BtnMakeConf3;
        private System.Windows.Forms.ToolStripButton ToolConfig;
        private SpVlanButton BtnVlanLog;
        private SpVlanButton BtnVlanPhy;
        private SpVlanButton BtnVlanBoth;
        private System.Windows.Forms.DataGridViewTextBoxColumn rackName_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn zipCode_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn address_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn building_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn floor_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitCntForDGV_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn update_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn flag_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn filter_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn u1_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn u2_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn u3_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn u4_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn u5_RackDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn note_RackDGV;
        private ButtonCustom BtnRouting;
        private CcGroupBox SettingGroup10;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox ComboSerial;
        private CcCheckBox ChkVlanGroup;
        private ButtonCustom BtnLogDevice;
        private SpRoutingDGV RoutingDGV;
        private System.Windows.Forms.BindingSource ItemsRoutingBindingSource;
        private CcGroupBox GroupConsole;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox ComboConsoleRate;
        private System.Windows.Forms.GroupBox GrpConsoleLogin;
        private NetworkDesignAutomation.RemoteLogin.SpConsoleLoginDGV ConsoleLoginDGV;
        private CcCheckBox ChkUseConsole;
        private System.Windows.Forms.DataGridViewCheckBoxColumn display_RoutingDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn protocol_RoutingDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn aD_RoutingDGV;
        /// <summary>
        /// Color_RoutingDGV is a button column beside the text column colorInt_RoutingDGV, and
        /// Color_SiRouteDGV likewise sits beside colorInt_SiRouteDGV; a button click is seen only
        /// through the grid's CellContentClick event.
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn Color_RoutingDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn colorInt_RoutingDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn update_RoutingDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn flag_RoutingDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn filter_RoutingDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID_RoutingDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn waitProm_ConsoleDGV;
        private System.Windows.Forms.DataGridViewComboBoxColumn type_ConsoleDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn sendProm_ConsoleDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn updateDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn flagDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn filterDataGridViewTextBoxColumn1;
        private System.Windows.Forms.BindingSource BS_ConsoleLogin;
        private ButtonCustom BtnConnectTest;
        private TextBoxCustom TextLogoutJudge;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button BtnAddVlanGroup;
        /// <summary>
        /// ComboBastion and CheckBastion are separate controls, so a value left in the combo stays
        /// there whatever state the check box is in, unless code clears or disables it.
        /// </summary>
        private System.Windows.Forms.ComboBox ComboBastion;
        private CcCheckBox CheckBastion;
        private CcCheckBox CheckUseLoginInfoEachHost;
        private LabelCustom labelCustom26;
        private TextBoxCustom TextLoginString;
        private ButtonCustom BtnAddSegGroup;
        private CcCheckBox ChkUseGroupSeg;
        private CcGroupBox GrpBastion;
        private System.Windows.Forms.DataGridViewTextBoxColumn Group_VlanDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn VlanNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn VlanName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Network;
        private System.Windows.Forms.DataGridViewTextBoxColumn HasVlanPortCnt;
        private System.Windows.Forms.DataGridViewTextBoxColumn VlanDGV_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn VlanDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn VlanDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn VlanDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn VlanDGV_U1;
        private System.Windows.Forms.DataGridViewTextBoxColumn VlanDGV_U2;
        private System.Windows.Forms.DataGridViewTextBoxColumn uVlanDGV_U3;
        private System.Windows.Forms.DataGridViewTextBoxColumn VlanDGV_U4;
        private System.Windows.Forms.DataGridViewTextBoxColumn VlanDGV_U5;
        private ButtonCustom BtnSiRoute;
        private SpRoutingDGV SiRouteDGV;
        private System.Windows.Forms.GroupBox groupBox6;
        private CcCheckBox CheckOneClick;
        private System.Windows.Forms.DataGridViewTextBoxColumn iD_SiRouteDGV;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Display_SiRouteDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn protocol_SiRouteDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn aD_SiRouteDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn colorInt_SiRouteDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn update_SiRouteDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn flag_SiRouteDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn filter_SiRouteDGV;
        private System.Windows.Forms.DataGridViewButtonColumn Color_SiRouteDGV;
        /// <summary>
        /// WholeTab is a plain TabPage while most drawing tabs use CcTabPage, so the two kinds can
        /// differ in behaviour although both sit in tab collections.
        /// </summary>
        private System.Windows.Forms.TabPage WholeTab;
        private CcSplitContainer SplitWhole;
        private SpMainPicture PictWholeMain;
        private System.Windows.Forms.Panel panel8;
        private CcPictureBox PictWholeMenu;
        private System.Windows.Forms.GroupBox SettingGroup11;
        private System.Windows.Forms.Label label22;
        private CcCheckBox CheckUseDB;
        private System.Windows.Forms.TextBox TextDbServer;
        private System.Windows.Forms.TextBox TextDbName;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox TextDbPass;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox TextDbUserID;
        private System.Windows.Forms.Label label23;
        private ButtonCustom BtnMakeTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_LI;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_HostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_FreeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn VRFname;
        private System.Windows.Forms.DataGridViewTextBoxColumn VrfFree;
        private System.Windows.Forms.DataGridViewTextBoxColumn SVI;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prefix;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subnet;
        private System.Windows.Forms.DataGridViewTextBoxColumn VIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn v6IPAddress_ipdgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn v6Prefix_ipdgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn v6VIP_ipdgv;
        /// <summary>
        /// IsNotDisplayDiagram is a check box column, so its cells follow the commit rule of check
        /// box cells: a click is seen by the bound item only after the edit is committed.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsNotDisplayDiagram;
        private System.Windows.Forms.DataGridViewTextBoxColumn RoutingStr_IPDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn IpDGV_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_U1;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_U2;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_U3;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_U4;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDGV_U5;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostVR;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPDL_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Group_SegDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn NetAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn Len;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegDGV_Subnet;
        private System.Windows.Forms.DataGridViewTextBoxColumn v6NetAddress_segdgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn v6Len_segdgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Vlan;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegDGV_VlanName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegDGV_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegDGV_U1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegDGV_U2;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegDGV_U3;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegDGV_U4;
        private System.Windows.Forms.DataGridViewTextBoxColumn SegDGV_U5;
        private System.Windows.Forms.DataGridViewCheckBoxColumn MenuSegDGV_CheckVisible;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogSegDGV_NetAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogSegDGV_Len;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogSegDGV_v6NetAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogSegDGV_v6Len;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogSegDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogSegDGV_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogSegDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogSegDGV_Filter;
        /// <summary>
        /// ComboLI has a custom type, so its selection behaviour is its own and may differ from the
        /// plain ComboBox fields.
        /// </summary>
        private SpComboLI ComboLI;
        private System.Windows.Forms.ToolStripMenuItem ChangeLineNumConItem;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PhyHostDGV_CheckVisible;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhyHostDGV_HostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhyHostDGV_FreeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhyHostDGV_Device;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhyHostDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn Note_phyhostdgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhyHostDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhyHostDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhyHostDGV_ID;
        private CcGroupBox groupBox7;
        private System.Windows.Forms.ComboBox ComboDisplaySpeed;
        /// <summary>
        /// ToolBtnSummarize, ToolBtnForceSum and ToolBtnDeSum share one type; they appear on a
        /// strip only once added to its Items collection, and each raises its own events.
        /// </summary>
        private SpSummarizeToolBtn ToolBtnSummarize;
        private SpSummarizeToolBtn ToolBtnForceSum;
        private SpSummarizeToolBtn ToolBtnDeSum;
        private System.Windows.Forms.ToolStripSeparator BackSeparetorSum;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDL_LI;
        private System.Windows.Forms.DataGridViewTextBoxColumn SrcRackPlace_portDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn SrcRack_portDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn SrcHostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SrcFreeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SrcPortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DstRackPlace_portDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn DstRack_portDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn DstHostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DstFreeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DstPortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineType1;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineType2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Speed;
        private System.Windows.Forms.DataGridViewTextBoxColumn AVlan;
        private System.Windows.Forms.DataGridViewTextBoxColumn TVlan;
        private System.Windows.Forms.DataGridViewTextBoxColumn Channel;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDGV_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDL_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDL_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDL_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDL_U1;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDL_U2;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDL_U3;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDL_U4;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDL_U5;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID_PortDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevicePortDGV_LineType1;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevicePortDGV_Speed;
        private System.Windows.Forms.DataGridViewTextBoxColumn L1portID_deviceDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevicePortDGV_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevicePortDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevicePortDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevicePortDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn Category1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Category2;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineDGV_Speed;
        private System.Windows.Forms.DataGridViewComboBoxColumn Weight;
        private System.Windows.Forms.DataGridViewComboBoxColumn CableDGV_LineStyleSave;
        private System.Windows.Forms.DataGridViewCheckBoxColumn LineDGV_IsStack;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineDGV_Filter;
        private System.Windows.Forms.DataGridViewButtonColumn LineDGV_Color;
        private System.Windows.Forms.DataGridViewTextBoxColumn LineDGV_ColorSave;
        /// <summary>
        /// TextSearch has a custom type declared through the CustomControl namespace, which is
        /// already imported, so the partial qualification resolves to the same type as
        /// NetworkDesignAutomation.CustomControl.CcFIlterToolTextBox.
        /// </summary>
        private CustomControl.CcFIlterToolTextBox TextSearch;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Place_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rack_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn MountPosition_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Device;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjType;
        private System.Windows.Forms.DataGridViewTextBoxColumn FreeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SummaryID_hostdgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn MgmtIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoginType;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoginID_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoginPass_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn EnPass_HostDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostDGV_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostDGV_Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostDGV_U1;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostDGV_U2;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostDGV_U3;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostDGV_U4;
        private System.Windows.Forms.DataGridViewTextBoxColumn HostDGV_U5;
        private System.Windows.Forms.DataGridViewTextBoxColumn hostdgv_UsedEnvironment;
        private System.Windows.Forms.DataGridViewTextBoxColumn hostdgv_UsedVrfEnvironment;
        private System.Windows.Forms.DataGridViewCheckBoxColumn MenuVrfDGV_CheckVisible;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogHostDGV_HostName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogHostDGV_FreeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MenuVrfDGV_VrfName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogHostDGV_Update;
        private System.Windows.Forms.DataGridViewCheckBoxColumn log_menuhostdgv_IsInPhycalTopology;
        private System.Windows.Forms.DataGridViewTextBoxColumn logmenudgv_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogHostDGV_Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogHostDGV_Filter;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogHostDGV_ID;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        /// <summary>
        /// A ToolStripLabel shows text or an image and does not take focus, so StatusLabel is
        /// read-only to the user and changes only when code sets its Text.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel StatusLabel;

#endregion
    }
}
