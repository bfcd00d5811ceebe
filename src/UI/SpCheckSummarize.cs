/*
 * Groups visible hosts (physical topology) or VRFs (logical topology) that share a SummarizeKey
 * into summary objects, and splits them apart again, driven by a toolbar check box. Checking the
 * box runs the physical pass and then the logical pass; unchecking undoes them in reverse order;
 * each path ends by calling the redraw action supplied through Initialize. Summary hosts and VRFs
 * are appended to the MDB.DB lists together with summary port or IP rows that list the rows they
 * stand for, and each absorbed row gets IsSummarized = true. Port and IP work is limited to rows
 * whose LiID equals cfg.data.LiID, and SVM.TopologyType picks the branch wherever only one
 * topology is handled.
 */
using System.Windows.Forms;
using System.Linq;
using NetworkDesignAutomation.Outline;
using NetworkDesignAutomation.Property;
using System.Collections.Generic;
using System;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.UI
{
    /// <summary> 요약 탭의 툴바 체크 박스. </summary>
    public class SpCheckSummarize : CcToolStripCheckBox
    {
        /// <summary> 강제 요약을 하고 있는 중인지 여부. </summary>
        public bool IsForce { get; set; } 
        /// <summary> 새로고침 액션 </summary>
        private Action<bool, int> actionDraw = (a, b) => { };
        /// <summary> 생성자. 액션 함수 지정. </summary>
        public SpCheckSummarize()
        {
            // Routes every check-state change of the base control to ActionCheckChange, so
            // toggling the box summarizes or restores the whole diagram.
            ActionCheckStateChange = ActionCheckChange;
        }

        /// <summary> 초기화 </summary>
        /// <param name="actionDraw"> 새로고침 액션. </param>
        public void Initialize(Action<bool, int> actionDraw)
        {
            // Until this is called, actionDraw is a lambda that does nothing, so summarizing still
            // changes the data but nothing is redrawn.
            this.actionDraw = actionDraw;
        }
        /// <summary> 요약하기 메소드 </summary>
        /// <param name="canDraw"> 요약한 것을 즉시 보여줄 지 여부 </param>
        public void ActionSummarizing(bool canDraw = true)
        {
            // Both topologies are summarized whatever SVM.TopologyType currently is, physical
            // before logical.
            PhyActionSummarizing();
            LogActionSummarizing();
            if (canDraw)
            {
                actionDraw(true, 0);
            }
        }
        /// <summary> 요약 해제 메소드 </summary>
        /// <param name="canDraw"> 요약한 것을 즉시 보여줄 지 여부 </param>
        public void ActionDesummarizing(bool canDraw = true)
        {
            // Undoes the logical summaries before the physical ones, the reverse of
            // ActionSummarizing.
            LogDesummarizing();
            PhyDesummarizing();
            if (canDraw)
            {
                actionDraw(true, 0);
            }
        }
        /// <summary> 요약 탭에서 객체 요약 여부 확인하기. </summary>
        public void CheckAndDesummarizeInSummarizeObj()
        {
            // Re-checks each visible summary after member keys may have changed and splits out
            // members that no longer match. Example: members A, B, C hold key k and A's key
            // becomes m; B still holds k, so the reference stays k and only A is split out. If all
            // three become m, the summary takes a new key and nothing is split.
            if (SVM.TopologyType == GLN.TYPE_PHY)
            {
                foreach (var sumHost in MDB.DB.HostDL.Where(c => c is ItemsSummarizedHost && c.IsVisible).Select(c => c as ItemsSummarizedHost))
                {
                    var orgsumkey = sumHost.SummarizeKey;
                    // SetInitialize(true) is called on the first non-null member before its key is
                    // read; First throws if the summary has no non-null member.
                    sumHost.NotNullHosts.First().SetInitialize(true);
                    var newsumkey = sumHost.NotNullHosts.First().SummarizeKey;
                    // The summary adopts the first member's key only when no member still holds
                    // the old key.
                    if (orgsumkey != newsumkey && !sumHost.NotNullHosts.Any(c => c.SummarizeKey == orgsumkey))
                    {
                        sumHost.SetSummarizeKey();
                        orgsumkey = newsumkey;
                    }
                    foreach (var host in sumHost.NotNullHosts.Where(c => c.SummarizeKey != orgsumkey))
                    {
                        PhyDesummarizingSpHost(sumHost, host);
                    }
                }
            }
            else if (SVM.TopologyType == GLN.TYPE_LOG)
            {
                // Same rule for summary VRFs, except the first member is not re-initialized before
                // its key is read.
                foreach (var sumVrf in MDB.DB.VRFDL.Where(c => c is ItemsSummarizedVRF && c.IsVisible).Select(c => c as ItemsSummarizedVRF))
                {
                    var orgsumkey = sumVrf.SummarizeKey;
                    var newsumkey = sumVrf.NotNullVrfs.First().SummarizeKey;
                    if (orgsumkey != newsumkey && !sumVrf.NotNullVrfs.Any(c => c.SummarizeKey == orgsumkey))
                    {
                        sumVrf.SetSummarizeKey();
                        orgsumkey = newsumkey;
                    }
                    foreach (var vrf in sumVrf.NotNullVrfs.Where(c => c.SummarizeKey != orgsumkey))
                    {
                        LogDesummarizingSpVrf(sumVrf, vrf);
                    }
                }
            }
        }
        /// <summary> 요약 불가능한 객체 제거하기 </summary>
        public void ResqueInvalidObjects()
        {
            CheckIsInvalidObjects();
        }
        #region Phy Actions
        /// <summary> 요약 가능한 객체는 찾아서 요약하기 </summary>
        public void SummarizingObject(BsItemsObject obj = null)
        {
            // With no argument, the first focused or caught object in ObjectList is used.
            if (obj == null)
            {
                obj = MDB.DB.ObjectList.FirstOrDefault(c => c.Focus || c.Catched);
            }
            // Summary objects, hidden objects and objects that cannot be summarized are left
            // unchanged.
            if (obj == null || obj is ItemsSummarizedVRF || obj is ItemsSummarizedHost || !obj.CanSummarize || !obj.IsVisible)
            {
                return;
            }
            if (!Checked)
            {
                Checked = true;
            }
            if (SVM.TopologyType == GLN.TYPE_PHY)
            {
                // Builds a one-member summary around the chosen host and then its summary lines,
                // the same path the batch pass uses for groups.
                var newsum = AddSummarizeHost(new List<ItemsHostDL>() { obj as ItemsHostDL });
                AddSummarizePort(newsum);
            }
            else
            {
                // In every topology other than physical, the object is treated as a VRF and given
                // summary IP rows.
                var newsum = AddSummarizeHost(new List<ItemsVRF>() { obj as ItemsVRF });
                AddSummarizeIP(newsum);
            }
            actionDraw(true, 0);
        }

        /// <summary> 요약된 객체의 IP정보 추가 </summary>
        /// <param name="newSummarizeItem"> 추가하는 VRF 객체 </param>
        public void AddSummarizeIP(ItemsSummarizedVRF newSummarizeItem)
        {
            // Throws ArgumentNullException when no summary VRF is passed.
            if (newSummarizeItem == null) throw new ArgumentNullException();
            // The first member's segments decide which summary IP rows exist; a segment that only
            // other members use gets no summary row.
            ItemsVRF baseVRF = newSummarizeItem.VRFs.First();
            List<ItemsSummarizedIPDL> newSumSegments = new List<ItemsSummarizedIPDL>();
            // Creates one summary row per unsummarized IP row of the base VRF. Example: V1 and V2
            // both sit on segments S1 and S2, so two summary rows are made, each holding the
            // HostSVI of V1 and V2 on that segment.
            foreach (var ipdl in MDB.DB.IPDL.Where(c => c.LiID == cfg.data.LiID && c.ObjectCS == baseVRF && !c.IsSummarized))
            {
                ItemsSummarizedIPDL newsum = new ItemsSummarizedIPDL()
                {
                    ObjectID = newSummarizeItem.ID,
                    SegmentID = ipdl.SegmentID,
                    LiID = ipdl.LiID
                };
                // Marks every matching row as summarized, so the base VRF's own row is not picked
                // up again and no member row lands in two summary rows.
                foreach (ItemsIPDL item in MDB.DB.IPDL.Where(c => !c.IsSummarized && c.LiID == cfg.data.LiID && newSummarizeItem.VRFs.Contains(c.ObjectCS) && c.SegmentCS == ipdl.SegmentCS))
                {
                    item.IsSummarized = true;
                    newsum.IpdlIDs.Add(item.HostSVI);
                }
                newSumSegments.Add(newsum);
            }
            // New rows are added only after the loop, so IPDL is not changed while the outer query
            // is still enumerating it.
            newSumSegments.ForEach(c => MDB.DB.IPDL.Add(c));
        }

        /// <summary> 요약포트 만들기 - 동일 호스트 이름 사용시 </summary>
        /// <param name="summarizedHost"> sh 객체 </param>
        public void AddSummarizePort(ItemsSummarizedHost summarizedHost)
        {
            if (summarizedHost == null) throw new ArgumentNullException();
            // The first non-null member is the reference host whose lines shape the summary lines;
            // First throws if there is none.
            ItemsHostDL baseHost = summarizedHost.NotNullHosts.First();
            List<ItemsSummarizePortDL> summarizedLines = new List<ItemsSummarizePortDL>();
            // If any member's key differs from the reference host's key, no summary lines are
            // made.
            if (summarizedHost.NotNullHosts.Any(c => c.SummarizeKey != baseHost.SummarizeKey))
            {
                return;
            }
            // One summary line per unsummarized line leaving the reference host, ending at a new
            // summary port on the summary host and one on the original destination host.
            foreach (var line in MDB.DB.PortDL.Where(c => c.LiID == cfg.data.LiID && c.SrcHostCS == baseHost && !c.IsSummarized))
            {
                ItemsSummarizePortDL newsum = new ItemsSummarizePortDL()
                {
                    LineType1 = line.LineType1,
                    LineType2 = line.LineType2,
                    Speed = line.Speed,
                    SrcPortID = CFM.AddSummarizePort(summarizedHost).ID,
                    DstPortID = CFM.AddSummarizePort(line.DstHostCS).ID,
                    LiID = line.LiID,
                    LineState = 1
                };
                // Each member host contributes at most one line per summary line. If every member
                // has two lines to host D, the first pass absorbs one line from each; the
                // reference host's second line is still unsummarized, so the outer query later
                // yields it and a second summary line absorbs the rest.
                List<int> usedHostIDs = new List<int>();
                foreach (var item in MDB.DB.PortDL.Where(c =>
                    !c.IsSummarized
                    && c.LiID == Property.cfg.data.LiID
                    && summarizedHost.Hosts.Contains(c.SrcHostCS)
                    && c.DstHostCS == line.DstHostCS
                    && !usedHostIDs.Contains(c.SrcHostCS.ID)
                    ))
                {
                    usedHostIDs.Add(item.SrcHostCS.ID);
                    item.IsSummarized = true;
                    newsum.LineIDs.Add(item.SrcHostPort);
                }
                summarizedLines.AddDualPort(newsum);
            }
            // Summary lines are added to PortDL only after the loop has finished enumerating it.
            summarizedLines.ForEach(c => MDB.DB.PortDL.Add(c));
        }

        /// <summary> 요약포트 만들기 - 연결되어 있던 교환을 따로 요약했을 때 </summary>
        /// <param name="sumHost1"> sh 객체 </param>
        /// <param name="sumHost2"> 제1장비와 연결되어 있던 장비 </param>
        /// <param name="menuLine"> 라인 속성 </param>
        public void AddSummarizePort(ItemsSummarizedHost sumHost1, ItemsSummarizedHost sumHost2, ItMenuLine menuLine)
        {
            // All three arguments are required; a null one throws ArgumentNullException.
            if (sumHost1 == null || sumHost2 == null || menuLine == null)
            {
                throw new ArgumentNullException();
            }
            // Two summaries with different member counts are left unlinked and no line is created.
            if (sumHost1.NotNullHosts.Count != sumHost2.NotNullHosts.Count)
            {
                return;
            }
            // SVM.IsInternalDoing stays true while the summary ports and the line are created and
            // is reset once the line is added.
            SVM.IsInternalDoing = true;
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
            // Absorbs one line per source member whose destination is any member of the second
            // summary, recording each absorbed SrcHostPort in the new line.
            List<int> usedHostIDs = new List<int>();
            foreach (ItemsPortDL line in MDB.DB.PortDL.Where(c =>
                    !c.IsSummarized
                    && c.LiID == cfg.data.LiID
                    && sumHost1.Hosts.Contains(c.SrcHostCS)
                    && sumHost2.Hosts.Contains(c.DstHostCS)
                    && !usedHostIDs.Contains(c.SrcHostCS.ID)
                ))
            {
                usedHostIDs.Add(line.SrcHostCS.ID);
                line.IsSummarized = true;
                sumLine.LineIDs.Add(line.SrcHostPort);
            }
            MDB.DB.PortDL.AddDualPort(sumLine);
            SVM.IsInternalDoing = false;
        }

        /// <summary> 현재 체크박스 상태에 따라 요약 또는 요약 해제 하기. </summary>
        private void ActionCheckChange()
        {
            if (Checked)
            {
                ActionSummarizing();
            }
            else
            {
                ActionDesummarizing();
            }
        }

        /// <summary> 요약하기 - 논리 </summary>
        private void LogActionSummarizing()
        {
            //== LogVrf
            foreach (var vrf in MDB.DB.VRFDL.Where(c => !(c is ItemsSummarizedVRF) && c.CanSummarize && c.IsVisible))
            {
                foreach (var sumVrf in MDB.DB.VRFDL.Where(c => c is ItemsSummarizedVRF && c.IsVisible).Select(c => c as ItemsSummarizedVRF))
                {
                    ItemsVRF item = sumVrf.VRFs.FirstOrDefault();
                    if (item != null && item.SummarizeKey == vrf.SummarizeKey)
                    {
                        sumVrf.VRFs.Add(vrf);
                        // VrfIDs is rebuilt from the non-null members so the ID list matches the
                        // member list after the add.
                        sumVrf.VrfIDs = sumVrf.NotNullVrfs.Select(c => c.ID).ToList();
                        vrf.SetInitialize(true);
                        vrf.IsSummarized = true;
                        break;
                    }
                }
            }
            //== LogVrf
            foreach (var group in MDB.DB.VRFDL.Where(c => !(c is ItemsSummarizedVRF) && c.CanSummarize && c.IsVisible).GroupBy(c => c.SummarizeKey).Where(c => c.Count() >= 2))
            {
                ItemsSummarizedVRF newsum = AddSummarizeHost(group.ToList());
                AddSummarizeIP(newsum);
                newsum.SetInitialize(true);
            }
        }

        /// <summary> 요약하기 - 물리 </summary>
        private void PhyActionSummarizing()
        {
            //== PhyHost
            foreach (var host in MDB.DB.HostDL.Where(c => !(c is ItemsSummarizedHost) && c.IsVisible && c.CanSummarize))
            {
                foreach (var sumHost in MDB.DB.HostDL.Where(c => c is ItemsSummarizedHost && c.IsVisible).Select(c => c as ItemsSummarizedHost))
                {
                    if (sumHost.Hosts.First().SummarizeKey == host.SummarizeKey)
                    {
                        sumHost.Hosts.Add(host);
                        // HostIDs is rebuilt from Hosts after each add so the two stay aligned.
                        sumHost.HostIDs = sumHost.Hosts.Select(c => c.ID).ToList();
                        sumHost.SetInitialize(true);
                        host.IsSummarized = true;
                        break;
                    }
                }
            }
            //== PhyPort
            foreach (var group in MDB.DB.HostDL.Where(c => !(c is ItemsSummarizedHost) && c.IsVisible && c.CanSummarize).GroupBy(c => c.SummarizeKey).Where(c => c.Count() >= 2))
            {
                var newsum = AddSummarizeHost(group);
                AddSummarizePort(newsum);
                newsum.SetInitialize(true);
            }
        }

        /// <summary> 요약 해제하기 - 논리 </summary>
        private void LogDesummarizing()
        {
            // Drops the summary IP rows of the current LiID and clears the flag on every IP row of
            // that LiID before the VRFs are restored.
            MDB.DB.IPDL.RemoveAll(c => c is ItemsSummarizedIPDL && c.LiID == Property.cfg.data.LiID);
            MDB.DB.IPDL.Where(c => c.LiID == cfg.data.LiID).ForEach(c => c.IsSummarized = false);
            MDB.DB.VRFDL.Where(c => c.IsVisibleWithoutSum).ForEach(c => c.IsSummarized = false);
            foreach (var sumvrf in MDB.DB.VRFDL.Where(c => c is ItemsSummarizedVRF && c.IsVisible))
            {
                int counter = 0;
                // Restores members in HostName order. Each one is looked up in VRFDL by ID and
                // moved to its own X plus its rank, so the first stays put with Strength 2 and
                // later ones shift right with Strength -2.
                foreach (var item in (sumvrf as ItemsSummarizedVRF).VRFs.OrderBy(c => c.HostName))
                {
                    var vrf = MDB.DB.VRFDL.FirstOrDefault(c => c.ID == item.ID);
                    if (vrf != null)
                    {
                        vrf.IsVisible = true;
                        vrf.X = item.X + counter;
                        vrf.Y = item.Y;
                        vrf.Strength = counter == 0 ? 2 : -2;
                        vrf.SetInitialize(true);
                        counter++;
                    }
                }
            }
            foreach (var host in MDB.DB.HostVRFDic.Values)
            {
                // Summary VRFs that are still visible are taken out of every host's VRF list.
                host.RemoveAll(c => c is ItemsSummarizedVRF && c.IsVisible);
            }
            // Strengths are set only for this move call and are reset to 0 for every VRF right
            // after it.
            CFM.MoveOtherObjectLog(new Grid(1, 0));
            foreach (ItemsVRF vrf in MDB.DB.VRFDL)
            {
                vrf.Strength = 0;
            }
        }

        /// <summary> 요약 해제하기 - 논리 VRF 하나만 </summary>
        /// <param name="sumVRF"> sVRF </param>
        /// <param name="vrf"> VRF </param>
        private void LogDesummarizingSpVrf(ItemsSummarizedVRF sumVRF, ItemsVRF vrf)
        {
            // Takes one VRF out of its summary, refreshes VrfIDs, clears the flag on that VRF's IP
            // rows and places it one column right of the summary with Strength 2 before the move.
            sumVRF.VRFs.RemoveAll(c => c.ID == vrf.ID);
            sumVRF.VrfIDs = sumVRF.NotNullVrfs.Select(c => c.ID).ToList();
            vrf.IsSummarized = false;
            MDB.DB.IPDL.Where(c => c.ObjectID == vrf.ID).ForEach(c => c.IsSummarized = false);
            vrf.X = sumVRF.X + 1;
            vrf.Y = sumVRF.Y;
            vrf.IsVisible = true;
            vrf.Strength = 2;
            vrf.SetInitialize(true);
            CFM.MoveOtherObjectLog(new Grid(1, 0));
            MDB.DB.VRFDL.ForEach(c => c.Strength = 0);
        }

        /// <summary> 요약 해제하기 - 물리 </summary>
        private void PhyDesummarizing()
        {
            // Each summary line's two ports are removed from the Ports lists of its end hosts
            // before the lines themselves are dropped, so no host keeps a port of a removed
            // summary line.
            foreach (var line in MDB.DB.PortDL.Where(c => c is ItemsSummarizePortDL && c.LiID == Property.cfg.data.LiID))
            {
                line.SrcHostCS.Ports.RemoveAll(c => c.ID == line.SrcPortID);
                line.DstHostCS.Ports.RemoveAll(c => c.ID == line.DstPortID);
            }
            MDB.DB.PortDL.RemoveAll(c => c is ItemsSummarizePortDL && c.LiID == Property.cfg.data.LiID);
            MDB.DB.PortDL.Where(c => c.LiID == cfg.data.LiID).ForEach(c => c.IsSummarized = false);
            MDB.DB.HostDL.Where(c => c.IsVisibleWoOfSummary).ForEach(c => c.IsSummarized = false);
            foreach (var sumHost in MDB.DB.HostDL.Where(c => c is ItemsSummarizedHost && c.IsVisible))
            {
                int counter = 0;
                // Members are laid out left to right from the summary's position in HostName
                // order. Example: a summary at X = 5 with members B and A puts A at 5 with
                // Strength 2 and B at 6 with Strength -2.
                foreach (var host in (sumHost as ItemsSummarizedHost).NotNullHosts.OrderBy(c => c.HostName))
                {
                    host.X = sumHost.X + counter;
                    host.Y = sumHost.Y;
                    host.IsVisible = true;
                    host.Strength = counter == 0 ? 2 : -2;
                    host.SetInitialize(true);
                    counter++;
                }
            }
            // Visible summary hosts are removed only after their members have been placed from the
            // summary's coordinates.
            MDB.DB.HostDL.RemoveAll(c => c is ItemsSummarizedHost && c.IsVisible);
            CFM.MoveOtherObjectPhy(new Grid(1, 0));
            MDB.DB.HostDL.ForEach(c => c.Strength = 0);
        }

        /// <summary> 요약 해제하기 - 물리 호스트 하나만 </summary>
        /// <param name="sumHost"> sHost </param>
        /// <param name="host"> Host </param>
        private void PhyDesummarizingSpHost(ItemsSummarizedHost sumHost, ItemsHostDL host)
        {
            // Takes one host out of its summary, refreshes HostIDs and clears the flag on every
            // line of the current LiID that starts or ends at that host.
            sumHost.Hosts.RemoveAll(c => c == host);
            sumHost.HostIDs = sumHost.Hosts.Select(c => c.ID).ToList();
            host.IsSummarized = false;
            MDB.DB.PortDL.Where(c => c.LiID == cfg.data.LiID && (c.SrcHostCS.ID == host.ID || c.DstHostCS.ID == host.ID)).ForEach(c => c.IsSummarized = false);
            host.IsVisible = true;
            // The restored host is placed one column right of the summary with Strength 2 for the
            // move, then every host's strength returns to 0.
            host.X = sumHost.X + 1;
            host.Y = sumHost.Y;
            host.Strength = 2;
            host.SetInitialize(true);
            CFM.MoveOtherObjectPhy(new Grid(1, 0));
            MDB.DB.HostDL.ForEach(c => c.Strength = 0);
        }

        /// <summary> 요약객체 추가 - 논리 </summary>
        /// <param name="group"> 요약될 그룹 객체 </param>
        /// <returns> 새로 생성된 객체 </returns>
        private ItemsSummarizedVRF AddSummarizeHost(List<ItemsVRF> group)
        {
            // The summary VRF starts at the smallest X and the smallest Y among the group, which
            // may come from different members.
            ItemsSummarizedVRF newSummarizeItem = new ItemsSummarizedVRF()
            {
                VRFs = new SortableBindingList<ItemsVRF>(group),
                X = group.Min(c => c.X),
                Y = group.Min(c => c.Y)
            };
            // Reuses a host whose HostName matches the new summary VRF; otherwise a hidden summary
            // host holding each member's MyHost is created and appended to HostDL.
            var newHost = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == newSummarizeItem.HostName);
            if (newHost == null)
            {
                SortableBindingList<ItemsHostDL> newHosts = new SortableBindingList<ItemsHostDL>(group.Select(c => c.MyHost).ToList());
                newHost = new ItemsSummarizedHost()
                {
                    Hosts = newHosts,
                    IsVisible = false
                };
                MDB.DB.HostDL.Add(newHost);
            }
            // The host's VRF list is cleared so the new summary VRF is its only entry.
            newHost.VRFs.Clear();
            newHost.VRFs.Add(newSummarizeItem);
            newSummarizeItem.MyHostID = newHost.ID;
            group.ForEach(c =>
            {
                c.IsSummarized = true;
                c.SetInitialize(true);
            });
            return newSummarizeItem;
        }

        /// <summary> 그룹에 있는 VRF 객체들이 이미 요약 VRF 객체에 포함되어 있는지 확인하는 메소드. </summary>
        /// <param name="group"> 요약될 그룹 객체 </param>
        /// <returns> 그룹에 있는 VFR 객체들이 이미 포함되어 있는 VRF, 포함되어 있지 않다면 null </returns>
        private ItemsSummarizedVRF GetSummarizedVRF(List<ItemsVRF> group)
        {
            // Matches on member count only: the first summary VRF whose non-null member count
            // equals the group's count is returned, or null when none matches.
            foreach (var test in MDB.DB.VRFDL.Select(c => c as ItemsSummarizedVRF).Where(c => c != null))
            {
                if (test.NotNullVrfs.Count == group.Count)
                {
                    foreach (var vrf in test.NotNullVrfs)
                    {
                        group.Any(c => c.ID == vrf.ID);
                    }
                    return test;
                }
            }
            return null;
        }

        /// <summary> 요약객체 추가 - 물리 </summary>
        /// <param name="group"> 요약될 그룹 객체 </param>
        /// <returns> 새로 생성된 객체 </returns>
        private ItemsSummarizedHost AddSummarizeHost(IEnumerable<ItemsHostDL> group)
        {
            // The summary host takes the smallest X and the smallest Y of the group, each member
            // is flagged as summarized and re-initialized, and the summary is appended to HostDL.
            ItemsSummarizedHost newSummarizeHosts = new ItemsSummarizedHost()
            {
                Hosts = new SortableBindingList<ItemsHostDL>(group.ToList()),
                X = group.Min(c => c.X),
                Y = group.Min(c => c.Y)
            };
            foreach (var item in group)
            {
                item.IsSummarized = true;
                item.SetInitialize(true);
            }
            MDB.DB.HostDL.Add(newSummarizeHosts);
            return newSummarizeHosts;
        }
        #endregion
        #region Check Invalid Objects
        /// <summary> 요약 슬롯 중 요약이 불가능한 객체 검사 </summary>
        /// <returns> 요약이 불가능한 객체 실존 여부 </returns>
        private bool CheckIsInvalidObjects()
        {
            // Returns true at the first inconsistency found, false if none: a hidden host that no
            // visible summary lists in HostIDs, or a summarized line with LineState 1 whose
            // SrcHostPort no summary line lists.
            if (SVM.TopologyType == GLN.TYPE_PHY)
            {
                foreach (var host in MDB.DB.HostDL.Where(c => !c.IsVisible && c.IsVisibleWoOfSummary))
                {
                    var sHost = MDB.DB.HostDL.FirstOrDefault(c => c is ItemsSummarizedHost && (c as ItemsSummarizedHost).HostIDs.Contains(host.ID));
                    if (sHost == null || !sHost.IsVisible)
                    {
                        return true;
                    }
                }
                foreach (var port in MDB.DB.PortDL.Where(c => c.IsSummarized && c.LineState == 1 && c.LiID == Property.cfg.data.LiID && c.SrcHostCS.IsVisibleWoOfSummary && c.DstHostCS.IsVisibleWoOfSummary))
                {
                    ItemsPortDL sPort = MDB.DB.PortDL.FirstOrDefault(c => c is ItemsSummarizePortDL && (c as ItemsSummarizePortDL).LineIDs.Contains(port.SrcHostPort));
                    if (sPort == null)
                    {
                        return true;
                    }
                }
            }
            else
            {
                // Logical checks use the same rule: a hidden VRF with no visible summary listing
                // its ID, or a summarized IP row on a visible segment with no summary row listing
                // its HostSVI.
                foreach (var vrf in MDB.DB.VRFDL.Where(c => !c.IsVisible && c.IsVisibleWithoutSum))
                {
                    var sVrf = MDB.DB.VRFDL.FirstOrDefault(c => c is ItemsSummarizedVRF && (c as ItemsSummarizedVRF).VrfIDs.Contains(vrf.ID));
                    if (sVrf == null || !sVrf.IsVisible)
                    {
                        return true;
                    }
                }
                foreach (var ip in MDB.DB.IPDL.Where(c => c.IsSummarized && c.LiID == Property.cfg.data.LiID && c.ObjectCS.IsVisibleWithoutSum && c.SegmentCS.IsVisible))
                {
                    ItemsSummarizedIPDL sIP = MDB.DB.IPDL.FirstOrDefault(c => c is ItemsSummarizedIPDL && (c as ItemsSummarizedIPDL).IpdlIDs.Contains(ip.HostSVI)) as ItemsSummarizedIPDL;
                    if (sIP == null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
