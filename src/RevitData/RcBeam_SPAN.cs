namespace RevitData
{
    /// <summary>
    /// A beam span of the construction drawings: span SpanNo (from 1) of the continuous beam
    /// CntBeamID on floor FloorNo (from 1), made of the model beam segments BeamSegIDs ("id,id,",
    /// in order along the span), with its label Name and label texts.
    /// </summary>
    public class RcBeam_SPAN
    {
        public int FloorNo;
        public string Name;
        public int CntBeamID;
        public int SpanNo;
        public string BeamSegIDs;
        public string BottomBar;
        public string LeftBar;
        public string RightBar;
        public string TopBar;
        public string HoopBar;
        public string WaistBar;
        public string TieBar;
        public string Section;
        public string HDiff;
    }
}
