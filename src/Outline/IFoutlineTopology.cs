namespace NetworkDesignAutomation.Outline
{
    /// <summary>
    /// Marks the topology builders used for the outline diagrams.
    /// </summary>
    internal interface IFoutlineTopology
    {
    }
}
