using System;
using System.Collections;
using System.Data.SQLite;
using System.Globalization;
using System.Reflection;

namespace RevitData
{
    /// <summary>
    /// Reads the tables of a database by number into a data object. A subclass names the tables
    /// and the data object; columns are matched to record fields by name.
    /// </summary>
    public abstract class Hi_DbReadInfo
    {
        private SQLiteConnection m_Conn;

        // Table number n is read from the table m_Tables[n].
        protected string[] m_Tables;

        protected object m_Data;

        /// <summary>
        /// Opens an existing database file; a missing file throws.
        /// </summary>
        public void OpenDataBase(string path)
        {
            SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder();
            sb.DataSource = path;
            sb.FailIfMissing = true;
            m_Conn = new SQLiteConnection(sb.ConnectionString);
            m_Conn.Open();
        }

        /// <summary>
        /// Reads every table of the database.
        /// </summary>
        public void ReadDataBase()
        {
            for (int i = 0; i < m_Tables.Length; i++)
            {
                if (m_Tables[i] != null)
                    ReadTable(i);
            }
        }

        /// <summary>
        /// Reads one table, replacing the records read from it before.
        /// </summary>
        public void ReadTable(int tableNo)
        {
            string table = m_Tables[tableNo];
            IList list = Hi_Db.TableList(m_Data, table);
            Type recType = list.GetType().GetGenericArguments()[0];
            list.Clear();

            using (SQLiteCommand cmd = m_Conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM " + table + " ORDER BY rowid";
                using (SQLiteDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        object rec = Activator.CreateInstance(recType);
                        for (int i = 0; i < rd.FieldCount; i++)
                        {
                            FieldInfo f = recType.GetField(rd.GetName(i));
                            // Unknown columns are skipped; NULL leaves the field's default.
                            if (f != null && !rd.IsDBNull(i))
                                f.SetValue(rec, Convert.ChangeType(rd.GetValue(i), f.FieldType, CultureInfo.InvariantCulture));
                        }
                        list.Add(rec);
                    }
                }
            }
        }

        /// <summary>
        /// The model read so far, or null for a reader of another database.
        /// </summary>
        public Hi_DbModelData ReturnDtlModel()
        {
            return m_Data as Hi_DbModelData;
        }

        /// <summary>
        /// The construction slab data read so far, or null for a reader of another database.
        /// </summary>
        public Hi_DbCstSlabData ReturnDtlRcSlab()
        {
            return m_Data as Hi_DbCstSlabData;
        }

        public void CloseDataBase()
        {
            m_Conn.Close();
            m_Conn.Dispose();
            m_Conn = null;
        }
    }
}
