namespace RevitData
{
    /// <summary>
    /// A wall section: its id (Mdl_WallSect.ID, the SectionID of the wall segments) and thickness B (mm).
    /// </summary>
    public class Hi_WallThick
    {
        public int ID { get; internal set; }

        public int B { get; internal set; }
    }
}
