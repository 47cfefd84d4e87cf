using System.Collections.Generic;
using RevitGeo;

namespace RevitData
{
    /// <summary>A standard floor of the drawing model; grid lines and points go to the last one made.</summary>
    public class Hi_CadStdFloor
    {
        private int m_nHeight;
        internal readonly List<Hi_CadGrid> m_grids = new List<Hi_CadGrid>();
        internal readonly List<Mi_XYZ> m_points = new List<Mi_XYZ>();

        public static Hi_CadStdFloor Create(int nHeight)
        {
            Hi_CadStdFloor flr = new Hi_CadStdFloor();
            flr.m_nHeight = nHeight;
            Hi_CadProject.s_stdFloors.Add(flr);
            return flr;
        }

        internal static Hi_CadStdFloor Current
        {
            get { return Hi_CadProject.s_stdFloors.Count == 0 ? Create(0) : Hi_CadProject.s_stdFloors[Hi_CadProject.s_stdFloors.Count - 1]; }
        }
    }
}
