using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// An axis of a floor: its name and its whole curve (mm, Z 0).
    /// </summary>
    public class Hi_AxisSeg
    {
        public int ID { get; internal set; }

        public string Name { get; internal set; }

        public Mi_Curve Curve { get; internal set; }
    }
}
