namespace RevitData
{
    /// <summary>
    /// Hole of definition SectID in the wall on grid GridID.
    /// </summary>
    public class Mdl_WallHole
    {
        public int ID;
        public int No;
        public int SectID;
        public int StdFlrID;
        public int GridID;
        public float HDiff;
        public int Ecc;
    }
}
