namespace NetworkDesignAutomation.Common
{
    /// <summary>
    /// Names of the BaseItems control properties, used as column and property names.
    /// </summary>
    public static class Strings
    {
        public static string F { get; } = "Flag";
        public static string U { get; } = "Update";
    }
}
