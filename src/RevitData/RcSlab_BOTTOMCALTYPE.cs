namespace RevitData
{
    /// <summary>
    /// Slab rebar text from the construction slab database, by slab id.
    /// </summary>
    public class RcSlab_BOTTOMCALTYPE
    {
        public int id;
        public string strInfoX;
        public string strInfoY;
        public string strInfo_TopX;
        public string strInfo_TopY;
    }
}
