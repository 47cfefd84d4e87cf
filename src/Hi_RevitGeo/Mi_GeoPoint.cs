using System;

namespace Hi_RevitGeo
{
    /// <summary>
    /// A point or vector of the stair layout, in millimetres.
    /// </summary>
    public class Mi_GeoPoint
    {
        private double m_dX;
        private double m_dY;
        private double m_dZ;

        public Mi_GeoPoint()
        {
        }

        public Mi_GeoPoint(double x, double y, double z)
        {
            m_dX = x;
            m_dY = y;
            m_dZ = z;
        }

        public Mi_GeoPoint(Mi_GeoPoint pt)
            : this(pt.m_dX, pt.m_dY, pt.m_dZ)
        {
        }

        public double X()
        {
            return m_dX;
        }

        public double Y()
        {
            return m_dY;
        }

        public double Z()
        {
            return m_dZ;
        }

        public double GeoDistance2D(Mi_GeoPoint pt)
        {
            double dx = pt.m_dX - m_dX;
            double dy = pt.m_dY - m_dY;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Plan angle in radians, 0 to 2π, of this point seen from ptBase (of this vector when
        /// ptBase is the origin).
        /// </summary>
        public double GeoDegre2D(Mi_GeoPoint ptBase)
        {
            double ang = Math.Atan2(m_dY - ptBase.m_dY, m_dX - ptBase.m_dX);
            return ang < 0 ? ang + 2 * Math.PI : ang;
        }

        /// <summary>Scales this vector to unit length; a zero vector stays zero.</summary>
        public void GeoNormalize()
        {
            double len = Math.Sqrt(m_dX * m_dX + m_dY * m_dY + m_dZ * m_dZ);
            if (len > 0)
            {
                m_dX /= len;
                m_dY /= len;
                m_dZ /= len;
            }
        }

        public static Mi_GeoPoint operator +(Mi_GeoPoint a, Mi_GeoPoint b)
        {
            return new Mi_GeoPoint(a.m_dX + b.m_dX, a.m_dY + b.m_dY, a.m_dZ + b.m_dZ);
        }

        public static Mi_GeoPoint operator -(Mi_GeoPoint a, Mi_GeoPoint b)
        {
            return new Mi_GeoPoint(a.m_dX - b.m_dX, a.m_dY - b.m_dY, a.m_dZ - b.m_dZ);
        }

        public static Mi_GeoPoint operator *(Mi_GeoPoint a, double d)
        {
            return new Mi_GeoPoint(a.m_dX * d, a.m_dY * d, a.m_dZ * d);
        }

        public static Mi_GeoPoint operator /(Mi_GeoPoint a, double d)
        {
            return new Mi_GeoPoint(a.m_dX / d, a.m_dY / d, a.m_dZ / d);
        }
    }
}
