/*
 * Defines fixed string keys in ScH and fixed integer limits in max, all static and set once at
 * type initialization.
 */
using System.Collections.Generic;

namespace NetworkDesignAutomation.Common
{
    public static class ScH
    {
        public static string DGVname { get; } = "HostDGV";
        public static string Name { get; } = "HostName";
        public static string Flag { get; } = "Flag";
        public static string Check { get; } = "Check";
        public static string type { get; } = "LoginType";
        public static string Free { get; } = "FreeName";
        public static string Mgmt { get; } = "MgmtIP";
        public static string Filter { get; } = "Filter";
        public static string ObjT { get; } = "ObjType";
        public static string Cnt { get; } = "Count";
        /// <summary>
        /// Static initializers run in textual order, so Name is already set and the list starts as
        /// { "HostName" }; moving this line above Name would put null in it. The list is a public
        /// mutable field.
        /// </summary>
        public static List<string> NeedFill = new List<string>(new string[] { Name });
    }
    public class max
    {
        static public int Port { get; } = 10;
        static public int VR { get; } = 10;
        static public int colMax { get; } = 5;
        static public int host { get; } = 15;
        static public int AVlan { get; } = 4;
        static public int Channel { get; } = 4;
        static public int FreeName { get; } = 20;
        static public int ObjType { get; } = 5;
        static public int VlanNum { get; } = 4096;

        public readonly static int loginType = 10;
        public readonly static int SI = 25;

        
    }


}
