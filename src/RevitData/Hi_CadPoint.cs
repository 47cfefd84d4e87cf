using RevitGeo;

namespace RevitData
{
    /// <summary>A grid point (mm) of the current standard floor of the drawing model.</summary>
    public static class Hi_CadPoint
    {
        public static void Create(double x, double y)
        {
            Hi_CadStdFloor.Current.m_points.Add(new Mi_XYZ(x, y));
        }
    }
}
