using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTool
{
    /// <summary>Finding loaded families.</summary>
    public static class Hi_TFamily
    {
        /// <summary>The loaded family of that name, or null.</summary>
        public static Family FindFamilyByName(Document doc, string strName)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(Family)).Cast<Family>().FirstOrDefault(f => f.Name == strName);
        }
    }
}
