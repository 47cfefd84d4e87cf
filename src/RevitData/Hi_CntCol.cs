using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// A continuous column of the construction drawings: its spans, bottom to top.
    /// </summary>
    public class Hi_CntCol
    {
        private List<Hi_ColSpan> m_Spans;

        internal Hi_CntCol(List<Hi_ColSpan> spans)
        {
            m_Spans = spans;
        }

        public int NumSpan()
        {
            return m_Spans.Count;
        }

        public Hi_ColSpan ColSpanAt(int nIdx)
        {
            return m_Spans[nIdx];
        }
    }
}
