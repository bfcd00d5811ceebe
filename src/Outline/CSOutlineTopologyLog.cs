/*
 * Builds the outline's logical topology. The base is built from the IP and VRF lists, and its host
 * list is exposed.
 */
namespace NetworkDesignAutomation.Outline
{
    using CommonClass;
    using System.Collections.Generic;
    using System.Linq;
    //
    using NetworkDesignAutomation.DataBase;
    using NetworkDesignAutomation.Topology;

    internal class CSOutlineTopologyLog : CStopologyLogical, IFoutlineTopology
    {
        public CShostList HostList { get; set; }

        public CSOutlineTopologyLog(List<ItemsIPDL> IPDB, List<ItemsVRF> HostDB) : base(IPDB, HostDB, null)
        {
            HostList = base.HostList;
        }

        public int MakeHostListForTopology()
        {
            int ret = 0;

            DefineObjectVirticalPlace();
            DefineObjectSidePlace();
            // ToList forces the lazy Select to run. Each host's vPlace and then sPlace rise by one
            // after the Define calls, e.g. 0 becomes 1.
            HostList.list.Select(c => c.vPlace = c.vPlace + 1).ToList();
            HostList.list.Select(c => c.sPlace = c.sPlace + 1).ToList();

            return ret;
        }
    }
}
