namespace RevitData
{
    /// <summary>
    /// The label texts of a wall beam, in the order of the rebar insert's wall beam parameters.
    /// </summary>
    public enum EnumRcWallBeamLabel
    {
        WB_BOTTOM = 0,
        WB_TOP = 1,
        WB_HOOP = 2,
        WB_WAIST = 3,
        WB_DIAG = 4,
        WB_DIAGHOOP = 5,
        WB_SECTION = 6,
        WB_HDIFF = 7,
        WB_NAME = 8,
    }
}
