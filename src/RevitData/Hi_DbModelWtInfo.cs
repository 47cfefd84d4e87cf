/*
 * Writes a Hi_DbModelData into an SQLite file inside one transaction. For each named table in
 * Hi_Db.ModelTables it takes the matching record list, drops and recreates the table with one
 * column per public field of the record type, then inserts each record through named parameters.
 * Nothing is committed until every table is done, so an exception disposes the uncommitted
 * transaction and rolls it back.
 */
using System;
using System.Collections;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;

namespace RevitData
{
    /// <summary>
    /// Writes a structural model into a model database file.
    /// </summary>
    public class Hi_DbModelWtInfo
    {
        /// <summary>
        /// Writes every record list of dm into file, one table per record kind. The model tables
        /// are made anew; other tables in the file are left as they are.
        /// </summary>
        public void CreateDatabaseInfo(string file, Hi_DbModelData dm)
        {
            SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder();
            sb.DataSource = file;
            using (SQLiteConnection conn = new SQLiteConnection(sb.ConnectionString))
            {
                conn.Open();
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    foreach (string table in Hi_Db.ModelTables.Where(e => e != null))
                    {
                        IList list = Hi_Db.TableList(dm, table);
                        FieldInfo[] cols = list.GetType().GetGenericArguments()[0].GetFields();

                        // Dropping first makes the columns follow the record class as it is now,
                        // so fields that were renamed or removed leave no stale columns.
                        Execute(conn, "DROP TABLE IF EXISTS " + table);
                        Execute(conn, "CREATE TABLE " + table + " (" +
                            String.Join(", ", cols.Select(f => f.Name + " " + SqlType(f.FieldType))) + ")");

                        using (SQLiteCommand cmd = conn.CreateCommand())
                        {
                            cmd.CommandText = "INSERT INTO " + table + " (" + String.Join(", ", cols.Select(f => f.Name)) +
                                ") VALUES (" + String.Join(", ", cols.Select(f => "@" + f.Name)) + ")";
                            foreach (object rec in list)
                            {
                                // One command serves every record, so the previous record's
                                // parameters are cleared; a null field goes in as DBNull and is
                                // stored as NULL.
                                cmd.Parameters.Clear();
                                foreach (FieldInfo f in cols)
                                {
                                    cmd.Parameters.AddWithValue("@" + f.Name, f.GetValue(rec) ?? DBNull.Value);
                                }
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    trans.Commit();
                }
            }
        }

        private static void Execute(SQLiteConnection conn, string sql)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Maps string to TEXT, float to REAL and any other type to INTEGER, so an int ID becomes
        /// "ID INTEGER".
        /// </summary>
        private static string SqlType(Type t)
        {
            if (t == typeof(string))
                return "TEXT";
            return t == typeof(float) ? "REAL" : "INTEGER";
        }
    }
}
