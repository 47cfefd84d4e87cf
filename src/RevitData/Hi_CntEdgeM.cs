using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// An edge member of the construction drawings: its outline (plan, mm; the stored outline, so
    /// moving it moves the member), bottom and top elevations, a point inside it (its centre) and
    /// the index of its label in the floor's edge member list.
    /// </summary>
    public class Hi_CntEdgeM
    {
        private RcWall_EDGEM m_Row;
        private int m_nIdx;
        private Mi_Area m_Area;
        private Mi_XYZ m_PtAnchor;

        internal Hi_CntEdgeM(RcWall_EDGEM row, int nIdx)
        {
            m_Row = row;
            m_nIdx = nIdx;
            m_Area = new Mi_Area(Hi_LoadFlrRcData.Polyline(row.VertexX, row.VertexY, true));
            m_PtAnchor = m_Area.BaryCenter();
        }

        public int RcEmIdx()
        {
            return m_nIdx;
        }

        public Mi_Area BoundaryPlan()
        {
            return m_Area;
        }

        public Mi_XYZ PointAnchor()
        {
            return m_PtAnchor;
        }

        public double LevelBottom()
        {
            return m_Row.LevelB;
        }

        public double LevelTop()
        {
            return m_Row.LevelT;
        }
    }
}
