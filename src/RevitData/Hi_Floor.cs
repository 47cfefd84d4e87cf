namespace RevitData
{
    /// <summary>
    /// A natural floor of the structural model: its place in the floor list and its levels (mm).
    /// </summary>
    public class Hi_Floor
    {
        /// <summary>Position in the project's floor list (by Mdl_Floor.No), from 0.</summary>
        public int Idx { get; internal set; }

        public string Name { get; internal set; }

        public double Height { get; internal set; }

        public double LevelBottom { get; internal set; }

        /// <summary>LevelBottom plus Height.</summary>
        public double LevelTop
        {
            get { return LevelBottom + Height; }
        }

        public int StdFlrID { get; internal set; }

        /// <summary>Position of the standard floor in the standard floor list (by Mdl_StdFlr.No), from 0.</summary>
        public int StdFlrIndex { get; internal set; }
    }
}
