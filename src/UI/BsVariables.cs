/*
 * Holds UI state in static members that every caller shares: DCB keeps the row lists behind the
 * data grids and the added-host tab, and FCB tracks the one item being edited. DCB.Clear empties
 * all three lists at once.
 */
using System.Collections.Generic;

using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// 各種コンテロール
    /// </summary>
    static public class DCB
    {
        static public void Clear()
        {
            //各コントロールのリセット
            Hosts.Clear();
            Ports.Clear();
            AddedHosts.Clear(); //追加ﾎｽﾄ
        }

        /// <summary>
        /// DataGridView用のオブジェクトリスト
        /// </summary>
        static public List<BsItemsObject> Hosts = new List<BsItemsObject>();
        /// <summary>
        /// DataGridView用のﾗｲﾝﾘｽﾄ
        /// </summary>
        static public List<BsItemsLine> Ports = new List<BsItemsLine>();
        /// <summary>
        /// ﾎｽﾄ追加ﾀﾌﾞ用のオブジェクトリスト
        /// </summary>
        static public List<BsItemsObject> AddedHosts = new List<BsItemsObject>();
    }

    /// <summary>
    /// 編集用
    /// </summary>
    static public class FCB
    {
        static BsItemsObject _obj;
        static BsItemsLine _line;
        /// <summary>
        /// オブジェクト編集
        /// </summary>
        static public BsItemsObject Obj
        {
            get => _obj;
            set
            {
                // Setting an object drops any line being edited, so Obj and Line are never both
                // non-null; assigning null to either clears both.
                _line = null;
                _obj = value;
            }
        }
        /// <summary>
        /// ライン編集
        /// </summary>
        static public BsItemsLine Line
        {
            get => _line;
            set
            {
                // Mirrors the Obj setter, which keeps the two edit targets mutually exclusive.
                _obj = null;
                _line = value;
            }
        }
    }
}
