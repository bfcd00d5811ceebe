using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.UI
{
    public static class CsEnum
    {
        /// <summary>
        /// OK is the no-error result of a check; ID_0 is the ID of the fixed default item.
        /// </summary>
        public enum Fixed
        {
            OK = 0,
            ID_0 = 0,
        }

        /// <summary>
        /// Row limits of a table.
        /// </summary>
        public enum Limit
        {
            Total99 = 99,
            Total100 = 100,
        }
    }

    /// <summary>
    /// ItemsPortDL.LineState of a link as created; Normal is the drawn link.
    /// </summary>
    public enum eLineState
    {
        Normal = (int)PropLineState.Using,
    }

    /// <summary>
    /// ItemsHostinSum.TopologyType.
    /// </summary>
    public enum eTopologyType
    {
        Star = 0,
    }
}
