// Stand-in for the Revit API: enumerations (only the values the add-in and its libraries use).
namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Walls = -2000011,
        OST_Floors = -2000032,
        OST_Doors = -2000023,
        OST_Windows = -2000014,
        OST_Stairs = -2000120,
        OST_GenericModel = -2000151,
        OST_StructuralColumns = -2001330,
        OST_StructuralFraming = -2001320,
        OST_Levels = -2000240,
        OST_Grids = -2000220,
        OST_Views = -2000279,
        OST_TextNotes = -2000300,
        OST_Lines = -2000051,
        OST_Materials = -2000700,
        OST_SWallRectOpening = -2000997,
        OST_FloorOpening = -2000898,
        OST_DetailComponents = -2002000,
        OST_Dimensions = -2000260,
        OST_PointLoads = -2006220,
        OST_LineLoads = -2006230,
        OST_AreaLoads = -2006240,
    }

    /// <summary>
    /// These values are numbered in sequence from -1001 in this stub, so their integer values do
    /// not match Revit's.
    /// </summary>
    public enum BuiltInParameter
    {
        INVALID = -1,
        INSTANCE_MOVES_WITH_GRID_PARAM = -1001,
        INSTANCE_REFERENCE_LEVEL_PARAM,
        STRUCTURAL_ANALYTICAL_MODEL,
        STRUCTURAL_FLOOR_CORE_ENCLOSURE,
        WALL_BASE_CONSTRAINT,
        WALL_KEY_REF_PARAM,
        Z_JUSTIFICATION,
        LEVEL_ELEV,
        WALL_BASE_OFFSET,
        WALL_HEIGHT_TYPE,
        WALL_USER_HEIGHT_PARAM,
        WALL_TOP_OFFSET,
        WALL_STRUCTURAL_SIGNIFICANT,
        FLOOR_HEIGHTABOVELEVEL_PARAM,
        FAMILY_BASE_LEVEL_PARAM,
        FAMILY_BASE_LEVEL_OFFSET_PARAM,
        FAMILY_TOP_LEVEL_PARAM,
        FAMILY_TOP_LEVEL_OFFSET_PARAM,
        INSTANCE_SILL_HEIGHT_PARAM,
        FLOOR_PARAM_IS_STRUCTURAL,
        LEVEL_IS_STRUCTURAL,
        TEXT_FONT,
        TEXT_SIZE,
        TEXT_WIDTH_SCALE,
        LEADER_OFFSET_SHEET,
    }

    public enum BuiltInParameterGroup { INVALID = -1, PG_GEOMETRY, PG_STRUCTURAL, PG_DATA, PG_TEXT, PG_CONSTRAINTS }

    public enum ParameterType { Invalid, Text, Integer, Number, Length, Angle, YesNo, Material }

    public enum StorageType { None, Integer, Double, String, ElementId }
}
