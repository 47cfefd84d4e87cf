// Stand-in for the Revit API: the architecture namespace, which the add-in imports. A namespace
// exists in the built assembly only with a type in it: the stair element, which has no members yet.
namespace Autodesk.Revit.DB.Architecture
{
    public partial class Stairs : Element
    {
    }
}
