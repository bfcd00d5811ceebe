namespace NetworkDesignAutomation.RemoteLogin
{
    public static class CESubscriber
    {
        /// <summary>
        /// How a device is reached; stored as int in DBremote's type table and in TelnetData.
        /// </summary>
        public enum ConnectType
        {
            Telnet = 1,
            SecureShell = 2,
            Serial = 3,
        }

        /// <summary>
        /// cfg.data.StopWay when sending configuration lines: Stop asks before every line,
        /// SmartStop asks only when the device answered with more than the echo and prompt.
        /// </summary>
        public enum SendConfCommand
        {
            Stop = 0,
            SmartStop = 1,
        }

        /// <summary>
        /// ItemsHostDL.Check of a host selected for remote login.
        /// </summary>
        public enum CheckStatus
        {
            Check = 1,
        }
    }

    /// <summary>
    /// The Telnet/SSH choice of the login settings, same values as CESubscriber.ConnectType.
    /// </summary>
    public enum FW
    {
        Telnet = (int)CESubscriber.ConnectType.Telnet,
        Ssh = (int)CESubscriber.ConnectType.SecureShell,
    }

    /// <summary>
    /// The SSH value of the stored connect type, same as CESubscriber.ConnectType.SecureShell.
    /// </summary>
    public enum RM
    {
        SSH2 = (int)CESubscriber.ConnectType.SecureShell,
    }
}
