/*
 * Holds shared string prefixes that name groups of topology objects and notes, plus one integer
 * route weight.
 */
namespace NetworkDesignAutomation.Topology {
    public static class GCN { //GroupCommonName

        //OBJECTS
        public static readonly string ALL = "__"; //옵션변경을 위한 key
        public static readonly string HOST = "__H_";//장비
        public static readonly string WAN = "__HW_";//_WAN
        public static readonly string WANG = "__HWG_";//WAN Group
        public static readonly string PORT = "__P_"; //포트
        public static readonly string LINE = "__C_"; //링크
        public static readonly string NETG = "__HNG_"; //네트워크 그룹
        public static readonly string ROUTE = "__CR_"; //경로
        public static readonly string CROWDED_PORT = "__PC_"; //혼잡한 포트
        /// <summary>
        /// These three values have no trailing underscore, unlike most keys here.
        /// </summary>
        public static readonly string NETL = "__L";
        public static readonly string NETR = "__R";
        public static readonly string NETN = "__N";
        public static readonly string UVLAN = "__UV_";
        public static readonly string TVLAN = "__TV_";
        public static readonly string CH = "__CH_";
        //NOTE
        public static readonly string ALL_NOTE = "__N_";
        public static readonly string NOTE_GROUP = "__N_G_";
        public static readonly string NOTE_BORDER = "__N_BORDER";
        public static readonly string NOTE_CH = "__N_CH_";
        public static readonly string NOTE_AV = "__N_AV_";
        public static readonly string NOTE_TV = "__N_TV_";
        public static readonly string NOTE_OBJ = "__N_OBJ_";
        public static readonly string NOTE_LINE = "__N_LINE_";
        public static readonly string NOTE_CH_TEXT = "__N_T_CH_";
        public static readonly string NOTE_AV_TEXT = "__N_T_AV_";
        public static readonly string NOTE_TV_TEXT = "__N_T_TV_";
        public static readonly string NOTE_OBJ_TEXT = "__N_T_OBJ_";
        public static readonly string NOTE_LINE_TEXT = "__N_T_LINE_";

        public static readonly string VIP = "__V_";

        //WEIGHT
        public static readonly int ROUTE_WEIGHT = 10;
    }
}
