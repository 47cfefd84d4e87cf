namespace RevitData
{
    /// <summary>
    /// Hole in slab SlabID.
    /// </summary>
    public class Mdl_SlabHole
    {
        public int ID;
        public int No;
        public int StdFlrID;
        public int SlabID;
        public int EccX;
        public int EccY;
        public float Rotation;
    }
}
