// Stand-in for the Revit API: geometry (points, vectors, transforms, lines and arcs), in feet.
using System;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public static readonly XYZ Zero = new XYZ(0, 0, 0);
        public static readonly XYZ BasisX = new XYZ(1, 0, 0);
        public static readonly XYZ BasisY = new XYZ(0, 1, 0);
        public static readonly XYZ BasisZ = new XYZ(0, 0, 1);

        public XYZ() { }
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public double GetLength() { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        public double DistanceTo(XYZ p) { return (this - p).GetLength(); }
        public double DotProduct(XYZ v) { return X * v.X + Y * v.Y + Z * v.Z; }
        public XYZ CrossProduct(XYZ v) { return new XYZ(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X); }
        public XYZ Normalize() { double l = GetLength(); return l == 0 ? this : this / l; }
        public XYZ Add(XYZ v) { return this + v; }
        public XYZ Multiply(double d) { return this * d; }
        public static XYZ operator +(XYZ a, XYZ b) { return new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static XYZ operator -(XYZ a, XYZ b) { return new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static XYZ operator -(XYZ a) { return new XYZ(-a.X, -a.Y, -a.Z); }
        public static XYZ operator *(XYZ a, double d) { return new XYZ(a.X * d, a.Y * d, a.Z * d); }
        public static XYZ operator *(double d, XYZ a) { return a * d; }
        public static XYZ operator /(XYZ a, double d) { return new XYZ(a.X / d, a.Y / d, a.Z / d); }

        public override string ToString() { return "(" + X.ToString("0.######") + ", " + Y.ToString("0.######") + ", " + Z.ToString("0.######") + ")"; }
    }

    public partial class Transform
    {
        public static Transform Identity { get { return new Transform(); } }

        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ BasisX { get; set; } = XYZ.BasisX;
        public XYZ BasisY { get; set; } = XYZ.BasisY;
        public XYZ BasisZ { get; set; } = XYZ.BasisZ;

        public static Transform CreateTranslation(XYZ v) { return new Transform { Origin = v }; }

        public static Transform CreateRotation(XYZ axis, double angle) { return CreateRotationAtPoint(axis, angle, XYZ.Zero); }

        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ origin)
        {
            XYZ k = axis.Normalize();
            Func<XYZ, XYZ> rot = v => v * Math.Cos(angle) + k.CrossProduct(v) * Math.Sin(angle) + k * (k.DotProduct(v) * (1 - Math.Cos(angle)));
            Transform t = new Transform { BasisX = rot(XYZ.BasisX), BasisY = rot(XYZ.BasisY), BasisZ = rot(XYZ.BasisZ) };
            t.Origin = origin - t.OfVector(origin);
            return t;
        }

        public XYZ OfVector(XYZ v) { return BasisX * v.X + BasisY * v.Y + BasisZ * v.Z; }
        public XYZ OfPoint(XYZ p) { return Origin + OfVector(p); }

        public Transform Multiply(Transform right)
        {
            return new Transform { Origin = OfPoint(right.Origin), BasisX = OfVector(right.BasisX), BasisY = OfVector(right.BasisY), BasisZ = OfVector(right.BasisZ) };
        }

        public Transform Inverse
        {
            get
            {
                // Rigid transforms only: the inverse of an orthonormal basis is its transpose.
                Transform t = new Transform
                {
                    BasisX = new XYZ(BasisX.X, BasisY.X, BasisZ.X),
                    BasisY = new XYZ(BasisX.Y, BasisY.Y, BasisZ.Y),
                    BasisZ = new XYZ(BasisX.Z, BasisY.Z, BasisZ.Z),
                };
                t.Origin = -t.OfVector(Origin);
                return t;
            }
        }
    }

    public abstract partial class Curve
    {
        public abstract XYZ GetEndPoint(int index);
        public abstract double Length { get; }
        public abstract XYZ Evaluate(double parameter, bool normalized);
        public abstract Curve CreateTransformed(Transform t);
        public abstract Curve CreateReversed();
        /// <summary>
        /// Revit's Curve.Project returns an IntersectionResult; this stub returns the nearest point
        /// itself, and Distance measures to that point.
        /// </summary>
        public abstract XYZ Project(XYZ point);
        public double Distance(XYZ point) { return Project(point).DistanceTo(point); }
    }

    public partial class Line : Curve
    {
        /// <summary>Revit refuses curves shorter than about 0.8 mm.</summary>
        public const double ShortCurveTolerance = 1.0 / 384;
        private readonly XYZ m_p0, m_p1;

        private Line(XYZ p0, XYZ p1) { m_p0 = p0; m_p1 = p1; }

        public static Line CreateBound(XYZ p0, XYZ p1)
        {
            if (p0.DistanceTo(p1) < ShortCurveTolerance)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("Curve length is too small.");
            return new Line(p0, p1);
        }

        /// <summary>
        /// The line is stored as the segment from origin to origin plus direction, so GetEndPoint,
        /// Length, Evaluate and Project all treat it as bound; Revit's unbound line has no end
        /// points and throws on GetEndPoint.
        /// </summary>
        public static Line CreateUnbound(XYZ origin, XYZ direction) { return new Line(origin, origin + direction); }

        public XYZ Origin { get { return m_p0; } }
        public XYZ Direction { get { return (m_p1 - m_p0).Normalize(); } }
        /// <summary>
        /// Any index other than 0 gives the second end here; Revit accepts only 0 or 1 and throws
        /// for any other index.
        /// </summary>
        public override XYZ GetEndPoint(int index) { return index == 0 ? m_p0 : m_p1; }
        public override double Length { get { return m_p0.DistanceTo(m_p1); } }

        public override XYZ Evaluate(double parameter, bool normalized)
        {
            double t = normalized ? parameter : parameter / Length;
            return m_p0 + (m_p1 - m_p0) * t;
        }

        public override Curve CreateTransformed(Transform t) { return new Line(t.OfPoint(m_p0), t.OfPoint(m_p1)); }
        public override Curve CreateReversed() { return new Line(m_p1, m_p0); }

        public override XYZ Project(XYZ point)
        {
            XYZ d = m_p1 - m_p0;
            double t = Math.Max(0, Math.Min(1, (point - m_p0).DotProduct(d) / d.DotProduct(d)));
            return m_p0 + d * t;
        }
    }

    public partial class Arc : Curve
    {
        private XYZ m_center, m_xAxis, m_yAxis;
        private double m_radius, m_start, m_end;

        private Arc() { }

        /// <summary>An arc through three points: two ends and one point on the arc.</summary>
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            // Circle through three points, in the plane they span.
            XYZ a = end0, b = end1, c = pointOnArc;
            XYZ ab = b - a, ac = c - a;
            XYZ n = ab.CrossProduct(ac);
            if (n.GetLength() < 1e-12) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The points are collinear.");
            XYZ center = a + (n.CrossProduct(ab) * ac.DotProduct(ac) + ac.CrossProduct(n) * ab.DotProduct(ab)) / (2 * n.DotProduct(n));
            // The arc runs counter-clockwise about its normal from end0 through pointOnArc to end1.
            XYZ normal = ac.CrossProduct(ab).Normalize();
            Arc arc = new Arc { m_center = center, m_radius = center.DistanceTo(a) };
            arc.m_xAxis = (a - center).Normalize();
            arc.m_yAxis = normal.CrossProduct(arc.m_xAxis);
            arc.m_start = 0;
            arc.m_end = arc.AngleOf(b);
            return arc;
        }

        /// <summary>An arc about a centre in the plane of the two axes, from startAngle to endAngle (radians, counter-clockwise).</summary>
        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            // The axes are only normalized, never checked for being perpendicular; Revit rejects
            // an arc whose axes are not orthogonal with an exception.
            return new Arc { m_center = center, m_radius = radius, m_start = startAngle, m_end = endAngle, m_xAxis = xAxis.Normalize(), m_yAxis = yAxis.Normalize() };
        }

        private double AngleOf(XYZ p)
        {
            XYZ v = p - m_center;
            double ang = Math.Atan2(v.DotProduct(m_yAxis), v.DotProduct(m_xAxis));
            while (ang < m_start - 1e-12) ang += 2 * Math.PI;
            return ang;
        }

        private XYZ PointAt(double ang) { return m_center + (m_xAxis * Math.Cos(ang) + m_yAxis * Math.Sin(ang)) * m_radius; }

        public XYZ Center { get { return m_center; } }
        public double Radius { get { return m_radius; } }
        public XYZ Normal { get { return m_xAxis.CrossProduct(m_yAxis); } }
        public override XYZ GetEndPoint(int index) { return PointAt(index == 0 ? m_start : m_end); }
        public override double Length { get { return m_radius * (m_end - m_start); } }

        public override XYZ Evaluate(double parameter, bool normalized)
        {
            double t = normalized ? parameter : parameter / Length;
            return PointAt(m_start + (m_end - m_start) * t);
        }

        public override Curve CreateTransformed(Transform t)
        {
            // The radius is copied unchanged, so a transform that scales gives an arc of the old
            // radius, where Revit scales the radius with the transform.
            return new Arc { m_center = t.OfPoint(m_center), m_radius = m_radius, m_start = m_start, m_end = m_end, m_xAxis = t.OfVector(m_xAxis), m_yAxis = t.OfVector(m_yAxis) };
        }

        public override Curve CreateReversed()
        {
            return Create(GetEndPoint(1), GetEndPoint(0), Evaluate(0.5, true));
        }

        public override XYZ Project(XYZ point)
        {
            XYZ v = point - m_center;
            XYZ inPlane = m_xAxis * v.DotProduct(m_xAxis) + m_yAxis * v.DotProduct(m_yAxis);
            if (inPlane.GetLength() < 1e-12) return GetEndPoint(0);
            XYZ p = m_center + inPlane.Normalize() * m_radius;
            double ang = AngleOf(p);
            if (ang <= m_end) return p;
            XYZ e0 = GetEndPoint(0), e1 = GetEndPoint(1);
            return point.DistanceTo(e0) < point.DistanceTo(e1) ? e0 : e1;
        }
    }

    public partial class BoundingBoxXYZ
    {
        public XYZ Min { get; set; } = XYZ.Zero;
        public XYZ Max { get; set; } = XYZ.Zero;
    }
}
