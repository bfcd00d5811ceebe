namespace NetworkDesignAutomation.DataBase
{
    /// <summary>
    /// The canvas an object is drawn on, as passed to DefinePen.
    /// </summary>
    public enum CanvasState
    {
        Normal = 0,
        Simple = 1,
        Vlan = 2,
        Rack = 3,
    }

    /// <summary>
    /// ItemsPortDL.LineState: Using is the link that is drawn; its reverse pair holds 2.
    /// </summary>
    public enum PropLineState
    {
        Using = 1,
    }

    /// <summary>
    /// Which end of a link a port size is asked for.
    /// </summary>
    public enum PropEndType
    {
        SrcPort = 1,
        DstPort = 2,
    }
}
