// Stand-in for the Revit API: stairs with their runs and landings (lengths in feet). The base and top
// are the parameters 底部标高, 底部偏移, 顶部标高 and 顶部偏移.
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Architecture
{
    public partial class Stairs : Element
    {
        internal readonly List<ElementId> m_runs = new List<ElementId>();
        internal readonly List<ElementId> m_landings = new List<ElementId>();

        public double ActualTreadDepth { get; internal set; }
        public double ActualRiserHeight { get; internal set; }

        /// <summary>The runs from bottom to top.</summary>
        public ICollection<ElementId> GetStairsRuns() { return new List<ElementId>(m_runs); }

        /// <summary>The landings from bottom to top.</summary>
        public ICollection<ElementId> GetStairsLandings() { return new List<ElementId>(m_landings); }
    }

    public partial class StairsType : ElementType
    {
    }

    public partial class StairsRun : Element
    {
        internal CurveLoop m_path;

        public double Height { get; internal set; }
        public double ActualRunWidth { get; set; }
        public int ActualTreadsNumber { get; internal set; }

        /// <summary>The walking line of the run, from its bottom to its top.</summary>
        public CurveLoop GetStairsPath() { return m_path; }
    }

    public partial class StairsLanding : Element
    {
        internal CurveLoop m_boundary;

        public CurveLoop GetFootprintBoundary() { return m_boundary; }
    }
}
