using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// A line or arc of a drawing file; nWidth is its width as the file gives it.
    /// </summary>
    public class Hi_DrawCurve
    {
        public int nObjID;
        public Mi_Curve Cv;
        public int nWidth;
    }
}
