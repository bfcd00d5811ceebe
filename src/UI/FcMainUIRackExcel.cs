/*
 * Draws rack-mount diagrams into an Excel workbook through COM interop. MakeRackMountDiagram
 * starts Excel with screen updating off and opens the workbook, or creates and saves a new one. It
 * then runs RackBackGroundWorker under a progress dialog. For each sheet name the worker clears or
 * creates a worksheet, draws each of that place's racks as a bordered cell column with unit
 * numbers, and adds a rectangle shape per host. The application, workbook and current worksheet
 * live in fields that every step shares. Open shows the result and keeps Excel alive; otherwise
 * Dispose or the finalizer saves, closes, quits and releases the COM objects.
 */
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Properties;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

namespace NetworkDesignAutomation.UI
{
    public class FcMainUIRackExcel : IDisposable
    {
        private Excel.Application excelApp;
        private Excel.Worksheet WS;
        private Excel.Workbook WB;

        private string fileName;
        private List<string> sheets;
        /// <summary>
        /// First row of the rack area; every rack unit takes two rows, so half-unit devices can
        /// fill a single row.
        /// </summary>
        static readonly int startRow = 3;
        private IEnumerable<ItemsRack> rackList;

        /// <summary>
        /// Cleared by Open so Excel stays open for the user, and by ActionDispose so cleanup runs
        /// at most once.
        /// </summary>
        private bool canDispose = true;

        public FcMainUIRackExcel(string fileName, List<string> sheets)
        {
            this.fileName = fileName;
            this.sheets = sheets;
        }

        /// <summary>
        /// Returns CEM.CannotOpenApplication or CEM.CannotOpenFile before any drawing; otherwise
        /// the progress dialog's result picks the code, with OK passing through the worker's result
        /// (0). Any other dialog result leaves 0.
        /// </summary>
        public int MakeRackMountDiagram()
        {
            int ret = 0;

            GetApplication();
            if (excelApp == null)
            {
                return CEM.CannotOpenApplication;
            }

            GetWorkBook();
            if (WB == null)
            {
                return CEM.CannotOpenFile;
            }

            FormProgress fp = new FormProgress(Resources.Msg_MakingRack, RackBackGroundWorker, null);
            DialogResult dr = fp.ShowDialog();
            if (dr == DialogResult.Cancel)
            {
                ret = CEM.CancelAction;
            }
            if (dr == DialogResult.Abort)
            {
                ret = CEM.FailRackAction;
            }
            if (dr == DialogResult.OK)
            {
                ret = (int)fp.Result;
            }
            fp.Dispose();

            return ret;
        }

        /// <summary>
        /// Saves the drawn workbook, turns screen updating back on, shows Excel and turns off the
        /// release in Dispose, leaving the visible instance to the user.
        /// </summary>
        public void Open()
        {
            WB.Save();

            excelApp.ScreenUpdating = true;
            excelApp.Visible = true;
            canDispose = false;
        }

        public void Dispose()
        {
            ActionDispose(canDispose);
        }

        /// <summary>
        /// BackGroundに移したい処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RackBackGroundWorker(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = (BackgroundWorker)sender;
            int cnt = 0;
            // Integer share per sheet; with 3 sheets it is 33, so progress goes 0, 33, 66 and is
            // reported at the start of each sheet.
            int oneProcValue = 100 / sheets.Count;
            foreach (string sheetName in sheets)
            {
                bw.ReportProgress(oneProcValue * cnt);
                cnt++;

                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                GetSheet(sheetName);
                // Deferred query; it is enumerated inside DrawRack for the current sheet's place.
                rackList = MDB.DB.RackDL.Where(c => c.PlaceName == sheetName);
                DrawRack();
                if (Marshal.IsComObject(WS)) Marshal.ReleaseComObject(WS);
            }
            e.Result = 0;
        }

        private void DrawRack()
        {
            // Racks start in column B and step by two, so the column to the left of each rack
            // stays free for its unit numbers.
            int rackLeft = 2;

            foreach (ItemsRack rack in rackList)
            {
                SetRackBorder(rack, rackLeft);
                DrawRackUnits(rack.RackName, rackLeft);
                rackLeft += 2;
            }
        }

        private void SetRackBorder(ItemsRack rack, int rackLeft)
        {
            // Racks are bottom-aligned: a rack with MAX_UNITS units starts at startRow (3), and
            // each missing unit moves its top down two rows. The bottom row is always startRow +
            // MAX_UNITS*2 - 1.
            int topRow = startRow + ItemsRack.MAX_UNITS * 2 - rack.UnitCnt * 2;

            Excel.Range range;
            range = WS.Columns[rackLeft];
            range.ColumnWidth = 20;
            Excel.Range colName;
            // The rack name sits in the row just above its top unit.
            colName = WS.Cells[topRow - 1, rackLeft];
            colName.Value = rack.RackName;

            Excel.Range area = WS.Range[WS.Cells[topRow, rackLeft], WS.Cells[startRow + ItemsRack.MAX_UNITS * 2 - 1, rackLeft]];
            for (int cnt = 1; cnt <= rack.UnitCnt; cnt++)
            {
                Excel.Range unit;
                // Unit 1 lands at startRow + (MAX_UNITS-1)*2, the first row of the bottom pair, so
                // numbers count upward from the bottom.
                unit = WS.Cells[startRow + (ItemsRack.MAX_UNITS - cnt) * 2, rackLeft - 1];
                unit.Value = cnt.ToString();
            }

            area.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            area.Borders.Color = Color.Black.ToArgb();
            // Thin inner lines separate every row, so each unit shows as two half-rows inside the
            // thick outline.
            area.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
            area.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlThick;
            area.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThick;
            area.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThick;
            area.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlThick;

            if (Marshal.IsComObject(colName)) Marshal.ReleaseComObject(colName);
            if (Marshal.IsComObject(area)) Marshal.ReleaseComObject(area);
            if (Marshal.IsComObject(range)) Marshal.ReleaseComObject(range);
        }

        private void DrawRackUnits(string rackName, int rackLeft)
        {
            // One row past the rack's bottom row; host positions are measured up from here.
            int baseRow = startRow + ItemsRack.MAX_UNITS * 2;
            foreach (ItemsHostDL hostDL in MDB.DB.HostDL.Where(c => c.Rack == rackName))
            {
                // Rows the host occupies: UnitSize 1 gives 2 rows, 0.5 gives 1; the cast
                // truncates, so 1.2 gives 2.
                int height = (int)(hostDL.UnitSize / 0.5f);

                // A host with MP 1 and height 2 covers baseRow-2 to baseRow-1, the bottom unit;
                // its top is MP*2 rows above baseRow.
                Excel.Range drawRange = WS.Range[WS.Cells[baseRow - hostDL.MP * 2, rackLeft], WS.Cells[baseRow - hostDL.MP * 2 + height - 1, rackLeft]];
                // Hosts sharing a position split the column width into RackCnt parts; with RackCnt
                // 2 and RackIndex 1 the shape starts halfway across.
                dynamic left = drawRange.Left + drawRange.Width / hostDL.RackCnt * hostDL.RackIndex;
                dynamic top = drawRange.Top;
                Excel.Shape sp = WS.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, left, top, drawRange.Width / hostDL.RackCnt, drawRange.Height);

                // The shape takes the host name, so each host can be found by name on the sheet.
                sp.Name = hostDL.HostName;
                sp.TextFrame2.TextRange[-1, -1].Text = hostDL.SiText;
                sp.TextFrame2.TextRange.Font.NameComplexScript = "Meiryo UI";
                sp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Property.cfg.GetObjTypeFontColor(hostDL.ObjType).ExcelArgb();
                sp.TextFrame2.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Core.MsoParagraphAlignment.msoAlignCenter;
                sp.TextFrame2.VerticalAnchor = Microsoft.Office.Core.MsoVerticalAnchor.msoAnchorMiddle;
                // Fill and text colours come from the configured colour for the host's object
                // type.
                sp.Fill.ForeColor.RGB = Property.cfg.GetObjTypeColor(hostDL.ObjType).ExcelArgb();
                sp.Line.ForeColor.RGB = Color.Black.ToArgb();

                if (Marshal.IsComObject(drawRange)) Marshal.ReleaseComObject(drawRange);
            }
        }


        /// <summary>
        /// An existing file is opened; otherwise a new workbook is saved at fileName at once, so
        /// the later WB.Save writes there. Any failure leaves WB null, which the caller reports as
        /// CannotOpenFile.
        /// </summary>
        private void GetWorkBook()
        {
            if (File.Exists(fileName))
            {
                try
                {
                    WB = excelApp.Workbooks.Open(fileName);
                }
                catch (Exception)
                {
                    WB = null;
                }
            }
            else
            {
                try
                {
                    WB = excelApp.Workbooks.Add();
                    WB.SaveAs(fileName);
                }
                catch (Exception)
                {
                    WB = null;
                }
            }
        }

        /// <summary>
        /// A sheet with the same name is reused with its cells and shapes removed, so redrawing
        /// starts empty; otherwise a new worksheet is added and named.
        /// </summary>
        private void GetSheet(string sheetName)
        {
            foreach (Excel.Worksheet tempWS in WB.Sheets)
            {
                if (sheetName == tempWS.Name)
                {
                    WS = tempWS;
                    tempWS.Cells.Clear();
                    foreach (Excel.Shape s in WS.Shapes)
                    {
                        s.Delete();
                    }
                    return;
                }
            }
            //New Sheet
            WS = WB.Worksheets.Add();
            WS.Name = sheetName;
        }

        /// <summary>
        /// A failure to start Excel leaves excelApp null, which the caller reports as
        /// CannotOpenApplication. Screen updating stays off until Open.
        /// </summary>
        private void GetApplication()
        {
            try
            {

                //'インスタンス化
                excelApp = new Excel.Application();
                excelApp.ScreenUpdating = false;
            }
            catch (Exception)
            {
                excelApp = null;
            }
        }

        /// <summary>
        /// Releases the worksheet, then closes the workbook with saving, then quits Excel, each in
        /// its own try so one failure does not stop the rest. GC.Collect then collects the released
        /// wrappers, and the flag makes later calls do nothing.
        /// </summary>
        private void ActionDispose(bool canDispose)
        {
            if (!canDispose)
            {
                return;
            }
            if (WS != null)
            {
                try
                {
                    Marshal.ReleaseComObject(WS);
                }
                catch (Exception)
                {
                }
                finally
                {
                    WS = null;
                }
            }
            if (WB != null)
            {
                try
                {
                    //'終了,参照解放
                    WB.Close(SaveChanges: true);
                    Marshal.ReleaseComObject(WB);
                }
                catch (Exception)
                {
                }
                finally
                {
                    WB = null;
                }
            }
            if (excelApp != null)
            {
                try
                {
                    //'終了,参照解放
                    excelApp.Quit();
                    Marshal.ReleaseComObject(excelApp);
                }
                catch (Exception)
                {
                }
                finally
                {
                    excelApp = null;
                }
            }
            GC.Collect();
            canDispose = false;
        }

        /// <summary>
        /// Runs the same cleanup when Dispose was never called; after Dispose or Open it returns at
        /// once.
        /// </summary>
        ~FcMainUIRackExcel()
        {
            ActionDispose(canDispose);
        }
    }
}
