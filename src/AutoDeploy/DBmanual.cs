/*
 * Holds the manual configuration data and writes it to or reads it from a file through
 * COM.DataSave and COM.DataLoad. ManualDLs is excluded from XML serialization, so Save copies it
 * into the parallel ManualDLKeys and ManualDLValues lists and Load rebuilds it from them. Before
 * saving, ConfShDL entries that no manual item refers to are removed.
 */
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;


namespace NetworkDesignAutomation.AutoDeploy
{
    /// <summary>
    /// manual db
    /// </summary>
    [Serializable]
    public class DBmanual : IBaseDB
    {
        /// <summary>
        /// outline
        /// </summary>
        public SortableBindingList<ItemsOutlineDL> OutlineDL { get; set; } = new SortableBindingList<ItemsOutlineDL>();
        /// <summary>
        /// manual
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, SortableBindingList<ItemsManualDL>> ManualDLs = new Dictionary<string, SortableBindingList<ItemsManualDL>>();
        /// <summary>
        /// Filled only by Save. Index i of ManualDLKeys names the list at index i of
        /// ManualDLValues, so both lists must stay the same length.
        /// </summary>
        public SortableBindingList<string> ManualDLKeys = new SortableBindingList<string>();
        public SortableBindingList<SortableBindingList<ItemsManualDL>> ManualDLValues = new SortableBindingList<SortableBindingList<ItemsManualDL>>();

        public List<ItemsConfShDL> ConfShDL { get; set; } = new List<ItemsConfShDL>();
        public List<ItemsTitleDL> TitleDL { get; set; } = new List<ItemsTitleDL>();
        public SortableBindingList<DataBase.ItemsHostDL> HostDL { get; set; } = new SortableBindingList<DataBase.ItemsHostDL>();

        /// <summary>
        /// construct
        /// </summary>
        public DBmanual() { }
        /// <summary>
        /// save
        /// </summary>
        new public int Save(string saveFile)
        {
            // Pruning runs first so that unreferenced ConfShDL entries are not written to the
            // file.
            GarbageCollect();

            ManualDLKeys.Clear();
            ManualDLValues.Clear();
            foreach (var pair in ManualDLs)
            {
                ManualDLKeys.Add(pair.Key);
                ManualDLValues.Add(pair.Value);
            }
            return COM.DataSave(this, saveFile);
        }
        /// <summary>
        /// Clear these data
        /// </summary>
        public void Clear()
        {
            OutlineDL.Clear();
            ManualDLs.Clear();
            ConfShDL.Clear();
            TitleDL.Clear();
            HostDL.Clear();
        }
        /// <summary>
        /// load data
        /// </summary>
        new public void Load(string saveFile)
        {
            // Clear runs before loading, so when DataLoad returns null this object is left empty
            // rather than holding its earlier data.
            Clear();
            DBmanual da = COM.DataLoad<DBmanual>(saveFile);
            if (da == null) return;
            // Dictionary.Add throws on a repeated key, so a saved file must not list the same key
            // twice.
            for (int i = 0; i < da.ManualDLKeys.Count; i++)
                ManualDLs.Add(da.ManualDLKeys[i], da.ManualDLValues[i]);
            OutlineDL = da.OutlineDL;
            ConfShDL = da.ConfShDL;
            TitleDL = da.TitleDL;
            HostDL = da.HostDL;
        }
        void GarbageCollect()
        {
            // Marks each ConfShDL item whose ID matches no ConfigID in any manual list. With IDs
            // "1" and "2" and manual items that refer only to "1", item "2" is marked TF.Del.
            foreach (var item in ConfShDL)
                if (!ManualDLs.Values.Any(c => c.Any(d => d.ConfigID == item.ID)))
                    item.Flag = TF.Del;
            // This also removes items that were already flagged TF.Del before the call.
            ConfShDL.RemoveAll(c => c.Flag == TF.Del);
        }
    }

    /// <summary>
    /// confiuration command show
    /// </summary>
    [Serializable]
    public class ItemsConfShDL : BaseItems
    {
        /// <summary>
        /// id
        /// </summary>
        public string ID { get; set; } = "";
        /// <summary>
        /// configration 
        /// </summary>
        public string ConfText { get; set; } = "";
        /// <summary>
        /// construct
        /// </summary>
        public ItemsConfShDL() { }
    }
    /// <summary>
    /// title
    /// </summary>
    [Serializable]
    public class ItemsTitleDL : BaseItems
    {
        /// <summary>
        /// date
        /// </summary>
        public string Date { get; set; } = "";
        /// <summary>
        /// name
        /// </summary>
        public string Name { get; set; } = "";
        /// <summary>
        /// construct
        /// </summary>
        public ItemsTitleDL() { }
    }
}
