// Stand-in for the Revit API: what a plan view shows. A plan looks down from its level to the level
// below (a structural plan): the beams and floors at its level and the columns and walls under it.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        /// <summary>Whether a model element lies in this view's range; elements the stand-in gives no height range are always shown.</summary>
        internal virtual bool Shows(Element e) { return true; }
    }

    public partial class ViewPlan
    {
        private const double Tol = 1e-6;

        internal override bool Shows(Element e)
        {
            Level level = GenLevel;
            if (level == null || !ZRange(e, out double lo, out double hi))
                return true;
            double below = Document.Elements.OfType<Level>().Select(l => l.Elevation).Where(z => z < level.Elevation - Tol)
                .DefaultIfEmpty(double.NegativeInfinity).Max();
            if (hi - lo < Tol)
                return lo > below + Tol && lo < level.Elevation + Tol;
            return hi > below + Tol && lo < level.Elevation - Tol;
        }

        /// <summary>The heights (feet) an element spans: a wall from its base to its top, a column from its base to its top level, a curve between its ends, a floor at its top; a hosted one as its host.</summary>
        private static bool ZRange(Element e, out double lo, out double hi)
        {
            lo = hi = 0;
            Document doc = e.Document;
            if (e is FamilyInstance fi && fi.Host != null)
                return ZRange(fi.Host, out lo, out hi);
            if (e is Wall)
            {
                lo = Elev(doc, e.LevelId) + e.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble();
                ElementId top = e.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).AsElementId();
                hi = doc.GetElement(top) is Level
                    ? Elev(doc, top) + e.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble()
                    : lo + e.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).AsDouble();
                return true;
            }
            if (e is Floor)
            {
                lo = hi = Elev(doc, e.LevelId) + e.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).AsDouble();
                return true;
            }
            if (e.Location is LocationCurve lc)
            {
                lo = System.Math.Min(lc.Curve.GetEndPoint(0).Z, lc.Curve.GetEndPoint(1).Z);
                hi = System.Math.Max(lc.Curve.GetEndPoint(0).Z, lc.Curve.GetEndPoint(1).Z);
                return true;
            }
            if (e is FamilyInstance && e.Location is LocationPoint lp)
            {
                lo = hi = lp.Point.Z;
                Parameter top = e.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                if (top != null && doc.GetElement(top.AsElementId()) is Level)
                    hi = Elev(doc, top.AsElementId()) + e.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM).AsDouble();
                return true;
            }
            return false;
        }

        private static double Elev(Document doc, ElementId levelId)
        {
            return (doc.GetElement(levelId) as Level)?.Elevation ?? 0;
        }
    }

    public partial class Categories
    {
        // Revit's Categories answers both get_Item(bic) and an index; the index takes another compiled name.
        [System.Runtime.CompilerServices.IndexerName("ItemOf")]
        public Category this[BuiltInCategory bic] { get { return get_Item(bic); } }
    }
}
