using System.Collections;
using System.Linq;

namespace RevitData
{
    /// <summary>
    /// Constants of the databases and their table lists. Each table is named after its record
    /// class and has one column per public field of that record.
    /// </summary>
    public static class Hi_Db
    {
        /// <summary>
        /// Millimetres in a foot.
        /// </summary>
        public const double Kft2mm = 304.8;

        // Model database tables: the index is the table number that ReadTable takes.
        internal static readonly string[] ModelTables =
        {
            null,
            "Mdl_ProjectPara",  // 1
            "Mdl_Floor",        // 2
            "Mdl_StdFlr",       // 3
            "Mdl_StdFlrPara",   // 4
            "Mdl_Joint",        // 5
            "Mdl_Axis",         // 6
            "Mdl_Grid",         // 7
            "Mdl_ColSect",      // 8
            "Mdl_BeamSect",     // 9
            "Mdl_BraceSect",    // 10
            "Mdl_WallSect",     // 11
            "Mdl_WallHoleDef",  // 12
            "Mdl_Slab",         // 13
            "Mdl_ColSeg",       // 14
            "Mdl_BeamSeg",      // 15
            "Mdl_BraceSeg",     // 16
            "Mdl_WallSeg",      // 17
            "Mdl_WallHole",     // 18
            "Mdl_SlabHole",     // 19
            "Mdl_LoadSect",     // 20
            "Mdl_LoadSeg",      // 21
            "Mdl_StairDef",     // 22
            "Mdl_StairSeg"      // 23
        };

        // Construction slab database tables, numbered the same way.
        internal static readonly string[] CstSlabTables =
        {
            null,
            null,
            "RcSlab_BOTTOMCALTYPE"  // 2
        };

        /// <summary>
        /// The record list of data (a List&lt;record&gt; field) that holds the rows of a table.
        /// </summary>
        internal static IList TableList(object data, string table)
        {
            return data.GetType().GetFields()
                .First(f => f.FieldType.GetGenericArguments()[0].Name == table)
                .GetValue(data) as IList;
        }
    }
}
