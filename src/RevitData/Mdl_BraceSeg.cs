namespace RevitData
{
    /// <summary>
    /// Brace between joints Jt1ID and Jt2ID.
    /// </summary>
    public class Mdl_BraceSeg
    {
        public int ID;
        public int No;
        public int SectID;
        public int StdFlrID;
        public int Jt1ID;
        public int Jt2ID;
        public int HDiff1;
        public int HDiff2;
        public float Rotation;
    }
}
