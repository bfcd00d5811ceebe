namespace NetworkDesignAutomation.AutoDeploy
{
    /// <summary>
    /// Values of cfg.data.NoStopWay: 0 asks before every row, 1 asks once per outline step, and
    /// StopForce runs all outline steps without asking and without the end message.
    /// </summary>
    public static class NoStopWay
    {
        public static readonly int StopForce = 2;
    }
}
