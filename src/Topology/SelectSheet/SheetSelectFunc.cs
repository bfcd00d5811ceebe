/*
 * Implements sheet selection against the shared SheetSelectData. It proposes a default output file
 * name, avoids reusing the name of an existing file, picks the open dialog filter, and loads and
 * reads back the sheet list shown in the grid. Both the file name and the filter follow the
 * configured topology output type: Excel, Visio, or otherwise PowerPoint. GetTargetSheetList reads
 * DL directly, so SetDataToSheetDGV must have filled DL first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.Property;
using static NetworkDesignAutomation.UI.MDB;
using static NetworkDesignAutomation.Common.GLN;
using static NetworkDesignAutomation.Property.cfg;

namespace NetworkDesignAutomation.Topology.SelectSheet
{
    /// <summary>
    /// Definition class
    /// </summary>
    public class SheetSelectFunc
    {
        SheetSelectData DC { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="DC"></param>
        public SheetSelectFunc(SheetSelectData DC)
        {
            this.DC = DC;
        }

        /// <summary>
        /// Get the template file name at the start of work
        /// </summary>
        /// <returns></returns>
        internal string GetInitialFileName()
        {
            string fileName = "";

            // Only "P" gives the physical base name; "L" and any other value get the logical one.
            if (DC.topoType == "P")
            {
                fileName = Resources.Text_FilenamePhy;
            }
            else
            {
                fileName = Resources.Text_FilenameLog;
            }

            if (cfg.data.TopologyType == cfg._EXCEL)
            {
                fileName += ".xlsx";
            }
            else if (cfg.data.TopologyType == cfg._VISIO)
            {
                fileName += ".vsdx";
            }
            else
            {
                // Any TopologyType other than Excel or Visio falls back to PowerPoint, matching
                // GetFilter.
                fileName += ".pptx";
            }
            return fileName;
        }

        /// <summary>
        /// Check file name existence and change file name
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal string CheckAndChangeDuplicateFileName(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return fileName;
            }

            // Tries the suffixes 1 to 99 before the extension, so report.xlsx becomes
            // report1.xlsx, then report2.xlsx, and so on; if all of them exist, the original name
            // is returned unchanged.
            for (int i = 1; i < 100; i++)
            {
                Match m = Regex.Match(fileName, @"\.(xlsx|vsdx|pptx)$");
                if (!m.Success)
                {
                    // A name without one of the three known extensions is returned unchanged, even
                    // though that file exists.
                    return fileName;
                }

                string fName = fileName.Replace(m.Value, "") + i + m.Value;
                if (!File.Exists(fName))
                {
                    return fName;
                }
            }
            return fileName;
        }

        /// <summary>
        /// Set data to sheet DGV
        /// </summary>
        internal void SetDataToSheetDGV()
        { 
            //Data setting
            int li = cfg.data.LiID;
            if (DC.topoType == "L")
            {
                // Logical lists are keyed 100 above physical ones, so LiID 3 reads key 3 for "P"
                // and key 103 for "L".
                li += 100;
            }

            //SiDicに存在しない場合は表示処理をスキップする
            if (! DB.SiDic.ContainsKey(li))
            {
                // In this case DL and the grid keep whatever they held before.
                return;
            }
            
            DC.DL = DB.SiDic[li];
            // Every sheet starts checked, so all sheets are selected until the user unticks some.
            DC.DL.ForEach(c => c.Check = 1);
            DC.SheetBS.DataSource = DC.DL;
        }

        /// <summary>
        /// Open Dialog's filter setting
        /// </summary>
        /// <returns></returns>
        internal string GetFilter()
        {
            string filter = "";

            if (cfg.data.TopologyType == cfg._EXCEL)
            {
                filter = EXCEL_FILTER;
            }
            else if (cfg.data.TopologyType == cfg._VISIO)
            {
                filter = VISIO_FILTER;
            }
            else
            {
                filter = PPT_FILTER;
            }
            return filter;
        }

        /// <summary>
        /// Get target sheet selected list
        /// </summary>
        /// <returns></returns>
        internal List<string> GetTargetSheetList()
        {

            // Returns the SmallItem names of checked rows in list order; it throws if DL has never
            // been set.
            return DC.DL.Where(c => c.Check == 1).Select(c => c.SmallItem).ToList();
        }
    }
}
