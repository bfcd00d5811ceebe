namespace NetworkDesignAutomation.Common.Search
{
    /// <summary>
    /// Marks the classes that carry out a search.
    /// </summary>
    interface IFunc
    {
    }
}
