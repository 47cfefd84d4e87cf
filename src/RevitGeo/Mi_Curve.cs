using System;
using System.Collections.Generic;

namespace RevitGeo
{
    /// <summary>
    /// Base of Mi_Line and Mi_Arc; a plain Mi_Curve is the straight segment EndPoint1-EndPoint2.
    /// A parameter (rate) runs from 0 at EndPoint1 to 1 at EndPoint2; values outside lie on the
    /// extension. Projections, offsets and distances are measured in plan, Z is interpolated
    /// along the curve. "Left" is the left side walking from EndPoint1 to EndPoint2: positive
    /// offsets and signed distances are to the left.
    /// </summary>
    public class Mi_Curve
    {
        public Mi_Curve()
        {
            EndPoint1 = new Mi_XYZ();
            EndPoint2 = new Mi_XYZ();
        }

        public Mi_XYZ EndPoint1 { get; set; }

        public Mi_XYZ EndPoint2 { get; set; }

        public virtual bool IsArc
        {
            get { return false; }
        }

        /// <summary>The defining points, moved by the transforms.</summary>
        internal virtual Mi_XYZ[] Points()
        {
            return new Mi_XYZ[] { EndPoint1, EndPoint2 };
        }

        protected virtual void CopyPoints()
        {
            EndPoint1 = EndPoint1.Copy();
            EndPoint2 = EndPoint2.Copy();
        }

        /// <summary>A deep copy of the same kind (line or arc).</summary>
        public Mi_Curve Copy()
        {
            Mi_Curve cv = (Mi_Curve)MemberwiseClone();
            cv.CopyPoints();
            return cv;
        }

        public virtual double Length()
        {
            return EndPoint1.Distance3D(EndPoint2);
        }

        internal virtual Mi_XYZ Eval(double t)
        {
            return EndPoint1 + (EndPoint2 - EndPoint1) * t;
        }

        /// <summary>Plan direction of the tangent at t, radians.</summary>
        internal virtual double TangentAngle(double t)
        {
            return Math.Atan2(EndPoint2.Y - EndPoint1.Y, EndPoint2.X - EndPoint1.X);
        }

        /// <summary>Rate of the plan foot of pt, and its signed plan distance u (left positive).</summary>
        internal virtual double Param(Mi_XYZ pt, out double u)
        {
            double dx = EndPoint2.X - EndPoint1.X;
            double dy = EndPoint2.Y - EndPoint1.Y;
            double px = pt.X - EndPoint1.X;
            double py = pt.Y - EndPoint1.Y;
            double len2 = dx * dx + dy * dy;
            u = (dx * py - dy * px) / Math.Sqrt(len2);
            return (px * dx + py * dy) / len2;
        }

        /// <summary>Parallel lines in plan within the angle tolerance (arcs: concentric).</summary>
        internal virtual bool SameDir(Mi_Curve cv, Mi_Devi devi)
        {
            if (cv.IsArc)
            {
                return false;
            }
            return Math.Abs(Math.Sin(TangentAngle(0) - cv.TangentAngle(0))) <= devi.A;
        }

        internal virtual void Reverse()
        {
            Mi_XYZ pt = EndPoint1;
            EndPoint1 = EndPoint2;
            EndPoint2 = pt;
        }

        internal virtual List<Mi_XYZ> Tessellate()
        {
            return new List<Mi_XYZ> { EndPoint1, EndPoint2 };
        }

        /// <summary>A copy moved by d to the left (arcs: radius reduced by d when counter-clockwise).</summary>
        public virtual Mi_Curve OffsetBy(double d)
        {
            double ang = TangentAngle(0) + Math.PI / 2;
            return TranslateBy(new Mi_XYZ(d * Math.Cos(ang), d * Math.Sin(ang), 0));
        }

        /// <summary>
        /// Turns the curve into the standard direction (lines left to right, or upwards when
        /// vertical; arcs counter-clockwise) when bChange is set. Returns true when the curve
        /// already ran in that direction.
        /// </summary>
        public virtual bool AdjustTerminal(bool bChange)
        {
            bool bStd = IsLeftToRigth();
            if (!bStd && bChange)
            {
                Reverse();
            }
            return bStd;
        }

        /// <summary>True when EndPoint2 lies right of EndPoint1, or above it when the chord is vertical.</summary>
        public bool IsLeftToRigth()
        {
            double dx = EndPoint2.X - EndPoint1.X;
            double dy = EndPoint2.Y - EndPoint1.Y;
            if (Math.Abs(dx) > 1e-4 * Math.Sqrt(dx * dx + dy * dy))
            {
                return dx > 0;
            }
            return dy > 0;
        }

        /// <summary>The point at rate t, moved dOffset to the left.</summary>
        public Mi_XYZ PointAt(double t, double dOffset = 0)
        {
            double ang = TangentAngle(t) + Math.PI / 2;
            return Eval(t) + new Mi_XYZ(dOffset * Math.Cos(ang), dOffset * Math.Sin(ang), 0);
        }

        /// <summary>Plan direction of the curve at rate t, 0 to 2π.</summary>
        public Mi_Angle DirectionAt(double t)
        {
            Mi_Angle ang = new Mi_Angle(TangentAngle(t));
            ang.UniAngle1();
            return ang;
        }

        /// <summary>Unit plan vector pointing to the left at the middle of the curve.</summary>
        public Mi_XYZ DirectionMiddle()
        {
            double ang = TangentAngle(0.5) + Math.PI / 2;
            return new Mi_XYZ(Math.Cos(ang), Math.Sin(ang), 0);
        }

        public Mi_XYZ GetFoot(Mi_XYZ pt)
        {
            double u = 0;
            double t = 0;
            return GetFoot(pt, ref u, ref t);
        }

        /// <summary>Foot of pt on the (extended) curve; dDist is the signed plan distance, dRate the rate.</summary>
        public Mi_XYZ GetFoot(Mi_XYZ pt, ref double dDist, ref double dRate)
        {
            dRate = Param(pt, out dDist);
            return Eval(dRate);
        }

        /// <summary>Plan distance from pt to the curve between its ends.</summary>
        public double DistanceTo(Mi_XYZ pt)
        {
            double u;
            double t = Param(pt, out u);
            if (t >= 0 && t <= 1)
            {
                return Math.Abs(u);
            }
            return Math.Min(pt.Distance2D(EndPoint1), pt.Distance2D(EndPoint2));
        }

        /// <summary>True when pt lies on the curve between its ends, within devi.D.</summary>
        public bool PtOn(Mi_XYZ pt, Mi_Devi devi)
        {
            double t = 0;
            if (!PtOn(pt, devi, ref t))
            {
                return false;
            }
            double tol = devi.D / Length();
            return t >= -tol && t <= 1 + tol;
        }

        /// <summary>True when pt lies on the extended curve within devi.D; dRate is always set.</summary>
        public bool PtOn(Mi_XYZ pt, Mi_Devi devi, ref double dRate)
        {
            double u;
            dRate = Param(pt, out u);
            return Math.Abs(u) <= devi.D;
        }

        public bool IsParallelTo(Mi_Curve cv, Mi_Devi devi)
        {
            double d = 0;
            return IsParallelTo(cv, devi, ref d);
        }

        /// <summary>
        /// True for parallel lines or concentric arcs. dDist is the signed distance of cv from this
        /// curve, so OffsetBy(dDist) lays this curve onto cv.
        /// </summary>
        public bool IsParallelTo(Mi_Curve cv, Mi_Devi devi, ref double dDist)
        {
            if (IsArc != cv.IsArc || !SameDir(cv, devi))
            {
                return false;
            }
            Param(cv.Eval(0.5), out dDist);
            return true;
        }

        public bool IsOverlapTo(Mi_Curve cv, Mi_Devi devi)
        {
            Mi_XYZ pt1 = null;
            Mi_XYZ pt2 = null;
            return IsOverlapTo(cv, devi, ref pt1, ref pt2);
        }

        /// <summary>
        /// True when cv lies along this curve (parallel, both ends within devi.D of it) and the two
        /// share a stretch; pt1 and pt2 are the ends of that stretch on this curve.
        /// </summary>
        public bool IsOverlapTo(Mi_Curve cv, Mi_Devi devi, ref Mi_XYZ pt1, ref Mi_XYZ pt2)
        {
            double lo = 0;
            double hi = 0;
            if (!Along(cv, devi, ref lo, ref hi))
            {
                return false;
            }
            double t0 = Math.Max(0, lo);
            double t1 = Math.Min(1, hi);
            if ((t1 - t0) * Length() <= 1e-6)
            {
                return false;
            }
            pt1 = Eval(t0);
            pt2 = Eval(t1);
            return true;
        }

        /// <summary>Sorted rates of cv's ends on this curve when cv lies along it within devi.</summary>
        private bool Along(Mi_Curve cv, Mi_Devi devi, ref double lo, ref double hi)
        {
            if (IsArc != cv.IsArc || !SameDir(cv, devi))
            {
                return false;
            }
            double u1;
            double u2;
            double a = Param(cv.EndPoint1, out u1);
            double b = Param(cv.EndPoint2, out u2);
            lo = Math.Min(a, b);
            hi = Math.Max(a, b);
            return Math.Abs(u1) <= devi.D && Math.Abs(u2) <= devi.D;
        }

        /// <summary>
        /// Crossings of the two curves in plan, ordered along this curve, with Z taken on this
        /// curve. nExtend 0 uses the extended curves; otherwise a crossing must lie on both curves
        /// between their ends. pt2 is the second crossing, or a copy of the first when there is one.
        /// </summary>
        public int IntersectWithCurve(Mi_Curve cv, Mi_Devi devi, int nExtend, ref Mi_XYZ pt1, ref Mi_XYZ pt2)
        {
            List<Mi_XYZ> pts = new List<Mi_XYZ>();
            List<double> rates = new List<double>();
            foreach (Mi_XYZ xy in Crossings(cv, devi.D))
            {
                double u;
                double t = Param(xy, out u);
                Mi_XYZ pt = Eval(t);
                if (nExtend != 0 && (!PtOn(pt, devi) || !cv.PtOn(pt, devi)))
                {
                    continue;
                }
                int i = rates.Count > 0 && t < rates[0] ? 0 : rates.Count;
                rates.Insert(i, t);
                pts.Insert(i, pt);
            }
            if (pts.Count > 0)
            {
                pt1 = pts[0];
                pt2 = pts.Count > 1 ? pts[1] : pts[0].Copy();
            }
            return pts.Count;
        }

        /// <summary>Plan crossings of the full lines or circles; a touch within dTol gives one point.</summary>
        private List<Mi_XYZ> Crossings(Mi_Curve cv, double dTol)
        {
            List<Mi_XYZ> pts = new List<Mi_XYZ>();
            Mi_Arc arc1 = this as Mi_Arc;
            Mi_Arc arc2 = cv as Mi_Arc;
            if (arc1 == null && arc2 == null)
            {
                double dx1 = EndPoint2.X - EndPoint1.X;
                double dy1 = EndPoint2.Y - EndPoint1.Y;
                double dx2 = cv.EndPoint2.X - cv.EndPoint1.X;
                double dy2 = cv.EndPoint2.Y - cv.EndPoint1.Y;
                double cr = dx1 * dy2 - dy1 * dx2;
                if (Math.Abs(cr) > 1e-12 * Math.Sqrt((dx1 * dx1 + dy1 * dy1) * (dx2 * dx2 + dy2 * dy2)))
                {
                    double t = ((cv.EndPoint1.X - EndPoint1.X) * dy2 - (cv.EndPoint1.Y - EndPoint1.Y) * dx2) / cr;
                    pts.Add(new Mi_XYZ(EndPoint1.X + dx1 * t, EndPoint1.Y + dy1 * t));
                }
            }
            else if (arc1 != null && arc2 != null)
            {
                Mi_XYZ c1 = arc1.EndPointC;
                Mi_XYZ c2 = arc2.EndPointC;
                double r1 = arc1.Radius;
                double r2 = arc2.Radius;
                double d = c1.Distance2D(c2);
                if (d < 1e-9 || d > r1 + r2 + dTol || d < Math.Abs(r1 - r2) - dTol)
                {
                    return pts;
                }
                double a = (r1 * r1 - r2 * r2 + d * d) / (2 * d);
                double h2 = r1 * r1 - a * a;
                double ux = (c2.X - c1.X) / d;
                double uy = (c2.Y - c1.Y) / d;
                Mi_XYZ pm = new Mi_XYZ(c1.X + ux * a, c1.Y + uy * a);
                AddPair(pts, pm, -uy, ux, h2);
            }
            else
            {
                Mi_Curve ln = arc1 == null ? this : cv;
                Mi_Arc arc = arc1 ?? arc2;
                double h;
                Mi_XYZ foot = ln.Eval(ln.Param(arc.EndPointC, out h));
                double r = arc.Radius;
                if (Math.Abs(h) > r + dTol)
                {
                    return pts;
                }
                double ang = ln.TangentAngle(0);
                AddPair(pts, foot, Math.Cos(ang), Math.Sin(ang), r * r - h * h);
            }
            return pts;
        }

        private static void AddPair(List<Mi_XYZ> pts, Mi_XYZ pm, double ux, double uy, double s2)
        {
            if (s2 <= 0)
            {
                pts.Add(new Mi_XYZ(pm.X, pm.Y));
                return;
            }
            double s = Math.Sqrt(s2);
            pts.Add(new Mi_XYZ(pm.X - ux * s, pm.Y - uy * s));
            pts.Add(new Mi_XYZ(pm.X + ux * s, pm.Y + uy * s));
        }

        /// <summary>
        /// True when cv, projected onto this curve, touches or overlaps it along its length
        /// (within the model tolerance).
        /// </summary>
        public bool IsConnect(Mi_Curve cv)
        {
            double u;
            double a = Param(cv.EndPoint1, out u);
            double b = Param(cv.EndPoint2, out u);
            double tol = Mi_Devi.ModelDefault().D / Length();
            return Math.Min(a, b) <= 1 + tol && Math.Max(a, b) >= -tol;
        }

        /// <summary>
        /// Stretches this curve to cover cv's projection and returns the former ends that were
        /// passed, the points where the two pieces join.
        /// </summary>
        public List<Mi_XYZ> ConnectGrid(Mi_Curve cv)
        {
            List<Mi_XYZ> pts = new List<Mi_XYZ>();
            double u;
            double a = Param(cv.EndPoint1, out u);
            double b = Param(cv.EndPoint2, out u);
            double lo = Math.Min(a, b);
            double hi = Math.Max(a, b);
            if (lo < 0)
            {
                pts.Add(EndPoint1.Copy());
            }
            if (hi > 1)
            {
                pts.Add(EndPoint2.Copy());
            }
            Stretch(lo, hi);
            return pts;
        }

        /// <summary>
        /// Joins cv into this curve when both lie on one line or circle (within devi, heights
        /// included). Without bOverlap they must meet end to end; with it they may also overlap
        /// or leave a gap up to devi.D. Returns true when joined.
        /// </summary>
        public bool Connect3D(Mi_Curve cv, Mi_Devi devi, bool bOverlap = false)
        {
            double lo = 0;
            double hi = 0;
            if (!Along(cv, devi, ref lo, ref hi))
            {
                return false;
            }
            if (Math.Abs(GetFoot(cv.EndPoint1).Z - cv.EndPoint1.Z) > devi.D ||
                Math.Abs(GetFoot(cv.EndPoint2).Z - cv.EndPoint2.Z) > devi.D)
            {
                return false;
            }
            double tol = devi.D / Length();
            bool bJoin = Math.Abs(hi) <= tol || Math.Abs(lo - 1) <= tol;
            if (bOverlap)
            {
                bJoin = lo <= 1 + tol && hi >= -tol;
            }
            if (bJoin)
            {
                Stretch(lo, hi);
            }
            return bJoin;
        }

        private void Stretch(double lo, double hi)
        {
            Mi_XYZ pt1 = Eval(Math.Min(0, lo));
            Mi_XYZ pt2 = Eval(Math.Max(1, hi));
            EndPoint1 = pt1;
            EndPoint2 = pt2;
        }

        /// <summary>The piece of the (extended) curve from rate t1 to rate t2.</summary>
        public Mi_Curve PartOf(double t1, double t2)
        {
            Mi_Curve cv = Copy();
            cv.EndPoint1 = Eval(t1);
            cv.EndPoint2 = Eval(t2);
            return cv;
        }

        public Mi_Curve TranslateBy(Mi_XYZ vec)
        {
            Mi_Curve cv = Copy();
            foreach (Mi_XYZ pt in cv.Points())
            {
                pt.SetX(pt.X + vec.X);
                pt.SetY(pt.Y + vec.Y);
                pt.SetZ(pt.Z + vec.Z);
            }
            return cv;
        }

        /// <summary>A copy turned in plan about ptBase by ang radians, counter-clockwise.</summary>
        public Mi_Curve RotateBy(Mi_XYZ ptBase, double ang)
        {
            Mi_Curve cv = Copy();
            foreach (Mi_XYZ pt in cv.Points())
            {
                Mi_XYZ ptNew = ptBase.Ecc(pt.X - ptBase.X, pt.Y - ptBase.Y, ang);
                pt.SetX(ptNew.X);
                pt.SetY(ptNew.Y);
            }
            return cv;
        }

        /// <summary>Scales this curve about the origin.</summary>
        public void ZoomRatio(double dRatio)
        {
            foreach (Mi_XYZ pt in Points())
            {
                pt.SetX(pt.X * dRatio);
                pt.SetY(pt.Y * dRatio);
                pt.SetZ(pt.Z * dRatio);
            }
        }

        /// <summary>Rounds the defining points to whole millimetres.</summary>
        public void Round()
        {
            foreach (Mi_XYZ pt in Points())
            {
                pt.Round();
            }
        }

        /// <summary>Puts the curve at Z = 0.</summary>
        public void ZtoZore()
        {
            foreach (Mi_XYZ pt in Points())
            {
                pt.SetZ(0);
            }
        }
    }
}
