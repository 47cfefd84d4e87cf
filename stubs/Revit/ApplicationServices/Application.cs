// Stand-in for the Revit API: the application. It starts new projects from a small template and
// opens the stand-in's model files (see ModelFile.cs).
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        /// <summary>A new project from the template (two levels with their plan views, a 3D view, a wall, a floor and a text type, the drawing types), to be saved at pathName.</summary>
        public Document NewProjectDocument(string pathName)
        {
            Document doc = new Document(this, pathName);
            doc.Load(() =>
            {
                foreach (double elev in new[] { 0.0, 4000.0 })
                {
                    Level level = Level.Create(doc, elev / 304.8);
                    ViewPlan.Create(doc, ElementId.InvalidElementId, level.Id);
                }
                doc.ActiveView = new FilteredElementCollector(doc).OfClass(typeof(ViewPlan)).FirstElement() as View;
                View3D.CreateIsometric(doc, ElementId.InvalidElementId).Name = "{三维}";
                WallType wt = doc.AddElement(new WallType { Category = Category.Get(BuiltInCategory.OST_Walls), FamilyName = "基本墙" });
                wt.InitName("常规 - 200mm");
                wt.m_structure = CompoundStructure.CreateSimpleCompoundStructure(new[] { new CompoundStructureLayer(200 / 304.8, MaterialFunctionAssignment.Structure, ElementId.InvalidElementId) });
                FloorType ft = doc.AddElement(new FloorType { Category = Category.Get(BuiltInCategory.OST_Floors), FamilyName = "楼板" });
                ft.InitName("常规 - 150mm");
                ft.m_structure = CompoundStructure.CreateSimpleCompoundStructure(new[] { new CompoundStructureLayer(150 / 304.8, MaterialFunctionAssignment.Structure, ElementId.InvalidElementId) });
                TextNoteType.AddDefault(doc);
                doc.AddStandardTypes();
            });
            return doc;
        }
    }
}
