/*
 * Groups the rows of one edge member label into its members, each holding the label's index, and
 * reads the label texts from the first row, giving "" for a null text.
 */
using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// An edge member label of the construction drawings: its rebar texts and its members.
    /// </summary>
    public class Hi_RcEdgeM
    {
        private RcWall_EDGEM m_Row;
        private List<Hi_CntEdgeM> m_EdgeMs = new List<Hi_CntEdgeM>();

        internal Hi_RcEdgeM(IEnumerable<RcWall_EDGEM> rows, int nIdx)
        {
            foreach (RcWall_EDGEM row in rows)
            {
                // Only the first row sets the texts; an empty rows leaves no row, so the text
                // getters need at least one row.
                m_Row = m_Row ?? row;
                m_EdgeMs.Add(new Hi_CntEdgeM(row, nIdx));
            }
        }

        public List<Hi_CntEdgeM> CntEdgeM()
        {
            return m_EdgeMs;
        }

        public string Name()
        {
            return m_Row.Name ?? "";
        }

        public string FormatMainBar()
        {
            return m_Row.MainBar ?? "";
        }

        public string FormatLsHoopBar()
        {
            return m_Row.HoopBar ?? "";
        }
    }
}
