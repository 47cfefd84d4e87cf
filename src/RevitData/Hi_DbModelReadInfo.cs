namespace RevitData
{
    /// <summary>
    /// Reads the model database (tables as in Hi_Db.ModelTables) into a Hi_DbModelData.
    /// </summary>
    public class Hi_DbModelReadInfo : Hi_DbReadInfo
    {
        public Hi_DbModelReadInfo()
        {
            m_Tables = Hi_Db.ModelTables;
            m_Data = new Hi_DbModelData();
        }
    }
}
