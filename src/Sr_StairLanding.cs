/*
 * Describes a landing by four points, a depth, the step count on the side toward the upward
 * flight, and whether a landing beam exists.
 */
using Hi_RevitGeo;

namespace RevitModel
{
    // 梯板点信息
    public struct Sr_StairLanding
    {
        public int nGUID;               // 梯板所在楼梯段ID ****  与楼梯段ID对应的完整平台处ID相同  ****
        public Mi_GeoPoint pt1;         // 四个点信息
        public Mi_GeoPoint pt2;
        public Mi_GeoPoint pt3;
        public Mi_GeoPoint pt4;
        public int nDepth;              // 深度
        public int nPreStairCounts;     // 楼梯板靠近上楼梯一侧踏步个数
        public bool bExistBeam;         // 是否有平台梁
    }
}
