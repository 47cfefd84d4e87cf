namespace RevitGeo
{
    /// <summary>
    /// A straight segment; the geometry is that of Mi_Curve.
    /// </summary>
    public class Mi_Line : Mi_Curve
    {
        public Mi_Line()
        {
        }

        public Mi_Line(Mi_XYZ pt1, Mi_XYZ pt2)
        {
            EndPoint1 = pt1.Copy();
            EndPoint2 = pt2.Copy();
        }
    }
}
