/*
 * Prepares the save dialog for work data. It creates the Property.cfg.manualDir folder if it is
 * missing, lists the names of the files already in it, and proposes a file name.
 */
using System;
using System.IO;
using System.Linq;
using CommonClass;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation;

namespace NetworkDesignAutomation.AutoDeploy
{
    public class SCSaveFileDialog : FormSaveDialog
    {
        private ADmainData DC;

        public SCSaveFileDialog(ADmainData DC,string CurrentFile="")
        {
            this.DC = DC;       //マルチスレッドのため、一旦引数で渡す
            filePath = Property.cfg.manualDir;
            FileExtension = ".data";
            if (!Directory.Exists(filePath)){
                COM.MakeFolder(filePath);
            }
            var files = Directory.GetFiles(filePath, "*").ToList();
            displayList = files.Select(c => c.GetFile()).ToList();

            if (!CurrentFile.isNull()) { this.CurrentFile= CurrentFile; }
            else if (ADB.DB.TitleDL.Count > 0)
            {
                var t = ADB.DB.TitleDL[0].Name;
                var d = "";
                DateTime dt;
                if (DateTime.TryParse(ADB.DB.TitleDL[0].Date, out dt))
                {
                    d = dt.ToString("yyyyMMdd");
                }
                // The proposed name is "<title>_yyyyMMdd.data" from the first TitleDL entry; the
                // date part is empty when that entry's Date does not parse. With no CurrentFile
                // and no titles, no name is set.
                this.CurrentFile = t + "_" + d + ".data";
            }
        }
    }
}
