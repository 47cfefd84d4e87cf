using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// A wall body piece of the construction drawings: its centre line (plan, mm), thickness and
    /// bottom elevation, and the index of its label in the floor's wall body list.
    /// </summary>
    public class Hi_WallBody
    {
        private RcWall_BODY m_Row;
        private int m_nIdx;
        private Mi_PolyCurve m_PolyCurve;

        internal Hi_WallBody(RcWall_BODY row, int nIdx)
        {
            m_Row = row;
            m_nIdx = nIdx;
            m_PolyCurve = new Mi_PolyCurve(Hi_LoadFlrRcData.Polyline(row.VertexX, row.VertexY, false));
        }

        public int RcWallBodyIdx()
        {
            return m_nIdx;
        }

        public double B()
        {
            return m_Row.B;
        }

        public double LevelBottom()
        {
            return m_Row.LevelB;
        }

        public Mi_PolyCurve PolyCurve()
        {
            return m_PolyCurve;
        }
    }
}
