namespace RevitData
{
    /// <summary>
    /// A beam on a grid of the floor, its Curve from the grid's first joint to its second, moved by the beam's eccentricity.
    /// </summary>
    public class Hi_BeamSeg : Hi_LineSeg
    {
    }
}
