namespace Hi_RevitGeo
{
    /// <summary>
    /// Base of the stair layout curves, running from pt1 to pt2.
    /// </summary>
    public abstract class Mi_GeoCurve
    {
        public Mi_GeoPoint pt1;
        public Mi_GeoPoint pt2;

        /// <summary>
        /// The point reached by going dDis on from pt2 along the curve (from pt1 backwards when
        /// bStart is set); a negative dDis goes back. The curve is not changed.
        /// </summary>
        public abstract Mi_GeoPoint GeoExtendDisByCurve(double dDis, bool bStart);

        /// <summary>Moves the curve by vec.</summary>
        public void CreateOffset(Mi_GeoPoint vec)
        {
            pt1 = pt1 + vec;
            pt2 = pt2 + vec;
        }

        /// <summary>Swaps pt1 and pt2.</summary>
        public void Reverse()
        {
            Mi_GeoPoint pt = pt1;
            pt1 = pt2;
            pt2 = pt;
        }
    }
}
