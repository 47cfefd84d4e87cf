// Stand-in for the Revit API: a family document, as Revit opens a family file: a reference level
// with its plan view, a 3D view, and the family's types and parameters in its FamilyManager.
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        public FamilyManager FamilyManager { get; private set; }

        internal static Document OpenFamilyFile(Application app, string fileName)
        {
            FamilyFile ff = FamilyFile.Read(fileName);
            Document doc = new Document(app, fileName, true);
            doc.Load(() =>
            {
                Level level = Level.Create(doc, 0);
                level.InitName("参照标高");
                ViewPlan.Create(doc, ElementId.InvalidElementId, level.Id);
                View3D.CreateIsometric(doc, ElementId.InvalidElementId).Name = "{三维}";
            });
            doc.FamilyManager = new FamilyManager(ff);
            return doc;
        }
    }
}
