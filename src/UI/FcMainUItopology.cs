/*
 * Builds physical or logical network topology diagrams on an Excel, Visio or PowerPoint canvas
 * from the host, port, IP and VRF tables held in MDB.DB, using the main window's grids for error
 * display. MakeTopology lets the user pick sheets in a dialog and draws one diagram per sheet on a
 * background worker behind a progress form. MakeTopologyCommonWithCheck saves the grids, filters
 * checked hosts, limits their count, asks for a save file and draws one diagram. ExportPicture
 * writes a canvas from CFM's host list to a chosen file. Methods return status codes, and a
 * positive code ends the flow early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Topology;
using NetworkDesignAutomation.Topology.SelectSheet;
using static NetworkDesignAutomation.Properties.Resources;
using static NetworkDesignAutomation.Common.CEM;
using static NetworkDesignAutomation.Common.GLN;

namespace NetworkDesignAutomation.UI
{
    class FcMainUItopology
    {
        /// <summary>
        /// Base names for the save dialog's default file names; GetFileName appends the extension
        /// of the configured canvas type.
        /// </summary>
        readonly string PhyFileName = NetworkDesignAutomation.Properties.Resources.File_Phy;
        readonly string LogFileName = NetworkDesignAutomation.Properties.Resources.File_Log;
        /// <summary>
        /// Main window controls: the tab control, the host, port and IP grids, and the owner form
        /// for the progress dialog.
        /// </summary>
        DtMainUI DC;

        public FcMainUItopology(DtMainUI DC)
        {
            this.DC = DC;
        }

        /// <summary>
        /// Only "P" selects physical; any other value selects logical. The shared SVM type and
        /// callbacks are set before the error check and the sheet dialog run.
        /// </summary>
        public int MakeTopology(string topoType)
        {
            var ret = 0;

            if (!WIN.ExcelInstalled && !WIN.VisioInstalled && !WIN.PPTInstalled)
            {
                return DontInstallApplication;
            }

            SVM.IsSIsheet = true;
            if (topoType == "P")
            {
                SVM.TopologyType = TYPE_PHY;
                SVM.SiPhyCB.SetDefault();
            }
            else
            {
                SVM.TopologyType = TYPE_LOG;
                SVM.SiLogCB.SetDefault();
            }

            ret = CheckHasErrFlag();
            if (ret > 0)
            {
                return ret;
            }

            var selectsheet = SheetSelect(topoType);
            if (selectsheet.ret > 0)
            {
                return selectsheet.ret;
            }

            Cursor.Current = Cursors.WaitCursor;
            // FactoryCanvas returns null when the canvas constructor throws, and the using block
            // disposes the canvas after drawing and the optional display.
            using (var canvas = FactoryCanvas(selectsheet.fileName))
            {
                if (canvas == null)
                {
                    return CannotOpenApplication;
                }

                ret = TopologyNewMakeAndAddNewObject(selectsheet.sheetList, canvas);
                if (ret > 0)
                {
                    return ret;
                }

                // The finished diagram is made visible only if the user answers Yes; otherwise the
                // canvas is disposed without being shown.
                if (Q(AskDisplayTopo) == DialogResult.Yes)
                {
                    canvas.Visible();
                }
            }
            Cursor.Current = Cursors.Default;

            return ret;
        }

        /// <summary>
        /// Sets the shared topology type before the common path.
        /// </summary>
        public int MakePhyTopologyWithCheck()
        {
            SVM.TopologyType = TYPE_PHY;
            return MakeTopologyCommonWithCheck("P");
        }

        public int MakeLogTopologyWithCheck()
        {
            SVM.TopologyType = TYPE_LOG;
            return MakeTopologyCommonWithCheck("L");
        }

        /// <summary>
        /// Returns 0 without work when the file name is empty or the user declines to overwrite an
        /// existing file, so callers cannot tell these cases from success.
        /// </summary>
        public int ExportPicture(string fileName)
        {
            if (!WIN.ExcelInstalled && !WIN.VisioInstalled && !WIN.PPTInstalled)
            {
                return CannotOpenApplication;
            }

            SVM.ComCB.SetDefault();

            if (fileName.Null())
            {
                return 0;
            }

            if (System.IO.File.Exists(fileName))
            {
                if (Q(AskFileExists) == DialogResult.No)
                {
                    return 0;
                }
            }

            Cursor.Current = Cursors.WaitCursor;
            using (var canvas = CFM.FactoryCanvas(CFM.MakeHostList()))
            {
                if (canvas == null)
                {
                    return CannotOpenApplication;
                }

                // MakeStart writes the canvas to the chosen file; a positive code returns before
                // the display prompt.
                int ret = canvas.MakeStart(fileName);
                if (ret > 0)
                {
                    return ret;
                }

                if (Q(AskDisplayTopo) == DialogResult.Yes)
                {
                    canvas.Open();
                }
            }
            return 0;
        }

        /// <summary>
        /// Result of the sheet dialog; sheetList and fileName stay null whenever ret is nonzero.
        /// </summary>
        class ItemsSheet
        {
            public List<string> sheetList;
            public string fileName;
            public int ret;

            public ItemsSheet(List<string> sheetList, string fileName, int ret)
            {
                this.sheetList = sheetList;
                this.fileName = fileName;
                this.ret = ret;
            }
        }

        /// <summary>
        /// Abort from the dialog maps to NeedToFillSheetName, and the form's isCancel flag maps to
        /// NdCancelAction; only otherwise are the sheets and file name read.
        /// </summary>
        ItemsSheet SheetSelect(string topoType)
        {
            List<string> sheetList = null;
            string fileName = null;
            int ret = 0;

            using (var form = new FormSelectSheet(topoType))
            {
                if (form.ShowDialog() == DialogResult.Abort)
                {
                    ret = NeedToFillSheetName;
                }
                else if (form.isCancel)
                {
                    ret = NdCancelAction;
                }
                else
                {
                    sheetList = form.TargetSheetList;

                    if (cfg.data.TopologyType == cfg._EXCEL)
                    {
                        // For an Excel canvas the selected sheet list is reversed in place, so the
                        // background worker draws the sheets last to first.
                        sheetList.Reverse();
                    }

                    fileName = form.FileName;
                }
            }

            return new ItemsSheet(sheetList, fileName, ret);
        }

        /// <summary>
        /// Anything other than the Excel or Visio setting falls through to PowerPoint.
        /// </summary>
        BsCanvas FactoryCanvas(string fileName)
        {
            try
            {
                if (cfg.data.TopologyType == cfg._EXCEL)
                {
                    return new CanvasExcel(fileName);
                }
                else if (cfg.data.TopologyType == cfg._VISIO)
                {
                    return new CanvasVisio(fileName);
                }
                else
                {
                    return new CanvasPowerPoint(fileName);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Bundles the sheet list and canvas into the single object that DoWorkEventArgs.Argument
        /// can carry to the worker.
        /// </summary>
        class Params
        {
            public List<string> sheetList;
            public BsCanvas canvas;

            public Params(List<string> sheetList, BsCanvas canvas)
            {
                this.sheetList = sheetList;
                this.canvas = canvas;
            }
        }

        /// <summary>
        /// The progress form's dialog result is mapped to a code: Cancel gives CancelAction, Abort
        /// gives FailTopologyAction, OK gives the worker's e.Result, and any other result leaves 0.
        /// </summary>
        private int TopologyNewMakeAndAddNewObject(List<string> sheetList, BsCanvas canvas)
        {
            var ret = 0;
            var p = new Params(sheetList, canvas);

            using (var form = new FormProgress(Msg_MakingDiagram, new DoWorkEventHandler(TopologyBackGroundWoerker), p))
            {
                var result = form.ShowDialog(DC.form);
                if (result == DialogResult.Cancel)
                {
                    ret = CancelAction;
                }
                else if (result == DialogResult.Abort)
                {
                    ret = FailTopologyAction;
                }
                else if (result == DialogResult.OK)
                {
                    ret = (int)form.Result;
                }
            }
            return ret;
        }

        private void TopologyBackGroundWoerker(object sender, DoWorkEventArgs e)
        {
            var bg = (BackgroundWorker)sender;
            var p = (Params)e.Argument;
            var ret = 0;

            var progress = 0;
            // Integer division: with 3 sheets the rate is 33 and the reports are 0, 33 and 66;
            // with more than 100 sheets the rate is 0.
            var progressRate = 100 / p.sheetList.Count;

            foreach (string sheetName in p.sheetList)
            {
                // Progress is reported before each sheet is drawn, so the last report is rate
                // times (count - 1).
                bg.ReportProgress(progressRate * progress++);
                // Cancellation is checked only between sheets, so a sheet being drawn finishes
                // first; on cancel e.Result is left unset.
                if (bg.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // A sheet name with no matching SmallItem is skipped silently; with duplicate
                // names the first entry wins.
                var item = MDB.DB.SIDL.FirstOrDefault(c => c.SmallItem == sheetName);
                if (item != null)
                {
                    // The shared selected ID is set for each sheet just before CFM.MakeSiHostList
                    // is called, and afterwards holds the last matched sheet's ID.
                    SVM.SelectedSiID = item.ID;

                    var hostlist = CFM.MakeSiHostList();
                    // ret is overwritten for each sheet, so the result is either the first
                    // positive code, which stops the loop, or the last sheet's value.
                    ret = p.canvas.MakeTopology(hostlist, sheetName);
                    if (ret > 0)
                    {
                        break;
                    }
                }
            }
            e.Result = ret;
        }

        /// <summary>
        /// OfType keeps only port lines for "P" and only IP lines otherwise; other entries in the
        /// list are dropped.
        /// </summary>
        private BsMakeHostList FactoryTopology(string topoType, List<BsItemsLine> linelist)
        {
            if (topoType == "P")
            {
                return new CsMakeHostListPhy(linelist.OfType<ItemsPortDL>().ToList());
            }
            return new CsMakeHostListLog(linelist.OfType<ItemsIPDL>().ToList());
        }

        /// <summary>
        /// Tables are checked in order: host, port, then IP. Only the first table with an error
        /// flag is shown, sorted in place with its cursor set, and HasError is returned.
        /// </summary>
        private int CheckHasErrFlag()
        {
            if (COM.HasErrFlag(MDB.DB.HostDL))
            {
                DC.tabControl.SelectedTab = DC.HostTab;
                // The comparer b.Flag - a.Flag sorts descending, so flags 0, 2, 1 become 2, 1, 0
                // and flagged rows move to the top.
                MDB.DB.HostDL.Sort((a, b) => b.Flag - a.Flag);
                DC.HostDGV.CurrentCell = DC.HostDGV.FirstValidCell;
                return HasError;
            }
            if (COM.HasErrFlag(MDB.DB.PortDL))
            {
                DC.tabControl.SelectedTab = DC.PortTab;
                MDB.DB.PortDL.Sort((a, b) => b.Flag - a.Flag);
                DC.PortDGV.CurrentCell = DC.PortDGV.FirstValidCell;
                return HasError;
            }
            if (COM.HasErrFlag(MDB.DB.IPDL))
            {
                DC.tabControl.SelectedTab = DC.IPTab;
                MDB.DB.IPDL.Sort((a, b) => b.Flag - a.Flag);
                DC.IpDGV.CurrentCell = DC.IpDGV.FirstValidCell;
                return HasError;
            }
            return 0;
        }

        private int MakeTopologyCommonWithCheck(string topoType)
        {
            // Grid edits are committed first, so the error check and filtering read current data.
            SaveAllDGV();
            if (!WIN.ExcelInstalled && !WIN.VisioInstalled && !WIN.PPTInstalled)
            {
                return DontInstallApplication;
            }

            int ret = CheckHasErrFlag();
            if (ret > 0)
            {
                return ret;
            }

            var tables = MakeFiltedTables(topoType);
            if (tables.hostList.Null() || tables.lineList.Null())
            {
                return NoValidData;
            }

            // The limit applies to the object list: checked hosts for physical, VRF entries for
            // logical.
            ret = CheckTooMany(tables.hostList);
            if (ret > 0)
            {
                return ret;
            }

            string fileName = GetFileName(topoType);
            if (fileName.Null())
            {
                return NdCancelAction;
            }

            // The host list is built from the filtered lines alone, not from tables.hostList.
            var hostlist = FactoryTopology(topoType, tables.lineList).MakeHostList();

            Cursor.Current = Cursors.WaitCursor;
            using (var canvas = FactoryCanvas(fileName))
            {
                if (canvas == null)
                {
                    return CannotOpenApplication;
                }

                // The sheet name is the same resource string used as the default file name base.
                ret = canvas.MakeTopology(hostlist, GetSheetName(topoType));
                if (ret > 0)
                {
                    return ret;
                }

                if (Q(AskDisplayTopo) == DialogResult.Yes)
                {
                    canvas.Visible();
                }
            }
            Cursor.Current = Cursors.Default;

            return ret;
        }

        private string GetSheetName(string topoType)
        {
            if (topoType == "P")
            {
                return NetworkDesignAutomation.Properties.Resources.File_Phy;
            }

            return NetworkDesignAutomation.Properties.Resources.File_Log;
        }

        private string GetFileName(string topoType)
        {
            var fileName = "";

            if (topoType == "P")
            {
                fileName = CCF.GetSaveFile(PhyFileName + GetExtension(), DeskF, GetFilter());
            }
            else
            {
                fileName = CCF.GetSaveFile(LogFileName + GetExtension(), DeskF, GetFilter());
            }

            return fileName;
        }

        private string GetFilter()
        {
            if (cfg.data.TopologyType == cfg._EXCEL)
            {
                return EXCEL_FILTER;
            }
            if (cfg.data.TopologyType == cfg._VISIO)
            {
                return VISIO_FILTER;
            }
            return PPT_FILTER;
        }

        private string GetExtension()
        {
            if (cfg.data.TopologyType == cfg._EXCEL)
            {
                return EXTENSION_EXCEL;
            }
            if (cfg.data.TopologyType == cfg._VISIO)
            {
                return EXTENSION_VISIO;
            }
            return EXTENSION_PPT;
        }

        /// <summary>
        /// Above 100 entries the request is refused without asking; 51 to 100 asks first. For
        /// example, 75 prompts and No gives NdCancelAction, 101 gives TooManyData, and 50 passes
        /// silently.
        /// </summary>
        private int CheckTooMany(List<BsItemsObject> dl)
        {
            if (dl.Count > 100)
            {
                return TooManyData;
            }
            else if (dl.Count > 50)
            {
                if (Q(AskExecuteManyData) == DialogResult.No)
                {
                    return NdCancelAction;
                }
            }

            return 0;
        }

        private void SaveAllDGV()
        {
            DC.HostDGV.SaveData();
            DC.PortDGV.SaveData();
            DC.IpDGV.SaveData();
        }

        /// <summary>
        /// Filtered objects and lines for one diagram; MakeFiltedTables returns both lists empty
        /// when nothing qualifies.
        /// </summary>
        class Tables
        {
            public List<BsItemsObject> hostList;
            public List<BsItemsLine> lineList;

            public Tables(List<BsItemsObject> hostList, List<BsItemsLine> lineList)
            {
                this.hostList = hostList;
                this.lineList = lineList;
            }
        }

        /// <summary>
        /// Only hosts with Check == 1 count. Rows with Filter == 2 are excluded. Physical mode
        /// keeps ports touching a checked host at either end, while logical mode keeps IP rows of
        /// checked hosts.
        /// </summary>
        private Tables MakeFiltedTables(string topoType)
        {
            List<BsItemsObject> objList = new List<BsItemsObject>();
            List<BsItemsLine> lineList = new List<BsItemsLine>();

            if (MDB.DB.PortDL.Null() || MDB.DB.HostDL.Null())
            {
                return new Tables(objList, lineList);
            }

            var hostNames = MDB.DB.HostDL.Where(c => c.Check == 1).Select(c => c.HostName).ToList();
            if (hostNames.Count() < 1)
            {
                return new Tables(objList, lineList);
            }

            if (topoType == "P")
            {
                // This early exit tests the source side only, so ports whose checked host is only
                // the destination do not prevent it.
                if (MDB.DB.PortDL.All(c => !hostNames.Contains(c.SrcHostName)))
                {
                    return new Tables(objList, lineList);
                }

                var portList = MDB.DB.PortDL
                        .Where(c => c.Filter != 2 && (hostNames.Contains(c.SrcHostName) || hostNames.Contains(c.DstHostName))).ToList();

                // Objects are hosts that are the source of a kept port. For example, with A
                // checked and a port A to B, only A is an object unless B is the source of another
                // kept port.
                return new Tables(MDB.DB.HostDL.Where(c => portList.Any(d => d.SrcHostName == c.HostName)).OfType<BsItemsObject>().ToList(),
                                  portList.OfType<BsItemsLine>().ToList());
            }
            else
            {
                if (MDB.DB.IPDL.All(c => !hostNames.Contains(c.HostName)))
                {
                    return new Tables(objList, lineList);
                }

                var ipList = MDB.DB.IPDL.Where(c => c.Filter != 2 && hostNames.Contains(c.HostName)).ToList();

                // In logical mode the objects come from the VRF table: every VRF entry whose host
                // has a kept IP row.
                return new Tables(MDB.DB.VRFDL.Where(c => ipList.Any(d => d.HostName == c.HostName)).OfType<BsItemsObject>().ToList(),
                                  ipList.OfType<BsItemsLine>().ToList());
            }

        }

    }
}
