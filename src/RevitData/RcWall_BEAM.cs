namespace RevitData
{
    /// <summary>
    /// A wall beam (连梁) piece of the construction drawings on floor FloorNo (from 1): its centre
    /// line between the two vertices VertexX/VertexY ("a,b,", mm), width B, bottom and top
    /// elevations LevelB, LevelT (mm); the texts of its label Name are read from the label's first
    /// piece.
    /// </summary>
    public class RcWall_BEAM
    {
        public int FloorNo;
        public string Name;
        public int B;
        public float LevelB;
        public float LevelT;
        public string VertexX;
        public string VertexY;
        public string BottomBar;
        public string TopBar;
        public string HoopBar;
        public string WaistBar;
        public string DiagBar;
        public string DiagHoopBar;
        public string Section;
        public string HDiff;
    }
}
