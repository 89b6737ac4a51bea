/*
 * Offers the same static OLE DB helpers as PS_DB, but against a second .mdb file. Its connection
 * string is derived from the main one by replacing GBHMS_Data.mdb with YB_Data.mdb. The string and
 * one shared connection live in static fields; the constructor or Connect(string) replaces both,
 * and each helper calls the parameterless Connect to create or reopen the connection. IsExistTable
 * instead uses its own short-lived connection to read the schema.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;


namespace NormeTra.RHPS.DBUtility
{
    /// <summary>
    /// 数据库操作基类
    /// </summary>
    public class YB_List_DB
    {
        /// <summary>
        /// Reports whether a table named exactly tblName exists, using a separate connection that
        /// is opened from the static string and disposed at the end of the using block, so the
        /// shared connection is left alone. Open failures throw instead of returning false.
        /// </summary>
        public static bool IsExistTable(string tblName)
        {
            DataTable schemaTable = null;
            using (OleDbConnection cn = new OleDbConnection(ConnectionStringLocalTransaction))
            {
                cn.Open();
                if (cn.State != ConnectionState.Open) return false;
                //getting all user tables
                schemaTable = cn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                cn.Close();
                cn.Dispose();
            }

            // The TABLE restriction leaves views and system tables out of the schema rows. The
            // name comparison is ordinal and case-sensitive, so "Items" does not match "items".
            foreach (DataRow row in schemaTable.Rows)
            {
                if (row["TABLE_NAME"].ToString() == tblName)
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// 使用默认数据库GBDb链接
        /// </summary>
        public YB_List_DB(string strConn)
        {
            // A connection string whose data source ends in GBHMS_Data.mdb ends in YB_Data.mdb
            // after this. The replacement is case-sensitive, so a string that names the file in
            // another case, or names a different file, is kept unchanged.
            ConnectionStringLocalTransaction = strConn.Replace("GBHMS_Data.mdb", "YB_Data.mdb");
            if (conn != null)
            {
                conn.Dispose();
            }
            conn = new OleDbConnection(ConnectionStringLocalTransaction);
        }
        /// <summary>
        /// 测试数据库连接
        /// </summary>
        /// <returns></returns>
        public static bool TestConnect()
        {
            if (conn != null && conn.State == ConnectionState.Open)
            {
                return true;
            }
            else
                return false;
        }


        //使用特定数据库链接
        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <param name="strConn"></param>
        /// <returns></returns>
        public static bool Connect(string strConn)
        {
            try
            {
                // A null or empty string returns false without touching the current string or
                // connection.
                if (string.IsNullOrEmpty(strConn))
                {
                    return false;
                }
                ConnectionStringLocalTransaction = strConn.Replace("GBHMS_Data.mdb", "YB_Data.mdb");
                if (conn != null)
                {
                    conn.Dispose();
                }
                conn = new OleDbConnection(ConnectionStringLocalTransaction);

                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                if (conn.State == ConnectionState.Open)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Failures are rethrown with a "YB_List_DB:" prefix, whereas PS_DB.Connect(string)
                // shows them in a message box and returns false.
                throw new Exception("YB_List_DB:" + ex.Message);
            }
        }
        /// <summary>
        /// 打开数据库
        /// </summary>
        public static bool Connect()
        {
            // On first use this creates the connection from the static string, which may still be
            // the field-initializer value taken from PS_DB.
            if (conn == null)
            {
                conn = new OleDbConnection(ConnectionStringLocalTransaction);
            }
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            if (conn.State == ConnectionState.Open)
            {
                return true;
            }
            else
                return false;

        }
        /// <summary>
        /// 执行查询语句，返回DataTable
        /// </summary>
        /// <param name="cmdText">SQL查询语句</param>
        /// <returns>DataTable</returns>
        public static DataTable ExecuteDataTable(string cmdText)
        {
            try
            {
                Connect();
                OleDbCommand cmd = new OleDbCommand(cmdText, conn);
                cmd.CommandTimeout = intCmdTimeOut;
                cmd.CommandType = CommandType.Text;
                DataTable ds = new DataTable();
                OleDbDataAdapter ad = new OleDbDataAdapter(cmd);
                ad.Fill(ds);
                return ds;
            }
            catch (Exception err)
            {
                // Only the message survives, behind the "YB_List_DB:" prefix that identifies which
                // database failed.
                throw new Exception("YB_List_DB:" + err.Message);
            }
        }

        /// <summary>
        /// 执行带参数的查询SQL语句，返回DataTable
        /// </summary>
        /// <param name="cmdText">SQL查询语句</param>
        /// <param name="commandParameters">参数数组</param>
        /// <returns></returns>
        public static DataTable ExecuteDataTable(string cmdText
            , params OleDbParameter[] commandParameters)
        {
            try
            {
                Connect();
                OleDbCommand cmd = new OleDbCommand(cmdText, conn);
                cmd.CommandTimeout = intCmdTimeOut;
                cmd.CommandType = CommandType.Text;
                if (commandParameters != null)
                    cmd.Parameters.AddRange(commandParameters);
                DataTable ds = new DataTable();
                OleDbDataAdapter ad = new OleDbDataAdapter(cmd);
                ad.Fill(ds);
                cmd.Parameters.Clear();
                return ds;
            }
            catch (Exception err)
            {
                throw new Exception("YB_List_DB:" + err.Message);
            }
        }

        //修改或删除
        /// <summary>
        /// 执行SQL，返回影响行数
        /// </summary>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数数组</param>
        /// <returns>大于等于1：成功；0：失败</returns>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText
            , params OleDbParameter[] commandParameters)
        {
            // The non-query helpers have no try/catch, so their errors reach the caller unwrapped
            // and without the prefix.
            Connect();
            OleDbCommand cmd = new OleDbCommand();
            cmd.CommandTimeout = intCmdTimeOut;
            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
            int rvFlag = -1;
            rvFlag = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return rvFlag;
        }

        /// <summary>
        /// Runs plain text with no parameters, so nothing needs clearing afterwards.
        /// </summary>
        public static int ExecuteNonQuery(string cmdText)
        {
            Connect();
            OleDbCommand cmd = new OleDbCommand(cmdText, conn);
            cmd.CommandTimeout = intCmdTimeOut;
            int rvFlag = -1;
            rvFlag = cmd.ExecuteNonQuery();
            return rvFlag;
        }

        /// <summary>
        ///  执行带事务的SQL语句，返回影响行数
        /// </summary>
        /// <param name="trans">事务</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数数组</param>
        /// <returns>大于等于1：成功；0：失败</returns>
        public static int ExecuteNonQuery(OleDbTransaction trans
            , CommandType cmdType, string cmdText
            , params OleDbParameter[] commandParameters)
        {
            // trans must not be null. The command runs on the transaction's connection, not
            // necessarily the shared one.
            Connect();
            OleDbCommand cmd = new OleDbCommand();
            cmd.CommandTimeout = intCmdTimeOut;
            PrepareCommand(cmd, trans.Connection, trans, cmdType
                , cmdText, commandParameters);
            int rvFlag = -1;
            rvFlag = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return rvFlag;
        }

        /// <summary>
        /// 准备一个SQL执行命令
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="cmdParms"></param>
        private static void PrepareCommand(OleDbCommand cmd, OleDbConnection conn
            , OleDbTransaction trans, CommandType cmdType
            , string cmdText, OleDbParameter[] cmdParms)
        {
            // The conn parameter hides the static field: Connect opens the field, and the command
            // uses the argument.
            Connect();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                foreach (OleDbParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
        /// <summary>
        /// 用于访问数据库链接
        /// </summary>
        private static OleDbConnection conn = null;
        /// <summary>
        /// 定义数据库命令执行超时时间
        /// </summary>
        private static int intCmdTimeOut = 60;

        public static bool IsYB_DB = true;


        /// <summary>
        /// Set once, when this type's static fields are initialized, from PS_DB's string at that
        /// moment with the file name swapped; it becomes empty if PS_DB's string is null. Later
        /// changes to PS_DB's string are not followed unless the constructor or Connect(string)
        /// runs.
        /// </summary>
        public static string ConnectionStringLocalTransaction = (PS_DB.ConnectionStringLocalTransaction == null ? "" : PS_DB.ConnectionStringLocalTransaction.Replace("GBHMS_Data.mdb", "YB_Data.mdb"));

    }


}
