/*
 * Maintains the application's password-protected Access database file: it compacts it in place,
 * copies it for backup and restore, checks that a file holds the expected tables, keeps a capped
 * set of daily zip backups, and merges rows from an older database into the current one. Most
 * methods build an OLE DB connection from CONN_STR, which is switched to the ACE provider on
 * 64-bit systems. The current database path comes from DataPath, under the application's startup
 * folder. Backup and Recover copy through FileCopy, whose progress notifications are forwarded to
 * PercentCompleting subscribers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;
using NormeTra.RHPS.DBUtility;
using System.Data.OleDb;
using ICSharpCode.SharpZipLib.Zip;

namespace NormeTra.RHPS.Common
{
    /// <summary>
    /// access数据库压缩
    /// </summary>
    public sealed  class AccessDataBase
    {
        #region internal

        /// <summary>
        /// Format template where {0} is the database file path and {1} the password; several
        /// methods rewrite the provider in place, and since later replacements find nothing to
        /// replace, the switch happens at most once per instance.
        /// </summary>
        public string CONN_STR = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";

        /// <summary>
        /// Holds the path of the temporary compaction file; Compact's error handler reads it, and
        /// it keeps its value after Compact returns.
        /// </summary>
        private string temp = "";
        /// <summary>
        /// Server, Database, User and Password are only stored and returned; no method in this
        /// class reads them.
        /// </summary>
        private string strServer =null;
        private string strDatabase =null;
        private string strUser =null;
        private string strPassword =null;

        /// <summary>
        /// Appended directly to Application.StartupPath by DataPath, so it must keep its leading
        /// slash.
        /// </summary>
        private string strDataPath = "/RHPS_DB/RHPS_DB.mdb";
        private DataTable dbTable = null;

        #endregion

        #region public property

        /// <summary>
        /// FileCopy's progress event is reached through the type, so every instance adds its own
        /// handler, and each handler relays progress to that instance's PercentCompleting
        /// subscribers.
        /// </summary>
        public AccessDataBase()
        {
            //处理百分比完成
            FileCopy.ProgressCompleted += new FileCopy.ProgressCompletedEventHandler(PercentComplete);
        }

        /// <summary>
        /// 服务
        /// </summary>
        public string Server
        {
            set { strServer = value; }
            get { return strServer; }
        }

        /// <summary>
        /// Reads the schema version from the DBVersion row of SysDisposition; when the row is
        /// missing it returns 1.0, and any failure is rethrown as a new Exception carrying only the
        /// original message.
        /// </summary>
        public static float GetRHPSSVerDB()
        {
            try
            {
                DataTable dt = AccessSQLHelper.ExecuteDataTable("select * from SysDisposition where KeyCode='DBVersion'");
                if (dt.Rows.Count > 0)
                {
                    return Convert.ToSingle(dt.Rows[0]["Value"]);
                }
                return 1.0f;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// 数据库
        /// </summary>
        public string Database
        {
            set { strDatabase = value; }
            get { return strDatabase; }
        }

        /// <summary>
        /// 用户
        /// </summary>
        public string User
        {
            set { strUser = value; }
            get { return strUser; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            set { strPassword = value; }
            get { return strPassword; }
        }

        /// <summary>
        /// MDB文件路径
        /// </summary>
        public string DataPath
        {
            get { return Application.StartupPath + strDataPath; }
        }


        #endregion

        #region public method

        /// <summary>
        /// 压缩access
        /// </summary>
        /// <param name="mdbPath">mdb所在的绝对路径,例如: d:\\db.mdb</param>
        public void Compact(string mdbPath, Form form)
        {
            try
            {
                if (!File.Exists(mdbPath))
                    throw new Exception("目标数据库不存在,无法压缩");


                if (AccessSQLHelper.Is64System() == true)
                {
                    // Uses the ACE provider instead of Jet on 64-bit systems.
                    CONN_STR = CONN_STR.Replace("Microsoft.Jet.OLEDB.4.0", "Microsoft.Ace.OleDb.12.0");
                }


                // The name is built from unpadded date and time parts, so month 3 adds "3", not
                // "03". It ends in ".bak" and sits in the same folder as mdbPath, which is found
                // from the last backslash, so the path must use backslashes.
                temp = DateTime.Now.Year.ToString(); // 建库时间
                temp += DateTime.Now.Month.ToString();
                temp += DateTime.Now.Day.ToString();
                temp += DateTime.Now.Hour.ToString();
                temp += DateTime.Now.Minute.ToString();
                temp += DateTime.Now.Second.ToString() + ".bak";
                temp = mdbPath.Substring(0, mdbPath.LastIndexOf("\\") + 1) + temp;


                string strSrcFile = string.Format(CONN_STR, temp, "<db-password>");

                string strDestFile = string.Format(CONN_STR, mdbPath, "<db-password>");

                // JRO compacts its first connection into a new file named by its second, so the
                // live database is written compacted to the temporary file, copied back over the
                // original, and the temporary file is removed.
                JRO.JetEngineClass jet = new JRO.JetEngineClass();
                jet.CompactDatabase(strDestFile, strSrcFile);

                File.Copy(temp, mdbPath, true);
                File.Delete(temp);

            }
            catch (Exception e)
            {
                // Removes a partly written temporary file before the error is passed on with only
                // its message.
                if (!string.IsNullOrEmpty(temp))
                    File.Delete(temp);

                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 备份文件
        /// </summary>
        public void Backup(string src_mdb1, string dest_mdb2, Form form)
        {
            // Backup and Recover differ only in their error text; both copy src_mdb1 onto
            // dest_mdb2 through FileCopy, which reports progress to PercentCompleting via the
            // constructor's handler.
            if (!File.Exists(src_mdb1))
            {
                throw new Exception("源数据库不存在");
            }

            try
            {
                //拷贝
                FileCopy.CopyFile(src_mdb1, dest_mdb2, form);
            }
            catch (Exception ex)
            {
                // The whole exception text, including its stack trace, becomes the message of the
                // new exception.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 恢复文件
        /// </summary>
        public void Recover(string src_mdb1, string dest_mdb2, Form form)
        {
            if (!File.Exists(src_mdb1))
            {
                throw new Exception("备份数据库不存在");
            }

            try
            {
                //拷贝
                FileCopy.CopyFile(src_mdb1, dest_mdb2, form);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// DataBase有效性
        /// </summary>
        public bool IsEffective(string fileName)
        {
            if (AccessSQLHelper.Is64System() == true)
            {
                CONN_STR = CONN_STR.Replace("Microsoft.Jet.OLEDB.4.0", "Microsoft.Ace.OleDb.12.0");
            }


            // Open throws if the file cannot be opened or the password is rejected, so callers see
            // an exception rather than false for an unreadable file.
            OleDbConnection conn = new OleDbConnection(string.Format(CONN_STR, fileName, "<db-password>"));
            conn.Open();
            if (conn.State == ConnectionState.Open)
            {
                object[] restrict = new Object[] { null, null, null, "TABLE" };

                // The schema is read with the "TABLE" type restriction, so only user tables are
                // listed, not views or system tables.
                DataTable t = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrict);
                conn.Close();
                conn.Dispose();
                // Table names are unique within one database, so each of the four names adds at
                // most one, and reaching 4 means all four are present.
                int nCount = 0;
                foreach (DataRow myField in t.Rows)
                {
                    string strTableName = myField["TABLE_NAME"].ToString();
                    switch (strTableName)
                    {
                        case "BaseInfo":
                            nCount++;
                            break;
                        case "MoublePrescription":
                            nCount++;
                            break;
                        case "DirChsFormulae":
                            nCount++;
                            break;
                        case "DictionaryMdc":
                            nCount++;
                            break;
                        default:
                            break;
                    }

                    if (nCount == 4)
                        return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断数据库中的表是否存在
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <returns>存在返回true,否则返回false</returns>
        public bool IsExistTable(string tblName)
        {
            if (AccessSQLHelper.Is64System() == true)
            {
                CONN_STR = CONN_STR.Replace("Microsoft.Jet.OLEDB.4.0", "Microsoft.Ace.OleDb.12.0");
            }

            // Always checks the current database at DataPath, not an arbitrary file.
            string ConnStr = string.Format(CONN_STR, DataPath, "<db-password>");
            OleDbConnection conn = new OleDbConnection(ConnStr);
            conn.Open();
            if (conn.State == ConnectionState.Open)
            {
                object[] restrict = new Object[] { null, null, null, "TABLE" };
                // The table list is also kept in dbTable.
                this.dbTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrict);
                conn.Close();
                conn.Dispose();

                foreach (DataRow myField in this.dbTable.Rows)
                {
                    // The match is an exact, case-sensitive string comparison.
                    if (myField["TABLE_NAME"].ToString() == tblName)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// 网盘备份最多保留的备份文件数
        /// </summary>
        private const int NET_DISK_BACKUP_MAX = 30;

        /// <summary>
        /// 备份目录不存在时创建；备份文件已满时删除最早的备份，留出当天备份的位置
        /// </summary>
        public static void CheckNetDiskBackUpFull(string backPath)
        {
            if (!Directory.Exists(backPath))
            {
                Directory.CreateDirectory(backPath);
            }
            // Only files matching the daily backup name pattern are counted, and they are sorted
            // oldest first by last write time.
            FileInfo[] files = new DirectoryInfo(backPath).GetFiles("RHPS_DB*.zip");
            Array.Sort(files, (a, b) => a.LastWriteTime.CompareTo(b.LastWriteTime));
            // Deletes the oldest Length − 29 files so that 29 remain: with 30 files one is
            // deleted, with 35 six, and with fewer than 30 the loop does not run.
            for (int i = 0; i <= files.Length - NET_DISK_BACKUP_MAX; i++)
            {
                files[i].Delete();
            }
        }

        /// <summary>
        /// 把数据库压缩备份到网盘目录，每天一个文件
        /// </summary>
        public void BackUpZipNetDisk(string backPath)
        {
            // One name per calendar day, so a second backup on the same day overwrites the first.
            // File.Create does not create folders, so the target directory must already exist, for
            // example by calling CheckNetDiskBackUpFull first.
            string zipFile = Path.Combine(backPath, "RHPS_DB" + DateTime.Now.ToString("yyyyMMdd") + ".zip");
            // FileShare.ReadWrite lets the database be read while the application still has it
            // open.
            using (FileStream src = new FileStream(DataPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipFile)))
            {
                zip.PutNextEntry(new ZipEntry(Path.GetFileName(DataPath)));
                src.CopyTo(zip);
                zip.CloseEntry();
            }
        }

        /// <summary>
        /// 旧版本数据导入：选择旧版本数据库导入，完毕后提示导入的记录数
        /// </summary>
        public void ImportOld_DB(Form form)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "旧版本数据库(*.mdb)|*.mdb";
            // Cancelling the dialog imports nothing and shows no message.
            if (ofd.ShowDialog(form) != DialogResult.OK) return;
            int count = ImportOld_DB(ofd.FileName);
            MessageBox.Show(string.Format("旧版本数据导入完毕，共导入 {0} 条记录！", count), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 把旧版本数据库中与当前数据库同名的表、同名的列追加到当前数据库，返回导入的记录数；
        /// 已有的记录跳过：主键相同的（插入时冲突），或这些列的值都相同的
        /// </summary>
        public int ImportOld_DB(string fileName)
        {
            int count = 0;
            object[] restrict = new Object[] { null, null, null, "TABLE" };
            // Unlike the methods above, this one does not switch the provider itself and uses
            // CONN_STR in whatever form earlier calls left it.
            using (OleDbConnection oldConn = new OleDbConnection(string.Format(CONN_STR, fileName, "<db-password>")))
            using (OleDbConnection conn = new OleDbConnection(string.Format(CONN_STR, DataPath, "<db-password>")))
            {
                oldConn.Open();
                conn.Open();
                DataTable oldTables = oldConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrict);
                // Only tables that exist in both databases are merged; the loop walks the current
                // database's tables and skips names missing from the old one.
                foreach (DataRow table in conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrict).Rows)
                {
                    string name = table["TABLE_NAME"].ToString();
                    if (oldTables.Select("TABLE_NAME='" + name + "'").Length == 0) continue;
                    DataTable cur = new DataTable();
                    new OleDbDataAdapter("select * from [" + name + "]", conn).Fill(cur);
                    DataTable old = new DataTable();
                    new OleDbDataAdapter("select * from [" + name + "]", oldConn).Fill(old);
                    List<string> shared = new List<string>();
                    string cols = "", values = "";
                    // Shared columns are collected in the old table's order, and this same order
                    // is used for the column list, the placeholders and the parameters added
                    // below.
                    foreach (DataColumn c in old.Columns)
                    {
                        if (!cur.Columns.Contains(c.ColumnName)) continue;
                        shared.Add(c.ColumnName);
                        cols += (cols == "" ? "[" : ",[") + c.ColumnName + "]";
                        values += (values == "" ? "?" : ",?");
                    }
                    if (cols == "") continue;
                    // Each existing row becomes a text key over the shared columns, and an old row
                    // is skipped when its key matches one of them. Keys from inserted old rows are
                    // not added to the set.
                    HashSet<string> have = new HashSet<string>();
                    foreach (DataRow row in cur.Rows) have.Add(RowText(row, shared));
                    foreach (DataRow row in old.Rows)
                    {
                        if (have.Contains(RowText(row, shared))) continue;
                        OleDbCommand cmd = new OleDbCommand("insert into [" + name + "](" + cols + ") values(" + values + ")", conn);
                        foreach (string c in shared)
                        {
                            // OLE DB matches "?" placeholders by position, so only the order of
                            // these parameters matters, not their names.
                            cmd.Parameters.AddWithValue("@" + c, row[c]);
                        }
                        // A rejected insert, such as a primary-key conflict, is ignored and not
                        // counted, so the result counts only rows actually added.
                        try { count += cmd.ExecuteNonQuery(); }
                        catch (OleDbException) { }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// 一条记录在所给各列上的值
        /// </summary>
        private static string RowText(DataRow row, List<string> columns)
        {
            StringBuilder text = new StringBuilder();
            foreach (string c in columns)
            {
                text.Append(Convert.ToString(row[c], CultureInfo.InvariantCulture)).Append('\u0001');
            }
            return text.ToString();
        }

        /// <summary>
        /// 该文件(夹)是否存在,不存在创建..
        /// </summary>
        public bool IsExitsDBFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                return true;
            }
            else
            {
                // Returns false when the file is missing, after creating its folder so that the
                // file can then be written there.
                string path = Path.GetDirectoryName(fileName);

                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                return false;
            }
        }

        public static bool IsExit = false;

        #region 进度条

        /// <summary>
        /// 用来记录当前的进度(%)
        /// </summary>
        /// <param name="Percent"></param>
        public delegate void PercentCompleteEventHandler(int Percent);
        private PercentCompleteEventHandler percentCompleteHandler;
        
        /// <summary>
        /// 当进行%形式更新进度时激发的事件
        /// </summary>
        public event PercentCompleteEventHandler PercentCompleting
        {
            // Synchronized locks the instance, so adding and removing handlers from different
            // threads do not overwrite each other's delegate chain.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { percentCompleteHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { percentCompleteHandler -= value; }
        }

        /// <summary>
        /// Relays FileCopy's progress percentage to this instance's subscribers and does nothing
        /// when there are none.
        /// </summary>
        private void PercentComplete(int Percent)
        {
            if (percentCompleteHandler != null)
                percentCompleteHandler(Percent);
        }

        #endregion

    }
}
