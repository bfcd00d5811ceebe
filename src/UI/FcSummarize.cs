/*
 * Groups hosts (physical topology) or VRFs (logical topology) that share a SummarizeKey into
 * summary objects, and breaks them apart again. Summarizing first adds items to an existing
 * summary whose first member has the same key. It then makes a new summary for each key shared by
 * two or more items, and builds summary ports or summary IP rows from the members' unsummarized
 * rows. Members and their rows are flagged IsSummarized rather than deleted. Desummarizing clears
 * those flags, removes the summary rows and objects, and lays the members out again beside the
 * summary's position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.DataBase;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using static NetworkDesignAutomation.Extensions.ExtensionsBindingList;
using static NetworkDesignAutomation.Extensions.ExtensionsList;
using static NetworkDesignAutomation.Extensions.ExtentionsIEnumerable;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// Has no fields; every method reads and writes the shared lists in MDB.DB and reads the
    /// current topology from SVM.TopologyType.
    /// </summary>
    public class FcSummarize
    {
        /// <summary>
        /// With a null argument the whole host or VRF list is used; otherwise only the given
        /// objects of the kind that matches the topology. Any other topology type skips summarizing
        /// but still redraws.
        /// </summary>
        public void ActionSummarizing(IEnumerable<BsItemsObject> objs = null)
        {
            if (SVM.TopologyType == GLN.TYPE_PHY)
            {
                if (objs == null)
                {
                    PhyActionSummarizing();
                }
                else
                {
                    // The filtered sequence is also where existing summary groups are looked up,
                    // so a summary host must be among objs to take in new members.
                    PhyActionSummarizing(objs.Where(c => c is ItemsHostDL).Select(c => c as ItemsHostDL));
                }
            }
            else if (SVM.TopologyType == GLN.TYPE_LOG)
            {
                if (objs == null)
                {
                    LogActionSummarizing();
                }
                else
                {
                    LogActionSummarizing(objs.Where(c => c is ItemsVRF).Select(c => c as ItemsVRF));
                }
            }

            SVM.ActionDraw(true);
        }

        public void ActionDesummarizing()
        {
            // isALL stays true only when no object in the list is a targeted summary. In that case
            // every summary in the current LiID is undone; otherwise only the targeted ones are.
            bool isALL = true;
            if(MDB.DB.ObjectList.Any(c => IsTarget(c)))
            {
                isALL = false;
            }
            if (SVM.TopologyType == GLN.TYPE_PHY)
            {
                PhyDesummarizing(isALL);
            }
            else if (SVM.TopologyType == GLN.TYPE_LOG)
            {
                LogDesummarizing(isALL);
            }

            SVM.ActionDraw(true);
        }

        /// <summary>
        /// Summarizes a single object: with no argument it takes the first focused or caught
        /// object. Summary objects, hidden objects and objects with CanSummarize false are ignored.
        /// This path builds a one-member summary, while the group actions need at least two members
        /// per key.
        /// </summary>
        public void SummarizingObject(BsItemsObject obj = null)
        {
            if(obj == null)
            {
                obj = MDB.DB.ObjectList.FirstOrDefault(c => c.Focus || c.Catched);
            }
            if(obj == null)
            {
                return;
            }
            if(obj is ItemsSummarizedVRF || obj is ItemsSummarizedHost || !obj.CanSummarize || !obj.IsVisible)
            {
                return;
            }

            // Every topology other than physical is handled as logical here, unlike
            // ActionSummarizing. The explicit casts require obj to be an ItemsHostDL or an
            // ItemsVRF respectively.
            if(SVM.TopologyType == GLN.TYPE_PHY)
            {
                var summarizedHost = AddSummarizeHost(new List<ItemsHostDL>() { (ItemsHostDL)obj });
                AddSummarizePort(summarizedHost);
            }
            else
            {
                var newSummarizedVRF = AddSummarizeHost(new List<ItemsVRF>() { (ItemsVRF)obj });
                AddSummarizeIP(newSummarizedVRF);
            }

            SVM.ActionDraw(true);
        }

        //This method is add port in not used port.
        public void AddSummarizePort(ItemsSummarizedHost summarizedHost)
        {
            // For each unsummarized line in the current LiID that leaves the first non-null
            // member, builds one summary line to that line's destination host. The members' lines
            // to the same destination are absorbed into it, and new port IDs come from
            // CFM.AddSummarizePort on both ends.
            if (summarizedHost == null)
            {
                throw new ArgumentNullException();
            }
            //Source > Parameter, Destination > target
            var baseHost = summarizedHost.NotNullHosts.First();
            List<ItemsSummarizePortDL> lstSumPorts = new List<ItemsSummarizePortDL>();

            // Returns without adding ports if the members disagree on SummarizeKey. The base host
            // is read before this check, so NotNullHosts must not be empty or First throws.
            if (summarizedHost.NotNullHosts.Any(c => c.SummarizeKey != baseHost.SummarizeKey))
            {
                return;
            }

            // Example: members A (base) and B both link to switch S. A's line to S produces one
            // summary line from the summary host to S, and the lines from A and from B to S are
            // both marked summarized and recorded in it.
            foreach (var line in MDB.DB.PortDL.Where(c => !c.IsSummarized
                                                     && c.LiID == cfg.data.LiID
                                                     && c.SrcHostCS == baseHost))
            {
                //source port is not same as rear port
                ItemsSummarizePortDL sumLine = new ItemsSummarizePortDL()
                {
                    LineType1 = line.LineType1,
                    LineType2 = line.LineType2,
                    Speed = line.Speed,
                    SrcPortID = CFM.AddSummarizePort(summarizedHost).ID,
                    DstPortID = CFM.AddSummarizePort(line.DstHostCS).ID,
                    LiID = line.LiID,
                    LineState = 1
                };

                // usedHostIDs limits each member to one absorbed line per destination, so a member
                // with two parallel lines to the same host has only the first absorbed.
                var usedHostIDs = new List<int>();
                //Check not used port (exclude source)
                foreach (var rearLine in MDB.DB.PortDL.Where(c => !c.IsSummarized
                                                              && c.LiID == cfg.data.LiID
                                                              && summarizedHost.Hosts.Contains(c.SrcHostCS)
                                                              && c.DstHostCS == line.DstHostCS
                                                              && !usedHostIDs.Contains(c.SrcHostCS.ID)))
                {
                    // The Where filter is evaluated lazily per element, so recording the ID here
                    // excludes that member's later lines within this same enumeration.
                    usedHostIDs.Add(rearLine.SrcHostCS.ID);
                    rearLine.IsSummarized = true;
                    // The summary line keeps each absorbed line's SrcHostPort value, not the line
                    // object.
                    sumLine.LineIDs.Add(rearLine.SrcHostPort);
                }

                lstSumPorts.AddDualPort(sumLine);
            }

            // New summary lines are collected first and added to PortDL only after both queries
            // over PortDL have finished.
            lstSumPorts.ForEach(c => MDB.DB.PortDL.Add(c));
        }

        public void AddSummarizeIP(ItemsSummarizedVRF newSummarizeItem)
        {
            // Logical counterpart of the port builder. Each unsummarized IP row in the current
            // LiID on the first VRF becomes one summary IP row on the summary VRF, with the same
            // segment.
            if (newSummarizeItem == null)
            {
                throw new ArgumentNullException();
            }
            var baseVRF = newSummarizeItem.VRFs.First();
            List<ItemsSummarizedIPDL> lstSumIPs = new List<ItemsSummarizedIPDL>();

            foreach (var ipdl in MDB.DB.IPDL.Where(c => c.LiID == cfg.data.LiID
                                                     && c.ObjectCS == baseVRF
                                                     && !c.IsSummarized))
            {
                //전체 대상의 첫번째 IP정보를 가져와서 각각의 IP정보에서 사용되지 않은 IP정보를 찾아서 그것을 사용해야한다.
                var sumIP = new ItemsSummarizedIPDL()
                {
                    ObjectID = newSummarizeItem.ID,
                    SegmentID = ipdl.SegmentID,
                    LiID = ipdl.LiID
                };

                // There is no per-member limit here, so every unsummarized row of a member on that
                // segment is absorbed. Because those rows are now flagged, the lazily filtered
                // outer query skips the base VRF's later rows on the same segment.
                foreach (var rearIP in MDB.DB.IPDL.Where(c => !c.IsSummarized
                                                           && c.LiID == cfg.data.LiID
                                                           && newSummarizeItem.VRFs.Contains(c.ObjectCS) //대상에 HostID가 세부정보 VRF에 있는지 확인
                                                           && c.SegmentCS == ipdl.SegmentCS)) //대상의 IP서브넷이 Segment와 동일한지 확인
                {
                    rearIP.IsSummarized = true;
                    sumIP.IpdlIDs.Add(rearIP.HostSVI);
                }

                lstSumIPs.Add(sumIP);
            }

            // Summary IP rows are added to IPDL only after both queries over it have finished.
            lstSumIPs.ForEach(c => MDB.DB.IPDL.Add(c));
        }

        public void AddSummarizePort(ItemsSummarizedHost sumHost1, ItemsSummarizedHost sumHost2, ItMenuLine menuLine)
        {
            // Builds one summary line between two existing summary hosts, taking line type and
            // speed from menuLine instead of from an existing line. Nothing is created when the
            // two summaries have different numbers of non-null members.
            if (sumHost1 == null || sumHost2 == null || menuLine == null)
            {
                throw new ArgumentNullException();
            }
            if (sumHost1.NotNullHosts.Count != sumHost2.NotNullHosts.Count)
            {
                return;
            }

            // IsInternalDoing stays set while the summary ports and the summary line are being
            // created, and is cleared after the line is added.
            SVM.IsInternalDoing = true;

            //source port is not same as rear port
            ItemsSummarizePortDL sumLine = new ItemsSummarizePortDL()
            {
                LineType1 = menuLine.LineType1,
                LineType2 = menuLine.LineType2,
                Speed = menuLine.Speed,
                SrcPortID = CFM.AddSummarizePort(sumHost1).ID,
                DstPortID = CFM.AddSummarizePort(sumHost2).ID,
                LiID = cfg.data.LiID,
                LineState = 1
            };

            // Each source member contributes at most one line to any member of the other summary.
            // Example: members wired A1–B1 and A2–B2 give one summary line that absorbs both
            // lines.
            var usedHostIDs = new List<int>();
            //Check not used port (exclude source)
            foreach (var rearLine in MDB.DB.PortDL.Where(c => !c.IsSummarized
                                                          && c.LiID == cfg.data.LiID
                                                          && sumHost1.Hosts.Contains(c.SrcHostCS)
                                                          && sumHost2.Hosts.Contains(c.DstHostCS)
                                                          && !usedHostIDs.Contains(c.SrcHostCS.ID)))
            {
                usedHostIDs.Add(rearLine.SrcHostCS.ID);
                rearLine.IsSummarized = true;
                sumLine.LineIDs.Add(rearLine.SrcHostPort);
            }

            // Unlike the single-host builder, the line is added straight to PortDL, after the
            // member query has finished.
            MDB.DB.PortDL.AddDualPort(sumLine);

            SVM.IsInternalDoing = false;
        }

        public void CheckAndDesummarizeInSummarizeObj()
        {
            // Re-checks every visible summary after its members may have changed, and splits off
            // members whose key no longer matches the summary's key.
            if (SVM.TopologyType == GLN.TYPE_PHY)
            {
                foreach (var sumHost in MDB.DB.HostDL.Where(c => c is ItemsSummarizedHost && c.IsVisible).Select(c => c as ItemsSummarizedHost))
                {
                    // Example: a summary with key K has members A and B. If only B now has key L,
                    // A still has K, so the key stays K and only B is split off. If both now have
                    // L, the summary adopts L and no member is split off.
                    var orgSumKey = sumHost.SummarizeKey;
                    //Recalculate with Initialize
                    sumHost.NotNullHosts.First().SetInitialize();
                    var newSumKey = sumHost.NotNullHosts.First().SummarizeKey;

                    //SummarizeKey has changed for every member
                    if(orgSumKey != newSumKey && !sumHost.NotNullHosts.Any(c => c.SummarizeKey == orgSumKey))
                    {
                        sumHost.SetSummarizeKey();
                        orgSumKey = newSumKey;
                    }

                    //Desummarize
                    foreach (var key in sumHost.NotNullHosts.Where(c => c.SummarizeKey != orgSumKey))
                    {
                        PhyDesummarizingSpHost(sumHost, key);
                    }
                }
            }
            else if (SVM.TopologyType == GLN.TYPE_LOG)
            {
                // Follows the same rule as the physical branch, but reads the first VRF's key
                // without reinitializing it first.
                foreach (var sumVRF in MDB.DB.VRFDL.Where(c => c is ItemsSummarizedVRF && c.IsVisible).Select(c => c as ItemsSummarizedVRF))
                {
                    var orgSumKey = sumVRF.SummarizeKey;
                    var newSumKey = sumVRF.NotNullVrfs.First().SummarizeKey;

                    //SummarizeKey has changed for every member
                    if (orgSumKey != newSumKey && !sumVRF.NotNullVrfs.Any(c => c.SummarizeKey == orgSumKey))
                    {
                        sumVRF.SetSummarizeKey();
                        orgSumKey = newSumKey;
                    }

                    //Desummarize
                    foreach (var key in sumVRF.NotNullVrfs.Where(c => c.SummarizeKey != orgSumKey))
                    {
                        LogDesummarizingSpVrf(sumVRF, key);
                    }
                }
            }
        }

        /// <summary>
        /// Places the summary at the smallest X and the smallest Y of its members, which need not
        /// be one member's position. Example: members at (10,40) and (30,20) give a summary at
        /// (10,20). The group must be non-empty, since Min throws on an empty sequence.
        /// </summary>
        private ItemsSummarizedHost AddSummarizeHost(IEnumerable<ItemsHostDL> group)
        {
            ItemsSummarizedHost newSummarizeItem = new ItemsSummarizedHost()
            {
                Hosts = new SortableBindingList<ItemsHostDL>(group.ToList()),
                X = group.Min(c => c.X),
                Y = group.Min(c => c.Y),
            };

            foreach (var host in group)
            {
                host.IsSummarized = true;
                host.SetInitialize();
            }
            // The summary is added to HostDL only after every member has been flagged and
            // reinitialized.
            MDB.DB.HostDL.Add(newSummarizeItem);
            return newSummarizeItem;
        }

        /// <summary>
        /// Logical counterpart: builds the summary VRF and attaches it to the host whose HostName
        /// matches the summary VRF's HostName.
        /// </summary>
        private ItemsSummarizedVRF AddSummarizeHost(List<ItemsVRF> group)
        {
            ItemsSummarizedVRF newSummarizeItem = new ItemsSummarizedVRF()
            {
                VRFs = new SortableBindingList<ItemsVRF>(group),
                X = group.Min(c => c.X),
                Y = group.Min(c => c.Y),
            };

            ItemsHostDL myHost = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == newSummarizeItem.HostName);
            if (myHost == null)
            {
                // When no such host exists, a hidden summary host made of the members' own hosts
                // is created to carry the summary VRF.
                SortableBindingList<ItemsHostDL> lstMyHost = new SortableBindingList<ItemsHostDL>(group.Select(c => c.MyHost).ToList());
                myHost = new ItemsSummarizedHost()
                {
                    Hosts = lstMyHost,
                    IsVisible = false,
                };
                MDB.DB.HostDL.Add(myHost);
            }
            // Clearing first leaves the summary VRF as the only VRF of that host.
            myHost.VRFs.Clear();
            myHost.VRFs.Add(newSummarizeItem);
            newSummarizeItem.MyHostID = myHost.ID;

            foreach (var vrf in group)
            {
                vrf.IsSummarized = true;
                vrf.SetInitialize();
            }

            return newSummarizeItem;
        }

        /// <summary>
        /// Runs two passes over the same source. First, each visible, summarizable non-summary host
        /// joins the first visible summary whose first host has the same key. Then the remaining
        /// candidates are grouped by key, and a new summary is built for each key with two or more
        /// hosts.
        /// </summary>
        private void PhyActionSummarizing(IEnumerable<ItemsHostDL> objs = null)
        {
            if (objs == null)
            {
                objs = MDB.DB.HostDL;
            }
            foreach (var target in objs.Where(c => !(c is ItemsSummarizedHost)
                                                && c.IsVisible
                                                && c.CanSummarize))
            {
                foreach(var sumHostGroup in objs.Where(c => c is ItemsSummarizedHost 
                                                         && c.IsVisible)
                                                .Select(c => c as ItemsSummarizedHost))
                {
                    // Groups are matched on their first host's key only. HostIDs is rebuilt from
                    // Hosts right after, so that both stay in step.
                    if(sumHostGroup.Hosts.First().SummarizeKey == target.SummarizeKey)
                    {
                        sumHostGroup.Hosts.Add(target);
                        sumHostGroup.HostIDs = sumHostGroup.Hosts.Select(c => c.ID).ToList();
                        sumHostGroup.SetInitialize();
                        target.IsSummarized = true;
                        // break makes a host join at most one existing summary.
                        break;
                    }
                }
            }
            // Example: candidates with keys K, K, K and M give one new summary of three hosts for
            // K. The host with M is left as it is.
            foreach (var sumGroup in objs.Where(c => !(c is ItemsSummarizedHost) 
                                                     && c.IsVisible
                                                     && c.CanSummarize)
                                             .GroupBy(c => c.SummarizeKey)
                                             .Where(c => c.Count() >= 2))
            {
                // The summary must exist before its ports can be built from its members; it is
                // reinitialized after the ports are in place.
                var summarized = AddSummarizeHost(sumGroup);
                AddSummarizePort(summarized);
                summarized.SetInitialize();
            }
        }

        /// <summary>
        /// Same two passes as the physical version, applied to VRFs, with summary IP rows instead
        /// of summary ports.
        /// </summary>
        private void LogActionSummarizing(IEnumerable<ItemsVRF> objs = null)
        {
            if (objs == null)
            {
                objs = MDB.DB.VRFDL;
            }
            foreach (var target in objs.Where(c => !(c is ItemsSummarizedVRF) 
                                                && c.CanSummarize
                                                && c.IsVisible))
            {
                foreach (var sumVRFGroup in objs.Where(c => c is ItemsSummarizedVRF 
                                                         && c.IsVisible)
                                                .Select(c => c as ItemsSummarizedVRF))
                {
                    // A summary VRF with no members is skipped rather than matched.
                    var first = sumVRFGroup.VRFs.FirstOrDefault();
                    if (first == null)
                    {
                        continue;
                    }
                    if (first.SummarizeKey == target.SummarizeKey)
                    {
                        sumVRFGroup.VRFs.Add(target);
                        sumVRFGroup.VrfIDs = sumVRFGroup.NotNullVrfs.Select(c => c.ID).ToList();
                        // Here the added VRF is reinitialized, whereas the physical pass
                        // reinitializes the summary group.
                        target.SetInitialize();
                        target.IsSummarized = true;
                        break;
                    }
                }
            }
            foreach (var sumGroup in objs.Where(c => !(c is ItemsSummarizedVRF) 
                                                  && c.CanSummarize
                                                  && c.IsVisible)
                                          .GroupBy(c => c.SummarizeKey)
                                          .Where(c => c.Count() >= 2))
            {
                // The grouping is copied to a list because the VRF overload of AddSummarizeHost
                // takes a List.
                var newSummarizedVRF = AddSummarizeHost(sumGroup.ToList());
                AddSummarizeIP(newSummarizedVRF);
                newSummarizedVRF.SetInitialize();
            }
        }

        private void LogDesummarizing(bool isALL)
        {
            // In full mode every IP row in the current LiID qualifies; otherwise only rows whose
            // owner is a targeted summary.
            Func<ItemsIPDL, bool> _isTarget = ipdl => ipdl.LiID == cfg.data.LiID
                                                   && (isALL || IsTarget(ipdl.ObjectCS));

            // Summary IP rows are deleted first, and the flag is then cleared on the qualifying
            // rows that remain.
            MDB.DB.IPDL.RemoveAll(c => c is ItemsSummarizedIPDL && _isTarget(c));
            MDB.DB.IPDL.Where(c => _isTarget(c)).ForEach(c => c.IsSummarized = false);

            if (isALL)
            {
                // Full mode releases every VRF for which IsVisibleWithoutSum holds.
                MDB.DB.VRFDL.Where(c => c.IsVisibleWithoutSum).ForEach(c => c.IsSummarized = false);
            }
            else
            {
                foreach (var vrf in MDB.DB.VRFDL.Where(c => IsTarget(c)))
                {
                    (vrf as ItemsSummarizedVRF).NotNullVrfs.ForEach(c => c.IsSummarized = false);
                    // Partial mode releases only the members of each targeted summary, along with
                    // their IP rows in the current LiID, whichever object owns them.
                    MDB.DB.IPDL.Where(c => c.LiID == cfg.data.LiID
                                        && (vrf as ItemsSummarizedVRF).NotNullVrfs.Any(v => v.ID == c.ObjectID))
                               .ForEach(c => c.IsSummarized = false);
                }
            }

            foreach (var target in MDB.DB.VRFDL.Where(c => c is ItemsSummarizedVRF
                                                        && c.IsVisible
                                                        && (isALL || IsTarget(c))))
            {
                int i = 0;
                // Members are restored in HostName order and offset by their index from their own
                // X, not the summary's. Example: three members at X 5 get X 5, 6 and 7. The first
                // gets Strength 2 and the rest get -2.
                foreach (var item in (target as ItemsSummarizedVRF).VRFs.OrderBy(c => c.HostName))
                {
                    var original = MDB.DB.VRFDL.FirstOrDefault(c => c.ID == item.ID);
                    if (original != null)
                    {
                        original.IsVisible = true;
                        original.X = item.X + i;
                        original.Y = item.Y;
                        //다른 것과 겹쳐지지 않도록 Strength를 조절하여 겹쳐지지 않게 해줘야한다.
                        if (i == 0)
                        {
                            original.Strength = 2;
                        }
                        else
                        {
                            original.Strength = -2;
                        }
                        original.SetInitialize();
                        i++;
                    }
                }
            }

            // Removes the visible targeted summary VRFs from every host's VRF list, and every
            // visible summary VRF in full mode.
            foreach (var hostVRF in MDB.DB.HostVRFDic.Values)
            {
                hostVRF.RemoveAll(c => c is ItemsSummarizedVRF
                                    && c.IsVisible 
                                    && (isALL || IsTarget(c)));
            }

            // The layout shift runs while the restored VRFs still carry Strength 2 or -2. Every
            // VRF's Strength is reset to 0 afterwards, so those values affect only this call.
            CFM.MoveOtherObjectLog(new Grid(ExecX: 1, ExecY: 0));
            foreach (var vrf in MDB.DB.VRFDL)
            {
                vrf.Strength = 0;
            }
        }

        private void LogDesummarizingSpVrf(ItemsSummarizedVRF sumVRF, ItemsVRF vrf)
        {
            // Removes one VRF from its summary and rebuilds VrfIDs from the remaining members.
            sumVRF.VRFs.RemoveAll(c => c.ID == vrf.ID);
            sumVRF.VrfIDs = sumVRF.NotNullVrfs.Select(c => c.ID).ToList();
            vrf.IsSummarized = false;
            // Clears the flag on all of this VRF's IP rows, with no LiID filter, unlike the
            // partial logical path.
            MDB.DB.IPDL.Where(c => c.ObjectID == vrf.ID).ForEach(c => c.IsSummarized = false);
            // Puts the VRF one unit right of the summary; its Strength of 2 lasts only through the
            // layout shift below.
            vrf.X = sumVRF.X + 1;
            vrf.Y = sumVRF.Y;
            vrf.IsVisible = true;
            //다른 것과 겹쳐지지 않도록 합니다.
            vrf.Strength = 2;
            vrf.SetInitialize();

            CFM.MoveOtherObjectLog(new Grid(ExecX: 1, ExecY: 0));
            MDB.DB.VRFDL.ForEach(c => c.Strength = 0);
        }

        private void PhyDesummarizing(bool isALL)
        {
            // In full mode every port in the current LiID qualifies; otherwise only ports with a
            // targeted summary at either end.
            Func<ItemsPortDL, bool> _isTarget = port => port.LiID == cfg.data.LiID
                                                     && (isALL || IsTarget(port.SrcHostCS) || IsTarget(port.DstHostCS));

            if (!isALL)
            {
                // In partial mode this check runs before anything is changed. If a qualifying
                // summary line has a summary host at either end that is not targeted, a message is
                // shown and nothing is undone.
                foreach (var port in MDB.DB.PortDL.Where(c => c is ItemsSummarizePortDL && _isTarget(c)))
                {
                    var sumPort = port as ItemsSummarizePortDL;
                    if (sumPort.SrcHostCS is ItemsSummarizedHost && !sumPort.SrcHostCS.IsTarget)
                    {
                        CEM.Msg(CEM.CannotExecuteDesummarizeBecauseWithoutSummarize);
                        return;
                    }
                    if (sumPort.DstHostCS is ItemsSummarizedHost && !sumPort.DstHostCS.IsTarget)
                    {
                        CEM.Msg(CEM.CannotExecuteDesummarizeBecauseWithoutSummarize);
                        return;
                    }
                }
            }
            foreach (var line in MDB.DB.PortDL.Where(c => c is ItemsSummarizePortDL && _isTarget(c)))
            {
                var sl = line as ItemsSummarizePortDL;
                // Releases the lines this summary line absorbed, and removes its two summary ports
                // from the hosts at each end.
                sl.Lines.ForEach(c => c.IsSummarized = false);
                sl.SrcHostCS.Ports.RemoveAll(c => c.ID == line.SrcPortID);
                sl.DstHostCS.Ports.RemoveAll(c => c.ID == line.DstPortID);
                if (!isALL)
                {
                    if (sl.SrcHostCS is ItemsSummarizedHost && !sl.SrcHostCS.IsTarget)
                    {
                        AddSummarizePort(sl.SrcHostCS as ItemsSummarizedHost);
                    }
                    else if (sl.DstHostCS is ItemsSummarizedHost && !sl.DstHostCS.IsTarget)
                    {
                        AddSummarizePort(sl.DstHostCS as ItemsSummarizedHost);
                    }
                }
            }

            if (isALL)
            {
                // Full mode clears the flag on every port in the current LiID, not only on the
                // absorbed ones.
                MDB.DB.PortDL.Where(c => c.LiID == cfg.data.LiID).ForEach(c => c.IsSummarized = false);
            }
            // Summary lines are removed after the loop above has finished reading them.
            MDB.DB.PortDL.RemoveAll(c => c is ItemsSummarizePortDL && _isTarget(c));

            // Takes targeted summaries, plus every visible summary in full mode. Members are laid
            // out at the summary's X plus their index in HostName order, all on the summary's Y.
            foreach (var target in MDB.DB.HostDL.Where(c => c is ItemsSummarizedHost && (IsTarget(c) || isALL && c.IsVisible)))
            {
                int i = 0;
                foreach (var item in (target as ItemsSummarizedHost).NotNullHosts.OrderBy(c => c.HostName))
                {
                    item.IsSummarized = false;
                    item.X = target.X + i;
                    item.Y = target.Y;
                    item.IsVisible = true;
                    //다른 것과 겹쳐지지 않도록 Strength를 조절하여 겹쳐지지 않게 해줘야한다.
                    if (i == 0)
                    {
                        item.Strength = 2;
                    }
                    else
                    {
                        item.Strength = -2;
                    }
                    item.SetInitialize();
                    i++;
                }
            }
            // Summary hosts are removed only after their positions have been used to place the
            // members.
            MDB.DB.HostDL.RemoveAll(c => c is ItemsSummarizedHost && (IsTarget(c) || isALL && c.IsVisible));
            
            // As in the logical path, the temporary Strength values apply only to this layout
            // shift.
            CFM.MoveOtherObjectPhy(new Grid(ExecX: 1, ExecY: 0));
            MDB.DB.HostDL.ForEach(c => c.Strength = 0);
        }

        private void PhyDesummarizingSpHost(ItemsSummarizedHost sumHost, ItemsHostDL host)
        {
            // Removes the member by reference and rebuilds HostIDs from the hosts that remain.
            sumHost.Hosts.RemoveAll(c => c == host);
            sumHost.HostIDs = sumHost.Hosts.Select(c => c.ID).ToList();
            host.IsSummarized = false;
            // Clears the flag on every line in the current LiID that touches this host by ID,
            // including lines absorbed into summary lines that remain.
            MDB.DB.PortDL.Where(c => c.LiID == cfg.data.LiID
                                  && (c.SrcHostCS.ID == host.ID || c.DstHostCS.ID == host.ID))
                         .ForEach(c => c.IsSummarized = false);
            host.IsVisible = true;
            // Puts the host one unit right of the summary, so the layout shift below can move the
            // others away from it.
            host.X = sumHost.X + 1;
            host.Y = sumHost.Y;

            //다른 것과 겹쳐지지 않도록 Strength를 조절하여 겹쳐지지 않게 해줘야한다.
            host.Strength = 2;
            host.SetInitialize();

            CFM.MoveOtherObjectPhy(new Grid(ExecX: 1, ExecY: 0));
            MDB.DB.HostDL.ForEach(c => c.Strength = 0);
        }

        private bool IsTarget(BsItemsObject obj)
        {
            // True only for a non-null summary host or summary VRF whose IsTarget is set; plain
            // hosts and VRFs are never targets here.
            if (obj != null)
            {
                if (obj.IsTarget && (obj is ItemsSummarizedHost || obj is ItemsSummarizedVRF))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
