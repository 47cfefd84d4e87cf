namespace RevitTool
{
    /// <summary>
    /// Element kinds: the Revit elements a job works on, and the section marks placed on them.
    /// </summary>
    public enum EN_ENELEMTYPE
    {
        EN_ENELEMTYPE_RCFRAMING,
        EN_ENELEMTYPE_RCCOLUMN,
        EN_ENELEMTYPE_RCWALL,
        EN_ENELEMTYPE_RCFLOOR,
        BEAM_SEC_MARK,
        COLUMN_SEC_MARK,
        WALL_SEC_MARK,
        SLAB_SEC_MARK,
    }
}
