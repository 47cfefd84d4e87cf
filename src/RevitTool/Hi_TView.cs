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
    }
}
