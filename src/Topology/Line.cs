namespace NetworkDesignAutomation.Topology
{
    /// <summary>
    /// A straight line from (x1, y1) to (x2, y2).
    /// </summary>
    public class Line
    {
        public float x1 { get; set; }
        public float y1 { get; set; }
        public float x2 { get; set; }
        public float y2 { get; set; }
    }
}
