/*
 * Extension methods for binding lists: emptiness tests, removal of records marked for deletion,
 * sorting by error flag or by each item's NormalCompare, and adding port links together with their
 * reversed pair. AddDualPort and AddPairPort work together so that a link between two ports is
 * stored as two entries, the reverse first, unless either port is already used in the list.
 */
using CommonClass;
using NetworkDesignAutomation.Base;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using System.ComponentModel;
using System.Linq;

namespace NetworkDesignAutomation.Extensions
{
    public static class ExtensionsBindingList
    {
        /// <summary>
        /// Nullあるいは0件はTrue
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool Null<T>(this BindingList<T> list)
        {
            //リストがNullのとき
            if (list == null) return true;

            // A null list and an empty list are both reported as Null; NotNull is the exact
            // negation.
            if (list.Count() == 0) return true;
            return false;
        }

        /// <summary>
        /// Nullあるいは0件はFalse
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool NotNull<T>(this BindingList<T> list)
        {
            return !Null(list);
        }

        /// <summary>
        /// 削除フラグが登録されているレコードを削除する。
        /// ※リストは数百件以下と少ない想定のため、RemoveAllにて対応
        /// </summary>
        /// <param name="list"></param>
        public static void RemoveItemsWithDeleteFlag<T>(this SortableBindingList<T> list)
        {
            if (list.Null()) { return; }
            // Removes in place every item whose GLN.F property value matches TF.Del according to
            // CompInt; a null or empty list returns first.
            list.RemoveAll((c) => c.GetValueWithProperty(GLN.F).CompInt(TF.Del));
        }

        public static void DebugAllData<T>(this SortableBindingList<T> list)
        {
            var pps = typeof(T).GetProperties();
            int i = 1;
            foreach (var item in list)
            {
                foreach (var pp in pps)
                {
                }
                i++;
            }
        }

        /// <summary>
        /// エラーフラグを保持するリストのみ使用可能
        /// ソートしてエラーが上部にあるようにする
        /// </summary>
        /// <param name="list"></param>
        public static void SortWithErrFlag<T>(this SortableBindingList<T> list) where T : BaseItems
        {
            list.Sort((a, b) =>
            {
                // Descending by Flag: b.Flag - a.Flag is positive when b is larger, so an item
                // with Flag 2 sorts ahead of one with Flag 0.
                return b.Flag - a.Flag;
            });
        }

        /// <summary>
        /// リンクを追加する場合、相互の接続点を記載したリンクも登録する。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="port"></param>
        public static void AddDualPort(this SortableBindingList<ItemsPortDL> list, ItemsPortDL port)
        {
            // A null port does nothing; otherwise the reverse entry is added before the link
            // itself.
            if (port == null) return;
            //すでにデータがあるはバスする
            if (list.Any((ItemsPortDL c) =>
            {
                // The link is skipped when any existing entry already uses either of its port IDs
                // at either end.
                return c.SrcPortID == port.SrcPortID ||
                c.DstPortID == port.SrcPortID ||
                c.SrcPortID == port.DstPortID ||
                c.DstPortID == port.DstPortID;
            })) return;

            //逆リンクを登録
            list.AddPairPort(port);

            //通常リンクを登録
            list.Add(port);
        }

        /// <summary>
        /// AタイプのリンクのBタイプリンクを登録する。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="port"></param>
        public static void AddPairPort(this SortableBindingList<ItemsPortDL> list, ItemsPortDL port)
        {
            // A null port is ignored; called on its own, this adds only the reverse of port, not
            // port itself.
            if (port == null) return;
            //すでにデータがあるはバスする
            if (list.Any((ItemsPortDL c) =>
            {
                // Skipped when an entry already starts at port's destination or ends at its
                // source; from AddDualPort this never triggers, as the wider check there has
                // passed. The new entry swaps SrcPortID and DstPortID, copies LiID, line types,
                // speed, VLANs and channel, and sets LineState to 2.
                return c.SrcPortID == port.DstPortID || c.DstPortID == port.SrcPortID;
            })) return;

            //逆リンクを作成
            var pair = new ItemsPortDL()
            {
                DstPortID = port.SrcPortID,
                SrcPortID = port.DstPortID,
                LiID = port.LiID,
                LineState = 2,
                LineType1 = port.LineType1,
                LineType2 = port.LineType2,
                Speed = port.Speed,
                AVlan = port.AVlan,
                TVlan = port.TVlan,
                Channel = port.Channel
            };

            //リストに登録
            list.Add(pair);
        }

        /// <summary>
        /// ソートメソッド
        /// ただのNORMALソートメソッドのため、すべてのリストで使用可能
        /// </summary>
        /// <returns>ソートしたリスト</returns>
        public static SortableBindingList<T> NormalSort<T>(this SortableBindingList<T> list) where T : BaseItems
        {
            // Sorts in place with each item's NormalCompare and returns the same list instance, so
            // calls can be chained.
            list.Sort((a, b) => a.NormalCompare(b));
            return list;
        }
    }
}
