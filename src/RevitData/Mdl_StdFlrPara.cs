namespace RevitData
{
    /// <summary>
    /// One parameter of a standard storey, nKind 0..23.
    /// </summary>
    public class Mdl_StdFlrPara
    {
        public int nStdFlrID;
        public int nKind;
        public float dParas;
    }
}
