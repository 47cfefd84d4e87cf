using Hi_RevitGeo;

// 楼梯剪力墙
namespace RevitModel
{
    // 楼梯剪力墙
    public struct Sr_StairColumn
    {
        // 梯板ID
        public int nLandingGuid;
        // 截面高度mm
        public int nSecHeight;

        // 坐标信息
        public Mi_GeoPoint Location;
    }
}
