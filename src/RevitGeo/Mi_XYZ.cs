using System;

namespace RevitGeo
{
    /// <summary>
    /// A point or vector in millimetres. Points are mutable: SetX/SetY/SetZ, Round and Normalize
    /// change this object; the operators and Ecc return new points.
    /// </summary>
    public class Mi_XYZ
    {
        private double m_dX;
        private double m_dY;
        private double m_dZ;

        public Mi_XYZ()
        {
        }

        public Mi_XYZ(double x, double y, double z = 0)
        {
            m_dX = x;
            m_dY = y;
            m_dZ = z;
        }

        public Mi_XYZ(Mi_XYZ pt)
        {
            m_dX = pt.m_dX;
            m_dY = pt.m_dY;
            m_dZ = pt.m_dZ;
        }

        public double X
        {
            get { return m_dX; }
        }

        public double Y
        {
            get { return m_dY; }
        }

        public double Z
        {
            get { return m_dZ; }
        }

        public void SetX(double x)
        {
            m_dX = x;
        }

        public void SetY(double y)
        {
            m_dY = y;
        }

        public void SetZ(double z)
        {
            m_dZ = z;
        }

        public Mi_XYZ Copy()
        {
            return new Mi_XYZ(this);
        }

        public double Distance2D(Mi_XYZ pt)
        {
            double dx = pt.m_dX - m_dX;
            double dy = pt.m_dY - m_dY;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public double Distance3D(Mi_XYZ pt)
        {
            double dz = pt.m_dZ - m_dZ;
            double d2 = Distance2D(pt);
            return Math.Sqrt(d2 * d2 + dz * dz);
        }

        /// <summary>
        /// Plan angle in radians, 0 to 2π, of the direction from this point to pt.
        /// </summary>
        public double Degre2D(Mi_XYZ pt)
        {
            double ang = Math.Atan2(pt.m_dY - m_dY, pt.m_dX - m_dX);
            return ang < 0 ? ang + 2 * Math.PI : ang;
        }

        /// <summary>
        /// True when the plan distance to pt is within dTol.
        /// </summary>
        public bool Equal2D(Mi_XYZ pt, double dTol)
        {
            return Distance2D(pt) <= dTol;
        }

        /// <summary>
        /// Rounds the coordinates to whole millimetres.
        /// </summary>
        public void Round()
        {
            m_dX = Math.Round(m_dX);
            m_dY = Math.Round(m_dY);
            m_dZ = Math.Round(m_dZ);
        }

        /// <summary>
        /// Scales this vector to unit length; a zero vector stays zero.
        /// </summary>
        public void Normalize()
        {
            double len = Math.Sqrt(m_dX * m_dX + m_dY * m_dY + m_dZ * m_dZ);
            if (len > 0)
            {
                m_dX /= len;
                m_dY /= len;
                m_dZ /= len;
            }
        }

        /// <summary>
        /// This point moved by (dx, dy) turned counter-clockwise by ang radians; Z is kept.
        /// </summary>
        public Mi_XYZ Ecc(double dx, double dy, double ang)
        {
            double c = Math.Cos(ang);
            double s = Math.Sin(ang);
            return new Mi_XYZ(m_dX + dx * c - dy * s, m_dY + dx * s + dy * c, m_dZ);
        }

        /// <summary>
        /// The offset of pt from this point in axes turned by rot radians, rounded to whole
        /// millimetres: the inverse of Ecc, so this.Ecc(ex, ey, rot) gives pt back.
        /// </summary>
        public void EccValue(Mi_XYZ pt, double rot, ref int ex, ref int ey)
        {
            double dx = pt.m_dX - m_dX;
            double dy = pt.m_dY - m_dY;
            double c = Math.Cos(rot);
            double s = Math.Sin(rot);
            ex = (int)Math.Round(dx * c + dy * s);
            ey = (int)Math.Round(-dx * s + dy * c);
        }

        public static Mi_XYZ operator +(Mi_XYZ a, Mi_XYZ b)
        {
            return new Mi_XYZ(a.m_dX + b.m_dX, a.m_dY + b.m_dY, a.m_dZ + b.m_dZ);
        }

        public static Mi_XYZ operator -(Mi_XYZ a, Mi_XYZ b)
        {
            return new Mi_XYZ(a.m_dX - b.m_dX, a.m_dY - b.m_dY, a.m_dZ - b.m_dZ);
        }

        public static Mi_XYZ operator *(Mi_XYZ a, double d)
        {
            return new Mi_XYZ(a.m_dX * d, a.m_dY * d, a.m_dZ * d);
        }

        public static Mi_XYZ operator /(Mi_XYZ a, double d)
        {
            return new Mi_XYZ(a.m_dX / d, a.m_dY / d, a.m_dZ / d);
        }
    }
}
