/*
 * Keeps a local SQLite file of section and family records, and creates and seeds that file the
 * first time it is opened. OpenDataBase must run before any query, because every other database
 * method uses the connection it stores in m_Conn, and CloseDataBase releases that connection.
 * Callers build a filter with one or more AddCondition calls. FindFamilyInfo, FindFieldInfo or
 * ModifyRecordValueBySQL then turn the paired field and value lists into SQL text and clear both
 * lists. Adding, modifying and deleting whole records goes through LINQ to SQL tables on the same
 * connection, and those methods ignore the pending conditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Data.Linq;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;

using YTool = RevitTool;
using GeoType = RevitGeo;

namespace RevitModel
{
    public class Hi_DbFamilyManage
    {
        /// <summary>
        /// Shared connection set by OpenDataBase. It is null until then, and each query method
        /// wraps it in a new DataContext.
        /// </summary>
        SQLiteConnection m_Conn=null;
        /// <summary>
        /// Created in OpenDataBase and disposed in CloseDataBase.
        /// </summary>
        DbCommand m_Cmd = null;
        private string m_strDbPath = "";

        /// <summary>
        /// Filled in pairs by AddCondition, so entry i of one list belongs with entry i of the
        /// other. The builders below return a fallback string when the two counts differ.
        /// </summary>
        private List<string> strQueryField = new List<string>();
        private List<string> strQueryValue = new List<string>();

        //构造函数
        public Hi_DbFamilyManage()
        {
            // The path is fixed at construction as RevitFamilyLab.ydb inside the folder given by
            // ReturnAppDataPath. Every method here uses this one path.
            this.m_strDbPath = Path.Combine(YTool.Hi_TFilePath.ReturnAppDataPath(), "RevitFamilyLab.ydb");
        }
        
        //创建数据库
        private void CreateDataBase()
        {
            // 构造连接字符串对象
            SQLiteConnectionStringBuilder connStr = new SQLiteConnectionStringBuilder();
            connStr.DataSource = this.m_strDbPath;
            // 创建数据库对象，连接字符串
            SQLiteConnection conn = new SQLiteConnection();
            conn.ConnectionString = connStr.ToString();
            // Opening a connection to a path with no file makes SQLite create an empty database
            // file. That file is then filled with tables inside the transaction.
            conn.Open();
            // 创建数据库，开启事务，以提高速度
            using (DbTransaction trans = conn.BeginTransaction())
            {
                // 创建表
                DbCommand cmd = conn.CreateCommand();
                // PARAMETER holds the version row. BARSECTION holds one row per section or family
                // record, keyed by No.
                cmd.CommandText = "CREATE TABLE [PARAMETER]([Version] INTEGER)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE TABLE [BARSECTION]([No] INTEGER NOT NULL PRIMARY KEY, [Dep] TEXT, [BarType] TEXT, [Name] TEXT, [Kind] TEXT, [Mat] TEXT, [B] TEXT, [H] TEXT, [U] TEXT, [T] TEXT, [D] TEXT, [F] TEXT, [U1] TEXT, [T1] TEXT, [D1] TEXT, [F1] TEXT, [PATH] TEXT" 
                                + ", [NOTE] TEXT)";
                cmd.ExecuteNonQuery();
                // PARAMETER has no key, so REPLACE INTO simply inserts the single version row here
                // at creation time.
                cmd.CommandText = "REPLACE INTO [PARAMETER]([Version]) VALUES(20160719)";
                cmd.ExecuteNonQuery();

                //增加型钢,孔桩等截面信息
                int Index = 0;
                // The i = 0 pass writes framing rows and the i = 1 pass writes column rows. The
                // loop variable is also cast to EN_ELEMENTTYPE to fetch that element type's
                // section list.
                for (int i = 0; i < 2; ++i)
                {
                    String sEle = i == 0 ? "结构框架" : "结构柱";
                    foreach (YTool.EN_SECTIONTYPE en in YTool.Hi_TString.GetBeamSectionEnum((YTool.EN_ELEMENTTYPE)i))
                    {
                        // POINTPILE sections get no rows.
                        if (en == YTool.EN_SECTIONTYPE.POINTPILE)
                            continue;
                        String strGen = YTool.Hi_TString.GetBarSectionText(en);
                        // Each section gets two rows, j = 0 for steel and j = 1 for concrete, so
                        // Index rises by two per section.
                        for (int j = 0; j < 2; ++j)
                        {
                            String strMat = j == 1 ? "混凝土" : "钢";
                            String strBar = "NORRATRO-"+strGen + "-" + strMat;
                            // Column records get a suffix on Name, so framing and column rows for
                            // the same section stay distinct.
                            if (i == 1)
                                strBar += "柱";
                            // The prefix 结构 is stripped from the element name. Example: framing,
                            // section text S and steel give ProgramPath +
                            // Family\框架\钢\NORRATRO-S框架-钢.rfa.
                            String strRfa = YTool.Hi_TFilePath.ReturnProgramPath()
                                +"Family\\"+ sEle.Replace("结构","")+ "\\" + strMat + "\\NORRATRO-" + strGen + sEle.Replace("结构", "") + "-" + strMat + ".rfa";

                            // Single quotes in the path are doubled so the SQL literal stays
                            // closed. The size columns B to F1 are seeded with their own lowercase
                            // names.
                            cmd.CommandText = "REPLACE INTO [BARSECTION]([No],[Dep],[BarType],[Name],[Kind],[Mat],[B],[H],[U],[T],[D],[F],[U1],[T1],[D1],[F1],[PATH],[NOTE]) VALUES("
                                + Index.ToString() + ",'是'," + "'" + sEle + "','" + strBar + "','" + strGen + "','" + strMat + "','b','h','u','t','d','f','u1','t1','d1','f1','"+ strRfa.Replace("'", "''") +"',' ')";
                            // The command text was already built with the old Index, so the first
                            // row gets No 0.
                            ++Index;
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                //'增加墙板类族
                {
                    // Wall and floor rows continue from the next free Index. They have an empty
                    // Name and the fixed PATH value 从样板 instead of a family file path.
                    for (int i = 0; i < 2; ++i)
                    {
                        String sEle = i == 0 ? "墙" : "楼板";
                        String strMat = "混凝土";
                        String strBar = "";
                        String strSec = i == 0 ? "基本墙" : "楼板";
                        String strRfa = "从样板";
                        cmd.CommandText = "REPLACE INTO [BARSECTION]([No],[Dep],[BarType],[Name],[Kind],[Mat],[B],[H],[U],[T],[D],[F],[U1],[T1],[D1],[F1],[PATH],[NOTE]) VALUES("
                            + Index.ToString() + ",'是'," + "'" + sEle + "','" + strBar + "','" + strSec + "','" + strMat + "','b','h','u','t','d','f','u1','t1','d1','f1','" + strRfa + "',' ')";
                        ++Index;
                        cmd.ExecuteNonQuery();
                    }

                }

                // 关闭事务，也就是进行一次性提交
                trans.Commit();
            }
            // This setup connection is closed here, and OpenDataBase then opens its own
            // connection.
            conn.Close();
        }

        //打开数据库
        public void OpenDataBase()
        {
            // A missing file is created and seeded first, so the tables exist before the shared
            // connection opens.
            if (!File.Exists(this.m_strDbPath))
                this.CreateDataBase();

            // 构造连接字符串对象
            SQLiteConnectionStringBuilder connStr = new SQLiteConnectionStringBuilder();
            connStr.DataSource = this.m_strDbPath;
            // 创建数据库对象，连接字符串
            this.m_Conn = new SQLiteConnection();
            this.m_Conn.ConnectionString = connStr.ToString();
            this.m_Conn.Open();
            this.m_Cmd = this.m_Conn.CreateCommand();
        }

        //关闭数据库
        public void CloseDataBase()
        {
            // Both null checks let CloseDataBase run even if OpenDataBase never ran. The fields
            // are not reset afterwards.
            if(this.m_Cmd!=null)
                this.m_Cmd.Dispose();
            if (this.m_Conn != null)
                this.m_Conn.Close();
        }

        //删除数据库
        public void DeleteDataBase()
        {
            // After deletion, the next OpenDataBase recreates and reseeds the file from scratch.
            File.Delete(this.m_strDbPath);
        }

        //打开资源管理器，定位数据库
        public void DirectDbFile()
        {
            // The /Select switch makes Explorer open the containing folder with the database file
            // highlighted.
            string strPath = string.Format("/Select, {0}", this.m_strDbPath);
            Process.Start("explorer.exe", strPath);
        }

        //生成安装命令
        private string InstallInsertString()
        {
            // Builds the SET list of an UPDATE. Example: fields Name and Mat with values A and B
            // give Name='A',Mat='B'. Empty or mismatched lists give an empty string.
            int nCount = this.strQueryField.Count;
            if (nCount == 0)
                return "";
            if (nCount != this.strQueryValue.Count)
                return "";
            string strInstall = "";
            for (int i = 0; i < this.strQueryField.Count; ++i)
            {
                strInstall = strInstall + this.strQueryField[i];
                strInstall = strInstall + "=";
                // A null value becomes an empty literal and quotes in values are doubled. Field
                // names are inserted as given.
                strInstall = strInstall + "'" + (this.strQueryValue[i] ?? "").Replace("'", "''") + "'";
                if (i != this.strQueryField.Count - 1)
                    strInstall = strInstall + ",";
            }
            return strInstall;
        }

        //生成查询命令
        private string InstallQueryString()
        {
            // Builds the WHERE body. With no conditions, or with mismatched counts, it returns 1 =
            // 2, which matches no rows, so an unfiltered call returns an empty result.
            int nCount = this.strQueryField.Count;
            if (nCount == 0)
                return "1 = 2";
            if (nCount != this.strQueryValue.Count)
                return "1 = 2";
            string strQuery = "";
            for (int i = 0; i < nCount; ++i)
            {
                // Example: conditions (Kind, H) and (Mat, 钢) give Kind = 'H' and Mat = '钢', joined
                // by and plus a line break.
                string strClause = this.strQueryField[i] + " = " + "'" + (this.strQueryValue[i] ?? "").Replace("'", "''") + "'";
                strQuery = strQuery + strClause;
                if (i != nCount - 1)
                    strQuery = strQuery + " and\r\n";
            }
            return strQuery;
        }

        //增加查询条件
        public bool AddCondition(string strField, string strValue)
        {
            this.strQueryField.Add(strField);
            this.strQueryValue.Add(strValue);
            // Returns false on every call.
            return false;
        }

        //修改截面某项的值
        public int ModifyRecordValueBySQL(DbFamilySection dbFmy)
        {
            // The SET text comes from the pending conditions, and the row is chosen by dbFmy.No.
            // That is the only member of dbFmy read here.
            string strUpdate = "UPDATE " + "BARSECTION" + " SET ";
            strUpdate = strUpdate + this.InstallInsertString();
            strUpdate = strUpdate + "WHERE " + "No = " + dbFmy.No.ToString();
            DataContext dc = new DataContext(this.m_Conn);
            int nRow = dc.ExecuteCommand(strUpdate);
            // The lists are cleared only after the command runs. If ExecuteCommand throws, the
            // conditions remain and carry into the next call.
            this.strQueryField.Clear();
            this.strQueryValue.Clear();
            return nRow;
        }
        //查找截面列表
        public List<DbFamilySection> FindFamilyInfo()
        {
            DataContext dc = new DataContext(this.m_Conn);
            string strQuery = this.InstallQueryString();
            string strSQL = "SELECT * FROM " + "BARSECTION" + " WHERE " + strQuery;
            // ToList reads all rows before the context is disposed below.
            List<DbFamilySection> list = dc.ExecuteQuery<DbFamilySection>(strSQL).ToList();
            dc.Dispose();
            this.strQueryField.Clear();
            this.strQueryValue.Clear();
            return list;
        }

        //查找某项的值
        public string FindFieldInfo(string strField)
        {
            DataContext dc = new DataContext(this.m_Conn);
            string strQuery = this.InstallQueryString();
            // strField is placed into the SELECT text unchanged, so it must name a BARSECTION
            // column. Only the first result is returned, and no result gives an empty string.
            string strSQL = "SELECT " + strField + " FROM " + "BARSECTION" + " WHERE " + strQuery;
            List<string> list = dc.ExecuteQuery<string>(strSQL).ToList();
            dc.Dispose();
            this.strQueryField.Clear();
            this.strQueryValue.Clear();
            if (list.Count == 0)
                return "";
            return list[0];
        }
        
        //删除截面
        public void DeleteRecordValue(DbFamilySection dbFs)
        {
            DataContext dc = new DataContext(this.m_Conn);
            Table<DbFamilySection> tbFs = dc.GetTable<DbFamilySection>();
            // Single throws when no row, or more than one row, has this No, so the record must
            // already exist.
            DbFamilySection fs = tbFs.Single(f => f.No == dbFs.No);
            if (fs != null)
            {
                tbFs.DeleteOnSubmit(fs);
                dc.SubmitChanges();
            }
            dc.Dispose();
        }

        //修改截面
        public void ModifyRecordValue(DbFamilySection dbFs)
        {
            DataContext dc = new DataContext(this.m_Conn);
            Table<DbFamilySection> tbFs = dc.GetTable<DbFamilySection>();
            DbFamilySection fs = tbFs.Single(f => f.No == dbFs.No);
            if (fs != null)
            {
                // Copy changes the tracked entity, and SubmitChanges writes those changes back to
                // the row.
                fs.Copy(dbFs);
                dc.SubmitChanges();
            }
            dc.Dispose();
        }

        //增加截面
        public void AddRecordValue(DbFamilySection dbFs)
        {
            DataContext dc = new DataContext(this.m_Conn);
            Table<DbFamilySection> tbFs = dc.GetTable<DbFamilySection>();
            IEnumerable<DbFamilySection> SecList = tbFs.OrderByDescending(list => list.No); //降序 OrderBy为升序
            // The new No is one above the current maximum, e.g. a maximum of 41 gives 42. An
            // empty table starts numbering at 0.
            DbFamilySection last = SecList.FirstOrDefault();
            // Any No the caller set on dbFs is overwritten before the insert.
            dbFs.No = last == null ? 0 : last.No + 1;
            tbFs.InsertOnSubmit(dbFs);
            dc.SubmitChanges();
        }
        
    }
}
