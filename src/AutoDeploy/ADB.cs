using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;

namespace NetworkDesignAutomation.AutoDeploy
{
    /// <summary>
    /// Application-wide state. DB starts as an empty DBmanual, so it is never null unless replaced.
    /// </summary>
    public static class ADB
    {
        /// <summary>
        /// SettingTab
        /// </summary>
        public static CcTabPage SettingTab { get; set; }
        /// <summary>
        /// manual db instance
        /// </summary>
        public static DBmanual DB { get; set; } = new DBmanual();
        /// <summary>
        /// load maching or dose not machine with this application setting
        /// </summary>
        public static bool IsLoading { get; set; } = false;
    }
}
