namespace RevitModel
{
    // 楼梯跑类型枚举
    public enum EN_STAIRSRUNTYPE
    {
        STAIRSRUN_AT,       // AT类型楼梯跑
        STAIRSRUN_BT,       // BT类型楼梯跑
        STAIRSRUN_CT,       // CT类型楼梯跑
        STAIRSRUN_DT,       // DT类型楼梯跑
        STAIRSRUN_ET,        // ET类型楼梯跑
        /// <summary>
        /// Marks a run whose kind could not be matched; keep it last so the other values stay
        /// stable.
        /// </summary>
        UNKNOWN
    }
}
