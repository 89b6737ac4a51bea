/*
 * Stores and reads key/value settings in the SysDisposition table, where each row has an ID, a
 * KeyCode, a display Name and a string Value. All work goes through PS_DB, with parameter arrays
 * ordered to match the placeholders in the SQL, since OleDb binds them by position.
 */
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 系统配置表操作类
    /// </summary>
    public class PS_SysDispositionDAL
    {

        #region SQL

        //增
        private const string SQL_INSERT = @"INSERT INTO SysDisposition([ID],[KeyCode],[Name],[Value]) VALUES(@ID,@KeyCode,@Name,@Value)";

        //改
        private const string SQL_UPDATE_VALUE = @"UPDATE  SysDisposition SET [Value]=@Value WHERE [KeyCode]=@KeyCode";

        //查询
        private const string SQL_SELECT = @"Select * from  SysDisposition ";

        //查询code
        private const string SQL_SELECT_CODE = @"Select * from  SysDisposition  WHERE KeyCode=@KeyCode";
        
        #endregion

        /// <summary>
        /// 构造插入所需的参数
        /// </summary>
        private OleDbParameter[] GetParamArr(SysDisposition sysDisp)
        {
            //参数列表
            OleDbParameter param1 = new OleDbParameter("@ID", OleDbType.Integer);
            // The array follows the INSERT column list ID, KeyCode, Name, Value. Update does not
            // use it because its statement needs a different order.
            param1.Value = sysDisp.ID;

            OleDbParameter param2 = new OleDbParameter("@KeyCode", OleDbType.VarChar, 20);
            param2.Value = sysDisp.KeyCode;

            OleDbParameter param3 = new OleDbParameter("@Name", OleDbType.VarChar, 20);
            param3.Value = sysDisp.Name;

            OleDbParameter param4 = new OleDbParameter("@Value", OleDbType.VarChar, 50);
            param4.Value = sysDisp.Value;

            OleDbParameter[] paramArr = { param1, param2, param3, param4 };

            return paramArr;
        }

        //按代码修改配置值
        public int Update(string keyCode, string value)
        {
            //参数列表
            OleDbParameter param1 = new OleDbParameter("@keyCode", OleDbType.VarChar, 20);
            param1.Value = keyCode;

            OleDbParameter param2 = new OleDbParameter("@value", OleDbType.VarChar, 50);
            param2.Value = value;

            // Value goes ahead of KeyCode to match SET before WHERE in SQL_UPDATE_VALUE. The
            // lowercase names differ from the SQL but have no effect under positional binding. An
            // unknown key updates zero rows and adds nothing.
            OleDbParameter[] paramArr = { param2, param1 };

            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_UPDATE_VALUE, paramArr);
        }

        //增
        public int Insert(SysDisposition sysDisp)
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(sysDisp));
        }

        //查询所有
        public DataTable GetSysDisposition()
        {
            // Passes null for the parameters because SQL_SELECT has no placeholders; every row
            // comes back, in no stated order.
            return PS_DB.ExecuteDataTable(SQL_SELECT, null);
        }

        //按代码查询
        public DataTable GetSysDisposition(string keyCode)
        {
            //构造参数
            OleDbParameter param = new OleDbParameter("@KeyCode", OleDbType.VarChar, 20);
            param.Value = keyCode;

            OleDbParameter[] paramArr = { param };

            // An exact KeyCode match, returning zero rows when the key is absent.
            return PS_DB.ExecuteDataTable(SQL_SELECT_CODE, paramArr);
        }
    }
}
