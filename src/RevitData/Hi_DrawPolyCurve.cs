using System.Collections.Generic;
using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// A polyline of a drawing file with the start width of each segment as the file gives them.
    /// </summary>
    public class Hi_DrawPolyCurve
    {
        public int nObjID;
        public Mi_PolyCurve Pc;
        public List<double> dWidthS = new List<double>();
    }
}
