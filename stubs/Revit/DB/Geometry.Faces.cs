// Stand-in for the Revit API: the geometry read back from an element. A direct shape gives its
// solids; a solid (an extrusion, see DirectShape.cs) gives its planar faces: the base (facing against
// the extrusion), the top, and one side a profile edge, each bounded by loops of edges.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        /// <summary>The element's geometry; null for an element that the stand-in keeps none for.</summary>
        public virtual GeometryElement get_Geometry(Options options) { return null; }
    }

    public partial class DirectShape
    {
        public override GeometryElement get_Geometry(Options options) { return new GeometryElement(m_shape); }
    }

    public partial class Options
    {
    }

    public partial class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> m_items;

        internal GeometryElement(IEnumerable<GeometryObject> items) { m_items = items.ToList(); }

        public IEnumerator<GeometryObject> GetEnumerator() { return m_items.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class Solid
    {
        public FaceArray Faces
        {
            get
            {
                Transform up = Transform.CreateTranslation(m_direction * m_distance);
                FaceArray faces = new FaceArray();
                PlanarFace bottom = new PlanarFace { FaceNormal = -m_direction };
                PlanarFace top = new PlanarFace { FaceNormal = m_direction };
                faces.Add(bottom);
                faces.Add(top);
                foreach (CurveLoop loop in m_loops)
                {
                    bottom.EdgeLoops.Add(new EdgeArray());
                    top.EdgeLoops.Add(new EdgeArray());
                    foreach (Curve cv in loop)
                    {
                        Curve cvUp = cv.CreateTransformed(up);
                        bottom.EdgeLoops.Last().Add(new Edge(cv));
                        top.EdgeLoops.Last().Add(new Edge(cvUp));
                        XYZ p0 = cv.GetEndPoint(0), p1 = cv.GetEndPoint(1);
                        PlanarFace side = new PlanarFace { FaceNormal = (p1 - p0).CrossProduct(m_direction).Normalize() };
                        side.EdgeLoops.Add(new EdgeArray { new Edge(cv), new Edge(Line.CreateBound(p1, up.OfPoint(p1))),
                            new Edge(cvUp.CreateReversed()), new Edge(Line.CreateBound(up.OfPoint(p0), p0)) });
                        faces.Add(side);
                    }
                }
                return faces;
            }
        }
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
}
