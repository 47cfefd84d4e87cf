using System;

namespace RevitGeo
{
    /// <summary>
    /// Tolerances: a distance D in millimetres and an angle A given as a sine (for arcs A is
    /// read as the allowed distance between centres, see Mi_Arc).
    /// </summary>
    public class Mi_Devi
    {
        private double m_dDist;
        private double m_dAng;

        public Mi_Devi(double dDist, double dAng)
        {
            m_dDist = dDist;
            m_dAng = dAng;
        }

        internal double D
        {
            get { return m_dDist; }
        }

        internal double A
        {
            get { return m_dAng; }
        }

        public void SetA(double dAng)
        {
            m_dAng = dAng;
        }

        /// <summary>
        /// Numeric precision: 1 mm and a sine of 1e-6.
        /// </summary>
        public static Mi_Devi Default()
        {
            return new Mi_Devi(1.0, 1e-6);
        }

        /// <summary>
        /// Model precision: 10 mm and 1 degree.
        /// </summary>
        public static Mi_Devi ModelDefault()
        {
            return new Mi_Devi(10.0, Math.Sin(Mi_Angle.ATR));
        }
    }
}
