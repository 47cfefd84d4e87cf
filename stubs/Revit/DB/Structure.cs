// Stand-in for the Revit API: structural enumerations.
namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }
}
