// Stand-in for the Revit API: what model matching changes on a family instance, as in Revit: a
// beam's or brace's location curve ends at the heights its end offsets (起点标高偏移, 终点标高偏移)
// give above its reference level, so setting an offset moves that end; an instance is named after
// its type, so a new type renames it.
namespace Autodesk.Revit.DB
{
    public partial class FamilyInstance
    {
        public override string Name
        {
            get { return Symbol?.Name ?? base.Name; }
            set { base.Name = value; }
        }

        internal Curve AtEndOffsets(Curve curve)
        {
            Parameter start = LookupParameter("起点标高偏移"), end = LookupParameter("终点标高偏移");
            Level level = Document?.GetElement(get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM)?.AsElementId()) as Level;
            if (start == null || end == null || level == null)
                return curve;
            XYZ p0 = curve.GetEndPoint(0), p1 = curve.GetEndPoint(1);
            double z0 = level.Elevation + start.AsDouble(), z1 = level.Elevation + end.AsDouble();
            if (curve is Line)
                return Line.CreateBound(new XYZ(p0.X, p0.Y, z0), new XYZ(p1.X, p1.Y, z1));
            return curve.CreateTransformed(Transform.CreateTranslation(new XYZ(0, 0, z0 - p0.Z)));
        }
    }
}
