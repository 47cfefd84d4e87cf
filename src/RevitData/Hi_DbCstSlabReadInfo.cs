namespace RevitData
{
    /// <summary>
    /// Reads the construction-drawing slab database (tables as in Hi_Db.CstSlabTables) into a
    /// Hi_DbCstSlabData.
    /// </summary>
    public class Hi_DbCstSlabReadInfo : Hi_DbReadInfo
    {
        public Hi_DbCstSlabReadInfo()
        {
            m_Tables = Hi_Db.CstSlabTables;
            m_Data = new Hi_DbCstSlabData();
        }
    }
}
