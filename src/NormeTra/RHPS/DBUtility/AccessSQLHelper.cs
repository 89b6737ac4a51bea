/*
 * Keeps one shared OleDb connection and runs text or parameterized commands on it, returning
 * DataTables, row counts, scalars or readers. ConnectDB, Connect(string) and ReConnect build the
 * connection string. The first two switch the Jet provider to ACE when WMI reports a processor
 * address width other than 32. The first call to any of the three creates the shared connection
 * and a DBProxy whose progress is forwarded to DBCompleted. Most execute methods first call
 * Connect, which opens the shared connection only when it is closed, so a setup call must come
 * before them. SetOpenDBTime arms a one-shot flag that sends only the next Fill or ExecuteNonQuery
 * through the proxy.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.Management;
using System.Windows.Forms;

namespace NormeTra.RHPS.DBUtility
{
    /// <summary>
    /// 数据库访问助手类
    /// </summary>
    ///<remarks>
    ///   存储本地数据库（access）操作助手类
    ///   使用OleDb数据库连接，可兼容Access，Excel，MySql等
    /// </remarks>
    /// <eg>
    /// AccessSQLHelper.ConnectionStringLocalTransaction = @"Provider=Microsoft.Ace.OleDb.12.0;Data Source=D:/DB/RHPS_DB.accdb;Jet OLEDB:Database Password=YOUR_DB_PASSWORD";//定义连接字符串
    /// AccessSQLHelper.DBCompleted += new AccessSQLHelper.DBCompletedEventHandler(AccessSQLHelper_DBCompleted);
    /// AccessSQLHelper.ExecuteNonQuery("delete ");
    /// DataTable dt = AccessSQLHelper.ExecuteDataTable("select * from ");
    /// AccessSQLHelper.ExecuteNonQuery(TranObj, CommandType.Text, "insert into tabel(field,field)  values(?,?)",
    ///                    new OleDbParameter("fieldPara", record.FieldValue),
    ///                    new OleDbParameter("fieldPara", record.FieldValue));
    /// AccessSQLHelper.Close();
    /// </eg>
    /// <example>
    ///注：
    ///1、建议选择accdb类型的数据库文件，兼容性较强，已知问题有sa密码无法使用，数据库若用.mdb类型存储，sa账户可以使用，但仍需要数据库密码
    ///2、注意以上连接字符串中的参数Data Source(数据库路径)，部署或换路径时注意修改
    ///3、oledb执行非查询命令，不能用Execute方法，必须用ExeceteNonquery
    ///4、如果事务中使用Update方法更新DataSet， 则应用程序需要指定目标库的所有关键字段的值，
    ///    简单来说，Update=Delete+Insert;   可以尝试先Update，后判断(int)OleDbCommand.ExecuteNonquery()
    ///    作为影响行数，如果为0则执行Insert操作，详情见MSDN介绍(注意包含可选关键字的数据表)
    ///</example>
    public sealed class AccessSQLHelper
    {
        //数据库访问代理
        //主要运行于数据库访问执行线程
        private static DBProxy dbProxy = null;
        //是否使用数据库代理
        private static bool IsUsedProxy = false;

        /// <summary>
        /// Null until ConnectDB, Connect(string) or ReConnect creates it; every method that calls
        /// Connect() or Close() dereferences it, so one of those must run first.
        /// </summary>
        private static OleDbConnection conn = null;  //数据库连接对象
        /// <summary>
        /// In seconds, as OleDbCommand.CommandTimeout expects; copied onto each command as it is
        /// built, so SetCmdTime affects only later commands.
        /// </summary>
        private static int intCmdTimeOut = 60;  //设置默认命令超时时间

        /// <summary>
        /// Caches the WMI answer as "true" or "false"; the empty string means the query has not run
        /// yet in this process.
        /// </summary>
        private static string is64System = string.Empty;


        /// <summary>获取系统是否是64位</summary>
        /// <value>bool 系统是否时64位 </value>
        public static bool Is64System()
        {
            // Any WMI failure lands in the catch, which reports and caches false.
            try
            {
                // After the first call the cached text is parsed, so WMI is queried at most once
                // per process.
                if (is64System != string.Empty)
                {
                    return bool.Parse(is64System);
                }

                string value = string.Empty;
                ConnectionOptions oConn = new ConnectionOptions();

                ManagementScope oMs = new ManagementScope("\\\\localhost", oConn);
                //获取cpu信息
                ObjectQuery oQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
                //用上面这些初始化ManagementObjectSearcher类
                ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oMs, oQuery);
                //开始查询
                ManagementObjectCollection oReturnCollection = oSearcher.Get();

                // With several processor entries, the last one read decides the result.
                foreach (ManagementObject oReturn in oReturnCollection)
                {
                    value = oReturn["AddressWidth"].ToString();
                }
                // Only the exact text "32" counts as 32-bit; "64", any other width, or an empty
                // value when the query returns no rows all give true.
                if (value.Equals("32"))
                {
                    is64System = "false";
                    return false;
                }
                else
                {
                    is64System = "true";
                    return true;
                }
            }
            catch
            {
                // The failure result is cached too, so later calls do not retry the query.
                is64System = "false";
                return false;
            }
        }

        #region 事务进度监控事务代理

        /// <summary> 数据库事务完成 处理 </summary>
        /// <param name="value">当前完成值</param>
        public delegate void DBCompletedEventHandler(int value);

        /// <summary> 数据库事务完成 监控进度 </summary>
        public static event DBCompletedEventHandler DBCompleted;

        #endregion


        /// <summary>
        /// 设置默认命令超时时间
        /// </summary>
        public static void SetCmdTime(int time)
        {
            // No range check; the value is copied into CommandTimeout on each new command.
            intCmdTimeOut = time;
        }

        /// <summary>
        /// 设置进度显示参数
        /// </summary>
        /// <param name="max">进度显示最大值</param>
        /// <param name="min">进度显示最小值</param>
        public static void SetProccess(int min,int max)
        {
            // Before any setup call there is no proxy, and the range is silently dropped;
            // CurrProgress steps i from min up to max - 1.
            if (dbProxy != null)
            {
                dbProxy.MaxProgress = max;
                dbProxy.MinProgress = min;
            }
        }

        /// <summary>
        /// 设置数据库持续打开时间
        /// </summary>
        /// <param name="time">使用时间</param>
        public static void SetOpenDBTime(int time)
        {
            // TimeUsed multiplies the proxy's per-step delay.
            if (dbProxy != null)
                dbProxy.TimeUsed = time;
            // Arms the proxy route for the next Fill or ExecuteNonQuery only; each of those clears
            // it again after use.
            IsUsedProxy = true;
        }

        #region 数据库连接

        /// <summary> 以字符串方式与OleDb提供程序和数据源连接 
        /// </summary>
        public static string ConnectionStringLocalTransaction = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}";

 
        /// <summary>
        /// 重新使用上次的连接方式连接数据库
        /// </summary>
        /// <returns>是否成功</returns>
        public static bool ReConnect()
        {
            // Any failure is swallowed and reported as false, unlike ConnectDB and
            // Connect(string), which rethrow.
            try
            {
                // The first setup call creates the proxy and subscribes DBCompeling, so proxy
                // progress reaches DBCompleted only through this path.
                if (conn == null)
                {
                    dbProxy = new DBProxy();
                    dbProxy.Completed += new DBProxy.RunProgressEventHandler(DBCompeling);
                    conn = new OleDbConnection(ConnectionStringLocalTransaction);
                }
                else
                {
                    // OleDbConnection does not accept a new ConnectionString while open, so it is
                    // closed first.
                    conn.Close();
                    conn.ConnectionString = ConnectionStringLocalTransaction;
                }

                conn.Open();
                // Open throws on failure; this check only guards against a connection that
                // returned without reaching Open.
                if (conn.State == System.Data.ConnectionState.Open)
                    return true;
            }
            catch
            {
            }

            // Reached after a swallowed exception or a non-open state.
            return false;
        }

        /// <summary>
        /// 尝试去连接该数据库,如果数据库为关闭才连接
        /// </summary>
        private static void Connect()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }
        }

        /// <summary>
        /// Fills the template's placeholders with a database path under the application's startup
        /// folder. Once assigned back to the field, the string has no placeholders left, so
        /// String.Format returns it unchanged on later calls.
        /// </summary>
        public static bool ConnectDB()
        {
            try
            {
                string str = String.Format(ConnectionStringLocalTransaction, Application.StartupPath + "/RHPS_DB/RHPS_DB.mdb", "YOUR_DB_PASSWORD");

                if (Is64System())
                {
                    // Replace is case-sensitive, so only the exact spelling
                    // "Microsoft.Jet.OLEDB.4.0" is swapped.
                    str = str.Replace("Microsoft.Jet.OLEDB.4.0", "Microsoft.Ace.OleDb.12.0");
                }

                // Stored so ReConnect can reopen with the same string.
                ConnectionStringLocalTransaction = str;

                if (conn == null)
                {
                    dbProxy = new DBProxy();
                    dbProxy.Completed += new DBProxy.RunProgressEventHandler(DBCompeling);
                    conn = new OleDbConnection(ConnectionStringLocalTransaction);
                }
                else
                {
                    conn.Close();
                    conn.ConnectionString = ConnectionStringLocalTransaction;
                }

                conn.Open();
                if (conn.State == System.Data.ConnectionState.Open)
                    return true;
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }

            return false;
        }                                                                                                                                    
         /// <summary>
        /// 连接数据库
        /// </summary>
        /// <param name="strConn">连接字符串</param>
        /// <returns>是否成功</returns>
        public static bool Connect(string strConn)
        {
            // Same flow as ConnectDB, but with a caller-supplied string; the possibly rewritten
            // string replaces the stored one even if opening then fails.
            try
            {
                if (Is64System())
                {
                    strConn = strConn.Replace("Microsoft.Jet.OLEDB.4.0", "Microsoft.Ace.OleDb.12.0");
                }
                //记录最后一次使用的连接字符串
                ConnectionStringLocalTransaction = strConn;

                if (conn == null)
                {
                    dbProxy = new DBProxy();
                    dbProxy.Completed += new DBProxy.RunProgressEventHandler(DBCompeling);
                    conn = new OleDbConnection(ConnectionStringLocalTransaction);
                }
                else
                {
                    // Closed before the string is changed, because an open connection rejects a
                    // new ConnectionString.
                    conn.Close();
                    conn.ConnectionString = ConnectionStringLocalTransaction;
                }
                conn.Open();
                if (conn.State == System.Data.ConnectionState.Open)
                    return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            return false;
        }

        #endregion
      
        #region DataTable方法

        /// <summary> 返回DataTable， 用SQL语句cmdText </summary>
        /// <param name="cmdText">SQL语句   形如"select * from student"</param>
        /// <returns>返回类型DataTable 结果集</returns>
        public static DataTable ExecuteDataTable(string cmdText)
        {
            // Connect reopens the shared connection only from the Closed state; any other state is
            // used as it is.
            try
            {
                Connect();
                OleDbCommand oledbCmd = new OleDbCommand(cmdText, conn);
                oledbCmd.CommandTimeout = intCmdTimeOut;  //超时时间
                oledbCmd.CommandType = CommandType.Text;    //设置指令类型
                DataTable dt = new DataTable();
                OleDbDataAdapter oleda = new OleDbDataAdapter(oledbCmd);
                //如果没有延迟，则不进行延时监控事务
                if (IsUsedProxy)
                {
                    // The proxy runs Fill on a worker thread while this thread steps progress, and
                    // returns once the progress loop ends.
                    dbProxy.Fill(dt, oleda);
                    // Cleared so only this one call goes through the proxy.
                    IsUsedProxy = false;
                }
                else
                    oleda.Fill(dt);

                return dt;
                
            }
            catch (Exception ex)
            {
                // Also cleared on failure, so a failed call does not leave the next call routed
                // through the proxy.
                IsUsedProxy = false;
                throw new Exception(ex.Message);
            }
        }

        /// <summary> 返回DataTable， 用SQL语句cmdText ，带参数 </summary>
        /// <param name="cmdText">SQL语句  形如 "select * from student where id=@id" </param>
        /// <param name="commandParameters">OleDb参数对象数组</param>
        /// <returns>返回类型DataTable 结果集</returns>
        public static DataTable ExecuteDataTable(string cmdText, params OleDbParameter[] commandParameters)
        {
            try
            {
                Connect();
                OleDbCommand oledbCmd = new OleDbCommand(cmdText, conn);
                oledbCmd.CommandTimeout = intCmdTimeOut;  //超时时间
                oledbCmd.CommandType = CommandType.Text;    //设置指令类型
                // Null is allowed and means no parameters; OleDb binds them by position to the ?
                // marks, not by name.
                if (commandParameters != null)
                    oledbCmd.Parameters.AddRange(commandParameters);
                DataTable dt = new DataTable();
                OleDbDataAdapter oleda = new OleDbDataAdapter(oledbCmd);

                //如果没有延迟，则不进行延时监控事务
                if (IsUsedProxy)
                {
                    dbProxy.Fill(dt, oleda);
                    IsUsedProxy = false;
                }
                else
                    oleda.Fill(dt);

                // Detaches the parameters, because an OleDbParameter may belong to only one
                // collection; without this, passing the same objects to another command throws.
                oledbCmd.Parameters.Clear();
                return dt;
            }
            catch (Exception ex)
            {
                IsUsedProxy = false;
                throw new Exception(ex.Message);
            }
        }

        #endregion

        #region ExecuteNonQuery方法

        /// <summary>执行非查询指令， 指令类型为CommandType.Text 否则从cmdText 取 SQL语句</summary>
        /// <param name="cmdType">指定SQL语句是 CommandType.Text 或 CommandType.StoredProcedure </param>
        /// <param name="cmdText">指定的命令文本，SQL语句 cmdType==StoredProcedure 指定则为存储过程的名称 </param>
        /// <param name="commandParameters">对OleDb语句带替代参数</param>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            // No try block here, so exceptions from the direct path reach the caller unchanged.
            Connect();
            OleDbCommand cmd = new OleDbCommand();  //实例化一个命令
            cmd.CommandTimeout = intCmdTimeOut;  //超时时间

            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);   //设置命令及替代参数
            // On the proxied path the value can be -4 or -5 (see DBProxy) instead of a row count;
            // a -5 failure arrives as a return value plus a message box, not as an exception.
            int val = -1;

            //如果没有延迟，则不进行延时监控事务
            if (IsUsedProxy)
            {
                val = dbProxy.ExecuteNonQuery(cmd);
                IsUsedProxy = false;
            }
            else
                val = cmd.ExecuteNonQuery();

            // Detaching the parameters lets the caller reuse the same OleDbParameter objects.
            cmd.Parameters.Clear();

            return val;
        }

        /// <summary> 执行非查询指令 </summary>
        /// <param name="cmdText">OleDb语句</param>
        /// <returns>影响行数</returns>
        public static int ExecuteNonQuery(string cmdText)
        {
            // Runs on the shared connection with no parameters; the return value follows the same
            // proxy rules as the typed overload.
            Connect();
            OleDbCommand cmd = new OleDbCommand(cmdText, conn);
            cmd.CommandTimeout = intCmdTimeOut;  //超时时间

            int val = -1;

            if (IsUsedProxy)
            {
                val = dbProxy.ExecuteNonQuery(cmd);
                IsUsedProxy = false;
            }
            else
                val = cmd.ExecuteNonQuery();
            return val;
        }

        /// <summary> 执行非查询指令 </summary>
        /// <param name="conn">数据库连接</param>
        /// <param name="cmdText">未知参数的OleDb语句</param>
        /// <returns>影响行数</returns>
        public static int ExecuteNonQuery(OleDbConnection conn, string cmdText)
        {
            // Uses the caller's connection and does not call Connect, so the caller must have
            // opened it; the proxy flag is still honoured.
            OleDbCommand cmd = new OleDbCommand(cmdText, conn);
            cmd.CommandTimeout = intCmdTimeOut;  //超时时间

            int val = -1;

            if (IsUsedProxy)
            {
                val = dbProxy.ExecuteNonQuery(cmd);
                IsUsedProxy = false;
            }
            else
                val = cmd.ExecuteNonQuery();
            return val;
        }

        /// <summary> 返回表数据集对象 </summary>
        /// <param name="conn">数据库连接对象</param>
        /// <param name="cmdText">OleDb语句</param>
        /// <param name="commandParameters">OleDb参数对象数组</param>
        /// <returns>DataTable对象</returns>
        public static DataTable ExecuteDataTable(OleDbConnection conn, string cmdText, params OleDbParameter[] commandParameters)
        {
            try
            {
                // Runs on the caller's connection; OleDbDataAdapter.Fill opens a closed connection
                // itself and closes it again afterwards.
                OleDbCommand oledbCmd = new OleDbCommand(cmdText, conn);
                oledbCmd.CommandTimeout = intCmdTimeOut;  //超时时间
                oledbCmd.CommandType = CommandType.Text;    //设置指令类型
                if (commandParameters != null)
                    oledbCmd.Parameters.AddRange(commandParameters);
                DataTable dt = new DataTable();
                OleDbDataAdapter oleda = new OleDbDataAdapter(oledbCmd);

                //如果没有延迟，则不进行延时监控事务
                if (IsUsedProxy)
                {
                    dbProxy.Fill(dt, oleda);
                    IsUsedProxy = false;
                }
                else
                    oleda.Fill(dt);

                oledbCmd.Parameters.Clear();
                return dt;
            }
            catch (Exception ex)
            {
                IsUsedProxy = false;
                throw new Exception(ex.Message);
            }
        }


        /// <summary> 传入SQL语句，用SQL语句cmdText对OleDb数据源进行非查询操作 </summary>
        /// <param name="trans">数据库OleDb事务（支持中止OleDb语句） </param>
        /// <param name="cmdType">指定SQL语句是 CommandType.Text 或 CommandType.StoredProcedure </param>
        /// <param name="cmdText">指定的命令文本，SQL语句 cmdType==StoredProcedure 指定则为存储过程的名称 </param>
        /// <param name="commandParameters">对OleDb语句带替代参数</param>
        public static int ExecuteNonQuery(OleDbTransaction trans, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            // trans must not be null, because trans.Connection is read. The command runs on that
            // transaction's connection, while Connect still opens the shared one.
            Connect();
            OleDbCommand cmd = new OleDbCommand();  //实例化一个命令
            cmd.CommandTimeout = intCmdTimeOut;  //超时时间

            // Assigning the transaction is needed because OleDb refuses to run a command on a
            // connection with a pending transaction unless the command is enlisted in it.
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);   //设置命令及替代参数
            int val = -1;

            //如果没有延迟，则不进行延时监控事务
            if (IsUsedProxy)
            {
                val = dbProxy.ExecuteNonQuery(cmd);
                IsUsedProxy = false;
            }
            else
                val = cmd.ExecuteNonQuery();

            cmd.Parameters.Clear();

            return val;
        }

        #endregion

        #region ExecuteReader方法

        /// <summary> 传入SQL语句，用SQL语句cmdText对OleDb数据源进行查询操作，带替代参数 </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="cmdType">指定SQL语句是 CommandType.Text 或 CommandType.StoredProcedure </param>
        /// <param name="cmdText">指定的命令文本，SQL语句 cmdType==StoredProcedure 指定则为存储过程的名称 </param>
        /// <param name="commandParameters">对OleDb语句带替代参数</param>
        public static OleDbDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            // Still needs the shared connection, because Connect and PrepareCommand both touch it.
            Connect();
            OleDbCommand cmd = new OleDbCommand();  //实例化一个命令
            cmd.CommandTimeout = intCmdTimeOut;  //超时时间

            OleDbDataReader reader = null;  //返回数据集
            // The reader gets its own connection, built from connectionString and opened here.
            OleDbConnection readerConn = new OleDbConnection(connectionString);
            readerConn.Open();
            PrepareCommand(cmd, readerConn, null, cmdType, cmdText, commandParameters);   //设置命令及替代参数
            // With CloseConnection, closing the returned reader also closes readerConn, so the
            // caller owns the reader and must close it.
            reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);    //执行命令
            cmd.Parameters.Clear();

            return reader;
        }


        /// <summary> 传入SQL语句，用SQL语句cmdText对OleDb数据源进行操作 </summary>
        /// <param name="cmdType">指定SQL语句是 CommandType.Text 或 CommandType.StoredProcedure </param>
        /// <param name="cmdText">指定的命令文本，SQL语句 cmdType==StoredProcedure 指定则为存储过程的名称 </param>
        /// <param name="commandParameters">对OleDb语句带替代参数</param>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, OleDbParameter[] commandParameters,bool isRerutnID=false)
        {
            // Picked only when the bool is passed explicitly; a call with just the type, text and
            // an array matches the params overload, which needs no default argument.
            Connect();
            OleDbCommand cmd = new OleDbCommand();  //实例化一个命令
            cmd.CommandTimeout = intCmdTimeOut;  //超时时间

            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);   //设置命令及替代参数
            int val = -1;
            // Always runs directly, never through the proxy, and leaves the proxy flag untouched.
            val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();

            if (isRerutnID)
            {
                // @@IDENTITY returns the last autonumber created on this connection, so it must
                // run on the same command and connection right after the insert.
                cmd.CommandText = "select @@identity as id";
                cmd.Parameters.Clear();
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            else
                return val;
        }

        #endregion

        #region ExecuteScalar方法

        /// <summary> 传入SQL语句，用SQL语句cmdText对OleDb数据源进行操作 </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="cmdType">指定SQL语句是 CommandType.Text 或 CommandType.StoredProcedure </param>
        /// <param name="cmdText">指定的命令文本，SQL语句 cmdType==StoredProcedure 指定则为存储过程的名称 </param>
        /// <param name="commandParameters">对OleDb语句带替代参数</param>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            // Returns the first column of the first row, or null when the query yields no rows;
            // the command is built on the shared connection.
            Connect();
            OleDbCommand cmd = new OleDbCommand();  //实例化一个命令
            cmd.CommandTimeout = intCmdTimeOut;  //超时时间

            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();

            return val;
        }

        /// <summary> 传入SQL语句，用SQL语句cmdText对OleDb数据源进行操作 </summary>
        /// <param name="cmdType">指定SQL语句是 CommandType.Text 或 CommandType.StoredProcedure </param>
        /// <param name="cmdText">指定的命令文本，SQL语句 cmdType==StoredProcedure 指定则为存储过程的名称 </param>
        /// <param name="commandParameters">对OleDb语句带替代参数</param>
        public static object ExecuteScalar(CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            Connect();
            OleDbCommand cmd = new OleDbCommand();  //实例化一个命令
            cmd.CommandTimeout = intCmdTimeOut;  //超时时间

            // Runs on the shared connection; the result follows the same first-column, first-row
            // rule.
            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);   //设置命令及替代参数
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();

            return val;
        }

        #endregion

        #region PrepareCommand方法

        /// <summary> 设置命令参数属性 </summary>
        /// <param name="cmd">命令对象</param>
        /// <param name="conn">连接对象</param>
        /// <param name="trans">事务对象</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">命令语句</param>
        /// <param name="cmdParms">语句替代参数</param>
        private static void PrepareCommand(OleDbCommand cmd, OleDbConnection conn, OleDbTransaction trans, CommandType cmdType, string cmdText, OleDbParameter[] cmdParms)
        {
            // Opens the shared connection even when a different connection is passed in.
            Connect();

            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            // Only set when supplied; a null transaction leaves the command unenlisted.
            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = cmdType;

            // Null means no parameters. Each one is added by reference, which is why callers clear
            // the collection afterwards.
            if (cmdParms != null)   //加入参数数组
            {
                foreach (OleDbParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }

        #endregion

        #region 清理连接

        /// <summary>清理连接</summary>
        public static void Close()
        {
            // Needs a prior setup call, because conn is null before that; the field still refers
            // to the disposed object afterwards.
            conn.Close();
            conn.Dispose();
        }
         
        #endregion

        /// <summary>
        /// Shared across operations; it starts at 0, so the very first report of 0 is never
        /// forwarded.
        /// </summary>
        private static int curProccValue = 0; //记录上次运行当中的最后状态值

        /// <summary>
        /// 事务进度监控
        /// </summary>
        /// <param name="value">当前值</param>
        private static void DBCompeling(int value)
        {
            //如果上次的值不等于当前值则通知进度
            if (DBCompleted != null)
            {
                // Drops repeats of the last value. For example, proxy reports 0,1,1,2 reach
                // DBCompleted as 1 and 2, because the first 0 matches the initial value and the
                // second 1 is a repeat.
                if (curProccValue != value)
                {
                    DBCompleted(value);
                    curProccValue = value;
                }
            }
        }
    }
}
