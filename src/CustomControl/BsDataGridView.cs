/*
 * Abstract base for grid views that show and edit tabular data: each subclass supplies its own
 * initialization, unsaved-change check, trim, copy, paste, Excel export and import, reverse uplink
 * and error-row removal. The three IL properties are not stored; each access looks up the column
 * index again through GetIndex with a fixed column name.
 */
using ClosedXML.Excel;
using System.Windows.Forms;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Base;

namespace NetworkDesignAutomation.CustomControl
{
    //DataGridViewを使って表示するUIをサポートするための
    //ベースクラス
    public abstract class BsDataGridView : DataGridView
    {
        /// <summary>
        /// Public field defaulting to false; subclasses or callers set it to enable filtering.
        /// </summary>
        public bool CanUseFilter = false;

        //初期化する
        public abstract void Initialize();

        //現在表示中のデータが未保存の変更分を持たない状態であるか
        //持たない場合はTrue
        //持っている場合はFalse
        public abstract bool CheckIsNotChangedData(UI.DBnetData currentDB);
        /// <summary>
        /// Overload of the same check for a DBmanual source.
        /// </summary>
        public abstract bool CheckIsNotChangedData(DBmanual currentDB);

        //トリムを行う際の挙動を指定する
        public abstract void ActionTrim();
        //コピー　返り値はコピーしたセル数
        public abstract int ActionCopy();
        //ペースト処理
        public abstract void ActionPaste();

        //専用タブのデータをエクスポートする
        public abstract void Export(XLWorkbook wb, string sheetName, bool hasData);
        //専用タブのデータをインポートする
        public abstract void Import(XLWorkbook wb, string tabName);
        //専用タブのデータを更新インポートする
        public abstract void ImportDiff(XLWorkbook wb, string tabName);

        //逆アップリンク
        public abstract void ActionUpCopyPaste();

        //専用タブであるかを判定するための添え字
        public int ILflag => this.GetIndex(GLN.F);

        //専用タブであるかを判定するための添え字
        public int ILupdate => this.GetIndex(GLN.U);

        //専用タブであるかを判定するための添え字
        public int ILfilter => this.GetIndex(ScH.Filter);

        //設定すべきIL値を指定する
        protected abstract void SetIL();

        /// <summary>
        /// Each subclass defines which rows count as erroneous and how they are removed.
        /// </summary>
        public abstract void DeleteErrData();
    }
}
