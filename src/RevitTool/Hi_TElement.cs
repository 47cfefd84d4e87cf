using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTool
{
    public static class Hi_TElement
    {
        /// <summary>
        /// The preview image of a type; for a family, that of its first type. Null where there is none.
        /// </summary>
        public static Bitmap ReturnElementBmp(Document doc, ElementId id, Size size)
        {
            Autodesk.Revit.DB.Element elem = doc.GetElement(id);
            if (elem is Family family)
            {
                ElementId first = family.GetFamilySymbolIds().FirstOrDefault();
                elem = first == null ? null : doc.GetElement(first);
            }
            ElementType type = elem as ElementType;
            return type?.GetPreviewImage(size);
        }

        /// <summary>Shows the elements in the active view.</summary>
        public static void ShowElements(Autodesk.Revit.UI.UIDocument uiDoc, List<ElementId> ids)
        {
            uiDoc.ShowElements(ids);
        }

        /// <summary>
        /// The elements of class T in the document, or only those visible in a view when one is given.
        /// </summary>
        public static List<Autodesk.Revit.DB.Element> ErgodicElement<T>(this Document doc, View view = null) where T : Autodesk.Revit.DB.Element
        {
            FilteredElementCollector collector = view == null ? new FilteredElementCollector(doc) : new FilteredElementCollector(doc, view.Id);
            return collector.OfClass(typeof(T)).ToElements().ToList();
        }
    }
}
