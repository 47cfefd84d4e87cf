using RevitGeo;

namespace RevitData
{
    /// <summary>A grid line (mm) of the current standard floor of the drawing model.</summary>
    public class Hi_CadGrid
    {
        private Mi_Curve m_curve;
        private bool m_bAxis;

        /// <summary>Adds a copy of the curve; bAxis marks a named axis line rather than a plain grid line.</summary>
        public static Hi_CadGrid Create(Mi_Curve curve, bool bAxis)
        {
            Hi_CadGrid gd = new Hi_CadGrid();
            gd.m_curve = curve.Copy();
            gd.m_bAxis = bAxis;
            Hi_CadStdFloor.Current.m_grids.Add(gd);
            return gd;
        }
    }
}
