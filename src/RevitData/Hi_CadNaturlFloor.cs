namespace RevitData
{
    /// <summary>A natural floor of the drawing model: number, height and base level (mm), name.</summary>
    public class Hi_CadNaturlFloor
    {
        private int m_nNo;
        private int m_nHeight;
        private int m_nLevelB;
        private string m_strName;

        public static Hi_CadNaturlFloor Create(int nNo, int nHeight, int nLevelB, string strName)
        {
            Hi_CadNaturlFloor flr = new Hi_CadNaturlFloor();
            flr.m_nNo = nNo;
            flr.m_nHeight = nHeight;
            flr.m_nLevelB = nLevelB;
            flr.m_strName = strName;
            Hi_CadProject.s_floors.Add(flr);
            return flr;
        }
    }
}
