namespace RevitData
{
    /// <summary>
    /// Wall hole definition, width B and height H (mm).
    /// </summary>
    public class Mdl_WallHoleDef
    {
        public int ID;
        public int No;
        public int B;
        public int H;
    }
}
