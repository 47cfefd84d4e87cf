/*
 * Holds a whole structural model in memory as one public List field per model table.
 * Hi_DbModelReadInfo creates one as its data, and Hi_DbModelWtInfo writes one out. Hi_Db.TableList
 * finds each list by reflection: its element type's name must equal a Hi_Db.ModelTables entry, and
 * field names and order play no part.
 */
using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// The structural model: one record list per table of the model database.
    /// </summary>
    public class Hi_DbModelData
    {
        /// <summary>
        /// Every public field here must stay a generic list. TableList reads the first generic
        /// argument of each public field until one matches, so a non-generic public field placed
        /// before the match would make that lookup throw.
        /// </summary>
        public List<Mdl_ProjectPara> m_ProjectPara = new List<Mdl_ProjectPara>();
        public List<Mdl_Floor> m_Floor = new List<Mdl_Floor>();
        public List<Mdl_StdFlr> m_StdFlr = new List<Mdl_StdFlr>();
        public List<Mdl_StdFlrPara> m_StdFlrPara = new List<Mdl_StdFlrPara>();
        /// <summary>
        /// Grids refer to their axis and end joints by ID, as Hi_CreateAxisSystem builds them. An
        /// arc axis holds minus its centre joint's ID in Jt1ID.
        /// </summary>
        public List<Mdl_Joint> m_Joint = new List<Mdl_Joint>();
        public List<Mdl_Axis> m_Axis = new List<Mdl_Axis>();
        public List<Mdl_Grid> m_Grid = new List<Mdl_Grid>();
        public List<Mdl_ColSect> m_ColSect = new List<Mdl_ColSect>();
        public List<Mdl_BeamSect> m_BeamSect = new List<Mdl_BeamSect>();
        public List<Mdl_BraceSect> m_BraceSect = new List<Mdl_BraceSect>();
        public List<Mdl_WallSect> m_WallSect = new List<Mdl_WallSect>();
        public List<Mdl_WallHoleDef> m_WallHoleDef = new List<Mdl_WallHoleDef>();
        public List<Mdl_Slab> m_Slab = new List<Mdl_Slab>();
        public List<Mdl_ColSeg> m_ColSeg = new List<Mdl_ColSeg>();
        public List<Mdl_BeamSeg> m_BeamSeg = new List<Mdl_BeamSeg>();
        public List<Mdl_BraceSeg> m_BraceSeg = new List<Mdl_BraceSeg>();
        public List<Mdl_WallSeg> m_WallSeg = new List<Mdl_WallSeg>();
        public List<Mdl_WallHole> m_WallHole = new List<Mdl_WallHole>();
        public List<Mdl_SlabHole> m_SlabHole = new List<Mdl_SlabHole>();
        public List<Mdl_LoadSect> m_LoadSect = new List<Mdl_LoadSect>();
        public List<Mdl_LoadSeg> m_LoadSeg = new List<Mdl_LoadSeg>();
        public List<Mdl_StairDef> m_StairDef = new List<Mdl_StairDef>();
        public List<Mdl_StairSeg> m_StairSeg = new List<Mdl_StairSeg>();
    }
}
