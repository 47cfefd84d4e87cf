using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTool
{
    /// <summary>Views: the 3D views of a model, and how one draws an element.</summary>
    public static partial class Hi_TView
    {
        /// <summary>The 3D views of the document (not templates), by name.</summary>
        public static List<View3D> Return3DViewList(Document doc)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(View3D)).Cast<View3D>().Where(v => !v.IsTemplate).OrderBy(v => v.Name).ToList();
        }

        /// <summary>The 3D view of that name, made (an isometric view of the type of the model's 3D views) where there is none.</summary>
        public static View3D Create3DView(Document doc, string strName)
        {
            List<View3D> views = Return3DViewList(doc);
            View3D view = views.FirstOrDefault(v => v.Name == strName);
            if (view == null)
            {
                ElementId typeId = views.Count == 0 ? ElementId.InvalidElementId : views[0].GetTypeId();
                view = View3D.CreateIsometric(doc, typeId);
                view.Name = strName;
            }
            return view;
        }

        /// <summary>Draws the element in the view in the colour (lines and surfaces) with a surface transparency of 0 to 100.</summary>
        public static void ChangeElementColor(Document doc, Autodesk.Revit.DB.Element elem, Color color, int nTrans, View view)
        {
            OverrideGraphicSettings ogs = new OverrideGraphicSettings();
            ogs.SetProjectionLineColor(color);
            ogs.SetProjectionFillColor(color);
            ogs.SetSurfaceTransparency(nTrans);
            view.SetElementOverrides(elem.Id, ogs);
        }
    }
}
