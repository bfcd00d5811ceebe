/*
 * Stores the user-defined columns for each DataGridView name. Each column pairs the header text
 * shown to the user with one of the fixed internal names in DBnameList, which serves as the
 * column's data property name. Because those names come from a fixed list of five, one definition
 * can hold at most five columns with distinct internal names.
 */
using System.Collections.Generic;

namespace NetworkDesignAutomation.Property
{
    /// <summary>
    /// 列定義データクラス
    /// </summary>
    [System.Serializable]
    public class CScolumnDefine
    {
        /// <summary>
        /// <see cref="System.Windows.Forms.DataGridView.Name"/> 
        /// </summary>
        public string DGVname;
        /// <summary>
        /// 列定義リスト
        /// </summary>
        public List<ColInfo> columns = new List<ColInfo>();
        public CScolumnDefine(string DGVname)
        {
            this.DGVname = DGVname;
        }

        /// <summary>
        /// The parameterless constructors here and in ColInfo let serializers that require one,
        /// such as XmlSerializer, create an instance before filling its public fields.
        /// </summary>
        public CScolumnDefine()
        {
        }

        /// <summary>
        /// DataTableまたは<typeparamref name="SortableBindingList{T}"/>
        /// の列名に固定で使用する名前のリスト
        /// </summary>
        public static List<string> DBnameList = new List<string>
        {
            "U1",
            "U2",
            "U3",
            "U4",
            "U5"
        };
        /// <summary>
        /// CScolumnDefine内に格納する列情報
        /// </summary>
        [System.Serializable]
        public class ColInfo
        {
            /// <summary>
            /// 列情報欄に表示する列名
            /// </summary>
            public string text;
            /// <summary>
            /// DataTableまたは<typeparamref name="SortableBindingList{T}"/>
            /// の列名に固定で使用する名前
            /// </summary>
            public string name;
            public ColInfo(string text, string name)
            {
                this.name = name;
                this.text = text;
            }

            public ColInfo()
            {
            }
        }
    }


}
