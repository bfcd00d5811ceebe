using System.Linq;
using System.Windows.Forms;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using Xunit;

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
    }
}
