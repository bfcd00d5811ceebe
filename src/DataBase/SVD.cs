/*
 * Shared defaults for new item sizes, small-item sizes, noise, line weight and colour.
 */
using System.Drawing;
using NetworkDesignAutomation.Property;

namespace NetworkDesignAutomation.DataBase
{
    public static class SVD
    {
        //ITEMワイヤ・ビルネットのキャンパス上でのサイズに関わらず
        //作成されるItemのサイズの初期値
        public static readonly int INI_OBJ_WIDTH = 80;
        public static readonly int INI_OBJ_HEIGHT = 50;

        public static readonly int INI_SMALL_OBJ_WIDTH = 25;
        public static readonly int INI_SMALL_OBJ_HEIGHT = 15;
        
        public static readonly int DEFAULT_NOISE = 5;
        public static readonly int DEFAULT_WEIGHT = 1;

        public static readonly Color DEFAULT_LINE_COLOR = Color.Black;

        #region "設定"
        /// <summary>
        /// Name used for summarized ports.
        /// </summary>
        public static readonly string SUMMARIZE_PORT_CROWN_NAME = "Sum";
        #endregion
    }
}
