using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// A filled outline of a drawing file.
    /// </summary>
    public class Hi_DrawHatch
    {
        public int nObjID;
        public Mi_Area Area;
    }
}
