/*
 * Gathers every material of a Revit document and returns them as a list sorted by name.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTool
{
    public static class Hi_TMaterial
    {
        /// <summary>The materials of the document, by name.</summary>
        public static List<Material> ReturnMaterialList(Document doc)
        {
            // Sorting uses the current culture's string comparison; materials with equal names
            // keep the collector's order.
            return new FilteredElementCollector(doc).OfClass(typeof(Material)).Cast<Material>().OrderBy(m => m.Name).ToList();
        }
    }
}
