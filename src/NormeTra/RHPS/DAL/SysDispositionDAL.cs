/*
 * Reads and writes the SysDisposition table of configuration entries (ID, KeyCode, Name, Value) in
 * Access through AccessSQLHelper. Settings are looked up and updated by KeyCode. OleDb binds
 * parameters by position, so each array is built in the order its statement uses its placeholders.
 */
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 系统配置信息	 DAL
    /// </summary>
    public class SysDispositionDAL
    {
        #region SQL常量       

        /// <summary>
        /// The four placeholders follow the array order from GetParamArr: ID, KeyCode, Name, Value.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO SysDisposition([ID],[KeyCode],[Name],[Value]) VALUES(@ID,@KeyCode,@Name,@Value)";

        /// <summary>
        /// Value comes before KeyCode here, so Update passes its array in that order.
        /// </summary>
        private const string SQL_UPDATE_VALUE = @"UPDATE  SysDisposition SET [Value]=@Value WHERE [KeyCode]=@KeyCode";

        private const string SQL_SELECT = @"Select * from  SysDisposition ";

        private const string SQL_SELECT_CODE = @"Select * from  SysDisposition  WHERE KeyCode=@KeyCode";

        #endregion

        #region 私有职能函数与方法
        /// <summary>
        /// 生成SQL命令时的参数数组构造函数
        /// </summary>
        private OleDbParameter[] GetParamArr(Model.SysDisposition sysDisp)
        {
            // The ID is supplied by the caller rather than generated, so a new entry needs its own
            // unused ID.
            OleDbParameter pID = new OleDbParameter
                ("@ID", OleDbType.Integer); pID.Value = sysDisp.ID;
            OleDbParameter pKeyCode = new OleDbParameter
                ("@KeyCode", OleDbType.VarChar, 20); pKeyCode.Value = sysDisp.KeyCode;
            OleDbParameter pName = new OleDbParameter
                ("@Name", OleDbType.VarChar, 20); pName.Value = sysDisp.Name;
            OleDbParameter pValue = new OleDbParameter
                ("@Value", OleDbType.VarChar, 50); pValue.Value = sysDisp.Value;
            // Returns the array in the insert's column order.
            return new OleDbParameter[] { pID, pKeyCode, pName, pValue };
        }

        #endregion

        /// <summary>
        /// 更新系统配置基本资料
        /// </summary>
        /// <param name="keyCode">配置键值</param>
        /// <param name="value">配置值</param>
        /// <returns></returns>
        public int Update(string keyCode, string value)
        {
            // The lowercase names do not match the statement's @Value and @KeyCode; this works
            // because the binding is by position.
            OleDbParameter pKeyCode = new OleDbParameter
                ("@keyCode", OleDbType.VarChar, 20); pKeyCode.Value = keyCode;

            OleDbParameter pValue = new OleDbParameter
                ("@value", OleDbType.VarChar, 50); pValue.Value = value;
            // Value first, then KeyCode, matching the SET and WHERE order of SQL_UPDATE_VALUE. An
            // unknown keyCode updates nothing.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE_VALUE, new OleDbParameter[] {pValue, pKeyCode });
        }

        /// <summary>
        /// 增加系统配置基本资料
        /// </summary>
        /// <param name="sysDisp">系统配置VO</param>
        /// <returns></returns>
        public int Insert(Model.SysDisposition sysDisp)
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT,GetParamArr(sysDisp));
        }

        /// <summary>
        /// 查询系统配置基本资料表数据
        /// </summary>
        /// <returns>基本资料表结果集</returns>
        public DataTable GetSysDisposition()
        {
             // Returns every configuration row, unfiltered.
             return AccessSQLHelper.ExecuteDataTable(SQL_SELECT, null);
        }
        /// <summary>
        /// 按指定键值查询系统配置基本资料表数据
        /// </summary>
        /// <returns>基本资料表结果集</returns>
        public DataTable GetSysDisposition(string keyCode)
        {
            // Selects the rows whose KeyCode equals the argument, bound as a 20-character string.
            OleDbParameter pKeyCode = new OleDbParameter
              ("@KeyCode", OleDbType.VarChar, 20); pKeyCode.Value = keyCode;
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_CODE, new OleDbParameter[] { pKeyCode });
        }
    }
}
