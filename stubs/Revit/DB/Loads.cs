// Stand-in for the Revit API: structural loads. Their forces are parameters in Revit's internal units:
// Fx, Fy, Fz (kg·ft/s²) and Mx, My, Mz (kg·ft²/s²) for a point load; Fx 1, Fy 1, Fz 1 for a line load
// (kg/s²) or an area load (kg/(ft·s²)). The parameter 荷载工况 names the load's LoadCase.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Structure
{
    public partial class LoadCase : Element
    {
    }

    public partial class PointLoad : Element
    {
        public XYZ Point { get; internal set; }
    }

    public partial class LineLoad : Element
    {
        public XYZ StartPoint { get; internal set; }
        public XYZ EndPoint { get; internal set; }
    }

    public partial class AreaLoad : Element
    {
        internal readonly List<CurveLoop> m_loops = new List<CurveLoop>();

        public IList<CurveLoop> GetLoops() { return m_loops.ToList(); }
    }
}
