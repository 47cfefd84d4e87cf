namespace Hi_RevitGeo
{
    public class Mi_GeoLine : Mi_GeoCurve
    {
        public Mi_GeoLine(Mi_GeoPoint ptStart, Mi_GeoPoint ptEnd)
        {
            pt1 = new Mi_GeoPoint(ptStart);
            pt2 = new Mi_GeoPoint(ptEnd);
        }

        public override Mi_GeoPoint GeoExtendDisByCurve(double dDis, bool bStart)
        {
            Mi_GeoPoint dir = pt2 - pt1;
            dir.GeoNormalize();
            return bStart ? pt1 - dir * dDis : pt2 + dir * dDis;
        }
    }
}
