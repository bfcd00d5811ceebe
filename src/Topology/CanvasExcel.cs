/*
 * Draws a network topology into an Excel worksheet through Office COM interop, as the Excel-based
 * implementation of the BsCanvas drawing hooks. The constructor starts an Excel instance. Open
 * then loads the workbook and picks or creates the target sheet, clearing shapes from an earlier
 * run and recording one cell's size in OneCellWidth and OneCellHeight, which every later step uses
 * as its layout unit. Hosts, ports, IP labels, connectors, VLAN and channel markers, VIP labels
 * and a legend are added as named shapes. Later steps find earlier shapes again by those names, so
 * a shape must be drawn before any step that searches for it. Save writes the workbook, Visible
 * hands Excel to the user, and Dispose releases the COM objects unless Visible ran first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using CommonClass;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.UI;
using Application = Microsoft.Office.Interop.Excel.Application;
using Shape = Microsoft.Office.Interop.Excel.Shape;
using Point = System.Drawing.Point;

namespace NetworkDesignAutomation.Topology
{
	/// <summary>
	/// Holds one Excel application, workbook and worksheet for its lifetime; every render method
	/// works on wSheet, so Open must have succeeded before any of them runs.
	/// </summary>
	public class CanvasExcel : BsCanvas
	{
		public CanvasExcel(string fileName) : base(fileName)
		{
			// Excel is started before any file is opened, so every constructed canvas holds a
			// running Excel instance until Dispose quits it.
			excelApp = new Application();
		}

		private Application excelApp;
		/// <summary>
		/// Set by the first Open and reused by later Open calls, so the file is loaded only once
		/// per instance; it is null until then.
		/// </summary>
		private Workbook wBook;
		/// <summary>
		/// Replaced on every Open through GetSheet; all shape creation and every name lookup go
		/// through this sheet.
		/// </summary>
		private Worksheet wSheet;

		/// <summary>
		/// Releases the sheet, then saves and closes the workbook, then quits Excel, so child
		/// objects are let go before the objects they belong to; each step catches its own
		/// exception so a failure in one does not stop the rest.
		/// </summary>
		public override void Dispose()
		{
			// disposable is cleared at the end of this method and also by Visible, so a second
			// call, a finalizer call, or a call after the workbook was shown to the user returns
			// without touching Excel.
			if (!disposable)
			{
				return;
			}
			if (wSheet != null)
			{
				try
				{
					Marshal.ReleaseComObject(wSheet);
					wSheet = null;
				}
				catch (Exception)
				{ /* ignored */ }
			}

			if (wBook != null)
			{
				try
				{
					// Close with true saves changes first, so shapes drawn since the last Save are
					// kept in the file.
					wBook.Close(true, Type.Missing, Type.Missing);
					Marshal.ReleaseComObject(wBook);
					wBook = null;
				}
				catch (Exception)
				{ /* ignored */ }
			}
			if (excelApp != null)
			{
				try
				{
					// Quit closes the Excel instance created in the constructor before its
					// reference is released.
					excelApp.Quit();
					Marshal.ReleaseComObject(excelApp);
					excelApp = null;
				}
				catch (Exception)
				{ /* ignored */ }
			}

			// Requests a garbage collection so that COM wrappers still held only by objects from
			// the drawing steps can be cleaned up.
			GC.Collect();
			disposable = false;
		}

		#region Operations

		/// <summary>
		/// Saves first so the file on disk matches what the user sees, then turns screen updating
		/// back on and shows Excel; clearing disposable stops the later Dispose or the finalizer
		/// from closing the workbook and quitting Excel while the user has it open.
		/// </summary>
		public override void Visible()
		{
			Save();
			excelApp.ScreenUpdating = true;
			excelApp.Visible = true;
			disposable = false;
			wSheet?.Activate(); //アクティブシートを再度アクティブにすることで、描写作業中のちらつきをなくす
		}

		/// <summary>
		/// Needs the workbook opened by Open, because wBook is null before the first Open call.
		/// </summary>
		public override void Save()
		{
			wBook.Save();
		}

		#endregion

		#region Render Methods

		/// <inheritdoc />
		/// <summary>
		///     機器サイズ調整
		///     HostListの座標を再調整する座標側も同時に大きさにあわせて仕様を変更するため、
		///     hostListへの書き込み以外は何もしていない。
		///     最小機器幅機器を探し、その機器の最適値のサイズを計算し、
		///     hostList全てにそれを適用させる。
		/// </summary>
		protected override void SetWidthAndHeightawText()
		{
			//機器の最低横長辺サイズを取得
			if (hostList.list.Any(c => c.ObjType == 0 && Property.cfg.GetCorner(c.Type) != GLN.Small))
			{
				// Narrowest width among ordinary hosts (ObjType 0) whose corner type is not Small;
				// hosts with Small corners are left out of every step here.
				var min = hostList.list.Where(c => c.ObjType == 0 && Property.cfg.GetCorner(c.Type) != GLN.Small).Min(c => c.fwidth);
				// Among hosts of that minimum width, the longest display text decides the probe;
				// for example, widths 80, 80 and 120 with 5- and 9-character texts at width 80
				// select the 9-character host.
				var max
					= hostList.list.Where(c => c.ObjType == 0 && c.fwidth == min && Property.cfg.GetCorner(c.Type) != GLN.Small)
						.Max(c => c.DisplayText.Length);

				// Takes the first host that matches both the minimum width and that text length.
				var obj = hostList.list.FirstOrDefault(
					c => c.ObjType == 0 && Property.cfg.GetCorner(c.Type) != GLN.Small && c.fwidth == min && c.DisplayText.Length == max);

				if (obj == null)
				{
					return;
				}
				//もっとも幅の短い機器にテキストを追加し、機器が大きくなるサイズをとる
				var shape = wSheet.Shapes.AddShape(Property.cfg.GetObjConnerExcel(obj.Type), 0.0f, 0.0f, obj.fwidth, obj.fheight);
				shape.TextFrame2.TextRange[-1].Text = obj.DisplayText;
				shape.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
				// These margins are counted in the measured size, so the resulting scale leaves 15
				// points above and below the text and 27 at each side.
				shape.TextFrame.MarginBottom = 15.0f;
				shape.TextFrame.MarginTop = 15.0f;
				shape.TextFrame.MarginLeft = 27.0f;
				shape.TextFrame.MarginRight = 27.0f;
				shape.TextFrame2.TextRange.Font.Size = Property.cfg.data.ObjFontSize;
				shape.TextFrame.AutoSize = true;
				//then auto sizeで一時的に大きな機器を作る。

				var hScale = shape.Height / obj.fheight;
				// Each scale is the autosized size over the original one; for example, fheight 40
				// growing to 60 gives hScale 1.5, and fwidth 100 staying at 100 gives wScale 1.
				// Both scales come from this one host and are applied to the whole list.
				var wScale = shape.Width / obj.fwidth;

				// The probe is deleted before scaling, so only the hostList values carry the
				// result and no measuring shape stays on the sheet.
				shape.Delete();
				SetAdjustPlaceAndSizeToHostlist(hScale, wScale);
			}
		}

		/// <summary>
		///     Excel開始
		/// </summary>
		/// <returns></returns>
		protected override int Open()
		{
			// The workbook is opened only on the first call; later calls reuse it and only choose
			// the sheet again.
			if (wBook == null)
			{
				wBook = excelApp.GetWorkBook(fileName);
				if (wBook == null)
				{
					// Return codes: CEM.CannotOpenFile when GetWorkBook gives null, CEM.FailAction
					// when no sheet results, and 0 on success.
					return CEM.CannotOpenFile;
				}
			}

			wSheet = GetSheet();
			if (wSheet == null)
			{
				return CEM.FailAction;
			}

			return 0;
		}

		/// <summary>
		///     ワークシート（作業用の平面）を用意する
		/// </summary>
		/// <returns>ワークシート</returns>
		private Worksheet GetSheet()
		{
			// Looks for a sheet whose name equals sheetName; on a match, shapes whose names start
			// with GCN.ALL are deleted so a rerun replaces the earlier generated drawing, while
			// shapes with other names stay.
			foreach (Worksheet sh in wBook.Sheets)
			{
				if (sheetName == sh.Name)
				{
					foreach (Shape s in sh.Shapes)
					{
						if (s.Name.StartsWith(GCN.ALL))
						{
							s.Delete();
						}
					}
					// The sheet is adjusted on every Open, so the cell unit is always measured
					// after the column width has been set.
					AdjustWorkSheet(sh);
					return sh;
				}
			}

			// When no sheet matches, a new one is added and named; dynamic is used because
			// Worksheets.Add returns an untyped object.
			dynamic d = wBook.Worksheets.Add();
			d.Name = sheetName;
			AdjustWorkSheet(d);
			return d;
		}

		/// <summary>
		/// Sets every column to width 2 and reads the resulting size of cell A1 into OneCellWidth
		/// and OneCellHeight. Column width is given in character units while Range.Width and Height
		/// are in points, so the unit is read back rather than computed.
		/// </summary>
		private void AdjustWorkSheet(Worksheet sh)
		{
			sh.Cells.ColumnWidth = 2;
			Microsoft.Office.Interop.Excel.Range r = sh.Cells[1, 1];
			OneCellWidth = (float)r.Width;
			OneCellHeight = (float)r.Height;
		}

		/// <summary>
		///     機器を生成する
		/// </summary>
		/// <param name="host">機器の情報</param>
		protected override void PutHostObject(CShostList.HostObjectCS host)
		{
			if (host == null)
			{
				throw new ArgumentNullException();
			}

			//1機器の生成
			var place = new Place(host);
			// WAN types are drawn by MakeWAN from two Place values: one taken before
			// COM.SetWanTypeSize changes the host's size and one taken after.
			if (Property.cfg.GetIsWAN(host.Type))
			{
				COM.SetWanTypeSize(host);//wanは自動生成(Konva側との同期ずれ解消の為) 
				var p2 = new Place(host);
				wSheet.MakeWAN(host.HostID, host.DisplayText, host.Type, place, p2);
				return;
			}

			// U-shaped and reversed U-shaped corner types go through MakeUshape, which takes no
			// outline type; every other type gets the autoshape that GetObjConnerExcel returns.
			if (Property.cfg.GetCorner(host.Type) == GLN.Ushape || Property.cfg.GetCorner(host.Type) == GLN.RevUshape)
			{
				wSheet.MakeUshape(
					GCN.HOST + host.HostID,
					host.DisplayText,
					host.Type,
					place);
				return;
			}

			// The name GCN.HOST plus HostID is what CheckNetPortObjSpecificPlace and GroupingWAN
			// search for later, so it must keep this form.
			wSheet.MakeObject(
				GCN.HOST + host.HostID,
				host.DisplayText,
				Property.cfg.GetObjConnerExcel(host.Type),
				host.Type,
				place);
		}

		/// <summary>
		///     ホスト機器、ポート、IPを描く
		/// </summary>
		/// <param name="host">ホスト</param>
		/// <param name="port">ポート</param>

		protected override void PutPortObject(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
		{
			// Creates the port label and aligns one of its edges to a coordinate, choosing the
			// edge from the detour flag, the layout direction and port.Position; IsSmall flips
			// which edge of the label meets the coordinate, so the label lands on the other side
			// of it.
			if (host == null || port == null)
			{
				throw new ArgumentNullException();
			}

			var pShape = wSheet.MakePort(port.SrcPortName, port.srcPortText);

			// Detour ports sit on the host's bottom edge in vertical layout and on its right edge
			// otherwise, centred on the port's bX or bY.
			if (port.IsDetour && Property.cfg.data.IsVirtical)
			{
				if (host.IsSmall)
				{
					pShape.SetTop(host.fbottom);
					pShape.SetCenterX(port.bX);
				}
				else
				{
					pShape.SetBottom(host.fbottom);
					pShape.SetCenterX(port.bX);
				}
			}
			else if (port.IsDetour && !Property.cfg.data.IsVirtical)
			{
				if (host.IsSmall)
				{
					pShape.SetCenterY(port.bY);
					pShape.SetLeft(host.fright);
				}
				else
				{
					pShape.SetCenterY(port.bY);
					pShape.SetRight(host.fright);
				}
			}
			else if (port.Position == 0 || port.Position == 11 || !Property.cfg.data.IsVirtical && (port.Position == 21 || port.Position == 23))
			{
				// Positions 0 and 11, and in horizontal layout also 21 and 23, align the label
				// against bY and centre it on bX; the same position groups repeat in
				// PutCrowdedPort, GetSite and SetIPPortshapePlace, so a change to one must be made
				// in all four.
				if (host.IsSmall)
				{
					pShape.SetBottom(port.bY);
					pShape.SetCenterX(port.bX);
				}
				else
				{
					pShape.SetTop(port.bY);
					pShape.SetCenterX(port.bX);
				}
			}
			else if (port.Position == 1 || port.Position == 10 || !Property.cfg.data.IsVirtical && (port.Position == 20 || port.Position == 22))
			{
				// Positions 1 and 10, plus 20 and 22 in horizontal layout, use the mirror
				// arrangement of the branch above.
				if (host.IsSmall)
				{
					pShape.SetTop(port.bY);
					pShape.SetCenterX(port.bX);
				}
				else
				{
					pShape.SetBottom(port.bY);
					pShape.SetCenterX(port.bX);
				}
			}
			else if (port.Position == 2 || port.Position == 13 || Property.cfg.data.IsVirtical && (port.Position == 22 || port.Position == 23))
			{
				// Positions 2 and 13, plus 22 and 23 in vertical layout, align the label's right
				// or left edge on bX and centre it on bY.
				if (host.IsSmall)
				{
					pShape.SetCenterY(port.bY);
					pShape.SetRight(port.bX);
				}
				else
				{
					pShape.SetCenterY(port.bY);
					pShape.SetLeft(port.bX);
				}
			}
			else if (port.Position == 3 || port.Position == 12 || Property.cfg.data.IsVirtical && (port.Position == 20 || port.Position == 21))
			{
				// Positions 3 and 12, plus 20 and 21 in vertical layout, mirror the branch above.
				if (host.IsSmall)
				{
					pShape.SetCenterY(port.bY);
					pShape.SetLeft(port.bX);
				}
				else
				{
					pShape.SetCenterY(port.bY);
					pShape.SetRight(port.bX);
				}
			}
			else
			{
				// Any other position value throws with the value in the message, so a new position
				// code has to be added to every branch list.
				throw new Exception($"error on {port.Position}");
			}

			//IP接続
			if (!string.IsNullOrEmpty(port.HostIP))
			{
				// An IP label is made only when HostIP has text; it uses a font 5 points larger
				// than the port font and is placed relative to the port label, which therefore has
				// to be positioned first.
				var ipShape = wSheet.MakePort(port.IpName, port.HostIP);
				ipShape.TextFrame2.TextRange.Font.Size = Property.cfg.data.PortFontSize + 5;
				SetIPPortshapePlace(host, ipShape, pShape, port.Position);
			}
		}

		/// <summary>
		///     ベースとなる機器の描画した後に、混雑したポートを描画する場合は、これを呼び出す
		/// </summary>
		/// <param name="host"></param>
		/// <param name="port"></param>
		protected override void PutCrowdedPort(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
		{
			if (host == null || port == null)
			{
				throw new ArgumentNullException();
			}

			// Unlike PutPortObject, the label here is aligned to the host's own edges (ftop,
			// fbottom, fleft, fright), and bX or bY only centres it.
			var pShape = wSheet.MakePort(port.SrcPortName, port.srcPortText);

			//混雑しているため、PositionCheck()によりPositionを探し直すことでこれ以外（結果的に１）になっているポート部分
			var crowded = wSheet.MakePort(port.CrowdedSrcPort, "");
			// The joint is shrunk to 0.1 points and centred on (bX, bY); ConnectCrowded later
			// finds it by name and routes the link through it in two segments.
			crowded.SetHeight(0.1f);
			crowded.SetWidth(0.1f);
			crowded.SetCenterX(port.bX);
			crowded.SetCenterY(port.bY);

			// The side is chosen from the same Position groups as in PutPortObject, but without a
			// separate detour branch.
			if (port.Position == 0 || port.Position == 11 || !Property.cfg.data.IsVirtical && (port.Position == 21 || port.Position == 23))
			{
				if (host.IsSmall)
				{
					pShape.SetBottom(host.ftop);
					pShape.SetCenterX(port.bX);
				}
				else
				{
					pShape.SetTop(host.ftop);
					pShape.SetCenterX(port.bX);
				}
			}
			else if (port.Position == 1 || port.Position == 10 || !Property.cfg.data.IsVirtical && (port.Position == 20 || port.Position == 22))
			{
				if (host.IsSmall)
				{
					pShape.SetTop(host.fbottom);
					pShape.SetCenterX(port.bX);
				}
				else
				{
					pShape.SetBottom(host.fbottom);
					pShape.SetCenterX(port.bX);
				}
			}
			else if (port.Position == 2 || port.Position == 13 || Property.cfg.data.IsVirtical && (port.Position == 22 || port.Position == 23))
			{
				if (host.IsSmall)
				{
					pShape.SetCenterY(port.bY);
					pShape.SetRight(host.fleft);
				}
				else
				{
					pShape.SetCenterY(port.bY);
					pShape.SetLeft(host.fleft);
				}
			}
			else if (port.Position == 3 || port.Position == 12 || Property.cfg.data.IsVirtical && (port.Position == 20 || port.Position == 21))
			{
				if (host.IsSmall)
				{
					pShape.SetCenterY(port.bY);
					pShape.SetLeft(host.fright);
				}
				else
				{
					pShape.SetCenterY(port.bY);
					pShape.SetRight(host.fright);
				}
			}
			else
			{
				throw new Exception($"error on {port.Position}");
			}
		}

		/// <summary>
		///     混雑していないもの限定のLAN接続（002参照）
		/// </summary>
		protected override void ConnectNormalPort(CShostList.PortObjectCS port, int cnt)
		{
			if (port == null)
			{
				throw new ArgumentNullException();
			}

			// Both port shapes must already exist; when either lookup finds nothing, no connector
			// is added for this port.
			var src = wSheet.SearchShapeName(port.SrcPortName);
			var dst = wSheet.SearchShapeName(port.DstPortName);

			if (src == null || dst == null)
			{
				return;
			}

			var site = GetSite(port);

			Shape con;

			// Detour links use an elbow connector whose first adjustment is set to DetourH below;
			// all other links are straight.
			if (port.IsDetour)
			{
				con = wSheet.Shapes.AddConnector(MsoConnectorType.msoConnectorElbow, 1.0f, 1.0f, 1.0f, 1.0f);
			}
			else{
				con = wSheet.Shapes.AddConnector(MsoConnectorType.msoConnectorStraight, 1.0f, 1.0f, 1.0f, 1.0f);
			}

			// The connector ends at the source label and begins at the destination label; site.X
			// and site.Y are the connection-site indices from GetSite for each end.
			con.ConnectorFormat.EndConnect(src, site.X);
			//接続確定 
			con.ConnectorFormat.BeginConnect(dst, site.Y);
			// Names use GCN.LINE plus the running count, and SetRightBottom relies on that prefix
			// to leave connectors out of its extent scan.
			con.Name = GCN.LINE + cnt;
			// Colour, weight and dash style are each looked up from the same Category1, Category2
			// and Speed values that MakeCableNotes draws in the legend, so links and legend match.
			con.Line.ForeColor.RGB = Property.cfg.GetLineColor(port.Category1, port.Category2, port.Speed).ExcelArgb();
			con.Line.Weight = Property.cfg.GetLineWeight(port.Category1, port.Category2, port.Speed);
			con.SetLineStyle(Property.cfg.GetStyle(port.Category1, port.Category2, port.Speed));

			if (port.IsDetour)
			{
				// DetourH is also the offset that places VLAN and channel markers on detour links,
				// so the bend and its markers stay together.
				con.Adjustments[1] = port.DetourH;
			}

			wSheet.Routing(port, src, dst, site, cnt);
		}


		/// <summary>
		///     混雑しているLAN接続（002参照）
		/// </summary>
		protected override void ConnectCrowded(CShostList.PortObjectCS port, int cnt)
		{
			if (port == null)
			{
				throw new ArgumentNullException();
			}
			// The link is split into two straight connectors through the joint from
			// PutCrowdedPort: the first runs from src to the joint and the second from the joint
			// to dst.
			var src = wSheet.SearchShapeName(port.SrcPortName);
			var dst = wSheet.SearchShapeName(port.DstPortName);
			Shape crowded;
			// IsBeginCrowded chooses which joint name to look up; that joint must already have
			// been created by PutCrowdedPort.
			if (port.IsBeginCrowded)
			{
				crowded = wSheet.SearchShapeName(port.CrowdedSrcPort);
			}
			else
			{
				crowded = wSheet.SearchShapeName(port.CrowdedDstPort);
			}

			// As in ConnectNormalPort, a missing shape means nothing is drawn for this port.
			if (src == null || dst == null || crowded == null)
			{
				return;
			}

			var site = GetSite(port);

			var con = wSheet.Shapes.AddConnector(MsoConnectorType.msoConnectorStraight, 1.0f, 1.0f, 1.0f, 1.0f);

			//混雑している接続側のコネクタ
			var con0 = wSheet.Shapes.AddConnector(MsoConnectorType.msoConnectorStraight, 1.0f, 1.0f, 1.0f, 1.0f);

			// Both segments attach site.X at their end and site.Y at their begin, including where
			// they meet the joint.
			con.ConnectorFormat.EndConnect(src, site.X);
			con.ConnectorFormat.BeginConnect(crowded, site.Y); //接続確定 
			//set center joint to in connector
			con0.ConnectorFormat.EndConnect(crowded, site.X);
			con0.ConnectorFormat.BeginConnect(dst, site.Y); //接続確定
			//set end joint to out connector
			con.Name = GCN.LINE + cnt + "_1";
			con.Line.ForeColor.RGB = Property.cfg.GetLineColor(port.Category1, port.Category2, port.Speed).ExcelArgb();
			con.Line.Weight = Property.cfg.GetLineWeight(port.Category1, port.Category2, port.Speed);
			con.SetLineStyle(Property.cfg.GetStyle(port.Category1, port.Category2, port.Speed));
			con0.Name = GCN.LINE + cnt + "_2";
			con0.Line.ForeColor.RGB = Property.cfg.GetLineColor(port.Category1, port.Category2, port.Speed).ExcelArgb();
			con0.Line.Weight = Property.cfg.GetLineWeight(port.Category1, port.Category2, port.Speed);
			con0.SetLineStyle(Property.cfg.GetStyle(port.Category1, port.Category2, port.Speed));

			wSheet.CrowdedRouting(port, src, dst, crowded, site, site, cnt);
		}

		/// <summary>
		///     ポートがつながる機器の角に接続するか、それ以外の面に接続するか調べ、座標を返します。
		/// </summary>
		/// <param name="port"></param>
		/// <returns></returns>
		private Point GetSite(CShostList.PortObjectCS port)
		{
			// Maps the port's side to a pair of connection-site indices, X for the source end and
			// Y for the destination end; detour ports use the same index at both ends, 3 in
			// vertical and 4 in horizontal layout. For example, Position 1 gives (3, 1) and
			// Position 2 gives (2, 4).
			Point lp;
			lp = new Point();

			if (port.IsDetour)
			{
				lp.X = Property.cfg.data.IsVirtical ? 3 : 4;
				lp.Y = Property.cfg.data.IsVirtical ? 3 : 4;
			}
			else if (port.Position == 0 || port.Position == 11 || !Property.cfg.data.IsVirtical && (port.Position == 21 || port.Position == 23))
			{
				lp.X = 1;
				lp.Y = 3;
			}
			else if (port.Position == 1 || port.Position == 10 || !Property.cfg.data.IsVirtical && (port.Position == 20 || port.Position == 22))
			{
				lp.X = 3;
				lp.Y = 1;
			}
			else if (port.Position == 2 || port.Position == 13 || Property.cfg.data.IsVirtical && (port.Position == 22 || port.Position == 23))
			{
				lp.X = 2;
				lp.Y = 4;
			}
			else if (port.Position == 3 || port.Position == 12 || Property.cfg.data.IsVirtical && (port.Position == 20 || port.Position == 21))
			{
				lp.X = 4;
				lp.Y = 2;
			}
			else
			{
				throw new Exception($"{port.oldPlace}");
			}

			return lp;
		}

		/// <summary>
		///     WANを最前列にもってくる
		/// </summary>
		protected override void SetZorder()
		{
			// Each WAN host's shape named GCN.WAN plus HostID is brought to the front, so it is
			// not hidden under shapes added after it.
			foreach (var host in hostList.list)
			{
				if (Property.cfg.GetIsWAN(host.Type))
				{
					wSheet.SearchShape(GCN.WAN + host.HostID).ZOrder(MsoZOrderCmd.msoBringToFront);
				}
			}
		}

		/// <summary>
		///     機器のグループ化
		/// </summary>
		protected override void MakeGroup()
		{
			// Each host is tried for both kinds of grouping; each helper returns without grouping
			// when its shapes are not all found.
			foreach (var host in hostList.list)
			{
				GroupingNet(host);
				GroupingWAN(host);
			}
		}

		/// <summary>
		///     機器1台を、グループ化する。
		/// </summary>
		/// <param name="host"></param>
		private void GroupingNet(CShostList.HostObjectCS host)
		{
			Shape left = null;
			Shape right = null;
			Shape netname = null;
			Shape hostShape = null;

			// The search key is what COM.CheckIPaddrIncluding returns for hostName; when it
			// reports Null() the host is skipped.
			var search = COM.CheckIPaddrIncluding(host.hostName);


			if (search.Null())
			{
				return;
			}

			// Scans the sheet for names that contain the key and sorts them by the GCN.NETL, NETR
			// or NETN suffix, and only after that by the GCN.HOST prefix. PutNetObject gives the
			// end markers the GCN.HOST prefix too, so the suffix tests must come first.
			foreach (Shape item in wSheet.Shapes)
			{
				if (item.Name.Contains(search))
				{
					if (item.Name.EndsWith(GCN.NETL))
					{
						left = item;
					}
					else if (item.Name.EndsWith(GCN.NETR))
					{
						right = item;
					}
					else if (item.Name.EndsWith(GCN.NETN))
					{
						netname = item;
					}
					else if (item.Name.StartsWith(GCN.HOST))
					{
						hostShape = item;
					}
				}

				if (left != null && right != null & netname != null & hostShape != null)
				{
					break;
				}
			}


			if (left != null && right != null & netname != null & hostShape != null)
			{
				// Only a complete set of four shapes is grouped, under the name GCN.NETG plus
				// hostName.
				wSheet.Grouping(GCN.NETG + host.hostName, left, right, netname, hostShape);
			}
		}

		/// <summary>
		///     機器1台を、グループ化する。
		/// </summary>
		/// <param name="host"></param>
		private void GroupingWAN(CShostList.HostObjectCS host)
		{
			Shape shape = null;
			Shape hostShape = null;

			// Non-WAN hosts are skipped; for a WAN host, the host shape and the GCN.WAN shape with
			// the same HostID are grouped under GCN.WANG plus hostName.
			if (!Property.cfg.GetIsWAN(host.Type))
			{
				return;
			}

			foreach (Shape item in wSheet.Shapes)
			{
				if (item.Name == GCN.HOST + host.HostID)
				{
					hostShape = item;
				}
				else if (item.Name == GCN.WAN + host.HostID)
				{
					shape = item;
				}

				if (hostShape != null && shape != null)
				{
					break;
				}
			}


			if (hostShape != null && shape != null)
			{
				wSheet.Grouping(GCN.WANG + host.hostName, hostShape, shape);
			}
		}

		/// <summary>
		///     ポート配置チェック
		/// </summary>
		/// <param name="host"></param>
		protected override void CheckNetPortObj(CShostList.HostObjectCS host)
		{
			if (host == null)
			{
				throw new ArgumentNullException();
			}

			// Vertical layout checks oldPlace sides 1 and 2, and horizontal layout checks sides 3
			// and 4, which are the sides where the DefineNetPortPlace methods use CanStraight.
			if (Property.cfg.data.IsVirtical)
			{
				CheckNetPortObjSpecificPlace(host, 1);
				CheckNetPortObjSpecificPlace(host, 2);
				//上下に複数ポートあるか
			}
			else
			{
				CheckNetPortObjSpecificPlace(host, 3);
				CheckNetPortObjSpecificPlace(host, 4);
			}
		}

		//複数ポートの場合は、最小のポート数の機器に合わせる
		private void CheckNetPortObjSpecificPlace(CShostList.HostObjectCS host, int index)
		{
			// Ports on the given side are ordered by placeIndex; with fewer than two ports the
			// side is left unchanged.
			var specific = host.PortDetail.Where(c => c.oldPlace == index).OrderBy(c => c.placeIndex);

			if (specific.Count() < 2)
			{
				return;
			}
			var first = specific.First();
			var last = specific.Last();

			// Only the first and last ports' destinations are measured, so those destination
			// shapes and the host shape named GCN.HOST plus HostID must already be drawn.
			var dst0 = wSheet.SearchShape(first.DstPortName);
			var dst9 = wSheet.SearchShape(last.DstPortName);
			var host0 = wSheet.SearchShape(GCN.HOST + host.HostID);

			float dstsite0 = 0, dstsite9 = 0, hostfront = 0, hostback = 0;

			if (index == 1 || index == 2)
			{
				dstsite0 = dst0.GetCenterX();
				dstsite9 = dst9.GetCenterX();
				hostfront = host0.GetLeft();
				hostback = host0.GetRight();
			}
			else
			{
				dstsite0 = dst0.GetCenterY();
				dstsite9 = dst9.GetCenterY();
				hostfront = host0.GetTop();
				hostback = host0.GetBottom();
			}

			// When both destination centres lie strictly inside the host's span on that axis,
			// every port on the side is marked CanStraight; for example, a host spanning 100 to
			// 300 with destinations centred at 150 and 280 qualifies, while a centre at exactly
			// 300 does not.
			if (hostfront < dstsite0 && dstsite0 < hostback && hostfront < dstsite9 && dstsite9 < hostback)
			{
				specific.ForEach(c =>
				{
					c.CanStraight = true;
				});
			}
		}
		#endregion

		#region Net port render methods

		/// <summary>
		///     ホスト機器を生成する。（ラック）
		/// </summary>
		/// <param name="Host"></param>
		protected override void PutNetObject(CShostList.HostObjectCS Host)
		{
			if (Host == null)
			{
				throw new ArgumentNullException();
			}

			// Draws the host as two 7-point white squares joined by a 3-point black connector,
			// with its display text below; when Host.IsVirtical is set, the squares sit at the
			// left and right ends at the host's vertical centre, otherwise at the top and bottom
			// at its horizontal centre.
			var left = wSheet.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 1.0f, 1.0f, 7.0f, 7.0f);
			var right = wSheet.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 1.0f, 1.0f, 7.0f, 7.0f);

			if (Host.IsVirtical)
			{
				left.SetLeft(Host.fleft);
				left.SetCenterY(Host.fCenterY);
				right.SetRight(Host.fright);
				right.SetCenterY(Host.fCenterY);
			}
			else
			{
				left.SetCenterX(Host.fCenterX);
				left.SetTop(Host.ftop);
				right.SetCenterX(Host.fCenterX);
				right.SetBottom(Host.fbottom);
			}

			// The markers are named with GCN.HOST, HostID and the NETL or NETR suffix, which
			// GroupingNet relies on to find them.
			left.Name = GCN.HOST + Host.HostID + GCN.NETL;
			right.Name = GCN.HOST + Host.HostID + GCN.NETR;
			left.Fill.ForeColor.RGB = Color.White.ToArgb();
			left.Line.ForeColor.RGB = Color.Black.ToArgb();
			right.Fill.ForeColor.RGB = Color.White.ToArgb();
			right.Line.ForeColor.RGB = Color.Black.ToArgb();

			//接続
			var con1 = wSheet.Shapes.AddConnector(MsoConnectorType.msoConnectorStraight, 1.0f, 1.0f, 1.0f, 1.0f);
			// The connector takes the plain GCN.HOST plus HostID name, the same name other host
			// types get from MakeObject, so CheckNetPortObjSpecificPlace measures it as the host.
			con1.Name = GCN.HOST + Host.HostID;
			con1.ConnectorFormat.EndConnect(left, 1);//漢字や、機種アイコンがあるため、基準をトップにしないと、線引時に混乱が起こる。
			//接続確定 
			con1.ConnectorFormat.BeginConnect(right, 1); //漢字や、機種アイコンがあるため、基準をトップにしないと、線引時に混乱が起こる。
			//線を引く
			con1.RerouteConnections();
			con1.Line.ForeColor.RGB = Color.Black.ToArgb();
			con1.Line.Weight = 3;
			//名前表示
			var label = wSheet.Shapes.AddLabel(MsoTextOrientation.msoTextOrientationHorizontal, 1.0f, 1.0f, 1.0f, 1.0f);
			label.TextFrame2.TextRange[-1].Text = Host.DisplayText;
			label.Name = GCN.HOST + Host.hostName + GCN.NETN;
			label.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
			label.TextFrame2.WordWrap = MsoTriState.msoFalse;
			label.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
			label.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.Black.ToArgb();
			label.TextFrame2.TextRange.Font.Size = Property.cfg.data.ObjFontSize + 5;
			// The label is autosized to its text without wrapping, centred on the host, with its
			// top at the lower or right marker's bottom.
			label.SetCenterX(Host.fCenterX);
			label.SetTop(right.GetBottom());
		}

		//ポートのIP表示のベースの場所を決める]
		private void SetIPPortshapePlace(CShostList.HostObjectCS Host, Shape ipShape, Shape pShape, int portPlaceIndex)
		{
			// The IP label goes beyond the port label on the side given by the Position groups;
			// for WAN hosts, the edge it is aligned to belongs to the GCN.WAN shape instead, so it
			// lands outside the WAN outline, while the cross axis still follows the port label.
			if (portPlaceIndex == 0 || portPlaceIndex == 11 || !Property.cfg.data.IsVirtical && (portPlaceIndex == 21 || portPlaceIndex == 23))
			{
				if (Property.cfg.GetIsWAN(Host.Type))
				{
					var wan = wSheet.SearchShape(GCN.WAN + Host.HostID);
					ipShape.SetBottom(wan.GetTop());
					ipShape.SetLeft(pShape.GetCenterX());
				}
				else
				{
					ipShape.SetBottom(pShape.GetTop());
					ipShape.SetLeft(pShape.GetCenterX());
				}
			}
			else if (portPlaceIndex == 1 || portPlaceIndex == 10 || !Property.cfg.data.IsVirtical && (portPlaceIndex == 20 || portPlaceIndex == 22))
			{
				if (Property.cfg.GetIsWAN(Host.Type))
				{
					var wan = wSheet.SearchShape(GCN.WAN + Host.HostID);
					ipShape.SetTop(wan.GetBottom());
					ipShape.SetLeft(pShape.GetCenterX());
				}
				else
				{
					ipShape.SetTop(pShape.GetBottom());
					ipShape.SetLeft(pShape.GetCenterX());
				}
			}
			else if (portPlaceIndex == 2 || portPlaceIndex == 13 || Property.cfg.data.IsVirtical && (portPlaceIndex == 22 || portPlaceIndex == 23))
			{
				if (Property.cfg.GetIsWAN(Host.Type))
				{
					var wan = wSheet.SearchShape(GCN.WAN + Host.HostID);
					ipShape.SetTop(pShape.GetCenterY());
					ipShape.SetRight(wan.GetLeft());
				}
				else
				{
					ipShape.SetTop(pShape.GetCenterY());
					ipShape.SetRight(pShape.GetLeft());
				}
			}
			else if (portPlaceIndex == 3 || portPlaceIndex == 12 || Property.cfg.data.IsVirtical && (portPlaceIndex == 20 || portPlaceIndex == 21))
			{
				if (Property.cfg.GetIsWAN(Host.Type))
				{
					var wan = wSheet.SearchShape(GCN.WAN + Host.HostID);
					ipShape.SetTop(pShape.GetCenterY());
					ipShape.SetLeft(wan.GetRight());
				}
				else
				{
					ipShape.SetTop(pShape.GetCenterY());
					ipShape.SetLeft(pShape.GetRight());
				}
			}
			else
			{
				throw new Exception($"error on {portPlaceIndex}");
			}
		}

		/// <summary>
		///     ホスト機器のポートを描く
		/// </summary>
		/// <param name="Host">ホスト機器の情報</param>
		/// <param name="port">ポートの情報</param>
		protected override void PutNetPortObject(CShostList.HostObjectCS Host, CShostList.PortObjectCS port)
		{
			if (Host == null || port == null)
			{
				throw new ArgumentNullException();
			}

			// MakeNetPort creates the port shape without text; where it goes then depends on the
			// configured layout direction.
			var pShape = wSheet.MakeNetPort(port.SrcPortName);

			if (Property.cfg.data.IsVirtical)
			{
				DefineNetPortPlaceVirtical(Host, pShape, port);
			}
			else
			{
				DefineNetPortPlaceHorizontal(Host, pShape, port);
			}
		}

		/// <summary>
		///     標準配置のポート配置を決定する
		/// </summary>
		/// <param name="Host"></param>
		/// <param name="pShape"></param>
		/// <param name="port"></param>
		private void DefineNetPortPlaceVirtical(CShostList.HostObjectCS Host, Shape pShape, CShostList.PortObjectCS port)
		{
			// Spacing divides each host side into one more part than it has ports; for fwidth 120
			// and upPortCnt 3 the step is 30, so placeIndex 2 is centred at fleft plus 60.
			var uplengh = Host.fwidth / (Host.upPortCnt + 1);
			var bottomlengh = Host.fwidth / (Host.downPortCnt + 1);
			var leftlengh = Host.fheight / (Host.leftPortCnt + 1);
			var rightlengh = Host.fheight / (Host.rightPortCnt + 1);


			// Sides 1 and 2 sit on the host's horizontal centre line and spread along X, unless
			// CanStraight puts the port directly in line with its destination's centre; sides 3
			// and 4 spread along Y.
			if (port.oldPlace == 1)
			{
				pShape.SetCenterY(Host.fCenterY);
				if (port.CanStraight)
				{
					var depatureSite = wSheet.SearchShape(port.DstPortName).GetCenterX();
					pShape.SetCenterX(depatureSite);
				}
				else
				{
					pShape.SetCenterX(Host.fleft + uplengh * port.placeIndex);
				}
			}
			else if (port.oldPlace == 2)
			{
				pShape.SetCenterY(Host.fCenterY);
				if (port.CanStraight)
				{
					var depatureSite = wSheet.SearchShape(port.DstPortName).GetCenterX();
					pShape.SetCenterX(depatureSite);
				}
				else
				{
					pShape.SetCenterX(Host.fleft + bottomlengh * port.placeIndex);
				}
			}
			else if (port.oldPlace == 3)
			{
				pShape.SetCenterY(Host.ftop + leftlengh * port.placeIndex);
				pShape.SetCenterX(Host.fCenterX);
			}
			else
			{
				// Every oldPlace value other than 1, 2 and 3 uses the right-side spacing.
				pShape.SetCenterY(Host.ftop + rightlengh * port.placeIndex);
				pShape.SetCenterX(Host.fCenterX);
			}
		}

		/// <summary>
		///     反転配置にしたときのポート配置を決める
		/// </summary>
		/// <param name="Host"></param>
		/// <param name="pShape"></param>
		/// <param name="port"></param>
		private void DefineNetPortPlaceHorizontal(CShostList.HostObjectCS Host, Shape pShape, CShostList.PortObjectCS port)
		{
			var uplengh = Host.fwidth / (Host.upPortCnt + 1);
			var bottomlengh = Host.fwidth / (Host.downPortCnt + 1);
			var leftlengh = Host.fheight / (Host.leftPortCnt + 1);
			var rightlengh = Host.fheight / (Host.rightPortCnt + 1);

			// The roles are swapped from the vertical case: sides 3 and 4 may follow the
			// destination's Y centre when CanStraight is set, while side 1 spreads along X.
			if (port.oldPlace == 3)
			{
				pShape.SetCenterX(Host.fCenterX);

				if (port.CanStraight)
				{
					var depatureSite = wSheet.SearchShape(port.DstPortName).GetCenterY();
					pShape.SetCenterY(depatureSite);
				}
				else
				{
					pShape.SetCenterY(Host.ftop + leftlengh * port.placeIndex);
				}
			}
			else if (port.oldPlace == 4)
			{
				pShape.SetCenterX(Host.fCenterX);
				if (port.CanStraight)
				{
					var depatureSite = wSheet.SearchShape(port.DstPortName).GetCenterY();
					pShape.SetCenterY(depatureSite);
				}
				else
				{
					pShape.SetCenterY(Host.ftop + rightlengh * port.placeIndex);
				}
			}
			else if (port.oldPlace == 1)
			{
				pShape.SetCenterX(Host.fleft + uplengh * port.placeIndex);
				pShape.SetCenterY(Host.fCenterY);
			}
			else
			{
				// Every oldPlace value other than 1, 3 and 4 uses the bottom-side spacing.
				pShape.SetCenterY(Host.fCenterY);
				pShape.SetCenterX(Host.fleft + bottomlengh * port.placeIndex);
			}
		}

		#endregion Net port manage

		#region Make Ling

		protected override void PutVlan()
		{
			// An untagged VLAN label is drawn for every port that has one, but a tagged VLAN
			// marker is drawn only once per port group, because Get2PortRange sets TVwritten on
			// every member of both ends' groups when the first member is drawn.
			foreach (var host in hostList.list)
			{
				foreach (var port in host.PortDetail)
				{
					if (!port.UntagVlan.isNull())
					{
						if (Property.cfg.data.IsVirtical)
						{
							PutUVlanVirtical(host, port);
						}
						else
						{
							PutUVlanHorizontal(host, port);
						}
					}

					if (!port.TaggedVlan.isNull() && !port.TVwritten)
					{
						if (Property.cfg.data.IsVirtical)
						{
							PutTagVlanVirtical(host, port);
						}
						else
						{
							PutTagVlanHorizontal(host, port);
						}
					}
				}
			}
		}

		private void PutUVlanVirtical(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
		{
			// The label reads "v" plus the untagged VLAN, is named GCN.UVLAN plus the port name,
			// and uses a font 5 points over the port font.
			var uShape = wSheet.MakePort(
				GCN.UVLAN + port.SrcPortName,
				"v" + port.UntagVlan);
			uShape.SetFont(Property.cfg.data.PortFontSize + 5);

			Shape wan = null;
			// For WAN hosts the label is pushed outside the GCN.WAN shape; otherwise it sits
			// against the port shape found by SrcPortName.
			if (Property.cfg.GetIsWAN(host.Type))
			{
				wan = wSheet.SearchShape(GCN.WAN + host.HostID);
			}

			var parent = wSheet.SearchShapeName(port.SrcPortName);
			// Side 1 puts the label above, side 2 below, side 3 to the left and side 4 to the
			// right, each starting from the port's centre line; any other oldPlace leaves the
			// label where MakePort created it.
			switch (port.oldPlace)
			{
				case 1:
					if (Property.cfg.GetIsWAN(host.Type))
					{
						uShape.SetBottom(wan.GetTop());
					}
					else
					{
						uShape.SetBottom(parent.Top);
					}

					uShape.SetLeft(parent.GetCenterX());
					break;

				case 2:
					if (Property.cfg.GetIsWAN(host.Type))
					{
						uShape.SetTop(wan.GetBottom());
					}
					else
					{
						uShape.SetTop(parent.GetBottom());
					}

					uShape.SetLeft(parent.GetCenterX());
					break;

				case 3:
					uShape.SetBottom(parent.GetCenterY());
					if (Property.cfg.GetIsWAN(host.Type))
					{
						uShape.SetRight(wan.GetLeft());
					}
					else
					{
						uShape.SetRight(parent.GetLeft());
					}

					break;

				case 4:
					uShape.SetBottom(parent.GetCenterY());
					if (Property.cfg.GetIsWAN(host.Type))
					{
						uShape.SetLeft(wan.GetRight());
					}
					else
					{
						uShape.SetLeft(parent.GetRight());
					}

					break;
			}
		}

		protected void PutUVlanHorizontal(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
		{
			// Same placement as PutUVlanVirtical, except for the null checks and the use of
			// SearchShape instead of SearchShapeName to find the port.
			if (host == null || port == null)
			{
				throw new ArgumentNullException();
			}

			var uShape = wSheet.MakePort(
				GCN.UVLAN + port.SrcPortName,
				"v" + port.UntagVlan);
			uShape.SetFont(Property.cfg.data.PortFontSize + 5);

			var parent = wSheet.SearchShape(port.SrcPortName);

			Shape wan = null;
			if (Property.cfg.GetIsWAN(host.Type))
			{
				wan = wSheet.SearchShape(GCN.WAN + host.HostID);
			}

			switch (port.oldPlace)
			{
				case 1:
					if (Property.cfg.GetIsWAN(host.Type))
					{
						uShape.SetBottom(wan.Top);
					}
					else
					{
						uShape.SetBottom(parent.Top);
					}

					uShape.SetLeft(parent.GetCenterX());
					break;

				case 2:
					if (Property.cfg.GetIsWAN(host.Type))
					{
						uShape.SetTop(wan.GetBottom());
					}
					else
					{
						uShape.SetTop(parent.GetBottom());
					}

					uShape.SetLeft(parent.GetCenterX());
					break;

				case 3:
					uShape.SetBottom(parent.GetCenterY());
					if (Property.cfg.GetIsWAN(host.Type))
					{
						uShape.SetRight(wan.GetLeft());
					}
					else
					{
						uShape.SetRight(parent.GetLeft());
					}

					break;

				case 4:
					uShape.SetBottom(parent.GetCenterY());
					if (Property.cfg.GetIsWAN(host.Type))
					{
						uShape.SetLeft(wan.GetRight());
					}
					else
					{
						uShape.SetLeft(parent.GetRight());
					}

					break;
			}
		}

		private void PutTagVlanVirtical(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
		{
			// Creates the tagged VLAN marker and sizes it to cover the link between the two port
			// groups, whose bounds come from Get2PortRange.
			var uShape = wSheet.MakeTaggedVlan(GCN.TVLAN + port.SrcPortName, "v" + port.TaggedVlan);
			var src = wSheet.SearchShapeName(port.SrcPortName);
			var dst = wSheet.SearchShapeName(port.DstPortName);

			// The "V" argument makes Get2PortRange set TVwritten rather than Chwritten on both
			// groups.
			var w = Get2PortRange(host.hostName, port.srcPortText, port.dstHost, port.dstPortText, "V");

			// For detour links the marker is two cells wide and runs vertically from one cell
			// above the lowest DetourH offset to one cell below the highest, both measured from
			// the source's bottom.
			if (port.IsDetour)
			{
				uShape.Width = OneCellWidth * 2;
				// tryCnt limits the search for a free spot: candidates start at the midpoint
				// between the two ports and move one cell further on each try until
				// CheckShapeDuplicate returns false. With centres 50 points apart and a 10-point
				// cell, ceil(50 / 10 / 2) = 3 gives tries at offsets of 0 to 3 cells, and if every
				// try overlaps, the last position stays.
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterX() - dst.GetCenterX()) / OneCellWidth / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterX((src.GetCenterX() + dst.GetCenterX()) / 2 + OneCellWidth * i);
					uShape.Top = port.portGroup.Min(c => c.DetourH) + src.GetBottom() - OneCellHeight;
					uShape.Height = port.portGroup.Max(c => c.DetourH) - port.portGroup.Min(c => c.DetourH) + OneCellHeight * 2;
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}

				return;
			}

			var posi = port.oldPlace;
			if (posi == 1)
			{
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterY() - dst.GetCenterY()) / OneCellHeight / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterY((src.GetCenterY() + dst.GetCenterY()) / 2 + OneCellHeight * i);
					// Sides 1 and 2 step along Y, and the marker's left and right edges come from
					// COM.GetXfromLine at its centre Y, using corners of the two group ranges, so
					// its width follows the span between the groups.
					uShape.Left = COM.GetXfromLine(w.left1, w.top1, w.left2, w.bottom2, uShape.GetCenterY());
					uShape.Width = COM.GetXfromLine(w.right1, w.top1, w.right2, w.bottom2, uShape.GetCenterY())
						- uShape.Left;
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
			else if (posi == 2)
			{
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterY() - dst.GetCenterY()) / OneCellHeight / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterY((src.GetCenterY() + dst.GetCenterY()) / 2 + OneCellHeight * i);
					// Side 2 pairs the first range's bottom with the second range's top, the
					// mirror of side 1.
					uShape.Left = COM.GetXfromLine(w.left1, w.bottom1, w.left2, w.top2, uShape.GetCenterY());
					uShape.Width = COM.GetXfromLine(w.right1, w.bottom1, w.right2, w.top2, uShape.GetCenterY())
						- uShape.Left;
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
			else if (posi == 3)
			{
				// Sides 3 and 4 step along X with a two-cell width, and take their top and height
				// from COM.GetYfromLine at the marker's centre X.
				uShape.Width = OneCellWidth * 2;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterX() - dst.GetCenterX()) / OneCellWidth / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterX((src.GetCenterX() + dst.GetCenterX()) / 2 + OneCellWidth * i);
					uShape.Top = COM.GetYfromLine(w.left1, w.top1, w.right2, w.top2, uShape.GetCenterX());
					uShape.Height = COM.GetYfromLine(w.left1, w.bottom1, w.right2, w.bottom2, uShape.GetCenterX()) - uShape.GetTop();
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
			else if (posi == 4)
			{
				uShape.Width = OneCellWidth * 2;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterX() - dst.GetCenterX()) / OneCellWidth / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterX((src.GetCenterX() + dst.GetCenterX()) / 2 + OneCellWidth * i);
					uShape.Top = COM.GetYfromLine(w.right1, w.top1, w.left2, w.top2, uShape.GetCenterX());
					uShape.Height = COM.GetYfromLine(w.right1, w.bottom1, w.left2, w.bottom2, uShape.GetCenterX()) - uShape.GetTop();
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}

			// A single-port group gets a marker fitted to its text without wrapping and rotated by
			// COM.GetAngle between the two port centres, after the box sizing above.
			if (port.portGroup.Count == 1)
			{
				uShape.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
				uShape.TextFrame2.WordWrap = MsoTriState.msoFalse;
				uShape.IncrementRotation(COM.GetAngle(src.GetCenterX(), src.GetCenterY(), dst.GetCenterX(), dst.GetCenterY()));
			}
		}

		private void PutTagVlanHorizontal(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
		{
			var uShape = wSheet.MakeTaggedVlan(GCN.TVLAN + port.SrcPortName, "v" + port.TaggedVlan);
			var src = wSheet.SearchShapeName(port.SrcPortName);
			var dst = wSheet.SearchShapeName(port.DstPortName);

			var w = Get2PortRange(host.hostName, port.srcPortText, port.dstHost, port.dstPortText, "V");

			// For detour links the marker runs horizontally from one cell left of the lowest
			// DetourH offset past the source's right edge to one cell right of the highest,
			// stepping along Y.
			if (port.IsDetour)
			{
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterY() - dst.GetCenterY()) / OneCellHeight / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterY((src.GetCenterY() + dst.GetCenterY()) / 2 + OneCellHeight * i);
					uShape.Left = port.portGroup.Min(c => c.DetourH) + src.GetRight() - OneCellWidth;
					uShape.Width = port.portGroup.Max(c => c.DetourH) - port.portGroup.Min(c => c.DetourH) + OneCellWidth * 2;
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}

				return;
			}

			// Outside detours, the four sides are handled exactly as in PutTagVlanVirtical.
			var posi = port.oldPlace;
			if (posi == 1)
			{
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterY() - dst.GetCenterY()) / OneCellHeight / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterY((src.GetCenterY() + dst.GetCenterY()) / 2 + OneCellHeight * i);
					uShape.Left = COM.GetXfromLine(w.left1, w.top1, w.left2, w.bottom2, uShape.GetCenterY());
					uShape.Width = COM.GetXfromLine(w.right1, w.top1, w.right2, w.bottom2, uShape.GetCenterY())
						- uShape.Left;
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
			else if (posi == 2)
			{
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterY() - dst.GetCenterY()) / OneCellHeight / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterY((src.GetCenterY() + dst.GetCenterY()) / 2 + OneCellHeight * i);
					uShape.Left = COM.GetXfromLine(w.left1, w.bottom1, w.left2, w.top2, uShape.GetCenterY());
					uShape.Width = COM.GetXfromLine(w.right1, w.bottom1, w.right2, w.top2, uShape.GetCenterY())
						- uShape.Left;
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
			else if (posi == 3)
			{
				uShape.Width = OneCellWidth * 2;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterX() - dst.GetCenterX()) / OneCellWidth / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterX((src.GetCenterX() + dst.GetCenterX()) / 2 + OneCellWidth * i);
					uShape.Top = COM.GetYfromLine(w.left1, w.top1, w.right2, w.top2, uShape.GetCenterX());
					uShape.Height = COM.GetYfromLine(w.left1, w.bottom1, w.right2, w.bottom2, uShape.GetCenterX()) - uShape.GetTop();
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
			else if (posi == 4)
			{
				uShape.Width = OneCellWidth * 2;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterX() - dst.GetCenterX()) / OneCellWidth / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterX((src.GetCenterX() + dst.GetCenterX()) / 2 + OneCellWidth * i);
					uShape.Top = COM.GetYfromLine(w.right1, w.top1, w.left2, w.top2, uShape.GetCenterX());
					uShape.Height = COM.GetYfromLine(w.right1, w.bottom1, w.left2, w.bottom2, uShape.GetCenterX()) - uShape.GetTop();
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}

			if (port.portGroup.Count == 1)
			{
				uShape.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
				uShape.TextFrame2.WordWrap = MsoTriState.msoFalse;
				uShape.IncrementRotation(COM.GetAngle(src.GetCenterX(), src.GetCenterY(), dst.GetCenterX(), dst.GetCenterY()));
			}
		}

		private Range Get2PortRange(string Host1, string port1, string Host2, string port2, string Written)
		{
			// Bounds the destination port shapes of both ends' port groups: fields ending in 1 for
			// Host1's group, in 2 for Host2's group, and the plain fields for both together. Each
			// visited port is marked as written, TVwritten for "V" and Chwritten otherwise, so
			// PutVlan and PutChannel skip the rest of the group.
			var w = new Range();
			// First throws when no host or port text matches, so both ends must be in hostList
			// with the given port text.
			var host = hostList.list.Where(c => c.hostName == Host1).First();
			var portColumn = host.PortDetail.Where(c => c.srcPortText == port1).First();

			foreach (var item in portColumn.portGroup)
			{
				if (Written == "V")
				{
					item.TVwritten = true;
				}
				else
				{
					item.Chwritten = true;
				}

				var dst = wSheet.SearchShapeName(item.DstPortName);
				w.left1 = Math.Min(w.left1, dst.Left); w.right1 = Math.Max(w.right1, dst.GetRight());
				w.top1 = Math.Min(w.top1, dst.GetTop()); w.bottom1 = Math.Max(w.bottom1, dst.GetBottom());
			}

			var host2 = hostList.list.Where(c => c.hostName == Host2).First();
			var portColumn2 = host2.PortDetail.Where(c => c.srcPortText == port2).First();

			foreach (var item in portColumn2.portGroup)
			{
				if (Written == "V")
				{
					item.TVwritten = true;
				}
				else
				{
					item.Chwritten = true;
				}

				var dst = wSheet.SearchShapeName(item.DstPortName);
				w.left2 = Math.Min(w.left2, dst.Left); w.right2 = Math.Max(w.right2, dst.GetRight());
				w.top2 = Math.Min(w.top2, dst.GetTop()); w.bottom2 = Math.Max(w.bottom2, dst.GetBottom());
			}

			w.left = Math.Min(w.left1, w.left2); w.right = Math.Max(w.right1, w.right2);
			w.top = Math.Min(w.top1, w.top2); w.bottom = Math.Max(w.bottom1, w.bottom2);

			return w;
		}

		//チャネル群配置

		protected override void PutChannel()
		{
			// Channel markers are drawn once per port group, for the first port whose Channel is
			// set and whose Chwritten is still false.
			foreach (var host in hostList.list)
			{
				foreach (var port in host.PortDetail)
				{
					if (!port.Channel.isNull() && !port.Chwritten)
					{
						if (Property.cfg.data.IsVirtical)
						{
							PutChVirtical(host, port);
						}
						else
						{
							PutChHorizontal(host, port);
						}
					}
				}
			}
		}

		/// <summary>
		///     判別チャネル配置（水平）
		/// </summary>
		/// <param name="host"></param>
		/// <param name="port"></param>
		private void PutChHorizontal(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
		{
			// Works like the tagged VLAN markers but with a one-cell thickness, and the search
			// subtracts a cell on each try, so channel and VLAN markers search in opposite
			// directions from the midpoint.
			var uShape = wSheet.MakeChannel(GCN.CH + port.SrcPortName, port.Channel);
			var src = wSheet.SearchShapeName(port.SrcPortName);
			var dst = wSheet.SearchShapeName(port.DstPortName);

			var w = Get2PortRange(host.hostName, port.srcPortText, port.dstHost, port.dstPortText, "C");

			if (port.IsDetour)
			{
				// Detour links get a one-cell-high marker spanning the DetourH range to the right
				// of the source, as in PutTagVlanHorizontal.
				uShape.Height = OneCellHeight;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterY() - dst.GetCenterY()) / OneCellHeight / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterY((src.GetCenterY() + dst.GetCenterY()) / 2 - OneCellHeight * i);
					uShape.Left = port.portGroup.Min(c => c.DetourH) + src.GetRight() - OneCellWidth;
					uShape.Width = port.portGroup.Max(c => c.DetourH) - port.portGroup.Min(c => c.DetourH) + OneCellWidth * 2;
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}

				return;
			}

			var posi = port.oldPlace;
			if (posi == 1)
			{
				uShape.Height = OneCellHeight;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterY() - dst.GetCenterY()) / OneCellHeight / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterY((src.GetCenterY() + dst.GetCenterY()) / 2 - OneCellHeight * i);
					uShape.Left = COM.GetXfromLine(w.left1, w.top1, w.left2, w.bottom2, uShape.GetCenterY());
					uShape.Width = COM.GetXfromLine(w.right1, w.top1, w.right2, w.bottom2, uShape.GetCenterY()) - uShape.Left;
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
			else if (posi == 2)
			{
				uShape.Height = OneCellHeight;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterY() - dst.GetCenterY()) / OneCellHeight / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterY((src.GetCenterY() + dst.GetCenterY()) / 2 - OneCellHeight * i);
					uShape.Left = COM.GetXfromLine(w.left1, w.bottom1, w.left2, w.top2, uShape.GetCenterY());
					uShape.Width = COM.GetXfromLine(w.right1, w.bottom1, w.right2, w.top2, uShape.GetCenterY()) - uShape.Left;
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
			else if (posi == 3)
			{
				// Sides 3 and 4 use a one-cell width and take top and height from COM.GetYfromLine
				// at the marker's centre X.
				uShape.Width = OneCellWidth;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterX() - dst.GetCenterX()) / OneCellWidth / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterX((src.GetCenterX() + dst.GetCenterX()) / 2 - OneCellWidth * i);
					uShape.Top = COM.GetYfromLine(w.left1, w.top1, w.right2, w.top2, uShape.GetCenterX());
					uShape.Height = COM.GetYfromLine(w.left1, w.bottom1, w.right2, w.bottom2, uShape.GetCenterX()) - uShape.GetTop();
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
			else if (posi == 4)
			{
				uShape.Width = OneCellWidth;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterX() - dst.GetCenterX()) / OneCellWidth / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterX((src.GetCenterX() + dst.GetCenterX()) / 2 - OneCellWidth * i);
					uShape.Top = COM.GetYfromLine(w.right1, w.top1, w.left2, w.top2, uShape.GetCenterX());
					uShape.Height = COM.GetYfromLine(w.right1, w.bottom1, w.left2, w.bottom2, uShape.GetCenterX()) - uShape.GetTop();
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
		}

		/// <summary>
		///     判別チャネル配置（垂直）
		/// </summary>
		/// <param name="host"></param>
		/// <param name="port"></param>
		private void PutChVirtical(CShostList.HostObjectCS host, CShostList.PortObjectCS port)
		{
			// Vertical counterpart of PutChHorizontal; the branches match, except that detour
			// links get a one-cell-wide marker spanning the DetourH range below the source.
			var uShape = wSheet.MakeChannel(GCN.CH + port.SrcPortName, port.Channel);
			var src = wSheet.SearchShapeName(port.SrcPortName);
			var dst = wSheet.SearchShapeName(port.DstPortName);

			var w = Get2PortRange(host.hostName, port.srcPortText, port.dstHost, port.dstPortText, "C");

			if (port.IsDetour)
			{
				uShape.Width = OneCellWidth;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterX() - dst.GetCenterX()) / OneCellWidth / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterX((src.GetCenterX() + dst.GetCenterX()) / 2 - OneCellWidth * i);
					uShape.Top = port.portGroup.Min(c => c.DetourH) + src.GetBottom() - OneCellHeight;
					uShape.Height = port.portGroup.Max(c => c.DetourH) - port.portGroup.Min(c => c.DetourH) + OneCellHeight * 2;
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}

				return;
			}

			var posi = port.oldPlace;
			if (posi == 1)
			{
				uShape.Height = OneCellHeight;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterY() - dst.GetCenterY()) / OneCellHeight / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterY((src.GetCenterY() + dst.GetCenterY()) / 2 - OneCellHeight * i);
					uShape.Left = COM.GetXfromLine(w.left1, w.top1, w.left2, w.bottom2, uShape.GetCenterY());
					uShape.Width = COM.GetXfromLine(w.right1, w.top1, w.right2, w.bottom2, uShape.GetCenterY()) - uShape.Left;
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
			else if (posi == 2)
			{
				uShape.Height = OneCellHeight;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterY() - dst.GetCenterY()) / OneCellHeight / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterY((src.GetCenterY() + dst.GetCenterY()) / 2 - OneCellHeight * i);
					uShape.Left = COM.GetXfromLine(w.left1, w.bottom1, w.left2, w.top2, uShape.GetCenterY());
					uShape.Width = COM.GetXfromLine(w.right1, w.bottom1, w.right2, w.top2, uShape.GetCenterY()) - uShape.Left;
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
			else if (posi == 3)
			{
				uShape.Width = OneCellWidth;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterX() - dst.GetCenterX()) / OneCellWidth / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterX((src.GetCenterX() + dst.GetCenterX()) / 2 - OneCellWidth * i);
					uShape.Top = COM.GetYfromLine(w.left1, w.top1, w.right2, w.top2, uShape.GetCenterX());
					uShape.Height = COM.GetYfromLine(w.left1, w.bottom1, w.right2, w.bottom2, uShape.GetCenterX()) - uShape.GetTop();
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
			else if (posi == 4)
			{
				uShape.Width = OneCellWidth;
				tryCnt = (int)Math.Ceiling(Math.Abs(src.GetCenterX() - dst.GetCenterX()) / OneCellWidth / 2);
				for (var i = 0; i <= tryCnt; i++)
				{
					uShape.SetCenterX((src.GetCenterX() + dst.GetCenterX()) / 2 - OneCellWidth * i);
					uShape.Top = COM.GetYfromLine(w.right1, w.top1, w.left2, w.top2, uShape.GetCenterX());
					uShape.Height = COM.GetYfromLine(w.right1, w.bottom1, w.left2, w.bottom2, uShape.GetCenterX()) - uShape.GetTop();
					if (!wSheet.CheckShapeDuplicate(uShape))
					{
						break;
					}
				}
			}
		}

		#endregion

		#region Notes

		protected override void MakeNotes()
		{
			// Builds the legend in order: the note frame at the drawing's corner, then device
			// symbols, then, for physical topologies, channel and VLAN samples and the cable list,
			// and finally groups the legend shapes.
			var site = new P4(0.0f, 0.0f, 0.0f, 0.0f);
			site = SetRightBottom(site);

			var notes = MakeNotes(site);

			// The device column's offset depends on whether samples will be shown: with neither
			// samples nor channels, or for GLN.TYPE_LOG, it starts 2 cells right of site.right,
			// otherwise 8 cells, leaving room for the sample column that starts at 2 cells.
			if (!Property.cfg.data.isDisplaiedChannel && !Property.cfg.data.isDisplaiedVlan || SVM.TopologyType == GLN.TYPE_LOG)
			{
				site.left = site.right + OneCellWidth * 2;
				site.top = site.bottom + OneCellHeight * 2;
			}
			else
			{
				site.left = site.right + OneCellWidth * 8;
				site.top = site.bottom + OneCellHeight * 2;
			}

			MakeObjectNotes(site);

			// Channel, VLAN and cable entries appear only for GLN.TYPE_PHY, and each sample row
			// moves site.top down one cell.
			if (SVM.TopologyType == GLN.TYPE_PHY)
			{
				site.left = site.right + OneCellWidth * 2;
				site.top = site.bottom + OneCellHeight * 2;

				if (Property.cfg.data.isDisplaiedChannel)
				{
					MakeChannelNotes(site);
					site.top += OneCellHeight;
				}

				if (Property.cfg.data.isDisplaiedVlan)
				{
					MakeUntagNotes(site);
					site.top += OneCellHeight;
					MakeTagVlanNotes(site);
					site.top += OneCellHeight;
				}

				if (!Property.cfg.data.isDisplaiedChannel && !Property.cfg.data.isDisplaiedVlan)
				{
					// The cable list goes 7 cells right of site.right when there are no samples,
					// or 12 cells when there are, so it stays right of the device column.
					site.left = site.right + OneCellWidth * 7;
					site.top = site.bottom + OneCellHeight * 2;
				}
				else
				{
					site.left = site.right + OneCellWidth * 12;
					site.top = site.bottom + OneCellHeight * 2;
				}

				var w = MakeCableNotes(site);
				//位置調整
				if (notes.GetRight() < w)
				{
					// The frame is widened to the right edge of the widest cable caption so every
					// entry lies inside it; it is never narrowed.
					notes.Width = w - notes.Left;
				}
			}

			GroupingNotes();
		}

		private P4 SetRightBottom(P4 p)
		{
			// An empty host list returns the corner unchanged.
			if (hostList.list.Null())
			{
				return p;
			}

			float h = 0, w = 0;
			// Finds the rightmost and lowest edges among generated shapes, skipping connectors
			// named with GCN.LINE.
			foreach (Shape s in wSheet.Shapes)
			{
				if (s.Name.StartsWith(GCN.ALL) && !s.Name.StartsWith(GCN.LINE))
				{
					if (w < s.GetRight())
					{
						w = s.GetRight(); //anchar for rowwidth
					}

					if (h < s.GetBottom())
					{
						h = s.GetBottom(); //anchar for colheight
					}
				}
			}

			// The drawing's height scaled by 29.7/21 is compared with its width. For h 210 and w
			// 400, 297 < 400, so p.right is pulled noteW cells left of w, p.bottom stays at h, and
			// notePlace is 1, putting the legend below the drawing. For h 300 it gives 420, so
			// p.bottom rises noteH cells, notePlace is 0, and the legend goes to the right.
			if (h * 29.7f / 21 < w) //行に対し、
			{
				//行長 
				//right is fix
				p.right = w - Property.cfg.data.noteW * OneCellWidth;
				p.bottom = h;
				notePlace = 1;
			}
			else
			{
				p.right = w;
				p.bottom = h - Property.cfg.data.noteH * OneCellHeight;
				notePlace = 0;
			}

			return p;
		}

		private Shape MakeNotes(P4 p)
		{
			// For logical topologies the frame is half as wide in cells, matching a legend that
			// holds only device symbols.
			var noteW = SVM.TopologyType == GLN.TYPE_LOG ? Property.cfg.data.noteW / 2f : Property.cfg.data.noteW;
			var place = new Place(p.bottom + OneCellHeight, p.right + OneCellWidth, Property.cfg.data.noteH * OneCellHeight,
				noteW * OneCellWidth);

			return wSheet.MakeNote(place);
		}

		private void MakeChannelNotes(P4 p)
		{
			// The sample is half a cell high and moved down a quarter cell, so it is centred in
			// its one-cell row; its caption goes 3 cells right of p.right.
			var addPlace = new Place
			{
				fheight = OneCellHeight / 2,
				fwidth = OneCellWidth,
				ftop = p.top,
				fleft = p.left
			};

			var cShape = wSheet.MakeChannel(GCN.NOTE_CH, "");
			cShape.SetHeight(addPlace.fheight);
			cShape.SetWidth(addPlace.fwidth);
			cShape.SetTop(addPlace.ftop + (OneCellHeight / 4));
			cShape.SetLeft(addPlace.fleft);

			addPlace.fleft = p.right + OneCellWidth * 3;
			var ncShape = wSheet.MakePort(GCN.NOTE_CH_TEXT, Resources.Topo_NoteChannel, addPlace);
			ncShape.TextFrame2.TextRange.Font.Size = 9;
		}

		private void MakeUntagNotes(P4 p)
		{
			var addPlace = new Place
			{
				fheight = OneCellHeight,
				fwidth = OneCellWidth,
				ftop = p.top,
				fleft = p.left
			};
			// The sample and its 9-point caption share one row, with the caption 3 cells right of
			// p.right.
			wSheet.MakePort(GCN.NOTE_AV, Resources.Note_Vlan, addPlace);

			addPlace.fleft = p.right + OneCellWidth * 3;
			var uShape = wSheet.MakePort(GCN.NOTE_AV_TEXT, Resources.Topo_NoteAVlan, addPlace);
			uShape.TextFrame2.TextRange.Font.Size = 9;
		}

		private void MakeTagVlanNotes(P4 p)
		{
			var addPlace = new Place
			{
				fheight = OneCellHeight,
				fwidth = OneCellWidth,
				ftop = p.top,
				fleft = p.left
			};
			// The tagged sample is sized and placed by hand, because MakeTaggedVlan takes no
			// Place; its caption goes 3 cells right of p.right.
			var taggedShape = wSheet.MakeTaggedVlan(GCN.NOTE_TV, Resources.Note_Vlan);
			taggedShape.SetHeight(addPlace.fheight);
			taggedShape.SetWidth(addPlace.fwidth);
			taggedShape.SetLeft(addPlace.fleft);
			taggedShape.SetTop(addPlace.ftop);

			addPlace.fleft = p.right + OneCellWidth * 3;
			var tShape = wSheet.MakePort(GCN.NOTE_TV_TEXT, Resources.Topo_NoteTVlan, addPlace);
			tShape.TextFrame2.TextRange.Font.Size = 9;
		}

		private void MakeObjectNotes(P4 p)
		{
			// Draws one row per entry of Property.cfg.data.DB.ObjDL, each one cell high: the
			// type's symbol, then a caption of the type name one cell to its right.
			if (Property.cfg.data.DB.ObjDL.Null())
			{
				return;
			}

			for (var i = 0; i < Property.cfg.data.DB.ObjDL.Count; i++)
			{
				var type = Property.cfg.data.DB.ObjDL[i].ObjType;

				var addPlace = new Place
				{
					fheight = OneCellHeight,
					fwidth = OneCellWidth,
					ftop = p.top + i * OneCellHeight,
					fleft = p.left
				};

				// WAN types are drawn as ovals; Small types at a third of the cell, centred in it
				// (for a 12-point cell, a 4-point symbol offset by 4 points); U-shape types sized
				// by SetInitInSize; and the rest with their configured outline.
				if (Property.cfg.GetIsWAN(type))
				{
					wSheet.MakeObject(GCN.NOTE_OBJ + type, "", MsoAutoShapeType.msoShapeOval, type, addPlace);
				}
				else if (Property.cfg.GetCorner(type) == GLN.Small)
				{
					var sitPlace = new Place
					{
						fheight = addPlace.fheight / 3,
						fwidth = addPlace.fwidth / 3,
						ftop = addPlace.ftop + addPlace.fheight / 3,
						fleft = addPlace.fleft + addPlace.fwidth / 3
					};
					wSheet.MakeObject(GCN.NOTE_OBJ + type, "", Property.cfg.GetObjConnerExcel(type), type, sitPlace);
				}
				else if (Property.cfg.GetCorner(type) == GLN.Ushape || Property.cfg.GetCorner(type) == GLN.RevUshape)
				{
					addPlace.SetInitInSize(type);
					wSheet.MakeUshape(GCN.NOTE_OBJ + type, "", type, addPlace);
				}
				else
				{
					wSheet.MakeObject(GCN.NOTE_OBJ + type, "", Property.cfg.GetObjConnerExcel(type), type, addPlace);
				}

				//機器テキスト
				addPlace.fleft = p.left + OneCellWidth;
				var label = wSheet.MakePort(GCN.NOTE_OBJ_TEXT + type, "・・・" + type, addPlace);
				label.TextFrame2.TextRange.Font.Size = 9;
			}
		}

		private float MakeCableNotes(P4 p)
		{
			// Returns the right edge of the widest cable caption, or 0 when there is no cable
			// list, for MakeNotes to widen the frame.
			float maxRight = 0;
			if (Property.cfg.data.DB.CableDL.Null())
			{
				return 0;
			}

			for (var i = 0; i < Property.cfg.data.DB.CableDL.Count; i++)
			{
				var c1 = Property.cfg.data.DB.CableDL[i].Category1;
				var c2 = Property.cfg.data.DB.CableDL[i].Category2;
				var spd = Property.cfg.data.DB.CableDL[i].Speed;

				var addPlace = new Place
				{
					fheight = OneCellHeight,
					fwidth = OneCellWidth,
					ftop = p.top + i * OneCellHeight,
					fleft = p.left + OneCellWidth
				};

				// Each row draws a one-cell line sample at the row's vertical centre, starting
				// from p.left, through MakeLine with the same Category1, Category2 and Speed
				// values that the links use.
				var pos = new Line
				{
					y1 = addPlace.ftop + OneCellHeight / 2,
					x1 = p.left
				};
				pos.x2 = pos.x1 + OneCellWidth;
				pos.y2 = pos.y1;

				wSheet.MakeLine(c1, c2, spd, pos);

				//書類によるケーブルの区分
				var cableTypeShape = wSheet.MakePort(GCN.NOTE_LINE_TEXT + c1.GetLineType(c2, spd), "・・・" + c1.GetLineType(c2, spd), addPlace);
				cableTypeShape.TextFrame2.TextRange.Font.Size = 9;
				if (maxRight < cableTypeShape.GetRight())
				{
					maxRight = cableTypeShape.GetRight();
				}
			}

			return maxRight;
		}

		private void GroupingNotes()
		{
			// Collects every shape named with the GCN.ALL_NOTE prefix and groups them as
			// GCN.NOTE_GROUP; fewer than two are left ungrouped, because an Excel group needs at
			// least two members.
			var lShapes = new List<Shape>();

			foreach (Shape s in wSheet.Shapes)
			{
				if (s.Name.StartsWith(GCN.ALL_NOTE))
				{
					lShapes.Add(s);
				}
			}

			if (lShapes.Count < 2)
			{
				return;
			}

			wSheet.Grouping(GCN.NOTE_GROUP, lShapes.ToArray());
		}

		#endregion Notes

		#region VIP

		protected override void PutVIPPortObject()
		{
			// Each VIP is drawn once per VipGroup: GetVIPRange marks every found member as
			// WrittenVIP, so later ports of the same group are skipped.
			Range w = null;

			foreach (var host in hostList.list)
			{
				foreach (var port in host.PortDetail)
				{
					if (!port.VIP.Null() && !port.WrittenVIP)
					{
						w = GetVIPRange(port);
						PutVIP(host, port, w);
					}
				}
			}
		}

		private Range GetVIPRange(CShostList.PortObjectCS port)
		{
			Range w = new Range();

			// Bounds the group's port shapes that exist on the sheet; a member whose shape is
			// missing is neither measured nor marked as written.
			foreach (var p in port.VipGroup)
			{
				var shp = wSheet.SearchShape(p.SrcPortName);
				if (!shp.isNull())
				{
					w.left = Math.Min(w.left, shp.GetLeft()); w.right = Math.Max(w.right, shp.GetRight());
					w.top = Math.Min(w.top, shp.GetTop()); w.bottom = Math.Max(w.bottom, shp.GetBottom());
					p.WrittenVIP = true;
				}
			}
			return w;
		}

		//VIPを対象ポート群の外側に配置する
		private void PutVIP(CShostList.HostObjectCS host, CShostList.PortObjectCS port, Range range)
		{
			var vShape = wSheet.MakeVIP(GCN.VIP + port.SrcPortName, "VIP: " + port.VIPIP);
			// The VIP label goes one cell beyond the group's bounds on the port's side and is
			// centred on them; for a range from 100 to 200 on side 1 it is centred at x 150 with
			// its bottom one cell above range.top. Any other oldPlace leaves it where MakeVIP put
			// it.
			switch (port.oldPlace)
			{
				case 1:
					vShape.SetBottom(range.top - OneCellHeight);
					vShape.SetCenterX((range.left + range.right) / 2);
					break;

				case 2:
					vShape.SetTop(range.bottom + OneCellHeight);
					vShape.SetCenterX((range.left + range.right) / 2);
					break;

				case 3:
					vShape.SetRight(range.left - OneCellWidth);
					vShape.SetCenterY((range.top + range.bottom) / 2);
					break;

				case 4:
					vShape.SetLeft(range.right + OneCellWidth);
					vShape.SetCenterY((range.top + range.bottom) / 2);
					break;
			}
		}

		#endregion

		private void AdjustNotePlace()
		{
			var netg = wSheet.SearchShape(GCN.NOTE_GROUP);
			float r = 0;

			foreach (Shape shape in wSheet.Shapes)
			{
				if (!shape.Name.StartsWith(GCN.LINE)
					&& !shape.Name.StartsWith(GCN.ALL_NOTE)
					&& shape.Name.StartsWith(GCN.ALL) && r < shape.GetRight())
				{
					r = shape.GetRight();
				}
			}

			netg.SetRight(r);
		}

		protected override void AdjustCanvas()
		{
		}
		~CanvasExcel()
		{
			// Calls Dispose, which closes Excel only while disposable is still set, so it does
			// nothing after Dispose or Visible have run.
			Dispose();
		}
		public static float Shrink = 1;
	}
}
