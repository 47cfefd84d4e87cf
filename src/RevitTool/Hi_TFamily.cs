using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTool
{
    /// <summary>
    /// Finding the types and families of a document by name.
    /// </summary>
    public static class Hi_TFamily
    {
        /// <summary>The text note type of that name, or null.</summary>
        public static TextNoteType FindTextNoteTpye(Document doc, string strName)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(TextNoteType)).Cast<TextNoteType>().FirstOrDefault(t => t.Name == strName);
        }

        /// <summary>The loaded family of that name in the category of that name ("" for any), or null.</summary>
        public static Family FindFamilyByName(Document doc, string strName, string strCategory = "")
        {
            return new FilteredElementCollector(doc).OfClass(typeof(Family)).Cast<Family>()
                .FirstOrDefault(f => f.Name == strName && (strCategory == "" || f.FamilyCategory?.Name == strCategory));
        }

        /// <summary>The grid of that name, or null.</summary>
        public static Grid FindGridByName(Document doc, string strName)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(Grid)).Cast<Grid>().FirstOrDefault(g => g.Name == strName);
        }
    }
}
