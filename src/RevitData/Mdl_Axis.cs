namespace RevitData
{
    /// <summary>
    /// Axis between two joints; a negative Jt1ID marks an arc.
    /// </summary>
    public class Mdl_Axis
    {
        public int ID;
        public int No;
        public int StdFlrID;
        public string Name;
        public int Jt1ID;
        public int Jt2ID;
    }
}
