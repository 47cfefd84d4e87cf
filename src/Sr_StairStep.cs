/*
 * Describes one stair flight by four points, a direction held as a point, its run type, step count
 * and depth.
 */
using Hi_RevitGeo;

namespace RevitModel
{
    // 楼梯跑信息
    public struct Sr_StairStep
    {
        public Mi_GeoPoint pt1;                 // 四个点信息
        public Mi_GeoPoint pt2;
        public Mi_GeoPoint pt3;
        public Mi_GeoPoint pt4;
        public Mi_GeoPoint dir;                 // 方向
        public EN_STAIRSRUNTYPE eStairRunType;  // 楼梯类型
        public int nStairCount;                 // 楼梯踏步数
        public int nDepth;                      // 深度
    }
}
