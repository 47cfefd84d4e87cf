// 图元类型枚举
public enum EN_PIRVTTYPE
{
    PI_BASEWALL,        // 墙
    PI_STRUCTCOLUMN,    // 柱
    PI_STRUCTFRAMING,   // 梁
    PI_DOOR,            // 门
    PI_WINDOWS,         // 窗
    PI_OPENING,         // 洞
    PI_SLAB,            // 板
    /// <summary>
    /// Kept last so its integer value equals the count of element kinds before it, usable as an
    /// array size.
    /// </summary>
    PI_SUM              // 构件类型总数
}
