using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// A wall on a grid of the floor. Curve runs from PointJT1 to PointJT2 (the grid's first and
    /// second joint, moved by the wall's eccentricity; plan, mm, Z 0); PointC is an arc wall's
    /// centre. HDiffB is the bottom above the floor bottom, HDiffT1 and HDiffT2 the top at the two
    /// ends above the floor top. The hole, if any, starts HoleXLeft along the wall from PointJT1
    /// and HoleYBottom above the floor bottom.
    /// </summary>
    public class Hi_WallSeg
    {
        public int ID { get; internal set; }

        /// <summary>Position in the floor's wall list, from 0.</summary>
        public int Idx { get; internal set; }

        public int SectionID { get; internal set; }

        public int Thickness { get; internal set; }

        public Mi_Curve Curve { get; internal set; }

        public bool IsArcWall
        {
            get { return Curve.IsArc; }
        }

        public Mi_XYZ PointJT1 { get; internal set; }

        public Mi_XYZ PointJT2 { get; internal set; }

        public Mi_XYZ PointC { get; internal set; }

        public double HDiffB { get; internal set; }

        public double HDiffT1 { get; internal set; }

        public double HDiffT2 { get; internal set; }

        public bool HasHole { get; internal set; }

        public double HoleXLeft { get; internal set; }

        public double HoleWidth { get; internal set; }

        public double HoleHeight { get; internal set; }

        public double HoleYBottom { get; internal set; }

        public double HoleYTop
        {
            get { return HoleYBottom + HoleHeight; }
        }

        public Hi_BuildFloor bdrFloor { get; internal set; }
    }
}
