namespace RevitData
{
    /// <summary>
    /// Reads the construction-drawing data files into a Hi_DbCstRcData. Tables: 1 RcCol_SPAN (the
    /// column file), 2 RcBeam_SPAN (the beam file), 3 RcWall_BODY, 4 RcWall_BEAM, 5 RcWall_EDGEM
    /// (the wall file).
    /// </summary>
    public class Hi_DbCstRcReadInfo : Hi_DbReadInfo
    {
        public Hi_DbCstRcReadInfo()
        {
            m_Tables = new[] { null, "RcCol_SPAN", "RcBeam_SPAN", "RcWall_BODY", "RcWall_BEAM", "RcWall_EDGEM" };
            m_Data = new Hi_DbCstRcData();
        }

        public Hi_DbCstRcData ReturnDtlRc()
        {
            return m_Data as Hi_DbCstRcData;
        }
    }
}
