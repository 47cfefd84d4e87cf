namespace RevitData
{
    /// <summary>
    /// A wall body piece of the construction drawings on floor FloorNo (from 1): its centre line
    /// through the vertices VertexX/VertexY ("a,b,", mm), thickness B, bottom elevation LevelB
    /// (mm); the texts of its label Name are read from the label's first piece.
    /// </summary>
    public class RcWall_BODY
    {
        public int FloorNo;
        public string Name;
        public int B;
        public float LevelB;
        public string VertexX;
        public string VertexY;
        public string HoriBar;
        public string HoriBarOS;
        public string HoriBarIS;
        public string HoriBarIn;
        public string VertBar;
        public string VertBarOS;
        public string VertBarIS;
        public string VertBarIn;
        public string TieBarSpec;
        public string TieBarType;
        public int NumRow;
    }
}
