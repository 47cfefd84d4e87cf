/*
 * A plan arc for the geometry code. Its direction lives in one flag that Dir turns into a sign,
 * and the sweep, evaluation, length, tangent, parameter and offset all go through Dir and each
 * point's plan angle about the centre.
 */
using System;
using System.Collections.Generic;

namespace RevitGeo
{
    /// <summary>
    /// A plan arc about EndPointC from EndPoint1 to EndPoint2. It runs counter-clockwise unless
    /// it was reversed (AdjustTerminal, Mi_Area chaining); equal end points make a full circle.
    /// Z goes linearly from EndPoint1.Z to EndPoint2.Z. For arcs, the angle tolerance of a
    /// Mi_Devi is read as the distance allowed between centres (at least its distance D).
    /// </summary>
    public class Mi_Arc : Mi_Curve
    {
        private bool m_bClockwise;

        public Mi_Arc()
        {
            EndPointC = new Mi_XYZ();
        }

        public Mi_Arc(Mi_XYZ pt1, Mi_XYZ pt2, Mi_XYZ ptC)
        {
            EndPoint1 = pt1.Copy();
            EndPoint2 = pt2.Copy();
            // The points are copied, so later changes to the caller's points leave the arc
            // unchanged.
            EndPointC = ptC.Copy();
        }

        public Mi_XYZ EndPointC { get; set; }

        public double Radius
        {
            // The radius is measured in plan to EndPoint1 only.
            get { return EndPointC.Distance2D(EndPoint1); }
        }

        public override bool IsArc
        {
            get { return true; }
        }

        private double Dir
        {
            get { return m_bClockwise ? -1 : 1; }
        }

        private double Ang(Mi_XYZ pt)
        {
            return Math.Atan2(pt.Y - EndPointC.Y, pt.X - EndPointC.X);
        }

        private static double Norm(double ang)
        {
            ang %= 2 * Math.PI;
            return ang < 0 ? ang + 2 * Math.PI : ang;
        }

        private double Sweep()
        {
            double sw = Norm(Dir * (Ang(EndPoint2) - Ang(EndPoint1)));
            // Ends at plan angles 0 and π/2 give a sweep of π/2 counter-clockwise and 3π/2
            // clockwise.
            return sw < 1e-9 ? 2 * Math.PI : sw;
        }

        internal override Mi_XYZ[] Points()
        {
            return new Mi_XYZ[] { EndPoint1, EndPoint2, EndPointC };
        }

        protected override void CopyPoints()
        {
            base.CopyPoints();
            // The centre is copied too, so a copy shares no point object with the original.
            EndPointC = EndPointC.Copy();
        }

        public override double Length()
        {
            // This is the plan length, with the Z rise left out: R 1000 with a sweep of π/2 gives
            // about 1570.8.
            return Radius * Sweep();
        }

        internal override Mi_XYZ Eval(double t)
        {
            double ang = Ang(EndPoint1) + Dir * Sweep() * t;
            double r = Radius;
            return new Mi_XYZ(EndPointC.X + r * Math.Cos(ang), EndPointC.Y + r * Math.Sin(ang),
                EndPoint1.Z + (EndPoint2.Z - EndPoint1.Z) * t);
        }

        internal override double TangentAngle(double t)
        {
            // Counter-clockwise, the tangent lies π/2 ahead of the radius angle; clockwise, it
            // lies π/2 behind.
            return Ang(EndPoint1) + Dir * (Sweep() * t + Math.PI / 2);
        }

        /// <summary>Points beyond the ends get the rate of the nearer extension.</summary>
        internal override double Param(Mi_XYZ pt, out double u)
        {
            // u is the signed radial offset of the point, positive inside a counter-clockwise arc.
            u = Dir * (Radius - EndPointC.Distance2D(pt));
            double sw = Sweep();
            double phi = Norm(Dir * (Ang(pt) - Ang(EndPoint1)));
            // A point past the end goes to whichever end is nearer in angle. With a sweep of π/2
            // and phi 7π/4, the point is π/4 before the start, so phi becomes -π/4 and the
            // parameter -0.5.
            if (phi > sw && phi - sw > 2 * Math.PI - phi)
            {
                phi -= 2 * Math.PI;
            }
            return phi / sw;
        }

        internal override bool SameDir(Mi_Curve cv, Mi_Devi devi)
        {
            Mi_Arc arc = cv as Mi_Arc;
            return arc != null && EndPointC.Distance2D(arc.EndPointC) <= Math.Max(devi.D, devi.A);
        }

        internal override void Reverse()
        {
            base.Reverse();
            m_bClockwise = !m_bClockwise;
        }

        internal override List<Mi_XYZ> Tessellate()
        {
            // Segments span at most π/32: a quarter arc gives 16, a full circle 64, and never
            // fewer than 2.
            int n = Math.Max(2, (int)Math.Ceiling(Sweep() / (Math.PI / 32)));
            List<Mi_XYZ> pts = new List<Mi_XYZ>();
            for (int i = 0; i <= n; i++)
            {
                pts.Add(Eval((double)i / n));
            }
            return pts;
        }

        public override Mi_Curve OffsetBy(double d)
        {
            Mi_Arc arc = (Mi_Arc)Copy();
            // k scales plan distances from the centre. R 1000 counter-clockwise offset by 100
            // gives k 0.9 and radius 900, with Z unchanged.
            double k = (Radius - Dir * d) / Radius;
            foreach (Mi_XYZ pt in new Mi_XYZ[] { arc.EndPoint1, arc.EndPoint2 })
            {
                pt.SetX(EndPointC.X + (pt.X - EndPointC.X) * k);
                pt.SetY(EndPointC.Y + (pt.Y - EndPointC.Y) * k);
            }
            return arc;
        }

        public override bool AdjustTerminal(bool bChange)
        {
            // Returns the direction before any change; with bChange, a clockwise arc is reversed
            // to counter-clockwise.
            bool bStd = !m_bClockwise;
            if (!bStd && bChange)
            {
                Reverse();
            }
            return bStd;
        }
    }
}
