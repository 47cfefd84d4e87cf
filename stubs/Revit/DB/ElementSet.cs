// Stand-in for the Revit API: a set of elements handed to a command.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class ElementSet : List<Element>
    {
        public int Size { get { return Count; } }
        public bool IsEmpty { get { return Count == 0; } }
        public void Insert(Element e) { Add(e); }
    }

    public partial class CurveArray : List<Curve>
    {
        public int Size { get { return Count; } }
        public void Append(Curve c) { Add(c); }
    }
}
