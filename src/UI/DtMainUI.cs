/*
 * Acts as the shared data holder for the main window: it carries references to the canvases,
 * menus, grids, tabs, tool-strip controls and callbacks that the UI code wires up, plus the undo
 * and redo lists and the current save path. A few members are derived on each read rather than
 * stored. Title is built from the product, version, save file and read-only state. MenuHostDGV
 * picks the physical or logical menu grid from the current topology type. IsClick judges a
 * press-and-release from the recorded mouse times. The SaveFile setter rewrites the file extension
 * before storing it.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CommonClass;

using ORG = NetworkDesignAutomation.Properties.Resources;

using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Common;
using System.ComponentModel;
using NetworkDesignAutomation.AutoDeploy;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// MainUIのデータクラス
    /// </summary>
    public class DtMainUI
    {
        /// <summary>
        /// Read-only and fixed at 20. This class does not trim UndoStack or RedoStack to this
        /// count.
        /// </summary>
        public int STACK_MAX_CNT { get; } = 20;
        public Form form { get; internal set; }
        public CcPictureBox PictMenu { get; set; }
        public CcPictureBox PictMain { get; set; }
        /// <summary>
        /// Each canvas bitmap is paired with a Graphics object below, mainG for MainCanvas and
        /// MenuG for MenuCanvas.
        /// </summary>
        public Bitmap MainCanvas { get; set; }
        public Graphics mainG { get; set; }
        public Bitmap MenuCanvas { get; set; }
        public Graphics MenuG { get; set; }
        public VScrollBar MenuvScrollBar { get; set; }
        public ItemsHostDL EditObject { get; internal set; }
        public List<BsItMenuObj> MenuObjects { get; internal set; } = new List<BsItMenuObj>();

        public List<ItMenuLine> MenuLines { get; internal set; } = new List<ItMenuLine>();

        public BsEditBox FmObjectEditBox { get; set; }

        public BsItemsObject IsExpaindingObj { get; set; }
        /// <summary>
        /// Unlike most members this is a public field rather than a property, so code outside the
        /// class can write it directly.
        /// </summary>
        public bool IsDragging = false;

        /// <summary>
        /// アップルﾀｲｰ用ドラッグスタートの座標
        /// </summary>
        public int IniX { get; set; }
        /// <summary>
        /// アップルﾀｲｰ用ドラッグスタートの座標
        /// </summary>
        public int IniY { get; set; }

        /// <summary>
        /// 保存場所
        /// </summary>
        public string SaveFile
        {
            get
            {
                return _SaveFile;
            }
            set
            {
                // Only a trailing match is replaced, so "plan.nda" becomes "plan.ndb" and
                // "plan.ndb" is left as it is. The value must not be null, because Regex.Replace
                // throws ArgumentNullException on null input.
                _SaveFile = Regex.Replace(value, ".nda$", ".ndb");
            }
        }

        public int bX { get; set; }
        public int bY { get; set; }

        public BsItMenuObj DragStartMenuObj { get; set; }
        public Point DragPosition { get; set; }
        /// <summary>
        /// These tool-strip controls are created up front, so they are non-null before any form
        /// code assigns replacements.
        /// </summary>
        public ToolStripTextBox TextZoom { get; set; } = new ToolStripTextBox();
        public SpTrackBar TrackZoomBar { get; set; } = new SpTrackBar();

        public CcToolStripCheckBox ChkDisplayPadding { get; set; } = new CcToolStripCheckBox();
        public FcSummarize FcSummarize = new FcSummarize();

        public CcToolStripCheckBox ChkDisplayChannel { get; set; } = new CcToolStripCheckBox();

        public CcToolStripCheckBox ChkEasyMode { get; set; } = new CcToolStripCheckBox();

        public CcToolStripCheckBox ChkFree { get; set; } = new CcToolStripCheckBox();

        public CcToolStripCheckBox ChkDevice { get; set; } = new CcToolStripCheckBox();

        public CcToolStripCheckBox ChkGrid { get; set; } = new CcToolStripCheckBox();


        public ToolStripLabel StatusLabel { get; set; }

        public SpVirticalRadio VirticalRadio { get; set; } = new SpVirticalRadio();

        public SpHorizontalRadio HorizontalRadio { get; set; } = new SpHorizontalRadio();

        public string ExclusiveFile { get; set; }

        public SpHintLabel LabelHint { get; set; } = new SpHintLabel();

        public List<string> HintList { get; } = new List<string>();

        public bool CanCloseWithoutSave { get; set; }

        /// <summary>
        /// Starts at 1 and is an int rather than a bool, so it can hold values other than 0 and 1.
        /// </summary>
        public int IsLoading { get; set; } = 1;
        public SpLiDGV LiDGV { get; set; }
        public SpSiDGV SiDGV { get; set; }
        public CcSplitContainer SplitMain { get; set; }
        /// <summary>
        /// ﾀｲﾄﾙ
        /// </summary>
        public string Title
        {
            get
            {
                // Nothing is cached, so each read reflects the current SaveFile and read-only
                // state.
                return GetTitle();
            }
        }

        public SpComboLI ComboLI { get; set; }

        public ToolStripLabel LabelLI { get; set; }


        public SpHostDGV HostDGV { get; set; }

        public SpPortDLDGV PortDGV { get; set; }

        public SpIpDGV IpDGV { get; set; }

        public SpSegDGV SegDGV { get; set; }

        public Device.SpDeviceDGV DeviceDGV { get; set; }

        public SpRoutingDGV RoutingDGV { get; set; }

        public SpSegDGV LogSegDGV { get; set; }

        public SpVlanDGV VlanDGV { get; set; }

        public BsDataGridView MenuHostDGV
        {
            get
            {
                // Resolved on every read, so the returned grid switches as soon as
                // SVM.TopologyType changes.
                return GetMenuHostDGV();
            }
        }

        public SpMenuHostDGV PhyHostDGV { get; set; }

        public SpMenuVrfDGV LogHostDGV { get; set; }

        public CcTabControl tabControl { get; set; }

        public SpListSheetSelect ListSheetSelect { get; set; }

        public TabPage VlanTab { get; set; }

        public TabPage SiPhyTab { get; set; }
        public TabPage SiLogTab { get; set; }
        public TabPage ConfTab { get; set; }
        public TabPage HostTab { get; set; }
        public TabPage PortTab { get; set; }
        public TabPage IPTab { get; set; }
        public TabPage SegTab { get; set; }

        public BackgroundWorker BWgetApp { get; set; }

        public FormADmain ADF { get; set; }

        public Button BtnEnv { get; set; }
        public Button BtnSI { get; set; }

        public CcSplitContainer Split { get; set; }

        /// <summary>
        /// ﾄﾎﾟﾛｼﾞをするかどうかの値
        /// False=0 / True=1
        /// </summary>
        public int StateMenu { get; set; }

        public Panel PanelMenu { get; set; }

        /// <summary>
        /// ﾀﾌﾞﾒﾆｭｰの種類
        /// </summary>
        public int menuType { get; set; }

        public Panel MainPanel { get; set; }

        public List<TabPage> ExportTabs { get; set; }

        public TabPage PhyTab { get; set; }
        public TabPage LogTab { get; set; }
        public TabPage RackTab { get; set; }
        public TabPage WholeTab { get; set; }

        public ContextMenuStrip SiContextMenu { get; set; }

        public SpVscrollBar VscrollMain { get; set; }

        public SpHscrollBar HscrollMain { get; set; }

        public IpCalc.FmIPcalc CsIpCalc { get; set; }

        public DateTime MouseUpTime { get; set; }
        public DateTime MouseDownTime { get; set; }
        public bool IsClick
        {
            get
            {
                return GetIsClick();
            }
        }
        public bool IsStoppingAddObject { get; set; }

        public SpConfigRichText RichHostConf { get; set; }

        public SpConfigRichText RichPortConf { get; set; }

        public SpConfigRichText RichIPConf { get; set; }

        public Device.SpDeviceDGV ConfDeviceDGV { get; set; }

        public SpRackPicture PictRack { get; set; }

        public SpHostDGV RackHostDGV { get; set; }

        public SpRackDGV RackDGV { get; set; }

        /// <summary>
        /// ﾊﾞｯｸｱｯﾌﾟｽﾚｯﾄﾞ
        /// </summary>
        public SpBackupBW BackupBW { get; set; } = new SpBackupBW();
        public Graphics RackGraphics { get; set; }

        public SpPortDicDGV PortDicDGV { get; set; }

        public TabControl ConfTabControl { get; set; }

        /// <summary>
        /// These delegates are null until assigned, so invoking one before the UI sets it throws
        /// NullReferenceException.
        /// </summary>
        public Action<string> ShowRack { get; set; }
        public Action<string> ShowDevice { get; set; }
        public Action<string> ShowVlan { get; set; }
        public Action<string> ShowSeg { get; set; }
        public CcCheckBox ChkVlanGroup { get; set; }


        public Button BtnAddVlanGroup { get; set; }

        public CcCheckBox ChkSegGroup { get; set; }

        public Button BtnAddSegGroup { get; set; }

        public SplitContainer SplitConfig { get; set; }

        #region ---- メソッド ----

        /// <summary>
        /// ﾀｲﾄﾙ取得
        /// </summary>
        private string GetTitle()
        {
            // With a save file, the result looks like "<product> <version>  - plan.ndb". In
            // read-only mode two spaces come before the dash and ORG.Title_readonly is appended;
            // otherwise only one space comes before the dash.
            string res = MDB.Product + " " + MDB.Version;

            // The file part is added only when SaveFile.Null() returns false. Since _SaveFile
            // starts as "", the title is just product and version until a path is set.
            if (SaveFile.Null() == false)
            {
                if (WIN.ReadOnly == true)
                    res += "  -  " + COM.GetFile(SaveFile) + " " + ORG.Title_readonly;
                else
                    res += "  - " + COM.GetFile(SaveFile);
            }

            return res;
        }

        /// <summary>
        /// メニュー用のデータグリッドビューを返す
        /// </summary>
        /// <returns></returns>
        private BsDataGridView GetMenuHostDGV()
        {
            // Only GLN.TYPE_PHY selects the physical grid; any other topology type falls through
            // to the logical (VRF) grid.
            if (SVM.TopologyType == GLN.TYPE_PHY)
            {
                return PhyHostDGV;
            }
            else
            {
                return LogHostDGV;
            }
        }

        /// <summary>
        /// クリックかどうか
        /// </summary>
        /// <returns></returns>
        private bool GetIsClick()
        {
            // A press recorded after the last release means the button has not yet been released
            // in this gesture, so it is not a click.
            if (MouseDownTime > MouseUpTime)
                return false;
            else if (MouseUpTime - MouseDownTime < TimeSpan.FromMilliseconds(500))
                return true;
            // For example, a press at t and a release at t+300 ms gives true, while a release at
            // t+500 ms or later gives false. Equal times give a zero span and count as a click.
            return false;
        }
        #endregion

        /// <summary>
        /// undoスタック
        /// </summary>
        public List<DBnetData> UndoStack { get; set; } = new List<DBnetData>();

        /// <summary>
        /// redoスタック
        /// </summary>
        public List<DBnetData> RedoStack { get; set; } = new List<DBnetData>();

        /// <summary>
        /// Initialised to "" so the SaveFile getter never returns null before the first assignment.
        /// </summary>
        private string _SaveFile = "";
    }
}
