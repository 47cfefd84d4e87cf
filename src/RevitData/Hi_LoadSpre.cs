using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Reflection;
using RevitTool;

namespace RevitData
{
    /// <summary>
    /// The pre-processing results of one floor, read from the structural project's pre-processing
    /// file: the SQLite file &lt;project&gt;_Spre.ydb beside the structural project file whose path
    /// Hi_LoadNORRATROFile.strCurPrjName holds (set by Hi_BuildProject.BdrProjectInfo). Each
    /// member kind has a table with one row a member: FloorNo (1-based), MdlNo (the member's
    /// 1-based number on its floor) and a column for each field of its record, named as the field
    /// without "m_".
    /// </summary>
    public class Hi_LoadSpre
    {
        /// <summary>Which member kinds LoadSpre reads; PERA_NONE reads them all.</summary>
        public enum EN_SPREINFOTYPE
        {
            PERA_NONE,
            PERA_COLUMN_ONLY,
            PERA_BRACE,
            PERA_WALL
        }

        private List<Hi_SpreBeamInfo> m_Beams = new List<Hi_SpreBeamInfo>();
        private List<Hi_SpreColumnInfo> m_Columns = new List<Hi_SpreColumnInfo>();
        private List<Hi_SpreBraceInfo> m_Braces = new List<Hi_SpreBraceInfo>();
        private List<Hi_SpreWallBeamInfo> m_WallBeams = new List<Hi_SpreWallBeamInfo>();
        private List<Hi_SpreWallColumnInfo> m_WallColumns = new List<Hi_SpreWallColumnInfo>();

        /// <summary>
        /// Reads floor nFloorNo (1-based). Without a pre-processing file, or with no rows for the
        /// floor, every lookup finds nothing.
        /// </summary>
        public static Hi_LoadSpre LoadSpre(int nFloorNo, EN_SPREINFOTYPE type)
        {
            Hi_LoadSpre spre = new Hi_LoadSpre();
            using (SQLiteConnection conn = OpenSpreFile())
            {
                if (conn == null)
                {
                    return spre;
                }

                bool bAll = type == EN_SPREINFOTYPE.PERA_NONE;
                if (bAll)
                {
                    spre.m_Beams = ReadRecords<Hi_SpreBeamInfo>(conn, "SpreBeam", nFloorNo);
                }

                if (bAll || type == EN_SPREINFOTYPE.PERA_COLUMN_ONLY)
                {
                    spre.m_Columns = ReadRecords<Hi_SpreColumnInfo>(conn, "SpreColumn", nFloorNo);
                }

                if (bAll || type == EN_SPREINFOTYPE.PERA_BRACE)
                {
                    spre.m_Braces = ReadRecords<Hi_SpreBraceInfo>(conn, "SpreBrace", nFloorNo);
                }

                if (bAll || type == EN_SPREINFOTYPE.PERA_WALL)
                {
                    spre.m_WallBeams = ReadRecords<Hi_SpreWallBeamInfo>(conn, "SpreWallBeam", nFloorNo);
                    spre.m_WallColumns = ReadRecords<Hi_SpreWallColumnInfo>(conn, "SpreWallColumn", nFloorNo);
                }
            }

            return spre;
        }

        public bool ReturnSpreBeamInfoByMdlNo(int nMdlNo, out Hi_SpreBeamInfo info)
        {
            info = m_Beams.Find(e => e.m_MdlNo == nMdlNo);
            return info != null;
        }

        public bool ReturnSpreColumnInfoByMdlNo(int nMdlNo, out Hi_SpreColumnInfo info)
        {
            info = m_Columns.Find(e => e.m_MdlNo == nMdlNo);
            return info != null;
        }

        public bool ReturnSpreBraceInfoByMdlNo(int nMdlNo, out Hi_SpreBraceInfo info)
        {
            info = m_Braces.Find(e => e.m_MdlNo == nMdlNo);
            return info != null;
        }

        public bool ReturnSpreWBInfoByMdlNo(int nMdlNo, out Hi_SpreWallBeamInfo info)
        {
            info = m_WallBeams.Find(e => e.m_MdlNo == nMdlNo);
            return info != null;
        }

        /// <summary>
        /// The wall columns of wall nMdlNo in three slots by their Part (0 the whole wall, 1 and 2
        /// the piers at the start and end side of an opening); empty slots are null. False when
        /// the wall has none.
        /// </summary>
        public bool ReturnSpreWCInfoByMdlNo(int nMdlNo, out List<Hi_SpreWallColumnInfo> infos)
        {
            infos = new List<Hi_SpreWallColumnInfo>() { null, null, null };
            bool bFind = false;
            foreach (Hi_SpreWallColumnInfo wc in m_WallColumns)
            {
                if (wc.m_MdlNo == nMdlNo && wc.m_Part >= 0 && wc.m_Part < 3)
                {
                    infos[wc.m_Part] = wc;
                    bFind = true;
                }
            }

            return bFind;
        }

        /// <summary>The open pre-processing file of the current project, or null when there is none.</summary>
        internal static SQLiteConnection OpenSpreFile()
        {
            string strPrj = Hi_LoadNORRATROFile.strCurPrjName;
            string strPath = Hi_TFilePath.ReturnFloderPath(strPrj) + Hi_TFilePath.ReturnFileName(strPrj)
                + "_Spre.ydb";
            if (strPrj == "" || !File.Exists(strPath))
            {
                return null;
            }

            SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder();
            sb.DataSource = strPath;
            sb.FailIfMissing = true;
            SQLiteConnection conn = new SQLiteConnection(sb.ConnectionString);
            conn.Open();
            return conn;
        }

        /// <summary>A table the file lacks holds no rows.</summary>
        internal static bool HasTable(SQLiteConnection conn, string strTable)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @name";
                cmd.Parameters.AddWithValue("@name", strTable);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// The rows of a floor, a record each: column X goes to the record's field m_X; other
        /// columns are skipped and NULL leaves the field's default.
        /// </summary>
        private static List<T> ReadRecords<T>(SQLiteConnection conn, string strTable, int nFloorNo) where T : new()
        {
            List<T> list = new List<T>();
            if (!HasTable(conn, strTable))
            {
                return list;
            }

            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM " + strTable + " WHERE FloorNo = @floor ORDER BY rowid";
                cmd.Parameters.AddWithValue("@floor", nFloorNo);
                using (SQLiteDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        T rec = new T();
                        for (int i = 0; i < rd.FieldCount; i++)
                        {
                            FieldInfo f = typeof(T).GetField("m_" + rd.GetName(i),
                                BindingFlags.NonPublic | BindingFlags.Instance);
                            if (f != null && !rd.IsDBNull(i))
                            {
                                f.SetValue(rec, Convert.ChangeType(rd.GetValue(i), f.FieldType, CultureInfo.InvariantCulture));
                            }
                        }

                        list.Add(rec);
                    }
                }
            }

            return list;
        }
    }
}
