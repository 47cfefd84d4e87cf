namespace RevitData
{
    /// <summary>
    /// Stair of definition SectionID in slab SlabID.
    /// </summary>
    public class Mdl_StairSeg
    {
        public int ID;
        public int No;
        public int StdFlrID;
        public int SectionID;
        public int SlabID;
        public int AntiClockwise;
        public int StartNode;
    }
}
