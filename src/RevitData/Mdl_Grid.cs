namespace RevitData
{
    /// <summary>
    /// Grid: the piece of axis AxisID between two joints.
    /// </summary>
    public class Mdl_Grid
    {
        public int ID;
        public int No;
        public int Jt1ID;
        public int Jt2ID;
        public int StdFlrID;
        public int AxisID;
    }
}
