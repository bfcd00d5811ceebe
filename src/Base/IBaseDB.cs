namespace NetworkDesignAutomation.Base
{
    /// <summary>
    /// A data set that can be saved to a file; Save returns 0 on success, otherwise an error code.
    /// </summary>
    public interface IBaseDB
    {
        int Save(string file);
    }
}
