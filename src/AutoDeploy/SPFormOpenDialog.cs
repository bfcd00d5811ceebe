/*
 * Fills the open dialog with the file names from Property.cfg.manualDir plus those from
 * Property.cfg.OldmanualDir. Where the same name is in both, only the manualDir file is listed.
 * The old folder is created first if it is missing, so listing it does not throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation;
using CommonClass;

namespace NetworkDesignAutomation.AutoDeploy
{
    public class SPFormOpenDialog : FormOpenDialog
    {
        private ADmainData DC;

        public SPFormOpenDialog(ADmainData DC)
        {
            this.DC = DC;       //マルチスレッドのため、一旦引数で渡す

            //旧バージョンから初回実行時、作成
            if (!Directory.Exists(Property.cfg.OldmanualDir)) { COM.MakeFolder(Property.cfg.OldmanualDir); }

            OpenList.Font = new Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(128));

            //ファイル名重なる場合は新保存先のみ使用。図のみのバージョンアップ対応
            fileList = Directory.GetFiles(Property.cfg.manualDir, "*").ToList();
            // Old-folder files are matched by file name alone, so a name already in fileList is
            // left out and the manualDir copy is the one opened.
            var tmpList = Directory.GetFiles(Property.cfg.OldmanualDir, "*").ToList().Where(c => !fileList.Select(d => d.GetFile()).ToList().Contains(c.GetFile())).ToList();
            fileList.AddRange(tmpList);

            displayList = fileList.Select(c => c.GetFile()).ToList();
        }
    }
}
