namespace RevitData
{
    /// <summary>
    /// Joint in plan (mm); HDiff is its height difference.
    /// </summary>
    public class Mdl_Joint
    {
        public int ID;
        public int No;
        public int StdFlrID;
        public float X;
        public float Y;
        public float HDiff;
    }
}
