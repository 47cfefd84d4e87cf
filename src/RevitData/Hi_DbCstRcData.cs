using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// The construction-drawing data of columns, beams and walls: one record list per table.
    /// </summary>
    public class Hi_DbCstRcData
    {
        public List<RcCol_SPAN> m_ColSpan = new List<RcCol_SPAN>();
        public List<RcBeam_SPAN> m_BeamSpan = new List<RcBeam_SPAN>();
        public List<RcWall_BODY> m_WallBody = new List<RcWall_BODY>();
        public List<RcWall_BEAM> m_WallBeam = new List<RcWall_BEAM>();
        public List<RcWall_EDGEM> m_EdgeM = new List<RcWall_EDGEM>();
    }
}
