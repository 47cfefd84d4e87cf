using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTool
{
    public static class Hi_TLevel
    {
        /// <summary>The levels of the document from the lowest up.</summary>
        public static List<Level> FindDocumnetLevel(this Document doc)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
        }

        /// <summary>The structural levels of the document from the lowest up.</summary>
        public static List<Level> FindStructLevel(Document doc)
        {
            return FindDocumnetLevel(doc).Where(l => l.get_Parameter(BuiltInParameter.LEVEL_IS_STRUCTURAL).AsInteger() == 1).ToList();
        }

        /// <summary>The names of the structural levels from the lowest up.</summary>
        public static List<string> GetStructLevelstrList(Document doc)
        {
            return FindStructLevel(doc).Select(l => l.Name).ToList();
        }

        /// <summary>The level of the active view when it is a plan view, else null.</summary>
        public static Level GetCurrentLevelPlan(Document doc)
        {
            ViewPlan plan = doc.ActiveView as ViewPlan;
            return plan == null ? null : plan.GenLevel;
        }

        /// <summary>The level of that name, or null.</summary>
        public static Level FindLevelByName(Document doc, string strName)
        {
            return FindDocumnetLevel(doc).FirstOrDefault(l => l.Name == strName);
        }
    }
}
