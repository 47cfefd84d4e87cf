namespace RevitData
{
    /// <summary>
    /// Natural floor: a storey of StdFlrID placed at base level LevelB with height Height (mm).
    /// </summary>
    public class Mdl_Floor
    {
        public int ID;
        public int No;
        public string Name;
        public int StdFlrID;
        public int Height;
        public int LevelB;
    }
}
