// Stand-in for the Revit API: grids, phases and curve loops.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Grid : Element
    {
        public Curve Curve { get; internal set; }
    }

    /// <summary>A construction phase; the document keeps its phases in time order.</summary>
    public partial class Phase : Element
    {
    }

    public partial class CurveLoop : IEnumerable<Curve>
    {
        internal readonly List<Curve> m_curves = new List<Curve>();

        public IEnumerator<Curve> GetEnumerator() { return m_curves.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
