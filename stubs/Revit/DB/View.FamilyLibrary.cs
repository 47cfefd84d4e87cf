// Stand-in for the Revit API: which views can be printed (all but internal ones).
namespace Autodesk.Revit.DB
{
    public partial class View
    {
        public bool CanBePrinted { get { return ViewType != ViewType.Undefined; } }
    }
}
