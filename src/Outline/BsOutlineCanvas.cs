/*
 * Abstract base that draws an outline from a host list. MakeStart stores the file and a sheet
 * name, then NewMake runs the subclass hooks in a fixed order: open the book, place, connect,
 * regroup, set z-order.
 */
namespace NetworkDesignAutomation.Outline
{
    using CommonClass;
    using System.Windows.Forms;
    //
    using NetworkDesignAutomation.Common;
    using NetworkDesignAutomation.UI;
    using NetworkDesignAutomation.Properties;

    public abstract class BsOutlineCanvas : System.IDisposable
    {
        /// <summary>
        /// Set by the constructor and read by subclasses.
        /// </summary>
        protected NetworkDesignAutomation.Topology.CShostList hostList;
        protected abstract int OpenBook();
        protected abstract void PlaceObject();
        protected abstract void ConnectObject();
        protected abstract void MakeReGroup();
        protected abstract void SetZorder();

        protected bool CanDispose = true;
        protected float OneCellWidth = 7.0f;
        protected float OneCellHeight = 7.0f;
        protected int routeWeight = 10;
        protected string fileName;
        protected string sheetName;

        public BsOutlineCanvas(NetworkDesignAutomation.Topology.CShostList hostList)
        {
            this.hostList = hostList;
        }

        public int MakeStart(string fileName)
        {
            // Returns the cancel code before any field is set, so earlier values stay.
            if (fileName.Null()) return CEM.NdCancelAction;

            this.fileName = fileName;
            // Physical topology picks the physical sheet name; any other type picks the logical
            // one.
            sheetName = SVM.TopologyType == GLN.TYPE_PHY ? Resources.File_OutlineSheetPhy : Resources.File_OutlineSheetLog;
            return NewMake();
        }

        protected int NewMake()
        {
            int ret = 0;

            // A positive OpenBook result is returned as is, skipping every later step.
            if ((ret = OpenBook()) > 0) return ret;
            PlaceObject();
            ConnectObject();
            MakeReGroup();
            SetZorder();
            return 0;
        }

        public abstract void Open();
        public abstract void Dispose();
    }
}
