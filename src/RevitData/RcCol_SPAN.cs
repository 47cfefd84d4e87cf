namespace RevitData
{
    /// <summary>
    /// A column span of the construction drawings: one storey (FloorNo, from 1) of the continuous
    /// column CntColID, made of the model column segments ColSegIDs ("id,id,"), with its label Name
    /// and rebar texts; IsBKZ 1 marks a column in a wall (边框柱).
    /// </summary>
    public class RcCol_SPAN
    {
        public int FloorNo;
        public string Name;
        public int CntColID;
        public string ColSegIDs;
        public int IsBKZ;
        public string Section;
        public string MainBarCorner;
        public string MainBarB;
        public string MainBarH;
        public string HoopBarNum;
        public string HoopBar;
    }
}
