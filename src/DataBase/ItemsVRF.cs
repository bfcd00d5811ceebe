/*
 * Models a VRF placed on a host in the network drawing, with two independent layouts: the plain
 * one and the Si one, each with its own grid position, scale, visibility and cached pixel
 * geometry. Host-level data such as host name, free name, device and colour are read through
 * MyHost, which is looked up in DB.HostDL by MyHostID on every access. Pixel values, side
 * connection counts and inclusion flags are computed lazily from grid cells and the SVM.LogCB or
 * SVM.SiLogCB settings. They are cached in fields, cleared by SetInitialize or SetSiInitialize,
 * and refilled by the getters or by DoInitialize. Making the VRF visible searches DB.VrfSegDL for
 * a free grid cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetworkDesignAutomation;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;
using System.Drawing;
using System.Windows.Forms;
using NetworkDesignAutomation.Extensions;
using CommonClass;
using System.Xml.Serialization;
using static NetworkDesignAutomation.UI.MDB;

namespace NetworkDesignAutomation.DataBase
{
  /// <summary>
  /// Serializable to XML; the XmlInclude lets the serializer write and read ItemsSummarizedVRF
  /// instances wherever an ItemsVRF is expected.
  /// </summary>
  [Serializable]
  [XmlInclude(typeof(ItemsSummarizedVRF))]
  public class ItemsVRF : BsItemsObject 
  {
    #region Variables
    /// <summary>
    /// Raw stored VRF name; read through GetVrfName, which substitutes GLN.DEFAULT_VRF when it is
    /// not set.
    /// </summary>
    private string _VrfName;
    private string _VrfFreeName = "";
    /// <summary>
    /// Cached pixel geometry for the plain canvas (no prefix) and the Si canvas (Si prefix); -1
    /// means not yet computed, so a getter recomputes it on its next call.
    /// </summary>
    private float  _Top       = -1;
    private float  _SiTop     = -1;
    private float  _Left      = -1;
    private float  _SiLeft    = -1;
    private float  _Height    = -1;
    private float  _SiHeight  = -1;
    private float  _Width     = -1;
    private float  _SiWidth   = -1;

    /// <summary>
    /// Cached counts of enabled links on each side of the object, with -1 meaning not yet counted;
    /// filled by GetTopCnt and its siblings and reset by SetInitialize.
    /// </summary>
    private int    _TopCnt    = -1;
    private int    _UnderCnt  = -1;
    private int    _LeftCnt   = -1;
    private int    _RightCnt  = -1;

    /// <summary>
    /// Si-canvas counterparts of the side counts, reset by SetSiInitialize and counted only over
    /// links that are Si-enabled.
    /// </summary>
    private int    _SiTopCnt    = -1;
    private int    _SiUnderCnt  = -1;
    private int    _SiLeftCnt   = -1;
    private int    _SiRightCnt  = -1;

    /// <summary>
    /// Cached results of the inclusion checks, where null means not yet evaluated; the getters
    /// return false only when the cached value is false.
    /// </summary>
    private bool? _IncludingWidth1 = null;
    private bool? _IncludingWidth2 = null;

    private bool? _IncludingSiWidth1 = null;
    private bool? _IncludingSiWidth2 = null;
    #endregion

    #region Defined public value
    /// <summary>
    /// ID of the owning host in DB.HostDL; this is the only persisted link to the host, so every
    /// host-derived property depends on it matching an existing host.
    /// </summary>
    public int MyHostID { get; set; }

    /// <summary>
    /// Each new instance draws a fresh ID from CDF.GetUniqueVRFID when it is constructed; XML
    /// deserialization then replaces it through the setter with the stored value.
    /// </summary>
    public override int ID { get; set; } = CDF.GetUniqueVRFID();

    /// <summary>
    /// Reading never yields an unset name, because GetVrfName falls back to the default VRF;
    /// writing goes through validation and is silently dropped when it fails.
    /// </summary>
    public override string VrfName
    {
      get
      {
        return GetVrfName();
      }
      set
      {
        SetVrfName(value);
      }
    }

    /// <summary>
    /// The setter keeps the previous value unless CFV.CheckIsValidFreeName returns 0 for the new
    /// one.
    /// </summary>
    public string VrfFreeName
    {
      get
      {
        return _VrfFreeName;
      }
      set
      {
        SetVrfFreeName(value);
      }
    }

    /// <summary>
    /// Grid-facing form of the VRF name, blank for the default VRF; writes share the same
    /// validation as VrfName.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    public virtual string VrfForDGV
    {
      get
      {
        return GetVrfForDGV();
      }
      set
      {
        SetVrfName(value);
      }
    }

    /// <summary>
    /// Resolved by a linear search on every access and null when no host has MyHostID, so callers
    /// that dereference it directly need the host to exist.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    public ItemsHostDL MyHost
    {
      get
      {
        return DB.HostDL.FirstOrDefault(c => c.ID == MyHostID);
      }
    }

    /// <summary>
    /// Host name lives on the host, not on the VRF; the setter may rename, move to or create a host
    /// (see SetHostName).
    /// </summary>
    [XmlIgnore]
    public override string HostName
    {
      get
      {
        return MyHost?.HostName;
      }
      set
      {
        SetHostName(value);
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override string FreeName
    {
      get
      {
        return MyHost?.FreeName;
      }
      set
      {
        SetFreeName(value);
      }
    }

    /// <summary>
    /// Always joins with an underscore, even for the default VRF, unlike GetHostVRF, which drops
    /// the default VRF name.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    public string HostVRF
    {
      get
      {
        return HostName + "_" + VrfName;
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override string Device
    {
      get
      {
        return MyHost?.Device ?? "";
      }
    }

    [XmlIgnore]
    public override bool IsVisible
    {
      get
      {
        return GetVisible();
      }
      set
      {
        SetVisible(value);
      }
    }

    [XmlIgnore]
    public override bool IsSiVisible
    {
      get
      {
        return GetSiVisible();
      }
      set
      {
        SetSiVisible(value);
      }
    }

    /// <summary>
    /// Visibility taken from the grid entry under DicKey rather than the IsVisible override; a
    /// missing entry is created as hidden on first read.
    /// </summary>
    [XmlIgnore]
    public bool IsVisibleWithoutSum
    {
      get
      {
        return GetIsVisibleWithoutSum();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float Top
    {
      get
      {
        return GetTop();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float SiTop
    {
      get
      {
        return GetSiTop();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float Left
    {
      get
      {
        return GetLeft();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float SiLeft
    {
      get
      {
        return GetSiLeft();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float Height
    {
      get
      {
        return GetHeight();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float SiHeight
    {
      get
      {
        return GetSiHeight();
      }
    }

    /// <summary>
    /// Height at the pending PreHeightScale, computed on each call and never cached, so it can
    /// differ from Height during a resize.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    public override float PreHeight
    {
      get
      {
        return GetHeight(PreHeightScale);
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float PreSiHeight
    {
      get
      {
        return GetSiHeight(PreSiHeightScale);
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float Width
    {
      get
      {
        return GetWidth();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float PreWidth
    {
      get
      {
        return GetPreWidth();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float SiWidth
    {
      get
      {
        return GetSiWidth();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float PreSiWidth
    {
      get
      {
        return GetPreSiWidth();
      }
    }

    /// <summary>
    /// Derived edges add the cached size to the cached origin; for example, Top 180 and Height 40
    /// give Bottom 220.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    public override float Bottom
    {
      get
      {
        return Top + Height;
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float SiBottom
    {
      get
      {
        return SiTop + SiHeight;
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float Right
    {
      get
      {
        return Left + Width;
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float SiRight
    {
      get
      {
        return SiLeft + SiWidth;
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float PreTop
    {
      get
      {
        return GetPreTop();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float SiPreTop
    {
      get
      {
        return GetSiPreTop();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float PreLeft
    {
      get
      {
        return GetPreLeft();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override float SiPreLeft
    {
      get
      {
        return GetSiPreLeft();
      }
    }

    /// <summary>
    /// Falls back to 0 when no host is found; the next few pass-throughs have no such fallback and
    /// need MyHost to be non-null.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    public override int ObjectCnt
    {
      get
      {
        return MyHost?.ObjectCnt ?? 0;
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override Brush ObjectColor
    {
      get
      {
        return MyHost.ObjectColor;
      }
    }
    
    [XmlIgnore]
    [IgnoreDiff]
    public override string Corner
    {
      get
      {
        return MyHost.Corner;
      }
    }

    /// <summary>
    /// Reads and writes the host's object type, so setting it on one VRF changes it for every VRF
    /// of the same host.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    public override string ObjType
    {
      get
      {
        return MyHost.ObjType;
      }
      set
      {
        MyHost.ObjType = value;
      }
    }
    
    [XmlIgnore]
    [IgnoreDiff]
    public override string Text
    {
      get
      {
        return GetText();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override int TopCnt
    {
      get
      {
        return GetTopCnt();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override int UnderCnt
    {
      get
      {
        return GetUnderCnt();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override int LeftCnt
    {
      get
      {
        return GetLeftCnt();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override int RightCnt
    {
      get
      {
        return GetRightCnt();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override int SiTopCnt
    {
      get
      {
        return GetSiTopCnt();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override int SiUnderCnt
    {
      get
      {
        return GetSiUnderCnt();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override int SiLeftCnt
    {
      get
      {
        return GetSiLeftCnt();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override int SiRightCnt
    {
      get
      {
        return GetSiRightCnt();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public string CrownName
    {
      get
      {
        return MyHost.CrownName;
      }
    }

    /// <summary>
    /// Despite the name, this yields the SegmentID values of links to this object whose segment is
    /// visible, in ascending order.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    public IEnumerable<int> ConnectedHostIDs
    {
      get
      {
        return GetConnectedHostIDs();
      }
    }

    /// <summary>
    /// Key built from crown name, VRF name, sorted connected IDs and object type; for example,
    /// crown C1, VRF v, IDs 3 and 7, type L3 give C1_v_3-7_L3, and two VRFs share a key only when
    /// all four parts match.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    public virtual string SummarizeKey
    {
      get
      {
        return CrownName + "_" + VrfName + "_"
          + string.Join("-", ConnectedHostIDs) + "_"
          + ObjType;
      }
      set 
      {
        //Empty set. This is for excel import.
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override string HintText
    {
      get
      {
        return GetHintText();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public override int CheckSiVisible
    {
      get
      {
        return GetCheckIsSiVisible();
      }
      set
      {
        SetCheckIsSiVisible(value);
      }
    }

    /// <summary>
    /// Integer form of IsVisibleWithoutSum for grid checkboxes: 1 for visible, 0 otherwise; writes
    /// of 1 or 0 show or hide and place the object.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    public override int CheckVisible
    {
      get
      {
        return GetCheckIsVisible();
      }
      set
      {
        SetCheckIsVisible(value);
      }
    }

    /// <summary>
    /// The Si grid dictionary is keyed by the currently selected Si ID in SVM, so Si visibility and
    /// position are looked up per selection.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    protected override int DicSiKey
    {
      get
      {
        return SVM.SelectedLogSiID;
      }
    }

    /// <summary>
    /// True when every enabled link on the first side (above the object in vertical layout, left of
    /// it otherwise) stays within the object's span; cached until SetInitialize.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    public bool IncludingWidth1
    {
      get
      {
        return GetIncludingWidth1();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public bool IncludingWidth2
    {
      get
      {
        return GetIncludingWidth2();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public bool IncludingSiWidth1
    {
      get
      {
        return GetIncludingSiWidth1();
      }
    }

    [XmlIgnore]
    [IgnoreDiff]
    public bool IncludingSiWidth2
    {
      get
      {
        return GetIncludingSiWidth2();
      }
    }

    /// <summary>
    /// 1 when the host appears in a port of the current LiID, otherwise 0; see
    /// GetIsInPhysicalTopology.
    /// </summary>
    [XmlIgnore]
    [IgnoreDiff]
    public int IsInPhycalTopology
    {
      get
      {
        return GetIsInPhysicalTopology();
      }
    }

    #endregion

    /// <summary>
    /// Both canvases draw through CFD; the VLAN-canvas variants differ only by passing true as the
    /// extra argument.
    /// </summary>
    public override void Draw(Graphics grap)
    {
      CFD.DrawObject(grap, this);
    }

    public override void DrawInVlanCanvas(Graphics grap)
    {
      CFD.DrawObject(grap, this, true);
    }

    public override void SiDraw(Graphics grap)
    {
      CFD.SiDrawObject(grap, this);
    }

    public override void SiDrawInVlanCanvas(Graphics grap)
    {
      CFD.SiDrawObject(grap, this, true);
    }

    /// <summary>
    /// Invalidates every cached plain-canvas value so the next getter or DoInitialize recomputes
    /// it; the shared text cache is cleared as well, so the label is rebuilt on either canvas.
    /// </summary>
    public override void SetInitialize(bool isStarted = true)
    {
      CanInitialize = true;
      _Left = -1;
      _Top = -1;
      _Width = -1;
      _Height = -1;
      _FontSize = -1;
      _Text = "";

      _TopCnt = -1;
      _UnderCnt = -1;
      _LeftCnt = -1;
      _RightCnt = -1;

      _IncludingWidth1 = null;
      _IncludingWidth2 = null;

      // Area and inner bounds fields come from the base type and are reset with the rest so they
      // are not left from an earlier layout.
      _Areas = null; 

      _InLeft = -1;
      _InRight = -1;
      _InTop = -1;
      _InBottom = -1;
      _InWidth = -1;
      _InHeight = -1;

      // With isStarted, each segment linked to this object through DB.IPDL is invalidated too,
      // since its layout depends on this object's geometry and counts.
      if(isStarted)
      {
        DB.IPDL.Where(c => c.ObjectCS.ID == ID).ForEach(c => c.SegmentCS.SetInitialize(true));
      }
    }

    /// <summary>
    /// Lighter reset for a canvas size change: only position, size, font and inner bounds are
    /// cleared, while text, side counts, inclusion flags, CanInitialize and linked segments stay
    /// untouched.
    /// </summary>
    public override void SetInitializeCanvas()
    {
      _Left = -1;
      _Top = -1;
      _Width = -1;
      _Height = -1;
      _FontSize = -1;
      
      _InLeft = -1;
      _InRight = -1;
      _InTop = -1;
      _InBottom = -1;
      _InWidth = -1;
      _InHeight = -1;
    }

    /// <summary>
    /// Si-canvas counterpart of SetInitialize; it clears the same shared _Text and, when isStarted
    /// is set, invalidates the Si state of segments linked to this exact object instance.
    /// </summary>
    public override void SetSiInitialize(bool isStarted)
    {
      CanSiInitialize = true;
      _SiLeft = -1;
      _SiTop = -1;
      _SiWidth = -1;
      _SiHeight = -1;
      _SiFontSize = -1;
      _Text = "";

      _SiTopCnt = -1;
      _SiUnderCnt = -1;
      _SiLeftCnt = -1;
      _SiRightCnt = -1;

      _IncludingSiWidth1 = null;
      _IncludingSiWidth2 = null;

      _SiAreas = null;

      _InSiLeft = -1;
      _InSiRight = -1;
      _InSiTop = -1;
      _InSiBottom = -1;
      _InSiWidth = -1;
      _InSiHeight = -1;

      if(isStarted)
      {
        DB.IPDL.Where(c => c.ObjectCS == this).ForEach(c => c.SegmentCS.SetSiInitialize(true));
      }
    }

    /// <summary>
    /// Computes all plain-canvas caches in one pass after an invalidation and then clears
    /// CanInitialize, so repeated calls do nothing until SetInitialize runs again; the getters
    /// would fill the same caches on demand anyway.
    /// </summary>
    public override void DoInitialize()
    {
      if(!CanInitialize)
      {
        return;
      }

      GetLeft();
      GetTop();
      GetWidth();
      GetHeight();
      GetText();
      GetFontSize();

      GetTopCnt();
      GetUnderCnt();
      GetLeftCnt();
      GetRightCnt();

      GetIncludingWidth1();
      GetIncludingWidth2();

      CanInitialize = false;
    }

    /// <summary>
    /// Same one-shot precomputation for the Si canvas, gated by CanSiInitialize.
    /// </summary>
    public override void DoSiInitialize()
    {
      if(!CanSiInitialize)
      {
        return;
      }
      GetSiLeft();
      GetSiTop();
      GetSiWidth();
      GetSiHeight();
      GetText();
      GetSiFontSize();

      GetSiTopCnt();
      GetSiUnderCnt();
      GetSiLeftCnt();
      GetSiRightCnt();

      GetIncludingSiWidth1();
      GetIncludingSiWidth2();

      CanSiInitialize = false;
    }
    
    /// <summary>
    /// Only the first enabled link of this object is asked, while AddRouting and DeleteRouting act
    /// on every enabled link.
    /// </summary>
    public override bool HasRouting(int routingID)
    {
      var seg = DB.IPDL.FirstOrDefault(c => c.IsEnabled && c.ObjectID == ID);
      if(seg == null)
      {
        return false;
      }

      return seg.HasRouting(routingID);
    }

    public override void AddRouting(int routingID)
    {
      DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == ID).ForEach(c => c.AddRouting(routingID));
    }

    public override void DeleteRouting(int routingID)
    {
      DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == ID).ForEach(c => c.DeleteRouting(routingID));
    }

    #region Private help functions
    /// <summary>
    /// Validation sees the proposed name, the current name and the host name; any nonzero result
    /// leaves _VrfName unchanged without reporting it here.
    /// </summary>
    private void SetVrfName(string value)
    {
      if(CFV.CheckIsValidVrfName(value, VrfName, HostName) == 0)
      {
        _VrfName = value;
      }
    }

    private void SetVrfFreeName(string value)
    {
      if(CFV.CheckIsValidFreeName(value) == 0)
      {
        _VrfFreeName = value;
      }
    }

    /// <summary>
    /// For example, a VRF created without a name reads as GLN.DEFAULT_VRF until a valid name is
    /// set.
    /// </summary>
    private string GetVrfName()
    {
      if(_VrfName.NotNull())
      {
        return _VrfName;
      }
      else
      {
        return GLN.DEFAULT_VRF;
      }
    }

    /// <summary>
    /// Compares against the raw field, so an unset name is returned as is rather than mapped to the
    /// default.
    /// </summary>
    private string GetVrfForDGV()
    {
      if(_VrfName == GLN.DEFAULT_VRF)
      {
        return "";
      }
      else
      {
        return _VrfName;
      }
    }

    /// <summary>
    /// Both early exits return a new empty list, so callers and SummarizeKey always get an
    /// enumerable; when links exist, duplicate SegmentIDs are kept and sorted with the others.
    /// </summary>
    private IEnumerable<int> GetConnectedHostIDs()
    {
      if(DB.IPDL.Null())
      {
        return new List<int>();
      }

      if(DB.IPDL.Any(c => c.ObjectID == ID && c.SegmentCS.IsVisible)==false)
      {
        return new List<int>();
      }

      return DB.IPDL.Where(c => c.ObjectID == ID && c.SegmentCS.IsVisible).Select(c => c.SegmentID).OrderBy(c => c);
    }

    /// <summary>
    /// Rename of the host field from the grid: skipped while SVM.IsInternalDoing is set, for null
    /// input, or when the name is unchanged.
    /// </summary>
    private void SetHostName(string value)
    {
      if(SVM.IsInternalDoing)
      {
        return;
      }

      if(value.Null())
      {
        return;
      }

      if(value == HostName)
      {
        return;
      }

      // When another host already has the name, the VRF is moved to that host after the user
      // confirms; a No answer changes nothing.
      if(DB.HostDL.Any(c => c.HostName == value))
      {
        if(CEM.Q(CEM.AskChangeRelateHost, value) == DialogResult.Yes)
        {
          ItemsHostDL destHost = DB.HostDL.First(c => c.HostName == value);
          // A host may not hold two VRFs with the same name, so the move is refused with a message
          // when the target already has this VRF name.
          if(destHost.VRFs.Any(c => c.VrfName == this.VrfName))
          {           
            CEM.Msg(CEM.DuplicateVRF, this.VrfName);
            return;
          }
          else
          {
            // Remove from the old host's list, add to the new one and repoint MyHostID, in that
            // order, so the VRF ends up listed under exactly one host.
            MyHost?.VRFs.Remove(this);
            destHost.VRFs.Add(this);
            MyHostID = destHost.ID;
          }
        }
      }
      else
      {
        // No host has the new name: an existing host is renamed in place, which renames it for all
        // of its VRFs as well.
        if(MyHost != null)
        {
          MyHost.HostName = value;
        }
        else
        {
          // With no current host, a new hidden host owning only this VRF is created and
          // registered, and MyHostID is pointed at it.
          ItemsHostDL hostDL = new ItemsHostDL()
          {
            HostName = value,
            IsVisible = false,
            VRFs = new SortableBindingList<ItemsVRF>()
            {
              this
            }
          };

          MyHostID = hostDL.ID;
          DB.HostDL.Add(hostDL);
        }
      }
    }
    
    /// <summary>
    /// Label text is cached in _Text; each rebuild also resets both font sizes to -1 so they are
    /// measured again for the new text.
    /// </summary>
    private string GetText()
    {
      if(_Text.Null())
      {
        _FontSize = -1;
        _SiFontSize = -1;
        // On the Si sheet the free name is added as a second line whenever it exists; elsewhere it
        // is added only when cfg.data.IsDisplaiedFreeName is on.
        if(SVM.IsSIsheet)
        {
          if(FreeName.NotNull())
          {
            _Text = GetHostVRF() + "\r\n" + FreeName;
          }
          else
          {
            _Text = GetHostVRF();
          }
        }
        else
        {
          if(cfg.data.IsDisplaiedFreeName
            && FreeName.NotNull())
          {
            _Text = GetHostVRF() + "\r\n" + FreeName;
          }
          else
          {
            _Text = GetHostVRF();
          }
        }
      }
      return _Text;
    }

    /// <summary>
    /// The default VRF shows only the host name; for example, host R1 with VRF blue gives R1_blue,
    /// and with the default VRF gives R1.
    /// </summary>
    private string GetHostVRF()
    {
      if(VrfName == GLN.DEFAULT_VRF)
      {
        return HostName;
      }
      else
      {
        return HostName + "_" + VrfName;
      }
    }

    /// <summary>
    /// Free name is stored on the host, so the write is ignored when no host is found.
    /// </summary>
    private void SetFreeName(string value)
    {
      if(MyHost == null)
      {
        return;
      }

      MyHost.FreeName = value;
    }

    /// <summary>
    /// Builds a tooltip of six label : value lines, with labels padded to 12 through PadRightB,
    /// joined by CRLF.
    /// </summary>
    private string GetHintText()
    {
      List<string> hinTextList = new List<string>();
      hinTextList.Add((Properties.Resources.Label_Host.PadRightB(12) + " : " + HostName));
      hinTextList.Add((Properties.Resources.Label_Free.PadRightB(12) + " : " + FreeName));
      hinTextList.Add(("VRF".PadRightB(12) + " : " + VrfForDGV));
      hinTextList.Add(((Properties.Resources.Label_VrfDescription2).PadRightB(12) + " : " + VrfFreeName));
      hinTextList.Add(((Properties.Resources.Label_Device).PadRightB(12) + " : " + Device));
      hinTextList.Add(((Properties.Resources.Label_Objtype).PadRightB(12) + " : " + ObjType));
      return string.Join("\r\n", hinTextList);
    }

    /// <summary>
    /// Grid row Y is turned into pixels by dividing canvas height into Size + 1 steps and centring
    /// the object; for example, H 600, Size 5, Y 2 and ObjH 40 give 600 / 6 * 2 - 20 = 180, while
    /// small corners centre on ObjSH instead.
    /// </summary>
    private float GetTop()
    {
      if(_Top == -1)
      {
        if(Corner == GLN.Small)
        {
          _Top = SVM.LogCB.H / (SVM.LogCB.Size + 1) * Y - SVM.LogCB.ObjSH / 2;
        }
        else
        {
          _Top = SVM.LogCB.H / (SVM.LogCB.Size + 1) * Y - SVM.LogCB.ObjH / 2;
        }
      }
      return _Top;
    }

    private float GetSiTop()
    {
      if(_SiTop == -1)
      {
        if(Corner == GLN.Small)
        {
          _SiTop = SVM.SiLogCB.H / (SVM.SiLogCB.Size + 1) * SiY - SVM.SiLogCB.ObjSH / 2;
        }
        else
        {  
          _SiTop = SVM.SiLogCB.H / (SVM.SiLogCB.Size + 1) * SiY - SVM.SiLogCB.ObjH / 2;
        }
      }
      return _SiTop;
    }

    /// <summary>
    /// Same conversion horizontally: W 600, Size 5, X 3 and ObjW 40 give 100 * 3 - 20 = 280.
    /// </summary>
    private float GetLeft()
    {
      if(_Left == -1)
      {
        if(Corner == GLN.Small)
        {
          _Left = SVM.LogCB.W / (SVM.LogCB.Size + 1) * X - SVM.LogCB.ObjSW / 2;
        }
        else
        {
          _Left = SVM.LogCB.W / (SVM.LogCB.Size + 1) * X - SVM.LogCB.ObjW / 2;
        }
      }
      return _Left;
    }

    private float GetSiLeft()
    {
      if(_SiLeft == -1)
      {
        if(Corner == GLN.Small)
        {
          _SiLeft = SVM.SiLogCB.W / (SVM.SiLogCB.Size + 1) * SiX - SVM.SiLogCB.ObjSW / 2;
        }
        else
        {
          _SiLeft = SVM.SiLogCB.W / (SVM.SiLogCB.Size + 1) * SiX - SVM.SiLogCB.ObjW / 2;
        }
      }
      return _SiLeft;
    }

    /// <summary>
    /// Cached wrapper around GetHeight(int) at the current HeightScale; PreHeight calls the
    /// overload directly and is not cached.
    /// </summary>
    private float GetHeight()
    {
      if(_Height == -1)
      {
        _Height = GetHeight(HeightScale);
      }
      return _Height;
    }
    
    private float GetSiHeight()
    {
      if(_SiHeight == -1)
      {
        _SiHeight = GetSiHeight(SiHeightScale);
      }
      return _SiHeight;
    }

    private float GetWidth()
    {
      if(_Width == -1)
      {
        _Width = GetWidth(WidthScale);
      }
      return _Width;
    }

    /// <summary>
    /// Width at the pending scale, computed each time and never stored in _Width.
    /// </summary>
    private float GetPreWidth()
    {
      return GetWidth(PreWidthScale);
    }

    private float GetSiWidth()
    {
      if(_SiWidth == -1)
      {
        _SiWidth = GetSiWidth(SiWidthScale);
      }
      return _SiWidth;
    }

    private float GetPreSiWidth()
    {
      return GetSiWidth(PreSiWidthScale);
    }

    /// <summary>
    /// Value 1 shows the object, takes it out of summarized mode and finds it a free cell; value 0
    /// hides it and moves it to cell 0,0; any other value is ignored.
    /// </summary>
    private void SetCheckIsVisible(int value)
    {
      if(value == 1)
      {
        IsVisible = true;
        IsSummarized = false;
        SetPlaceForNewVisibleObject();
      }
      else if(value == 0)
      {
        IsVisible = false;
        X = 0;
        Y = 0;

        // On hiding, the VRF is removed from every visible summarized VRF that lists it, along
        // with its ID, and a summarized VRF whose NotNullVrfs is then Null() is hidden.
        DB.VRFDL.Where(c => c is ItemsSummarizedVRF && c.IsVisible)
        .Select(c => c as ItemsSummarizedVRF)
        .ForEach(c =>
        {
          if(c.VRFs.Any(d => d == this))
          {
            c.VRFs.RemoveAll(d => d == this);
            c.VrfIDs.RemoveAll(d => d == ID);
          }

          if(c.NotNullVrfs.Null())
          {
            c.IsVisible = false;
          }
        });
      }
    }

    /// <summary>
    /// Value 1 shows the object on the Si canvas with the plain-canvas scales copied over before
    /// placement, so the free-cell search uses the same footprint; value 0 hides it and zeroes its
    /// cell.
    /// </summary>
    private void SetCheckIsSiVisible(int value)
    {
      if(value == 1)
      {
        this.IsSiVisible = true;
        this.SiWidthScale = this.WidthScale;
        this.SiHeightScale = this.HeightScale;
        this.SetPlaceForNewSiVisibleObject();
      }
      else if(value == 0)
      {
        this.IsSiVisible = false;
        this.SiX = 0;
        this.SiY = 0;
      }

      // Runs for every value, including 0, so linked segments hidden on the Si canvas are made
      // Si-visible and placed even when this VRF is being hidden.
      CheckChangeSegmentDL();
    }

    /// <summary>
    /// Searches outward in square shells: for shell i it tries row i at columns 1..i, then column i
    /// at rows 1..i, so the order is (1,1), (1,2), (2,2), (2,1), (2,2), (1,3) and so on; the first
    /// free cell wins.
    /// </summary>
    private void SetPlaceForNewVisibleObject()
    {
      for(int i = 1; i < int.MaxValue; i++)
      {
        for(int x = 1; x <= i; x++)
        {
          // In vertical layout, a cell is taken when a visible item in the same row Y overlaps
          // columns x to x + WidthScale - 1; for example, an item at X 2 with WidthScale 2 blocks
          // x 1 to 3 for a width-2 object.
          if(cfg.data.IsVirtical)
          {
            if(DB.VrfSegDL.Any(c => c.IsVisible 
            && c.X.Floor() <= x + this.WidthScale - 1 
            && x <= c.X.Ceiling() + c.WidthScale - 1 
            && c.Y == i) == false)
            {
              this.X = x; this.Y = i;
              return;
            }
          }
          else
          {
            if(DB.VrfSegDL.Any(c => c.IsVisible 
            && c.X == x 
            && c.Y.Floor() <= i + this.HeightScale - 1 
            && i <= c.Y.Ceiling() + c.HeightScale - 1) == false)
            {
              this.X = x; this.Y = i;
              return;
            }
          }
        }
        // Second half of the shell: column i from the top row down to row i.
        for(int y = 1; y <= i; y++)
        {
          if(cfg.data.IsVirtical)
          {
            if(DB.VrfSegDL.Any(c => c.IsVisible 
            && c.X.Floor() <= i + this.WidthScale - 1 
            && i <= c.X.Ceiling() + c.WidthScale - 1 
            && c.Y == y) == false)
            {
              this.X = i; this.Y = y;
              return;
            }
          }
          else
          {
            if(DB.VrfSegDL.Any(c => c.IsVisible 
            && c.X == i 
            && c.Y.Floor() <= y + this.HeightScale - 1 
            && y <= c.Y.Ceiling() + c.HeightScale - 1) == false)
            {
              this.X = i; this.Y = y;
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Same shell search as SetPlaceForNewVisibleObject, using Si visibility, Si positions and Si
    /// scales.
    /// </summary>
    private void SetPlaceForNewSiVisibleObject()
    {
      for(int i = 1; i < int.MaxValue; i++)
      {
        for(int x = 1; x <= i; x++)
        {
          if(cfg.data.IsVirtical)
          {
            if(DB.VrfSegDL.Any(c => c.IsSiVisible 
            && c.SiX.Floor() <= x + this.SiWidthScale - 1 
            && x <= c.SiX.Ceiling() + c.SiWidthScale - 1 
            && c.SiY == i) == false)
            {
              this.SiX = x; this.SiY = i;
              return;
            }
          }
          else
          {
            if(DB.VrfSegDL.Any(c => c.IsSiVisible 
            && c.SiX == x 
            && c.SiY.Floor() <= i + this.SiHeightScale - 1 
            && i <= c.SiY.Ceiling() + c.SiHeightScale - 1) == false)
            {
              this.SiX = x; this.SiY = i;
              return;
            }
          }
        }

        for(int y = 1; y <= i; y++)
        {
          if(cfg.data.IsVirtical)
          {
            if(DB.VrfSegDL.Any(c => c.IsSiVisible 
            && c.SiX.Floor() <= i + this.SiWidthScale - 1 
            && i <= c.SiX.Ceiling() + c.SiWidthScale - 1 
            && c.SiY == y) == false)
            {
              this.SiX = i; this.SiY = y;
              return;
            }
          }
          else
          {
            if(DB.VrfSegDL.Any(c => c.IsSiVisible 
            && c.SiX == i 
            && c.SiY.Floor() <= y + this.SiHeightScale - 1 
            && y <= c.SiY.Ceiling() + c.SiHeightScale - 1) == false)
            {
              this.SiX = i; this.SiY = y;
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Every link of this object whose segment is hidden on the Si canvas gets that segment shown
    /// and then checked for a clash.
    /// </summary>
    private void CheckChangeSegmentDL()
    {
      DB.IPDL.Where(c => c.ObjectID == ID && !c.SegmentCS.IsSiVisible).ForEach(c =>
      {
        c.SegmentCS.IsSiVisible = true;
        MoveDuplicateSegment(c.SegmentCS);
      });
    }

    /// <summary>
    /// A segment with a positive Si cell that overlaps no other Si-visible segment keeps its place;
    /// otherwise it is moved to the first free cell in the same shell order.
    /// </summary>
    private void MoveDuplicateSegment(ItemsSegDL seg)
    {
      // Spans run from the position to position + scale - 0.5; for example, SiX 2 with width 1
      // covers 2 to 2.5, so another segment at 3 does not clash but one at 2.4 does.
      if(seg.SiX> 0 && seg.SiY > 0 && DB.VrfSegDL.Any(c => c.IsSiVisible
          && c.ID != seg.ID
          && c.SiX <= seg.SiX + seg.WidthScale - 0.5f
          && seg.SiX <= c.SiX + c.WidthScale - 0.5f
          && c.SiY <= seg.SiY + seg.HeightScale - 0.5f
          && seg.SiY <= c.SiY + c.HeightScale - 0.5f) == false)
      {
        return;
      }

      for(int i = 1; i < int.MaxValue; i++)
      {
        for(int x = 1; x <= i; x++)
        {
          // Vertical layout compares column spans within the same row; horizontal layout compares
          // row spans within the same column.
          if(cfg.data.IsVirtical)
          {
            if(DB.VrfSegDL.Any(c =>
              c.IsSiVisible
              && c.SiX <= x + seg.WidthScale - 0.5f
              && x <= c.SiX + c.WidthScale - 0.5f
              && c.SiY == i) == false)
            {
              seg.SiX = x;
              seg.SiY = i;
              return;
            }
          }
          else
          {
            if(DB.VrfSegDL.Any(c =>
              c.IsSiVisible
              && c.SiY <= i + seg.HeightScale - 0.5f
              && i <= c.SiY + c.HeightScale - 0.5f
              && c.SiX == x) == false)
            {
              seg.SiX = x;
              seg.SiY = i;
              return;
            }
          }
        }

        // Second half of the shell, column i rows 1..i, as in the placement search.
        for(int y = 1; y <= i; y++)
        {
          if(cfg.data.IsVirtical)
          {
            if(DB.VrfSegDL.Any(c =>
              c.IsSiVisible
              && c.SiX <= i + seg.WidthScale - 0.5f
              && i <= c.SiX + c.WidthScale - 0.5f
              && c.SiY == y) == false)
            {
              seg.SiX = i;
              seg.SiY = y;
              return;
            }
          }
          else
          {
            if(DB.VrfSegDL.Any(c =>
              c.IsSiVisible
              && c.SiY <= y + seg.HeightScale - 0.5f
              && y <= c.SiY + c.HeightScale - 0.5f
              && c.SiX == i) == false)
            {
              seg.SiX = i;
              seg.SiY = y;
              return;
            }
          }
        }
      }
    }

    private int GetCheckIsSiVisible()
    {
      if(IsSiVisible)
      {
        return 1;
      }
      else
      {
        return 0;
      }
    }

    private int GetCheckIsVisible()
    {
      if(IsVisibleWithoutSum)
      {
        return 1;
      }
      else
      {
        return 0;
      }
    }

    /// <summary>
    /// ID 0 is treated as never visible; otherwise visibility comes from the grid dictionary entry
    /// under DicKey, and a missing entry is added as hidden at 0,0 so later reads and writes find
    /// it.
    /// </summary>
    private bool GetIsVisibleWithoutSum()
    {
      if(ID == 0)
      {
        return false;
      }

      var grid = GridDic.FirstOrDefault(c => c.ID == DicKey);
      if(grid != null)
      {
        return grid.IsVisible;
      }
      else
      {
        GridDic.Add(new ItemsGrid()
        {
          ID = DicKey,
          X = 0,
          Y = 0,
          IsVisible = false
        });
        return false;
      }
    }
    
    /// <summary>
    /// Size spanning scale grid steps: scale - 1 step widths plus the object width; for example, W
    /// 600, Size 5, scale 3 and ObjW 40 give 100 * 2 + 40 = 240, and scale 1 gives just the object
    /// width.
    /// </summary>
    public override float GetWidth(int scale)
    {
      if(Corner == GLN.Small)
      {
        return SVM.LogCB.W / (SVM.LogCB.Size + 1) * (scale - 1) + SVM.LogCB.ObjSW;
      }
      else
      {
        return SVM.LogCB.W / (SVM.LogCB.Size + 1) * (scale - 1) + SVM.LogCB.ObjW;
      }
    }

    /// <summary>
    /// Si-canvas variant of the same formula, using SVM.SiLogCB.
    /// </summary>
    public override float GetSiWidth(int scale)
    {
      if(Corner == GLN.Small)
      {
        return SVM.SiLogCB.W / (SVM.SiLogCB.Size + 1) * (scale - 1) + SVM.SiLogCB.ObjSW;
      }
      else
      {
        return SVM.SiLogCB.W / (SVM.SiLogCB.Size + 1) * (scale - 1) + SVM.SiLogCB.ObjW;
      }
    }

    /// <summary>
    /// Height follows the same rule with H, ObjH and ObjSH; for example, H 600, Size 5, scale 2 and
    /// ObjH 40 give 140.
    /// </summary>
    public override float GetHeight(int scale)
    {
      if(Corner == GLN.Small)
      {
        return SVM.LogCB.H / (SVM.LogCB.Size + 1) * (scale - 1) + SVM.LogCB.ObjSH;
      }
      else
      {
        return SVM.LogCB.H / (SVM.LogCB.Size + 1) * (scale - 1) + SVM.LogCB.ObjH;
      }
    }

    /// <summary>
    /// Si-canvas height, using SVM.SiLogCB.
    /// </summary>
    public override float GetSiHeight(int scale)
    {
      if(Corner == GLN.Small)
      {
        return SVM.SiLogCB.H / (SVM.SiLogCB.Size + 1) * (scale - 1) + SVM.SiLogCB.ObjSH;
      }
      else
      {
        return SVM.SiLogCB.H / (SVM.SiLogCB.Size + 1) * (scale - 1) + SVM.SiLogCB.ObjH;
      }
    }

    /// <summary>
    /// Side counts group enabled links by the last decimal digit of BeginPosition: 0 feeds TopCnt,
    /// 1 UnderCnt, 2 LeftCnt and 3 RightCnt; for example, a position of 12 counts toward LeftCnt.
    /// </summary>
    private int GetTopCnt()
    {
      if(_TopCnt < 0)
      {
        _TopCnt = DB.IPDL.Count(c => c.ObjectCS.ID == ID 
        && c.BeginPosition % 10 == 0 
        && c.IsEnabled);
      }
      return _TopCnt;
    }

    /// <summary>
    /// Si-side counts use SiBeginPosition and IsSiEnabled with the same digit mapping.
    /// </summary>
    private int GetSiTopCnt()
    {
      if(_SiTopCnt < 0)
      {
        _SiTopCnt = DB.IPDL.Count(c => c.ObjectCS.ID == ID 
        && c.SiBeginPosition % 10 == 0 
        && c.IsSiEnabled);
      }
      return _SiTopCnt;
    }

    private int GetUnderCnt()
    {
      if(_UnderCnt < 0)
      {
        _UnderCnt = DB.IPDL.Count(c => c.ObjectCS.ID == ID 
        && c.BeginPosition % 10 == 1 
        && c.IsEnabled);
      }
      return _UnderCnt;
    }

    private int GetSiUnderCnt()
    {
      if(_SiUnderCnt < 0)
      {
        _SiUnderCnt = DB.IPDL.Count(c => c.ObjectCS.ID == ID 
        && c.SiBeginPosition % 10 == 1 
        && c.IsSiEnabled);
      }
      return _SiUnderCnt;
    }

    private int GetLeftCnt()
    {
      if(_LeftCnt < 0)
      {
        _LeftCnt = DB.IPDL.Count(c => c.ObjectCS.ID == ID 
        && c.BeginPosition % 10 == 2 
        && c.IsEnabled);
      }
      return _LeftCnt;
    }

    private int GetSiLeftCnt()
    {
      if(_SiLeftCnt < 0)
      {
        _SiLeftCnt = DB.IPDL.Count(c => c.ObjectCS.ID == ID 
        && c.SiBeginPosition % 10 == 2 
        && c.IsSiEnabled);
      }
      return _SiLeftCnt;
    }

    private int GetRightCnt()
    {
      if(_RightCnt < 0)
      {
        _RightCnt = DB.IPDL.Count(c => c.ObjectCS.ID == ID && c.BeginPosition % 10 == 3 && c.IsEnabled);
      }

      return _RightCnt;
    }

    private int GetSiRightCnt()
    {
      if(_SiRightCnt < 0)
      {
        _SiRightCnt = DB.IPDL.Count(c => c.ObjectCS.ID == ID 
        && c.SiBeginPosition % 10 == 3 
        && c.IsSiEnabled);
      }

      return _SiRightCnt;
    }

    /// <summary>
    /// With no enabled link on the first side the result is true; otherwise the segments' combined
    /// span must lie within the object's span.
    /// </summary>
    private bool GetIncludingWidth1()
    {
      if(_IncludingWidth1 == null)
      {
        if(cfg.data.IsVirtical)
        {
          if(DB.IPDL.Any(c => c.IsEnabled && c.ObjectID == ID && c.SegmentCS.Y < c.ObjectCS.Y)==false)
          {
            _IncludingWidth1 = true;
          }
          else
          {
            // In vertical layout a1 is the leftmost segment column and a2 the rightmost covered
            // column; for example, object X 2 with WidthScale 3 covers 2 to 4, and segments at X 2
            // (width 1) and X 3 (width 2) give a1 2 and a2 4, so the result is true.
            float a1 = DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == ID && c.SegmentCS.Y < c.ObjectCS.Y).Min(c => c.SegmentCS.X);
            float a2 = DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == ID && c.SegmentCS.Y < c.ObjectCS.Y)
              .Max(c => c.SegmentCS.X + c.SegmentCS.WidthScale - 1.0f);

            if(a1 >= X && a2 <= (X + WidthScale - 1.0f))
            {
              _IncludingWidth1 = true;
            }
            else
            {
              _IncludingWidth1 = false;
            }
          }
        }
        else
        {
          // In horizontal layout the first side is segments left of the object, compared by rows
          // using Y and HeightScale.
          if(DB.IPDL.Any(c => c.IsEnabled && c.ObjectID == ID && c.SegmentCS.X < c.ObjectCS.X)==false)
          {
            _IncludingWidth1 = true;
          }
          else
          {
            float a1 = DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == ID && c.SegmentCS.X < c.ObjectCS.X).Min(c => c.SegmentCS.Y);
            float a2 = DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == ID && c.SegmentCS.X < c.ObjectCS.X)
              .Max(c => c.SegmentCS.Y + c.SegmentCS.HeightScale - 1.0f);

            if(a1 >= Y && a2 <= (Y + HeightScale - 1.0f))
            {
              _IncludingWidth1 = true;
            }
            else
            {
              _IncludingWidth1 = false;
            }
          }
        }
      }

      return _IncludingWidth1 == true;
    }

    /// <summary>
    /// Mirror of GetIncludingWidth1 for the opposite side: segments below the object in vertical
    /// layout, or to its right otherwise.
    /// </summary>
    private bool GetIncludingWidth2()
    {
      if(_IncludingWidth2 == null)
      {
        if(cfg.data.IsVirtical)
        {
          if(DB.IPDL.Any(c => c.IsEnabled && c.ObjectID == ID && c.SegmentCS.Y > c.ObjectCS.Y) == false)
          {
            _IncludingWidth2 = true;
          }
          else
          {
            float a1 = DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == ID && c.SegmentCS.Y > c.ObjectCS.Y).Min(c => c.SegmentCS.X);
            float a2 = DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == ID && c.SegmentCS.Y > c.ObjectCS.Y)
              .Max(c => c.SegmentCS.X + c.SegmentCS.WidthScale - 1.0f);

            if(a1 >= X && a2 <= (X + WidthScale - 1.0f))
            {
              _IncludingWidth2 = true;
            }
            else
            {
              _IncludingWidth2 = false;
            }
          }
        }
        else
        {
          if(DB.IPDL.Any(c => c.IsEnabled && c.ObjectID == ID && c.SegmentCS.X > c.ObjectCS.X) == false)
          {
            _IncludingWidth2 = true;
          }
          else
          {
            float a1 = DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == ID && c.SegmentCS.X > c.ObjectCS.X).Min(c => c.SegmentCS.Y);
            float a2 = DB.IPDL.Where(c => c.IsEnabled && c.ObjectID == ID && c.SegmentCS.X > c.ObjectCS.X)
              .Max(c => c.SegmentCS.Y + c.SegmentCS.HeightScale - 1.0f);

            if(a1 >= Y && a2 <= (Y + HeightScale - 1.0f))
            {
              _IncludingWidth2 = true;
            }
            else
            {
              _IncludingWidth2 = false;
            }
          }
        }
      }

      return _IncludingWidth2 == true;
    }

    /// <summary>
    /// Si-canvas version, restricted to Si-enabled links and using Si positions and scales; cached
    /// until SetSiInitialize.
    /// </summary>
    private bool GetIncludingSiWidth1()
    {
      if(_IncludingSiWidth1 == null)
      {
        if(cfg.data.IsVirtical)
        {
          if(DB.IPDL.Any(c => c.IsSiEnabled && c.ObjectID == ID && c.SegmentCS.SiY < c.ObjectCS.SiY)==false)
          {
            _IncludingSiWidth1 = true;
          }
          else
          {
            float a1 = DB.IPDL.Where(c => c.IsSiEnabled && c.ObjectID == ID && c.SegmentCS.SiY < c.ObjectCS.SiY).Min(c => c.SegmentCS.SiX);
            float a2 = DB.IPDL.Where(c => c.IsSiEnabled && c.ObjectID == ID && c.SegmentCS.SiY < c.ObjectCS.SiY)
              .Max(c => c.SegmentCS.SiX + c.SegmentCS.SiWidthScale - 1.0f);

            if(a1 >= SiX && a2 <= (SiX + SiWidthScale - 1.0f))
            {
              _IncludingSiWidth1 = true;
            }
            else
            {
              _IncludingSiWidth1 = false;
            }
          }
        }
        else
        {
          if(DB.IPDL.Any(c => c.IsSiEnabled && c.ObjectID == ID && c.SegmentCS.SiX < c.ObjectCS.SiX) == false)
          {
            _IncludingSiWidth1 = true;
          }
          else
          {
            float a1 = DB.IPDL.Where(c => c.IsSiEnabled && c.ObjectID == ID && c.SegmentCS.SiX < c.ObjectCS.SiX).Min(c => c.SegmentCS.SiY);
            float a2 = DB.IPDL.Where(c => c.IsSiEnabled && c.ObjectID == ID && c.SegmentCS.SiX < c.ObjectCS.SiX)
              .Max(c => c.SegmentCS.SiY + c.SegmentCS.SiHeightScale - 1.0f);

            if(a1 >= SiY && a2 <= (SiY + SiHeightScale - 1.0f))
            {
              _IncludingSiWidth1 = true;
            }
            else
            {
              _IncludingSiWidth1 = false;
            }
          }
        }
      }

      return _IncludingSiWidth1 == true;
    }

    /// <summary>
    /// Si-canvas version for the opposite side, with the same empty-case rule returning true.
    /// </summary>
    private bool GetIncludingSiWidth2()
    {
      if(_IncludingSiWidth2 == null)
      {
        if(cfg.data.IsVirtical)
        {
          if(DB.IPDL.Any(c => c.IsSiEnabled && c.ObjectID == ID && c.SegmentCS.SiY > c.ObjectCS.SiY) == false)
          {
            _IncludingSiWidth2 = true;
          }
          else
          {
            float a1 = DB.IPDL.Where(c => c.IsSiEnabled && c.ObjectID == ID && c.SegmentCS.SiY > c.ObjectCS.SiY).Min(c => c.SegmentCS.SiX);
            float a2 = DB.IPDL.Where(c => c.IsSiEnabled && c.ObjectID == ID && c.SegmentCS.SiY > c.ObjectCS.SiY)
              .Max(c => c.SegmentCS.SiX + c.SegmentCS.SiWidthScale - 1.0f);

            if(a1 >= SiX && a2 <= (SiX + SiWidthScale - 1.0f))
            {
              _IncludingSiWidth2 = true;
            }
            else
            {
              _IncludingSiWidth2 = false;
            }
          }
        }
        else
        {
          if(DB.IPDL.Any(c => c.IsSiEnabled && c.ObjectID == ID && c.SegmentCS.SiX > c.ObjectCS.SiX) == false)
          {
            _IncludingSiWidth2 = true;
          }
          else
          {
            float a1 = DB.IPDL.Where(c => c.IsSiEnabled && c.ObjectID == ID && c.SegmentCS.SiX > c.ObjectCS.SiX).Min(c => c.SegmentCS.SiY);
            float a2 = DB.IPDL.Where(c => c.IsSiEnabled && c.ObjectID == ID && c.SegmentCS.SiX > c.ObjectCS.SiX)
              .Max(c => c.SegmentCS.SiY + c.SegmentCS.SiHeightScale - 1.0f);

            if(a1 >= SiY && a2 <= (SiY + SiHeightScale - 1.0f))
            {
              _IncludingSiWidth2 = true;
            }
            else
            {
              _IncludingSiWidth2 = false;
            }
          }
        }
      }

      return _IncludingSiWidth2 == true;
    }

    /// <summary>
    /// While the object is caught, dragged or multi-selected the live drag position moveX is
    /// returned; otherwise PreX is converted like GetLeft, always centring on half of ObjW.
    /// </summary>
    private float GetPreLeft()
    {
      if(this.Catched || this.Dragging || this.MultiSelected)
      {
        return moveX;
      }

      return SVM.LogCB.W / (SVM.LogCB.Size + 1) * this.PreX - (SVM.LogCB.ObjW / 2);
    }
    
    /// <summary>
    /// Vertical counterpart, using moveY or PreY with half of ObjH.
    /// </summary>
    private float GetPreTop()
    {
      if(this.Catched || this.Dragging || this.MultiSelected)
      {
        return moveY;
      }

      return SVM.LogCB.H / (SVM.LogCB.Size + 1) * this.PreY - (SVM.LogCB.ObjH / 2);
    }

    /// <summary>
    /// Si-canvas counterparts read PreSiX or PreSiY against SVM.SiLogCB but share moveX and moveY
    /// with the plain canvas.
    /// </summary>
    private float GetSiPreLeft()
    {
      if(this.Catched || this.Dragging || this.MultiSelected)
      {
        return moveX;
      }

      return SVM.SiLogCB.W / (SVM.SiLogCB.Size + 1) * this.PreSiX - (SVM.SiLogCB.ObjW / 2);
    }

    private float GetSiPreTop()
    {
      if(this.Catched || this.Dragging || this.MultiSelected)
      {
        return moveY;
      }

      return SVM.SiLogCB.H / (SVM.SiLogCB.Size + 1) * this.PreSiY - (SVM.SiLogCB.ObjH / 2);
    }

    /// <summary>
    /// Returns 0 without a host; otherwise 1 when any port for cfg.data.LiID has the host as source
    /// or destination, compared by reference.
    /// </summary>
    private int GetIsInPhysicalTopology()
    {
      if(MyHost == null)
      {
        return 0;
      }

      if(DB.PortDL.Any(c => c.LiID == cfg.data.LiID
      && (c.SrcHostCS == MyHost || c.DstHostCS == MyHost)))
      {
        return 1;
      }
        
      return 0;
    }

    #endregion
  }
}
