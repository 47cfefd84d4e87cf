namespace RevitData
{
    /// <summary>
    /// The label texts of a beam span, in the order of the rebar insert's beam parameters.
    /// </summary>
    public enum ENUM_RCBEAMLABEL
    {
        BEAM_BOTTOM = 0,
        BEAM_LEFT = 1,
        BEAM_RIGHT = 2,
        BEAM_TOP = 3,
        BEAM_HOOP = 4,
        BEAM_WAIST = 5,
        BEAM_TIE = 6,
        BEAM_SECTION = 7,
        BEAM_HDIFF = 8,
        BEAM_NAME = 9,
    }
}
