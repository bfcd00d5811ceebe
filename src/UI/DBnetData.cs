/*
 * Holds the network design model edited in the grids and saves it as one file. Plain lists of
 * hosts, ports, IPs, segments, LIs, devices, racks, VLANs and routing entries are stored directly.
 * The per-host and per-segment dictionaries are XML-ignored and carried through parallel key and
 * value lists instead. Save first prunes entries that no longer point at a live LI or small item,
 * then flattens the dictionaries and writes the object. Load reads a copy, clears this instance,
 * rebuilds the dictionaries and adopts the copy's lists. If the saved UI language differs from the
 * current one, default names here and in the login and manual files on disk are switched to the
 * current language.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.AutoDeploy;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.RemoteLogin;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Base;


namespace NetworkDesignAutomation.UI
{
  [Serializable]
  public partial class DBnetData : IBaseDB
  {
    // ホスト情報グリッド
    public SortableBindingList<ItemsHostDL> HostDL { get; set; } = new SortableBindingList<ItemsHostDL>();
    // ポート情報グリッド (用途の為の情報もあり)
    public SortableBindingList<ItemsPortDL> PortDL { get; set; } = new SortableBindingList<ItemsPortDL>();
    // IP情報グリッド
    public SortableBindingList<ItemsIPDL> IPDL { get; set; } = new SortableBindingList<ItemsIPDL>();
    // セグメント情報グリッド
    public SortableBindingList<ItemsSegDL> SegDL { get; set; } = new SortableBindingList<ItemsSegDL>();
    // L3情報グリッド
    public SortableBindingList<ItemsLI> LIDL { get; set; } = new SortableBindingList<ItemsLI>();
    // Device情報グリッド
    public SortableBindingList<ItemsDevice> DeviceDL { get; set; } = new SortableBindingList<ItemsDevice>();
    // Rack情報グリッド
    public SortableBindingList<ItemsRack> RackDL { get; set; } = new SortableBindingList<ItemsRack>();
    // Vlansグリッド
    public SortableBindingList<ItemsVlan> VlanDL { get; set; } = new SortableBindingList<ItemsVlan>();
    // Routingグリッド
    public SortableBindingList<ItemsRouting> RoutingDL { get; set; } = new SortableBindingList<ItemsRouting>();

    /// <summary>
    /// Built from HostVRFDic on every read, so each read returns a new list; adding to or removing
    /// from it does not change HostVRFDic.
    /// </summary>
    [XmlIgnore]
    public List<ItemsVRF> VRFDL
    {
      get
      {
        return GetVrfDL();
      }
    }
    /// <summary>
    /// VRFs of every host, followed by only the visible segments; also rebuilt on each read.
    /// </summary>
    [XmlIgnore]
    public List<BsItemsObject> VrfSegDL
    {
      get
      {
        return GetVrfSegDL();
      }
    }
    /// <summary>
    /// Reading this can add an entry to SiDic, because GetSIDL creates a missing list on demand.
    /// </summary>
    [XmlIgnore]
    public SortableBindingList<ItemsSI> SIDL
    {
      get
      {
        return GetSIDL();
      }
    }
    /// <summary>
    /// Small items of the current LI in the physical view, keyed by the LI's ID; LogSiDL below uses
    /// the same ID plus 100.
    /// </summary>
    [XmlIgnore]
    public SortableBindingList<ItemsSI> PhySiDL
    {
      get
      {
        return GetPhySiDL();
      }
    }
    [XmlIgnore]
    public SortableBindingList<ItemsSI> LogSiDL
    {
      get
      {
        return GetLogSiDL();
      }
    }
    /// <summary>
    /// Chooses between those two keys by the current topology type, so SIDL follows whichever view
    /// is active.
    /// </summary>
    [XmlIgnore]
    private int SiKey
    {
      get
      {
        return GetSiKey();
      }
    }
    /// <summary>
    /// Depends on SVM.TopologyType at read time, so reads taken before and after a topology change
    /// can return different kinds of objects.
    /// </summary>
    [XmlIgnore]
    public List<BsItemsObject> ObjectList
    {
      get
      {
        return GetObjectList();
      }
    }
    [XmlIgnore]
    public List<BsItemsLine> LineList
    {
      get
      {
        return GetLineList();
      }
    }

    // 接続情報グリッド
    [XmlIgnore]
    public SortableBindingList<ItemsLiRelateDL> LiRelateDL { get; set; } = new SortableBindingList<ItemsLiRelateDL>();
    // ポートホストディクショナリ
    [XmlIgnore]
    public Dictionary<int, SortableBindingList<ItemsPorts>> HostPortDic { get; set; } = new Dictionary<int, SortableBindingList<ItemsPorts>>();
    /// <summary>
    /// Keys[i] pairs with Vals[i]. These public lists are what the file stores for HostPortDic;
    /// SaveDic fills them and Load reads them back, so both lists must keep the same length and
    /// order.
    /// </summary>
    public List<int> HostPortDicKeys = new List<int>();
    public List<SortableBindingList<ItemsPorts>> HostPortDicVals = new List<SortableBindingList<ItemsPorts>>();
    // HosとVRF、Segディクショナリ
    [XmlIgnore]
    public Dictionary<int, SortableBindingList<ItemsVRF>> HostVRFDic { get; set; } = new Dictionary<int, SortableBindingList<ItemsVRF>>();
    /// <summary>
    /// Same key and value pairing, for HostVRFDic.
    /// </summary>
    public List<int> HostVRFDicKeys = new List<int>();
    public List<SortableBindingList<ItemsVRF>> HostVRFDicVals = new List<SortableBindingList<ItemsVRF>>();
    // SegとIPディクショナリ
    [XmlIgnore]
    public Dictionary<int, SortableBindingList<ItemsIPAddrDL>> SegIpDic { get; set; } = new Dictionary<int, SortableBindingList<ItemsIPAddrDL>>();
    /// <summary>
    /// Same pairing for SegIpDic; the v6 and small-item lists below follow it too.
    /// </summary>
    public List<int> SegIpDicKeys = new List<int>();
    public List<SortableBindingList<ItemsIPAddrDL>> SegIpDicVals = new List<SortableBindingList<ItemsIPAddrDL>>();
    // SegとIPv6ディクショナリ
    [XmlIgnore]
    public Dictionary<int, SortableBindingList<Itemsv6IPAddrDL>> v6SegIpDic { get; set; } = new Dictionary<int, SortableBindingList<Itemsv6IPAddrDL>>();
    public List<int> v6SegIpDicKeys = new List<int>();
    public List<SortableBindingList<Itemsv6IPAddrDL>> v6SegIpDicVals = new List<SortableBindingList<Itemsv6IPAddrDL>>();
    // 小項目ディクショナリ
    [XmlIgnore]
    public Dictionary<int, SortableBindingList<ItemsSI>> SiDic { get; set; } = new Dictionary<int, SortableBindingList<ItemsSI>>();
    public List<int> SiDicKeys = new List<int>();
    public List<SortableBindingList<ItemsSI>> SiDicVals = new List<SortableBindingList<ItemsSI>>();
    // 前回言語情報
    public string PreviousLang { get; set; } = Thread.CurrentThread.CurrentUICulture.ToString();


    // コンストラクタ
    public DBnetData()
    {
    }


    // 保存
    public int Save(string saveFile)
    {
      // Pruning must run before SaveDic, because SaveDic keeps dictionary entries only for hosts
      // and segments still in HostDL and SegDL after pruning.
      GarbageCollect();
      // Rebuilds the parallel lists from the dictionaries; without this the file would hold
      // whatever the lists contained after the last save or load.
      SaveDic();
      return COM.DataSave(this, saveFile);
    }

    // クリア
    public void Clear()
    {
      // Each collection is emptied in place rather than replaced; RoutingDL alone gets a new list
      // holding the default protocols.
      if (HostDL != null) { HostDL.Clear(); }
      if (PortDL != null) { PortDL.Clear(); }
      if (IPDL != null) { IPDL.Clear(); }
      if (HostPortDic != null) { HostPortDic.Clear(); }
      if (SegDL != null) { SegDL.Clear(); }
      if (HostVRFDic != null) { HostVRFDic.Clear(); }
      if (VlanDL != null) { VlanDL.Clear(); }
      if (SegIpDic != null) { SegIpDic.Clear(); }
      if (v6SegIpDic != null) { v6SegIpDic.Clear(); }
      if (SiDic != null) { SiDic.Clear(); }
      if (DeviceDL != null) { DeviceDL.Clear(); }
      if (RackDL != null) { RackDL.Clear(); }
      RoutingDL = DefaultRoutingDL();
      PreviousLang = Thread.CurrentThread.CurrentUICulture.ToString();

      // Leaves LIDL with exactly one entry, the default LI with ID 0.
      if (LIDL != null)
      {
        LIDL.Clear();
        LIDL.Add(new ItemsLI { ID = 0, LargeItem = GLN.DEFAULT_LI });
      }
      CDF.Clear();
    }

    // ロード
    public void Load(string saveFile)
    {
      // Reads into a separate object first; if the read returns null, the current data is left
      // untouched.
      var tmp = COM.DataLoad<DBnetData>(saveFile);
      if (tmp == null) { return; }
      // Clear runs only after a successful read and also empties the dictionaries, so the Add
      // calls below start from empty maps; a key repeated within the file would make Add throw.
      Clear();
      for (var i = 0; i < tmp.HostPortDicKeys.Count; i++)
      {
        // Repairs host ports filed under the wrong key: a list stored under key 5 holding a port
        // with MyHostID 7 has that 7 reset to 5. The message appears only when MDB.DebugFlag is
        // set.
        if(tmp.HostPortDicVals[i].Any(c => c.MyHostID != tmp.HostPortDicKeys[i]))
        {
          if (MDB.DebugFlag) { MessageBox.Show("HostPortDic has error"); }
          tmp.HostPortDicVals[i].ForEach(c=> c.MyHostID = tmp.HostPortDicKeys[i]);
        }
        HostPortDic.Add(tmp.HostPortDicKeys[i], tmp.HostPortDicVals[i]);
      }
      
      for (var i = 0; i < tmp.HostVRFDicKeys.Count; i++) { HostVRFDic.Add(tmp.HostVRFDicKeys[i], tmp.HostVRFDicVals[i]); }
      for (var i = 0; i < tmp.SegIpDicKeys.Count; i++) { SegIpDic.Add(tmp.SegIpDicKeys[i], tmp.SegIpDicVals[i]); }
      for (var i = 0; i < tmp.SiDicKeys.Count; i++) { SiDic.Add(tmp.SiDicKeys[i], tmp.SiDicVals[i]); }
      for (var i = 0; i < tmp.v6SegIpDicKeys.Count; i++) { v6SegIpDic.Add(tmp.v6SegIpDicKeys[i], tmp.v6SegIpDicVals[i]); }

      // The loaded lists replace these instances rather than being copied into them, so the
      // default LI added by Clear is discarded. Code still holding the old list objects keeps the
      // emptied ones.
      VlanDL = tmp.VlanDL;
      LIDL = tmp.LIDL;
      HostDL = tmp.HostDL;
      PortDL = tmp.PortDL;
      IPDL = tmp.IPDL;
      SegDL = tmp.SegDL;
      DeviceDL = tmp.DeviceDL;
      RackDL = tmp.RackDL;
      PreviousLang = tmp.PreviousLang;
      RoutingDL = tmp.RoutingDL;
      // If the Null() check on the loaded routing list holds, the entries from DefaultRoutingDL
      // are used instead.
      if (RoutingDL.Null()) { RoutingDL = DefaultRoutingDL(); }

      // PreviousLang now holds the language the file was saved under; a mismatch with the current
      // UI culture triggers the renaming pass.
      if (Thread.CurrentThread.CurrentUICulture.ToString() != PreviousLang)
      {
        ChangeLanguage();
      }
    }


    /// <summary>
    /// Only the exact culture string "ja" selects Japanese; any other culture, such as "en-US" or
    /// "fr", converts to the English defaults. Only values equal to the default constants are
    /// changed, so names typed by the user stay as they are.
    /// </summary>
    private void ChangeLanguage()
    {
      var curLang = Thread.CurrentThread.CurrentUICulture.ToString();
      if (curLang == "ja")
      {
        LIDL.Where(c => c.LargeItem == GLN.DEFAULT_EN).ForEach(c => { c.LargeItem = GLN.DEFAULT_JA; });
        SiDic.Values.ForEach(c => c.Where(d => d.SmallItem == GLN.DEFAULT_EN).ForEach(d => { d.SmallItem = GLN.DEFAULT_JA; }));
        HostVRFDic.Values.ForEach(c => c.Where(d => d.VrfName == GLN.DEFAULT_EN).ForEach(d => { d.VrfName = GLN.DEFAULT_JA; }));
      }
      else
      {
        LIDL.Where(c => c.LargeItem == GLN.DEFAULT_JA).ForEach(c => { c.LargeItem = GLN.DEFAULT_EN; });
        SiDic.Values.ForEach(c => c.Where(d => d.SmallItem == GLN.DEFAULT_JA).ForEach(d => { d.SmallItem = GLN.DEFAULT_EN; }));
        HostVRFDic.Values.ForEach(c => c.Where(d => d.VrfName == GLN.DEFAULT_JA).ForEach(d => { d.VrfName = GLN.DEFAULT_EN; }));
      }

      // These two calls rewrite every file in the login and manual directories, not just data held
      // by this object.
      ChangeLanguageInRemoteDB();
      ChangeLanguageInManual();

      // Set last, so the next Save records the language the default names now use.
      PreviousLang = curLang;
    }

    private List<ItemsVRF> GetVrfDL()
    {
      var rt = new List<ItemsVRF>();
      foreach (var l in HostVRFDic.Values)
      {
        rt.AddRange(l);
      }
      return rt;
    }

    private List<BsItemsObject> GetVrfSegDL()
    {
      var rt = new List<BsItemsObject>();
      foreach (var l in HostVRFDic.Values)
      {
        rt.AddRange(l);
      }
      // Invisible segments are left out, while VRFs are included without any visibility filter.
      rt.AddRange(SegDL.Where(c => c.IsVisible).ToList());
      return rt;
    }

    private List<BsItemsObject> GetObjectList()
    {
      if (SVM.TopologyType == GLN.TYPE_PHY)
      {
        return HostDL.OfType<BsItemsObject>().ToList();
      }
      else if (SVM.TopologyType == GLN.TYPE_WHOLE)
      {
        return LIDL.OfType<BsItemsObject>().ToList();
      }
      else
      {
        return VrfSegDL;
      }
    }

    /// <summary>
    /// Only the physical topology draws ports as lines; every other type, including TYPE_WHOLE,
    /// uses IPDL.
    /// </summary>
    private List<BsItemsLine> GetLineList()
    {
      if (SVM.TopologyType == GLN.TYPE_PHY)
      {
        return PortDL.OfType<BsItemsLine>().ToList();
      }
      else
      {
        return IPDL.OfType<BsItemsLine>().ToList();
      }
    }

    // ガベージコレクト
    private void GarbageCollect()
    {
      // 見えないグリッドはすべて消しちゃう
      // 削除とかで HostVRF、HostPortの計算できなくなるので解消
      SVM.IsSIsheet = false;
      // For each VRF, grid entries whose LI is no longer in LIDL are dropped, along with
      // small-item entries whose ID appears in no SiDic list. Only after that is the VRF's
      // visibility judged.
      foreach (var vrfs in HostVRFDic.Values)
      {
        foreach (var vrf in vrfs)
        {
          vrf.GridDic.Where(c => !LIDL.Any(d => d.ID == c.ID)).ForEach(c => c.Flag = TF.Del);
          vrf.GridSiDic.Where(c => !SiDic.Values.Any(d => d.Any(e => e.ID == c.ID))).ForEach(c => c.Flag = TF.Del);
          if (vrf.GridDic.Any(c => c.Flag == TF.Del))
          {
            vrf.GridDic.RemoveWhere(c => c.Flag == TF.Del);
          }
          if (vrf.GridSiDic.Any(c => c.Flag == TF.Del))
          {
            vrf.GridSiDic.RemoveWhere(c => c.Flag == TF.Del);
          }
          // All is true on an empty set, so a VRF whose grid entries were all just removed also
          // counts as invisible. For example, a VRF shown only on LI 4 is dropped once LI 4 is
          // deleted, together with its IPs in IPDL.
          if (vrf.GridDic.All(d => !d.IsVisible))
          {
            vrf.Flag = TF.Del;
            IPDL.RemoveAll(c => c.ObjectID == vrf.ID);
          }
        }
        // Removal waits until the loop over vrfs has ended, so the list is not changed while it is
        // being enumerated.
        if (vrfs.Any(c => c.Flag == TF.Del)) { vrfs.RemoveAll(c => c.Flag == TF.Del); }
      }

      foreach (var host in HostDL)
      {
        host.GridDic.Where(c => !LIDL.Any(d => d.ID == c.ID)).ForEach(c => c.Flag = TF.Del);
        host.GridSiDic.Where(c => !SiDic.Values.Any(d => d.Any(e => e.ID == c.ID))).ForEach(c => c.Flag = TF.Del);
        if (host.GridDic.Any(c => c.Flag == TF.Del))
        {
          host.GridDic.RemoveWhere(c => c.Flag == TF.Del);
        }
        if (host.GridSiDic.Any(c => c.Flag == TF.Del))
        {
          host.GridSiDic.RemoveWhere(c => c.Flag == TF.Del);
        }
      }
      // Hosts are removed here only when their own flag was already set to Del; the pass above
      // sets flags on grid entries, never on a host.
      if (HostDL.Any(c => c.Flag == TF.Del)) { HostDL.RemoveAll(c => c.Flag == TF.Del); }

      // Segments whose LiID matches no LI are removed, e.g. a segment with LiID 2 after LI 2 was
      // deleted, before their grid entries are pruned.
      if (SegDL.Any(c => LIDL.All(d => !(d.ID == c.LiID)))) { SegDL.RemoveAll(c => LIDL.All(d => !(d.ID == c.LiID))); }

      foreach (var seg in SegDL)
      {
        seg.GridDic.Where(c => !LIDL.Any(d => d.ID == c.ID)).ForEach(c => c.Flag = TF.Del);
        seg.GridSiDic.Where(c => !SiDic.Values.Any(d => d.Any(e => e.ID == c.ID))).ForEach(c => c.Flag = TF.Del);
        if (seg.GridDic.Any(c => c.Flag == TF.Del))
        {
          seg.GridDic.RemoveWhere(c => c.Flag == TF.Del);
        }
        if (seg.GridSiDic.Any(c => c.Flag == TF.Del))
        {
          seg.GridSiDic.RemoveWhere(c => c.Flag == TF.Del);
        }
      }

      // Ports of deleted LIs go first, so the visibility check below only looks up LIs that still
      // exist.
      PortDL.RemoveAll(c => !LIDL.Any(d => d.ID == c.LiID));

      foreach (var port in PortDL)
      {
        var srcChk = port.SrcHostCS.GridDic.FirstOrDefault(d => d.ID == port.LiID)?.IsVisible == true;
        // A port survives only if its LI is visible on both the source host and the destination
        // host. A host with no entry for the LI was never shown there (reading adds none).
        if (!srcChk || port.DstHostCS.GridDic.FirstOrDefault(d => d.ID == port.LiID)?.IsVisible != true) { port.Flag = TF.Del; }
      }
      // The loop above only marks ports; they are removed here, after enumeration has finished.
      PortDL.RemoveAll(c => c.Flag == TF.Del);

      // IPs are checked only against LIDL here; IPs of dropped VRFs were already removed in the
      // VRF pass.
      IPDL.RemoveAll(c => !LIDL.Any(d => d.ID == c.LiID));
    }

    // 作りなおす
    private SortableBindingList<ItemsSI> GetSIDL()
    {
      // 名前とっても大事
      if (!SiDic.ContainsKey(SiKey))
      {
        // Creates the list under SiKey on first use, with one default small item whose LiID is the
        // key itself. Reading SIDL therefore never fails on a missing key, but it can grow SiDic.
        var tmp = new SortableBindingList<ItemsSI>();
        tmp.Add(new ItemsSI { LiID = SiKey, SmallItem = GLN.DEFAULT_SI });
        SiDic.Add(SiKey, tmp);
      }
      return SiDic[SiKey];
    }

    // 作りなおす
    private SortableBindingList<ItemsSI> GetPhySiDL()
    {
      // 名前とっても大事
      if (!SiDic.ContainsKey(Property.cfg.data.LiID))
      {
        // Same on-demand creation, always under the LI's plain ID regardless of topology type.
        var tmp = new SortableBindingList<ItemsSI>();
        tmp.Add(new ItemsSI { LiID = Property.cfg.data.LiID, SmallItem = GLN.DEFAULT_SI });
        SiDic.Add(Property.cfg.data.LiID, tmp);
      }
      return SiDic[Property.cfg.data.LiID];
    }

    // 作りなおす
    private SortableBindingList<ItemsSI> GetLogSiDL()
    {
      // 名前とっても大事
      var num = 100 + Property.cfg.data.LiID;
      if (!SiDic.ContainsKey(num))
      {
        // Logical small items live under the LI's ID plus 100, so LI 3 uses key 103. SaveDic
        // undoes this offset when it checks that the LI still exists.
        var tmp = new SortableBindingList<ItemsSI>();
        tmp.Add(new ItemsSI { LiID = num, SmallItem = GLN.DEFAULT_SI });
        SiDic.Add(num, tmp);
      }
      return SiDic[num];
    }

    // 作りなおす
    private int GetSiKey()
    {
      // 名前とっても大事
      if (SVM.TopologyType == GLN.TYPE_PHY){ return Property.cfg.data.LiID; }
      return 100 + Property.cfg.data.LiID;
    }

    private void ChangeLanguageInRemoteDB()
    {
      // Every file in cfg.LoginDir is tried; files that load as null are skipped and left
      // unchanged.
      foreach (var filePath in Directory.GetFiles(cfg.LoginDir))
      {
        var db = COM.DataLoad<DBremote>(filePath);
        if (db == null) { continue; }
        // As in ChangeLanguage, only "ja" maps to Japanese; each of the three step lists gets the
        // same four Type swaps.
        if (Thread.CurrentThread.CurrentUICulture.ToString() == "ja")
        {
          db.LoginDL.Where(c => c.Type == COM.SendStrFree_en).ForEach(c => c.Type = COM.SendStrFree_ja);
          db.LoginDL.Where(c => c.Type == COM.SendStrID_en).ForEach(c => c.Type = COM.SendStrID_ja);
          db.LoginDL.Where(c => c.Type == COM.SendStrLoginPass_en).ForEach(c => c.Type = COM.SendStrLoginPass_ja);
          db.LoginDL.Where(c => c.Type == COM.SendStrEnPass_en).ForEach(c => c.Type = COM.SendStrEnPass_ja);

          db.ConfDL.Where(c => c.Type == COM.SendStrFree_en).ForEach(c => c.Type = COM.SendStrFree_ja);
          db.ConfDL.Where(c => c.Type == COM.SendStrID_en).ForEach(c => c.Type = COM.SendStrID_ja);
          db.ConfDL.Where(c => c.Type == COM.SendStrLoginPass_en).ForEach(c => c.Type = COM.SendStrLoginPass_ja);
          db.ConfDL.Where(c => c.Type == COM.SendStrEnPass_en).ForEach(c => c.Type = COM.SendStrEnPass_ja);

          db.WriteDL.Where(c => c.Type == COM.SendStrFree_en).ForEach(c => c.Type = COM.SendStrFree_ja);
          db.WriteDL.Where(c => c.Type == COM.SendStrID_en).ForEach(c => c.Type = COM.SendStrID_ja);
          db.WriteDL.Where(c => c.Type == COM.SendStrLoginPass_en).ForEach(c => c.Type = COM.SendStrLoginPass_ja);
          db.WriteDL.Where(c => c.Type == COM.SendStrEnPass_en).ForEach(c => c.Type = COM.SendStrEnPass_ja);
        }
        else
        {
          db.LoginDL.Where(c => c.Type == COM.SendStrFree_ja).ForEach(c => c.Type = COM.SendStrFree_en);
          db.LoginDL.Where(c => c.Type == COM.SendStrID_ja).ForEach(c => c.Type = COM.SendStrID_en);
          db.LoginDL.Where(c => c.Type == COM.SendStrLoginPass_ja).ForEach(c => c.Type = COM.SendStrLoginPass_en);
          db.LoginDL.Where(c => c.Type == COM.SendStrEnPass_ja).ForEach(c => c.Type = COM.SendStrEnPass_en);

          db.ConfDL.Where(c => c.Type == COM.SendStrFree_ja).ForEach(c => c.Type = COM.SendStrFree_en);
          db.ConfDL.Where(c => c.Type == COM.SendStrID_ja).ForEach(c => c.Type = COM.SendStrID_en);
          db.ConfDL.Where(c => c.Type == COM.SendStrLoginPass_ja).ForEach(c => c.Type = COM.SendStrLoginPass_en);
          db.ConfDL.Where(c => c.Type == COM.SendStrEnPass_ja).ForEach(c => c.Type = COM.SendStrEnPass_en);

          db.WriteDL.Where(c => c.Type == COM.SendStrFree_ja).ForEach(c => c.Type = COM.SendStrFree_en);
          db.WriteDL.Where(c => c.Type == COM.SendStrID_ja).ForEach(c => c.Type = COM.SendStrID_en);
          db.WriteDL.Where(c => c.Type == COM.SendStrLoginPass_ja).ForEach(c => c.Type = COM.SendStrLoginPass_en);
          db.WriteDL.Where(c => c.Type == COM.SendStrEnPass_ja).ForEach(c => c.Type = COM.SendStrEnPass_en);
        }
        // Each loaded file is written back to its own path, even when no Type value matched.
        db.Save(filePath);
      }
    }
    private void ChangeLanguageInManual()
    {
      foreach (var filePath in Directory.GetFiles(cfg.manualDir, "*"))
      {
        // Each file is loaded into a fresh DBmanual. Every list in ManualDLs has its OutLine and
        // Way defaults switched, then the file is saved back to the same path.
        var db = new DBmanual();
        db.Load(filePath);
        foreach (var manualDL in db.ManualDLs.Values)
        {
          if (Thread.CurrentThread.CurrentUICulture.ToString() == "ja")
          {
            manualDL.Where(c => c.OutLine == GLN.COLLECT_EN).ForEach(c => c.OutLine = GLN.COLLECT_JA);
            manualDL.Where(c => c.OutLine == GLN.DEPLOY_EN).ForEach(c => c.OutLine = GLN.DEPLOY_JA);
            manualDL.Where(c => c.OutLine == GLN.CHECK_EN).ForEach(c => c.OutLine = GLN.CHECK_JA);
            manualDL.Where(c => c.OutLine == GLN.SAVE_EN).ForEach(c => c.OutLine = GLN.SAVE_JA);
            manualDL.Where(c => c.OutLine == GLN.FREE_EN).ForEach(c => c.OutLine = GLN.FREE_JA);
            manualDL.Where(c => c.Way == GLN.TEXT_EN).ForEach(c => c.Way = GLN.TEXT_JA);
          }
          else
          {
            manualDL.Where(c => c.OutLine == GLN.COLLECT_JA).ForEach(c => c.OutLine = GLN.COLLECT_EN);
            manualDL.Where(c => c.OutLine == GLN.DEPLOY_JA).ForEach(c => c.OutLine = GLN.DEPLOY_EN);
            manualDL.Where(c => c.OutLine == GLN.CHECK_JA).ForEach(c => c.OutLine = GLN.CHECK_EN);
            manualDL.Where(c => c.OutLine == GLN.SAVE_JA).ForEach(c => c.OutLine = GLN.SAVE_EN);
            manualDL.Where(c => c.OutLine == GLN.FREE_JA).ForEach(c => c.OutLine = GLN.FREE_EN);
            manualDL.Where(c => c.Way == GLN.TEXT_JA).ForEach(c => c.Way = GLN.TEXT_EN);
          }
        }
        db.Save(filePath);
      }
    }
    /// <summary>
    /// Returns a new list on each call, so Clear and Load never share one routing list. The four
    /// dynamic protocols get AD "1" and static gets none; colors are stored as ARGB integers.
    /// </summary>
    private SortableBindingList<ItemsRouting> DefaultRoutingDL()
    {
      return new SortableBindingList<ItemsRouting>()
      {
        new ItemsRouting {Protocol = "rip", AD = "1", colorInt = Color.Yellow.ToArgb()},
        new ItemsRouting {Protocol = "ospf", AD = "1", colorInt = Color.LightBlue.ToArgb()},
        new ItemsRouting {Protocol = "bgp", AD = "1", colorInt = Color.Orange.ToArgb()},
        new ItemsRouting {Protocol = "eigrp", AD = "1", colorInt = Color.LightPink.ToArgb()},
        new ItemsRouting {Protocol = GLN.STATIC, colorInt = Color.LightGray.ToArgb()}
      };
    }
    private void SaveDic()
    {
      // Every key and value list is emptied first, so repeated saves do not append to the previous
      // save's entries.
      HostPortDicKeys.Clear();
      HostPortDicVals.Clear();

      HostVRFDicKeys.Clear();
      HostVRFDicVals.Clear();

      SegIpDicKeys.Clear();
      SegIpDicVals.Clear();

      v6SegIpDicKeys.Clear();
      v6SegIpDicVals.Clear();

      SiDicKeys.Clear();
      SiDicVals.Clear();

      // Host ports are saved only for hosts still in HostDL. The cleanup below edits the live
      // lists, not copies, so vacant ports and unconnected ports with IsSummaryPort 2 are removed
      // from the model itself.
      foreach (var pair in HostPortDic)
      {
        if (HostDL.Any(c => c.ID == pair.Key))
        {
          HostPortDicKeys.Add(pair.Key);
          pair.Value.RemoveAll(c => c.IsVacant);
          // This check only raises a message under MDB.DebugFlag; it removes nothing.
          if (pair.Value.Any(c => !c.IsConnected && c.PortName.Contains(SVD.SUMMARIZE_PORT_CROWN_NAME)))
          {
            if (MDB.DebugFlag) { MessageBox.Show("sumポートが存在します。"); }
          }
          pair.Value.RemoveAll(c => !c.IsConnected && c.IsSummaryPort == 2);
          HostPortDicVals.Add(pair.Value);
        }
      }
      foreach (var pair in HostVRFDic)
      {
        if (HostDL.Any(c => c.ID == pair.Key))
        {
          HostVRFDicKeys.Add(pair.Key);
          HostVRFDicVals.Add(pair.Value);
        }
      }
      // Summarized VRFs with no MyHost object are filed under their MyHostID: into that host's
      // saved list when its key was kept above, otherwise as a new key and value pair. The saved
      // value lists are the dictionary's own lists, so adding to one also adds to HostVRFDic.
      foreach (var vrf in VRFDL.Where(c=> c is ItemsSummarizedVRF && c.MyHost == null))
      {
        if (HostVRFDicKeys.Contains(vrf.MyHostID))
        {
          HostVRFDicVals[HostVRFDicKeys.IndexOf(vrf.MyHostID)].Add(vrf);
        }
        else
        {
          HostVRFDicKeys.Add(vrf.MyHostID);
          HostVRFDicVals.Add(new SortableBindingList<ItemsVRF>() { vrf });
        }
      }
      foreach (var pair in SegIpDic)
      {
        // Both IPv4 and IPv6 address maps keep only segments still present in SegDL.
        if (SegDL.Any(c => c.ID == pair.Key))
        {
          SegIpDicKeys.Add(pair.Key);
          SegIpDicVals.Add(pair.Value);
        }
      }
      foreach (var pair in v6SegIpDic)
      {
        if (SegDL.Any(c => c.ID == pair.Key))
        {
          v6SegIpDicKeys.Add(pair.Key);
          v6SegIpDicVals.Add(pair.Value);
        }
      }
      foreach (var pair in SiDic)
      {
        var num = pair.Key;
        // Keys of 100 or more are logical small-item keys and are mapped back to their LI ID
        // before the check. For example, key 103 is kept while LI 3 exists, and it is still stored
        // as 103.
        if (num >= 100) { num -= 100; }
        if (LIDL.Any(c => c.ID == num))
        {
          SiDicKeys.Add(pair.Key);
          SiDicVals.Add(pair.Value);
        }
      }
    }
  }
}
