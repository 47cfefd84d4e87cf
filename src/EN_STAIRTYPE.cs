// 楼梯类型枚举
namespace RevitModel
{
    // 楼梯类型枚举
    public enum EN_STAIRTYPE
    {
        SINGLE_RUN_STAIRS,   // 单跑楼梯 AT
        DOUBLE_RUN_STAIRS,   // 双跑楼梯 BT
        CROSS_RUN_STAIRS,    // 十字楼梯 CT
        DOUBLE_MID_UP_STAIRS,    // 平行双跑中间上楼  DT
        DOUBLE_SIDE_UP_STIARS,   // 平行双跑两侧上楼 DT
        THREE_RUN_STAIRS,         // 三跑楼梯 ET
        FOUR_RUN_STAIRS,         // 四跑楼梯 ET
        /// <summary>
        /// Fallback when the layout matches none of the listed kinds; the comments map each kind to
        /// a run letter.
        /// </summary>
        UNKNOWN
    }
}
