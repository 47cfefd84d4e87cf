// Stand-in for the Revit API: opening a file as a document. A family file (.rfa, see
// DB/FamilyFile.cs) opens as a family document, any other as a model (see DB/ModelFile.cs).
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public Document OpenDocumentFile(string fileName)
        {
            if (fileName.EndsWith(".rfa", System.StringComparison.OrdinalIgnoreCase))
                return Document.OpenFamilyFile(this, fileName);
            return ModelFile.Read(this, fileName);
        }
    }
}
