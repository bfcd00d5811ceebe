/*
 * Pairs a host name with a stack ID.
 */
namespace NetworkDesignAutomation.Outline
{
    public class DataStackHost
    {
        public string HostName { get; set; }
        public int StackID { get; set; }

        public DataStackHost()
        {
        }
    }
}
