namespace RevitData
{
    /// <summary>
    /// Project parameter: ID names the parameter, ParaVal holds its value.
    /// </summary>
    public class Mdl_ProjectPara
    {
        public int ID;
        public string ParaVal;
    }
}
