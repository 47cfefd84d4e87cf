namespace RevitModel
{
    // 每层楼梯板尺寸   属于施工图图纸信息   可提前从数据库获取并缓存到本地
    public struct Sr_StairSlabInfo
    {
        /// <summary>
        /// Measured from the beam face, not from floor level.
        /// </summary>
        public int nSlabHeight;         // 梯板轮廓线距离梯梁面的高度
        public int nSlabWidth;          // 梯板宽
        public int nSlabDeepth;         // 梯板厚
        public int nSlabBeamWidth;      // 梯梁宽
        public int nSlabBeamHeight;     // 梯梁高
    }
}
