namespace RevitTool
{
    /// <summary>
    /// The files kept beside the structural project file (see Hi_TFilePath.ReturnFilePath).
    /// </summary>
    public enum EN_FILETYPE
    {
        BASEPT_TXT,
        ModelDwy,
        EN_CST_RCSLAB,
        EN_REVIT_MODEL,
        Casing_Mark_ParaFile,
    }
}
