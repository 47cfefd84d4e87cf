// Stand-in for the Revit API: element ids.
namespace Autodesk.Revit.DB
{
    public partial class ElementId
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1);

        public ElementId(int id) { IntegerValue = id; }
        public ElementId(BuiltInCategory bic) { IntegerValue = (int)bic; }

        public int IntegerValue { get; }

        public override bool Equals(object obj) { return obj is ElementId o && o.IntegerValue == IntegerValue; }
        public override int GetHashCode() { return IntegerValue; }
        public override string ToString() { return IntegerValue.ToString(); }
        public static bool operator ==(ElementId a, ElementId b) { return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b)); }
        public static bool operator !=(ElementId a, ElementId b) { return !(a == b); }
    }
}
