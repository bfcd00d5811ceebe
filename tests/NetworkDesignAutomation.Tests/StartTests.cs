/*
 * Three UI tests open the main window with TestApp.Open and check its state afterwards. The first
 * checks that the window shows and that the object and cable palettes are filled. The second turns
 * environments on and then selects each canvas and table tab while flipping that setting, and
 * passes if no exception reached the program's handler. The third picks Japanese in the settings,
 * reopens the window to see translated menus, and restores English in a finally block.
 */
using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using Xunit;
using static NetworkDesignAutomation.Tests.TestApp;

namespace NetworkDesignAutomation.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithBaselinePalette()
        {
            using (var form = TestApp.Open())
            {
                Assert.True(form.Visible);
                Assert.NotEmpty(cfg.data.DB.ObjDL);
                Assert.NotEmpty(cfg.data.DB.CableDL);
            }
        }

        [Fact]
        public void CanvasTabsOpenAfterTheEnvironmentButtonNarrowedTheTabs()
        {
            using (var f = TestApp.Open())
            {
                var tabs = Get<TabControl>(f, "tabControl");
                // The settings panel is opened before the environment check box is set.
                Get<ToolStripItem>(f, "PropertyItem").PerformClick();
                Get<CheckBox>(f, "ChkUseEnv").Checked = true;
                foreach (var t in new[] { "HostTab", "PhyTab", "SIPhyTab", "IPTab", "SILogTab", "LogTab" })
                {
                    tabs.SelectedTab = Get<TabPage>(f, t);
                    // Lets the tab-change handlers run before the check box changes under them.
                    Application.DoEvents();
                    // The check starts true and flips after each tab, so environments are on for
                    // HostTab, SIPhyTab and SILogTab and off for PhyTab, IPTab and LogTab.
                    Get<CheckBox>(f, "ChkUseEnv").Checked ^= true;
                    Application.DoEvents();
                }
                Assert.False(WIN.CanCloseWithError); // no exception reached the program's handler
            }
        }

        [Fact]
        public void JapaneseChosenInSettingsShowsJapaneseAfterRestart()
        {
            using (var f = TestApp.Open())
            {
                Get<ToolStripItem>(f, "PropertyItem").PerformClick();
                Get<RadioButton>(f, "RadioJapan").Checked = true; // stores <Lang>ja</Lang>; applies on restart
            }
            // The language setting outlives the window, so finally saves English again; without it
            // every later test would start in Japanese.
            try
            {
                using (var f = TestApp.Open())
                {
                    Assert.Equal("ファイル(&F)", Get<ToolStripMenuItem>(f, "FileMenu").Text);
                    Assert.Equal("切り取り", Get<ToolStripMenuItem>(f, "TrimItem").Text); // Properties.Resources.Menu_Cut
                    Assert.Equal("速い", Get<ComboBox>(f, "ComboDisplaySpeed").Items[0]); // GLN.DISPLAY_FAST
                }
            }
            finally { CSappSetting.appdata.Lang = "en"; CSappSetting.Save(); }
        }
    }
}
