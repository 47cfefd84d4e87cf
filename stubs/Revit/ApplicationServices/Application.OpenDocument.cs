// Stand-in for the Revit API: opening a file as a document. A family file (.rfa, see
// DB/FamilyFile.cs) opens as a family document.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public Document OpenDocumentFile(string fileName)
        {
            return Document.OpenFamilyFile(this, fileName);
        }
    }
}
