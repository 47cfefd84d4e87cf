// Stand-in for the Revit API: sloped floors and openings cut through a floor (Document.Create).
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        /// <summary>
        /// A floor whose top rises by slope (rise over run) along the slope arrow, from the arrow's
        /// start at the level's height: the profile's points take those heights.
        /// </summary>
        public Floor NewSlab(CurveArray profile, Level level, Line slopedArrow, double slope, bool isStructural)
        {
            XYZ o = slopedArrow.GetEndPoint(0);
            XYZ d = slopedArrow.GetEndPoint(1) - o;
            d = new XYZ(d.X, d.Y, 0).Normalize();
            CurveArray sloped = new CurveArray();
            foreach (Curve c in profile)
            {
                XYZ p0 = c.GetEndPoint(0), p1 = c.GetEndPoint(1);
                sloped.Append(Line.CreateBound(Height(p0, o, d, slope, level), Height(p1, o, d, slope, level)));
            }
            FloorType type = new FilteredElementCollector(m_doc).OfClass(typeof(FloorType)).Cast<FloorType>().First(t => !t.IsFoundationSlab);
            return NewFloor(sloped, type, level, isStructural);
        }

        private static XYZ Height(XYZ p, XYZ o, XYZ d, double slope, Level level)
        {
            double run = (p.X - o.X) * d.X + (p.Y - o.Y) * d.Y;
            return new XYZ(p.X, p.Y, level.Elevation + slope * run);
        }

        /// <summary>An opening cut through a floor (or another host) along the closed profile.</summary>
        public Opening NewOpening(Element hostElement, CurveArray profile, bool bPerpendicularFace)
        {
            Opening op = new Opening { Category = Category.Get(BuiltInCategory.OST_FloorOpening), Host = hostElement, BoundaryCurves = profile };
            op.InitName("楼板洞口");
            return m_doc.AddElement(op);
        }
    }
}
