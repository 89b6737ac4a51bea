/*
 * Wraps two shared database connections behind static helpers: PS_DB uses OLE DB and CP_DB uses
 * SQL Server through SqlClient. The helpers run text queries into a DataTable and run non-query
 * commands that return an affected-row count. Each class keeps its connection string and a single
 * connection in static fields, so every caller in the process shares them. An instance constructor
 * or Connect(string) sets both fields, and every helper first calls the parameterless Connect,
 * which creates the connection if it is missing and opens it if it is closed. The connection then
 * stays open between calls instead of being closed after each command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace NormeTra.RHPS.DBUtility
{
    /// <summary>
    /// 数据库操作基类
    /// </summary>
    public class PS_DB
    {

        /// <summary>
        /// Shared by every PS_DB caller. The constructor and Connect(string) assign it, and the
        /// parameterless Connect reads it whenever it creates or reopens the connection. YB_List_DB
        /// also reads it once, to derive its own string.
        /// </summary>
        public static string ConnectionStringLocalTransaction;



        /// <summary>
        /// 使用默认数据库GBDb链接
        /// </summary>
        public PS_DB(string strConn)
        {
            // Constructing an instance only changes static state: it sets the shared string and
            // replaces the shared connection without opening it. The first helper call opens it.
            ConnectionStringLocalTransaction = strConn;
            conn = new OleDbConnection(ConnectionStringLocalTransaction);
        }

        /// <summary>
        /// 测试数据库连接
        /// </summary>
        /// <returns></returns>
        public static bool TestConnect()
        {
            // Returns true only for a connection that is already open. It never tries to open one,
            // so a null or closed connection gives false.
            if (conn != null && conn.State == ConnectionState.Open)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <param name="strConn"></param>
        /// <returns></returns>
        public static bool Connect(string strConn)
        {
            // Replaces the shared connection with a new one for strConn and opens it. On any
            // failure, such as a bad string or a file that cannot be reached, the message is shown
            // in a modal box and false is returned instead of throwing, so callers must check the
            // result.
            try
            {
                ConnectionStringLocalTransaction = strConn;
                if (conn != null)
                    conn.Dispose();
                conn = new OleDbConnection(ConnectionStringLocalTransaction);
                // A freshly created connection starts Closed, so it is opened here. The second
                // check turns any other resulting state into false.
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
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
        /// <summary>
        /// 打开数据库
        /// </summary>
        public static bool Connect()
        {
            // Lazily creates the connection from the static string when neither the constructor
            // nor Connect(string) has run.
            if (conn == null)
            {
                conn = new OleDbConnection(ConnectionStringLocalTransaction);
            }
            // Only a Closed connection is reopened. A connection in any other non-open state is
            // left as it is, and the method reports false.
            if (conn.State == ConnectionState.Closed)
            {
                // Re-applies the static string before reopening, so a value written directly to
                // the public field since the connection was created is picked up. The assignment
                // is skipped when the connection's own string is empty.
                if (!string.IsNullOrEmpty(conn.ConnectionString))
                {
                    conn.ConnectionString = ConnectionStringLocalTransaction;
                }
                // Open errors are not caught here. They propagate to whichever helper called
                // Connect.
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
                // The shared connection is opened or reused and stays open after Fill, because a
                // data adapter leaves a connection open if it was open on entry.
                Connect();
                OleDbCommand cmd = new OleDbCommand(cmdText, conn);
                cmd.CommandTimeout = intCmdTimeOut;
                cmd.CommandType = CommandType.Text;
                // Fill builds the columns from the result schema and adds one row per result row.
                // A query that matches nothing yields an empty table that still has its columns.
                DataTable ds = new DataTable();
                OleDbDataAdapter ad = new OleDbDataAdapter(cmd);
                ad.Fill(ds);
                return ds;
            }
            catch (Exception err)
            {
                // Rethrows as a plain Exception that carries only the message, so callers cannot
                // catch provider-specific exception types or see the original stack trace.
                throw new Exception(err.Message);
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
                // OLE DB matches text-command parameters to the ? placeholders by position, not by
                // name, so the array order must follow the order of the placeholders in cmdText.
                if (commandParameters != null)
                    cmd.Parameters.AddRange(commandParameters);
                DataTable ds = new DataTable();
                OleDbDataAdapter ad = new OleDbDataAdapter(cmd);
                ad.Fill(ds);
                // Detaches the parameters from this command so the caller can reuse the same
                // OleDbParameter objects in another command. A parameter that already belongs to
                // one collection cannot be added to a second.
                cmd.Parameters.Clear();
                return ds;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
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
            // There is no try/catch here, so connection and execution errors reach the caller with
            // their original type.
            Connect();
            OleDbCommand cmd = new OleDbCommand();
            cmd.CommandTimeout = intCmdTimeOut;
            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
            int rvFlag = -1;
            // Yields the affected row count for INSERT, UPDATE and DELETE, and -1 for other
            // statements. The initial -1 is always overwritten.
            rvFlag = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return rvFlag;
        }

        /// <summary>
        /// Runs cmdText as text without parameters, so there is no parameter collection to clear
        /// afterwards.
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
            // trans must not be null. The command runs on the transaction's own connection, which
            // may differ from the shared one that Connect opens.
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
            // The conn parameter hides the static field. Connect therefore opens the shared field,
            // while the command is bound to whichever connection was passed in.
            Connect();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            // A transaction is attached only when one is given. A command on a connection that has
            // a pending local transaction must carry that transaction, or execution fails.
            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                // Parameters are added one by one in array order, which is the order OLE DB uses
                // to fill the ? placeholders.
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




    }

    /// <summary>
    /// SQL Server counterpart of PS_DB, with its own static connection string and connection,
    /// independent of PS_DB's. It adds Close and a stored-procedure query overload, wraps every
    /// helper error with a fixed prefix, and uses a 180-second command timeout.
    /// </summary>
    public class CP_DB
    {

        /// <summary>
        /// Process-wide. The constructor and Connect(string) assign it, and the parameterless
        /// Connect reads it only when it has to create the connection.
        /// </summary>
        public static string ConnectionStringLocalTransaction;



        /// <summary>
        /// 使用默认数据库GBDb链接
        /// </summary>
        public CP_DB(string strConn)
        {
            // Disposes any previous shared connection before the new, unopened one takes its
            // place.
            ConnectionStringLocalTransaction = strConn;
            if (conn != null)
                conn.Dispose();
            conn = new SqlConnection(ConnectionStringLocalTransaction);
        }

        /// <summary>
        /// 关闭链接
        /// </summary>
        /// <returns></returns>
        public static bool Close()
        {
            try
            {
                // conn is null when neither the constructor nor a Connect has run. The resulting
                // NullReferenceException is caught and reported as false.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <param name="strConn"></param>
        /// <returns></returns>
        public static bool Connect(string strConn)
        {
            try
            {
                // Disposes the old connection, opens a new one for strConn, and on failure shows
                // the message in a box and returns false.
                ConnectionStringLocalTransaction = strConn;
                if (conn != null)
                    conn.Dispose();
                conn = new SqlConnection(strConn);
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
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// 测试数据库连接
        /// </summary>
        /// <returns></returns>
        public static bool TestConnect()
        {
            // This version has no null check, so it requires the constructor or a Connect to have
            // run first; otherwise it throws NullReferenceException.
            if (conn.State == ConnectionState.Open)
            {
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// 打开数据库
        /// </summary>
        public static bool Connect()
        {
            // The connection string is not re-applied before reopening. A value later written
            // straight to the static field therefore takes effect only after the constructor or
            // Connect(string) replaces the connection.
            if (conn == null)
            {
                conn = new SqlConnection(ConnectionStringLocalTransaction);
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
                SqlCommand cmd = new SqlCommand(cmdText, conn);
                cmd.CommandTimeout = cmdTimeOut;
                cmd.CommandType = CommandType.Text;
                DataTable ds = new DataTable();
                SqlDataAdapter ad = new SqlDataAdapter(cmd);
                ad.Fill(ds);
                return ds;
            }
            catch (Exception err)
            {
                // Any failure, including one in Connect, is rethrown with a fixed prefix and a
                // newline in front of the original message. Only the message is kept.
                throw new Exception("数据库访问错误：\n" + err.Message);
            }
        }


        /// <summary>
        /// 执行带参数的查询SQL语句，返回DataTable
        /// </summary>
        /// <param name="cmdText">SQL查询语句</param>
        /// <param name="commandParameters">参数数组</param>
        /// <returns></returns>
        public static DataTable ExecuteDataTable(string cmdText
            , params SqlParameter[] commandParameters)
        {
            try
            {
                Connect();
                SqlCommand cmd = new SqlCommand(cmdText, conn);
                cmd.CommandTimeout = cmdTimeOut;
                cmd.CommandType = CommandType.Text;

                // SqlClient binds parameters by name, so each SqlParameter name must match an
                // @name in cmdText, and the array order does not matter.
                if (commandParameters != null)
                    cmd.Parameters.AddRange(commandParameters);
                DataTable ds = new DataTable();
                SqlDataAdapter ad = new SqlDataAdapter(cmd);
                ad.Fill(ds);
                // Detaching the parameters lets the caller reuse the same SqlParameter objects in
                // another command.
                cmd.Parameters.Clear();
                return ds;
            }
            catch (Exception err)
            {
                throw new Exception("数据库访问错误：\n" + err.Message);
            }
        }

        /// <summary>
        /// 执行带参数的查询SQL语句，返回DataTable
        /// </summary>
        /// <param name="cmdText">SQL查询语句</param>
        /// <param name="commandParameters">参数数组</param>
        /// <returns></returns>
        public static DataTable ExecuteDataTable(string cmdText, bool isProcedure
            , params SqlParameter[] commandParameters)
        {
            try
            {
                Connect();
                SqlCommand cmd = new SqlCommand(cmdText, conn);
                cmd.CommandTimeout = cmdTimeOut;
                // With isProcedure true, cmdText must be a procedure name. For example,
                // ExecuteDataTable("p", true, prm) runs procedure p with prm, while passing false
                // runs cmdText as SQL text.
                cmd.CommandType = isProcedure ? CommandType.StoredProcedure : CommandType.Text;
                if (commandParameters != null)
                    cmd.Parameters.AddRange(commandParameters);
                DataTable ds = new DataTable();
                SqlDataAdapter ad = new SqlDataAdapter(cmd);
                ad.Fill(ds);
                cmd.Parameters.Clear();
                return ds;
            }
            catch (Exception err)
            {
                throw new Exception("数据库访问错误：\n" + err.Message);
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
            , params SqlParameter[] commandParameters)
        {
            try
            {
                Connect();
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = cmdTimeOut;
                // PrepareCommand binds the parameters. The command runs on the shared connection
                // without a transaction.
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                int rvFlag = -1;
                // Yields the number of rows affected for INSERT, UPDATE and DELETE, and -1 for
                // other statements.
                rvFlag = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rvFlag;
            }
            catch (Exception err)
            {
                throw new Exception("数据库访问错误：\n" + err.Message);
            }
        }

        /// <summary>
        ///  执行带事务的SQL语句，返回影响行数
        /// </summary>
        /// <param name="trans">事务</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数数组</param>
        /// <returns>大于等于1：成功；0：失败</returns>
        public static int ExecuteNonQuery(SqlTransaction trans
            , CommandType cmdType, string cmdText
            , params SqlParameter[] commandParameters)
        {
            try
            {
                Connect();
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = cmdTimeOut;
                // trans must not be null. The command runs on the transaction's own connection,
                // while Connect opens the shared one.
                PrepareCommand(cmd, trans.Connection, trans, cmdType
                    , cmdText, commandParameters);
                int rvFlag = -1;
                rvFlag = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rvFlag;
            }
            catch (Exception err)
            {
                throw new Exception("数据库访问错误：\n" + err.Message);
            }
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
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn
            , SqlTransaction trans, CommandType cmdType
            , string cmdText, SqlParameter[] cmdParms)
        {
            // The conn parameter hides the static field: Connect acts on the field, while the
            // command is bound to the argument.
            Connect();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            // A transaction is attached only when given; a command on a connection with a pending
            // transaction needs it to execute.
            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }

        /// <summary>
        /// 用于访问数据库链接
        /// </summary>
        private static SqlConnection conn = null;
        /// <summary>
        /// 定义数据库命令执行超时时间
        /// </summary>
        private static int cmdTimeOut = 180;


    }
}
