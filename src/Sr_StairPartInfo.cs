namespace RevitModel
{
    // 功能楼梯部分信息
    public struct Sr_StairPartInfo
    {
        /// <summary>
        /// Integer code rather than an enum, so its meaning depends on the code list in this
        /// comment.
        /// </summary>
        public int nSPType;         // 功能类型（直跑 1、梯上1/2 梯下1/2 梯上L/2 梯下L/2 Lmax）
        public int nSPWidth;        // 宽度
        public int nSPThinck;       // 厚度
        public int nLowSlabLen;     // 下 梯板长度
        public int nMidSlabLen;     // 中 梯板长度
        public int nHigSlabLen;     // 上 梯板长度
        public int nLowRisers;      // 下 踏步数量
        public int nHiRisers;       // 上 踏步数量
    }
}
