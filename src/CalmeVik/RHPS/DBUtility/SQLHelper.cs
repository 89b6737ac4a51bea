/*
 * Wraps one process-wide SqlConnection and its SQLDBProxy behind static methods that run text
 * commands, stored procedures, readers and scalar queries. Each call first runs ReConnect, which
 * creates the connection and proxy on first use and reopens the connection whenever it is not
 * open, then builds a fresh SqlCommand with the current timeout. Calling SetOpenDBTime arms a
 * one-shot flag, so the next ExecuteDataTable or ExecuteNonQuery runs through the proxy on a
 * background thread. Progress from that call reaches DBCompleted through DBCompeling. All failures
 * surface as a plain Exception carrying only the original message.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace CalmeVik.RHPS.DBUtility
{
    /// <summary>
    /// 增强查询器
    /// </summary>
    public class SQLHelper
    {
        /// <remarks>
        /// 数据库事务委派
        /// </remarks>
        public delegate void DBCompletedEventHandler(int value);
        /// <remarks>
        /// 插入、删除、查询 记录是否完成
        /// </remarks>
        public static event DBCompletedEventHandler DBCompleted;

        /// <remarks>
        /// 连接字符串_本地事物处理
        /// </remarks>
        public static string ConnectionStringLocalTransaction = @"Data Source=(local);Initial Catalog=BRIMETEC;User ID=sa;Password=";

        /// <remarks>
        /// 设置进度的最小值和最大值
        /// </remarks>
        /// <param name="min">最小值</param>
        /// <param name="max">最大值</param>
        public static void SetProccess(int min, int max)
        {
            // dbProxy is only created by ReConnect or Connect, so one of them, or any Execute
            // method, must have run before this and SetOpenDBTime are called.
            dbProxy.MaxProgress = max;
            dbProxy.MinProgress = min;
        }
        /// <remarks>
        /// 设置预计耗时，下一次操作在后台执行
        /// </remarks>
        /// <param name="time">预计耗时</param>
        public static void SetOpenDBTime(int time)
        {
            // SQLDBProxy reads TimeUsed as seconds: with the default range 0 to 100, a value of 5
            // gives 100 steps of 50 ms. Only ExecuteDataTable and ExecuteNonQuery read the flag,
            // and they clear it after one proxied call; ExecuteReader and ExecuteScalar leave it
            // set.
            dbProxy.TimeUsed = time;
            IsUsedProxy = true;
        }
        /// <remarks>
        /// 设置命令超时时间
        /// </remarks>
        /// <param name="time">超时时间</param>
        public static void SetTime(int time)
        {
            // Applies only to commands created after this call, since every Execute method copies
            // cmdTimeOut into its new SqlCommand; the value is in seconds, as CommandTimeout uses.
            cmdTimeOut = time;
        }

        /// <summary>
        /// The single connection behind every method except the transactional ExecuteNonQuery,
        /// which runs on the transaction's own connection.
        /// </summary>
        private static SqlConnection conn = null;
        private static SQLDBProxy dbProxy = null;
        /// <summary>
        /// One-shot switch, set by SetOpenDBTime and cleared right after the next proxied call.
        /// </summary>
        private static bool IsUsedProxy = false;
        private static int cmdTimeOut = 180;
        /// <summary>
        /// Last progress value forwarded to DBCompleted; it starts at 0, so a first report of 0 is
        /// not forwarded.
        /// </summary>
        private static int curProccValue = 0;
        /// <summary>
        /// Returns true when the connection is already open or opens now; any exception, such as a
        /// bad connection string or an unreachable server, is swallowed and gives false. The
        /// connection and proxy are created together only on the first call, so the Completed
        /// handler is attached once. The Execute methods ignore this result, so a failed open shows
        /// up later as the wrapped error from the command itself.
        /// </summary>
        public static bool ReConnect()
        {
            try
            {
                if (conn == null)
                {
                    conn = new SqlConnection(ConnectionStringLocalTransaction);
                    dbProxy = new SQLDBProxy();
                    dbProxy.Completed += new SQLDBProxy.RunProgressEventHandler(DBCompeling);
                }
                else if (conn.State == ConnectionState.Open)
                {
                    return true;
                }
                conn.Open();
                if (conn.State == ConnectionState.Open)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <param name="strConn">连接字符串</param>
        public static bool Connect(string strConn)
        {
            try
            {
                // The new string is stored even if opening fails, so later ReConnect calls keep
                // retrying with it.
                ConnectionStringLocalTransaction = strConn;
                if (conn == null)
                {
                    conn = new SqlConnection(ConnectionStringLocalTransaction);
                    dbProxy = new SQLDBProxy();
                    dbProxy.Completed += new SQLDBProxy.RunProgressEventHandler(DBCompeling);
                }
                else
                {
                    // ConnectionString can only be changed while the connection is closed, so the
                    // connection is closed first; the existing proxy and its handler are kept.
                    conn.Close();
                    conn.ConnectionString = ConnectionStringLocalTransaction;
                }

                conn.Open();

                if (conn.State == ConnectionState.Open)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <remarks>
        /// 执行SELECT语句,将结果返回一个DataTable对象
        /// </remarks>
        /// <param name="cmdText">sql语句</param>
        /// <param name="commandParameters">SQLPARAM参数</param>
        /// <returns>返回DataTable</returns>
        public static DataTable  ExecuteDataTable(string cmdText, params SqlParameter[] commandParameters)
        {
            try
            {
                ReConnect();
                SqlCommand cmd = new SqlCommand(cmdText, conn);
                cmd.CommandTimeout = cmdTimeOut;
                cmd.CommandType = CommandType.Text;
                if (commandParameters != null)
                {
                    cmd.Parameters.AddRange(commandParameters);
                }
                DataTable data = new DataTable();
                SqlDataAdapter oleDb = new SqlDataAdapter(cmd);
                // When the call is proxied, a database error is caught on the worker thread and
                // shown in a message box rather than thrown, so the returned table may be empty; a
                // proxy timeout still throws and is wrapped below.
                if (IsUsedProxy)
                {
                    dbProxy.Fill(data, oleDb);
                    IsUsedProxy = false;
                }
                else
                {
                    oleDb.Fill(data);
                }

                // Detaches the caller's SqlParameter objects, which can belong to only one command
                // at a time, so the same objects can be passed to another call.
                cmd.Parameters.Clear();
                return data;
            }
            catch (Exception exp)
            {
                // Only the message is carried over; no inner exception is passed, so the original
                // exception type and stack trace are not kept.
                throw new Exception("数据库访问错误：\n" + exp.Message);
            }
        }

        /// <remarks>
        /// 执行SELECT语句,将结果返回一个DataTable对象
        /// </remarks>
        /// <param name="cmdText">sql语句</param>
        /// <param name="isProcedure">T代表存储过程，F代表SQL语句</param>
        /// <param name="commandParameters">SQLPARAM参数</param>
        /// <returns>返回DataTable</returns>
        public static DataTable ExecuteDataTable(string cmdText, bool isProcedure, params SqlParameter[] commandParameters)
        {
            try
            {
                ReConnect();
                SqlCommand cmd = new SqlCommand(cmdText, conn);
                cmd.CommandTimeout = cmdTimeOut;
                // When isProcedure is true, cmdText is taken as a stored procedure name; otherwise
                // this behaves like the overload above.
                cmd.CommandType = isProcedure ? CommandType.StoredProcedure : CommandType.Text;
                if (commandParameters != null)
                {
                    cmd.Parameters.AddRange(commandParameters);
                }
                DataTable data = new DataTable();
                SqlDataAdapter oleDb = new SqlDataAdapter(cmd);
                if (IsUsedProxy)
                {
                    dbProxy.Fill(data, oleDb);
                    IsUsedProxy = false;
                }
                else
                {
                    oleDb.Fill(data);
                }

                cmd.Parameters.Clear();
                return data;
            }
            catch (Exception exp)
            {
                throw new Exception("数据库访问错误：\n" + exp.Message);
            }
        }
        /// <remarks>
        /// 执行Insert、update、detele语句，返回值成功数量
        /// </remarks>
        /// <param name="cmdType">命令类型(存储过程, 文本, 等等)</param>
        /// <param name="cmdText">存储过程名称或者sql命令语句</param>
        /// <param name="commandParameters">SQLPARAM参数</param>
        /// <returns>执行命令所影响的行数</returns>
        public static int ExecuteNonQuery( CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            try
            {
                ReConnect();
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = cmdTimeOut;
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                // -1 is only a starting value; a proxied call returns the proxy's result, which is
                // -5 if the command failed on the worker thread.
                int val = -1;

                if (IsUsedProxy)
                {
                    val = dbProxy.ExecuteNonQuery(cmd);
                    IsUsedProxy = false;
                }
                else
                {
                    val = cmd.ExecuteNonQuery();
                }

                cmd.Parameters.Clear();
                return val;
            }
            catch (Exception exp)
            {
                throw new Exception("数据库访问错误：\n" + exp.Message);
            }
        }

        /// <remarks>
        /// 执行Insert、update、detele语句，返回值成功数量
        /// </remarks>
        /// <param name="trans">事务处理</param>
        /// <param name="cmdType">命令类型(存储过程, 文本, 等等)</param>
        /// <param name="cmdText">存储过程名称或者sql命令语句</param>
        /// <param name="commandParameters">SQLPARAM参数</param>
        /// <returns>执行命令所影响的行数</returns>
        public static int ExecuteNonQuery(SqlTransaction trans, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            try
            {
                ReConnect();
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = cmdTimeOut;
                // The command runs on the transaction's connection, so the ReConnect above only
                // touches the shared connection; a null trans throws here and is wrapped below.
                PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
                int val = -1;
                if (IsUsedProxy)
                {
                    val = dbProxy.ExecuteNonQuery(cmd);
                    IsUsedProxy = false;
                }
                else
                {
                    val = cmd.ExecuteNonQuery();
                }
                cmd.Parameters.Clear();
                return val;
            }
            catch (Exception exp)
            {
                throw new Exception("数据库访问错误：\n" + exp.Message);
            }
        }


        /// <remarks>
        /// 执行SELECT语句,返回 SqlDataReader ( 注意：调用该方法后，一定要对SqlDataReader进行Close )
        /// </remarks>
        /// <param name="connectionString">DB字符串</param>
        /// <param name="cmdType">命令类型(存储过程, 文本, 等等)</param>
        /// <param name="cmdText">存储过程名称或者sql命令语句</param>
        /// <param name="commandParameters">SQLPARAM参数</param>
        /// <returns>返回SqlDataReader对象</returns>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlConnection readerConn = null;
            try
            {
                ReConnect();
                readerConn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = cmdTimeOut;
                PrepareCommand(cmd, readerConn, null, cmdType, cmdText, commandParameters);
                readerConn.Open();
                // With CloseConnection, closing the reader also closes the connection opened for
                // this call.
                SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();

                return reader;
            }
            catch (Exception exp)
            {
                if (readerConn != null)
                {
                    readerConn.Close();
                }
                throw new Exception("数据库访问错误：\n" + exp.Message);
            }
        }

        /// <remarks>
        ///  执行SELECT语句,，返回查询结果的第一行第一列
        /// </remarks>
        /// <param name="connectionString">DB字符串</param>
        /// <param name="cmdType">命令类型(存储过程, 文本, 等等)</param>
        /// <param name="cmdText">存储过程名称或者sql命令语句</param>
        /// <param name="commandParameters">SQLPARAM参数</param>
        /// <returns>返回查询结果的第一行第一列</returns>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            try
            {
                ReConnect();
                using (SqlConnection scalarConn = new SqlConnection(connectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.CommandTimeout = cmdTimeOut;
                    PrepareCommand(cmd, scalarConn, null, cmdType, cmdText, commandParameters);
                    scalarConn.Open();
                    // Returns null when the query yields no rows and DBNull.Value when the first cell
                    // is NULL; neither ExecuteScalar overload goes through the proxy, whatever
                    // SetOpenDBTime has set.
                    object val = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();

                    return val;
                }
            }
            catch (Exception exp)
            {
                throw new Exception("数据库访问错误：\n" + exp.Message);
            }
        }

        /// <remarks>
        ///  执行SELECT语句,，返回查询结果的第一行第一列
        /// </remarks>
        /// <param name="cmdType">命令类型(存储过程, 文本, 等等)</param>
        /// <param name="cmdText">存储过程名称或者sql命令语句</param>
        /// <param name="commandParameters">SQLPARAM参数</param>
        /// <returns>返回查询结果的第一行第一列</returns>
        public static object ExecuteScalar(CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            try
            {
                ReConnect();
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = cmdTimeOut;
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();

                return val;
            }
            catch (Exception exp)
            {
                throw new Exception("数据库访问错误：\n" + exp.Message);
            }
        }

        /// <remarks>
        /// 设置带参数的SqlCommand
        /// </remarks>
        /// <param name="cmd">命令对象</param>
        /// <param name="conn">数据库连接</param>
        /// <param name="trans">事务处理</param>
        /// <param name="cmdType">命令类型(存储过程, 文本, 等等)</param>
        /// <param name="cmdText">存储过程名称或者sql命令语句</param>
        /// <param name="cmdParms">SQLPARAM参数</param>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            // ReConnect works on the static field, not on the conn parameter that shadows it here.
            ReConnect();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            // The transaction is assigned only when one is given; this is the path the
            // transactional ExecuteNonQuery uses to bind its command to that transaction.
            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                foreach (SqlParameter parameter in cmdParms)
                {
                    cmd.Parameters.Add(parameter);
                }
            }
        }

        /// <summary>
        /// Forwards proxy progress to DBCompleted only when there are subscribers and the value has
        /// changed since the last forward. For example, with curProccValue at 0, reports 0, 1, 1, 2
        /// are forwarded as 1 and 2. Reports that arrive while nobody subscribes are dropped and
        /// leave curProccValue unchanged.
        /// </summary>
        private static void DBCompeling(int value)
        {
            if (DBCompleted != null)
            {
                if (curProccValue != value)
                {
                    DBCompleted(value);
                    curProccValue = value;
                }
            }
        }
    }
}
