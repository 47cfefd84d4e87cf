using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// A linear dimension of a drawing file: the measured points pt1 and pt2, a point ptLn on the
    /// dimension line and the text shown.
    /// </summary>
    public class Hi_DrawDim
    {
        public int nObjID;
        public Mi_XYZ pt1;
        public Mi_XYZ pt2;
        public Mi_XYZ ptLn;
        public string strValue;
    }
}
