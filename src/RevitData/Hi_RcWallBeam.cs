using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// A wall beam label of the construction drawings: its label texts and its pieces.
    /// </summary>
    public class Hi_RcWallBeam
    {
        private RcWall_BEAM m_Row;
        private List<Hi_WallBeam> m_Beams = new List<Hi_WallBeam>();

        internal Hi_RcWallBeam(IEnumerable<RcWall_BEAM> rows, int nIdx)
        {
            foreach (RcWall_BEAM row in rows)
            {
                m_Row = m_Row ?? row;
                m_Beams.Add(new Hi_WallBeam(row, nIdx));
            }
        }

        public List<Hi_WallBeam> WallBeam()
        {
            return m_Beams;
        }

        /// <summary>The label text of en; "" for a value outside the list.</summary>
        public string FormatLabel(EnumRcWallBeamLabel en)
        {
            string[] texts = { m_Row.BottomBar, m_Row.TopBar, m_Row.HoopBar, m_Row.WaistBar, m_Row.DiagBar,
                m_Row.DiagHoopBar, m_Row.Section, m_Row.HDiff, m_Row.Name };
            int n = (int)en;
            return n >= 0 && n < texts.Length ? texts[n] ?? "" : "";
        }
    }
}
