using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// A wall beam piece of the construction drawings: its centre line (plan, mm), width, bottom
    /// and top elevations, and the index of its label in the floor's wall beam list.
    /// </summary>
    public class Hi_WallBeam
    {
        private RcWall_BEAM m_Row;
        private int m_nIdx;
        private Mi_Curve m_Curve;

        internal Hi_WallBeam(RcWall_BEAM row, int nIdx)
        {
            m_Row = row;
            m_nIdx = nIdx;
            m_Curve = Hi_LoadFlrRcData.Polyline(row.VertexX, row.VertexY, false)[0];
        }

        public int RcWallBeamIdx()
        {
            return m_nIdx;
        }

        public double B()
        {
            return m_Row.B;
        }

        public Mi_Curve Curve()
        {
            return m_Curve;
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
