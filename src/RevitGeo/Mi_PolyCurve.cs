using System;
using System.Collections.Generic;

namespace RevitGeo
{
    /// <summary>
    /// A chain of curves kept in the given order. Unlike Mi_Curve, TranslateBy and ZoomRatio
    /// change this object.
    /// </summary>
    public class Mi_PolyCurve
    {
        protected List<Mi_Curve> m_Curves = new List<Mi_Curve>();

        protected Mi_PolyCurve()
        {
        }

        /// <summary>Holds copies of the given curves.</summary>
        public Mi_PolyCurve(List<Mi_Curve> curves)
        {
            foreach (Mi_Curve cv in curves)
            {
                m_Curves.Add(cv.Copy());
            }
        }

        public List<Mi_Curve> Curves
        {
            get { return m_Curves; }
        }

        public int SegNum
        {
            get { return m_Curves.Count; }
        }

        /// <summary>The stored curve itself, so changes to it change this polycurve.</summary>
        public Mi_Curve GetSegCurve(int nIdx)
        {
            return m_Curves[nIdx];
        }

        /// <summary>A deep copy of the same kind (polycurve or area).</summary>
        public Mi_PolyCurve Copy()
        {
            Mi_PolyCurve pc = (Mi_PolyCurve)MemberwiseClone();
            pc.m_Curves = m_Curves.ConvertAll(cv => cv.Copy());
            return pc;
        }

        public void TranslateBy(Mi_XYZ vec)
        {
            for (int i = 0; i < m_Curves.Count; i++)
            {
                m_Curves[i] = m_Curves[i].TranslateBy(vec);
            }
        }

        public void ZoomRatio(double dRatio)
        {
            foreach (Mi_Curve cv in m_Curves)
            {
                cv.ZoomRatio(dRatio);
            }
        }

        /// <summary>Purge in plan with the default tolerance.</summary>
        public void Purge()
        {
            Purge(Mi_Devi.Default(), false);
        }

        /// <summary>
        /// Drops pieces no longer than devi.D and joins neighbours that continue one another
        /// (lines whose shared point lies within devi.D of the joined line or that turn by a sine
        /// within devi.A; arcs on one circle). When the chain is closed the last piece may join
        /// the first, and the joined piece stays first.
        /// </summary>
        public void Purge3D(Mi_Devi devi)
        {
            Purge(devi, true);
        }

        private void Purge(Mi_Devi devi, bool b3D)
        {
            m_Curves.RemoveAll(cv => cv.Length() <= devi.D);
            int n = m_Curves.Count;
            for (int i = 0; i < n && n > 1; i++)
            {
                Mi_Curve cvNext = m_Curves[(i + 1) % n];
                if ((i + 1 < n || IsClosed(devi, b3D)) && Dist(m_Curves[i].EndPoint2, cvNext.EndPoint1, b3D) <= devi.D)
                {
                    cvNext.EndPoint1 = m_Curves[i].EndPoint2.Copy();
                }
            }
            bool bClosed = IsClosed(devi, b3D);
            int k = 0;
            while (m_Curves.Count > 1 && k < m_Curves.Count - (bClosed ? 0 : 1))
            {
                int j = (k + 1) % m_Curves.Count;
                Mi_Curve cv = Join(m_Curves[k], m_Curves[j], devi, b3D);
                if (cv == null)
                {
                    k++;
                }
                else if (j == 0)
                {
                    m_Curves[0] = cv;
                    m_Curves.RemoveAt(k);
                }
                else
                {
                    m_Curves[k] = cv;
                    m_Curves.RemoveAt(j);
                }
            }
        }

        private bool IsClosed(Mi_Devi devi, bool b3D)
        {
            return m_Curves.Count > 1 && Dist(m_Curves[m_Curves.Count - 1].EndPoint2, m_Curves[0].EndPoint1, b3D) <= devi.D;
        }

        private static double Dist(Mi_XYZ a, Mi_XYZ b, bool b3D)
        {
            return b3D ? a.Distance3D(b) : a.Distance2D(b);
        }

        /// <summary>Distance of pt from the line through a and b.</summary>
        private static double DistToLine(Mi_XYZ pt, Mi_XYZ a, Mi_XYZ b, bool b3D)
        {
            Mi_XYZ ab = b - a;
            Mi_XYZ ap = pt - a;
            double abz = b3D ? ab.Z : 0;
            double apz = b3D ? ap.Z : 0;
            double cx = ab.Y * apz - abz * ap.Y;
            double cy = abz * ap.X - ab.X * apz;
            double cz = ab.X * ap.Y - ab.Y * ap.X;
            return Math.Sqrt(cx * cx + cy * cy + cz * cz) / Math.Sqrt(ab.X * ab.X + ab.Y * ab.Y + abz * abz);
        }

        /// <summary>cv1 followed by cv2 as one piece, or null when they do not continue one another.</summary>
        private static Mi_Curve Join(Mi_Curve cv1, Mi_Curve cv2, Mi_Devi devi, bool b3D)
        {
            if (cv1.IsArc != cv2.IsArc || Dist(cv1.EndPoint2, cv2.EndPoint1, b3D) > devi.D)
            {
                return null;
            }
            if (cv1.IsArc)
            {
                Mi_Arc arc1 = (Mi_Arc)cv1;
                Mi_Arc arc2 = (Mi_Arc)cv2;
                if (arc1.EndPointC.Distance2D(arc2.EndPointC) > devi.D || Math.Abs(arc1.Radius - arc2.Radius) > devi.D ||
                    arc1.AdjustTerminal(false) != arc2.AdjustTerminal(false))
                {
                    return null;
                }
            }
            else
            {
                Mi_XYZ d1 = cv1.EndPoint2 - cv1.EndPoint1;
                Mi_XYZ d2 = cv2.EndPoint2 - cv2.EndPoint1;
                double dot = d1.X * d2.X + d1.Y * d2.Y + (b3D ? d1.Z * d2.Z : 0);
                double len2 = Dist(cv2.EndPoint1, cv2.EndPoint2, b3D);
                bool bStraight = DistToLine(cv1.EndPoint2, cv1.EndPoint1, cv2.EndPoint2, b3D) <= devi.D ||
                    DistToLine(cv2.EndPoint2, cv1.EndPoint1, cv1.EndPoint2, b3D) <= devi.A * len2;
                if (dot <= 0 || !bStraight)
                {
                    return null;
                }
            }
            Mi_Curve cv = cv1.Copy();
            cv.EndPoint2 = cv2.EndPoint2.Copy();
            return cv;
        }
    }
}
