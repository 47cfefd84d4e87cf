using System;

namespace RevitGeo
{
    /// <summary>
    /// An angle in radians that converts to and from double.
    /// </summary>
    public class Mi_Angle
    {
        /// <summary>Radians to degrees factor.</summary>
        public const double RTA = 180.0 / Math.PI;
        /// <summary>Degrees to radians factor.</summary>
        public const double ATR = Math.PI / 180.0;

        private double m_dAngle;

        public Mi_Angle(double dAngle)
        {
            m_dAngle = dAngle;
        }

        public static implicit operator double(Mi_Angle ang)
        {
            return ang.m_dAngle;
        }

        public static implicit operator Mi_Angle(double dAngle)
        {
            return new Mi_Angle(dAngle);
        }

        /// <summary>
        /// Brings the angle into [0, 2π).
        /// </summary>
        public void UniAngle1()
        {
            m_dAngle %= 2 * Math.PI;
            if (m_dAngle < 0)
            {
                m_dAngle += 2 * Math.PI;
            }
        }

        /// <summary>
        /// Brings the angle into (-π, π].
        /// </summary>
        public void UniAngle2()
        {
            UniAngle1();
            if (m_dAngle > Math.PI)
            {
                m_dAngle -= 2 * Math.PI;
            }
        }

        public double ToDeg()
        {
            return m_dAngle * RTA;
        }
    }
}
