/*
 * Database and file helpers for an update patch. GetDBConnect builds a connection string from
 * SettingsXml, and Connect opens the one static OleDb connection that RunSql, RunSqlDataTable and
 * GetBRIMETECVerDB then use, so Connect must run before any of them. GetDB_SQL gathers script
 * statements, and GetFiles and CreateDir handle paths. Is64System decides whether the Jet provider
 * is swapped for ACE.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Management;

namespace UpdateBRIMETEC
{
    /// <summary>
    /// 升级补丁用的数据库与文件工具
    /// </summary>
    public class Tool
    {
        private static OleDbConnection conn = null;

        /// <summary>
        /// 安装目录下程序数据库的连接字符串（有 BaseInfo.dll 配置时按配置）
        /// </summary>
        public static string GetDBConnect(string setupPath)
        {
            if (File.Exists(setupPath + "BaseInfo.dll"))
                SettingsXml.Read(setupPath + "BaseInfo.dll");
            // The connection template gets the install path joined to DataPath as {0} and Password
            // as {1}; without BaseInfo.dll the SettingsXml defaults fill it.
            return string.Format(SettingsXml.ConnectionStr, setupPath + SettingsXml.DataPath, SettingsXml.Password);
        }

        /// <summary>
        /// 连接数据库
        /// </summary>
        public static void Connect(string strConn)
        {
            if (Is64System())
                strConn = strConn.Replace("Microsoft.Jet.OLEDB.4.0", "Microsoft.Ace.OleDb.12.0");
            // Any earlier connection is closed before conn is replaced, so only one stays open.
            ConnectClose();
            conn = new OleDbConnection(strConn);
            conn.Open();
        }

        public static void ConnectClose()
        {
            if (conn != null)
                conn.Close();
        }

        public static void RunSql(string sql)
        {
            // Runs on the shared connection, so Connect must have run first.
            using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                cmd.ExecuteNonQuery();
        }

        public static DataTable RunSqlDataTable(string sql)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter(sql, conn))
                da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// 读取数据库中的DB版本号
        /// </summary>
        public static float GetBRIMETECVerDB()
        {
            DataTable dt = RunSqlDataTable("select * from SysDisposition where KeyCode='DBVersion'");
            if (dt.Rows.Count > 0)
                return Convert.ToSingle(dt.Rows[0]["Value"]);
            // A database with no DBVersion row counts as version 1.0.
            return 1.0f;
        }

        /// <summary>
        /// 目录下各 .sql 脚本（按文件名顺序）中以分号分开的语句
        /// </summary>
        public static string[] GetDB_SQL(string path)
        {
            List<string> sqls = new List<string>();
            if (!Directory.Exists(path))
                return sqls.ToArray();
            string[] files = Directory.GetFiles(path, "*.sql");
            // Sorting the paths makes the scripts run in name order, for example 01.sql before
            // 02.sql.
            Array.Sort(files);
            foreach (string file in files)
            {
                // Blank pieces, such as the one after a trailing semicolon, are dropped.
                foreach (string sql in DynamicsUpdateDB.ReadTxt(file).Split(';'))
                {
                    if (sql.Trim() != "")
                        sqls.Add(sql.Trim());
                }
            }
            return sqls.ToArray();
        }

        /// <summary>
        /// 目录及子目录下的全部文件
        /// </summary>
        public static FileInfo[] GetFiles(string path)
        {
            return Directory.Exists(path) ? new DirectoryInfo(path).GetFiles("*", SearchOption.AllDirectories) : new FileInfo[0];
        }

        /// <summary>
        /// 创建文件所在的目录
        /// </summary>
        public static void CreateDir(string fileName)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
        }

        public static string ToChsCode(string chs)
        {
            return NormeTra.RHPS.Common.Tool.ToChsCode(chs);
        }

        /// <summary>获取系统是否是64位</summary>
        public static bool Is64System()
        {
            try
            {
                // Only the first processor is checked: an AddressWidth other than "32" means
                // 64-bit, and a WMI failure or no processor at all gives false.
                foreach (ManagementObject mo in new ManagementObjectSearcher("select AddressWidth from Win32_Processor").Get())
                    return mo["AddressWidth"].ToString() != "32";
            }
            catch
            {
            }
            return false;
        }
    }
}
