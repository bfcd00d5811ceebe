/*
 * Provides static helpers that change the shared MDB.DB data in place and return nothing.
 * ChangeVirticalAndHorizontal visits the grid sets of every host, VRF and segment entry and swaps
 * position and scale on each item whose ID equals cfg.data.LiID. DeleteRelateRow removes the port,
 * IP and host-VRF records tied to one host name.
 */
using CommonClass;
using NetworkDesignAutomation.DataBase;
using static NetworkDesignAutomation.DataBase.BsItemsObject;
using NetworkDesignAutomation.Property;
using System.Collections.Generic;
using System.Linq;

namespace NetworkDesignAutomation.UI
{
    // 基本メニュー間で横断的に使用するクラスをCrossFireClassに置く

    /// <summary>
    /// 機器詳細で編集または削除した機器を機器詳細、物理詳細、論理詳細、フルトポロジーで反映する処理
    /// </summary>
    public static class CFC
    {
        /// <summary>
        /// 各詳細でリサイズした機器の縦横座標に対して、フルトポロジー上の座標を変更する
        /// </summary>
        public static void ChangeVirticalAndHorizontal()
        {
            // Each entry has two grid sets, GridDic and GridSiDic, and both are swapped so the two
            // views stay consistent.
            foreach (var item in MDB.DB.HostDL)
            {
                ChangeVirticalAndHorizontalForGrid(item.GridDic);  // 物理詳細の機器
                ChangeVirticalAndHorizontalForGrid(item.GridSiDic);
            }
            foreach (var item in MDB.DB.VRFDL)
            {
                ChangeVirticalAndHorizontalForGrid(item.GridDic);  // 論理詳細の機器
                ChangeVirticalAndHorizontalForGrid(item.GridSiDic);
            }
            foreach (var item in MDB.DB.SegDL)
            {
                ChangeVirticalAndHorizontalForGrid(item.GridDic);  // セグメントの機器
                ChangeVirticalAndHorizontalForGrid(item.GridSiDic);
            }
        }

        /// <summary>
        /// 選択中の機器について、縦座標と横座標、幅と高さを入れ替える
        /// </summary>
        /// <param name="gridDic"></param>
        private static void ChangeVirticalAndHorizontalForGrid(HashSet<ItemsGrid> gridDic)
        {
            float wk = 0;
            int wkWidth = 0;
            // Only items whose ID equals cfg.data.LiID change; with no match nothing happens, and
            // a second call restores the values, e.g. X=10,Y=40 becomes X=40,Y=10 and then
            // X=10,Y=40 again.
            foreach (var item in gridDic.Where(c => c.ID == cfg.data.LiID))
            {
                wk = item.X;
                item.X = item.Y;
                item.Y = wk;

                wkWidth = item.WidthScale;
                item.WidthScale = item.HeightScale;
                item.HeightScale = wkWidth;
            }
        }
        /// <summary>
        /// 選択中のファイルで行削除した場合、フルのグリットに反映する
        /// </summary>
        /// <param name="hostName">機器名</param>
        public static void DeleteRelateRow(string hostName)
        {
            // Returns at once when the name fails the Null() check, so nothing is removed.
            if (hostName.Null()) return;

            MDB.DB.PortDL.RemoveAll(c => (c.SrcHostName == hostName) || (c.DstHostName == hostName));   // フルにもあるのでMDB.DBから削除
            MDB.DB.IPDL.RemoveAll(c => c.HostName == hostName);   // フルにもあるのでMDB.DBから削除
            // First throws when no host has this name, and by then the port and IP removals have
            // already been made.
            MDB.DB.HostVRFDic.Remove(MDB.DB.HostDL.First(c => c.HostName == hostName).ID);
        }
    }
}
