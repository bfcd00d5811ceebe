/*
 * Keeps one shared AppData instance of application settings and moves it to and from an XML file
 * in the application folder, using one XmlSerializer. Read replaces appdata with the file's
 * contents and copies its debug flag into MDB.DisplayDebug. Save writes the current appdata back.
 * Both return 0 on success or a CEM error code instead of throwing, so callers must check the
 * result. Until Read succeeds, appdata holds defaults, with Lang chosen from the current culture.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.Property
{
    public static class CSappSetting
    {
        /// <summary>
        /// アプリケーションフォルダ\\AppData.xml
        /// </summary>
        public static string AppDataPath = WIN.AppDir + "Appdata.xml";
        /// <summary>
        /// Built once for the AppData type and reused by both Read and Save.
        /// </summary>
        private static XmlSerializer serializer = new XmlSerializer(typeof(AppData));

        public static AppData appdata = new AppData();
        /// <summary>
        /// アプリ起動時に呼ぶ
        /// </summary>
        public static int Read()
        {
            //ファイルが存在していないか、ファイル読み込みで例外が発生した
            if (File.Exists(AppDataPath))
            {
                try
                {
                    var sr = new StreamReader(AppDataPath, new UTF8Encoding(false));
                    appdata = (AppData)serializer.Deserialize(sr);
                    sr.Close();
                }
                catch (Exception)
                {
                    // A failed load leaves the previous appdata in place and skips the debug flag
                    // update.
                    return CEM.FailDataLoad;
                }
            }
            else
            {
                return CEM.FailDataLoad;
            }
            MDB.DisplayDebug = appdata.IsDisplayDebug;
            return 0;
        }
        public static int Save()
        {
            try
            {
                COM.MakeFile(AppDataPath);
                // Overwrites the whole file as UTF-8 without a byte order mark, matching how Read
                // opens it.
                StreamWriter sw = new StreamWriter(AppDataPath, false, new UTF8Encoding(false));
                serializer.Serialize(sw, appdata);
                sw.Close();
            }
            catch (Exception)
            {
                return CEM.FailWriteData;
            }
            return 0;
        }
        /// <summary>
        /// Returns "ja" only when the culture name is exactly ja-JP; every other culture gets "en".
        /// </summary>
        private static string GetInitialeLanguage()
        {
            if (System.Globalization.CultureInfo.CurrentCulture.Name == "ja-JP")
            {
                return "ja";
            }
            return "en";
        }
        public class AppData
        {
            public string OldDataPath { get; set; }
            public bool IsDisplayDebug { get; set; }
            public string Lang { get; set; } = GetInitialeLanguage();
        }
    }


}
