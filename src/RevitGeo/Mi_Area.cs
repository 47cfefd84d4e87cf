/*
 * Holds a closed outline as a chain of curves and answers plan questions about it. The constructor
 * puts the curves into a head-to-tail chain, and each query depends on that order. The outline is
 * turned into a point polygon, which then feeds the signed area, the centroid and the inside test.
 * Offset shifts each edge on its own and then rebuilds the corners by crossing neighbouring edges.
 */
using System;
using System.Collections.Generic;

namespace RevitGeo
{
    /// <summary>
    /// A closed outline. The constructor orders the curves head to tail, starting from the
    /// first one and reversing curves met backwards, so the outline can be walked in order.
    /// </summary>
    public class Mi_Area : Mi_PolyCurve
    {
        public Mi_Area()
        {
        }

        public Mi_Area(List<Mi_Curve> curves)
            : base(curves)
        {
            // This is a greedy chain: each slot i takes whichever remaining curve has an end
            // nearest the previous curve's EndPoint2, so the first curve keeps its place and
            // direction.
            for (int i = 1; i < m_Curves.Count; i++)
            {
                Mi_XYZ ptEnd = m_Curves[i - 1].EndPoint2;
                int nBest = i;
                bool bRev = false;
                double dMin = double.MaxValue;
                for (int j = i; j < m_Curves.Count; j++)
                {
                    double d1 = ptEnd.Distance2D(m_Curves[j].EndPoint1);
                    double d2 = ptEnd.Distance2D(m_Curves[j].EndPoint2);
                    if (d1 < dMin)
                    {
                        dMin = d1;
                        nBest = j;
                        bRev = false;
                    }
                    // Both tests use a strict <, so on a tie the earliest curve wins, and on that
                    // curve EndPoint1 wins, leaving it unreversed.
                    if (d2 < dMin)
                    {
                        dMin = d2;
                        nBest = j;
                        bRev = true;
                    }
                }
                Mi_Curve cv = m_Curves[nBest];
                // nBest is never below i, so removing it and inserting at i leaves the slots
                // already chained untouched.
                m_Curves.RemoveAt(nBest);
                if (bRev)
                {
                    cv.Reverse();
                }
                m_Curves.Insert(i, cv);
            }
        }

        public new Mi_Area Copy()
        {
            return (Mi_Area)base.Copy();
        }

        /// <summary>The outline as points, arcs divided into short chords.</summary>
        private List<Mi_XYZ> Polygon()
        {
            List<Mi_XYZ> pts = new List<Mi_XYZ>();
            foreach (Mi_Curve cv in m_Curves)
            {
                List<Mi_XYZ> seg = cv.Tessellate();
                // The last point of each piece is dropped because the next curve starts there;
                // this only works because the constructor chained the curves.
                pts.AddRange(seg.GetRange(0, seg.Count - 1));
            }
            return pts;
        }

        private static double SignedArea(List<Mi_XYZ> pts)
        {
            double a = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                Mi_XYZ p = pts[i];
                Mi_XYZ q = pts[(i + 1) % pts.Count];
                // This is the shoelace sum. For the unit square (0,0),(1,0),(1,1),(0,1) the terms
                // are 0, 1, 1, 0, so the sum is 2 and the result is +1 for the counter-clockwise
                // order.
                a += p.X * q.Y - q.X * p.Y;
            }
            return a * 0.5;
        }

        public bool IsClockwise()
        {
            // A zero area, as for a flat outline, counts as not clockwise.
            return SignedArea(Polygon()) < 0;
        }

        /// <summary>Centre of gravity of the enclosed area; Z is the mean of the outline.</summary>
        public Mi_XYZ BaryCenter()
        {
            List<Mi_XYZ> pts = Polygon();
            double a = 0, cx = 0, cy = 0, sx = 0, sy = 0, sz = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                Mi_XYZ p = pts[i];
                Mi_XYZ q = pts[(i + 1) % pts.Count];
                double cr = p.X * q.Y - q.X * p.Y;
                a += cr;
                // With a = 2A, the centroid formula Σ(x+x')·cr / (6A) becomes the division by 3a
                // below.
                cx += (p.X + q.X) * cr;
                cy += (p.Y + q.Y) * cr;
                sx += p.X;
                sy += p.Y;
                sz += p.Z;
            }
            // Max keeps an empty outline from dividing by zero.
            int n = Math.Max(1, pts.Count);
            // An outline with no area has no centroid, so the plain mean of its points is
            // returned.
            if (Math.Abs(a) < 1e-9)
            {
                return new Mi_XYZ(sx / n, sy / n, sz / n);
            }
            return new Mi_XYZ(cx / (3 * a), cy / (3 * a), sz / n);
        }

        /// <summary>True when pt lies inside in plan or within dTol of the outline.</summary>
        public bool PtIn(Mi_XYZ pt, double dTol)
        {
            // Testing the boundary first makes points on the edge count as inside, whatever the
            // parity below gives.
            foreach (Mi_Curve cv in m_Curves)
            {
                if (cv.DistanceTo(pt) <= dTol)
                {
                    return true;
                }
            }
            List<Mi_XYZ> pts = Polygon();
            bool bIn = false;
            for (int i = 0, j = pts.Count - 1; i < pts.Count; j = i++)
            {
                Mi_XYZ p = pts[i];
                Mi_XYZ q = pts[j];
                // This is an even-odd ray cast towards +X. The straddle test leaves out horizontal
                // edges, so q.Y − p.Y is never zero here.
                if ((p.Y > pt.Y) != (q.Y > pt.Y) && pt.X < (q.X - p.X) * (pt.Y - p.Y) / (q.Y - p.Y) + p.X)
                {
                    bIn = !bIn;
                }
            }
            return bIn;
        }

        /// <summary>Turns the area in plan about ptBase by ang radians, counter-clockwise.</summary>
        public void RotateBy(Mi_XYZ ptBase, double ang)
        {
            for (int i = 0; i < m_Curves.Count; i++)
            {
                // Curve RotateBy returns a copy, so each list entry is replaced and the area
                // changes in place.
                m_Curves[i] = m_Curves[i].RotateBy(ptBase, ang);
            }
        }

        /// <summary>
        /// A new area whose i-th edge is moved dEccs[i] to its left (inwards for a
        /// counter-clockwise area); neighbouring edges are cut or extended to meet again.
        /// </summary>
        public Mi_Area Offset(List<double> dEccs)
        {
            int n = m_Curves.Count;
            Mi_Devi devi = Mi_Devi.Default();
            List<Mi_Curve> cvs = new List<Mi_Curve>();
            for (int i = 0; i < n; i++)
            {
                // dEccs needs at least one entry per curve.
                cvs.Add(m_Curves[i].OffsetBy(dEccs[i]));
            }
            List<Mi_XYZ> corners = new List<Mi_XYZ>();
            for (int i = 0; i < n; i++)
            {
                Mi_Curve cvPrev = cvs[(i + n - 1) % n];
                Mi_XYZ ptCorner = cvs[i].EndPoint1;
                Mi_XYZ pt1 = null;
                Mi_XYZ pt2 = null;
                // The corner is where the previous offset edge crosses this one, both extended.
                // When there are two crossings, the one nearer the original corner is taken. If
                // the edges are parallel or never meet, the offset start point stays.
                if (!cvPrev.IsParallelTo(cvs[i], devi) && cvPrev.IntersectWithCurve(cvs[i], devi, 0, ref pt1, ref pt2) > 0)
                {
                    Mi_XYZ ptOld = m_Curves[i].EndPoint1;
                    ptCorner = pt1.Distance2D(ptOld) <= pt2.Distance2D(ptOld) ? pt1 : pt2;
                }
                corners.Add(ptCorner);
            }
            for (int i = 0; i < n; i++)
            {
                // Copies keep the two edges at a corner from sharing one point object, so later
                // in-place changes to one edge cannot move the other.
                cvs[i].EndPoint1 = corners[i].Copy();
                cvs[i].EndPoint2 = corners[(i + 1) % n].Copy();
            }
            return new Mi_Area(cvs);
        }
    }
}
