/*
 * Plain record of one column placed on a joint, tied by ids to its section and standard storey.
 */
namespace RevitData
{
    /// <summary>
    /// Column on joint JtID.
    /// </summary>
    public class Mdl_ColSeg
    {
        public int ID;
        public int No;
        public int JtID;
        public int SectID;
        public int StdFlrID;
        public int HDiffB;
        public float Rotation;
        public int EccX;
        public int EccY;
    }
}
