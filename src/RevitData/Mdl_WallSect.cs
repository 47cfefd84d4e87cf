namespace RevitData
{
    /// <summary>
    /// Wall section; B is the thickness (mm).
    /// </summary>
    public class Mdl_WallSect
    {
        public int ID;
        public int No;
        public string Name;
        public int Kind;
        public int Mat;
        public int B;
    }
}
