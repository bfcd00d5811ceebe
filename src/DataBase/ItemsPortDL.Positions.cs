/*
 * Chooses and caches side codes for the two ends of a connection line from where its source and
 * destination hosts sit. It does this once on the Si bounds (SiTop, SiLeft and so on) and once on
 * the plain bounds, and copies each result to the paired record with begin and end swapped. A -1
 * in a cached field means it is not yet computed, so a getter does the work on its first call and
 * then returns the stored codes until a field is set back to -1. The port setters rename or rebind
 * ports on the host. The line-type and speed setters accept only values found in the cable table,
 * and like the port setters they keep PairPortDL in step. The detour-order getters number every
 * detouring line of one source host in a single pass.
 */
using CommonClass;
using System;
using System.Linq;

namespace NetworkDesignAutomation.DataBase
{
    public partial class ItemsPortDL : BsItemsLine
    {
        /// <summary>
        /// Returns the begin code for type 1 and the end code for type 2, and throws
        /// ArgumentException for any other type. It first fills the cache if needed, so even a bad
        /// type still runs the calculation. The branches pick a code pair in three stages: a
        /// source-side U-shape test, then a destination-side U-shape test, then a fallback based on
        /// plain relative position.
        /// </summary>
        int GetSiPosition(int type)
        {
            // A -1 in either field starts the calculation, so resetting just one of the two is
            // enough to have both chosen again.
            if (_SiBeginPosition == -1 || _SiEndPosition == -1)
            {
                // The orientation comes from the shared configuration, so the same two hosts get
                // different codes in a vertical and a horizontal layout. The horizontal branch
                // further down has the same three stages with the axes exchanged.
                if (Property.cfg.data.IsVirtical)
                {
                    // A detouring line gets code 1 at both ends and skips every geometry check.
                    if (IsSiDetour)
                    {
                        _SiBeginPosition = 1;
                        _SiEndPosition = 1;
                    }
                    else
                    {
                        // isPlaced is set as soon as a U-shape stage's span test passes, which
                        // keeps the later stages from running and overwriting that stage's codes.
                        bool isPlaced = false;

                        // Source-side stage. The destination must not be U-shaped, and the source
                        // must either have a Ushape corner and a smaller SiLeft or have a
                        // RevUshape corner and a larger SiRight.
                        if ((SrcHostCS.Corner == Common.GLN.Ushape && !DstHostCS.IsUshape && SrcHostCS.SiLeft < DstHostCS.SiLeft) || (SrcHostCS.Corner == Common.GLN.RevUshape && !DstHostCS.IsUshape && SrcHostCS.SiRight > DstHostCS.SiRight))
                        {
                            // The vertical spans must overlap, edges included. For example, source
                            // 100..300 and destination 300..400 count, because SiBottom 300 >=
                            // SiTop 300.
                            if (SrcHostCS.SiTop <= DstHostCS.SiBottom && SrcHostCS.SiBottom >= DstHostCS.SiTop)
                            {
                                isPlaced = true;
                                // From here on the edges are compared after truncation to int, so
                                // a difference inside one unit does not make one host stick out
                                // past the other. This first case is a source span that strictly
                                // encloses the destination span, e.g. source 100..500 around
                                // destination 200..300.
                                if ((int)SrcHostCS.SiTop < (int)DstHostCS.SiTop && (int)SrcHostCS.SiBottom > (int)DstHostCS.SiBottom)
                                {
                                    // In the enclosing case, UshapeConnectID read through ParseEx
                                    // with -1 picks the pair: begin 11 and end 1 when it yields 2,
                                    // otherwise begin 10 and end 0.
                                    if (UshapeConnectID.ParseEx(-1) == 2)
                                    {
                                        _SiBeginPosition = 11;
                                        _SiEndPosition = 1;
                                    }
                                    else
                                    {
                                        _SiBeginPosition = 10;
                                        _SiEndPosition = 0;
                                    }
                                }
                                else if ((int)DstHostCS.SiTop <= (int)SrcHostCS.SiTop && (int)SrcHostCS.SiTop <= (int)DstHostCS.SiBottom)
                                {
                                    // Reached when the source's SiTop lies inside the destination
                                    // span, e.g. source 250..500 against destination 200..300. A
                                    // Ushape source gives 20/2 and a RevUshape source gives 22/3.
                                    if (SrcHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _SiBeginPosition = 20;
                                        _SiEndPosition = 2;
                                    }
                                    else
                                    {
                                        _SiBeginPosition = 22;
                                        _SiEndPosition = 3;
                                    }
                                }
                                else if ((int)DstHostCS.SiTop <= (int)SrcHostCS.SiBottom && (int)SrcHostCS.SiBottom <= (int)DstHostCS.SiBottom)
                                {
                                    // Reached when only the source's SiBottom lies inside the
                                    // destination span, e.g. source 100..250 against destination
                                    // 200..300. Ushape gives 21/2 and RevUshape gives 23/3.
                                    if (SrcHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _SiBeginPosition = 21;
                                        _SiEndPosition = 2;
                                    }
                                    else
                                    {
                                        _SiBeginPosition = 23;
                                        _SiEndPosition = 3;
                                    }
                                }
                            }
                        }

                        // Destination-side stage, tried only when the source stage did not claim
                        // the line. It uses the same corner and side tests with source and
                        // destination exchanged.
                        if (!isPlaced && ((DstHostCS.Corner == Common.GLN.Ushape && !SrcHostCS.IsUshape && DstHostCS.SiLeft < SrcHostCS.SiLeft) || (DstHostCS.Corner == Common.GLN.RevUshape && !SrcHostCS.IsUshape && DstHostCS.SiRight > SrcHostCS.SiRight)))
                        {
                            // This test asks that the destination span contain the source span,
                            // e.g. destination 100..500 holding source 200..300, rather than
                            // merely overlap it.
                            if (DstHostCS.SiTop <= SrcHostCS.SiTop && DstHostCS.SiBottom >= SrcHostCS.SiBottom)
                            {
                                isPlaced = true;
                                // Enclosing case from the destination side. ParseEx yielding 2
                                // gives end 11 with begin 0, otherwise end 10 with begin 1. The
                                // begin codes are the reverse of those in the source-side
                                // enclosing case.
                                if ((int)DstHostCS.SiTop < (int)SrcHostCS.SiTop && (int)DstHostCS.SiBottom > (int)SrcHostCS.SiBottom)
                                {
                                    if (UshapeConnectID.ParseEx(-1) == 2)
                                    {
                                        _SiEndPosition = 11;
                                        _SiBeginPosition = 0;
                                    }
                                    else
                                    {
                                        _SiEndPosition = 10;
                                        _SiBeginPosition = 1;
                                    }
                                }
                                else if ((int)SrcHostCS.SiTop <= (int)DstHostCS.SiTop && (int)DstHostCS.SiTop <= (int)SrcHostCS.SiBottom)
                                {
                                    // Because the stage requires containment, this branch is
                                    // reached only when the truncated tops are equal, e.g. both at
                                    // 200. A Ushape destination gives end 20 and begin 2, and a
                                    // RevUshape destination gives end 22 and begin 3.
                                    if (DstHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _SiEndPosition = 20;
                                        _SiBeginPosition = 2;
                                    }
                                    else
                                    {
                                        _SiEndPosition = 22;
                                        _SiBeginPosition = 3;
                                    }
                                }
                                else if ((int)SrcHostCS.SiTop <= (int)DstHostCS.SiBottom && (int)DstHostCS.SiBottom <= (int)SrcHostCS.SiBottom)
                                {
                                    // Reached when the truncated bottoms are equal and the tops
                                    // are not. Ushape gives end 21 and begin 2, and RevUshape
                                    // gives end 23 and begin 3.
                                    if (DstHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _SiEndPosition = 21;
                                        _SiBeginPosition = 2;
                                    }
                                    else
                                    {
                                        _SiEndPosition = 23;
                                        _SiBeginPosition = 3;
                                    }
                                }
                            }
                        }

                        // Fallback for lines neither U-shape stage claimed, chosen from the plain
                        // relative position of the two spans.
                        if (!isPlaced)
                        {
                            // A source span that starts past the destination's SiBottom gives
                            // begin 0 and end 1. A source that ends before the destination's SiTop
                            // gives the reverse.
                            if (SrcHostCS.SiTop > DstHostCS.SiBottom)
                            {
                                _SiEndPosition = 1;
                                _SiBeginPosition = 0;
                            }
                            else if (SrcHostCS.SiBottom < DstHostCS.SiTop)
                            {
                                _SiEndPosition = 0;
                                _SiBeginPosition = 1;
                            }
                            else if (SrcHostCS.SiLeft > DstHostCS.SiRight)
                            {
                                // The spans overlap and the source lies to the right. A RevUshape
                                // source facing a Ushape destination gets 22/20, and any other
                                // pair gets 2/3.
                                if (SrcHostCS.Corner == Common.GLN.RevUshape && DstHostCS.Corner == Common.GLN.Ushape)
                                {
                                    _SiBeginPosition = 22;
                                    _SiEndPosition = 20;
                                }
                                else
                                {
                                    _SiBeginPosition = 2;
                                    _SiEndPosition = 3;
                                }
                            }
                            else if (SrcHostCS.Corner == Common.GLN.Ushape && DstHostCS.Corner == Common.GLN.RevUshape)
                            {
                                // Last case: the spans overlap and the source does not lie to the
                                // right. A Ushape source with a RevUshape destination gets 20/22,
                                // and anything else gets 3/2, the mirror of the branch above.
                                _SiBeginPosition = 20;
                                _SiEndPosition = 22;
                            }
                            else
                            {
                                _SiBeginPosition = 3;
                                _SiEndPosition = 2;
                            }
                        }
                    }
                }
                else
                {
                    // In the horizontal layout a detouring line gets code 3 at both ends.
                    if (IsSiDetour)
                    {
                        _SiEndPosition = 3;
                        _SiBeginPosition = 3;
                    }
                    else
                    {
                        bool isPlaced = false;

                        // Horizontal source-side stage against a destination that is not U-shaped.
                        // A Ushape source needs a larger SiBottom, and a RevUshape source needs a
                        // smaller SiTop.
                        if ((SrcHostCS.Corner == Common.GLN.Ushape && !DstHostCS.IsUshape && SrcHostCS.SiBottom > DstHostCS.SiBottom) || (SrcHostCS.Corner == Common.GLN.RevUshape && !DstHostCS.IsUshape && SrcHostCS.SiTop < DstHostCS.SiTop))
                        {
                            // Here the horizontal spans SiLeft..SiRight must overlap, edges
                            // included.
                            if (SrcHostCS.SiLeft <= DstHostCS.SiRight && SrcHostCS.SiRight >= DstHostCS.SiLeft)
                            {
                                isPlaced = true;
                                if ((int)SrcHostCS.SiLeft < (int)DstHostCS.SiLeft && (int)SrcHostCS.SiRight > (int)DstHostCS.SiRight)
                                {
                                    // Source enclosing the destination horizontally gives 13/3
                                    // when ParseEx on UshapeConnectID yields 2, and 12/2
                                    // otherwise.
                                    if (UshapeConnectID.ParseEx(-1) == 2)
                                    {
                                        _SiBeginPosition = 13;
                                        _SiEndPosition = 3;
                                    }
                                    else
                                    {
                                        _SiBeginPosition = 12;
                                        _SiEndPosition = 2;
                                    }
                                }
                                else if ((int)DstHostCS.SiLeft <= (int)SrcHostCS.SiLeft && (int)SrcHostCS.SiLeft <= (int)DstHostCS.SiRight)
                                {
                                    // The source's SiLeft lies inside the destination span. Ushape
                                    // gives 21/1 and RevUshape gives 20/0.
                                    if (SrcHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _SiBeginPosition = 21;
                                        _SiEndPosition = 1;
                                    }
                                    else
                                    {
                                        _SiBeginPosition = 20;
                                        _SiEndPosition = 0;
                                    }
                                }
                                else if ((int)DstHostCS.SiLeft <= (int)SrcHostCS.SiRight && (int)SrcHostCS.SiRight <= (int)DstHostCS.SiRight)
                                {
                                    // The source's SiRight lies inside the destination span.
                                    // Ushape gives 23/1 and RevUshape gives 22/0.
                                    if (SrcHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _SiBeginPosition = 23;
                                        _SiEndPosition = 1;
                                    }
                                    else
                                    {
                                        _SiBeginPosition = 22;
                                        _SiEndPosition = 0;
                                    }
                                }
                            }
                        }

                        // Horizontal destination-side stage, tried only when the source stage did
                        // not claim the line.
                        if (!isPlaced && ((DstHostCS.Corner == Common.GLN.Ushape && !SrcHostCS.IsUshape && DstHostCS.SiBottom > SrcHostCS.SiBottom) || (DstHostCS.Corner == Common.GLN.RevUshape && !SrcHostCS.IsUshape && DstHostCS.SiTop < SrcHostCS.SiTop)))
                        {
                            // Unlike the vertical destination stage, this is an overlap test, so
                            // partial overlaps reach the two edge branches below.
                            if (DstHostCS.SiLeft <= SrcHostCS.SiRight && DstHostCS.SiRight >= SrcHostCS.SiLeft)
                            {
                                isPlaced = true;
                                if ((int)DstHostCS.SiLeft < (int)SrcHostCS.SiLeft && (int)DstHostCS.SiRight > (int)SrcHostCS.SiRight)
                                {
                                    // Destination enclosing the source gives begin 3 and end 13
                                    // when ParseEx yields 2, otherwise begin 2 and end 12.
                                    if (UshapeConnectID.ParseEx(-1) == 2)
                                    {
                                        _SiBeginPosition = 3;
                                        _SiEndPosition = 13;
                                    }
                                    else
                                    {
                                        _SiBeginPosition = 2;
                                        _SiEndPosition = 12;
                                    }
                                }
                                else if ((int)SrcHostCS.SiLeft <= (int)DstHostCS.SiLeft && (int)DstHostCS.SiLeft <= (int)SrcHostCS.SiRight)
                                {
                                    // The destination's SiLeft lies inside the source span. Ushape
                                    // gives end 21 with begin 1, and RevUshape gives end 20 with
                                    // begin 0.
                                    if (DstHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _SiEndPosition = 21;
                                        _SiBeginPosition = 1;
                                    }
                                    else
                                    {
                                        _SiEndPosition = 20;
                                        _SiBeginPosition = 0;
                                    }
                                }
                                else if ((int)SrcHostCS.SiLeft <= (int)DstHostCS.SiRight && (int)DstHostCS.SiRight <= (int)SrcHostCS.SiRight)
                                {
                                    // The destination's SiRight lies inside the source span.
                                    // Ushape gives end 23 with begin 1, and RevUshape gives end 22
                                    // with begin 0.
                                    if (DstHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _SiEndPosition = 23;
                                        _SiBeginPosition = 1;
                                    }
                                    else
                                    {
                                        _SiEndPosition = 22;
                                        _SiBeginPosition = 0;
                                    }
                                }
                            }
                        }

                        // The horizontal fallback tests horizontal separation first. A source
                        // right of the destination gives begin 2 and end 3, and a source left of
                        // it gives begin 3 and end 2.
                        if (!isPlaced)
                        {
                            if (SrcHostCS.SiLeft > DstHostCS.SiRight)
                            {
                                _SiEndPosition = 3;
                                _SiBeginPosition = 2;
                            }
                            else if (SrcHostCS.SiRight < DstHostCS.SiLeft)
                            {
                                _SiEndPosition = 2;
                                _SiBeginPosition = 3;
                            }
                            else if (SrcHostCS.SiTop > DstHostCS.SiBottom)
                            {
                                // The spans overlap horizontally and the source starts past the
                                // destination's SiBottom. A Ushape source with a RevUshape
                                // destination gets begin 21 and end 20, and anything else gets
                                // begin 0 and end 1.
                                if (SrcHostCS.Corner == Common.GLN.Ushape && DstHostCS.Corner == Common.GLN.RevUshape)
                                {
                                    _SiEndPosition = 20;
                                    _SiBeginPosition = 21;
                                }
                                else
                                {
                                    _SiEndPosition = 1;
                                    _SiBeginPosition = 0;
                                }
                            }
                            else if (SrcHostCS.Corner == Common.GLN.RevUshape && DstHostCS.Corner == Common.GLN.Ushape)
                            {
                                // The remaining overlap case with a RevUshape source and a Ushape
                                // destination gives begin 20 and end 21. Any other pair falls to
                                // begin 1 and end 0.
                                _SiEndPosition = 21;
                                _SiBeginPosition = 20;
                            }
                            else
                            {
                                _SiEndPosition = 0;
                                _SiBeginPosition = 1;
                            }
                        }
                    }
                }

                // The paired record holds the same line in the opposite direction, so it receives
                // the codes crosswise: its end is this line's begin, and its begin is this line's
                // end.
                if (PairPortDL != null)
                {
                    PairPortDL._SiEndPosition = _SiBeginPosition;
                    PairPortDL._SiBeginPosition = _SiEndPosition;
                }
            }
            // The selector is checked only after the cache has been filled.
            if (type == 1)
                return _SiBeginPosition;
            if (type == 2)
                return _SiEndPosition;
            throw new ArgumentException();
        }

        /// <summary>
        /// Repeats GetSiPosition branch for branch on the plain bounds (Top, Left, Bottom, Right)
        /// and IsDetour, caching in _BeginPosition and _EndPosition. Each case picks the same codes
        /// as there, so editing a case in only one of the two methods makes the plain and Si views
        /// disagree.
        /// </summary>
        int GetPosition(int type)
        {
            // These fields are separate from the Si pair, so the plain and Si codes are cached and
            // reset independently.
            if (_BeginPosition == -1 || _EndPosition == -1)
            {
                if (Property.cfg.data.IsVirtical)
                {
                    if (IsDetour)
                    {
                        _BeginPosition = 1;
                        _EndPosition = 1;
                    }
                    else
                    {
                        bool isPlaced = false;

                        // Example: a Ushape source with Left 50 beside a destination that is not
                        // U-shaped with Left 200 passes the side test, since 50 < 200.
                        if ((SrcHostCS.Corner == Common.GLN.Ushape && !DstHostCS.IsUshape && SrcHostCS.Left < DstHostCS.Left) || (SrcHostCS.Corner == Common.GLN.RevUshape && !DstHostCS.IsUshape && SrcHostCS.Right > DstHostCS.Right))
                        {
                            if (SrcHostCS.Top <= DstHostCS.Bottom && SrcHostCS.Bottom >= DstHostCS.Top)
                            {
                                isPlaced = true;
                                // Continuing the example: source Top 0, Bottom 600 and destination
                                // Top 100, Bottom 400 overlap, and after truncation the source
                                // strictly encloses the destination, so this first case applies.
                                if ((int)SrcHostCS.Top < (int)DstHostCS.Top && (int)SrcHostCS.Bottom > (int)DstHostCS.Bottom)
                                {
                                    if (UshapeConnectID.ParseEx(-1) == 2)
                                    {
                                        _BeginPosition = 11;
                                        _EndPosition = 1;
                                    }
                                    else
                                    {
                                        _BeginPosition = 10;
                                        _EndPosition = 0;
                                    }
                                }
                                else if ((int)DstHostCS.Top <= (int)SrcHostCS.Top && (int)SrcHostCS.Top <= (int)DstHostCS.Bottom)
                                {
                                    if (SrcHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _BeginPosition = 20;
                                        _EndPosition = 2;
                                    }
                                    else
                                    {
                                        _BeginPosition = 22;
                                        _EndPosition = 3;
                                    }
                                }
                                else if ((int)DstHostCS.Top <= (int)SrcHostCS.Bottom && (int)SrcHostCS.Bottom <= (int)DstHostCS.Bottom)
                                {
                                    if (SrcHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _BeginPosition = 21;
                                        _EndPosition = 2;
                                    }
                                    else
                                    {
                                        _BeginPosition = 23;
                                        _EndPosition = 3;
                                    }
                                }
                            }
                        }

                        // Example: a RevUshape destination with Right 900 beside a source that is
                        // not U-shaped with Right 700 passes the side test. It is placed only if
                        // its Top..Bottom contains the source's.
                        if (!isPlaced && ((DstHostCS.Corner == Common.GLN.Ushape && !SrcHostCS.IsUshape && DstHostCS.Left < SrcHostCS.Left) || (DstHostCS.Corner == Common.GLN.RevUshape && !SrcHostCS.IsUshape && DstHostCS.Right > SrcHostCS.Right)))
                        {
                            if (DstHostCS.Top <= SrcHostCS.Top && DstHostCS.Bottom >= SrcHostCS.Bottom)
                            {
                                isPlaced = true;
                                // Example: destination 0..800 around source 200..300 is the strict
                                // case. Destination 200..800 with source 200..300 shares a top and
                                // goes to the next branch.
                                if ((int)DstHostCS.Top < (int)SrcHostCS.Top && (int)DstHostCS.Bottom > (int)SrcHostCS.Bottom)
                                {
                                    if (UshapeConnectID.ParseEx(-1) == 2)
                                    {
                                        _EndPosition = 11;
                                        _BeginPosition = 0;
                                    }
                                    else
                                    {
                                        _EndPosition = 10;
                                        _BeginPosition = 1;
                                    }
                                }
                                else if ((int)SrcHostCS.Top <= (int)DstHostCS.Top && (int)DstHostCS.Top <= (int)SrcHostCS.Bottom)
                                {
                                    if (DstHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _EndPosition = 20;
                                        _BeginPosition = 2;
                                    }
                                    else
                                    {
                                        _EndPosition = 22;
                                        _BeginPosition = 3;
                                    }
                                }
                                else if ((int)SrcHostCS.Top <= (int)DstHostCS.Bottom && (int)DstHostCS.Bottom <= (int)SrcHostCS.Bottom)
                                {
                                    if (DstHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _EndPosition = 21;
                                        _BeginPosition = 2;
                                    }
                                    else
                                    {
                                        _EndPosition = 23;
                                        _BeginPosition = 3;
                                    }
                                }
                            }
                        }

                        // Fallback example: source Top 500 with destination Bottom 300 gives begin
                        // 0 and end 1. Source Bottom 100 with destination Top 300 gives begin 1
                        // and end 0.
                        if (!isPlaced)
                        {
                            if (SrcHostCS.Top > DstHostCS.Bottom)
                            {
                                _EndPosition = 1;
                                _BeginPosition = 0;
                            }
                            else if (SrcHostCS.Bottom < DstHostCS.Top)
                            {
                                _EndPosition = 0;
                                _BeginPosition = 1;
                            }
                            else if (SrcHostCS.Left > DstHostCS.Right)
                            {
                                // Example: overlapping spans with source Left 800 past destination
                                // Right 600. RevUshape/Ushape corners give 22/20, and other
                                // corners give 2/3.
                                if (SrcHostCS.Corner == Common.GLN.RevUshape && DstHostCS.Corner == Common.GLN.Ushape)
                                {
                                    _BeginPosition = 22;
                                    _EndPosition = 20;
                                }
                                else
                                {
                                    _BeginPosition = 2;
                                    _EndPosition = 3;
                                }
                            }
                            else if (SrcHostCS.Corner == Common.GLN.Ushape && DstHostCS.Corner == Common.GLN.RevUshape)
                            {
                                _BeginPosition = 20;
                                _EndPosition = 22;
                            }
                            else
                            {
                                _BeginPosition = 3;
                                _EndPosition = 2;
                            }
                        }
                    }
                }
                else
                {
                    if (IsDetour)
                    {
                        _EndPosition = 3;
                        _BeginPosition = 3;
                    }
                    else
                    {
                        bool isPlaced = false;

                        // Example: a Ushape source with Bottom 700 passes against a destination
                        // that is not U-shaped with Bottom 500. A RevUshape source would instead
                        // need a Top smaller than the destination's.
                        if ((SrcHostCS.Corner == Common.GLN.Ushape && !DstHostCS.IsUshape && SrcHostCS.Bottom > DstHostCS.Bottom) || (SrcHostCS.Corner == Common.GLN.RevUshape && !DstHostCS.IsUshape && SrcHostCS.Top < DstHostCS.Top))
                        {
                            if (SrcHostCS.Left <= DstHostCS.Right && SrcHostCS.Right >= DstHostCS.Left)
                            {
                                isPlaced = true;
                                // Example: source Left 0..Right 900 around destination 200..400 is
                                // the enclosing case, giving 13/3 or 12/2 depending on ParseEx.
                                if ((int)SrcHostCS.Left < (int)DstHostCS.Left && (int)SrcHostCS.Right > (int)DstHostCS.Right)
                                {
                                    if (UshapeConnectID.ParseEx(-1) == 2)
                                    {
                                        _BeginPosition = 13;
                                        _EndPosition = 3;
                                    }
                                    else
                                    {
                                        _BeginPosition = 12;
                                        _EndPosition = 2;
                                    }
                                }
                                else if ((int)DstHostCS.Left <= (int)SrcHostCS.Left && (int)SrcHostCS.Left <= (int)DstHostCS.Right)
                                {
                                    if (SrcHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _BeginPosition = 21;
                                        _EndPosition = 1;
                                    }
                                    else
                                    {
                                        _BeginPosition = 20;
                                        _EndPosition = 0;
                                    }
                                }
                                else if ((int)DstHostCS.Left <= (int)SrcHostCS.Right && (int)SrcHostCS.Right <= (int)DstHostCS.Right)
                                {
                                    if (SrcHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _BeginPosition = 23;
                                        _EndPosition = 1;
                                    }
                                    else
                                    {
                                        _BeginPosition = 22;
                                        _EndPosition = 0;
                                    }
                                }
                            }
                        }

                        // Destination-side horizontal stage on the plain bounds, reached only when
                        // the source stage left isPlaced false.
                        if (!isPlaced && ((DstHostCS.Corner == Common.GLN.Ushape && !SrcHostCS.IsUshape && DstHostCS.Bottom > SrcHostCS.Bottom) || (DstHostCS.Corner == Common.GLN.RevUshape && !SrcHostCS.IsUshape && DstHostCS.Top < SrcHostCS.Top)))
                        {
                            if (DstHostCS.Left <= SrcHostCS.Right && DstHostCS.Right >= SrcHostCS.Left)
                            {
                                isPlaced = true;
                                // Example: destination 0..900 around source 200..400. The begin
                                // code is 3 or 2 and the end code is 13 or 12.
                                if ((int)DstHostCS.Left < (int)SrcHostCS.Left && (int)DstHostCS.Right > (int)SrcHostCS.Right)
                                {
                                    if (UshapeConnectID.ParseEx(-1) == 2)
                                    {
                                        _BeginPosition = 3;
                                        _EndPosition = 13;
                                    }
                                    else
                                    {
                                        _BeginPosition = 2;
                                        _EndPosition = 12;
                                    }
                                }
                                else if ((int)SrcHostCS.Left <= (int)DstHostCS.Left && (int)DstHostCS.Left <= (int)SrcHostCS.Right)
                                {
                                    if (DstHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _EndPosition = 21;
                                        _BeginPosition = 1;
                                    }
                                    else
                                    {
                                        _EndPosition = 20;
                                        _BeginPosition = 0;
                                    }
                                }
                                else if ((int)SrcHostCS.Left <= (int)DstHostCS.Right && (int)DstHostCS.Right <= (int)SrcHostCS.Right)
                                {
                                    if (DstHostCS.Corner == Common.GLN.Ushape)
                                    {
                                        _EndPosition = 23;
                                        _BeginPosition = 1;
                                    }
                                    else
                                    {
                                        _EndPosition = 22;
                                        _BeginPosition = 0;
                                    }
                                }
                            }
                        }

                        // Fallback example: source Left 700 with destination Right 400 gives begin
                        // 2 and end 3. Source Right 100 with destination Left 400 gives begin 3
                        // and end 2.
                        if (!isPlaced)
                        {
                            if (SrcHostCS.Left > DstHostCS.Right)
                            {
                                _EndPosition = 3;
                                _BeginPosition = 2;
                            }
                            else if (SrcHostCS.Right < DstHostCS.Left)
                            {
                                _EndPosition = 2;
                                _BeginPosition = 3;
                            }
                            else if (SrcHostCS.Top > DstHostCS.Bottom)
                            {
                                if (SrcHostCS.Corner == Common.GLN.Ushape && DstHostCS.Corner == Common.GLN.RevUshape)
                                {
                                    _EndPosition = 20;
                                    _BeginPosition = 21;
                                }
                                else
                                {
                                    _EndPosition = 1;
                                    _BeginPosition = 0;
                                }
                            }
                            else if (SrcHostCS.Corner == Common.GLN.RevUshape && DstHostCS.Corner == Common.GLN.Ushape)
                            {
                                _EndPosition = 21;
                                _BeginPosition = 20;
                            }
                            else
                            {
                                _EndPosition = 0;
                                _BeginPosition = 1;
                            }
                        }
                    }
                }

                // The pair receives the plain codes crosswise, the same way it receives the Si
                // codes.
                if (PairPortDL != null)
                {
                    PairPortDL._EndPosition = _BeginPosition;
                    PairPortDL._BeginPosition = _EndPosition;
                }
            }
            // The selector works as in GetSiPosition and is also evaluated only after the cache is
            // filled.
            if (type == 1)
                return _BeginPosition;
            else if (type == 2)
                return _EndPosition;
            else
                throw new ArgumentException();
        }

        /// <summary>
        /// Applies a new source port name. When value.Null() is true the call does nothing. Without
        /// a source host the name is only kept in _SrcPortName, and a name equal to the current
        /// port's leaves everything unchanged.
        /// </summary>
        private void SetSrcPort(string value)
        {
            if (value.Null()) return;

            if (SrcHostCS == null)
            {
                _SrcPortName = value;
                return;
            }

            if (SrcPortCS.PortName == value)
                return;

            // If a connected port on the host already carries the name, the two ports trade names.
            // The current port is parked under a placeholder first, so the two ports never share a
            // name at any step.
            if (SrcHostCS.Ports.Any(c => c.PortName == value && c.IsConnected))
            {
                // Example: the current port is "A" and a connected port is "B". Setting "B" leaves
                // this line on its own port, now named "B", and the other port becomes "A".
                var target = SrcHostCS.Ports.First(c => c.PortName == value && c.IsConnected);
                var tempName = SrcPortCS.PortName;

                SrcPortCS.PortName = "_dummy_port";
                target.PortName = tempName;
                SrcPortCS.PortName = value;
            }
            else if (SrcHostCS.Ports.Any(c => c.PortName == value))
            {
                // Reached only when no connected port has the name, so the first match is an
                // unconnected port. The line is moved to it by both ID and object, and the pair's
                // destination is moved to the same port.
                var target = SrcHostCS.Ports.First(c => c.PortName == value);
                if (PairPortDL != null)
                {
                    PairPortDL.DstPortID = target.ID;
                    PairPortDL._DstPortCS = target;
                }
                SrcPortID = target.ID;
                _SrcPortCS = target;
            }
            else
            {
                // No port on the host has the name, so the current port is renamed in place.
                SrcPortCS.PortName = value;
            }
        }
        /// <summary>
        /// Destination-end counterpart of SetSrcPort. When the line moves to another port it
        /// rebinds the pair's source side.
        /// </summary>
        private void SetDstPort(string value)
        {
            if (value.Null()) return;

            if (DstHostCS == null)
            {
                _DstPortName = value;
                return;
            }

            if (DstPortCS.PortName == value)
                return;

            if (DstHostCS.Ports.Any(c => c.PortName == value && c.IsConnected))
            {
                var target = DstHostCS.Ports.First(c => c.PortName == value && c.IsConnected);
                var tempName = DstPortCS.PortName;

                DstPortCS.PortName = "_dummy_port";
                target.PortName = tempName;
                DstPortCS.PortName = value;
            }
            if (DstHostCS.Ports.Any(c => c.PortName == value))
            {
                // The line and the pair's source are both pointed at the matching port, by ID and
                // by object.
                var target = DstHostCS.Ports.First(c => c.PortName == value);
                if (PairPortDL != null)
                {
                    PairPortDL.SrcPortID = target.ID;
                    PairPortDL._SrcPortCS = target;
                }
                DstPortID = target.ID;
                _DstPortCS = target;
            }
            else
            {
                DstPortCS.PortName = value;
            }
        }

        /// <summary>
        /// A value for which Null() is true clears the field to an empty string. A value that
        /// matches no CableDL entry's Category1 is not stored and the previous value stays. In both
        /// cases the pair receives whatever the field holds afterwards.
        /// </summary>
        private void SetLineType1(string value)
        {
            if (value.Null())
                _LineType1 = "";
            else if (Property.cfg.data.DB.CableDL.Any(c => c.Category1 == value))
                _LineType1 = value;

            if (PairPortDL != null)
                PairPortDL._LineType1 = _LineType1;
        }

        /// <summary>
        /// Same rule as SetLineType1, checked against Category2 of the cable table.
        /// </summary>
        private void SetLineType2(string value)
        {
            if (value.Null())
                _LineType2 = "";
            else if (Property.cfg.data.DB.CableDL.Any(c => c.Category2 == value))
                _LineType2 = value;

            if (PairPortDL != null)
                PairPortDL._LineType2 = _LineType2;
        }

        /// <summary>
        /// Passes value to CCF.GetDividedLineType and assigns Item1 and Item2 of its result through
        /// the LineType1 and LineType2 properties, not straight into the fields.
        /// </summary>
        private void SetLineType(string value)
        {
            if (value.Null()) return;

            var divider = CCF.GetDividedLineType(value);
            LineType1 = divider.Item1;
            LineType2 = divider.Item2;

            // The pair then receives whatever those properties hold after the assignments.
            if (PairPortDL != null)
            {
                PairPortDL._LineType1 = LineType1;
                PairPortDL._LineType2 = LineType2;
            }
        }

        /// <summary>
        /// Same rule as the line-type setters, checked against the Speed column of CableDL.
        /// </summary>
        private void SetSpeed(string value)
        {
            if (value.Null())
                _Speed = "";
            else if (Property.cfg.data.DB.CableDL.Any(c => c.Speed == value))
                _Speed = value;

            if (PairPortDL != null)
                PairPortDL._Speed = _Speed;
        }

        /// <summary>
        /// A detour line reports the opposite of the layout orientation: false in a vertical layout
        /// and true otherwise. Any other line counts as vertical only when its begin code is 0 or
        /// 1, so codes 2, 3 and the U-shape codes 10 and above all yield false.
        /// </summary>
        bool GetIsVirtical()
        {
            if (Property.cfg.data.IsVirtical && IsDetour)
                return false;
            else if (IsDetour)
                return true;

            if (BeginPosition == 0 || BeginPosition == 1)
                return true;

            return false;
        }

        /// <summary>
        /// Si counterpart of GetIsVirtical, using IsSiDetour and SiBeginPosition.
        /// </summary>
        bool GetIsSiVirtical()
        {
            if (Property.cfg.data.IsVirtical && IsSiDetour)
                return false;
            else if (IsSiDetour)
                return true;

            if (SiBeginPosition == 0 || SiBeginPosition == 1)
                return true;

            return false;
        }

        /// <summary>
        /// Detour numbers are assigned lazily. The first call on a line whose _DetourOrder is -1
        /// numbers all matching lines in a single pass, and later calls on any of them return the
        /// stored number.
        /// </summary>
        int GetDetourOrder()
        {
            if (_DetourOrder == -1
                )
            {
                int calcOrder = 1;
                // Matches lines of the current LiID whose two hosts are visible, that are detours
                // and that share this line's SrcHostName. Numbering starts at 1 for the largest
                // BeginOrder, e.g. BeginOrder 5, 2 and 8 get 2, 3 and 1. OrderByDescending is
                // stable, so ties keep list order.
                foreach (var item in NetworkDesignAutomation.UI.MDB.DB.PortDL
                    .Where(c => c.LiID == Property.cfg.data.LiID && c.SrcHostCS.IsVisible && c.DstHostCS.IsVisible && c.IsDetour && c.SrcHostName == SrcHostName)
                    .OrderByDescending(c => c.BeginOrder)
                    )
                {
                    // Each line's pair gets the same number, so asking either direction of a line
                    // gives one value.
                    item._DetourOrder = calcOrder;
                    if (item.PairPortDL != null)
                        item.PairPortDL._DetourOrder = calcOrder;

                    ++calcOrder;
                }
            }
            // If this line is not among the matches, its field stays -1 and -1 is returned.
            return _DetourOrder;
        }

        /// <summary>
        /// Si counterpart of GetDetourOrder. It filters on IsSiVisible and IsSiDetour, orders by
        /// SiBeginOrder descending, and stores results in _SiDetourOrder on each line and its pair.
        /// </summary>
        int GetSiDetourOrder()
        {
            if (_SiDetourOrder == -1
                )
            {
                int calcOrder = 1;
                foreach (var item in NetworkDesignAutomation.UI.MDB.DB.PortDL
                    .Where(c => c.LiID == Property.cfg.data.LiID && c.SrcHostCS.IsSiVisible && c.DstHostCS.IsSiVisible && c.IsSiDetour && c.SrcHostName == SrcHostName)
                    .OrderByDescending(c => c.SiBeginOrder)
                    )
                {
                    item._SiDetourOrder = calcOrder;
                    if (item.PairPortDL != null)
                        item.PairPortDL._SiDetourOrder = calcOrder;

                    ++calcOrder;
                }
            }
            return _SiDetourOrder;
        }
    }
}
