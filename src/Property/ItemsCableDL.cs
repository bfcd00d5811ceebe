/*
 * Describes one cable line type as a row of the cable list. Category1, Category2 and Speed
 * together give the displayed Text, alongside a colour, a line style, a weight and a stacking
 * setting. Each of the three parts goes through a validating setter that builds the combined line
 * type text with the new part and accepts it only when CFV.CheckIsValidText returns 0. A rejected
 * value is dropped silently and the old value stays. While SVM.IsInternalDoing is set, parts are
 * stored without validation.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;

namespace NetworkDesignAutomation.Property
{
    [System.Serializable]
    public class ItemsCableDL : BaseItems
    {
        /// <summary>
        /// <see cref="Category1"/>,<see cref="Category2"/>を
        /// 結合したもの
        /// 例　ETH+1GBASE-SFP
        /// </summary>
        public string Category
        {
            get
            {
                // The combined value is write-only: reading always gives an empty string, so the
                // parts must be read through Category1, Category2 or Text.
                return "";
            }
            set
            {
                SetCategory(value);
            }
        }
        private string _Category1 = "";
        public string Category1
        {
            get
            {
                return _Category1;
            }
            set
            {
                SetCategory1(value);
            }
        }
        private string _Category2 = "";
        public string Category2
        {
            get
            {
                return _Category2;
            }
            set
            {
                SetCategory2(value);
            }
        }
        private string _Speed = "";
        public string Speed
        {
            get
            {
                return _Speed;
            }
            set
            {
                SetSpeed(value);
            }
        }
        /// <summary>
        /// 重みをつけます
        /// 数字が大きいほど優先的に使用するようになります
        /// 同じ重みの場合ランダムです
        /// </summary>
        public string Weight { get; set; } = "1";
        /// <summary>
        /// DataGridViewCellに表示する色
        /// </summary>
        public int ColorSave { get; set; } = Color.Black.ToArgb();
        /// <summary>
        /// 線の色はセルの表示色とする
        /// </summary>
        public string LineStyleSave { get; set; } = GLN.Solid;
        /// <summary>
        /// Any LineStyleSave other than GLN.Dot, including unknown text, is drawn solid.
        /// </summary>
        public DashStyle LineStyle => GetLineStyle();
        /// <summary>
        /// セルの渡り管路情報の表示設定
        /// </summary>
        public int IsStack { get; set; }
        /// <summary>
        /// 表示される線のタイプと番号
        /// </summary>
        public string Text
        {
            get
            {
                return CCF.GetLineType(Category1, Category2, Speed);
            }
        }

        /// <summary>
        /// These are property names as strings; DpLineType names the combined Category property
        /// rather than either part.
        /// </summary>
        public static readonly string DpLineColor = "ColorSave";
        public static readonly string DpLineType = "Category";
        public static readonly string DpSpeed = "Speed";
        //============================
        //Setter用
        //============================
        private void SetCategory(string value)
        {
            // Category1 is assigned before Category2, so Category1 is validated against the old
            // Category2, and Category2 against whatever Category1 was accepted.
            var data = CCF.GetDividedLineType(value);
            string type = Category1 = data.Item1;
            type = Category2 = data.Item2;
        }
        private void SetCategory1(string value)
        {
            // In internal mode the value is stored, and the equality check below then returns, so
            // validation is skipped.
            if (SVM.IsInternalDoing)
            {
                _Category1 = value;
            }
            if (_Category1 == value)
            {
                return;
            }
            // Validation sees the candidate part combined with the other two current parts, not
            // the raw value alone.
            if (CFV.CheckIsValidText(CCF.GetLineType(value, Category2, Speed)) == 0)
            {
                _Category1 = value;
            }
        }
        private void SetCategory2(string value)
        {
            if (SVM.IsInternalDoing)
            {
                _Category2 = value;
            }
            if (_Category2 == value)
            {
                return;
            }
            if (CFV.CheckIsValidText(CCF.GetLineType(Category1, value, Speed)) == 0)
            {
                _Category2 = value;
            }
        }
        private void SetSpeed(string value)
        {
            if (SVM.IsInternalDoing)
            {
                _Speed = value;
            }
            if (_Speed == value)
            {
                return;
            }
            if (CFV.CheckIsValidText(CCF.GetLineType(Category1, Category2, value)) == 0)
            {
                _Speed = value;
            }
        }
        private DashStyle GetLineStyle()
        {
            if (LineStyleSave == GLN.Dot)
            {
                return DashStyle.Dot;
            }
            else
            {
                return DashStyle.Solid;
            }
        }
    }

}
