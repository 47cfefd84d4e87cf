namespace RevitData
{
    /// <summary>A section definition: its name and its 13 values (kind, sizes, material).</summary>
    public class Hi_CadElementDef
    {
        private string m_strName;
        private int[] m_nVals;

        public Hi_CadElementDef(string strName, int[] nVals)
        {
            m_strName = strName;
            m_nVals = nVals;
        }
    }
}
