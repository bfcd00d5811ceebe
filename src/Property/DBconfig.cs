/*
 * Holds two bindable lists, cable line definitions and object definitions, which are saved
 * together as one file or emptied together. Save returns CEM.FailWriteData when saveFile.Null()
 * holds. Otherwise it hands the whole object to COM.DataSave and returns that result.
 */
using System.Xml.Serialization;
using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
namespace NetworkDesignAutomation.Property
{
    /// <summary>
    /// 接続関係（線種、その他）
    /// </summary>
    [System.Serializable]
    public class DBconfig : IBaseDB
    {

        public SortableBindingList<ItemsCableDL> CableDL { get; set; }
            = new SortableBindingList<ItemsCableDL>();
        public SortableBindingList<ItemsObjectDL> ObjDL { get; set; }
            = new SortableBindingList<ItemsObjectDL>();

        public DBconfig()
        {
        }

        public int Save(string saveFile)
        {
            if (saveFile.Null())
            {
                return CEM.FailWriteData;
            }
            return COM.DataSave(this, saveFile);
        }
        /// <summary>
        /// すべてのDLを初期化
        /// </summary>
        public void Clear()
        {
            this.CableDL.Clear();
            this.ObjDL.Clear();
        }
    }


}
