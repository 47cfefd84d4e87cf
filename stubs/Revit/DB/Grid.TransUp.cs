// Stand-in for the Revit API: making grids, and the grid bubbles shown at their ends in a view.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum DatumEnds { End0, End1 }

    public partial class Grid
    {
        private readonly HashSet<string> m_bubbles = new HashSet<string>();

        public static Grid Create(Document document, Line line) { return New(document, line); }

        public static Grid Create(Document document, Arc arc) { return New(document, arc); }

        private static Grid New(Document document, Curve curve)
        {
            Grid grid = document.AddElement(new Grid { Category = Category.Get(BuiltInCategory.OST_Grids), Curve = curve });
            // The name is the count of grids, the new one included; Revit instead continues from
            // the name of the last grid made.
            grid.InitName((new FilteredElementCollector(document).OfClass(typeof(Grid)).GetElementCount()).ToString());
            return grid;
        }

        public void ShowBubbleInView(DatumEnds datumEnd, View view) { SetBubble(datumEnd, view, true); }

        public void HideBubbleInView(DatumEnds datumEnd, View view) { SetBubble(datumEnd, view, false); }

        private void SetBubble(DatumEnds datumEnd, View view, bool show)
        {
            string key = datumEnd + "@" + view.Id;
            bool old = m_bubbles.Contains(key);
            Document.Modify(() => { if (old) m_bubbles.Add(key); else m_bubbles.Remove(key); });
            if (show) m_bubbles.Add(key); else m_bubbles.Remove(key);
        }
    }
}
