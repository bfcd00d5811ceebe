/*
 * Controls the logical canvas, where VRFs and segments are drawn as objects and IP lines join a
 * VRF to a segment. It deletes, copies, pastes and adds objects and lines, redraws the canvas,
 * builds the side menu, hit-tests the mouse and toggles routing on the selection. All of this
 * works on the shared lists in MDB.DB, the UI state in DC and the clipboard in DCB. A paste runs
 * PasteHostObjects first, which fills hostDic with old-to-new object text, and then
 * PasteLineObjects, which reads that map. New or placed objects get a Strength of 2 or -1 before
 * MoveOtherObject runs, and every object is reset to 0 afterwards.
 */
namespace NetworkDesignAutomation.UI
{
	using NetworkDesignAutomation.Base;
	using NetworkDesignAutomation.Common;
	using NetworkDesignAutomation.CustomControl;
	using NetworkDesignAutomation.DataBase;
	using static NetworkDesignAutomation.DataBase.BsItemsObject;
	using NetworkDesignAutomation.Extensions;
	using NetworkDesignAutomation.Outline;
	using NetworkDesignAutomation.Property;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Forms;

	public class FcMainUILog : BsPhyLogCanvas
	{
		/// <summary>
		/// Registers CheckIsChangedData as the comparison callback of the backup worker that
		/// DrawCanvas runs when canPutStack is true.
		/// </summary>
		public FcMainUILog(DtMainUI DC) : base (DC)
		{
			if (DC == null)
			{
				throw new ArgumentNullException();
			}
			DC.BackupBW.Initialize(DC, CheckIsChangedData);
		}

		/// <summary>
		/// Steps run in a fixed order: hide selected VRFs, drop VRFs with no visible grid, remove
		/// selected segments, drop empty hosts, then drop lines. Each step depends on the flags set
		/// by the step before it.
		/// </summary>
		public override void ActionDeleteObject()
		{
			// A selected summarized VRF hides every VRF it summarizes and clears their
			// IsSummarized flag, so those members are caught by the GridDic check below.
			foreach (var svrf in MDB.DB.VRFDL.Where(c => c.IsVisible && c is ItemsSummarizedVRF && (c.Catched || c.Focus || c.MultiSelected)))
			{
				foreach (var vrf in (svrf as ItemsSummarizedVRF).VRFs)
				{
					vrf.IsVisible = false;
					vrf.IsSummarized = false;
				}
			}
			MDB.DB.VRFDL.Where(c => (c.IsVisible && (c.Catched || c.Focus || c.MultiSelected))).ForEach(c => c.IsVisible = false);
			foreach (var host in MDB.DB.HostDL.Where(c => c.VRFs.NotNull()))
			{
				// All() is true for an empty GridDic, so a VRF with no grid entries is also
				// flagged and removed here.
				foreach (var vrf in host.VRFs.Where(c => c.GridDic.All(d => (d.IsVisible == false))))
				{
					vrf.SetInitialize(true);
					vrf.Flag = TF.Del;
				}
				if (host.VRFs.Any(c => c.Flag == TF.Del))
				{
					host.VRFs.RemoveAll(c => (c.Flag == TF.Del));
				}
			}
			MDB.DB.SegDL.Where(c => c.IsVisible && (c.Catched || c.Focus || c.MultiSelected)).ForEach(c => c.SetInitialize(true));
			MDB.DB.SegDL.RemoveAll(c => (c.IsVisible && (c.Catched || c.Focus || c.MultiSelected)));
			// Only hosts whose VRFs list is null are removed here; a host left with an empty list
			// by the RemoveAll above is kept.
			MDB.DB.HostDL.Where(c => (c.GridDic.All(d => (d.IsVisible == false)) && c.VRFs.Null())).ForEach(c => c.Flag = TF.Del);
			MDB.DB.HostDL.RemoveAll(c => (c.Flag == TF.Del));
			// Lines for which CheckObjects is false are dropped before the selection-based pass
			// below.
			MDB.DB.IPDL.RemoveAll(c => (c.CheckObjects == false));
			// Selecting a summarized line flags each of its member lines as TF.Del, so the final
			// RemoveAll also deletes those members.
			foreach (var moveLine in MDB.DB.IPDL.Where(c => c.IsEnabled && c is ItemsSummarizedIPDL && (c.Catched || c.Focus || c.MultiSelected)).Select(c => (c as ItemsSummarizedIPDL)))
			{
				moveLine.SegmentCS.SetSiInitialize(true);
				moveLine.IPDLs.ForEach(c => c.Flag = TF.Del);
			}
			// Segments of the lines about to go are re-initialized first, so they are rebuilt
			// without those lines.
			MDB.DB.IPDL.Where(c => (c.IsEnabled && (c.Catched || c.Focus || c.MultiSelected || c.Flag == TF.Del))).ForEach(c => c.SegmentCS.SetInitialize(true));
			MDB.DB.IPDL.RemoveAll(c => (c.Catched || c.Focus || c.MultiSelected || c.Flag == TF.Del));
		}

		/// <summary>
		/// Rebuilds the clipboard from the current selection. Objects are copied first, because a
		/// line is copied only when both its ends are already in DCB.Hosts.
		/// </summary>
		public override void CopyAction()
		{
			DCB.Clear();
			foreach (BsItemsObject obj in MDB.DB.ObjectList.Where(c => (c.Dragging || c.MultiSelected || c.Catched || c.Focus)))
			{
				if (obj is ItemsSummarizedVRF)
				{
					// A summarized VRF is copied as its first member, placed at the summary's
					// position. This moves that live member object.
					ItemsVRF specifiedVrf = (obj as ItemsSummarizedVRF).VRFs.First();
					specifiedVrf.X = obj.X;
					specifiedVrf.Y = obj.Y;
					DCB.Hosts.Add(specifiedVrf);
				}
				else
				{
					DCB.Hosts.Add(obj);
				}
			}
			foreach (ItemsIPDL line in MDB.DB.IPDL.Where(c => (c.Selected || c.MultiSelected || c.Catched || c.Focus)))
			{
				if (line is ItemsSummarizedIPDL)
				{
					// For a summarized line, only the first member line whose two ends were both
					// copied is kept. If no member qualifies, nothing is added.
					ItemsIPDL ip = (line as ItemsSummarizedIPDL).IPDLs.FirstOrDefault(c => DCB.Hosts.Any(d => (d == c.ObjectCS)) && DCB.Hosts.Any(d => (d == c.SegmentCS)));
					if (ip != null)
					{
					    DCB.Ports.Add(ip);
					}
				}
				else if (DCB.Hosts.Any(c => (c == line.ObjectCS)) && DCB.Hosts.Any(c => (c == line.SegmentCS)))
				{
					DCB.Ports.Add(line);
				}
			}
		}

		/// <summary>
		/// CanClear 1 fully resets objects and lines, CanClear 2 or a changed cell board resets
		/// only their canvas state, and any other value resets nothing. In every case DoInitialize
		/// then runs on all items before drawing.
		/// </summary>
		public override void DrawCanvas(bool canPutStack, int CanClear = 0)
		{
			var isChanged = CFM.SetCellBoard(SVM.ComCB, true);
			if (CanClear == 1)
			{
				MDB.DB.VrfSegDL.ForEach(c => c.SetInitialize(false));
				MDB.DB.IPDL.ForEach(c => c.SetInitialize());
			}
			else if (isChanged || CanClear == 2)
			{
				MDB.DB.VrfSegDL.ForEach(c => c.SetInitializeCanvas());
				MDB.DB.IPDL.ForEach(c => c.SetInitializeCanvas());
			}
			MDB.DB.VrfSegDL.AsParallel().ForEach(c => c.DoInitialize());
			MDB.DB.IPDL.AsParallel().ForEach(c => c.DoInitialize());
			if (canPutStack)
			{
				DC.BackupBW.Run();
			}
			// Draw order sets the layering: white background, padding, optional grid, routing
			// overlay (StateMenu 4 only), enabled lines, then objects on top.
			DC.mainG.Clear(Color.White);
			DrawPadding();
			if (cfg.data.IsDisplayedGrid)
			{
				DrawGrid(DC.mainG);
			}
			if (DC.StateMenu == 4)
			{
				MDB.DB.IPDL.Where(c => c.IsEnabled).ForEach(c => c.DrawRouting(DC.mainG));
			}
			MDB.DB.IPDL.Where(c => c.IsEnabled).ForEach(c => c.Draw(DC.mainG));
			MDB.DB.ObjectList.ForEach(c => c.Draw(DC.mainG));
			DC.PictMain.Image = DC.MainCanvas;
		}

		/// <summary>
		/// True when at least one VRF is focused, caught or multi-selected; GetCanChangeLine below
		/// always returns false.
		/// </summary>
		public override bool GetCanChangeObj()
		{
			if (MDB.DB.VRFDL.Any(c => (c.Focus || c.Catched || c.MultiSelected)))
			{
				return true;
			}
			return false;
		}

		public override bool GetCanChangeLine()
		{
			return false;
		}

		/// <summary>
		/// The sender must be a ToolStripMenuItem, because the cast throws otherwise. Its Text
		/// becomes the ObjType of every selected VRF.
		/// </summary>
		public override void ChangeObj_Click(object sender, EventArgs e)
		{
			if (sender == null)
			{
				throw new ArgumentNullException();
			}
			ToolStripMenuItem menu = (ToolStripMenuItem)sender;
			foreach (ItemsVRF vrf in MDB.DB.VRFDL.Where(c => (c.Focus || c.Catched || c.MultiSelected)))
			{
				vrf.ObjType = menu.Text;
				vrf.SetInitialize(false);
			}
		}

		/// <summary>
		/// Clears drag, catch and selection flags on objects and lines but leaves Focus as it is.
		/// With canCloseEdit false, an open edit box and DC.EditObject stay.
		/// </summary>
		public override void InitializeObject(bool canCloseEdit = true)
		{
			DC.IsStoppingAddObject = false;
			foreach (BsItemsObject obj in MDB.DB.VrfSegDL)
			{
				obj.Dragging = false;
				obj.Catched = false;
				obj.MultiSelected = false;
				obj.CanShowPredict = false;
				obj.IsExpanding = false;
				obj.IsMoved = false;
			}
			foreach (ItemsIPDL line in MDB.DB.IPDL)
			{
				line.Catched = false;
				line.Selected = false;
				line.MultiSelected = false;
			}
			DC.form.Cursor = Cursors.Default;
			DC.IsDragging = false;
			DC.ListSheetSelect.Visible = false;
			DC.LabelHint.HideHint();
			if (canCloseEdit)
			{
				CloseEditBox();
				DC.EditObject = null;
			}
		}

		public override void MoveOtherObject(Grid grid)
		{
		    CFM.MoveOtherObjectLog(grid, null);
		}

		protected override void SetMenuCanvas()
		{
			// The two extra rows are for the segment entry and the trailing new-object entry added
			// in MakeMenuList. With 3 object types and row height h, the height is 10 + 5h.
			var height = 10 + (cfg.data.DB.ObjDL.Count + 2) * BsItMenu.OUT_INI_HEIGHT;
			DC.MenuCanvas = new Bitmap(SVM.PICT_MENU_W, height);
			DC.MenuG = Graphics.FromImage(DC.MenuCanvas);
			// A scroll bar is added only when the picture box is shorter than the menu bitmap.
			if (DC.PictMenu.Height < DC.MenuCanvas.Height)
			{
				InitializeMenuScrollBar();
			}
			else
			{
				UnloadMenuScrollBar();
			}
		}

		/// <summary>
		/// Index 0 is the segment entry (selected), indices 1..n follow the ObjDL order, and n+1 is
		/// the new-object entry. With 3 types the indices run 0..4. A single line entry with empty
		/// types is added, already selected.
		/// </summary>
		protected override void MakeMenuList()
		{
			DC.MenuObjects.Clear();
			DC.MenuLines.Clear();
			DC.MenuObjects.Add(new ItMenuSegment()
			{
				MenuIndex = 0,
				Selected = true
			});
			int myInt = 1;
			foreach (ItemsObjectDL item in cfg.data.DB.ObjDL)
			{
				var itMenuObject = new ItMenuObject()
				{
					MenuIndex = myInt,
					ObjType = item.ObjType
				};
				DC.MenuObjects.Add(itMenuObject);
				myInt++;
			}
			DC.MenuObjects.Add(new ItMenuObjectNew()
			{
				MenuIndex = myInt
			});
			DC.MenuLines.Add(new ItMenuLine()
			{
				MenuIndex = 0,
				LineType1 = "",
				LineType2 = "",
				Speed = "",
				Selected = true
			});
		}

		protected override void ChangeMouseForm()
		{
			// Cursor priority: an expanding object wins over a focused object or line, and
			// anything else gets the default cursor. ExpandingPosition 2 or less gives a
			// horizontal resize cursor, larger values a vertical one.
			if (MDB.DB.VrfSegDL.Any(c => (c.IsVisible && c.IsExpanding)))
			{
				if (MDB.DB.VrfSegDL.First(c => (c.IsVisible && c.IsExpanding)).ExpandingPosition <= 2)
				{
					DC.form.Cursor = Cursors.SizeWE;
				}
				else
				{
					DC.form.Cursor = Cursors.SizeNS;
				}
			}
			else if ((MDB.DB.VrfSegDL.Any(c => (c.IsVisible && c.Focus))) || MDB.DB.IPDL.Any(c => (c.IsEnabled && c.Focus)))
			{
				DC.form.Cursor = Cursors.Hand;
			}
			else
			{
				DC.form.Cursor = Cursors.Default;
			}
		}

		protected override BsItemsObject GetCatchedorFocusObject(int x, int y)
		{
			// Focus is refreshed only for positive coordinates; with x or y at 0 or below, the
			// existing Focus flags are used. The first focused object wins, then the first caught
			// one, else null.
			if (x > 0 && y > 0)
			{
			    MDB.DB.VrfSegDL.Where(c => c.IsVisible).ForEach(c => c.Focus = c.JudgeIsFocus(x, y));
			}
			BsItemsObject widgetMode = MDB.DB.VrfSegDL.FirstOrDefault(c => c.Focus);
			if (widgetMode != null)
			{
				return widgetMode;
			}
			widgetMode = MDB.DB.VrfSegDL.FirstOrDefault(c => c.Catched);
			return widgetMode;
		}

		protected override BsItemsLine GetCatchedorFocusLine(int x, int y)
		{
			// Uses the same rule as GetCatchedorFocusObject, applied to enabled lines.
			if (x > 0 && y > 0)
			{
			    MDB.DB.IPDL.Where(c => c.IsEnabled).ForEach(c => c.Focus = c.JudgeIsFocus(x, y));
			}
			var widgetMode = MDB.DB.IPDL.FirstOrDefault(c => c.Focus);
			if (widgetMode != null)
			{
				return widgetMode;
			}
			widgetMode = MDB.DB.IPDL.FirstOrDefault(c => c.Catched);
			return widgetMode;
		}

		protected override void ShowEditForm(BaseItems obj)
		{
			// The summarized check must come before the ItemsVRF check, since a summarized VRF
			// also passes "is ItemsVRF". Any other type opens no form.
			if (obj is ItemsSummarizedVRF)
			{
				DC.FmObjectEditBox = new FmSumVrfEdit(obj as ItemsSummarizedVRF, DC.PictMain, DrawCanvas);
			}
			else if (obj is ItemsVRF)
			{
				DC.FmObjectEditBox = new FmVrfEdit(obj as ItemsVRF, DC.PictMain, DrawCanvas, ChangeToSummarizeObjAndShowEditBox);
			}
			else if (obj is ItemsSegDL)
			{
				DC.FmObjectEditBox = new FmSegmentEdit(obj as ItemsSegDL, DC.PictMain, DrawCanvas, DC.ShowSeg, DC.ShowVlan);
			}
			else
			{
				return;
			}
			DC.FmObjectEditBox.Show();
		}

		protected override void PasteHostObjects(Dictionary<string,string> hostDic, Pixel pixel)
		{
			if (hostDic == null)
			{
				throw new ArgumentNullException();
			}
			var firstGrid = SVM.LogCB.GetGrid(pixel);
			// DCB.Hosts must not be empty, since Min throws on an empty sequence. The top-left
			// corner of the copied block anchors the offset to the grid under the pixel.
			var gridzero = new Grid(DCB.Hosts.Min(c => c.X), DCB.Hosts.Min(c => c.Y));
			var difgrid = SVM.ComCB.GetDiffGrid(new Grid(gridzero.gX, gridzero.gY), firstGrid);
			// Each copied object goes through both Add methods, and each one acts only on its own
			// type. If the offset is (7,-3), a segment copied at (4,7) lands at (11,4).
			MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
			foreach (BsItemsObject obj in DCB.Hosts)
			{
				this.AddNewHostObject(obj, difgrid, hostDic);
				this.AddNewSegmentObject(obj, difgrid, hostDic);
			}
			var direction = SVM.ComCB.GetDirection(pixel, firstGrid);
			MoveOtherObject(direction);
			MDB.DB.HostDL.ForEach(c => c.Strength = 0);
			MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
		}

		/// <summary>
		/// Adds a visible copy of a copied segment with a fresh segment address and VLAN, and
		/// records old text to new text. Dictionary.Add throws if that old text is already a key.
		/// </summary>
		private void AddNewSegmentObject(BsItemsObject obj, Grid difgrid, Dictionary<string, string> hostDic)
		{
			var seg = obj as ItemsSegDL;
			if (seg != null)
			{
				var newseg = new ItemsSegDL()
				{
					SegCS = CFM.GetSegmentForPaste(seg.NetAddress, seg.Len),
					IsVisible = true,
					Strength = 2,
					Vlan = CDF.GetUniqueVlan(seg.Vlan),
					X = seg.X + difgrid.gX,
					Y = seg.Y + difgrid.gY,
					WidthScale = seg.WidthScale,
					HeightScale = seg.HeightScale
				};
				hostDic.Add(seg.Text, newseg.Text);
				MDB.DB.SegDL.Add(newseg);
			}
		}

		/// <summary>
		/// A copied VRF becomes a new hidden host with a unique ID and paste names, holding one
		/// visible VRF at the shifted position. That VRF is also listed in DCB.AddedHosts for later
		/// use.
		/// </summary>
		private void AddNewHostObject(BsItemsObject obj, Grid difgrid, Dictionary<string, string> hostDic)
		{
			var vrf = obj as ItemsVRF;
			if (vrf != null)
			{
				var host = new ItemsHostDL()
				{
					HostName = CFM.GetObjectHostForPaste(vrf.MyHost.HostName),
					FreeName = CFM.GetObjectFreeForPaste(vrf.MyHost.FreeName),
					ID = CDF.GetUniqueHostID(),
					VRFs = new SortableBindingList<ItemsVRF>(),
					IsVisible = false,
					ObjType = vrf.ObjType,
					Strength = 2,
					Ports = vrf.MyHost.Ports
				};
				ItemsVRF newVrf = new ItemsVRF()
				{
					VrfName = vrf.VrfName,
					MyHostID = host.ID,
					IsVisible = true,
					X = vrf.X + difgrid.gX,
					Y = vrf.Y + difgrid.gY,
					WidthScale = obj.WidthScale,
					HeightScale = obj.HeightScale,
					Strength = 2
				};
				host.VRFs.Add(newVrf);
				DCB.AddedHosts.Add(newVrf);
				hostDic.Add(vrf.Text, newVrf.Text);
				MDB.DB.HostDL.Add(host);
			}
		}

		protected override void PasteLineObjects(Dictionary<string, string> hostDic)
		{
			foreach (ItemsIPDL line in DCB.Ports.OfType<ItemsIPDL>())
			{
				// The hostDic indexer throws if a line end was not pasted. A line is recreated
				// only when both mapped objects are found, and only if an IPv4 address could be
				// assigned.
				var agg = MDB.DB.VRFDL.FirstOrDefault(c => (c.Text == hostDic[line.ObjectCS.Text]));
				var seg = MDB.DB.SegDL.FirstOrDefault(c => (c.Text == hostDic[line.SegmentCS.Text]));
				if (agg != null && seg != null)
				{
					ItemsIPDL newline = new ItemsIPDL()
					{
						ObjectID = agg.ID,
						SegmentID = seg.ID,
						SVI = seg.Vlan,
						IPAddress = CDF.GetUniqueIP(seg)
					};
					if (newline.IPAddress != null)
					{
						MDB.DB.IPDL.Add(newline);
					}
				}
			}
		}

		/// <summary>
		/// The square spans from the drag start (bX,bY) to the current point. Each visible object
		/// and enabled line has MultiSelected overwritten, and the result is true if anything ended
		/// up inside.
		/// </summary>
		protected override bool SelectedMultiObject(int bX, int bY, int x, int y)
		{
			bool isSelected = false;
			var grid = CFM.GetSquare(bX, bY, x, y);
			foreach (BsItemsObject obj in MDB.DB.ObjectList.Where(c => c.IsVisible))
			{
				obj.MultiSelected = obj.JudgeSquareSelect(grid.left, grid.right, grid.top, grid.bottom);
				if (obj.MultiSelected)
				{
					isSelected = true;
				}
			}
			foreach (ItemsIPDL line in MDB.DB.IPDL.Where(c => c.IsEnabled))
			{
				line.MultiSelected = line.JudgeSquareSelect(grid.left, grid.right, grid.top, grid.bottom);
				if (line.MultiSelected)
				{
					isSelected = true;
				}
			}
			if (isSelected)
			{
				CFM.InitDragAndCatchedState();
			}
			return isSelected;
		}

		/// <summary>
		/// An object entry creates a hidden host holding one visible default VRF. A segment entry
		/// creates a segment with unique IPv4/IPv6 ranges and VLAN. Any other entry adds nothing,
		/// but neighbours are still pushed aside.
		/// </summary>
		protected override void AddObject(Pixel pixel, BsItMenuObj menuObj)
		{
			var grid = CFM.GetGrid(pixel);
			var direction = SVM.ComCB.GetDirection(pixel, grid);
			if (menuObj is ItMenuObject)
			{
				var host = new ItemsHostDL()
				{
					HostName = CDF.GetUniqueName(menuObj.OutText),
					ObjType = menuObj.ObjType,
					IsVisible = false
				};
				var vrf = new ItemsVRF()
				{
					MyHostID = host.ID,
					Strength = 2,
					VrfName = GLN.DEFAULT_VRF,
					IsVisible = true,
					X = grid.gX,
					Y = grid.gY
				};
				host.VRFs = new SortableBindingList<ItemsVRF> { vrf };
				vrf = host.VRFs.First();
				MDB.DB.HostDL.Add(host);
			}
			else if (menuObj is ItMenuSegment)
			{
				var segment = new ItemsSegDL()
				{
					SegCS = CDF.GetUniqueSegment(),
					v6SegCS = CDF.GetUniquev6Segment(),
					Vlan = CDF.GetUniqueVlan(),
					Strength = 2,
					IsVisible = true,
					X = grid.gX,
					Y = grid.gY
				};
				MDB.DB.SegDL.Add(segment);
			}
			MoveOtherObject(direction);
			MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
		}

		protected override void AddObject(Pixel pixel, ItemsDevice device)
		{
			if (device == null)
			{
				throw new ArgumentNullException();
			}
			var grid = CFM.GetGrid(pixel);
			var direction = SVM.ComCB.GetDirection(pixel, grid);
			// IsInternalDoing is true only while the host is added; UpdateHostPorts runs after the
			// flag is cleared.
			SVM.IsInternalDoing = true;
			var host = new ItemsHostDL()
			{
				HostName = CDF.GetUniqueName(device.DeviceName),
				ObjType = device.ObjType,
				Device = device.DeviceName,
				IsVisible = false
			};
			var vrf = new ItemsVRF()
			{
				MyHostID = host.ID,
				Strength = 2,
				VrfName = GLN.DEFAULT_VRF,
				IsVisible = true,
				X = grid.gX,
				Y = grid.gY
			};
			host.VRFs = new SortableBindingList<ItemsVRF> { vrf };
			MDB.DB.HostDL.Add(host);
			SVM.IsInternalDoing = false;
			COM.UpdateHostPorts(host, device);
			MoveOtherObject(direction);
			MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
		}

		/// <summary>
		/// A VRF already visible outside a summary is left alone. Otherwise it is placed at the
		/// pixel's grid, and neighbours are shifted with a fixed (1,0) step rather than a
		/// pixel-derived direction.
		/// </summary>
		protected override void AddObject(Pixel pixel, ItemsVRF vrf)
		{
			if (vrf == null)
			{
				throw new ArgumentNullException();
			}
			if (vrf.IsVisibleWithoutSum)
			{
				return;
			}
			var grid = CFM.GetGrid(pixel);
			vrf.IsVisible = true;
			vrf.Strength = -1;
			vrf.X = grid.gX;
			vrf.Y = grid.gY;
			this.MoveOtherObject(new Grid(1, 0));
			MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
		}

		protected override void AddObject(Pixel pixel, ItemsHostDL host)
		{
			if (host == null)
			{
				throw new ArgumentNullException();
			}
			var grid = CFM.GetGrid(pixel);
			// The first VRF of the host not yet visible outside a summary is reused. Only when
			// none exists is a new VRF with a unique name created.
			var vrf = host.VRFs.FirstOrDefault(c => !c.IsVisibleWithoutSum);
			if (vrf == null)
			{
				vrf = new ItemsVRF()
				{
					MyHostID = host.ID,
					Strength = -1,
					VrfName = CDF.GetUniqueVRFName(host),
					IsVisible = true,
					X = grid.gX,
					Y = grid.gY
				};
				host.VRFs.Add(vrf);
			}
			else
			{
				vrf.IsVisible = true;
				vrf.Strength = -1;
				vrf.X = grid.gX;
				vrf.Y = grid.gY;
			}
			this.MoveOtherObject(new Grid(1, 0));
			MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
		}

		protected override void AddObject(Pixel pixel, ItemsSegDL seg)
		{
			if (seg == null)
			{
				throw new ArgumentNullException();
			}
			var grid = CFM.GetGrid(pixel);
			var direction = SVM.ComCB.GetDirection(pixel, grid);
			// An already visible segment keeps its position, yet MoveOtherObject still runs.
			if (!seg.IsVisible)
			{
				seg.X = grid.gX;
				seg.Y = grid.gY;
				seg.IsVisible = true;
				seg.Strength = 2;
			}
			MoveOtherObject(direction);
			MDB.DB.ObjectList.ForEach(c => c.Strength = 0);
		}

		/// <summary>
		/// Missing ends fall back to the first dragging or caught VRF and segment, and a missing
		/// menu line falls back to the selected one. It returns false if any stays null; otherwise
		/// it returns true, even if AddNewLine added nothing.
		/// </summary>
		protected override bool AddLine(BsItemsObject baseObj1 = null, BsItemsObject baseObj2 = null, ItMenuLine menuLine = null)
		{
			var vrf = baseObj1 as ItemsVRF;
			var seg = baseObj2 as ItemsSegDL;
			if (vrf == null)
			{
				vrf = MDB.DB.VRFDL.FirstOrDefault(c => (c.Dragging || c.Catched));
			}
			if (seg == null)
			{
				seg = MDB.DB.SegDL.FirstOrDefault(c => (c.Dragging || c.Catched));
			}
			if (vrf == null || seg == null)
			{
				return false;
			}
			if (menuLine == null)
			{
				menuLine = DC.MenuLines.FirstOrDefault(c => c.Selected);
			}
			if (menuLine == null)
			{
				return false;
			}
			if (vrf is ItemsSummarizedVRF)
			{
				ItemsSummarizedVRF obj = vrf as ItemsSummarizedVRF;
				obj.SetInitialize(true);
				// A summarized VRF gets one line per member VRF, and then its summary IP is
				// refreshed.
				foreach (var innervrf in obj.NotNullVrfs)
				{
					this.AddNewLine(innervrf, seg, menuLine);
				}
				DC.FcSummarize.AddSummarizeIP(obj);
			}
			else
			{
				this.AddNewLine(vrf, seg, menuLine);
			}
			MDB.DB.VrfSegDL.ForEach(c => c.Dragging = false);
			return true;
		}

		private void AddNewLine(ItemsVRF obj, ItemsSegDL seg, ItMenuLine menuLine)
		{
			var item = new ItemsIPDL()
			{
				ObjectID = obj.ID,
				SegmentID = seg.ID,
				IPAddress = CDF.GetUniqueIP(seg),
				v6IPAddress = CDF.GetUniquev6IP(seg),
				LiID = cfg.data.LiID
			};
			// The line is kept if either an IPv4 or an IPv6 address is available. Both ends and
			// the line's segment are then re-initialized.
			if (item.IPAddress == null && item.v6IPAddress == null)
			{
				return;
			}
			MDB.DB.IPDL.Add(item);
			obj.SetInitialize(true);
			seg.SetInitialize(true);
			item.SegmentCS.SetInitialize(true);
		}

		/// <summary>
		/// Returns true only when the segments, lines and host-VRF dictionary all match, and false
		/// at the first list that differs.
		/// </summary>
		protected override bool CheckIsChangedData(DBnetData savedDB, DBnetData orgDB)
		{
			if (savedDB == null || orgDB == null)
			{
				throw new ArgumentNullException();
			}
			if (COM.CheckIsMatchBindLists(savedDB.SegDL, orgDB.SegDL) == false)
			{
				return false;
			}
			if (COM.CheckIsMatchBindLists(savedDB.IPDL, orgDB.IPDL) == false)
			{
				return false;
			}
			if (COM.CheckIsMatchDics(savedDB.HostVRFDic, orgDB.HostVRFDic) == false)
			{
				return false;
			}
			return true;
		}

		protected override void ChangeFocusState(int x, int y)
		{
			// Unlike GetCatchedorFocus*, there is no coordinate guard here: Focus is recomputed
			// for all visible objects and enabled lines, in parallel.
			Parallel.ForEach(MDB.DB.VrfSegDL.Where(c => c.IsVisible), c => c.Focus = c.JudgeIsFocus(x, y));
			Parallel.ForEach(MDB.DB.IPDL.Where(c => c.IsEnabled), c => c.Focus = c.JudgeIsFocus(x, y));
		}

		protected override void ChangeExpandState(int x, int y)
		{
			// Only objects can expand; lines are not checked.
			Parallel.ForEach(MDB.DB.VrfSegDL.Where(c => c.IsVisible), c => c.IsExpanding = c.JudgeIsExpanding(x, y));
		}

		protected override void ActionExpandObjectWithDrag()
		{
			CFM.MoveObjectWithDrag();
		}

		private void ChangeToSummarizeObjAndShowEditBox(ItemsVRF obj)
		{
			DC.FcSummarize.SummarizingObject(obj);
			// After summarizing, it looks up the summarized VRF that contains obj by ID; if none
			// is found, no edit box opens.
			var shownObj = MDB.DB.VRFDL.FirstOrDefault(c => c is ItemsSummarizedVRF && (c as ItemsSummarizedVRF).VRFs.Any(d => d.ID == obj.ID));
			if (shownObj == null)
			{
				return;
			}
			DC.FmObjectEditBox = new FmSumVrfEdit(shownObj as ItemsSummarizedVRF, DC.PictMain, DrawCanvas);
			DC.FmObjectEditBox.Show();
		}

		protected override void AddorDeleteRoutingMulti(int x, int y)
		{
			DC.IsDragging = false;
			// Routing is toggled and the canvas redrawn without a backup (canPutStack false) only
			// when the square selected something.
			if (this.SelectedMultiObject(DC.bX, DC.bY, x, y))
			{
				this.AddorDeleteRouting();
				this.DrawCanvas(false, 0);
			}
		}

		protected override void AddorDeleteRouting()
		{
			bool? isDelete = null;
			// The routing ID comes from the ILid column of the current row, with -1 when
			// unparsable; negative IDs do nothing.
			int routingID = DC.RoutingDGV[DC.RoutingDGV.ILid, DC.RoutingDGV.CurrentCell.RowIndex].ValStr().ParseEx(-1);
			if (routingID < 0)
			{
				return;
			}
			var obj = MDB.DB.VrfSegDL.FirstOrDefault(c => (c.IsVisible && (c.Focus || c.MultiSelected)));
			if (obj != null)
			{
				// The first selected object decides delete versus add, and the same decision also
				// applies to lines. If routing 5 is on that object, it is removed from every
				// selected object and line, even ones without it.
				isDelete = obj.HasRouting(routingID);
				if (isDelete == true)
				{
					MDB.DB.VrfSegDL.Where(c => (c.IsVisible && (c.Focus || c.MultiSelected))).ForEach(c => c.DeleteRouting(routingID));
				}
				else
				{
					MDB.DB.VrfSegDL.Where(c => (c.IsVisible && (c.Focus || c.MultiSelected))).ForEach(c => c.AddRouting(routingID));
				}
			}
			var line = MDB.DB.IPDL.FirstOrDefault(c => (c.IsEnabled && (c.Focus || c.MultiSelected)));
			if (line != null)
			{
				// Lines decide for themselves only when no object is selected.
				if (isDelete == null)
				{
					isDelete = line.HasRouting(routingID);
				}
				if (isDelete == true)
				{
					MDB.DB.IPDL.Where(c => (c.IsEnabled && (c.Focus || c.MultiSelected))).ForEach(c => c.DeleteRouting(routingID));
				}
				else
				{
					MDB.DB.IPDL.Where(c => (c.IsEnabled && (c.Focus || c.MultiSelected))).ForEach(c => c.AddRouting(routingID));
				}
			}
		}

		/// <summary>
		/// Empty on this canvas, so a call does nothing unless a subclass overrides it.
		/// </summary>
		public virtual void AddorDeleteVlan(int x, int y)
		{
		}
	}
}
