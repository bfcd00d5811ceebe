/*
 * Drives the SI detail sheet of the physical or logical topology view. It builds one tab per entry
 * of MDB.DB.SIDL plus a trailing new-tab page, and binds the selected tab's picture and scrollbars
 * into DCSI so that the canvas controller in FCSI draws there. It also switches the right-hand
 * pane between the host, segment, routing and whole-topology views. ActionPhyDetail or
 * ActionLogDetail must run first, since they create the FCSI, FCwhole and DCWhole that the other
 * methods use. Undo and redo swap MDB.DB for a saved state and rebuild the view when the site list
 * changed.
 */
using System;using System.Collections.Generic;using System.Drawing;using System.Linq;using System.Threading;using System.Windows.Forms;
using NetworkDesignAutomation.DataBase;using NetworkDesignAutomation.Extensions;using NetworkDesignAutomation.Common;using NetworkDesignAutomation.CustomControl;using NetworkDesignAutomation.Properties;using NetworkDesignAutomation;
namespace NetworkDesignAutomation.UI {
	public class FcMainUISI {
		/// <summary>
		/// FCSI is the canvas controller for the current topology's tabs and FCwhole is the one for
		/// the whole-topology picture; both are replaced each time a detail view is entered.
		/// isLoading is true only during ActionLogDetail and makes ActionTabSelecting skip its load
		/// question and whole-view redraw.
		/// </summary>
		DtMainUI DCSI;DtMainUISiMenu DCWhole; DtMainUISI SDC; BsPhyLogCanvas FCSI; BsPhyLogCanvas FCwhole; bool isLoading=false;
		/// <summary>
		/// Name of the trailing tab that creates a new site; AddTabPage inserts site tabs before it
		/// and CheckInputValue treats it as an empty slot.
		/// </summary>
		readonly string newTabName = "__NEWTAB__";
		public FcMainUISI(DtMainUI DC, DtMainUISI SDC) {this.DCSI = DC; this.SDC = SDC;
			// The host and segment grids redraw through RefleshCanvas, which does nothing until
			// FCSI exists and the SI sheet is shown.
			SDC.SiPhyHostDGV.DoRefleshCanvas = RefleshCanvas; SDC.SiLogHostDGV.DoRefleshCanvas = RefleshCanvas;SDC.SiSegDGV.DoRefleshCanvas = RefleshCanvas;
			DC.SiDGV.CheckInputDataIndividual = CheckInputValue; DC.SiDGV.ActionCellDoubleClick = ActionCellDbouleClick; DC.SiDGV.DeleteTab = ActionDeleteTab; DC.SiDGV.ChangeTab = ChangeTab;
			// Both menu pictures share one set of handlers, which forward to whichever FCwhole the
			// last detail entry created; press and release act only for the right button, while
			// moves are always forwarded.
			SDC.PictSiPhyMenu.MouseMove += EnvetWholeMenuMouseMove; SDC.PictSiPhyMenu.MouseUp += EventWholeMenuMouseUp;	SDC.PictSiPhyMenu.MouseDown += EventWholeMenuMouseDown;
			SDC.PictSiLogMenu.MouseMove += EnvetWholeMenuMouseMove; SDC.PictSiLogMenu.MouseUp += EventWholeMenuMouseUp;	SDC.PictSiLogMenu.MouseDown += EventWholeMenuMouseDown;
		}
		
		#region 이벤트
		/// <summary>전체 보기에서 마우스가 움직일때 이벤트.</summary>
		void EnvetWholeMenuMouseMove(object sender, MouseEventArgs e) { FCwhole.ActionMouseMove(e.X, e.Y); }
		/// <summary>전체 보기에서 마우스가 누를때 이벤트.</summary>
		void EventWholeMenuMouseDown(object sender, MouseEventArgs e) { if (e.Button != MouseButtons.Right) return; FCwhole.ActionMouseDown(e.X, e.Y); }
		/// <summary>전체 보기에서 마우스 누름 놓을때 이벤트.</summary>
		void EventWholeMenuMouseUp(object sender, MouseEventArgs e) { if (e.Button != MouseButtons.Right) return; FCwhole.ActionMouseUP(e.X, e.Y); }
		#endregion
		/// <summary>전체 보기 캔버스 그림</summary>
		public void DrawWholeCanvas(bool addStack, int canClear) { if (DCWhole.PictMain.Visible && FCwhole != null) FCwhole.DrawCanvas(addStack, canClear); }
		/// <summary>캔버스 초기화</summary>
		public void DrawCanvas(bool addStack, int canClear) { if (FCSI != null) FCSI.DrawCanvas(addStack, canClear); }
		/// <summary>전체 선택</summary>
		public void ACtionAllSelect() { FCSI.ActionAllSelect(); }
		/// <summary>사이즈 변경될때</summary>
		public void ActionSizeChange() { if (FCSI != null && SVM.IsSIsheet) FCSI.SetCanvas(false); }
		/// <summary>탭 페이지를 벗어날때 액션</summary>
		public void ActionLeaveDetailTabPage() { //여길 탈때는 class가 null이 아니어야함. null 액션 막으려고
			// Collapses the left site list: Panel1MinSize has to drop to 0 before SplitterDistance
			// can be 0, and IsStopEvent brackets the move as it does for every splitter change in
			// this class.
			DCSI.SplitMain.IsSplitterFixed = true; DCSI.SplitMain.Panel1MinSize = 0; DCSI.SplitMain.IsStopEvent = true; DCSI.SplitMain.SplitterDistance = 0;
			DCSI.BtnSI.Visible = false; SVM.IsSIsheet = false; DCSI.SplitMain.IsStopEvent = false;
		}
		#region 시트 디테일 초기화
		/// <summary>물리 토폴로지 상세보기. Back 버튼 활성화, 클래스 세팅</summary>
		public void ActionPhyDetail() {
			// FCSI is created before InitializeTab and ActionTabSelecting because
			// ActionTabSelecting passes it to the selected tab's picture, and DCWhole must be set
			// before ActionTabSelecting reads its PictMain.
			DCSI.form.SuspendLayout(); DCSI.tabControl.SuspendLayout(); SDC.SIPhyTab.SuspendLayout();
			DCSI.BtnSI.Visible = true;		FCSI = new FcMainUIPhySI(DCSI);		SDC.tabControl.Initialize(AddTabPage);	SetPhyBtnLayout();
			SVM.IsSIsheet = true;			DisplaySiHostDGV();		DCWhole = new DtMainUISiMenu() { PictMain = SDC.PictSiPhyMenu };
			FCwhole = new FcMainUIPhySiMenu(DCSI, DCWhole, RefleshCanvas);	InitializeTab(); DCSI.tabControl.ResumeLayout(); DCSI.form.ResumeLayout();
			SDC.SIPhyTab.ResumeLayout(); ActionTabSelecting();
		}
		/// <summary>논리 토폴로지 상세보기. Back 버튼 활성화, 클래스 세팅</summary>
		public void ActionLogDetail() {
			// isLoading keeps the tab selections made during the rebuild from asking to load
			// physical data; the one-time question below asks instead.
			isLoading = true; DCSI.form.SuspendLayout(); DCSI.tabControl.SuspendLayout(); SDC.SILogTab.SuspendLayout();
			DCSI.BtnSI.Visible = true;		FCSI = new FcMainUILogSI(DCSI);		SDC.tabControl.Initialize(AddTabPage);	SetLogBtnLayout();
			SVM.IsSIsheet = true;			DisplaySiHostDGV();		DCWhole = new DtMainUISiMenu() { PictMain = SDC.PictSiLogMenu };
			FCwhole = new FcMainUILogSiMenu(DCSI, DCWhole, RefleshCanvas);	
			//VRF에 아무것도 추가 안 되어있을때, 한번만 실행
			if (MDB.DB.SIDL.Count == 1) {
				// Asks only when the single site has no visible VRF entry; DataLoadFromPhyToLog
				// then rebuilds the tabs itself, and the InitializeTab below rebuilds them once
				// more.
				if (MDB.DB.VRFDL.Any(c => c.GridSiDic.Any(d => d.ID == MDB.DB.SIDL.First().ID && d.IsVisible)) == false)
					if (CEM.Q(CEM.AskLoadDataFromPhyToLog) == DialogResult.Yes) DataLoadFromPhyToLog(); }
			InitializeTab();	DCSI.tabControl.ResumeLayout(); DCSI.form.ResumeLayout();	SDC.SILogTab.ResumeLayout();	ActionTabSelecting();	isLoading = false;
		}
		/// <summary>물리 토폴스로지 버튼 배열 세팅</summary>
		public void SetPhyBtnLayout() {
			// Right-aligns every Button in Panel2, and the first one found sizes the menu panel to
			// fill the rest: for a 400-wide panel and a 30-wide button, the button's Left is 370
			// and the menu panel is 370 wide and as tall as Panel2.
			bool isFirst = true;
			foreach (Control c in SDC.SplitSiPhy.Panel2.Controls) {
				if (!(c is Button)) continue;
				c.Left = SDC.SplitSiPhy.Panel2.Width - c.Width;
				if (isFirst) { SDC.PanelPhyMenu.Width = SDC.SplitSiPhy.Panel2.Width - c.Width;
					SDC.PanelPhyMenu.Height = SDC.SplitSiPhy.Panel2.Height; isFirst = false; } }
		}
		/// <summary>논리 토폴스로지 버튼 배열 세팅</summary>
		public void SetLogBtnLayout() {
			// Same layout as SetPhyBtnLayout, for the logical split.
			bool isFirst = true;
			foreach (Control c in SDC.SplitSiLog.Panel2.Controls) {
				if (!(c is Button)) continue;
				c.Left = SDC.SplitSiLog.Panel2.Width - c.Width;
				if (isFirst) {	SDC.PanelLogMenu.Width = SDC.SplitSiLog.Panel2.Width - c.Width;
					SDC.PanelLogMenu.Height = SDC.SplitSiLog.Panel2.Height; isFirst = false; } }
		}
		#endregion
		#region 전체 보기
		public void ShowWholePhyTopology() {
			// StateMenu 2 marks the whole view, as 1, 3 and 4 mark the host, segment and routing
			// grids below.
			DCSI.StateMenu = 2;			SDC.SiPhyHostDGV.Visible = false;		DCSI.RoutingDGV.Visible = false;
			SDC.PictSiPhyMenu.Visible = true;		SDC.SplitSiPhy.IsStopEvent = true;
			// Width / 5 * 3 divides first, so a 999-wide split gives 199 * 3 = 597 rather than
			// 599.
			SDC.SplitSiPhy.SplitterDistance = SDC.SplitSiPhy.Width / 5 * 3;		SDC.SplitSiPhy.IsStopEvent = false;
			DCWhole.MainPanel = SDC.PanelPhyMenu;		FCwhole.SetCanvas(true);
		}
		
		/// <summary>논리 토폴스로지 전체 보기</summary>
		public void ShowWholeLogTopology() {
			// Same as ShowWholePhyTopology, but it also hides the segment grid, which only the
			// logical view has.
			DCSI.StateMenu = 2;			SDC.SiLogHostDGV.Visible = false;		SDC.SiSegDGV.Visible = false;		DCSI.RoutingDGV.Visible = false;
			SDC.PictSiLogMenu.Visible = true;		SDC.SplitSiLog.IsStopEvent = true;
			SDC.SplitSiLog.SplitterDistance = SDC.SplitSiLog.Width / 5 * 3;		SDC.SplitSiLog.IsStopEvent = false;
			DCWhole.MainPanel = SDC.PanelLogMenu;		FCwhole.SetCanvas(true);
		}
		#endregion
		#region 스크롤 버튼
		/// <summary>캔버스 아래로 이동 버튼 액션</summary>
		public void MoveCanvasToDown() {
			if (!DCSI.VscrollMain.Visible) return;
			// Clamps to Maximum - LargeChange, the highest value a user can scroll to: with
			// Maximum 100, LargeChange 20, SmallChange 5 and Value 78, the sum 83 exceeds 80, so
			// Value becomes 80.
			if ((DCSI.VscrollMain.Value + DCSI.VscrollMain.SmallChange) > (DCSI.VscrollMain.Maximum - DCSI.VscrollMain.LargeChange)) DCSI.VscrollMain.Value = DCSI.VscrollMain.Maximum - DCSI.VscrollMain.LargeChange; 
			else DCSI.VscrollMain.Value += DCSI.VscrollMain.SmallChange;
			FCSI.DrawCanvas(false, 0);
		}
		
		/// <summary>캔버스 위로 이동 버튼 액션</summary>
		public void MoveCanvasToUp() {
			if (!DCSI.VscrollMain.Visible) return;
			// Stops at 0 instead of going negative: Value 3 with SmallChange 5 becomes 0.
			if (DCSI.VscrollMain.Value < DCSI.VscrollMain.SmallChange) DCSI.VscrollMain.Value = 0;
			else DCSI.VscrollMain.Value -= DCSI.VscrollMain.SmallChange;
			FCSI.DrawCanvas(false, 0);
		}
		#endregion
		#region undo redo
		/// <summary>Undo 버튼 액션.</summary>
		public void ActionUndo() {
			// Waits up to ten times 500 ms for BackupBW to finish, pumping messages between waits,
			// then goes on even if it is still busy.
			for (int i =0;i<10;i++) {	if (DCSI.BackupBW.IsBusy) { Thread.Sleep(500); Application.DoEvents(); } else break;	}
			// The top of UndoStack is the current state, so at least two entries are needed: the
			// top moves to RedoStack and the one under it is restored.
			if (DCSI.UndoStack.Count < 2) return;
			DCSI.RedoStack.Add(DCSI.UndoStack.Last()); DCSI.UndoStack.Remove(DCSI.UndoStack.Last()); bool tabShouldByRedraw = false;
			// The site lists are compared before MDB.DB is replaced. If they differ, the tabs no
			// longer match and the whole detail view is rebuilt; otherwise only the host grid
			// reloads.
			if (COM.CheckIsMatchBindLists(DCSI.UndoStack.Last().SIDL, MDB.DB.SIDL) == false) tabShouldByRedraw = true;
			MDB.DB = COM.MakeClone(DCSI.UndoStack.Last());
			if (tabShouldByRedraw) { if (SVM.TopologyType == GLN.TYPE_PHY) ActionPhyDetail();else ActionLogDetail(); }
			else if (SVM.TopologyType == GLN.TYPE_PHY) SDC.SiPhyHostDGV.Initialize(); 	else SDC.SiLogHostDGV.Initialize();
		}
		/// <summary>Redo 버튼 액션.</summary>
		public void ActionRedo() {
			for (int i=0;i<10;i++) {	if (DCSI.BackupBW.IsBusy) { Thread.Sleep(500); Application.DoEvents(); } else break;	}
			// Mirror of ActionUndo: the restored state is pushed back onto UndoStack, so the next
			// undo steps back from it.
			if (DCSI.RedoStack.Count == 0) return;
			bool tabShouldByRedraw = false;
			if (COM.CheckIsMatchBindLists(DCSI.RedoStack.Last().SIDL, MDB.DB.SIDL) == false) tabShouldByRedraw = true;
			MDB.DB = COM.MakeClone(DCSI.RedoStack.Last());	DCSI.UndoStack.Add(DCSI.RedoStack.Last());	DCSI.RedoStack.Remove(DCSI.RedoStack.Last());
			if (tabShouldByRedraw) { if (SVM.TopologyType == GLN.TYPE_PHY) ActionPhyDetail();else ActionLogDetail(); }
			else if (SVM.TopologyType == GLN.TYPE_PHY) SDC.SiPhyHostDGV.Initialize();	else SDC.SiLogHostDGV.Initialize();
		}
		#endregion
		#region SIHostDGV
		/// <summary>SI 호스트 디테일 보기</summary>
		public void DisplaySiHostDGV () {
			// Both branches move the splitter to three fifths; only the logical branch has a
			// segment grid to hide.
			DCSI.StateMenu = 1;
			if (SVM.TopologyType == GLN.TYPE_PHY) { //물리
				SDC.SiPhyHostDGV.Dock = DockStyle.Fill;	SDC.PictSiPhyMenu.Visible = false;	SDC.SiPhyHostDGV.Visible = true;
				SDC.SplitSiPhy.IsStopEvent = true;	DCSI.RoutingDGV.Visible = false;
				SDC.SplitSiPhy.SplitterDistance = SDC.SplitSiPhy.Width / 5 * 3;	SDC.SplitSiPhy.IsStopEvent = false;	SDC.SiPhyHostDGV.Initialize();
			} else {	//논리
				SDC.SiLogHostDGV.Dock = DockStyle.Fill;	SDC.PictSiLogMenu.Visible = false;	SDC.SiSegDGV.Visible = false;
				SDC.SiLogHostDGV.Visible = true;	DCSI.RoutingDGV.Visible = false;
				SDC.SplitSiLog.IsStopEvent = true;
				SDC.SplitSiLog.SplitterDistance = SDC.SplitSiLog.Width / 5 * 3;	SDC.SplitSiLog.IsStopEvent = false;
				SDC.SiLogHostDGV.Initialize();
			}
		}
		#endregion
		#region SI Segment
		/// <summary>세그먼트 보기</summary>
		public void DisplaySiSegDGV() {
			DCSI.StateMenu = 3;		SDC.SiSegDGV.Dock = DockStyle.Fill;
			SDC.PictSiLogMenu.Visible = false;	SDC.SiLogHostDGV.Visible = false;	DCSI.RoutingDGV.Visible = false;	SDC.SiSegDGV.Visible = true;
			SDC.SiSegDGV.Initialize();
			SDC.SplitSiLog.IsStopEvent = true;
			SDC.SplitSiLog.SplitterDistance = SDC.SplitSiLog.Width / 5 * 3;
			SDC.SplitSiLog.IsStopEvent = false;
		}
		#endregion
		#region 캔버스에서 명령어
		/// <summary>캔버스에서 단축키 액션</summary>
		public bool ActionKeyDown (KeyEventArgs e) { bool resultV = FCSI.ActionKeyDown(e);
			// TopologyType 0 refreshes the physical host grid, any other value the logical one;
			// the canvas controller's result is returned unchanged.
			if (SVM.TopologyType == 0) SDC.SiPhyHostDGV.Refresh(); else SDC.SiLogHostDGV.Refresh(); return resultV; }
		/// <summary>오브젝트 및 라벨 지우기. 화면 다시 그림</summary>
		public void ActionDelete() { FCSI.ActionDeleteObject();	FCSI.DrawCanvas(true, 0);	}
		/// <summary>오브젝트나 라인 변경</summary>
		public void ActionEdit() { FCSI.ActionObjectEdit(-1, -1);	}
		#endregion
		#region 선택 클릭
		/// <summary>캔버스에 추가된 SI 이름들만 보이는 좌측 DGV 세팅</summary>
		public void DisplaySISelection() {
			// IsStopTabChangeAction stays true while the grid is reloaded and its current cell is
			// moved, and is cleared at the end.
			DCSI.SiDGV.IsStopTabChangeAction = true;
			DCSI.SiDGV.Initialize();
			DCSI.SiDGV.Dock = DockStyle.Fill;
			DCSI.SiDGV.Visible = true;
			DCSI.LiDGV.Visible = false;
			DCSI.SplitMain.IsSplitterFixed = false;
			DCSI.SplitMain.Panel1MinSize = 25;
			DCSI.SplitMain.IsStopEvent = true;
			// The list gets one eighth of the width, 100 of 800, with a 25 minimum, whereas
			// leaving the detail view collapses it to 0.
			DCSI.SplitMain.SplitterDistance = DCSI.SplitMain.Width / 8;
			// Puts the current cell on the first row whose ILsiName cell matches the selected
			// tab's text; with no match the current cell stays where Initialize left it.
			for (int i = 0; i < DCSI.SiDGV.Rows.Count; i++) {
				if (DCSI.SiDGV[DCSI.SiDGV.ILsiName, i].ValStr() == SDC.tabControl.SelectedTab.Text) {
				DCSI.SiDGV.CurrentCell = DCSI.SiDGV[DCSI.SiDGV.ILsiName, i]; break;
				}
			}
			DCSI.SplitMain.IsStopEvent = false;
			DCSI.SiDGV.IsStopTabChangeAction = false;
		}
		/// <summary>물리 디테일에서 논리 디테일 첫 진입시 실행되는 데이터 로드 함수.</summary>
		public void DataLoadFromPhyToLog() {
			// Each physical site gets a logical site with the same SmallItem, created when
			// missing, and is loaded only if no VRF entry is visible for that logical site yet.
			foreach (ItemsSI phySi in MDB.DB.PhySiDL) {
				if (!MDB.DB.LogSiDL.Any(c => c.SmallItem == phySi.SmallItem)) MDB.DB.LogSiDL.Add(new ItemsSI() { SmallItem = phySi.SmallItem });
				ItemsSI si = MDB.DB.LogSiDL.First(c => c.SmallItem == phySi.SmallItem);
				if (!MDB.DB.VRFDL.Any(c => c.GridSiDic.Any(d => d.ID == si.ID && d.IsVisible)))
					LoadVrfWithPhy(phySi.ID, si.ID);
			}
			// Tabs are rebuilt because logical sites may have been added above.
			InitializeTab(); ActionTabSelecting();
		}
		/// <summary>현재 탭에 논리 세그먼트가 1개도 추가가 안 되어있다면, 물리에서 로드.</summary> 
		public int DataLoadFromPhyToCurrentLog() {
			// Returns CEM.DataExist when any VRF is already visible, CEM.CannotFindPhyData when
			// the selected tab has no logical or physical site of its name, and 0 after loading.
			if (MDB.DB.VRFDL.Any(c=> c.IsSiVisible)) return CEM.DataExist;
			ItemsSI logSI = MDB.DB.LogSiDL.FirstOrDefault(c => c.SmallItem == SDC.tabControl.SelectedTab.Text);
			ItemsSI phySi = MDB.DB.PhySiDL.FirstOrDefault(c => c.SmallItem == SDC.tabControl.SelectedTab.Text);
			if (logSI == null || phySi == null) return CEM.CannotFindPhyData;
			// Reselects with canAskAdd false, so ActionTabSelecting does not ask again and call
			// back here.
			LoadVrfWithPhy(phySi.ID, logSI.ID); ActionTabSelecting(false);	return 0;
		}
		#endregion
		#region 라우팅
		/// <summary>라우팅 DGV를 띄움</summary>
		public void DisplaySiRouteDGV() {
			// StateMenu 4 shows the routing grid in the logical split; the grid is reloaded before
			// the splitter moves.
			DCSI.StateMenu = 4;
			DCSI.RoutingDGV.Dock = DockStyle.Fill;	SDC.SiSegDGV.Visible = false;
			SDC.PictSiLogMenu.Visible = false;	SDC.SiLogHostDGV.Visible = false;	DCSI.RoutingDGV.Visible = true;
			DCSI.RoutingDGV.Initialize();
			SDC.SplitSiLog.IsStopEvent = true;
			SDC.SplitSiLog.SplitterDistance = SDC.SplitSiLog.Width / 5 * 3;
			SDC.SplitSiLog.IsStopEvent = false;
		}
		#endregion
		/// <summary>전체 보기 초기화</summary>
		void DisplayWholeTopoMenu(BsDataGridView dgv,PictureBox pict,CcSplitContainer split) {
			dgv.Visible = false; 		pict.Visible = true; 		split.IsStopEvent = true; 		split.SplitterDistance = split.Width / 5 * 3;		split.IsStopEvent = false;
		}
		/// <summary>탭 컨트롤 초기화 하고 DB 데이터의 SI 그대로 추가함</summary>
		void InitializeTab() {	SDC.tabControl.TabPages.Clear();
			// Tabs follow SIDL ordered by No. The new-tab page is added last, so while this loop
			// runs it is absent and AddTabPage appends each site tab.
			foreach (ItemsSI si in MDB.DB.SIDL.OrderBy(c => c.No)) AddTabPage(si.SmallItem); AddNewTabPage(); }
		/// <summary>New 버튼으로 SI 탭을 만듬</summary>
		void AddNewTabPage() { CcTabPage tab = new CcTabPage(); tab.Initialize(() => { }, SelectedNewTabPage);
			// newTabName is the key that AddTabPage and CheckInputValue look for; the leading *
			// only marks the caption.
			tab.Name = newTabName; tab.Text = "*" + Resources.Str_New; SDC.tabControl.TabPages.Add(tab); 	}
		/// <summary>New 버튼 액션을 진행함. 새로 추가.</summary>
		void SelectedNewTabPage() { SDC.tabControl.AddTab();
			// TabCount - 2 is the last page before the trailing new-tab page, which is where
			// AddTabPage places new site tabs. Mono keeps the selected index when a page is inserted
			// before the selected one, so there the new page is selected already, with no selection
			// events: it is entered here.
			if (SDC.tabControl.SelectedIndex == SDC.tabControl.TabCount - 2) ActionTabSelecting();
			else SDC.tabControl.SelectedIndex = SDC.tabControl.TabCount-2;
		}
		/// <summary>SI 탭 추가</summary>
		bool AddTabPage(string siName) {
			// Tab texts must be unique: a duplicate shows CEM.CannotUseSameName and returns false
			// without adding anything.
			foreach (TabPage t in SDC.tabControl.TabPages) { if (t.Text == siName) { CEM.Msg(CEM.CannotUseSameName, "", true);	return false;}}
			SpDetailTabPage tab = new SpDetailTabPage();	tab.ContextMenuStrip = DCSI.SiContextMenu;
			tab.Initialize(ActionTabLeave, () => ActionTabSelecting());
			tab.Name = siName; tab.Text = siName;
			// Site tabs go before the new-tab page when it exists.
			if (SDC.tabControl.TabPages.ContainsKey(newTabName)) SDC.tabControl.TabPages.Insert(SDC.tabControl.TabPages.Count - 1, tab);
			else SDC.tabControl.TabPages.Add(tab);
			// A site not yet in SIDL is added with No set to the page count after insertion: two
			// site tabs plus the new-tab page become 4 pages, so No is 4.
			if (!MDB.DB.SIDL.Any(c => c.SmallItem == siName))
				MDB.DB.SIDL.Add(new ItemsSI() { SmallItem = siName, No = SDC.tabControl.TabPages.Count });
			return true;
		}
		/// <summary>SI 탭을 선택할 때 액션</summary>
		void ActionTabSelecting(bool canAskAdd = true) {
			// The selected tab must be a SpDetailTabPage. Its picture, scrollbars and panel become
			// DCSI's, so FCSI.SetCanvas and all later drawing work on the selected site.
			SpDetailTabPage tab = SDC.tabControl.SelectedTab as SpDetailTabPage; tab.Pict.Initialize(FCSI, DCSI);
			DCSI.PictMain = tab.Pict; DCSI.VscrollMain = tab.VscrollBar; DCSI.HscrollMain = tab.HscrollBar; DCSI.MainPanel = tab.MainPanel;
			// SelectedSiID is left unchanged when no site matches the tab text.
			ItemsSI si = MDB.DB.SIDL.FirstOrDefault(c => c.SmallItem == tab.Text);	if (si != null) SVM.SelectedSiID = si.ID;
			FCSI.SetCanvas(true);
			if (SVM.TopologyType == GLN.TYPE_PHY) { DCSI.TrackZoomBar.SetCanvasBoard(SVM.SiPhyCB);	SDC.SiPhyHostDGV.Refresh();
			} else {			DCSI.TrackZoomBar.SetCanvasBoard(SVM.SiLogCB);	SDC.SiLogHostDGV.Refresh(); }
			if (isLoading) return;
			// In the logical view, asks to load from the physical view when no VRF is visible yet
			// and a physical site shares the tab's name.
			if (canAskAdd && SVM.TopologyType == GLN.TYPE_LOG)
				if (MDB.DB.VRFDL.Any(c=>c.IsSiVisible) == false && MDB.DB.PhySiDL.Any(c => c.SmallItem == SDC.tabControl.SelectedTab.Text))
					if (CEM.Q(CEM.AskLoadDataFromPhyToLog) == DialogResult.Yes) DataLoadFromPhyToCurrentLog();
			if (DCWhole.PictMain.Visible) FCwhole.DrawCanvas(false, 0);
		}
		/// <summary>다른 SI를 클릭후 해당 SI로 다시 돌아갈때 이벤트</summary>
		void ChangeTab(string tabName) { if (SDC.tabControl.SelectedTab.Text == tabName) return;
			// Selects the first tab whose text matches; an unknown name changes nothing.
			foreach (TabPage t in SDC.tabControl.TabPages) { if (t.Text == tabName) { SDC.tabControl.SelectedTab = t; return; }} }
		/// <summary>캔버스 다시 그림</summary>
		void RefleshCanvas() { if (FCSI != null && SVM.IsSIsheet) FCSI.DrawCanvas(true, 1); }
		/// <summary>
		/// Keeps the tab pages in step with SIDL by position. A missing page, or the new-tab page,
		/// at index i gets a tab for SIDL[i], and any other page takes SIDL[i] as its text. With
		/// SIDL A, B, C and pages A, B, new, index 2 adds C, giving A, B, C, new. The method always
		/// returns 0.
		/// </summary>
		int CheckInputValue() { 
			for (int i = 0; i < MDB.DB.SIDL.Count; i++) {
				if (SDC.tabControl.TabPages.Count <= i || SDC.tabControl.TabPages[i].Name == newTabName) AddTabPage(MDB.DB.SIDL[i].SmallItem);
				else if (SDC.tabControl.TabPages[i].Text != MDB.DB.SIDL[i].SmallItem) SDC.tabControl.TabPages[i].Text = MDB.DB.SIDL[i].SmallItem; }
			return 0;
		}
		void ActionCellDbouleClick(DataGridViewCellEventArgs e) {
			// Selects the tab whose text equals the double-clicked cell's value, whichever column
			// was clicked.
			string si = DCSI.SiDGV[e.ColumnIndex, e.RowIndex].ValStr();
			foreach (TabPage t in SDC.tabControl.TabPages) { if (t.Text == si) { SDC.tabControl.SelectedTab = t;return;} }
		}
		/// <summary>
		/// RemoveByKey matches the Name given when the tab was created, which CheckInputValue
		/// leaves as is when it changes a tab's text.
		/// </summary>
		void ActionDeleteTab(string si) { if (SDC.tabControl.TabPages.ContainsKey(si)) SDC.tabControl.TabPages.RemoveByKey(si); }
		/// <summary>vrf의 Si Visuble을 설정해주는 함수</summary>
		void LoadVrfWithPhy(int phySiID, int logSiID) {
			// Every VRF on a host visible in the physical site becomes visible in the logical
			// site. After that, every IP entry whose object is visible in the logical site makes
			// its segment visible there too.
			foreach (ItemsHostDL host in MDB.DB.HostDL.Where(c => c.GridSiDic.Any(d => d.ID == phySiID && d.IsVisible))) {
				foreach (ItemsVRF vrf in MDB.DB.VRFDL.Where(c => c.HostName == host.HostName)) {
					vrf.SetIsSpSiVisible(logSiID, true);} }
			foreach (ItemsIPDL ipdl in MDB.DB.IPDL) { if (ipdl.ObjectCS.GetIsSpSiVisible(logSiID)) ipdl.SegmentCS.SetIsSpSiVisible(logSiID, true);}
		}
		/// <summary>
		/// Leave action given to every site tab; it does nothing.
		/// </summary>
		void ActionTabLeave() { }
	}
}
