namespace RevitData
{
    /// <summary>
    /// Load of definition SectID on element ElementID.
    /// </summary>
    public class Mdl_LoadSeg
    {
        public int ID;
        public int No;
        public int ElementID;
        public int SectID;
        public int Type;
        public string strParas1;
        public int nPtCnt;
        public int stdFlrID;
    }
}
