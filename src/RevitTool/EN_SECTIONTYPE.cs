namespace RevitTool
{
    /// <summary>
    /// Section kinds of the structural model (Mdl_Section.Kind). Values 1 to 25 are the kinds the
    /// dialogs offer; the kinds of a circle with steel inside follow from 103.
    /// </summary>
    public enum EN_SECTIONTYPE
    {
        TYPE_RECT = 1,
        TYPE_CIRCLE = 2,
        TYPE_ISHAPE = 3,
        TYPE_CHANNEL = 4,
        TYPE_CROSS = 5,
        TYPE_BOX = 6,
        TYPE_CIRCLETUBE = 7,
        TYPE_DCHANNEL = 8,
        TYPE_CROSSI = 9,
        TYPE_POLYGON = 10,
        TYPE_LSHAPE = 11,
        TYPE_REINCIRCLE = 12,
        TYPE_REINRECT = 13,
        TYPE_REINBOX = 14,
        TYPE_REINCNG = 15,
        TYPE_TSHAPE = 16,
        TYPE_TRAPEZOID = 17,
        TYPE_ANGLE = 18,
        TYPE_ZSHAPE = 19,
        TYPE_DANGLE = 20,
        TYPE_CSHAPE = 21,
        TYPE_HAUNCH = 22,
        TYPE_CONCRETETUBE = 23,
        TYPE_RECTTUBE = 24,
        POINTPILE = 25,
        TYPE_REINBCI = 103,
        TYPE_REINBCT = 104,
        TYPE_REINBCII = 105,
    }

    public enum EN_ELEMENTTYPE
    {
        GIRDER_BEAM = 0,
        RECTANGLE_COLUMN = 1,
    }
}
