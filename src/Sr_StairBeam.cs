/*
 * Describes a stair beam as a width-by-height section running from a start point to an end point.
 */
using Hi_RevitGeo;

namespace RevitModel
{
    // 楼梯梁
    public struct Sr_StairBeam
    {
        public int nLandingGUID;                // 楼梯平台ID
        public int nWidth;                      // 宽
        public int nHeight;                     // 高
        public Mi_GeoPoint ptS;                 // 起始点
        public Mi_GeoPoint ptE;                 // 终止点
    }

}
