// Stand-in for the Revit API: a direct shape, an element of a category whose geometry is given
// directly, here a solid extruded from closed curve loops.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract partial class GeometryObject
    {
    }

    /// <summary>An extrusion: its base loops, direction and length (feet).</summary>
    public partial class Solid : GeometryObject
    {
        internal List<CurveLoop> m_loops;
        internal XYZ m_direction;
        internal double m_distance;
    }

    public static partial class GeometryCreationUtilities
    {
        public static Solid CreateExtrusionGeometry(IList<CurveLoop> profileLoops, XYZ extrusionDir, double extrusionDist)
        {
            return new Solid { m_loops = profileLoops.ToList(), m_direction = extrusionDir.Normalize(), m_distance = extrusionDist };
        }
    }

    public partial class CurveLoop
    {
        public static CurveLoop Create(IList<Curve> curves)
        {
            CurveLoop loop = new CurveLoop();
            loop.m_curves.AddRange(curves);
            return loop;
        }
    }

    public partial class DirectShape : Element
    {
        private List<GeometryObject> m_shape = new List<GeometryObject>();

        public static DirectShape CreateElement(Document document, ElementId categoryId)
        {
            DirectShape ds = document.AddElement(new DirectShape { Category = Category.Get((BuiltInCategory)categoryId.IntegerValue) });
            ds.InitName(ds.Category.Name);
            return ds;
        }

        public void SetShape(IList<GeometryObject> shape)
        {
            List<GeometryObject> old = m_shape;
            Document.Modify(() => m_shape = old);
            m_shape = shape.ToList();
        }
    }
}
