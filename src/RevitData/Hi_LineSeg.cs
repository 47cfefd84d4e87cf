using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// A bar member of a floor. Beams and braces have a Curve, columns a Point (plan, mm, Z 0).
    /// Hiddf1 and Hiddf2 are the heights (mm) of the two ends: for beams above the floor top, for
    /// braces above the floor bottom; for columns the bottom above the floor bottom and the top
    /// above the floor top. Rotation is in radians.
    /// </summary>
    public class Hi_LineSeg
    {
        public int ID { get; internal set; }

        /// <summary>Position in the floor's list of members of its kind, from 0.</summary>
        public int Idx { get; internal set; }

        public int SectionID { get; internal set; }

        public Mi_Curve Curve { get; internal set; }

        public Mi_XYZ Point { get; internal set; }

        public double Hiddf1 { get; internal set; }

        public double Hiddf2 { get; internal set; }

        public double Rotation { get; internal set; }

        public Hi_BuildFloor bdrFloor { get; internal set; }
    }
}
