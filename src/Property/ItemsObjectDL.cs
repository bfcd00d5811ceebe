/*
 * Describes one object type as a row of the object list: its type name, cell background and text
 * colours as ARGB integers, a corner setting, a grouping number and an L1 device flag. ObjType and
 * Corner go through setters with three cases. While SVM.IsInternalDoing is set, they store the
 * value directly. When the value's Null() check holds, they store an empty string. Otherwise they
 * keep the new value only when the CFV check returns 0, and leave the old one in place if not.
 */
using System.Drawing;
using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;
namespace NetworkDesignAutomation.Property
{
    /// <summary>
    /// <see cref="DatabaseConfigurationForm"/>のObjDL
    /// </summary>
    [System.Serializable]
    public class ItemsObjectDL : BaseItems
    {
        public static readonly string DpObjColor = "ObjColorSave";
        public static readonly string DpFontColor = "FontColorSave";
        public static readonly string DpCorner = "Corner";
        public static readonly string DpObjType = "ObjType";
        /// <summary>
        /// OBJのタイプ とは、図形やそのほかの設定で利用する
        /// デバイス管理、総務用などのタイプを決めるもの
        /// </summary>
        private string _ObjType = "";
        public string ObjType
        {
            get
            {
                return _ObjType;
            }
            set
            {
                SetObjType(value);
            }
        }
        /// <summary>
        /// セルの背景色をグローバルOBJとかで分けるためのもの
        /// </summary>
        public int ObjColorSave { get; set; } = Color.LightGray.ToArgb();
        /// <summary>
        /// 同上 文字の色
        /// </summary>
        public int FontColorSave { get; set; } = Color.Black.ToArgb();
        /// <summary>
        /// Cornerを書く位置
        /// </summary>
        private string _Corner = "";
        public string Corner
        {
            get
            {
                return _Corner;
            }
            set
            {
                SetCorner(value);
            }
        }
        /// <summary>
        /// 管路の敷設順序を変えるとかで使用する
        /// と思ったけどやってないです
        /// </summary>
        public int Grouping { get; set; }
        public bool IsL1Device { get; set; }
        private void SetObjType(string value)
        {
            if (SVM.IsInternalDoing)
            {
                _ObjType = value;
                return;
            }
            if (value.Null())
            {
                _ObjType = "";
                return;
            }
            // Unlike the cable setters, there is no equality shortcut, so setting the same value
            // again is checked again; the current type is passed alongside the candidate.
            if (CFV.CheckIsValidObjTypeInObjDL(value, _ObjType) == 0)
            {
                _ObjType = value;
            }
        }
        private void SetCorner(string value)
        {
            if (SVM.IsInternalDoing)
            {
                _Corner = value;
                return;
            }
            if (value.Null())
            {
                _Corner = "";
                return;
            }
            // Corner is checked against the current _ObjType, so when both change, ObjType must be
            // set first for Corner to be validated against the new type.
            if (CFV.CheckIsValidCorner(value, _ObjType) == 0)
            {
                _Corner = value;
            }
        }
    }

}
