// Stand-in for the Revit API: the structural use of a family instance and its placement.
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    public partial class FamilyInstance
    {
        public StructuralType StructuralType { get; internal set; }

        /// <summary>
        /// The instance's own axes: at its point, turned by its rotation; along its curve (X from the
        /// start to the end, Z up unless the curve is vertical) for a curve-based instance.
        /// </summary>
        public Transform GetTransform()
        {
            if (Location is LocationPoint lp)
            {
                Transform rot = Transform.CreateRotation(XYZ.BasisZ, lp.Rotation);
                rot.Origin = lp.Point;
                return rot;
            }
            Curve c = ((LocationCurve)Location).Curve;
            XYZ x = (c.GetEndPoint(1) - c.GetEndPoint(0)).Normalize();
            XYZ up = System.Math.Abs(x.Z) > 0.999 ? XYZ.BasisX : XYZ.BasisZ;
            XYZ y = up.CrossProduct(x).Normalize();
            return new Transform { Origin = c.GetEndPoint(0), BasisX = x, BasisY = y, BasisZ = x.CrossProduct(y) };
        }
    }

    public partial class Level
    {
        /// <summary>The stand-in's project base point is at elevation 0, so this is the elevation.</summary>
        public double ProjectElevation { get { return Elevation; } }
    }

    public partial class Opening
    {
        /// <summary>The outline of an opening that is not a wall rectangle (a floor opening).</summary>
        public CurveArray BoundaryCurves { get; internal set; }
    }
}
