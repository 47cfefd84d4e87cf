/*
 * Plain record of one beam placed on a grid, tied by ids to its section and standard storey.
 */
namespace RevitData
{
    /// <summary>
    /// Beam on grid GridID.
    /// </summary>
    public class Mdl_BeamSeg
    {
        public int ID;
        public int No;
        public int GridID;
        public int SectID;
        public int StdFlrID;
        public int HDiff1;
        public int HDiff2;
        public int Ecc;
        public float Rotation;
    }
}
