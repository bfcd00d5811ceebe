/*
 * Shows the line passed in as a two-column grid, one label and value per row, and writes each edit
 * straight into that line object. Load positions the window and fills the grid. CellValidating
 * runs the CFV checks and cancels a failing edit. CellEndEdit and the Delete key both go through
 * UpdateLineDGV, which stores the cell and refreshes every row from the object. While a cable
 * field is edited, autocompletion is drawn from the cable table. Closing resets both hosts' CS
 * objects and calls the draw callback, so the row index fields must stay in step with the order in
 * which InitializeLineDGV adds rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;

namespace NetworkDesignAutomation.UI {
  public partial class FmLineEdit : BsEditBox {
    /// <summary>
    /// The line being edited; UpdateLineDGV writes each committed cell into this object as soon as
    /// the edit ends.
    /// </summary>
    private ItemsPortDL targetLine;
    /// <summary>
    /// Row indices into the grid; they must match the order of Rows.Add in InitializeLineDGV, from
    /// 1 for the source free name up to 12 for the note.
    /// </summary>
    private readonly int rowSrcFreeName = 1;
    private readonly int rowSrcPortName = 2;
    private readonly int rowDstHostName = 3;
    private readonly int rowDstFreeName = 4;
    private readonly int rowDstPortName = 5;
    private readonly int rowLineType1 = 6;
    private readonly int rowLineType2 = 7;
    private readonly int rowSpeed = 8;
    private readonly int rowAVlan = 9;
    private readonly int rowTVlan = 10;
    private readonly int rowChannel = 11;
    private readonly int rowNote = 12;
    /// <summary>
    /// Has no initializer, so it is 0, which is the source host row that InitializeLineDGV adds
    /// first.
    /// </summary>
    private readonly int rowSrcHostName;
    /// <summary>
    /// Null when the form is opened without a picture box; Load then places the window at the
    /// cursor instead.
    /// </summary>
    private PictureBox pict;

    /// <summary>
    /// For a line from host A to host B this reads as the line info title, then " - A - B".
    /// </summary>
    protected override String Title => Resources.Title_LineInfo + " - " + targetLine.SrcHostName + " - " + targetLine.DstHostName;

    /// <summary>
    /// Shared setup for both public constructors; the grid handlers are attached here so that every
    /// instance validates and commits edits in the same way.
    /// </summary>
    public FmLineEdit() {
      InitializeComponent();
      Shown += Event_Shown;
      LineEditDGV.CellEndEdit += Event_CellEndEdit;
      LineEditDGV.CellValidating += DGV_CellValidating;
      LineEditDGV.SelectionChanged += DGV_SelectionChanged;
      LineEditDGV.KeyDown += DGV_KeyDown;
      LineEditDGV.EditingControlShowing += DGV_EditingControlShowing;
    }

    /// <summary>
    /// Used for a line drawn on a picture box: the window opens next to the line's center, and
    /// drawAction is called when the form closes.
    /// </summary>
    public FmLineEdit(ItemsPortDL line, PictureBox pict, Action<Boolean, Int32> drawAction) : this() {
      targetLine = line;
      this.pict = pict;
      this.drawAction = drawAction;
    }

    /// <summary>
    /// Without a picture box the draw callback is an empty lambda, so the closing handler can call
    /// it with no null check.
    /// </summary>
    public FmLineEdit(ItemsPortDL line) : this() {
      targetLine = line;
      pict = null;
      drawAction = (a, b) => { };
    }

    /// <summary>
    /// Resets both end hosts before calling drawAction with (true, 0), so the redraw runs after the
    /// reset.
    /// </summary>
    protected override void FmObjectEdit_FormClosing(Object sender, FormClosingEventArgs e) {
      targetLine.SrcHostCS.SetInitialize();
      targetLine.SrcHostCS.SetSiInitialize();
      targetLine.DstHostCS.SetInitialize();
      targetLine.DstHostCS.SetSiInitialize();
      drawAction(true, 0);
    }

    /// <summary>
    /// The location is chosen here, before the window is shown; SetLocation and SetSiLocation need
    /// pict, so they run only when it is set.
    /// </summary>
    protected override void BsEditBox_Load(Object sender, EventArgs e) {
      if (pict != null) {
        if (SVM.IsSIsheet) {
          SetSiLocation();
        } else {
          SetLocation();
        }
      } else {
        Location = Cursor.Position;
      }
      InitializeLineDGV();
      // Puts the cursor on the value cell of the first row, the source host.
      LineEditDGV.CurrentCell = LineEditDGV[1, 0];
    }

    private void Event_CellEndEdit(Object sender, DataGridViewCellEventArgs e) => UpdateLineDGV(e.RowIndex);

    /// <summary>
    /// A positive code is treated as an error and shown by CEM.Msg; CancelEdit then drops the typed
    /// text, so the cell keeps its previous value and UpdateLineDGV stores nothing new.
    /// </summary>
    private void DGV_CellValidating(Object sender, DataGridViewCellValidatingEventArgs e) {
      Int32 state = ActionCheckDataIsValid(e);
      if (state > 0) {
        CEM.Msg(state);
        LineEditDGV.CancelEdit();
      }
    }

    private void DGV_SelectionChanged(Object sender, EventArgs e) {
      // Skips the event when there is no current cell, for example while the rows are cleared and
      // added again.
      if (LineEditDGV.CurrentCell == null || LineEditDGV.CurrentCell.RowIndex < 0 || LineEditDGV.CurrentCell.ColumnIndex < 0) return;
      // Selection is kept on the value column: choosing a label cell moves the current cell to
      // column 1 of the same row.
      if (LineEditDGV.CurrentCell.ColumnIndex == 1) return;
      LineEditDGV.CurrentCell = LineEditDGV[1, LineEditDGV.CurrentCell.RowIndex];
    }

    private void Event_Shown(Object sender, EventArgs e) {
      LineEditDGV.Focus();
    }

    /// <summary>
    /// Delete clears the value without opening edit mode, so CellValidating never runs, and the
    /// empty value is committed through UpdateLineDGV at once.
    /// </summary>
    private void DGV_KeyDown(Object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Delete) {
        if (LineEditDGV.CurrentCell == null) return;
        LineEditDGV.CurrentCell.Value = "";
        UpdateLineDGV(LineEditDGV.CurrentCell.RowIndex);
      }
    }

    /// <summary>
    /// Sets autocompletion only for the value cells of the two cable type rows and the speed row,
    /// filtered by the values already entered in the other cable fields.
    /// </summary>
    private void DGV_EditingControlShowing(Object sender, DataGridViewEditingControlShowingEventArgs e) {
      TextBox txt = e.Control as TextBox;
      if (txt == null) return;
      if (LineEditDGV.CurrentCell.RowIndex == rowLineType1 && LineEditDGV.CurrentCell.ColumnIndex == 1) {
        txt.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        txt.AutoCompleteSource = AutoCompleteSource.CustomSource;
        // For example, if the speed cell holds a value, cable type 1 suggests only those Category1
        // values whose cable entry has exactly that speed; if it is empty, every Category1 is
        // offered.
        var speed = LineEditDGV[1, rowSpeed].ValStr();
        if (speed.Null()) {
          txt.AutoCompleteCustomSource = Property.cfg.data.DB.CableDL.Select(c => c.Category1).ToAutoCompleteSource();
        } else {
          txt.AutoCompleteCustomSource = Property.cfg.data.DB.CableDL.Where(c => c.Speed == speed).Select(c => c.Category1).ToAutoCompleteSource();
        }
        return;
      }
      if (LineEditDGV.CurrentCell.RowIndex == rowLineType2 && LineEditDGV.CurrentCell.ColumnIndex == 1) {
        txt.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        txt.AutoCompleteSource = AutoCompleteSource.CustomSource;
        var speed = LineEditDGV[1, rowSpeed].ValStr();
        if (speed.Null()) {
          txt.AutoCompleteCustomSource = Property.cfg.data.DB.CableDL.Select(c => c.Category2).ToAutoCompleteSource();
        } else {
          txt.AutoCompleteCustomSource = Property.cfg.data.DB.CableDL.Where(c => c.Speed == speed).Select(c => c.Category2).ToAutoCompleteSource();
        }
        return;
      }
      // Speed suggestions are narrowed by whichever cable type cells are filled: neither, only
      // type 2, only type 1, or both.
      if (LineEditDGV.CurrentCell.RowIndex == rowSpeed && LineEditDGV.CurrentCell.ColumnIndex == 1) {
        txt.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        txt.AutoCompleteSource = AutoCompleteSource.CustomSource;
        var lineType1 = LineEditDGV[1, rowLineType1].ValStr();
        var lineType2 = LineEditDGV[1, rowLineType2].ValStr();
        if (lineType1.Null() && lineType2.Null()) {
          txt.AutoCompleteCustomSource = Property.cfg.data.DB.CableDL.Select(c => c.Speed).ToAutoCompleteSource();
        } else if (lineType1.Null()) {
          txt.AutoCompleteCustomSource = Property.cfg.data.DB.CableDL.Where(c => c.Category2 == lineType2).Select(c => c.Speed).ToAutoCompleteSource();
        } else if (lineType2.Null()) {
          txt.AutoCompleteCustomSource = Property.cfg.data.DB.CableDL.Where(c => c.Category1 == lineType1).Select(c => c.Speed).ToAutoCompleteSource();
        } else {
          txt.AutoCompleteCustomSource = Property.cfg.data.DB.CableDL.Where(c => c.Category1 == lineType1 && c.Category2 == lineType2).Select(c => c.Speed).ToAutoCompleteSource();
        }
        return;
      }
      // The grid reuses one editing TextBox for its cells, so autocompletion has to be switched
      // off again for every other row.
      txt.AutoCompleteMode = AutoCompleteMode.None;
    }

    /// <summary>
    /// Maps the line's center from picture box coordinates to the screen and opens the form there.
    /// It then pulls the form back when it would reach past the screen point mapped from the
    /// picture box's Right and Bottom, leaving a 10 pixel gap: with corner.X 1000 and Width 300, a
    /// Right of 1100 gives Left 690. StartPosition is Manual so that the window keeps this
    /// Location.
    /// </summary>
    protected override void SetLocation() {
      var point = pict.PointToScreen(new Point((Int32)targetLine.CenterX, (Int32)targetLine.CenterY));
      Location = point;
      var corner = pict.PointToScreen(new Point(pict.Right, pict.Bottom));
      if (Right > corner.X) {
        Left = corner.X - Width - 10;
      }
      if (Bottom > corner.Y) {
        Top = corner.Y - Height - 10;
      }
      StartPosition = FormStartPosition.Manual;
    }

    /// <summary>
    /// Same placement as SetLocation, but based on the SI center point; Load picks this one when
    /// SVM.IsSIsheet is set.
    /// </summary>
    protected override void SetSiLocation() {
      var point = pict.PointToScreen(new Point((Int32)targetLine.SiCenterX, (Int32)targetLine.SiCenterY));
      Location = point;
      var corner = pict.PointToScreen(new Point(pict.Right, pict.Bottom));
      if (Right > corner.X) {
        Left = corner.X - Width - 10;
      }
      if (Bottom > corner.Y) {
        Top = corner.Y - Height - 10;
      }
      StartPosition = FormStartPosition.Manual;
    }



    /// <summary>
    /// Returns 0 to accept the value or a positive code for CEM.Msg; label cells and rows with no
    /// check always return 0.
    /// </summary>
    private Int32 ActionCheckDataIsValid(DataGridViewCellValidatingEventArgs e) {
      if (e.ColumnIndex != 1) return 0;
      String newVal = e.FormattedValue?.ToString() ?? "";
      // An empty value is always accepted, so any field can be cleared.
      if (newVal.Null()) return 0;

      if (e.RowIndex == rowSrcHostName) {
        // The cell's Value still holds the text from before the edit, while FormattedValue holds
        // the new text; both are passed to the check.
        String newDstHostName = LineEditDGV[1, e.RowIndex].ValStr();
        return CFV.CheckIsValidHost(newVal, newDstHostName);
      } else if (e.RowIndex == rowDstHostName) {
        String newSrcHostName = LineEditDGV[1, e.RowIndex].ValStr();
        return CFV.CheckIsValidHost(newVal, newSrcHostName);
      } else if (e.RowIndex == rowSrcFreeName) {
        return CFV.CheckIsValidFreeName(newVal);
      } else if (e.RowIndex == rowDstFreeName) {
        return CFV.CheckIsValidFreeName(newVal);
      } else if (e.RowIndex == rowSrcPortName) {
        // A port name is checked together with the host name on the same side, source or
        // destination.
        String hostName = LineEditDGV[1, rowSrcHostName].Value?.ToString() ?? "";
        String newPortName = LineEditDGV[1, e.RowIndex].Value?.ToString() ?? "";
        return CFV.CheckIsValidPortName(newVal, hostName, newPortName);
      } else if (e.RowIndex == rowDstPortName) {
        String hostName = LineEditDGV[1, rowDstHostName].Value?.ToString() ?? "";
        String newPortName = LineEditDGV[1, e.RowIndex].Value?.ToString() ?? "";
        return CFV.CheckIsValidPortName(newVal, hostName, newPortName);
      } else if (e.RowIndex == rowLineType1) {
        return CFV.CheckIsValidLineType1(newVal);
      } else if (e.RowIndex == rowLineType2) {
        return CFV.CheckIsValidLineType2(newVal);
      } else if (e.RowIndex == rowSpeed) {
        return CFV.CheckIsValidSpeed(newVal);
      } else if (e.RowIndex == rowTVlan) {
        // The tagged VLAN and access VLAN are checked against each other: the access value is
        // converted with ParseEx, and the tagged text is split into a list by COM.GetVlans.
        String newAVlanStr = LineEditDGV[1, rowAVlan].Value?.ToString() ?? "";
        return CFV.CheckIsValidTVlan(newVal, newAVlanStr.ParseEx(0));
      } else if (e.RowIndex == rowAVlan) {
        String newTVlanStr = LineEditDGV[1, rowTVlan].Value?.ToString() ?? "";
        return CFV.CheckIsValidAVlan(newVal, COM.GetVlans(newTVlanStr));
      } else if (e.RowIndex == rowChannel) {
        return CFV.CheckIsValidChannel(newVal);
      }
      return 0;
    }

    /// <summary>
    /// 処理を初期化し、ラインDGVにラインを表示
    /// </summary>
    private void InitializeLineDGV() {
      // Clearing first means the 13 rows are never added twice; the Add order fixes which row
      // index each row field refers to.
      LineEditDGV.Rows.Clear();
      LineEditDGV.Rows.Add(Resources.Label_SrcHost, targetLine.SrcHostName);
      LineEditDGV.Rows.Add(Resources.Label_SrcFree, targetLine.SrcFreeName);
      LineEditDGV.Rows.Add(Resources.Label_SrcPort, targetLine.SrcPortName);
      LineEditDGV.Rows.Add(Resources.Label_DstHost, targetLine.DstHostName);
      LineEditDGV.Rows.Add(Resources.Label_DstFree, targetLine.DstFreeName);
      LineEditDGV.Rows.Add(Resources.Label_DstPort, targetLine.DstPortName);
      LineEditDGV.Rows.Add(Resources.Label_LineType1, targetLine.LineType1);
      LineEditDGV.Rows.Add(Resources.Label_LineType2, targetLine.LineType2);
      LineEditDGV.Rows.Add(Resources.Label_Speed, targetLine.Speed);
      LineEditDGV.Rows.Add(Resources.Label_PortVlan, targetLine.AVlan);
      LineEditDGV.Rows.Add(Resources.Label_TagVlan, targetLine.TVlan);
      LineEditDGV.Rows.Add(Resources.Label_Channel, targetLine.Channel);
      LineEditDGV.Rows.Add(Resources.Label_Note, targetLine.Note);
      // Keeps the label column from being edited; the grid itself sets this in its designer
      // settings as well.
      LineEditDGV.Columns[0].ReadOnly = true;
    }
    /// <summary>
    /// ラインDGVを更新し、ラインを表示
    /// </summary>
    /// <param name="rowIndex">更新された行</param>
    private void UpdateLineDGV(Int32 rowIndex) {
      // Stores only the changed row, then reloads every row from targetLine, because the property
      // setters may change other fields too, and the grid then shows the stored result; an empty
      // cell is stored as null.
      if (rowIndex == rowSrcHostName) {
        targetLine.SrcHostName = LineEditDGV[1, rowSrcHostName].Value?.ToString();
      } else if (rowIndex == rowSrcFreeName) {
        targetLine.SrcFreeName = LineEditDGV[1, rowSrcFreeName].Value?.ToString();
      } else if (rowIndex == rowSrcPortName) {
        targetLine.SrcPortName = LineEditDGV[1, rowSrcPortName].Value?.ToString();
      } else if (rowIndex == rowDstHostName) {
        targetLine.DstHostName = LineEditDGV[1, rowDstHostName].Value?.ToString();
      } else if (rowIndex == rowDstFreeName) {
        targetLine.DstFreeName = LineEditDGV[1, rowDstFreeName].Value?.ToString();
      } else if (rowIndex == rowDstPortName) {
        targetLine.DstPortName = LineEditDGV[1, rowDstPortName].Value?.ToString();
      } else if (rowIndex == rowLineType1) {
        targetLine.LineType1 = LineEditDGV[1, rowLineType1].Value?.ToString();
      } else if (rowIndex == rowLineType2) {
        targetLine.LineType2 = LineEditDGV[1, rowLineType2].Value?.ToString();
      } else if (rowIndex == rowSpeed) {
        targetLine.Speed = LineEditDGV[1, rowSpeed].Value?.ToString();
      } else if (rowIndex == rowAVlan) {
        targetLine.AVlan = LineEditDGV[1, rowAVlan].Value?.ToString();
      } else if (rowIndex == rowTVlan) {
        targetLine.TVlan = LineEditDGV[1, rowTVlan].Value?.ToString();
      } else if (rowIndex == rowChannel) {
        targetLine.Channel = LineEditDGV[1, rowChannel].Value?.ToString();
      } else if (rowIndex == rowNote) {
        targetLine.Note = LineEditDGV[1, rowNote].Value?.ToString();
      }
      // インターフェイスも表示を更新（ケーブル種別、通信速度、チャンネル、Tagは２つのインターフェイスで同じ値になるため）
      LineEditDGV[1, rowSrcHostName].Value = targetLine.SrcHostName;
      LineEditDGV[1, rowSrcFreeName].Value = targetLine.SrcFreeName;
      LineEditDGV[1, rowSrcPortName].Value = targetLine.SrcPortName;
      LineEditDGV[1, rowDstHostName].Value = targetLine.DstHostName;
      LineEditDGV[1, rowDstFreeName].Value = targetLine.DstFreeName;
      LineEditDGV[1, rowDstPortName].Value = targetLine.DstPortName;
      LineEditDGV[1, rowLineType1].Value = targetLine.LineType1;
      LineEditDGV[1, rowLineType2].Value = targetLine.LineType2;
      LineEditDGV[1, rowSpeed].Value = targetLine.Speed;
      LineEditDGV[1, rowAVlan].Value = targetLine.AVlan;
      LineEditDGV[1, rowTVlan].Value = targetLine.TVlan;
      LineEditDGV[1, rowChannel].Value = targetLine.Channel;
      LineEditDGV[1, rowNote].Value = targetLine.Note;
    }
  }
}
