/*
 * Splits and merges network segments stored in MDB.DB.SegDL. A split computes every subnet of the
 * new prefix length inside the segment's network and adds those whose address is not already
 * listed. A merge flags each other segment that the wider range accepts, calls DeleteIPDL, then
 * removes the flagged segments.
 */
using System.Collections.Generic;
using System.Linq;
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.UI;
using static NetworkDesignAutomation.COM;

namespace NetworkDesignAutomation.DataBase
{
    public static class CFS
    {
        /// <summary>
        /// ネットワークアドレス帳のネットワークアドレスを分割してＤＢに保存する
        /// </summary>
        public static void SplitededSegment(ItemsSegDL seg, int oldLen, int newLen)
        {
            AddSplitedNetwork(GetSplitedNetworkList(seg.NetAddress, oldLen, newLen), seg, newLen);
        }

        /// <summary>
        /// ネットワークアドレス帳のネットワークアドレスをマージしてＤＢに保存する
        /// </summary>
        public static void MargeSegment(ItemsSegDL segDL, int newLen)
        {
            CSSeg seg = new CSSeg(segDL.NetAddress, newLen);
            // The merged segment itself is excluded, so only the other segments are removed.
            var segDLs = MDB.DB.SegDL.Where(c => c != segDL && seg.CheckIPrange(c.NetAddress)).ToList();

            foreach (var l in segDLs)
            {
                l.Flag = TF.Del;
            }
            // This runs while the flags are still set, before RemoveAll drops the flagged
            // segments.
            DeleteIPDL();
            MDB.DB.SegDL.RemoveAll(c => c.Flag == TF.Del);
        }

        #region Function (Private)

        /// <summary>
        /// ネットワークリストを生成する
        /// </summary>
        private static List<string> GetSplitedNetworkList(string net, int oldlen, int newlen)
        {
            List<string> netLists = new List<string>();
            // A new length that is not longer than the old one yields an empty list, so nothing is
            // added.
            if (newlen <= oldlen)
            {
                return netLists;
            }

            var someIP = net.Split('.').Select(c => System.Convert.ToString(int.Parse(c), 2).PadLeft(8, '0')).ToArray();
            long num = System.Convert.ToInt64(string.Join("", someIP), 2);

            for (int i = 0; i < System.Math.Pow(2, newlen - oldlen); i++)
            {
                List<int> someIPs = System.Convert.ToString((long)(num + i * System.Math.Pow(2, 32 - newlen)), 2).PadLeft(32, '0').SplitWithNum(8).Select(c => System.Convert.ToInt32(c, 2)).ToList();
                string newNet = string.Join(".", someIPs);
                netLists.Add(newNet);
            }
            return netLists;
        }

        /// <summary>
        /// 分割したネットワークを追加する
        /// </summary>
        private static void AddSplitedNetwork(List<string> splitedNetList, ItemsSegDL seg, int newLen)
        {
            foreach (var newNet in splitedNetList)
            {
                // Duplicates are matched by address only, so a listed address is skipped whatever
                // its length.
                if (!MDB.DB.SegDL.Any(c => c.NetAddress == newNet))
                {
                    ItemsSegDL item = new ItemsSegDL();
                    item.NetAddress = newNet;
                    item.Len = newLen.ToString();
                    item.Flag = TF.NoDel;
                    item.Update = TF.Del;
                    MDB.DB.SegDL.Add(item);
                }
            }
        }
        #endregion Function
    }
}
