using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
    /// <summary>
    /// A beam label of the construction drawings and the continuous beams that carry it, by their ids.
    /// </summary>
    public class Hi_RcCntBeam
    {
        private Dictionary<int, Hi_CntBeam> m_CntBeams = new Dictionary<int, Hi_CntBeam>();

        internal Dictionary<int, Hi_CntBeam> CntBeams
        {
            get { return m_CntBeams; }
        }

        public List<int> CntBeamIDs()
        {
            return m_CntBeams.Keys.ToList();
        }

        public Hi_CntBeam CntBeamByID(int nID)
        {
            return m_CntBeams[nID];
        }
    }
}
