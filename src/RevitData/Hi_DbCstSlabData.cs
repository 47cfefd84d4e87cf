using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// The construction-drawing slab database: slab rebar per slab.
    /// </summary>
    public class Hi_DbCstSlabData
    {
        public List<RcSlab_BOTTOMCALTYPE> m_RsBOTTOMCALTYPE = new List<RcSlab_BOTTOMCALTYPE>();
    }
}
