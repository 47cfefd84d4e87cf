using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// The structural program's own drawing model, held in memory: section definitions, standard
    /// floors with their grid lines and points, and natural floors.
    /// </summary>
    public class Hi_CadProject
    {
        internal static readonly List<Hi_CadElementDef> s_beamDefs = new List<Hi_CadElementDef>();
        internal static readonly List<Hi_CadElementDef> s_columnDefs = new List<Hi_CadElementDef>();
        internal static readonly List<Hi_CadElementDef> s_braceDefs = new List<Hi_CadElementDef>();
        internal static readonly List<Hi_CadStdFloor> s_stdFloors = new List<Hi_CadStdFloor>();
        internal static readonly List<Hi_CadNaturlFloor> s_floors = new List<Hi_CadNaturlFloor>();

        public static void AddBeamDef(Hi_CadElementDef def)
        {
            s_beamDefs.Add(def);
        }

        public static void AddColumnDef(Hi_CadElementDef def)
        {
            s_columnDefs.Add(def);
        }

        public static void AddBraceDef(Hi_CadElementDef def)
        {
            s_braceDefs.Add(def);
        }
    }
}
