/*
 * Defines a tab page type that adds only an empty constructor to CcTabPage.
 */
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.UI
{
    public class SpPortsTab : CcTabPage
    {
        public SpPortsTab()
        {
        }
    }
}
