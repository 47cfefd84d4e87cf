// Stand-in for the Revit API: direct shapes (elements holding the geometry they are given, as the edge
// members that transfer-up draws) and the geometry read back from an element: an extruded solid with
// its planar faces, each bounded by loops of edges.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class DirectShape : Element
    {
        private readonly List<GeometryObject> m_shape = new List<GeometryObject>();

        public static DirectShape CreateElement(Document document, ElementId categoryId, string appId, string appDataGUID)
        {
            BuiltInCategory bic = (BuiltInCategory)categoryId.IntegerValue;
            DirectShape ds = document.AddElement(new DirectShape { Category = Category.Get(bic) });
            ds.InitName(ds.Category.Name);
            return ds;
        }

        public void SetShape(IList<GeometryObject> shape)
        {
            List<GeometryObject> old = m_shape.ToList();
            Document.Modify(() => { m_shape.Clear(); m_shape.AddRange(old); });
            m_shape.Clear();
            m_shape.AddRange(shape);
        }

        public override GeometryElement get_Geometry(Options options) { return new GeometryElement(m_shape); }
    }

    public partial class Element
    {
        /// <summary>The element's geometry; null for an element that the stand-in keeps none for.</summary>
        public virtual GeometryElement get_Geometry(Options options) { return null; }
    }

    public partial class Options
    {
    }

    public abstract partial class GeometryObject
    {
    }

    public partial class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> m_items;

        internal GeometryElement(IEnumerable<GeometryObject> items) { m_items = items.ToList(); }

        public IEnumerator<GeometryObject> GetEnumerator() { return m_items.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class Solid : GeometryObject
    {
        public FaceArray Faces { get; } = new FaceArray();
    }

    public abstract partial class Face
    {
        public EdgeArrayArray EdgeLoops { get; } = new EdgeArrayArray();
    }

    public partial class PlanarFace : Face
    {
        public XYZ FaceNormal { get; internal set; }
    }

    public partial class Edge
    {
        private readonly Curve m_curve;

        internal Edge(Curve curve) { m_curve = curve; }

        public Curve AsCurve() { return m_curve; }
    }

    public partial class FaceArray : List<Face> { }

    public partial class EdgeArray : List<Edge> { }

    public partial class EdgeArrayArray : List<EdgeArray> { }

    public static partial class GeometryCreationUtilities
    {
        /// <summary>
        /// A prism: the plan loops (the first the outline, counter-clockwise; the rest holes) swept
        /// straight up by extrusionDist. Its faces: the base (facing down), the top, and one side a
        /// profile edge.
        /// </summary>
        public static Solid CreateExtrusionGeometry(IList<CurveLoop> profileLoops, XYZ extrusionDir, double extrusionDist)
        {
            Transform up = Transform.CreateTranslation(extrusionDir.Normalize() * extrusionDist);
            Solid solid = new Solid();
            PlanarFace bottom = new PlanarFace { FaceNormal = -XYZ.BasisZ };
            PlanarFace top = new PlanarFace { FaceNormal = XYZ.BasisZ };
            foreach (CurveLoop loop in profileLoops)
            {
                EdgeArray b = new EdgeArray();
                EdgeArray t = new EdgeArray();
                foreach (Curve cv in loop)
                {
                    b.Add(new Edge(cv));
                    t.Add(new Edge(cv.CreateTransformed(up)));
                    XYZ p0 = cv.GetEndPoint(0), p1 = cv.GetEndPoint(1);
                    PlanarFace side = new PlanarFace { FaceNormal = new XYZ(p1.Y - p0.Y, p0.X - p1.X, 0).Normalize() };
                    side.EdgeLoops.Add(new EdgeArray { new Edge(cv), new Edge(Line.CreateBound(p1, up.OfPoint(p1))),
                        new Edge(cv.CreateTransformed(up).CreateReversed()), new Edge(Line.CreateBound(up.OfPoint(p0), p0)) });
                    solid.Faces.Add(side);
                }
                bottom.EdgeLoops.Add(b);
                top.EdgeLoops.Add(t);
            }
            solid.Faces.Insert(0, bottom);
            solid.Faces.Insert(1, top);
            return solid;
        }
    }
}
