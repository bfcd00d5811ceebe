/*
 * Defines integer code constants in TF and FF, and DGVinfo maps several TF codes, plus the bare
 * codes 4 and 6, to message strings from the resources; ErrList keeps some of those codes as
 * strings.
 */
using NetworkDesignAutomation.Properties;
using System.Collections.Generic;

namespace NetworkDesignAutomation.Common
{
    public static class TF
    {
        //normal
        public static readonly int Normal = 0;

        public static readonly int NotUnique = 1;
        public static readonly int Invalid = 2;
        public static readonly int NotVacant = 3;
        public static readonly int NoVlan = 21;
        public static readonly int ErrLogin = 22;
        public static readonly int Network = 94;

        public static readonly int ReadOnly = 97;
        public static readonly int Del = 99;
        public static readonly int Trim = 98;
        public static readonly int Critical = 20;
        public static readonly int Clear = 80;

        // Not hint keys. False and Action are Filter/Update values (Update 1 = changed); NoDel
        // marks a row that is kept, the same as Normal.
        public static readonly int False = 0;
        public static readonly int Action = 1;
        public static readonly int NoDel = 0;
    }
    public static class FF
    {
        //normal
        public static readonly int Normal = 0;
        public static readonly int Filterd = 1;
        public static readonly int Nodisplay = 2;
        public static readonly int Group = 3;
    }



    public static class DGVinfo
    {
        /// <summary>
        /// Holds the string forms of 1, 2, 3, 4, 6 and 99; codes 21, 22, 94, 97 and 98 have hint
        /// entries but are not listed here.
        /// </summary>
        public static List<string> ErrList = new List<string>() {"1","2","3","4","6","99"};
        /// <summary>
        /// Codes 4 and 6 have no TF name, while 6, Trim and Del map to empty strings, and Critical
        /// (20) and Clear (80) have no entry; a duplicate key would make this initializer throw on
        /// first use of DGVinfo.
        /// </summary>
        public static Dictionary<int, string> hint = new Dictionary<int, string>()
        {
            {TF.NotUnique, Resources.Table_NotUnique },
            {TF.Invalid, Resources.Table_Invalid },
            {TF.NotVacant, Resources.Table_NeedValue },

            {4, Resources.Table_VIPError },
            {TF.ErrLogin, Resources.Table_NoLoginInfo },
            {TF.Network, Resources.Table_Network },
            {6, "" },

            {TF.NoVlan, Resources.Table_VlanMissing },
            {TF.ReadOnly, Resources.Table_Readonly },
            {TF.Trim, "" },
            {TF.Del, "" },




        };

    }
}
