/*
 * Holds application-wide UI state as static members: the selected menu, VLAN and SI, scale and
 * timing flags, the canvas boards for each topology view, the rack canvas geometry and the
 * database connection. A few properties are computed. ComCB picks the board for the current
 * DetailTopologyType or TopologyType. SelectedSiID reads and writes a separate phy or log value
 * depending on TopologyType. RackRect and DpiScale are computed lazily and cached. These getters
 * depend on TopologyType, DetailTopologyType, SelectedRack and RackCanvasHeight being set before
 * they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using NetworkDesignAutomation.Property;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.UI
{
    public static class SVM
    {
        public static int MenuNumber { get; set; } = 0;
        public delegate void DrawAction(bool CanPutStack, int CanClear = 0);
        /// <summary>
        /// Starts as a do-nothing delegate, so ActionDraw can be invoked before any view assigns
        /// its own drawing routine.
        /// </summary>
        public static DrawAction ActionDraw = (a, b) => { ; };
        public static bool IsSIsheet { get; set; } = false;

        public static List<int> SelectedVlan { get; set; } = new List<int>();
        public static int VlanMenuNumber { get; set; } = 0;
        public static int Scale { get; set; } = 100;
        public static bool IsInternalDoing { get; set; } = false;
        public static bool IsTabChanging { get; set; } = true;
        
        public readonly static int TYPE_SUMMARIZE = 1;
        public readonly static int TYPE_FORCE = 2;
        public readonly static int TYPE_RELEASE = 3;
        public static int DisplayDelay { get; set; } = GLN.FAST_VALUE;
        public static bool StopEvent { get; set; } = false;
        public readonly static int MaxChannels = 16;
        public static CsCanvasBoard PhyCB { get; set; } = new CsCanvasBoard();
        public static CsCanvasBoard LogCB { get; set; } = new CsCanvasBoard();
        public static CsSiCanvasBoard SiPhyCB { get; set; } = new CsSiCanvasBoard();
        public static CsSiCanvasBoard SiLogCB { get; set; } = new CsSiCanvasBoard();
        public static CsCanvasBoard WholeCB { get; set; } = new CsCanvasBoard();
        public static ItemsSummarizedHost TargetSumObject { get; set; } = null;

        public static int TopologyType { get; set; }

        public static int DetailTopologyType { get; set; }
        public static int SelectedSiID
        {
            get => GetSiID();
            set => SetSiID(value);
        }  //SI UI 上で選択されているSiのID
        public static int SelectedPhySiID { get; set; }
        public static int SelectedLogSiID { get; set; }
        public static CsCanvasBoard ComCB
        {
            get
            {
                return GetComCB();
            }
        }
        public static Point InputBoxPoint { get; set; }
        public static int AnswerPortAdd { get; set; } = 0;

        public readonly static int RackGap = 50;
        public readonly static int RackWidth = 200;
        public readonly static int PICT_MENU_W = 250;

        /// <summary>
        /// Cache behind RackRect; RackInit marks it as stale.
        /// </summary>
        static Rectangle _RackRect;

        public static string SelectedRack
        {
            get => _SelectedRack;
            set => SetSelectedRack(value);
        }
        static string _SelectedRack = "";
        public static int RackCanvasHeight { get; set; }

        public static int RackCanvasWidth { get; set; }

        static bool RackInit = true;
        public static Rectangle RackRect => GetRackRect();
        static float _DpiScale = 0;
        public static float DpiScale { get => GetDpiScale(); }

        public static DataGridViewCellStyle myCellStype = new DataGridViewCellStyle();

        public static CmDbConnect Sql { get; set; }
        public static DateTime LastDBUpdate { get; set; }

        public static bool IsForceSummarized { get; set; }
        /// <summary>
        /// Gives the shared cell style 3 pixels of padding above and below.
        /// </summary>
        static SVM()
        {
            myCellStype.Padding = new Padding(0, 3, 0, 3);
        }
        /// <summary>
        /// Recomputes only while RackInit is set. If SelectedRack names no rack in MDB.DB.RackDL,
        /// the previous rectangle (empty at first) is returned and RackInit stays set, so the
        /// lookup repeats on the next read. The rectangle sits RackGap from the left, with its
        /// bottom RackGap above the canvas bottom: with RackCanvasHeight 1000 and a rack 600 tall,
        /// y = 1000 - 50 - 600 = 350.
        /// </summary>
        static Rectangle GetRackRect()
        {
            if (RackInit)
            {
                var r =  MDB.DB.RackDL.FirstOrDefault(c => c.RackName == SelectedRack);
                if (r == null)
                {
                    return _RackRect;
                }
                _RackRect = new Rectangle(RackGap, RackCanvasHeight - RackGap - r.UnitCnt*ItemsRack.UNIT_HEIGHT, RackWidth, r.UnitCnt*ItemsRack.UNIT_HEIGHT);
                RackInit = false;
            }
            return _RackRect;
        }
        /// <summary>
        /// Ignores values for which Null() holds and repeats of the current name; any other name
        /// marks the cached rectangle stale. A change to RackCanvasHeight alone does not.
        /// </summary>
        static void SetSelectedRack(string value)
        {
            if (value.Null()) return;
            if (value == _SelectedRack) return;
            RackInit = true;
            _SelectedRack = value;
        }
        /// <summary>
        /// The detail type is checked first. WholeCB is returned only when no detail type matched
        /// and TopologyType is whole; anything else throws with the detail type in the message.
        /// </summary>
        static CsCanvasBoard GetComCB()
        {
            if (DetailTopologyType == GLN.TYPE_OUTLINE_PHY)
            {
                return PhyCB;
            }
            if (DetailTopologyType == GLN.TYPE_OUTLINE_LOG)
            {
                return LogCB;
            }
            if (DetailTopologyType == GLN.TYPE_DETAIL_PHY)
            {
                return SiPhyCB;
            }
            if (DetailTopologyType == GLN.TYPE_DETAIL_LOG)
            {
                return SiLogCB;
            }
            if (TopologyType == GLN.TYPE_WHOLE)
            {
                return WholeCB;
            }
            throw new Exception($"error on {DetailTopologyType}");
        }
        /// <summary>
        /// PHY topology keeps its own selected SI; every other type shares SelectedLogSiID.
        /// </summary>
        static void SetSiID(int value)
        {
            if (TopologyType == GLN.TYPE_PHY)
            {
                SelectedPhySiID = value;
                return;
            }
            SelectedLogSiID = value;
        }
        static int GetSiID()
        {
            if (TopologyType == GLN.TYPE_PHY)
            {
                return SelectedPhySiID;
            }
            return SelectedLogSiID;
        }
        /// <summary>
        /// Computed once from a throwaway 10x10 bitmap as DpiX over 96, so 144 DPI gives 1.5. Zero
        /// marks the value as not yet computed.
        /// </summary>
        static float GetDpiScale()
        {
            if (_DpiScale == 0)
            {
                Bitmap b = new Bitmap(10, 10);
               
                Graphics g = Graphics.FromImage(b);
                _DpiScale = g.DpiX / 96.0f;

                g.Dispose();
                b.Dispose();
            }
            return _DpiScale;
        }
    }

}
