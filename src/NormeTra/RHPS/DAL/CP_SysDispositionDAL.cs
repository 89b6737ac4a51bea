/*
 * Reads and writes rows of the SysDisposition settings table in SQL Server through the CP_DB
 * helper, with each row keyed by KeyCode. Insert sends a whole row built by GetParamArr, and
 * Update changes only the Value of one key. The two GetSysDisposition overloads return either
 * every row or the rows for one key as a DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 系统设置操作类
    /// </summary>
    public class CP_SysDispositionDAL
    {
        // 插入设置SQL语句
        private const string SQL_INSERT = "INSERT INTO SysDisposition(ID,KeyCode,Name,Value) VALUES(@ID,@KeyCode,@Name,@Value)";

        // 修改设置值SQL语句
        private const string SQL_UPDATE_VALUE = "UPDATE  SysDisposition SET Value=@Value WHERE KeyCode=@KeyCode";

        // 查询设置信息SQL语句
        private const string SQL_SELECT = "Select * from  SysDisposition ";

        // 查询设置信息SQL语句
        private const string SQL_SELECT_CODE = "Select * from  SysDisposition  WHERE KeyCode=@KeyCode";
        
        //增加参数列表
        private SqlParameter[] GetParamArr(SysDisposition sysDisp)
        {
            // GetParamArr turns one SysDisposition model into the four parameters that SQL_INSERT
            // names, binding ID as an int and the text fields as sized varchar.
            SqlParameter paramID = new SqlParameter("@ID", SqlDbType.Int);
            paramID.Value = sysDisp.ID;

            // KeyCode is sized 20 here, the same size that Update and the keyed query use, so a
            // key is bound the same way when it is written, changed or read.
            SqlParameter paramKeyCode = new SqlParameter("@KeyCode", SqlDbType.VarChar, 20);
            paramKeyCode.Value = sysDisp.KeyCode;

            SqlParameter paramName = new SqlParameter("@Name", SqlDbType.VarChar, 20);
            paramName.Value = sysDisp.Name;

            SqlParameter paramValue = new SqlParameter("@Value", SqlDbType.VarChar, 50);
            paramValue.Value = sysDisp.Value;
            
            // The array follows the INSERT column order, but SqlClient matches parameters by name,
            // so here the order is only for reading.
            SqlParameter[] paramArr = new SqlParameter[4] { paramID,paramKeyCode,paramName,paramValue };
            return paramArr;
        }

        //数据库操作

        /// <summary>
        /// 修改设置值
        /// </summary>
        /// <param name="keyCode">设置的键</param>
        /// <param name="value">Value的值</param>
        /// <returns>成功返回影响的行数，否则产生异常</returns>
        public int Update(string keyCode,string value)
        {
            //获取参数列表
            SqlParameter paramKeyCode = new SqlParameter("@keyCode", SqlDbType.VarChar, 20);
            // The key and new value are bound with the same sizes as in GetParamArr: 20 for the
            // key and 50 for the value.
            paramKeyCode.Value = keyCode;

            SqlParameter paramValue = new SqlParameter("@value", SqlDbType.VarChar, 50);
            paramValue.Value = value;

            // Rows are matched on KeyCode and only Value changes, so a key not yet in the table
            // affects no rows and no row is created; Insert is the only way to add a setting.
            SqlParameter[] paramArr = new SqlParameter[2] { paramKeyCode, paramValue };

            //执行修改
            return CP_DB.ExecuteNonQuery(CommandType.Text, CP_SysDispositionDAL.SQL_UPDATE_VALUE, paramArr);
        }

        /// <summary>
        /// 插入设置信息
        /// </summary>
        /// <param name="sysDisp">设置模型类的实例</param>
        /// <returns>成功返回影响的行数，否则产生异常</returns>
        public int Insert(SysDisposition sysDisp)
        {
            // Nothing here checks for an existing KeyCode or ID before the INSERT runs.
            return CP_DB.ExecuteNonQuery(CommandType.Text, CP_SysDispositionDAL.SQL_INSERT, GetParamArr(sysDisp));
        }

        /// <summary>
        /// 查询设置信息
        /// </summary>
        /// <returns>所有设置</returns>
        public DataTable GetSysDisposition()
        {
            //执行查询
            return CP_DB.ExecuteDataTable(CP_SysDispositionDAL.SQL_SELECT, null);
        }
        /// <summary>
        /// 查询设置信息
        /// </summary>
        /// <param name="keyCode">设置的键</param>
        /// <returns>该键的设置</returns>
        public DataTable GetSysDisposition(string keyCode)
        {
            // Builds a single KeyCode parameter sized like the one in Insert; the result holds
            // every row sharing that key and may hold none.
            SqlParameter paramKeyCode = new SqlParameter("@KeyCode", SqlDbType.VarChar, 20);
            paramKeyCode.Value = keyCode;

            SqlParameter[] paramArr = new SqlParameter[1] { paramKeyCode };
            //执行查询
            return CP_DB.ExecuteDataTable(CP_SysDispositionDAL.SQL_SELECT_CODE, paramArr);
        }
    }
}
