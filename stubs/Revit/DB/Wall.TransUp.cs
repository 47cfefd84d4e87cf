// Stand-in for the Revit API: a wall made from its elevation profile (a closed loop in the wall's
// vertical plane). Its location line is the profile's lowest level edge; its height the profile's.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Wall
    {
        public static Wall Create(Document doc, IList<Curve> profile, ElementId wallTypeId, ElementId levelId, bool structural)
        {
            Level level = (Level)doc.GetElement(levelId);
            List<XYZ> pts = profile.SelectMany(c => new[] { c.GetEndPoint(0), c.GetEndPoint(1) }).ToList();
            double zMin = pts.Min(p => p.Z);
            Curve baseLine = profile.Where(c => System.Math.Abs(c.GetEndPoint(0).Z - c.GetEndPoint(1).Z) < 1e-6)
                .OrderBy(c => c.GetEndPoint(0).Z).First();
            Wall wall = Create(doc, baseLine, wallTypeId, levelId, pts.Max(p => p.Z) - zMin, zMin - level.Elevation, false, structural);
            wall.Profile = profile.ToList();
            return wall;
        }

        /// <summary>The elevation profile of a wall made from one, else null.</summary>
        public IList<Curve> Profile { get; private set; }
    }
}
