/*
 * Computes and caches where a port line starts on its source host, and the rank that spaces lines
 * sharing one side of a host. The order getters scan MDB.DB.PortDL for visible lines with the same
 * LiID that leave the same source side or reach the same destination side. They sort these lines
 * by the far host's position and number them from 1 in a single pass, writing into every peer's
 * field and into each paired line's opposite-end field. The coordinate getters pick an edge of
 * SrcHostCS from the position code (0/1 top/bottom, 2/3 left/right, plus 10 for the inner box,
 * 20–23 transmission path), and on spread sides they multiply by that rank. The Si methods repeat
 * this for the swapped layout, and the detour getters supply the offset that GetbX and GetbY add
 * past the host.
 */
using System;
using System.Xml.Serialization;
using System.Linq;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Properties;

namespace NetworkDesignAutomation.DataBase
{
    /// <summary>
    /// 아이템 속성 : 추가 포트 (선)
    /// </summary>
    public partial class ItemsPortDL : BsItemsLine
    {
        #region 내부 속성
        /// <summary>
        /// 시작 위치 순서 산출
        /// </summary>
        /// <returns>순서</returns>
        private int GetBeginOrder()
        {
            // An order of -1 means it has not been computed yet. One pass sets the order of every
            // matching peer, so later calls on those peers hit their cache without querying again.
            // If this line itself fails the filter below (for example, one of its hosts is not
            // visible), its field stays -1 and -1 is returned.
            if (_BeginOrder == -1)
            {
				//먼저, 기계실 배치 설계인 경우 순번을 무조건 1로 한다.
				if (cfg.data.IsEasyMode)
				{
					// Easy mode gives this line order 1 without ranking its peers, and it leaves
					// the paired line's end order untouched.
					_BeginOrder = 1;
				}
				else if (BeginPosition % 10 == 0 || BeginPosition % 10 == 1)    //상.하 : 목적지 왼쪽~오른쪽
                {
                    {
                        // Codes whose last digit is 0 or 1 (0, 1, 10, 11, 20, 21) are top or
                        // bottom sides, so peers are ranked along x by their destination's Left.
                        int order = 1;
                        // Peers are lines in the same LiID whose two hosts are visible, with the
                        // same source host and the same BeginPosition. Ties on Left fall back to
                        // DstPortNum. For example, destinations at Left 100, 300, 300 with ports 2
                        // and 1 on the last two get orders 1, 3, 2.
                        foreach (var pt in MDB.DB.PortDL
                            .Where(c => c.LiID == cfg.data.LiID && c.SrcHostCS.IsVisible && c.DstHostCS.IsVisible &&
                                   c.SrcHostCS.ID == SrcHostCS.ID && c.BeginPosition == BeginPosition)
                            .OrderBy(c => c.DstHostCS.Left)
                            .ThenBy(c => c.DstPortNum))
                        {
                            // This assignment also reaches the current instance when it is in the
                            // set, which is why the method can just return _BeginOrder after the
                            // loop.
                            pt._BeginOrder = order;
                            //쌍포트인경우 강제로 끝에다가 같이 넣어 줘버림
                            if (pt.PairPortDL != null)
                            {
                                // The pair's end order is overwritten with the same rank even if
                                // it was already cached. GetEndOrder writes the pair's begin order
                                // the same way, so the last pass to run decides the pair's value.
                                pt.PairPortDL._EndOrder = order;
                            }
                            // Ranks run 1..N with no gaps, so the highest rank equals the number
                            // of peers on that side.
                            order++;
                        }
                    }
                }

                else        //좌.우 : 목적지 위쪽~아래쪽
                {
                    {
                        // Any other code (2, 3, 12, 13, 22, 23, or an unexpected value) is treated
                        // as a left or right side, and peers are ranked along y by destination
                        // Top, then DstPortNum.
                        int order = 1;
                        foreach (var pt in MDB.DB.PortDL
                            .Where(c => c.LiID == cfg.data.LiID && c.SrcHostCS.IsVisible && c.DstHostCS.IsVisible &&
                                   c.SrcHostCS.ID == SrcHostCS.ID && c.BeginPosition == BeginPosition)
                            .OrderBy(c => c.DstHostCS.Top)
                            .ThenBy(c => c.DstPortNum))
                        {
                            pt._BeginOrder = order;
                            //쌍포트인경우 강제로 끝에다가 같이 넣어 줘버림
                            if (pt.PairPortDL != null)
                            {
                                pt.PairPortDL._EndOrder = order;
                            }
                            order++;
                        }
                    }
                }
            }
            // This is either the cached rank or -1 when this line was not among the ranked peers.
            return _BeginOrder;
        }

        /// <summary>
        /// 스왑 시작 순서 산출
        /// </summary>
        /// <returns>순서</returns>
        private int GetSiBeginOrder()
        {
            // This mirrors GetBeginOrder for the swapped layout, using SiBeginPosition,
            // IsSiVisible and SiLeft/SiTop. It has no easy-mode shortcut, so peers are ranked even
            // when IsEasyMode is set.
            if (_SiBeginOrder == -1)
            {
                if (SiBeginPosition % 10 == 0 || SiBeginPosition % 10 == 1)     //상.하 : 목적지 왼쪽~오른쪽
                {
                    {
                        int order = 1;
                        // The filter uses IsSiVisible rather than IsVisible, so a line can be
                        // ranked here while hidden in the normal layout, and the reverse also
                        // holds.
                        foreach (var pt in MDB.DB.PortDL
                            .Where(c => c.LiID == cfg.data.LiID && c.SrcHostCS.IsSiVisible && c.DstHostCS.IsSiVisible 
                                && c.SrcHostCS.ID == SrcHostCS.ID && c.SiBeginPosition == SiBeginPosition)
                            .OrderBy(c => c.DstHostCS.SiLeft)
                            .ThenBy(c => c.DstPortNum))
                        {
                            pt._SiBeginOrder = order;
                            //쌍포트인경우 강제로 끝에다가 같이 넣어 줘버림
                            if (pt.PairPortDL != null)
                            {
                                // The paired line receives the same rank as its swapped end order,
                                // and this overwrites any cached value.
                                pt.PairPortDL._SiEndOrder = order;
                            }
                            order++;
                        }
                    }
                }

                else        //좌.우 : 목적지 위쪽~아래쪽
                {
                    {
                        int order = 1;
                        foreach (var pt in MDB.DB.PortDL
                            .Where(c => c.LiID == cfg.data.LiID && c.SrcHostCS.IsSiVisible && c.DstHostCS.IsSiVisible 
                                && c.SrcHostCS.ID == SrcHostCS.ID && c.SiBeginPosition == SiBeginPosition)
                            .OrderBy(c => c.DstHostCS.SiTop)
                            .ThenBy(c => c.DstPortNum))
                        {
                            // On left and right sides, the same sequential numbering applies,
                            // ordered by the destination's SiTop.
                            pt._SiBeginOrder = order;
                            //쌍포트인경우 강제로 끝에다가 같이 넣어 줘버림
                            if (pt.PairPortDL != null)
                            {
                                pt.PairPortDL._SiEndOrder = order;
                            }
                            order++;
                        }
                    }
                }
            }
            return _SiBeginOrder;
        }

        /// <summary>
        /// 끝 위치 순서 산출
        /// </summary>
        /// <returns>순서</returns>
        private int GetEndOrder()
        {
            // This is the destination-side counterpart of GetBeginOrder. It groups lines arriving
            // at the same destination host and EndPosition, then sorts them by the source host's
            // position and SrcPortNum.
            if (_EndOrder == -1)
            {
				//먼저, 기계실 배치 설계인 경우 순번을 무조건 1로 한다.
				if (cfg.data.IsEasyMode)
				{
					// Easy mode fixes the end order at 1 without touching peers or the pair's
					// begin order.
					_EndOrder = 1;
				}
				else if (EndPosition % 10 == 0 || EndPosition % 10 == 1)    //상.하 : 출발지 왼쪽~오른쪽
                {
                    {
                        int order = 1;
                        // Ranking by source Left means that, for example, sources at Left 50 and
                        // 200 give orders 1 and 2 along the destination's top or bottom side.
                        foreach (var pt in MDB.DB.PortDL
                            .Where(c => c.LiID == cfg.data.LiID && c.SrcHostCS.IsVisible && c.DstHostCS.IsVisible &&
                                   c.DstHostCS.ID == DstHostCS.ID && c.EndPosition == EndPosition)
                            .OrderBy(c => c.SrcHostCS.Left)
                            .ThenBy(c => c.SrcPortNum))
                        {
                            pt._EndOrder = order;
                            //쌍포트인경우 강제로 시작에다가 같이 넣어 줘버림
                            if (pt.PairPortDL != null)
                            {
                                // The paired line's begin order is set from this end rank. This is
                                // the reverse of the write in GetBeginOrder.
                                pt.PairPortDL._BeginOrder = order;
                            }
                            order++;
                        }
                    }
                }

                else        //좌.우 : 출발지 위쪽~아래쪽
                {
                    {
                        int order = 1;
                        // On left and right destination sides, peers are ranked by the source
                        // host's Top.
                        foreach (var pt in MDB.DB.PortDL
                            .Where(c => c.LiID == cfg.data.LiID && c.SrcHostCS.IsVisible && c.DstHostCS.IsVisible &&
                                   c.DstHostCS.ID == DstHostCS.ID && c.EndPosition == EndPosition)
                            .OrderBy(c => c.SrcHostCS.Top)
                            .ThenBy(c => c.SrcPortNum))
                        {
                            pt._EndOrder = order;
                            //쌍포트인경우 강제로 시작에다가 같이 넣어 줘버림
                            if (pt.PairPortDL != null)
                            {
                                pt.PairPortDL._BeginOrder = order;
                            }
                            order++;
                        }
                    }
                }
            }
            return _EndOrder;
        }

        /// <summary>
        /// 끝 위치 순서 산출
        /// </summary>
        /// <returns>순서</returns>
        private int GetSiEndOrder()
        {
            // This mirrors GetEndOrder for the swapped layout, with Si positions and visibility,
            // and it has no easy-mode shortcut.
            if (_SiEndOrder == -1)
            {
                if (SiEndPosition % 10 == 0 || SiEndPosition % 10 == 1)     //상.하 : 출발지 왼쪽~오른쪽
                {
                    {
                        int order = 1;
                        foreach (var pt in MDB.DB.PortDL
                            .Where(c => c.LiID == cfg.data.LiID && c.SrcHostCS.IsSiVisible && c.DstHostCS.IsSiVisible 
                            && c.DstHostCS.ID == DstHostCS.ID && c.SiEndPosition == SiEndPosition)
                            .OrderBy(c => c.SrcHostCS.SiLeft)
                            .ThenBy(c => c.SrcPortNum))
                        {
                            pt._SiEndOrder = order;
                            //쌍포트인경우 강제로 시작에다가 같이 넣어 줘버림
                            if (pt.PairPortDL != null)
                            {
                                // The pair's _SiBeginOrder is overwritten with the same rank.
                                pt.PairPortDL._SiBeginOrder = order;
                            }
                            order++;
                        }
                    }
                }

                else        //좌.우 : 출발지 위쪽~아래쪽
                {
                    {
                        int order = 1;
                        foreach (var pt in MDB.DB.PortDL
                            .Where(c => c.LiID == cfg.data.LiID && c.SrcHostCS.IsSiVisible && c.DstHostCS.IsSiVisible 
                            && c.DstHostCS.ID == DstHostCS.ID && c.SiEndPosition == SiEndPosition)
                            .OrderBy(c => c.SrcHostCS.SiTop)
                            .ThenBy(c => c.SrcPortNum))
                        {
                            pt._SiEndOrder = order;
                            //쌍포트인경우 강제로 시작에다가 같이 넣어 줘버림
                            if (pt.PairPortDL != null)
                            {
                                pt.PairPortDL._SiBeginOrder = order;
                            }
                            order++;
                        }
                    }
                }
            }
            return _SiEndOrder;
        }

        /// <summary>
        /// 시작 지점 X 산출
        /// </summary>
        /// <returns>시작 지점 X</returns>
        private float GetbX()
        {
            // While SVM.IsInternalDoing is set, the cached field is returned as is, even if it is
            // still negative. Nothing is computed and no exception can come from the position
            // checks.
            if (SVM.IsInternalDoing) {
                return _bX;
            }

            // A negative value marks the coordinate as not computed. Once it is set to a
            // non-negative value, it is reused until the field is reset.
            if (_bX < 0)
            {
                // In easy mode, the start point sits at a fixed spot on the chosen side and is not
                // spread by order.
                if (cfg.data.IsEasyMode)    //기계실설계 배치일 경우 : IsEasyMode가 true이면 배치일 경우입니다.
                {
                    // With a U-shaped source in vertical layout, a right-side start (3) is placed
                    // ComCB.ObjW in from the left edge instead of at the right edge.
                    if (SrcHostCS.Corner==GLN.Ushape && cfg.data.IsVirtical && BeginPosition == 3)     
                    {
                        _bX = SrcHostCS.Left + SVM.ComCB.ObjW;
                    }
                    else if (SrcHostCS.Corner == GLN.RevUshape && cfg.data.IsVirtical && BeginPosition == 2)
                    {
                        // The reversed U shape mirrors this: a left-side start (2) is placed
                        // ComCB.ObjW in from the right edge.
                        _bX = SrcHostCS.Right - SVM.ComCB.ObjW;
                    }
                    else if (BeginPosition == 0 || BeginPosition == 1)
                    {
                        // Top and bottom starts use the side's midpoint. For example, Left 100 and
                        // Width 80 give x = 140.
                        _bX = SrcHostCS.Left + SrcHostCS.Width / 2;
                    }
                    else if (BeginPosition == 10 || BeginPosition == 11)
                    {
                        // Inner top and bottom starts use the midpoint of the inner box instead.
                        _bX = SrcHostCS.InLeft + SrcHostCS.InWidth / 2;
                    }
                    else if (BeginPosition == 2)
                    {
                        _bX = SrcHostCS.Left;
                    }
                    else if (BeginPosition == 12)
                    {
                        _bX = SrcHostCS.InLeft;
                    }
                    else if (BeginPosition == 3)
                    {
                        _bX = SrcHostCS.Right;
                    }
                    else if (BeginPosition == 13)
                    {
                        _bX = SrcHostCS.InRight;
                    }
                    else if (BeginPosition == 20 || BeginPosition == 21)
                    {
                        // For transmission-path codes 20 and 21, vertical layout starts at the
                        // right edge. Otherwise x is half a ComCB.ObjW in from the left.
                        if (cfg.data.IsVirtical)
                        {
                            _bX = SrcHostCS.Right;
                        }
                        else
                        {
                            _bX = SrcHostCS.Left + SVM.ComCB.ObjW / 2;
                        }
                    }
                    else if (BeginPosition == 22 || BeginPosition == 23)
                    {
                        if (cfg.data.IsVirtical)
                        {
                            _bX = SrcHostCS.Left;
                        }
                        else
                        {
                            _bX = SrcHostCS.Right - SVM.ComCB.ObjW / 2;
                        }
                    }
                    else
                    {
                        // Any code not listed here throws an ArgumentException and leaves _bX
                        // uncached, so the next call throws again.
                        throw new ArgumentException(Resources.Err_BeginPosition);
                    }
                }
                else if (IsDetour && !cfg.data.IsVirtical)   //우회할 경우
                {
                    // In horizontal layout, a detouring line starts DetourH to the right of the
                    // source's right edge, whatever its BeginPosition is.
                    _bX = SrcHostCS.Right + DetourH;
                }
                else 
                {
                    // Outside easy mode, the U-shape cases are checked first, so they take
                    // priority over the plain right and left codes 3 and 2.
                    if (SrcHostCS.Corner == GLN.Ushape && cfg.data.IsVirtical && BeginPosition == 3)     //외함이 "ㄷ"자형일때
                    {
                        _bX = SrcHostCS.Left + SVM.ComCB.ObjW;
                    }
                    else if (SrcHostCS.Corner == GLN.RevUshape && cfg.data.IsVirtical && BeginPosition == 2)     //"ㄷ"자 뒤집을 때
                    {
                        _bX = SrcHostCS.Right - SVM.ComCB.ObjW;
                    }
                    else if (BeginPosition == 0)    //수평 외부
                    {
                        // The top side is split into TopCnt+1 equal gaps, and the order picks the
                        // gap. With Left 100, Width 120, TopCnt 3 and order 2, x = 100 + 30 × 2 =
                        // 160.
                        _bX = SrcHostCS.Left + SrcHostCS.Width / (SrcHostCS.TopCnt + 1) * BeginOrder;
                    }
                    else if (BeginPosition == 10)   //수평 내부
                    {
                        _bX = SrcHostCS.InLeft + SrcHostCS.InWidth / (SrcHostCS.TopCnt + 1) * BeginOrder;
                    }
                    else if (BeginPosition == 1)    //수평 외부
                    {
                        // The bottom side uses UnderCnt instead of TopCnt, so each side is spaced
                        // by its own count.
                        _bX = SrcHostCS.Left + SrcHostCS.Width / (SrcHostCS.UnderCnt + 1) * BeginOrder;
                    }
                    else if (BeginPosition == 11)   //수평 내부
                    {
                        _bX = SrcHostCS.InLeft + SrcHostCS.InWidth / (SrcHostCS.UnderCnt + 1) * BeginOrder;
                    }
                    else if (BeginPosition == 2)    //수직 외부
                    {
                        // A crowded left start moves outward by PhyCB.W / (Size+1). With W 60 and
                        // Size 2, x = Left − 20.
                        if (IsBeginCrowded)
                        {
                            _bX = SrcHostCS.Left - SVM.PhyCB.W / (SVM.PhyCB.Size + 1);
                        }
                        else
                        {
                            _bX = SrcHostCS.Left;
                        }
                    }
                    else if (BeginPosition == 12)   //수직 내부
                    {
                        if (IsBeginCrowded)
                        {
                            _bX = SrcHostCS.InLeft - SVM.PhyCB.W / (SVM.PhyCB.Size + 1);
                        }
                        else
                        {
                            _bX = SrcHostCS.InLeft;
                        }
                    }
                    else if (BeginPosition == 3)    //수직 외부
                    {
                        if (IsBeginCrowded)
                        {
                            // On the right side, the crowded offset is added instead, which pushes
                            // the start further right.
                            _bX = SrcHostCS.Right + SVM.PhyCB.W / (SVM.PhyCB.Size + 1);
                        }
                        else
                        {
                            _bX = SrcHostCS.Right;
                        }
                    }
                    else if (BeginPosition == 13)   //수직 내부
                    {
                        if (IsBeginCrowded)
                        {
                            _bX = SrcHostCS.InRight + SVM.PhyCB.W / (SVM.PhyCB.Size + 1);
                        }
                        else
                        {
                            _bX = SrcHostCS.InRight;
                        }
                    }
                    else if (BeginPosition == 20 || BeginPosition == 21)    //전송경로(상.하) 수평
                    {
                        if (cfg.data.IsVirtical)
                        {
                            _bX = SrcHostCS.Right;
                        }
                        else
                        {
                            // This matches the easy-mode transmission case, except the half-width
                            // comes from PhyCB.ObjW rather than ComCB.ObjW.
                            _bX = SrcHostCS.Left + SVM.PhyCB.ObjW / 2;
                        }
                    }
                    else if (BeginPosition == 22 || BeginPosition == 23)    //전송경로(좌.우) 수평
                    {
                        if (cfg.data.IsVirtical)
                        {
                            _bX = SrcHostCS.Left;
                        }
                        else
                        {
                            _bX = SrcHostCS.Right - SVM.PhyCB.ObjW / 2;
                        }
                    }
                    else
                    {
                        // An unrecognised BeginPosition throws here as well.
                        throw new ArgumentException(Resources.Err_BeginPosition);
                    }
                }
            }    
            return _bX;
        }

        /// <summary>
        /// 시작 지점 X 산출(스왑시)
        /// </summary>
        /// <returns>시작 지점 X</returns>
        private float GetSibX()
        {
            // This is the swapped-layout version of GetbX. It reads Si bounds, IsSiDetour,
            // DetourSiH, SiPhyCB and SiBeginOrder, and it has no easy-mode branch.
            if (SVM.IsInternalDoing)
            {
                return _SibX;
            }

            if (_SibX < 0)
            {              
                // In horizontal swapped layout, a detour starts DetourSiH right of SiRight,
                // bypassing every position case below.
                if (IsSiDetour && !cfg.data.IsVirtical)     //우회할 경우(수평)
                {
                    _SibX = SrcHostCS.SiRight + DetourSiH;
                }    
                else
                {
                    if (SrcHostCS.Corner == GLN.Ushape && cfg.data.IsVirtical && SiBeginPosition == 3)     //외함이 "ㄷ"자형일때
                    {
                        // The U-shape adjustment still uses SVM.ComCB.ObjW, not an Si-specific
                        // size.
                        _SibX = SrcHostCS.SiLeft + SVM.ComCB.ObjW;
                    }
                    else if (SrcHostCS.Corner == GLN.RevUshape && cfg.data.IsVirtical && SiBeginPosition == 2)     //"ㄷ"자 뒤집을 때
                    {
                        _SibX = SrcHostCS.SiRight - SVM.ComCB.ObjW;
                    }
                    else if (SiBeginPosition == 0)  //수평 외부
                    {
                        // Spacing works as in GetbX: SiWidth is divided by SiTopCnt+1 and
                        // multiplied by SiBeginOrder.
                        _SibX = SrcHostCS.SiLeft + SrcHostCS.SiWidth / (SrcHostCS.SiTopCnt + 1) * SiBeginOrder;
                    }
                    else if (SiBeginPosition == 10) //수평 내부
                    {
                        _SibX = SrcHostCS.InSiLeft + SrcHostCS.InSiWidth / (SrcHostCS.SiTopCnt + 1) * SiBeginOrder;
                    }
                    else if (SiBeginPosition == 1)  //수평 외부
                    {
                        _SibX = SrcHostCS.SiLeft + SrcHostCS.SiWidth / (SrcHostCS.SiUnderCnt + 1) * SiBeginOrder;
                    }
                    else if (SiBeginPosition == 11) //수평 내부
                    {
                        _SibX = SrcHostCS.InSiLeft + SrcHostCS.InSiWidth / (SrcHostCS.SiUnderCnt + 1) * SiBeginOrder;
                    }
                    else if (SiBeginPosition == 2)  //수직 외부
                    {
                        if (IsSiBeginCrowded)
                        {
                            // The crowded offset here comes from SiPhyCB.W / (SiPhyCB.Size + 1).
                            _SibX = SrcHostCS.SiLeft - SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1);
                        }
                        else
                        {
                            _SibX = SrcHostCS.SiLeft;
                        }
                    }
                    else if (SiBeginPosition == 12) //수직 내부
                    {
                        if (IsSiBeginCrowded)
                        {
                            _SibX = SrcHostCS.InSiLeft - SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1);
                        }
                        else
                        {
                            _SibX = SrcHostCS.InSiLeft;
                        }
                    }
                    else if (SiBeginPosition == 3)  //수직 외부
                    {
                        if (IsSiBeginCrowded)
                        {
                            _SibX = SrcHostCS.SiRight + SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1);
                        }
                        else
                        {
                            _SibX = SrcHostCS.SiRight;
                        }
                    }
                    else if (SiBeginPosition == 13) //수직 내부
                    {
                        if (IsSiBeginCrowded)
                        {
                            _SibX = SrcHostCS.InSiRight + SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1);
                        }
                        else
                        {
                            _SibX = SrcHostCS.InSiRight;
                        }
                    }
                    else if (SiBeginPosition == 20 || SiBeginPosition == 21)    //전송경로(상.하) 수평
                    {
                        if (cfg.data.IsVirtical)
                        {
                            _SibX = SrcHostCS.SiRight;
                        }
                        else
                        {
                            _SibX = SrcHostCS.SiLeft + SVM.SiPhyCB.ObjW / 2;
                        }
                    }
                    else if (SiBeginPosition == 22 || SiBeginPosition == 23)    //전송경로(좌.우) 수평
                    {
                        if (cfg.data.IsVirtical)
                        {
                            _SibX = SrcHostCS.SiLeft;
                        }
                        else
                        {
                            _SibX = SrcHostCS.SiRight - SVM.SiPhyCB.ObjW / 2;
                        }
                    }
                    else
                    {
                        // Unknown swapped position codes throw and leave _SibX uncached.
                        throw new ArgumentException(Resources.Err_BeginPosition);
                    }
                }
            }
            return _SibX;
        }

        /// <summary>
        /// 시작 지점 Y 산출
        /// </summary>
        /// <returns>시작 지점 Y</returns>
        private float GetbY()
        {
            // As in GetbX, the cached value is returned untouched while SVM.IsInternalDoing is
            // set.
            if (SVM.IsInternalDoing) {
                return _bY;
            }

            if (_bY < 0)
            {
                // In easy mode, left and right starts sit at the vertical midpoint. These codes
                // are tested before the U-shape cases, which only apply to codes 0 and 1.
                if (cfg.data.IsEasyMode)    //기계실설계 배치일 경우 = IsEasyMode가 true이면 배치일 경우입니다.
                {
                    if (BeginPosition == 2 || BeginPosition == 3)
                    {
                        // For example, Top 40 and Height 100 give y = 90.
                        _bY = SrcHostCS.Top + SrcHostCS.Height / 2;
                    }
                    else if (BeginPosition == 12 || BeginPosition == 13)
                    {
                        _bY = SrcHostCS.InTop + SrcHostCS.InHeight / 2;
                    }
                    else if (SrcHostCS.Corner == GLN.Ushape && !cfg.data.IsVirtical && BeginPosition == 0)     //외함이 "ㄷ"자형일때
                    {
                        // With a U-shaped source in horizontal layout, a top start (0) is placed
                        // ComCB.ObjH above the bottom edge instead of at the top.
                        _bY = SrcHostCS.Bottom - SVM.ComCB.ObjH;
                    }
                    else if (SrcHostCS.Corner == GLN.RevUshape && !cfg.data.IsVirtical && BeginPosition == 1)     //"ㄷ"자 뒤집을 때
                    {
                        // The reversed U shape places a bottom start (1) ComCB.ObjH below the top
                        // edge.
                        _bY = SrcHostCS.Top + SVM.ComCB.ObjH;
                    }
                    else if (BeginPosition == 0)
                    {
                        _bY = SrcHostCS.Top;
                    }
                    else if (BeginPosition == 10)
                    {
                        _bY = SrcHostCS.InTop;
                    }
                    else if (BeginPosition == 1)
                    {
                        _bY = SrcHostCS.Bottom;
                    }
                    else if (BeginPosition == 11)
                    {
                        _bY = SrcHostCS.InBottom;
                    }
                    else if (BeginPosition == 20 || BeginPosition == 22)
                    {
                        // For transmission codes 20 and 22, vertical layout uses half a ComCB.ObjH
                        // below the top. Horizontal layout uses the bottom edge.
                        if (cfg.data.IsVirtical)
                        {
                            _bY = SrcHostCS.Top + SVM.ComCB.ObjH / 2;
                        }
                        else
                        {
                            _bY = SrcHostCS.Bottom;
                        }
                    }
                    else if (BeginPosition == 21 || BeginPosition == 23)
                    {
                        // For codes 21 and 23, vertical layout uses half an ObjH above the bottom,
                        // and horizontal layout uses the top edge.
                        if (cfg.data.IsVirtical)
                        {
                            _bY = SrcHostCS.Bottom - SVM.ComCB.ObjH / 2;
                        }
                        else
                        {
                            _bY = SrcHostCS.Top;
                        }
                    }
                    else
                    {
                        throw new ArgumentException(Resources.Err_BeginPosition);
                    }
                }
                else if (IsDetour && cfg.data.IsVirtical)   //우회할 경우
                {
                    // In vertical layout, a detour moves the start down by DetourH below the
                    // source's bottom. This mirrors the horizontal-layout detour in GetbX.
                    _bY = SrcHostCS.Bottom + DetourH;
                }
                else
                {
                    if (SrcHostCS.Corner == GLN.Ushape && !cfg.data.IsVirtical && BeginPosition == 0)     //외함이 "ㄷ"자형일때
                    {
                        _bY = SrcHostCS.Bottom - SVM.ComCB.ObjH;
                    }
                    else if (SrcHostCS.Corner == GLN.RevUshape && !cfg.data.IsVirtical && BeginPosition == 1)     //"ㄷ"자 뒤집을 때
                    {
                        _bY = SrcHostCS.Top + SVM.ComCB.ObjH;
                    }
                    else if (BeginPosition == 0)    //수평 외부
                    {
                        // A crowded top start moves up by PhyCB.H / (Size+1), away from the host.
                        if (IsBeginCrowded)
                        {
                            _bY = SrcHostCS.Top - SVM.PhyCB.H / (SVM.PhyCB.Size + 1);
                        }
                        else
                        {
                            _bY = SrcHostCS.Top;
                        }
                    }
                    else if (BeginPosition == 10)   //수평 내부
                    {
                        if (IsBeginCrowded)
                        {
                            _bY = SrcHostCS.InTop - SVM.PhyCB.H / (SVM.PhyCB.Size + 1);
                        }
                        else
                        {
                            _bY = SrcHostCS.InTop;
                        }
                    }
                    else if (BeginPosition == 1)    //수평 외부
                    {
                        if (IsBeginCrowded)
                        {
                            // A crowded bottom start moves down by the same step.
                            _bY = SrcHostCS.Bottom + SVM.PhyCB.H / (SVM.PhyCB.Size + 1);
                        }
                        else
                        {
                            _bY = SrcHostCS.Bottom;
                        }
                    }
                    else if (BeginPosition == 11)   //수평 내부
                    {
                        if (IsBeginCrowded)
                        {
                            _bY = SrcHostCS.InBottom + SVM.PhyCB.H / (SVM.PhyCB.Size + 1);
                        }
                        else
                        {
                            _bY = SrcHostCS.InBottom;
                        }
                    }
                    else if (BeginPosition == 2)    //수직 외부
                    {
                        // The left side is spread by LeftCnt. With Top 50, Height 90, LeftCnt 2
                        // and order 1, y = 50 + 30 = 80.
                        _bY = SrcHostCS.Top + SrcHostCS.Height / (SrcHostCS.LeftCnt + 1) * BeginOrder;
                    }
                    else if (BeginPosition == 12)   //수직 내부
                    {
                        _bY = SrcHostCS.InTop + SrcHostCS.InHeight / (SrcHostCS.LeftCnt + 1) * BeginOrder;
                    }
                    else if (BeginPosition == 3)    //수직 외부
                    {
                        // The right side uses RightCnt, so left and right lines are spaced
                        // independently.
                        _bY = SrcHostCS.Top + SrcHostCS.Height / (SrcHostCS.RightCnt + 1) * BeginOrder;
                    }
                    else if (BeginPosition == 13)   //수직 내부
                    {
                        _bY = SrcHostCS.InTop + SrcHostCS.InHeight / (SrcHostCS.RightCnt + 1) * BeginOrder;
                    }
                    else if (BeginPosition == 20 || BeginPosition == 22)
                    {
                        if (cfg.data.IsVirtical)
                        {
                            _bY = SrcHostCS.Top + SVM.ComCB.ObjH / 2;
                        }
                        else
                        {
                            _bY = SrcHostCS.Bottom;
                        }
                    }
                    else if (BeginPosition == 21 || BeginPosition == 23)
                    {
                        if (cfg.data.IsVirtical)
                        {
                            _bY = SrcHostCS.Bottom - SVM.ComCB.ObjH / 2;
                        }
                        else
                        {
                            _bY = SrcHostCS.Top;
                        }
                    }
                    else
                    {
                        // Unknown begin codes throw and leave _bY uncached.
                        throw new ArgumentException(Resources.Err_BeginPosition);
                    }
                }
            }
            return _bY;
        }

        /// <summary>
        /// 가로에서 세로로 변환되는 높이
        /// </summary>
        /// <returns>높이</returns>
        private float GetDetourH()
        {
            // A line that does not detour caches 0, which is not negative, so this check is
            // skipped on later calls.
            if (_DetourH < 0)
            {
                if (!IsDetour)
                {
                    _DetourH = 0;
                }
                else if (cfg.data.IsVirtical)
                {
                    // Half the object size is split into DetourCnt steps, and DetourOrder picks
                    // one. With ObjH 40, DetourCnt 4 and order 3, the result is 40/2/4 × 3 = 15.
                    // The 2f literal makes the division floating point, so a DetourCnt of 0 yields
                    // infinity rather than an exception.
                    _DetourH = SVM.PhyCB.ObjH / 2f / SrcHostCS.DetourCnt * DetourOrder;
                }
                else
                {
                    // In horizontal layout, the step is taken from PhyCB.ObjW, because GetbX
                    // applies this offset along x.
                    _DetourH = SVM.PhyCB.ObjW / 2f / SrcHostCS.DetourCnt * DetourOrder;
                }
            }
            return _DetourH;
        }

        /// <summary>
        /// 가로에서 세로로 변환되는 높이(스왑시)
        /// </summary>
        /// <returns>높이</returns>
        private float GetDetourSiH()
        {
            // This mirrors GetDetourH with IsSiDetour, SiPhyCB, SiDetourCnt and SiDetourOrder for
            // the swapped layout. Lines that do not detour cache 0.
            if (_DetourSiH < 0)
            {
                if (!IsSiDetour)
                {
                    _DetourSiH = 0;
                }
                else if (cfg.data.IsVirtical)
                {
                    _DetourSiH = SVM.SiPhyCB.ObjH / 2f / SrcHostCS.SiDetourCnt * SiDetourOrder;
                }
                else
                {
                    _DetourSiH = SVM.SiPhyCB.ObjW / 2f / SrcHostCS.SiDetourCnt * SiDetourOrder;
                }
            }
            return _DetourSiH;
        }
        #endregion
    }
}
