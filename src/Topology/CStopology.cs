/*
 * Computes where topology hosts sit on a grid and then their pixel positions. Groups first get
 * vertical places: they start in a centre-out order and are improved by repeated random moves,
 * each scored by EvaluatePlace, and the best snapshot is kept. Each host then takes a compacted
 * row number from its group. DefineObjectSidePlace reads those vPlace values, orders each row into
 * columns starting from the heaviest row, and pulls linked hosts next to each other.
 * DefineObjectTopandLeft turns the indices into top and left values using the config spacing.
 * Saved layouts can instead be read from the database, renumbered and positioned by the Outline
 * variants, all working on the shared GroupList, HostList and PlaceList.
 */
using CommonClass;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static NetworkDesignAutomation.Topology.CShostList;

namespace NetworkDesignAutomation.Topology
{
    public class CStopology
    {
        protected List<ItemsHostDL> HostDB;

        /// <summary>
        /// One inner list per row, where the list index equals vPlace, holding hosts in
        /// left-to-right order; DefineObjectSidePlace builds it and writes each host's sPlace from
        /// its index.
        /// </summary>
        protected List<List<HostObjectCS>> PlaceList;

        protected CSgroupList GroupList;

        protected CShostList HostList;

        /// <summary>
        /// Compared against "P" to choose HostDL lookups and the extra spacing for right ports; for
        /// any other value, ObjType decides between the VRF and segment tables.
        /// </summary>
        private string TopoType;

        /// <summary>
        /// When null, saved grid positions come from the object's own X and Y; otherwise they come
        /// from the GridSiDic entry whose ID matches this value's ID.
        /// </summary>
        private ItemsSI si;

        protected BsCanvas canvas;

        /// <summary>
        /// Close disposes the canvas only while this is true.
        /// </summary>
        protected bool CanvasClosable { get; set; } = true;

        protected int minSize = 3;

        protected int hostSizeWeight = 1;

        /// <summary>
        /// Incremented before each retry in DefineObjectVirticalPlace, so every Random built there
        /// gets a different seed.
        /// </summary>
        private int seed = Environment.TickCount;

        public CStopology(string TopoType, ItemsSI si)
        {
            this.si = si;
            this.TopoType = TopoType;
        }
        /// <summary>
        /// Assigns each group a vertical place and copies it to the group's hosts as a compacted
        /// vPlace. It keeps repeatCnt snapshots with their scores, starts each attempt from a
        /// randomly chosen earlier snapshot, and finally restores the highest scoring one.
        /// </summary>
        protected int DefineObjectVirticalPlace()
        {
            int ret = 0;
            // Must be at least 1, because the first snapshot and its score are always written to
            // index 0.
            int repeatCnt = Property.cfg.data.Accuracy;
            //複数回試行して一番良いものを採用する
            CSgroupList[] groupListCnt = new CSgroupList[repeatCnt];
            int[] evaluationCnt = new int[repeatCnt];
            // Spreads groups outward from the middle place GroupList.list.Count + 1. The offset
            // runs 0, -1, 1, -2, 2 and so on, so three groups get places 4, 3 and 5, which leaves
            // room above and below for later moves.
            Func<int> TackingTopDown = delegate ()
            {
                int groupPlace2 = GroupList.list.Count + 1;
                int offset = 0;
                for (int i = 0; i < GroupList.list.Count; i++)
                {
                    GroupList.list[i].place = groupPlace2 + offset;
                    offset *= -1;
                    if (offset <= 0)
                        offset--;
                }
                return 0;
            };
            Func<int> AlignHostVerticalPlace = delegate ()
            {
                //デバイスに縦の位置を合わせる
                int tmpPlace = 0;
                // No groups means there is nothing to align, and Max below would throw on an empty
                // sequence.
                if (Extensions.ExtensionsList.Null(GroupList.list))
                {
                    return 0;
                }
                // Walks every place from 0 up to the highest one, and tmpPlace only advances for
                // places that hold a group, so places 2, 3 and 5 become rows 0, 1 and 2.
                for (int i = 0; i <= (from c in GroupList.list
                                      select c.place).Max(); i++)
                {
                    List<int> list = (from c in GroupList.list.AsEnumerable()
                                      where c.place == i
                                      select c.groupID).ToList();
                    if (list.Count != 0)
                    {
                        foreach (int gID in list)
                        {
                            // The assignment inside select runs only because ToList forces the
                            // query; every host of the group gets the current row.
                            List<int> list2 = (from c in HostList.list.AsEnumerable()
                                               where c.groupID == gID
                                               select c.vPlace = tmpPlace).ToList();
                        }
                        tmpPlace++;
                    }
                }
                return 0;
            };
            //一番上に位置を決める
            ret = TackingTopDown();
            if (ret > 0) return ret;
            //GroupListをCloneしておく
            groupListCnt[0] = this.CloneGroupList();
            //置き方を１パターン評価する
            evaluationCnt[0] = this.EvaluatePlace();
            //repeatCnt回繰り返す
            for (int j = 1; j < repeatCnt; j++)
            {
                //Verticalに置き方を変える
                MoveVerticalPlace(j);
                //GroupListをCloneしておく
                groupListCnt[j] = this.CloneGroupList();
                //置き方を１パターン評価する
                evaluationCnt[j] = this.EvaluatePlace();
                //評価値が１００点ならそのまま終了
                if (evaluationCnt[j] == 100) break;
                seed++;
                Random rnd2 = new Random(seed);

                // The next attempt starts from a copy of one of the snapshots so far, picked at
                // random, so an earlier good layout can be refined again while the stored snapshot
                // stays unchanged.
                GroupList = ReverseGroupList(groupListCnt[rnd2.Next(j + 1)]);
            }

            // IndexOf picks the first highest score. The loop only breaks after a score of 100,
            // which is the most EvaluatePlace can return, so unfilled slots (score 0, snapshot
            // null) are never chosen.
            int max = Array.IndexOf(evaluationCnt, evaluationCnt.Max());
            GroupList = ReverseGroupList(groupListCnt[max]);
            EvaluatePlace();
            ret = AlignHostVerticalPlace();
            if (ret > 0) return ret;

            return 0;
        }
        /// <summary>
        /// Orders the hosts within each row and writes sPlace. Rows are built and sorted by name.
        /// The heaviest row is fixed first, and the other rows are sorted, working outward from it,
        /// by the average column of their already placed neighbours. Finally, linked hosts in the
        /// same row are moved next to each other.
        /// </summary>
        protected int DefineObjectSidePlace()
        {
            int ret = 0;
            //振り分ける
            PlaceList = new List<List<HostObjectCS>>();
            #region tmpFunc
            //hostName順に並び替え
            int vPlace = 0;
            // Adds one list for every vPlace from 0 up to the highest, empty rows included, so
            // PlaceList[n] is always row n.
            Func<int> tmpFunc = delegate ()
            {
                if (HostList.list.Null())
                    return 0;
                for (int verticalPlace = 0; verticalPlace <= HostList.list.Select(c => c.vPlace).Max(); verticalPlace++)
                {
                    var tmp = new List<HostObjectCS>();
                    tmp = HostList.list.Where(c => c.vPlace == verticalPlace).ToList();
                    tmp = tmp.OrderBy(c => c.hostName).ToList();
                    PlaceList.Add(tmp);
                }
                return 0;
            };
            #endregion
            #region sideScore
            // SideScore is the mean sPlace of the connected hosts that already have a column
            // (sPlace above -1); for example, neighbours at columns 0 and 3 give 1.5. A host with
            // no placed neighbour keeps its previous SideScore, and ties are broken by hostName.
            Action<int> ArrangeSideScore = delegate (int No)
            {
                foreach (HostObjectCS tmpConnect in PlaceList[No])
                {
                    //connectHostに配置先がなければスキップ
                    if (tmpConnect.PortList == null) continue;
                    if (tmpConnect.PortList.Any(c => HostList.GetHostFromHostName(c).sPlace > -1))
                    {
                        tmpConnect.SideScore = (from d in (from c in tmpConnect.PortList
                                                           where HostList.GetHostFromHostName(c).sPlace > -1
                                                           select c).ToList()
                                                select HostList.GetHostFromHostName(d).sPlace).Average();
                    }
                }
                //sPlaceのスコアでソート
                PlaceList[No] = PlaceList[No].OrderBy(c => c.SideScore).ThenBy(c => c.hostName).ToList();
                for (int sPlace = 0; sPlace < PlaceList[No].Count; sPlace++)
                {
                    PlaceList[No][sPlace].sPlace = sPlace;
                }
            };
            #endregion

            Func<int> tmpFunc2 = delegate ()
            {
                //一番大きい縦のホストスコアを基準にする
                List<HostObjectCS> place = (from c in PlaceList orderby (from d in c select d.hostSize).Sum() select c).LastOrDefault();
                if (place == null)
                    return 0;
                for (int i = 0; i < place.Count; i++)
                {
                    place[i].sPlace = i;
                }
                // Rows are then scored in turn, one step further down and one step further up from
                // this anchor row each time, so each row is sorted after the rows nearer the
                // anchor already have columns.
                int endPlace = place.First().vPlace;
                bool fin1 = false;
                bool fin2 = false;
                int topSidePlace = endPlace + 1;
                int bottomSidePlace = endPlace - 1;
                // The loop ends once the downward side has passed the last row and the upward side
                // has passed row 0.
                while (!fin1 || !fin2)
                {
                    if (PlaceList.Count == topSidePlace)
                    {
                        fin2 = true;
                    }
                    else
                    {
                        ArrangeSideScore(topSidePlace);
                        topSidePlace++;
                    }
                    if (bottomSidePlace == -1)
                    {
                        fin1 = true;
                    }
                    else
                    {
                        ArrangeSideScore(bottomSidePlace);
                        bottomSidePlace--;
                    }
                }

                return 0;
            };

            #region tmpFunc3
            // Moves mvHost next to baseHost inside row vPlace, which the caller must set before
            // each call. mvHost goes to the left while baseHost has fewer left than right
            // additions, otherwise to the right, so attached hosts build up evenly on both sides;
            // the counters on both hosts record the side used.
            Func<HostObjectCS, HostObjectCS, int> tmpFunc3 = delegate (HostObjectCS baseHost, HostObjectCS mvHost)
            {
                int baseCursor = PlaceList[vPlace].IndexOf(baseHost);
                int mvCursor = PlaceList[vPlace].IndexOf(mvHost);
                //いったん取り除く
                PlaceList[vPlace].Remove(mvHost);
                //取り除いた時に移動先がずれるので計算し直す
                baseCursor = PlaceList[vPlace].IndexOf(baseHost);
                if (baseHost.leftCnt < baseHost.rightCnt)
                {
                    PlaceList[vPlace].Insert(baseCursor, mvHost);
                    baseHost.leftCnt++;
                    mvHost.rightCnt++;
                }
                else
                {
                    PlaceList[vPlace].Insert(baseCursor + 1, mvHost);
                    baseHost.rightCnt++;
                    mvHost.leftCnt++;
                }
                return 0;
            };
            #endregion
            #region tmpFunc4
            // Final pass: each host's column becomes its index in its row after all the moves.
            Func<int> tmpFunc4 = delegate ()
            {
                foreach (List<HostObjectCS> place in PlaceList)
                {
                    for (int sPlace = 0; sPlace < place.Count; sPlace++)
                    {
                        place[sPlace].sPlace = sPlace;
                    }
                }
                return 0;
            };
            #endregion

            //一番縦の大きいホストのEvaluateをベースにして振り分ける
            ret = tmpFunc();
            if (ret > 0) return ret;
            ret = tmpFunc2();
            if (ret > 0) return ret;

            // For each host, linked hosts in the same row that are not directly beside it in
            // PlaceList are pulled together. Evaluate2Point on the two indices is 0 only when they
            // are exactly one apart. The host with more neighbours already attached by tmpFunc3
            // stays put and the other moves; on a tie the source host moves next to the
            // destination.
            foreach (HostObjectCS srcConnect in HostList.list)
            {
                // Captured by tmpFunc3, so it must hold this host's row before the calls below.
                vPlace = srcConnect.vPlace;
                List<HostObjectCS> tmpList = HostList.list.Where(c => c.vPlace == srcConnect.vPlace && srcConnect.PortList.Contains(c.hostName)).ToList();
                foreach (HostObjectCS dstConnect in tmpList)
                {
                    int src = PlaceList[vPlace].IndexOf(srcConnect);
                    int dst = PlaceList[vPlace].IndexOf(dstConnect);
                    if (Evaluate2Point(src, dst) != 0)
                    {
                        if (srcConnect.leftCnt + srcConnect.rightCnt > dstConnect.rightCnt + dstConnect.leftCnt)
                        {
                            ret = tmpFunc3(srcConnect, dstConnect);
                            if (ret > 0) return ret;
                        }
                        else
                        {
                            ret = tmpFunc3(dstConnect, srcConnect);
                            if (ret > 0) return ret;
                        }
                    }
                }
            }

            ret = tmpFunc4();
            if (ret > 0) return ret;
            return 0;
        }
        /// <summary>
        /// Reads saved grid positions for every host from the database instead of computing them,
        /// and marks each host as not new. The stored X and Y are 1-based and become the 0-based
        /// sPlace and vPlace.
        /// </summary>
        protected void DefineObjectPlaceFromOutline()
        {
            //振り分ける
            foreach (HostObjectCS tmpHost in HostList.list)
            {
                BsItemsObject tmpObject;
                // First throws if a host has no matching record, so every host name must exist in
                // the table chosen here: HostDL for "P" topologies, VRFDL for ObjType 0 and SegDL
                // otherwise.
                if (TopoType == "P")
                    tmpObject = MDB.DB.HostDL.First(c => c.HostName == tmpHost.hostName);
                else if (tmpHost.ObjType == 0)
                    tmpObject = MDB.DB.VRFDL.First(c => c.HostVRF == tmpHost.hostName);
                else
                    tmpObject = MDB.DB.SegDL.First(c => c.NetAddress == tmpHost.hostName);
                tmpHost.isNew = false;
                if (si == null)
                {
                    tmpHost.vPlace = (int)tmpObject.Y - 1;
                    tmpHost.sPlace = (int)tmpObject.X - 1;
                }
                else
                {
                    tmpHost.vPlace = (int)tmpObject.GridSiDic.FirstOrDefault(c => c.ID == si.ID).Y - 1;
                    tmpHost.sPlace = (int)tmpObject.GridSiDic.FirstOrDefault(c => c.ID == si.ID).X - 1;
                }
            }
        }

        /// <summary>
        /// Chooses a grid cell for one host from the rows of its linked hosts that are already
        /// placed (vPlace -1 means unplaced). With none, it goes below every row; with one row, it
        /// goes one row below it; with several, it takes the truncated mean of the first two
        /// distinct rows, so rows 1 and 4 give 2. It then goes to the right of the rightmost host
        /// in that row, or to column 0 if the row is empty.
        /// </summary>
        private void GetPlaceFromConnectObjectsPlace(HostObjectCS targetHost)
        {
            IEnumerable<int> enumerable = (from c in HostList.list
                                           where targetHost.PortList.Contains(c.hostName) && c.vPlace != -1
                                           select c.vPlace).Distinct();
            if (enumerable.Count<int>() == 0)
            {
                targetHost.vPlace = HostList.list.Select<HostObjectCS, int>((HostObjectCS c) => c.vPlace).Max() + 1;
                targetHost.sPlace = 0;
                return;
            }
            if (enumerable.Count<int>() == 1)
            {
                targetHost.vPlace = enumerable.Max() + 1;
            }
            else
            {
                targetHost.vPlace = (int)enumerable.Take(2).Average();
            }
            if (HostList.list.Any((HostObjectCS c) => c.vPlace == targetHost.vPlace))
            {
                targetHost.sPlace = HostList.list.Where((HostObjectCS c) => c.vPlace == targetHost.vPlace).Max((HostObjectCS c) => c.sPlace) + 1;
                return;
            }
            targetHost.sPlace = 0;
        }
        /// <summary>
        /// 配置の評価
        /// </summary>
        private int EvaluatePlace()
        {
            int srcPlace = 0;
            int dstPlace = 0;
            // Starts from 100 and only subtracts, so 100 is the best possible score. Each link
            // from a group to a group in its portList costs 2 when both share a place, 0 when they
            // are one place apart and 10 when they are further apart.
            int ret = 100;
            foreach (GroupObjectCS tmpObject in GroupList.list)
            {
                srcPlace = tmpObject.place;
                if (tmpObject.portList != null)
                {
                    foreach (int port in tmpObject.portList)
                    {
                        // GetListNum turns the linked groupID into its index in the list, so that
                        // group's place can be read.
                        dstPlace = GroupList.list.ElementAt<GroupObjectCS>(GroupList.GetListNum(port)).place;
                        ret -= Evaluate2Point(srcPlace, dstPlace);
                    }
                }
            }
            // Among places that hold a group whose host has ObjType 0, the most crowded one,
            // counting every group there, costs 10 for each group beyond the first; three groups
            // sharing a place subtract 20. Only the worst place counts, and the penalty is skipped
            // when no such place exists.
            List<int> onePlaceItemList = (from d in (from c in GroupList.list.AsEnumerable<GroupObjectCS>()
                                                     where HostList.GetHostFromGroupID(c.groupID).ObjType == 0
                                                     select c).GroupBy(c => c.place)
                                          select d.FirstOrDefault<GroupObjectCS>().place).ToList<int>();
            List<int> tmpList = new List<int>();
            foreach (int place in onePlaceItemList)
            {
                tmpList.Add(this.GroupList.list.Where(c => c.place == place).AsEnumerable<GroupObjectCS>().Count<GroupObjectCS>());
            }
            if (tmpList.NotNull<int>())
            {
                ret -= (from c in tmpList
                        select c - 1).Max<int>() * 10;
            }
            return ret;
        }
        /// <summary>
        /// Cost of the distance between two positions: 0 when they are one apart, 2 when they are
        /// the same, and 10 for any larger gap, so places 3 and 6 cost 10.
        /// </summary>
        private int Evaluate2Point(int srcP, int dstP)
        {
            int num = Math.Abs(srcP - dstP);
            if (num == 0)
            {
                return 2;
            }
            if (num == 1)
            {
                return 0;
            }
            return 10;
        }
        /// <summary>
        /// Runs one round of moves. Groups and their links are visited in the index orders returned
        /// by COM.GetRandom, and one group of each link is moved to one place above or below the
        /// other. Links that are already one apart move only when Count is odd. After each interior
        /// move the layout is scored and saved; the round stops as soon as a score of 100 appears,
        /// and otherwise the best saved layout, including the final state, replaces GroupList.
        /// </summary>
        private void MoveVerticalPlace(int Count)
        {
            var ret = new List<int>();
            List<CSgroupList> retList = new List<CSgroupList>();
            int maxIndex;
            //いったんあるオブジェクトをスライドさせてから戻す
            foreach (int objPoint in COM.GetRandom(GroupList.list.Count))
            {
                GroupObjectCS basePoint = GroupList.list[objPoint];
                if (basePoint.portList != null)
                {
                    foreach (int portPoint in COM.GetRandom(basePoint.portList.Count))
                    {
                        GroupObjectCS mvPoint = GroupList.GetFromGroupID(basePoint.portList[portPoint]);
                        if (Evaluate2Point(basePoint.place, mvPoint.place) != 0 || (Count % 2) != 0)
                        {
                            GroupObjectCS ccNew;
                            int num;
                            // The larger group usually stays put, subject to GetRandomBool(80),
                            // and its partner moves; otherwise the partner stays and the base
                            // group moves.
                            if (basePoint.groupSize > mvPoint.groupSize && COM.GetRandomBool(80))
                            {
                                ccNew = basePoint;
                                num = GroupList.GetListNum(mvPoint.groupID);
                            }
                            else
                            {
                                ccNew = mvPoint;
                                num = GroupList.GetListNum(basePoint.groupID);
                            }
                            // Places stay between 1 and (GroupList.list.Count + 1) * 2. Near the
                            // upper bound the moved group goes to anchor - 1, and near 1 it goes
                            // to anchor + 1; with five groups the bound is 12, so an anchor at 12
                            // sends the group to 11.
                            if (ccNew.place + 1 > (GroupList.list.Count + 1) * 2)
                            {
                                GroupList.list[num].place = ccNew.place - 1;
                            }
                            else if (ccNew.place - 1 < 1)
                            {
                                GroupList.list[num].place = ccNew.place + 1;
                            }
                            else
                            {
                                // Otherwise it favours the side that GetSize reports as holding
                                // less, again subject to GetRandomBool(80).
                                if (GroupList.GetSize(ccNew.place - 1) > GroupList.GetSize(ccNew.place + 1) && COM.GetRandomBool(80))
                                {
                                    GroupList.list[num].place = ccNew.place + 1;
                                }
                                else
                                {
                                    GroupList.list[num].place = ccNew.place - 1;
                                }
                                // Only moves in this branch are scored and saved; edge moves are
                                // captured only by the final snapshot after the loops.
                                ret.Add(EvaluatePlace());
                                retList.Add(CloneGroupList());
                                if (ret.Max() == 100)
                                {
                                    maxIndex = ret.IndexOf(ret.Max());
                                    GroupList = ReverseGroupList(retList[maxIndex]);
                                    //評価値が１００点ならそのまま終了
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            ret.Add(EvaluatePlace());
            retList.Add(CloneGroupList());
            // ret always holds at least the final score, so IndexOf and Max never run on an empty
            // list.
            maxIndex = ret.IndexOf(ret.Max());

            GroupList = ReverseGroupList(retList[maxIndex]);
        }
        /// <summary>
        /// Converts row and column indices into pixel top and left values. It goes row by row in
        /// vPlace order and left to right by sPlace, starting from initX and initY in the config.
        /// </summary>
        protected void DefineObjectTopandLeft()
        {
            //検索の為に、縦横の位置を持つ
            var GroupBy = HostList.list.GroupBy(c => c.vPlace).OrderBy(c => c.Key).AsEnumerable();
            //height initialize
            int height = Property.cfg.data.initY;
            foreach (var host in GroupBy)
            {
                int width = Property.cfg.data.initX;
                List<HostObjectCS> list = host.OrderBy(c => c.sPlace).ToList();
                for (int l = 0; l < list.Count(); l++)
                {
                    // A top or left that is already set (non-zero) is kept and becomes the running
                    // value, so later hosts in the row, and later rows, continue from it.
                    HostObjectCS c = list[l];
                    //スタック縦を統一する
                    if (c.top == 0)
                        c.top = height;
                    else
                        height = c.top;
                    //左端詰めを解除
                    if (c.left == 0)
                        c.left = width;
                    else
                        width = c.left;

                    // The horizontal step after a host is its width plus a gap. The gap is 2 when
                    // the next host in the row shares its stackID (above -1), gapX plus 5 for "P"
                    // hosts with right ports while VLAN or channel labels are shown, and gapX
                    // otherwise. With initX 10, width 50 and gapX 20, the next host starts at 80.
                    if (c.stackID > -1 && list.Count > l + 1 && c.stackID == list[l + 1].stackID)
                        width += c.width + 2;
                    else if (c.rightPortCnt > 0 && this.TopoType == "P")
                    {
                        if (Property.cfg.data.isDisplaiedVlan || Property.cfg.data.isDisplaiedChannel)
                            width += c.width + Property.cfg.data.gapX + 5;
                        else
                            width += c.width + Property.cfg.data.gapX;
                    }
                    else
                        width += c.width + Property.cfg.data.gapX;
                }
                // Each row advances by the height of the group's first host, in HostList order
                // rather than sPlace order, plus gapY.
                height += host.First<HostObjectCS>().height + Property.cfg.data.gapY;
            }
        }
        /// <summary>
        /// Applies the same pixel layout to hosts with saved positions by visiting every grid cell
        /// up to the highest row and column. Gaps in column numbers add no extra width, and rows
        /// without hosts add no height.
        /// </summary>
        protected void DefineObjectTopandLeftForOutline()
        {
            //検索の為に、縦横の位置を持つ
            List<HostObjectCS> list = HostList.list.OrderBy((HostObjectCS c) => c.vPlace).ThenBy((HostObjectCS c) => c.sPlace).ToList<HostObjectCS>();
            if (list.Null<HostObjectCS>())
            {
                return;
            }
            int height = Property.cfg.data.initY;
            for (int y = 0; y <= list.Max((HostObjectCS c) => c.vPlace); y++)
            {
                int width = Property.cfg.data.initX;
                int tmpHeight = -1;
                for (int x = 0; x <= list.Max((HostObjectCS c) => c.sPlace); x++)
                {
                    HostObjectCS item = list.FirstOrDefault((HostObjectCS c) => c.vPlace == y && c.sPlace == x);
                    if (item != null)
                    {
                        if (tmpHeight == -1)
                        {
                            tmpHeight = item.height;
                        }
                        //スタック縦を統一する
                        if (item.top == 0)
                            item.top = height;
                        else
                            height = item.top;
                        //左端詰めを解除
                        if (item.left == 0)
                            item.left = width;
                        else
                            width = item.left;
                        // Because list is ordered by vPlace and then sPlace, this finds the
                        // nearest host to the right; a stack continues only if that host has the
                        // same stackID.
                        HostObjectCS rightHost = list.FirstOrDefault((HostObjectCS c) => c.vPlace == item.vPlace && item.sPlace < c.sPlace);
                        if (item.stackID > -1 && rightHost != null && rightHost.stackID == item.stackID)
                            width += item.width + 2;
                        else if (item.rightPortCnt > 0 && this.TopoType == "P")
                        {
                            if (Property.cfg.data.isDisplaiedVlan || Property.cfg.data.isDisplaiedChannel)
                                width += item.width + Property.cfg.data.gapX + 5;
                            else
                                width += item.width + Property.cfg.data.gapX;
                        }
                        else
                            width += item.width + Property.cfg.data.gapX;
                    }
                }
                // Height grows by the height of the first host found in this row, and only when
                // the row has a host.
                if (tmpHeight != -1)
                {
                    height += tmpHeight + Property.cfg.data.gapY;
                }
            }
        }
        /// <summary>
        /// Disposes the canvas once and clears the field, so later calls do nothing until a new
        /// canvas is set.
        /// </summary>
        protected void Close()
        {
            if (canvas != null && this.CanvasClosable)
            {
                canvas.Dispose();
                canvas = null;
            }
        }

        public void Dispose()
        {
            this.Close();
        }

        /// <summary>
        /// Snapshot of GroupList that carries only groupID, place and portList; all other fields of
        /// the copies keep their defaults.
        /// </summary>
        private CSgroupList CloneGroupList()
        {
            CSgroupList newGroupList = new CSgroupList();
            foreach (GroupObjectCS group in GroupList.list)
            {
                GroupObjectCS item = new GroupObjectCS
                {
                    groupID = group.groupID,
                    place = group.place,
                    portList = group.portList
                };
                newGroupList.list.Add(item);
            }
            return newGroupList;
        }
        /// <summary>
        /// Copies the same fields as CloneGroupList, but from a given snapshot, so later moves on
        /// GroupList don't alter the stored snapshot.
        /// </summary>
        private CSgroupList ReverseGroupList(CSgroupList orgGroupList)
        {
            CSgroupList newGroupList = new CSgroupList();
            foreach (GroupObjectCS group in orgGroupList.list)
            {
                GroupObjectCS item = new GroupObjectCS
                {
                    groupID = group.groupID,
                    place = group.place,
                    portList = group.portList
                };
                newGroupList.list.Add(item);
            }
            return newGroupList;
        }

        /// <summary>
        /// Renumbers the rows and columns of hosts that are not new into consecutive numbers from
        /// 0, keeping their order; new hosts are left alone. For example, rows 0, 2 and 5 become 0,
        /// 1 and 2, and columns 1 and 4 in a row become 0 and 1.
        /// </summary>
        protected void ReNumberingPlaceForExistingHost()
        {
            Func<int> tmpFunc2 = (() =>
            {
                // All is also true for an empty list, so this covers the case with no hosts and
                // keeps Max below from running on an empty sequence.
                if (this.HostList.list.All<HostObjectCS>((HostObjectCS c) => c.isNew))
                {
                    return 0;
                }
                int num = this.HostList.list.Where((HostObjectCS c) => !c.isNew).Max((HostObjectCS c) => c.vPlace);
                var vPlace = 0;
                for (int i = 0; i <= num; i++)
                {
                    // item is a deferred query that is evaluated again on each use. The new
                    // numbers never exceed the index being scanned, so hosts already renumbered
                    // are not matched again by a later i or j.
                    var item = this.HostList.list.Where((HostObjectCS c) => !c.isNew && c.vPlace == i);
                    if (item.Count<HostObjectCS>() != 0)
                    {
                        int tmpSize = item.Max<HostObjectCS>((HostObjectCS c) => c.sPlace);
                        var sPlace = 0;
                        for (int j = 0; j <= tmpSize; j++)
                        {
                            if (item.Any<HostObjectCS>((HostObjectCS c) => c.sPlace == j))
                            {
                                // ToList forces the assignments inside select to run.
                                item.Where<HostObjectCS>((HostObjectCS c) => c.sPlace == j).Select(c => c.sPlace = sPlace).ToList();
                                sPlace++;
                            }
                        }
                        (from c in item
                         select c.vPlace = vPlace).ToList<int>();
                        vPlace++;
                    }
                }
                return 0;
            });
            tmpFunc2();
        }
    }
}
