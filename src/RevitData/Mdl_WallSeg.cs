/*
 * Plain record of one wall on a grid, tied by ids to its section and standard storey.
 */
namespace RevitData
{
    /// <summary>
    /// Wall on grid GridID.
    /// </summary>
    public class Mdl_WallSeg
    {
        public int ID;
        public int No;
        public int GridID;
        public int SectID;
        public int StdFlrID;
        public int HDiffB;
        public int HDiff1;
        public int HDiff2;
        public int Ecc;
    }
}
