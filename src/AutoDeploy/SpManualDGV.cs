/*
 * Provides the editable grid of manual deployment steps for one outline, bound to a list of
 * ItemsManualDL rows stored in ADB.DB.ManualDLs under the grid's Name. MakeNew first creates text
 * columns from the label list, then turns Host, OutLine, Way and File into combo columns and
 * UseSerial into a checkbox column, and only then binds the data and restores saved sizes. After
 * an edit, ActionCellEndEdit normalizes the rows, keeps a fixed number of empty rows at the end
 * and, in combo mode, syncs one config tab per DEPLOY row in DC.tabControl, whose text lives in
 * ADB.DB.ConfShDL. CellFormatting enables, clears or grays cells according to each row's OutLine
 * and Way. Combo choices are committed through SelectedIndexChanged handlers that are attached
 * when an editor shows and detached when editing ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;

using CommonClass;

using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.AutoDeploy
{
    /// <summary>
    /// Builds on CcDataGridView&lt;ItemsManualDL&gt;; the inherited members used here include
    /// Initialize, GetDataList, SortWithProgram, CheckInputData, ActionTrim and the SetIL hook.
    /// </summary>
    public class SpManualDGV:CcDataGridView<ItemsManualDL>
    {
        /// <summary>
        /// Header texts shared as static properties. All of them except tUseSerial are read once,
        /// when the type is first used; tUseSerial reads its resource again on each access.
        /// </summary>
        public static string tNo { get; } = "No";
        public static string tHost { get; } = Properties.Resources.ManualDGV_Host;
        public static string tOutLine { get; } = Properties.Resources.ManualDGV_Outline;
        public static string tCommand { get; } = Properties.Resources.ManualDGV_Command;
        public static string tWay { get; } = Properties.Resources.ManualDGV_WAY;
        public static string tFile { get; } = Properties.Resources.ManualDGV_DiffFile;
        public static string tContents { get; } = Properties.Resources.ManualDGV_Contents;
        public static string tCheck { get; } = Properties.Resources.ManualDGV_Check;
        public static string tFinFlag { get; } = Properties.Resources.ManualDGV_Fin;
        public static string tStartTime { get; } = Properties.Resources.ManualDGV_Starttime;
        public static string tEndTime { get; } = Properties.Resources.ManualDGV_Endtime;
        public static string tID { get; } = "ID";
        public static string tFlag { get; } = "Flag";
        public static string tOrg { get; } = Properties.Resources.Manual_tOrg;
        public static string tFileID { get; } = "FileID";
        public static string tUpdate { get; } = "Update";
        public static string tFilter { get; } = "Filter";
        public static string tUseSerial { get { return Properties.Resources.Manual_tUseConsole; } } 
        /// <summary>
        /// Main form data: supplies HostDGV for host lists and tabControl, where config tabs are
        /// created, searched, retitled and removed.
        /// </summary>
        private ADmainData DC;

        /// <summary>
        /// Column names in display order. DefineColumn uses each entry as both Name and
        /// DataPropertyName, so each entry must also be a key of DicLabel and DicTips.
        /// </summary>
        private List<string> labels = new List<string>
            { "No","Host","OutLine","Command","Org","Way","File","Contents"
            ,"Check","UseSerial","FinFlag","StartTime","EndTime","ID","Flag","FileID","Update","Filter"};

        /// <summary>
        /// Maps a column name to its header text; the ChangeTextBox, ChangeComboBox and
        /// ChangeCheckBox swaps look names up here too, so a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> DicLabel = new Dictionary<string, string>
        {
            { "No",tNo}
            ,{ "Host",tHost}
            ,{ "OutLine",tOutLine}
            ,{ "Command",tCommand}
            ,{ "Way",tWay}
            ,{ "File",tFile}
            ,{ "Contents",tContents}
            ,{ "Check",tCheck}
            ,{ "FinFlag",tFinFlag}
            ,{ "StartTime", tStartTime }
            ,{ "EndTime",tEndTime}
            ,{ "ID",tID}
            ,{ "Flag",tFlag}
            ,{ "Org",tOrg}
            ,{ "FileID",tFileID}
            ,{ "Update",tUpdate }
            ,{ "Filter",tFilter }
            ,{ "UseSerial",tUseSerial}
        };
        /// <summary>
        /// Maps a column name to its header tooltip. DGV_CellFormatting reuses these as cell
        /// tooltips for Host, Way, File, Org, OutLine, Contents and Check; hidden columns get empty
        /// text.
        /// </summary>
        private Dictionary<string, string> DicTips = new Dictionary<string, string>
        {
            { "No",Properties.Resources.ManualDGV_DicNo}
            ,{ "Host",Properties.Resources.ManualDGV_DicHost}
            ,{ "OutLine",Properties.Resources.ManualDGV_DicOutline}
            ,{ "Command",Properties.Resources.ManualDGV_DicCommand}
            ,{ "Way",Properties.Resources.ManualDGV_DicWay}
            ,{ "File",Properties.Resources.ManualDGV_DicDiffFile}
            ,{ "Contents",Properties.Resources.ManualDGV_DicContents}
            ,{ "Check",Properties.Resources.ManualDGV_DicCheck}
            ,{ "FinFlag",Properties.Resources.ManualDGV_DicFin}
            ,{ "StartTime",Properties.Resources.ManualDGV_DicStart}
            ,{ "EndTime",Properties.Resources.ManualDGV_DicEnd}
            ,{ "ID",""}
            ,{ "Flag",""}
            ,{ "Org",Properties.Resources.ManualDGV_DicLogFile}
            ,{ "FileID",""}
            ,{ "Update","" }
            ,{ "Filter","" }
            ,{ "UseSerial",Properties.Resources.ManualDGV_DicUseConsole}
        };
        /// <summary>
        /// Columns that DefineColumn creates but hides; they hold row bookkeeping such as the
        /// Update marker set by checkbox clicks and the FileID written after a File selection.
        /// </summary>
        private List<string> InvisibleList = new List<string> { "ID", "Flag", "FileID", "Update", "Filter" };
        /// <summary>
        /// Column indices refreshed by SetIL from column names. They are meaningful only once the
        /// columns exist, and every cell rule below reaches cells through them.
        /// </summary>
        public int ILNo;
        public int ILContents;
        public int ILCheck;
        public int ILoutline;
        public int ILway;
        public int ILhost;
        public int ILfile;
        public int ILcommand;
        public int ILfileID;
        public int ILfin;
        public int ILlogfile;
        public int ILstartTime;
        public int ILendTime;
        public int ILuseSerial;
        /// <summary>
        /// When false the grid works in plain-text mode: CellFormatting leaves every cell editable
        /// and uncoloured, and ActionCellEndEdit skips config-sheet and log-name upkeep. The combo
        /// casts in CellFormatting are reached only while this is true.
        /// </summary>
        public bool IsUsedComboBox = true;

        /// <summary>
        /// Editing controls currently hooked for SelectedIndexChanged, one per combo column.
        /// ActionComboBoxEditingControlShowing sets them, and ReleaseComboboxEvents detaches the
        /// handler and resets them to null.
        /// </summary>
        System.Windows.Forms.DataGridViewComboBoxEditingControl FileComboBox = null;
        System.Windows.Forms.DataGridViewComboBoxEditingControl OutLineComboBox = null;
        System.Windows.Forms.DataGridViewComboBoxEditingControl WayComboBox = null;
        System.Windows.Forms.DataGridViewComboBoxEditingControl HostComboBox = null;

        /// <summary>
        /// Fixed choices for the OutLine combo; a new list is built on each read.
        /// </summary>
        private List<string> OLlist
        {
            get 
            {
                return new List<string> { GLN.COLLECT, GLN.CHECK, GLN.DEPLOY, GLN.SAVE, GLN.FREE };
            }
        }            
        /// <summary>
        /// Choices for the Way combo; in CellFormatting only DIFF makes the File column editable.
        /// </summary>
        private List<string> WayList
        {
            get
            {
                return new List<string> { GLN.TEXT, GLN.DIFF, GLN.NONE };
            }
        }
        /// <summary>
        /// Stays empty, so the File combo column is created with no items; DGV_CellBeginEdit fills
        /// each File cell's items when its edit starts.
        /// </summary>
        private List<string> FileList = new List<string>();

        /// <summary>
        /// Wires the grid's events and registers ActionCellEndEdit as the per-grid input check.
        /// Automatic sizing is off, so sizes come only from LoadSize and AutoResizeWidthAndHeight.
        /// MAX_VACANT_CNT of 5 sets how many empty rows AddVacantRows keeps.
        /// </summary>
        public SpManualDGV(ADmainData DC):base(true)
        {
            this.DC = DC;
            this.CheckInputDataIndividual = ActionCellEndEdit;
            this.CellBeginEdit += DGV_CellBeginEdit;
            this.CellFormatting += DGV_CellFormatting;
            this.Dock = DockStyle.Fill;
            this.EditingControlShowing += DGV_EditingControlShowing;
            this.CellDoubleClick += SpManualDGV_CellDoubleClick;
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            MAX_VACANT_CNT = 5;
        }

        /// <summary>
        /// A header click re-sorts through SortWithProgram, and a click on a combo cell opens its
        /// list. A click on a checkbox cell toggles it in code between 0 and 1, marks the row's
        /// Update column and re-runs the input check.
        /// </summary>
        protected override void DGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // ヘッダーがクリックされた時は新規にソートをさせる
            if (e.RowIndex < 0 && e.ColumnIndex >= 0)
            {
                this.SortWithProgram(e.ColumnIndex);
                return;
            }
            // Clicks on the row headers or the top-left corner carry a negative index and are
            // ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            if (this.CurrentCell.GetType() == typeof(DataGridViewComboBoxCell))
            {
                // ここでコンボボックスのレコードをプルダウン状態にする
                if (!CurrentCell.IsInEditMode)
                {
                    // F4 drops down a DataGridView combo; it is sent only when the cell is not yet
                    // in edit mode.
                    SendKeys.Send("{F4}");
                }
            }
            else if (this.CurrentCell is DataGridViewCheckBoxCell)
            {
                var cb = this[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
                // Turning UseSerial on is refused unless the row's host exists in HostDL and
                // MDB.RDB has an entry for its LoginType whose first TypeDL item allows serial. On
                // refusal a message is shown, and both the box and Update keep their values.
                if (e.ColumnIndex == ILuseSerial)
                {
                    // A value of 0 means this click is about to set the box.
                    if (cb.Value.Comp(0))
                    {
                        var host = ADB.DB.HostDL.FirstOrDefault(c => c.HostName == this[ILhost, e.RowIndex].ValStr());
                        if (host == null || !UI.MDB.RDB.Any(c => {
                            return c.Key == host.LoginType && c.Value.TypeDL[0].UseSerial;
                        }))
                        {
                            CEM.Msg(CEM.NotDefineSerial, "", true);
                            return;
                        }
                    }
                }

                // An Update of 1 is what makes ActionCellEndEdit refresh the grid; that method
                // afterwards resets Update to 0 on every row.
                this[ILupdate, e.RowIndex].Value = 1;
                // The toggle is done in code: a value equal to 1 becomes 0, and anything else
                // becomes 1.
                if (cb.Value.Comp(1))
                {
                    cb.Value = 0;
                }
                else
                {
                    cb.Value = 1;
                }
                CheckInputData();
            }
        }

        private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
        {
            string str = "";
            str = e.FormattedValue == null ? "" : e.FormattedValue.ToString();
            
            if (str.Null())
            {
                return 0;
            }
            if (e.ColumnIndex == ILuseSerial)
            {
                if (str == 1.ToString())
                {
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds the whole grid for a data list, and the order matters. Text columns must exist
        /// before ChangeComboboxAll and ChangeCheckBox can swap them by name. MakeConfigSheet reads
        /// ADB.DB.ManualDLs[Name], so that entry must already exist. Styles and saved sizes are
        /// applied after Initialize has bound the rows.
        /// </summary>
        public void MakeNew(SortableBindingList<ItemsManualDL> dl)
        {
            DefineColumn();
            ChangeComboboxAll();
            ChangeCheckBox("UseSerial");

            MakeConfigSheet(this);

            this.Initialize(dl);

            // Contents and Check hold multi-line text, so they wrap and align top-left;
            // AutoResizeWidthAndHeight later grows the rows to fit.
            this.Columns[ILContents].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.Columns[ILCheck].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.Columns[ILContents].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            this.Columns[ILCheck].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;

            // Saved heights are matched to rows by position, so they can be restored only after
            // the rows exist.
            LoadSize();
        }
        /// <summary>
        /// Replaces the four choice columns with combo columns. The Host items come from HostDGV at
        /// call time; File starts without items because its items are set per cell.
        /// </summary>
        public void ChangeComboboxAll()
        {
            ChangeComboBox("Host", DC.HostDGV.MakeHostList());
            ChangeComboBox("OutLine", OLlist);
            ChangeComboBox("Way", WayList);
            ChangeComboBox("File", FileList);
        }
        /// <summary>
        /// The reverse of ChangeComboboxAll: turns the same four columns back into plain text
        /// columns at their current positions.
        /// </summary>
        public void ChangeTextboxAll()
        {
            ChangeTextBox("Host");
            ChangeTextBox("OutLine");
            ChangeTextBox("Way");
            ChangeTextBox("File");
        }
        /// <summary>
        /// Post-edit pass over the bound rows; it returns 0 in every case.
        /// </summary>
        public int ActionCellEndEdit()
        {
            var dl = this.GetDataList();
            // Flagの設定
            dl.ForEach(c => c.FlagToUpdate());

            // 空行追加
            AddVacantRows();

            // Config tabs and log file names are kept in step only in combo mode. MakeConfigSheet
            // also overwrites Command on DEPLOY rows with the sheet title, for example config3 for
            // the row numbered 3.
            if (IsUsedComboBox)
            {
                // Config設定
                MakeConfigSheet(this);

                // ログファイル名変更
                CFA.ChangeAllLogFileNameFromID();
            }

            // 本変更
            dl.Where(c => c.Host.Contains(":"))
                .ForEach(c => {
                    // The Host combo shows items as the name, then " : ", then the free name. This
                    // keeps only the text before the first " : ", so "R1 : core" becomes "R1"; a
                    // value with a colon but no spaced separator stays as it is.
                    c.Host = Regex.Replace(c.Host, " : .*$", "");
                    });

            // Grows rows and columns to fit their content but never shrinks them, so sizes
            // restored from the stored list are kept.
            this.AutoResizeWidthAndHeight();
            // A refresh is forced only when some row carries Update 1; because of the reset that
            // follows, the next pass refreshes again only if a row is marked anew.
            if (dl.Any(c => c.Update == 1))
            {
                this.Refresh();
            }
            dl.ForEach(c => c.Update = 0);
            return 0;
        }

        #region サイズ保存
        /// <summary>
        /// Restores saved sizes from the grid's entry in ManualDLs: heights from each item's height
        /// and widths from the w-prefixed properties of the first item only. It returns early when
        /// the isNull or Null check rejects the entry or its list.
        /// </summary>
        public void LoadSize()
        {
            var manualdl = ADB.DB.ManualDLs.FirstOrDefault(c => c.Key == this.Name);

            if (manualdl.isNull())
            {
                return;
            }
            if (manualdl.Value.Null())
            {
                return;
            }
            SetHightSize(manualdl.Value.Select(c => c.height).ToList());
            SetWidthSize(manualdl.Value[0]);
        }

        /// <summary>
        /// Mirror of LoadSize: writes the current row heights into the items by position and each
        /// eligible column width into the first item, so the sizes are kept with the data.
        /// </summary>
        public void SaveSize()
        {
            var manualdl = ADB.DB.ManualDLs.FirstOrDefault(c => c.Key == this.Name);

            if (manualdl.isNull())
            {
                return;
            }
            if (manualdl.Value.Null())
            {
                return;
            }
            GetHightSize(manualdl.Value);
            GetWidthSize(manualdl.Value[0]);
        }
        #endregion

        /// <summary>
        /// Sets Contents to an empty string on each bound row.
        /// </summary>
        public void AutoFillContents()
        {
            this.GetDataList().ForEach(c => c.Contents = "");
        }
        /// <summary>
        /// Sets Check to an empty string on each bound row.
        /// </summary>
        public void AutoFillCheck()
        {
            this.GetDataList().ForEach(c => c.Check = "");
        }

        /// <summary>
        /// Lists the Org log names a row's File combo may offer. These are CHECK rows with the same
        /// Command, taken from grids whose outline ID comes before this grid in OutlineDL, plus
        /// CHECK rows above rowIndex in this grid. For outlines A, B, C and grid B at row 4, all
        /// matches in A and matches in rows 0 to 3 of B are returned, C is skipped, and duplicates
        /// are kept.
        /// </summary>
        public List<string> GetLogFileListBeforeOwn(DataGridView dgv, int rowIndex)
        {
            var logfileNameList = new List<string>();

            var keyList = new List<string>();
            string cmdStr = dgv[ILcommand, rowIndex].Value?.ToString();
            // OutlineDL order decides what counts as earlier. If dgv.Name is not among the IDs,
            // every ID is collected, so every other grid counts as earlier.
            foreach (var key in ADB.DB.OutlineDL.Select(c => c.ID).ToList())
            {
                if (dgv.Name == key)
                {
                    break;
                }
                keyList.Add(key);
            }

            foreach (var key in ADB.DB.ManualDLs)
            {
                if (keyList.Contains(key.Key))
                {
                    logfileNameList.AddRange(key.Value.Where(
                        c => c.OutLine.Comp(GLN.CHECK) && c.Command.Comp(cmdStr)).Select(c=>c.Org).ToArray());
                }
                else if (key.Key == dgv.Name)
                {
                    // 自身の値の場合は自身に定義された設定のうち1行前までのものが参照可能なリストになる
                    for (int i = 0; i < rowIndex; i++)
                    {
                        // Rows are read from the stored list by grid row index, so the list needs
                        // at least rowIndex items in the same order as the displayed rows.
                        if (key.Value[i].OutLine.Comp(GLN.CHECK) 
                            && key.Value[i].Command.Comp(cmdStr))
                        {
                            logfileNameList.Add(key.Value[i].Org);
                        }
                    }
                }
            }
            return logfileNameList;
        }

        /// <summary>
        /// Rebinds from the stored list under this grid's Name and restores sizes; with no such
        /// entry the grid is left untouched.
        /// </summary>
        public override void Initialize()
        {
            if (ADB.DB.ManualDLs.ContainsKey(this.Name))
            {
                this.Initialize(ADB.DB.ManualDLs[this.Name]);

                LoadSize();
            }
        }

        /// <summary>
        /// Forwards to the base overload with true.
        /// </summary>
        public override void ActionTrim()
        {
            base.ActionTrim(true);
        }

        /// <summary>
        /// Reports unchanged only when COM.CheckIsMatchDics finds the manual lists of currentDB and
        /// ADB.DB to match.
        /// </summary>
        public override bool CheckIsNotChangedData(DBmanual currentDB)
        {
            if (!COM.CheckIsMatchDics(currentDB.ManualDLs, ADB.DB.ManualDLs))
            {
                return false;
            }
            return true;
        }

        // 数値型・日付型のデフォルト表示を変更する時は Format のイベントを使用する
        // セルの表示変更はFormatイベントで実施する方がいい
        // https://teratail.com/questions/337536
        // Formatイベントは再描画後のイベントなので、Formatイベント内でRowsを再描画させるのはダメ
        protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // In text mode this returns before the combo casts below; on text cells those casts
            // would yield null.
            if (!IsUsedComboBox)
            {
                this[e.ColumnIndex, e.RowIndex].ReadOnly = false;
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                return;
            }
            // Read up front because the Command, Way, File and Org rules depend on them; a null
            // cell reads as an empty string.
            string out_line = this[ILoutline, e.RowIndex].Value == null ? "" : this[ILoutline, e.RowIndex].Value.ToString();
            string way = this[ILway, e.RowIndex].Value == null ? "" : this[ILway, e.RowIndex].Value.ToString();
            // A row with any FinFlag value counts as finished: each of its cells is painted gray
            // and the column rules below, including their ReadOnly settings, are skipped.
            if (this[ILfin, e.RowIndex].ValStr().NotNull())
            {
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.FromArgb(215, 215, 215);
                return;
            }

            // ホスト setting
            if (e.ColumnIndex == ILhost)
            {
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                // Shows the host's free name, or the ALL combo text for ALL; when neither applies,
                // the column tip is shown.
                var txt = GetHostToolTipText(this[e.ColumnIndex, e.RowIndex].ValStr());
                if (txt.Null())
                {
                    this[e.ColumnIndex, e.RowIndex].ToolTipText = DicTips["Host"];
                }
                else
                {
                    this[e.ColumnIndex, e.RowIndex].ToolTipText = txt;
                }
            }
            // コマンド setting
            else if (e.ColumnIndex == ILcommand)
            {
                var str = out_line;
                // In a CHECK row the command is required; an empty value is painted orange with a
                // hint tooltip.
                if (str == GLN.CHECK)
                {
                    this[e.ColumnIndex, e.RowIndex].ReadOnly = false;
                    if (this[e.ColumnIndex, e.RowIndex].ValStr().NotNull())
                    {
                        this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                        this[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                    }
                    else
                    {
                        this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Orange;
                        this[e.ColumnIndex, e.RowIndex].ToolTipText = Properties.Resources.ManualDGV_TipCheck;
                    }
                }
                else if (str == GLN.DEPLOY)
                {
                    this[e.ColumnIndex, e.RowIndex].ReadOnly = false;

                    // In a DEPLOY row, Command holds the sheet title set by MakeConfigSheet. The
                    // matching tab's text becomes the tooltip, and an empty or missing sheet is
                    // painted orange.
                    var lines = GetConfigString(this[ILcommand, e.RowIndex].ValStr());
                    if (lines.Null())
                    {
                        this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Orange;
                        this[e.ColumnIndex, e.RowIndex].ToolTipText = Properties.Resources.ManualDGV_TipConfig;
                    }
                    else
                    {
                        this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                        this[e.ColumnIndex, e.RowIndex].ToolTipText = lines;
                    }
                }
                else
                {
                    // For any other OutLine the command is cleared and locked, so a row switched
                    // away from CHECK or DEPLOY loses its command the next time it is painted.
                    if (!this[e.ColumnIndex, e.RowIndex].Value.isNull())
                    {
                        this[e.ColumnIndex, e.RowIndex].Value = "";
                    }
                    this[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightGray;
                    this[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                }
            }
            // WAY setting
            else if (e.ColumnIndex == ILway)
            {
                // Way is usable only in CHECK rows. Elsewhere it is emptied and locked, which then
                // makes the File rule clear File because Way is no longer DIFF.
                if (out_line == GLN.CHECK)
                {
                    this[e.ColumnIndex, e.RowIndex].ReadOnly = false;
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                    (this[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell).DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                    this[e.ColumnIndex, e.RowIndex].ToolTipText = DicTips["Way"];
                }
                else
                {
                    if (!this[e.ColumnIndex, e.RowIndex].Value.isNull())
                    {
                        this[e.ColumnIndex, e.RowIndex].Value = "";
                    }
                    this[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightGray;
                    (this[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell).DisplayStyle
                        = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    this[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                }
            }
            // ファイル setting
            else if (e.ColumnIndex == ILfile)
            {
                // File is usable only when Way is DIFF; its choices are filled when editing
                // starts, not here.
                if (way == GLN.DIFF)
                {
                    this[e.ColumnIndex, e.RowIndex].ReadOnly = false;
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                    (this[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell).DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                    this[e.ColumnIndex, e.RowIndex].ToolTipText = DicTips["File"];
                }
                else
                {
                    if (!this[e.ColumnIndex, e.RowIndex].Value.isNull())
                    {
                        this[e.ColumnIndex, e.RowIndex].Value = "";
                    }
                    this[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightGray;
                    (this[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell).DisplayStyle
                        = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    this[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                }
            }
            // ログファイル setting
            else if (e.ColumnIndex == ILlogfile)
            {
                // The log name is editable for CHECK and DEPLOY rows. For other outlines it is
                // only locked and grayed; unlike Command, Way and File, it is not cleared.
                if (out_line == GLN.CHECK || out_line == GLN.DEPLOY)
                {
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                    this[e.ColumnIndex, e.RowIndex].ReadOnly = false;
                    this[e.ColumnIndex, e.RowIndex].ToolTipText = DicTips["Org"];
                }
                else
                {
                    this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightGray;
                    this[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                }
            }
            // アウトライン setting
            else if (e.ColumnIndex == ILoutline)
            {
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                this[e.ColumnIndex, e.RowIndex].ToolTipText = DicTips["OutLine"];
            }
            // 詳細 setting
            else if (e.ColumnIndex == ILContents)
            {
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                this[e.ColumnIndex, e.RowIndex].ToolTipText = DicTips["Contents"];
            }
            // 結果確認方法 setting
            else if (e.ColumnIndex == ILCheck)
            {
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                this[e.ColumnIndex, e.RowIndex].ToolTipText = DicTips["Check"];
            }
            else
            {
                this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
            }
        }
        /// <summary>
        /// Refreshes combo items just before an edit so that the lists reflect the current rows and
        /// hosts.
        /// </summary>
        private void DGV_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (CurrentCell is DataGridViewComboBoxCell)
            {
                DataGridViewComboBoxCell cb;
                if (e.ColumnIndex == ILfile)
                {
                    // ファイルバーの設定
                    cb = (DataGridViewComboBoxCell)CurrentCell;
                    // File choices are rebuilt for this row from GetLogFileListBeforeOwn, so only
                    // log names defined earlier can be picked.
                    cb.Items.Clear();
                    cb.Items.AddRange(GetLogFileListBeforeOwn(this, e.RowIndex).ToArray());
                }

                else if (e.ColumnIndex == ILhost)
                {
                    cb = (DataGridViewComboBoxCell)CurrentCell;
                    // The stored name is swapped for its display form, for example R1 becomes "R1
                    // : core", so it matches an item in the list; the host selection handler and
                    // ActionCellEndEdit strip the suffix again.
                    CurrentCell.Value = GetDisplayHost(CurrentCell.ValStr());
                    cb.Items.Clear();
                    
                    cb.Items.AddRange(DC.HostDGV.MakeHostAndFreeArray());

                    // 対象Outline定義の中にCHECKがある場合はALLコンボを除去する
                    if (this[ILoutline, e.RowIndex].Value.Comp(GLN.CHECK))
                    {
                        if (cb.Items.Contains(GLN.ALL_COMBO))
                        {
                            cb.Items.Remove(GLN.ALL_COMBO);
                        }
                    }
                    // Widens the host dropdown so that the longest "name : free name" item fits.
                    UpdateDropDownWidth(cb);
                }
                else if (e.ColumnIndex == ILoutline)
                {
                    cb = (DataGridViewComboBoxCell)CurrentCell;
                    UpdateDropDownWidth(cb);
                }
            }
        }
        
        /// <summary>
        /// Handlers are detached before the base end-edit runs, so the reused editing control
        /// cannot fire them for a later cell.
        /// </summary>
        protected override void DGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ReleaseComboboxEvents();
            base.DGV_CellEndEdit(sender, e);
        }

        /// <summary>
        /// Commits the picked log name directly into the File cell and then sends ESC to leave edit
        /// mode. Handlers are released first so that later index changes on this control do not
        /// re-enter.
        /// </summary>
        private void DGVFileComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var co = (DataGridViewComboBoxEditingControl)sender;
            ReleaseComboboxEvents();
            this[ILfile, CurrentCell.RowIndex].Value = co.SelectedItem?.ToString();
            SendKeys.Send("{ESC}");

            // Searches every grid's list in dictionary order and stores the ID of the first row
            // whose Org equals the chosen name in the hidden FileID column; with no match, FileID
            // keeps its old value.
            foreach(var manualItem in ADB.DB.ManualDLs)
            {
                var manualDL = manualItem.Value.FirstOrDefault(c => c.Org == this[ILfile, CurrentCell.RowIndex].ValStr());
                if (manualDL != null)
                {
                    this[ILfileID, CurrentCell.RowIndex].Value = manualDL.ID;
                    break;
                }
            }
        }
        private void DGVOutlineComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var co = (DataGridViewComboBoxEditingControl)sender;
            ReleaseComboboxEvents();
            this[ILoutline, CurrentCell.RowIndex].Value = co.SelectedItem?.ToString();
            SendKeys.Send("{ESC}");
        }
        private void DGVWayComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var co = (DataGridViewComboBoxEditingControl)sender;
            ReleaseComboboxEvents();
            this[ILway, CurrentCell.RowIndex].Value = co.SelectedItem?.ToString();
            SendKeys.Send("{ESC}");
        }
        private void DGVHostComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var co = (DataGridViewComboBoxEditingControl)sender;
            ReleaseComboboxEvents();
            // The item is in display form, so the " : free name" suffix is removed before the
            // value is stored.
            string value = Regex.Replace(co.SelectedItem?.ToString(), " : .*$", "");
            this[ILhost, CurrentCell.RowIndex].Value = value;
            SendKeys.Send("{ESC}");
        }

        /// <summary>
        /// Dispatches on the editor type: combo editors get the selection handler for their column,
        /// and text editors get command autocomplete or none.
        /// </summary>
        protected void DGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                ActionComboBoxEditingControlShowing((DataGridViewComboBoxEditingControl)e.Control);
            }

            else if (e.Control is TextBox)
            {
                ActionTextBoxEditingControlShowing((TextBox)e.Control);
            }
        }

        /// <summary>
        /// Keeps ConfShDL in step with a config tab. The RichTextBox Name is the tab key; the
        /// matching entry's ConfText is overwritten on every change, and a missing entry is
        /// created.
        /// </summary>
        private void richTextBox_TextChanged(object sender, EventArgs e)
        {
            var rich = (RichTextBox)sender;
            var dl = ADB.DB.ConfShDL.FirstOrDefault(c => c.ID == rich.Name);
            if (dl != null)
            {
                dl.ConfText = rich.Text;
            }
            else
            {
                dl = new ItemsConfShDL { ID = rich.Name, ConfText = rich.Text };
                ADB.DB.ConfShDL.Add(dl);
            }
        }

        /// <summary>
        /// Double-clicking the Command of a DEPLOY row selects the tab whose title equals the
        /// command, which MakeConfigSheet set to config plus the row number; nothing happens if no
        /// tab matches.
        /// </summary>
        private void SpManualDGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (e.ColumnIndex == ILcommand && this[ILoutline, e.RowIndex].ValStr() == GLN.DEPLOY)
                {
                    // コマンドセルから自動設定タブへジャンプ
                    string str = this[e.ColumnIndex, e.RowIndex].ValStr();
                    foreach (TabPage tabPage in DC.tabControl.TabPages)
                    {
                        if (tabPage.Text == str)
                        {
                            DC.tabControl.SelectedTab = tabPage;
                            break;
                        }
                    }
                }
            } 
        }

        #region Make Combobox
        /// <summary>
        /// 指定列のコンボボックスをテキストボックス形式に変換
        /// </summary>
        /// <param name="name"></param>
        private void ChangeTextBox(string name)
        {
            // The new column goes in at the old column's index and is named only after the old one
            // is removed. That way Columns[name] keeps finding the old column during the swap, and
            // no two columns ever share the name.
            DataGridViewTextBoxColumn tb = new DataGridViewTextBoxColumn();
            tb.DataPropertyName = name;
            tb.HeaderText = DicLabel[name];
            tb.SortMode = DataGridViewColumnSortMode.NotSortable;
            tb.ToolTipText = DicTips[name];
            this.Columns.Insert(this.Columns[name].Index, tb);
            this.Columns.Remove(this.Columns[name]);
            tb.Name = name;
        }

        /// <summary>
        /// 指定列のテキストボックスをコンボボックス形式に変換
        /// </summary>
        /// <param name="name">変換対象列名</param>
        /// <param name="list">リスト</param>
        private void ChangeComboBox(string name, List<string> list)
        {
            // Same swap as ChangeTextBox, with the choices put on the column; every cell of the
            // column starts with these items.
            DataGridViewComboBoxColumnCustom cb = new DataGridViewComboBoxColumnCustom();
            cb.Items.AddRange(list.ToArray());
            cb.DataPropertyName = name;
            cb.HeaderText = DicLabel[name];
            cb.SortMode = DataGridViewColumnSortMode.NotSortable;
            cb.ToolTipText = DicTips[name];
            cb.FlatStyle = FlatStyle.Popup;
            this.Columns.Insert(this.Columns[name].Index, cb);
            this.Columns.Remove(this.Columns[name]);
            cb.Name = name;
        }
        /// <summary>
        /// 指定列をチェックボックス形式に変換
        /// </summary>
        /// <param name="name"></param>
        private void ChangeCheckBox(string name)
        {
            // Stores the strings "1" and "0" for checked and unchecked, at a fixed, non-resizable
            // width of 50; DGV_CellClick sets the value itself on click.
            DataGridViewCheckBoxColumn cb = new DataGridViewCheckBoxColumn();
            cb.DataPropertyName = name;
            cb.HeaderText = DicLabel[name];
            cb.SortMode = DataGridViewColumnSortMode.NotSortable;
            cb.FalseValue = "0";
            cb.TrueValue = "1";
            cb.Resizable = DataGridViewTriState.False;
            cb.Width = 50;
            cb.ToolTipText = DicTips[name];
            this.Columns.Insert(this.Columns[name].Index, cb);
            this.Columns.Remove(this.Columns[name]);
            cb.Name = name;
        }
        /// <summary>
        /// Appends one text column per label in list order; each Name is later the key for
        /// DicLabel, DicTips and the by-name swaps.
        /// </summary>
        private void DefineColumn()
        {
            // 列の作成
            foreach (var str in labels)
            {
                DataGridViewTextBoxColumn tb = new DataGridViewTextBoxColumn();
                tb.DataPropertyName = str;
                tb.Name = str;
                tb.HeaderText = DicLabel[str];
                tb.SortMode = DataGridViewColumnSortMode.NotSortable;
                tb.ToolTipText = DicTips[str];
                this.Columns.Add(tb);
                if (InvisibleList.Contains(str))
                {
                    tb.Visible = false;
                }
            }
        }
        #endregion

        #region Configシート作成
        /// <summary>
        /// Syncs the config tabs with the DEPLOY rows of this grid's stored list and returns 0.
        /// </summary>
        private int MakeConfigSheet(DataGridView dgv)
        {
            // Indexes the dictionary directly, so the grid's Name must already be a key of
            // ManualDLs.
            var dl = ADB.DB.ManualDLs[this.Name];

            // 現在のシート（名前で管理）
            var sheetnamelist = new List<string>();
            // This grid's existing tabs are recognized by the name prefix OutlineCrown,
            // underscore, grid name, underscore.
            foreach (TabPage tabPage in DC.tabControl.TabPages)
            {
                if (tabPage.Name.StartsWith(GLN.OutlineCrown + "_" + dgv.Name + "_"))
                {
                    sheetnamelist.Add(tabPage.Name);
                }
            }

            // 新規に作成すべきシート
            foreach (var dl2 in dl.Where(c => c.OutLine == GLN.DEPLOY).ToList())
            {
                var outlineName = ADB.DB.OutlineDL.Where(c => c.ID == dgv.Name)
                    .Select(c => c.No).First();

                // The tab title comes from the row number and the tab key from ConfigID. The title
                // is also written into Command, which is how GetConfigString and the double-click
                // find the tab.
                string sheetname = "config" + dl2.No;
                string TabName = dl2.ConfigID;

                dl2.Command = sheetname;
                // A new tab gets a docked RichTextBox named after the tab key. Its TextChanged
                // handler is attached before the stored text is loaded, so loading also writes the
                // same text back into ConfShDL.
                if (!sheetnamelist.Contains(TabName))
                {
                    // 新規追加シートの作成
                    var tbp = new TabPage(sheetname);
                    tbp.Name = TabName;
                    DC.tabControl.TabPages.Add(tbp);
                    sheetnamelist.Add(tbp.Name);
                    // テキストボックスの作成
                    var rich = new RichTextBox();
                    tbp.Controls.Add(rich);
                    rich.Dock = System.Windows.Forms.DockStyle.Fill;
                    rich.Name = TabName;
                    rich.TextChanged += richTextBox_TextChanged;

                    var conf = ADB.DB.ConfShDL
                        .Where(c => c.ID == TabName)
                        .AsEnumerable().FirstOrDefault();
                    if (conf != null)
                    {
                        rich.Text = conf.ConfText;
                    }
                    else
                    {
                        // Without a stored entry an empty one is added, so every tab created here
                        // has a ConfShDL record.
                        conf = new ItemsConfShDL { ID = TabName, ConfText = "" };
                        ADB.DB.ConfShDL.Add(conf);
                    }
                }
                else
                {
                    // An existing tab is only retitled, which keeps titles right when row numbers
                    // change.
                    DC.tabControl.TabPages[TabName].Text = sheetname;
                }
                //マニュアル行を確認して、無いのに配置項目がある場合は削除する
            }
            // Tabs of this grid whose key is not the prefix plus a row ID from the list are
            // removed, together with their ConfShDL entry.
            var dlkeylist = dl.Select(c => GLN.OutlineCrown + "_" + dgv.Name + "_" + c.ID).ToList();
            foreach(var item in sheetnamelist.Except(dlkeylist))
            {
                DC.tabControl.TabPages.RemoveByKey(item);
                var conf = ADB.DB.ConfShDL.Where(c => c.ID == item).FirstOrDefault();
                if (conf != null)
                {
                    ADB.DB.ConfShDL.Remove(conf);
                }
            }
            return 0;
        }
        #endregion

        #region サイズ処理
        /// <summary>
        /// Each column's width comes from the property named w plus its DataPropertyName, for
        /// example wHost for Host. Columns flagged by GetIgnoreColWithoutReadOnly are skipped, and
        /// a value of 0 or one that does not parse leaves the width unchanged.
        /// </summary>
        private void SetWidthSize(ItemsManualDL item)
        {
            // 幅設定
            var pilist = typeof(ItemsManualDL).GetProperties();
            for (int i=0;i< this.Columns.Count; i++)
            {
                if (this.GetIgnoreColWithoutReadOnly(i)) { continue; }
                var pi = pilist.FirstOrDefault(c => c.Name == "w" + this.Columns[i].DataPropertyName);

                if (pi != null)
                {
                    if (pi.GetValue(item).ToString() != 0.ToString())
                    {
                        if (int.TryParse(pi.GetValue(item).ToString(), out int size))
                        {
                            this.Columns[i].Width = size;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Applies heights by position up to the shorter of the row count and the list length; a 0
        /// means no saved height, and the row keeps its current one.
        /// </summary>
        private void SetHightSize(List<int> heightSizeList)
        {
            for (int i=0; i < this.Rows.Count; i++)
            {
                if (heightSizeList.Count == i)
                {
                    break;
                }
                else
                {
                    if (heightSizeList[i] != 0)
                    {
                        this.Rows[i].Height = heightSizeList[i];
                    }
                }
            }
        }

        /// <summary>
        /// Stores each eligible column width into its w-prefixed property on the given item;
        /// columns without such a property are skipped.
        /// </summary>
        private void GetWidthSize(ItemsManualDL item)
        {
            var pilist = typeof(ItemsManualDL).GetProperties();
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (this.GetIgnoreColWithoutReadOnly(i)) { continue; }
                var pi = pilist.FirstOrDefault(c => c.Name == "w" + this.Columns[i].DataPropertyName);

                if (pi != null)
                {
                    pi.SetValue(item, this.Columns[i].Width);
                }
            }
        }
        /// <summary>
        /// Copies row heights into the items by index, stopping when either runs out; 8 rows and 6
        /// items store 6 heights.
        /// </summary>
        private void GetHightSize(SortableBindingList<ItemsManualDL> dl)
        {

            for (int i=0; i < Rows.Count; i++)
            {
                if (dl.Count == i)
                {
                    break;
                }
                else
                {
                    dl[i].height = Rows[i].Height;
                }
            }
        }
        #endregion

        #region プルダウン 制御
        /// <summary>
        /// コンボボックスの選択イベント削除用
        /// </summary>
        private void ReleaseComboboxEvents()
        {
            // The grid reuses its combo editing control across cells, so a handler left attached
            // would fire for the next combo edited. Each reference is cleared after detaching, so
            // a repeated call does nothing.
            if (FileComboBox != null)
            {
                FileComboBox.SelectedIndexChanged -= new EventHandler(DGVFileComboBox_SelectedIndexChanged);
                FileComboBox = null;
            }
            if (OutLineComboBox != null)
            {
                OutLineComboBox.SelectedIndexChanged -= new EventHandler(DGVOutlineComboBox_SelectedIndexChanged);
                OutLineComboBox = null;
            }
            if (WayComboBox != null)
            {
                WayComboBox.SelectedIndexChanged -= new EventHandler(DGVWayComboBox_SelectedIndexChanged);
                WayComboBox = null;
            }
            if (HostComboBox != null)
            {
                HostComboBox.SelectedIndexChanged -= new EventHandler(DGVHostComboBox_SelectedIndexChanged);
                HostComboBox = null;
            }
        }

        /// <summary>
        /// Hooks the editor for the current column and remembers it so that ReleaseComboboxEvents
        /// can undo it; combo columns not listed here get no handler.
        /// </summary>
        private void ActionComboBoxEditingControlShowing(DataGridViewComboBoxEditingControl control)
        {
            if (CurrentCell.ColumnIndex == ILfile)
            {
                FileComboBox = control;
                FileComboBox.SelectedIndexChanged += new EventHandler(DGVFileComboBox_SelectedIndexChanged);
            }
            else if (CurrentCell.ColumnIndex == ILoutline)
            {
                OutLineComboBox = control;
                OutLineComboBox.SelectedIndexChanged += new EventHandler(DGVOutlineComboBox_SelectedIndexChanged);
            }
            else if (CurrentCell.ColumnIndex == ILway)
            {
                WayComboBox = control;
                WayComboBox.SelectedIndexChanged += new EventHandler(DGVWayComboBox_SelectedIndexChanged);
            }
            else if (CurrentCell.ColumnIndex == ILhost)
            {
                HostComboBox = control;
                HostComboBox.SelectedIndexChanged += new EventHandler(DGVHostComboBox_SelectedIndexChanged);
            }
        }
        /// <summary>
        /// The text editor is shared by all text columns, so autocomplete is set up for Command and
        /// explicitly switched off for every other column.
        /// </summary>
        private void ActionTextBoxEditingControlShowing(TextBox tb)
        {
            // コマンドの場合
            if (CurrentCell.ColumnIndex == ILcommand)
            {
                string hostName = this[ILhost, CurrentCell.RowIndex].ValStr();
                // 対象を一意に決定できない場合は未設定
                var targetHost = ADB.DB.HostDL.FirstOrDefault(c => c.HostName == hostName);
                // Without a HostDL entry whose name matches the row's host, for example for an
                // empty host, no suggestions are offered.
                if (targetHost == null)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.None;
                }
                else
                {
                    // Suggestions are the host's command list from COM.GetCommandList and are
                    // appended as the user types.
                    var cmds = COM.GetCommandList(targetHost);
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tb.AutoCompleteCustomSource = cmds.ToAutoCompleteSource();
                }
            }
            else
            {
                tb.AutoCompleteMode = AutoCompleteMode.None;
            }
        }
        #endregion

        #region その他、ActionCellEndEditに紐づく
        /// <summary>
        /// Turns a stored host into its combo item text: empty stays empty, ALL becomes the ALL
        /// combo item, a known host becomes name : free name, and an unknown host becomes empty.
        /// </summary>
        private object GetDisplayHost(string host)
        {
            if (host.Null())
            {
                return "";
            }
            else if (host == GLN.ALL)
            {
                return GLN.ALL_COMBO;
            }
            else
            {
                var hostdl = ADB.DB.HostDL.FirstOrDefault(c => c.HostName == host);
                if (hostdl == null)
                {
                    return "";
                }
                else
                {
                    return hostdl.HostName + " : " + hostdl.FreeName;
                }
            }
        }

        /// <summary>
        /// Keeps exactly MAX_VACANT_CNT rows with IsVacant set. With the limit of 5, seven vacant
        /// rows lose the last two, one at a time from the end, and two vacant rows gain three new
        /// ones appended at the end.
        /// </summary>
        private void AddVacantRows()
        {
            var dl = this.GetDataList();
            var vacantCnt = dl.Where(c => c.IsVacant).Count();

            if (vacantCnt >= MAX_VACANT_CNT)
            {
                for (int i = MAX_VACANT_CNT; i < vacantCnt; i++)
                {
                    var item = dl.Last(c => c.IsVacant);
                    dl.Remove(item);
                }
            }
            else
            {
                for (int i = vacantCnt; i < MAX_VACANT_CNT; i++)
                {
                    dl.Add(new ItemsManualDL());
                }
            }
        }

        /// <summary>
        /// Widens a dropdown to fit its longest item plus 30 pixels, rounded and capped at the
        /// working-area width of the grid's screen, and it only ever grows. A widest item of 212.4
        /// gives 242.4, rounded to 242.
        /// </summary>
        private void UpdateDropDownWidth(DataGridViewComboBoxCell cell)
        {
            Graphics g = this.CreateGraphics();
            float maxWidth = 0f;
            int necessaryWidth;
            int currentWidth = cell.DropDownWidth;

            //各選択肢の描画に必要な幅の最大値を求める
            foreach (object item in cell.Items)
            {
                maxWidth = Math.Max(maxWidth, g.MeasureString(item.ToString(), Font).Width);
            }
            //スクロールバーの分の幅を追加する場合はここで幅を足す。
            maxWidth += 30;
            necessaryWidth = (int)decimal.Round((decimal)maxWidth, 0);
            if (necessaryWidth > Screen.GetWorkingArea(this).Width)
            {
                necessaryWidth = Screen.GetWorkingArea(this).Width;
            }

            //必要なら設定する
            if (necessaryWidth > currentWidth)
            {
                cell.DropDownWidth = necessaryWidth;
            }
            // The Graphics from CreateGraphics holds a native resource and is released once
            // measuring ends.
            g.Dispose();
        }
        /// <summary>
        /// Finds the tab whose title equals the given name and returns the text of the box
        /// GetRichBox returns for it; an empty name, no matching tab or no box yields an empty
        /// string.
        /// </summary>
        private string GetConfigString(string configSheetName)
        {
            if (configSheetName.Null())
            {
                return "";
            }
            foreach (TabPage tabPage in DC.tabControl.TabPages)
            {
                if (tabPage.Text == configSheetName)
                {
                    var richtextbox = tabPage.GetRichBox();
                    if (richtextbox == null)
                    {
                        return "";
                    }
                    return richtextbox.Text;
                }
            }
            return "";
        }

        /// <summary>
        /// Tooltip text for a host cell: ALL maps to the ALL combo item, a known host to its free
        /// name, and anything else to empty, which CellFormatting replaces with the column tip.
        /// </summary>
        private string GetHostToolTipText(string hostName)
        {
            if (hostName == GLN.ALL)
            {
                return GLN.ALL_COMBO;
            }
            if (hostName.NotNull())
            {
                var host = ADB.DB.HostDL.FirstOrDefault(c => c.HostName == hostName);
                if (host != null)
                {
                    return host.FreeName;
                }
            }
            return "";
        }
        #endregion

        #region 定数用のIL再定義
        /// <summary>
        /// 定数用のIL-overwrite用
        /// </summary>
        protected override void SetIL()
        {
            // Looks each index up by column name. FileID and No are given through the static
            // header properties, whose values are those same strings.
            this.ILContents = this.GetIndex("Contents");
            this.ILCheck = this.GetIndex("Check");
            this.ILoutline = this.GetIndex("OutLine");
            this.ILway = this.GetIndex("Way");
            this.ILhost = this.GetIndex("Host");
            this.ILfile = this.GetIndex("File");
            this.ILcommand = this.GetIndex("Command");
            this.ILfileID = this.GetIndex(tFileID);
            this.ILfin = this.GetIndex("FinFlag");
            this.ILlogfile = this.GetIndex("Org");
            this.ILNo = this.GetIndex(SpManualDGV.tNo);
            this.ILstartTime = this.GetIndex("StartTime");
            this.ILendTime = this.GetIndex("EndTime");
            this.ILuseSerial = this.GetIndex("UseSerial");
        }
        #endregion

        /// <summary>
        /// Unlike the built-in autosize modes, which are off, this only grows: rows to their
        /// preferred height over all cells and columns to their preferred width over the displayed
        /// cells.
        /// </summary>
        private void AutoResizeWidthAndHeight()
        {
            foreach (DataGridViewRow row in Rows)
            {
                var height = row.GetPreferredHeight(row.Index,DataGridViewAutoSizeRowMode.AllCells,false);
                if (height > row.Height)
                {
                    row.Height = height;
                }
            }

            foreach (DataGridViewColumn c in Columns)
            {
                var wid = c.GetPreferredWidth(DataGridViewAutoSizeColumnMode.DisplayedCells,true);
                if (wid > c.Width)
                {
                    c.Width = wid;
                }
            }
        }
        /// <summary>
        /// For this DB type the grid always reports no change.
        /// </summary>
        public override bool CheckIsNotChangedData(DBnetData currentDB)
        {
            return true;
        }
        /// <summary>
        /// Left empty, so this call does no width work here; widths come from LoadSize and
        /// AutoResizeWidthAndHeight.
        /// </summary>
        protected override void AutoResizeWidth()
        {
        }
    }
}
