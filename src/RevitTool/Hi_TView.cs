using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTool
{
    /// <summary>Finding and making views.</summary>
    public static class Hi_TView
    {
        /// <summary>The plan views of the document (no templates).</summary>
        public static List<ViewPlan> ReturnViewPlanList(Document doc)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(ViewPlan)).Cast<ViewPlan>().Where(v => !v.IsTemplate).ToList();
        }

        /// <summary>True when the active view is a plan view; else, with bTip, the user is told to change to one.</summary>
        public static bool IsViewPlan(Document doc, bool bTip)
        {
            if (doc.ActiveView is ViewPlan)
            {
                return true;
            }
            if (bTip)
            {
                System.Windows.Forms.MessageBox.Show("请在平面视图中操作！");
            }
            return false;
        }

        /// <summary>The view of that name, or null.</summary>
        public static View FindViewByName(Document doc, string strName)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(View)).Cast<View>().FirstOrDefault(v => v.Name == strName);
        }

        /// <summary>The view type of that name in the view family; made from the family's first type when absent.</summary>
        public static ViewFamilyType CreateViewFamilyType(Document doc, string strName, ViewFamily family)
        {
            List<ViewFamilyType> types = new FilteredElementCollector(doc).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>()
                .Where(t => t.ViewFamily == family).ToList();
            ViewFamilyType type = types.FirstOrDefault(t => t.Name == strName);
            if (type == null)
            {
                type = types[0].Duplicate(strName) as ViewFamilyType;
            }
            return type;
        }

        /// <summary>A new plan view of the type on the level, named strName.</summary>
        public static ViewPlan CreateViewFamily(Document doc, string strName, ViewFamilyType type, Level level)
        {
            ViewPlan view = ViewPlan.Create(doc, type.Id, level.Id);
            view.Name = strName;
            return view;
        }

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
