/*
 * Computes, caches and returns the end coordinates of a line between two hosts: the Y of the Si
 * begin point on the source host, and the X and Y of the end point on the destination host in both
 * the plain and the Si layout. Each point is chosen by a numeric position code that picks an edge,
 * then spread along that edge by an order number or pushed outward when crowded. The five position
 * getters fill a backing field on first use, treat a negative field as not yet computed, and
 * return the field untouched while SVM.IsInternalDoing is set. The remaining members keep the
 * channel number, channel visibility and summarized flag in step with PairPortDL, copy the channel
 * to L1 lines, gather lines sharing a channel across stacked hosts, and resolve host and port
 * names from linked objects or stored strings.
 */
using CommonClass;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.Properties;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetworkDesignAutomation.DataBase
{
    /// <summary>
    /// 連線
    /// </summary>
    public partial class ItemsPortDL : BsItemsLine
    {
        //=======================================================
        private float GetSibY()
        {
            // Returns the Y of the Si begin point on SrcHostCS, computed once and kept in _SibY.
            // While SVM.IsInternalDoing is set, the stored field is returned as it is, even if it
            // still holds a negative not-yet-computed value, so no host geometry is read during
            // that pass.
            if (SVM.IsInternalDoing)
            {
                return _SibY; //計算高度時不使用
            }
            // A negative _SibY means not yet computed; a result that itself comes out below zero
            // is not kept as cached and is worked out again on the next call.
            if (_SibY < 0) {

                // Branch order decides the result when several rules match: the detour case wins
                // first, then the U-shape and reversed U-shape corner cases, and only then the
                // plain position codes.
                if (IsSiDetour && cfg.data.IsVirtical)
                { _SibY = SrcHostCS.SiBottom + DetourSiH; } //等同SiEndPosition == 1的公式
                else if (SrcHostCS.Corner == GLN.Ushape && !cfg.data.IsVirtical && SiBeginPosition == 0)
                { _SibY = SrcHostCS.SiBottom - SVM.ComCB.ObjH; }
                else if (SrcHostCS.Corner == GLN.RevUshape && !cfg.data.IsVirtical && SiBeginPosition == 1)
                { _SibY = SrcHostCS.SiTop + SVM.ComCB.ObjH; }
                else if (SiBeginPosition == 0) //主機上側
                {
                    // When crowded, the point is lifted above the top edge by SVM.SiPhyCB.H split
                    // into Size + 1 parts; for example H 40 and Size 3 give a step of 10, so SiTop
                    // 200 becomes 190.
                    if (IsSiBeginCrowded)
                    { _SibY = SrcHostCS.SiTop - SVM.SiPhyCB.H / (SVM.SiPhyCB.Size + 1); }
                    else
                    { _SibY = SrcHostCS.SiTop; }
                }
                else if (SiBeginPosition == 10)
                {
                    // Code 10 uses the inner top edge InSiTop with the same crowded lift as code
                    // 0.
                    if (IsSiBeginCrowded)
                    { _SibY = SrcHostCS.InSiTop - SVM.SiPhyCB.H / (SVM.SiPhyCB.Size + 1); }
                    else
                    { _SibY = SrcHostCS.InSiTop; }
                }
                else if (SiBeginPosition == 1) //主機底側
                {
                    // On the bottom edge the crowded step is added instead, pushing the point
                    // below SiBottom.
                    if (IsSiBeginCrowded)
                    { _SibY = SrcHostCS.SiBottom + SVM.SiPhyCB.H / (SVM.SiPhyCB.Size + 1); }
                    else
                    { _SibY = SrcHostCS.SiBottom; }
                }
                else if (SiBeginPosition == 11)
                {
                    // Code 11 mirrors code 1 against the inner bottom edge InSiBottom.
                    if (IsSiBeginCrowded)
                    { _SibY = SrcHostCS.InSiBottom + SVM.SiPhyCB.H / (SVM.SiPhyCB.Size + 1); }
                    else
                    { _SibY = SrcHostCS.InSiBottom; }
                }
                else if (SiBeginPosition == 2) //主機左側
                { _SibY = SrcHostCS.SiTop + (SrcHostCS.SiHeight / (SrcHostCS.SiLeftCnt + 1)) * SiBeginOrder; }
                else if (SiBeginPosition == 12)
                { _SibY = SrcHostCS.InSiTop + (SrcHostCS.InSiHeight / (SrcHostCS.SiLeftCnt + 1)) * SiBeginOrder; }
                else if (SiBeginPosition == 3) //主機右側
                { _SibY = SrcHostCS.SiTop + (SrcHostCS.SiHeight / (SrcHostCS.SiRightCnt + 1)) * SiBeginOrder; }
                else if (SiBeginPosition == 13)
                { _SibY = SrcHostCS.InSiTop + (SrcHostCS.InSiHeight / (SrcHostCS.SiRightCnt + 1)) * SiBeginOrder; }
                else if (SiBeginPosition == 20 && cfg.data.IsVirtical || SiBeginPosition == 22 && cfg.data.IsVirtical)
                { _SibY = SrcHostCS.SiTop + SVM.ComCB.ObjH / 2; } //等同SrcPosition == 0
                else if (SiBeginPosition == 21 && cfg.data.IsVirtical || SiBeginPosition == 23 && cfg.data.IsVirtical)
                { _SibY = SrcHostCS.SiBottom - SVM.ComCB.ObjH / 2; } //等同SrcPosition == 1
                else if (SiBeginPosition == 20 && !cfg.data.IsVirtical || SiBeginPosition == 22 && !cfg.data.IsVirtical)
                { _SibY = SrcHostCS.SiBottom; } //等同SrcPosition == 1
                else if (SiBeginPosition == 21 && !cfg.data.IsVirtical || SiBeginPosition == 23 && !cfg.data.IsVirtical)
                { _SibY = SrcHostCS.SiTop; } //等同SrcPosition == 0
                else
                {
                    // Any code outside 0–3, 10–13 and 20–23 ends here; codes 20–23 are covered for
                    // both values of IsVirtical, so they never reach this throw.
                    throw new ArgumentException(Resources.Err_BeginPosition);
                }
            }
            return _SibY;
        }
        /// <summary>
        /// Returns the X of the end point on DstHostCS, cached in _eX with the same negative
        /// sentinel and IsInternalDoing bypass as GetSibY. Easy mode puts the point at fixed spots
        /// such as edge centres; otherwise top and bottom ends are spread by EndOrder, e.g. Width
        /// 120, TopCnt 3 and EndOrder 2 give Left + (120 / 4) * 2 = Left + 60, and side ends may be
        /// pushed outward when crowded.
        /// </summary>
        private float GeteX()
        {
            if (SVM.IsInternalDoing)
            {
                return _eX; //計算高度時不使用
            }
            if (_eX < 0) {
                // In easy mode neither EndOrder nor IsEndCrowded is read, so every line ending on
                // the same edge of a host gets the same X.
                if (cfg.data.IsEasyMode)
                {
                    // In the vertical layout a U-shape corner moves a right-side end (code 3)
                    // inward to Left + ObjW, and a reversed U-shape moves a left-side end (code 2)
                    // to Right - ObjW; these checks come before the plain codes 2 and 3 so they
                    // take precedence.
                    if (DstHostCS.Corner == GLN.Ushape && cfg.data.IsVirtical && EndPosition == 3)
                    { _eX = DstHostCS.Left + SVM.ComCB.ObjW; }
                    else if (DstHostCS.Corner == GLN.RevUshape && cfg.data.IsVirtical && EndPosition == 2)
                    { _eX = DstHostCS.Right - SVM.ComCB.ObjW; }
                    else if (EndPosition == 0 || EndPosition == 1)
                    { _eX = DstHostCS.Left + DstHostCS.Width / 2; } //等同DstHostCS.CenterX
                    else if (EndPosition == 10 || EndPosition == 11)
                    { _eX = DstHostCS.InLeft + DstHostCS.InWidth / 2; } //等同InDstHostCS.CenterX
                    else if (EndPosition == 2)
                    { _eX = DstHostCS.Left; }
                    else if (EndPosition == 12)
                    { _eX = DstHostCS.InLeft; }
                    else if (EndPosition == 3)
                    { _eX = DstHostCS.Right; }
                    else if (EndPosition == 13)
                    { _eX = DstHostCS.InRight; }
                    else if (EndPosition == 20 && cfg.data.IsVirtical || EndPosition == 21 && cfg.data.IsVirtical)
                    { _eX = DstHostCS.Right; }
                    else if (EndPosition == 22 && cfg.data.IsVirtical || EndPosition == 23 && cfg.data.IsVirtical)
                    { _eX = DstHostCS.Left; }
                    else if (EndPosition == 20 && !cfg.data.IsVirtical || EndPosition == 21 && !cfg.data.IsVirtical)
                    { _eX = DstHostCS.Left + SVM.ComCB.ObjW / 2; }
                    else if (EndPosition == 22 && !cfg.data.IsVirtical || EndPosition == 23 && !cfg.data.IsVirtical)
                    { _eX = DstHostCS.Right - SVM.ComCB.ObjW / 2; }
                    else
                    {
                        // Unmatched codes raise ArgumentException with the Err_EndPosition
                        // resource text.
                        throw new ArgumentException(Resources.Err_EndPosition);
                    }
                }
                else
                {
                    // Outside easy mode a detour affects X only in the non-vertical layout,
                    // placing the end DetourH past the right edge; in the vertical layout GeteY
                    // applies the detour instead.
                    if (IsDetour && !cfg.data.IsVirtical)
                    { _eX = DstHostCS.Right + DetourH; }
                    else if (DstHostCS.Corner == GLN.Ushape && cfg.data.IsVirtical && EndPosition == 3)
                    { _eX = DstHostCS.Left + SVM.ComCB.ObjW; }
                    else if (DstHostCS.Corner == GLN.RevUshape && cfg.data.IsVirtical && EndPosition == 2)
                    { _eX = DstHostCS.Right - SVM.ComCB.ObjW; }
                    else if (EndPosition == 0) //主機上側
                    { _eX = DstHostCS.Left + (DstHostCS.Width / (DstHostCS.TopCnt + 1)) * EndOrder; }
                    else if (EndPosition == 10) 
                    { _eX = DstHostCS.InLeft + (DstHostCS.InWidth / (DstHostCS.TopCnt + 1)) * EndOrder; }
                    else if (EndPosition == 1) //主機下側
                    { _eX = DstHostCS.Left + (DstHostCS.Width / (DstHostCS.UnderCnt + 1)) * EndOrder; }
                    else if (EndPosition == 11)
                    { _eX = DstHostCS.InLeft + (DstHostCS.InWidth / (DstHostCS.UnderCnt + 1)) * EndOrder; }
                    else if (EndPosition == 2) //主機左側
                    {
                        // Side ends share the X of the edge; when crowded they are shifted outward
                        // by SVM.PhyCB.W / (Size + 1), e.g. W 30 and Size 2 give 10, so Left 100
                        // becomes 90.
                        if (IsEndCrowded)
                        { _eX = DstHostCS.Left - SVM.PhyCB.W / (SVM.PhyCB.Size + 1); }
                        else
                        { _eX = DstHostCS.Left; }
                    }
                    else if (EndPosition == 12)
                    {
                        // Code 12 applies the same leftward shift to the inner left edge InLeft.
                        if (IsEndCrowded)
                        { _eX = DstHostCS.InLeft - SVM.PhyCB.W / (SVM.PhyCB.Size + 1); }
                        else
                        { _eX = DstHostCS.InLeft; }
                    }
                    else if (EndPosition == 3) //主機右側
                    {
                        // On the right edge the step is added, moving the crowded point past
                        // Right.
                        if (IsEndCrowded)
                        { _eX = DstHostCS.Right + SVM.PhyCB.W / (SVM.PhyCB.Size + 1); }
                        else
                        { _eX = DstHostCS.Right; }
                    }
                    else if (EndPosition == 13)
                    {
                        // Code 13 applies the same rightward shift to the inner right edge
                        // InRight.
                        if (IsEndCrowded)
                        { _eX = DstHostCS.InRight + SVM.PhyCB.W / (SVM.PhyCB.Size + 1); }
                        else
                        { _eX = DstHostCS.InRight; }
                    }
                    else if (EndPosition == 20 && cfg.data.IsVirtical || EndPosition == 21 && cfg.data.IsVirtical)
                    { _eX = DstHostCS.Right; }
                    else if (EndPosition == 22 && cfg.data.IsVirtical || EndPosition == 23 && cfg.data.IsVirtical)
                    { _eX = DstHostCS.Left; }
                    else if (EndPosition == 20 && !cfg.data.IsVirtical || EndPosition == 21 && !cfg.data.IsVirtical)
                    { _eX = DstHostCS.Left + SVM.PhyCB.ObjW / 2; }
                    else if (EndPosition == 22 && !cfg.data.IsVirtical || EndPosition == 23 && !cfg.data.IsVirtical)
                    { _eX = DstHostCS.Right - SVM.PhyCB.ObjW / 2; }
                    else
                    {
                        // Same error as the easy-mode branch for an unmatched EndPosition.
                        throw new ArgumentException(Resources.Err_EndPosition);
                    }
                }
            }
            return _eX;
        }
        /// <summary>
        /// Returns the X of the Si end point on DstHostCS, cached in _SieX. Unlike GeteX it has no
        /// easy-mode branch: top and bottom ends are always spread by SiEndOrder over SiWidth or
        /// InSiWidth, and crowded side ends use the SVM.SiPhyCB sizes rather than SVM.PhyCB.
        /// </summary>
        private float GetSieX()
        {
            if (SVM.IsInternalDoing)
            {
                return _SieX; //計算高度時不使用
            }
            if (_SieX < 0) {
                // The Si detour moves X only in the non-vertical layout, to DetourSiH right of
                // SiRight; the vertical case is handled in GetSieY.
                if (IsSiDetour && !cfg.data.IsVirtical)
                { _SieX = DstHostCS.SiRight + DetourSiH; } //等同SiEndPosition == 3的公式
                else if (DstHostCS.Corner == GLN.Ushape && cfg.data.IsVirtical && SiEndPosition == 3)
                { _SieX = DstHostCS.SiLeft + SVM.ComCB.ObjW; }
                else if (DstHostCS.Corner == GLN.RevUshape && cfg.data.IsVirtical && SiEndPosition == 2)
                { _SieX = DstHostCS.SiRight - SVM.ComCB.ObjW; }
                else if (SiEndPosition == 0) //主機上側
                { _SieX = DstHostCS.SiLeft + (DstHostCS.SiWidth / (DstHostCS.SiTopCnt + 1)) * SiEndOrder; }
                else if (SiEndPosition == 10)
                { _SieX = DstHostCS.InSiLeft + (DstHostCS.InSiWidth / (DstHostCS.SiTopCnt + 1)) * SiEndOrder; }
                else if (SiEndPosition == 1) //主機下側
                { _SieX = DstHostCS.SiLeft + (DstHostCS.SiWidth / (DstHostCS.SiUnderCnt + 1)) * SiEndOrder; }
                else if (SiEndPosition == 11)
                { _SieX = DstHostCS.InSiLeft + (DstHostCS.InSiWidth / (DstHostCS.SiUnderCnt + 1)) * SiEndOrder; }
                else if (SiEndPosition == 2) //主機左側
                {
                    // Crowded left ends move left by SVM.SiPhyCB.W / (Size + 1).
                    if (IsSiEndCrowded)
                    { _SieX = DstHostCS.SiLeft - SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1); }
                    else
                    { _SieX = DstHostCS.SiLeft; }
                }
                else if (SiEndPosition == 12)
                {
                    // Code 12 shifts the inner left edge InSiLeft by the same step.
                    if (IsSiEndCrowded)
                    { _SieX = DstHostCS.InSiLeft - SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1); }
                    else
                    { _SieX = DstHostCS.InSiLeft; }
                }
                else if (SiEndPosition == 3) //主機右側
                {
                    // Crowded right ends move right by the same step.
                    if (IsSiEndCrowded)
                    { _SieX = DstHostCS.SiRight + SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1); }
                    else
                    { _SieX = DstHostCS.SiRight; }
                }
                else if (SiEndPosition == 13)
                {
                    // Code 13 shifts the inner right edge InSiRight by the same step.
                    if (IsSiEndCrowded)
                    { _SieX = DstHostCS.InSiRight + SVM.SiPhyCB.W / (SVM.SiPhyCB.Size + 1); }
                    else
                    { _SieX = DstHostCS.InSiRight; }
                }
                else if (SiEndPosition == 20 && cfg.data.IsVirtical || SiEndPosition == 21 && cfg.data.IsVirtical)
                { _SieX = DstHostCS.SiRight; }
                else if (SiEndPosition == 22 && cfg.data.IsVirtical || SiEndPosition == 23 && cfg.data.IsVirtical)
                { _SieX = DstHostCS.SiLeft; }
                else if (SiEndPosition == 20 && !cfg.data.IsVirtical || SiEndPosition == 21 && !cfg.data.IsVirtical)
                { _SieX = DstHostCS.SiLeft + SVM.SiPhyCB.ObjW / 2; }
                else if (SiEndPosition == 22 && !cfg.data.IsVirtical || SiEndPosition == 23 && !cfg.data.IsVirtical)
                { _SieX = DstHostCS.SiRight - SVM.SiPhyCB.ObjW / 2; }
                else
                {
                    // Reports a bad SiEndPosition with the same Err_EndPosition text used for
                    // EndPosition.
                    throw new ArgumentException(Resources.Err_EndPosition);
                }
            }
            return _SieX;
        }
        /// <summary>
        /// Returns the Y of the end point on DstHostCS, cached in _eY; together with GeteX it gives
        /// the full end point, and both read the same EndPosition and IsEasyMode settings.
        /// </summary>
        private float GeteY()
        {
            if (SVM.IsInternalDoing)
            {
                return _eY; //計算高度時不使用
            }
            if (_eY < 0) {
                if (cfg.data.IsEasyMode)
                {
                    // In easy mode side ends (codes 2, 3) sit at the host's mid-height and codes
                    // 12, 13 at the inner mid-height, ignoring EndOrder.
                    if (EndPosition == 2 || EndPosition == 3)
                    { _eY = DstHostCS.Top + DstHostCS.Height / 2; } //等同DstHostCS.CenterY
                    else if (EndPosition == 12 || EndPosition == 13)
                    { _eY = DstHostCS.InTop + DstHostCS.InHeight / 2; }
                    else if (DstHostCS.Corner == GLN.Ushape && !cfg.data.IsVirtical && EndPosition == 0)
                    { _eY = DstHostCS.Bottom - SVM.ComCB.ObjH; }
                    else if (DstHostCS.Corner == GLN.RevUshape && !cfg.data.IsVirtical && EndPosition == 1)
                    { _eY = DstHostCS.Top + SVM.ComCB.ObjH; }
                    else if (EndPosition == 0)
                    { _eY = DstHostCS.Top; }
                    else if (EndPosition == 10)
                    { _eY = DstHostCS.InTop; }
                    else if (EndPosition == 1)
                    { _eY = DstHostCS.Bottom; }
                    else if (EndPosition == 11)
                    { _eY = DstHostCS.InBottom; }
                    else if (EndPosition == 20 && cfg.data.IsVirtical || EndPosition == 22 && cfg.data.IsVirtical)
                    { _eY = DstHostCS.Top + SVM.ComCB.ObjH / 2; } //等同SrcPosition == 0
                    else if (EndPosition == 21 && cfg.data.IsVirtical || EndPosition == 23 && cfg.data.IsVirtical)
                    { _eY = DstHostCS.Bottom - SVM.ComCB.ObjH / 2; } //等同SrcPosition == 1
                    else if (EndPosition == 20 && !cfg.data.IsVirtical || EndPosition == 22 && !cfg.data.IsVirtical)
                    { _eY = DstHostCS.Bottom; } //等同SrcPosition == 1
                    else if (EndPosition == 21 && !cfg.data.IsVirtical || EndPosition == 23 && !cfg.data.IsVirtical)
                    { _eY = DstHostCS.Top; } //等同SrcPosition == 0
                    else
                    {
                        // Unmatched easy-mode codes raise ArgumentException.
                        throw new ArgumentException(Resources.Err_EndPosition);
                    }
                }
                else
                {
                    // Outside easy mode a detour moves Y only in the vertical layout, placing the
                    // end DetourH below Bottom.
                    if (IsDetour && cfg.data.IsVirtical)
                    { _eY = DstHostCS.Bottom + DetourH; }
                    else if (DstHostCS.Corner == GLN.Ushape && !cfg.data.IsVirtical && EndPosition == 0)
                    { _eY = DstHostCS.Bottom - SVM.ComCB.ObjH; }
                    else if (DstHostCS.Corner == GLN.RevUshape && !cfg.data.IsVirtical && EndPosition == 1)
                    { _eY = DstHostCS.Top + SVM.ComCB.ObjH; }
                    else if (EndPosition == 0) //主機上側
                    {
                        // Crowded top ends are lifted by SVM.PhyCB.H / (Size + 1); the inner codes
                        // 10 and 11 below take InTop and InBottom with no crowded shift.
                        if (IsEndCrowded)
                        { _eY = DstHostCS.Top - SVM.PhyCB.H / (SVM.PhyCB.Size + 1); }
                        else
                        { _eY = DstHostCS.Top; }
                    }
                    else if (EndPosition == 10)
                    { _eY = DstHostCS.InTop; }
                    else if (EndPosition == 1) //主機下側
                    {
                        // Crowded bottom ends are pushed down by the same step.
                        if (IsEndCrowded)
                        { _eY = DstHostCS.Bottom + SVM.PhyCB.H / (SVM.PhyCB.Size + 1); }
                        else
                        { _eY = DstHostCS.Bottom; }
                    }
                    else if (EndPosition == 11)
                    { _eY = DstHostCS.InBottom; }
                    else if (EndPosition == 2) //主機左側
                    { _eY = DstHostCS.Top + (DstHostCS.Height / (DstHostCS.LeftCnt + 1)) * EndOrder; }
                    else if (EndPosition == 12)
                    { _eY = DstHostCS.InTop + (DstHostCS.InHeight / (DstHostCS.LeftCnt + 1)) * EndOrder; }
                    else if (EndPosition == 3) //主機右側
                    { _eY = DstHostCS.Top + (DstHostCS.Height / (DstHostCS.RightCnt + 1)) * EndOrder; }
                    else if (EndPosition == 13)
                    { _eY = DstHostCS.InTop + (DstHostCS.InHeight / (DstHostCS.RightCnt + 1)) * EndOrder; }
                    else if (EndPosition == 20 && cfg.data.IsVirtical || EndPosition == 22 && cfg.data.IsVirtical)
                    { _eY = DstHostCS.Top + SVM.ComCB.ObjH / 2; } //等同SrcPosition == 0
                    else if (EndPosition == 21 && cfg.data.IsVirtical || EndPosition == 23 && cfg.data.IsVirtical)
                    { _eY = DstHostCS.Bottom - SVM.ComCB.ObjH / 2; } //等同SrcPosition == 1
                    else if (EndPosition == 20 && !cfg.data.IsVirtical || EndPosition == 22 && !cfg.data.IsVirtical)
                    { _eY = DstHostCS.Bottom; } //等同SrcPosition == 1
                    else if (EndPosition == 21 && !cfg.data.IsVirtical || EndPosition == 23 && !cfg.data.IsVirtical)
                    { _eY = DstHostCS.Top; } //等同SrcPosition == 0
                    else
                    {
                        // Unmatched codes raise ArgumentException.
                        throw new ArgumentException(Resources.Err_EndPosition);
                    }
                }
            }
            return _eY;
        }
        /// <summary>
        /// Returns the Y of the Si end point on DstHostCS, cached in _SieY; it follows the same
        /// branch order as GetSibY but reads SiEndPosition, SiEndOrder and the destination host.
        /// </summary>
        private float GetSieY()
        {
            if (SVM.IsInternalDoing)
            {
                return _SieY; //計算高度時不使用
            }
            if (_SieY < 0) {
                // In the vertical layout the Si detour puts the end DetourSiH below SiBottom,
                // ahead of every position rule.
                if (IsSiDetour && cfg.data.IsVirtical)
                { _SieY = DstHostCS.SiBottom + DetourSiH; } //等同SiEndPosition == 1的公式
                else if (DstHostCS.Corner == GLN.Ushape && !cfg.data.IsVirtical && SiEndPosition == 0)
                { _SieY = DstHostCS.SiBottom - SVM.ComCB.ObjH; }
                else if (DstHostCS.Corner == GLN.RevUshape && !cfg.data.IsVirtical && SiEndPosition == 1)
                { _SieY = DstHostCS.SiTop + SVM.ComCB.ObjH; }
                else if (SiEndPosition == 0) //主機上側
                {
                    // Crowded top ends are lifted by SVM.SiPhyCB.H / (Size + 1); codes 10 and 11
                    // use InSiTop and InSiBottom with no crowded shift.
                    if (IsSiEndCrowded)
                    { _SieY = DstHostCS.SiTop - SVM.SiPhyCB.H / (SVM.SiPhyCB.Size + 1); }
                    else
                    { _SieY = DstHostCS.SiTop; }
                }
                else if (SiEndPosition == 10)
                { _SieY = DstHostCS.InSiTop; }
                else if (SiEndPosition == 1) //主機下側
                {
                    // Crowded bottom ends are pushed down by the same step.
                    if (IsSiEndCrowded)
                    { _SieY = DstHostCS.SiBottom + SVM.SiPhyCB.H / (SVM.SiPhyCB.Size + 1); }
                    else
                    { _SieY = DstHostCS.SiBottom; }
                }
                else if (SiEndPosition == 11)
                { _SieY = DstHostCS.InSiBottom; }
                else if (SiEndPosition == 2) //主機左側
                { _SieY = DstHostCS.SiTop + (DstHostCS.SiHeight / (DstHostCS.SiLeftCnt + 1)) * SiEndOrder; }
                else if (SiEndPosition == 12)
                { _SieY = DstHostCS.InSiTop + (DstHostCS.InSiHeight / (DstHostCS.SiLeftCnt + 1)) * SiEndOrder; }
                else if (SiEndPosition == 3) //主機右側
                { _SieY = DstHostCS.SiTop + (DstHostCS.SiHeight / (DstHostCS.SiRightCnt + 1)) * SiEndOrder; }
                else if (SiEndPosition == 13)
                { _SieY = DstHostCS.InSiTop + (DstHostCS.InSiHeight / (DstHostCS.SiRightCnt + 1)) * SiEndOrder; }
                else if (SiEndPosition == 20 && cfg.data.IsVirtical || SiEndPosition == 22 && cfg.data.IsVirtical)
                { _SieY = DstHostCS.SiTop + SVM.ComCB.ObjH / 2; } //等同SrcPosition == 0
                else if (SiEndPosition == 21 && cfg.data.IsVirtical || SiEndPosition == 23 && cfg.data.IsVirtical)
                { _SieY = DstHostCS.SiBottom - SVM.ComCB.ObjH / 2; } //等同SrcPosition == 1
                else if (SiEndPosition == 20 && !cfg.data.IsVirtical || SiEndPosition == 22 && !cfg.data.IsVirtical)
                { _SieY = DstHostCS.SiBottom; } //等同SrcPosition == 1
                else if (SiEndPosition == 21 && !cfg.data.IsVirtical || SiEndPosition == 23 && !cfg.data.IsVirtical)
                { _SieY = DstHostCS.SiTop; } //等同SrcPosition == 0
                else
                {
                    // Unmatched codes raise ArgumentException.
                    throw new ArgumentException(Resources.Err_EndPosition);
                }
            }
            return _SieY;
        }

        /// <summary>
        /// Sets the flag here and assigns the pair's _IsShownChannel field directly, so no setter
        /// logic on the pair runs and nothing is written back to this line.
        /// </summary>
        private void SetIsShownChannel(bool value)
        {
            _IsShownChannel = value;
            // Without a pair only this line changes.
            if (PairPortDL != null)
                PairPortDL._IsShownChannel = value;
        }

        /// <summary>
        /// 回傳互聯的Channel數
        /// </summary> 
        private string GetChannel()
        {
            // Channel values of zero or below, including the -1 used for an unnumbered channel,
            // read back as an empty string.
            return _Channel > 0 ? _Channel.ToString() : "";
        }
        /// <summary>
        /// Sets the channel from text and tells three cases apart: during SVM.IsInternalDoing the
        /// parsed value is stored with no further effect; when value.Null() is true the channel
        /// resets to -1; otherwise only a positive number replaces it. After that the stored value
        /// is copied either to the L1 lines or to PairPortDL.
        /// </summary>
        private void SetChannel(string value)
        {
            #region External
            if (SVM.IsInternalDoing)
            {
                //===== 來自[更新資料庫]
                _Channel = value.ParseEx(-1);
                // This early return skips both the L1 copy and the pair copy below.
                return;
            }
            if (value.Null())
            {
                //===== 來自[新增物件]
                _Channel = -1; //所有沒有編號的通道欄位都要設定-1
            }
            else
            {
                // ParseEx gets -1 as its fallback; a result of 0 or below leaves _Channel as it
                // was, while the L1 or pair copy below still runs with that unchanged value.
                int b = value.ParseEx(-1);
                if (b > 0)
                {
                    //===== 來自[文件編輯]
                    _Channel = b;
                }
            }
            // If either end host is an L1 device, the number goes to every line returned by
            // GetL1Lines instead of to PairPortDL.
            if (SrcHostCS.IsL1Device || DstHostCS.IsL1Device)
            {
                GetL1Lines(null, null).ForEach(c =>
                {
                    c._Channel = _Channel;
                });
                return; //因為在GetL1Lines就會修改到了，所以這裡要結束
            }
            #endregion
            #region PairChannel
            if (PairPortDL != null)
            {
                // Keeps the paired line on the same channel number by writing its field directly.
                PairPortDL._Channel = _Channel;
            }
            #endregion
        }

        /// <summary>
        /// 取得與本連線同通道的連線 (包含堆疊主機)
        /// </summary>
        private List<ItemsPortDL> GetChannelPortDLs()
        {
            // A ChannelNumber below 1 means no channel, so an empty list is returned.
            if (ChannelNumber < 1)
            {
                return new List<ItemsPortDL>();
            }
            // COM.SetStackID(false) is called before any StackID is read below.
            COM.SetStackID(false);
            // First pass: every line in MDB.DB.PortDL with the same ChannelNumber that has this
            // line's source host at either end; this line itself matches if it is in that
            // collection.
            List<ItemsPortDL> channelDLs = MDB.DB.PortDL.Where(c => c.ChannelNumber == ChannelNumber && (c.SrcHostCS == SrcHostCS || c.DstHostCS == SrcHostCS)).ToList();
            // A StackID of 0 or more marks a stacked host; lines on every other host of the same
            // stack are added. Nothing removes repeats, so one line touching two gathered hosts
            // appears more than once.
            if (SrcHostCS.StackID >= 0)
            {
                foreach (ItemsHostDL host in MDB.DB.HostDL.Where(c => c.StackID == SrcHostCS.StackID && SrcHostCS != c))
                {
                    channelDLs.AddRange(MDB.DB.PortDL.Where(c => c.ChannelNumber == ChannelNumber && (c.SrcHostCS == host || c.DstHostCS == host)).ToList());
                }
            }
            // This pass adds lines on the destination host's stack siblings, excluding the
            // destination host itself.
            if (DstHostCS.StackID >= 0)
            {
                foreach (ItemsHostDL host in MDB.DB.HostDL.Where(c => c.StackID == DstHostCS.StackID && DstHostCS != c))
                {
                    channelDLs.AddRange(MDB.DB.PortDL.Where(c => c.ChannelNumber == ChannelNumber && (c.SrcHostCS == host || c.DstHostCS == host)).ToList());
                }
            }
            return channelDLs;
        }

        /// <summary>
        /// Sets the flag here and writes the pair's _IsSummarized field directly, like
        /// SetIsShownChannel.
        /// </summary>
        private void SetIsSummarized(bool value)
        {
            _IsSummarized = value;
            if (PairPortDL != null)
            { PairPortDL._IsSummarized = value; }
        }

        /// <summary>
        /// Midpoint of Left and Right, cached in _CenterX under the negative sentinel; e.g. Left
        /// 100 and Right 300 give 200. Unlike the position getters it does not check
        /// SVM.IsInternalDoing.
        /// </summary>
        private float GetCenterX()
        {
            if (_CenterX < 0)
            { _CenterX = (Left + Right) / 2; }
            return _CenterX;
        }
        /// <summary>
        /// Same midpoint rule for SiLeft and SiRight, cached in _SiCenterX.
        /// </summary>
        private float GetSiCenterX()
        {
            if (_SiCenterX < 0)
            { _SiCenterX = (SiLeft + SiRight) / 2; }
            return _SiCenterX;
        }
        /// <summary>
        /// Vertical midpoint of Top and Under, cached in _CenterY; e.g. Top 40 and Under 120 give
        /// 80.
        /// </summary>
        private float GetCenterY()
        {
            if (_CenterY < 0)
            { _CenterY = (Top + Under) / 2; }
            return _CenterY;
        }
        /// <summary>
        /// Same rule for SiTop and SiUnder, cached in _SiCenterY.
        /// </summary>
        private float GetSiCenterY()
        {
            if (_SiCenterY < 0)
            { _SiCenterY = (SiTop + SiUnder) / 2; }
            return _SiCenterY;
        }

        /// <summary>
        /// 回傳兩端設備名稱
        /// </summary>
        /// <returns></returns>
        private string GetSrcHostName()
        {
            // The linked host object takes precedence; the stored _SrcHostName is used only while
            // SrcHostCS is null.
            if (SrcHostCS != null)
            {
                return SrcHostCS.HostName;
            }
            else
            {
                return _SrcHostName;
            }
        }
        /// <summary>
        /// 回傳兩端設備名稱
        /// </summary>
        /// <returns></returns>
        private string GetDstHostName()
        {
            // Same fallback for the destination: DstHostCS.HostName if linked, otherwise
            // _DstHostName.
            if (DstHostCS != null)
            {
                return DstHostCS.HostName;
            }
            else
            {
                return _DstHostName;
            }
        }
        /// <summary>
        /// 回傳兩端端口名稱
        /// </summary>
        /// <returns></returns>
        private string GetSrcPortName()
        {
            // The linked port object takes precedence; _SrcPortName is used only while SrcPortCS
            // is null.
            if (SrcPortCS != null)
            {
                return SrcPortCS.PortName;
            }
            else
            {
                return _SrcPortName;
            }
        }

        /// <summary>
        /// 回傳兩端端口名稱
        /// </summary>
        /// <returns></returns>
        private string GetDstPortName()
        {
            // Same fallback for the destination port: DstPortCS.PortName if linked, otherwise
            // _DstPortName.
            if (DstPortCS != null)
            {
                return DstPortCS.PortName;
            }
            else
            {
                return _DstPortName;
            }
        }
    }
}
