using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
    /// <summary>
    /// A column label of the construction drawings and the continuous columns that carry it, by
    /// their ids.
    /// </summary>
    public class Hi_RcCntCol
    {
        private Dictionary<int, Hi_CntCol> m_CntCols;

        internal Hi_RcCntCol(IEnumerable<Hi_ColSpan> spans)
        {
            m_CntCols = spans.GroupBy(e => e.CntColID)
                .ToDictionary(e => e.Key, e => new Hi_CntCol(e.OrderBy(s => s.LevelB()).ToList()));
        }

        public List<int> CntColIDs()
        {
            return m_CntCols.Keys.ToList();
        }

        public Hi_CntCol CntColByID(int nID)
        {
            return m_CntCols[nID];
        }
    }
}
