namespace RevitData
{
    /// <summary>
    /// Standard storey; the space storey has ID -1.
    /// </summary>
    public class Mdl_StdFlr
    {
        public int ID;
        public int No;
        public int Height;
    }
}
