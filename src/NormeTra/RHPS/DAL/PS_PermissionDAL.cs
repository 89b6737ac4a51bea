/*
 * Reads and writes the Permission table (Code, Name, Key) through the shared DBUtility.PS_DB
 * helper, returning DataTables for queries and affected-row counts for writes. Codes form a tree
 * by their text: a code ending in "00" is a top-level item, and its children share its leading
 * characters. Callers typically fetch roots with GetPermissionRoot and then expand each one with
 * GetPermissionSubItem. OLE DB binds text-command parameters by position, not by name, so every
 * parameter array here is built in the order its placeholders appear in the SQL.
 */
using System.Data;
using System.Data.OleDb;

namespace NormeTra.RHPS.DAL
{
    public class PS_PermissionDAL
    {
        #region  sql语句
        private const string SQL_INSERT = "INSERT INTO Permission(Code,Name,Key) VALUES(@Code,@Name,@Key)";
        private const string SQL_EDIT = "UPDATE  Permission SET Name=@Name ,Key=@Key WHERE Code=@Code";
        private const string SQL_DELETE_ID = "delete  from  Permission where Code=@Code";
        private const string SQL_DELETE = "delete  from  Permission ";
        private const string SQL_SELECT_ID = "Select Code,Name from  Permission where Code=@Code";
        private const string SQL_SELECT = "Select Code,Name from  Permission";
        /// <summary>
        /// Returns only codes ending in "00", such as "0100" or "0200", in descending code order;
        /// rows repeated in the table collapse through distinct.
        /// </summary>
        private const string SQL_SELECT_ROOT = "Select distinct Code,Name from  Permission where Code like '%00' order by Code desc";
        /// <summary>
        /// The first parameter is a LIKE prefix pattern and the second is the parent's own code,
        /// which is excluded so the root does not list itself among its children.
        /// </summary>
        private const string SQL_SELECT_SUBITEM = "Select distinct Code,Name from  Permission where Code like @PreCode and Code<>@RootCode order by Code ";
         #endregion

        #region  功能函数

        /// <summary>
        /// 参数赋值
        /// </summary>
        /// <param name="permission">赋值对象</param>
        /// <returns>OleDbParameter[]</returns>
        private OleDbParameter[] GetParamArr(NormeTra.RHPS.Model.Permission permission)
        {

            // The array order Code, Name, Key matches the placeholder order of SQL_INSERT; Update
            // reorders these same objects for SQL_EDIT.
            OleDbParameter paramCode = new OleDbParameter("@Code", OleDbType.VarChar,4);
            paramCode.Value = permission.Code;
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar,20);
            paramName.Value = permission.Name;
            OleDbParameter paramKey = new OleDbParameter("@Key", OleDbType.VarChar, 20);
            paramKey.Value = permission.Key;
            OleDbParameter[] params_man = new OleDbParameter[3];
            params_man[0] = paramCode;
            params_man[1] = paramName;
            params_man[2] = paramKey;
            return params_man;
        }
        #endregion 
        //获取下级权限项
        public DataTable GetPermissionSubItem(string preCode)
        {
            OleDbParameter paramPreCode = new OleDbParameter("@PreCode", OleDbType.VarWChar);
            // For preCode "01" the pattern becomes "01%", matching "0100", "0101" and so on; a
            // null preCode gives "%", which matches every code.
            paramPreCode.Value = (preCode ?? string.Empty) + "%";
            OleDbParameter paramRootCode = new OleDbParameter("@RootCode", OleDbType.VarWChar);
            // For preCode "01" this gives "0100", the root row that the query filters out of its
            // own children.
            paramRootCode.Value = (preCode ?? string.Empty) + "00";
            OleDbParameter[] params_man = new OleDbParameter[2];
            params_man[0] = paramPreCode;
            params_man[1] = paramRootCode;
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_SUBITEM, params_man);
        }
        public DataTable GetPermissionRoot()
        {
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_ROOT, null);
        }
        //获取所有权限
        public DataTable GetPermission()
        {
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT, null);
        }
        //获取指定编码的权限
        public DataTable GetPermission(int   code)
        {
            OleDbParameter paramID = new OleDbParameter("@Code", OleDbType.VarChar,4);
            // The integer is zero-padded to four digits to match the text codes, so 101 becomes
            // "0101" and 5 becomes "0005".
            paramID.Value = code.ToString("D4");
            OleDbParameter[] params_man = new OleDbParameter[1];

            params_man[0] = paramID;
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_ID, params_man);
        }
        //插入新数据
        public int Insert(NormeTra.RHPS.Model.Permission permission)
        {
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(permission));
        }
        //更新数据
        public int Update(NormeTra.RHPS.Model.Permission permission)
        {
            OleDbParameter[] params_man = GetParamArr(permission);
            // SQL_EDIT expects Name, Key, then Code, so the fresh array from GetParamArr is
            // rearranged as [1], [2], [0] before execution.
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, new OleDbParameter[] { params_man[1], params_man[2], params_man[0] });
        }
        //删除全部数据
        public int Delete()
        {
            // Has no WHERE clause, so every permission row is removed.
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        //删除指定编码的数据
        public int Delete(string code)
        {
            OleDbParameter paramID = new OleDbParameter("@Code", OleDbType.VarChar,4);
            paramID.Value = code;
            OleDbParameter[] params_man = new OleDbParameter[1];

            params_man[0] = paramID;
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, params_man);
           
        }
    }
}
