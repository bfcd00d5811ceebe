/*
 * Holds process-wide state as static members: the main form, a Mono runtime check, per-user and
 * shared data directories, Office interop application handles with flags for whether each program
 * is installed, and several session flags.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Xml.XPath;
using System.Management;

using CommonClass;
using Microsoft.Office.Interop.Visio;
using Renci.SshNet;

namespace NetworkDesignAutomation
{
    public static class WIN
    {
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public static Form main { get; set; } = null;
        /// <summary>True under Mono, whose WinForms needs the workarounds that read this.</summary>
        public static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;
        /// <summary>
        /// Recomputed on every read, not cached, and always ends with a backslash.
        /// </summary>
        public static string AppDir { get { return GetAppDir(); } }
        public static string CommonAppDir { get { return GetCommonAppDir(); } }
        /// <summary>
        /// A base directory containing "Program Files" (a case-sensitive check) sends data to a
        /// subfolder of the roaming per-user application data folder; otherwise the application's
        /// own directory is used, with a backslash appended when missing, e.g. "C:\Tools\App"
        /// becomes "C:\Tools\App\".
        /// </summary>
        private static string GetAppDir()
        {
            if (AppDomain.CurrentDomain.BaseDirectory.Contains("Program Files"))
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Obratix\NetEngineer\";
            }
            else if (AppDomain.CurrentDomain.BaseDirectory.EndsWith("\\"))
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }
            else
            {
                return AppDomain.CurrentDomain.BaseDirectory + "\\";
            }
        }

        /// <summary>
        /// Same rule as GetAppDir but uses the machine-wide common application data folder, so both
        /// directories are identical when running outside Program Files.
        /// </summary>
        private static string GetCommonAppDir()
        {
            if (AppDomain.CurrentDomain.BaseDirectory.Contains("Program Files"))
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Obratix\NetEngineer\";
            }
            else if (AppDomain.CurrentDomain.BaseDirectory.EndsWith("\\"))
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }
            else
            {
                return AppDomain.CurrentDomain.BaseDirectory + "\\";
            }
        }
        /// <summary>
        /// Each handle starts null; the Installed flags below start true.
        /// </summary>
        public static Excel.Application ExcelApp { get; set; } = null;
        public static InvisibleApp VisioApp { get; set; } = null;
        public static Microsoft.Office.Interop.PowerPoint.Application PptApp { get; set; } = null;
        public static bool VisioInstalled { get; set; } = true;
        public static bool ExcelInstalled { get; set; } = true;
        public static bool PPTInstalled { get; set; } = true;

        public static bool ReadOnly { get; set; } = false;
        public static bool CellErrored { get; set; } = false;
        public static bool AppChekking { get; set; } = false;
        public static bool IsSearching { get; set; } = false;
        public static bool CanCloseWithError { get; set; } = false;
    }
}
