namespace RevitData
{
    /// <summary>
    /// An edge member (边缘构件) of the construction drawings on floor FloorNo (from 1): its outline
    /// through the vertices VertexX/VertexY ("a,b,", mm), bottom and top elevations LevelB, LevelT
    /// (mm); the texts of its label Name are read from the label's first member.
    /// </summary>
    public class RcWall_EDGEM
    {
        public int FloorNo;
        public string Name;
        public float LevelB;
        public float LevelT;
        public string VertexX;
        public string VertexY;
        public string MainBar;
        public string HoopBar;
    }
}
