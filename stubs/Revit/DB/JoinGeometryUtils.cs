// Stand-in for the Revit API: joined geometry. As Revit joins structural walls, floors, columns and
// framing whose solids touch, two such elements are joined when their boxes (location, section and
// heights) overlap. In a join floors cut walls, walls cut columns and columns cut framing (of two of
// a kind, the older cuts) until the order is switched.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static partial class JoinGeometryUtils
    {
        public static ICollection<ElementId> GetJoinedElements(Document document, Element element)
        {
            double[] box = Box(element);
            if (box == null)
                return new List<ElementId>();
            return document.Elements.Where(e => e != element && Overlap(box, Box(e))).Select(e => e.Id).ToList();
        }

        /// <summary>
        /// Public in Revit; private in this stub.
        /// </summary>
        private static bool AreElementsJoined(Document document, Element firstElement, Element secondElement)
        {
            return firstElement != secondElement && Overlap(Box(firstElement), Box(secondElement));
        }

        /// <summary>Whether the first element cuts the second in their join.</summary>
        public static bool IsCuttingElementInJoin(Document document, Element firstElement, Element secondElement)
        {
            if (!AreElementsJoined(document, firstElement, secondElement))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The elements are not joined.");
            int r1 = Rank(firstElement), r2 = Rank(secondElement);
            bool bFirst = r1 != r2 ? r1 > r2 : firstElement.Id.IntegerValue < secondElement.Id.IntegerValue;
            return bFirst != document.m_switchedJoins.Contains(Key(firstElement, secondElement));
        }

        public static void SwitchJoinOrder(Document document, Element firstElement, Element secondElement)
        {
            if (!AreElementsJoined(document, firstElement, secondElement))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The elements are not joined.");
            string key = Key(firstElement, secondElement);
            bool had = document.m_switchedJoins.Contains(key);
            document.Modify(() => { if (had) document.m_switchedJoins.Add(key); else document.m_switchedJoins.Remove(key); });
            if (had) document.m_switchedJoins.Remove(key); else document.m_switchedJoins.Add(key);
        }

        private static string Key(Element a, Element b)
        {
            return Math.Min(a.Id.IntegerValue, b.Id.IntegerValue) + "-" + Math.Max(a.Id.IntegerValue, b.Id.IntegerValue);
        }

        private static int Rank(Element e)
        {
            return e is Floor ? 3 : e is Wall ? 2 : e.Category.BuiltInCategory == BuiltInCategory.OST_StructuralColumns ? 1 : 0;
        }

        private static bool Overlap(double[] a, double[] b)
        {
            const double tol = 1e-6;
            return a != null && b != null && a[0] <= b[3] + tol && b[0] <= a[3] + tol && a[1] <= b[4] + tol && b[1] <= a[4] + tol
                && a[2] <= b[5] + tol && b[2] <= a[5] + tol;
        }

        /// <summary>The box (x, y, z min then max, feet) of a wall, floor, structural column or framing; null for others.</summary>
        private static double[] Box(Element e)
        {
            Document doc = e.Document;
            switch (e)
            {
                case Wall w:
                    double zb = Elev(doc, w.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT)) + w.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble();
                    Parameter top = w.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE);
                    double zt = top.AsElementId() == ElementId.InvalidElementId ? zb + w.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).AsDouble()
                        : Elev(doc, top) + w.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble();
                    return Of(Ends(((LocationCurve)w.Location).Curve), w.Width / 2, w.Width / 2, zb, zt);
                case Floor f:
                    double off = f.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).AsDouble();
                    List<XYZ> pts = f.Profile.SelectMany(Ends).ToList();
                    double t = f.FloorType?.GetCompoundStructure()?.GetWidth() ?? 0;
                    return Of(pts, 0, 0, pts.Min(p => p.Z) + off - t, pts.Max(p => p.Z) + off);
                case FamilyInstance fi when fi.Category != null && (fi.Category.BuiltInCategory == BuiltInCategory.OST_StructuralColumns
                    || fi.Category.BuiltInCategory == BuiltInCategory.OST_StructuralFraming):
                    double b = fi.Symbol?.LookupParameter("b")?.AsDouble() ?? 0, h = fi.Symbol?.LookupParameter("h")?.AsDouble() ?? 0;
                    if (fi.Location is LocationPoint lp)
                        return Of(new[] { lp.Point }, b / 2, h / 2, Elev(doc, fi.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM))
                            + fi.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM).AsDouble(),
                            Elev(doc, fi.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM)) + fi.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM).AsDouble());
                    List<XYZ> ends = Ends(((LocationCurve)fi.Location).Curve).ToList();
                    bool bBeam = fi.Category.BuiltInCategory == BuiltInCategory.OST_StructuralFraming;
                    return Of(ends, b / 2, b / 2, ends.Min(p => p.Z) - (bBeam ? h : 0), ends.Max(p => p.Z));
                default:
                    return null;
            }
        }

        private static IEnumerable<XYZ> Ends(Curve c) { return new[] { c.GetEndPoint(0), c.GetEndPoint(1) }; }

        private static double Elev(Document doc, Parameter levelParam)
        {
            return (doc.GetElement(levelParam.AsElementId()) as Level)?.Elevation ?? 0;
        }

        private static double[] Of(IEnumerable<XYZ> pts, double dx, double dy, double zMin, double zMax)
        {
            // Both horizontal sides are padded by the larger half-size and a column's rotation or
            // a member's direction is ignored, so the box can be wider than the element's real
            // section.
            double d = Math.Max(dx, dy);
            return new[] { pts.Min(p => p.X) - d, pts.Min(p => p.Y) - d, zMin, pts.Max(p => p.X) + d, pts.Max(p => p.Y) + d, zMax };
        }
    }

    public partial class Document
    {
        internal readonly HashSet<string> m_switchedJoins = new HashSet<string>();
    }
}
