using System.Collections.Generic;
using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// A text of a drawing file: a single-line text holds strValue, a multi-line text holds its
    /// lines, first line first, in strMtValue. dAng is in radians, dHeight in mm; wdAlign is the
    /// alignment code (16/32/48 right, 17/33/49 centre, 18/34/50 left; top, middle, bottom).
    /// </summary>
    public class Hi_DrawText
    {
        public int nObjID;
        public Mi_XYZ TextPt;
        public double dAng;
        public double dHeight;
        public int wdAlign;
        public string strValue;
        public List<string> strMtValue;
    }
}
