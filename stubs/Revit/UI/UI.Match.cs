// Stand-in for the Revit API: what model matching asks of the user interface. A box pick is
// answered by the next two point picks (its corners); showing elements says which they are.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        /// <summary>Revit zooms the active view to the elements; the stand-in has nothing to zoom and says which they are.</summary>
        public void ShowElements(ICollection<ElementId> elementIds)
        {
            Console.WriteLine("[显示] " + string.Join(",", elementIds.Select(id => id.IntegerValue)));
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum PickBoxStyle { Crossing, Enclosing, Directional }

    public partial class PickedBox
    {
        public XYZ Min { get; internal set; }
        public XYZ Max { get; internal set; }
    }

    public partial class Selection
    {
        /// <summary>The two corners the user drags between, in the order picked.</summary>
        public PickedBox PickBox(PickBoxStyle style, string statusPrompt)
        {
            XYZ first = Next<XYZ>();
            return new PickedBox { Min = first, Max = Next<XYZ>() };
        }
    }
}
