/*
 * Holds the state shared between the sheet selection screen and SheetSelectFunc: the topology
 * kind, the screen's controls and the item list bound to the grid.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Property;

namespace NetworkDesignAutomation.Topology.SelectSheet
{
    /// <summary>
    /// SheetSelectFunc compares topoType with "P" and "L" and replaces DL from the database;
    /// HintList starts as an empty list rather than null.
    /// </summary>
    public class SheetSelectData
    {
        //トポロジ種別
        public string topoType { get; set; }

        //UIのタイトル名
        public TextBox FileSelectText { get; set; }

        //空シートDGV
        public DataGridView SheetDGV { get; set; }

        //DGV用のバインディングソース
        public BindingSource SheetBS { get; set; }

        //シート名未入力エラー一覧
        public List<string> HintList { get; internal set; } = new List<string>();

        //DGVのデータ
        public SortableBindingList<ItemsSI> DL { get; set; }
    }
}
