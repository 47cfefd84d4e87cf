using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// A continuous beam of the construction drawings: its spans in order.
    /// </summary>
    public class Hi_CntBeam
    {
        private List<Hi_BeamSpan> m_Spans = new List<Hi_BeamSpan>();

        internal List<Hi_BeamSpan> Spans
        {
            get { return m_Spans; }
        }

        public int NumSpan()
        {
            return m_Spans.Count;
        }

        public Hi_BeamSpan BeamSpanAt(int nIdx)
        {
            return m_Spans[nIdx];
        }
    }
}
