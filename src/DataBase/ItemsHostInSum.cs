/*
 * Holds a per-host summary record: host name, free name, topology type and a summarize identifier,
 * added to BaseItems.
 */
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.UI;
using CommonClass;

namespace NetworkDesignAutomation.DataBase
{
    public class ItemsHostinSum : BaseItems
    {
        public string HostName { get; set; }
        public string FreeName { get; set; }
        public int TopologyType { get; set; }

        public string SummarizeID { get; set; }
    }
}
