/*
 * Binds a grid to ADB.DB.OutlineDL and keeps one tab in DC.tabControl for each non-vacant outline
 * row, matched by tab Name equal to the row ID. Each tab holds a SpManualDGV over that row's list
 * in ADB.DB.ManualDLs. After each individual input check, vacant rows are padded or trimmed and
 * RebuildData runs. AddOperationDoc creates missing tabs and manuals, then RebuildDoc removes
 * stale ones, refreshes captions and reorders tabs to follow row order. Initialize(ADmainData) has
 * to run before a rebuild or a double-click, since both use DC.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using static NetworkDesignAutomation.UI.MDB;
using static NetworkDesignAutomation.AutoDeploy.ADB;

namespace NetworkDesignAutomation.AutoDeploy
{
  public class SpOutlineDGV : CcDataGridView<ItemsOutlineDL>
  {
    #region Ordinal Lists
    /// <summary>
    /// Column ordinals filled by SetIL from column names and used to address cells by index.
    /// </summary>
    public int ILno;
    public int ILoutline;
    public int ILoutlineDetail;
    public int ILplanStartTime;
    public int ILplanEndTime;
    public int ILplanTimeSpan;
    public int ILStartTime;
    public int ILEndTime;
    public int ILfin;
    #endregion

    /// <summary>
    /// DC supplies the tab control; FB is built from it, and its AddStack is handed to every manual
    /// grid.
    /// </summary>
    private ADmainData DC;
    private FcAdmainBackup FB;

    #region Initialize
    public SpOutlineDGV() : base(true)
    {
      base.MAX_VACANT_CNT = 5;
      base.CheckDataIsValid = ActionCheckDataIsValid;
      base.CheckInputDataIndividual = ActionCheckInputDataIndividual;
      base.EditingControlShowing += SpOutlineDGV_EditingControlShowing;
      base.CellDoubleClick += SpOutlineDGV_CellDoubleClick;
    }

    public void Initialize(ADmainData DC)
    {
      this.DC = DC;
      FB = new FcAdmainBackup(DC);
      Initialize();
    }

    public override void Initialize()
    {
      Initialize(ADB.DB.OutlineDL, true, true, true);
    }

    /// <summary>
    /// For OpType 0 rows and then OpType 1 rows, in list order, each row's PlanStartTime becomes
    /// the previous row's PlanEndTime. The first row keeps its own start, reformatted as a short
    /// date. Example: A starts 4/1 and ends 4/3, so B after it starts 4/3. A missing OpType 0 start
    /// returns CEM.NoValidData; a missing OpType 1 start returns 0. Every PlanEndTime in a group
    /// must parse as a date.
    /// </summary>
    public int ReBuildTime()
    {
      {
        if (!ADB.DB.OutlineDL.Any(c => c.OpType == 0))
          return CEM.NoValidData;
        if (ADB.DB.OutlineDL.First(c => c.OpType == 0).PlanStartTime.Null())
          return CEM.NoValidData;
        var start = DateTime.Parse(ADB.DB.OutlineDL.First(c => c.OpType == 0).PlanStartTime);
        foreach (var val in ADB.DB.OutlineDL.Where(c => c.OpType == 0)) {
          val.PlanStartTime = start.ToShortDateString();
          start = DateTime.Parse(val.PlanEndTime);
        }
      }
      {
        if (!ADB.DB.OutlineDL.Any(c => c.OpType == 1))
          return 0;
        if (ADB.DB.OutlineDL.First(c => c.OpType == 1).PlanStartTime.Null())
          return 0;
        var start = DateTime.Parse(ADB.DB.OutlineDL.First(c => c.OpType == 1).PlanStartTime);
        foreach (var val in ADB.DB.OutlineDL.Where(c => c.OpType == 1)) {
          val.PlanStartTime = start.ToShortDateString();
          start = DateTime.Parse(val.PlanEndTime);
        }
      }
      return 0;
    }

    public override void ActionTrim()
    {
      ActionTrim(true);
    }
    #endregion

    #region Public Functions
    /// <summary>
    /// Returns true only when COM.CheckIsMatchBindLists finds the saved outline list matching the
    /// live one.
    /// </summary>
    public override bool CheckIsNotChangedData(DBmanual currentDB)
    {
      if (!COM.CheckIsMatchBindLists(currentDB.OutlineDL, ADB.DB.OutlineDL))
        return false;
      return true;
    }
    #endregion

    #region Events >> DataGridViewCommon
    protected override void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      if (e.RowIndex < 0 || e.ColumnIndex < 0)
        return;

      // A row with any FinFlag value is grayed in every cell, and no tooltip is set.
      if (this[ILfin, e.RowIndex].ValStr().NotNull()) {
        this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.FromArgb(215, 215, 215);
        return;
      }

      if (this[e.ColumnIndex, e.RowIndex].ReadOnly) {
        this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
        // Read-only cells get the read-only hint only when their text is single-line; multi-line
        // values get no tooltip.
        if (!this[e.ColumnIndex, e.RowIndex].ValStr().Contains("\r\n")) {
          this[e.ColumnIndex, e.RowIndex].ToolTipText = DGVinfo.hint[TF.ReadOnly];
        }
        else {
          this[e.ColumnIndex, e.RowIndex].ToolTipText = "";
        }
        return;
      }

      // Odd rows are tinted only when the config option is on; every other editable cell is reset
      // to the default color.
      if (cfg.data.isChangedRowColorInInterval && e.RowIndex % 2 == 1) {
        this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightGoldenrodYellow;
      }
      else {
        this[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
      }

      this[e.ColumnIndex, e.RowIndex].ToolTipText = "";
    }

    private void SpOutlineDGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      // Autocomplete applies only to TextBox editors. DataGridView reuses the editing control
      // across columns, so non-outline columns must switch autocomplete back off.
      if (!(e.Control is TextBox))
        return;
      TextBox tb = (TextBox)e.Control;
      if (CurrentCell.ColumnIndex == ILoutline) {
        // The suggestion list is reloaded from the part-manual directory each time the outline
        // editor opens.
        List<string> data = COM.GetXmlList(cfg.PartManualDir);
        tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
        tb.AutoCompleteCustomSource = data.ToAutoCompleteSource();
      }
      else {
        tb.AutoCompleteMode = AutoCompleteMode.None;
      }
    }

    private void SpOutlineDGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex < 0 || e.ColumnIndex < 0)
        return;
      // Builds the same "No OutLine" caption that AddNewTab and RebuildDoc give to tabs, then
      // selects the first tab with that text.
      string tabToJump = this[ILno, e.RowIndex].ValStr() + " " + this[ILoutline, e.RowIndex].ValStr();
      foreach (TabPage tab in DC.tabControl.TabPages) {
        if (tab.Text == tabToJump) {
          DC.tabControl.SelectedTab = tab;
          break;
        }
      }
    }

    #endregion

    #region Rebuild >> Main Flow

    /// <summary>
    /// AddOperationDoc returns 0 on every path, so RebuildDoc always follows it.
    /// </summary>
    public int RebuildData()
    {
      int retC = 0;
      retC = AddOperationDoc();
      if (retC > 0) return retC;
      retC = RebuildDoc();
      return retC;
    }

    private int AddOperationDoc()
    {
      List<string> existingIDs = new List<string>();
      foreach (TabPage tab in DC.tabControl.TabPages)
        existingIDs.Add(tab.Name);

      foreach (ItemsOutlineDL row in ADB.DB.OutlineDL.Where(c => c.IsVacant == false)) {
        // For an existing tab, its stored manual is refilled from the OutLine template only when
        // that manual tests as Null().
        if (existingIDs.Contains(row.ID)) {
          /** update manual **/
          if (ADB.DB.ManualDLs.ContainsKey(row.ID)) {
            SortableBindingList<ItemsManualDL> oldManual = ADB.DB.ManualDLs[row.ID];
            if (oldManual.Null()) {
              SortableBindingList<ItemsManualDL> newManual = GetPartManual(row.OutLine);
              if (!newManual.Null()) {
                COM.CopyDataList(newManual, oldManual);
              }
            }
          }
        }
        else {
          /** add new tab **/
          CcTabPage tab = AddNewTab(row);
          // Recording the new ID stops a later row with the same ID from getting a second tab in
          // this pass.
          existingIDs.Add(tab.Name);

          /** add new manual **/
          SortableBindingList<ItemsManualDL> dsManual;
          // A manual already stored under the ID is reused; otherwise MakeNewDataTable builds one
          // from the template and registers it.
          if (ADB.DB.ManualDLs.ContainsKey(row.ID)) {
            dsManual = ADB.DB.ManualDLs[row.ID];
          }
          else {
            dsManual = MakeNewDataTable(row);
          }
          SpManualDGV g = MakeNewDGV(row, dsManual);
          tab.Controls.Add(g);
          // Runs after the grid is added so the tab can size itself from the grid's SaveSize.
          tab.Initialize(g.SaveSize);
        }
      } // foreach in dgv

      return 0;
    }

    private int RebuildDoc()
    {
      List<string> referIDs = ADB.DB.OutlineDL.Select(c => c.ID).ToList();
      // The outline, host and setting tabs are added to the keep list so the removal passes never
      // drop them; vacant rows' IDs are in the list too.
      referIDs.Insert(0, GLN.OutlineTabName);
      referIDs.Insert(1, GLN.HostTabName);
      referIDs.Insert(2, SettingTab.Name);

      List<string> existingIDs = new List<string>();
      foreach (TabPage tab in DC.tabControl.TabPages)
        existingIDs.Add(tab.Name);

      /** remove extra manual tab **/
      foreach (string tab in existingIDs.Except(referIDs)) {
        // Tabs with the OutlineCrown prefix are never removed directly. They go as children when
        // the segment after their first underscore equals a removed tab's name, and their ConfShDL
        // entry is deleted with them.
        if (!tab.StartsWith(GLN.OutlineCrown)) {
          DC.tabControl.TabPages.RemoveByKey(tab);
          foreach (string l2tab in existingIDs.FindAll(c => {
            if (c.StartsWith(GLN.OutlineCrown)) {
              if (c.Split('_')[1] == tab) {
                return true;
              }
              return false;
            }
            return false;
          })) {
            DC.tabControl.TabPages.RemoveByKey(l2tab);
            var l2tabData = ADB.DB.ConfShDL.AsEnumerable().Where(c => c.ID == l2tab).FirstOrDefault();
            if (l2tabData != null) {
              ADB.DB.ConfShDL.Remove(l2tabData);
            }
          }
        }
      }

      /** remove extra data **/
      foreach (string deI in existingIDs.Except(referIDs)) {
        // Drops the manual data for every tab removed above, so ManualDLs keeps no entries without
        // a tab.
        if (ADB.DB.ManualDLs.ContainsKey(deI)) {
          ADB.DB.ManualDLs.Remove(deI);
        }
      }

      /** update taxt on TabPage **/
      foreach (TabPage tab in DC.tabControl.TabPages) {
        // Only tabs backed by an outline row get a caption, taken from that row's current No and
        // OutLine.
        if (!(tab.Name == GLN.OutlineTabName) &&
            !(tab.Name == GLN.HostTabName) &&
            !tab.Name.StartsWith(GLN.OutlineCrown) &&
            !(tab.Name == SettingTab.Name) &&
            ADB.DB.OutlineDL.Any(c => c.ID == tab.Name) ) {
          tab.Text = ADB.DB.OutlineDL.Where(c => c.ID == tab.Name).Select(c => c.No + " " + c.OutLine).First();
        }
      }

      /** shift Tab Index to sync DataBinding Order **/
      for (int i = 0; i < ADB.DB.OutlineDL.Count(c => !c.IsVacant); i++) {
        if (!ADB.DB.OutlineDL[i].ID.Comp(DC.tabControl.TabPages[i + 1].Name)) {
          TabPage tab = DC.tabControl.TabPages[ADB.DB.OutlineDL[i].ID];
          if (tab != null) {
            DC.tabControl.TabPages.Remove(tab);
            DC.tabControl.TabPages.Insert(i + 1, tab);
          }
        }
      }
      return 0;
    }

    private CcTabPage AddNewTab(ItemsOutlineDL row)
    {
      CcTabPage tab = new CcTabPage(row.No + " " + row.OutLine);
      tab.Name = row.ID;
      DC.tabControl.TabPages.Add(tab);
      return tab;
    }

    /// <summary>
    /// Returns an empty list when TemplateAuto is off, when the XML file is missing, or when
    /// loading fails. A load failure is rethrown only under the test or debug flag.
    /// </summary>
    private SortableBindingList<ItemsManualDL> GetPartManual(string name)
    {
      SortableBindingList<ItemsManualDL> ret = new SortableBindingList<ItemsManualDL>();
      if (cfg.data.TemplateAuto) {
        if (File.Exists(cfg.PartManualDir + name + ".xml")) {
          try {
            ret = COM.DataLoad<SortableBindingList<ItemsManualDL>>(cfg.PartManualDir + name + ".xml");
          }
          catch(Exception) {
            if (testFlag || DebugFlag) {
              throw;
            }
          }
        }
      }
      return ret;
    }

    private SortableBindingList<ItemsManualDL> MakeNewDataTable(ItemsOutlineDL item)
    {
      SortableBindingList<ItemsManualDL> dsOperation = GetPartManual(item.OutLine);
      // Dictionary Add throws on a duplicate key, so callers check ContainsKey first.
      ADB.DB.ManualDLs.Add(item.ID, dsOperation);
      return dsOperation;
    }

    private SpManualDGV MakeNewDGV(ItemsOutlineDL item, SortableBindingList<ItemsManualDL> dl)
    {
      SpManualDGV dgv = new SpManualDGV(DC);
      // Gives the manual grid the backup's AddStack so its edits go through FB.
      dgv.SetStack = FB.AddStack;
      dgv.Name = item.ID;

      BindingSource bs1 = new BindingSource();
      bs1.DataSource = dl;
      dgv.DataSource = bs1;
      dgv.MakeNew(dl);

      return dgv;
    }
    #endregion

    #region DataGridView Adjust
    private void AddVacantRows()
    {
      // Keeps exactly MAX_VACANT_CNT vacant rows by removing the last vacant one or appending new
      // ones. Example: with 7 vacant and a max of 5, the loop runs for i = 5 and 6 and removes two
      // rows.
      var dl = this.GetDataList<ItemsOutlineDL>();
      var vacantCount = dl.Where(c => c.IsVacant == true).Count();
      if (vacantCount >= MAX_VACANT_CNT) {
        for (int i = MAX_VACANT_CNT; i < vacantCount; i++) {
          ItemsOutlineDL trash = dl.Last(c => c.IsVacant);
          dl.Remove(trash);
        }
      }
      else {
        for (int i = vacantCount; i < MAX_VACANT_CNT; i++) {
          dl.Add(new ItemsOutlineDL());
        }
      }
    }
    #endregion

    #region Check INPUT
    private int ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e)
    {
      string value = e.FormattedValue?.ToString() ?? "";

      // Empty input passes. Outline and plan-time columns go through the CFV checks, and any other
      // column returns 0.
      if (value.Null())
        return 0;

      if (e.ColumnIndex == ILoutline) {
        return CFV.CheckIsValidOutline(value);
      }
      else if (e.ColumnIndex == ILplanTimeSpan || e.ColumnIndex == ILplanStartTime || e.ColumnIndex == ILplanEndTime) {
        return CFV.CheckIsValidTime(value);
      }

      return 0;
    }

    private int ActionCheckInputDataIndividual()
    {
      var dl = this.GetDataList();
      // Rows are flagged before rebuilding and cleared afterwards. The grid repaints only when
      // some row was marked with Update == 1.
      dl.ForEach(c => c.FlagToUpdate());

      AddVacantRows();
      int retC = RebuildData();

      if (dl.Any(c => c.Update == 1))
        this.Refresh();
      dl.ForEach(c => c.Update = 0);

      return retC;
    }
    #endregion



    #region IL
    protected override void SetIL()
    {
      // Ordinals come from column names, so renaming a column breaks every lookup that uses the
      // matching field.
      ILno = this.GetIndex("No");
      ILoutline = this.GetIndex("OutLine");
      ILoutlineDetail = this.GetIndex("OutLineDetail");
      ILplanStartTime = this.GetIndex("PlanStartTime");
      ILplanEndTime = this.GetIndex("PlanEndTime");
      ILplanTimeSpan = this.GetIndex("PlanTimeSpan");
      ILStartTime = this.GetIndex("StartTime");
      ILEndTime = this.GetIndex("EndTime");
      ILfin = this.GetIndex("FinFlag");
    }
    #endregion

    public override bool CheckIsNotChangedData(DBnetData currentDB)
    {
      // Returns true for every DBnetData argument.
      return true;
    }
  }
}
