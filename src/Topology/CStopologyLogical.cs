/*
 * Builds the logical topology. It passes "L" and si to the base, then creates the host list from
 * the VRF and IP tables and the group list from that host list.
 */
using CommonClass;
using NetworkDesignAutomation.DataBase;
using System.Collections.Generic;

namespace NetworkDesignAutomation.Topology
{
    public class CStopologyLogical : CStopology
    {
        private List<ItemsIPDL> IPDB;
        private List<ItemsVRF> VRFDL;
        public CStopologyLogical(List<ItemsIPDL> IPDB, List<ItemsVRF> HostDB, ItemsSI si):base("L",si)
        {
            this.IPDB = IPDB;
            VRFDL = HostDB;
            HostList = new CShostListLogical(VRFDL,IPDB);
            GroupList = new CSgroupList(HostList);
        }
    }
}
